using System;
using System.Collections.ObjectModel;

namespace OBTEditor
{
  /// <summary>
  /// FTTA application built on the OTDR command base; it blocks application commands from being
  /// nested inside it.
  /// </summary>
  class FttaApplication : OBTEditor.Applications.Optical.OtdrApplicationCommand
    {
    public FttaApplication(OBT e, Command parent)
      : base (e, parent)
    {
      DurationSCPI = "MEAS:SET:SDUR <DUR>";
      RunModes = StartCommand.TimedRun | StartCommand.ManualRun;
      // Declares the variable types this application accepts.
      VarTypes.Add("VALUE");
      VarTypes.Add("STRING");
      VarTypes.Add("LIST_STR");
      m_CommandTag = "Ftta";
      m_CommandName = "FTTA";
      m_CommandIcon = "Applications\\Optical\\FTTA\\icon.png";
      moduleSelectionChanged();
    }

    public override void moduleSelectionChanged()
    {
      // Unlike the transport applications, this fills AvailableResources rather than
      // AvailableResourcesTP.
      AvailableResources = m_Editor.ModuleManager.getAvailableResources(getOTDRModules());
    }

    public override ObservableCollection<Action> getActions()
    {
      return Optical.commonOtdrActions(m_Editor);
    }

    public override ObservableCollection<Judgement> getJudgements()
    {
      return Optical.commonOpticalJudgements(m_Editor);
    }

    public override bool canInsert(CommandType cmd)
    {
      // Any application type is refused; all other command types may be inserted.
      if(cmd as ApplicationCommandType != null)
        return false;
      return true;
    }
    }
}
