using System.Linq;
using System.Collections.ObjectModel;

namespace OBTEditor
{
    /// <summary>
    /// Handles creation of commands
    /// </summary>
    public class CommandFactory
    {
        private ObservableCollection<CommandType> m_CommandTypes;
        private ObservableCollection<ApplicationGroup> m_ApplicationGroups;
        private ObservableCollection<ApplicationCommandType> m_ApplicationTypes;
        private OBT m_Editor;

        // Constructor
        public CommandFactory(OBT editor)
        {
            m_Editor = editor;

            // Create list of available commands
            Initialize();
        }

        /// <summary>
        /// Creates the list of available commands
        /// </summary>
        private void Initialize()
        {
            // Generic commands
            Collection<CommandType> commands = new Collection<CommandType>
            {
                new RecallCommandType(),
                new StartCommandType(),
                new StopCommandType(),
                new SaveCommandType(),
                new MessageCommandType(),
                new RequestCommandType(),
                new ActionCommandType(),
                new JudgeCommandType()
            };

            // Copy to our private storage
            m_CommandTypes = new ObservableCollection<CommandType>();
            // Copy order is menu order and also the lookup order used by getCommandType.
            for (int i = 0; i < commands.Count; i++)
            {
                m_CommandTypes.Add(commands[i]);
            }

            // Load available application types into m_ApplicationTypes
            m_ApplicationTypes = getAvailableApplicationTypes(m_Editor.ModuleManager.SelectedModules);

            // Create application groups from m_ApplicationTypes
            m_ApplicationGroups = getAvailableApplicationGroups(m_ApplicationTypes);
        }

        /// <summary>
        /// Returns the available application groups
        /// 
        /// 1) Create the groups
        /// 
        /// 2) Loop through the applications and add them to the corresponding group
        /// 
        /// 3) Return only the groups that contain applications
        /// 
        /// USAGE: 
        ///     Binded to the GUI application-menu
        /// 
        /// </summary>
        private ObservableCollection<ApplicationGroup> getAvailableApplicationGroups(ObservableCollection<ApplicationCommandType> apps)
        {
            // Groups are returned in the fixed order below, not in the order the applications were
            // added.
            ObservableCollection<ApplicationGroup> retGroups = new ObservableCollection<ApplicationGroup>();


            // ---
            // 1) Create the groups
            Collection<ApplicationGroup> groups = new Collection<ApplicationGroup>
            {
                new ApplicationGroup("OTN", "/OBT;Component/Applications\\OTN\\icon.png"),
                new ApplicationGroup("Ethernet", "/OBT;Component/Applications\\Ethernet\\icon.png"),
                new ApplicationGroup("Fibre Channel", "/OBT;Component/Applications\\FibreChannel\\icon.png"),
                new ApplicationGroup("SDH/SONET/PDH/DSn", "/OBT;Component/Applications\\SDHPDH\\icon.png"),
                new ApplicationGroup("Mobile xHaul", "/OBT;Component/Applications\\CPRI\\icon.png"),
                new ApplicationGroup("Device Test", "/OBT;Component/Applications\\DeviceTest\\icon.png"),
                new ApplicationGroup("Optical-Fiber Testing", "/OBT;Component/Applications\\Optical\\icon.png"),
                new ApplicationGroup("Utility", "/OBT;Component/Applications\\Utility\\icon.png"),
                new ApplicationGroup("Other", "/OBT;Component/Applications\\Other\\icon.png"),
            };


            // ---
            // 2) Add available applications to corresponding group
            // #.1) Loop through the available applications
            foreach (ApplicationCommandType app in apps)
            {
                // #.2) Loop through the groups
                foreach (ApplicationGroup group in groups)
                {
                    // Matching is by exact, case-sensitive group name; an application whose group
                    // matches none of these names appears in no group.
                    if (group.groupName == app.Group)
                    {
                        // #.3) Add app to corresponding group
                        group.addApplication(app);
                    }
                }
            }


            // ---
            // 3) Return only the groups that contain applications
            foreach (ApplicationGroup group in groups)
            {
                if (group.ApplicationTypes.Count > 0)
                {
                    retGroups.Add(group);
                }
            }

            return retGroups;
        }

        /// <summary>
        /// Returns available application commands based on the passed modules
        /// 
        /// USAGE:
        ///     To fill list of application commands [this.ApplicationCommandTypes]
        ///     To create a group w. available application commands
        /// 
        /// </summary>
        private ObservableCollection<ApplicationCommandType> getAvailableApplicationTypes(ObservableCollection<Module> modules)
        {
            // Application commands
            Collection<ApplicationCommandType> appTypes = new Collection<ApplicationCommandType>();

            #region all apps
            // The order of this list is the order of the applications within each group and in
            // ApplicationCommandTypes.
            appTypes.Add(new FibreChannelBertApplicationType());
            appTypes.Add(new FibreChannelReflectorApplicationType());
            appTypes.Add(new FibreChannelRFC2544ApplicationType());

            appTypes.Add(new SdhBertApplicationType());
            appTypes.Add(new SdhRtdApplicationType());
            appTypes.Add(new SdhApsApplicationType());

            appTypes.Add(new OtnBertApplicationType());
            appTypes.Add(new OtnRtdApplicationType());
            appTypes.Add(new OtnApsApplicationType());

            appTypes.Add(new EthBertApplicationType());
            appTypes.Add(new EthZRMultiClientApplicationType());
            appTypes.Add(new EthNPortApplicationType());
            appTypes.Add(new EthCableApplicationType());
            appTypes.Add(new EthChannelStatApplicationType());
            appTypes.Add(new EthMonGenApplicationType());
            appTypes.Add(new EthPassThroughApplicationType());
            appTypes.Add(new EthPingApplicationType());
            appTypes.Add(new EthReflectorApplicationType());
            appTypes.Add(new EthRFC2544ApplicationType());
            appTypes.Add(new EthRFC6349ApplicationType());
            appTypes.Add(new EthSAT1564ApplicationType());
            appTypes.Add(new EthTraceRouteApplicationType());
            appTypes.Add(new EthSyncTestApplicationType());
            appTypes.Add(new EthDiscoveryApplicationType());

            appTypes.Add(new CpriBertApplicationType());
            appTypes.Add(new CpriPassThroughApplicationType());
            appTypes.Add(new RoEBertApplicationType());

            appTypes.Add(new NoFrameApplicationType());

            appTypes.Add(new OtdrApplicationType());
            appTypes.Add(new OltsApplicationType());
            appTypes.Add(new FttaApplicationType());

            appTypes.Add(new CustomApplicationType());

            appTypes.Add(new VipApplicationType());

            #endregion


            /***
             * Return object
             ***/
            // Init
            ObservableCollection<ApplicationCommandType> availApplTypes = new ObservableCollection<ApplicationCommandType>();

            // Check that app required modules == modules from toolbox
            foreach (ApplicationCommandType app in appTypes)
            {
                // One matching module is enough; break keeps an application from being added once
                // per matching module.
                foreach (Module m in modules)
                {
                    if (app.isAvailableModule(m))
                    {
                        availApplTypes.Add(app);
                        break;
                    }
                }
            }
            return availApplTypes;
        }

        /// <summary>
        /// Returns whether the application of the command is available for the passed modules
        /// </summary>
        public bool isApplicationAvailable(ApplicationCommand cmd, ObservableCollection<Module> modules)
        {
            // Builds a fresh set of application types for the given modules on every call, instead
            // of using the stored list.
            ObservableCollection<ApplicationCommandType> availableApps = getAvailableApplicationTypes(modules);

            foreach (ApplicationCommandType app in availableApps)
            {
                if (app.commandTag == cmd.commandTag)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns a collection of command types
        /// </summary>
        public ObservableCollection<CommandType> CommandTypes
        {
            get { return m_CommandTypes; }
        }

        public ObservableCollection<ApplicationGroup> ApplicationGroups
        {
            get { return m_ApplicationGroups; }
        }

        public ObservableCollection<ApplicationCommandType> ApplicationCommandTypes
        {
            get { return m_ApplicationTypes; }
        }

        /// <summary>
        /// Returns type of command corresponding to input
        /// </summary>
        public CommandType getCommandType(string type)
        {
            // First commands
            for (int i = 0; i < m_CommandTypes.Count; i++)
            {
                if (m_CommandTypes[i].commandTag == type)
                {
                    return m_CommandTypes[i];
                }
            }
            // Next, applications
            for (int i = 0; i < m_ApplicationTypes.Count; i++)
            {
                if (m_ApplicationTypes[i].commandTag == type)
                {
                    return m_ApplicationTypes[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Creates a command corresponding to input
        /// </summary>
        public Command createCommand(string type, Command parent)
        {
            CommandType t = getCommandType(type);
            if (t != null)
            {
                return t.createCommand(m_Editor, parent);
            }
            // Returns null for an unknown tag; callers must handle it.
            return null;
        }
    }
}
