using System;
using System.Collections.ObjectModel;
using System.Windows;

namespace OBTEditor
{
    /// <summary>
    /// Ethernet sync test application; validation requires exactly two selected transport ports,
    /// and it can be started manually or automatically.
    /// </summary>
    class EthSyncTestApplication : TpApplicationCommand
    {
    public EthSyncTestApplication(OBT e, Command parent)
      : base (e, parent)
    {
      m_ID = "TP-SYNCTEST-ETH";
      m_Name = "Ethernet Sync Test";
      RunModes = StartCommand.ManualRun | StartCommand.AutoRun;
      m_CommandTag = "EthSyncTest";
      m_CommandName = "Ethernet Sync Test";
      m_CommandIcon = "Applications\\Ethernet\\SyncTest\\icon.png";
      // Fill the resource list once at construction so the port picker is populated before any
      // module selection change arrives.
      moduleSelectionChanged();
    }

    public override void moduleSelectionChanged()
    {
      AvailableResourcesTP = m_Editor.ModuleManager.getAvailableResources(getTransportModules());
    }

    public override ObservableCollection<Action> getActions()
    {
      return Ethernet.commonEthernetActions(m_Editor, 1, 1);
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
      // Checked only after the base validation passes, so the base error message takes precedence
      // over the port-count error.
      if (countSelectedResources() != 2)
        return validationError(Translator.ResourceMngr.GetString("TwoPortError"));
      return "";
    }
    }
}
