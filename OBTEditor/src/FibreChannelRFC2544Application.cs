using System;
using System.Collections.ObjectModel;

namespace OBTEditor
{
    /// <summary>
    /// Fibre Channel performance test application; it runs in auto mode only, so no duration
    /// command is set.
    /// </summary>
    class FibreChannelRFC2544Application : TpApplicationCommand
    {
    public FibreChannelRFC2544Application(OBT e, Command parent)
      : base (e, parent)
    {
      // Sets the same OTN mode and single-mode values as the other Fibre Channel applications.
      m_OTNMode = OTNMode.OTNOnly12A;
      m_SingleMode = SingleMode.Single;
      m_ID = "TP-PERF-FC";
      m_Name = "FibreChannel PerformanceTest";
      m_IDOTN = "TP-PERF-FC-OTN";
      m_NameOTN = "FibreChannel +OTN PerformanceTest";
      RunModes = StartCommand.AutoRun;
      m_CommandTag = "FibreChannelPerformanceTest";
      m_CommandName = "Performance Test";
      m_CommandIcon = "Applications\\FibreChannel\\RFC2544\\icon.png";
      moduleSelectionChanged();
    }

    public override void moduleSelectionChanged()
    {
      AvailableResourcesTP = m_Editor.ModuleManager.getAvailableResources(getTransportModules());
    }

    public override ObservableCollection<Action> getActions()
    {
      // This application has no actions; an empty collection is returned.
      return new ObservableCollection<Action>();
    }

    public override ObservableCollection<Judgement> getJudgements()
    {
      return Transport.commonTransportJudgements(m_Editor);
    }
    }
}
