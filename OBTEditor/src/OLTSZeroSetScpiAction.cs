using System.Xml;

namespace OBTEditor
{
  /// <summary>
  /// Zero-set SCPI action that keeps its base command and adds no settings of its own.
  /// </summary>
  public class OLTSZeroSetScpiAction : SimpleScpiAction
    {
      /// <summary>
      /// Constructor
      /// </summary>
    public OLTSZeroSetScpiAction(OBT e, string id, string name, string scpi, string[] variables)
      : base(e, id, name, scpi, variables)
    {
      m_BaseSCPI = scpi;
    }

    /// <summary>
    /// Serialization is left entirely to the base class.
    /// </summary>
    public override void toXML(XmlDocument doc, XmlNode root)
    {
      base.toXML(doc, root);
    }

    public override void fromXML(XmlDocument doc, XmlNode root)
    {
      base.fromXML(doc, root);
    }

    private string m_BaseSCPI;
    }
}
