namespace OBTEditor
{
    /// <summary>
    /// Palette entry for the standard OTDR; only modules in the OTDR group are eligible.
    /// </summary>
    class OtdrApplicationType : ApplicationCommandType
    {
    public OtdrApplicationType()
    {
      m_CommandTag = "Otdr";
      m_Group = "Optical-Fiber Testing";
      m_CommandName = "Standard OTDR";
      
      m_CommandIcon = "Applications\\Optical\\OTDR\\icon.png";
    }
    public override Command createCommand(OBT editor, Command parent)
    {
      // The created command must keep the tag "Otdr" to match this entry.
      return new OtdrApplication(editor, parent);
    }
    public override bool isAvailableModule(Module module)
    {
      return Optical.isOTDRModule(module);
    }
    }
}
