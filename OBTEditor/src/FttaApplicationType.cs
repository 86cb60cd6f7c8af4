namespace OBTEditor
{
  /// <summary>
  /// Palette entry for FTTA; only modules in the OTDR group are eligible.
  /// </summary>
  class FttaApplicationType : ApplicationCommandType
    {
    public FttaApplicationType()
    {
      m_CommandTag = "Ftta";
      m_Group = "Optical-Fiber Testing";
      m_CommandName = "FTTA";
      m_CommandIcon = "Applications\\Optical\\FTTA\\icon.png";
    }
    public override Command createCommand(OBT editor, Command parent)
    {
      return new FttaApplication(editor, parent);
    }
    public override bool isAvailableModule(Module module)
    {
      return Optical.isOTDRModule(module);
    }
    }
}
