using System;
using System.Collections.ObjectModel;

namespace OBTEditor
{
  /// <summary>
  /// OTN APS application; it is OTN-only, so only the OTN ID and name are set.
  /// </summary>
  class OtnApsApplication : TpApplicationCommand
    {
    public OtnApsApplication(OBT e, Command parent)
      : base (e, parent)
    {
      m_OTN = true;
      m_SingleMode = SingleMode.Single;
      m_IDOTN = "TP-APS-OTN";
      m_NameOTN = "OTN APS";
      // Manual runs only; no duration command is needed.
      RunModes = StartCommand.ManualRun;
      m_CommandTag = "OtnAPS";
      m_CommandName = "OTN APS";
      m_CommandIcon = "Applications\\OTN\\APS\\icon.png";
      moduleSelectionChanged();
    }

    public override void moduleSelectionChanged()
    {
      AvailableResourcesTP = m_Editor.ModuleManager.getAvailableResources(getTransportModules());
    }

    /// <summary>
    /// getJudgements is not overridden, so the base judgements apply.
    /// </summary>
    public override ObservableCollection<Action> getActions()
    {
      return new ObservableCollection<Action>();
    }
    }
}
