using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Xml;
using Translator;

namespace OBTEditor
{
    /// <summary>
    /// Pick list whose entries are saved as one comma-joined string, which is why addItem refuses
    /// commas; Value must be one of the entries.
    /// </summary>
    public class VariableDetailsList : VariableDetails, IDataErrorInfo
    {
        private string m_Value;
        private ObservableCollection<string> m_Values;

        public VariableDetailsList(OBT doc) : base(doc)
        {
            m_Value = "";
            m_Values = new ObservableCollection<string>();
        }

        public override void toXML(XmlDocument doc, XmlNode node)
        {
            XmlNode xmlList = doc.CreateElement("List");

            // Builds "a,b,c" with no trailing comma; an empty list gives an empty List element.
            for (int i = 0; i < m_Values.Count(); i++)
            {
                if (i != 0)
                    xmlList.InnerText += ",";

                xmlList.InnerText += m_Values[i];
            }

            node.AppendChild(xmlList);
        }

        public override void fromXML(XmlDocument doc, XmlNode node)
        {
            // An empty List element splits into one empty string, so a list saved with no entries
            // reloads with a single "" entry. Entries are appended to any already present, and
            // Value is not restored here.
            var arr = node.SelectSingleNode("List").InnerText.Split(new char[]{','});

            for (int i = 0; i < arr.Count(); i++)
            {
                m_Values.Add(arr[i]);
            }
        }
        public override string validateVariable()
        {
            // check that the list holds at least one item
            if (Values.Count() == 0)
            {
                return Translator.ResourceMngr.GetString("VariableListMsg1");
            }

            return "";
        }
        public ObservableCollection<string> Values
        {
            get
            {
                return m_Values;
            }
        }

        public override string Value
        {
            get
            {
                return m_Value;
            }
            set
            {
                // Only an existing entry becomes the value; anything else is dropped silently,
                // though a change notice still fires.
                for (int i = 0; i < m_Values.Count(); i++)
                {
                    if (m_Values[i] == value)
                    {
                        m_Value = value;
                    }
                }
                SetPropertyChanged("Value");
            }
        }

        public bool addItem(string value)
        {
            // don't add empty item
            if (value == "")
                return false;

            // don't add duplicates
            if (Values.IndexOf(value) != -1)
            {
                MessageBox.Show(string.Format(Translator.ResourceMngr.GetString("ListVarDuplicate"),value), Translator.ResourceMngr.GetString("VariableNewSelectionStr"));
                return false;
            }

            // don't allow comma
            if (value.Contains(','))
            {
                MessageBox.Show(string.Format(Translator.ResourceMngr.GetString("ListVarInvalidChar"), ','), Translator.ResourceMngr.GetString("VariableNewSelectionStr"));
                return false;
            }


            Values.Add(value);

            SetPropertyChanged("Values");

            // The first item added becomes the default while none is chosen.
            if (Value == "")
            {
                Value = value;
            }

            return true;
        }

        public void removeItem(int index)
        {
            if (index >= 0)
            {
                // Clears the default before removal so Value never names an entry that is gone; an
                // index past the end throws.
                if (Value == Values[index])
                {
                    m_Value = "";
                    SetPropertyChanged("Value");
                }

                Values.RemoveAt(index);

                SetPropertyChanged("Values");
            }
        }

        public void moveUp(int index)
        {
            // Index 0 cannot move up and an index past the end is ignored.
            if (index > 0 && index < Values.Count())
            {
                var val = Values[index];
                Values.RemoveAt(index);
                Values.Insert(index - 1, val);
                SetPropertyChanged("Values");
            }
        }

        public void moveDn(int index)
        {
            // The last entry cannot move down.
            if (index >= 0 && index < (Values.Count() - 1))
            {
                var val = Values[index];
                Values.RemoveAt(index);
                Values.Insert(index + 1, val);
                SetPropertyChanged("Values");
            }
        }

        public void setDefValue(int index)
        {
            // An index past the end throws; reselecting the current default raises no notice.
            if (index >= 0 && Value != Values[index])
            {
                m_Value = Values[index];
                SetPropertyChanged("Value");
            }
        }

        #region IDataErrorInfo Members

        public string Error
        {
            get { return null; }
        }

        public string this[string property]
        {
            get 
            { 
                string result = null;

                // Check What Property Is It
                if (property == "Values")
                {
                    if (m_Values.Count() == 0)
                        result = Translator.ResourceMngr.GetString("VariableListMsg1");
                }
                else if (property == "Value")
                {
                    // Reports an error while Value is empty or missing from the list, for example
                    // just after its entry was removed.
                    if (Values.IndexOf(Value) == -1)
                        result = Translator.ResourceMngr.GetString("VariableListMsg2");
                }

                // Return Result
                return result;
            }
        }

        #endregion
    }
}
