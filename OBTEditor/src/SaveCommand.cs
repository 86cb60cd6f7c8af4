using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace OBTEditor
{
    /// <summary>
    /// This is the command factory for the SaveCommand
    /// </summary>
    class SaveCommandType : CommandType
    {
        public SaveCommandType()
        {
            m_CommandTag = "Save";
            m_CommandName = Translator.ResourceMngr.GetString("CommandSaveSaveStr");
            m_CommandIcon = "Commands\\Save\\icon.png";
            Translator.ResourceMngr.NotifyObservers += updateLanguageStrings;
        }
        public void updateLanguageStrings() { commandName = Translator.ResourceMngr.GetString("CommandSaveSaveStr"); }
        public override Command createCommand(OBT editor, Command parent)
        {
            return new SaveCommand(editor, parent);
        }
    }

    /// <summary>
    /// Saves the application's result under FileName, optionally with a time stamp, a variable's
    /// value in the name, and a report.
    /// </summary>
    public class SaveCommand : Command
    {
        string m_FileName;
        bool m_TimeStamp;
        bool m_Report;
        string m_Variable;

        public SaveCommand(OBT e, Command parent)
            : base(e, parent)
        {
            m_CommandTag = "Save";
            m_CommandName = Translator.ResourceMngr.GetString("CommandSaveSaveStr");
            m_CommandIcon = "Commands\\Save\\icon.png";
            // TimeStamp and Report start false; an empty Variable is the default.
            m_FileName = "";
            m_Variable = "";
        }

        public override void updateLanguageStrings()
        {
            commandName = Translator.ResourceMngr.GetString("CommandSaveSaveStr");
        }

        /// <summary>
        /// Each setter notifies on every assignment, even when the value is unchanged.
        /// </summary>
        public string FileName { get { return m_FileName; } set { m_FileName = value; NotifyPropertyChanged("FileName"); } }
        public bool TimeStamp { get { return m_TimeStamp; } set { m_TimeStamp = value; NotifyPropertyChanged("TimeStamp"); } }
        public bool Report { get { return m_Report; } set { m_Report = value; NotifyPropertyChanged("Report"); } }
        public string Variable { get { return m_Variable; } set { m_Variable = value; NotifyPropertyChanged("Variable"); } }

        /// <summary>
        /// The names Variable may take (SavePage's selector), as an Action step offers them: globals,
        /// then request variables of earlier applications and of earlier steps.
        /// </summary>
        public List<string> Variables
        {
            get
            {
                // Order is globals, then names from the command tree up to the parent, then names
                // within the parent up to this step. Repeats are not removed, so a name found in
                // two sources is listed twice.
                List<string> names = m_Editor.GlobalVariables.Variables.Select(v => v.Name).ToList();
                names.AddRange(ActionCommand.getAvailableVariables(m_Editor.CommandTree, m_Parent));
                names.AddRange(ActionCommand.getAvailableVariables(m_Parent, this));
                return names;
            }
        }

        public override string validateCommand()
        {
            // Empty and non-English names share one message, unlike RecallCommand, which reports
            // an empty name separately.
            if (m_FileName == "" || !Utilities.isEnglishName(m_FileName))
            {
                return validationError(Translator.ResourceMngr.GetString("RecallFileNameStr"), Translator.ResourceMngr.GetString("EnglishOnlyName"));
            }
            return "";
        }

        public override void toSetupXML(XmlDocument doc, XmlNode parent)
        {
            XmlNode node = doc.CreateElement("Save");
            toXML(doc, node);
            parent.AppendChild(node);
        }

        public override void toXML(XmlDocument doc, XmlNode parent)
        {
            XmlNode n = doc.CreateElement("FileName");
            n.InnerText = m_FileName;
            parent.AppendChild(n);

            n = doc.CreateElement("TimeStamp");
            // Flags are saved as "1" or "0"; fromXML reads anything other than "1" as false.
            n.InnerText = m_TimeStamp ? "1" : "0";
            parent.AppendChild(n);

            n = doc.CreateElement("Report");
            n.InnerText = m_Report ? "1" : "0";
            parent.AppendChild(n);

            n = doc.CreateElement("Variable");
            n.InnerText = m_Variable;
            parent.AppendChild(n);
        }

        public override bool fromXML(XmlDocument doc, XmlNode node)
        {
            // All four elements must be present; a missing one throws rather than returning false.
            FileName = node.SelectSingleNode("FileName").InnerText;
            TimeStamp = node.SelectSingleNode("TimeStamp").InnerText == "1";
            Report = node.SelectSingleNode("Report").InnerText == "1";
            Variable = node.SelectSingleNode("Variable").InnerText;
            return true;
        }
    }
}
