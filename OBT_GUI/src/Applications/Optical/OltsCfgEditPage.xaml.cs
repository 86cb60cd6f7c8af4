using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace OBT_GUI.Applications.Optical
{
    /// <summary>
    /// Interaction logic for OltsCfgEditPage.xaml
    /// </summary>
    public partial class OltsCfgEditPage : Page
    {
        public OltsCfgEditPage(object editor)
        {
            InitializeComponent();

            // The two levels go through the page's own text converter (bad text gives NaN, which
            // the editor's validation reports); the other fields are bound in the XAML.
            Binding referenceBinding = new Binding("PMReference");
            referenceBinding.Converter = new DoubleTextConverter();
            referenceBinding.ValidatesOnDataErrors = true;
            textBoxPMReference.SetBinding(TextBox.TextProperty, referenceBinding);

            Binding thresholdBinding = new Binding("PMThreshold");
            thresholdBinding.Converter = new DoubleTextConverter();
            thresholdBinding.ValidatesOnDataErrors = true;
            textBoxPMThreshold.SetBinding(TextBox.TextProperty, thresholdBinding);

            this.DataContext = editor;
            
            Translator.ResourceMngr.NotifyObservers += updateLanguageStrings;
            updateLanguageStrings();
        }

        private void updateLanguageStrings()
        {
            textBlockLSWavelength.Text = Translator.ResourceMngr.GetString("WavelengthStr");
            textBlockLSWavelengthUnit.Text = Translator.ResourceMngr.GetString("nmUnitStr");
            textBlockLSOutputMode.Text = Translator.ResourceMngr.GetString("OutputModeStr");

            textBlockPMWavelength.Text = Translator.ResourceMngr.GetString("WavelengthStr");
            textBlockPMWavelengthUnit.Text = Translator.ResourceMngr.GetString("nmUnitStr");
            textBlockPMAverage.Text = Translator.ResourceMngr.GetString("PMAverageStr");
            textBlockPMThreshold.Text = Translator.ResourceMngr.GetString("PMThresholdStr");
            textBlockPMReference.Text = Translator.ResourceMngr.GetString("PMReferenceStr");

            groupBoxLS.Header = Translator.ResourceMngr.GetString("LightSourceStr");
            groupBoxPM.Header = Translator.ResourceMngr.GetString("PowerMeterStr");

            this.Title = Translator.ResourceMngr.GetString("OLTSCfgFileEditorTitleStr");
        }

        /// <summary>
        /// Checks each typed chunk on its own, so only digits reach the box; pasting is blocked
        /// separately, which closes the other route for text to enter.
        /// </summary>
        private void onlyNumberPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            Regex regex = new Regex("[0-9]");
            e.Handled = !regex.IsMatch(e.Text);
        }

        /// <summary>
        /// Cancels only Paste, so cut, copy and other commands still run normally.
        /// </summary>
        private void textBoxPastePreviewExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Command == ApplicationCommands.Paste)
            {
                e.Handled = true;
            }
        }

        // Convert Double to string. ".25" (which is what 0.25 turns into when binding) becomes "0.25"
        private class DoubleTextConverter : IValueConverter
        {
            string typed = "";

            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // if double.tryparse then keep typed value and allow
                double val;
               
                // If the typed text parses to the same number as the source, it is shown as typed;
                // otherwise the value is formatted in the current culture.
                if (double.TryParse(typed, NumberStyles.Number, CultureInfo.CurrentCulture, out val) && val == (double)value)
                {
                    return typed;
                }
                else
                {
                    double dVal = (double)value;
                    // NaN comes back from ConvertBack when text fails to parse; showing the typed
                    // text keeps the user's entry on screen instead of "NaN".
                    if (double.IsNaN(dVal))
                    {
                        return typed;
                    }
                    else
                    {
                        return string.Format(CultureInfo.CurrentCulture, "{0}", dVal);
                    }
                }
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                string stVal = value.ToString();
                double retVal = double.NaN;
                // The raw text is stored before parsing, so even unparseable input is remembered
                // for the next Convert call.
                typed = stVal;

                if (!double.TryParse(stVal, NumberStyles.Number, CultureInfo.CurrentCulture, out retVal))
                {
                    return double.NaN; // don't modify or set - returning really means it wasn't able to convert
                }
                return retVal;
            }
        }
    }
}
