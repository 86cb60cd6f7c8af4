using System;
using System.Drawing;
using System.Windows.Forms;

namespace F210_
{
    /// <summary>
    /// 分析条件设置（迹线的固定参数）：折射率、背向散射系数和事件搜索的三个阈值
    /// </summary>
    public class frmAnalysisConditions : Form
    {
        public SORFILE sor;

        private NumericUpDown nudIor;
        private NumericUpDown nudBackscatter;
        private NumericUpDown nudLoss;
        private NumericUpDown nudReflectance;
        private NumericUpDown nudEnd;

        public frmAnalysisConditions(SORFILE sorFile)
        {
            sor = sorFile;
            Name = "frmAnalysisConditions";
            Text = "Analysis conditions";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(330, 215);

            SOR_FXD fxd = sor.FixedParams;
            // The file keeps the group index in 1/100000, the backscatter coefficient in -0.1 dB
            // and the thresholds in 0.001 dB (the reflectance threshold as -0.001 dB).
            nudIor = AddRow(0, "Refractive Index:", 1m, 2m, 5, fxd.iGroupIndex / 100000m);
            // Example: a stored value of 550 shows as -55.0 dB.
            nudBackscatter = AddRow(1, "Backscatter Coefficient (dB):", -100m, -40m, 1, -fxd.sBackscatterCoef / 10m);
            // Example: a stored value of 200 shows as 0.200 dB.
            nudLoss = AddRow(2, "Loss Threshold (dB):", 0m, 5m, 3, fxd.usLossThreshold / 1000m);
            // Negated for display. Example: a stored value of 14000 shows as -14.000 dB.
            nudReflectance = AddRow(3, "Reflectance Threshold (dB):", -65m, 0m, 3, -fxd.usReflectanceThreshold / 1000m);
            nudEnd = AddRow(4, "End-of-Fiber Threshold (dB):", 0m, 65m, 3, fxd.usEndofFiberThreshold / 1000m);

            Button ok = new Button();
            ok.Text = "OK";
            ok.SetBounds(160, 180, 75, 25);
            ok.Click += new EventHandler(ok_Click);
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.SetBounds(245, 180, 75, 25);
            cancel.DialogResult = DialogResult.Cancel;
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private NumericUpDown AddRow(int row, string text, decimal min, decimal max, int decimals, decimal value)
        {
            Label label = new Label();
            label.Text = text;
            label.SetBounds(10, 14 + row * 32, 190, 20);
            NumericUpDown nud = new NumericUpDown();
            nud.DecimalPlaces = decimals;
            // The step is one unit in the last shown decimal; for example, 3 decimals gives 0.001.
            nud.Increment = decimals == 0 ? 1m : 1m / (decimal)Math.Pow(10, decimals);
            nud.Minimum = min;
            nud.Maximum = max;
            // NumericUpDown throws when Value lies outside Minimum..Maximum, so a file value out
            // of range is shown as the nearest limit, and OK then saves that limit.
            nud.Value = Math.Max(min, Math.Min(max, value));
            nud.SetBounds(205, 10 + row * 32, 115, 22);
            Controls.Add(label);
            Controls.Add(nud);
            return nud;
        }

        private void ok_Click(object sender, EventArgs e)
        {
            // Reverses the constructor's scaling and rounds to whole file units. For example,
            // -55.0 dB becomes 550.
            sor.FixedParams.iGroupIndex = (int)Math.Round(nudIor.Value * 100000m);
            sor.FixedParams.sBackscatterCoef = (int)Math.Round(-nudBackscatter.Value * 10m);
            sor.FixedParams.usLossThreshold = (ushort)Math.Round(nudLoss.Value * 1000m);
            // The sign flip turns the negative dB shown in the dialog back into the positive
            // stored count. The largest value, 65000, fits a ushort.
            sor.FixedParams.usReflectanceThreshold = (ushort)Math.Round(-nudReflectance.Value * 1000m);
            sor.FixedParams.usEndofFiberThreshold = (ushort)Math.Round(nudEnd.Value * 1000m);
            // Setting DialogResult closes the modal dialog. FixedParams is written only here, so
            // Cancel leaves sor unchanged.
            DialogResult = DialogResult.OK;
        }
    }
}
