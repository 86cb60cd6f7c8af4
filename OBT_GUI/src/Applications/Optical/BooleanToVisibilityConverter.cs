using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace OBT_GUI.Applications.Optical
{
    class BooleanToVisibilityConverter : IValueConverter
    {
               /// <summary>
        /// Converts a Boolean value representing whether or not something is 
        /// visible to a WPF visibility value.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <param name="targetType">The target type.</param>
        /// <param name="parameter">An optional parameter to use when converting.</param>
        /// <param name="culture">An optional language to pass to the conversion.</param>
        /// <returns>The converted value.</returns>

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a boxed true is shown. False, null or any non-bool value collapses the element,
            // so it also takes up no layout space.
            if (value is bool && (bool)value == true)
                return Visibility.Visible;
            return Visibility.Collapsed;
        }

        /// <summary>
        /// Converts a WPF visibility value to a Boolean value which represents whether 
        /// or not something is visible.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <param name="targetType">The target type.</param>
        /// <param name="parameter">An optional parameter to use when converting.</param>
        /// <param name="culture">An optional language to pass to the conversion.</param>
        /// <returns>The converted value.</returns>

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Hidden and Collapsed both map to false, and so does any value that is not a
            // Visibility.
            if (value is Visibility && (Visibility)value == Visibility.Visible)
                return true;
            return false;
        }
    }
}
