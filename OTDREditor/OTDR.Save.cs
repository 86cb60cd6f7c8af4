using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;

namespace OTDREditor
{
    public partial class OTDR: INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// Builds the whole settings document in memory and writes it to the stream only at the
        /// end. If building fails, nothing reaches the stream. Returns true only after the document
        /// has been saved. Every exception is caught and reported as false, so callers never see
        /// exceptions from this method.
        /// </summary>
        public bool saveCfgFile(Stream stream)
        {
            // Only the MT1000 family accepts this layout. Any other instrument gets false, and the
            // stream is left untouched.
            if (!IsInstrumentMT1000)
            {
                return false;
            }

            try
            {
                // Each map entry becomes one element in the order its loop enumerates it. No
                // element is written to the stream until the tree is complete, so an exception at
                // any point before the save leaves the stream as it was.
                XmlDocument doc = new XmlDocument();

                // The document is declared UTF-8, which matches the writer's default encoding.
                XmlDeclaration xmldecl = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
                // The declaration has to be the first child of the document. XmlDocument rejects a
                // declaration added after any other node, so it must stay ahead of the DOCTYPE.
                doc.AppendChild(xmldecl);

                // The DOCTYPE must be appended before the root element, because XmlDocument
                // rejects a document type placed after the document element.
                XmlDocumentType type = doc.CreateDocumentType("NMX", null, null, null);
                // The DOCTYPE carries only the name, with no public identifier, no system
                // identifier and no internal subset.
                doc.AppendChild(type);

                XmlNode xmlDocumentElement = doc.CreateElement(XmlTag_Document);
                // The attribute name comes from a constant, but its value is always the literal
                // "N/A".
                XmlAttribute attribute = doc.CreateAttribute(XmlTag_DocumentAttributeName);
                // This value is fixed and does not depend on the object's state.
                attribute.Value = "N/A";
                xmlDocumentElement.Attributes.Append(attribute);

                // The server id, application type and technology below are fixed literals,
                // whatever instrument or settings the object holds. Only the timestamp and the
                // module type vary between saves.
                XmlNode documentServerID = doc.CreateElement(XmlTag_DocumentServerId);
                documentServerID.InnerText = "OTDR-OTDR";
                xmlDocumentElement.AppendChild(documentServerID);

                XmlNode documentAppType = doc.CreateElement(XmlTag_DocumentAppType);
                documentAppType.InnerText = "OTDR";
                xmlDocumentElement.AppendChild(documentAppType);

                XmlNode documentAppTech = doc.CreateElement(XmlTag_DocumentAppTech);
                documentAppTech.InnerText = "OTDR";
                xmlDocumentElement.AppendChild(documentAppTech);

                XmlNode documentFileType = doc.CreateElement(XmlTag_DocumentFileType);
                // The file-type text reuses the XmlTag_Settings constant, so it always equals the
                // name of the settings element built further down.
                documentFileType.InnerText = XmlTag_Settings;
                xmlDocumentElement.AppendChild(documentFileType);

                XmlNode documentTimestamp = doc.CreateElement(XmlTag_DocumentTimestamp);
                // Local time with no offset or fractional seconds, in the shape
                // yyyy-MM-ddTHH:mm:ss.
                documentTimestamp.InnerText = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
                xmlDocumentElement.AppendChild(documentTimestamp);

                XmlNode documentModuleInfo = doc.CreateElement(XmlTag_DocumentModuleInfo);
                XmlNode documentModuleInfoModule = doc.CreateElement(XmlTag_DocumentModuleInfoModule);
                // This attribute name is the literal "type", while the id attribute takes its name
                // from a constant.
                XmlAttribute documentModuleInfoModuleAttributeType = doc.CreateAttribute("type");
                // The module type is the numeric value of the Instrument enum, not its name.
                documentModuleInfoModuleAttributeType.Value = ((int)Instrument).ToString();
                documentModuleInfoModule.Attributes.Append(documentModuleInfoModuleAttributeType);
                XmlAttribute documentModuleInfoModuleAttributeId = doc.CreateAttribute(XmlTag_DocumentModuleInfoModuleAttrId);
                // The id is always "0", so the file always describes exactly one module.
                documentModuleInfoModuleAttributeId.Value = "0";
                documentModuleInfoModule.Attributes.Append(documentModuleInfoModuleAttributeId);

                documentModuleInfo.AppendChild(documentModuleInfoModule);
                xmlDocumentElement.AppendChild(documentModuleInfo);

                // The settings element is typed with the instrument tag. All header, setup, judge
                // and analysis entries become its direct children.
                XmlNode rootNode = doc.CreateElement(XmlTag_Settings);
                XmlAttribute rootAttribute = doc.CreateAttribute("type");
                rootAttribute.Value = XmlTag_Instrument;
                rootNode.Attributes.Append(rootAttribute);

                // Elements appear in the order the map enumerates its keys. Every key gets an
                // element, and a key with no matching case is written with empty text.
                foreach (var kv in headerMap)
                {
                    // Only the key is used to build the element. The map's value is never written
                    // and appears only in the log lines below. CreateElement throws XmlException
                    // when a key is not a valid XML name. The outer catch then makes the whole
                    // save return false.
                    XmlElement child = doc.CreateElement(kv.Key);
                    string _text = "";

                    // An enum value not covered in the nested switches below leaves _text empty,
                    // so an empty element is still written.
                    switch(kv.Key)
                    {
                        case ID_OWNER:
                            // The free-text header fields are written as they are. The writer
                            // escapes markup characters, so an owner of "A&B" is saved as
                            // "A&amp;B".
                            _text = OtdrHeaderOwner;
                            break;

                        case ID_CUSTOMER:
                            _text = OtdrHeaderCustomer;
                            break;

                        case ID_CABLEID:
                            _text = OtdrHeaderCableId;
                            break;

                        case ID_FIBERID:
                            _text = OtdrHeaderFiberId;
                            break;

                        case ID_CABLECODE:
                            _text = OtdrHeaderCableCode;
                            break;

                        case ID_LOCATIONA:
                            _text = OtdrHeaderLocationA;
                            break;

                        case ID_LOCATIONB:
                            _text = OtdrHeaderLocationB;
                            break;

                        case ID_OPERATOR:
                            _text = OtdrHeaderOperator;
                            break;

                        case ID_COMMENT:
                            _text = OtdrHeaderComment;
                            break;

                        case ID_DATAFLAG:
                            // The flag is mapped to a file token instead of being written with the
                            // enum name.
                            switch (OtdrHeaderFlag)
                            {
                                case DataFlag.BC:
                                    _text = ID_DATAFLAG_BC;
                                    break;

                                case DataFlag.RC:
                                    _text = ID_DATAFLAG_RC;
                                    break;

                                case DataFlag.OT:
                                    _text = ID_DATAFLAG_OT;
                                    break;
                            }
                            break;

                        case ID_DIRECTION:
                            // The direction is likewise written as a file token, never as the
                            // enum's own name.
                            switch (OtdrHeaderDirection)
                            {
                                case Direction.AB:
                                    _text = ID_DIRECTION_AB;
                                    break;

                                case Direction.BA:
                                    _text = ID_DIRECTION_BA;
                                    break;
                            }
                            break;

                        case ID_SEQUENCE_NUMBER:
                            try { _text = OtdrHeaderSequence.ToString(); }
                            catch (FormatException e)
                            {
                                Console.WriteLine("Read Header: Key = {0}, Value = {1}, FormatException = {2}", kv.Key, kv.Value, e.ToString());
                            }
                            break;

                        case ID_AUTOSAVESTARTNUMBER:
                            try { _text = OtdrHeaderSequence.ToString(); }
                            catch (FormatException e)
                            {
                                Console.WriteLine("Read Header: Key = {0}, Value = {1}, FormatException = {2}", kv.Key, kv.Value, e.ToString());
                            }
                            break;
                    }
                    
                    // The element always gets a text child, even an empty one. It is therefore
                    // saved with a full end tag and never self-closes.
                    XmlText xmlText = doc.CreateTextNode(_text);
                    child.AppendChild(xmlText);
                    rootNode.AppendChild(child);
                }

                // Setup keys are matched by prefix, suffix or exact name. A key that matches no
                // block is written empty, and one that a filter skips is left out.
                foreach (var kv in setupMap)
                {
                    // As in the header loop, the map's value plays no part in the output. The
                    // element name is the key, and the text comes from the object's current
                    // properties.
                    XmlElement child = doc.CreateElement(kv.Key);
                    string _text = "";

                    // The blocks below are separate ifs and not an else chain. A key that matched
                    // more than one block would keep the text of the last block that matched. A
                    // continue in any block drops the element before it is appended.
                    if (kv.Key.StartsWith(ID_IOR))
                    {
                        // IOR values are written with six decimals, so 1.4682 becomes "1.468200".
                        // Each key matches at most one suffix, and a key with none of these
                        // suffixes stays empty.
                        if (kv.Key.EndsWith("W850")) { _text = GetIOR(850).ToString("F6", CultureInfo.InvariantCulture); }
                        if (kv.Key.EndsWith("W1300")) { _text = GetIOR(1300).ToString("F6", CultureInfo.InvariantCulture); }
                        if (kv.Key.EndsWith("W1310")) { _text = GetIOR(1310).ToString("F6", CultureInfo.InvariantCulture); }
                        if (kv.Key.EndsWith("W1550")) { _text = GetIOR(1550).ToString("F6", CultureInfo.InvariantCulture); }
                        if (kv.Key.EndsWith("W1625")) { _text = GetIOR(1625).ToString("F6", CultureInfo.InvariantCulture); }
                        if (kv.Key.EndsWith("W1650")) { _text = GetIOR(1650).ToString("F6", CultureInfo.InvariantCulture); }
                    }

                    if (kv.Key.StartsWith(ID_BSC))
                    {
                        // Backscatter values are written with two decimals, so -79.5 becomes
                        // "-79.50".
                        if (kv.Key.EndsWith("W850")) { _text = GetBSC(850).ToString("F2", CultureInfo.InvariantCulture); }
						if (kv.Key.EndsWith("W1300")) { _text = GetBSC(1300).ToString("F2", CultureInfo.InvariantCulture); }
						if (kv.Key.EndsWith("W1310")) { _text = GetBSC(1310).ToString("F2", CultureInfo.InvariantCulture); }
						if (kv.Key.EndsWith("W1550")) { _text = GetBSC(1550).ToString("F2", CultureInfo.InvariantCulture); }
						if (kv.Key.EndsWith("W1625")) { _text = GetBSC(1625).ToString("F2", CultureInfo.InvariantCulture); }
						if (kv.Key.EndsWith("W1650")) { _text = GetBSC(1650).ToString("F2", CultureInfo.InvariantCulture); }
					}

					if (kv.Key.StartsWith(ID_FIBERTYPE))
					{
						// Fiber type is looked up per wavelength suffix. The check below must run
						// after this lookup, because it rewrites the looked-up value.
						if (kv.Key.EndsWith("W850")) { _text = GetFiberType(850); }
						if (kv.Key.EndsWith("W1300")) { _text = GetFiberType(1300); }
						if (kv.Key.EndsWith("W1310")) { _text = GetFiberType(1310); }
						if (kv.Key.EndsWith("W1550")) { _text = GetFiberType(1550); }
						if (kv.Key.EndsWith("W1625")) { _text = GetFiberType(1625); }
						if (kv.Key.EndsWith("W1650")) { _text = GetFiberType(1650); }

						// GetFiberType's generic "other" value is swapped for the file's own token
						// for that case. Any other fiber type string is written as returned.
						if(_text == OTDR.FIBERTYPE_OTHER)
						{
							_text = ID_FIBERTYPE_OTHER;
						}
					}

					// An unhandled FiberMode leaves the output port element empty.
					if (kv.Key == ID_OUTPUTPORT)
                    {
                        // An MM key gets the MM token whatever the wavelength. Only SM goes on to
                        // branch by instrument model below.
                        switch (FiberMode)
                        {
                            case FiberMode.MM:
                                _text = ID_OUTPUTPORT_MM;
                                break;

                            case FiberMode.SM:
                                // On MT1000_023, single-mode output depends on wavelength. 1650
                                // goes to port 2 and every other wavelength to port 1. Other
                                // models use a single SM port value.
                                if(Instrument == OTDREditor.Instrument.MT1000_023)
                                {
                                    if (Wavelength == 1650)
                                    {
                                        _text = ID_OUTPUTPORT_PORT2;
                                    }
                                    else
                                    {
                                        _text = ID_OUTPUTPORT_PORT1;
                                    }
                                }
                                else
                                {
                                    _text = ID_OUTPUTPORT_SM;
                                }
                                break;
                        }
                    }

                    if (kv.Key == ID_TESTMODE9083)
                    {
                        // An unlisted TestMode leaves the test-mode element empty. The Auto checks
                        // in the range, resolution, pulse-width and averaging blocks still compare
                        // against this same property.
                        switch (TestMode)
                        {
                            case TestMode.Auto:
                                _text = ID_TESTMODE9083_AUTO;
                                break;

                            case TestMode.Manual:
                                _text = ID_TESTMODE9083_MANUAL;
                                break;
                        }
                    }

                    // Only the six listed wavelengths map to a token. Any other Wavelength
                    // produces an empty element here.
                    if (kv.Key == ID_WAVELENGTH9083)
                    {
                        switch (Wavelength)
                        {
                            case 850:
                                _text = ID_WAVELENGTH9083_850NM;
                                break;

                            case 1300:
                                _text = ID_WAVELENGTH9083_1300NM;
                                break;
                            
                            case 1310:
                                _text = ID_WAVELENGTH9083_1310NM;
                                break;

                            case 1550:
                                _text = ID_WAVELENGTH9083_1550NM;
                                break;
                            
                            case 1625:
                                _text = ID_WAVELENGTH9083_1625NM;
                                break;
                            
                            case 1650:
                                _text = ID_WAVELENGTH9083_1650NM;
                                break;
                        }
                    }

                    if (kv.Key.StartsWith(ID_DISTANCERANGE))
                    {
                        // In Auto test mode the range element is skipped entirely with continue,
                        // so it is missing from the file rather than written empty. The
                        // resolution, pulse-width and averaging blocks below follow the same rule.
                        if (TestMode == TestMode.Auto)
                        {
                            continue;
                        }

                        // A key for the other fiber mode is dropped. Only keys that end in the
                        // current mode's suffix, or in neither suffix, get past this point.
                        if (kv.Key.EndsWith("SM") && FiberMode != FiberMode.SM) { continue; }
                        if (kv.Key.EndsWith("MM") && FiberMode != FiberMode.MM) { continue; }

                        // A key is written only if its wavelength suffix matches the current
                        // Wavelength. With Wavelength 1550, a key ending "W1310" is skipped and a
                        // key ending "W1550" is kept. A key without a wavelength suffix passes all
                        // six checks.
                        if (kv.Key.EndsWith("W850") && Wavelength != 850) { continue; }
                        if (kv.Key.EndsWith("W1300") && Wavelength != 1300) { continue; }
                        if (kv.Key.EndsWith("W1310") && Wavelength != 1310) { continue; }
                        if (kv.Key.EndsWith("W1550") && Wavelength != 1550) { continue; }
                        if (kv.Key.EndsWith("W1625") && Wavelength != 1625) { continue; }
                        if (kv.Key.EndsWith("W1650") && Wavelength != 1650) { continue; }

                        // A Range outside the listed values passes every filter but leaves _text
                        // empty, so the element is written with no text.
                        switch(Range)
                        {
                            // The cases match exact values, with no rounding to the nearest range.
                            // 1000 selects ID_DISTANCERANGE_1KM and 25000 selects
                            // ID_DISTANCERANGE_25KM, while 20000 matches nothing and leaves the
                            // element empty.
                            case 500:
                                _text = ID_DISTANCERANGE_500M;
                                break;

                            case 1000:
                                _text = ID_DISTANCERANGE_1KM;
                                break;

                            case 2500:
                                _text = ID_DISTANCERANGE_2500M;
                                break;

                            case 5000:
                                _text = ID_DISTANCERANGE_5KM;
                                break;

                            case 10000:
                                _text = ID_DISTANCERANGE_10KM;
                                break;

                            case 25000:
                                _text = ID_DISTANCERANGE_25KM;
                                break;

                            case 50000:
                                _text = ID_DISTANCERANGE_50KM;
                                break;

                            case 100000:
                                _text = ID_DISTANCERANGE_100KM;
                                break;

                            case 200000:
                                _text = ID_DISTANCERANGE_200KM;
                                break;

                            case 300000:
                                _text = ID_DISTANCERANGE_300KM;
                                break;
                        }
                    }

                    if (kv.Key.StartsWith(ID_RESOLUTION))
                    {
                        // The filters here are the same ones the distance-range block applies.
                        // With TestMode Manual, FiberMode SM and Wavelength 1310, only keys ending
                        // in "SM", "W1310" or neither suffix are written.
                        if (TestMode == TestMode.Auto)
                        {
                            continue;
                        }

                        if (kv.Key.EndsWith("SM") && FiberMode != FiberMode.SM) { continue; }
                        if (kv.Key.EndsWith("MM") && FiberMode != FiberMode.MM) { continue; }

                        if (kv.Key.EndsWith("W850") && Wavelength != 850) { continue; }
                        if (kv.Key.EndsWith("W1300") && Wavelength != 1300) { continue; }
                        if (kv.Key.EndsWith("W1310") && Wavelength != 1310) { continue; }
                        if (kv.Key.EndsWith("W1550") && Wavelength != 1550) { continue; }
                        if (kv.Key.EndsWith("W1625") && Wavelength != 1625) { continue; }
                        if (kv.Key.EndsWith("W1650") && Wavelength != 1650) { continue; }

                        // Low, Medium and High map to the coarse, medium and dense tokens in that
                        // order.
                        switch (Reso)
                        {
                            // An unlisted Reso leaves the resolution element empty.
                            case Reso.Low:
                                _text = ID_RESOLUTION_CORSE;
                                break;

                            case Reso.Medium:
                                _text = ID_RESOLUTION_MEDIUM;
                                break;

                            case Reso.High:
                                _text = ID_RESOLUTION_DENSE;
                                break;
                        }
                    }

                    if (kv.Key.StartsWith(ID_PULSEWIDTH))
                    {
                        if(TestMode == TestMode.Auto)
                        {
                            continue;
                        }

                        if (kv.Key.EndsWith("SM") && FiberMode != FiberMode.SM) { continue; }
                        if (kv.Key.EndsWith("MM") && FiberMode != FiberMode.MM) { continue; }

                        if (kv.Key.EndsWith("W850") && Wavelength != 850) { continue; }
                        if (kv.Key.EndsWith("W1300") && Wavelength != 1300) { continue; }
						if (kv.Key.EndsWith("W1310") && Wavelength != 1310) { continue; }
						if (kv.Key.EndsWith("W1550") && Wavelength != 1550) { continue; }
						if (kv.Key.EndsWith("W1625") && Wavelength != 1625) { continue; }
						if (kv.Key.EndsWith("W1650") && Wavelength != 1650) { continue; }

						// PulseWidth is in nanoseconds, so 1000 maps to the 1 µs token and 20000
						// to the 20 µs token. Any unlisted width writes an empty element.
						switch (PulseWidth)
                        {
                            // As with the range, there is no rounding. A PulseWidth of 30 matches
                            // no case, so the element is written with no text.
                            case 3:
                                _text = ID_PULSEWIDTH_3NS;
                                break;

                            case 10:
                                _text = ID_PULSEWIDTH_10NS;
                                break;

                            case 20:
                                _text = ID_PULSEWIDTH_20NS;
                                break;

                            case 50:
                                _text = ID_PULSEWIDTH_50NS;
                                break;

                            case 100:
                                _text = ID_PULSEWIDTH_100NS;
                                break;

                            case 200:
                                _text = ID_PULSEWIDTH_200NS;
                                break;

                            case 500:
                                _text = ID_PULSEWIDTH_500NS;
                                break;

                            case 1000:
                                _text = ID_PULSEWIDTH_1US;
                                break;

                            case 2000:
                                _text = ID_PULSEWIDTH_2US;
                                break;

                            case 4000:
                                _text = ID_PULSEWIDTH_4US;
                                break;

                            case 10000:
                                _text = ID_PULSEWIDTH_10US;
                                break;

                            case 20000:
                                _text = ID_PULSEWIDTH_20US;
                                break;
                        }
                    }

                    if (kv.Key.StartsWith(ID_AVERAGE))
                    {
                        if (TestMode == TestMode.Auto)
                        {
                            continue;
                        }

                        if (kv.Key.EndsWith("SM") && FiberMode != FiberMode.SM) { continue; }
                        if (kv.Key.EndsWith("MM") && FiberMode != FiberMode.MM) { continue; }

                        if (kv.Key.EndsWith("W850") && Wavelength != 850) { continue; }
                        if (kv.Key.EndsWith("W1300") && Wavelength != 1300) { continue; }
                        if (kv.Key.EndsWith("W1310") && Wavelength != 1310) { continue; }
                        if (kv.Key.EndsWith("W1550") && Wavelength != 1550) { continue; }
                        if (kv.Key.EndsWith("W1625") && Wavelength != 1625) { continue; }
                        if (kv.Key.EndsWith("W1650") && Wavelength != 1650) { continue; }

                        // AvgTime is in seconds. A value not in the list falls through the default
                        // and writes an empty element.
                        switch (AvgTime)
                        {
                            // With a manual test at the current wavelength and AvgTime 45, the
                            // averaging element is written but stays empty.
                            case 5:
                                _text = ID_AVERAGE_5S;
                                break;

                            case 10:
                                _text = ID_AVERAGE_10S;
                                break;

                            case 15:
                                _text = ID_AVERAGE_15S;
                                break;

                            case 30:
                                _text = ID_AVERAGE_30S;
                                break;

                            case 60:
                                _text = ID_AVERAGE_60S;
                                break;

                            case 120:
                                _text = ID_AVERAGE_120S;
                                break;

                            case 180:
                                _text = ID_AVERAGE_180S;
                                break;

                            case 300:
                                _text = ID_AVERAGE_300S;
                                break;

                            case 600:
                                _text = ID_AVERAGE_600S;
                                break;

                            default:
                                break;
                        }
                    }

                    // The launch and receive cord selections share the same token set. The Dist
                    // choice uses the VALUE token, and the length itself goes into the separate
                    // value keys below.
                    if (kv.Key == ID_AUTOPATCHCORDREMOVAL_LAUNCH)
                    {
                        // An unlisted LaunchFiberType leaves this element empty. The receive cord
                        // below follows the same rule.
                        switch(LaunchFiberType)
                        {
                            case PatchCordType.None:
                                _text = ID_AUTOPATCHCORDREMOVAL_NONE;
                                break;

                            case PatchCordType.Evnt1:
                                _text = ID_AUTOPATCHCORDREMOVAL_1;
                                break;

                            case PatchCordType.Evnt2:
                                _text = ID_AUTOPATCHCORDREMOVAL_2;
                                break;

                            case PatchCordType.Evnt3:
                                _text = ID_AUTOPATCHCORDREMOVAL_3;
                                break;

                            case PatchCordType.Dist:
                                _text = ID_AUTOPATCHCORDREMOVAL_VALUE;
                                break;
                        }
                    }

                    if (kv.Key == ID_AUTOPATCHCORDREMOVAL_LAUNCH_VALUE)
                    {
                        // The length is written whatever the launch cord type, so a None or
                        // event-based selection still carries the stored length value.
                        try { _text = m_LaunchFiberLength.ToString(); }
                        catch(FormatException e)
                        {
                            Console.WriteLine("Read Setup: Key = {0}, Value = {1}, FormatException = {2}", kv.Key, kv.Value, e.ToString());
                        }
                    }

                    if (kv.Key == ID_AUTOPATCHCORDREMOVAL_LAUNCH_VALUE_CORRELATION)
                    {
                        // The correlation value is written without any check on the cord type,
                        // just like the length above.
                        try { _text = m_LaunchFiberLengthCorrelation.ToString(); }
                        catch (FormatException e)
                        {
                            Console.WriteLine("Read Setup: Key = {0}, Value = {1}, FormatException = {2}", kv.Key, kv.Value, e.ToString());
                        }
                    }

                    if (kv.Key == ID_AUTOPATCHCORDREMOVAL_RECEIVE)
                    {
                        switch (RecieveFiberType)
                        {
                            case PatchCordType.None:
                                _text = ID_AUTOPATCHCORDREMOVAL_NONE;
                                break;

                            case PatchCordType.Evnt1:
                                _text = ID_AUTOPATCHCORDREMOVAL_1;
                                break;

                            case PatchCordType.Evnt2:
                                _text = ID_AUTOPATCHCORDREMOVAL_2;
                                break;

                            case PatchCordType.Evnt3:
                                _text = ID_AUTOPATCHCORDREMOVAL_3;
                                break;

                            case PatchCordType.Dist:
                                _text = ID_AUTOPATCHCORDREMOVAL_VALUE;
                                break;
                        }
                    }

                    if (kv.Key == ID_AUTOPATCHCORDREMOVAL_RECEIVE_VALUE)
                    {
                        // The receive length and its correlation below are written whatever the
                        // receive cord type, just like the launch values.
                        try { _text = m_RecieveFiberLength.ToString(); }
                        catch (FormatException e)
                        {
                            Console.WriteLine("Read Setup: Key = {0}, Value = {1}, FormatException = {2}", kv.Key, kv.Value, e.ToString());
                        }
                    }

                    if (kv.Key == ID_AUTOPATCHCORDREMOVAL_RECEIVE_VALUE_CORRELATION)
                    {
                        try { _text = m_RecieveFiberLengthCorrelation.ToString(); }
                        catch (FormatException e)
                        {
                            Console.WriteLine("Read Setup: Key = {0}, Value = {1}, FormatException = {2}", kv.Key, kv.Value, e.ToString());
                        }
                    }

                    // These four options are always written as off, whatever the object's state.
                    if (kv.Key == ID_APPLYTOALLWAVELENGTHS)
                    {
                        _text = ID_OFF;
                    }

                    if (kv.Key == ID_CONNECTIONCHECK)
                    {
                        _text = ID_OFF;
                    }

                    if (kv.Key == ID_ACTIVEFIBERCHECK)
                    {
                        _text = ID_OFF;
                    }

                    if (kv.Key == ID_AUTOFILENAMEENABLED)
                    {
                        _text = ID_OFF;
                    }

                    if (kv.Key == ID_AUTOMODETEST)
                    {
                        // An AutoTestMode other than STANDARD or ADVANCED leaves this element
                        // empty.
                        switch (AutoTestMode)
                        {
                            case OTDREditor.AutoTestMode.STANDARD:
                                _text = ID_AUTOMODETEST_STANDARD;
                                break;

                            case OTDREditor.AutoTestMode.ADVANCED:
                                _text = ID_AUTOMODETEST_ADVANCED;
                                break;
                        }
                    }

                    if (kv.Key == ID_REFLECTANCECALCULATION)
                    {
                        // Each calculation-mode switch below writes a file token for every listed
                        // value and leaves the element empty for any other value.
                        switch (ReflectanceCalcMode)
                        {
                            case OTDREditor.ReflectanceCalcMode.OFF:
                                _text = ID_REFLECTANCECALCULATION_OFF;
                                break;

                            case OTDREditor.ReflectanceCalcMode.AUTO:
                                _text = ID_REFLECTANCECALCULATION_AUTO;
                                break;

                            case OTDREditor.ReflectanceCalcMode.MANUAL:
                                _text = ID_REFLECTANCECALCULATION_MANUAL;
                                break;
                        }
                    }

                    if (kv.Key == ID_ORLCALCULATION)
                    {
                        switch (OrlCalcMode)
                        {
                            case OTDREditor.OrlCalcMode.ACURSOR:
                                _text = ID_ORLCALCULATION_ACURSOR;
                                break;

                            case OTDREditor.OrlCalcMode.ORIGIN:
                                _text = ID_ORLCALCULATION_ORIGIN;
                                break;

                            case OTDREditor.OrlCalcMode.FULLTRACE:
                                _text = ID_ORLCALCULATION_FULLTRACE;
                                break;
                        }
                    }

                    if (kv.Key == ID_EVENTTABLESPANCALCULATION)
                    {
                        switch (SpanCalcMode)
                        {
                            case OTDREditor.SpanCalcMode.DBKM:
                                _text = ID_EVENTTABLESPANCALCULATION_DBKM;
                                break;

                            case OTDREditor.SpanCalcMode.SPAN:
                                _text = ID_EVENTTABLESPANCALCULATION_SPAN;
                                break;
                        }
                    }

                    if (kv.Key == ID_ENDEVENTFORORLCALCULATION)
                    {
                        switch (EndOrlCalcMode)
                        {
                            case OTDREditor.EndOrlCalcMode.INCLUDE:
                                _text = ID_ENDEVENTFORORLCALCULATION_INCLUDE;
                                break;

                            case OTDREditor.EndOrlCalcMode.OMIT:
                                _text = ID_ENDEVENTFORORLCALCULATION_OMIT;
                                break;
                        }
                    }

                    if(kv.Key == ID_SPLITTERSETUP)
                    {
                        // SPx1 writes ID_SPLITTERSETUP_1, the same constant that serves as the
                        // element name of the first splitter's type entry below. Renaming that
                        // constant changes both the mode value and that element name.
                        switch(SplitterMode)
                        {
                            case OTDREditor.SplitterMode.NONE:
                                _text = ID_SPLITTERSETUP_NONE;
                                break;

                            case OTDREditor.SplitterMode.SPx1:
                                _text = ID_SPLITTERSETUP_1;
                                break;

                            case OTDREditor.SplitterMode.SPx2:
                                _text = ID_SPLITTERSETUP_2;
                                break;

                            case OTDREditor.SplitterMode.SPx3:
                                _text = ID_SPLITTERSETUP_3;
                                break;

                            case OTDREditor.SplitterMode.DETECT:
                                _text = ID_SPLITTERSETUP_DETECT;
                                break;
                        }
                    }

                    if (kv.Key == ID_SPLITTERSETUP_1)
                    {
                        // Each splitter slot is written from its own property, whether or not
                        // SplitterMode selects that many splitters. A NONE mode still writes all
                        // three type entries whenever their keys are in the map.
                        switch (Splitter1Type)
                        {
                            case SplitterType.SP1x2:
                                _text = ID_SPLITTERSETUP_1x2;
                                break;

                            case SplitterType.SP1x4:
                                _text = ID_SPLITTERSETUP_1x4;
                                break;

                            case SplitterType.SP1x8:
                                _text = ID_SPLITTERSETUP_1x8;
                                break;

                            case SplitterType.SP1x16:
                                _text = ID_SPLITTERSETUP_1x16;
                                break;

                            case SplitterType.SP1x32:
                                _text = ID_SPLITTERSETUP_1x32;
                                break;

                            case SplitterType.SP1x64:
                                _text = ID_SPLITTERSETUP_1x64;
                                break;

                            case SplitterType.SP1x128:
                                _text = ID_SPLITTERSETUP_1x128;
                                break;

                            case SplitterType.UNKNOWN:
                                _text = ID_SPLITTERSETUP_UNKNOWN;
                                break;
                        }
                    }

                    if(kv.Key == ID_SPLITTERSETUP_2)
                    { 
						// The second and third slots use the same token set as the first. UNKNOWN
						// is written as its own token and never as an empty element.
						switch (Splitter2Type)
						{
							case SplitterType.SP1x2:
								_text = ID_SPLITTERSETUP_1x2;
								break;

							case SplitterType.SP1x4:
								_text = ID_SPLITTERSETUP_1x4;
								break;

							case SplitterType.SP1x8:
								_text = ID_SPLITTERSETUP_1x8;
								break;

							case SplitterType.SP1x16:
								_text = ID_SPLITTERSETUP_1x16;
								break;

							case SplitterType.SP1x32:
								_text = ID_SPLITTERSETUP_1x32;
								break;

							case SplitterType.SP1x64:
								_text = ID_SPLITTERSETUP_1x64;
								break;

							case SplitterType.SP1x128:
								_text = ID_SPLITTERSETUP_1x128;
								break;

							case SplitterType.UNKNOWN:
								_text = ID_SPLITTERSETUP_UNKNOWN;
								break;
						}
					}

					if (kv.Key == ID_SPLITTERSETUP_3)
					{
						switch (Splitter3Type)
						{
							case SplitterType.SP1x2:
								_text = ID_SPLITTERSETUP_1x2;
								break;

							case SplitterType.SP1x4:
								_text = ID_SPLITTERSETUP_1x4;
								break;

							case SplitterType.SP1x8:
								_text = ID_SPLITTERSETUP_1x8;
								break;

							case SplitterType.SP1x16:
								_text = ID_SPLITTERSETUP_1x16;
								break;

							case SplitterType.SP1x32:
								_text = ID_SPLITTERSETUP_1x32;
								break;

							case SplitterType.SP1x64:
								_text = ID_SPLITTERSETUP_1x64;
								break;

							case SplitterType.SP1x128:
								_text = ID_SPLITTERSETUP_1x128;
								break;

							case SplitterType.UNKNOWN:
								_text = ID_SPLITTERSETUP_UNKNOWN;
								break;
						}
					}

					// This point is reached only for keys that no filter skipped. Keys that reach
					// it but match no block are written empty.
					XmlText xmlText = doc.CreateTextNode(_text);
                    child.AppendChild(xmlText);
                    rootNode.AppendChild(child);
                }

                // Every judge key produces an element, even when no case matches.
                foreach (var kv in judgeMap)
                {
                    // As in the other loops, the element name comes from the key and the text from
                    // the object's fields.
                    XmlElement child = doc.CreateElement(kv.Key);
                    string _text = "";

                    switch (kv.Key)
                    {
                        case ID_PASSFAIL_NONREFLECTIVE:
                            // A pass/fail criterion that is not in use is written as the none
                            // token instead of its value. The same pattern applies to the judge
                            // entries below and to macrobend detection.
                            _text = m_NonReflLoss.Used ? m_NonReflLoss.ToString() : ID_NONE;
                            break;

                        case ID_PASSFAIL_REFLECTIVE:
                            _text = m_ReflectiveLoss.Used ? m_ReflectiveLoss.ToString() : ID_NONE;
                            break;

                        case ID_PASSFAIL_REFLECTANCE:
                            _text = m_ReflectanceLoss.Used ? m_ReflectanceLoss.ToString() : ID_NONE;
                            break;

                        case ID_PASSFAIL_FIBERLOSS:
                            _text = m_FiberEventLoss.Used ? m_FiberEventLoss.ToString() : ID_NONE;
                            break;

                        case ID_PASSFAIL_TOTALLOSS:
                            _text = m_TotalLoss.Used ? m_TotalLoss.ToString() : ID_NONE;
                            break;

                        case ID_PASSFAIL_SPLITTERLOSS:
                            _text = m_SplitterLoss.Used ? m_SplitterLoss.ToString() : ID_NONE;
                            break;

                        case ID_PASSFAIL_ORL:
                            _text = m_OrlLoss.Used ? m_OrlLoss.ToString() : ID_NONE;
                            break;

                        case ID_PASSFAIL_FIBER_LENGTH_IEC:
                            _text = m_IECFiberLength.Used ? m_IECFiberLength.ToString() : ID_NONE;
                            break;

                        case ID_IEC_CONNECTOR_COUNT:
                            // The connector and splice counts follow the same rule as the loss
                            // criteria. If they are not in use they are written as the none token,
                            // not as zero.
                            _text = m_IECNumberOfConnectors.Used ? m_IECNumberOfConnectors.ToString() : ID_NONE;
                            break;

                        case ID_IEC_SPLICE_COUNT:
                            _text = m_IECNumberOfSplices.Used ? m_IECNumberOfSplices.ToString() : ID_NONE;
                            break;

                        case ID_PASSFAIL_ENABLE_DOUBTFUL_SPLITTER:
                            // The questionable-splitter switch is a plain on/off token, with no
                            // none case.
                            _text = QuestionableSplitterOn ? ID_ON : ID_OFF;
                            break;

                        case ID_PASSFAIL_MODE:
                            // A PASSFAILCriteria value not listed here leaves the mode element
                            // empty. The same holds for an unlisted test standard below.
                            switch (PASSFAILCriteria)
                            {
                                // JIS and TIA have their own tokens, while IECISO maps to the IEC
                                // token.
                                case PassFailJudgeCriteria.MANUAL:
                                    _text = ID_PASSFAIL_MODE_MANUAL;
                                    break;

                                case PassFailJudgeCriteria.IECISO:
                                    _text = ID_PASSFAIL_MODE_IEC;
                                    break;

                                case PassFailJudgeCriteria.JIS:
                                    _text = ID_PASSFAIL_MODE_JIS;
                                    break;

                                case PassFailJudgeCriteria.TIA:
                                    _text = ID_PASSFAIL_MODE_TIA;
                                    break;
                            }
                            break;

                        case ID_TESTSTANDARD:
                            switch (ApplicableTestStandard)
                            {
                                // Each TestStandardType is mapped to a token with a one-to-one
                                // case. A new enum value needs its own case here, or its element
                                // is saved empty.
                                case TestStandardType.MANUAL:
                                    _text = ID_TESTSTANDARD_MANUAL;
                                    break;

                                case TestStandardType.IEC_11801_2002:
                                    _text = ID_TESTSTANDARD_IEC_11801_2002;
                                    break;

                                case TestStandardType.IEC_11801_2002_OF300:
                                    _text = ID_TESTSTANDARD_IEC_11801_2002_OF300;
                                    break;

                                case TestStandardType.IEC_11801_2002_OF500:
                                    _text = ID_TESTSTANDARD_IEC_11801_2002_OF500;
                                    break;

                                case TestStandardType.IEC_11801_2002_OF2000:
                                    _text = ID_TESTSTANDARD_IEC_11801_2002_OF2000;
                                    break;

                                case TestStandardType.IEC_11801_2010:
                                    _text = ID_TESTSTANDARD_IEC_11801_2010;
                                    break;

                                case TestStandardType.IEC_11801_3_2017_OF300:
                                    _text = ID_TESTSTANDARD_IEC_11801_3_2017_OF300;
                                    break;

                                case TestStandardType.IEC_11801_3_2017_OF500:
                                    _text = ID_TESTSTANDARD_IEC_11801_3_2017_OF500;
                                    break;

                                case TestStandardType.IEC_11801_3_2017_OF2000:
                                    _text = ID_TESTSTANDARD_IEC_11801_3_2017_OF2000;
                                    break;

                                case TestStandardType.IEC_11801_3_2017:
                                    _text = ID_TESTSTANDARD_IEC_11801_3_2017;
                                    break;

                                case TestStandardType.IEC_14763_3:
                                    _text = ID_TESTSTANDARD_IEC_14763_3;
                                    break;

                                case TestStandardType.IEC_14763_3_2014:
                                    _text = ID_TESTSTANDARD_IEC_14763_3_2014;
                                    break;

                                case TestStandardType.IEC_14763_3_2018:
                                    _text = ID_TESTSTANDARD_IEC_14763_3_2018;
                                    break;

                                case TestStandardType.IEC_14763_3_PLINK:
                                    _text = ID_TESTSTANDARD_IEC_14763_3_PLINK;
                                    break;

                                case TestStandardType.IEC_14763_3_2014_PLINK:
                                    _text = ID_TESTSTANDARD_IEC_14763_3_2014_PLINK;
                                    break;

                                case TestStandardType.IEC_14763_3_2018_PLINK:
                                    _text = ID_TESTSTANDARD_IEC_14763_3_2018_PLINK;
                                    break;

                                case TestStandardType.JIS_X5150_2004:
                                    _text = ID_TESTSTANDARD_JIS_X5150_2004;
                                    break;

                                case TestStandardType.JIS_X5150_2016:
                                    _text = ID_TESTSTANDARD_JIS_X5150_2016;
                                    break;

                                case TestStandardType.JIS_X5150_2016_OF300:
                                    _text = ID_TESTSTANDARD_JIS_X5150_2016_OF300;
                                    break;

                                case TestStandardType.JIS_X5150_2016_OF500:
                                    _text = ID_TESTSTANDARD_JIS_X5150_2016_OF500;
                                    break;

                                case TestStandardType.JIS_X5150_2016_OF2000:
                                    _text = ID_TESTSTANDARD_JIS_X5150_2016_OF2000;
                                    break;

                                case TestStandardType.JIS_X5151_2018:
                                    _text = ID_TESTSTANDARD_JIS_X5151_2018;
                                    break;

                                case TestStandardType.JIS_X5151_2018_PLINK:
                                    _text = ID_TESTSTANDARD_JIS_X5151_2018_PLINK;
                                    break;

                                case TestStandardType.TIA_568_3_D:
                                    _text = ID_TESTSTANDARD_TIA_568_3_D;
                                    break;
                            }
                            break;
                    }

                    XmlText xmlText = doc.CreateTextNode(_text);
                    child.AppendChild(xmlText);
                    rootNode.AppendChild(child);
                }

                // Every analysis key produces an element, even when no case matches.
                foreach (var kv in analysisMap)
                {
                    // The analysis elements are appended after all judge elements, all inside the
                    // same settings element.
                    XmlElement child = doc.CreateElement(kv.Key);
                    string _text = "";

                    switch (kv.Key)
                    {
                        case ID_AUTODETECT_SPLICELOSS:
                            // Unlike macrobend, these detection thresholds have no in-use flag, so
                            // they are always written with their current value.
                            _text = m_Spliceloss.ToString();
                            break;

                        case ID_AUTODETECT_REFLECTANCE:
                            _text = m_Reflectance.ToString();
                            break;

                        case ID_AUTODETECT_FIBEREND:
                            _text = m_Fiberend.ToString();
                            break;

                        case ID_AUTODETECT_MACROBEND:
                            _text = m_Macrobend.Used ? m_Macrobend.ToString() : ID_NONE;
                            break;

                        case ID_AUTODETECT_1X2:
                            // Each splitter ratio has its own threshold field, and each is written
                            // with its current value whether or not a splitter is set up.
                            _text = m_Splitter1x2.ToString();
                            break;

                        case ID_AUTODETECT_1X4:
                            _text = m_Splitter1x4.ToString();
                            break;

                        case ID_AUTODETECT_1X8:
                            _text = m_Splitter1x8.ToString();
                            break;

						case ID_AUTODETECT_1X16:
							_text = m_Splitter1x16.ToString();
                            break;

						case ID_AUTODETECT_1X32:
							_text = m_Splitter1x32.ToString();
                            break;

						case ID_AUTODETECT_1X64:
							_text = m_Splitter1x64.ToString();
                            break;
                        
                        case ID_AUTODETECT_1X128:
							_text = m_Splitter1x128.ToString();
							break;
                    }

                    XmlText xmlText = doc.CreateTextNode(_text);
                    child.AppendChild(xmlText);
                    rootNode.AppendChild(child);
                }
                // The settings element is attached only after all four maps are processed. The
                // document element goes onto the document last, after the declaration and DOCTYPE.
                xmlDocumentElement.AppendChild(rootNode);
                doc.AppendChild(xmlDocumentElement);

                // Indentation is four spaces, and line endings follow the platform's newline.
                var settings = new XmlWriterSettings();
                // Indent is what makes the writer break lines at all. Without it, IndentChars and
                // NewLineChars have no effect and the whole document is written on a single line.
                settings.Indent = true;
                settings.IndentChars = "    ";
                // On Windows this is CR LF and elsewhere it is LF, so the same settings produce
                // different bytes on each platform.
                settings.NewLineChars = Environment.NewLine;
                // Disposing the writer flushes it. XmlWriter.Create leaves the caller's stream
                // open by default, so the caller still owns and must close it.
                using (XmlWriter writer = XmlWriter.Create(stream, settings))
                {
                    // Saving through the writer applies the indent and newline settings. Saving
                    // straight to the stream would not use them.
                    doc.Save(writer);
                }
            }
            catch (Exception e)
            {
                // Only the message is logged. The caller learns of the failure from the false
                // return.
                Console.WriteLine("saveCfgFile() Exception = {0}", e.Message);
                return false;
            }

            // This is reached only when no step above threw, so true means the writer was created,
            // saved to and disposed.
            return true;
        }
    }
}
