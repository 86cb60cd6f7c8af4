using System;
using System.Collections.ObjectModel;

namespace OBTEditor
{
    /// <summary>
    /// SDH/PDH RTD application; it runs manually or automatically, plain or over OTN.
    /// </summary>
    class SdhRtdApplication : TpApplicationCommand
    {
    public SdhRtdApplication(OBT e, Command parent)
      : base(e, parent)
    {
      m_OTNMode = OTNMode.OTNOnly12A;
      m_SingleMode = SingleMode.Single;
      m_ID = "TP-RTD-SDHPDH";
      m_Name = "SDH/SONET/PDH/DSn RTD";
      m_IDOTN = "TP-RTD-SDHPDH-OTN";
      m_NameOTN = "SDH/SONET/PDH/DSn +OTN RTD";
      // There are no timed runs, so no duration command is set.
      RunModes = StartCommand.ManualRun | StartCommand.AutoRun;
      m_CommandTag = "SdhRTD";
      // The newline splits the display name over two lines.
      m_CommandName = "SDH/SONET/PDH/DSn\nRTD";
      m_CommandIcon = "Applications\\SDHPDH\\RTD\\icon.png";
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
