namespace OBTEditor
{
    /// <summary>
    /// Palette entry for the Fibre Channel BERT; only transport modules are eligible.
    /// </summary>
    class FibreChannelBertApplicationType : ApplicationCommandType
    {
    public FibreChannelBertApplicationType()
    {
      m_CommandTag = "FibreChannelBERT";
      m_Group = "Fibre Channel";
      m_CommandName = "BERT";
      m_CommandIcon = "Applications\\FibreChannel\\BERT\\icon.png";
    }

    public override Command createCommand(OBT editor, Command parent)
    {
      // The created command must use the same tag and icon as this entry.
      return new FibreChannelBertApplication(editor, parent);
    }
    
    public override bool isAvailableModule(Module module)
    {
      return Transport.isTransportModule(module);
    }
    }
}
