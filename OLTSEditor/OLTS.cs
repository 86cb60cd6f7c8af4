using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using OTDREditor;
using Translator;

namespace OLTSEditor
{
    /// <summary>
    /// Loss test set setup: the light source (wavelength, output mode) and the power meter
    /// (wavelength, averaging, reference, threshold), read and written as an XML setup file like
    /// the OTDR and VIP ones. The light source offers the wavelengths of the OTDR module it runs on.
    /// </summary>
    public class OLTS : INotifyPropertyChanged, IDataErrorInfo
    {
        private const string OltsXml_Settings = "Settings";
        private const string OltsXml_LSWavelength = "LSWavelength";
        private const string OltsXml_LSOutputMode = "LSOutputMode";
        private const string OltsXml_PMWavelength = "PMWavelength";
        private const string OltsXml_PMAverage = "PMAverage";
        private const string OltsXml_PMReference = "PMReference";
        private const string OltsXml_PMThreshold = "PMThreshold";

        private int m_Instrument;
        private uint m_LSWavelength;
        private List<uint> m_LSWavelengths;
        private string m_LSOutputMode;
        private List<string> m_LSOutputModes;
        private uint m_PMWavelength;
        private List<uint> m_PMWavelengths;
        private uint m_PMAverage;
        private double m_PMReference;
        private double m_PMThreshold;
        private bool m_UnsavedChanges;

        #region ===== Constructors =====

        public OLTS()
        {
            // The module type is kept by New; only the constructor and the caller set it.
            m_Instrument = (int)OTDREditor.Instrument.MT1000_023;
            ResourceMngr.NotifyObservers += new NotifyHandler(Refresh);
            Init();
        }

        /// <summary>
        /// New command should remove whole content and set as initial value
        /// </summary>
        public void New()
        {
            Init();
            Refresh();
        }

        protected virtual void Init()
        {
            m_LSOutputModes = new List<string>() { "CW", "270Hz", "1kHz", "2kHz" };
            m_LSOutputMode = m_LSOutputModes.First();
            m_PMWavelengths = new List<uint>() { 850, 1300, 1310, 1490, 1550, 1625, 1650 };
            m_PMWavelength = 1310;
            m_PMAverage = 10;
            m_PMReference = 0;
            m_PMThreshold = 0;
            m_LSWavelength = 1310;
            updateOltsLSWavelength();
            m_UnsavedChanges = false;
        }

        #endregion

        #region ===== File =====

        public bool saveCfgFile(Stream stream)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null));
                xmlDoc.AppendChild(xmlDoc.CreateDocumentType("NMX", null, null, null));

                XmlElement root = xmlDoc.CreateElement("Document");
                root.SetAttribute("name", "N/A");
                appendText(xmlDoc, root, "ServerId", "OTDR-OLTS");
                appendText(xmlDoc, root, "AppType", "OLTS");
                appendText(xmlDoc, root, "AppTech", "OTDR");
                appendText(xmlDoc, root, "FileType", OltsXml_Settings);
                appendText(xmlDoc, root, "Timestamp", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss"));

                XmlElement moduleInfo = xmlDoc.CreateElement("ModuleInfo");
                XmlElement module = xmlDoc.CreateElement("Module");
                module.SetAttribute("type", Instrument.ToString());
                module.SetAttribute("id", "0");
                moduleInfo.AppendChild(module);
                root.AppendChild(moduleInfo);

                XmlElement settingNode = xmlDoc.CreateElement(OltsXml_Settings);
                settingNode.SetAttribute("type", "");
                appendText(xmlDoc, settingNode, OltsXml_LSWavelength, LSWavelength.ToString());
                appendText(xmlDoc, settingNode, OltsXml_LSOutputMode, LSOutputMode);
                appendText(xmlDoc, settingNode, OltsXml_PMWavelength, PMWavelength.ToString());
                appendText(xmlDoc, settingNode, OltsXml_PMAverage, PMAverage.ToString());
                // Numbers are written with '.' whatever the culture, so a file reads back anywhere.
                appendText(xmlDoc, settingNode, OltsXml_PMReference, PMReference.ToString(CultureInfo.InvariantCulture));
                appendText(xmlDoc, settingNode, OltsXml_PMThreshold, PMThreshold.ToString(CultureInfo.InvariantCulture));
                root.AppendChild(settingNode);
                xmlDoc.AppendChild(root);

                XmlWriterSettings ws = new XmlWriterSettings();
                ws.Indent = true;
                ws.IndentChars = ("    ");
                ws.NewLineChars = Environment.NewLine;
                // The caller keeps the stream open and rewinds it.
                using (XmlWriter writer = XmlWriter.Create(stream, ws))
                {
                    xmlDoc.Save(writer);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("saveCfgFile() Exception = {0}", e.Message);
                return false;
            }
            return true;
        }

        private static void appendText(XmlDocument doc, XmlNode parent, string tag, string text)
        {
            XmlElement element = doc.CreateElement(tag);
            element.AppendChild(doc.CreateTextNode(text));
            parent.AppendChild(element);
        }

        /// <summary>
        /// Applies the known Settings children in any order; unknown ones are skipped. A missing
        /// Settings element or a value that does not parse returns false.
        /// </summary>
        public bool openCfgFile(Stream stream)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(stream);

                XmlNode settingNode = xmlDoc.DocumentElement.SelectSingleNode(OltsXml_Settings);
                if (settingNode == null)
                {
                    return false;
                }
                foreach (XmlNode setting in settingNode.ChildNodes)
                {
                    string value = setting.InnerText;
                    switch (setting.Name)
                    {
                        case OltsXml_LSWavelength: LSWavelength = uint.Parse(value); break;
                        case OltsXml_LSOutputMode: LSOutputMode = value; break;
                        case OltsXml_PMWavelength: PMWavelength = uint.Parse(value); break;
                        case OltsXml_PMAverage: PMAverage = uint.Parse(value); break;
                        case OltsXml_PMReference: PMReference = double.Parse(value, CultureInfo.InvariantCulture); break;
                        case OltsXml_PMThreshold: PMThreshold = double.Parse(value, CultureInfo.InvariantCulture); break;
                    }
                }

                Refresh();
                UnsavedChanges = false;
            }
            catch (Exception e)
            {
                Console.WriteLine("openCfgFile() Exception = {0}", e.Message);
                return false;
            }
            return true;
        }

        #endregion

        #region ===== Settings =====

        /// <summary>
        /// The module type of the OTDR module the loss test runs on (the values of
        /// OTDREditor.Instrument). Call updateOltsLSWavelength after changing it.
        /// </summary>
        public int Instrument
        {
            get { return m_Instrument; }
            set { m_Instrument = value; SetPropertyChanged("Instrument"); }
        }

        /// <summary>
        /// Offers the light source the wavelengths of the instrument; a wavelength it lacks moves
        /// to the first one offered.
        /// </summary>
        public void updateOltsLSWavelength()
        {
            m_LSWavelengths = InstrumentInfo.Create((OTDREditor.Instrument)m_Instrument, Platform.MT9083).Waves.Select(w => w.Wavelength).ToList();
            if (!m_LSWavelengths.Contains(m_LSWavelength))
            {
                m_LSWavelength = m_LSWavelengths.First();
            }
            SetPropertyChanged("LSWavelengths");
            SetPropertyChanged("LSWavelength");
        }

        public List<uint> LSWavelengths { get { return m_LSWavelengths; } }
        public uint LSWavelength
        {
            get { return m_LSWavelength; }
            set { m_LSWavelength = value; SetPropertyChanged("LSWavelength"); }
        }

        public List<string> LSOutputModes { get { return m_LSOutputModes; } }
        public string LSOutputMode
        {
            get { return m_LSOutputMode; }
            set { m_LSOutputMode = value; SetPropertyChanged("LSOutputMode"); }
        }

        public List<uint> PMWavelengths { get { return m_PMWavelengths; } }
        public uint PMWavelength
        {
            get { return m_PMWavelength; }
            set { m_PMWavelength = value; SetPropertyChanged("PMWavelength"); }
        }

        /// <summary>
        /// Number of readings averaged.
        /// </summary>
        public uint PMAverage
        {
            get { return m_PMAverage; }
            set { m_PMAverage = value; SetPropertyChanged("PMAverage"); }
        }

        /// <summary>
        /// Reference level (dBm). NaN is what the editor's text converter gives for text that
        /// does not parse; Validate reports it.
        /// </summary>
        public double PMReference
        {
            get { return m_PMReference; }
            set { m_PMReference = value; SetPropertyChanged("PMReference"); }
        }

        /// <summary>
        /// Pass/fail loss threshold (dB); NaN as for PMReference.
        /// </summary>
        public double PMThreshold
        {
            get { return m_PMThreshold; }
            set { m_PMThreshold = value; SetPropertyChanged("PMThreshold"); }
        }

        #endregion

        #region ===== Validation =====

        private static string invalid(string label, object value)
        {
            return ResourceMngr.GetString("OLTSCfgFileEditorTitleStr") + " : " + ResourceMngr.GetString(label) + " : " + value;
        }

        /// <summary>
        /// IDataErrorInfo lookup by bound property name. Names not listed here report no error.
        /// </summary>
        public string this[string property]
        {
            get
            {
                switch (property)
                {
                    case "LSWavelength":
                        return m_LSWavelengths.Contains(m_LSWavelength) ? "" : invalid("WavelengthStr", m_LSWavelength);
                    case "LSOutputMode":
                        return m_LSOutputModes.Contains(m_LSOutputMode) ? "" : invalid("OutputModeStr", m_LSOutputMode);
                    case "PMWavelength":
                        return m_PMWavelengths.Contains(m_PMWavelength) ? "" : invalid("WavelengthStr", m_PMWavelength);
                    case "PMAverage":
                        return m_PMAverage >= 1 ? "" : invalid("PMAverageStr", m_PMAverage);
                    case "PMReference":
                        return !double.IsNaN(m_PMReference) ? "" : invalid("PMReferenceStr", m_PMReference);
                    case "PMThreshold":
                        return !double.IsNaN(m_PMThreshold) ? "" : invalid("PMThresholdStr", m_PMThreshold);
                }
                return "";
            }
        }

        public string Error
        {
            get { return ""; }
        }

        /// <summary>
        /// Returns the first failing message, light source first. An empty string means every
        /// check passed.
        /// </summary>
        public string Validate()
        {
            foreach (string property in new[] { "LSWavelength", "LSOutputMode", "PMWavelength", "PMAverage", "PMReference", "PMThreshold" })
            {
                string errMsg = this[property];
                if (errMsg != "")
                {
                    return errMsg;
                }
            }
            return "";
        }

        #endregion

        #region ===== Observable Properties =====

        public bool UnsavedChanges
        {
            get { return m_UnsavedChanges; }
            set
            {
                m_UnsavedChanges = value;
                if (null != PropertyChanged)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("UnsavedChanges"));
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void SetPropertyChanged(string property)
        {
            if (null != PropertyChanged)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
            Changed();
        }

        /// <summary>
        /// Tells the editor every property may have changed, without marking the setup changed.
        /// </summary>
        public void Refresh()
        {
            if (null != PropertyChanged)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(string.Empty));
            }
        }

        public void Changed()
        {
            UnsavedChanges = true;
        }

        #endregion
    }
}
