using System;
using System.Linq;
using System.Windows;
using System.Xml;

namespace OBTEditor
{
    /// <summary>
    /// Holds a dotted IPv4 address and refuses any assignment that does not pass validate, keeping
    /// the old value.
    /// </summary>
    class VariableDetailsIPv4 : VariableDetails
    {
        private string m_Value;

        public VariableDetailsIPv4(OBT doc) : base(doc)
        {
            m_Value = "192.168.0.1";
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
                if (validate(value))
                {
                    m_Value = value;
                    SetPropertyChanged("Value");
                }
            }
        }

        private bool validate(string value)
        {
            string[] arr = value.Split(new char[]{'.'});

            if (arr.Count() != 4)
                return false;

            for (int i = 0; i < 4; i++)
            {
                uint part;
                // UInt32.TryParse rejects empty parts and signs like "-1", so "1..2.3" fails here.
                if (!UInt32.TryParse(arr[i], out part) || part > 255)
                    return false;
            }

            return true;
        }
    }
}
