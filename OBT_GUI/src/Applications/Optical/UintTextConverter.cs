using System;
using System.Globalization;
using System.Windows.Data;

namespace OBT_GUI.Applications.Optical
{
    /// <summary>
    /// Keeps the last text the user typed, so that input such as "0012" or "1,000" is not rewritten
    /// while it still parses to the bound value.
    /// </summary>
    class UintTextConverter : IValueConverter
    {
        /// <summary>
        /// State is per instance. A converter shared across several bindings would share this text
        /// between them.
        /// </summary>
        private string typed = "";
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            uint val;
            // The typed text is shown again only when it parses to the same value. Otherwise the
            // number is reformatted in the current culture.
            if (UInt32.TryParse(this.typed, NumberStyles.Number, CultureInfo.CurrentCulture, out val) == true && val == (uint)value)
            {
                return this.typed;
            }
            return string.Format(CultureInfo.CurrentCulture, "{0}", (uint)value);
        }
        /// <summary>
        /// Throws when value is null. Unparsable or negative text returns a boxed double NaN, not a
        /// uint, so a uint source property will reject it.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string str = value.ToString();
            uint val = UInt32.MaxValue;
            this.typed = str;
            if (UInt32.TryParse(str, NumberStyles.Number, CultureInfo.CurrentCulture, out val) == false)
            {
                return Double.NaN;
            }
            return val;
        }
     }
    /// <summary>
    /// Same scheme as UintTextConverter, but for doubles.
    /// </summary>
    class DoubleTextConverter : IValueConverter
    {
        private string typed = "";
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double val;
            if (Double.TryParse(typed, NumberStyles.Number, CultureInfo.CurrentCulture, out val) == true && val == (double)value)
            {
                return this.typed;
            }

            // NaN is the marker ConvertBack sets for bad input. Returning the typed text keeps the
            // user's entry on screen instead of showing "NaN".
            double doubleValue = (double)value;
            if (Double.IsNaN(doubleValue))
                return this.typed;
            return string.Format(CultureInfo.CurrentCulture, "{0}", doubleValue);
        }
        /// <summary>
        /// Parses with the current culture, so with a comma decimal culture "1,5" reads as 1.5.
        /// Thousands separators are also accepted.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string str = value.ToString();
            double val = Double.NaN;
            this.typed = str;
            if (Double.TryParse(str, NumberStyles.Number, CultureInfo.CurrentCulture, out val) == false)
            {
                return Double.NaN;
            }
            return val;
        }
    }
}
