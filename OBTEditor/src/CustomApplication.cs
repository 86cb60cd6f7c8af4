using System;
using System.Collections.ObjectModel;
using System.Windows;

namespace OBTEditor
{
    /// <summary>
    /// Custom application with an empty ID; load, start, stop and report are all turned off.
    /// </summary>
    class CustomApplication : TpApplicationCommand
    {
    public CustomApplication(OBT e, Command parent)
      : base (e, parent)
    {
      // No instrument application ID is set; the user supplies the behaviour.
      m_ID = "";
      m_Name = "Custom Application";
      RunModes = StartCommand.AutoRun;
      m_CommandTag = "CustomApplication";
      m_CommandName = "Custom Application";
      m_CommandIcon = "Applications\\Other\\CustomApplication\\icon.png";
      SupportsLoad = false;
      SupportsStart = false;
      SupportsStop = false;
      // The constructor does not call moduleSelectionChanged, so the resource list is left to the
      // base class.
      SupportsReport = false;
    }

    public override ObservableCollection<Action> getActions()
    {
      return new ObservableCollection<Action>() {
        };
    }

    public override ObservableCollection<Judgement> getJudgements()
    {
      return new ObservableCollection<Judgement>();
    }
    }
}
