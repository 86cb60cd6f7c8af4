using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Xml;

namespace OTDREditor
{
    public partial class OTDR : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// Loads a saved settings file into this model and returns true on success. It returns
        /// false without reading the stream unless the instrument is an MT1000. It also returns
        /// false when the document has no settings element or when any uncaught exception occurs.
        /// The caller keeps ownership of the stream; it is neither closed nor rewound here.
        /// </summary>
        public bool openCfgFile(Stream stream)
        {
            // This check runs before the try block. For other instruments, nothing is read and no
            // property changes.
            if (false == IsInstrumentMT1000)
            {
                // The stream is left untouched, so its position is the same as on entry.
                return false;
            }

            try
            {
                XmlDocument xml = new XmlDocument();
                // With no resolver, external resources referenced by the file are not fetched
                // while it loads.
                xml.XmlResolver = null;
                // Load throws XmlException for malformed or empty input, and the outer catch
                // reports that as false. Reading starts at the stream's current position.
                xml.Load(stream);

                // $Setting
                XmlNode settingNode = xml.DocumentElement.SelectSingleNode(XmlTag_Settings) as XmlNode;

                // If the document has no settings element, SelectSingleNode returns null and
                // reading Name throws NullReferenceException. The outer catch turns that into
                // false. A missing element is therefore rejected by the exception, not by this
                // comparison.
                if (settingNode.Name != XmlTag_Settings)
                {
                    return false;
                }

                // These values are the defaults used when the file lacks the matching keys. They
                // are collected here and assigned only after the loop, so the properties receive
                // the final combination once rather than intermediate states while elements are
                // still being read.
                FiberMode temporaryFiberMode = FiberMode.SM;
                uint temporaryWavelength = 1310;
                // These defaults are the first entry of each option list below: 500 is the
                // shortest range and 3 the shortest pulse width. 1310 is one of the six listed
                // wavelengths.
                uint temporaryDistance = 500;
                Reso temporaryResolution = Reso.Low;
                uint temporaryPulseWidth = 3;

                // Every child of the settings element is cast to XmlElement. A comment or text
                // node placed there throws InvalidCastException, which the outer catch turns into
                // a false return.
                foreach (XmlElement element in settingNode.ChildNodes)
                {
                    // Name includes any namespace prefix, and the switch labels and suffix tests
                    // below compare it exactly. If the same key appears more than once, each
                    // occurrence is processed, and for directly assigned properties the last one
                    // wins.
                    string key = element.Name;
                    // InnerText joins the text of all descendant nodes and is not trimmed. The
                    // string comparisons below are exact and case-sensitive, so a token with
                    // surrounding whitespace or different letter case matches nothing and is
                    // ignored. The numeric parses use their default number styles, which accept
                    // leading and trailing whitespace.
                    string value = element.InnerText;

                    #region Header

                    // The four regions are checked independently with no else, so a key present in
                    // several maps is handled by each of them in turn.
                    if (true == headerMap.ContainsKey(key))
                    {
                        // C# switch labels must be compile-time constants, so these IDs are
                        // consts. Two IDs with the same text in one switch would not compile.
                        switch (key)
                        {
                            // The text fields are stored exactly as read. An empty element yields
                            // an empty string, which overwrites the previous text.
                            case ID_OWNER: OtdrHeaderOwner = value; break;
                            case ID_CUSTOMER: OtdrHeaderCustomer = value; break;
                            case ID_CABLEID: OtdrHeaderCableId = value; break;
                            case ID_FIBERID: OtdrHeaderFiberId = value; break;
                            case ID_CABLECODE: OtdrHeaderCableCode = value; break;
                            case ID_LOCATIONA: OtdrHeaderLocationA = value; break;
                            case ID_LOCATIONB: OtdrHeaderLocationB = value; break;
                            case ID_OPERATOR: OtdrHeaderOperator = value; break;
                            case ID_COMMENT: OtdrHeaderComment = value; break;

                            // An unknown flag or direction token is ignored, and the header keeps
                            // its previous value.
                            case ID_DATAFLAG:
                                switch (value)
                                {
                                    case ID_DATAFLAG_BC: OtdrHeaderFlag = DataFlag.BC; break;
                                    case ID_DATAFLAG_RC: OtdrHeaderFlag = DataFlag.RC; break;
                                    case ID_DATAFLAG_OT: OtdrHeaderFlag = DataFlag.OT; break;
                                }
                                break;

                            case ID_DIRECTION:
                                switch (value)
                                {
                                    case ID_DIRECTION_AB: OtdrHeaderDirection = Direction.AB; break;
                                    case ID_DIRECTION_BA: OtdrHeaderDirection = Direction.BA; break;
                                }
                                break;

                            case ID_SEQUENCE_NUMBER:
                                try
                                {
                                    // Only FormatException is caught here. A negative value or one
                                    // above uint.MaxValue throws OverflowException, which reaches
                                    // the outer catch and aborts the whole load.
                                    uint newSequence = uint.Parse(value);
                                    // The sequence is assigned only after a successful parse. A
                                    // value like "12a" is logged and the previous sequence is
                                    // kept.
                                    OtdrHeaderSequence = newSequence;
                                }
                                catch (FormatException e)
                                {
                                    Console.WriteLine("Read Header: Key = {0}, Value = {1}, FormatException = {2}", key, value, e.ToString());
                                }
                                break;

                            case ID_AUTOSAVESTARTNUMBER:
                                try
                                {
                                    uint newSequence = uint.Parse(value);
                                    OtdrHeaderSequence = newSequence;
                                }
                                catch (FormatException e)
                                {
                                    Console.WriteLine("Read Header: Key = {0}, Value = {1}, FormatException = {2}", key, value, e.ToString());
                                }
                                break;
                        }
                    }

                    #endregion

                    #region Setup

                    if (true == setupMap.ContainsKey(key))
                    {
                        // The type of the item in setupMap picks the parse path. String items are
                        // matched against tokens, and double items are parsed as numbers. An item
                        // of any other type is ignored.
                        if ((setupMap[key]) is StringItem)
                        {
                            // Unrecognised values in these enum switches are ignored, and the
                            // property keeps whatever value it held before loading.
                            if (key == ID_OUTPUTPORT)
                            {
                                switch (value)
                                {
                                    // The fibre mode is only staged here. It reaches the model
                                    // after the loop, once all elements have been read.
                                    case ID_OUTPUTPORT_SM: temporaryFiberMode = FiberMode.SM; break;
                                    case ID_OUTPUTPORT_MM: temporaryFiberMode = FiberMode.MM; break;
                                    // Both numbered ports are treated as single-mode.
                                    case ID_OUTPUTPORT_PORT1: temporaryFiberMode = FiberMode.SM; break;
                                    case ID_OUTPUTPORT_PORT2: temporaryFiberMode = FiberMode.SM; break;
                                }
                            }

                            // Test mode is assigned immediately rather than deferred, so it does
                            // not depend on the other setup keys.
                            if (key == ID_TESTMODE9083)
                            {
                                switch (value)
                                {
                                    case ID_TESTMODE9083_AUTO: TestMode = TestMode.Auto; break;
                                    case ID_TESTMODE9083_MANUAL: TestMode = TestMode.Manual; break;
                                }
                            }

                            if (key == ID_WAVELENGTH9083)
                            {
                                switch (value)
                                {
                                    // Wavelengths are in nanometres; for example, the 1550 nm
                                    // token becomes 1550. This staged value does not drive the
                                    // suffix selection below, which reads the wavelength element
                                    // from the document.
                                    case ID_WAVELENGTH9083_850NM: temporaryWavelength = 850; break;
                                    case ID_WAVELENGTH9083_1300NM: temporaryWavelength = 1300; break;
                                    case ID_WAVELENGTH9083_1310NM: temporaryWavelength = 1310; break;
                                    case ID_WAVELENGTH9083_1550NM: temporaryWavelength = 1550; break;
                                    case ID_WAVELENGTH9083_1625NM: temporaryWavelength = 1625; break;
                                    case ID_WAVELENGTH9083_1650NM: temporaryWavelength = 1650; break;
                                }
                            }

                            // Distance range keys carry a port or wavelength suffix, and only the
                            // key matching the currently selected combination is applied. The
                            // selection is read from the document rather than from loop state, so
                            // element order in the file does not matter. If the apply-all,
                            // output-port or wavelength element is missing, the lookup is null,
                            // the outer catch fires and the whole load fails. For example, with
                            // apply-all on and the port set to SM, a key ending in SM is taken and
                            // one ending in MM is skipped.
                            if (key.StartsWith(ID_DISTANCERANGE) == true)
                            {
                                // SelectSingleNode returns the first matching child. If the
                                // apply-all element appears twice, the first copy decides which
                                // keys are taken here. The raw string stored further down ends up
                                // holding the last copy, because every occurrence overwrites it.
                                // The same first-match rule applies to the port and wavelength
                                // lookups below.
                                if (settingNode.SelectSingleNode(ID_APPLYTOALLWAVELENGTHS).InnerText == ID_ON)
                                {
                                    // With apply-all on, only the SM and MM suffixes can match, so
                                    // any key ending in a wavelength suffix is skipped. If the
                                    // port text is one of the numbered port tokens, neither test
                                    // passes and every range key is skipped, so the range keeps
                                    // its default of 500.
                                    string portText = settingNode.SelectSingleNode(ID_OUTPUTPORT).InnerText;
                                    // The empty branches fall through to the value switch below.
                                    // The continue in the final else ends this whole loop pass, so
                                    // the Judge and Analysis regions are also skipped for this
                                    // element. A range key that also appeared in judgeMap or
                                    // analysisMap would never reach them.
                                    if (key.EndsWith("SM") == true && portText == ID_OUTPUTPORT_SM) { /* 続行 */ }
                                    else if (key.EndsWith("MM") == true && portText == ID_OUTPUTPORT_MM) { /* 続行 */ }
                                    else { continue; }
                                }
                                else
                                {
                                    // With apply-all off, only the wavelength suffixes can match
                                    // and keys ending in SM or MM are skipped. If the wavelength
                                    // text is none of the six tokens, no key passes, so the range
                                    // stays 500 and the wavelength stays at its default of 1310.
                                    string wlText = settingNode.SelectSingleNode(ID_WAVELENGTH9083).InnerText;
                                    if (key.EndsWith("W850") == true && wlText == ID_WAVELENGTH9083_850NM) { /* 続行 */ }
                                    else if (key.EndsWith("W1300") == true && wlText == ID_WAVELENGTH9083_1300NM) { /* 続行 */ }
                                    else if (key.EndsWith("W1310") == true && wlText == ID_WAVELENGTH9083_1310NM) { /* 続行 */ }
                                    else if (key.EndsWith("W1550") == true && wlText == ID_WAVELENGTH9083_1550NM) { /* 続行 */ }
                                    else if (key.EndsWith("W1625") == true && wlText == ID_WAVELENGTH9083_1625NM) { /* 続行 */ }
                                    else if (key.EndsWith("W1650") == true && wlText == ID_WAVELENGTH9083_1650NM) { /* 続行 */ }
                                    else { continue; }
                                }

                                // Distances are in metres. For example, the 2.5 km option becomes
                                // 2500.
                                switch (value)
                                {
                                    case ID_DISTANCERANGE_500M: temporaryDistance = 500; break;
                                    case ID_DISTANCERANGE_1KM: temporaryDistance = 1000; break;
                                    case ID_DISTANCERANGE_2500M: temporaryDistance = 2500; break;
                                    case ID_DISTANCERANGE_5KM: temporaryDistance = 5000; break;
                                    case ID_DISTANCERANGE_10KM: temporaryDistance = 10000; break;
                                    case ID_DISTANCERANGE_25KM: temporaryDistance = 25000; break;
                                    case ID_DISTANCERANGE_50KM: temporaryDistance = 50000; break;
                                    case ID_DISTANCERANGE_100KM: temporaryDistance = 100000; break;
                                    case ID_DISTANCERANGE_200KM: temporaryDistance = 200000; break;
                                    case ID_DISTANCERANGE_300KM: temporaryDistance = 300000; break;
                                }
                            }

                            if (key.StartsWith(ID_RESOLUTION) == true)
                            {
                                // This filter repeats the one used for the distance range and is
                                // repeated again for pulse width and averaging. All four copies
                                // must stay identical. Otherwise range, resolution, pulse width
                                // and averaging could be taken for different port or wavelength
                                // combinations.
                                if (settingNode.SelectSingleNode(ID_APPLYTOALLWAVELENGTHS).InnerText == ID_ON)
                                {
                                    string portText = settingNode.SelectSingleNode(ID_OUTPUTPORT).InnerText;
                                    if (key.EndsWith("SM") == true && portText == ID_OUTPUTPORT_SM) { /* 続行 */ }
                                    else if (key.EndsWith("MM") == true && portText == ID_OUTPUTPORT_MM) { /* 続行 */ }
                                    else { continue; }
                                }
                                else
                                {
                                    string wlText = settingNode.SelectSingleNode(ID_WAVELENGTH9083).InnerText;
                                    if (key.EndsWith("W850") == true && wlText == ID_WAVELENGTH9083_850NM) { /* 続行 */ }
                                    else if (key.EndsWith("W1300") == true && wlText == ID_WAVELENGTH9083_1300NM) { /* 続行 */ }
                                    else if (key.EndsWith("W1310") == true && wlText == ID_WAVELENGTH9083_1310NM) { /* 続行 */ }
                                    else if (key.EndsWith("W1550") == true && wlText == ID_WAVELENGTH9083_1550NM) { /* 続行 */ }
                                    else if (key.EndsWith("W1625") == true && wlText == ID_WAVELENGTH9083_1625NM) { /* 続行 */ }
                                    else if (key.EndsWith("W1650") == true && wlText == ID_WAVELENGTH9083_1650NM) { /* 続行 */ }
                                    else { continue; }
                                }

                                // The coarse token maps to Reso.Low, medium to Reso.Medium and the
                                // dense token to Reso.High.
                                switch (value)
                                {
                                    case ID_RESOLUTION_CORSE: temporaryResolution = Reso.Low; break;
                                    case ID_RESOLUTION_MEDIUM: temporaryResolution = Reso.Medium; break;
                                    case ID_RESOLUTION_DENSE: temporaryResolution = Reso.High; break;
                                }
                            }

                            if (key.StartsWith(ID_PULSEWIDTH) == true)
                            {
                                if (settingNode.SelectSingleNode(ID_APPLYTOALLWAVELENGTHS).InnerText == ID_ON)
                                {
                                    string portText = settingNode.SelectSingleNode(ID_OUTPUTPORT).InnerText;
                                    if (key.EndsWith("SM") == true && portText == ID_OUTPUTPORT_SM) { /* 続行 */ }
                                    else if (key.EndsWith("MM") == true && portText == ID_OUTPUTPORT_MM) { /* 続行 */ }
                                    else { continue; }
                                }
                                else
                                {
                                    string wlText = settingNode.SelectSingleNode(ID_WAVELENGTH9083).InnerText;
                                    if (key.EndsWith("W850") == true && wlText == ID_WAVELENGTH9083_850NM) { /* 続行 */ }
                                    else if (key.EndsWith("W1300") == true && wlText == ID_WAVELENGTH9083_1300NM) { /* 続行 */ }
                                    else if (key.EndsWith("W1310") == true && wlText == ID_WAVELENGTH9083_1310NM) { /* 続行 */ }
                                    else if (key.EndsWith("W1550") == true && wlText == ID_WAVELENGTH9083_1550NM) { /* 続行 */ }
                                    else if (key.EndsWith("W1625") == true && wlText == ID_WAVELENGTH9083_1625NM) { /* 続行 */ }
                                    else if (key.EndsWith("W1650") == true && wlText == ID_WAVELENGTH9083_1650NM) { /* 続行 */ }
                                    else { continue; }
                                }

                                // Pulse widths are in nanoseconds. For example, the 1 µs option
                                // becomes 1000 and 20 µs becomes 20000.
                                switch (value)
                                {
                                    case ID_PULSEWIDTH_3NS: temporaryPulseWidth = 3; break;
                                    case ID_PULSEWIDTH_10NS: temporaryPulseWidth = 10; break;
                                    case ID_PULSEWIDTH_20NS: temporaryPulseWidth = 20; break;
                                    case ID_PULSEWIDTH_50NS: temporaryPulseWidth = 50; break;
                                    case ID_PULSEWIDTH_100NS: temporaryPulseWidth = 100; break;
                                    case ID_PULSEWIDTH_200NS: temporaryPulseWidth = 200; break;
                                    case ID_PULSEWIDTH_500NS: temporaryPulseWidth = 500; break;
                                    case ID_PULSEWIDTH_1US: temporaryPulseWidth = 1000; break;
                                    case ID_PULSEWIDTH_2US: temporaryPulseWidth = 2000; break;
                                    case ID_PULSEWIDTH_4US: temporaryPulseWidth = 4000; break;
                                    case ID_PULSEWIDTH_10US: temporaryPulseWidth = 10000; break;
                                    case ID_PULSEWIDTH_20US: temporaryPulseWidth = 20000; break;
                                }
                            }

                            // The averaging time is assigned to the property immediately, in
                            // seconds, once the suffix matches the current selection.
                            if (key.StartsWith(ID_AVERAGE) == true)
                            {
                                if (settingNode.SelectSingleNode(ID_APPLYTOALLWAVELENGTHS).InnerText == ID_ON)
                                {
                                    string portText = settingNode.SelectSingleNode(ID_OUTPUTPORT).InnerText;
                                    if (key.EndsWith("SM") == true && portText == ID_OUTPUTPORT_SM) { /* 続行 */ }
                                    else if (key.EndsWith("MM") == true && portText == ID_OUTPUTPORT_MM) { /* 続行 */ }
                                    else { continue; }
                                }
                                else
                                {
                                    string wlText = settingNode.SelectSingleNode(ID_WAVELENGTH9083).InnerText;
                                    if (key.EndsWith("W850") == true && wlText == ID_WAVELENGTH9083_850NM) { /* 続行 */ }
                                    else if (key.EndsWith("W1300") == true && wlText == ID_WAVELENGTH9083_1300NM) { /* 続行 */ }
                                    else if (key.EndsWith("W1310") == true && wlText == ID_WAVELENGTH9083_1310NM) { /* 続行 */ }
                                    else if (key.EndsWith("W1550") == true && wlText == ID_WAVELENGTH9083_1550NM) { /* 続行 */ }
                                    else if (key.EndsWith("W1625") == true && wlText == ID_WAVELENGTH9083_1625NM) { /* 続行 */ }
                                    else if (key.EndsWith("W1650") == true && wlText == ID_WAVELENGTH9083_1650NM) { /* 続行 */ }
                                    else { continue; }
                                }

                                // Values are in seconds. For example, the 5-minute option becomes
                                // 300.
                                switch (value)
                                {
                                    case ID_AVERAGE_5S: AvgTime = 5; break;
                                    case ID_AVERAGE_10S: AvgTime = 10; break;
                                    case ID_AVERAGE_15S: AvgTime = 15; break;
                                    case ID_AVERAGE_30S: AvgTime = 30; break;
                                    case ID_AVERAGE_60S: AvgTime = 60; break;
                                    case ID_AVERAGE_120S: AvgTime = 120; break;
                                    case ID_AVERAGE_180S: AvgTime = 180; break;
                                    case ID_AVERAGE_300S: AvgTime = 300; break;
                                    case ID_AVERAGE_600S: AvgTime = 600; break;
                                }
                            }

                            // The value token selects PatchCordType.Dist. The distance itself is
                            // read from a separate double element further down, not from this one.
                            if (key == ID_AUTOPATCHCORDREMOVAL_LAUNCH)
                            {
                                switch (value)
                                {
                                    case ID_AUTOPATCHCORDREMOVAL_NONE: LaunchFiberType = PatchCordType.None; break;
                                    case ID_AUTOPATCHCORDREMOVAL_1: LaunchFiberType = PatchCordType.Evnt1; break;
                                    case ID_AUTOPATCHCORDREMOVAL_2: LaunchFiberType = PatchCordType.Evnt2; break;
                                    case ID_AUTOPATCHCORDREMOVAL_3: LaunchFiberType = PatchCordType.Evnt3; break;
                                    case ID_AUTOPATCHCORDREMOVAL_VALUE: LaunchFiberType = PatchCordType.Dist; break;
                                }
                            }

                            if (key == ID_AUTOPATCHCORDREMOVAL_RECEIVE)
                            {
                                switch (value)
                                {
                                    case ID_AUTOPATCHCORDREMOVAL_NONE: RecieveFiberType = PatchCordType.None; break;
                                    case ID_AUTOPATCHCORDREMOVAL_1: RecieveFiberType = PatchCordType.Evnt1; break;
                                    case ID_AUTOPATCHCORDREMOVAL_2: RecieveFiberType = PatchCordType.Evnt2; break;
                                    case ID_AUTOPATCHCORDREMOVAL_3: RecieveFiberType = PatchCordType.Evnt3; break;
                                    case ID_AUTOPATCHCORDREMOVAL_VALUE: RecieveFiberType = PatchCordType.Dist; break;
                                }
                            }

                            // Fibre type is stored per wavelength regardless of the current
                            // selection, so every wavelength present in the file is loaded.
                            if (key.StartsWith(ID_FIBERTYPE) == true)
                            {
                                // The token is translated once before the suffix tests, so
                                // whichever suffix matches receives the same translated name.
                                string fiberTypeName = value;
                                // The file's token for "other" is translated to the model's own
                                // name for it. Every other value is passed through unchanged.
                                if (value == ID_FIBERTYPE_OTHER) { fiberTypeName = FIBERTYPE_OTHER; }

                                // These checks use EndsWith, so W1300 and W1310 cannot match each
                                // other. A key without any listed suffix is ignored.
                                if (key.EndsWith("W850")) { SetFiberType(850, fiberTypeName); }
                                if (key.EndsWith("W1300")) { SetFiberType(1300, fiberTypeName); }
                                if (key.EndsWith("W1310")) { SetFiberType(1310, fiberTypeName); }
                                if (key.EndsWith("W1550")) { SetFiberType(1550, fiberTypeName); }
                                if (key.EndsWith("W1625")) { SetFiberType(1625, fiberTypeName); }
                                if (key.EndsWith("W1650")) { SetFiberType(1650, fiberTypeName); }
                            }

                            // These settings are stored as the raw string without validation.
                            if (key == ID_APPLYTOALLWAVELENGTHS) { (setupMap[key] as StringItem).Value = value; }
                            if (key == ID_CONNECTIONCHECK) { (setupMap[key] as StringItem).Value = value; }
                            if (key == ID_ACTIVEFIBERCHECK) { (setupMap[key] as StringItem).Value = value; }

                            if (key == ID_AUTOFILENAMEENABLED) { (setupMap[key] as StringItem).Value = value; }
                            if (key == ID_AUTOMODETEST)
                            {
                                switch (value)
                                {
                                    case ID_AUTOMODETEST_STANDARD: AutoTestMode = AutoTestMode.STANDARD; break;
                                    case ID_AUTOMODETEST_ADVANCED: AutoTestMode = AutoTestMode.ADVANCED; break;
                                }
                            }

                            if (key == ID_REFLECTANCECALCULATION)
                            {
                                switch (value)
                                {
                                    case ID_REFLECTANCECALCULATION_OFF: ReflectanceCalcMode = ReflectanceCalcMode.OFF; break;
                                    case ID_REFLECTANCECALCULATION_AUTO: ReflectanceCalcMode = ReflectanceCalcMode.AUTO; break;
                                    case ID_REFLECTANCECALCULATION_MANUAL: ReflectanceCalcMode = ReflectanceCalcMode.MANUAL; break;
                                }
                            }

                            if (key == ID_ORLCALCULATION)
                            {
                                switch (value)
                                {
                                    case ID_ORLCALCULATION_ACURSOR: OrlCalcMode = OrlCalcMode.ACURSOR; break;
                                    case ID_ORLCALCULATION_ORIGIN: OrlCalcMode = OrlCalcMode.ORIGIN; break;
                                    case ID_ORLCALCULATION_FULLTRACE: OrlCalcMode = OrlCalcMode.FULLTRACE; break;
                                }
                            }

                            if (key == ID_EVENTTABLESPANCALCULATION)
                            {
                                switch (value)
                                {
                                    case ID_EVENTTABLESPANCALCULATION_DBKM: SpanCalcMode = SpanCalcMode.DBKM; break;
                                    case ID_EVENTTABLESPANCALCULATION_SPAN: SpanCalcMode = SpanCalcMode.SPAN; break;
                                }
                            }

                            if (key == ID_ENDEVENTFORORLCALCULATION)
                            {
                                switch (value)
                                {
                                    case ID_ENDEVENTFORORLCALCULATION_INCLUDE: EndOrlCalcMode = EndOrlCalcMode.INCLUDE; break;
                                    case ID_ENDEVENTFORORLCALCULATION_OMIT: EndOrlCalcMode = EndOrlCalcMode.OMIT; break;
                                }
                            }

                            // The splitter mode and each splitter's type are separate elements.
                            // Setting the mode to the none token leaves the stored splitter types
                            // as they were.
                            if (key == ID_SPLITTERSETUP)
                            {
                                switch (value)
                                {
                                    case ID_SPLITTERSETUP_NONE: SplitterMode = SplitterMode.NONE; break;
                                    case ID_SPLITTERSETUP_1: SplitterMode = SplitterMode.SPx1; break;
                                    case ID_SPLITTERSETUP_2: SplitterMode = SplitterMode.SPx2; break;
                                    case ID_SPLITTERSETUP_3: SplitterMode = SplitterMode.SPx3; break;
                                    case ID_SPLITTERSETUP_DETECT: SplitterMode = SplitterMode.DETECT; break;
                                }
                            }

                            // ID_SPLITTERSETUP_1 is used twice: as a value token of the splitter
                            // setup element above and as the key of the first splitter's type
                            // element here. ID_SPLITTERSETUP_2 and ID_SPLITTERSETUP_3 are used the
                            // same way. Changing one of these constants changes both the accepted
                            // value and the element name.
                            if (key == ID_SPLITTERSETUP_1)
                            {
                                switch (value)
                                {
                                    case ID_SPLITTERSETUP_1x2: Splitter1Type = SplitterType.SP1x2; break;
                                    case ID_SPLITTERSETUP_1x4: Splitter1Type = SplitterType.SP1x4; break;
                                    case ID_SPLITTERSETUP_1x8: Splitter1Type = SplitterType.SP1x8; break;
                                    case ID_SPLITTERSETUP_1x16: Splitter1Type = SplitterType.SP1x16; break;
                                    case ID_SPLITTERSETUP_1x32: Splitter1Type = SplitterType.SP1x32; break;
                                    case ID_SPLITTERSETUP_1x64: Splitter1Type = SplitterType.SP1x64; break;
                                    case ID_SPLITTERSETUP_1x128: Splitter1Type = SplitterType.SP1x128; break;
                                    case ID_SPLITTERSETUP_UNKNOWN: Splitter1Type = SplitterType.UNKNOWN; break;
                                }
                            }

                            if (key == ID_SPLITTERSETUP_2)
                            {
                                switch (value)
                                {
                                    case ID_SPLITTERSETUP_1x2: Splitter2Type = SplitterType.SP1x2; break;
                                    case ID_SPLITTERSETUP_1x4: Splitter2Type = SplitterType.SP1x4; break;
                                    case ID_SPLITTERSETUP_1x8: Splitter2Type = SplitterType.SP1x8; break;
                                    case ID_SPLITTERSETUP_1x16: Splitter2Type = SplitterType.SP1x16; break;
                                    case ID_SPLITTERSETUP_1x32: Splitter2Type = SplitterType.SP1x32; break;
                                    case ID_SPLITTERSETUP_1x64: Splitter2Type = SplitterType.SP1x64; break;
                                    case ID_SPLITTERSETUP_1x128: Splitter2Type = SplitterType.SP1x128; break;
                                    case ID_SPLITTERSETUP_UNKNOWN: Splitter2Type = SplitterType.UNKNOWN; break;
                                }
                            }

                            if (key == ID_SPLITTERSETUP_3)
                            {
                                switch (value)
                                {
                                    case ID_SPLITTERSETUP_1x2: Splitter3Type = SplitterType.SP1x2; break;
                                    case ID_SPLITTERSETUP_1x4: Splitter3Type = SplitterType.SP1x4; break;
                                    case ID_SPLITTERSETUP_1x8: Splitter3Type = SplitterType.SP1x8; break;
                                    case ID_SPLITTERSETUP_1x16: Splitter3Type = SplitterType.SP1x16; break;
                                    case ID_SPLITTERSETUP_1x32: Splitter3Type = SplitterType.SP1x32; break;
                                    case ID_SPLITTERSETUP_1x64: Splitter3Type = SplitterType.SP1x64; break;
                                    case ID_SPLITTERSETUP_1x128: Splitter3Type = SplitterType.SP1x128; break;
                                    case ID_SPLITTERSETUP_UNKNOWN: Splitter3Type = SplitterType.UNKNOWN; break;
                                }
                            }
                        }
                        else if ((setupMap[key]) is DoubleItem)
                        {
                            // The parse runs before any key test. An unparsable value is therefore
                            // logged for every double key in setupMap, even one that matches none
                            // of the keys below.
                            try
                            {
                                // The value is parsed with the invariant culture, so '.' is the
                                // decimal separator whatever the system culture is. Only
                                // FormatException is caught, so an
                                // OverflowException aborts the whole load.
                                double value2 = double.Parse(value, CultureInfo.InvariantCulture);

                                // IOR and backscatter coefficients are stored per wavelength for
                                // every suffix present, independent of the selected wavelength.
                                if (key.StartsWith(ID_IOR) == true)
                                {
                                    if (key.EndsWith("W850")) { SetIOR(850, value2); }
                                    if (key.EndsWith("W1300")) { SetIOR(1300, value2); }
                                    if (key.EndsWith("W1310")) { SetIOR(1310, value2); }
                                    if (key.EndsWith("W1550")) { SetIOR(1550, value2); }
                                    if (key.EndsWith("W1625")) { SetIOR(1625, value2); }
                                    if (key.EndsWith("W1650")) { SetIOR(1650, value2); }
                                }

                                if (key.StartsWith(ID_BSC) == true)
                                {
                                    if (key.EndsWith("W850")) { SetBSC(850, value2); }
                                    if (key.EndsWith("W1300")) { SetBSC(1300, value2); }
                                    if (key.EndsWith("W1310")) { SetBSC(1310, value2); }
                                    if (key.EndsWith("W1550")) { SetBSC(1550, value2); }
                                    if (key.EndsWith("W1625")) { SetBSC(1625, value2); }
                                    if (key.EndsWith("W1650")) { SetBSC(1650, value2); }
                                }

                                // These four lengths are not filtered by the selected port or
                                // wavelength. Whichever element appears last sets each of them.
                                if (key == ID_AUTOPATCHCORDREMOVAL_LAUNCH_VALUE) { LaunchFiberLength = value2; }
                                if (key == ID_AUTOPATCHCORDREMOVAL_LAUNCH_VALUE_CORRELATION) { LaunchFiberLengthCorrelation = value2; }
                                if (key == ID_AUTOPATCHCORDREMOVAL_RECEIVE_VALUE) { RecieveFiberLength = value2; }
                                if (key == ID_AUTOPATCHCORDREMOVAL_RECEIVE_VALUE_CORRELATION) { RecieveFiberLengthCorrelation = value2; }
                            }
                            catch (FormatException e2)
                            {
                                Console.WriteLine("Read Judge: Key = {0}, Value = {1}, FormatException = {2}", key, value, e2.ToString());
                            }
                        }
                    }

                    #endregion

                    #region Judge

                    if (true == judgeMap.ContainsKey(key))
                    {
                        if (judgeMap[key] is StringItem)
                        {
                            // String judge keys other than these three fall through the switch and
                            // change nothing.
                            switch (key)
                            {
                                // Any value other than the off token enables this, including an
                                // empty or unknown value.
                                case ID_PASSFAIL_ENABLE_DOUBTFUL_SPLITTER: QuestionableSplitterOn = ((value == ID_OFF) ? false : true); break;
                                // Unknown criteria or standard values leave the previous setting
                                // untouched.
                                case ID_PASSFAIL_MODE:
                                    switch (value)
                                    {
                                        case ID_PASSFAIL_MODE_MANUAL: PASSFAILCriteria = PassFailJudgeCriteria.MANUAL; break;
                                        case ID_PASSFAIL_MODE_IEC: PASSFAILCriteria = PassFailJudgeCriteria.IECISO; break;
                                        case ID_PASSFAIL_MODE_JIS: PASSFAILCriteria = PassFailJudgeCriteria.JIS; break;
                                        case ID_PASSFAIL_MODE_TIA: PASSFAILCriteria = PassFailJudgeCriteria.TIA; break;
                                    }
                                    break;
                                case ID_TESTSTANDARD:
                                    switch (value)
                                    {
                                        case ID_TESTSTANDARD_MANUAL: ApplicableTestStandard = TestStandardType.MANUAL; break;
                                        case ID_TESTSTANDARD_IEC_11801_2002: ApplicableTestStandard = TestStandardType.IEC_11801_2002; break;
                                        case ID_TESTSTANDARD_IEC_11801_2002_OF300: ApplicableTestStandard = TestStandardType.IEC_11801_2002_OF300; break;
                                        case ID_TESTSTANDARD_IEC_11801_2002_OF500: ApplicableTestStandard = TestStandardType.IEC_11801_2002_OF500; break;
                                        case ID_TESTSTANDARD_IEC_11801_2002_OF2000: ApplicableTestStandard = TestStandardType.IEC_11801_2002_OF2000; break;
                                        case ID_TESTSTANDARD_IEC_11801_2010: ApplicableTestStandard = TestStandardType.IEC_11801_2010; break;
                                        case ID_TESTSTANDARD_IEC_11801_3_2017_OF300: ApplicableTestStandard = TestStandardType.IEC_11801_3_2017_OF300; break;
                                        case ID_TESTSTANDARD_IEC_11801_3_2017_OF500: ApplicableTestStandard = TestStandardType.IEC_11801_3_2017_OF500; break;
                                        case ID_TESTSTANDARD_IEC_11801_3_2017_OF2000: ApplicableTestStandard = TestStandardType.IEC_11801_3_2017_OF2000; break;
                                        case ID_TESTSTANDARD_IEC_11801_3_2017: ApplicableTestStandard = TestStandardType.IEC_11801_3_2017; break;
                                        case ID_TESTSTANDARD_IEC_14763_3: ApplicableTestStandard = TestStandardType.IEC_14763_3; break;
                                        case ID_TESTSTANDARD_IEC_14763_3_2014: ApplicableTestStandard = TestStandardType.IEC_14763_3_2014; break;
                                        case ID_TESTSTANDARD_IEC_14763_3_2018: ApplicableTestStandard = TestStandardType.IEC_14763_3_2018; break;
                                        case ID_TESTSTANDARD_IEC_14763_3_PLINK: ApplicableTestStandard = TestStandardType.IEC_14763_3_PLINK; break;
                                        case ID_TESTSTANDARD_IEC_14763_3_2014_PLINK: ApplicableTestStandard = TestStandardType.IEC_14763_3_2014_PLINK; break;
                                        case ID_TESTSTANDARD_IEC_14763_3_2018_PLINK: ApplicableTestStandard = TestStandardType.IEC_14763_3_2018_PLINK; break;
                                        case ID_TESTSTANDARD_JIS_X5150_2004: ApplicableTestStandard = TestStandardType.JIS_X5150_2004; break;
                                        case ID_TESTSTANDARD_JIS_X5150_2016: ApplicableTestStandard = TestStandardType.JIS_X5150_2016; break;
                                        case ID_TESTSTANDARD_JIS_X5150_2016_OF300: ApplicableTestStandard = TestStandardType.JIS_X5150_2016_OF300; break;
                                        case ID_TESTSTANDARD_JIS_X5150_2016_OF500: ApplicableTestStandard = TestStandardType.JIS_X5150_2016_OF500; break;
                                        case ID_TESTSTANDARD_JIS_X5150_2016_OF2000: ApplicableTestStandard = TestStandardType.JIS_X5150_2016_OF2000; break;
                                        case ID_TESTSTANDARD_JIS_X5151_2018: ApplicableTestStandard = TestStandardType.JIS_X5151_2018; break;
                                        case ID_TESTSTANDARD_JIS_X5151_2018_PLINK: ApplicableTestStandard = TestStandardType.JIS_X5151_2018_PLINK; break;
                                        case ID_TESTSTANDARD_TIA_568_3_D: ApplicableTestStandard = TestStandardType.TIA_568_3_D; break;
                                    }
                                    break;
                            }
                        }
                        else if (judgeMap[key] is DoubleItem)
                        {
                            bool used = true;
                            double val = 0;
                            // The none token marks the threshold as unused. Its stored Value is
                            // left unchanged so that it can be restored when the threshold is
                            // re-enabled.
                            if (value == ID_NONE)
                            {
                                used = false;
                            }
                            // If parsing fails, the exception is only logged, used stays true and
                            // val keeps its initial 0. The threshold below is then stored as 0 and
                            // marked used.
                            if (true == used)
                            {
                                try
                                {
                                    val = double.Parse(value, CultureInfo.InvariantCulture);
                                }
                                catch (FormatException e)
                                {
                                    Console.WriteLine("Read Judge: Key = {0}, Value = {1}, FormatException = {2}", key, value, e.ToString());
                                }
                            }
                            // Each threshold's Value is overwritten only when a number is present,
                            // but Used is always written. This keeps the on/off state in step with
                            // the file.
                            switch (key)
                            {
                                case ID_PASSFAIL_NONREFLECTIVE:
                                    if (true == used) m_NonReflLoss.Value = val;
                                    m_NonReflLoss.Used = used;
                                    break;
                                case ID_PASSFAIL_REFLECTIVE:
                                    if (true == used) m_ReflectiveLoss.Value = val;
                                    m_ReflectiveLoss.Used = used;
                                    break;
                                case ID_PASSFAIL_REFLECTANCE:
                                    if (true == used) m_ReflectanceLoss.Value = val;
                                    m_ReflectanceLoss.Used = used;
                                    break;
                                case ID_PASSFAIL_FIBERLOSS:
                                    if (true == used) m_FiberEventLoss.Value = val;
                                    m_FiberEventLoss.Used = used;
                                    break;
                                case ID_PASSFAIL_TOTALLOSS:
                                    if (true == used) m_TotalLoss.Value = val;
                                    m_TotalLoss.Used = used;
                                    break;
                                case ID_PASSFAIL_SPLITTERLOSS:
                                    if (true == used) m_SplitterLoss.Value = val;
                                    m_SplitterLoss.Used = used;
                                    break;
                                case ID_PASSFAIL_ORL:
                                    if (true == used) m_OrlLoss.Value = val;
                                    m_OrlLoss.Used = used;
                                    break;
                                case ID_PASSFAIL_FIBER_LENGTH_IEC:
                                    if (true == used) m_IECFiberLength.Value = val;
                                    m_IECFiberLength.Used = used;
                                    break;
                                case ID_IEC_SPLICE_COUNT:
                                    if (true == used) m_IECNumberOfSplices.Value = val;
                                    m_IECNumberOfSplices.Used = used;
                                    break;
                                case ID_IEC_CONNECTOR_COUNT:
                                    if (true == used) m_IECNumberOfConnectors.Value = val;
                                    m_IECNumberOfConnectors.Used = used;
                                    break;
                            }
                        }
                    }

                    #endregion

                    #region Analysis

                    // Detection thresholds follow the same rule as the pass/fail ones: the none
                    // token disables the threshold and keeps its previous value.
                    if (true == analysisMap.ContainsKey(key))
                    {
                        bool used = true;
                        double val = 0;
                        if (value == ID_NONE)
                        {
                            used = false;
                        }
                        // As with the judge thresholds, a value that fails to parse leaves val at
                        // 0 with used still true. The detection threshold is then stored as 0 and
                        // marked used.
                        if (true == used)
                        {
                            try
                            {
                                val = double.Parse(value, CultureInfo.InvariantCulture);
                            }
                            catch (FormatException e)
                            {
                                Console.WriteLine("Read Analysis: Key = {0}, Value = {1}, FormatException = {2}", key, value, e.ToString());
                            }
                        }
                        // Analysis keys not listed here are parsed and logged on failure, but they
                        // change nothing.
                        switch (key)
                        {
                            case ID_AUTODETECT_SPLICELOSS:
                                if (true == used) m_Spliceloss.Value = val;
                                m_Spliceloss.Used = used;
                                break;
                            case ID_AUTODETECT_REFLECTANCE:
                                if (true == used) m_Reflectance.Value = val;
                                m_Reflectance.Used = used;
                                break;
                            case ID_AUTODETECT_FIBEREND:
                                if (true == used) m_Fiberend.Value = val;
                                m_Fiberend.Used = used;
                                break;
                            case ID_AUTODETECT_MACROBEND:
                                if (true == used) m_Macrobend.Value = val;
                                m_Macrobend.Used = used;
                                break;
                            // Only Value is written for the splitter entries. Their Used state is
                            // never read from the file here.
                            case ID_AUTODETECT_1X2: m_Splitter1x2.Value = val; break;
                            case ID_AUTODETECT_1X4: m_Splitter1x4.Value = val; break;
                            case ID_AUTODETECT_1X8: m_Splitter1x8.Value = val; break;
                            case ID_AUTODETECT_1X16: m_Splitter1x16.Value = val; break;
                            case ID_AUTODETECT_1X32: m_Splitter1x32.Value = val; break;
                            case ID_AUTODETECT_1X64: m_Splitter1x64.Value = val; break;
                            case ID_AUTODETECT_1X128: m_Splitter1x128.Value = val; break;
                        }
                    }

                    #endregion
                }

                // The deferred setup values are applied in a fixed order: fibre mode, wavelength,
                // range, resolution, pulse width. Keep range, resolution and pulse width after
                // fibre mode and wavelength, because they were chosen for that port and
                // wavelength.
                this.FiberMode = temporaryFiberMode;
                Wavelength = temporaryWavelength;
                Range = temporaryDistance;
                Reso = temporaryResolution;
                PulseWidth = temporaryPulseWidth;

                // Refresh runs only after every property has been assigned, so dependent state is
                // rebuilt from the complete loaded configuration.
                Refresh();
                // The flag is cleared last so that the freshly loaded state counts as unmodified.
                UnsavedChanges = false;
            }
            catch (Exception e)
            {
                // Only the message is logged. Values already assigned during the loop, such as
                // header fields, thresholds and test mode, stay in the model even though false is
                // returned. Only the five deferred setup values at the end are skipped.
                Console.WriteLine("openCfgFile() Exception = {0}", e.Message);
                // On this path the deferred values, Refresh and the UnsavedChanges reset are all
                // skipped.
                return false;
            }

            // True is reached only after the deferred values, Refresh and the flag reset have all
            // completed without throwing.
            return true;
        }
    }
}
