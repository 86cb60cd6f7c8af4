using System;
using System.Collections.Generic;
using System.Globalization;

namespace OTDREditor
{
    /// <summary>
    /// Instrument models. The numbers are the module types the scenario editor's ModuleResource
    /// carries (the callers cast ModuleType straight to this enum), taken from the model suffix.
    /// </summary>
    public enum Instrument
    {
        MT1000_023 = 23,
        MT9083_053 = 53,
        MT9083_055 = 55,
        MT9083_056 = 56,
        MT9083_057 = 57,
        MT9083_058 = 58,
        MT9083_063 = 63,
        MT9083_073 = 73
    }

    /// <summary>
    /// The wavelengths an instrument offers, each with its ranges and pulse widths.
    /// </summary>
    public class InstrumentInfo
    {
        public List<WaveInfo> Waves { get; set; }

        /// <summary>
        /// The MT1000_023 carries the 1310/1550/1650 set (1650 on its second port, see
        /// saveCfgFile), which is the MT9083_055 table (less 30 ns, see UpdatePulses).
        /// </summary>
        public static InstrumentInfo Create(Instrument model, Platform type)
        {
            return new InfoMT9083(model == Instrument.MT1000_023 ? Instrument.MT9083_055 : model, type);
        }
    }

    public class WaveInfo
    {
        public WaveInfo(uint wavelength)
        {
            Wavelength = wavelength;
        }

        public uint Wavelength { get; private set; }
        public List<RangeInfo> Ranges { get; set; }
    }

    /// <summary>
    /// One distance range (m) with its pulse widths (ns) for the low, medium and high resolution.
    /// A null list means the resolution is not offered at this range.
    /// </summary>
    public class RangeInfo
    {
        public RangeInfo(uint range)
        {
            Range = range;
        }

        public uint Range { get; private set; }
        public List<uint> PulseL { get; set; }
        public List<uint> PulseM { get; set; }
        public List<uint> PulseH { get; set; }
    }

    /// <summary>
    /// A threshold or length: the number, whether it is in use, and the limits Validate checks.
    /// ToString gives the number alone, with '.' as the decimal separator, as written to the setup
    /// file.
    /// </summary>
    public class DoubleValue
    {
        private OTDR m_Owner;
        private double m_Value;
        private bool m_Used;

        public DoubleValue(OTDR owner, string name, double value, double min, double max, bool used = true)
        {
            m_Owner = owner;
            Name = name;
            m_Value = value;
            Min = min;
            Max = max;
            m_Used = used;
        }

        public string Name { get; private set; }
        public double Min { get; private set; }
        public double Max { get; private set; }

        public double Value
        {
            get { return m_Value; }
            set { m_Value = value; m_Owner.Changed(); }
        }

        public bool Used
        {
            get { return m_Used; }
            set { m_Used = value; m_Owner.Changed(); }
        }

        public bool IsValid
        {
            get { return !m_Used || (m_Value >= Min && m_Value <= Max); }
        }

        public override string ToString()
        {
            return m_Value.ToString(CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Marks a setup or judge key whose value is a number.
    /// </summary>
    public class DoubleItem
    {
        public double Value { get; set; }
    }

    /// <summary>
    /// Marks a setup or judge key whose value is a token; some keys keep the raw token here.
    /// </summary>
    public class StringItem
    {
        public StringItem(string value)
        {
            Value = value;
        }

        public string Value { get; set; }
    }

    /// <summary>
    /// The index of refraction and backscatter coefficient of a named fiber type at one wavelength.
    /// </summary>
    public class IorBscItem
    {
        public IorBscItem(double ior, double bsc)
        {
            IOR = ior;
            BSC = bsc;
        }

        public double IOR { get; private set; }
        public double BSC { get; private set; }
    }

    /// <summary>
    /// The fiber type, IOR and BSC chosen for one wavelength.
    /// </summary>
    public class IorBscWlItem
    {
        public string FiberType { get; set; }
        public double IOR { get; set; }
        public double BSC { get; set; }
    }
}
