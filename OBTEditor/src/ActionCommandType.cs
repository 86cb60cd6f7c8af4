using System;
using System.Text;

namespace OBTEditor
{
    /// <summary>
    /// The generic Action command type; its display name follows the current language.
    /// </summary>
    internal class ActionCommandType : CommandType
    {
        // Constructor
        public ActionCommandType()
        {
            m_CommandTag = "Action";
            m_CommandName = Translator.ResourceMngr.GetString("CommandActionActionStr");
            m_CommandIcon = "Commands/Action/icon.png";

            // Subscribe to language-change-events
            Translator.ResourceMngr.NotifyObservers += new Translator.NotifyHandler(updateLanguageStrings);
        }


        /// <summary>
        /// Update language event
        /// </summary>
        public void updateLanguageStrings()
        {
            commandName = Translator.ResourceMngr.GetString("CommandActionActionStr");
        }


        public override Command createCommand(OBT editor, Command parent)
        {
            return new ActionCommand(editor, parent);
        }
    }
}
