/*
 * Models an editor action as a list of ActionVariable slots, each of which the user binds to one
 * name from a shared list of known variable names. Assigning VariableNames on the Action hands
 * that one collection to every slot, and each slot raises PropertyChanged so its bound list
 * refreshes. Editing a slot's Variable marks the OBT editor as changed. Subclasses fill
 * m_Variables, supply the SCPI or Script text and their own XML. The base class writes and reads
 * the bound names as ordered Variable elements and checks that each slot holds a known name.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml;

using Translator;
using System.ComponentModel;

namespace OBTEditor
{
    public class ActionVariable : INotifyPropertyChanged
    {
        /// <summary>
        /// The name bound to this slot; it starts as an empty string, so a new slot fails
        /// validateAction until a name is picked.
        /// </summary>
        string m_Variable;
        string m_Description;

        /// <summary>
        /// The list of names this slot may pick from; it stays null until Action.VariableNames is
        /// assigned.
        /// </summary>
        ObservableCollection<string> m_Variables;

        OBT m_Editor;

        public ActionVariable(OBT e, string description)
        {
            m_Description = description;
            m_Variable = "";
            m_Editor = e;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string Variable
        {
            get { return m_Variable; }
            // Each assignment calls m_Editor.Changed, even when the value is the same, and raises
            // no PropertyChanged.
            set {
                m_Variable = value;
                m_Editor.Changed();
            }
        }

        public string Description
        {
            get { return m_Description; }
        }

        public ObservableCollection<string> Variables
        {
            get { return m_Variables; }
            // Raising PropertyChanged here lets a bound selector pick up the replaced name list.
            set
            {
                m_Variables = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("Variables"));
                }
            }
        }
    }

    /// <summary>
    /// Base class for actions: holds the id, display name, mode and variable slots, and gives
    /// subclasses the hooks for output text and XML.
    /// </summary>
    public class Action : INotifyPropertyChanged
    {
        protected string m_ID;
        protected string m_Name;
        protected ActionModes m_ActionMode;

        /// <summary>
        /// One shared collection: the same instance is handed to every slot in m_Variables.
        /// </summary>
        protected ObservableCollection<string> m_VariableNames;

        protected ObservableCollection<ActionVariable> m_Variables;

        protected OBT m_Editor;

        public enum ActionModes {SCRIPT, SCPI};

        public Action(OBT editor, string id, string name)
        {
            m_ID = id;
            m_Name = name;
            m_Editor = editor;

            m_Variables = new ObservableCollection<ActionVariable>();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged when anyone listens, then marks the editor changed in every case.
        /// </summary>
        protected void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(info));
            }

            m_Editor.Changed();
        }

        public ActionModes ActionMode {
            get { return m_ActionMode; }
            // Raises PropertyChanged only when the mode actually changes; unlike
            // NotifyPropertyChanged, it does not call m_Editor.Changed.
            set { 
                if (m_ActionMode != value)
                {
                    m_ActionMode = value;
                    if (PropertyChanged != null)
                    {
                        PropertyChanged.Invoke(this, new PropertyChangedEventArgs("ActionMode"));
                    }
                }
            }
        }

        public string ID
        {
            get { return m_ID; }
        }

        public string Name
        {
            get { return m_Name; }
        }

        /// <summary>
        /// The base returns an empty string for both SCPI and Script; subclasses override them to
        /// produce their text.
        /// </summary>
        public virtual string SCPI
        {
            get { return ""; }
        }

        public virtual string Script
        {
            get { return ""; }
        }

        public virtual ObservableCollection<ActionVariable> Variables
        {
            get { return m_Variables; }
        }

        public override string ToString()
        {
            return m_Name;
        }

        public ObservableCollection<string> VariableNames
        {
            // Write-only: only slots already in m_Variables at the time of assignment get the
            // list, so slots added later need it assigned again.
            set {
                this.m_VariableNames = value; 
                
                /* update variables */
                for (int i=0; i<m_Variables.Count(); i++)
                {
                    m_Variables[i].Variables = this.m_VariableNames;
                }
            }
        }

        /// <summary>
        /// Returns the message for the first slot that is null, empty or not in m_VariableNames,
        /// and an empty string when every slot passes. For example, with names {"a","b"} a slot
        /// bound to "c" yields the localized message that quotes that slot's Description.
        /// m_VariableNames must be set before this runs on an action with slots.
        /// </summary>
        public virtual string validateAction()
        {
            foreach (ActionVariable var in this.Variables)
            {
                if ((var.Variable == null) || (var.Variable == "") || (m_VariableNames.Contains(var.Variable) == false))
                {
                    return ResourceMngr.GetString("CommandActionVariableStr")+" \""+var.Description+"\" "+ ResourceMngr.GetString("CommandActionMsg1");
                }
            }

            return "";
        }

        public virtual void toXML(XmlDocument doc, XmlNode root)
        {
        }

        public virtual void fromXML(XmlDocument doc, XmlNode root)
        {
        }

        public void variablesToXML(XmlDocument doc, XmlNode root)
        {
            // Writes one Variable element per slot, in slot order; variablesFromXML matches them
            // back by that position.
            for (int i=0; i<Variables.Count; i++)
            {
                XmlNode var = doc.CreateElement("Variable");
                var.InnerText = Variables[i].Variable;

                root.AppendChild(var);
            }
        }

        public void variablesFromXML(XmlDocument doc, XmlNode root)
        {
            XmlNodeList vars = root.SelectNodes("Variable");

            // The loaded values are applied only when the element count equals the slot count;
            // otherwise every slot keeps its current value. Each assignment goes through the
            // Variable setter, so the editor is marked changed.
            if (vars.Count == Variables.Count)
            {
                for (int i=0; i<vars.Count; i++)
                {
                    Variables[i].Variable = vars[i].InnerText;
                }
            }
        }
    }
}
