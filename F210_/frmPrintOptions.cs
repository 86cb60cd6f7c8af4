using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace F210_
{
    /// <summary>
    /// 打印选项：SetConfig.xml 中 PrintOption 的十个开关，按文件中的顺序
    /// </summary>
    public class frmPrintOptions : Form
    {
        private CheckBox[] checks;

        public frmPrintOptions(DataTable languageDt, string language)
        {
            Name = "frmPrintOptions";
            Text = FormProperties.LanguageText(languageDt, language, 12, "Print options");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(330, 370);

            SetConfig_Print print = SetConfig.Instance.PrintConfig;
            // texts, values and the indices in ok_Click must stay in the same order: index i of
            // each refers to the same option.
            string[] texts = { "Several traces on a page", FormProperties.LanguageText(languageDt, language, 156, "Trace"),
                FormProperties.LanguageText(languageDt, language, 44, "Mark Information"), FormProperties.LanguageText(languageDt, language, 92, "Event List"),
                FormProperties.LanguageText(languageDt, language, 252, "Trace Information"), FormProperties.LanguageText(languageDt, language, 36, "Measurement Conditions"),
                FormProperties.LanguageText(languageDt, language, 48, "Fiber Information"), "Colour",
                "Several traces: as many as fit on a page (else four)", "One trace: every trace, each on its own pages" };
            bool[] values = { print.bPrintMultiTraces, print.bTrace, print.bMarkInfo, print.bEventList, print.bPrintTraceInfo,
                print.bPrintMeasCnd, print.bPrintFCInfo, print.bPrintColor, print.bPrintWaveNum, print.bPrintAll };
            // One check box per text, so values needs at least as many entries as texts.
            checks = new CheckBox[texts.Length];
            for (int i = 0; i < texts.Length; i++)
            {
                checks[i] = new CheckBox();
                checks[i].Text = texts[i];
                checks[i].Checked = values[i];
                // 32 px per row: the ten rows end at y 322, above the buttons at 335.
                checks[i].SetBounds(12, 10 + i * 32, 310, 24);
                Controls.Add(checks[i]);
            }

            Button ok = new Button();
            ok.Text = "OK";
            ok.SetBounds(160, 335, 75, 25);
            ok.Click += new EventHandler(ok_Click);
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.SetBounds(245, 335, 75, 25);
            cancel.DialogResult = DialogResult.Cancel;
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private void ok_Click(object sender, EventArgs e)
        {
            // Nothing is written before OK, so Cancel leaves SetConfig unchanged.
            SetConfig_Print print = SetConfig.Instance.PrintConfig;
            print.bPrintMultiTraces = checks[0].Checked;
            print.bTrace = checks[1].Checked;
            print.bMarkInfo = checks[2].Checked;
            print.bEventList = checks[3].Checked;
            print.bPrintTraceInfo = checks[4].Checked;
            print.bPrintMeasCnd = checks[5].Checked;
            print.bPrintFCInfo = checks[6].Checked;
            print.bPrintColor = checks[7].Checked;
            print.bPrintWaveNum = checks[8].Checked;
            print.bPrintAll = checks[9].Checked;
            // Saved here, so the change is already stored when OK closes the dialog.
            Program.SaveConfig();
            DialogResult = DialogResult.OK;
        }
    }
}
