using System;
using System.Collections.Generic;
using System.Linq;
using OTDREditor;
using Translator;

namespace OBT_GUI
{
    internal class SeekOTDR : OTDR
    {
        private string m_FileNameSOR;

        public SeekOTDR()
            : base()
        {
            // The MT9083 mode's document starts on an MT9083 model (the instrument page's first); New keeps it.
            Instrument = Instrument.MT9083_053;
            UnsavedChanges = false;
        }

        /// <summary>
        /// Sets the default result file name before the base initialisation runs.
        /// </summary>
        protected override void Init()
        {
            FileNameSOR = "Result.SOR";

            base.Init();
        }

        public string FileNameSOR
        {
            get { return m_FileNameSOR; }
            set
            {
                m_FileNameSOR = value;
                SetPropertyChanged("FileNameSOR");
            }
        }

        /// <summary>
        /// Writes one "KEY=value" line per setting in the format loadACMSettings reads back. Every
        /// key added here needs a matching case there, or loading the file returns 1.
        /// </summary>
        public List<string> saveACMSettings()
        {
            return new List<string> {
                generateSetting("PLATFORM", Platform.ToString()),
                generateSetting("INSTRUMENT", Instrument.ToString()),
                generateSetting("TESTMODE", TestMode.ToString()),
                generateSetting("FIBERMODE", FiberMode.ToString()),
                generateSetting("WAVELENGTH", Wavelength.ToString()),
                generateSetting("RANGE", Range.ToString()),
                generateSetting("RESO", Reso.ToString()),
                generateSetting("PULSE", PulseWidth.ToString()),
                generateSetting("DEADZONE", DeadZone.ToString()),
                generateSetting("AVERAGES", AvgTime.ToString()),
                generateSetting("FIBER", FiberType),
                generateSetting("IOR", IOR.ToString()),
                generateSetting("BSC", BSC.ToString()),
                generateSetting("HDR_CABLEID", OtdrHeaderCableId.ToString()),
                generateSetting("HDR_FIBERID", OtdrHeaderFiberId.ToString()),
                generateSetting("HDR_CABLECODE", OtdrHeaderCableCode.ToString()),
                generateSetting("HDR_LOCATIONA", OtdrHeaderLocationA.ToString()),
                generateSetting("HDR_LOCATIONB", OtdrHeaderLocationB.ToString()),
                generateSetting("HDR_OPERATOR", OtdrHeaderOperator.ToString()),
                generateSetting("HDR_COMMENT", OtdrHeaderComment.ToString()),
                generateSetting("HDR_DIRECTION", OtdrHeaderDirection.ToString()),
                generateSetting("HDR_DATAFLAG", OtdrHeaderFlag.ToString()),
                generateSetting("FILENAME", FileNameSOR.ToString()),
            };
        }

        /// <summary>
        /// Returns 0 on success and 1 on an unknown key or on any parse or null error. Keys may
        /// come in any order. A later duplicate key overwrites an earlier one. An empty list
        /// succeeds.
        /// </summary>
        public int loadACMSettings(List<string> settings)
        {
            // Resets the editor before applying the lines, so keys missing from the list keep the
            // values New() gives them.
            New();

            try
            {
                foreach (var setting in settings)
                {
                    var value = getValue(setting);

                    switch (getKey(setting))
                    {
                        case "PLATFORM":
                            // Enum.Parse is case-sensitive here and accepts the names written by
                            // Enum.ToString in saveACMSettings, as well as numeric strings.
                            Platform = (Platform)Enum.Parse(typeof(Platform), value);
                            break;
                        case "INSTRUMENT":
                            Instrument = (Instrument)Enum.Parse(typeof(Instrument), value);
                            break;
                        case "TESTMODE":
                            TestMode = (TestMode)Enum.Parse(typeof(TestMode), value);
                            break;
                        case "FIBERMODE":
                            FiberMode = (FiberMode)Enum.Parse(typeof(FiberMode), value);
                            break;
                        case "WAVELENGTH":
                            Wavelength = uint.Parse(value);
                            break;
                        case "RANGE":
                            Range = uint.Parse(value);
                            break;
                        case "RESO":
                            Reso = (Reso)Enum.Parse(typeof(Reso), value);
                            break;
                        case "PULSE":
                            PulseWidth = uint.Parse(value);
                            break;
                        case "DEADZONE":
                            DeadZone = (DeadZone)Enum.Parse(typeof(DeadZone), value);
                            break;
                        case "AVERAGES":
                            AvgTime = uint.Parse(value);
                            break;
                        case "FIBER":
                            FiberType = value;
                            break;
                        case "IOR":
                            // Double.Parse and double.ToString in saveACMSettings both use the
                            // current culture. A file round-trips only under the same decimal
                            // separator, so "1.5" saved on one machine may fail or misread on
                            // another.
                            IOR = Double.Parse(value);
                            break;
                        case "BSC":
                            BSC = Double.Parse(value);
                            break;
                        case "HDR_CABLEID":
                            OtdrHeaderCableId = value;
                            break;
                        case "HDR_FIBERID":
                            OtdrHeaderFiberId = value;
                            break;
                        case "HDR_CABLECODE":
                            OtdrHeaderCableCode = value;
                            break;
                        case "HDR_LOCATIONA":
                            OtdrHeaderLocationA = value;
                            break;
                        case "HDR_LOCATIONB":
                            OtdrHeaderLocationB = value;
                            break;
                        case "HDR_OPERATOR":
                            OtdrHeaderOperator = value;
                            break;
                        case "HDR_COMMENT":
                            OtdrHeaderComment = value;
                            break;
                        case "HDR_DIRECTION":
                            OtdrHeaderDirection = (Direction)Enum.Parse(typeof(Direction), value);
                            break;
                        case "HDR_DATAFLAG":
                            OtdrHeaderFlag = (DataFlag)Enum.Parse(typeof(DataFlag), value);
                            break;
                        case "FILENAME":
                            FileNameSOR = value;
                            break;
                        // An unknown key stops loading at once. Settings read before it stay
                        // applied and UnsavedChanges is left as it was.
                        default:
                            return 1;
                    }
                }
            }
            catch (Exception)
            {
                return 1;
            }

            // Reached only when every line was understood, so a partial load never marks the
            // document as saved.
            UnsavedChanges = false;
            return 0;
        }

        private string generateSetting(string key, string value)
        {
            return key + "=" + value;
        }

        /// <summary>
        /// The key is the text before the first '='. A line with no '=' gives the whole line as its
        /// key, which loadACMSettings rejects through its default case.
        /// </summary>
        private string getKey(string setting)
        {
            return setting.Split('=').ElementAt(0);
        }

        private string getValue(string setting)
        {
            return setting.Substring(setting.IndexOf('=') + 1);
        }
    }
}
