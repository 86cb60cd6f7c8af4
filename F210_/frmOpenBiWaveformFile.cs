using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace F210_
{
    /// <summary>
    /// 选择双向分析（或差值分析）的两个SOR文件。
    /// 双向分析按钮返回 DialogResult.OK，差值分析按钮返回 DialogResult.Yes。
    /// </summary>
    public class frmOpenBiWaveformFile : Form
    {
        public string sName1 = string.Empty;
        public string sFullName1 = string.Empty;
        public string sName2 = string.Empty;
        public string sFullName2 = string.Empty;
        public SORFILE Sor1 { get; set; }
        public SORFILE Sor2 { get; set; }

        private TextBox txtFile1;
        private TextBox txtFile2;

        public frmOpenBiWaveformFile()
        {
            Name = "frmOpenBiWaveformFile";
            Text = "Two-way trace analysis";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(470, 120);

            txtFile1 = AddFileRow(0, "Trace 1:");
            txtFile2 = AddFileRow(1, "Trace 2:");

            Button twoWay = new Button();
            twoWay.Text = "Two-way";
            twoWay.SetBounds(200, 85, 80, 25);
            // Both buttons run the same checks; only the DialogResult tells the caller which
            // analysis was chosen.
            twoWay.Click += delegate { Accept(DialogResult.OK); };
            Button diff = new Button();
            diff.Text = "Difference";
            diff.SetBounds(290, 85, 80, 25);
            diff.Click += delegate { Accept(DialogResult.Yes); };
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.SetBounds(380, 85, 80, 25);
            cancel.DialogResult = DialogResult.Cancel;
            Controls.Add(twoWay);
            Controls.Add(diff);
            Controls.Add(cancel);
            // With no AcceptButton, Enter picks neither analysis.
            CancelButton = cancel;
        }

        private TextBox AddFileRow(int row, string text)
        {
            Label label = new Label();
            label.Text = text;
            label.SetBounds(10, 14 + row * 34, 60, 20);
            TextBox textBox = new TextBox();
            textBox.SetBounds(75, 10 + row * 34, 345, 22);
            Button browse = new Button();
            browse.Text = "...";
            browse.SetBounds(425, 9 + row * 34, 35, 24);
            // The chosen path only goes into the text box. The file is read in Accept, so a typed
            // path works just as well.
            browse.Click += delegate
            {
                using (OpenFileDialog openFileDialog = new OpenFileDialog())
                {
                    openFileDialog.Filter = "SOR files (*.sor)|*.sor|All files (*.*)|*.*";
                    // Owned by this dialog, so it opens in front of it.
                    if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        textBox.Text = openFileDialog.FileName;
                    }
                }
            };
            Controls.Add(label);
            Controls.Add(textBox);
            Controls.Add(browse);
            return textBox;
        }

        /// <summary>
        /// 两个文件都能读出时关闭窗口，否则提示并留在窗口中
        /// </summary>
        private void Accept(DialogResult result)
        {
            // If the second read fails, Sor1 already holds the first file. The name fields change
            // only after both reads succeed.
            try
            {
                Sor1 = PublicFunction.getSOR(File.ReadAllBytes(txtFile1.Text));
                Sor2 = PublicFunction.getSOR(File.ReadAllBytes(txtFile2.Text));
            }
            catch (Exception ex)
            {
                // Only these exception types are reported, and the dialog stays open. Anything
                // else is rethrown with its stack trace kept.
                if (ex is IOException || ex is UnauthorizedAccessException || ex is InvalidDataException || ex is ArgumentException)
                {
                    MessageBox.Show(ex.Message, "OTDR PC Program");
                    return;
                }
                throw;
            }
            sFullName1 = txtFile1.Text;
            sName1 = Path.GetFileName(sFullName1);
            sFullName2 = txtFile2.Text;
            sName2 = Path.GetFileName(sFullName2);
            // Closes the modal form. The caller tells two-way analysis from difference analysis by
            // this result.
            DialogResult = result;
        }
    }
}
