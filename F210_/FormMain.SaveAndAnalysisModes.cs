using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace F210_
{
    public partial class FormMain : Form
    {
        #region 保存、另存为
        private void B保存ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (B保存ToolStripMenuItem.ForeColor != Color.Gray)
            {
                SaveSor();
            }
        }

        private void toolStripbtnSave_Click(object sender, EventArgs e)
        {
            if (Convert.ToInt32(toolStripbtnSave.Tag) != 1)
            {
                SaveSor();
            }
        }

        private void L另存为ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (L另存为ToolStripMenuItem.ForeColor != Color.Gray)
            {
                SaveSorAs();
            }
        }

        /// <summary>
        /// 把当前迹线的数据（sorByteDatas）写回它的文件
        /// </summary>
        private void SaveSor()
        {
            if (!sorList.ContainsKey(frmWave.sorName))
            {
                return;
            }
            SOR_STRUCT cur = sorList[frmWave.sorName];
            // The difference and two-way traces are named "Diff.Sor" and "TwoWay.sor" and have no
            // file yet: they are saved as a new file.
            if (!Path.IsPathRooted(cur.strFullPath))
            {
                SaveSorAs();
                return;
            }
            WriteSor(cur.strFullPath, cur.sorByteDatas);
        }

        /// <summary>
        /// 把当前迹线另存为一个新文件
        /// </summary>
        private void SaveSorAs()
        {
            if (!sorList.ContainsKey(frmWave.sorName))
            {
                return;
            }
            SOR_STRUCT cur = sorList[frmWave.sorName];
            saveFileDialog.FileName = Path.GetFileName(cur.strFullPath);
            if (saveFileDialog.ShowDialog() == DialogResult.OK && WriteSor(saveFileDialog.FileName, cur.sorByteDatas) && saveFileDialog.FileName != cur.strFullPath)
            {
                // The trace is the new file's from now on (Save writes there, the trace list names
                // it); a trace open from that file is closed, as the file holds this one now.
                if (sorList.ContainsKey(saveFileDialog.FileName))
                {
                    CloseSorFile(saveFileDialog.FileName);
                }
                CloseSorFile(cur.strFullPath);
                cur.strFullPath = saveFileDialog.FileName;
                cur.sorFileName = Path.GetFileName(cur.strFullPath);
                sorList.Add(cur.strFullPath, cur);
                sorListChange(cur.strFullPath);
                changeDgvSelectedIndex(sorList.Count);
            }
        }

        private bool WriteSor(string fullName, byte[] data)
        {
            try
            {
                File.WriteAllBytes(fullName, data);
                // A new refractive index scales the coefficients as saved now.
                sorList[frmWave.sorName].KeepCoefs();
                return true;
            }
            catch (Exception ex)
            {
                if (ex is IOException || ex is UnauthorizedAccessException)
                {
                    MessageBox.Show(Path.GetFileName(fullName) + ": " + ex.Message, "OTDR PC Program");
                    return false;
                }
                throw;
            }
        }
        #endregion

        #region 正常模式、双向波形分析、差值分析
        /// <summary>
        /// 回到正常模式：当前迹线按单条迹线重新显示
        /// </summary>
        private void Z正常模式ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            flag = 0;
            if (sorList.ContainsKey(frmWave.sorName))
            {
                frmSorInfo_OnConnectSorIndexChange(frmWave.sorName);
            }
        }

        /// <summary>
        /// 选择两个文件做双向波形分析（显示模式 2）或差值分析
        /// </summary>
        private void S双向波形分析ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (frmOpenBiWaveformFile biWaveformFile = new frmOpenBiWaveformFile())
            {
                DialogResult result = biWaveformFile.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    // The result trace is kept under a fixed name: a new analysis replaces the last one.
                    if (sorList.ContainsKey("TwoWay.sor"))
                    {
                        CloseSorFile("TwoWay.sor");
                    }
                    int lastFlag = flag;
                    // ReLoad draws "TwoWay.sor" with both curves only in mode 2.
                    flag = 2;
                    if (!TwoWayAnlysis(biWaveformFile))
                    {
                        flag = lastFlag;
                    }
                }
                else if (result == DialogResult.Yes)
                {
                    if (sorList.ContainsKey("Diff.Sor"))
                    {
                        CloseSorFile("Diff.Sor");
                    }
                    DiffAnlysis(biWaveformFile);
                }
            }
        }
        #endregion
    }
}
