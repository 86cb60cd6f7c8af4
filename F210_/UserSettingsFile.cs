using System;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace F210_
{
    /// <summary>
    /// SOLA 阈值文件 (SolaSetting.ini beside the program): section "Link" holds the
    /// LINK_PASS_SETTING fields, section "Element" the ELEMENT_PASS_SETTING arrays as
    /// comma-separated values, one key per field name.
    /// </summary>
    public static class UserSettingsFile
    {
        public const string FileName = "SolaSetting.ini";

        /// <summary>
        /// Every double[] field of ELEMENT_PASS_SETTING gets three zeros. Read only fills arrays
        /// that already exist, so without this step the element values could not be loaded.
        /// </summary>
        public static USER_SETTING_STRUCT NewUserSettings()
        {
            USER_SETTING_STRUCT settings = new USER_SETTING_STRUCT();
            // The struct is boxed so FieldInfo.SetValue changes this one copy; calling SetValue on
            // the unboxed struct would only change a temporary copy.
            object element = settings.elementSetting;
            foreach (FieldInfo field in typeof(ELEMENT_PASS_SETTING).GetFields())
            {
                field.SetValue(element, new double[3]);
            }
            settings.elementSetting = (ELEMENT_PASS_SETTING)element;
            return settings;
        }

        public static USER_SETTING_STRUCT Load(string path)
        {
            USER_SETTING_STRUCT settings = NewUserSettings();
            // Read fills the boxed copy and returns it, and the cast unboxes the result.
            settings.linkSetting = (LINK_PASS_SETTING)Read(path, "Link", settings.linkSetting);
            settings.elementSetting = (ELEMENT_PASS_SETTING)Read(path, "Element", settings.elementSetting);
            return settings;
        }

        public static void Save(string path, USER_SETTING_STRUCT settings)
        {
            Write(path, "Link", settings.linkSetting);
            Write(path, "Element", settings.elementSetting);
        }

        private static object Read(string path, string section, object setting)
        {
            foreach (FieldInfo field in setting.GetType().GetFields())
            {
                // A key that returns null keeps its default value (zero, or the three zeros for an
                // array).
                string text = INIOperate.INIGetStringValue(path, section, field.Name, null);
                if (text == null)
                {
                    continue;
                }
                if (field.FieldType == typeof(double[]))
                {
                    // The array is changed in place, so no SetValue call is needed.
                    double[] values = (double[])field.GetValue(setting);
                    string[] parts = text.Split(',');
                    // Stops at the shorter of the array and the text: extra values in the text are
                    // ignored, and missing ones keep their old value.
                    for (int i = 0; i < values.Length && i < parts.Length; i++)
                    {
                        // Invariant culture, so "0.5" reads the same on every locale. A malformed
                        // value makes double.Parse throw.
                        values[i] = double.Parse(parts[i], CultureInfo.InvariantCulture);
                    }
                }
                else
                {
                    field.SetValue(setting, Convert.ChangeType(text, field.FieldType, CultureInfo.InvariantCulture));
                }
            }
            return setting;
        }

        private static void Write(string path, string section, object setting)
        {
            foreach (FieldInfo field in setting.GetType().GetFields())
            {
                object value = field.GetValue(setting);
                string text = value is double[]
                    ? string.Join(",", ((double[])value).Select(v => v.ToString(CultureInfo.InvariantCulture)))
                    : Convert.ToString(value, CultureInfo.InvariantCulture);
                INIOperate.INIWriteValue(path, section, field.Name, text);
            }
        }
    }
}
