using System;
using System.Collections.ObjectModel;

namespace OBTEditor
{
    /// <summary>
    /// SDH/PDH BERT application; it supports timed or manual runs, plain or over OTN.
    /// </summary>
    class SdhBertApplication : TpApplicationCommand
    {
    public SdhBertApplication(OBT e, Command parent)
      : base(e, parent)
    {
      m_OTNMode = OTNMode.OTNOnly12A;
      m_SingleMode = SingleMode.Single;
      m_ID = "TP-BERT-SDHPDH";
      m_Name = "SDH/SONET/PDH/DSn BERT";
      m_IDOTN = "TP-BERT-SDHPDH-OTN";
      m_NameOTN = "SDH/SONET/PDH/DSn +OTN BERT";
      // Timed runs send this command with <DUR> replaced by the duration.
      DurationSCPI = "MEAS:SET:SDUR <DUR>";
      RunModes = StartCommand.TimedRun | StartCommand.ManualRun;
      m_CommandTag = "SdhBERT";
      // The newline splits the display name over two lines.
      m_CommandName = "SDH/SONET/PDH/DSn\nBERT";
      m_CommandIcon = "Applications\\SDHPDH\\BERT\\icon.png";
      moduleSelectionChanged();
    }

    public override void moduleSelectionChanged()
    {
      AvailableResourcesTP = m_Editor.ModuleManager.getAvailableResources(getTransportModules());
    }

    public override ObservableCollection<Action> getActions()
    {
      return new ObservableCollection<Action>();
    }

    public override ObservableCollection<Judgement> getJudgements()
    {
      return Transport.commonTransportJudgements(m_Editor);
    }
    }
}
