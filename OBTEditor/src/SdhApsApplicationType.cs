namespace OBTEditor
{
    /// <summary>
    /// Palette entry for SDH/PDH APS; only transport modules are eligible.
    /// </summary>
    class SdhApsApplicationType : ApplicationCommandType
    {
    public SdhApsApplicationType()
    {
      m_CommandTag = "SdhAPS";
      m_Group = "SDH/SONET/PDH/DSn";
      m_CommandName = "APS";
      m_CommandIcon = "Applications\\SDHPDH\\APS\\icon.png";
    }

    public override Command createCommand(OBT editor, Command parent)
    {
      // The created command must keep the tag "SdhAPS".
      return new SdhApsApplication(editor, parent);
    }

    public override bool isAvailableModule(Module module)
    {
      return Transport.isTransportModule(module);
    }
    }
}
