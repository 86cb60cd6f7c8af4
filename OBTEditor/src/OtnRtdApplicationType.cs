namespace OBTEditor
{
    /// <summary>
    /// Palette entry for OTN RTD; only transport modules are eligible.
    /// </summary>
    class OtnRtdApplicationType : ApplicationCommandType
    {
    public OtnRtdApplicationType()
    {
      m_CommandTag = "OtnRTD";
      m_Group = "OTN";
      m_CommandName = "RTD";
      m_CommandIcon = "Applications\\OTN\\RTD\\icon.png";
    }

    public override Command createCommand(OBT editor, Command parent)
    {
      // The created command must keep the tag "OtnRTD".
      return new OtnRtdApplication(editor, parent);
    }

    public override bool isAvailableModule(Module module)
    {
      return Transport.isTransportModule(module);
    }
    }
}
