using System.IO;
using System.Linq;
using System.Xml;
using Xunit;

namespace OBTEditor.Tests
{
    /// <summary>
    /// Each test drives the editor model (OBT) with the same calls the GUI makes, then checks
    /// saving and loading, validation, insert rules, the setup XML and paste.
    /// </summary>
    public class ScenarioTests
    {
        /// <summary>
        /// An OTN BERT application with Recall, Start (manual), a custom SCPI Action bound to the
        /// global variable "Level", the Summary Judge and Stop, built as the GUI builds it.
        /// </summary>
        static ApplicationCommand Scenario(OBT obt)
        {
            // The Action step below binds to this name. Validate reports an action bound to a name
            // that nothing carries, as the Request test shows.
            obt.GlobalVariables.Variables.Add(new Variable(obt) { Name = "Level" });
            obt.AppName = "Link check";

            var app = (ApplicationCommand)Add(obt, obt.CommandTree, "OtnBERT");
            app.Comment = "span 1";
            // The setup XML later reports this resource ID as the application's "port" attribute.
            app.AvailableResources.First(r => r.ID == "1:PORT1").Selected = true;

            // Setting File on the Recall step attaches this content to the application's folder in
            // the FileWorkspace. The tests read it back by FileName, not by this path.
            string setup = Path.GetTempFileName();
            File.WriteAllText(setup, "setup data");
            ((RecallCommand)Add(obt, app, "LoadSetup")).File = setup;
            ((StartCommand)Add(obt, app, "Start")).RunMode = StartCommand.RunModes.MANUAL;
            // The cast only holds because a new Action step starts with its custom action
            // selected.
            var action = (CustomAction)((ActionCommand)Add(obt, app, "Action")).Action;
            action.ActionMode = Action.ActionModes.SCPI;
            action.CustomSCPI = "SOUR:POW %1";
            // Variables[0] is the first variable slot, and the setup XML writes it as
            // Action/Variable.
            action.Variables[0].Variable = "Level";
            Add(obt, app, "Judge");
            Add(obt, app, "Stop");
            return app;
        }

        /// <summary>
        /// The order matches a drop in the GUI: the step joins parent.Commands before newCreated
        /// and added run.
        /// </summary>
        static Command Add(OBT obt, Command parent, string tag)
        {
            Command c = obt.CommandFactory.createCommand(tag, parent);
            parent.Commands.Add(c);
            c.newCreated();
            c.added();
            return c;
        }

        [Fact]
        public void SavedScenarioLoadsIntoNewEditorAsTheSameTree()
        {
            var obt = new OBT();
            Scenario(obt);
            // Validate returns the fault text, so an empty string means no faults.
            Assert.Equal("", obt.Validate());

            string first = Path.GetTempFileName(), second = Path.GetTempFileName();
            // SaveOBCFG and LoadOBCFG return 0 on success.
            Assert.Equal(0, obt.SaveOBCFG(first, false));

            var loaded = new OBT();
            Assert.Equal(0, loaded.LoadOBCFG(first));
            var app = (ApplicationCommand)loaded.CommandTree.Commands.Single();
            Assert.Equal(new[] { "LoadSetup", "Start", "Action", "Judge", "Stop" }, app.Commands.Select(c => c.commandTag));
            var recall = (RecallCommand)app.Commands[0];
            // The attached file travels inside the OBCFG, so the new editor reads it from its own
            // workspace.
            Assert.Equal("setup data", new StreamReader(loaded.FileWorkspace.GetApplicationFile(app.Folder, recall.FileName)).ReadToEnd());
            Assert.Equal("", loaded.Validate());
            // A freshly loaded scenario counts as saved.
            Assert.False(loaded.UnsavedChanges);

            // Saving the loaded scenario again writes the same file: tree, resources, settings,
            // variables and attached files all came back.
            Assert.Equal(0, loaded.SaveOBCFG(second, false));
            Assert.Equal(File.ReadAllText(first), File.ReadAllText(second));
        }

        [Fact]
        public void GlobalVariableValuesComeBackFromTheFile()
        {
            var obt = new OBT();
            var vars = obt.GlobalVariables.Variables;
            // Each name takes the count before its Add, so the third variable is "v2".
            foreach (string type in new[] { "STRING", "VALUE", "IPV4", "LIST_STR" }) vars.Add(new Variable(obt) { Name = "v" + vars.Count, Type = type });
            vars[0].Details.Value = "Ann";
            ((VariableDetailsValue)vars[1].Details).Decimals = 1;
            vars[1].Details.Value = "12.5";
            vars[2].Details.Value = "10.1.2.3";
            var list = (VariableDetailsList)vars[3].Details;
            list.Values.Add("North"); // addItem's MessageBox does not load under Mono
            list.Values.Add("South");
            // Index 1 picks the second entry, so the default Value reads "South".
            list.setDefValue(1);

            string path = Path.GetTempFileName();
            Assert.Equal(0, obt.SaveOBCFG(path, false));
            var loaded = new OBT();
            Assert.Equal(0, loaded.LoadOBCFG(path));
            Assert.Equal(new[] { "Ann", "12.5", "10.1.2.3", "South" }, loaded.GlobalVariables.Variables.Select(v => v.Details.Value));
        }

        [Fact]
        public void ValidateReportsPortAndStartStopFaults()
        {
            var obt = new OBT();
            var app = Scenario(obt);

            // SING1 must be the only resource selected on its module.
            app.AvailableResources.First(r => r.ID == "1:SING1").Selected = true;
            // The report starts with the application's display name and a blank line before its
            // faults.
            Assert.StartsWith("OTN BERT\n\n", obt.Validate());
            app.AvailableResources.First(r => r.ID == "1:SING1").Selected = false;
            // Deselecting SING1 empties the report again, so that pairing was the only fault.
            Assert.Equal("", obt.Validate());

            // A Stop after a timed start is refused.
            app.Commands.OfType<StartCommand>().Single().RunMode = StartCommand.RunModes.TIMED;
            Assert.Contains(Translator.ResourceMngr.GetString("StartTimedStr"), obt.Validate());
        }

        [Fact]
        public void InsertRulesKeepApplicationsAtTopAndOneStartEach()
        {
            var obt = new OBT();
            var app = Scenario(obt);
            CommandFactory f = obt.CommandFactory;

            // The root takes applications only. An application takes steps, but neither another
            // application nor a second Start, since Scenario already added one.
            Assert.True(obt.CommandTree.canInsert(f.getCommandType("OtnBERT")));
            Assert.False(obt.CommandTree.canInsert(f.getCommandType("Action")));
            Assert.False(app.canInsert(f.getCommandType("OtnBERT")));
            Assert.False(app.canInsert(f.getCommandType("Start")));
            Assert.True(app.canInsert(f.getCommandType("Action")));
        }

        [Fact]
        public void SetupXmlHoldsTheApplicationAndItsSteps()
        {
            var obt = new OBT();
            Scenario(obt);
            var doc = new XmlDocument();
            XmlNode root = doc.AppendChild(doc.CreateElement("Setup"));
            obt.CommandTree.toSetupXML(doc, root);

            var app = (XmlElement)root.SelectSingleNode("Application");
            // The editor tag "OtnBERT" is written as type "TP-BERT-OTN", and the step tag "Judge"
            // becomes the element "Judgement".
            Assert.Equal("TP-BERT-OTN", app.GetAttribute("type"));
            Assert.Equal("1:PORT1", app.GetAttribute("port"));
            Assert.Equal(new[] { "LoadSetup", "Start", "Action", "Judgement", "Stop" }, app.ChildNodes.Cast<XmlNode>().Select(n => n.Name));
            Assert.Equal("SOUR:POW %1", app.SelectSingleNode("Action/Command").InnerText);
            Assert.Equal("Level", app.SelectSingleNode("Action/Variable").InnerText);
            // A new Judge step writes the summary judgement: type AUTO, with the summary query.
            Assert.Equal("AUTO", app.SelectSingleNode("Judgement/Type").InnerText);
            Assert.Equal("MEAS:RES:SUMM?", app.SelectSingleNode("Judgement/JudgeCommand").InnerText);
        }

        [Fact]
        public void CustomJudgeScriptWithSyntaxErrorFailsValidation()
        {
            var obt = new OBT();
            var app = Scenario(obt);
            var judge = app.Commands.OfType<JudgeCommand>().Single();
            var custom = (CustomJudge)judge.Judgements.First(j => j is CustomJudge);
            judge.Judgement = custom;

            custom.CustomScript = "int x = 1;\nif (x > 0 {";
            Assert.Contains("line 2", obt.Validate());
            custom.CustomScript = "int x = 1;\nif (x > 0) { x--; }";
            Assert.Equal("", obt.Validate());
        }

        [Fact]
        public void FileWithUnknownApplicationDoesNotLoad()
        {
            var obt = new OBT();
            Scenario(obt);
            string path = Path.GetTempFileName();
            obt.SaveOBCFG(path, false);
            // Both tags are renamed, so the file stays well formed but names an application the
            // CommandFactory does not know.
            File.WriteAllText(path, File.ReadAllText(path).Replace("<OtnBERT>", "<NoSuchApp>").Replace("</OtnBERT>", "</NoSuchApp>"));

            // A file like this fails with code 3 instead of 0.
            Assert.Equal(3, new OBT().LoadOBCFG(path));
        }

        [Fact]
        public void ModuleSelectionFromShippedXmlDecidesApplicationsAndResources()
        {
            var obt = new OBT();
            var app = Scenario(obt);
            var otdr = (ApplicationCommand)Add(obt, obt.CommandTree, "Otdr");
            // The Otdr application's only selected resource is "6:OTDR", and it is not enabled.
            Assert.Equal("6:OTDR", otdr.AvailableResources.Single(r => r.Selected && !r.Enabled).ID);

            ModuleManager mm = obt.ModuleManager;
            Module otdrModule = mm.SelectedModules.Single(m => m.ModuleGroup == "OTDR");
            // Edits go to TmpSelectedModules, and only applyTmpValues commits them.
            mm.initTmpValues();
            mm.TmpSelectedModules.Clear();
            mm.TmpSelectedModules.Add(otdrModule);
            mm.TmpSelectedModules.Add(otdrModule);
            Assert.False(mm.applyTmpValues());          // two OTDR slots: no such configuration

            mm.TmpSelectedModules.RemoveAt(1);
            // With only the OTDR module selected, OtnBERT leaves the factory. The BERT application
            // stays in the tree with no resources, and Validate reports ApplicationErrMsg1.
            Assert.True(mm.applyTmpValues());
            Assert.Null(obt.CommandFactory.getCommandType("OtnBERT"));
            Assert.Empty(app.AvailableResources);
            Assert.Contains(Translator.ResourceMngr.GetString("ApplicationErrMsg1"), obt.Validate());
        }
        [Fact]
        public void PastedApplicationCopiesStepsAndAttachedFile()
        {
            var obt = new OBT();
            var app = Scenario(obt);

            var copy = new CopyData(obt, app);
            // CopyData carries the application's type, so the root's insert rule can be asked
            // before pasting.
            Assert.True(obt.CommandTree.canInsert(copy.Type));
            var pasted = (ApplicationCommand)copy.createCommand(obt, obt.CommandTree);

            Assert.Equal(app.Commands.Select(c => c.commandTag), pasted.Commands.Select(c => c.commandTag));
            // The pasted application gets its own folder, and its Recall finds the attached file
            // copied into it.
            Assert.NotEqual(app.Folder, pasted.Folder);
            var recall = (RecallCommand)pasted.Commands[0];
            Assert.Equal("setup data", new StreamReader(obt.FileWorkspace.GetApplicationFile(pasted.Folder, recall.FileName)).ReadToEnd());
        }

        [Fact]
        public void ActionMayUseVariableOfEarlierRequestOnlyOnceItIsNamed()
        {
            var obt = new OBT();
            var app = Scenario(obt);
            var request = (RequestCommand)obt.CommandFactory.createCommand("Request", app);
            // The Request is inserted before the Action so that its variable comes from an earlier
            // step. Only added is called here, not newCreated.
            app.Commands.Insert(1, request);
            request.added();
            app.Commands.OfType<ActionCommand>().Single().Action.Variables[0].Variable = "Fiber";

            // Until the request's variable is named, "Fiber" matches nothing.
            Assert.NotEqual("", obt.Validate());
            request.Variable.Name = "Fiber";   // raises the "Request" notice the action listens to
            Assert.Equal("", obt.Validate());
        }
    }
}
