using System.Text.RegularExpressions;
using System.Xml;

namespace OBTEditor
{
    public static class Utilities
    {
        /// <summary>
        /// Scripts are stored as a CDATA section so that line breaks, indentation and characters
        /// such as &lt; survive unchanged.
        /// </summary>
        public static void codeToXML(XmlDocument doc, XmlNode node, string code)
        {
            node.AppendChild(doc.CreateCDataSection(code ?? ""));
        }

        public static string codeFromXML(XmlDocument doc, XmlNode node)
        {
            return node.InnerText;
        }

        /// <summary>
        /// True when the text holds only printable ASCII (an empty text passes): the instrument
        /// takes file names and SCPI in English characters only.
        /// </summary>
        public static bool isEnglishName(string name)
        {
            return Regex.IsMatch(name ?? "", "^[\\x20-\\x7E]*$");
        }
    }
}
