using System.Xml;

namespace OBTEditor
{
    /// <summary>
    /// This is the command factory for the StopCommand
    /// </summary>
    class StopCommandType : CommandType
    {
        public StopCommandType()
        {
            m_CommandTag = "Stop";
            m_CommandName = Translator.ResourceMngr.GetString("CommandStopStopStr");
            m_CommandIcon = "Commands\\Stop\\icon.png";
            Translator.ResourceMngr.NotifyObservers += updateLanguageStrings;
        }
        public void updateLanguageStrings() { commandName = Translator.ResourceMngr.GetString("CommandStopStopStr"); }
        public override Command createCommand(OBT editor, Command parent)
        {
            return new StopCommand(editor, parent);
        }
    }

    /// <summary>
    /// Stops a measurement started in manual mode.
    /// </summary>
    public class StopCommand : Command
    {
        public StopCommand(OBT e, Command parent)
            : base(e, parent)
        {
            m_CommandTag = "Stop";
            m_CommandName = Translator.ResourceMngr.GetString("CommandStopStopStr");
            m_CommandIcon = "Commands\\Stop\\icon.png";
        }

        public override void updateLanguageStrings()
        {
            commandName = Translator.ResourceMngr.GetString("CommandStopStopStr");
        }

        public override void toSetupXML(XmlDocument doc, XmlNode parent)
        {
            // The setup holds just an empty Stop element because the step has no settings.
            parent.AppendChild(doc.CreateElement("Stop"));
        }

        /// <summary>
        /// Nothing to save, so fromXML accepts any node and always succeeds.
        /// </summary>
        public override void toXML(XmlDocument doc, XmlNode parent)
        {
        }

        public override bool fromXML(XmlDocument doc, XmlNode node)
        {
            return true;
        }
    }
}
