using System.Xml;

namespace OBTEditor
{
    /// <summary>
    /// This class is a child of the "Judgement" class and determines the result of a test using an SCPI command
    /// It is best used for a simple and single SCPI command that has a single expected result
    /// </summary>
    class SimpleScpiJudge : Judgement
    {
        string m_SCPI;
        string m_Value;

        public SimpleScpiJudge(OBT e, string id, string name, string scpi, string value) : base(e, id, name)
        {
            m_SCPI = scpi;
            m_Value = value;

            // This judge always compares a single query reply against one stored expected value.
            m_JudgeMode = JudgeModes.SCPI;
        }

        public override string Scpi { get { return m_SCPI; } }
        public override string ScpiValue { get { return m_Value; } }

        public override void toXML(XmlDocument doc, XmlNode parent)
        {
            XmlNode node = doc.CreateElement("Scpi");
            node.InnerText = m_SCPI;
            parent.AppendChild(node);

            node = doc.CreateElement("Value");
            node.InnerText = m_Value;
            parent.AppendChild(node);
        }

        /// <summary>
        /// Both Scpi and Value elements must be present, or reading them throws.
        /// </summary>
        public override void fromXML(XmlDocument doc, XmlNode node)
        {
            m_SCPI = node.SelectSingleNode("Scpi").InnerText;
            m_Value = node.SelectSingleNode("Value").InnerText;
        }
    }

    
}
