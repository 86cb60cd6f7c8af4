using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace OBTEditor
{
    /// <summary>
    /// Loads a setup file into the application before it runs. The file is copied into the
    /// application's workspace folder; FileName is its name there.
    /// </summary>
    public class RecallCommand : Command
    {
        string m_FileName;

        public RecallCommand(OBT e, Command parent)
            : base(e, parent)
        {
            m_CommandTag = "LoadSetup";
            m_CommandName = Translator.ResourceMngr.GetString("CommandRecollLoadSetupStr");
            m_CommandIcon = "Commands\\Recall\\icon.png";
            m_FileName = "";
        }

        public override void updateLanguageStrings()
        {
            commandName = Translator.ResourceMngr.GetString("CommandRecollLoadSetupStr");
        }

        /// <summary>
        /// Requires the parent to be an ApplicationCommand, since the cast result is used without a
        /// null check.
        /// </summary>
        string Folder { get { return (m_Parent as ApplicationCommand).Folder; } }

        public string FileName
        {
            get { return m_FileName; }
            set
            {
                m_FileName = value;
                NotifyPropertyChanged("FileName");
                // The Edit button of the VIP setup (VipEditControl) follows EditEnabled.
                NotifyPropertyChanged("EditEnabled");
            }
        }

        /// <summary>
        /// Set-only: copies the file at this path into the workspace in place of the current one.
        /// </summary>
        public string File
        {
            set
            {
                // The source is opened before the current file is deleted, so a path that cannot
                // be opened throws here and the attached file stays as it was.
                using (FileStream fs = new FileStream(value, FileMode.Open, FileAccess.Read))
                {
                    if (m_FileName != "")
                    {
                        m_Editor.FileWorkspace.DeleteApplicationFile(Folder, m_FileName);
                    }
                    // FileName takes the name SetApplicationFile returns, which may differ from
                    // the source file's name, and it also refreshes EditEnabled.
                    FileName = m_Editor.FileWorkspace.SetApplicationFile(Folder, Path.GetFileName(value), fs);
                }
            }
        }

        /// <summary>
        /// Edit (in the setup editors) is offered once a file is attached.
        /// </summary>
        public bool EditEnabled { get { return m_FileName != ""; } }

        /// <summary>
        /// Removing the step deletes its workspace copy; with no file attached there is nothing to
        /// delete.
        /// </summary>
        public override void removed()
        {
            if (m_FileName != "")
            {
                m_Editor.FileWorkspace.DeleteApplicationFile(Folder, m_FileName);
            }
        }

        public override void CommandFiles(Dictionary<string, Stream> files)
        {
            if (m_FileName != "")
            {
                // Dictionary.Add throws if the same file name was already added by another step.
                files.Add(m_FileName, m_Editor.FileWorkspace.GetApplicationFile(Folder, m_FileName));
            }
        }

        /// <summary>
        /// Follows a workspace copy under a new name only when the copied file is this step's own.
        /// </summary>
        public override void FileCopied(string file, string rename)
        {
            if (m_FileName == file)
            {
                FileName = rename;
            }
        }

        public override string validateCommand()
        {
            // An empty name gets its own message before the English-name check.
            if (m_FileName == "")
            {
                return validationError(Translator.ResourceMngr.GetString("RecallErrorMsg1"));
            }
            if (!Utilities.isEnglishName(m_FileName))
            {
                return validationError(Translator.ResourceMngr.GetString("RecallFileNameStr"), Translator.ResourceMngr.GetString("EnglishOnlyName"));
            }
            return "";
        }

        public override void toSetupXML(XmlDocument doc, XmlNode parent)
        {
            XmlNode node = doc.CreateElement("LoadSetup");
            toXML(doc, node);
            parent.AppendChild(node);
        }

        public override void toXML(XmlDocument doc, XmlNode parent)
        {
            XmlNode n = doc.CreateElement("File");
            n.InnerText = m_FileName;
            parent.AppendChild(n);
        }

        /// <summary>
        /// Restores only the name; the file is expected to be in the workspace already. A missing
        /// File element throws.
        /// </summary>
        public override bool fromXML(XmlDocument doc, XmlNode node)
        {
            FileName = node.SelectSingleNode("File").InnerText;
            return true;
        }
    }
}
