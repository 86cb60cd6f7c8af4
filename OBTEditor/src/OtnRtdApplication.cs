using System;
using System.Collections.ObjectModel;

namespace OBTEditor
{
    /// <summary>
    /// OTN RTD application; it is OTN-only and runs manually or automatically.
    /// </summary>
    class OtnRtdApplication : TpApplicationCommand
    {
    public OtnRtdApplication(OBT e, Command parent)
      : base (e, parent)
    {
      m_OTN = true;
      m_SingleMode = SingleMode.Single;
      m_IDOTN = "TP-RTD-OTN";
      m_NameOTN = "OTN RTD";
      // There are no timed runs, so no duration command is set.
      RunModes = StartCommand.ManualRun | StartCommand.AutoRun;
      m_CommandTag = "OtnRTD";
      m_CommandName = "OTN RTD";
      m_CommandIcon = "Applications\\OTN\\RTD\\icon.png";
      moduleSelectionChanged();
    }

    public override void moduleSelectionChanged()
    {
      AvailableResourcesTP = m_Editor.ModuleManager.getAvailableResources(getTransportModules());
    }

    public override ObservableCollection<Action> getActions()
    {
      // No extra actions are offered.
      return new ObservableCollection<Action>();
    }

    public override ObservableCollection<Judgement> getJudgements()
    {
      return Transport.commonTransportJudgements(m_Editor);
    }
    }
}
