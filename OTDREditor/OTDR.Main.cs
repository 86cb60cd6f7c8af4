using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using OBTEditor;
using Translator;

namespace OTDREditor
{
    /// <summary>
    /// OTDR setup model: the measurement, header, pass/fail and auto-detect settings that
    /// openCfgFile/saveCfgFile read and write. The wavelength, range, resolution and pulse width
    /// offered follow the instrument's tables; a value outside them is kept and reported by
    /// Validate.
    /// </summary>
    public partial class OTDR : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// The wavelengths that carry their own setup keys (suffix W850 ... W1650), and 1490 which
        /// some MT9083 models offer.
        /// </summary>
        private static readonly uint[] KeyWavelengths = { 850, 1300, 1310, 1550, 1625, 1650 };
        /// <summary>
        /// IOR, BSC and fiber type are kept for every wavelength here, including 1490, although
        /// 1490 has no setup key. GetIOR(1490) therefore returns table values rather than 0.
        /// </summary>
        private static readonly uint[] AllWavelengths = { 850, 1300, 1310, 1490, 1550, 1625, 1650 };

        #region ===== Constructors =====

        public OTDR()
        {
            // The module manager is created once and survives New, since Init does not touch it.
            m_ModuleManager = new ModuleManager(this);
            // Instrument and platform are kept by New; only the constructor sets them.
            m_Instrument = Instrument.MT1000_023;
            m_Platform = Platform.MT9083;
            // Refresh re-reads every binding, so labels and the error texts built from
            // ResourceMngr strings follow a language switch.
            ResourceMngr.NotifyObservers += new NotifyHandler(Refresh);
            // Init must run after m_Instrument and m_Platform are assigned: its
            // UpdateInstrumentInfo builds the offered lists from them.
            Init();
        }

        /// <summary>
        /// New command should remove whole content and set as initial value
        /// </summary>
        public void New()
        {
            // Init writes fields directly and raises no events, so the Refresh that follows is
            // what updates the bound controls.
            Init();
            Refresh();
            // Announces the cleared file and flag (MainWindow's title), which Refresh's empty name does not.
            UnsavedChanges = false;
        }

        /// <summary>
        /// Fills the key maps and sets every setting to its initial value.
        /// </summary>
        protected virtual void Init()
        {
            m_FileName = "";

            // Each Init builds fresh maps, so repeated New calls never Add a key twice. A key
            // listed twice in one of these arrays would throw ArgumentException.
            headerMap = new Dictionary<String, String>();
            foreach (string key in new[] { ID_OWNER, ID_CUSTOMER, ID_CABLEID, ID_FIBERID, ID_CABLECODE, ID_LOCATIONA, ID_LOCATIONB,
                                           ID_OPERATOR, ID_COMMENT, ID_DATAFLAG, ID_DIRECTION, ID_SEQUENCE_NUMBER })
            {
                headerMap.Add(key, "");
            }

            setupMap = new Dictionary<String, Object>();
            foreach (string key in new[] { ID_OUTPUTPORT, ID_TESTMODE9083, ID_WAVELENGTH9083, ID_APPLYTOALLWAVELENGTHS, ID_CONNECTIONCHECK,
                                           ID_ACTIVEFIBERCHECK, ID_AUTOFILENAMEENABLED, ID_AUTOMODETEST, ID_REFLECTANCECALCULATION,
                                           ID_ORLCALCULATION, ID_EVENTTABLESPANCALCULATION, ID_ENDEVENTFORORLCALCULATION, ID_SPLITTERSETUP,
                                           ID_SPLITTERSETUP_1, ID_SPLITTERSETUP_2, ID_SPLITTERSETUP_3,
                                           ID_AUTOPATCHCORDREMOVAL_LAUNCH, ID_AUTOPATCHCORDREMOVAL_RECEIVE })
            {
                // Switch-type setup keys start as ID_OFF; the measurement keys below start empty.
                setupMap.Add(key, new StringItem(ID_OFF));
            }
            // Fiber type comes before IOR/BSC, so values read from a file replace the type's
            // defaults.
            foreach (string prefix in new[] { ID_DISTANCERANGE, ID_RESOLUTION, ID_PULSEWIDTH, ID_AVERAGE, ID_FIBERTYPE })
            {
                foreach (uint wl in KeyWavelengths)
                {
                    // One key per prefix and wavelength, for example the prefix followed by
                    // "_W1310". Five prefixes times six wavelengths give 30 string keys.
                    setupMap.Add(prefix + "_W" + wl, new StringItem(""));
                }
            }
            foreach (string prefix in new[] { ID_IOR, ID_BSC })
            {
                foreach (uint wl in KeyWavelengths)
                {
                    // Two prefixes times six wavelengths give 12 numeric keys.
                    setupMap.Add(prefix + "_W" + wl, new DoubleItem());
                }
            }
            foreach (string key in new[] { ID_AUTOPATCHCORDREMOVAL_LAUNCH_VALUE, ID_AUTOPATCHCORDREMOVAL_LAUNCH_VALUE_CORRELATION,
                                           ID_AUTOPATCHCORDREMOVAL_RECEIVE_VALUE, ID_AUTOPATCHCORDREMOVAL_RECEIVE_VALUE_CORRELATION })
            {
                setupMap.Add(key, new DoubleItem());
            }

            judgeMap = new Dictionary<String, Object>();
            foreach (string key in new[] { ID_PASSFAIL_MODE, ID_TESTSTANDARD, ID_PASSFAIL_ENABLE_DOUBTFUL_SPLITTER })
            {
                judgeMap.Add(key, new StringItem(""));
            }
            foreach (string key in new[] { ID_PASSFAIL_NONREFLECTIVE, ID_PASSFAIL_REFLECTIVE, ID_PASSFAIL_REFLECTANCE, ID_PASSFAIL_FIBERLOSS,
                                           ID_PASSFAIL_TOTALLOSS, ID_PASSFAIL_SPLITTERLOSS, ID_PASSFAIL_ORL,
                                           ID_PASSFAIL_FIBER_LENGTH_IEC, ID_IEC_CONNECTOR_COUNT, ID_IEC_SPLICE_COUNT })
            {
                judgeMap.Add(key, new DoubleItem());
            }

            analysisMap = new Dictionary<String, DoubleItem>();
            foreach (string key in new[] { ID_AUTODETECT_SPLICELOSS, ID_AUTODETECT_REFLECTANCE, ID_AUTODETECT_FIBEREND, ID_AUTODETECT_MACROBEND,
                                           ID_AUTODETECT_1X2, ID_AUTODETECT_1X4, ID_AUTODETECT_1X8, ID_AUTODETECT_1X16,
                                           ID_AUTODETECT_1X32, ID_AUTODETECT_1X64, ID_AUTODETECT_1X128 })
            {
                analysisMap.Add(key, new DoubleItem());
            }

            // Auto-detect thresholds (dB)
            m_Spliceloss = new DoubleValue(this, "EventLossStr", 0.05, 0.01, 9.99);
            m_Reflectance = new DoubleValue(this, "ReflectanceEventStr", -65, -70, -20);
            m_Fiberend = new DoubleValue(this, "FiberEndStr", 3, 1, 99);
            m_Macrobend = new DoubleValue(this, "MacroBendStr", 0.5, 0.01, 9.99);
            // Each doubling of the split ratio adds 3 dB to the default: 1x2 is 3 and 1x128 is 7 ×
            // 3 = 21. All seven share one label, so their range messages read alike.
            m_Splitter1x2 = new DoubleValue(this, "SplitterStr", 3, 0.01, 99);
            m_Splitter1x4 = new DoubleValue(this, "SplitterStr", 6, 0.01, 99);
            m_Splitter1x8 = new DoubleValue(this, "SplitterStr", 9, 0.01, 99);
            m_Splitter1x16 = new DoubleValue(this, "SplitterStr", 12, 0.01, 99);
            m_Splitter1x32 = new DoubleValue(this, "SplitterStr", 15, 0.01, 99);
            m_Splitter1x64 = new DoubleValue(this, "SplitterStr", 18, 0.01, 99);
            m_Splitter1x128 = new DoubleValue(this, "SplitterStr", 21, 0.01, 99);

            // Pass/fail thresholds (dB, dB/km)
            m_NonReflLoss = new DoubleValue(this, "NoneReflectiveEventStr", 0.5, 0.01, 9.99);
            m_ReflectiveLoss = new DoubleValue(this, "ReflectiveEventStr", 0.75, 0.01, 9.99);
            // Reflectance thresholds are negative; -40 lies inside -70 .. -14.
            m_ReflectanceLoss = new DoubleValue(this, "ReflectanceEventStr", -40, -70, -14);
            m_FiberEventLoss = new DoubleValue(this, "FiberEventLossStr", 0.5, 0.01, 9.99);
            m_TotalLoss = new DoubleValue(this, "TotalLossStr", 30, 0.01, 99.99);
            m_SplitterLoss = new DoubleValue(this, "SplitterLossStr", 25, 0.01, 99.99);
            m_OrlLoss = new DoubleValue(this, "OpticalReturnLossStr", 30, 0.01, 99.99);
            m_IECFiberLength = new DoubleValue(this, "FiberLengthStr", 90, 1, 100000);
            // Counts are held as doubles so they share the range check of the other thresholds.
            m_IECNumberOfConnectors = new DoubleValue(this, "NumberOfConnectorsStr", 2, 0, 99);
            m_IECNumberOfSplices = new DoubleValue(this, "NumberOfSplicesStr", 0, 0, 99);
            m_QuestionableSplitter = false;
            m_PF_Criteria = PassFailJudgeCriteria.MANUAL;
            m_ApplicableTestStandard = TestStandardType.MANUAL;

            // Patch cords (km)
            m_LaunchFiberType = PatchCordType.None;
            m_LaunchFiberLength = new DoubleValue(this, "LaunchLengthStr", 0, 0, 300);
            // A correlation may be negative (-300 .. 300), while the lengths themselves start at
            // 0.
            m_LaunchFiberLengthCorrelation = new DoubleValue(this, "LaunchFiberLengthCorrelationStr", 0, -300, 300);
            m_RecieveFiberType = PatchCordType.None;
            m_RecieveFiberLength = new DoubleValue(this, "RecieveLengthStr", 0, 0, 300);
            m_RecieveFiberLengthCorrelation = new DoubleValue(this, "RecieveFiberLengthCorrelationStr", 0, -300, 300);

            m_SplitterMode = SplitterMode.NONE;
            m_Splitter1Type = SplitterType.SP1x2;
            m_Splitter2Type = SplitterType.SP1x2;
            m_Splitter3Type = SplitterType.SP1x2;
            m_AutoTestMode = AutoTestMode.STANDARD;
            m_ReflectanceCalcMode = ReflectanceCalcMode.AUTO;
            m_OrlCalcMode = OrlCalcMode.ORIGIN;
            m_SpanCalcMode = SpanCalcMode.DBKM;
            m_EndOrlCalcMode = EndOrlCalcMode.INCLUDE;

            m_Directions = EnumList<Direction>();
            m_DataFlags = EnumList<DataFlag>();
            m_LaunchFiberTypes = EnumList<PatchCordType>();
            m_RecieveFiberTypes = EnumList<PatchCordType>();
            m_SplitterModes = EnumList<SplitterMode>();
            m_SplitterTypes = EnumList<SplitterType>();
            m_AutoTestModes = EnumList<AutoTestMode>();
            m_ReflectanceCalcModes = EnumList<ReflectanceCalcMode>();
            m_OrlCalcModes = EnumList<OrlCalcMode>();
            m_SpanCalcModes = EnumList<SpanCalcMode>();
            m_EndOrlCalcModes = EnumList<EndOrlCalcMode>();
            m_TestModes = EnumList<TestMode>();
            m_DeadZones = EnumList<DeadZone>();
            // The default m_AvgTime of 30 is one of these values. A value read from a file that is
            // not in this list is reported by Validate.
            m_AvgTimes = new List<uint>() { 5, 10, 15, 30, 60, 120, 180, 300, 600 };

            // Header
            m_Owner = "";
            m_Customer = "";
            m_CableId = "";
            m_FiberId = "";
            m_CableCode = "";
            m_LocationA = "";
            m_LocationB = "";
            m_Operator = "";
            m_Comment = "";
            m_Direction = Direction.AB;
            m_DataFlag = DataFlag.BC;
            m_Sequence = 1;

            // IOR/BSC: defaults per fiber type and wavelength; every wavelength starts with the
            // type of its fiber mode.
            m_FiberTypes = new List<String>() { "G.652", "GI50", FIBERTYPE_OTHER };
            // Keys are the type name, "_", and the wavelength, as in "GI50_850". FIBERTYPE_OTHER
            // has no entries, so choosing it keeps the current IOR and BSC.
            iorBscMap = new Dictionary<String, IorBscItem>()
            {
                { "G.652_1310", new IorBscItem(1.467700, -79.44) },
                { "G.652_1490", new IorBscItem(1.468200, -81.00) },
                { "G.652_1550", new IorBscItem(1.468200, -81.87) },
                { "G.652_1625", new IorBscItem(1.468600, -82.50) },
                { "G.652_1650", new IorBscItem(1.468800, -82.70) },
                { "GI50_850", new IorBscItem(1.482000, -68.00) },
                { "GI50_1300", new IorBscItem(1.477000, -76.00) },
            };
            iorBscWlMap = new Dictionary<UInt32, IorBscWlItem>();
            foreach (uint wl in AllWavelengths)
            {
                // The entry must exist before SetFiberType, which returns silently for a
                // wavelength missing from iorBscWlMap.
                iorBscWlMap.Add(wl, new IorBscWlItem());
                // ModeOf picks GI50 for 850 and 1300 and G.652 for the rest. The table holds an
                // entry for each of these pairs, so every wavelength starts with table values.
                SetFiberType(wl, ModeOf(wl) == FiberMode.MM ? "GI50" : "G.652");
            }

            // Measurement
            m_TestMode = TestMode.Auto;
            m_FiberMode = FiberMode.SM;
            m_Wave = 1310;
            m_Range = 10000;
            m_Reso = Reso.Low;
            m_Pulse = 100;
            m_DeadZone = DeadZone.HR;
            m_AvgTime = 30;
            // This runs after the measurement defaults so they move to what the instrument offers.
            // For example, if 1310 is not offered for SM, m_Wave becomes the first offered SM
            // wavelength.
            UpdateInstrumentInfo();

            // SetFiberType above goes through SetPropertyChanged and sets the flag to true; this
            // clears it last. It raises no event here, which New makes up for.
            m_UnsavedChanges = false;
        }

        private static List<T> EnumList<T>()
        {
            return Enum.GetValues(typeof(T)).Cast<T>().ToList();
        }

        private static FiberMode ModeOf(uint wavelength)
        {
            // Only 850 and 1300 count as multimode; every other wavelength, including 1490, is
            // single mode.
            return (wavelength == 850 || wavelength == 1300) ? FiberMode.MM : FiberMode.SM;
        }

        #endregion

        #region ===== Instrument tables =====

        /// <summary>
        /// Rebuilds the offered lists from the instrument's tables. A current value the new list
        /// lacks moves to the list's first entry.
        /// </summary>
        private void UpdateInstrumentInfo()
        {
            m_InstrumentInfo = InstrumentInfo.Create(m_Instrument, m_Platform);
            // The modes are sorted by enum value, so the fallback is the lowest mode the
            // instrument offers. First() throws if InstrumentInfo lists no wavelength.
            m_FiberModes = m_InstrumentInfo.Waves.Select(w => ModeOf(w.Wavelength)).Distinct().OrderBy(m => m).ToList();
            if (!m_FiberModes.Contains(m_FiberMode))
            {
                m_FiberMode = m_FiberModes.First();
            }
            // Each Update step ends by calling the next (waves, ranges, resolutions, pulses). A
            // change at one level re-checks every level below it.
            UpdateWaves();
        }

        private void UpdateWaves()
        {
            m_Waves = m_InstrumentInfo.Waves.Where(w => ModeOf(w.Wavelength) == m_FiberMode).Select(w => w.Wavelength).ToList();
            // With an empty list the value is kept rather than replaced, and the IDataErrorInfo
            // lookup then reports it as not offered.
            if (m_Waves.Count > 0 && !m_Waves.Contains(m_Wave))
            {
                m_Wave = m_Waves.First();
            }
            UpdateRanges();
        }

        private void UpdateRanges()
        {
            // Both wavelength and mode must match. No match leaves m_WaveInfo null, and the range,
            // resolution and pulse lists all become empty.
            m_WaveInfo = m_InstrumentInfo.Waves.FirstOrDefault(w => w.Wavelength == m_Wave && ModeOf(w.Wavelength) == m_FiberMode);
            m_Ranges = (m_WaveInfo == null) ? new List<uint>() : m_WaveInfo.Ranges.Select(r => r.Range).ToList();
            if (m_Ranges.Count > 0 && !m_Ranges.Contains(m_Range))
            {
                m_Range = m_Ranges.First();
            }
            UpdateResos();
        }

        private void UpdateResos()
        {
            m_RangeInfo = (m_WaveInfo == null) ? null : m_WaveInfo.Ranges.FirstOrDefault(r => r.Range == m_Range);
            m_Resos = new List<Reso>();
            if (m_RangeInfo != null)
            {
                // A resolution is offered only when the range has a pulse list for it. The order
                // Low, Medium, High makes the lowest available one the fallback.
                if (m_RangeInfo.PulseL != null) m_Resos.Add(Reso.Low);
                if (m_RangeInfo.PulseM != null) m_Resos.Add(Reso.Medium);
                if (m_RangeInfo.PulseH != null) m_Resos.Add(Reso.High);
            }
            if (m_Resos.Count > 0 && !m_Resos.Contains(m_Reso))
            {
                m_Reso = m_Resos.First();
            }
            UpdatePulses();
        }

        private void UpdatePulses()
        {
            List<uint> pulses = null;
            if (m_RangeInfo != null)
            {
                switch (m_Reso)
                {
                    case Reso.Low: pulses = m_RangeInfo.PulseL; break;
                    case Reso.Medium: pulses = m_RangeInfo.PulseM; break;
                    case Reso.High: pulses = m_RangeInfo.PulseH; break;
                }
            }
            // The MT1000's .cfg file has no 30 ns key (saveCfgFile, openCfgFile): it is not offered there.
            m_Pulses = (pulses == null) ? new List<uint>() : pulses.Where(p => p != 30 || !IsInstrumentMT1000).ToList();
            if (m_Pulses.Count > 0 && !m_Pulses.Contains(m_Pulse))
            {
                m_Pulse = m_Pulses.First();
            }
        }

        #endregion

        #region ===== General =====

        public ModuleManager ModuleManager
        {
            get { return m_ModuleManager; }
        }

        public String FileName
        {
            get { return m_FileName; }
            set
            {
                m_FileName = value;
                // Naming the file (Open, Save As) is no change to the setup: the flag stays as it is.
                if (null != PropertyChanged)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("FileName"));
                }
            }
        }

        public Instrument Instrument
        {
            get { return m_Instrument; }
            set
            {
                // The tables are rebuilt before the change event so listeners see the new lists.
                // Refresh then re-reads dependents whose values may have moved.
                m_Instrument = value;
                UpdateInstrumentInfo();
                SetPropertyChanged("Instrument");
                Refresh();
            }
        }

        public bool IsInstrumentMT1000
        {
            get { return m_Instrument == Instrument.MT1000_023; }
        }

        public Platform Platform
        {
            get { return m_Platform; }
            set
            {
                m_Platform = value;
                UpdateInstrumentInfo();
                SetPropertyChanged("Platform");
                Refresh();
            }
        }

        #endregion

        #region ===== Measurement =====

        public TestMode TestMode
        {
            get { return m_TestMode; }
            set { m_TestMode = value; SetPropertyChanged("TestMode"); }
        }
        public List<TestMode> TestModes { get { return m_TestModes; } }

        public FiberMode FiberMode
        {
            get { return m_FiberMode; }
            // UpdateWaves runs before the events, so the Waves list and a moved Wavelength are
            // current when bindings re-read them through Refresh.
            set { m_FiberMode = value; UpdateWaves(); SetPropertyChanged("FiberMode"); Refresh(); }
        }
        public List<FiberMode> FiberModes { get { return m_FiberModes; } }

        public uint Wavelength
        {
            get { return m_Wave; }
            set { m_Wave = value; UpdateRanges(); SetPropertyChanged("Wavelength"); Refresh(); }
        }
        public List<uint> Waves { get { return m_Waves; } }

        public uint Range
        {
            get { return m_Range; }
            set { m_Range = value; UpdateResos(); SetPropertyChanged("Range"); Refresh(); }
        }
        public List<uint> Ranges { get { return m_Ranges; } }

        public Reso Reso
        {
            get { return m_Reso; }
            set { m_Reso = value; UpdatePulses(); SetPropertyChanged("Reso"); Refresh(); }
        }
        public List<Reso> Resos { get { return m_Resos; } }

        public uint PulseWidth
        {
            get { return m_Pulse; }
            // Nothing depends on the pulse width, so this setter has no update chain and no
            // Refresh.
            set { m_Pulse = value; SetPropertyChanged("PulseWidth"); }
        }
        public List<uint> Pulses { get { return m_Pulses; } }

        public uint AvgTime
        {
            get { return m_AvgTime; }
            set { m_AvgTime = value; SetPropertyChanged("AvgTime"); }
        }
        public List<uint> AvgTimes { get { return m_AvgTimes; } }

        public DeadZone DeadZone
        {
            get { return m_DeadZone; }
            set { m_DeadZone = value; SetPropertyChanged("DeadZone"); }
        }
        public List<DeadZone> DeadZones { get { return m_DeadZones; } }

        /// <summary>
        /// The dead zone choice applies only on the MT9085 platform; the basic MT9083 has none.
        /// </summary>
        public bool IsDeadZoneSetting
        {
            get { return m_Platform != Platform.MT9083; }
        }

        #endregion

        #region ===== IOR / BSC / fiber type =====

        public List<String> FiberTypes { get { return m_FiberTypes; } }

        /// <summary>
        /// The IOR of the current wavelength.
        /// </summary>
        public double IOR
        {
            // IOR, BSC and FiberType follow m_Wave. The Wavelength setter's Refresh is what makes
            // their bindings re-read after a wavelength change.
            get { return GetIOR(m_Wave); }
            set { SetIOR(m_Wave, value); }
        }

        /// <summary>
        /// The BSC of the current wavelength.
        /// </summary>
        public double BSC
        {
            get { return GetBSC(m_Wave); }
            set { SetBSC(m_Wave, value); }
        }

        /// <summary>
        /// The fiber type of the current wavelength.
        /// </summary>
        public String FiberType
        {
            get { return GetFiberType(m_Wave); }
            set { SetFiberType(m_Wave, value); }
        }

        private IorBscWlItem WlItem(uint wavelength)
        {
            IorBscWlItem item;
            // TryGetValue leaves item null for an unknown wavelength. The getters then return 0 or
            // "", and the setters do nothing and raise no event.
            iorBscWlMap.TryGetValue(wavelength, out item);
            return item;
        }

        public double GetIOR(uint wavelength)
        {
            IorBscWlItem item = WlItem(wavelength);
            return (item == null) ? 0 : item.IOR;
        }

        public void SetIOR(uint wavelength, double ior)
        {
            IorBscWlItem item = WlItem(wavelength);
            if (item == null) return;
            item.IOR = ior;
            SetPropertyChanged("IOR");
        }

        public double GetBSC(uint wavelength)
        {
            IorBscWlItem item = WlItem(wavelength);
            return (item == null) ? 0 : item.BSC;
        }

        public void SetBSC(uint wavelength, double bsc)
        {
            IorBscWlItem item = WlItem(wavelength);
            if (item == null) return;
            item.BSC = bsc;
            SetPropertyChanged("BSC");
        }

        public String GetFiberType(uint wavelength)
        {
            IorBscWlItem item = WlItem(wavelength);
            return (item == null) ? "" : item.FiberType;
        }

        /// <summary>
        /// A named fiber type also sets that type's IOR and BSC for the wavelength; "other" keeps
        /// the values as they are.
        /// </summary>
        public void SetFiberType(uint wavelength, String fiberType)
        {
            IorBscWlItem item = WlItem(wavelength);
            if (item == null) return;
            item.FiberType = fiberType;
            IorBscItem defaults;
            // A combination missing from the table, such as "G.652_850", keeps the current IOR and
            // BSC just as "other" does. The three events and the unsaved flag follow in every
            // case.
            if (iorBscMap.TryGetValue(fiberType + "_" + wavelength, out defaults))
            {
                item.IOR = defaults.IOR;
                item.BSC = defaults.BSC;
            }
            SetPropertyChanged("FiberType");
            SetPropertyChanged("IOR");
            SetPropertyChanged("BSC");
        }

        #endregion

        #region ===== Header =====

        public String OtdrHeaderOwner { get { return m_Owner; } set { m_Owner = value; SetPropertyChanged("OtdrHeaderOwner"); } }
        public String OtdrHeaderCustomer { get { return m_Customer; } set { m_Customer = value; SetPropertyChanged("OtdrHeaderCustomer"); } }
        public String OtdrHeaderCableId { get { return m_CableId; } set { m_CableId = value; SetPropertyChanged("OtdrHeaderCableId"); } }
        public String OtdrHeaderFiberId { get { return m_FiberId; } set { m_FiberId = value; SetPropertyChanged("OtdrHeaderFiberId"); } }
        public String OtdrHeaderCableCode { get { return m_CableCode; } set { m_CableCode = value; SetPropertyChanged("OtdrHeaderCableCode"); } }
        public String OtdrHeaderLocationA { get { return m_LocationA; } set { m_LocationA = value; SetPropertyChanged("OtdrHeaderLocationA"); } }
        public String OtdrHeaderLocationB { get { return m_LocationB; } set { m_LocationB = value; SetPropertyChanged("OtdrHeaderLocationB"); } }
        public String OtdrHeaderOperator { get { return m_Operator; } set { m_Operator = value; SetPropertyChanged("OtdrHeaderOperator"); } }
        public String OtdrHeaderComment { get { return m_Comment; } set { m_Comment = value; SetPropertyChanged("OtdrHeaderComment"); } }
        public DataFlag OtdrHeaderFlag { get { return m_DataFlag; } set { m_DataFlag = value; SetPropertyChanged("OtdrHeaderFlag"); } }
        public List<DataFlag> DataFlags { get { return m_DataFlags; } }
        public Direction OtdrHeaderDirection { get { return m_Direction; } set { m_Direction = value; SetPropertyChanged("OtdrHeaderDirection"); } }
        public List<Direction> Directions { get { return m_Directions; } }
        public UInt32 OtdrHeaderSequence { get { return m_Sequence; } set { m_Sequence = value; SetPropertyChanged("OtdrHeaderSequence"); } }

        #endregion

        #region ===== Preferences / pass-fail / patch cords =====

        private TestStandardType m_ApplicableTestStandard;

        public AutoTestMode AutoTestMode { get { return m_AutoTestMode; } set { m_AutoTestMode = value; SetPropertyChanged("AutoTestMode"); } }
        public List<AutoTestMode> AutoTestModes { get { return m_AutoTestModes; } }
        public ReflectanceCalcMode ReflectanceCalcMode { get { return m_ReflectanceCalcMode; } set { m_ReflectanceCalcMode = value; SetPropertyChanged("ReflectanceCalcMode"); } }
        public List<ReflectanceCalcMode> ReflectanceCalcModes { get { return m_ReflectanceCalcModes; } }
        public OrlCalcMode OrlCalcMode { get { return m_OrlCalcMode; } set { m_OrlCalcMode = value; SetPropertyChanged("OrlCalcMode"); } }
        public List<OrlCalcMode> OrlCalcModes { get { return m_OrlCalcModes; } }
        public SpanCalcMode SpanCalcMode { get { return m_SpanCalcMode; } set { m_SpanCalcMode = value; SetPropertyChanged("SpanCalcMode"); } }
        public List<SpanCalcMode> SpanCalcModes { get { return m_SpanCalcModes; } }
        public EndOrlCalcMode EndOrlCalcMode { get { return m_EndOrlCalcMode; } set { m_EndOrlCalcMode = value; SetPropertyChanged("EndOrlCalcMode"); } }
        public List<EndOrlCalcMode> EndOrlCalcModes { get { return m_EndOrlCalcModes; } }

        public PassFailJudgeCriteria PASSFAILCriteria { get { return m_PF_Criteria; } set { m_PF_Criteria = value; SetPropertyChanged("PASSFAILCriteria"); } }
        public TestStandardType ApplicableTestStandard { get { return m_ApplicableTestStandard; } set { m_ApplicableTestStandard = value; SetPropertyChanged("ApplicableTestStandard"); } }
        public Boolean QuestionableSplitterOn { get { return m_QuestionableSplitter; } set { m_QuestionableSplitter = value; SetPropertyChanged("QuestionableSplitterOn"); } }

        public SplitterMode SplitterMode { get { return m_SplitterMode; } set { m_SplitterMode = value; SetPropertyChanged("SplitterMode"); } }
        public List<SplitterMode> SplitterModes { get { return m_SplitterModes; } }
        public SplitterType Splitter1Type { get { return m_Splitter1Type; } set { m_Splitter1Type = value; SetPropertyChanged("Splitter1Type"); } }
        public SplitterType Splitter2Type { get { return m_Splitter2Type; } set { m_Splitter2Type = value; SetPropertyChanged("Splitter2Type"); } }
        public SplitterType Splitter3Type { get { return m_Splitter3Type; } set { m_Splitter3Type = value; SetPropertyChanged("Splitter3Type"); } }
        public List<SplitterType> SplitterTypes { get { return m_SplitterTypes; } }

        public PatchCordType LaunchFiberType { get { return m_LaunchFiberType; } set { m_LaunchFiberType = value; SetPropertyChanged("LaunchFiberType"); } }
        public List<PatchCordType> LaunchFiberTypes { get { return m_LaunchFiberTypes; } }
        public double LaunchFiberLength { get { return m_LaunchFiberLength.Value; } set { m_LaunchFiberLength.Value = value; SetPropertyChanged("LaunchFiberLength"); } }
        public double LaunchFiberLengthCorrelation { get { return m_LaunchFiberLengthCorrelation.Value; } set { m_LaunchFiberLengthCorrelation.Value = value; SetPropertyChanged("LaunchFiberLengthCorrelation"); } }
        public PatchCordType RecieveFiberType { get { return m_RecieveFiberType; } set { m_RecieveFiberType = value; SetPropertyChanged("RecieveFiberType"); } }
        public List<PatchCordType> RecieveFiberTypes { get { return m_RecieveFiberTypes; } }
        public double RecieveFiberLength { get { return m_RecieveFiberLength.Value; } set { m_RecieveFiberLength.Value = value; SetPropertyChanged("RecieveFiberLength"); } }
        public double RecieveFiberLengthCorrelation { get { return m_RecieveFiberLengthCorrelation.Value; } set { m_RecieveFiberLengthCorrelation.Value = value; SetPropertyChanged("RecieveFiberLengthCorrelation"); } }

        // Thresholds: bind to .Value and .Used
        public DoubleValue Spliceloss { get { return m_Spliceloss; } }
        public DoubleValue Reflectance { get { return m_Reflectance; } }
        public DoubleValue Fiberend { get { return m_Fiberend; } }
        public DoubleValue Macrobend { get { return m_Macrobend; } }
        public DoubleValue Splitter1x2 { get { return m_Splitter1x2; } }
        public DoubleValue Splitter1x4 { get { return m_Splitter1x4; } }
        public DoubleValue Splitter1x8 { get { return m_Splitter1x8; } }
        public DoubleValue Splitter1x16 { get { return m_Splitter1x16; } }
        public DoubleValue Splitter1x32 { get { return m_Splitter1x32; } }
        public DoubleValue Splitter1x64 { get { return m_Splitter1x64; } }
        public DoubleValue Splitter1x128 { get { return m_Splitter1x128; } }
        public DoubleValue NonReflLoss { get { return m_NonReflLoss; } }
        public DoubleValue ReflectiveLoss { get { return m_ReflectiveLoss; } }
        public DoubleValue ReflectanceLoss { get { return m_ReflectanceLoss; } }
        public DoubleValue FiberEventLoss { get { return m_FiberEventLoss; } }
        public DoubleValue TotalLoss { get { return m_TotalLoss; } }
        public DoubleValue SplitterLoss { get { return m_SplitterLoss; } }
        public DoubleValue OrlLoss { get { return m_OrlLoss; } }
        public DoubleValue IECFiberLength { get { return m_IECFiberLength; } }
        public DoubleValue IECNumberOfConnectors { get { return m_IECNumberOfConnectors; } }
        public DoubleValue IECNumberOfSplices { get { return m_IECNumberOfSplices; } }

        #endregion

        #region ===== Validation =====

        private static string OutOfRange(string label, object value, object min, object max)
        {
            // For example: the label text, then " : 12 (0.01 - 9.99)".
            return ResourceMngr.GetString(label) + " : " + value + " (" + min + " - " + max + ")";
        }

        private static string NotOffered<T>(string label, T value, List<T> offered)
        {
            // Returns an empty string when the value is offered. Otherwise the message lists the
            // offered values; with an empty list, any value is reported and the parentheses stay
            // empty.
            return offered.Contains(value) ? "" : ResourceMngr.GetString(label) + " : " + value + " (" + string.Join(", ", offered) + ")";
        }

        private string validateIorBsc(uint wavelength)
        {
            double ior = GetIOR(wavelength);
            // IOR is checked first, so a wavelength with both values out of range reports only its
            // IOR.
            if (ior < IOR_MIN || ior > IOR_MAX)
            {
                return OutOfRange("IORStr", ior + " @ " + wavelength + " nm", IOR_MIN, IOR_MAX);
            }
            double bsc = GetBSC(wavelength);
            if (bsc < BSC_MIN || bsc > BSC_MAX)
            {
                return OutOfRange("BSCStr", bsc + " @ " + wavelength + " nm", BSC_MIN, BSC_MAX);
            }
            return "";
        }

        private static string validateValue(DoubleValue value)
        {
            return value.IsValid ? "" : OutOfRange(value.Name, value.Value, value.Min, value.Max);
        }

        private IEnumerable<DoubleValue> DoubleValues
        {
            get
            {
                // The order here is the order in which Validate reports failures. A threshold
                // missing from this list is never validated.
                return new[] { m_Spliceloss, m_Reflectance, m_Fiberend, m_Macrobend, m_Splitter1x2, m_Splitter1x4, m_Splitter1x8,
                               m_Splitter1x16, m_Splitter1x32, m_Splitter1x64, m_Splitter1x128, m_NonReflLoss, m_ReflectiveLoss,
                               m_ReflectanceLoss, m_FiberEventLoss, m_TotalLoss, m_SplitterLoss, m_OrlLoss, m_IECFiberLength,
                               m_IECNumberOfConnectors, m_IECNumberOfSplices, m_LaunchFiberLength, m_LaunchFiberLengthCorrelation,
                               m_RecieveFiberLength, m_RecieveFiberLengthCorrelation };
            }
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
                    case "Wavelength": return NotOffered("WavelengthStr", m_Wave, m_Waves);
                    case "Range": return NotOffered("DistanceRangeStr", m_Range, m_Ranges);
                    case "Reso": return NotOffered("ResolutionStr", m_Reso, m_Resos);
                    case "PulseWidth": return NotOffered("PulseWidthStr", m_Pulse, m_Pulses);
                    case "AvgTime": return NotOffered("AverageTimeStr", m_AvgTime, m_AvgTimes);
                    case "IOR":
                    // Both fields share one check, so a BSC field also shows the error when its
                    // wavelength's IOR is out of range.
                    case "BSC": return validateIorBsc(m_Wave);
                    case "LaunchFiberLength": return validateValue(m_LaunchFiberLength);
                    case "LaunchFiberLengthCorrelation": return validateValue(m_LaunchFiberLengthCorrelation);
                    case "RecieveFiberLength": return validateValue(m_RecieveFiberLength);
                    case "RecieveFiberLengthCorrelation": return validateValue(m_RecieveFiberLengthCorrelation);
                }
                return "";
            }
        }

        public string Error
        {
            // No object-level error is reported through this property; whole-setup checks go
            // through Validate.
            get { return ""; }
        }

        /// <summary>
        /// Returns the first failing message: measurement settings, IOR/BSC of every wavelength the
        /// instrument offers, then every threshold in use. An empty string means every check passed.
        /// </summary>
        public string Validate()
        {
            foreach (string property in new[] { "Wavelength", "Range", "Reso", "PulseWidth", "AvgTime" })
            {
                string errMsg = this[property];
                if (errMsg != "") return errMsg;
            }
            // Every wavelength the instrument offers is checked, in both fiber modes, not just the
            // current one.
            foreach (WaveInfo wave in m_InstrumentInfo.Waves)
            {
                string errMsg = validateIorBsc(wave.Wavelength);
                if (errMsg != "") return errMsg;
            }
            foreach (DoubleValue value in DoubleValues)
            {
                string errMsg = validateValue(value);
                if (errMsg != "") return errMsg;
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
                // Raised directly: going through SetPropertyChanged would call Changed again.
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
                // Listeners receive the property event before Changed, so during it UnsavedChanges
                // still holds its previous value.
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
            // Every setter that uses this marks the setup changed, even when the new value equals
            // the old one.
            Changed();
        }

        /// <summary>
        /// Refresh is opportunity to update binding data in editor: an empty name tells the
        /// editor every property may have changed. It does not mark the setup as changed.
        /// </summary>
        public void Refresh()
        {
            if (null != PropertyChanged)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(string.Empty));
            }
        }

        /// <summary>
        /// Marks the setup as having unsaved changes
        /// </summary>
        public void Changed()
        {
            UnsavedChanges = true;
        }

        #endregion
    }
}
