using System.Collections.Generic;
using System.ComponentModel;

namespace OBTEditor
{
    /// <summary>
    /// One resource (port or measurement function) of a module, as read from ModuleConfigurations.xml:
    /// the argument names it in the setup (e.g. "PORT1", "SING1", "MULT") and the type is the
    /// translation key of its display name.
    /// </summary>
    public class Resource
    {
        public Resource(string argument, string type)
        {
            Argument = argument;
            Type = type;
        }

        public string Argument { get; private set; }
        public string Type { get; private set; }
    }

    /// <summary>
    /// A module that fits one controller type, with its group ("Transport", "OTDR"), interfaces
    /// ("10G", "RJ45", "40G", "100G") and resources.
    /// </summary>
    public class Module
    {
        public Module(int ctrlType, int modType, string model, string desc, string group, List<string> ifaces, List<Resource> res)
        {
            ControllerType = ctrlType;
            ModuleType = modType;
            Model = model;
            Description = desc;
            ModuleGroup = group;
            ModuleInterfaces = ifaces;
            Resources = res;
        }

        public int ControllerType { get; private set; }
        public int ModuleType { get; private set; }
        public string Model { get; private set; }
        public string Description { get; private set; }
        public string ModuleGroup { get; private set; }
        public List<string> ModuleInterfaces { get; private set; }
        public List<Resource> Resources { get; private set; }

        public override string ToString()
        {
            return Model;
        }
    }

    /// <summary>
    /// A resource of a selected module as an application offers it. ID is "slot:argument", e.g.
    /// "1:PORT1" for port 1 of the first selected module; ModuleIndex is that slot (0 based).
    /// </summary>
    public class ModuleResource : INotifyPropertyChanged
    {
        bool m_Selected;
        bool m_Enabled;

        public ModuleResource(string id, string name, int moduleIndex, int moduleType)
        {
            ID = id;
            Name = name;
            ModuleIndex = moduleIndex;
            ModuleType = moduleType;
            m_Enabled = true;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public bool Selected
        {
            get { return m_Selected; }
            set
            {
                m_Selected = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("Selected"));
                }
            }
        }

        public bool Enabled
        {
            get { return m_Enabled; }
            set
            {
                m_Enabled = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("Enabled"));
                }
            }
        }

        public string ID { get; private set; }
        public string Name { get; private set; }
        public int ModuleIndex { get; private set; }
        public int ModuleType { get; private set; }

        /// <summary>
        /// Display text: the slot number and the translated resource name.
        /// </summary>
        public string DisplayName
        {
            get { return (ModuleIndex + 1) + ": " + Translator.ResourceMngr.GetString(Name); }
        }
    }
}
