namespace OBTEditor
{
    /// <summary>
    /// Palette entry for OTN BERT; only transport modules are eligible.
    /// </summary>
    class OtnBertApplicationType : ApplicationCommandType
    {
    public OtnBertApplicationType()
    {
      m_CommandTag = "OtnBERT";
      m_Group = "OTN";
      m_CommandName = "BERT";
      m_CommandIcon = "Applications\\OTN\\BERT\\icon.png";
    }

    public override Command createCommand(OBT editor, Command parent)
    {
      // The created command must keep the tag "OtnBERT".
      return new OtnBertApplication(editor, parent);
    }

    public override bool isAvailableModule(Module module)
    {
      return Transport.isTransportModule(module);
    }
    }
}
