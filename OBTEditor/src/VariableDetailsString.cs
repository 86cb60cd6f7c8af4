using System.Xml;

namespace OBTEditor
{
    /// <summary>
    /// Takes any text, with no validation, and raises a change notice on every assignment, even
    /// when the text is unchanged.
    /// </summary>
    class VariableDetailsString : VariableDetails
    {
        string m_Value;

        public VariableDetailsString(OBT doc) : base(doc)
        {
            m_Value = "";
        }

        public override void toXML(XmlDocument doc, XmlNode node)
        {

        }

        public override void fromXML(XmlDocument doc, XmlNode node)
        {

        }

        public override string Value
        {
            get
            {
                return m_Value;
            }
            set
            {
                m_Value = value;
                SetPropertyChanged("Value");
            }
        }
    }
}
