using System;
using System.Collections.ObjectModel;

namespace OBTEditor
{
    /// <summary>
    /// Fibre Channel BERT application; it has separate IDs and names for plain runs and for runs
    /// over OTN.
    /// </summary>
    class FibreChannelBertApplication : TpApplicationCommand
    {
    public FibreChannelBertApplication(OBT e, Command parent)
      : base (e, parent)
    {
      m_OTNMode = OTNMode.OTNOnly12A;
      m_SingleMode = SingleMode.Single;
      m_ID = "TP-BERT-FC";
      m_Name = "Fibre Channel BERT";
      m_IDOTN = "TP-BERT-FC-OTN";
      m_NameOTN = "Fibre Channel +OTN BERT";
      // The <DUR> placeholder in this command is filled with the duration when the test is timed.
      DurationSCPI = "MEAS:SET:SDUR <DUR>";
      RunModes = StartCommand.TimedRun | StartCommand.ManualRun;
      m_CommandTag = "FibreChannelBERT";
      m_CommandName = "Fibre Channel BERT";
      m_CommandIcon = "Applications\\FibreChannel\\BERT\\icon.png";
      moduleSelectionChanged();
    }

    public override void moduleSelectionChanged()
    {
      AvailableResourcesTP = m_Editor.ModuleManager.getAvailableResources(getTransportModules());
    }

    public override ObservableCollection<Action> getActions()
    {
      // There are no extra actions; a fresh empty collection is returned on each call.
      return new ObservableCollection<Action>();
    }

    public override ObservableCollection<Judgement> getJudgements()
    {
      return Transport.commonTransportJudgements(m_Editor);
    }
    }
}
