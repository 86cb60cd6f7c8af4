/*
 * Base for the top-level application nodes of the command tree, plus the palette type that stands
 * for them. An application node owns a workspace folder, its child commands, and a list of module
 * resources whose selection is saved as comma-joined IDs in both the project XML and the setup
 * XML. Derived classes fill in the capability flags, SCPI strings and ID after this constructor
 * runs, and they supply the actions and judgements that child ActionCommand and JudgeCommand nodes
 * pick from. Validation runs the resource check, then the start/stop check, then the script check,
 * and only then the base command checks. Removal tears down the children before deleting the
 * folder.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml;

namespace OBTEditor
{
    public class ApplicationCommandType : CommandType
    {
        protected string m_Group;

        public ApplicationCommandType() : base() { }
        public string Group { get { return m_Group; } }
        /// <summary>
        /// Virtual, so a derived type can accept modules; this base type accepts none.
        /// </summary>
        public virtual bool isAvailableModule(Module module) { return false; }
    }

    /// <summary>
    /// Top-level application node; owns a workspace folder and the module resources chosen for it.
    /// </summary>
    public abstract class ApplicationCommand : Command
    {
        protected string m_Folder;
        protected string m_Comment;

        protected ObservableCollection<ModuleResource> m_AvailableResources;

        public ApplicationCommand(OBT editor, Command parent)
            : base(editor, parent)
        {
            // These are defaults: empty SCPI strings, all four Supports flags true, and no recall
            // required. A derived constructor body runs after this one and can overwrite any of
            // them through the protected setters.
            ID = "";

            LoadSCPI = "";
            SaveSCPI = "";
            StopSCPI = "";
            StartSCPI = "";
            AutoStopSCPI = "";
            DurationSCPI = "";
            ManualStopSCPI = "";

            RequiredExt = "";
            HasCfgEditor = false;

            SupportsReport = true;
            SupportsLoad = true;
            SupportsStart = true;
            SupportsStop = true;

            RequiresRecall = false;

            VisibleGenerateReport = true;

            VarTypes = new List<string>();
            RunModes = 0;

            // Every instance creates a folder, which removed() deletes after removing its
            // children.
            m_Folder = m_Editor.FileWorkspace.CreateApplicationDirectory();
            m_AvailableResources = new ObservableCollection<ModuleResource>();

            // Language changes reach updateLanguageStrings on this node for as long as the
            // subscription holds.
            Translator.ResourceMngr.NotifyObservers += new Translator.NotifyHandler(updateLanguageStrings);
        }

        public override void updateLanguageStrings()
        {
            // Delegates the whole language refresh to moduleSelectionChanged; no name is reset
            // here.
            moduleSelectionChanged();
        }

        public override void removed()
        {
            // Children get removed() first so each can detach its own event handlers, for example
            // ActionCommand's three subscriptions, before the folder is deleted.
            foreach(Command c in Commands)
            {
                c.removed();
            }

            //Delete the directory holding this apps files.
            m_Editor.FileWorkspace.DeleteApplicationDirectory(m_Folder);
        }

        /// <summary>
        /// Applications cannot nest, and save, stop, start and recall may each appear once, only
        /// when supported.
        /// </summary>
        public override bool canInsert(CommandType cmd)
        {
            if (cmd is ApplicationCommandType)
            {
                return false;
            }

            // A save step is gated by ReportEnabled, that is SupportsReport; there is no separate
            // save flag.
            if (cmd is SaveCommandType)
            {
                return (!findCommandByType(typeof(SaveCommand))) && (ReportEnabled);
            }

            if (cmd is StopCommandType)
            {
                return (!findCommandByType(typeof(StopCommand))) && (StopEnabled);
            }

            if (cmd is StartCommandType)
            {
                return (!findCommandByType(typeof(StartCommand))) && (StartEnabled);
            }

            // A recall step is gated by LoadEnabled, that is SupportsLoad.
            if (cmd is RecallCommandType)
            {
                return (!findCommandByType(typeof(RecallCommand))) && (LoadEnabled);
            }

            // Any other type, including further actions and judges, may be inserted any number of
            // times.
            return true;
        }

        public override void toSetupXML(XmlDocument doc, XmlNode parent)
        {
            XmlAttribute a;
            // The port attribute holds the selected resource IDs joined by commas, e.g. "2,5". The
            // type attribute holds ID.
            XmlNode n = doc.CreateElement("Application");

            a = doc.CreateAttribute("name");
            a.Value = Name;
            n.Attributes.Append(a);

            a = doc.CreateAttribute("port");
            a.Value = resourcesToString();
            n.Attributes.Append(a);

            a = doc.CreateAttribute("type");
            a.Value = ID;
            n.Attributes.Append(a);

            a = doc.CreateAttribute("comment");
            a.Value = m_Comment;
            n.Attributes.Append(a);

            // The base writes the children into the Application element before that element is
            // attached to parent.
            base.toSetupXML(doc, n);

            parent.AppendChild(n);
        }

        public override void fromSetupXML(XmlDocument doc, XmlNode node)
        {
            // A missing port attribute throws.
            resourcesFromString(node.Attributes["port"].Value);
        }

        public override void toXML(XmlDocument doc, XmlNode parent)
        {
            // The project layout is comment, then resources, then a commands element that the base
            // fills with the children; fromXML reads the same three element names.
            XmlNode n = doc.CreateElement("comment");
            n.InnerText = m_Comment;
            parent.AppendChild(n);

            n = doc.CreateElement("resources");
            n.InnerText = resourcesToString();
            parent.AppendChild(n);

            n = doc.CreateElement("commands");
            base.toXML(doc, n);
            parent.AppendChild(n);
        }

        /// <summary>
        /// Both comment and commands elements are required here; the resource selection is
        /// restored when present.
        /// </summary>
        public override bool fromXML(XmlDocument doc, XmlNode node)
        {
            Comment = node.SelectSingleNode("comment").InnerText;
            XmlNode resources = node.SelectSingleNode("resources");
            if (resources != null)
            {
                resourcesFromString(resources.InnerText);
            }
            // The result of loading the children becomes this method's result.
            return base.fromXML(doc, node.SelectSingleNode("commands"));
        }

        protected virtual string resourcesToString()
        {
            // Walks the list in order and joins the selected IDs with commas. For example, if only
            // the resources with IDs "1" and "3" are selected, the result is "1,3"; with nothing
            // selected it is "".
            string e = "";

            for (int i = 0; i < m_AvailableResources.Count; i++)
            {
                if (m_AvailableResources[i].Selected)
                {
                    if (e != "") e += ",";
                    e += m_AvailableResources[i].ID;
                }
            }

            return e;
        }

        /// <summary>
        /// Only marks matches as selected; resources already selected stay so.
        /// </summary>
        private void resourcesFromString(string str)
        {
            // IDs are compared exactly, so a token such as " 3" with a leading space does not
            // match "3".
            string[] resources = str.Split(',');

            foreach (ModuleResource r in m_AvailableResources)
            {
                for (int j = 0; j < resources.Count(); j++)
                {
                    if (resources[j] == r.ID)
                    {
                        // Stops at the first matching token, because one match is enough to select
                        // this resource.
                        r.Selected = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Action and judge scripts are compiled together as one batch.
        /// </summary>
        public string varidateScript()
        {
            // Only direct children that are ActionCommand or JudgeCommand are gathered; other
            // child types are not compiled.
            List<Command> comms = new List<Command>();
            foreach (Command c in Commands)
            {
                if ((c is ActionCommand) || (c is JudgeCommand))
                {
                    comms.Add(c);
                }
            }

            // With no such children, compilation is skipped and the check passes.
            if (comms.Count > 0)
            {
                string error = CompileWrapper.validateScripts(comms);
                if (error != "")
                {
                    // The compiler message follows a translated heading and a blank line.
                    return Translator.ResourceMngr.GetString("CompileErrorStr") + "\n\n" + error;
                }
            }

            return "";
        }

        /// <summary>
        /// Stop must follow a start in manual mode; the last start seen decides the mode. Manual
        /// start with no stop fails, and a recall is required when RequiresRecall is set.
        /// </summary>
        public string validateStartStop()
        {
            Boolean hasStop = false;
            Boolean hasStart = false;
            Boolean hasLoad = false;

            // The AUTO default matters only once hasStart is true, because a stop seen before any
            // start returns early.
            StartCommand.RunModes start = StartCommand.RunModes.AUTO;

            foreach (Command c in Commands)
            {

                if (c is StartCommand)
                {
                    // Each later start overwrites the mode. With a MANUAL start, then an AUTO
                    // start, then a stop, the stop is checked against AUTO and rejected.
                    start = (c as StartCommand).RunMode;
                    hasStart = true;
                }

                if (c is StopCommand)
                {
                    if (!hasStart)
                    {
                        return Translator.ResourceMngr.GetString("StartStopError1");
                    }
                    else if (start == StartCommand.RunModes.AUTO)
                    {
                        return String.Format(Translator.ResourceMngr.GetString("StartStopError2"), 
                            Translator.ResourceMngr.GetString("StartAutoStr"));

                    }
                    else if (start == StartCommand.RunModes.TIMED)
                    {
                        return String.Format(Translator.ResourceMngr.GetString("StartStopError2"),
                            Translator.ResourceMngr.GetString("StartTimedStr"));
                    }

                    // Reached only when the current mode is neither AUTO nor TIMED.
                    hasStop = true;
                }

                if (c is RecallCommand)
                {
                    // A recall anywhere in the list counts; its position relative to the start is
                    // not checked.
                    hasLoad = true;
                }
            }

            // hasStop stays false unless a stop passed the checks above.
            if (hasStart && !hasStop && (start == StartCommand.RunModes.MANUAL))
            {
                return Translator.ResourceMngr.GetString("StartStopError3");
            }

            if (RequiresRecall && !hasLoad)
            {
                return Translator.ResourceMngr.GetString("LoadSetupError");
            }

            return "";
        }

        public string validateResources()
        {
            // Counts the same way as countSelectedResources, but as a uint.
            uint counter = 0;
            foreach (ModuleResource r in AvailableResources)
            {
                if (r.Selected)
                {
                    counter++;
                }
            }

            // Custom applications may run without any selected resource.
            if ((counter == 0) && (commandLocation() != "Custom Application"))
            {
                return Translator.ResourceMngr.GetString("ApplicationErrMsg1");
            }

            return "";
        }

        /// <summary>
        /// Checks run in order and the first error is returned.
        /// </summary>
        public override string validateCommand()
        {
            string error = "";

            // Only the first failure is reported. An application with no selected resources and a
            // stop before any start reports just the resource error.
            error = validateResources();
            if (error != "") { return validationError(error); }

            error = validateStartStop();
            if (error != "") { return validationError(error); }

            error = varidateScript();
            if (error != "") { return validationError(error); }

            return base.validateCommand();
        }

        /// <summary>
        /// Matches the exact type only, not subclasses.
        /// </summary>
        protected Boolean findCommandByType(Type type)
        {
            foreach (Command c in Commands)
            {
                if (c.GetType() == type)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The path comes from CreateApplicationDirectory in the constructor and is passed to
        /// DeleteApplicationDirectory in removed().
        /// </summary>
        public String Folder { get { return m_Folder; } }

        public string Comment
        {
            get { return m_Comment; }
            set
            {
                // Unlike ActionCommand.Comment, this notifies even when the value is unchanged and
                // leaves the tree label alone.
                m_Comment = value;
                NotifyPropertyChanged("Comment"); 
            }
        }

        /// <summary>
        /// Selections carry over to the new list by ID before it replaces the old one.
        /// </summary>
        public ObservableCollection<ModuleResource> AvailableResources
        {
            get { return m_AvailableResources; }
            set 
            {
                //Save the selected resources before we change the values.
                foreach(ModuleResource old in m_AvailableResources)
                {
                    // Every entry in value whose ID matches a selected old entry is marked, so
                    // duplicate IDs in value are all selected. Nothing in value is ever
                    // deselected, and the old objects keep their flags.
                    if (old.Selected)
                    {
                        foreach(ModuleResource r in value)
                        {
                            if (old.ID == r.ID)
                            {
                                r.Selected = true;
                            }
                        }
                    }
                }
            
                //Change the value.
                m_AvailableResources = value;
                // Assigns and notifies even when value is the current collection.
                NotifyPropertyChanged("AvailableResources");
            }
        }

        protected ObservableCollection<Module> getMT1000Modules()
        {
            // The module helpers share one pattern: they filter ModuleManager.AvailableModules
            // through a single Transport, Optical or Utility predicate into a new collection, so
            // no match gives an empty collection.
            ObservableCollection<Module> modules = new ObservableCollection<Module>();

            foreach (Module m in m_Editor.ModuleManager.AvailableModules)
            {
                if (Transport.isMT1000(m))
                {
                    modules.Add(m);
                }
            }

            return modules;
        }

        protected ObservableCollection<Module> getTransport10GModules()
        {
            ObservableCollection<Module> modules = new ObservableCollection<Module>();

            foreach (Module m in m_Editor.ModuleManager.AvailableModules)
            {
                if (Transport.isTransport10GModule(m))
                {
                    modules.Add(m);
                }
            }

            return modules;
        }

        protected ObservableCollection<Module> getTransportModules()
        {
            ObservableCollection<Module> modules = new ObservableCollection<Module>();

            foreach (Module m in m_Editor.ModuleManager.AvailableModules)
            {
                if (Transport.isTransportModule(m))
                {
                    modules.Add(m);
                }
            }

            return modules;
        }

        protected ObservableCollection<Module> getTransport40G100GModules()
        {
            ObservableCollection<Module> modules = new ObservableCollection<Module>();

            foreach (Module m in m_Editor.ModuleManager.AvailableModules)
            {
                if (Transport.is10GModuleTypesWith40G100G(m))
                {
                    modules.Add(m);
                }
            }

            return modules;
        }

        protected ObservableCollection<Module> get10GModuleTypesWithElectrical()
        {
            ObservableCollection<Module> modules = new ObservableCollection<Module>();

            foreach (Module m in m_Editor.ModuleManager.AvailableModules)
            {
                if (Transport.is10GModuleTypesWithElectrical(m))
                {
                    modules.Add(m);
                }
            }

            return modules;
        }

        protected ObservableCollection<Module> getOTDRModules()
        {
            ObservableCollection<Module> modules = new ObservableCollection<Module>();

            foreach (Module m in m_Editor.ModuleManager.AvailableModules)
            {
                if (Optical.isOTDRModule(m))
                {
                    modules.Add(m);
                }
            }

            return modules;
        }

        protected ObservableCollection<Module> getModulesForUtilityApplications()
        {
            ObservableCollection<Module> modules = new ObservableCollection<Module>();

            foreach (Module m in m_Editor.ModuleManager.AvailableModules)
            {
                if (Utility.isUtilityCanUse(m))
                {
                    modules.Add(m);
                }
            }

            return modules;
        }

        /// <summary>
        /// Overridden by applications that offer built-in actions; the base offers none.
        /// </summary>
        public virtual ObservableCollection<Action> getActions()
        {
            //Return a blank collection.
            return new ObservableCollection<Action>();

        }

        /// <summary>
        /// The base returns a new empty collection on each call, so an application with no
        /// judgements offers none.
        /// </summary>
        public virtual ObservableCollection<Judgement> getJudgements()
        {
            //Return a blank collection.
            return new ObservableCollection<Judgement>();
        }

        public virtual ObservableCollection<ModuleResource> getSelectedResources()
        {
            // The new collection holds the same ModuleResource objects, so setting Selected
            // through it changes this node's selection.
            ObservableCollection<ModuleResource> r = new ObservableCollection<ModuleResource>();
            foreach(ModuleResource m in m_AvailableResources)
            {
                if (m.Selected)
                {
                    r.Add(m);
                }
            }

            return r;
        }

        /// <summary>
        /// Gives the same count validateResources computes.
        /// </summary>
        public int countSelectedResources()
        {
            int c = 0;
            foreach (ModuleResource m in m_AvailableResources)
            {
                if(m.Selected)
                {
                    c++;
                }
            }

            return c;
        }

        public override void FileCopied(string file, string rename)
        {
            // Forwards only to the direct children; each child handles the copied file itself.
            for(int i = 0; i < m_Commands.Count; i++)
            {
                m_Commands[i].FileCopied(file, rename);
            }
        }

        /// <summary>
        /// canInsert reads these getters, which simply mirror the Supports flags.
        /// </summary>
        public Boolean LoadEnabled { get { return SupportsLoad; } }
        public Boolean StartEnabled { get { return SupportsStart; } }
        public Boolean StopEnabled { get { return SupportsStop; } }
        public Boolean ReportEnabled { get { return SupportsReport; } }

        /// <summary>
        /// Set only by this class and its derived types; the constructor gives the defaults.
        /// </summary>
        public Boolean HasCfgEditor { get; protected set; }
        public Boolean RequiresRecall { get; protected set; }
        public Boolean SupportsLoad { get; protected set; }
        public Boolean SupportsStart { get; protected set; }
        public Boolean SupportsStop { get; protected set; }
        public Boolean SupportsReport { get; protected set; }
        public Boolean VisibleGenerateReport { get; protected set; }

        /// <summary>
        /// VarTypes starts as an empty list and RunModes as 0.
        /// </summary>
        public List<string> VarTypes { get; protected set; }
        public uint RunModes { get; protected set; }

        public string LoadSCPI { get; protected set; }
        public string SaveSCPI { get; protected set; }
        public string StartSCPI { get; protected set; }
        public string StopSCPI { get; protected set; }
        public string AutoStopSCPI { get; protected set; }
        public string DurationSCPI { get; protected set; }
        public string ManualStopSCPI { get; protected set; }
        public string RequiredExt { get; protected set; }

        /// <summary>
        /// ID is written as the setup type attribute and Name as the name attribute; both are
        /// virtual so a derived type can supply its own.
        /// </summary>
        public virtual string ID { get; protected set; }
        public virtual string Name { get; protected set; }
    }
}
