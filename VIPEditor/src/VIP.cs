/*
 * Keeps the editable settings of a probe setup (probe model, tip type, profile and three
 * auto-feature flags) as a bindable object that raises change notifications and reports
 * per-property validation errors, and saves or loads those settings as a small XML document. Each
 * choice is held as a string and exposed as an integer index through lookup tables built from two
 * enums, and the integer form is what the XML stores. Selecting a probe rebuilds the selectable
 * tip list, picks its first tip and may clear the auto flags, so a probe must be applied before
 * the tip and flags that go with it. Every notification sent while a listener is attached marks
 * the document as changed, which is why loading clears UnsavedChanges after its final refresh.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml;
using Translator;
using OBTEditor;

namespace VIPEditor
{
    /// <summary>
    /// The selection state lives in string fields (probe model, tip name, profile name) plus three
    /// bool fields, and the public integer indexes are computed from those strings on each read.
    /// The constructor runs Init, so the lookup tables exist and a probe, tip and profile are
    /// selected before any caller can use the object.
    /// </summary>
    public class VIP : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// These element names are shared by saveCfgFile and openCfgFile; renaming one changes the
        /// file format, and files written with the old name are then skipped by the reader.
        /// </summary>
        private const string VipPropXml_Settings = "Settings";
        private const string VipPropXml_ValProbeId = "VipProbeId";
        private const string VipPropXml_ValTipId = "VipTipId";
        private const string VipPropXml_ValProfileIndex = "VipProfileIndex";
        private const string VipPropXml_ValAutoMeasure = "AutoMeasurementOn";
        private const string VipPropXml_ValAutoCapture = "AutoCaptureOn";
        private const string VipPropXml_ValAutoAnalyze = "AnalyzeOnCaptureOn";

        /// <summary>
        /// Builds the whole document in memory and writes it in a single Save, so nothing reaches
        /// the stream unless building succeeds. Returns true on success and false after logging the
        /// exception message to the console.
        /// </summary>
        public bool saveCfgFile(Stream stream)
        {
            try
            {
                // XML Structure
                XmlDocument xmlDoc = new XmlDocument();

                // Create the XML Declaration, and append it to XML document
                XmlDeclaration xmlDeclaration = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                xmlDoc.AppendChild(xmlDeclaration);
                // Create the DeclarationType, and append it to XML document
                XmlDocumentType xmlDoctype = xmlDoc.CreateDocumentType("NMX", null, null, null);
                // The document type only names the root type and carries no DTD identifiers;
                // openCfgFile turns off its resolver so no external DTD is fetched when reading it
                // back.
                xmlDoc.AppendChild(xmlDoctype);

                XmlNode root = xmlDoc.CreateElement("Document");
                XmlAttribute rootAttr_Name = xmlDoc.CreateAttribute("name");
                rootAttr_Name.Value = "N/A";
                root.Attributes.Append(rootAttr_Name);

                XmlNode Srv_Id = xmlDoc.CreateElement("ServerId");
                Srv_Id.InnerText = "UTIL-VIP";
                root.AppendChild(Srv_Id);

                XmlNode App_Type = xmlDoc.CreateElement("AppType");
                App_Type.InnerText = "VIP";
                root.AppendChild(App_Type);

                XmlNode App_Tech = xmlDoc.CreateElement("AppTech");
                App_Tech.InnerText = "Utility";
                root.AppendChild(App_Tech);

                XmlNode settingNode = xmlDoc.CreateElement(VipPropXml_Settings);
                XmlAttribute settingNodeAttr_type = xmlDoc.CreateAttribute("type");
                settingNodeAttr_type.Value = "";
                // The type attribute is written empty and openCfgFile never reads it.
                settingNode.Attributes.Append(settingNodeAttr_type);

                // Integers are written as the enum or list index values, and the three flags as
                // "1" or "0"; openCfgFile treats any text other than "0" as true.
                Dictionary<string, string> vipSettingsDics = new Dictionary<string, string>();
                vipSettingsDics.Add(VipPropXml_ValProbeId, VipProbeIndex.ToString());
                vipSettingsDics.Add(VipPropXml_ValTipId, VipTipIndex.ToString());
                vipSettingsDics.Add(VipPropXml_ValProfileIndex, VipProfileIndex.ToString());
                vipSettingsDics.Add(VipPropXml_ValAutoMeasure, (VipAutoMeasurement ? "1" : "0"));
                vipSettingsDics.Add(VipPropXml_ValAutoCapture, (VipAutoCapture ? "1" : "0"));
                vipSettingsDics.Add(VipPropXml_ValAutoAnalyze, (VipAutoAnalyze ? "1" : "0"));

                // openCfgFile applies the children in document order, so the order written here
                // decides which value wins when one setter resets another: the probe element must
                // come before the tip and the auto flags, because applying a probe resets the tip
                // and may clear the flags.
                foreach (string tag in vipSettingsDics.Keys)
                {
                    XmlElement vipSetting = xmlDoc.CreateElement(tag);
                    XmlText vipSettingVal = xmlDoc.CreateTextNode(vipSettingsDics[tag]);
                    vipSetting.AppendChild(vipSettingVal);
                    settingNode.AppendChild(vipSetting);
                }
                root.AppendChild(settingNode);

                xmlDoc.AppendChild(root);

                XmlWriterSettings ws = new XmlWriterSettings();
                ws.Indent = true;
                ws.IndentChars = ("    ");
                ws.NewLineChars = Environment.NewLine;

                // XmlWriterSettings.CloseOutput defaults to false, so disposing the writer flushes
                // it but leaves the stream open; the caller owns and closes the stream.
                using (XmlWriter writer = XmlWriter.Create(stream, ws))
                {
                    xmlDoc.Save(writer);
                }
            }
            catch (Exception e)
            {
                // Any failure while building or writing is reported only through the false return
                // and the console line; the stream may already hold partial output.
                Console.WriteLine("saveCfgFile() Exception = {0}", e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Opening the file happens outside any try block, so a bad path or denied access surfaces
        /// as an exception to the caller, while failures during writing become a false return.
        /// </summary>
        public bool saveCfgFile(string filePath)
        {
            Console.WriteLine("saveCfgFile() path = {0}", filePath);
            // FileMode.Create creates the file or truncates an existing one, so a failed write can
            // leave a shorter or empty file in its place.
            FileStream output = new FileStream(filePath, FileMode.Create, FileAccess.Write);
            
            bool flag = saveCfgFile(output);

            output.Close();

            return flag;
        }

        /// <summary>
        /// Applies each recognised child of the Settings element through the public setters, so
        /// every side effect of those setters (tip reset, flag coupling, notifications) happens
        /// during loading. Returns false on any exception; settings applied before the failing
        /// element stay in place.
        /// </summary>
        public bool openCfgFile(Stream stream)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, the NMX document type written by saveCfgFile is not looked up
                // externally while loading.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(stream);

                // The XPath is relative to the root element, so Settings must be a direct child of
                // it. If it is missing, SelectSingleNode returns null, reading Name throws, and
                // the catch turns that into a false return.
                XmlNode settingNode = xmlDoc.DocumentElement.SelectSingleNode(VipPropXml_Settings);
                if (settingNode.Name != VipPropXml_Settings)
                {
                    return false;
                }
                List<string> vipSettingsTags = new List<string>();
                vipSettingsTags.Add(VipPropXml_ValProbeId);
                vipSettingsTags.Add(VipPropXml_ValTipId);
                vipSettingsTags.Add(VipPropXml_ValProfileIndex);
                vipSettingsTags.Add(VipPropXml_ValAutoMeasure);
                vipSettingsTags.Add(VipPropXml_ValAutoCapture);
                vipSettingsTags.Add(VipPropXml_ValAutoAnalyze);

                // The loop variable is cast to XmlElement, so a comment or other non-element child
                // under Settings throws an InvalidCastException and the load returns false.
                foreach (XmlElement vipSetting in settingNode.ChildNodes)
                {
                    string tag = vipSetting.Name;
                    string value = vipSetting.InnerText;

                    // Unknown element names are skipped, so extra elements in a file do not stop
                    // loading.
                    if (!vipSettingsTags.Contains(tag))
                    {
                        continue;
                    }
                    if (tag == VipPropXml_ValProbeId)
                    {
                        // Setting the probe index selects the matching probe model, which rebuilds
                        // the tip list and selects its first tip; a tip element read earlier would
                        // be overwritten. An integer with no registered probe (3 or 6) makes the
                        // lookup throw and the load return false.
                        VipProbeIndex = int.Parse(value);
                    }
                    else if (tag == VipPropXml_ValTipId)
                    {
                        // The tip index is turned back into a name; if that name is not selectable
                        // for the probe already applied, the setter ignores it and the probe's
                        // first tip stays selected.
                        VipTipIndex = int.Parse(value);
                    }
                    else if (tag == VipPropXml_ValProfileIndex)
                    {
                        // An index outside 0..4 throws from the list indexer and fails the load.
                        VipProfileIndex = int.Parse(value);
                    }
                    else if (tag == VipPropXml_ValAutoMeasure)
                    {
                        // Turning auto measurement on here also forces auto capture on, so a later
                        // AutoCaptureOn of "0" is coerced to true: a file with 1 and 0 loads with
                        // both flags on.
                        VipAutoMeasurement = ((value == "0") ? false : true);
                    }
                    else if (tag == VipPropXml_ValAutoCapture)
                    {
                        VipAutoCapture = ((value == "0") ? false : true);
                    }
                }

                // Refresh raises a notification for every bindable property, and with a listener
                // attached each one marks the document changed; clearing UnsavedChanges afterwards
                // leaves a freshly loaded file counted as unchanged.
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

        /// <summary>
        /// FileMode.Open requires the file to exist; a missing file throws here to the caller
        /// instead of returning false.
        /// </summary>
        public bool openCfgFile(string filePath)
        {
            Console.WriteLine("openCfgFile() path = {0}", filePath);
            FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            bool flag = openCfgFile(fs);

            fs.Close();

            return flag;
        }

        #region ===== Vip Probe =====

        #region ===== VIP Device Info =====

        /// <summary>
        /// These integer values are what the file stores and what m_probeDics maps model names to.
        /// Values 3 and 6 have no entry in m_probeDics, so they can never be selected, and setting
        /// VipProbeIndex to either throws.
        /// </summary>
        public enum eVipProbeIndex
        {
            VIP_PROBE_UNKNOWN = 0,
            VIP_PROBE_P500 = 1,     // 545VIP
            VIP_PROBE_P500L = 2,    // G0293A
            VIP_PROBE_P5000 = 3,    // RESERVED
            VIP_PROBE_G0306A = 4,
            VIP_PROBE_G0306B = 5,
            VIP_PROBE_G0306C = 6,   // RESERVED
            VIP_PROBE_G0382A = 7,
            VIP_PROBE_COUNT
        };
        /// <summary>
        /// Members are numbered consecutively from 1, and each non-G0382A probe selects its tips as
        /// a contiguous range of these values; inserting or reordering a member shifts every later
        /// value, which changes both those ranges and the meaning of tip indexes stored in existing
        /// files.
        /// </summary>
        public enum eVipTipIndex
        {
            VIP_TIP_UNKNOWN = 0,

            VIP_TIP_FS_PT_U25 = 1, // FS-PT
            VIP_TIP_FS_PT_U125,
            VIP_TIP_FS_PT_FC,
            VIP_TIP_FS_PT_ST,
            VIP_TIP_FS_PT_SC,

            VIP_TIP_FB_PT_ST_L,    // FB-PT
            VIP_TIP_FBET_U25M,
            VIP_TIP_FBET_U25MA,
            VIP_TIP_FBET_U12M,
            VIP_TIP_FBET_FC,
            VIP_TIP_FBET_SC,
            VIP_TIP_FBET_SCA,
            VIP_TIP_FBET_U12,
            VIP_TIP_FBET_ST,

            VIP_TIP_FBPT_U25M,
            VIP_TIP_FBPT_U12M,
            VIP_TIP_FBPT_U25MA,
            VIP_TIP_FBPT_SC,
            VIP_TIP_FBPT_LC,
            VIP_TIP_FBPT_FC,
            VIP_TIP_FBPT_SC_APC,

            VIP_TIP_125PC_M,
            VIP_TIP_25PC_M,
            VIP_TIP_25APC_M,

            VIP_TIP_FC_PC_F,
            VIP_TIP_LC_PC_F,
            VIP_TIP_SC_PC_F,
            VIP_TIP_SC_APC_F,

            VIP_TIP_FC_PC_F60,
            VIP_TIP_LC_PC_F60,
            VIP_TIP_SC_PC_F60,

            VIP_TIP_AUTOGET_125UPC_M,
            VIP_TIP_AUTOGET_25UPC_M,
            VIP_TIP_AUTOGET_125APC_M,
            VIP_TIP_AUTOGET_25APC_M,

            VIP_TIP_AUTOGET_FC_UPC_F,
            VIP_TIP_AUTOGET_FC_APC_F,
            VIP_TIP_AUTOGET_LC_UPC_F,
            VIP_TIP_AUTOGET_LC_APC_F,
            VIP_TIP_AUTOGET_SC_UPC_F,
            VIP_TIP_AUTOGET_SC_APC_F,

            VIP_TIP_AUTOGET_E2000_PC_M,
            VIP_TIP_AUTOGET_E2000_APC_M,
            VIP_TIP_AUTOGET_E2000_PC_F,

            VIP_TIP_AUTOGET_FC_UPC_F60,
            VIP_TIP_AUTOGET_LC_UPC_F60,
            VIP_TIP_AUTOGET_SC_UPC_F60,

            VIP_TIP_AUTOGET_LC_UPC_F_L,
            VIP_TIP_AUTOGET_LC_APC_F_L,

            VIP_TIP_AUTOGET_ST_UPC_F,
            VIP_TIP_AUTOGET_MU_UPC_F,
            VIP_TIP_AUTOGET_MPO_PC_APC_F,

            VIP_TIP_COUNT
        };

        /// <summary>
        /// Returns the lower bound of the contiguous tip range for a probe; it pairs with
        /// GetVipModuleLastTipID, and a probe without a case gets VIP_TIP_UNKNOWN for both bounds.
        /// </summary>
        private eVipTipIndex GetVipModule1stTipID(eVipProbeIndex nModule)
        {
            eVipTipIndex _type;
            switch (nModule)
            {
                case eVipProbeIndex.VIP_PROBE_P500:
                    _type = eVipTipIndex.VIP_TIP_FS_PT_U25;
                    break;
                case eVipProbeIndex.VIP_PROBE_P500L:
                    _type = eVipTipIndex.VIP_TIP_FBET_U25M;
                    break;
                case eVipProbeIndex.VIP_PROBE_P5000:
                    _type = eVipTipIndex.VIP_TIP_FBPT_U25M;
                    break;
                case eVipProbeIndex.VIP_PROBE_G0306A:
                case eVipProbeIndex.VIP_PROBE_G0306B:
                case eVipProbeIndex.VIP_PROBE_G0306C:
                    _type = eVipTipIndex.VIP_TIP_125PC_M;
                    break;
                case eVipProbeIndex.VIP_PROBE_G0382A:
                    _type = eVipTipIndex.VIP_TIP_AUTOGET_125UPC_M;
                    break;
                default:
                    _type = eVipTipIndex.VIP_TIP_UNKNOWN;
                    break;
            }
            return _type;
        }

        /// <summary>
        /// G0306B and G0306C end at VIP_TIP_SC_PC_F60 (31) while G0306A ends at VIP_TIP_SC_APC_F
        /// (28), so from the shared start 22 the B range holds the A tips plus the three F60 tips.
        /// </summary>
        private eVipTipIndex GetVipModuleLastTipID(eVipProbeIndex nModule)
        {
            eVipTipIndex _type;
            switch (nModule)
            {
                case eVipProbeIndex.VIP_PROBE_P500:
                    _type = eVipTipIndex.VIP_TIP_FB_PT_ST_L;
                    break;
                case eVipProbeIndex.VIP_PROBE_P500L:
                    _type = eVipTipIndex.VIP_TIP_FBET_ST;
                    break;
                case eVipProbeIndex.VIP_PROBE_P5000:
                    _type = eVipTipIndex.VIP_TIP_FBPT_SC_APC;
                    break;
                case eVipProbeIndex.VIP_PROBE_G0306A:
                    _type = eVipTipIndex.VIP_TIP_SC_APC_F;
                    break;
                case eVipProbeIndex.VIP_PROBE_G0306B:
                case eVipProbeIndex.VIP_PROBE_G0306C:
                    _type = eVipTipIndex.VIP_TIP_SC_PC_F60;
                    break;
                case eVipProbeIndex.VIP_PROBE_G0382A:
                    _type = eVipTipIndex.VIP_TIP_AUTOGET_SC_APC_F;
                    break;
                default:
                    _type = eVipTipIndex.VIP_TIP_UNKNOWN;
                    break;
            }
            return _type;
        }

        #endregion

        #region ===== VIP Tip Info =====

        /// <summary>
        /// Members without a case (VIP_TIP_UNKNOWN, VIP_TIP_FB_PT_ST_L and VIP_TIP_COUNT) keep
        /// "N/A". Several members share a name, for example 1 and 15 both map to "FBPT-U25M" and 22
        /// and 32 both to "1.25PC-M", so a name alone does not identify one tip index.
        /// </summary>
        private string getTipName(eVipTipIndex tipIndex)
        {
            string name = "N/A";
            switch (tipIndex)
            {
                case eVipTipIndex.VIP_TIP_FS_PT_U25:
                    name = "FBPT-U25M";
                    break;
                case eVipTipIndex.VIP_TIP_FS_PT_U125:
                    name = "FBPT-U12M";
                    break;
                case eVipTipIndex.VIP_TIP_FS_PT_FC:
                    name = "FBPT-FC";
                    break;
                case eVipTipIndex.VIP_TIP_FS_PT_ST:
                    name = "FBPT-ST";
                    break;
                case eVipTipIndex.VIP_TIP_FS_PT_SC:
                    name = "FBPT-SC";
                    break;
                case eVipTipIndex.VIP_TIP_FBET_U25M:
                    name = "FBET-U25M";
                    break;
                case eVipTipIndex.VIP_TIP_FBET_U25MA:
                    name = "FBET-U25MA";
                    break;
                case eVipTipIndex.VIP_TIP_FBET_U12M:
                    name = "FBET-U12M";
                    break;
                case eVipTipIndex.VIP_TIP_FBET_FC:
                    name = "FBET-FC";
                    break;
                case eVipTipIndex.VIP_TIP_FBET_SC:
                    name = "FBET-SC";
                    break;
                case eVipTipIndex.VIP_TIP_FBET_SCA:
                    name = "FBET-SCA";
                    break;
                case eVipTipIndex.VIP_TIP_FBET_U12:
                    name = "FBET-U12";
                    break;
                case eVipTipIndex.VIP_TIP_FBET_ST:
                    name = "FBET-ST";
                    break;
                case eVipTipIndex.VIP_TIP_FBPT_U25M:
                    name = "FBPT-U25M";
                    break;
                case eVipTipIndex.VIP_TIP_FBPT_U12M:
                    name = "FBPT-U12M";
                    break;
                case eVipTipIndex.VIP_TIP_FBPT_U25MA:
                    name = "FBPT-U25MA";
                    break;
                case eVipTipIndex.VIP_TIP_FBPT_SC:
                    name = "FBPT-SC";
                    break;
                case eVipTipIndex.VIP_TIP_FBPT_LC:
                    name = "FBPT-LC";
                    break;
                case eVipTipIndex.VIP_TIP_FBPT_FC:
                    name = "FBPT-FC";
                    break;
                case eVipTipIndex.VIP_TIP_FBPT_SC_APC:
                    name = "FBPT-SC-APC";
                    break;
                case eVipTipIndex.VIP_TIP_125PC_M:
                    name = "1.25PC-M";
                    break;
                case eVipTipIndex.VIP_TIP_25PC_M:
                    name = "2.5PC-M";
                    break;
                case eVipTipIndex.VIP_TIP_25APC_M:
                    name = "2.5APC-M";
                    break;
                case eVipTipIndex.VIP_TIP_FC_PC_F:
                    name = "FC-PC-F";
                    break;
                case eVipTipIndex.VIP_TIP_LC_PC_F:
                    name = "LC-PC-F";
                    break;
                case eVipTipIndex.VIP_TIP_SC_PC_F:
                    name = "SC-PC-F";
                    break;
                case eVipTipIndex.VIP_TIP_SC_APC_F:
                    name = "SC-APC-F";
                    break;
                case eVipTipIndex.VIP_TIP_FC_PC_F60:
                    name = "60-FC-PC-F";
                    break;
                case eVipTipIndex.VIP_TIP_LC_PC_F60:
                    name = "60-LC-PC-F";
                    break;
                case eVipTipIndex.VIP_TIP_SC_PC_F60:
                    name = "60-SC-PC-F";
                    break;
                case eVipTipIndex.VIP_TIP_AUTOGET_125UPC_M:
                    name = "1.25PC-M";
                    break;
                case eVipTipIndex.VIP_TIP_AUTOGET_25UPC_M:
                    name = "2.5PC-M";
                    break;
                case eVipTipIndex.VIP_TIP_AUTOGET_125APC_M:
                    name = "1.25APC-M";
                    break;
                case eVipTipIndex.VIP_TIP_AUTOGET_25APC_M:
                    name = "2.5APC-M";
                    break;
                case eVipTipIndex.VIP_TIP_AUTOGET_FC_UPC_F:
                    name = "FC-PC-F";
                    break;
                case eVipTipIndex.VIP_TIP_AUTOGET_FC_APC_F:
                    name = "FC-APC-F";
                    break;
                case eVipTipIndex.VIP_TIP_AUTOGET_LC_UPC_F:
                    name = "LC-PC-F";
                    break;
                case eVipTipIndex.VIP_TIP_AUTOGET_LC_APC_F:
                    name = "LC-APC-F";
                    break;
                case eVipTipIndex.VIP_TIP_AUTOGET_SC_UPC_F:
                    name = "SC-PC-F";
                    break;
                case eVipTipIndex.VIP_TIP_AUTOGET_SC_APC_F:
                    name = "SC-APC-F";
                    break;
                case eVipTipIndex.VIP_TIP_AUTOGET_E2000_PC_M:
                    name = "E2000-PC-M";
                    break;
                case eVipTipIndex.VIP_TIP_AUTOGET_E2000_APC_M:
                    name = "E2000-APC-M";
                    break;
                case eVipTipIndex.VIP_TIP_AUTOGET_E2000_PC_F:
                    name = "E2000-PC-F";
                    break;
                case eVipTipIndex.VIP_TIP_AUTOGET_FC_UPC_F60:
                    name = "---";
                    break;
                case eVipTipIndex.VIP_TIP_AUTOGET_LC_UPC_F60:
                    name = "---";
                    break;
                case eVipTipIndex.VIP_TIP_AUTOGET_SC_UPC_F60:
                    name = "---";
                    break;
                case eVipTipIndex.VIP_TIP_AUTOGET_LC_UPC_F_L:
                    name = "LC-PC-F-L";
                    break;
                case eVipTipIndex.VIP_TIP_AUTOGET_LC_APC_F_L:
                    name = "LC-APC-F-L";
                    break;
                case eVipTipIndex.VIP_TIP_AUTOGET_ST_UPC_F:
                    name = "ST-PC-F";
                    break;
                case eVipTipIndex.VIP_TIP_AUTOGET_MU_UPC_F:
                    name = "MU-PC-F";
                    break;
                case eVipTipIndex.VIP_TIP_AUTOGET_MPO_PC_APC_F:
                    name = "MPO-PC/APC-F";
                    break;

            }
            return name;
        }

        /// <summary>
        /// Returns the tip names offered for a probe in display order; updateTipTypes selects the
        /// first entry as the default tip.
        /// </summary>
        private List<string> GetSelectableVipModuleTips(eVipProbeIndex nModule)
        {
            List<string> _selectableTips = new List<string>();

            // G0382A uses a hand-ordered list of 15 names instead of a range, so its first and
            // default tip is "2.5PC-M" (value 33) rather than the lowest enum value.
            if (nModule == eVipProbeIndex.VIP_PROBE_G0382A)
            {
                _selectableTips.Add(m_tipDics[eVipTipIndex.VIP_TIP_AUTOGET_25UPC_M]);
                _selectableTips.Add(m_tipDics[eVipTipIndex.VIP_TIP_AUTOGET_125UPC_M]);
                _selectableTips.Add(m_tipDics[eVipTipIndex.VIP_TIP_AUTOGET_SC_UPC_F]);
                _selectableTips.Add(m_tipDics[eVipTipIndex.VIP_TIP_AUTOGET_LC_UPC_F]);
                _selectableTips.Add(m_tipDics[eVipTipIndex.VIP_TIP_AUTOGET_FC_UPC_F]);

                _selectableTips.Add(m_tipDics[eVipTipIndex.VIP_TIP_AUTOGET_25APC_M]);
                _selectableTips.Add(m_tipDics[eVipTipIndex.VIP_TIP_AUTOGET_SC_APC_F]);
                _selectableTips.Add(m_tipDics[eVipTipIndex.VIP_TIP_AUTOGET_125APC_M]);

                _selectableTips.Add(m_tipDics[eVipTipIndex.VIP_TIP_AUTOGET_E2000_PC_F]);

                _selectableTips.Add(m_tipDics[eVipTipIndex.VIP_TIP_AUTOGET_MPO_PC_APC_F]);

                _selectableTips.Add(m_tipDics[eVipTipIndex.VIP_TIP_AUTOGET_LC_UPC_F_L]);
                _selectableTips.Add(m_tipDics[eVipTipIndex.VIP_TIP_AUTOGET_LC_APC_F_L]);
                _selectableTips.Add(m_tipDics[eVipTipIndex.VIP_TIP_AUTOGET_FC_APC_F]);
                _selectableTips.Add(m_tipDics[eVipTipIndex.VIP_TIP_AUTOGET_ST_UPC_F]);
                _selectableTips.Add(m_tipDics[eVipTipIndex.VIP_TIP_AUTOGET_MU_UPC_F]);
            }
            else
            {
                // Both bounds are taken from the currently selected probe model in m_probeModel,
                // not from the nModule argument.
                eVipTipIndex _first_tip_id = GetVipModule1stTipID((eVipProbeIndex)m_probeDics[m_probeModel]);
                eVipTipIndex _last_tip_id = GetVipModuleLastTipID((eVipProbeIndex)m_probeDics[m_probeModel]);
                // Walks every enum value between the bounds inclusively; for G0306A this is 22
                // through 28, giving seven tips from "1.25PC-M" to "SC-APC-F".
                for (eVipTipIndex index = _first_tip_id; index <= _last_tip_id; index++)
                {
                    // For the 545VIP probe the range is 1..6, and skipping 6 leaves the five tips
                    // 1..5, so the upper bound itself is never offered.
                    if (index == eVipTipIndex.VIP_TIP_FB_PT_ST_L)
                    {
                        continue;
                    }
                    _selectableTips.Add(m_tipDics[index]);
                }
            }
            return _selectableTips;
        }

        #endregion

        /// <summary>
        /// m_probeModel holds the selected model name and stays null until InitProbe first selects
        /// a probe, which updateTipTypes checks for.
        /// </summary>
        string m_probeModel;
        Dictionary<string, int> m_probeDics;

        /// <summary>
        /// Builds a new list from the dictionary keys on each read, so changes made to the returned
        /// list do not affect the registered models.
        /// </summary>
        public List<string> VipProbeLists
        {
            get
            {
                return m_probeDics.Keys.ToList();
            }
        }
        /// <summary>
        /// Converts between the stored model name and its integer value from m_probeDics; the
        /// getter needs a probe to be selected.
        /// </summary>
        public int VipProbeIndex
        {
            get
            {
                return m_probeDics[m_probeModel];
            }
            set
            {
                // First throws InvalidOperationException when no model has that value; otherwise
                // the change goes through VipProbeList so the tip list and flags are updated.
                VipProbeList = m_probeDics.First(x => x.Value == value).Key;
            }
        }
        public string VipProbeList
        {
            get
            {
                return m_probeModel;
            }
            set
            {
                // Names that are not registered are silently ignored and leave the current probe
                // in place.
                if (VipProbeLists.Contains(value))
                {
                    m_probeModel = value;
                    // updateProbe runs even when the same model is set again, so re-selecting the
                    // current probe still resets the tip to the first one in its list.
                    updateProbe();
                }
            }
        }
        /// <summary>
        /// Keeps the dependent state consistent with the probe just selected: rebuilds the tip list
        /// and, for probes without auto support, turns both auto flags off.
        /// </summary>
        private void updateProbe()
        {
            updateTipTypes();
            if (!isUsableAutoMeasurementProbe())
            {
                // The fields are written directly because the VipAutoCapture setter would force
                // capture back on while measurement was still on; the notifications below report
                // the new values.
                m_autoMeasurement = false;
                m_autoCapture = false;
            }

            SetPropertyChanged("VipAutoMeasurement");
            SetPropertyChanged("VipAutoCapture");
            SetPropertyChanged("VipAutoMeasurementEnabled");
            SetPropertyChanged("VipAutoCaptureEnabled");
        }

        /// <summary>
        /// Registers the five selectable models with their enum values and then selects the first
        /// key, which builds that probe's tip list through updateProbe.
        /// </summary>
        private void InitProbe()
        {
            m_probeDics = new Dictionary<string, int>();
            m_probeDics.Add("545VIP", (int)eVipProbeIndex.VIP_PROBE_P500);
            m_probeDics.Add("G0293A", (int)eVipProbeIndex.VIP_PROBE_P500L);
            m_probeDics.Add("G0306A", (int)eVipProbeIndex.VIP_PROBE_G0306A);
            m_probeDics.Add("G0306B", (int)eVipProbeIndex.VIP_PROBE_G0306B);
            m_probeDics.Add("G0382A", (int)eVipProbeIndex.VIP_PROBE_G0382A);

            SetPropertyChanged("VipProbeLists");
            VipProbeList = VipProbeLists.First();
        }

        List<string> m_tipTypes;
        /// <summary>
        /// m_tipDics maps every eVipTipIndex member, including VIP_TIP_UNKNOWN and VIP_TIP_COUNT,
        /// to its display name; m_tipTypes is the list offered for the current probe.
        /// </summary>
        Dictionary<eVipTipIndex, string> m_tipDics;
        /// <summary>
        /// The setter compares references, and updateTipTypes always passes a newly built list, so
        /// each rebuild raises a notification.
        /// </summary>
        public List<string> VipTipLists
        {
            get
            {
                return m_tipTypes;
            }
            set
            {
                if (m_tipTypes != value)
                {
                    m_tipTypes = value;
                    SetPropertyChanged("VipTipLists");
                }
            }
        }
        /// <summary>
        /// The integer form of the selected tip name, as saved in the file.
        /// </summary>
        public int VipTipIndex
        {
            get
            {
                // Returns the first matching entry for the selected name; because names repeat,
                // the index read back may differ from the one set (22 or 32 for "1.25PC-M"), yet
                // both map to the same name, so saving and loading selects the same tip.
                return (int)m_tipDics.First(x => x.Value == m_tipType).Key;
            }
            set
            {
                // A value with no enum member throws KeyNotFoundException; a valid index whose
                // name is not offered for the current probe is ignored by VipTipList.
                VipTipList = m_tipDics[(eVipTipIndex)value];
            }
        }

        string m_tipType;
        public string VipTipList
        {
            get
            {
                return m_tipType;
            }
            set
            {
                // Only names in the current tip list are accepted; anything else leaves the
                // selection unchanged with no error.
                if (VipTipLists.Contains(value))
                {
                    m_tipType = value;
                    SetPropertyChanged("VipTipList");
                }
            }
        }

        /// <summary>
        /// Must run before InitProbe, because selecting a probe reads m_tipDics to build its tip
        /// list.
        /// </summary>
        private void InitTipList()
        {
            // Starts with an empty list so VipTipList's Contains check has a list to search before
            // any probe is chosen.
            VipTipLists = new List<string>();
            m_tipDics = new Dictionary<eVipTipIndex, string>();
            // Enum.GetValues includes VIP_TIP_UNKNOWN and VIP_TIP_COUNT, so both get "N/A"
            // entries.
            foreach (var tipIdx in Enum.GetValues(typeof(eVipTipIndex)))
            {
                m_tipDics.Add((eVipTipIndex)tipIdx, getTipName((eVipTipIndex)tipIdx));
            }
            updateTipTypes();
        }

        private void updateTipTypes()
        {
            // On the first Init no probe is selected yet, so nothing is rebuilt here; InitProbe
            // does it when it selects the first model.
            if (null != m_probeModel)
            {
                VipTipLists = GetSelectableVipModuleTips((eVipProbeIndex)m_probeDics[m_probeModel]);
                // Each rebuild selects the first offered tip, discarding the previous tip
                // selection.
                VipTipList = VipTipLists.First();
            }
        }
        #endregion

        #region ===== Vip Profile =====

        List<string> m_profiles;
        public List<string> VipProfiles
        {
            get
            {
                return m_profiles;
            }
        }

        /// <summary>
        /// IndexOf returns -1 if the stored profile is not in the list; the setter's list indexer
        /// throws ArgumentOutOfRangeException for values outside 0..4.
        /// </summary>
        public int VipProfileIndex
        {
            get
            {
                return m_profiles.IndexOf(m_profile);
            }
            set
            {
                VipProfile = m_profiles[value];
            }
        }
        public string VipProfile
        {
            get
            {
                return m_profile;
            }
            set
            {
                // Names that are not in the profile list are ignored and keep the current profile.
                if (m_profiles.Contains(value))
                {
                    m_profile = value;
                    SetPropertyChanged("VipProfile");
                }
            }
        }
        string m_profile;

        /// <summary>
        /// The list order defines the indexes stored in the file, from 0 for "SM UPC&gt;45" to 4
        /// for "MM PC 50.0"; reordering it changes what saved indexes mean.
        /// </summary>
        private void InitProfile()
        {
            m_profiles = new List<string>();
            m_profiles.Add("SM UPC>45");
            m_profiles.Add("SM APC");
            m_profiles.Add("SM PC>25");
            m_profiles.Add("MM PC 62.5");
            m_profiles.Add("MM PC 50.0");

            VipProfile = m_profiles.First();
        }

        #endregion

        #region ===== Vip Auto Features =====

        bool m_autoMeasurement;
        public bool VipAutoMeasurement
        {
            get
            {
                return m_autoMeasurement;
            }
            // Turning measurement on also turns capture on; turning it off leaves capture at its
            // current value. The setter does not check whether the probe supports auto features;
            // IsValidateAutoMeasurement reports that case.
            set
            {
                if (m_autoMeasurement != value)
                {
                    m_autoMeasurement = value;
                    if (m_autoMeasurement)
                    {
                        // Written to the field because the VipAutoCapture setter would still see
                        // the old measurement state if called in this order.
                        m_autoCapture = true;
                        SetPropertyChanged("VipAutoCapture");     
                    }
                    SetPropertyChanged("VipAutoMeasurementEnabled");
                    SetPropertyChanged("VipAutoCaptureEnabled");
                }
            }
        }
        /// <summary>
        /// Depends only on the selected probe: true for G0306A, G0306B, G0306C and G0382A.
        /// </summary>
        public bool VipAutoMeasurementEnabled
        {
            get
            {
                return isUsableAutoMeasurementProbe();
            }
        }
 
        bool m_autoCapture;
        public bool VipAutoCapture
        {
            get
            {
                return m_autoCapture;
            }
            set
            {
                // While measurement is on, capture cannot be turned off: setting false is coerced
                // to true and, since the value then does not change, no notification is raised.
                if (m_autoMeasurement) 
                {
                    value = true;
                }
                if (m_autoCapture != value)
                {
                    m_autoCapture = value;
                    SetPropertyChanged("VipAutoCapture");
                    SetPropertyChanged("VipAutoCaptureEnabled");
                }
            }
        }
        public bool VipAutoCaptureEnabled
        {
            get
            {
                // Capture is locked while measurement is on, so the control is disabled even on a
                // probe that supports it.
                if (m_autoMeasurement)
                {
                    return false;
                }
                return isUsableAutoMeasurementProbe();
            }
        }

        bool m_autoAnalyze;
        public bool VipAutoAnalyze
        {
            get
            {
                return m_autoAnalyze;
            }
            set
            {
                if (m_autoAnalyze != value)
                {
                    m_autoAnalyze = value;
                    SetPropertyChanged("VipAutoAnalyze");
                    SetPropertyChanged("VipAutoAnalyzeEnabled");
                }
            }
        }
        /// <summary>
        /// Always false, so listeners bound to it keep the analyze control disabled regardless of
        /// probe or flags.
        /// </summary>
        public bool VipAutoAnalyzeEnabled
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The order matters: tips before probe (selecting a probe needs the tip names), and the
        /// auto defaults last so they overwrite whatever updateProbe left in the flags.
        /// </summary>
        private void InitVipSetup()
        {
            InitTipList();
            InitProbe();
            InitProfile();

            InitAutoFuncs();
        }
        /// <summary>
        /// Defaults are measurement off, capture off and analyze on, written to the fields directly
        /// so the measurement-to-capture coupling in the setters is not triggered.
        /// </summary>
        private void InitAutoFuncs()
        {
            m_autoMeasurement = false;
            m_autoCapture = false;
            m_autoAnalyze = true;
            SetPropertyChanged("VipAutoMeasurement");
            SetPropertyChanged("VipAutoCapture");
            SetPropertyChanged("VipAutoMeasurementEnabled");
            SetPropertyChanged("VipAutoCaptureEnabled");
            SetPropertyChanged("VipAutoAnalyze");
            SetPropertyChanged("VipAutoAnalyzeEnabled");
        }
        #endregion

        /// <summary>
        /// Reads the selected probe through m_probeDics, so it needs InitProbe to have run;
        /// unregistered values fall to the default branch and return false.
        /// </summary>
        private bool isUsableAutoMeasurementProbe()
        {
            switch (m_probeDics[VipProbeList])
            {
                case (int)eVipProbeIndex.VIP_PROBE_G0306A:
                case (int)eVipProbeIndex.VIP_PROBE_G0306B:
                case (int)eVipProbeIndex.VIP_PROBE_G0306C:
                case (int)eVipProbeIndex.VIP_PROBE_G0382A:
                    return true;
                case (int)eVipProbeIndex.VIP_PROBE_UNKNOWN:
                case (int)eVipProbeIndex.VIP_PROBE_P500:
                case (int)eVipProbeIndex.VIP_PROBE_P500L:
                case (int)eVipProbeIndex.VIP_PROBE_P5000:
                default:
                    return false;
            }
        }

        #region ===== Vip Setup Validation =====

        /// <summary>
        /// True when the selected model name is one of the registered keys.
        /// </summary>
        public bool IsValidateProbeModel
        {
            get
            {
                return m_probeDics.Keys.Contains(m_probeModel);
            }
        }
        /// <summary>
        /// The message is "VipEditStr" text, " : ", then the specific error text, both taken from
        /// ResourceMngr at call time; an empty string means no error.
        /// </summary>
        public string validateProbeModel()
        {
            if (!IsValidateProbeModel)
            {
                return string.Format(ResourceMngr.GetString("VipEditStr") + " : " + ResourceMngr.GetString("VipProbeModelErr"));
            }
            return "";
        }

        public bool IsValidateTipType
        {
            get
            {
                // Checks against the list for the current probe, so a tip name valid for another
                // probe counts as invalid.
                return VipTipLists.Contains(m_tipType);
            }
        }
        public string validateTipType()
        {
            if (!IsValidateTipType)
            {
                return string.Format(ResourceMngr.GetString("VipEditStr") + " : " + ResourceMngr.GetString("VipTipTypeErr"));
            }
            return "";
        }

        public bool IsValidateProfile
        {
            get
            {
                return m_profiles.Contains(m_profile);
            }
        }
        public string validateProfile()
        {
            if (!IsValidateProfile)
            {
                return string.Format(ResourceMngr.GetString("VipEditStr") + " : " + ResourceMngr.GetString("VipProfileErr"));
            }
            return "";
        }

        /// <summary>
        /// Measurement off is always valid; measurement on is valid only for a probe that supports
        /// it. For example, 545VIP loaded from a file with AutoMeasurementOn set to 1 keeps the
        /// flag on and fails here.
        /// </summary>
        public bool IsValidateAutoMeasurement
        {
            get
            {
                if (!m_autoMeasurement)
                {
                    return true;
                }
                if (!isUsableAutoMeasurementProbe())
                {
                    return false;
                }
                return true;
            }
        }
        public string validateAutoMeasurement()
        {
            if (!IsValidateAutoMeasurement)
            {
                return string.Format(ResourceMngr.GetString("VipEditStr") + " : " + ResourceMngr.GetString("AutoMeasurementErr"));
            }
            return "";
        }

        /// <summary>
        /// The same rule for capture, which can be on without measurement through the capture
        /// setter or a loaded file.
        /// </summary>
        public bool IsValidateAutoCapture
        {
            get
            {
                if (!m_autoCapture)
                {
                    return true;
                }
                if (!isUsableAutoMeasurementProbe())
                {
                    return false;
                }
                return true;
            }
        }
        public string validateAutoCapture()
        {
            if (!IsValidateAutoCapture)
            {
                return string.Format(ResourceMngr.GetString("VipEditStr") + " : " + ResourceMngr.GetString("AutoCaptureErr"));
            }
            return "";
        }

        /// <summary>
        /// Analyze has no rule, so it never reports an error.
        /// </summary>
        public string validateAutoAnalyze()
        {
            return "";
        }

        /// <summary>
        /// IDataErrorInfo per-property lookup: the names are the bound property names, and any
        /// other name, including index and list properties, returns an empty string meaning valid.
        /// </summary>
        public string this[string property]
        {
            get
            {
                switch (property)
                {
                    case "VipProbeList":
                        return validateProbeModel();
                    case "VipTipList":
                        return validateTipType();
                    case "VipProfile":
                        return validateProfile();
                    case "VipAutoMeasurement":
                        return validateAutoMeasurement();
                    case "VipAutoCapture":
                        return validateAutoCapture();
                    case "VipAutoAnalyze":
                        return validateAutoAnalyze();
                }
                return "";
            }
        }

        /// <summary>
        /// Always empty; object-level errors are gathered by Validate instead.
        /// </summary>
        public string Error
        {
            get { return ""; }
        }

        /// <summary>
        /// Returns the first non-empty message in a fixed order (probe, tip, profile, measurement,
        /// capture, analyze), so at most one error is reported; an empty string means every check
        /// passed.
        /// </summary>
        public string Validate()
        {
            string errMsg = "";

            errMsg = validateProbeModel();
            if (errMsg != "")
            {
                return errMsg;
            }

            errMsg = validateTipType();
            if (errMsg != "")
            {
                return errMsg;
            }

            errMsg = validateProfile();
            if (errMsg != "")
            {
                return errMsg;
            }

            errMsg = validateAutoMeasurement();
            if (errMsg != "")
            {
                return errMsg;
            }

            errMsg = validateAutoCapture();
            if (errMsg != "")
            {
                return errMsg;
            }

            errMsg = validateAutoAnalyze();
            if (errMsg != "")
            {
                return errMsg;
            }
            return errMsg;
        }

        #endregion

        /// <summary>
        /// Assigned only in the constructor, with this instance passed in, and never replaced.
        /// </summary>
        private ModuleManager m_ModuleManager;
        public ModuleManager ModuleManager
        {
            get
            {
                return m_ModuleManager;
            }
        }
        #region ===== Observable Properties =====

        private bool m_UnsavedChanges;
        public bool UnsavedChanges
        {
            get
            {
                return m_UnsavedChanges;
            }
            // Raises the event directly instead of through SetPropertyChanged, because that method
            // calls Changed, which would set this property again and recurse without end.
            set
            {
                m_UnsavedChanges = value;
                if (null != PropertyChanged)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("UnsavedChanges"));
                }
            }
        }
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Does nothing without a handler attached; with one, every notification also calls Changed
        /// and sets UnsavedChanges to true.
        /// </summary>
        protected void SetPropertyChanged(string property)
        {
            if (null != PropertyChanged)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
                Changed();
            }
        }

        #region ===== Constructors =====

        /// <summary>
        /// Default Constructor
        /// </summary>
        public VIP()
        {
            // Created before Init, so it exists when the first settings and notifications are
            // produced.
            m_ModuleManager = new ModuleManager(this);
            // Attach the event handler for language update
            ResourceMngr.NotifyObservers += new NotifyHandler(updateLanguageStrings);
            Init();
        }

        /// <summary>
        /// Only refreshes notifications; no settings are changed.
        /// </summary>
        private void updateLanguageStrings()
        {
            Refresh();
        }

        /// <summary>
        /// New command should remove whole content and set as initial value
        /// </summary>
        public void New()
        {
            // Rebuilds every setting to its defaults and then re-raises all notifications so
            // listeners show the new values.
            Init();
            Refresh();
        }
        #endregion

        /// <summary>
        /// New command should remove whole content and set as initial value
        /// </summary>
        protected virtual void Init()
        {
            // The flag is cleared through the field, so no notification is raised for it; the
            // notifications sent by InitVipSetup set it to true again whenever a handler is
            // attached.
            m_UnsavedChanges = false;
            InitVipSetup();
        }

        /// <summary>
        /// Refresh is opportunity to update binding data in editor
        /// </summary>
        protected virtual void Refresh()
        {
            SetPropertyChanged("VipProbeLists");
            SetPropertyChanged("VipProbeList");
            SetPropertyChanged("VipTipLists");
            SetPropertyChanged("VipTipList");
            SetPropertyChanged("VipProfile");
            SetPropertyChanged("VipProfiles");
            SetPropertyChanged("VipAutoMeasurement");
            SetPropertyChanged("VipAutoCapture");
            SetPropertyChanged("VipAutoMeasurementEnabled");
            SetPropertyChanged("VipAutoCaptureEnabled");
            SetPropertyChanged("VipAutoAnalyze");
            SetPropertyChanged("VipAutoAnalyzeEnabled");
        }

        /// <summary>
        /// Marks the document as having unsaved changes
        /// </summary>
        public void Changed()
        {
            UnsavedChanges = true;
        }
    }
}
