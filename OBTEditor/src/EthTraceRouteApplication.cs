using System;
using System.Collections.ObjectModel;

namespace OBTEditor
{
    /// <summary>
    /// Ethernet trace route application; it runs in auto mode only and needs exactly one selected
    /// port.
    /// </summary>
    class EthTraceRouteApplication : TpApplicationCommand
    {
    public EthTraceRouteApplication(OBT e, Command parent)
      : base (e, parent)
    {
      m_ID = "TP-TRACE-ETH";
      m_Name = "Ethernet Trace Route";
      RunModes = StartCommand.AutoRun;
      m_CommandTag = "EthTraceRoute";
      m_CommandName = "Trace Route";
      m_CommandIcon = "Applications\\Ethernet\\TraceRoute\\icon.png";
      moduleSelectionChanged();
    }

    public override void moduleSelectionChanged()
    {
      AvailableResourcesTP = m_Editor.ModuleManager.getAvailableResources(getTransportModules());
    }

    public override ObservableCollection<Action> getActions()
    {
      // The arguments differ from the sync test's (4, 1 here, 1, 1 there); keep them as they stand
      // when copying this pattern.
      return Ethernet.commonEthernetActions(m_Editor, 4, 1);
    }

    public override ObservableCollection<Judgement> getJudgements()
    {
      return Transport.commonTransportJudgements(m_Editor);
    }

    public override string validateCommand()
    {
      string err = base.validateCommand();
      if (err != "")
        return err;
      // The base error wins if both checks fail; an empty string means the command is valid.
      if (countSelectedResources() != 1)
        return validationError(Translator.ResourceMngr.GetString("OnePortError"));
      return "";
    }
    }
}
