/*
 * Holds one set of trace results as display-ready strings, ready to save or print: the curve name,
 * cursor positions, fiber settings and the losses for segments 12 and 23. Every property simply
 * reads and writes its backing field, so callers do all numeric formatting before assigning.
 * Fields that have not been assigned keep their defaults: empty for the name and cursor fields,
 * dash patterns for measured values.
 */
namespace F210_
{
    /// <summary>
    /// 保存或打印的数据
    /// </summary>
    public class SaveOrPrint
    {
        /// <summary>
        /// 曲线名称
        /// </summary>
        public string FileName { get { return fileName; } set { fileName = value; } }
        /// <summary>
        /// The name and the three cursor distances start empty rather than dashed, so an unset one
        /// shows as blank text when written out.
        /// </summary>
        private string fileName = "";

        /// <summary>
        /// 光标距离
        /// </summary>
        public string CursorDis { get { return cursorDis; } set { cursorDis = value; } }
        private string cursorDis = "";

        /// <summary>
        /// AB光标开始距离
        /// </summary>
        public string BeginDis { get { return beginDis; } set { beginDis = value; } }
        private string beginDis = "";

        /// <summary>
        /// AB光标结束距离
        /// </summary>
        public string EndDis { get { return endDis; } set { endDis = value; } }
        private string endDis = "";


        /// <summary>
        /// 波长
        /// </summary>
        public string WaveLength { get { return waveLength; } set { waveLength = value; } }
        /// <summary>
        /// Measured values default to dash strings whose shape differs by field, for example "-.--"
        /// here against "----" for distance, so an unset value still shows as dashes when
        /// displayed.
        /// </summary>
        private string waveLength = "-.--";

        /// <summary>
        /// 距离
        /// </summary>
        public string Distance { get { return distance; } set { distance = value; } }
        private string distance = "----";

        /// <summary>
        /// 脉冲宽度
        /// </summary>
        public string PulseWidth { get { return pulseWidth; } set { pulseWidth = value; } }
        private string pulseWidth = "----";

        /// <summary>
        /// 折射率
        /// </summary>
        public string Refractive { get { return refractive; } set { refractive = value; } }
        private string refractive = "-.--";

        /// <summary>
        /// 光缆损耗
        /// </summary>
        public string Attenuation { get { return attenuation; } set { attenuation = value; } }
        private string attenuation = "----";

        /// <summary>
        /// 平均系数
        /// </summary>
        public string Average { get { return average; } set { average = value; } }
        private string average = "-.--";

        /// <summary>
        /// 熔断损耗
        /// </summary>
        public string SpliceLoss { get { return spliceLoss; } set { spliceLoss = value; } }
        /// <summary>
        /// Splice and return loss share the "---.---" default, the same pattern used for the
        /// per-segment losses and attenuation factors below.
        /// </summary>
        private string spliceLoss = "---.---";

        /// <summary>
        /// 反射损耗
        /// </summary>
        public string ReturnLoss { get { return returnLoss; } set { returnLoss = value; } }
        private string returnLoss = "---.---";

        /// <summary>
        /// 12段损耗
        /// </summary>
        public string Loss12 { get { return loss12; } set { loss12 = value; } }
        /// <summary>
        /// The 12 segment group holds loss, distance and attenuation factor for the span between
        /// two points; each setter accepts any string, including null, without checks.
        /// </summary>
        private string loss12 = "---.---";

        /// <summary>
        /// 12段距离
        /// </summary>
        public string Distance12 { get { return distance12; } set { distance12 = value; } }
        /// <summary>
        /// Distance12 defaults to a wider pattern than the other segment fields, five dashes after
        /// the point instead of three.
        /// </summary>
        private string distance12 = "---.-----";

        /// <summary>
        /// 12段衰减系数
        /// </summary>
        public string AttenuationFactor12 { get { return attenuationFactor12; } set { attenuationFactor12 = value; } }
        private string attenuationFactor12 = "---.---";


        /// <summary>
        /// 23段损耗
        /// </summary>
        public string Loss23 { get { return loss23; } set { loss23 = value; } }
        /// <summary>
        /// The 23 segment group repeats the 12 group field for field, with the same default
        /// patterns, so both segments show alike when unset.
        /// </summary>
        private string loss23 = "---.---";

        /// <summary>
        /// 23段距离
        /// </summary>
        public string Distance23 { get { return distance23; } set { distance23 = value; } }
        private string distance23 = "---.-----";

        /// <summary>
        /// 23段衰减系数
        /// </summary>
        public string AttenuationFactor23 { get { return attenuationFactor23; } set { attenuationFactor23 = value; } }
        private string attenuationFactor23 = "---.---";
    }
}
