/*
 * Represents a node in the editor's command tree: each Command holds its child Commands, its
 * parent and the OBT editor. Setup data, XML, file collection and validation all recurse through
 * m_Commands depth first, in list order. Loading rebuilds the children from element names through
 * the editor's CommandFactory and calls added() on each child before it loads its own content.
 * Subclasses override the empty hooks (added, moved, removed, canInsert, updateLanguageStrings and
 * others) to react to editing. Each instance subscribes to ResourceMngr.NotifyObservers so it can
 * refresh its language strings.
 */
using System.Windows;
using System.Windows.Controls;

using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml;
using System.IO;

using Translator;

namespace OBTEditor
{
    public class Command : INotifyPropertyChanged
    {
        protected string m_CommandTag;
        protected string m_CommandName;
        protected string m_CommandIcon;

        protected ObservableCollection<Command> m_Commands;

        bool m_Active;

        protected OBT m_Editor;
        protected Command m_Parent;

        public Command(OBT editor, Command parent)
        {
            m_Editor = editor;
            m_Parent = parent;
            m_Commands = new ObservableCollection<Command>();

            // The subscription is made once per instance, and nothing in this class removes it.
            ResourceMngr.NotifyObservers += new Translator.NotifyHandler(updateLanguageStrings);
        }

        /// <summary>
        /// Passes the same dictionary down to every child so each can add its files. An override
        /// that does not call the base version stops the walk at that node.
        /// </summary>
        public virtual void CommandFiles(System.Collections.Generic.Dictionary<string, System.IO.Stream> files)
        {
            for (int i=0; i<m_Commands.Count; i++)
            {
                m_Commands[i].CommandFiles(files);
            }
        }

        public virtual void FileCopied(string file, string rename)
        {
        }

        /*Language Translation Stuff */
        public virtual void updateLanguageStrings()
        {
        }

        public virtual void added() 
        {
        }

        public virtual void moved() 
        {
        }

        public virtual void removed()
        {
        }

        public virtual void moduleSelectionChanged()
        {
        }

        public virtual void newCreated()
        {
        }

        /// <summary>
        /// By default a command accepts no inserted children; container commands override this.
        /// </summary>
        public virtual bool canInsert(CommandType cmd) 
        {
            return false;
        }

        public bool IsActive
        {
            get { return m_Active; }
            set { 
                if (value != m_Active)
                {
                    m_Active = value;
                    if (PropertyChanged != null)
                    {
                        PropertyChanged.Invoke(this, new PropertyChangedEventArgs("IsActive"));
                    }
                }
            }
        }

        public OBT Editor
        {
            get { return m_Editor; }
        }

        public FileWorkspace FileWorkspace
        {
            get { return m_Editor.FileWorkspace; }
        }

        public event PropertyChangedEventHandler CommandChanged;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// m_Editor.Changed is called only when PropertyChanged has a subscriber, so a change made
        /// while nothing is bound does not mark the editor changed.
        /// </summary>
        protected void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(info));
                m_Editor.Changed();
            }
        }

        /// <summary>
        /// A separate event for command-level changes; unlike NotifyPropertyChanged, it never marks
        /// the editor changed.
        /// </summary>
        public void NotifyCommandChanged(string info)
        {
            if (CommandChanged != null)
            {
                CommandChanged.Invoke(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// Children write into the same node instead of creating an element each, so setup data
        /// from the whole subtree ends up side by side.
        /// </summary>
        virtual public void toSetupXML(XmlDocument doc, XmlNode node)
        {
            // notify all sub commands to store their setup data
            for (int i=0; i<m_Commands.Count; i++)
            {
                m_Commands[i].toSetupXML(doc, node);
            }
        }

        virtual public void fromSetupXML(XmlDocument doc, XmlNode node)
        {
            // notify all sub commands to load their setup data
            for (int i = 0; i < m_Commands.Count; i++)
            {
                m_Commands[i].fromSetupXML(doc, node);
            }
        }

        /// <summary>
        /// Each child gets an element named after its commandTag, is filled in first and then
        /// appended, so the document order matches m_Commands.
        /// </summary>
        virtual public void toXML(XmlDocument doc, XmlNode node)
        {
            // notify all sub commands to convert themselves to xml
            for (int i=0; i<m_Commands.Count; i++)
            {
                XmlNode cmdnode = doc.CreateElement(m_Commands[i].commandTag);

                m_Commands[i].toXML(doc, cmdnode);

                node.AppendChild(cmdnode);
            }
        }

        /// <summary>
        /// Replaces all children with those described by the node's child elements. On a false
        /// return, the children added before the failure stay in m_Commands.
        /// </summary>
        virtual public bool fromXML(XmlDocument doc, XmlNode node)
        {
            // notify all sub commands to convert the XML to their specialisations
            m_Commands.Clear();

            foreach (XmlElement subnode in node.ChildNodes)
            {
                Command cmd = m_Editor.CommandFactory.createCommand(subnode.Name, this);

                // An unknown tag, or an application not offered for the selected modules, fails
                // the load.
                if (cmd == null)
                {
                    return false;
                }

                m_Commands.Add(cmd);

                // added() runs after the child is in the list and before it reads its XML, so the
                // child's hook sees the tree it is about to load into.
                cmd.added(); // notify that it has been added

                if (cmd.fromXML(doc, subnode) == false)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the first non-empty error from the children, in order, stopping there. An empty
        /// string means the subtree is valid, and a command with no children returns an empty
        /// string.
        /// </summary>
        public virtual string validateCommand()
        {
            string error = "";

            foreach (Command cmd in this.Commands)
            {
                error = cmd.validateCommand();

                if (error != "") break;
            }

            return error;
        }

        /// <summary>
        /// Builds a path by walking up the parents until it reaches the editor's CommandTree, which
        /// itself is left out. For example, a "Step" under "Group" at the top level gives "Group :
        /// Step".
        /// </summary>
        public string commandLocation()
        {
            string location = "";

            if (Parent != m_Editor.CommandTree)
            {
                location = Parent.commandLocation() + " : ";
            }

            location += commandName;

            return location;
        }

        /// <summary>
        /// Puts the location above the error, with a blank line between; the overload below also
        /// names the tag that failed.
        /// </summary>
        public string validationError(string error)
        {
            return commandLocation() + "\n\n" + error;
        }

        public string validationError(string tag, string error)
        {
            return commandLocation() + " : " + tag + "\n\n" + error;
        }

        public string commandTag
        {
            get { return m_CommandTag; }
        }

        public string commandName
        {
            get { return m_CommandName; }
            set { 
                m_CommandName = value;
                NotifyPropertyChanged("commandName");
            }
        }

        public string commandIcon
        {
            // Prefixes the stored file name with the "/OBT;Component/" path so it can be used as
            // an image source.
            get { return "/OBT;Component/"+m_CommandIcon; }
        }

        /* Language Strings */
        public string headerDeleteAppName
        {
            get { return ResourceMngr.GetString("DeleteApplicationStr"); }
        }

        public string headerDeleteCmdName
        {
            get { return ResourceMngr.GetString("DeleteCommandStr"); }
        }

        public string headerCancelName
        {
            get { return ResourceMngr.GetString("CancelStr"); }
        }

        public ObservableCollection<Command> Commands
        {
            get { return m_Commands; }
        }

        public Command Parent
        {
            get { return m_Parent; }
        }
    }
}
