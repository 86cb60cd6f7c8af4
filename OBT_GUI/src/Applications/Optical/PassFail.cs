using OTDREditor;
using System;
using System.Globalization;
using System.Windows.Data;

namespace OBT_GUI.Applications.Optical
{
    /// <summary>
    /// Maps the pass/fail criteria to localized text. Values not listed give an empty string, and
    /// null throws on the cast.
    /// </summary>
    public class PassFailJudgeCriteriaConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string retstring = "";
            switch ((OTDREditor.PassFailJudgeCriteria)value)
            {
                case PassFailJudgeCriteria.Manual: retstring = Translator.ResourceMngr.GetString("ManualStr"); break;
                case PassFailJudgeCriteria.IECISO: retstring = Translator.ResourceMngr.GetString("IECISOStr"); break;
                case PassFailJudgeCriteria.JIS: retstring = Translator.ResourceMngr.GetString("JISStr"); break;
                case PassFailJudgeCriteria.TIA: retstring = Translator.ResourceMngr.GetString("TIAStr"); break;
            }
            return retstring;
        }
        /// <summary>
        /// Text that matches no criterion falls back to Manual.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            PassFailJudgeCriteria passfailjudgeCriteria = PassFailJudgeCriteria.Manual;
            if ((string)value == Translator.ResourceMngr.GetString("ManualStr")) passfailjudgeCriteria = PassFailJudgeCriteria.Manual;
            if ((string)value == Translator.ResourceMngr.GetString("IECISOStr")) passfailjudgeCriteria = PassFailJudgeCriteria.IECISO;
            if ((string)value == Translator.ResourceMngr.GetString("JISStr")) passfailjudgeCriteria = PassFailJudgeCriteria.JIS;
            if ((string)value == Translator.ResourceMngr.GetString("TIAStr")) passfailjudgeCriteria = PassFailJudgeCriteria.TIA;
            return passfailjudgeCriteria;
        }
    }
    /// <summary>
    /// Each standard has its own resource key, built by dropping the enum's leading underscore and
    /// adding "Str". A new enum member needs a case here and a matching line in ConvertBack.
    /// </summary>
    public class ApplicableStandardsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string retstring = "";
            switch ((OTDREditor.TestStandardType)value)
            {
                case TestStandardType.MANUAL: retstring = Translator.ResourceMngr.GetString("ManualStr"); break;
                case TestStandardType._IEC_11801_3_2017_OF300: retstring = Translator.ResourceMngr.GetString("IEC_11801_3_2017_OF300Str"); break;
                case TestStandardType._IEC_11801_3_2017_OF500: retstring = Translator.ResourceMngr.GetString("IEC_11801_3_2017_OF500Str"); break;
                case TestStandardType._IEC_11801_3_2017_OF2000: retstring = Translator.ResourceMngr.GetString("IEC_11801_3_2017_OF2000Str"); break;
                case TestStandardType._IEC_11801_3_2017: retstring = Translator.ResourceMngr.GetString("IEC_11801_3_2017Str"); break;
                case TestStandardType._IEC_14763_3_2018: retstring = Translator.ResourceMngr.GetString("IEC_14763_3_2018Str"); break;
                case TestStandardType._IEC_14763_3_2018_PLINK: retstring = Translator.ResourceMngr.GetString("IEC_14763_3_2018_PLINKStr"); break;
                case TestStandardType._JIS_X5150_2016: retstring = Translator.ResourceMngr.GetString("JIS_X5150_2016Str"); break;
                case TestStandardType._JIS_X5150_2016_OF300: retstring = Translator.ResourceMngr.GetString("JIS_X5150_2016_OF300Str"); break;
                case TestStandardType._JIS_X5150_2016_OF500: retstring = Translator.ResourceMngr.GetString("JIS_X5150_2016_OF500Str"); break;
                case TestStandardType._JIS_X5150_2016_OF2000: retstring = Translator.ResourceMngr.GetString("JIS_X5150_2016_OF2000Str"); break;
                case TestStandardType._JIS_X5151_2018: retstring = Translator.ResourceMngr.GetString("JIS_X5151_2018Str"); break;
                case TestStandardType._JIS_X5151_2018_PLINK: retstring = Translator.ResourceMngr.GetString("JIS_X5151_2018_PLINKStr"); break;
            }
            return retstring;
        }
        /// <summary>
        /// Each check is a separate if, so a later match wins when two translations are the same.
        /// Unmatched text falls back to MANUAL.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            OTDREditor.TestStandardType ts = TestStandardType.MANUAL;
			if ((string)value == Translator.ResourceMngr.GetString("ManualStr")) ts = TestStandardType.MANUAL;
			if ((string)value == Translator.ResourceMngr.GetString("IEC_11801_3_2017_OF300Str")) ts = TestStandardType._IEC_11801_3_2017_OF300;
			if ((string)value == Translator.ResourceMngr.GetString("IEC_11801_3_2017_OF500Str")) ts = TestStandardType._IEC_11801_3_2017_OF500;
			if ((string)value == Translator.ResourceMngr.GetString("IEC_11801_3_2017_OF2000Str")) ts = TestStandardType._IEC_11801_3_2017_OF2000;
			if ((string)value == Translator.ResourceMngr.GetString("IEC_11801_3_2017Str")) ts = TestStandardType._IEC_11801_3_2017;
			if ((string)value == Translator.ResourceMngr.GetString("IEC_14763_3_2018Str")) ts = TestStandardType._IEC_14763_3_2018;
			if ((string)value == Translator.ResourceMngr.GetString("IEC_14763_3_2018_PLINKStr")) ts = TestStandardType._IEC_14763_3_2018_PLINK;
			if ((string)value == Translator.ResourceMngr.GetString("JIS_X5150_2016Str")) ts = TestStandardType._JIS_X5150_2016;
			if ((string)value == Translator.ResourceMngr.GetString("JIS_X5150_2016_OF300Str")) ts = TestStandardType._JIS_X5150_2016_OF300;
			if ((string)value == Translator.ResourceMngr.GetString("JIS_X5150_2016_OF500Str")) ts = TestStandardType._JIS_X5150_2016_OF500;
			if ((string)value == Translator.ResourceMngr.GetString("JIS_X5150_2016_OF2000Str")) ts = TestStandardType._JIS_X5150_2016_OF2000;
			if ((string)value == Translator.ResourceMngr.GetString("JIS_X5151_2018Str")) ts = TestStandardType._JIS_X5151_2018;
			if ((string)value == Translator.ResourceMngr.GetString("JIS_X5151_2018_PLINKStr")) ts = TestStandardType._JIS_X5151_2018_PLINK;
			return ts;
        }
    }
}
