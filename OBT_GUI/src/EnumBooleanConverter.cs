using System;
using System.Globalization;
using System.Windows.Data;

namespace OBT_GUI
{
    /// <summary>
    /// Binds a radio button to one value of an enum property: checked when the property has the
    /// value named by ConverterParameter; checking it sets that value, unchecking sets nothing.
    /// </summary>
    public class EnumBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null && value.ToString() == (string)parameter;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (bool)value ? Enum.Parse(targetType, (string)parameter) : Binding.DoNothing;
        }
    }
}
