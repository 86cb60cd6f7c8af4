using System.IO;
using System.Linq;
using OBTEditor;
using OTDREditor;
using Xunit;

namespace OBTGUI.Tests
{
    /// <summary>
    /// The model calls OBT_GUI's pages make, in the order the pages make them (the WPF pages
    /// themselves do not run under Mono).
    /// </summary>
    public class PageModelTests
    {
        /// <summary>Drop of a palette entry on a step (DragDropOBT.DoInsertInto).</summary>
        static Command Drop(OBT obt, Command parent, string tag)
        {
            // This follows the palette path: the command type creates the step, not
            // CommandFactory.createCommand.
            Command c = obt.CommandFactory.getCommandType(tag).createCommand(obt, parent);
            parent.Commands.Add(c);
            c.newCreated();
            c.added();
            return c;
        }

        static Stream Attached(OBT obt, ApplicationCommand app, RecallCommand recall)
        {
            return obt.FileWorkspace.GetApplicationFile(app.Folder, recall.FileName);
        }

        [Fact]
        public void OtdrSetupRecalledInScenarioIsEditedSavedAndReadBack()
        {
            var obt = new OBT();
            var app = (ApplicationCommand)Drop(obt, obt.CommandTree, "Otdr");
            var recall = (RecallCommand)Drop(obt, app, "LoadSetup");

            // OtdrCfgEditControl: New writes SETUP.CFG for the selected module's instrument.
            var otdr = new OTDR();
            // New can pick its own model (a SeekOTDR comes out of New as an MT9083), and SETUP.CFG
            // is saved only for the MT1000. The module's instrument is therefore set again after
            // New.
            otdr.Instrument = (Instrument)app.getSelectedResources()[0].ModuleType;
            otdr.New();
            otdr.Instrument = (Instrument)app.getSelectedResources()[0].ModuleType;
            var stream = new MemoryStream();
            Assert.True(otdr.saveCfgFile(stream));
            recall.FileName = "SETUP.CFG";
            // The stream is rewound so the workspace copies it from the first byte.
            stream.Position = 0;
            app.FileWorkspace.SetApplicationFile(app.Folder, recall.FileName, stream);

            // Edit: open the attached file, change it through the page's bound properties, and
            // OtdrCfgWindow.close writes it back.
            var edit = new OTDR { Instrument = otdr.Instrument };
            Assert.True(edit.openCfgFile(Attached(obt, app, recall)));
            // The opened default is not the last wavelength, so the change below is a real edit.
            Assert.NotEqual(edit.Waves.Last(), edit.Wavelength);
            edit.Wavelength = edit.Waves.Last();
            edit.OtdrHeaderCableId = "C-7";
            edit.Spliceloss.Value = 0.3;
            edit.OtdrHeaderDirection = Direction.BA;
            Assert.Equal("", edit.Validate());
            var saved = new MemoryStream();
            edit.saveCfgFile(saved);
            saved.Position = 0;
            // The old attached file is deleted before the edited stream is stored under the same
            // name.
            app.FileWorkspace.DeleteApplicationFile(app.Folder, recall.FileName);
            app.FileWorkspace.SetApplicationFile(app.Folder, recall.FileName, saved);
            obt.UnsavedChanges = true;

            string path = Path.GetTempFileName();
            Assert.Equal(0, obt.SaveOBCFG(path, false));

            var loaded = new OBT();
            Assert.Equal(0, loaded.LoadOBCFG(path));
            var loadedApp = (ApplicationCommand)loaded.CommandTree.Commands.Single();
            // Single: this application holds only its Recall step.
            var loadedRecall = (RecallCommand)loadedApp.Commands.Single();
            var reopened = new OTDR { Instrument = (Instrument)loadedApp.getSelectedResources()[0].ModuleType };
            Assert.True(reopened.openCfgFile(Attached(loaded, loadedApp, loadedRecall)));
            Assert.Equal(edit.Waves.Last(), reopened.Wavelength);
            Assert.Equal("C-7", reopened.OtdrHeaderCableId);
            Assert.Equal(0.3, reopened.Spliceloss.Value);
            Assert.Equal(Direction.BA, reopened.OtdrHeaderDirection);
        }

        [Fact]
        public void NewMT9083DocumentIsOnAnMT9083ModelAndItsAcmSaysSo()
        {
            // MainWindow's MT9083 document; MT9083Page.newButton_Click, then ExportACM's settings block.
            var seek = new OBT_GUI.SeekOTDR();
            seek.New();
            Assert.StartsWith("MT9083_", seek.Instrument.ToString());
            var acm = new ACMEditor.ACM();
            acm.AddCommand(new ACMEditor.CommentCommand("SEEK", seek.saveACMSettings()));
            var stream = new MemoryStream();
            acm.ExportACM(stream);
            // ImportComments returns the lines of the ";SEEK" block, so the exported settings must
            // name the model.
            Assert.Contains("INSTRUMENT=" + seek.Instrument, acm.ImportComments(new MemoryStream(stream.ToArray()), "SEEK"));
        }

        [Fact]
        public void VipRecallOffersEditOnceNewAttachesTheSetup()
        {
            var obt = new OBT();
            var app = (ApplicationCommand)Drop(obt, obt.CommandTree, "VIP");
            var recall = (RecallCommand)Drop(obt, app, "LoadSetup");
            bool editChanged = false;
            // The |= keeps the flag true once EditEnabled has been raised, even if later notices
            // name other properties.
            recall.PropertyChanged += (s, e) => editChanged |= e.PropertyName == "EditEnabled";
            // A Recall step with no file offers no Edit.
            Assert.False(recall.EditEnabled);

            // VipEditControl.newButton_Click names the new setup; its Edit button is bound to EditEnabled.
            recall.FileName = "VIP_SETUP.CFG";
            Assert.True(editChanged);
            Assert.True(recall.EditEnabled);
        }

        [Fact]
        public void GlobalVariableAddedOnItsPageReachesActionStepsAndTheFile()
        {
            var obt = new OBT();
            var app = (ApplicationCommand)Drop(obt, obt.CommandTree, "Otdr");
            var action = (ActionCommand)Drop(obt, app, "Action");
            // The last entry of Actions is the custom action.
            var custom = (CustomAction)action.Actions.Last();
            custom.CustomSCPI = "SOUR:POW %1";

            // GlobalVariablePage: Add, then the name and type fields of the selected variable.
            var variable = new Variable(obt);
            obt.GlobalVariables.Variables.Add(variable);
            variable.Name = "Level";
            // Setting Type swaps Details for that type's details class.
            variable.Type = "LIST_STR";
            Assert.IsType<VariableDetailsList>(variable.Details);
            // The action's first slot offers the new name as soon as the variable is named, with
            // no reload.
            Assert.Contains("Level", custom.Variables[0].Variables);

            string path = Path.GetTempFileName();
            obt.SaveOBCFG(path, true);
            var loaded = new OBT();
            Assert.Equal(0, loaded.LoadOBCFG(path));
            Variable read = loaded.GlobalVariables.Variables.Single();
            Assert.Equal("Level", read.Name);
            Assert.IsType<VariableDetailsList>(read.Details);

            // Delete takes it off the action's list again.
            obt.GlobalVariables.Variables.Remove(variable);
            // Removing the variable from the collection also withdraws it from every action slot.
            Assert.DoesNotContain("Level", custom.Variables[0].Variables);
        }

        [Fact]
        public void InstrumentPageSelectionIsTakenOnlyWhenSupported()
        {
            var obt = new OBT();
            ModuleManager modules = obt.ModuleManager;
            // The reference is kept so a refused apply can be shown to leave the very same
            // selection.
            var before = modules.SelectedModules;
            Assert.NotNull(obt.CommandFactory.getCommandType("OtnBERT"));

            // MainWindow.instrumentButton_Click, then the page's edits and its Close.
            modules.initTmpValues();
            Module otdrModule = modules.TmpSelectedModules.First(m => m.Model == "OTDR");
            modules.TmpSelectedModules.Remove(otdrModule);
            // Without its OTDR module the selection matches no configuration, so apply refuses it
            // and SelectedModules stays the same object.
            Assert.False(modules.applyTmpValues());
            Assert.Same(before, modules.SelectedModules);

            modules.TmpSelectedModules.Clear();
            modules.TmpSelectedModules.Add(otdrModule);
            Assert.True(modules.applyTmpValues());
            Assert.Equal(new[] { otdrModule }, modules.SelectedModules);
            // The palettes (commandsTree, applicationsTree) follow the new CommandFactory.
            Assert.Null(obt.CommandFactory.getCommandType("OtnBERT"));
            Assert.NotNull(obt.CommandFactory.getCommandType("Otdr"));
        }
    }
}
