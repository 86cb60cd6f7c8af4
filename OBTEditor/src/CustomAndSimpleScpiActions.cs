using System;
using System.Linq;
using System.Text;
using System.Xml;
using System.Windows;


namespace OBTEditor
{
    /// <summary>
    /// User-defined action given either as an SCPI command with %n placeholders or as a script.
    /// </summary>
    public class CustomAction : Action
    {
        private string m_SCPI;
        private string m_Script;

        public CustomAction(OBT e)
            : base(e, "CUSTOM_ACTION", "Custom")
        {
            CustomSCPI = "";
            CustomScript = "";
        }

        public string CustomSCPI
        {
            get { return m_SCPI; }
            set 
            {
                if (m_SCPI != value)
                {
                    m_SCPI = value;
                    // Placeholders are recounted only when the text actually changes, keeping
                    // existing variable bindings otherwise.
                    createVariables(m_SCPI);
                    NotifyPropertyChanged("CustomSCPI");
                }
            }
        }

        public string CustomScript
        {
            get { return m_Script; }
            set
            {
                m_Script = value;
                NotifyPropertyChanged("CustomScript");
            }
        }

        public override string SCPI { get { return m_SCPI; } }
        public override string Script { get { return m_Script; } }

        /// <summary>
        /// Changing mode re-raises the four derived properties so the bound panels switch together.
        /// </summary>
        public ActionModes CustomJudgeMode
        {
            get { return m_ActionMode; }
            set
            {
                m_ActionMode = value;

                NotifyPropertyChanged("CustomScriptVisible");
                NotifyPropertyChanged("CustomScpiVisible");
                NotifyPropertyChanged("CustomScriptMode");
                NotifyPropertyChanged("CustomScpiMode");
            }
        }

        public Boolean CustomScriptMode
        {
            get
            {
                return m_ActionMode == ActionModes.SCRIPT ? true : false;
            }
            // Any assignment selects script mode, so the setter suits a radio button bound only to
            // true.
            set
            {
                CustomJudgeMode = ActionModes.SCRIPT;
            }
        }

        public Boolean CustomScpiMode
        {
            get
            {
                return m_ActionMode == ActionModes.SCPI ? true : false;
            }
            set
            {
                CustomJudgeMode = ActionModes.SCPI;
            }
        }

        public Visibility CustomScriptVisible
        {
            get
            {
                switch (m_ActionMode)
                {
                    case ActionModes.SCRIPT:
                        return Visibility.Visible;

                    default:
                        return Visibility.Collapsed;
                }
            }
        }

        public Visibility CustomScpiVisible
        {
            get
            {
                switch (m_ActionMode)
                {
                    case ActionModes.SCPI:
                        return Visibility.Visible;

                    default:
                        return Visibility.Collapsed;
                }
            }
        }

        public Visibility VariablesVisible
        {
            get
            {
                if (m_Variables.Count() == 0)
                {
                    return Visibility.Collapsed;
                }

                return Visibility.Visible;
            }
        }

        /// <summary>
        /// The highest single-digit placeholder sets the variable count, e.g. "VOLT %1,%3" gives
        /// three variables; only digits 0-9 are read, so "%12" counts as 1.
        /// </summary>
        private void createVariables(string scpi)
        {
            int max = 0;

            for (int i = 0; i < scpi.Count() - 1; i++)
            {
                if ((scpi[i] == '%') && ((scpi[i + 1] >= '0') && (scpi[i + 1] <= '9')))
                {
                    int variable = scpi[i + 1] - '0';

                    if (variable > max)
                    {
                        max = variable;
                    }
                }
            }

            // Extra variables are removed from the end, so the remaining ones keep their bindings.
            if (max < m_Variables.Count())
            {
                long d = m_Variables.Count() - max;
                for (long i = 0; i < d; i++)
                {
                    m_Variables.RemoveAt(m_Variables.Count() - 1);
                }
                NotifyPropertyChanged("VariablesVisible");
            }
            else if (max > m_Variables.Count())
            {
                long d = max - m_Variables.Count();

                for (long i = 0; i < d; i++)
                {
                    // New variables are named by position, VAR1, VAR2 and so on, and get the
                    // current name list.
                    ActionVariable v = new ActionVariable(m_Editor, "VAR" + (m_Variables.Count() + 1));
                    v.Variables = m_VariableNames;
                    m_Variables.Add(v);
                }

                NotifyPropertyChanged("VariablesVisible");
            }
        }

        public override void toXML(XmlDocument doc, XmlNode root)
        {
            XmlNode n = doc.CreateElement("Mode");
            n.InnerText = ActionMode == ActionModes.SCPI ? "SCPI" : "SCRIPT";
            root.AppendChild(n);

            if (ActionMode == ActionModes.SCPI)
            {
                n = doc.CreateElement("Command");
                n.InnerText = SCPI;
                root.AppendChild(n);
                variablesToXML(doc, root);
            }
            else
            {
                n = doc.CreateElement("Script");
                Utilities.codeToXML(doc, n, Script);
                root.AppendChild(n);
            }
        }

        public override void fromXML(XmlDocument doc, XmlNode root)
        {
            // Any mode other than "SCPI" is read as script mode.
            ActionMode = root.SelectSingleNode("Mode").InnerText == "SCPI" ? ActionModes.SCPI : ActionModes.SCRIPT;

            if (ActionMode == ActionModes.SCPI)
            {
                CustomSCPI = root.SelectSingleNode("Command").InnerText;
                variablesFromXML(doc, root);
            }
            else
            {
                XmlNode n = root.SelectSingleNode("Script");
                CustomScript = Utilities.codeFromXML(doc, n);
            }
        }

        public override string validateAction()
        {
            if (m_ActionMode == ActionModes.SCPI)
            {
                if (CustomSCPI == "")
                {
                    return Translator.ResourceMngr.GetString("ScpiErrorMsg2");
                }

                if (!Utilities.isEnglishName(CustomSCPI))
                {
                    return Translator.ResourceMngr.GetString("EnglishOnlySCPI");
                }

                return base.validateAction();
            }

            else if (m_ActionMode == ActionModes.SCRIPT)
            {
                string error = CompileWrapper.validateScript(CustomScript);

                if (error != "")
                {
                    return Translator.ResourceMngr.GetString("CompileErrorStr") + "\n\n" + error;
                }
            }

            return "";
        }
    }

    /// <summary>
    /// Built-in action with a fixed SCPI command and named variables; only variable bindings are
    /// saved.
    /// </summary>
    public class SimpleScpiAction : Action
    {
        private string m_SCPI;

        public SimpleScpiAction(OBT e, string id, string name, string scpi, string[] variables)
            : base(e, id, name)
        {
            m_SCPI = scpi;
            m_ActionMode = ActionModes.SCPI;

            for (int i =0; i < variables.Count(); i++)
            {
                m_Variables.Add(new ActionVariable(m_Editor, variables[i]));
            }
        }

        public string SimpleSCPI
        {
            get { return m_SCPI; }
            set 
            { 
                m_SCPI = value;
                NotifyPropertyChanged("SimpleSCPI");
            }
        }

        public override string SCPI
        {
            get
            {
                return m_SCPI;
            }
        }

        public override string validateAction()
        {
            return base.validateAction();
        }

        public Visibility VariablesVisible
        {
            get
            {
                if (m_Variables.Count() == 0)
                {
                    return Visibility.Collapsed;
                }

                return Visibility.Visible;
            }
        }

        public override void toXML(XmlDocument doc, XmlNode root)
        {
            for (int i = 0; i < Variables.Count; i++)
            {
                XmlNode n = doc.CreateElement("Variable");
                n.InnerText = Variables[i].Variable;
                root.AppendChild(n);
            }
        }

        public override void fromXML(XmlDocument doc, XmlNode root)
        {
            XmlNodeList nl = root.SelectNodes("Variable");

            // Saved values are applied only when the count matches this action's variables,
            // otherwise all are ignored.
            if (nl.Count == Variables.Count)
            {
                for (int i = 0; i < nl.Count; i++)
                {
                    Variables[i].Variable = nl[i].InnerText;
                }
            }
        }
    }
}
