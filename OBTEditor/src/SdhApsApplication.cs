using System;
using System.Collections.ObjectModel;

namespace OBTEditor
{
  /// <summary>
  /// SDH/PDH APS application; it has both plain and OTN IDs.
  /// </summary>
  class SdhApsApplication : TpApplicationCommand
    {
    public SdhApsApplication(OBT e, Command parent)
      : base (e, parent)
    {
      m_OTNMode = OTNMode.OTNOnly12A;
      m_SingleMode = SingleMode.Single;
      m_ID = "TP-APS-SDHPDH";
      m_Name = "SDH/SONET/PDH/DSn APS";
      m_IDOTN = "TP-APS-SDHPDH-OTN";
      m_NameOTN = "SDH/SONET/PDH/DSn +OTN APS";
      RunModes = StartCommand.ManualRun;
      m_CommandTag = "SdhAPS";
      // The newline splits the display name over two lines.
      m_CommandName = "SDH/SONET/PDH/DSn\nAPS";
      m_CommandIcon = "Applications\\SDHPDH\\APS\\icon.png";
      moduleSelectionChanged();
    }

    public override void moduleSelectionChanged()
    {
      AvailableResourcesTP = m_Editor.ModuleManager.getAvailableResources(getTransportModules());
    }

    public override ObservableCollection<Action> getActions()
    {
      // getJudgements is not overridden, so the base judgements apply.
      return new ObservableCollection<Action>();
    }
    }
}
