using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.ComponentModel;
using System.Xml;

namespace OBTEditor
{
    /// <summary>
    /// Numeric script variable whose minimum, maximum and value are held as decimals and shown as
    /// binary, decimal or hexadecimal text. Each setter keeps min &lt;= value &lt;= max within the
    /// limits of the current type and decimal count.
    /// </summary>
    public class VariableDetailsValue : VariableDetails, IDataErrorInfo
    {
        private decimal m_DecMin;
        private decimal m_DecMax;
        private decimal m_DecVal;
        private int m_DecDec;
        private VariableValueType m_ValueType;

        public enum VariableValueType
        {
            BIN = 0,
            NUM = 1,
            HEX = 2,
        }

        /// <summary>
        /// The order must match VariableValueType, because an index into this array is cast to that
        /// enum and the enum is used to index back into it.
        /// </summary>
        public readonly string[] m_Types = new string[] { "BIN", "NUM", "HEX" };

        public VariableDetailsValue(OBT e) : base(e)
        {
            m_DecDec = 0;
            m_DecVal = m_DecMin;
            m_ValueType = VariableValueType.NUM;
            m_DecMin = getMinMin();
            m_DecMax = getMaxMax();
        }

        /// <summary>
        /// Unknown text falls back to NUM, so a saved type that is not in the list loads as decimal
        /// instead of failing.
        /// </summary>
        private VariableValueType stringToType(string type)
        {
            for (int i = 0; i < Enumerable.Count<string>(m_Types); i++)
                if (m_Types[i] == type)
                    return (VariableValueType)i;

            return VariableValueType.NUM;
        }

        private string typeToString(VariableValueType type)
        {
            return m_Types[(int)type];
        }

        //**************************************************************
        // Property Exports
        public IEnumerable<string> ValueTypes
        {
            get
            {
                return m_Types;
            }
        }
        public Visibility DecVisible
        {
            get
            {
                return m_ValueType == VariableValueType.NUM ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        /// <summary>
        /// The accepted range is 0 to 9. A value outside it is dropped, but the limits and value
        /// are still re-clamped and change notifications are still raised.
        /// </summary>
        public int Decimals
        {
            get
            {
                return m_DecDec;
            }
            set
            {
                if (m_DecDec != value)
                {
                    if (value >= 0 && value <= 9)
                    {
                        m_DecDec = value;
                    }
                    // Min and max are clamped before the value, because restrictValue clamps
                    // against them.
                    restrictMin();
                    restrictMax();
                    restrictValue();

                    SetPropertyChanged("Decimals");
                    SetPropertyChanged("Value");
                    SetPropertyChanged("Min");
                    SetPropertyChanged("Max");
                }
            }
        }
        /// <summary>
        /// Switching type re-clamps the stored numbers. For example, NUM -3.5 becomes 0 in HEX,
        /// because the hex and binary range is 0 to UInt32.MaxValue.
        /// </summary>
        public int ValueType
        {
            get
            {
                return (int)m_ValueType;
            }
            set
            {
                if ((int)m_ValueType != value)
                {
                    m_ValueType = (VariableValueType)value;
                    restrictMin();
                    restrictMax();
                    restrictValue();
                    SetPropertyChanged("ValueType");
                    SetPropertyChanged("Value");
                    SetPropertyChanged("Min");
                    SetPropertyChanged("Max");
                    SetPropertyChanged("DecVisible");
                }
            }
        }
        //**************************************************************

        public override void toXML(XmlDocument doc, XmlNode node)
        {
            XmlNode child = doc.CreateElement("ValueType");
            child.InnerText = m_Types[(int)m_ValueType];
            node.AppendChild(child);

            child = doc.CreateElement("Min");
            child.InnerText = Min;
            node.AppendChild(child);

            child = doc.CreateElement("Max");
            child.InnerText = Max;
            node.AppendChild(child);

            child = doc.CreateElement("Decimals");
            child.InnerText = Decimals.ToString();
            node.AppendChild(child);
        }

        public override void fromXML(XmlDocument doc, XmlNode node)
        {
            // The type is set first so that Min and Max below are parsed in the saved base. It is
            // assigned to the field, so no type change notification is raised here.
            m_ValueType = stringToType(node.SelectSingleNode("ValueType").InnerText);
            // Decimals is restored before Min and Max so that their truncation uses the saved
            // decimal count.
            Decimals = Convert.ToInt32(node.SelectSingleNode("Decimals").InnerText);
            // Min is read before Max. If the stored Min is above the current Max, Max is raised to
            // match, and the later Max assignment then sets the real value.
            Min = node.SelectSingleNode("Min").InnerText;
            Max = node.SelectSingleNode("Max").InnerText;
        }

        public string Min
        {
            get
            {
                switch(m_ValueType)
                {
                    case VariableValueType.NUM:
                        return m_DecMin.ToString("F" + m_DecDec);

                    case VariableValueType.HEX:
                        // The uint cast cannot overflow here, because outside NUM restrictMin
                        // keeps the value within 0 to UInt32.MaxValue.
                        return Convert.ToString((long)(uint)m_DecMin, 16);

                    case VariableValueType.BIN:
                        return Convert.ToString((long)(uint)m_DecMin, 2);

                    default:
                        return "";
                }
            }
            set
            {
                try
                {
                    switch (m_ValueType)
                    {
                        case VariableValueType.NUM:
                            // Convert.ToDecimal parses with the current culture, so the decimal
                            // separator follows the user's regional settings.
                            m_DecMin = Convert.ToDecimal(value);
                            break;

                        case VariableValueType.HEX:
                            m_DecMin = (decimal)Convert.ToUInt32(value, 16);
                            break;

                        case VariableValueType.BIN:
                            m_DecMin = (decimal)Convert.ToUInt32(value, 2);
                            break;
                    }
                }
                catch (Exception)
                {
                    // Text that cannot be parsed resets the minimum to 0 rather than keeping the
                    // previous value.
                    m_DecMin = 0;
                }

                restrictMin();
                // Keeps min <= max by pulling max up to the new minimum.
                if (m_DecMin > m_DecMax)
                {
                    m_DecMax = m_DecMin;
                    SetPropertyChanged("Max");
                }

                restrictValue();
            }
        }
        public string Max
        {
            get
            {
                switch (m_ValueType)
                {
                    case VariableValueType.NUM:
                        return m_DecMax.ToString("F" + m_DecDec);

                    case VariableValueType.HEX:
                        return Convert.ToString((long)(uint)m_DecMax, 16);

                    case VariableValueType.BIN:
                        return Convert.ToString((long)(uint)m_DecMax, 2);

                    default:
                        return "";
                }
            }
            set
            {
                try
                {
                    switch (m_ValueType)
                    {
                        case VariableValueType.NUM:
                            m_DecMax = Convert.ToDecimal(value);
                            break;

                        case VariableValueType.HEX:
                            m_DecMax = (decimal)Convert.ToUInt32(value, 16);
                            break;

                        case VariableValueType.BIN:
                            m_DecMax = (decimal)Convert.ToUInt32(value, 2);
                            break;
                    }
                }
                catch (Exception)
                {
                    // Text that cannot be parsed opens the maximum to UInt32.MaxValue. restrictMax
                    // then lowers it to the limit for the current type.
                    m_DecMax = UInt32.MaxValue;
                }

                restrictMax();
                // Keeps min <= max by pulling min down to the new maximum.
                if (m_DecMin > m_DecMax)
                {
                    m_DecMin = m_DecMax;
                    SetPropertyChanged("Min");
                }

                restrictValue();
            }
        }
        public override string Value
        {
            get
            {
                switch (m_ValueType)
                {
                    case VariableValueType.NUM:
                        return m_DecVal.ToString("F" + m_DecDec);

                    case VariableValueType.HEX:
                        return Convert.ToString((long)(uint)m_DecVal, 16);

                    case VariableValueType.BIN:
                        return Convert.ToString((long)(uint)m_DecVal, 2);

                    default:
                        return "";
                }
            }
            set
            {
                try
                {
                    switch (m_ValueType)
                    {
                        case VariableValueType.NUM:
                            m_DecVal = Convert.ToDecimal(value);
                            break;

                        case VariableValueType.HEX:
                            m_DecVal = (decimal)Convert.ToUInt32(value, 16);
                            break;

                        case VariableValueType.BIN:
                            m_DecVal = (decimal)Convert.ToUInt32(value, 2);
                            break;
                    }
                }
                catch (Exception)
                {
                    // Text that cannot be parsed falls back to the current minimum.
                    m_DecVal = m_DecMin;
                }
                
                restrictValue();
            }
        }

        /// <summary>
        /// Cuts toward zero rather than rounding. For example, 3.149 at precision 2 gives 314.9,
        /// which truncates to 314, so the result is 3.14; -3.149 gives -3.14.
        /// </summary>
        private decimal truncateDecimal(decimal val, int precision)
        {
            decimal power = (decimal)Math.Pow(10.0, precision);
            return Math.Truncate(power * val) / power;
        }

        /// <summary>
        /// In NUM with 0 decimals the lower limit is Int32.MinValue. With d decimals it is the
        /// 15-digit bound divided by 10^d, so 2 decimals gives -9999999999999.99. In HEX and BIN
        /// the lower limit is 0.
        /// </summary>
        private decimal getMinMin()
        {
            if (m_ValueType != VariableValueType.NUM)
            {
                return 0;
            }

            decimal minVal;
            if (m_DecDec == 0)
            {
                minVal = Int32.MinValue;
            }
            else
            {
                minVal = new decimal(-999999999999999);
                for (int i = 0; i < m_DecDec; ++i)
                {
                    minVal = minVal / 10;
                }
            }

            return minVal;
        }

        /// <summary>
        /// This mirrors getMinMin. The limits are Int32.MaxValue, or the 15-digit bound scaled down
        /// by the decimals, or UInt32.MaxValue in HEX and BIN.
        /// </summary>
        private decimal getMaxMax()
        {
            if (m_ValueType != VariableValueType.NUM)
            {
                return UInt32.MaxValue;
            }

            decimal maxVal;
            if (m_DecDec == 0)
            {
                maxVal = Int32.MaxValue;
            }
            else
            {
                maxVal = new decimal(999999999999999);
                for (int i = 0; i < m_DecDec; ++i)
                {
                    maxVal = maxVal / 10;
                }
            }

            return maxVal;
        }

        private void restrictMin()
        {
            decimal minVal = getMinMin();
            decimal maxVal = getMaxMax();

            if (m_DecMin < minVal)
            {
                m_DecMin = minVal;
            }
            if (m_DecMin > maxVal)
            {
                m_DecMin = maxVal;
            }
            // HEX and BIN hold only whole numbers, so the fraction is dropped.
            if (m_ValueType == VariableValueType.NUM)
            {
                m_DecMin = truncateDecimal(m_DecMin, m_DecDec);
            }
            else
            {
                m_DecMin = truncateDecimal(m_DecMin, 0);
            }
            SetPropertyChanged("Min");
        }

        private void restrictMax()
        {
            decimal minVal = getMinMin();
            decimal maxVal = getMaxMax();

            if (m_DecMax < minVal)
            {
                m_DecMax = minVal;
            }
            if (m_DecMax > maxVal)
            {
                m_DecMax = maxVal;
            }

            if (m_ValueType == VariableValueType.NUM)
            {
                m_DecMax = truncateDecimal(m_DecMax, m_DecDec);
            }
            else
            {
                m_DecMax = truncateDecimal(m_DecMax, 0);
            }
            SetPropertyChanged("Max");
        }

        private void restrictValue()
        {
            // The value is checked against max first and min second. While min <= max holds, both
            // checks agree.
            if (m_DecVal > m_DecMax)
            {
                m_DecVal = m_DecMax;
            }
            if (m_DecVal < m_DecMin)
            {
                m_DecVal = m_DecMin;
            }

            if (m_ValueType == VariableValueType.NUM)
            {
                m_DecVal = truncateDecimal(m_DecVal, m_DecDec);
            }
            else
            {
                m_DecVal = truncateDecimal(m_DecVal, 0);
            }
            SetPropertyChanged("Value");
        }

        //***************************************************
        // INTERFACE IDataErrorInfo
        public string Error
        {
            get
            {
                return null;
            }
        }

        public string this[string property]
        {
            get
            {
                return null;
            }
        }
        //******************************************************
    }
}
