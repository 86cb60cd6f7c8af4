using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml;

namespace OBTEditor
{
    public class PortStreamScpiAction : SimpleScpiAction
    {
        // port and stream
        private int m_Port;
        private ObservableCollection<int> m_Ports;

        private int m_Stream;
        private ObservableCollection<int> m_Streams;

        // SCPI command
        private string m_BaseSCPI;

        // constructor
        public PortStreamScpiAction(OBT e, string id, string name, string scpi, string[] variables, int ports, int streams)
            : base(e, id, name, scpi, variables)
        {

            m_BaseSCPI = scpi;
            // Port and Stream are set before the lists are built, so the first SCPI string already
            // has "<Pt>" and "<St>" replaced with 1 even if ports or streams is 0.
            Port    = 1;
            Stream  = 1;

            m_Ports = new ObservableCollection<int>();
            m_Streams = new ObservableCollection<int>();

            for (int p = 0; p < ports; p++)
                m_Ports.Add(p + 1);

            for (int s = 0; s < streams; s++)
                m_Streams.Add(s + 1);
        }

        // create SCPI string based the given parameters
        private void generateSCPI()
        {
            // Each call starts again from the untouched template, so changing Port or Stream later
            // replaces the placeholders with the new number and not an already substituted value.
            string scpi = m_BaseSCPI;

            scpi = scpi.Replace("<Pt>", m_Port.ToString());
            scpi = scpi.Replace("<St>", m_Stream.ToString());

            SimpleSCPI = scpi;
        }

        public ObservableCollection<int> Ports
        {
            get { return m_Ports; }
        }

        public ObservableCollection<int> Streams
        {
            get { return m_Streams; }
        }

        public int Stream
        {
            get { return m_Stream; }
            set
            {
                m_Stream = value;
                NotifyPropertyChanged("Stream");

                // generate
                generateSCPI();
            }
        }

        public int Port
        {
            get { return m_Port; }
            set
            {
                m_Port = value;
                NotifyPropertyChanged("Port");

                // generate
                generateSCPI();
            }
        }

        public Visibility PortVisible
        {
            get
            {
                // The selector is only shown when there is a real choice; with one port, or none,
                // the list stays hidden.
                if (m_Ports.Count() > 1)
                    return Visibility.Visible;
                else
                    return Visibility.Collapsed;
            }
        }

        public Visibility StreamVisible
        {
            get
            {
                if (m_Streams.Count() > 1)
                    return Visibility.Visible;
                else
                    return Visibility.Collapsed;
            }
        }

        // save it to XML
        public override void toXML(XmlDocument doc, XmlNode root)
        {
            // append the port and stream things
            XmlNode port_node = doc.CreateElement("Port");
            port_node.InnerText = m_Port.ToString();
            root.AppendChild(port_node);

            XmlNode stream_node = doc.CreateElement("Stream");
            stream_node.InnerText = m_Stream.ToString();
            root.AppendChild(stream_node);

            // Port and Stream are written ahead of the base class nodes; fromXML finds them by
            // name, so the order is not relied on.
            base.toXML(doc, root);
        }
        // load it from XML
        public override void fromXML(XmlDocument doc, XmlNode root)
        {
            base.fromXML(doc, root);

            // The setters run after base.fromXML, so the SCPI string is rebuilt from the template
            // with the loaded numbers. A missing Port or Stream node throws here.
            Port   = Convert.ToInt32(root.SelectSingleNode("Port").InnerText);
            Stream = Convert.ToInt32(root.SelectSingleNode("Stream").InnerText);
        }

    }

}
