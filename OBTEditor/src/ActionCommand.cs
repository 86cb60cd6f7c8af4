using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Xml;
using System.Collections.ObjectModel;
using System.Windows;

namespace OBTEditor
{
    /// <summary>
    /// Tree node for one action step; the chosen Action is one of the parent application's actions,
    /// and a custom action is always added last.
    /// </summary>
    public class ActionCommand : Command
    {
        private Action m_Action;
        private ObservableCollection<Action> m_Actions;
        private ObservableCollection<string> m_Variables;
        private string m_Comment;

        /// <summary>
        /// Subscribes to three change events, so removed() must run to detach them or this node
        /// keeps receiving updates.
        /// </summary>
        public ActionCommand(OBT e, Command parent)
            : base(e, parent)
        {
            ApplicationCommand app = m_Parent as ApplicationCommand;

            m_CommandTag = "Action";
            m_CommandName = Translator.ResourceMngr.GetString("CommandActionActionStr");
            m_CommandIcon = @"Commands\Action\icon.png";

            if (app != null)
            {
                // The collection comes from the parent's getActions(), and the custom entry is
                // appended to that same collection.
                m_Actions = app.getActions();
            }
            else
            {
                m_Actions = new ObservableCollection<Action>();
            }

            //Add the custom option at the end of the action list.
            m_Actions.Add(new CustomAction(m_Editor));
            // Defaults to the first entry, which is the custom action when the application offers
            // none.
            m_Action = m_Actions[0];

            m_Parent.CommandChanged += variables_CommandChanged;
            m_Editor.CommandTree.CommandChanged += variables_CommandChanged;
            m_Editor.GlobalVariables.PropertyChanged += variables_GlobalChanged;

            m_Comment = "";
        }

        public override void updateLanguageStrings()
        {
            // An empty comment means the node still shows the translated default name, so it is
            // refreshed; a user comment is left as shown.
            if (m_Comment != null && m_Comment.Length <= 0)
            {
                commandName = Translator.ResourceMngr.GetString("CommandActionActionStr");
            }
        }

        public override void added() { setAvailableVariables(); }
        public override void moved() { setAvailableVariables(); }
        public override void removed()
        {
            m_Parent.CommandChanged -= variables_CommandChanged;
            m_Editor.CommandTree.CommandChanged -= variables_CommandChanged;
            m_Editor.GlobalVariables.PropertyChanged -= variables_GlobalChanged;
        }

        private void variables_GlobalChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Variables")
            {
                setAvailableVariables();
            }
        }

        private void variables_CommandChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Request")
            {
                setAvailableVariables();
            }
        }

        /// <summary>
        /// Rebuilds the names a step may reference: globals, then request variables of earlier
        /// top-level commands, then earlier siblings; duplicates across these groups are kept.
        /// </summary>
        private void setAvailableVariables()
        {
            m_Variables = new ObservableCollection<string>();

            foreach (Variable v in m_Editor.GlobalVariables.Variables)
            {
                m_Variables.Add(v.Name);
            }

            foreach (string vn in getAvailableVariables(m_Editor.CommandTree, m_Parent))
            {
                m_Variables.Add(vn);
            }

            foreach (string vn in getAvailableVariables(m_Parent, this))
            {
                m_Variables.Add(vn);
            }

            // Every action gets the same list so a later switch of Action already offers current
            // names.
            foreach (Action a in m_Actions)
            {
                a.VariableNames = m_Variables;
            }
        }

        /// <summary>
        /// Setup export writes SCPI actions as a command plus variables and script actions as a
        /// user-defined sequence.
        /// </summary>
        public override void toSetupXML(XmlDocument doc, XmlNode root)
        {
            XmlNode n;

            if (m_Action.ActionMode == Action.ActionModes.SCPI)
            {
                XmlNode action = doc.CreateElement("Action");
                n = doc.CreateElement("Command");
                n.InnerText = m_Action.SCPI;
                action.AppendChild(n);
                m_Action.variablesToXML(doc, action);
                root.AppendChild(action);
            }
            else
            {
                XmlNode action = doc.CreateElement("UserDefinedSequence");
                XmlNode script = doc.CreateElement("Script");
                Utilities.codeToXML(doc, script, m_Action.Script);
                action.AppendChild(script);
                root.AppendChild(action);
            }
        }

        public override void toXML(XmlDocument doc, XmlNode root)
        {
            XmlNode n = doc.CreateElement("comment");
            n.InnerText = m_Comment;
            root.AppendChild(n);

            n = doc.CreateElement("ID");
            n.InnerText = m_Action.ID;
            root.AppendChild(n);

            m_Action.toXML(doc, root);
        }

        /// <summary>
        /// Returns false when the saved ID matches no action offered here; the comment is applied
        /// either way. A missing ID element throws.
        /// </summary>
        public override bool fromXML(XmlDocument doc, XmlNode root)
        {
            XmlNode n = root.SelectSingleNode("comment");
            if (n != null)
            {
                Comment = n.InnerText;
            }

            string id = root.SelectSingleNode("ID").InnerText;

            for (int i = 0; i < m_Actions.Count; i++)
            {
                if (m_Actions[i].ID == id)
                {
                    m_Action = m_Actions[i];
                    m_Action.fromXML(doc, root);
                    return true;
                }
            }

            return false;
        }

        public override string validateCommand()
        {
            string error = Action.validateAction();
            if (error != "") {
                return validationError(error);
            }

            return "";
        }

        public string getScript()
        {
            string s = "";

            if (Action is CustomAction)
            {
                s = (Action as CustomAction).CustomScript;
            }

            return s;
        }

        public ObservableCollection<Action> Actions
        {
            get { return m_Actions; }
        }

        public Action Action
        {
            get { return m_Action; }
            set
            {
                if (m_Action != value)
                {
                    m_Action = value;
                    NotifyPropertyChanged("Action");
                }
            }
        }

        /// <summary>
        /// Collects request variable names of children that come before cmd; if cmd is not a child,
        /// all children are scanned.
        /// </summary>
        public static List<string> getAvailableVariables(Command parent, Command cmd)
        {
            List<string> variables = new List<string>();

            foreach (Command c in parent.Commands)
            {
                if (c == cmd)
                {
                    break;
                }
                else if (c is RequestCommand)
                {
                    string var = (c as RequestCommand).Variable.Name;
                    if (variables.IndexOf(var) == -1)
                    {
                        variables.Add(var);
                    }
                }
            }

            return variables;
        }

        /// <summary>
        /// The tree label shows the first 10 characters plus an ellipsis, e.g. "Check power level"
        /// becomes "Check powe...". A null comment throws on Length.
        /// </summary>
        public string Comment
        {
            get { return m_Comment; }
            set
            {
                m_Comment = value;

                if (m_Comment != null && m_Comment.Length <= 0)
                {
                    commandName = Translator.ResourceMngr.GetString("CommandActionActionStr");
                }
                else
                {
                    string ss = m_Comment;
                    if (ss.Length > 10) ss = ss.Substring(0, 10) + "...";
                    commandName = ss;
                }
            }
        }
    }
}
