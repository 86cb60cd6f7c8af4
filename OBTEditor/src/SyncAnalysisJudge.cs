using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows;
using System.Xml;

namespace OBTEditor
{
    /// <summary>
    /// Judgement that writes a sync analysis request. toSetupXML writes the instrument form
    /// (numeric codes, result folder paths, TRUE/FALSE); toXML and fromXML use the editor form
    /// (enum names, 1/0).
    /// </summary>
    public class SyncAnalysisJudge : Judgement
    {
        public const string DefaultAnalysisFileName = "SYNC_TEST_RESULT";
        public const string TRUE_STR = "TRUE";
        public const string FALSE_STR = "FALSE";
        public const string SAVE_TO_RESULT_FOLDER_FMT = "%RESULT_FOLDER \"/{0}\"";

        public enum AnalysisType
        {
            SWANDER   = 0,
            PDVFPP    = 1,
            PWANDER   = 2,
            PSELTE    = 3,
            PPSWANDER = 4,
        }
        public enum LogicalPort
        {
            Port1 = 0,
            Port2 = 1,
            
        }
        private string m_SetupFileName;
        private string m_AnalysisFileName;
        private string m_ReportFileName;
        private bool m_EnebleReport;
        private bool m_EnebleTimeStamp;
        private AnalysisType m_AnalysisTypeValue;
        private LogicalPort m_LogicalPortValue;
        private OBT m_Editor;
        private Command m_Parent;
        public SyncAnalysisJudge(OBT editor, Command parent)
            : base(editor, "SYNC_ANALYSIS_JUDGE", "Sync Analysis")
        {
            m_Editor = editor;
            m_Parent = parent;
            m_AnalysisTypeValue = AnalysisType.SWANDER;
            m_LogicalPortValue = LogicalPort.Port1;
            m_AnalysisFileName = DefaultAnalysisFileName;
            m_SetupFileName = "";
            m_EnebleReport = false;
            m_EnebleTimeStamp = false;
            m_ReportFileName = "";
        }
        /// <summary>
        /// Only adds an entry when a setup file is attached. Dictionary.Add throws if another
        /// command already added the same file name.
        /// </summary>
        public override void CommandFiles(Dictionary<string, Stream> files)
        {
            if (!string.IsNullOrEmpty(SetupFileName))
            {
                files.Add(SetupFileName, GetSetupFileStream());
            }
        }

        public override void FileCopied(string file, string rename)
        {
            // Follows a rename of the copied setup file so the stored name points at the new file.
            if (SetupFileName == file)
            {
                SetupFileName = rename;
            }
        }

        public override void removed()
        {
            // Removing or deselecting the judgement deletes its setup file from the application
            // folder.
            DeleteSetupFile();
        }

        public override void unselected()
        {
            DeleteSetupFile();
        }

        public override string validateJudgement()
        {
            // Checks in order: analysis name, setup file, then the report name, and only while a
            // report is enabled. The first failure is returned.
            if (!ValidateFileName(m_AnalysisFileName))
                return Translator.ResourceMngr.GetString("SyncAnalysisFileNameError");
            else if (string.IsNullOrEmpty(m_SetupFileName))
                return Translator.ResourceMngr.GetString("RecallErrorMsg1");
            else if (m_EnebleReport && !ValidateFileName(m_ReportFileName))
                return Translator.ResourceMngr.GetString("SyncAnalysisFileNameError");
            return "";
        }

        public override void toSetupXML(XmlDocument doc, XmlNode parent)
        {
            XmlNode node_f = doc.CreateElement("SyncAnalysis");
            XmlNode node_child = doc.CreateElement("Type");
            node_child.InnerText = AnalysisTypeToSetupXmlValue(m_AnalysisTypeValue);
            node_f.AppendChild(node_child);

            node_child = doc.CreateElement("Port");
            node_child.InnerText = LogicalPortToSetupXmlValue(HasPort, m_LogicalPortValue);
            node_f.AppendChild(node_child);

            node_child = doc.CreateElement("AnalysisFilePath");
            // Example: name SYNC_TEST_RESULT with PWANDER on Port2 gives %RESULT_FOLDER
            // "/SYNC_TEST_RESULT_PORT2.owd".
            node_child.InnerText = String.Format(SAVE_TO_RESULT_FOLDER_FMT, m_AnalysisFileName + GetExtension(m_AnalysisTypeValue, m_LogicalPortValue));
            node_f.AppendChild(node_child);

            node_child = doc.CreateElement("SetupFileName");
            node_child.InnerText = m_SetupFileName;
            node_f.AppendChild(node_child);

            node_child = doc.CreateElement("OutputReport");
            node_child.InnerText = m_EnebleReport ? TRUE_STR : FALSE_STR;
            node_f.AppendChild(node_child);

            node_child = doc.CreateElement("AppendTimeStamp");
            // The timestamp flag is written as FALSE when the report is off, whatever the checkbox
            // holds.
            node_child.InnerText = m_EnebleReport && m_EnebleTimeStamp ? TRUE_STR : FALSE_STR;
            node_f.AppendChild(node_child);

            node_child = doc.CreateElement("ReportFileName");
            if (m_EnebleReport && !string.IsNullOrEmpty(m_ReportFileName))
                node_child.InnerText = String.Format(SAVE_TO_RESULT_FOLDER_FMT, m_ReportFileName);
            else
                node_child.InnerText = "";
            node_f.AppendChild(node_child);

            parent.AppendChild(node_f);
        }
        private string AnalysisTypeToSetupXmlValue(AnalysisType type)
        {
            return ((int)type).ToString();
        }
        private string LogicalPortToSetupXmlValue(bool hasPort, LogicalPort port)
        {
            // Ports are numbered from 1 in the output (Port1 gives "1"); "0" means the analysis
            // type has no port.
            return hasPort ? ((int)port + 1).ToString() : "0"; // 0 for null
        }

        public override void toXML(XmlDocument doc, XmlNode parent)
        {
            XmlNode node_f = doc.CreateElement("SyncAnalysis");
            XmlNode node_child = doc.CreateElement("Type");
            // Enum names are saved here and parsed by fromXML with Enum.Parse; renaming enum
            // members breaks loading of saved files.
            node_child.InnerText = m_AnalysisTypeValue.ToString();
            node_f.AppendChild(node_child);

            node_child = doc.CreateElement("Port");
            node_child.InnerText = m_LogicalPortValue.ToString();
            node_f.AppendChild(node_child);

            node_child = doc.CreateElement("AnalysisFileName");
            node_child.InnerText = m_AnalysisFileName;
            node_f.AppendChild(node_child);

            node_child = doc.CreateElement("SetupFileName");
            node_child.InnerText = m_SetupFileName;
            node_f.AppendChild(node_child);

            node_child = doc.CreateElement("OutputReport");
            node_child.InnerText = m_EnebleReport ? "1" : "0";
            node_f.AppendChild(node_child);

            node_child = doc.CreateElement("AppendTimeStamp");
            node_child.InnerText = m_EnebleReport && m_EnebleTimeStamp ? "1" : "0";
            node_f.AppendChild(node_child);

            node_child = doc.CreateElement("ReportFileName");
            node_child.InnerText = m_EnebleReport ? m_ReportFileName : "";
            node_f.AppendChild(node_child);

            parent.AppendChild(node_f);
        }

        public override void fromXML(XmlDocument doc, XmlNode parent)
        {
            XmlNode node = parent.SelectSingleNode("SyncAnalysis");
            XmlNode childNode = node.SelectSingleNode("Type");
            // Type is loaded first. Its setter resets the port when the type has none, and Port is
            // then read from the file afterwards.
            AnalysisTypeValue = (AnalysisType)Enum.Parse(typeof(AnalysisType), childNode.InnerText);

            childNode = node.SelectSingleNode("Port");
            LogicalPortValue = (LogicalPort)Enum.Parse(typeof(LogicalPort), childNode.InnerText);

            childNode = node.SelectSingleNode("AnalysisFileName");
            AnalysisFileName = childNode.InnerText;

            childNode = node.SelectSingleNode("SetupFileName");
            SetupFileName = childNode.InnerText;

            childNode = node.SelectSingleNode("OutputReport");
            // Only "1" counts as true, matching what toXML writes.
            EnableReport = childNode.InnerText == "1";

            childNode = node.SelectSingleNode("AppendTimeStamp");
            EnebleTimeStamp = childNode.InnerText == "1";

            childNode = node.SelectSingleNode("ReportFileName");
            ReportFileName = childNode.InnerText;
        }

        private bool ValidateFileName(string fineName)
        {
            // Only letters, digits, underscore and hyphen are allowed, and at least one character;
            // an empty name fails.
            return Regex.IsMatch(fineName, "^[0-9a-zA-Z_-]+$");
        }
        private string GetExtension(AnalysisType type, LogicalPort port)
        {
            string extension = "";
            //suffix
            if (HasPort)
                extension = "_PORT" + LogicalPortToSetupXmlValue(HasPort, m_LogicalPortValue);
            switch (type)
            {
                case AnalysisType.SWANDER:
                    extension += ".tie";
                    break;
                case AnalysisType.PDVFPP:
                case AnalysisType.PWANDER:
                case AnalysisType.PSELTE:
                    extension += ".owd";
                    break;
                case AnalysisType.PPSWANDER:
                    extension += ".pps";
                    break;
                default:
                    extension += ".unknown";
                    break;
            }
            return extension;
        }

        private void SetSetupFile(string fileName, Stream stream)
        {
            // Requires the parent to be an ApplicationCommand; otherwise the cast gives null and
            // reading Folder throws.
            string applicationFolder = (m_Parent as ApplicationCommand).Folder;
            if (!string.IsNullOrEmpty(m_SetupFileName))
            {
                // The earlier setup file is deleted first, so only one setup file exists per
                // judgement.
                m_Editor.FileWorkspace.DeleteApplicationFile(applicationFolder, m_SetupFileName);
            }
            // The workspace may return a different name than the one passed in; the returned name
            // is the one stored.
            fileName = m_Editor.FileWorkspace.SetApplicationFile(applicationFolder, fileName, stream);
            SetupFileName = fileName;
        }

        private void DeleteSetupFile()
        {
            string applicationFolder = (m_Parent as ApplicationCommand).Folder;
            if (!string.IsNullOrEmpty(m_SetupFileName))
            {
                m_Editor.FileWorkspace.DeleteApplicationFile(applicationFolder,m_SetupFileName);
            }
            SetupFileName = "";
        }

        private Stream GetSetupFileStream()
        {
            return m_Editor.FileWorkspace.GetApplicationFile((m_Parent as ApplicationCommand).Folder, SetupFileName);
        }

        public string SetupFileName
        {
            get { return m_SetupFileName; }
            set 
            { 
                m_SetupFileName = value;
                NotifyPropertyChanged("SetupFileName");
            }
        }
        
        public string File
        {
            set
            {
                // The stream is closed after SetSetupFile returns, so the workspace must finish
                // reading it during that call. An exception there leaves the stream open.
                FileStream fs = new FileStream(value, FileMode.Open, FileAccess.Read);
                SetSetupFile(Path.GetFileName(value), fs);
                fs.Close();
            }
        }

        public string AnalysisFileName
        {
            get { return m_AnalysisFileName; }
            set 
            { 
                m_AnalysisFileName = value;
                NotifyPropertyChanged("AnalysisFileName");
            }
        }
        public string AnalysisFileNameExtension
        {
            get{return GetExtension(m_AnalysisTypeValue, m_LogicalPortValue);}
        }
        public string ReportFileName
        {
            get { return m_ReportFileName; }
            set 
            {
                m_ReportFileName = value;
                NotifyPropertyChanged("ReportFileName");
            }
        }
        public AnalysisType AnalysisTypeValue
        {
            get { return m_AnalysisTypeValue; }
            set 
            { 
                m_AnalysisTypeValue = value;
                // Types without a port fall back to Port1, so the stored port stays valid.
                if(!HasPort)
                    LogicalPortValue = LogicalPort.Port1;
                NotifyPropertyChanged("AnalysisTypeValue");
                NotifyPropertyChanged("AnalysisTypeValueNum");
                NotifyPropertyChanged("AnalysisFileNameExtension");
                NotifyPropertyChanged("HasPort");
            }
        }
        public int AnalysisTypeValueNum
        {
            get { return (int)m_AnalysisTypeValue; }
            set
            {
                // Enum.ToObject accepts any int, so a value outside the enum is stored without
                // error and gets the ".unknown" extension.
                AnalysisTypeValue = (AnalysisType)Enum.ToObject(typeof(AnalysisType), value);
            }
        }
        public LogicalPort LogicalPortValue
        {
            get { return m_LogicalPortValue; }
            set 
            { 
                m_LogicalPortValue = value;
                NotifyPropertyChanged("LogicalPortValue");
                NotifyPropertyChanged("LogicalPortValueNum");
                NotifyPropertyChanged("AnalysisFileNameExtension");
            }
        }
        public int LogicalPortValueNum
        {
            get { return (int)m_LogicalPortValue; }
            set
            {
                LogicalPortValue = (LogicalPort)Enum.ToObject(typeof(LogicalPort), value);
            }
        }
        public bool EnableReport
        {
            get { return m_EnebleReport; }
            set 
            { 
                m_EnebleReport = value;
                NotifyPropertyChanged("EnableReport");
                NotifyPropertyChanged("ReportVisibility");
            }
        }
        public bool EnebleTimeStamp
        {
            get { return m_EnebleTimeStamp; }
            set 
            { 
                m_EnebleTimeStamp = value;
                NotifyPropertyChanged("EnebleTimeStamp");
            }
        }
        public bool HasPort
        {
            get
            {
                //PPS Wander doesn't have port index
                return m_AnalysisTypeValue == AnalysisType.PPSWANDER ? false : true;
            }
        }
        public Visibility ReportVisibility
        {
            get
            {
                // Hidden, not Collapsed, so the report fields keep their layout space while
                // disabled.
                return (m_EnebleReport) ? Visibility.Visible : Visibility.Hidden;
            }
        }
    }
}
