using System;
using System.Xml;
using System.Windows.Controls;
using System.Windows;

namespace OBTEditor
{
    /// <summary>
    /// User-defined judgement given as an SCPI query with expected value, or as a script.
    /// </summary>
    public class CustomJudge : Judgement
    {
        private string m_Scpi;
        private string m_ScpiValue;
        private string m_Script;

        public CustomJudge(OBT e) : base(e, "CUSTOM_JUDGE", "Custom") 
        {
            m_Scpi = "";
            m_Script = "";
            m_ScpiValue = "";
        }

        public string CustomScpi
        {
            get { return m_Scpi; }
            set
            {
                m_Scpi = value;
                NotifyPropertyChanged("CustomScpi");
            }
        }

        public string CustomScpiValue
        {
            get { return m_ScpiValue; }
            set
            {
                m_ScpiValue = value;
                NotifyPropertyChanged("CustomScpiValue");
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

        /// <summary>
        /// Changing mode re-raises the four derived properties so the bound panels switch together.
        /// </summary>
        public JudgeModes CustomJudgeMode
        {
            get { return m_JudgeMode; }
            set 
            { 
                m_JudgeMode = value;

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
                return m_JudgeMode == JudgeModes.SCRIPT ? true : false;
            } 
            // Any assignment selects script mode, so a radio button bound only to true works.
            set
            {
                CustomJudgeMode = JudgeModes.SCRIPT;
            }
        }

        public Boolean CustomScpiMode
        {
            get
            {
                return m_JudgeMode == JudgeModes.SCPI ? true : false; 
            } 
            set
            {
                CustomJudgeMode = JudgeModes.SCPI;
            }
        }

        public Visibility CustomScriptVisible
        {
            get
            {
                switch (m_JudgeMode)
                {
                    case JudgeModes.SCRIPT:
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
                switch (m_JudgeMode)
                {
                    case JudgeModes.SCPI:
                        return Visibility.Visible;

                    default:
                        return Visibility.Collapsed;
                }
            }
        }

        public override object DetailControl { get { return null; } }
        public override string Script { get { return CustomScript; } }
        public override string Scpi {  get { return CustomScpi; } }
        public override string ScpiValue { get { return CustomScpiValue; } }

        public override void toXML(XmlDocument doc, XmlNode parent)
        {
            XmlNode n = doc.CreateElement("Mode");
            n.InnerText = m_JudgeMode == JudgeModes.SCPI ? "SCPI" : "SCRIPT";
            parent.AppendChild(n);

            if (m_JudgeMode == JudgeModes.SCPI)
            {
                n = doc.CreateElement("Scpi");
                n.InnerText = CustomScpi;
                parent.AppendChild(n);

                n = doc.CreateElement("ScpiValue");
                n.InnerText = CustomScpiValue;
                parent.AppendChild(n);
            }
            else
            {
                n = doc.CreateElement("Script");
                Utilities.codeToXML(doc, n, CustomScript);
                parent.AppendChild(n);
            }
        }

        public override void fromXML(XmlDocument doc, XmlNode node)
        {
            // Mode is compared case-insensitively; anything else is read as script. The matching
            // Scpi, ScpiValue or Script element must exist.
            if (node.SelectSingleNode("Mode").InnerText.ToUpper() == "SCPI")
            {
                // The field is set directly, so no mode change is signalled while loading.
                m_JudgeMode = JudgeModes.SCPI;
                CustomScpi = node.SelectSingleNode("Scpi").InnerText;
                CustomScpiValue = node.SelectSingleNode("ScpiValue").InnerText;
            }
            else
            {
                m_JudgeMode = JudgeModes.SCRIPT;
                CustomScript = Utilities.codeFromXML(doc, node.SelectSingleNode("Script"));
            }
        }

        /// <summary>
        /// In SCPI mode both the query and the expected value must be given, and the query must
        /// pass the English-name check.
        /// </summary>
        public override string validateJudgement()
        {
            if (m_JudgeMode == JudgeModes.SCPI)
            {
                if (m_Scpi == "")
                {
                    return Translator.ResourceMngr.GetString("ScpiErrorMsg2");
                }

                if (m_ScpiValue == "")
                {
                    return Translator.ResourceMngr.GetString("ScpiErrorMsg1");
                }

                if (!Utilities.isEnglishName(m_Scpi))
                {
                    return Translator.ResourceMngr.GetString("EnglishOnlySCPI");
                }
            }
            else if (m_JudgeMode == JudgeModes.SCRIPT)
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
}
