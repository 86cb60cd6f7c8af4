using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Xml;

namespace OBTEditor
{
    /// <summary>
    /// A named variable of a scenario (global, or asked for by a Request step). Its Type picks the
    /// details class: VALUE, STRING, LIST_STR, IPV4, IPV6 or MAC.
    /// </summary>
    public class Variable : INotifyPropertyChanged
    {
        /// <summary>
        /// Types returns this same array instance, not a copy. The strings are saved in XML as they
        /// stand.
        /// </summary>
        public static readonly string[] VariableTypes = { "VALUE", "STRING", "LIST_STR", "IPV4", "IPV6", "MAC" };

        OBT m_Editor;
        string m_Name;
        string m_Type;
        string m_Title;
        string m_Prompt;
        VariableDetails m_Details;
        VariableReturn m_ReturnValues;

        public Variable(OBT editor)
        {
            m_Editor = editor;
            m_Name = "";
            m_Title = "";
            m_Prompt = "";
            m_ReturnValues = new VariableReturn(editor);
            // Set through the property so Details is created; m_Type is still null, so the
            // equality check cannot skip it. This also calls m_Editor.Changed during construction.
            Type = "VALUE";
        }

        public event PropertyChangedEventHandler PropertyChanged;

        void SetPropertyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(property));
            }
            // Every property change marks the editor changed, whether or not anyone listens.
            m_Editor.Changed();
        }

        public string[] Types { get { return VariableTypes; } }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; SetPropertyChanged("Name"); }
        }

        public string Title
        {
            get { return m_Title; }
            set { m_Title = value; SetPropertyChanged("Title"); }
        }

        public string Prompt
        {
            get { return m_Prompt; }
            set { m_Prompt = value; SetPropertyChanged("Prompt"); }
        }

        /// <summary>
        /// Setting another type replaces Details with a new, empty one of that type.
        /// </summary>
        public string Type
        {
            get { return m_Type; }
            set
            {
                // The same type keeps the existing Details and its contents and raises no notice.
                if (m_Type == value) return;
                m_Type = value;
                switch (value)
                {
                    case "STRING": m_Details = new VariableDetailsString(m_Editor); break;
                    case "LIST_STR": m_Details = new VariableDetailsList(m_Editor); break;
                    case "IPV4": m_Details = new VariableDetailsIPv4(m_Editor); break;
                    case "IPV6": m_Details = new VariableDetailsIPv6(m_Editor); break;
                    case "MAC": m_Details = new VariableDetailsMAC(m_Editor); break;
                    // Any other string, including a differently cased one such as "string",
                    // becomes VALUE, so Type may read back differently from what was set.
                    default: m_Type = "VALUE"; m_Details = new VariableDetailsValue(m_Editor); break;
                }
                SetPropertyChanged("Type");
                SetPropertyChanged("Details");
            }
        }

        public VariableDetails Details { get { return m_Details; } }

        public VariableReturn ReturnValues { get { return m_ReturnValues; } }

        public string validateVariable()
        {
            // The name is checked first; the details are validated only for an acceptable name.
            if (m_Name == "" || !Utilities.isEnglishName(m_Name))
            {
                return Translator.ResourceMngr.GetString("VariableNameStr") + ": " + Translator.ResourceMngr.GetString("EnglishOnlyStr");
            }
            return m_Details.validateVariable();
        }

        public void toXML(XmlDocument doc, XmlNode node)
        {
            XmlNode n = doc.CreateElement("Name");
            n.InnerText = m_Name;
            node.AppendChild(n);

            n = doc.CreateElement("Type");
            n.InnerText = m_Type;
            node.AppendChild(n);

            n = doc.CreateElement("Title");
            n.InnerText = m_Title;
            node.AppendChild(n);

            n = doc.CreateElement("Prompt");
            n.InnerText = m_Prompt;
            node.AppendChild(n);

            n = doc.CreateElement("Details");
            m_Details.toXML(doc, n);
            node.AppendChild(n);

            n = doc.CreateElement("Value");
            // The value is saved beside Details, not inside it, and read back after them.
            n.InnerText = m_Details.Value;
            node.AppendChild(n);

            n = doc.CreateElement("Return");
            m_ReturnValues.toXML(doc, n);
            node.AppendChild(n);
        }

        public void fromXML(XmlDocument doc, XmlNode node)
        {
            Name = node.SelectSingleNode("Name").InnerText;
            // Type must be read before Details so that the details class it picks reads the
            // Details element. Every element except Value is required.
            Type = node.SelectSingleNode("Type").InnerText;
            Title = node.SelectSingleNode("Title").InnerText;
            Prompt = node.SelectSingleNode("Prompt").InnerText;
            m_Details.fromXML(doc, node.SelectSingleNode("Details"));
            // After the details, whose limits and entries decide what value is accepted.
            if (node.SelectSingleNode("Value") != null) m_Details.Value = node.SelectSingleNode("Value").InnerText;
            m_ReturnValues.fromXML(doc, node.SelectSingleNode("Return"));
        }
    }

    /// <summary>
    /// The scenario's global variables. Adding, removing or renaming one raises PropertyChanged
    /// "Variables", which action steps use to refresh the names they offer.
    /// </summary>
    public class GlobalVariables : INotifyPropertyChanged
    {
        OBT m_Editor;
        ObservableCollection<Variable> m_Variables;

        public GlobalVariables(OBT editor)
        {
            m_Editor = editor;
            m_Variables = new ObservableCollection<Variable>();
            m_Variables.CollectionChanged += variables_CollectionChanged;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public ObservableCollection<Variable> Variables { get { return m_Variables; } }

        void variables_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                // New variables are subscribed so their renames reach notifyVariables; removed
                // ones are unsubscribed so they stop raising it.
                foreach (Variable v in e.NewItems) v.PropertyChanged += variable_PropertyChanged;
            }
            if (e.OldItems != null)
            {
                foreach (Variable v in e.OldItems) v.PropertyChanged -= variable_PropertyChanged;
            }
            notifyVariables();
            // Any collection change marks the editor changed; a rename is already marked by the
            // variable itself.
            m_Editor.Changed();
        }

        void variable_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Name")
            {
                notifyVariables();
            }
        }

        void notifyVariables()
        {
            if (PropertyChanged != null)
            {
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs("Variables"));
            }
        }

        public string validateVariables()
        {
            foreach (Variable v in m_Variables)
            {
                string error = v.validateVariable();
                if (error != "")
                {
                    // Stops at the first invalid variable and reports its name, a blank line, then
                    // the message.
                    return v.Name + "\n\n" + error;
                }
            }
            return "";
        }

        public void toXML(XmlDocument doc, XmlNode node)
        {
            foreach (Variable v in m_Variables)
            {
                XmlNode n = doc.CreateElement("Variable");
                v.toXML(doc, n);
                node.AppendChild(n);
            }
        }

        public void fromXML(XmlDocument doc, XmlNode node)
        {
            // Replaces the whole list; each Add raises CollectionChanged and so a Variables
            // notice.
            m_Variables.Clear();
            foreach (XmlNode n in node.SelectNodes("Variable"))
            {
                // The variable is filled before it is added and subscribed, so its loading raises
                // no Variables notice per property.
                Variable v = new Variable(m_Editor);
                v.fromXML(doc, n);
                m_Variables.Add(v);
            }
        }
    }

    /// <summary>
    /// Optional list of return values of a variable (a value the instrument hands back under
    /// Name, picked from Values).
    /// </summary>
    public class VariableReturn : INotifyPropertyChanged
    {
        OBT m_Editor;
        bool m_UseReturnValue;
        string m_Name;
        ObservableCollection<string> m_Values;

        public VariableReturn(OBT editor)
        {
            m_Editor = editor;
            m_Name = "";
            m_Values = new ObservableCollection<string>();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        void SetPropertyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(property));
            }
            m_Editor.Changed();
        }

        public bool UseReturnValue
        {
            get { return m_UseReturnValue; }
            set { m_UseReturnValue = value; SetPropertyChanged("UseReturnValue"); }
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; SetPropertyChanged("Name"); }
        }

        public ObservableCollection<string> Values { get { return m_Values; } }

        /// <summary>
        /// Empty values, repeats and commas (the saved list is comma-joined) are refused.
        /// </summary>
        public bool addItem(string value)
        {
            // Comparison is exact and case-sensitive, so "A" and "a" may both be added.
            if (value == "" || value.Contains(",") || m_Values.Contains(value))
            {
                return false;
            }
            m_Values.Add(value);
            SetPropertyChanged("Values");
            return true;
        }

        public void removeItem(int index)
        {
            // An index out of range is ignored without a notice.
            if (index >= 0 && index < m_Values.Count)
            {
                m_Values.RemoveAt(index);
                SetPropertyChanged("Values");
            }
        }

        public void moveUp(int index)
        {
            // The first item cannot move up, and moveDn leaves the last item in place.
            if (index > 0 && index < m_Values.Count)
            {
                m_Values.Move(index, index - 1);
                SetPropertyChanged("Values");
            }
        }

        public void moveDn(int index)
        {
            if (index >= 0 && index < m_Values.Count - 1)
            {
                m_Values.Move(index, index + 1);
                SetPropertyChanged("Values");
            }
        }

        public void toXML(XmlDocument doc, XmlNode node)
        {
            XmlNode n = doc.CreateElement("Use");
            n.InnerText = m_UseReturnValue ? "1" : "0";
            node.AppendChild(n);

            n = doc.CreateElement("Name");
            n.InnerText = m_Name;
            node.AppendChild(n);

            n = doc.CreateElement("List");
            // E.g. "a" and "b" are saved as "a,b"; an empty list is saved as "".
            n.InnerText = string.Join(",", m_Values);
            node.AppendChild(n);
        }

        public void fromXML(XmlDocument doc, XmlNode node)
        {
            UseReturnValue = node.SelectSingleNode("Use").InnerText == "1";
            Name = node.SelectSingleNode("Name").InnerText;
            // Items are loaded directly, bypassing addItem, so repeats in the file are kept and no
            // Values notice is raised. Empty pieces are dropped, e.g. "a,,b" gives a and b.
            m_Values.Clear();
            foreach (string v in node.SelectSingleNode("List").InnerText.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                m_Values.Add(v);
            }
        }
    }
}
