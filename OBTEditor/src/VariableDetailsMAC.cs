using System.Text.RegularExpressions;
using System.Xml;

namespace OBTEditor
{
    /// <summary>
    /// Value keeps its prior setting whenever an assignment does not match.
    /// </summary>
    class VariableDetailsMAC : VariableDetails
    {
        private string m_Value;

        public VariableDetailsMAC(OBT doc) : base(doc)
        {
            m_Value = "00-00-00-00-00-00";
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
                // validate
                Regex validateRegex = new Regex("^([0-9A-Fa-f]{2}[-]){5}([0-9A-Fa-f]{2})$");

                if (validateRegex.IsMatch(value))
                {
                    m_Value = value;
                    SetPropertyChanged("Value");
                }
            }
        }
    }
}
