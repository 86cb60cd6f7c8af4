namespace OBTEditor
{
    /// <summary>
    /// Palette entry for OTN APS; only transport modules are eligible.
    /// </summary>
    class OtnApsApplicationType : ApplicationCommandType
    {
    public OtnApsApplicationType()
    {
      m_CommandTag = "OtnAPS";
      m_Group = "OTN";
      m_CommandName = "APS";
      m_CommandIcon = "Applications\\OTN\\APS\\icon.png";
    }

    public override Command createCommand(OBT editor, Command parent)
    {
      // The created command must keep the tag "OtnAPS".
      return new OtnApsApplication(editor, parent);
    }

    public override bool isAvailableModule(Module module)
    {
      return Transport.isTransportModule(module);
    }
    }
}
