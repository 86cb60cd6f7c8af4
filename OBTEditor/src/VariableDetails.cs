using System.ComponentModel;
using System.Xml;

namespace OBTEditor
{
    /// <summary>
    /// The type-specific part of a variable (limits, list entries, address format). Subclasses
    /// store their own settings in toXML/fromXML.
    /// </summary>
    public class VariableDetails : INotifyPropertyChanged
    {
        protected OBT m_Editor;

        public VariableDetails(OBT editor)
        {
            m_Editor = editor;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void SetPropertyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(property));
            }
            m_Editor.Changed();
        }

        public virtual string Value
        {
            get { return ""; }
            set { }
        }

        public virtual void toXML(XmlDocument doc, XmlNode node) { }
        public virtual void fromXML(XmlDocument doc, XmlNode node) { }
        public virtual string validateVariable() { return ""; }
    }
}
