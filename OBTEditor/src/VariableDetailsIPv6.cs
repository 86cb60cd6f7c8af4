using System.Text.RegularExpressions;
using System.Xml;

namespace OBTEditor
{
    /// <summary>
    /// Default is the all-zero address written out in full, which the regex itself accepts.
    /// </summary>
    class VariableDetailsIPv6 : VariableDetails
    {
        private string m_Value;

        public VariableDetailsIPv6(OBT doc) : base(doc)
        {
            m_Value = "0000:0000:0000:0000:0000:0000:0000:0000";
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
                Regex validateRegex = new Regex("^([0-9A-Fa-f]{1,4}[:]){7}([0-9A-Fa-f]{1,4})$");

                if (validateRegex.IsMatch(value))
                {
                    m_Value = value;
                    SetPropertyChanged("Value");
                }
            }
        }
    }
}
