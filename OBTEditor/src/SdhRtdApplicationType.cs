namespace OBTEditor
{
    /// <summary>
    /// Palette entry for SDH/PDH RTD; only transport modules are eligible.
    /// </summary>
    class SdhRtdApplicationType : ApplicationCommandType
    {
    public SdhRtdApplicationType()
    {
      m_CommandTag = "SdhRTD";
      m_Group = "SDH/SONET/PDH/DSn";
      m_CommandName = "RTD";
      m_CommandIcon = "Applications\\SDHPDH\\RTD\\icon.png";
    }

    public override Command createCommand(OBT editor, Command parent)
    {
      // The created command must keep the tag "SdhRTD".
      return new SdhRtdApplication(editor, parent);
    }

    public override bool isAvailableModule(Module module)
    {
      return Transport.isTransportModule(module);
    }
    }
}
