using System;
using System.Collections.ObjectModel;

namespace OBTEditor
{
    /// <summary>
    /// OTN BERT application; it is OTN-only and supports timed or manual runs.
    /// </summary>
    class OtnBertApplication : TpApplicationCommand
    {
    public OtnBertApplication(OBT e, Command parent)
      : base (e, parent)
    {
      m_OTN = true;
      m_SingleMode = SingleMode.Single;
      m_IDOTN = "TP-BERT-OTN";
      m_NameOTN = "OTN BERT";
      // Timed runs send this command with <DUR> replaced by the duration.
      DurationSCPI = "MEAS:SET:SDUR <DUR>";
      RunModes = StartCommand.TimedRun | StartCommand.ManualRun;
      m_CommandTag = "OtnBERT";
      m_CommandName = "OTN BERT";
      m_CommandIcon = "Applications\\OTN\\BERT\\icon.png";
      moduleSelectionChanged();
    }

    public override void moduleSelectionChanged()
    {
      AvailableResourcesTP = m_Editor.ModuleManager.getAvailableResources(getTransportModules());
    }

    public override ObservableCollection<Action> getActions()
    {
      // No extra actions; an empty collection is returned.
      return new ObservableCollection<Action>();
    }

    public override ObservableCollection<Judgement> getJudgements()
    {
      return Transport.commonTransportJudgements(m_Editor);
    }
    }
}
