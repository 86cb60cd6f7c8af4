namespace OBTEditor
{
    /// <summary>
    /// Palette entry for the custom application; every module is eligible.
    /// </summary>
    public class CustomApplicationType : ApplicationCommandType
    {
    public CustomApplicationType()
    {
      m_CommandTag = "CustomApplication";
      m_Group = "Other";
      m_CommandName = "Custom Application";
      m_CommandIcon = "Applications\\Other\\CustomApplication\\icon.png";
    }

    public override Command createCommand(OBT editor, Command parent)
    {
      // The created command must keep the tag "CustomApplication" to match this entry.
      return new CustomApplication(editor, parent);
    }

    public override bool isAvailableModule(Module module)
    {
      return Other.isModuleTypesForOtherApplications(module);
    }
    }
}
