using System.Collections.ObjectModel;

namespace OBTEditor
{
    /// <summary>
    /// A named menu group with an icon that collects the application command types shown under it.
    /// </summary>
    public class ApplicationGroup
    {
        protected string m_GroupName;
        protected string m_GroupIcon;
        ObservableCollection<ApplicationCommandType> m_ApplicationTypes;

        /// <summary>
        /// Ctor
        /// </summary>
        public ApplicationGroup(string name, string icon)
        {
            m_GroupName = name;
            m_GroupIcon = icon;
            m_ApplicationTypes = new ObservableCollection<ApplicationCommandType>();
        }

        /// <summary>
        /// Adds application to the group
        /// </summary>
        public void addApplication(ApplicationCommandType app)
        {
            m_ApplicationTypes.Add(app);
        }

        public string groupName
        {
            get { return m_GroupName; }
        }
        public string groupIcon
        {
            get { return m_GroupIcon; }
        }
        public ObservableCollection<ApplicationCommandType> ApplicationTypes
        {
            get { return m_ApplicationTypes; }
        }
    }
}
