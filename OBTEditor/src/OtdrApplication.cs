using System;
using System.Collections.ObjectModel;

namespace OBTEditor
{
  /// <summary>
  /// Standard OTDR application; it recalls a setup, can be stopped, and works with SOR result
  /// files.
  /// </summary>
  public class OtdrApplication : OBTEditor.Applications.Optical.OtdrApplicationCommand
    {
    public OtdrApplication(OBT e, Command parent)
      : base (e, parent)
    {
      ID = "OTDR-OTDR";
      Name = "Standard OTDR";
      RequiredExt = "SOR";
      RequiresRecall = true;
      SupportsLoad = true;
      SupportsStart = true;
      SupportsStop = true;
      SupportsReport = true;
      // Declares the same variable types that FTTA accepts.
      VarTypes.Add("VALUE");
      VarTypes.Add("STRING");
      VarTypes.Add("LIST_STR");
      RunModes = StartCommand.AutoRun;
      m_CommandTag = "Otdr";
      m_CommandName = "Standard OTDR";
      m_CommandIcon = "Applications\\Optical\\OTDR\\icon.png";
      moduleSelectionChanged();
    }

    public override void moduleSelectionChanged()
    {
      ObservableCollection<ModuleResource> res = m_Editor.ModuleManager.getAvailableResources(getOTDRModules());
      foreach (ModuleResource mr in res)
      {
        // Every OTDR resource is selected and locked, the same as in OLTS.
        mr.Selected = true;
        mr.Enabled = false;
      }
      AvailableResources = res;
    }

    public override ObservableCollection<Action> getActions()
    {
      return Optical.commonOtdrActions(m_Editor);
    }

    public override ObservableCollection<Judgement> getJudgements()
    {
      return Optical.commonOpticalJudgements(m_Editor);
    }
    }
}
