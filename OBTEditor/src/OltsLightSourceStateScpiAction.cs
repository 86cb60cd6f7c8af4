using System;
using System.Xml;
using System.Collections.Generic;
using Translator;

namespace OBTEditor
{
  /// <summary>
  /// SCPI action that switches the light source off or on by filling the &lt;LS&gt; placeholder
  /// with the state value.
  /// </summary>
  public class OltsLightSourceStateScpiAction : SimpleScpiAction
    {
    public OltsLightSourceStateScpiAction(OBT e, string id, string name, string scpi, string[] variables)
      : base(e, id, name, scpi, variables)
    {
      m_BaseSCPI = scpi;
      // Assigning through the property also builds SimpleSCPI, so the action holds a valid command
      // from the start.
      LSState = (int)EnumLSState.eLSStateOff;
      LSStates = new Dictionary<int, string>(){{(int)EnumLSState.eLSStateOff, "Off"},
      {(int)EnumLSState.eLSStateOn, "On"}};
      // Re-translates the state labels whenever the language changes; nothing unsubscribes, so the
      // translator keeps this action alive.
      ResourceMngr.NotifyObservers += new NotifyHandler(this.updateLanguageStrings);
      updateLanguageStrings();
    }

    /// <summary>
    /// Off is 0 and On is 1; these numbers are written both into the SCPI and into the saved XML.
    /// </summary>
    private enum EnumLSState { eLSStateOff, eLSStateOn }

    private void updateLanguageStrings()
    {
      LSStates[(int)EnumLSState.eLSStateOff] = ResourceMngr.GetString("LightSourceOffStr");
      LSStates[(int)EnumLSState.eLSStateOn] = ResourceMngr.GetString("LightSourceOnStr");
      NotifyPropertyChanged("LSStates");
    }

    public Dictionary<int, string> LSStates { get; set; }

    public int LSState
    {
      get { return m_LSState; }
      set
      {
        m_LSState = value;
        NotifyPropertyChanged("LSState");
        generateSCPI();
      }
    }

    private void generateSCPI()
    {
      string scpi = m_BaseSCPI;
      // Example: a base "...<LS>" with state On becomes "...1".
      scpi = scpi.Replace("<LS>", LSState.ToString());
      SimpleSCPI = scpi;
    }

    public override void toXML(XmlDocument doc, XmlNode root)
    {
      XmlNode node = doc.CreateElement("LightSource");
      // Written before the base content so the state is saved alongside the base action's XML.
      node.InnerText = LSState.ToString();
      root.AppendChild(node);
      base.toXML(doc, root);
    }

    public override void fromXML(XmlDocument doc, XmlNode root)
    {
      base.fromXML(doc, root);
      // Throws if the LightSource node is missing or does not hold an integer; the setter rebuilds
      // the SCPI.
      LSState = Convert.ToInt32(root.SelectSingleNode("LightSource").InnerText);
    }

    private string m_BaseSCPI;
    private int m_LSState;
    }
}
