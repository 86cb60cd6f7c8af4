/*
 * Holds the fields and constant names of the OTDR setup as one part of a partial class that
 * declares INotifyPropertyChanged and IDataErrorInfo. It has event-detection thresholds, XML
 * element and attribute names, a large set of ID_ string keys grouped by setting, four lookup
 * dictionaries, the IOR and backscatter limits, and the fields for header text, pass/fail
 * thresholds, patch cords, splitters and module parameters. Most selectable settings come as a
 * pair: a current value and a List of the values it may take. No methods are declared here, so
 * nothing in these lines assigns a value or keeps a pair consistent. Reference-type fields start
 * as null and value-type fields start at their default until something assigns them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using OBTEditor;

namespace OTDREditor{

    public partial class OTDR : INotifyPropertyChanged, IDataErrorInfo {
        // Auto detect event thresholds
        private DoubleValue m_Spliceloss;
        /// <summary>
        /// One threshold exists per auto-detect event, matching the ID_AUTODETECT_ keys. The
        /// splitter ratios double at each step, from 1x2 up to 1x128.
        /// </summary>
        private DoubleValue m_Reflectance;
        /// <summary>
        /// Like its neighbours, this threshold is a DoubleValue rather than a plain double. Its
        /// name ends in the same word that ends the keys ID_AUTODETECT_FIBEREND and
        /// ID_APPLIED_AUTODETECT_FIBEREND, written there in upper case.
        /// </summary>
        private DoubleValue m_Fiberend;
        /// <summary>
        /// The four thresholds that are not splitters (splice loss, reflectance, fiber end and
        /// macrobend) come in the same order as the first four ID_AUTODETECT_ keys and the first
        /// four ID_APPLIED_AUTODETECT_ keys. Counting the seven splitter fields, the fields and
        /// both key groups line up one to one in declaration order, eleven each.
        /// </summary>
        private DoubleValue m_Macrobend;
        /// <summary>
        /// This holds one field per splitter ratio. The ratios form a fixed power-of-two series,
        /// and there is no field between two neighbouring ratios.
        /// </summary>
        private DoubleValue m_Splitter1x2;
        /// <summary>
        /// Field names write the ratio with a lower-case x, while the ID_AUTODETECT_ keys write it
        /// with an upper-case X. String keys compare case by case, so 1x4 and 1X4 never match. To
        /// reach a key from a field name, the whole ratio must be upper-cased, so that 1x4 becomes
        /// 1X4.
        /// </summary>
        private DoubleValue m_Splitter1x4;
        private DoubleValue m_Splitter1x8;
        private DoubleValue m_Splitter1x16;
        private DoubleValue m_Splitter1x32;
        private DoubleValue m_Splitter1x64;
        /// <summary>
        /// The series stops at 1x128, which is 2 to the seventh power, and 1x2 is 2 to the first
        /// power. The seven fields therefore cover the exponents one to seven with none missing,
        /// and an eighth ratio would be 1x256.
        /// </summary>
        private DoubleValue m_Splitter1x128;

        #region Xml Tags

        /// <summary>
        /// Number of spaces per nesting level when XML is written. Changing it alters the layout of
        /// the output but not what it contains.
        /// </summary>
        private const int XmlIndent = 4;

        /// <summary>
        /// Name of the root element. The OLTS class builds its own root element from the same
        /// literal text and gives it a name attribute, so both kinds of setup share one root name.
        /// </summary>
        private const String XmlTag_Document = "Document";
        /// <summary>
        /// The OLTS class writes an attribute with this name on its root element and sets it to the
        /// text N/A.
        /// </summary>
        private const String XmlTag_DocumentAttributeName = "name";
        /// <summary>
        /// This attribute name and the Timestamp element name below differ only in the case of the
        /// first letter. XML names are case-sensitive, so these are two different names, and a
        /// value stored under one cannot be read under the other.
        /// </summary>
        private const String XmlTag_DocumentAttributeTime = "timestamp";
        private const String XmlTag_DocumentAttributeVer = "version";
        /// <summary>
        /// Only the element name is held here. The OLTS class sets an element with this name to the
        /// text OTDR-OLTS.
        /// </summary>
        private const String XmlTag_DocumentServerId = "ServerId";
        /// <summary>
        /// The OLTS class fills an element with this name from DateTime.Now using the pattern
        /// yyyy-MM-ddTHH:mm:ss. That pattern has no time zone part, so the text gives local time
        /// with no offset.
        /// </summary>
        private const String XmlTag_DocumentTimestamp = "Timestamp";
        private const String XmlTag_DocumentPorts = "Ports";
        /// <summary>
        /// The count attribute sits beside the port list. Readers can compare it with the number of
        /// items obtained by splitting on the delimiter below, so the two must be kept consistent
        /// when writing.
        /// </summary>
        private const String XmlTag_DocumentPortsAttrCount = "count";
        /// <summary>
        /// Ports are joined with a single comma and no spaces. For example, ports 1 and 2 are
        /// written as "1,2" with count 2. An empty list yields an empty string, and splitting that
        /// returns one empty item rather than zero.
        /// </summary>
        private const String XmlTag_DocumentPortsDelimiter = ",";
        private const String XmlTag_DocumentOptions = "Options";
        private const String XmlTag_DocumentServerVersion = "ServerVersion";
        private const String XmlTag_DocumentCompVersion = "CompVersion";
        /// <summary>
        /// The OLTS class writes the text Settings into an element with this name, which is the
        /// same text as XmlTag_Settings further down.
        /// </summary>
        private const String XmlTag_DocumentFileType = "FileType";
        /// <summary>
        /// The OLTS class sets the AppType element to OLTS and the AppTech element to OTDR. It
        /// writes both as plain text children of the root element.
        /// </summary>
        private const String XmlTag_DocumentAppType = "AppType";
        private const String XmlTag_DocumentAppTech = "AppTech";
        /// <summary>
        /// In the OLTS class's output this element wraps exactly one Module child.
        /// </summary>
        private const String XmlTag_DocumentModuleInfo = "ModuleInfo";
        private const String XmlTag_DocumentModuleInfoModule = "Module";
        /// <summary>
        /// Attribute of Module that carries the instrument in the OLTS class. There the value comes
        /// from int.ToString on the instrument number, so it is written as decimal digits and not
        /// as an enum member name.
        /// </summary>
        private const String XmlTag_DocumentModuleInfoModuleAttrType = "type";
        /// <summary>
        /// The OLTS class writes 0 here for its single module.
        /// </summary>
        private const String XmlTag_DocumentModuleInfoModuleAttrId = "id";

        /// <summary>
        /// The OLTS reader looks for this element with SelectSingleNode directly under the document
        /// element. It therefore has to be a direct child of Document, and that reader returns
        /// false for a file without it.
        /// </summary>
        private const String XmlTag_Settings = "Settings";
        /// <summary>
        /// Settings and Module both use an attribute named "type". The two constants are kept
        /// separate so that either one can change without affecting the other.
        /// </summary>
        private const String XmlTag_SettingsAttribute = "type";
        /// <summary>
        /// This is an attribute of the Settings element. It holds a flag and is not an element name
        /// of its own.
        /// </summary>
        private const String XmlTag_SettingsCompressed = "compressed";

        private const String XmlTag_Instrument = "Instrument";

        #endregion
        #region _Unused_

        /// <summary>
        /// This sentinel string stands for an entry that has no use. Its distinctive mixed case
        /// keeps it from colliding with any real ID_ key or value.
        /// </summary>
        private const String _Unused_ = "!UnUsEd!";
        #endregion
        #region Setup

        // -----------------
        //   Setup
        // -----------------
        #region Setup: Predefined Strings

        // ID_APPLICATIONTYPE
        private const String ID_APPLICATIONTYPE = "ID_APPLICATIONTYPE";
        /// <summary>
        /// Every key's text equals its own identifier, and the strings are matched literally. Any
        /// change to the text, including its spelling, makes previously written settings unreadable
        /// under the new key.
        /// </summary>
        private const String ID_APPLICATIONTYPE_UNKNOWN = "ID_APPLICATIONTYPE_UNKNOWN";
        /// <summary>
        /// Five application types follow the group key: UNKNOWN, OTDR, FTTA, OLTS and CONSTRUCTION.
        /// The OLTS entry equals the OLTS class's AppType text only once the ID_APPLICATIONTYPE_
        /// prefix is removed, so the two strings are not equal as they stand.
        /// </summary>
        private const String ID_APPLICATIONTYPE_OTDR = "ID_APPLICATIONTYPE_OTDR";
        private const String ID_APPLICATIONTYPE_FTTA = "ID_APPLICATIONTYPE_FTTA";
        private const String ID_APPLICATIONTYPE_OLTS = "ID_APPLICATIONTYPE_OLTS";
        private const String ID_APPLICATIONTYPE_CONSTRUCTION = "ID_APPLICATIONTYPE_CONSTRUCTION";

        // ID_LANG
        private const String ID_LANG = "ID_LANG";
        /// <summary>
        /// There are seven language values here. The Language menu offers only two languages, named
        /// by culture names such as en-US and by two-letter names such as en in the scenario file,
        /// so these keys use a third form that matches neither of those.
        /// </summary>
        private const String ID_LANG_ENGLISH = "ID_LANG_ENGLISH";
        private const String ID_LANG_JAPANESE = "ID_LANG_JAPANESE";
        private const String ID_LANG_CHINESE = "ID_LANG_CHINESE";
        private const String ID_LANG_FRENCH = "ID_LANG_FRENCH";
        private const String ID_LANG_PORTUGUESE = "ID_LANG_PORTUGUESE";
        private const String ID_LANG_RUSSIAN = "ID_LANG_RUSSIAN";
        private const String ID_LANG_SPANISH = "ID_LANG_SPANISH";

        // ID_OUTPUTPORT
        private const String ID_OUTPUTPORT = "ID_OUTPUTPORT";
        /// <summary>
        /// The suffixes SM and MM come back further down in ID_DISTANCERANGE_SM, ID_PULSEWIDTH_SM,
        /// ID_RESOLUTION_SM and ID_AVERAGE_SM and in their MM counterparts. Those keys repeat the
        /// four measurement settings once for each suffix.
        /// </summary>
        private const String ID_OUTPUTPORT_SM = "ID_OUTPUTPORT_SM";
        private const String ID_OUTPUTPORT_MM = "ID_OUTPUTPORT_MM";
        /// <summary>
        /// PORT1 and PORT2 sit in the same group as SM and MM, giving four values under the one
        /// ID_OUTPUTPORT key.
        /// </summary>
        private const String ID_OUTPUTPORT_PORT1 = "ID_OUTPUTPORT_PORT1";
        private const String ID_OUTPUTPORT_PORT2 = "ID_OUTPUTPORT_PORT2";

        // ID_TESTMODE
        private const String ID_TESTMODE9083 = "ID_TESTMODE9083";
        private const String ID_TESTMODE9083_AUTO = "ID_TESTMODE9083_AUTO";
        private const String ID_TESTMODE9083_MANUAL = "ID_TESTMODE9083_MANUAL";

        // ID_WAVELENGTH
        private const String ID_WAVELENGTH9083 = "ID_WAVELENGTH9083";
        /// <summary>
        /// Single wavelengths are written in nanometres with an NM suffix. Combined choices join
        /// the numbers with underscores in front of one NM, so 850 and 1300 together become
        /// ID_WAVELENGTH9083_850_1300NM. The nine values are six single wavelengths and three
        /// combinations.
        /// </summary>
        private const String ID_WAVELENGTH9083_850NM = "ID_WAVELENGTH9083_850NM";
        private const String ID_WAVELENGTH9083_1300NM = "ID_WAVELENGTH9083_1300NM";
        private const String ID_WAVELENGTH9083_850_1300NM = "ID_WAVELENGTH9083_850_1300NM";
        private const String ID_WAVELENGTH9083_1310NM = "ID_WAVELENGTH9083_1310NM";
        private const String ID_WAVELENGTH9083_1550NM = "ID_WAVELENGTH9083_1550NM";
        private const String ID_WAVELENGTH9083_1310_1550NM = "ID_WAVELENGTH9083_1310_1550NM";
        private const String ID_WAVELENGTH9083_1625NM = "ID_WAVELENGTH9083_1625NM";
        private const String ID_WAVELENGTH9083_1650NM = "ID_WAVELENGTH9083_1650NM";
        /// <summary>
        /// This is the only value with three wavelengths. A prefix test for ID_WAVELENGTH9083_1310
        /// matches this key, the 1310NM key and the 1310_1550NM key alike, so a lookup must compare
        /// whole strings to pick one.
        /// </summary>
        private const String ID_WAVELENGTH9083_1310_1550_1625NM = "ID_WAVELENGTH9083_1310_1550_1625NM";

        // ID_DISTANCERANGE
        private const String ID_DISTANCERANGE = "ID_DISTANCERANGE";
        /// <summary>
        /// Ten ranges run from 500 m to 300 km. A range that is not a whole number of kilometres is
        /// written in metres, so 2.5 km appears as 2500M while 1 km appears as 1KM. As a result no
        /// key contains a decimal point.
        /// </summary>
        private const String ID_DISTANCERANGE_500M = "ID_DISTANCERANGE_500M";
        private const String ID_DISTANCERANGE_1KM = "ID_DISTANCERANGE_1KM";
        private const String ID_DISTANCERANGE_2500M = "ID_DISTANCERANGE_2500M";
        private const String ID_DISTANCERANGE_5KM = "ID_DISTANCERANGE_5KM";
        private const String ID_DISTANCERANGE_10KM = "ID_DISTANCERANGE_10KM";
        private const String ID_DISTANCERANGE_25KM = "ID_DISTANCERANGE_25KM";
        private const String ID_DISTANCERANGE_50KM = "ID_DISTANCERANGE_50KM";
        private const String ID_DISTANCERANGE_100KM = "ID_DISTANCERANGE_100KM";
        private const String ID_DISTANCERANGE_200KM = "ID_DISTANCERANGE_200KM";
        private const String ID_DISTANCERANGE_300KM = "ID_DISTANCERANGE_300KM";

        // ID_PULSEWIDTH 
        private const String ID_PULSEWIDTH = "ID_PULSEWIDTH";
        /// <summary>
        /// Twelve widths run from 3 ns to 20 us. Up to 500 ns the unit is NS, and from 1000 ns the
        /// unit changes to US, so 1US stands for 1000 ns and 20US for 20000 ns. Sorting the keys as
        /// text gives 100NS before 10NS, so text order is not width order.
        /// </summary>
        private const String ID_PULSEWIDTH_3NS = "ID_PULSEWIDTH_3NS";
        private const String ID_PULSEWIDTH_10NS = "ID_PULSEWIDTH_10NS";
        private const String ID_PULSEWIDTH_20NS = "ID_PULSEWIDTH_20NS";
        private const String ID_PULSEWIDTH_50NS = "ID_PULSEWIDTH_50NS";
        private const String ID_PULSEWIDTH_100NS = "ID_PULSEWIDTH_100NS";
        private const String ID_PULSEWIDTH_200NS = "ID_PULSEWIDTH_200NS";
        private const String ID_PULSEWIDTH_500NS = "ID_PULSEWIDTH_500NS";
        private const String ID_PULSEWIDTH_1US = "ID_PULSEWIDTH_1US";
        private const String ID_PULSEWIDTH_2US = "ID_PULSEWIDTH_2US";
        private const String ID_PULSEWIDTH_4US = "ID_PULSEWIDTH_4US";
        private const String ID_PULSEWIDTH_10US = "ID_PULSEWIDTH_10US";
        private const String ID_PULSEWIDTH_20US = "ID_PULSEWIDTH_20US";

        // ID_RESOLUTION
        private const String ID_RESOLUTION = "ID_RESOLUTION";
        /// <summary>
        /// The value is matched as written, so its spelling must stay exactly as it is for stored
        /// settings to be found.
        /// </summary>
        private const String ID_RESOLUTION_CORSE = "ID_RESOLUTION_CORSE";
        /// <summary>
        /// MEDIUM and DENSE complete the three resolution choices. Each port kind has only one
        /// resolution key of its own, ID_RESOLUTION_SM or ID_RESOLUTION_MM, and no per-port value
        /// keys.
        /// </summary>
        private const String ID_RESOLUTION_MEDIUM = "ID_RESOLUTION_MEDIUM";
        private const String ID_RESOLUTION_DENSE = "ID_RESOLUTION_DENSE";

        // ID_AVERAGE
        private const String ID_AVERAGE = "ID_AVERAGE";
        /// <summary>
        /// Nine averaging times are given in seconds, from 5 s to 600 s, which is ten minutes.
        /// Values of whole minutes such as 120S, 180S and 300S are still written in seconds.
        /// </summary>
        private const String ID_AVERAGE_5S = "ID_AVERAGE_5S";
        private const String ID_AVERAGE_10S = "ID_AVERAGE_10S";
        private const String ID_AVERAGE_15S = "ID_AVERAGE_15S";
        private const String ID_AVERAGE_30S = "ID_AVERAGE_30S";
        private const String ID_AVERAGE_60S = "ID_AVERAGE_60S";
        private const String ID_AVERAGE_120S = "ID_AVERAGE_120S";
        private const String ID_AVERAGE_180S = "ID_AVERAGE_180S";
        private const String ID_AVERAGE_300S = "ID_AVERAGE_300S";
        private const String ID_AVERAGE_600S = "ID_AVERAGE_600S";

        // ID_IOR (single value, not enumeration)
        private const String ID_IOR = "ID_IOR";

        // ID_BSC (single value, not enumeration)
        private const String ID_BSC = "ID_BSC";

        // ID_APPLYTOALLWAVELENGTHS
        private const String ID_APPLYTOALLWAVELENGTHS = "ID_APPLYTOALLWAVELENGTHS";

        // ID_DISTANCERANGE
        private const String ID_DISTANCERANGE_SM = "ID_DISTANCERANGE_SM";

        // ID_PULSEWIDTH
        private const String ID_PULSEWIDTH_SM = "ID_PULSEWIDTH_SM";

        // ID_RESOLUTION
        private const String ID_RESOLUTION_SM = "ID_RESOLUTION_SM";

        // ID_AVERAGE
        private const String ID_AVERAGE_SM = "ID_AVERAGE_SM";

        // ID_DISTANCERANGE
        private const String ID_DISTANCERANGE_MM = "ID_DISTANCERANGE_MM";

        // ID_PULSEWIDTH 
        private const String ID_PULSEWIDTH_MM = "ID_PULSEWIDTH_MM";

        // ID_RESOLUTION
        private const String ID_RESOLUTION_MM = "ID_RESOLUTION_MM";

        // ID_AVERAGE
        private const String ID_AVERAGE_MM = "ID_AVERAGE_MM";

        // ID_MEASURING_CONDITIONS
        private const String ID_CONNECTIONCHECK = "ID_CONNECTIONCHECK";
        /// <summary>
        /// The four measuring-condition keys stand alone and have no value keys. Further down,
        /// ID_ACTIVEFIBERCHECK_DONE, ID_CONNECTIONCHECK_DONE and ID_BEHINDPOWERCHECK_DONE reuse
        /// three of these names with a _DONE suffix, as separate keys.
        /// </summary>
        private const String ID_ACTIVEFIBERCHECK = "ID_ACTIVEFIBERCHECK";
        private const String ID_BEHINDPOWERCHECK = "ID_BEHINDPOWERCHECK";
        private const String ID_AUTOANALYSIS = "ID_AUTOANALYSIS";

        // ID_DISTANCEUNIT
        private const String ID_DISTANCEUNIT = "ID_DISTANCEUNIT";
        /// <summary>
        /// ID_DISTANCEUNIT_KMETER and ID_DISTANCEUNIT_METER both end in METER, and KFEET ends in
        /// FEET. A suffix test for METER or for FEET therefore matches two keys each, and only a
        /// whole-string comparison tells them apart.
        /// </summary>
        private const String ID_DISTANCEUNIT_KMETER = "ID_DISTANCEUNIT_KMETER";
        private const String ID_DISTANCEUNIT_METER = "ID_DISTANCEUNIT_METER";
        private const String ID_DISTANCEUNIT_MILE = "ID_DISTANCEUNIT_MILE";
        private const String ID_DISTANCEUNIT_FEET = "ID_DISTANCEUNIT_FEET";
        private const String ID_DISTANCEUNIT_KFEET = "ID_DISTANCEUNIT_KFEET";

        // ID_DISPLAY_SETTING
        private const String ID_DISPLAY_DISTANCEUNIT = "ID_DISPLAY_DISTANCEUNIT";
        private const String ID_AUTOSCALE = "ID_AUTOSCALE";

        // ID_DISPLAYMODE_AFTER_ANALYSIS
        private const String ID_DISPLAYMODE_AFTER_ANALYSIS = "ID_DISPLAYMODE_AFTER_ANALYSIS";
        private const String ID_DISPLAYMODE_AFTER_ANALYSIS_ENDBREAK = "ID_DISPLAYMODE_AFTER_ANALYSIS_ENDBREAK";
        private const String ID_DISPLAYMODE_AFTER_ANALYSIS_FULLTRACE = "ID_DISPLAYMODE_AFTER_ANALYSIS_FULLTRACE";
        private const String ID_DISPLAYMODE_AFTER_ANALYSIS_CURRENT = "ID_DISPLAYMODE_AFTER_ANALYSIS_CURRENT";

        // ID_EVENTSUMMARY
        private const String ID_EVENTSUMMARY = "ID_EVENTSUMMARY";

        // ID_REFLECTANCECALCULATION
        private const String ID_REFLECTANCECALCULATION = "ID_REFLECTANCECALCULATION";
        /// <summary>
        /// There are three calculation values: OFF, AUTO and MANUAL. The fields
        /// m_ReflectanceCalcMode and m_ReflectanceCalcModes below hold values of type
        /// ReflectanceCalcMode rather than these strings, so nothing in these declarations ties an
        /// enum member to a key.
        /// </summary>
        private const String ID_REFLECTANCECALCULATION_OFF = "ID_REFLECTANCECALCULATION_OFF";
        private const String ID_REFLECTANCECALCULATION_AUTO = "ID_REFLECTANCECALCULATION_AUTO";
        private const String ID_REFLECTANCECALCULATION_MANUAL = "ID_REFLECTANCECALCULATION_MANUAL";

        // ID_ORLCALCULATION
        private const String ID_ORLCALCULATION = "ID_ORLCALCULATION";
        /// <summary>
        /// There are three ORL calculation values. The separate ID_ENDEVENTFORORLCALCULATION key
        /// further down takes INCLUDE or OMIT, and those values are strings of their own.
        /// </summary>
        private const String ID_ORLCALCULATION_ACURSOR = "ID_ORLCALCULATION_ACURSOR";
        private const String ID_ORLCALCULATION_ORIGIN = "ID_ORLCALCULATION_ORIGIN";
        private const String ID_ORLCALCULATION_FULLTRACE = "ID_ORLCALCULATION_FULLTRACE";

        // ID_TRACEOVERVIEW
        private const String ID_TRACEOVERVIEW = "ID_TRACEOVERVIEW";

        // ID_REALTIMEAVERAGE
        private const String ID_REALTIMEAVERAGE = "ID_REALTIMEAVERAGE";
        private const String ID_REALTIMEAVERAGE_LOW = "ID_REALTIMEAVERAGE_LOW";
        private const String ID_REALTIMEAVERAGE_HIGH = "ID_REALTIMEAVERAGE_HIGH";

        // ID_REALTIMEATTENUATION
        private const String ID_REALTIMEATTENUATION = "ID_REALTIMEATTENUATION";
        private const String ID_REALTIMEATTENUATION_AUTOATTENUATION = "ID_REALTIMEATTENUATION_AUTOATTENUATION";
        private const String ID_REALTIMEATTENUATION_AROUNDSELECTEDCURSOR = "ID_REALTIMEATTENUATION_AROUNDSELECTEDCURSOR";

        // ID_AUTOPATCHCORDREMOVAL
        private const String ID_AUTOPATCHCORDREMOVAL_LAUNCH = "ID_AUTOPATCHCORDREMOVAL_LAUNCH";
        /// <summary>
        /// The launch cord has two value keys, _LAUNCH_VALUE and _LAUNCH_VALUE_CORRELATION, and the
        /// receive cord has the same two. The patch cord field groups below likewise hold a length
        /// and a length correlation for each side.
        /// </summary>
        private const String ID_AUTOPATCHCORDREMOVAL_LAUNCH_VALUE = "ID_AUTOPATCHCORDREMOVAL_LAUNCH_VALUE";
        private const String ID_AUTOPATCHCORDREMOVAL_LAUNCH_VALUE_CORRELATION = "ID_AUTOPATCHCORDREMOVAL_LAUNCH_VALUE_CORRELATION";
        /// <summary>
        /// These keys spell RECEIVE, while the receive fields further down are named with Recieve.
        /// The key text therefore cannot be built from a field name by changing case alone.
        /// </summary>
        private const String ID_AUTOPATCHCORDREMOVAL_RECEIVE_VALUE = "ID_AUTOPATCHCORDREMOVAL_RECEIVE_VALUE";
        private const String ID_AUTOPATCHCORDREMOVAL_RECEIVE_VALUE_CORRELATION = "ID_AUTOPATCHCORDREMOVAL_RECEIVE_VALUE_CORRELATION";
        private const String ID_AUTOPATCHCORDREMOVAL_RECEIVE = "ID_AUTOPATCHCORDREMOVAL_RECEIVE";
        /// <summary>
        /// Six patch cord choices follow: NONE and the numbers 1 to 5, each written as a single
        /// digit at the end of the key.
        /// </summary>
        private const String ID_AUTOPATCHCORDREMOVAL_NONE = "ID_AUTOPATCHCORDREMOVAL_NONE";
        private const String ID_AUTOPATCHCORDREMOVAL_1 = "ID_AUTOPATCHCORDREMOVAL_1";
        private const String ID_AUTOPATCHCORDREMOVAL_2 = "ID_AUTOPATCHCORDREMOVAL_2";
        private const String ID_AUTOPATCHCORDREMOVAL_3 = "ID_AUTOPATCHCORDREMOVAL_3";
        private const String ID_AUTOPATCHCORDREMOVAL_4 = "ID_AUTOPATCHCORDREMOVAL_4";
        private const String ID_AUTOPATCHCORDREMOVAL_5 = "ID_AUTOPATCHCORDREMOVAL_5";
        private const String ID_AUTOPATCHCORDREMOVAL_VALUE = "ID_AUTOPATCHCORDREMOVAL_VALUE";
        private const String ID_AUTOPATCHCORDREMOVAL_CURSORTOLAUNCH = "ID_AUTOPATCHCORDREMOVAL_CURSORTOLAUNCH";
        private const String ID_AUTOPATCHCORDREMOVAL_CURSORTORECEIVE = "ID_AUTOPATCHCORDREMOVAL_CURSORTORECEIVE";
        private const String ID_AUTOPATCHCORDREMOVAL_DIST_CURSOR_LAUNCH = "ID_AUTOPATCHCORDREMOVAL_DIST_CURSOR_LAUNCH";
        private const String ID_AUTOPATCHCORDREMOVAL_DIST_CURSOR_RECEIVE = "ID_AUTOPATCHCORDREMOVAL_DIST_CURSOR_RECEIVE";
        private const String ID_AUTOPATCHCORDREMOVAL_EXECUTE = "ID_AUTOPATCHCORDREMOVAL_EXECUTE";
        private const String ID_AUTOPATCHCORDREMOVAL_EXECUTE_PERMISSION = "ID_AUTOPATCHCORDREMOVAL_EXECUTE_PERMISSION";

        // ID_ENDEVENTFORORLCALCULATION
        private const String ID_ENDEVENTFORORLCALCULATION = "ID_ENDEVENTFORORLCALCULATION";
        private const String ID_ENDEVENTFORORLCALCULATION_INCLUDE = "ID_ENDEVENTFORORLCALCULATION_INCLUDE";
        private const String ID_ENDEVENTFORORLCALCULATION_OMIT = "ID_ENDEVENTFORORLCALCULATION_OMIT";

        // ID_BIDIRECTIONALCORRELATION
        private const String ID_BIDIRECTIONALCORRELATION = "ID_BIDIRECTIONALCORRELATION";

        // ID_EVENTTABLESPANCALCULATION
        private const String ID_EVENTTABLESPANCALCULATION = "ID_EVENTTABLESPANCALCULATION";
        private const String ID_EVENTTABLESPANCALCULATION_DBKM = "ID_EVENTTABLESPANCALCULATION_DBKM";
        private const String ID_EVENTTABLESPANCALCULATION_SPAN = "ID_EVENTTABLESPANCALCULATION_SPAN";

        // ID_AUTOMODETEST
        private const String ID_AUTOMODETEST = "ID_AUTOMODETEST";
        private const String ID_AUTOMODETEST_STANDARD = "ID_AUTOMODETEST_STANDARD";
        private const String ID_AUTOMODETEST_ADVANCED = "ID_AUTOMODETEST_ADVANCED";

        // ID_MULTIMODE_FIBERUNDERTEST
        private const String ID_MULTIMODE_FIBERUNDERTEST = "ID_MULTIMODE_FIBERUNDERTEST";
        private const String ID_MULTIMODE_FIBERUNDERTEST_625 = "ID_MULTIMODE_FIBERUNDERTEST_625";
        private const String ID_MULTIMODE_FIBERUNDERTEST_500 = "ID_MULTIMODE_FIBERUNDERTEST_500";

        // ID_INTERNAL_LAUNCH_FIBER
        private const String ID_INTERNAL_LAUNCH_FIBER = "ID_INTERNAL_LAUNCH_FIBER";
        private const String ID_SHOW_LATENCY = "ID_SHOW_LATENCY";

        /// <summary>
        /// This INCLUDE and OMIT pair is separate from the pair under ID_ENDEVENTFORORLCALCULATION.
        /// The words are the same but the full strings differ, so a value from one group never
        /// equals a value from the other.
        /// </summary>
        private const String ID_LAUNCH_END = "ID_LAUNCH_END";
        private const String ID_LAUNCH_END_INCLUDE = "ID_LAUNCH_END_INCLUDE";
        private const String ID_LAUNCH_END_OMIT = "ID_LAUNCH_END_OMIT";
        private const String ID_AUTOZOOM = "ID_AUTOZOOM";

        private const String ID_PULSE_CYCLE = "ID_PULSE_CYCLE";
        private const String ID_PULSE_CYCLE_SHORT = "ID_PULSE_CYCLE_SHORT";
        private const String ID_PULSE_CYCLE_LONG = "ID_PULSE_CYCLE_LONG";

        // ID_AUTOFILENAMEENABLED
        private const String ID_AUTOFILENAMEENABLED = "ID_AUTOFILENAMEENABLED";

        // ID_AUTOSAVENAME
        private const String ID_AUTOSAVENAME = "ID_AUTOSAVENAME";

        // ID_SMARTFILENAME_PRESET
        private const String ID_SMARTFILENAME_PRESET = "ID_SMARTFILENAME_PRESET";

        // ID_AUTOSAVESTARTNUMBER
        private const String ID_AUTOSAVESTARTNUMBER = "ID_AUTOSAVESTARTNUMBER";

        // ID_AUTODETECT_EVENT
        private const String ID_AUTODETECT_SPLICELOSS = "ID_AUTODETECT_SPLICELOSS";
        private const String ID_AUTODETECT_REFLECTANCE = "ID_AUTODETECT_REFLECTANCE";
        private const String ID_AUTODETECT_FIBEREND = "ID_AUTODETECT_FIBEREND";
        private const String ID_AUTODETECT_MACROBEND = "ID_AUTODETECT_MACROBEND";
        /// <summary>
        /// From here the keys write the ratio with an upper-case X, from ID_AUTODETECT_1X2 to
        /// ID_AUTODETECT_1X128. These seven keys follow the same doubling order as the splitter
        /// threshold fields.
        /// </summary>
        private const String ID_AUTODETECT_1X2 = "ID_AUTODETECT_1X2";
        private const String ID_AUTODETECT_1X4 = "ID_AUTODETECT_1X4";
        private const String ID_AUTODETECT_1X8 = "ID_AUTODETECT_1X8";
        private const String ID_AUTODETECT_1X16 = "ID_AUTODETECT_1X16";
        private const String ID_AUTODETECT_1X32 = "ID_AUTODETECT_1X32";
        private const String ID_AUTODETECT_1X64 = "ID_AUTODETECT_1X64";
        private const String ID_AUTODETECT_1X128 = "ID_AUTODETECT_1X128";

        // ID_APPLIED_AUTODETECT_EVENT
        private const String ID_APPLIED_AUTODETECT_SPLICELOSS = "ID_APPLIED_AUTODETECT_SPLICELOSS";
        /// <summary>
        /// Each ID_APPLIED_AUTODETECT_ key is the matching ID_AUTODETECT_ key with APPLIED_
        /// inserted after ID_, for all eleven keys. For example, ID_AUTODETECT_1X2 becomes
        /// ID_APPLIED_AUTODETECT_1X2.
        /// </summary>
        private const String ID_APPLIED_AUTODETECT_REFLECTANCE = "ID_APPLIED_AUTODETECT_REFLECTANCE";
        private const String ID_APPLIED_AUTODETECT_FIBEREND = "ID_APPLIED_AUTODETECT_FIBEREND";
        private const String ID_APPLIED_AUTODETECT_MACROBEND = "ID_APPLIED_AUTODETECT_MACROBEND";
        private const String ID_APPLIED_AUTODETECT_1X2 = "ID_APPLIED_AUTODETECT_1X2";
        private const String ID_APPLIED_AUTODETECT_1X4 = "ID_APPLIED_AUTODETECT_1X4";
        private const String ID_APPLIED_AUTODETECT_1X8 = "ID_APPLIED_AUTODETECT_1X8";
        private const String ID_APPLIED_AUTODETECT_1X16 = "ID_APPLIED_AUTODETECT_1X16";
        private const String ID_APPLIED_AUTODETECT_1X32 = "ID_APPLIED_AUTODETECT_1X32";
        private const String ID_APPLIED_AUTODETECT_1X64 = "ID_APPLIED_AUTODETECT_1X64";
        private const String ID_APPLIED_AUTODETECT_1X128 = "ID_APPLIED_AUTODETECT_1X128";

        // ID_PASSFAIL_x
        private const String ID_PASSFAIL_NONREFLECTIVE = "ID_PASSFAIL_NONREFLECTIVE";
        /// <summary>
        /// There are seven pass/fail threshold keys, in the same order as the seven threshold
        /// fields from m_NonReflLoss to m_OrlLoss further down.
        /// </summary>
        private const String ID_PASSFAIL_REFLECTIVE = "ID_PASSFAIL_REFLECTIVE";
        private const String ID_PASSFAIL_REFLECTANCE = "ID_PASSFAIL_REFLECTANCE";
        private const String ID_PASSFAIL_FIBERLOSS = "ID_PASSFAIL_FIBERLOSS";
        private const String ID_PASSFAIL_TOTALLOSS = "ID_PASSFAIL_TOTALLOSS";
        private const String ID_PASSFAIL_SPLITTERLOSS = "ID_PASSFAIL_SPLITTERLOSS";
        private const String ID_PASSFAIL_ORL = "ID_PASSFAIL_ORL";

        /// <summary>
        /// This is a single flag key with no value keys. Unlike the seven threshold keys before it,
        /// the setting it names is held in a Boolean field and not in a DoubleValue.
        /// </summary>
        private const String ID_PASSFAIL_ENABLE_DOUBTFUL_SPLITTER = "ID_PASSFAIL_ENABLE_DOUBTFUL_SPLITTER";

        // ID_CUSTOM_FILEINFO
        private const String ID_OWNER = "ID_OWNER";
        /// <summary>
        /// Nine of these file-information keys, from ID_OWNER to ID_COMMENT leaving out the data
        /// flag ones, have the same names and order as the nine string fields from m_Owner to
        /// m_Comment.
        /// </summary>
        private const String ID_CUSTOMER = "ID_CUSTOMER";
        private const String ID_DATAFLAG = "ID_DATAFLAG";
        /// <summary>
        /// The three data flag values, BC, RC and OT, sit between ID_CUSTOMER and ID_CABLEID. The
        /// DataFlag field pair below holds the choice as a DataFlag and not as one of these
        /// strings.
        /// </summary>
        private const String ID_DATAFLAG_BC = "ID_DATAFLAG_BC";
        private const String ID_DATAFLAG_RC = "ID_DATAFLAG_RC";
        private const String ID_DATAFLAG_OT = "ID_DATAFLAG_OT";
        private const String ID_CABLEID = "ID_CABLEID";
        private const String ID_FIBERID = "ID_FIBERID";
        private const String ID_CABLECODE = "ID_CABLECODE";
        private const String ID_LOCATIONA = "ID_LOCATIONA";
        private const String ID_LOCATIONB = "ID_LOCATIONB";
        private const String ID_OPERATOR = "ID_OPERATOR";
        private const String ID_COMMENT = "ID_COMMENT";

        // ID_CUSTOM_DIRECTION
        private const String ID_DIRECTION = "ID_DIRECTION";
        /// <summary>
        /// There are two direction values, AB and BA. The m_Direction and m_Directions pair below
        /// holds the choice as a Direction value.
        /// </summary>
        private const String ID_DIRECTION_AB = "ID_DIRECTION_AB";
        private const String ID_DIRECTION_BA = "ID_DIRECTION_BA";

        // ID_SEQUENCE_NUMBER
        private const String ID_SEQUENCE_NUMBER = "ID_SEQUENCE_NUMBER";

        // ID_APPLIED_HEADER
        private const String ID_APPLIED_HEADER_DATAFLAG = "ID_APPLIED_HEADER_DATAFLAG";
        /// <summary>
        /// Applied keys exist for the data flag, cable, fiber, location, operator, comment and
        /// direction entries. There is no ID_APPLIED_HEADER_OWNER or ID_APPLIED_HEADER_CUSTOMER, so
        /// owner and customer each have a value key but no applied key.
        /// </summary>
        private const String ID_APPLIED_HEADER_DATAFLAG_BC = "ID_APPLIED_HEADER_DATAFLAG_BC";
        private const String ID_APPLIED_HEADER_DATAFLAG_RC = "ID_APPLIED_HEADER_DATAFLAG_RC";
        private const String ID_APPLIED_HEADER_DATAFLAG_OT = "ID_APPLIED_HEADER_DATAFLAG_OT";
        private const String ID_APPLIED_HEADER_CABLEID = "ID_APPLIED_HEADER_CABLEID";
        private const String ID_APPLIED_HEADER_FIBERID = "ID_APPLIED_HEADER_FIBERID";
        private const String ID_APPLIED_HEADER_CABLECODE = "ID_APPLIED_HEADER_CABLECODE";
        private const String ID_APPLIED_HEADER_LOCATIONA = "ID_APPLIED_HEADER_LOCATIONA";
        private const String ID_APPLIED_HEADER_LOCATIONB = "ID_APPLIED_HEADER_LOCATIONB";
        private const String ID_APPLIED_HEADER_OPERATOR = "ID_APPLIED_HEADER_OPERATOR";
        private const String ID_APPLIED_HEADER_COMMENT = "ID_APPLIED_HEADER_COMMENT";
        private const String ID_APPLIED_HEADER_DIRECTION = "ID_APPLIED_HEADER_DIRECTION";
        /// <summary>
        /// The text is matched literally like every other key, so it must stay as written.
        /// </summary>
        private const String ID_APPLIED_HEADER_REVESION = "ID_APPLIED_HEADER_REVESION";
        private const String ID_APPLIED_HEADER_SUPPLIER = "ID_APPLIED_HEADER_SUPPLIER";
        private const String ID_APPLIED_HEADER_CTRL_MODEL = "ID_APPLIED_HEADER_CTRL_MODEL";
        private const String ID_APPLIED_HEADER_CTRL_SERIAL = "ID_APPLIED_HEADER_CTRL_SERIAL";
        private const String ID_APPLIED_HEADER_OTDR_MODEL = "ID_APPLIED_HEADER_OTDR_MODEL";
        private const String ID_APPLIED_HEADER_OTDR_SERIAL = "ID_APPLIED_HEADER_OTDR_SERIAL";
        private const String ID_APPLIED_HEADER_SEQUENCE_NUMBER = "ID_APPLIED_HEADER_SEQUENCE_NUMBER";
        /// <summary>
        /// DATE, TIME and the combined DATETIME are three separate keys. ID_APPLIED_HEADER_DATE is
        /// a prefix of ID_APPLIED_HEADER_DATETIME, so a prefix match on the first also finds the
        /// second.
        /// </summary>
        private const String ID_APPLIED_HEADER_DATE = "ID_APPLIED_HEADER_DATE";
        private const String ID_APPLIED_HEADER_TIME = "ID_APPLIED_HEADER_TIME";
        private const String ID_APPLIED_HEADER_DATETIME = "ID_APPLIED_HEADER_DATETIME";
        private const String ID_APPLIED_VERIFICATION_DATE = "ID_APPLIED_VERIFICATION_DATE";
        private const String ID_APPLIED_VERIFICATION_DUE_DATE = "ID_APPLIED_VERIFICATION_DUE_DATE";
        private const String ID_APPLIED_TRACE_INFO = "ID_APPLIED_TRACE_INFO";

        // ID_LOSSMODE
        private const String ID_LOSSMODE = "ID_LOSSMODE";
        /// <summary>
        /// There are seven loss modes. ID_LOSSMODE_DBKM is a prefix of ID_LOSSMODE_DBKMLSA, and
        /// 2PTLOSS, 2PTLSA and 2PTDBKM all share the stem 2PT, so only a whole-string comparison
        /// selects one mode.
        /// </summary>
        private const String ID_LOSSMODE_SPLICELOSS = "ID_LOSSMODE_SPLICELOSS";
        private const String ID_LOSSMODE_2PTLOSS = "ID_LOSSMODE_2PTLOSS";
        private const String ID_LOSSMODE_2PTLSA = "ID_LOSSMODE_2PTLSA";
        private const String ID_LOSSMODE_DBKM = "ID_LOSSMODE_DBKM";
        private const String ID_LOSSMODE_DBKMLSA = "ID_LOSSMODE_DBKMLSA";
        private const String ID_LOSSMODE_2PTDBKM = "ID_LOSSMODE_2PTDBKM";
        private const String ID_LOSSMODE_ORL = "ID_LOSSMODE_ORL";

        // ID_FIBERTYPE
        private const String ID_FIBERTYPE = "ID_FIBERTYPE";
        /// <summary>
        /// This public key differs from FIBERTYPE_OTHER further below. The two strings are not
        /// interchangeable, and comparing one against the other never matches.
        /// </summary>
        public const String ID_FIBERTYPE_OTHER = "ID_FIBERTYPE_OTHER";

        // ID_SPLITTERSETUP
        private const String ID_SPLITTERSETUP = "ID_SPLITTERSETUP";
        /// <summary>
        /// The group has thirteen values: DETECT, NONE, slot numbers 1 to 3, seven ratios and
        /// UNKNOWN. Slot keys and ratio keys share one prefix, so ID_SPLITTERSETUP_1 is a prefix of
        /// ID_SPLITTERSETUP_1x2 and of every other ratio key.
        /// </summary>
        private const String ID_SPLITTERSETUP_DETECT = "ID_SPLITTERSETUP_DETECT";
        private const String ID_SPLITTERSETUP_NONE = "ID_SPLITTERSETUP_NONE";
        private const String ID_SPLITTERSETUP_1 = "ID_SPLITTERSETUP_1";
        private const String ID_SPLITTERSETUP_2 = "ID_SPLITTERSETUP_2";
        private const String ID_SPLITTERSETUP_3 = "ID_SPLITTERSETUP_3";
        /// <summary>
        /// Ratio keys here use a lower-case x, the same as the splitter fields and unlike the
        /// upper-case X of the auto-detect keys.
        /// </summary>
        private const String ID_SPLITTERSETUP_1x2 = "ID_SPLITTERSETUP_1x2";
        private const String ID_SPLITTERSETUP_1x4 = "ID_SPLITTERSETUP_1x4";
        private const String ID_SPLITTERSETUP_1x8 = "ID_SPLITTERSETUP_1x8";
        private const String ID_SPLITTERSETUP_1x16 = "ID_SPLITTERSETUP_1x16";
        private const String ID_SPLITTERSETUP_1x32 = "ID_SPLITTERSETUP_1x32";
        private const String ID_SPLITTERSETUP_1x64 = "ID_SPLITTERSETUP_1x64";
        private const String ID_SPLITTERSETUP_1x128 = "ID_SPLITTERSETUP_1x128";
        private const String ID_SPLITTERSETUP_UNKNOWN = "ID_SPLITTERSETUP_UNKNOWN";

        // ID_APPLIED_SPLITTERSETUP
        private const String ID_APPLIED_SPLITTERSETUP = "ID_APPLIED_SPLITTERSETUP";
        /// <summary>
        /// Only the three numbered slots have applied keys. DETECT, NONE, the ratios and UNKNOWN
        /// have no applied counterpart.
        /// </summary>
        private const String ID_APPLIED_SPLITTERSETUP_1 = "ID_APPLIED_SPLITTERSETUP_1";
        private const String ID_APPLIED_SPLITTERSETUP_2 = "ID_APPLIED_SPLITTERSETUP_2";
        private const String ID_APPLIED_SPLITTERSETUP_3 = "ID_APPLIED_SPLITTERSETUP_3";

        // ID_CURSORS
        private const String ID_CURSORS = "ID_CURSORS";
        private const String ID_CURSORS_LOCK = "ID_CURSORS_LOCK";
        private const String ID_CURSORS_UNLOCK = "ID_CURSORS_UNLOCK";

        // ID_ALIGNOVERLAYS
        private const String ID_ALIGNOVERLAYS = "ID_ALIGNOVERLAYS";
        /// <summary>
        /// There are three values: OFF, ON and 1DB. ID_ON further down is a different key with no
        /// group prefix, so ID_ALIGNOVERLAYS_ON and ID_ON never compare equal.
        /// </summary>
        private const String ID_ALIGNOVERLAYS_OFF = "ID_ALIGNOVERLAYS_OFF";
        private const String ID_ALIGNOVERLAYS_ON = "ID_ALIGNOVERLAYS_ON";
        private const String ID_ALIGNOVERLAYS_1DB = "ID_ALIGNOVERLAYS_1DB";

        // ID_SHOWOVERLAYS
        private const String ID_SHOWOVERLAYS = "ID_SHOWOVERLAYS";

        // ID_GRAPHCENTER
        private const String ID_GRAPHCENTER = "ID_GRAPHCENTER";

        // ID_FV_MARKER / ABSPAN / EVENT VIEW
        private const String ID_FV_MARKER_SET_A = "ID_FV_MARKER_SET_A";
        private const String ID_FV_MARKER_SET_B = "ID_FV_MARKER_SET_B";
        private const String ID_FV_ABSPAN_DISTANCE = "ID_FV_ABSPAN_DISTANCE";
        private const String ID_FV_ABSPAN_LOSS = "ID_FV_ABSPAN_LOSS";
        private const String ID_FV_EV_VISIBLE_MIN_INDEX = "ID_FV_EV_VISIBLE_MIN_INDEX";
        private const String ID_FV_EV_VISIBLE_MAX_INDEX = "ID_FV_EV_VISIBLE_MAX_INDEX";
        private const String ID_FV_EV_SPAN_DIST_TEMP = "ID_FV_EV_SPAN_DIST_TEMP";
        private const String ID_FV_SEL_EV_REFL = "ID_FV_SEL_EV_REFL";
        private const String ID_FV_SEL_EV_DBKM = "ID_FV_SEL_EV_DBKM";

        // ID_SELECTEDEVENT
        private const String ID_SELECTEDEVENT = "ID_SELECTEDEVENT";
        private const String ID_USER_SELECTED_EVENT = "ID_USER_SELECTED_EVENT";

        // ID_EVENTEDIT
        private const String ID_EVENTEDIT_START = "ID_EVENTEDIT_START";
        private const String ID_EVENTEDIT_END = "ID_EVENTEDIT_END";
        private const String ID_EVENTEDIT_LOSS = "ID_EVENTEDIT_LOSS";
        private const String ID_EVENTEDIT_REFLECT = "ID_EVENTEDIT_REFLECT";
        private const String ID_EVENTEDIT_SATURATED = "ID_EVENTEDIT_SATURATED";
        private const String ID_EVENTEDIT_MACROBEND = "ID_EVENTEDIT_MACROBEND";
        private const String ID_EVENTEDIT_TYPE = "ID_EVENTEDIT_TYPE";
        private const String ID_EVENTEDIT_TYPE_NONREFLECTIVE = "ID_EVENTEDIT_TYPE_NONREFLECTIVE";
        private const String ID_EVENTEDIT_TYPE_REFLECTIVE = "ID_EVENTEDIT_TYPE_REFLECTIVE";
        private const String ID_EVENTEDIT_TYPE_GROUP = "ID_EVENTEDIT_TYPE_GROUP";
        private const String ID_EVENTEDIT_TYPE_END = "ID_EVENTEDIT_TYPE_END";
        private const String ID_EVENTEDIT_TYPE_QUESTIONABLEEND = "ID_EVENTEDIT_TYPE_QUESTIONABLEEND";
        private const String ID_EVENTEDIT_BRANCH = "ID_EVENTEDIT_BRANCH";
        private const String ID_EVENTEDIT_BRANCH_NONE = "ID_EVENTEDIT_BRANCH_NONE";
        /// <summary>
        /// The branch values are NONE and the seven ratios from 1x2 to 1x128, written with a
        /// lower-case x like the splitter setup keys.
        /// </summary>
        private const String ID_EVENTEDIT_BRANCH_1x2 = "ID_EVENTEDIT_BRANCH_1x2";
        private const String ID_EVENTEDIT_BRANCH_1x4 = "ID_EVENTEDIT_BRANCH_1x4";
        private const String ID_EVENTEDIT_BRANCH_1x8 = "ID_EVENTEDIT_BRANCH_1x8";
        private const String ID_EVENTEDIT_BRANCH_1x16 = "ID_EVENTEDIT_BRANCH_1x16";
        private const String ID_EVENTEDIT_BRANCH_1x32 = "ID_EVENTEDIT_BRANCH_1x32";
        private const String ID_EVENTEDIT_BRANCH_1x64 = "ID_EVENTEDIT_BRANCH_1x64";
        private const String ID_EVENTEDIT_BRANCH_1x128 = "ID_EVENTEDIT_BRANCH_1x128";
        private const String ID_EVENTEDIT_UPDATE_ADDPARAM = "ID_EVENTEDIT_UPDATE_ADDPARAM";
        private const String ID_EVENTEDIT_UPDATE_EDITPARAM = "ID_EVENTEDIT_UPDATE_EDITPARAM";
        private const String ID_EVENTEDIT_DO_ADDEVENT = "ID_EVENTEDIT_DO_ADDEVENT";
        private const String ID_EVENTEDIT_DO_EDITEVENT = "ID_EVENTEDIT_DO_EDITEVENT";
        private const String ID_DELETEEVENT = "ID_DELETEEVENT";

        // ID_FV_EVENTEDIT
        private const String ID_FV_EVENTEDIT_TYPE = "ID_FV_EVENTEDIT_TYPE";
        /// <summary>
        /// This group repeats the five event edit types with the ID_FV_ prefix and adds the seven
        /// splitter ratios and MACROBEND as types of their own. The group without the prefix keeps
        /// the ratios under BRANCH and has a separate ID_EVENTEDIT_MACROBEND key.
        /// </summary>
        private const String ID_FV_EVENTEDIT_TYPE_NONREFLECTIVE = "ID_FV_EVENTEDIT_TYPE_NONREFLECTIVE";
        private const String ID_FV_EVENTEDIT_TYPE_REFLECTIVE = "ID_FV_EVENTEDIT_TYPE_REFLECTIVE";
        private const String ID_FV_EVENTEDIT_TYPE_GROUP = "ID_FV_EVENTEDIT_TYPE_GROUP";
        private const String ID_FV_EVENTEDIT_TYPE_END = "ID_FV_EVENTEDIT_TYPE_END";
        private const String ID_FV_EVENTEDIT_TYPE_QUESTIONABLEEND = "ID_FV_EVENTEDIT_TYPE_QUESTIONABLEEND";
        private const String ID_FV_EVENTEDIT_TYPE_SPLITTER_1x2 = "ID_FV_EVENTEDIT_TYPE_SPLITTER_1x2";
        private const String ID_FV_EVENTEDIT_TYPE_SPLITTER_1x4 = "ID_FV_EVENTEDIT_TYPE_SPLITTER_1x4";
        private const String ID_FV_EVENTEDIT_TYPE_SPLITTER_1x8 = "ID_FV_EVENTEDIT_TYPE_SPLITTER_1x8";
        private const String ID_FV_EVENTEDIT_TYPE_SPLITTER_1x16 = "ID_FV_EVENTEDIT_TYPE_SPLITTER_1x16";
        private const String ID_FV_EVENTEDIT_TYPE_SPLITTER_1x32 = "ID_FV_EVENTEDIT_TYPE_SPLITTER_1x32";
        private const String ID_FV_EVENTEDIT_TYPE_SPLITTER_1x64 = "ID_FV_EVENTEDIT_TYPE_SPLITTER_1x64";
        private const String ID_FV_EVENTEDIT_TYPE_SPLITTER_1x128 = "ID_FV_EVENTEDIT_TYPE_SPLITTER_1x128";
        private const String ID_FV_EVENTEDIT_TYPE_MACROBEND = "ID_FV_EVENTEDIT_TYPE_MACROBEND";
        private const String ID_FV_EVENTEDIT_EXECUTE = "ID_FV_EVENTEDIT_EXECUTE";
        private const String ID_EVENT_LOSSMODE_UPDATE = "ID_EVENT_LOSSMODE_UPDATE";

        // ID_SERVER_STATE
        private const String ID_SERVER_STATE = "ID_SERVER_STATE";
        /// <summary>
        /// There are ten server states, from INITIALIZING to FILEACCESS.
        /// ID_SERVER_STATE_CONNECTIONCHECK contains the text of ID_CONNECTIONCHECK after the group
        /// prefix, but the two whole strings differ.
        /// </summary>
        private const String ID_SERVER_STATE_INITIALIZING = "ID_SERVER_STATE_INITIALIZING";
        private const String ID_SERVER_STATE_IDLE = "ID_SERVER_STATE_IDLE";
        private const String ID_SERVER_STATE_PREPAREMEASURE = "ID_SERVER_STATE_PREPAREMEASURE";
        private const String ID_SERVER_STATE_CONNECTIONCHECK = "ID_SERVER_STATE_CONNECTIONCHECK";
        private const String ID_SERVER_STATE_AUTOSETTING = "ID_SERVER_STATE_AUTOSETTING";
        private const String ID_SERVER_STATE_PARAMSETTING = "ID_SERVER_STATE_PARAMSETTING";
        private const String ID_SERVER_STATE_AVERAGING = "ID_SERVER_STATE_AVERAGING";
        private const String ID_SERVER_STATE_REALTIME = "ID_SERVER_STATE_REALTIME";
        private const String ID_SERVER_STATE_ANALYZING = "ID_SERVER_STATE_ANALYZING";
        private const String ID_SERVER_STATE_FILEACCESS = "ID_SERVER_STATE_FILEACCESS";

        // ID_MEAS_MODE
        private const String ID_MEAS_MODE = "ID_MEAS_MODE";
        private const String ID_MEAS_MODE_AVERAGE = "ID_MEAS_MODE_AVERAGE";
        private const String ID_MEAS_MODE_REALTIME = "ID_MEAS_MODE_REALTIME";
        private const String ID_ACTIVEFIBERCHECK_DONE = "ID_ACTIVEFIBERCHECK_DONE";
        private const String ID_CONNECTIONCHECK_DONE = "ID_CONNECTIONCHECK_DONE";
        private const String ID_BEHINDPOWERCHECK_DONE = "ID_BEHINDPOWERCHECK_DONE";
        private const String ID_DYNAMIC_RANGE_DEFAULT = "ID_DYNAMIC_RANGE_DEFAULT";
        /// <summary>
        /// This key is separate from ID_IOR and ID_ACTIVE_WAVEFORM_IOR. All three contain the text
        /// IOR but are three different keys, and none of them holds the IOR_MIN to IOR_MAX limits
        /// itself.
        /// </summary>
        private const String ID_REFERENCE_IOR = "ID_REFERENCE_IOR";
        private const String ID_INTERNAL_LAUNCH_FIBER_LENGTH = "ID_INTERNAL_LAUNCH_FIBER_LENGTH";

        // ID_ACTIVE_WAVEFORM
        private const String ID_ACTIVE_WAVEFORM_FIBERTYPE = "ID_ACTIVE_WAVEFORM_FIBERTYPE";
        private const String ID_ACTIVE_WAVEFORM_FIBERTYPE_MM = "ID_ACTIVE_WAVEFORM_FIBERTYPE_MM";
        private const String ID_ACTIVE_WAVEFORM_FIBERTYPE_SM = "ID_ACTIVE_WAVEFORM_FIBERTYPE_SM";
        private const String ID_ACTIVE_WAVEFORM_WAVELENGTH = "ID_ACTIVE_WAVEFORM_WAVELENGTH";
        private const String ID_ACTIVE_WAVEFORM_DYNAMICRANGE = "ID_ACTIVE_WAVEFORM_DYNAMICRANGE";
        private const String ID_ACTIVE_WAVEFORM_DISTANCERANGE_BEFORE = "ID_ACTIVE_WAVEFORM_DISTANCERANGE_BEFORE";
        /// <summary>
        /// This key is a prefix of the _BEFORE key declared just above it, so a prefix test cannot
        /// tell the two apart.
        /// </summary>
        private const String ID_ACTIVE_WAVEFORM_DISTANCERANGE = "ID_ACTIVE_WAVEFORM_DISTANCERANGE";
        private const String ID_ACTIVE_WAVEFORM_MEAS_DISTANCERANGE = "ID_ACTIVE_WAVEFORM_MEAS_DISTANCERANGE";
        private const String ID_ACTIVE_WAVEFORM_PULSEWIDTH = "ID_ACTIVE_WAVEFORM_PULSEWIDTH";
        private const String ID_ACTIVE_WAVEFORM_RESOLUTION = "ID_ACTIVE_WAVEFORM_RESOLUTION";
        private const String ID_ACTIVE_WAVEFORM_TIMEDON = "ID_ACTIVE_WAVEFORM_TIMEDON";
        private const String ID_ACTIVE_WAVEFORM_AVGCOUNT = "ID_ACTIVE_WAVEFORM_AVGCOUNT";
        private const String ID_ACTIVE_WAVEFORM_AVGTIME = "ID_ACTIVE_WAVEFORM_AVGTIME";
        private const String ID_ACTIVE_WAVEFORM_SCHEDULED_AVGTIME = "ID_ACTIVE_WAVEFORM_SCHEDULED_AVGTIME";
        private const String ID_ACTIVE_WAVEFORM_ONE_MEAS_AVGTIME = "ID_ACTIVE_WAVEFORM_ONE_MEAS_AVGTIME";
        private const String ID_ACTIVE_WAVEFORM_ONE_PULSE_SCHEDULED_AVGTIME = "ID_ACTIVE_WAVEFORM_ONE_PULSE_SCHEDULED_AVGTIME";
        private const String ID_ACTIVE_WAVEFORM_IOR = "ID_ACTIVE_WAVEFORM_IOR";
        private const String ID_ACTIVE_WAVEFORM_BSC = "ID_ACTIVE_WAVEFORM_BSC";
        private const String ID_ACTIVE_WAVEFORM_HORIZONTALSHIFT_BEFORE = "ID_ACTIVE_WAVEFORM_HORIZONTALSHIFT_BEFORE";
        /// <summary>
        /// As with the distance range pair, this key is a prefix of the _BEFORE key above it, so
        /// only a whole-string comparison separates them.
        /// </summary>
        private const String ID_ACTIVE_WAVEFORM_HORIZONTALSHIFT = "ID_ACTIVE_WAVEFORM_HORIZONTALSHIFT";
        private const String ID_ACTIVE_WAVEFORM_VERTICALSHIFT = "ID_ACTIVE_WAVEFORM_VERTICALSHIFT";
        private const String ID_ACTIVE_WAVEFORM_SAMPLMODE = "ID_ACTIVE_WAVEFORM_SAMPLMODE";
        private const String ID_ACTIVE_WAVEFORM_REALTIMEAVERAGE = "ID_ACTIVE_WAVEFORM_REALTIMEAVERAGE";
        private const String ID_ACTIVE_WAVEFORM_INTERNAL_LAUNCH_FIBER_LENGTH = "ID_ACTIVE_WAVEFORM_INTERNAL_LAUNCH_FIBER_LENGTH";
        private const String ID_ACTIVE_WAVEFORM_ATTN = "ID_ACTIVE_WAVEFORM_ATTN";
        private const String ID_ACTIVE_WAVEFORM_FILENAME = "ID_ACTIVE_WAVEFORM_FILENAME";
        private const String ID_ACTIVE_WAVEFORM_HASPAIR = "ID_ACTIVE_WAVEFORM_HASPAIR";
        private const String ID_ACTIVE_WAVEFORM_MULTIPULSE_STEP = "ID_ACTIVE_WAVEFORM_MULTIPULSE_STEP";
        private const String ID_ACTIVE_WAVEFORM_EXISTS = "ID_ACTIVE_WAVEFORM_EXISTS";
        private const String ID_SYSTEM_FILETITLE = "ID_SYSTEM_FILETITLE";

        // ID_GRAPH_VIEW
        private const String ID_GRAPH_VIEW_MINXKM = "ID_GRAPH_VIEW_MINXKM";
        /// <summary>
        /// The view keys give a minimum, a maximum, a start and an extent, each once in KM and once
        /// in DB, for eight keys in all.
        /// </summary>
        private const String ID_GRAPH_VIEW_MINYDB = "ID_GRAPH_VIEW_MINYDB";
        private const String ID_GRAPH_VIEW_MAXXKM = "ID_GRAPH_VIEW_MAXXKM";
        private const String ID_GRAPH_VIEW_MAXYDB = "ID_GRAPH_VIEW_MAXYDB";
        private const String ID_GRAPH_VIEW_STARTKM = "ID_GRAPH_VIEW_STARTKM";
        private const String ID_GRAPH_VIEW_STARTDB = "ID_GRAPH_VIEW_STARTDB";
        private const String ID_GRAPH_VIEW_EXTENTKM = "ID_GRAPH_VIEW_EXTENTKM";
        private const String ID_GRAPH_VIEW_EXTENTDB = "ID_GRAPH_VIEW_EXTENTDB";
        /// <summary>
        /// ID_GRAPH_OPERATION_MODE is itself a prefix of each of the six operation modes that
        /// follow it, from PREV to CURSOR.
        /// </summary>
        private const String ID_GRAPH_OPERATION_MODE = "ID_GRAPH_OPERATION_MODE";
        private const String ID_GRAPH_OPERATION_MODE_PREV = "ID_GRAPH_OPERATION_MODE_PREV";
        private const String ID_GRAPH_OPERATION_MODE_ZOOMIN = "ID_GRAPH_OPERATION_MODE_ZOOMIN";
        private const String ID_GRAPH_OPERATION_MODE_ZOOMOUT = "ID_GRAPH_OPERATION_MODE_ZOOMOUT";
        private const String ID_GRAPH_OPERATION_MODE_VIEWALL = "ID_GRAPH_OPERATION_MODE_VIEWALL";
        private const String ID_GRAPH_OPERATION_MODE_MOVE = "ID_GRAPH_OPERATION_MODE_MOVE";
        private const String ID_GRAPH_OPERATION_MODE_CURSOR = "ID_GRAPH_OPERATION_MODE_CURSOR";
        private const String ID_TRACEVIEW_ANALYSIS_MODE = "ID_TRACEVIEW_ANALYSIS_MODE";

        // ID_ACTIVE_CURSOR
        private const String ID_ACTIVE_CURSOR = "ID_ACTIVE_CURSOR";
        /// <summary>
        /// There are six cursors: A, B and four LSA cursors numbered 1 to 4.
        /// </summary>
        private const String ID_ACTIVE_CURSOR_A = "ID_ACTIVE_CURSOR_A";
        private const String ID_ACTIVE_CURSOR_B = "ID_ACTIVE_CURSOR_B";
        private const String ID_ACTIVE_CURSOR_LSA1 = "ID_ACTIVE_CURSOR_LSA1";
        private const String ID_ACTIVE_CURSOR_LSA2 = "ID_ACTIVE_CURSOR_LSA2";
        private const String ID_ACTIVE_CURSOR_LSA3 = "ID_ACTIVE_CURSOR_LSA3";
        private const String ID_ACTIVE_CURSOR_LSA4 = "ID_ACTIVE_CURSOR_LSA4";
        private const String ID_CURSOR_DISTANCE_A = "ID_CURSOR_DISTANCE_A";
        private const String ID_CURSOR_DISTANCE_B = "ID_CURSOR_DISTANCE_B";
        private const String ID_CURSOR_DISTANCE_AB_SPAN = "ID_CURSOR_DISTANCE_AB_SPAN";
        /// <summary>
        /// The offset keys come in four sets of four: a plain set and one set each for SPLICE, 2PT
        /// and DBKM, the same stems used by three of the loss modes. Each set numbers the LSA
        /// cursors from 1 to 4, giving sixteen keys.
        /// </summary>
        private const String ID_LSACURSOR_OFFSET_LSA1 = "ID_LSACURSOR_OFFSET_LSA1";
        private const String ID_LSACURSOR_OFFSET_LSA2 = "ID_LSACURSOR_OFFSET_LSA2";
        private const String ID_LSACURSOR_OFFSET_LSA3 = "ID_LSACURSOR_OFFSET_LSA3";
        private const String ID_LSACURSOR_OFFSET_LSA4 = "ID_LSACURSOR_OFFSET_LSA4";
        private const String ID_LSACURSOR_OFFSET_SPLICE_LSA1 = "ID_LSACURSOR_OFFSET_SPLICE_LSA1";
        private const String ID_LSACURSOR_OFFSET_SPLICE_LSA2 = "ID_LSACURSOR_OFFSET_SPLICE_LSA2";
        private const String ID_LSACURSOR_OFFSET_SPLICE_LSA3 = "ID_LSACURSOR_OFFSET_SPLICE_LSA3";
        private const String ID_LSACURSOR_OFFSET_SPLICE_LSA4 = "ID_LSACURSOR_OFFSET_SPLICE_LSA4";
        private const String ID_LSACURSOR_OFFSET_2PT_LSA1 = "ID_LSACURSOR_OFFSET_2PT_LSA1";
        private const String ID_LSACURSOR_OFFSET_2PT_LSA2 = "ID_LSACURSOR_OFFSET_2PT_LSA2";
        private const String ID_LSACURSOR_OFFSET_2PT_LSA3 = "ID_LSACURSOR_OFFSET_2PT_LSA3";
        private const String ID_LSACURSOR_OFFSET_2PT_LSA4 = "ID_LSACURSOR_OFFSET_2PT_LSA4";
        private const String ID_LSACURSOR_OFFSET_DBKM_LSA1 = "ID_LSACURSOR_OFFSET_DBKM_LSA1";
        private const String ID_LSACURSOR_OFFSET_DBKM_LSA2 = "ID_LSACURSOR_OFFSET_DBKM_LSA2";
        private const String ID_LSACURSOR_OFFSET_DBKM_LSA3 = "ID_LSACURSOR_OFFSET_DBKM_LSA3";
        private const String ID_LSACURSOR_OFFSET_DBKM_LSA4 = "ID_LSACURSOR_OFFSET_DBKM_LSA4";
        private const String ID_ACTIVE_CURSOR_DISTANCE = "ID_ACTIVE_CURSOR_DISTANCE";
        private const String ID_ACTIVE_CURSOR_STEP_DISTANCE = "ID_ACTIVE_CURSOR_STEP_DISTANCE";
        private const String ID_GRAPH_VIEWRANGEKM_MIN = "ID_GRAPH_VIEWRANGEKM_MIN";
        private const String ID_GRAPH_VIEWRANGEKM_MAX = "ID_GRAPH_VIEWRANGEKM_MAX";
        private const String ID_LSA_LOSS = "ID_LSA_LOSS";
        private const String ID_ADJUSTIOR_CURSORA = "ID_ADJUSTIOR_CURSORA";

        // ID_MODELNUMBER
        private const String ID_MODELNUMBER = "ID_MODELNUMBER";
        /// <summary>
        /// There are four model number values in a row. They differ only in the two digits before
        /// the final A.
        /// </summary>
        private const String ID_MODELNUMBER_MU100020A = "ID_MODELNUMBER_MU100020A";
        private const String ID_MODELNUMBER_MU100021A = "ID_MODELNUMBER_MU100021A";
        private const String ID_MODELNUMBER_MU100022A = "ID_MODELNUMBER_MU100022A";
        private const String ID_MODELNUMBER_MU100023A = "ID_MODELNUMBER_MU100023A";

        // ID_VFL
        private const String ID_VFL_OPTION = "ID_VFL_OPTION";
        /// <summary>
        /// ID_VFL is a prefix of ID_VFL_OPTION, declared just above it, and of ID_VFL_ON,
        /// ID_VFL_OFF and ID_VFL_MODULATION.
        /// </summary>
        private const String ID_VFL = "ID_VFL";
        private const String ID_VFL_ON = "ID_VFL_ON";
        private const String ID_VFL_OFF = "ID_VFL_OFF";
        private const String ID_VFL_MODULATION = "ID_VFL_MODULATION";

        // ID_CONNECTOR_OPTION
        private const String ID_CONNECTOR_OPTION = "ID_CONNECTOR_OPTION";
        private const String ID_CONNECTOR_OPTION_UPC = "ID_CONNECTOR_OPTION_UPC";
        private const String ID_CONNECTOR_OPTION_APC = "ID_CONNECTOR_OPTION_APC";

        // ID_DYNAMICRANGE_OPTION
        private const String ID_DYNAMICRANGE_OPTION = "ID_DYNAMICRANGE_OPTION";
        /// <summary>
        /// The group holds NONE and three ranges, 35, 40 and 45 dB, which rise in steps of 5 dB.
        /// </summary>
        private const String ID_DYNAMICRANGE_OPTION_NONE = "ID_DYNAMICRANGE_OPTION_NONE";
        private const String ID_DYNAMICRANGE_OPTION_35DB = "ID_DYNAMICRANGE_OPTION_35DB";
        private const String ID_DYNAMICRANGE_OPTION_40DB = "ID_DYNAMICRANGE_OPTION_40DB";
        private const String ID_DYNAMICRANGE_OPTION_45DB = "ID_DYNAMICRANGE_OPTION_45DB";

        // ID_SERIALNO
        private const String ID_SERIALNO_CONTROLLER = "ID_SERIALNO_CONTROLLER";
        private const String ID_SERIALNO_MODULE = "ID_SERIALNO_MODULE";
        private const String ID_VERIFICATION_PERIOD = "ID_VERIFICATION_PERIOD";

        // Test control
        private const String ID_INITIALIZE_FINISHED = "ID_INITIALIZE_FINISHED";
        private const String ID_START_AVERAGING_TEST = "ID_START_AVERAGING_TEST";
        private const String ID_START_REALTIME_TEST = "ID_START_REALTIME_TEST";
        private const String ID_STOP_TEST = "ID_STOP_TEST";
        private const String ID_ABORT_TEST = "ID_ABORT_TEST";
        private const String ID_CONTINUE_TEST = "ID_CONTINUE_TEST";
        private const String ID_CANCEL_TEST = "ID_CANCEL_TEST";
        private const String ID_TRACE_UPDATED = "ID_TRACE_UPDATED";
        private const String ID_RESET_VERTICALSHIFT = "ID_RESET_VERTICALSHIFT";
        private const String ID_RESET_HORIZONTALSHIFT = "ID_RESET_HORIZONTALSHIFT";
        private const String ID_ANALYZE = "ID_ANALYZE";
        private const String ID_DEFAULT_LSA = "ID_DEFAULT_LSA";
        private const String ID_CALC_ORL = "ID_CALC_ORL";
        private const String ID_FV_CALC_ORL = "ID_FV_CALC_ORL";

        // ID_AUTO_SAVE
        private const String ID_START_AUTO_SAVE = "ID_START_AUTO_SAVE";
        private const String ID_SOR_PROPERTY_UPDATE = "ID_SOR_PROPERTY_UPDATE";
        private const String ID_AUTO_SAVE = "ID_AUTO_SAVE";
        /// <summary>
        /// ID_AUTO_SAVE takes PROMPT, ON or NONE, while ID_SAVE_RESULT_MODE below takes MANUAL or
        /// AUTO. The two groups keep separate value strings.
        /// </summary>
        private const String ID_AUTO_SAVE_PROMPT = "ID_AUTO_SAVE_PROMPT";
        private const String ID_AUTO_SAVE_ON = "ID_AUTO_SAVE_ON";
        private const String ID_AUTO_SAVE_NONE = "ID_AUTO_SAVE_NONE";
        private const String ID_AUTOSAVE_CONFIG_LAUNCH_SCPI = "ID_AUTOSAVE_CONFIG_LAUNCH_SCPI";
        private const String ID_AUTOSAVE_RESULT_ENABLED = "ID_AUTOSAVE_RESULT_ENABLED";
        private const String ID_SAVE_RESULT_MODE = "ID_SAVE_RESULT_MODE";
        private const String ID_SAVE_RESULT_MODE_MANUAL = "ID_SAVE_RESULT_MODE_MANUAL";
        private const String ID_SAVE_RESULT_MODE_AUTO = "ID_SAVE_RESULT_MODE_AUTO";
        private const String ID_DATA_READY = "ID_DATA_READY";

        // ID_EVENTTABLE
        private const String ID_EVENTTABLE = "ID_EVENTTABLE";
        /// <summary>
        /// ID_EVENTTABLE_UPDATE is a prefix of each of the six keys after it, from _COMPLETE to
        /// _FOR_MULTIPULSE.
        /// </summary>
        private const String ID_EVENTTABLE_UPDATE = "ID_EVENTTABLE_UPDATE";
        private const String ID_EVENTTABLE_UPDATE_COMPLETE = "ID_EVENTTABLE_UPDATE_COMPLETE";
        private const String ID_EVENTTABLE_UPDATE_PERMISSION = "ID_EVENTTABLE_UPDATE_PERMISSION";
        private const String ID_EVENTTABLE_UPDATE_REQUEST = "ID_EVENTTABLE_UPDATE_REQUEST";
        private const String ID_EVENTTABLE_UPDATE_WITH_CALC_ORL = "ID_EVENTTABLE_UPDATE_WITH_CALC_ORL";
        private const String ID_EVENTTABLE_UPDATE_WITH_FORCE_CALC_ORL = "ID_EVENTTABLE_UPDATE_WITH_FORCE_CALC_ORL";
        private const String ID_EVENTTABLE_UPDATE_FOR_MULTIPULSE = "ID_EVENTTABLE_UPDATE_FOR_MULTIPULSE";

        // ID_SUMMARY
        private const String ID_SUMMARY_RESULT = "ID_SUMMARY_RESULT";
        private const String ID_SUMMARY_RESULT_NONE = "ID_SUMMARY_RESULT_NONE";
        private const String ID_SUMMARY_RESULT_PASS = "ID_SUMMARY_RESULT_PASS";
        private const String ID_SUMMARY_RESULT_FAIL = "ID_SUMMARY_RESULT_FAIL";
        private const String ID_SUMMARY_EV_COUNT = "ID_SUMMARY_EV_COUNT";
        private const String ID_SUMMARY_LATENCY = "ID_SUMMARY_LATENCY";
        private const String ID_SUMMARY_FIBERLENGTH = "ID_SUMMARY_FIBERLENGTH";
        private const String ID_SUMMARY_TOTALLOSS = "ID_SUMMARY_TOTALLOSS";
        private const String ID_SUMMARY_ORL = "ID_SUMMARY_ORL";
        /// <summary>
        /// The FV summary keys come in threes, SHORT, MID and LONG, for wavelength, total loss and
        /// ORL. The nine keys line up by suffix.
        /// </summary>
        private const String ID_SUMMARY_FV_WAVELENGTH_SHORT = "ID_SUMMARY_FV_WAVELENGTH_SHORT";
        private const String ID_SUMMARY_FV_WAVELENGTH_MID = "ID_SUMMARY_FV_WAVELENGTH_MID";
        private const String ID_SUMMARY_FV_WAVELENGTH_LONG = "ID_SUMMARY_FV_WAVELENGTH_LONG";
        private const String ID_SUMMARY_FV_TOTALLOSS_SHORT = "ID_SUMMARY_FV_TOTALLOSS_SHORT";
        private const String ID_SUMMARY_FV_TOTALLOSS_MID = "ID_SUMMARY_FV_TOTALLOSS_MID";
        private const String ID_SUMMARY_FV_TOTALLOSS_LONG = "ID_SUMMARY_FV_TOTALLOSS_LONG";
        private const String ID_SUMMARY_FV_ORL_SHORT = "ID_SUMMARY_FV_ORL_SHORT";
        private const String ID_SUMMARY_FV_ORL_MID = "ID_SUMMARY_FV_ORL_MID";
        private const String ID_SUMMARY_FV_ORL_LONG = "ID_SUMMARY_FV_ORL_LONG";

        // ID_CONNECTIONCHECK_STATE
        private const String ID_CONNECTIONCHECK_LEVEL = "ID_CONNECTIONCHECK_LEVEL";
        private const String ID_CONNECTIONCHECK_STATE = "ID_CONNECTIONCHECK_STATE";
        private const String ID_CONNECTIONCHECK_STATE_GETREADY = "ID_CONNECTIONCHECK_STATE_GETREADY";
        private const String ID_CONNECTIONCHECK_STATE_POOR = "ID_CONNECTIONCHECK_STATE_POOR";
        private const String ID_CONNECTIONCHECK_STATE_FAIR = "ID_CONNECTIONCHECK_STATE_FAIR";
        private const String ID_CONNECTIONCHECK_STATE_GOOD = "ID_CONNECTIONCHECK_STATE_GOOD";
        private const String ID_CONNECTIONCHECK_TIMELEFT = "ID_CONNECTIONCHECK_TIMELEFT";
        private const String ID_LOSSVALUE = "ID_LOSSVALUE";
        private const String ID_REFLECTANCEVALUE = "ID_REFLECTANCEVALUE";
        private const String ID_TEMPLATE_WAVEFORM_EXISTS = "ID_TEMPLATE_WAVEFORM_EXISTS";
        private const String ID_OVERLAY_WAVEFORM_EXISTS = "ID_OVERLAY_WAVEFORM_EXISTS";

        // ID_MESSAGE
        private const String ID_MESSAGE_SCREENLOCK = "ID_MESSAGE_SCREENLOCK";
        /// <summary>
        /// Keys starting with ID_MESSAGE_ cover the screen lock, the waits, the query and the
        /// responses at the end of this group. No ID_MESSAGECONTENT_ key has an underscore right
        /// after MESSAGE, so a prefix test for ID_MESSAGE_ matches none of them.
        /// </summary>
        private const String ID_MESSAGE_NO_RESPONSE = "ID_MESSAGE_NO_RESPONSE";
        private const String ID_MESSAGE_OK_WAIT = "ID_MESSAGE_OK_WAIT";
        private const String ID_MESSAGE_CANCEL_WAIT = "ID_MESSAGE_CANCEL_WAIT";
        private const String ID_MESSAGE_QUERY_YESNO = "ID_MESSAGE_QUERY_YESNO";
        private const String ID_MESSAGECONTENT_NOMESSAGE = "ID_MESSAGECONTENT_NOMESSAGE";
        private const String ID_MESSAGECONTENT_TESTMESSAGE1 = "ID_MESSAGECONTENT_TESTMESSAGE1";
        private const String ID_MESSAGECONTENT_STARTUP = "ID_MESSAGECONTENT_STARTUP";
        private const String ID_MESSAGECONTENT_SHUTDOWN = "ID_MESSAGECONTENT_SHUTDOWN";
        private const String ID_MESSAGECONTENT_LOADPREVSETTING = "ID_MESSAGECONTENT_LOADPREVSETTING";
        private const String ID_MESSAGECONTENT_GENERATING_RESULT = "ID_MESSAGECONTENT_GENERATING_RESULT";
        private const String ID_MESSAGECONTENT_LOADING_RESULT = "ID_MESSAGECONTENT_LOADING_RESULT";
        private const String ID_MESSAGECONTENT_GENERATING_SETUP = "ID_MESSAGECONTENT_GENERATING_SETUP";
        private const String ID_MESSAGECONTENT_LOADING_SETUP = "ID_MESSAGECONTENT_LOADING_SETUP";
        private const String ID_MESSAGECONTENT_ANALYZING = "ID_MESSAGECONTENT_ANALYZING";
        private const String ID_MESSAGECONTENT_FILE_EXISTS_ERROR = "ID_MESSAGECONTENT_FILE_EXISTS_ERROR";
        private const String ID_MESSAGECONTENT_ACTIVE_FIBER = "ID_MESSAGECONTENT_ACTIVE_FIBER";
        private const String ID_MESSAGECONTENT_OFFSET_ERROR = "ID_MESSAGECONTENT_OFFSET_ERROR";
        private const String ID_MESSAGECONTENT_LOAD_FAIL = "ID_MESSAGECONTENT_LOAD_FAIL";
        private const String ID_MESSAGECONTENT_LOAD_CONFLICT = "ID_MESSAGECONTENT_LOAD_CONFLICT";
        private const String ID_MESSAGECONTENT_LOAD_DIFFERENT_WAVE = "ID_MESSAGECONTENT_LOAD_DIFFERENT_WAVE";
        private const String ID_MESSAGECONTENT_SAVE_NO_DISKSPACE = "ID_MESSAGECONTENT_SAVE_NO_DISKSPACE";
        private const String ID_MESSAGECONTENT_WRITE_ERROR = "ID_MESSAGECONTENT_WRITE_ERROR";
        /// <summary>
        /// Add and edit each have four messages with the same suffixes in the same order: OVERLAP,
        /// LOSSMODE_ERROR, FORWARD_OUT_OF_RANGE and OUTSIDE_OUT_OF_RANGE.
        /// </summary>
        private const String ID_MESSAGECONTENT_ADDEVENT_OVERLAP = "ID_MESSAGECONTENT_ADDEVENT_OVERLAP";
        private const String ID_MESSAGECONTENT_ADDEVENT_LOSSMODE_ERROR = "ID_MESSAGECONTENT_ADDEVENT_LOSSMODE_ERROR";
        private const String ID_MESSAGECONTENT_ADDEVENT_FORWARD_OUT_OF_RANGE = "ID_MESSAGECONTENT_ADDEVENT_FORWARD_OUT_OF_RANGE";
        private const String ID_MESSAGECONTENT_ADDEVENT_OUTSIDE_OUT_OF_RANGE = "ID_MESSAGECONTENT_ADDEVENT_OUTSIDE_OUT_OF_RANGE";
        private const String ID_MESSAGECONTENT_EDITEVENT_OVERLAP = "ID_MESSAGECONTENT_EDITEVENT_OVERLAP";
        private const String ID_MESSAGECONTENT_EDITEVENT_LOSSMODE_ERROR = "ID_MESSAGECONTENT_EDITEVENT_LOSSMODE_ERROR";
        private const String ID_MESSAGECONTENT_EDITEVENT_FORWARD_OUT_OF_RANGE = "ID_MESSAGECONTENT_EDITEVENT_FORWARD_OUT_OF_RANGE";
        private const String ID_MESSAGECONTENT_EDITEVENT_OUTSIDE_OUT_OF_RANGE = "ID_MESSAGECONTENT_EDITEVENT_OUTSIDE_OUT_OF_RANGE";
        private const String ID_MESSAGECONTENT_DELETEEVENT_TYPEEND = "ID_MESSAGECONTENT_DELETEEVENT_TYPEEND";
        private const String ID_MESSAGECONTENT_AUTOPATCHCORD_FAIL = "ID_MESSAGECONTENT_AUTOPATCHCORD_FAIL";
        private const String ID_MESSAGECONTENT_FILELOAD_FAILED_OVERLAY_LIMIT = "ID_MESSAGECONTENT_FILELOAD_FAILED_OVERLAY_LIMIT";
        private const String ID_MESSAGECONTENT_NOTRACE_ERROR = "ID_MESSAGECONTENT_NOTRACE_ERROR";
        private const String ID_MESSAGECONTENT_NOTRACE_ERROR_FOR_REPORT = "ID_MESSAGECONTENT_NOTRACE_ERROR_FOR_REPORT";
        private const String ID_MESSAGECONTENT_EDITEVENT_PATCHCORD_STARTEND = "ID_MESSAGECONTENT_EDITEVENT_PATCHCORD_STARTEND";
        private const String ID_MESSAGECONTENT_DELETEEVENT_PATCHCORD_STARTEND = "ID_MESSAGECONTENT_DELETEEVENT_PATCHCORD_STARTEND";
        private const String ID_MESSAGECONTENT_WRITE_ERROR_CALIB_PERIOD = "ID_MESSAGECONTENT_WRITE_ERROR_CALIB_PERIOD";
        private const String ID_MESSAGECONTENT_READ_ERROR_CALIB_PERIOD = "ID_MESSAGECONTENT_READ_ERROR_CALIB_PERIOD";
        private const String ID_MESSAGECONTENT_HEALTHCHECK_ERROR_MEASURE = "ID_MESSAGECONTENT_HEALTHCHECK_ERROR_MEASURE";
        private const String ID_MESSAGECONTENT_HEALTHCHECK_ERROR_UNITROM = "ID_MESSAGECONTENT_HEALTHCHECK_ERROR_UNITROM";
        private const String ID_MESSAGECONTENT_HEALTHCHECK_ERROR_CALIBROM = "ID_MESSAGECONTENT_HEALTHCHECK_ERROR_CALIBROM";
        private const String ID_MESSAGECONTENT_LOAD_LISTMISSMATCH = "ID_MESSAGECONTENT_LOAD_LISTMISSMATCH";
        private const String ID_MESSAGECONTENT_ZEROSETTING = "ID_MESSAGECONTENT_ZEROSETTING";
        private const String ID_MESSAGECONTENT_ZEROSETFAILED = "ID_MESSAGECONTENT_ZEROSETFAILED";
        /// <summary>
        /// There are four responses: OK, CANCEL, YES and NO. By name, OK and CANCEL go with
        /// ID_MESSAGE_OK_WAIT and ID_MESSAGE_CANCEL_WAIT, and YES and NO go with
        /// ID_MESSAGE_QUERY_YESNO.
        /// </summary>
        private const String ID_MESSAGE_RESPONSE_OK = "ID_MESSAGE_RESPONSE_OK";
        private const String ID_MESSAGE_RESPONSE_CANCEL = "ID_MESSAGE_RESPONSE_CANCEL";
        private const String ID_MESSAGE_RESPONSE_YES = "ID_MESSAGE_RESPONSE_YES";
        private const String ID_MESSAGE_RESPONSE_NO = "ID_MESSAGE_RESPONSE_NO";

        // ID_RESULT_FILELOAD
        private const String ID_RESULT_FILELOAD = "ID_RESULT_FILELOAD";
        private const String ID_RESULT_FILELOAD_NOTFINISHED = "ID_RESULT_FILELOAD_NOTFINISHED";
        private const String ID_RESULT_FILELOAD_SUCCESS = "ID_RESULT_FILELOAD_SUCCESS";
        private const String ID_RESULT_FILELOAD_FAILED = "ID_RESULT_FILELOAD_FAILED";
        private const String ID_ERROR_CODE = "ID_ERROR_CODE";
        private const String ID_READONLY_SERVER = "ID_READONLY_SERVER";
        private const String ID_ANALYZE_PERMISSION = "ID_ANALYZE_PERMISSION";

        // ID_LSLIGHTSOURCE
        private const String ID_LSLIGHTSOURCE = "ID_LSLIGHTSOURCE";
        private const String ID_LSLIGHTSOURCE_OFF = "ID_LSLIGHTSOURCE_OFF";
        private const String ID_LSLIGHTSOURCE_ON = "ID_LSLIGHTSOURCE_ON";
        private const String ID_LSWAVELENGTH = "ID_LSWAVELENGTH";
        /// <summary>
        /// The five light source wavelengths are a subset of the seven power meter wavelengths
        /// below, which add 1490 and 1650. The OLTS class does not use a fixed list here and takes
        /// its light source wavelengths from InstrumentInfo.
        /// </summary>
        private const String ID_LSWAVELENGTH_850 = "ID_LSWAVELENGTH_850";
        private const String ID_LSWAVELENGTH_1300 = "ID_LSWAVELENGTH_1300";
        private const String ID_LSWAVELENGTH_1310 = "ID_LSWAVELENGTH_1310";
        private const String ID_LSWAVELENGTH_1550 = "ID_LSWAVELENGTH_1550";
        private const String ID_LSWAVELENGTH_1625 = "ID_LSWAVELENGTH_1625";
        private const String ID_LSMODULATION = "ID_LSMODULATION";
        /// <summary>
        /// CW, 270HZ, 1KHZ and 2KHZ are the same four modulations, in the same order, as the OLTS
        /// output modes. The OLTS class stores its own text CW, 270Hz, 1kHz and 2kHz, which as
        /// written equals none of these key suffixes.
        /// </summary>
        private const String ID_LSMODULATION_CW = "ID_LSMODULATION_CW";
        private const String ID_LSMODULATION_270HZ = "ID_LSMODULATION_270HZ";
        private const String ID_LSMODULATION_1KHZ = "ID_LSMODULATION_1KHZ";
        private const String ID_LSMODULATION_2KHZ = "ID_LSMODULATION_2KHZ";

        // ID_PM (power meter)
        private const String ID_PMWAVELENGTH = "ID_PMWAVELENGTH";
        /// <summary>
        /// The seven power meter wavelengths, from 850 to 1650, are the same values in the same
        /// order as the PMWavelengths list the OLTS class builds in Init.
        /// </summary>
        private const String ID_PMWAVELENGTH_850 = "ID_PMWAVELENGTH_850";
        private const String ID_PMWAVELENGTH_1300 = "ID_PMWAVELENGTH_1300";
        private const String ID_PMWAVELENGTH_1310 = "ID_PMWAVELENGTH_1310";
        private const String ID_PMWAVELENGTH_1490 = "ID_PMWAVELENGTH_1490";
        private const String ID_PMWAVELENGTH_1550 = "ID_PMWAVELENGTH_1550";
        private const String ID_PMWAVELENGTH_1625 = "ID_PMWAVELENGTH_1625";
        private const String ID_PMWAVELENGTH_1650 = "ID_PMWAVELENGTH_1650";
        /// <summary>
        /// This key and the next two have the same names as the OLTS settings PMAverage,
        /// PMReference and PMThreshold. There, reference and threshold are doubles written with the
        /// invariant culture, and an average below 1 fails validation.
        /// </summary>
        private const String ID_PMAVERAGE = "ID_PMAVERAGE";
        private const String ID_PMREFERENCE = "ID_PMREFERENCE";
        private const String ID_PMTHRESHOLD = "ID_PMTHRESHOLD";
        private const String ID_PMPOWER = "ID_PMPOWER";
        private const String ID_PMSTATE = "ID_PMSTATE";
        private const String ID_PMSTATE_OK = "ID_PMSTATE_OK";
        private const String ID_PMSTATE_NG = "ID_PMSTATE_NG";
        private const String ID_PMSTATE_UNDER = "ID_PMSTATE_UNDER";
        private const String ID_PMSTATE_OVER = "ID_PMSTATE_OVER";
        private const String ID_PMLOSS = "ID_PMLOSS";
        private const String ID_PMMODULATION = "ID_PMMODULATION";
        /// <summary>
        /// The power meter has AUTO in addition to the four light source modulations, giving five
        /// values.
        /// </summary>
        private const String ID_PMMODULATION_AUTO = "ID_PMMODULATION_AUTO";
        private const String ID_PMMODULATION_CW = "ID_PMMODULATION_CW";
        private const String ID_PMMODULATION_270HZ = "ID_PMMODULATION_270HZ";
        private const String ID_PMMODULATION_1KHZ = "ID_PMMODULATION_1KHZ";
        private const String ID_PMMODULATION_2KHZ = "ID_PMMODULATION_2KHZ";
        private const String ID_MINIPM_START = "ID_MINIPM_START";
        private const String ID_PMSETZERO = "ID_PMSETZERO";
        private const String ID_CLOSE_DIALOG = "ID_CLOSE_DIALOG";
        private const String ID_RESETSETTINGS = "ID_RESETSETTINGS";
        private const String ID_OTDR_DEBUG_RESET_ERROR_AT_SCPI_COMMAND = "ID_OTDR_DEBUG_RESET_ERROR_AT_SCPI_COMMAND";

        // ID_SELFTEST
        private const String ID_START_SETLFTEST = "ID_START_SETLFTEST";
        private const String ID_SELFTEST_SUMMARY = "ID_SELFTEST_SUMMARY";
        private const String ID_SELFTEST_RESULT = "ID_SELFTEST_RESULT";
        private const String ID_SELFTEST_MODE = "ID_SELFTEST_MODE";

        // ID_WAVELENGTH_x_SELECTED
        private const String ID_WAVELENGTH_1310NM_SELECTED = "ID_WAVELENGTH_1310NM_SELECTED";
        private const String ID_WAVELENGTH_1550NM_SELECTED = "ID_WAVELENGTH_1550NM_SELECTED";
        private const String ID_WAVELENGTH_1625NM_SELECTED = "ID_WAVELENGTH_1625NM_SELECTED";
        private const String ID_WAVELENGTH_850NM_SELECTED = "ID_WAVELENGTH_850NM_SELECTED";
        private const String ID_WAVELENGTH_1300NM_SELECTED = "ID_WAVELENGTH_1300NM_SELECTED";
        private const String ID_OPEN_SUMMARY = "ID_OPEN_SUMMARY";

        // ID_CONSTRUCTION
        private const String ID_CONSTRUCTION_ACCEPT = "ID_CONSTRUCTION_ACCEPT";
        private const String ID_CONSTRUCTION_START = "ID_CONSTRUCTION_START";
        private const String ID_CONSTRUCTION_CANCEL = "ID_CONSTRUCTION_CANCEL";
        private const String ID_CONSTRUCTION_PREVIEW = "ID_CONSTRUCTION_PREVIEW";
        private const String ID_CONSTRUCTION_PROJECT_NAME = "ID_CONSTRUCTION_PROJECT_NAME";
        private const String ID_NUMBER_OF_FIBERS = "ID_NUMBER_OF_FIBERS";
        private const String ID_START_NUMBER = "ID_START_NUMBER";
        private const String ID_STORE_FOLDER = "ID_STORE_FOLDER";
        private const String ID_STORE_FOLDER_PATH = "ID_STORE_FOLDER_PATH";
        private const String ID_SAMPLE_FILENAME = "ID_SAMPLE_FILENAME";
        private const String ID_FILE_SAVE_VERIFY = "ID_FILE_SAVE_VERIFY";
        private const String ID_MACROBEND_ON = "ID_MACROBEND_ON";

        // ID_TEMPLATE
        private const String ID_TEMPLATE = "ID_TEMPLATE";
        /// <summary>
        /// ID_TEMPLATE is a prefix of each key in this group. It is also a prefix of
        /// ID_TEMPLATE_WAVEFORM_EXISTS, which is declared earlier among the connection check keys.
        /// </summary>
        private const String ID_TEMPLATE_FILENAME = "ID_TEMPLATE_FILENAME";
        private const String ID_TEMPLATE_EVENT_DETERMINE = "ID_TEMPLATE_EVENT_DETERMINE";
        private const String ID_TEMPLATE_EVENT_DETERMINE_TEMPLATE = "ID_TEMPLATE_EVENT_DETERMINE_TEMPLATE";
        private const String ID_TEMPLATE_EVENT_DETERMINE_MERGE = "ID_TEMPLATE_EVENT_DETERMINE_MERGE";
        private const String ID_TEMPLATE_TRACE_PRIORITY = "ID_TEMPLATE_TRACE_PRIORITY";
        private const String ID_TEMPLATE_DISTANCE_PERCENT = "ID_TEMPLATE_DISTANCE_PERCENT";
        private const String ID_TEMPLATE_DISTANCE_ABSOLUTE = "ID_TEMPLATE_DISTANCE_ABSOLUTE";
        private const String ID_TEMPLATE_HELIX_FACTOR = "ID_TEMPLATE_HELIX_FACTOR";
        private const String ID_TEMPLATE_HELIX_FACTOR_NONE = "ID_TEMPLATE_HELIX_FACTOR_NONE";
        private const String ID_TEMPLATE_HELIX_FACTOR_TEMPLATE_END = "ID_TEMPLATE_HELIX_FACTOR_TEMPLATE_END";
        private const String ID_TEMPLATE_HELIX_FACTOR_TRACE_END = "ID_TEMPLATE_HELIX_FACTOR_TRACE_END";

        /// <summary>
        /// These three general values have no group prefix, so they are distinct from grouped
        /// values such as ID_VFL_ON or ID_ALIGNOVERLAYS_OFF.
        /// </summary>
        private const String ID_NONE = "ID_NONE";
        private const String ID_ON = "ID_ON";
        private const String ID_OFF = "ID_OFF";

        // ID_PASSFAIL_MODE
        private const String ID_PASSFAIL_MODE = "ID_PASSFAIL_MODE";
        /// <summary>
        /// There are four modes: MANUAL, IEC, JIS and TIA. The names in ID_TESTSTANDARD below use
        /// the same four words after their prefix.
        /// </summary>
        private const String ID_PASSFAIL_MODE_MANUAL = "ID_PASSFAIL_MODE_MANUAL";
        private const String ID_PASSFAIL_MODE_IEC = "ID_PASSFAIL_MODE_IEC";
        private const String ID_PASSFAIL_MODE_JIS = "ID_PASSFAIL_MODE_JIS";
        private const String ID_PASSFAIL_MODE_TIA = "ID_PASSFAIL_MODE_TIA";

        // ID_TESTSTANDARD
        private const String ID_TESTSTANDARD = "ID_TESTSTANDARD";
        private const String ID_TESTSTANDARD_MANUAL = "ID_TESTSTANDARD_MANUAL";
        /// <summary>
        /// Besides MANUAL there are twenty-three standards: fifteen IEC, seven JIS and one TIA.
        /// Many are prefixes of others, such as ID_TESTSTANDARD_IEC_11801_2002 of its three _OF
        /// variants, so only a whole-string match picks the right standard.
        /// </summary>
        private const String ID_TESTSTANDARD_IEC_11801_2002 = "ID_TESTSTANDARD_IEC_11801_2002";
        private const String ID_TESTSTANDARD_IEC_11801_2002_OF300 = "ID_TESTSTANDARD_IEC_11801_2002_OF300";
        private const String ID_TESTSTANDARD_IEC_11801_2002_OF500 = "ID_TESTSTANDARD_IEC_11801_2002_OF500";
        private const String ID_TESTSTANDARD_IEC_11801_2002_OF2000 = "ID_TESTSTANDARD_IEC_11801_2002_OF2000";
        private const String ID_TESTSTANDARD_IEC_11801_2010 = "ID_TESTSTANDARD_IEC_11801_2010";
        private const String ID_TESTSTANDARD_IEC_11801_3_2017_OF300 = "ID_TESTSTANDARD_IEC_11801_3_2017_OF300";
        private const String ID_TESTSTANDARD_IEC_11801_3_2017_OF500 = "ID_TESTSTANDARD_IEC_11801_3_2017_OF500";
        private const String ID_TESTSTANDARD_IEC_11801_3_2017_OF2000 = "ID_TESTSTANDARD_IEC_11801_3_2017_OF2000";
        private const String ID_TESTSTANDARD_IEC_11801_3_2017 = "ID_TESTSTANDARD_IEC_11801_3_2017";
        private const String ID_TESTSTANDARD_IEC_14763_3 = "ID_TESTSTANDARD_IEC_14763_3";
        private const String ID_TESTSTANDARD_IEC_14763_3_2014 = "ID_TESTSTANDARD_IEC_14763_3_2014";
        private const String ID_TESTSTANDARD_IEC_14763_3_2018 = "ID_TESTSTANDARD_IEC_14763_3_2018";
        private const String ID_TESTSTANDARD_IEC_14763_3_PLINK = "ID_TESTSTANDARD_IEC_14763_3_PLINK";
        private const String ID_TESTSTANDARD_IEC_14763_3_2014_PLINK = "ID_TESTSTANDARD_IEC_14763_3_2014_PLINK";
        private const String ID_TESTSTANDARD_IEC_14763_3_2018_PLINK = "ID_TESTSTANDARD_IEC_14763_3_2018_PLINK";
        private const String ID_TESTSTANDARD_JIS_X5150_2004 = "ID_TESTSTANDARD_JIS_X5150_2004";
        private const String ID_TESTSTANDARD_JIS_X5150_2016 = "ID_TESTSTANDARD_JIS_X5150_2016";
        private const String ID_TESTSTANDARD_JIS_X5150_2016_OF300 = "ID_TESTSTANDARD_JIS_X5150_2016_OF300";
        private const String ID_TESTSTANDARD_JIS_X5150_2016_OF500 = "ID_TESTSTANDARD_JIS_X5150_2016_OF500";
        private const String ID_TESTSTANDARD_JIS_X5150_2016_OF2000 = "ID_TESTSTANDARD_JIS_X5150_2016_OF2000";
        private const String ID_TESTSTANDARD_JIS_X5151_2018 = "ID_TESTSTANDARD_JIS_X5151_2018";
        private const String ID_TESTSTANDARD_JIS_X5151_2018_PLINK = "ID_TESTSTANDARD_JIS_X5151_2018_PLINK";
        private const String ID_TESTSTANDARD_TIA_568_3_D = "ID_TESTSTANDARD_TIA_568_3_D";

        // ID_IEC
        private const String ID_IEC_SPLICE_COUNT = "ID_IEC_SPLICE_COUNT";
        /// <summary>
        /// These three keys match by name the fields m_IECNumberOfSplices, m_IECNumberOfConnectors
        /// and m_IECFiberLength. Those fields are DoubleValue even for the two counts.
        /// </summary>
        private const String ID_IEC_CONNECTOR_COUNT = "ID_IEC_CONNECTOR_COUNT";
        private const String ID_PASSFAIL_FIBER_LENGTH_IEC = "ID_PASSFAIL_FIBER_LENGTH_IEC";
        #endregion
        #region Setup: Members
        /// <summary>
        /// Setup values are stored as Object. A reader must cast each value back to the type it was
        /// stored as, and a wrong cast throws InvalidCastException at run time.
        /// </summary>
        private Dictionary<String, Object> setupMap;
        /// <summary>
        /// Header entries map one string key to one string value. A second Add with the same key
        /// throws an exception, while assignment through the indexer overwrites the existing value.
        /// </summary>
        private Dictionary<String, String> headerMap;
        /// <summary>
        /// Analysis entries are DoubleItem, keyed by string with the default case-sensitive
        /// comparer.
        /// </summary>
        private Dictionary<String, DoubleItem> analysisMap;
        /// <summary>
        /// Judge values are stored as Object, just like setupMap, so reading them back needs the
        /// same care with casts.
        /// </summary>
        private Dictionary<String, Object> judgeMap;
        #endregion
        #endregion

        /// <summary>
        /// This value is separate from ID_FIBERTYPE_OTHER. Each must be compared only against
        /// values produced from the same constant.
        /// </summary>
        public const String FIBERTYPE_OTHER = "FIBERTYPE_OTHER";

        // IOR/BSC
        private Dictionary<String, IorBscItem> iorBscMap;
        /// <summary>
        /// Keyed by an unsigned integer, so a negative or missing key cannot be represented.
        /// Lookups must use exactly the same number that was stored.
        /// </summary>
        private Dictionary<UInt32, IorBscWlItem> iorBscWlMap;

        /// <summary>
        /// The list of fiber type names. Each entry must match exactly to be found, because
        /// comparison uses plain string equality.
        /// </summary>
        private List<String> m_FiberTypes;

        /// <summary>
        /// Valid range for the index of refraction is 1.3 to 1.7 inclusive at both ends. A value
        /// such as 1.4682 passes, while 1.25 or 1.75 is outside it.
        /// </summary>
        public const double IOR_MAX = 1.7;
        /// <summary>
        /// This is the lower bound, 1.3. With IOR_DECIMAL at 6 the range moves in steps of
        /// 0.000001, so it holds 400001 distinct rounded values, from 1.300000 to 1.700000.
        /// </summary>
        public const double IOR_MIN = 1.3;
        /// <summary>
        /// IOR values carry six decimal places, so 1.46823456 becomes 1.468235 when rounded to this
        /// precision. Changing the count changes which stored values compare as equal.
        /// </summary>
        public const int IOR_DECIMAL = 6;
        /// <summary>
        /// Backscatter limits are negative numbers, so BSC_MAX (-40) is numerically greater than
        /// BSC_MIN (-90) even though it has the smaller magnitude. A check must test MIN &lt;=
        /// value &lt;= MAX, so -79.44 passes and -95 fails. Swapping the comparison would reject
        /// every valid value.
        /// </summary>
        public const double BSC_MAX = -40d;
        /// <summary>
        /// This is the lower bound, -90. At two decimals the range moves in steps of 0.01 from
        /// -90.00 to -40.00, which gives 5001 distinct rounded values.
        /// </summary>
        public const double BSC_MIN = -90d;
        /// <summary>
        /// Backscatter keeps two decimals, so -79.436 rounds to -79.44.
        /// </summary>
        public const int BSC_DECIMAL = 2;

        // -----------------
        //   General
        // -----------------
        private Instrument m_Instrument;
        /// <summary>
        /// The OLTS class calls InstrumentInfo.Create with exactly an Instrument and a Platform,
        /// the types of the fields on either side of this one. It reads Waves from the result to
        /// get wavelengths as uint.
        /// </summary>
        private InstrumentInfo m_InstrumentInfo;
        /// <summary>
        /// The platform is held in a field and not fixed. The OLTS class, by contrast, always
        /// passes Platform.MT9083 to InstrumentInfo.Create.
        /// </summary>
        private Platform m_Platform;
        private PassFailJudgeCriteria m_PF_Criteria;
        /// <summary>
        /// The fiber length and the counts of connectors and splices below are all DoubleValue. A
        /// count such as 4 is therefore held as a floating value, just like the length.
        /// </summary>
        private DoubleValue m_IECFiberLength;
        private DoubleValue m_IECNumberOfConnectors;
        private DoubleValue m_IECNumberOfSplices;
        private ModuleManager m_ModuleManager;
        /// <summary>
        /// The file name starts as null, not as an empty string, until something assigns it.
        /// </summary>
        private String m_FileName;
        /// <summary>
        /// Set whenever a change has not yet been saved. If a setter skips updating this flag,
        /// edits can be lost without any prompt to the user.
        /// </summary>
        private bool m_UnsavedChanges;
        /// <summary>
        /// Nine header strings follow, each named after one of the file-information keys from
        /// ID_OWNER to ID_COMMENT and in the same order. Like m_FileName, each starts as null.
        /// </summary>
        private String m_Owner;
        private String m_Customer;
        private String m_CableId;
        private String m_FiberId;
        private String m_CableCode;
        private String m_LocationA;
        private String m_LocationB;
        private String m_Operator;
        private String m_Comment;
        /// <summary>
        /// This is the current direction, with the list it is chosen from below. The ID_DIRECTION
        /// keys offer AB and BA.
        /// </summary>
        private Direction m_Direction;
        private List<Direction> m_Directions;
        /// <summary>
        /// The sequence number is unsigned, so it can never hold a negative value. Incrementing
        /// past UInt32.MaxValue wraps around to zero in unchecked code.
        /// </summary>
        private UInt32 m_Sequence;
        /// <summary>
        /// This is the current data flag, paired with m_DataFlags below. It sits after m_Sequence
        /// rather than among the header strings.
        /// </summary>
        private DataFlag m_DataFlag;
        private List<DataFlag> m_DataFlags;

        // Loss/Reflect/Split...
        private DoubleValue m_NonReflLoss;
        /// <summary>
        /// There are seven pass/fail thresholds, all DoubleValue, one for each ID_PASSFAIL_
        /// threshold key and in the same order: non-reflective, reflective, reflectance, fiber,
        /// total, splitter and ORL.
        /// </summary>
        private DoubleValue m_ReflectiveLoss;
        private DoubleValue m_ReflectanceLoss;
        private DoubleValue m_FiberEventLoss;
        private DoubleValue m_TotalLoss;
        private DoubleValue m_SplitterLoss;
        private DoubleValue m_OrlLoss;

        /// <summary>
        /// This is a single flag, whose setting is carried under the
        /// ID_PASSFAIL_ENABLE_DOUBTFUL_SPLITTER key.
        /// </summary>
        private Boolean m_QuestionableSplitter;

        // Patch Cord
        private PatchCordType m_LaunchFiberType;
        /// <summary>
        /// The launch side has four fields: the cord type, the list it is chosen from, a length and
        /// a correlation length. The receive group below repeats the same four fields.
        /// </summary>
        private List<PatchCordType> m_LaunchFiberTypes;
        private DoubleValue m_LaunchFiberLength;
        private DoubleValue m_LaunchFiberLengthCorrelation;

        /// <summary>
        /// This group mirrors the launch fields; the "Recieve" spelling is part of each field name.
        /// </summary>
        private PatchCordType m_RecieveFiberType;
        private List<PatchCordType> m_RecieveFiberTypes;
        private DoubleValue m_RecieveFiberLength;
        private DoubleValue m_RecieveFiberLengthCorrelation;

        // Splitter mode/type
        private SplitterMode m_SplitterMode;
        /// <summary>
        /// This list holds the splitter modes to choose from. The ID_SPLITTERSETUP group offers
        /// DETECT and NONE among its values, but this list holds SplitterMode values rather than
        /// strings.
        /// </summary>
        private List<SplitterMode> m_SplitterModes;
        /// <summary>
        /// There are three splitter slots, matching ID_SPLITTERSETUP_1 to _3 and
        /// ID_APPLIED_SPLITTERSETUP_1 to _3. A fourth splitter would need new keys as well as a new
        /// field.
        /// </summary>
        private SplitterType m_Splitter1Type;
        private SplitterType m_Splitter2Type;
        private SplitterType m_Splitter3Type;
        /// <summary>
        /// There is one list of types for the three slot fields, not one list per slot. The ratio
        /// keys offer seven ratios and UNKNOWN.
        /// </summary>
        private List<SplitterType> m_SplitterTypes;

        /// <summary>
        /// From here to m_TestModes, each setting is a current value of its own type followed by a
        /// List of that same type, seven such pairs in all.
        /// </summary>
        private AutoTestMode m_AutoTestMode;
        private List<AutoTestMode> m_AutoTestModes;

        private ReflectanceCalcMode m_ReflectanceCalcMode;
        private List<ReflectanceCalcMode> m_ReflectanceCalcModes;
        private OrlCalcMode m_OrlCalcMode;
        private List<OrlCalcMode> m_OrlCalcModes;
        private SpanCalcMode m_SpanCalcMode;
        private List<SpanCalcMode> m_SpanCalcModes;
        private EndOrlCalcMode m_EndOrlCalcMode;
        private List<EndOrlCalcMode> m_EndOrlCalcModes;

        private FiberMode m_FiberMode;
        private List<FiberMode> m_FiberModes;

        /// <summary>
        /// The only test mode keys are the ones with 9083 in their names, and they offer AUTO and
        /// MANUAL.
        /// </summary>
        private TestMode m_TestMode;
        private List<TestMode> m_TestModes;

        #region Module Parameters Variable
        /// <summary>
        /// Each current value below sits beside the list of values it can be chosen from. The
        /// fields are uint, so subtracting a larger value from a smaller one wraps around to a very
        /// large number instead of going negative.
        /// </summary>
        private uint m_Wave;
        /// <summary>
        /// These are the choices for m_Wave. The OLTS class builds a List&lt;uint&gt; of
        /// wavelengths from InstrumentInfo.Create(...).Waves, the same element type as this list.
        /// Because the values are uint, 1310 minus 1550 gives 4294967056 and not -240.
        /// </summary>
        private List<uint> m_Waves;
        private WaveInfo m_WaveInfo;
        
        /// <summary>
        /// The range is stored as an unsigned integer, with the available choices held in m_Ranges
        /// and further details in m_RangeInfo.
        /// </summary>
        private uint m_Range;
        /// <summary>
        /// These are the choices for m_Range. The distance range keys cover ten values from 500M to
        /// 300KM, but this list holds numbers and not those key strings.
        /// </summary>
        private List<uint> m_Ranges;
        private RangeInfo m_RangeInfo;

        /// <summary>
        /// Resolution is held as a Reso, not as a uint like the wave, range, pulse and averaging
        /// time declared around it.
        /// </summary>
        private Reso m_Reso;
        private List<Reso> m_Resos;

        /// <summary>
        /// This is stored as an unsigned integer, and it is paired with m_Pulses.
        /// </summary>
        private uint m_Pulse;
        /// <summary>
        /// These are the choices for m_Pulse, held as numbers. The ID_PULSEWIDTH keys, by contrast,
        /// switch their unit from NS to US at 1 us.
        /// </summary>
        private List<uint> m_Pulses;

        /// <summary>
        /// Like Reso, the dead zone has a type of its own, and no ID_ key group above names a dead
        /// zone.
        /// </summary>
        private DeadZone m_DeadZone;
        private List<DeadZone> m_DeadZones;

        /// <summary>
        /// The averaging time is stored as an unsigned integer, and it is paired with m_AvgTimes.
        /// </summary>
        private uint m_AvgTime;
        /// <summary>
        /// These are the choices for m_AvgTime. The ID_AVERAGE keys list nine times from 5S to
        /// 600S, while this list holds plain numbers.
        /// </summary>
        private List<uint> m_AvgTimes;
        #endregion
    }
}
