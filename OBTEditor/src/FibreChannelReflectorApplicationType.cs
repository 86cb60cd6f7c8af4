namespace OBTEditor
{
    /// <summary>
    /// Palette entry for the Fibre Channel reflector; only transport modules are eligible.
    /// </summary>
    class FibreChannelReflectorApplicationType : ApplicationCommandType
    {
    public FibreChannelReflectorApplicationType()
    {
      m_CommandTag = "FibreChannelReflector";
      m_Group = "Fibre Channel";
      m_CommandName = "Reflector";
      m_CommandIcon = "Applications\\FibreChannel\\Reflector\\icon.png";
    }

    public override Command createCommand(OBT editor, Command parent)
    {
      // The created command must keep the tag "FibreChannelReflector" so that it matches this
      // type.
      return new FibreChannelReflectorApplication(editor, parent);
    }

    public override bool isAvailableModule(Module module)
    {
      return Transport.isTransportModule(module);
    }
    }
}
