using System.ComponentModel;
using System.Xml;

namespace OBTEditor
{
    /// <summary>
    /// This is the command factory for the RequestCommand
    /// </summary>
    class RequestCommandType : CommandType
    {
        public RequestCommandType()
        {
            m_CommandTag = "Request";
            m_CommandName = Translator.ResourceMngr.GetString("CommandRequestRequestStr");
            m_CommandIcon = "Commands\\Request\\icon.png";
            // Subscribes so the factory's displayed name follows a language change.
            Translator.ResourceMngr.NotifyObservers += updateLanguageStrings;
        }
        public void updateLanguageStrings() { commandName = Translator.ResourceMngr.GetString("CommandRequestRequestStr"); }
        public override Command createCommand(OBT editor, Command parent)
        {
            return new RequestCommand(editor, parent);
        }
    }

    /// <summary>
    /// Asks the operator for the value of a variable. Whenever the variable appears, disappears
    /// or is renamed, the parent raises the "Request" notice so later action steps refresh the
    /// variable names they offer.
    /// </summary>
    public class RequestCommand : Command
    {
        Variable m_Variable;

        public RequestCommand(OBT e, Command parent)
            : base(e, parent)
        {
            m_CommandTag = "Request";
            m_CommandName = Translator.ResourceMngr.GetString("CommandRequestRequestStr");
            m_CommandIcon = "Commands\\Request\\icon.png";
            m_Variable = new Variable(e);
            m_Variable.PropertyChanged += variable_PropertyChanged;
        }

        public override void updateLanguageStrings()
        {
            commandName = Translator.ResourceMngr.GetString("CommandRequestRequestStr");
        }

        void variable_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a rename changes the names offered to later steps; other variable changes are
            // ignored here.
            if (e.PropertyName == "Name")
            {
                notifyRequest();
            }
        }

        void notifyRequest()
        {
            // A step without a parent has nowhere to raise the notice.
            if (m_Parent != null)
            {
                m_Parent.NotifyCommandChanged("Request");
            }
        }

        /// <summary>
        /// Adding, moving or removing the step changes which later steps see its variable, so each
        /// raises the notice.
        /// </summary>
        public override void added() { notifyRequest(); }
        public override void moved() { notifyRequest(); }
        public override void removed() { notifyRequest(); }

        public Variable Variable { get { return m_Variable; } }

        public override string validateCommand()
        {
            string error = m_Variable.validateVariable();
            if (error != "")
            {
                return validationError(error);
            }
            return "";
        }

        public override void toSetupXML(XmlDocument doc, XmlNode parent)
        {
            XmlNode node = doc.CreateElement("Request");
            m_Variable.toXML(doc, node);
            parent.AppendChild(node);
        }

        /// <summary>
        /// Writes the variable's fields directly under parent; toSetupXML wraps the same fields in
        /// a Request element.
        /// </summary>
        public override void toXML(XmlDocument doc, XmlNode parent)
        {
            m_Variable.toXML(doc, parent);
        }

        public override bool fromXML(XmlDocument doc, XmlNode node)
        {
            m_Variable.fromXML(doc, node);
            return true;
        }
    }
}
