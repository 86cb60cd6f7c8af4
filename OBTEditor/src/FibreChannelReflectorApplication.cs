using System;
using System.Collections.ObjectModel;

namespace OBTEditor
{
    /// <summary>
    /// Fibre Channel reflector application; unlike the BERT it does not set the single-mode field.
    /// </summary>
    class FibreChannelReflectorApplication : TpApplicationCommand
    {
    public FibreChannelReflectorApplication(OBT e, Command parent)
      : base (e, parent)
    {
      m_OTNMode = OTNMode.OTNOnly12A;
      m_ID = "TP-REFL-FC";
      m_Name = "Fibre Channel Reflector";
      m_IDOTN = "TP-REFL-FC-OTN";
      m_NameOTN = "Fibre Channel +OTN Reflector";
      // Timed runs send this command with <DUR> replaced by the chosen duration.
      DurationSCPI = "MEAS:SET:SDUR <DUR>";
      RunModes = StartCommand.TimedRun | StartCommand.ManualRun;
      m_CommandTag = "FibreChannelReflector";
      m_CommandName = "Fibre Channel Reflector";
      m_CommandIcon = "Applications\\FibreChannel\\Reflector\\icon.png";
      moduleSelectionChanged();
    }

    public override void moduleSelectionChanged()
    {
      AvailableResourcesTP = m_Editor.ModuleManager.getAvailableResources(getTransportModules());
    }

    public override ObservableCollection<Action> getActions()
    {
      // The reflector offers no actions; a new empty collection is returned each time.
      return new ObservableCollection<Action>();
    }

    public override ObservableCollection<Judgement> getJudgements()
    {
      return Transport.commonTransportJudgements(m_Editor);
    }
    }
}
