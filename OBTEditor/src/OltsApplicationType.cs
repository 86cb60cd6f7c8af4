namespace OBTEditor
{
  /// <summary>
  /// Palette entry for OLTS; only modules in the OTDR group are eligible.
  /// </summary>
  public class OltsApplicationType : ApplicationCommandType
    {
    public OltsApplicationType()
    {
      m_CommandTag = "Olts";
      m_Group = "Optical-Fiber Testing";
      m_CommandName = "OLTS";
      m_CommandIcon = "Applications\\Optical\\OLTS\\icon.png";
    }
    public override Command createCommand(OBT editor, Command parent)
    {
      // The created command must carry the tag "Olts" to match this entry.
      return new OltsApplication(editor, parent);
    }
    public override bool isAvailableModule(Module module)
    {
      return Optical.isOTDRModule(module);
    }
    }
}
