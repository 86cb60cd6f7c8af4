using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml;

namespace OBTEditor
{
    /// <summary>
    /// The scenario document: the command tree of applications and their steps, the selected
    /// modules, the global variables, the sequence and report settings, and the workspace holding
    /// the attached files. It is saved as one XML file (.obcfg); see SaveOBCFG.
    /// </summary>
    public class OBT : INotifyPropertyChanged
    {
        /// <summary>
        /// LoadOBCFG rejects any file whose root element has another name.
        /// </summary>
        const string RootTag = "OBCFG";

        FileWorkspace m_FileWorkspace;
        ModuleManager m_ModuleManager;
        GlobalVariables m_GlobalVariables;
        CommandFactory m_CommandFactory;
        Command m_CommandTree;

        string m_FileName;
        string m_FileLanguage;
        string m_EditorLanguage;
        bool m_UnsavedChanges;

        // Sequence and report settings by element name; each value is a string, bool, int or
        // byte[] (images).
        Dictionary<string, object> m_Settings;

        public OBT()
        {
            m_FileName = "";
            m_EditorLanguage = "en";
            m_FileLanguage = m_EditorLanguage;
            // The dictionary must exist before New() runs, because clear() fills it.
            m_Settings = new Dictionary<string, object>();

            m_FileWorkspace = new FileWorkspace();
            m_ModuleManager = new ModuleManager(this);
            m_GlobalVariables = new GlobalVariables(this);
            m_CommandFactory = new CommandFactory(this);
            m_CommandTree = new RootCommand(this);

            // The handler is attached before New() assigns SelectedModules.
            m_ModuleManager.PropertyChanged += moduleManager_PropertyChanged;

            // New() runs last because it uses every member created above.
            New();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void SetPropertyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(property));
            }
            // Every property notification also marks the document unsaved.
            Changed();
        }

        public void Changed()
        {
            UnsavedChanges = true;
        }

        /// <summary>
        /// A new module selection changes the applications on offer and the resources of the
        /// applications in the tree.
        /// </summary>
        void moduleManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedModules")
            {
                // The factory is rebuilt for the new module selection, and every application in
                // the tree is told about the change.
                m_CommandFactory = new CommandFactory(this);
                foreach (Command c in m_CommandTree.Commands)
                {
                    c.moduleSelectionChanged();
                }
                SetPropertyChanged("CommandFactory");
            }
        }

        /// <summary>
        /// Empties the scenario and resets every setting.
        /// </summary>
        public void New()
        {
            // The tree is emptied before the default modules are selected.
            clear();
            m_ModuleManager.SelectedModules = m_ModuleManager.defaultModules();
            FileName = "";
            FileLanguage = m_EditorLanguage;
            // notifySettings ends by clearing UnsavedChanges, so a new document starts unmodified.
            notifySettings();
        }

        void clear()
        {
            foreach (Command c in m_CommandTree.Commands)
            {
                // Each command is told it is removed before the list is emptied.
                c.removed();
            }
            m_CommandTree.Commands.Clear();
            m_GlobalVariables.Variables.Clear();

            m_Settings.Clear();
            // Only the keys set here are read back on load, and each default's type (string, bool,
            // int or byte[]) decides how its text is parsed. A new setting needs a default here.
            foreach (string s in new string[] { "AppName", "Comment", "Password", "ReportCustomer", "ReportProject", "ReportOperator", "ReportNotes" })
                m_Settings[s] = "";
            foreach (string s in new string[] { "PasswordEnabled", "FileUploadEnabled", "ReportPdf", "ReportXml", "ReportCsv",
                "ReportCustomerVariable", "ReportProjectVariable", "ReportOperatorVariable", "ReportNotesVariable", "ReportLogoEnabled", "ReportDate" })
                m_Settings[s] = false;
            foreach (string s in new string[] { "IconIndex", "FileUploadSourceType", "FileUploadTargetType" })
                m_Settings[s] = 0;
            // An empty array means no image. It saves as an empty element and reads back as an
            // empty array.
            m_Settings["Icon"] = new byte[0];
            m_Settings["ReportLogo"] = new byte[0];
        }

        public string Validate()
        {
            // Global variables are checked before the command tree, and the first error found is
            // returned.
            string error = m_GlobalVariables.validateVariables();
            if (error != "")
            {
                return error;
            }
            return m_CommandTree.validateCommand();
        }

        #region ===== .obcfg file =====

        /// <summary>
        /// Writes the scenario as one XML document (root OBCFG): Language, FileIssue (1 when it was
        /// saved with validation errors), the settings, Modules, GlobalVariables, Scenario (the
        /// command tree, one element per command named by its tag), Setup (the instrument setup
        /// of each application) and Files (the attached files of each application in base64).
        /// Returns 0 when written, 1 otherwise.
        /// </summary>
        public int SaveOBCFG(string path, bool fileIssue)
        {
            // Any exception gives 1 and leaves UnsavedChanges and FileLanguage as they were.
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
                XmlElement root = doc.CreateElement(RootTag);
                root.SetAttribute("version", "1");
                doc.AppendChild(root);

                addElement(doc, root, "Language", m_EditorLanguage);
                addElement(doc, root, "FileIssue", fileIssue ? "1" : "0");

                XmlNode settings = addElement(doc, root, "Settings", null);
                foreach (KeyValuePair<string, object> s in m_Settings)
                {
                    addElement(doc, settings, s.Key, settingToString(s.Value));
                }

                m_ModuleManager.toXML(doc, addElement(doc, root, "Modules", null));
                m_GlobalVariables.toXML(doc, addElement(doc, root, "GlobalVariables", null));
                m_CommandTree.toXML(doc, addElement(doc, root, "Scenario", null));
                m_CommandTree.toSetupXML(doc, addElement(doc, root, "Setup", null));

                XmlNode files = addElement(doc, root, "Files", null);
                // Files are keyed by the position of each top-level command, and LoadOBCFG maps
                // the index back. For example, the third application is written as index="2".
                for (int i = 0; i < m_CommandTree.Commands.Count; i++)
                {
                    Dictionary<string, Stream> appFiles = new Dictionary<string, Stream>();
                    m_CommandTree.Commands[i].CommandFiles(appFiles);

                    XmlElement app = doc.CreateElement("Application");
                    app.SetAttribute("index", i.ToString());
                    foreach (KeyValuePair<string, Stream> f in appFiles)
                    {
                        if (f.Value == null) continue;
                        MemoryStream ms = new MemoryStream();
                        // The copy starts at the stream's current position, and the stream is
                        // closed once copied.
                        f.Value.CopyTo(ms);
                        f.Value.Close();

                        XmlElement file = doc.CreateElement("File");
                        file.SetAttribute("name", f.Key);
                        // Base64 takes 4 characters for every 3 bytes, so a 300 KB file adds about
                        // 400 KB to the XML.
                        file.InnerText = Convert.ToBase64String(ms.ToArray());
                        app.AppendChild(file);
                    }
                    files.AppendChild(app);
                }

                doc.Save(path);
            }
            catch (Exception)
            {
                return 1;
            }

            // This runs only after a successful write.
            FileLanguage = m_EditorLanguage;
            UnsavedChanges = false;
            return 0;
        }

        /// <summary>
        /// Reads a file written by SaveOBCFG. Returns 0 when loaded; 1 when the file can't be read
        /// or is not a scenario, 2 when it names modules not in ModuleConfigurations.xml, 3 when a
        /// step can't be rebuilt (e.g. its application is not offered for the modules).
        /// </summary>
        public int LoadOBCFG(string path)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, no external DTD or entity is fetched while loading.
                doc.XmlResolver = null;
                doc.Load(path);
                XmlElement root = doc.DocumentElement;
                // The root is checked before clear(), so a file with another root leaves the open
                // scenario untouched.
                if (root.Name != RootTag)
                {
                    return 1;
                }

                clear();

                // A missing element makes SelectSingleNode return null, and the exception that
                // follows ends in return 1.
                FileLanguage = root.SelectSingleNode("Language").InnerText;

                foreach (XmlNode s in root.SelectSingleNode("Settings").ChildNodes)
                {
                    // Unknown elements are ignored, and settings absent from the file keep their
                    // defaults from clear().
                    if (m_Settings.ContainsKey(s.Name))
                    {
                        // A bad int or base64 text throws, and the load returns 1.
                        m_Settings[s.Name] = settingFromString(m_Settings[s.Name], s.InnerText);
                    }
                }

                // Modules are read before Scenario, because the steps are rebuilt for the selected
                // modules (result 3).
                if (!m_ModuleManager.fromXML(doc, root.SelectSingleNode("Modules")))
                {
                    return 2;
                }

                m_GlobalVariables.fromXML(doc, root.SelectSingleNode("GlobalVariables"));

                if (!m_CommandTree.fromXML(doc, root.SelectSingleNode("Scenario")))
                {
                    return 3;
                }

                // Each application's files go into its new folder, and its steps are told the name
                // each file got there.
                foreach (XmlElement app in root.SelectNodes("Files/Application"))
                {
                    // An index that is out of range or not a number throws. A command that is not
                    // an ApplicationCommand leaves appCmd null, and reading Folder then throws.
                    // Either way the load returns 1.
                    Command cmd = m_CommandTree.Commands[int.Parse(app.GetAttribute("index"))];
                    ApplicationCommand appCmd = cmd as ApplicationCommand;

                    foreach (XmlElement file in app.SelectNodes("File"))
                    {
                        string name = file.GetAttribute("name");
                        MemoryStream ms = new MemoryStream(Convert.FromBase64String(file.InnerText));
                        // The workspace may store the file under a different name, and the command
                        // is given both names.
                        string rename = m_FileWorkspace.SetApplicationFile(appCmd.Folder, name, ms);
                        cmd.FileCopied(name, rename);
                    }
                }
            }
            catch (Exception)
            {
                return 1;
            }

            // Listeners are notified only after a complete load.
            notifySettings();
            return 0;
        }

        void notifySettings()
        {
            foreach (string s in m_Settings.Keys)
            {
                if (PropertyChanged != null)
                {
                    // These notifications do not go through Changed(), so they don't mark the
                    // document unsaved.
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs(s));
                }
            }
            SetPropertyChanged("CommandTree");
            // This reset must follow SetPropertyChanged, which has just marked the document
            // changed.
            UnsavedChanges = false;
        }

        static XmlNode addElement(XmlDocument doc, XmlNode parent, string name, string text)
        {
            XmlNode n = doc.CreateElement(name);
            // A null text leaves the element empty, for use as a container.
            if (text != null)
            {
                n.InnerText = text;
            }
            parent.AppendChild(n);
            return n;
        }

        static string settingToString(object value)
        {
            // Booleans are stored as "1" or "0", and settingFromString reads only "1" as true. For
            // example, "true" loads as false.
            if (value is bool) return (bool)value ? "1" : "0";
            if (value is byte[]) return Convert.ToBase64String((byte[])value);
            return value.ToString();
        }

        static object settingFromString(object current, string text)
        {
            // The target type comes from the current default value, not from the file.
            if (current is bool) return text == "1";
            if (current is int) return int.Parse(text);
            if (current is byte[]) return Convert.FromBase64String(text);
            return text;
        }

        #endregion

        #region ===== Images =====

        /// <summary>
        /// Reads an image file; false (and no change) when it is not an image.
        /// </summary>
        static byte[] readImage(string path)
        {
            try
            {
                byte[] data = File.ReadAllBytes(path);
                // Decoding only checks that the bytes are an image; the file's own bytes are what
                // gets stored.
                using (System.Drawing.Image img = System.Drawing.Image.FromStream(new MemoryStream(data)))
                {
                }
                return data;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public bool SetIcon(string path)
        {
            byte[] data = readImage(path);
            // Null means the file could not be read or decoded, and the setting is left unchanged.
            if (data == null) return false;
            setSetting("Icon", data);
            return true;
        }

        public bool SetReportLogo(string path)
        {
            byte[] data = readImage(path);
            if (data == null) return false;
            setSetting("ReportLogo", data);
            return true;
        }

        /// <summary>
        /// Never null after clear(): it holds an empty array when there is no image.
        /// </summary>
        public byte[] Icon { get { return (byte[])m_Settings["Icon"]; } }
        public byte[] ReportLogo { get { return (byte[])m_Settings["ReportLogo"]; } }

        #endregion

        #region ===== Properties =====

        void setSetting(string name, object value)
        {
            m_Settings[name] = value;
            // Going through SetPropertyChanged marks the document unsaved.
            SetPropertyChanged(name);
        }

        // Sequence settings
        public string AppName { get { return (string)m_Settings["AppName"]; } set { setSetting("AppName", value); } }
        /// <summary>0-5: one of the default icons; -1: the custom icon (Icon).</summary>
        public int IconIndex { get { return (int)m_Settings["IconIndex"]; } set { setSetting("IconIndex", value); } }
        public string Comment { get { return (string)m_Settings["Comment"]; } set { setSetting("Comment", value); } }
        public bool PasswordEnabled { get { return (bool)m_Settings["PasswordEnabled"]; } set { setSetting("PasswordEnabled", value); } }
        public string Password { get { return (string)m_Settings["Password"]; } set { setSetting("Password", value); } }
        public bool FileUploadEnabled { get { return (bool)m_Settings["FileUploadEnabled"]; } set { setSetting("FileUploadEnabled", value); } }
        public int FileUploadSourceType { get { return (int)m_Settings["FileUploadSourceType"]; } set { setSetting("FileUploadSourceType", value); } }
        public int FileUploadTargetType { get { return (int)m_Settings["FileUploadTargetType"]; } set { setSetting("FileUploadTargetType", value); } }

        // Report settings; a *Variable flag means the text is the name of a global variable.
        public bool ReportPdf { get { return (bool)m_Settings["ReportPdf"]; } set { setSetting("ReportPdf", value); } }
        public bool ReportXml { get { return (bool)m_Settings["ReportXml"]; } set { setSetting("ReportXml", value); } }
        public bool ReportCsv { get { return (bool)m_Settings["ReportCsv"]; } set { setSetting("ReportCsv", value); } }
        public string ReportCustomer { get { return (string)m_Settings["ReportCustomer"]; } set { setSetting("ReportCustomer", value); } }
        public string ReportProject { get { return (string)m_Settings["ReportProject"]; } set { setSetting("ReportProject", value); } }
        public string ReportOperator { get { return (string)m_Settings["ReportOperator"]; } set { setSetting("ReportOperator", value); } }
        public string ReportNotes { get { return (string)m_Settings["ReportNotes"]; } set { setSetting("ReportNotes", value); } }
        public bool ReportCustomerVariable { get { return (bool)m_Settings["ReportCustomerVariable"]; } set { setSetting("ReportCustomerVariable", value); } }
        public bool ReportProjectVariable { get { return (bool)m_Settings["ReportProjectVariable"]; } set { setSetting("ReportProjectVariable", value); } }
        public bool ReportOperatorVariable { get { return (bool)m_Settings["ReportOperatorVariable"]; } set { setSetting("ReportOperatorVariable", value); } }
        public bool ReportNotesVariable { get { return (bool)m_Settings["ReportNotesVariable"]; } set { setSetting("ReportNotesVariable", value); } }
        public bool ReportLogoEnabled { get { return (bool)m_Settings["ReportLogoEnabled"]; } set { setSetting("ReportLogoEnabled", value); } }
        public bool ReportDate { get { return (bool)m_Settings["ReportDate"]; } set { setSetting("ReportDate", value); } }

        public string FileName
        {
            get { return m_FileName; }
            set
            {
                // Changing the file name does not mark the document unsaved.
                m_FileName = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("FileName"));
                }
            }
        }

        /// <summary>
        /// The language the open file was written in (the editor language at its last save).
        /// </summary>
        public string FileLanguage
        {
            get { return m_FileLanguage; }
            set
            {
                m_FileLanguage = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("FileLanguage"));
                }
            }
        }

        public string EditorLanguage
        {
            get { return m_EditorLanguage; }
            // No notification is raised and nothing is marked unsaved. The new language is used at
            // the next save or New().
            set { m_EditorLanguage = value; }
        }

        public bool UnsavedChanges
        {
            get { return m_UnsavedChanges; }
            set
            {
                // This is set directly rather than through Changed(), so it can also be reset to
                // false.
                m_UnsavedChanges = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("UnsavedChanges"));
                }
            }
        }

        public Command CommandTree { get { return m_CommandTree; } }
        public CommandFactory CommandFactory { get { return m_CommandFactory; } }
        public ModuleManager ModuleManager { get { return m_ModuleManager; } }
        public GlobalVariables GlobalVariables { get { return m_GlobalVariables; } }
        public FileWorkspace FileWorkspace { get { return m_FileWorkspace; } }

        #endregion
    }
}
