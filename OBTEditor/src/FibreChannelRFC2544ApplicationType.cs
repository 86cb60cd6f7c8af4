namespace OBTEditor
{
    /// <summary>
    /// Palette entry for the Fibre Channel performance test; its tag and icon folder differ in name
    /// from the class.
    /// </summary>
    class FibreChannelRFC2544ApplicationType : ApplicationCommandType
    {
    public FibreChannelRFC2544ApplicationType()
    {
      m_CommandTag = "FibreChannelPerformanceTest";
      m_Group = "Fibre Channel";
      m_CommandName = "Performance Test";
      m_CommandIcon = "Applications\\FibreChannel\\RFC2544\\icon.png";
    }

    public override Command createCommand(OBT editor, Command parent)
    {
      // The created command must carry the same "FibreChannelPerformanceTest" tag.
      return new FibreChannelRFC2544Application(editor, parent);
    }

    public override bool isAvailableModule(Module module)
    {
      return Transport.isTransportModule(module);
    }
    }
}
