using System;
using System.Collections.ObjectModel;

namespace OBTEditor
{
  /// <summary>
  /// OLTS application; it loads a recalled setup and saves its results as a CSV file.
  /// </summary>
  public class OltsApplication : ApplicationCommand
  {
    public OltsApplication(OBT e, Command parent) : base(e, parent)
    {
      HasCfgEditor = true;
      ID = "OTDR-OLTS";
      Name = "OLTS";
      RunModes = StartCommand.AutoRun;
      RequiredExt = "csv";
      RequiresRecall = true;
      SupportsLoad = true;
      SupportsStart = true;
      // Stop is not offered, so the run can only end on its own once started.
      SupportsStop = false;
      SupportsReport = true;
      VisibleGenerateReport = true;
      m_CommandTag = "Olts";
      m_CommandName = "OLTS";
      m_CommandIcon = "Applications\\Optical\\OLTS\\icon.png";
      moduleSelectionChanged();
    }

    public override void moduleSelectionChanged()
    {
      ObservableCollection<ModuleResource> res = m_Editor.ModuleManager.getAvailableResources(getOTDRModules());
      foreach (ModuleResource mr in res)
      {
        // Every OTDR resource is forced into the selection and locked, so the user cannot deselect
        // or change it.
        mr.Selected = true;
        mr.Enabled = false;
      }
      AvailableResources = res;
    }

    public override ObservableCollection<Action> getActions()
    {
      return new ObservableCollection<Action>();
    }

    public override ObservableCollection<Judgement> getJudgements()
    {
      return Optical.commonOpticalJudgements(m_Editor);
    }

    /// <summary>
    /// Builds the default sequence: recall, prompt, zero set, prompt, start, save CSV, judge; the
    /// order defines the run.
    /// </summary>
    public override void newCreated()
    {
      RecallCommand rc = new RecallCommand(m_Editor, this);
      Commands.Add(rc);
      // added() is called after each Add, once the command is already in the list.
      rc.added();
      MessageCommand message1 = new MessageCommand(m_Editor, this);
      message1.Title = Translator.ResourceMngr.GetString("PM_Message1TitleStr");
      message1.Prompt = Translator.ResourceMngr.GetString("PM_Message1Str");
      Commands.Add(message1);
      message1.added();
      ActionCommand ac = new ActionCommand(m_Editor, this);
      // Only the first custom action is used for the zero-set script; if none exists, no action
      // step is added.
      foreach(Action a in ac.Actions)
      {
        CustomAction ca = a as CustomAction;
        if(ca != null)
        {
          ca.CustomScript = Translator.ResourceMngr.GetString("OltsZeroSetCommandStr");
          ac.Action = a;
          Commands.Add(ac);
          ac.added();
          break;
        }
      }
      MessageCommand message2 = new MessageCommand(m_Editor, this);
      message2.Title = Translator.ResourceMngr.GetString("PM_Message2TitleStr");
      message2.Prompt = Translator.ResourceMngr.GetString("PM_Message2Str");
      Commands.Add(message2);
      message2.added();
      StartCommand sc = new StartCommand(m_Editor, this);
      Commands.Add(sc);
      sc.added();
      SaveCommand save = new SaveCommand(m_Editor, this);
      // Matches the "csv" extension that RequiredExt requires.
      save.FileName = "Result.csv";
      Commands.Add(save);
      save.added();
      JudgeCommand jc = new JudgeCommand(m_Editor, this);
      Commands.Add(jc);
      jc.added();
    }
  }
}
