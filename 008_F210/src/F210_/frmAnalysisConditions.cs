using System.Windows.Forms;

namespace F210_
{
    /// <summary>
    /// 分析条件设置（迹线的固定参数）
    /// </summary>
    public class frmAnalysisConditions : Form
    {
        public SORFILE sor;

        public frmAnalysisConditions(SORFILE sorFile)
        {
            sor = sorFile;
            Name = "frmAnalysisConditions";
            Text = "Analysis conditions";
        }
    }
}
