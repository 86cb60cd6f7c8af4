using System.Windows.Forms;

namespace F210_
{
    /// <summary>
    /// 编辑迹线信息（迹线的一般参数）
    /// </summary>
    public class frmTraceInformation : Form
    {
        public SORFILE sor;

        public frmTraceInformation(SORFILE sorFile)
        {
            sor = sorFile;
            Name = "frmTraceInformation";
            Text = "Edit trace information";
        }
    }
}
