using OTDREditor;
using System;
using System.Globalization;
using System.Windows.Data;

namespace OBT_GUI.Applications.Optical
{
    /// <summary>
    /// Shows a range held in metres as fixed kilometre text, and maps that text back. Both tables
    /// have to list the same pairs or a value will not survive the round trip.
    /// </summary>
    public class RangeConverter : IValueConverter
    {
        /// <summary>
        /// A null value gives an empty string. A non-null value that is not a uint throws on the
        /// cast, even an int. Values outside the table, such as 750, also give an empty string.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string retstring = "";
            if (value == null) return retstring;
            // Each key is in metres, so 2500 reads as "2.5 km". The text is fixed and does not
            // follow the culture argument.
            switch ((uint)value) {
                case 500:     retstring = "0.5 km"; break;
                case 1000:    retstring = "1.0 km"; break;
                case 2500:    retstring = "2.5 km"; break;
                case 5000:    retstring = "5.0 km"; break;
                case 10000:   retstring = "10.0 km"; break; 
                case 25000:   retstring = "25.0 km"; break;
                case 50000:   retstring = "50.0 km"; break;
                case 100000:  retstring = "100.0 km"; break;
                case 200000:  retstring = "200.0 km"; break;
                case 300000:  retstring = "300.0 km"; break;
            }
            return retstring;
        }
        /// <summary>
        /// Null, or text not found in the table, falls back to 500 rather than failing. An unknown
        /// entry therefore turns into the shortest range without notice.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            uint retuint = 500;
            if (value == null) return retuint;
            switch ((string)value) {
                case "0.5 km":     retuint = 500; break;
                case "1.0 km":     retuint = 1000; break;
                case "2.5 km":     retuint = 2500; break;
                case "5.0 km":     retuint = 5000; break;
                case "10.0 km":    retuint = 10000; break;
                case "25.0 km":    retuint = 25000; break;
                case "50.0 km":    retuint = 50000; break;
                case "100.0 km":   retuint = 100000; break;
                case "200.0 km":   retuint = 200000; break;
                case "300.0 km":   retuint = 300000; break;
            }
            return retuint;
        }
    }
    /// <summary>
    /// Maps the resolution enum to localized text through the shared resource manager. ConvertBack
    /// only works while the three resource strings differ from each other.
    /// </summary>
    public class ResoConverter : IValueConverter
    {
        /// <summary>
        /// No null check here, so a null value throws when it is unboxed. Enum values not listed
        /// give an empty string.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string retstring = "";
            switch ((OTDREditor.Reso)value) {
                case OTDREditor.Reso.Coarse:     retstring = Translator.ResourceMngr.GetString("CoarseStr"); break;
                case OTDREditor.Reso.Medium:     retstring = Translator.ResourceMngr.GetString("MediumStr"); break;
                case OTDREditor.Reso.Fine:       retstring = Translator.ResourceMngr.GetString("FineStr"); break;
            }
            return retstring;
        }
        /// <summary>
        /// Text is compared against the current translation. If the UI language changes between
        /// Convert and ConvertBack, nothing matches and the result is Coarse.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            OTDREditor.Reso reso = OTDREditor.Reso.Coarse;
            // These checks are independent ifs, so when two resource strings are equal the later
            // one wins. Text that matches none of them keeps the Coarse default.
            if ((string)value == Translator.ResourceMngr.GetString("CoarseStr")) reso = OTDREditor.Reso.Coarse;
            if ((string)value == Translator.ResourceMngr.GetString("MediumStr")) reso = OTDREditor.Reso.Medium;
            if ((string)value == Translator.ResourceMngr.GetString("FineStr")) reso = OTDREditor.Reso.Fine;
            return reso;
        }
    }
    /// <summary>
    /// Same mapping as ResoConverter but reads the "9083" resource keys. A screen must use one
    /// converter for both directions, or the text will not match.
    /// </summary>
    public class ResoConverterMT9083 : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string retstring = "";
            switch ((OTDREditor.Reso)value) {
                case OTDREditor.Reso.Coarse: retstring = Translator.ResourceMngr.GetString("Coarse9083Str"); break;
                case OTDREditor.Reso.Medium: retstring = Translator.ResourceMngr.GetString("Medium9083Str"); break;
                case OTDREditor.Reso.Fine: retstring = Translator.ResourceMngr.GetString("Fine9083Str"); break;
            }
            return retstring;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            OTDREditor.Reso reso = OTDREditor.Reso.Coarse;
            if ((string)value == Translator.ResourceMngr.GetString("Coarse9083Str")) reso = OTDREditor.Reso.Coarse;
            if ((string)value == Translator.ResourceMngr.GetString("Medium9083Str")) reso = OTDREditor.Reso.Medium;
            if ((string)value == Translator.ResourceMngr.GetString("Fine9083Str")) reso = OTDREditor.Reso.Fine;
            return reso;
        }
     }

    /// <summary>
    /// Pulse width is held in nanoseconds. From 1000 up it is shown in microseconds, so 1000 reads
    /// "1 us" and 20000 reads "20 us".
    /// </summary>
    public class PulseConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string retstring = "";
            if (value == null) return retstring;
            switch ((uint)value) {
                case 3:    retstring = "3 ns"; break;
                case 10:   retstring = "10 ns"; break;
                case 20:   retstring = "20 ns"; break;
                case 30:   retstring = "30 ns"; break;
                case 50:   retstring = "50 ns"; break;
                case 100:  retstring = "100 ns"; break;
                case 200:  retstring = "200 ns"; break;
                case 500:  retstring = "500 ns"; break; 
                case 1000: retstring = "1 us"; break;
                case 2000: retstring = "2 us"; break;
                case 4000: retstring = "4 us"; break;
                case 10000: retstring = "10 us"; break;
                case 20000: retstring = "20 us"; break;
            }
            return retstring;
        }
        /// <summary>
        /// Null or unlisted text falls back to 3, the smallest pulse. The text must match the
        /// Convert table exactly, including spacing and the plain "us".
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            uint retuint = 3;
            if (value == null) return retuint;
            switch ((string)value) {
                case  "3 ns":   retuint = 3; break;
                case  "10 ns":   retuint = 10; break;
                case  "20 ns":   retuint = 20; break;
                case  "30 ns":   retuint = 30; break;
                case  "50 ns":   retuint = 50; break;
                case  "100 ns":  retuint = 100; break;
                case  "200 ns":  retuint = 200; break;
                case  "500 ns":  retuint = 500; break;
                case  "1 us":    retuint = 1000; break;
                case  "2 us":    retuint = 2000; break;
                case  "4 us":    retuint = 4000; break;
                case  "10 us":    retuint = 10000; break;
                case  "20 us":    retuint = 20000; break;
            }
            return retuint;
        }
    }

    /// <summary>
    /// Maps the dead-zone enum to localized text. Values not listed give an empty string, and null
    /// throws on the unboxing cast.
    /// </summary>
    public class DeadZoneConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string retstring = "";
            switch ((OTDREditor.DeadZone)value) {
                case OTDREditor.DeadZone.Standard:     retstring = Translator.ResourceMngr.GetString("StandardHRStr"); break;
                case OTDREditor.DeadZone.Enhanced: retstring = Translator.ResourceMngr.GetString("EnhancedERStr"); break;
            }
            return retstring;
        }
        /// <summary>
        /// Text that matches neither translation comes back as Standard.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            OTDREditor.DeadZone dz = OTDREditor.DeadZone.Standard;
            if ((string)value == Translator.ResourceMngr.GetString("StandardHRStr")) dz = OTDREditor.DeadZone.Standard;
            if ((string)value == Translator.ResourceMngr.GetString("EnhancedERStr")) dz = OTDREditor.DeadZone.Enhanced;
            return dz;
        }
    }
    /// <summary>
    /// Averaging time is held in seconds. From 60 up it is shown in minutes, so 60 reads "1 min"
    /// and 600 reads "10 min".
    /// </summary>
    public class AvgConverter : IValueConverter
    {
        /// <summary>
        /// This converter has no null check, unlike the range and pulse converters, so a null value
        /// throws on the uint cast.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string retstring = "";
            switch ((uint)value) {
                case 5:    retstring = "5 s"; break;
                case 10:   retstring = "10 s"; break;
                case 15:   retstring = "15 s"; break;
                case 30:   retstring = "30 s"; break;
                case 60:   retstring = "1 min"; break; 
                case 120:  retstring = "2 min"; break;
                case 180:  retstring = "3 min"; break;
                case 300:  retstring = "5 min"; break;
                case 600:  retstring = "10 min"; break;
            }
            return retstring;
        }
        /// <summary>
        /// Null text gets past the switch and returns the default of 5 seconds. Unknown text also
        /// returns 5.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            uint retuint = 5;
            switch ((string)value) {
                case "5 s":    retuint = 5;    break; 
                case "10 s":   retuint = 10;   break;
                case "15 s":   retuint = 15;   break;
                case "30 s":   retuint = 30;   break;
                case "1 min":  retuint = 60;   break; 
                case "2 min":  retuint = 120;  break;
                case "3 min":  retuint = 180;  break;
                case "5 min":  retuint = 300;  break;
                case "10 min": retuint = 600;  break;
            }
            return retuint;
        }
    }
    /// <summary>
    /// Only the marker "FIBERTYPE_OTHER" is translated. Every other fibre type name passes through
    /// unchanged in both directions.
    /// </summary>
    public class FiberTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string str = (string)value;
            if (str == "FIBERTYPE_OTHER")
                return Translator.ResourceMngr.GetString("OtherStr");
            else
                return value;
        }
        /// <summary>
        /// A user-visible name that happens to equal the translated "Other" text comes back as the
        /// marker, not as that name.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string str = (string)value;
            if (str == Translator.ResourceMngr.GetString("OtherStr"))
                return "FIBERTYPE_OTHER";
            else
                return value;
        }
    }
    /// <summary>
    /// The Event entries are built by appending " 1" to " 3" to one shared resource string.
    /// ConvertBack has to build them the same way to get a match.
    /// </summary>
    public class PatchCordTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string retstring = "";
            switch ((OTDREditor.PatchCordType)value) {
                case OTDREditor.PatchCordType.None: retstring = Translator.ResourceMngr.GetString("NoneStr"); break;
                case OTDREditor.PatchCordType.Event1: retstring = Translator.ResourceMngr.GetString("EventStr") + " 1"; break;
                case OTDREditor.PatchCordType.Event2: retstring = Translator.ResourceMngr.GetString("EventStr") + " 2"; break;
                case OTDREditor.PatchCordType.Event3: retstring = Translator.ResourceMngr.GetString("EventStr") + " 3"; break;
                case OTDREditor.PatchCordType.Distance: retstring = Translator.ResourceMngr.GetString("DistanceStr"); break;
            }
            return retstring;
        }
        /// <summary>
        /// Unmatched text becomes None.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            OTDREditor.PatchCordType patchcordtype = OTDREditor.PatchCordType.None;
            if ((string)value == Translator.ResourceMngr.GetString("NoneStr")) patchcordtype = OTDREditor.PatchCordType.None;
            if ((string)value == Translator.ResourceMngr.GetString("EventStr") + " 1") patchcordtype = OTDREditor.PatchCordType.Event1;
            if ((string)value == Translator.ResourceMngr.GetString("EventStr") + " 2") patchcordtype = OTDREditor.PatchCordType.Event2;
            if ((string)value == Translator.ResourceMngr.GetString("EventStr") + " 3") patchcordtype = OTDREditor.PatchCordType.Event3;
            if ((string)value == Translator.ResourceMngr.GetString("DistanceStr")) patchcordtype = OTDREditor.PatchCordType.Distance;
            return patchcordtype;
        }
    }
    /// <summary>
    /// Maps the auto-test mode to localized text. Unmatched text in ConvertBack becomes Standard.
    /// </summary>
    public class AutoTestModeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string retstring = "";
            switch ((OTDREditor.AutoTestMode)value)
            {
                case OTDREditor.AutoTestMode.Standard: retstring = Translator.ResourceMngr.GetString("StandardStr"); break;
                case OTDREditor.AutoTestMode.Advanced: retstring = Translator.ResourceMngr.GetString("AdvancedStr"); break;
            }
            return retstring;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            OTDREditor.AutoTestMode mode = OTDREditor.AutoTestMode.Standard;
            if ((string)value == Translator.ResourceMngr.GetString("StandardStr")) mode = OTDREditor.AutoTestMode.Standard;
            if ((string)value == Translator.ResourceMngr.GetString("AdvancedStr")) mode = OTDREditor.AutoTestMode.Advanced;
            return mode;
        }
    }
    /// <summary>
    /// "ManualStr" is shared with the pass/fail and standards converters, so changing that resource
    /// changes all three.
    /// </summary>
    public class ReflectanceCalcModeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string retstring = "";
            switch ((OTDREditor.ReflectanceCalcMode)value)
            {
                case OTDREditor.ReflectanceCalcMode.Off: retstring = Translator.ResourceMngr.GetString("OffStr"); break;
                case OTDREditor.ReflectanceCalcMode.Auto: retstring = Translator.ResourceMngr.GetString("AutoStr"); break;
                case OTDREditor.ReflectanceCalcMode.Manual: retstring = Translator.ResourceMngr.GetString("ManualStr"); break;
            }
            return retstring;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            OTDREditor.ReflectanceCalcMode mode = OTDREditor.ReflectanceCalcMode.Off;
            if ((string)value == Translator.ResourceMngr.GetString("OffStr")) mode = OTDREditor.ReflectanceCalcMode.Off;
            if ((string)value == Translator.ResourceMngr.GetString("AutoStr")) mode = OTDREditor.ReflectanceCalcMode.Auto;
            if ((string)value == Translator.ResourceMngr.GetString("ManualStr")) mode = OTDREditor.ReflectanceCalcMode.Manual;
            return mode;
        }
    }
    /// <summary>
    /// Maps the ORL calculation mode to localized text. Unmatched text in ConvertBack becomes
    /// ACursor.
    /// </summary>
    public class OrlCalcModeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string retstring = "";
            switch ((OTDREditor.OrlCalcMode)value)
            {
                case OTDREditor.OrlCalcMode.ACursor:  retstring = Translator.ResourceMngr.GetString("A_CursorStr"); break;
                case OTDREditor.OrlCalcMode.Origin: retstring = Translator.ResourceMngr.GetString("OriginStr"); break;
                case OTDREditor.OrlCalcMode.FullTrace: retstring = Translator.ResourceMngr.GetString("FullTraceStr"); break;
            }
            return retstring;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            OTDREditor.OrlCalcMode mode = OTDREditor.OrlCalcMode.ACursor;
            if ((string)value == Translator.ResourceMngr.GetString("A_CursorStr")) mode = OTDREditor.OrlCalcMode.ACursor;
            if ((string)value == Translator.ResourceMngr.GetString("OriginStr")) mode = OTDREditor.OrlCalcMode.Origin;
            if ((string)value == Translator.ResourceMngr.GetString("FullTraceStr")) mode = OTDREditor.OrlCalcMode.FullTrace;
            return mode;
        }
    }
    /// <summary>
    /// Maps the span calculation mode to localized text. Unmatched text in ConvertBack becomes
    /// dB_km.
    /// </summary>
    public class SpanCalcModeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string retstring = "";
            switch ((OTDREditor.SpanCalcMode)value)
            {
                case OTDREditor.SpanCalcMode.dB_km: retstring = Translator.ResourceMngr.GetString("dB_kmStr"); break;
                case OTDREditor.SpanCalcMode.SpanLength: retstring = Translator.ResourceMngr.GetString("SpanLengthStr"); break;
            }
            return retstring;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            OTDREditor.SpanCalcMode mode = OTDREditor.SpanCalcMode.dB_km;
            if ((string)value == Translator.ResourceMngr.GetString("dB_kmStr")) mode = OTDREditor.SpanCalcMode.dB_km;
            if ((string)value == Translator.ResourceMngr.GetString("SpanLengthStr")) mode = OTDREditor.SpanCalcMode.SpanLength;
            return mode;
        }
    }
    /// <summary>
    /// Maps the end-ORL mode to localized text. Unmatched text in ConvertBack becomes Include.
    /// </summary>
    public class EndOrlCalcModeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string retstring = "";
            switch ((OTDREditor.EndOrlCalcMode)value)
            {
                case OTDREditor.EndOrlCalcMode.Include: retstring = Translator.ResourceMngr.GetString("IncludeStr"); break;
                case OTDREditor.EndOrlCalcMode.Omit: retstring = Translator.ResourceMngr.GetString("OmitStr"); break;
            }
            return retstring;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            OTDREditor.EndOrlCalcMode mode = OTDREditor.EndOrlCalcMode.Include;
            if ((string)value == Translator.ResourceMngr.GetString("IncludeStr")) mode = OTDREditor.EndOrlCalcMode.Include;
            if ((string)value == Translator.ResourceMngr.GetString("OmitStr")) mode = OTDREditor.EndOrlCalcMode.Omit;
            return mode;
        }
    }
    /// <summary>
    /// The cascade levels show as the plain digits "1" to "3", while None and Detection are
    /// localized. A translation that is exactly a digit would collide with a level.
    /// </summary>
    public class SplitterModeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string retstring = "";
            switch ((OTDREditor.SplitterMode)value)
            {
                case OTDREditor.SplitterMode.None: retstring = Translator.ResourceMngr.GetString("NoneStr"); break;
                case OTDREditor.SplitterMode.Single:      retstring = "1"; break;
                case OTDREditor.SplitterMode.Cascade2:    retstring = "2"; break;
                case OTDREditor.SplitterMode.Cascade3:    retstring = "3"; break;
                case OTDREditor.SplitterMode.Detection:   retstring = Translator.ResourceMngr.GetString("DetectStr"); break;
            }
            return retstring;
        }
        /// <summary>
        /// The checks run in order, so a later match overrides an earlier one. Unmatched text
        /// becomes None.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            OTDREditor.SplitterMode mode = OTDREditor.SplitterMode.None;
            if ((string)value == Translator.ResourceMngr.GetString("NoneStr")) mode = OTDREditor.SplitterMode.None;
            if ((string)value == "1")     mode = OTDREditor.SplitterMode.Single;
            if ((string)value == "2")     mode = OTDREditor.SplitterMode.Cascade2;
            if ((string)value == "3")     mode = OTDREditor.SplitterMode.Cascade3;
            if ((string)value == Translator.ResourceMngr.GetString("DetectStr")) mode = OTDREditor.SplitterMode.Detection ;
            return mode;
        }
    }
    /// <summary>
    /// The unknown splitter type is shown as "1x??". That text also has to round-trip back to
    /// SPLITTER_TYPE_UNKNOWN.
    /// </summary>
    public class SplitterTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string retstring = "";
            switch ((OTDREditor.SplitterType)value)
            {
                case OTDREditor.SplitterType.SPLITTER_TYPE_1x2:     retstring = "1x2"; break;
                case OTDREditor.SplitterType.SPLITTER_TYPE_1x4:     retstring = "1x4"; break;
                case OTDREditor.SplitterType.SPLITTER_TYPE_1x8:     retstring = "1x8"; break;
                case OTDREditor.SplitterType.SPLITTER_TYPE_1x16:    retstring = "1x16"; break;
                case OTDREditor.SplitterType.SPLITTER_TYPE_1x32:    retstring = "1x32"; break;
                case OTDREditor.SplitterType.SPLITTER_TYPE_1x64:    retstring = "1x64"; break;
                case OTDREditor.SplitterType.SPLITTER_TYPE_1x128:   retstring = "1x128"; break;
                case OTDREditor.SplitterType.SPLITTER_TYPE_UNKNOWN: retstring = "1x??"; break;
            }
            return retstring;
        }
        /// <summary>
        /// Null or unmatched text becomes the 1x2 splitter, not the unknown type.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            OTDREditor.SplitterType stype = OTDREditor.SplitterType.SPLITTER_TYPE_1x2;
            switch ((string)value)
            {
                case "1x2":     stype = OTDREditor.SplitterType.SPLITTER_TYPE_1x2; break;
                case "1x4" :    stype = OTDREditor.SplitterType.SPLITTER_TYPE_1x4; break;
                case "1x8":     stype = OTDREditor.SplitterType.SPLITTER_TYPE_1x8; break;
                case "1x16":    stype = OTDREditor.SplitterType.SPLITTER_TYPE_1x16; break;
                case "1x32":    stype = OTDREditor.SplitterType.SPLITTER_TYPE_1x32; break;
                case "1x64":    stype = OTDREditor.SplitterType.SPLITTER_TYPE_1x64; break;
                case "1x128":   stype = OTDREditor.SplitterType.SPLITTER_TYPE_1x128; break;
                case "1x??":    stype = OTDREditor.SplitterType.SPLITTER_TYPE_UNKNOWN; break;
            }
            return stype;
        }
    }
}
