namespace OBTEditor
{
    /// <summary>
    /// Palette entry for Ethernet trace route; only transport modules are offered as eligible
    /// modules.
    /// </summary>
    class EthTraceRouteApplicationType : ApplicationCommandType
    {
    public EthTraceRouteApplicationType()
    {
      m_CommandTag = "EthTraceRoute";
      m_Group = "Ethernet";
      m_CommandName = "Trace Route";
      m_CommandIcon = "Applications\\Ethernet\\TraceRoute\\icon.png";
    }

    public override Command createCommand(OBT editor, Command parent)
    {
      // The tag and icon here must match those set by the created command.
      return new EthTraceRouteApplication(editor, parent);
    }

    public override bool isAvailableModule(Module module)
    {
      return Transport.isTransportModule(module);
    }
    }
}
