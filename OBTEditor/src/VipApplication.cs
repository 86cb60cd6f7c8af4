using System.Collections.ObjectModel;
using System.Windows;

namespace OBTEditor
{
    class VipApplicationType : ApplicationCommandType
    {
        public VipApplicationType()
        {
            m_CommandTag = "VIP";
            m_Group = "Utility";
            m_CommandName = "VIP";
            m_CommandIcon = "Applications\\Utility\\VIP\\icon.png";
        }

        public override bool isAvailableModule(Module module)
        {
            // Always true, so VIP is offered for every module.
            return Utility.isUtilityCanUse(module);
        }

        public override Command createCommand(OBT editor, Command parent)
        {
            return new VipApplication(editor, parent);
        }
    }
    public class VipApplication : UtilityApplicationCommand
    {
        public VipApplication(OBT e, Command parent)
            : base(e, parent)
        {
            ID = "UTIL-VIP";
            Name = "VIP";
            RequiredExt = "vipi";
            RequiresRecall = true;
            SupportsLoad = true;
            SupportsStart = true;
            SupportsStop = false;
            SupportsReport = true;
            VarTypes.Add("VALUE");
            VarTypes.Add("STRING");
            VarTypes.Add("LIST_STR");
            RunModes = StartCommand.VIPRun;
            m_CommandTag = "VIP";
            m_CommandName = "VIP";
            m_CommandIcon = "Applications\\Utility\\VIP\\icon.png";
            // Resources are filled in during construction so the command has a resource list as
            // soon as it exists.
            moduleSelectionChanged();
        }
        // filter resources
        public override void moduleSelectionChanged()
        {
            // All resources from the modules for utility applications are selected and locked; the
            // user cannot deselect them.
            ObservableCollection<ModuleResource> resources = m_Editor.ModuleManager.getAvailableResources(getModulesForUtilityApplications());

            foreach (ModuleResource r in resources)
            {
                r.Selected = true;
                r.Enabled = false;
            }

            AvailableResources = resources;
        }
        // create list of actions
        public override ObservableCollection<Action> getActions()
        {
            // VIP provides no actions; only the summary judgement below is available.
            return new ObservableCollection<Action>();
        }
        // create list of judgements
        public override ObservableCollection<Judgement> getJudgements()
        {
            return new ObservableCollection<Judgement> { new SimpleScpiJudge(m_Editor, "SUMMARY", "Summary", "MEAS:RES:SUMM?", "Pass") };
        }
        public override bool canInsert(CommandType cmd)
        {
            // cannot insert other application inside another
            if (cmd is ApplicationCommandType)
                return false;

            // Unlike the base class, Stop can never be inserted, which matches SupportsStop being
            // false.
            if (cmd is StopCommandType)
                return false;

            return true;
        }

    }
}
