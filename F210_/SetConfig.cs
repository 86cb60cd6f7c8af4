/*
 * Keeps one shared configuration object that groups version, event, color, wavelength, unit,
 * print, multi-wavelength and section settings. The constructor is private, so every caller
 * reaches the same object through Instance.
 */
namespace F210_
{
    /// <summary>
    /// 配置
    /// </summary>
    public class SetConfig
    {
        /// <summary>
        /// Set to "1.1" by the constructor and writable afterwards through the property.
        /// </summary>
        private string version;
        public string Version { get { return version; } set { version = value; } }

        /// <summary>
        /// 事件配置
        /// </summary>
        public SetConfig_Event EventConfig;

        /// <summary>
        /// 颜色配置
        /// </summary>
        public SetConfig_Color ColorConfig;

        /// <summary>
        /// 波长配置
        /// </summary>
        public SetConfig_Wave WaveConfig;

        /// <summary>
        /// 单位配置
        /// </summary>
        public SetConfig_Unit UnitConfig;

        /// <summary>
        /// 打印配置
        /// </summary>
        public SetConfig_Print PrintConfig;

        /// <summary>
        /// 多波长配置
        /// </summary>
        public SetConfig_MultWave MultWaveConfig;

        /// <summary>
        /// 单节配置
        /// </summary>
        public SetConfig_Section SectionConfig;

        /// <summary>
        /// Builds each sub-configuration up front, so a freshly created instance has all seven
        /// sections non-null.
        /// </summary>
        private SetConfig()
        {
            Version = "1.1";
            EventConfig = new SetConfig_Event();
            ColorConfig = new SetConfig_Color();
            WaveConfig = new SetConfig_Wave();
            UnitConfig = new SetConfig_Unit();
            PrintConfig = new SetConfig_Print();
            MultWaveConfig = new SetConfig_MultWave();
            SectionConfig = new SetConfig_Section();
        }

        /// <summary>
        /// Stays null until Instance is first read.
        /// </summary>
        private static SetConfig instance = null;

        public static SetConfig Instance
        {
            get
            {
                // The first read creates the object; every later read returns that same object, so
                // changes to its public fields are seen by all callers.
                if (instance == null)
                {
                    instance = new SetConfig();
                }

                return instance;
            }
        }
    }
}
