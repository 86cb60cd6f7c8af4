using System.Windows.Forms;

namespace F210_
{
    /// <summary>
    /// 选择双向分析（或差值分析）的两个SOR文件
    /// </summary>
    public class frmOpenBiWaveformFile : Form
    {
        public string sName1 = string.Empty;
        public string sFullName1 = string.Empty;
        public string sName2 = string.Empty;
        public string sFullName2 = string.Empty;
        public SORFILE Sor1 { get; set; }
        public SORFILE Sor2 { get; set; }

        public frmOpenBiWaveformFile()
        {
            Name = "frmOpenBiWaveformFile";
            Text = "Two-way trace analysis";
        }
    }
}
