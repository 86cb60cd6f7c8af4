/*
 * Describes one kind of command that can be offered in the editor: its tag, display name and icon,
 * plus an IsActive flag for the UI; subclasses override createCommand to build the matching
 * Command, while the base returns null.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

using Translator;

namespace OBTEditor
{
    public class CommandType : INotifyPropertyChanged
    {
        bool m_Active;
        protected string m_CommandTag;
        protected string m_CommandName;
        protected string m_CommandIcon;

        public CommandType()
        {
        }

        /// <summary>
        /// Raises PropertyChanged only when the flag actually changes.
        /// </summary>
        public bool IsActive
        {
            get { return m_Active; }
            set { 
                if (value != m_Active)
                {
                    m_Active = value;
                    NotifyPropertyChanged("IsActive");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// A null result means this type creates nothing.
        /// </summary>
        public virtual Command createCommand(OBT editor, Command parent)
        {
            return null;
        }

        public string commandTag 
        { 
            get { return m_CommandTag; }
        }

        public string commandName {
            get { return m_CommandName; }
            set { 
                m_CommandName = value;
                NotifyPropertyChanged("commandName");
            }
        }

        /// <summary>
        /// Uses the same "/OBT;Component/" prefix as Command.commandIcon.
        /// </summary>
        public string commandIcon
        {
            get { return "/OBT;Component/"+m_CommandIcon; }
        }

    }
}
