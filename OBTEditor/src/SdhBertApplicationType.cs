namespace OBTEditor
{
    /// <summary>
    /// Palette entry for SDH/PDH BERT; only transport modules are eligible.
    /// </summary>
    class SdhBertApplicationType : ApplicationCommandType
    {
    public SdhBertApplicationType()
    {
      m_CommandTag = "SdhBERT";
      m_Group = "SDH/SONET/PDH/DSn";
      m_CommandName = "BERT";
      m_CommandIcon = "Applications\\SDHPDH\\BERT\\icon.png";
    }

    public override Command createCommand(OBT editor, Command parent)
    {
      // The created command must keep the tag "SdhBERT".
      return new SdhBertApplication(editor, parent);
    }

    public override bool isAvailableModule(Module module)
    {
      return Transport.isTransportModule(module);
    }
    }
}
