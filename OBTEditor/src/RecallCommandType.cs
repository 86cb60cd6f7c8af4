namespace OBTEditor
{
    /// <summary>
    /// This is the command factory for the RecallCommand
    /// </summary>
    class RecallCommandType : CommandType
    {
        public RecallCommandType()
        {
            // The stored tag is LoadSetup, while the class is named Recall. Saved steps are
            // matched by this tag, so it must stay unchanged.
            m_CommandTag = "LoadSetup";
            m_CommandName = Translator.ResourceMngr.GetString("CommandRecollLoadSetupStr");
            m_CommandIcon = "Commands\\Recall\\icon.png";
            // The factory subscribes for language changes and never unsubscribes, so it lives as
            // long as the translator.
            Translator.ResourceMngr.NotifyObservers += updateLanguageStrings;
        }
        public void updateLanguageStrings() { commandName = Translator.ResourceMngr.GetString("CommandRecollLoadSetupStr"); }
        public override Command createCommand(OBT editor, Command parent)
        {
            return new RecallCommand(editor, parent);
        }
    }
}
