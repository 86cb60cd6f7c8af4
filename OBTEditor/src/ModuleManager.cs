using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml;

namespace OBTEditor
{
    /// <summary>
    /// Keeps the modules the instrument can hold (read from ModuleConfigurations.xml through
    /// ModuleConfigurationAnalyzer) and the modules selected for the scenario, and hands out the
    /// resources of the selected modules. The scenario editor (OBT) and the OTDR and VIP editors
    /// each create one with themselves as the owner.
    /// </summary>
    public class ModuleManager : INotifyPropertyChanged
    {
        object m_Editor;
        ModuleConfigurationAnalyzer m_Analyzer;
        ObservableCollection<Module> m_AvailableModules;
        ObservableCollection<Module> m_SelectedModules;
        ObservableCollection<Module> m_TmpSelectedModules;

        public ModuleManager(object editor)
        {
            m_Editor = editor;
            m_Analyzer = new ModuleConfigurationAnalyzer();
            m_AvailableModules = m_Analyzer.getAvailModules();
            m_SelectedModules = defaultModules();
            m_TmpSelectedModules = new ObservableCollection<Module>();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The default selection is every module listed for the controller type of the first
        /// module in ModuleConfigurations.xml, in file order.
        /// </summary>
        public ObservableCollection<Module> defaultModules()
        {
            ObservableCollection<Module> modules = new ObservableCollection<Module>();

            if (m_AvailableModules.Count > 0)
            {
                foreach (Module m in m_AvailableModules)
                {
                    if (m.ControllerType == m_AvailableModules[0].ControllerType)
                    {
                        modules.Add(m);
                    }
                }
            }

            return modules;
        }

        public ObservableCollection<Module> AvailableModules
        {
            get { return m_AvailableModules; }
        }

        public ObservableCollection<Module> SelectedModules
        {
            get { return m_SelectedModules; }
            set
            {
                m_SelectedModules = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("SelectedModules"));
                }
            }
        }

        /// <summary>
        /// The selection being edited on the instrument settings page; applyTmpValues makes it the
        /// scenario's selection.
        /// </summary>
        public ObservableCollection<Module> TmpSelectedModules
        {
            get { return m_TmpSelectedModules; }
        }

        public void initTmpValues()
        {
            m_TmpSelectedModules = new ObservableCollection<Module>(m_SelectedModules);
            if (PropertyChanged != null)
            {
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs("TmpSelectedModules"));
            }
        }

        /// <summary>
        /// Takes the edited selection when its controller and module types form a configuration
        /// listed in ModuleConfigurations.xml; returns false and keeps the old selection otherwise.
        /// </summary>
        public bool applyTmpValues()
        {
            if (!isSupportedConfiguration(m_TmpSelectedModules))
            {
                return false;
            }

            SelectedModules = new ObservableCollection<Module>(m_TmpSelectedModules);
            return true;
        }

        public bool isSupportedConfiguration(ObservableCollection<Module> modules)
        {
            if (modules.Count == 0)
            {
                return false;
            }

            List<int> types = new List<int>();
            foreach (Module m in modules)
            {
                if (m.ControllerType != modules[0].ControllerType)
                {
                    return false;
                }
                types.Add(m.ModuleType);
            }

            // Single-unit controllers have no configuration list.
            if (modules[0].ControllerType == Controller.TypeMT1000A || modules[0].ControllerType == Controller.TypeMT1040A)
            {
                return true;
            }

            return m_Analyzer.findSupportedModuleConfiguration(modules[0].ControllerType, types, true) >= 0;
        }

        /// <summary>
        /// New resources for every selected module that is also in modules; ModuleIndex is the
        /// module's slot in the selection.
        /// </summary>
        public ObservableCollection<ModuleResource> getAvailableResources(ObservableCollection<Module> modules)
        {
            ObservableCollection<ModuleResource> resources = new ObservableCollection<ModuleResource>();

            for (int i = 0; i < m_SelectedModules.Count; i++)
            {
                Module m = m_SelectedModules[i];
                if (!modules.Contains(m))
                {
                    continue;
                }

                foreach (Resource r in m.Resources)
                {
                    ModuleResource mr = new ModuleResource((i + 1) + ":" + r.Argument, r.Type, i, m.ModuleType);
                    mr.PropertyChanged += resource_PropertyChanged;
                    resources.Add(mr);
                }
            }

            return resources;
        }

        /// <summary>
        /// A port chosen or dropped in an application is a change of the scenario.
        /// </summary>
        void resource_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Selected" && m_Editor is OBT)
            {
                (m_Editor as OBT).Changed();
            }
        }

        public void toXML(XmlDocument doc, XmlNode node)
        {
            foreach (Module m in m_SelectedModules)
            {
                XmlElement e = doc.CreateElement("Module");
                e.SetAttribute("ControllerType", m.ControllerType.ToString());
                e.SetAttribute("ModuleType", m.ModuleType.ToString());
                e.SetAttribute("Model", m.Model);
                node.AppendChild(e);
            }
        }

        /// <summary>
        /// Selects the listed modules; returns false when one is not in ModuleConfigurations.xml.
        /// </summary>
        public bool fromXML(XmlDocument doc, XmlNode node)
        {
            ObservableCollection<Module> modules = new ObservableCollection<Module>();

            foreach (XmlElement e in node.SelectNodes("Module"))
            {
                Module found = null;
                foreach (Module m in m_AvailableModules)
                {
                    if (m.ControllerType.ToString() == e.GetAttribute("ControllerType") &&
                        m.ModuleType.ToString() == e.GetAttribute("ModuleType") &&
                        m.Model == e.GetAttribute("Model"))
                    {
                        found = m;
                        break;
                    }
                }

                if (found == null)
                {
                    return false;
                }
                modules.Add(found);
            }

            SelectedModules = modules;
            return true;
        }
    }
}
