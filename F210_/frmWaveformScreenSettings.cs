using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace F210_
{
    /// <summary>
    /// 波形屏幕设置：SetConfig.xml 中 Wave 的网格、十字光标、双光标，以及 Unit 的距离单位和小数位数
    /// </summary>
    public class frmWaveformScreenSettings : Form
    {
        /// <summary>
        /// The order must match the combo box items, because the selected index is used directly as
        /// an index into this array.
        /// </summary>
        private static readonly EnumDisUint[] units = { EnumDisUint.KM, EnumDisUint.M, EnumDisUint.FT, EnumDisUint.Mi };

        private CheckBox chkGrid;
        private CheckBox chkCursorCross;
        private CheckBox chkDoubleCursor;
        private ComboBox cmbDisUnit;
        private NumericUpDown nudDisDecimal;
        private NumericUpDown nudDBDecimal;

        public frmWaveformScreenSettings(DataTable languageDt, string language)
        {
            Name = "frmWaveformScreenSettings";
            Text = FormProperties.LanguageText(languageDt, language, 25, "Waveform screen settings");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(330, 250);

            SetConfig_Wave wave = SetConfig.Instance.WaveConfig;
            SetConfig_Unit unit = SetConfig.Instance.UnitConfig;
            chkGrid = AddCheck(0, "Grid", wave.GridVisible);
            chkCursorCross = AddCheck(1, "Cursor cross", wave.CursorCross);
            chkDoubleCursor = AddCheck(2, "Second cursor line", wave.DoubleCursor);
            cmbDisUnit = new ComboBox();
            cmbDisUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbDisUnit.Items.AddRange(new object[] { "km", "m", "ft", "mi" });
            // IndexOf gives -1 when the stored unit is not in the array, and the Max turns that
            // into index 0 (km).
            cmbDisUnit.SelectedIndex = Math.Max(0, Array.IndexOf(units, unit.DisUnit));
            AddRow(3, "Distance unit", cmbDisUnit);
            nudDisDecimal = new NumericUpDown();
            nudDisDecimal.Maximum = 6;
            // NumericUpDown.Value throws when set outside Minimum..Maximum (0..6), so the stored
            // count is clamped first. For example, 9 shows as 6.
            nudDisDecimal.Value = Math.Max(0, Math.Min(6, unit.DisDecimalNum));
            AddRow(4, "Distance decimals", nudDisDecimal);
            nudDBDecimal = new NumericUpDown();
            nudDBDecimal.Maximum = 6;
            nudDBDecimal.Value = Math.Max(0, Math.Min(6, unit.DBDecimalNum));
            AddRow(5, "dB decimals", nudDBDecimal);

            Button ok = new Button();
            ok.Text = "OK";
            ok.SetBounds(160, 215, 75, 25);
            ok.Click += new EventHandler(ok_Click);
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.SetBounds(245, 215, 75, 25);
            // Cancel closes the form without touching SetConfig, since only ok_Click writes it.
            cancel.DialogResult = DialogResult.Cancel;
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private CheckBox AddCheck(int row, string text, bool value)
        {
            CheckBox check = new CheckBox();
            check.Text = text;
            check.Checked = value;
            // Rows are 32 pixels apart: row 0 is at y=10 and row 5 is at y=170, which stays above
            // the buttons at y=215.
            check.SetBounds(12, 10 + row * 32, 310, 24);
            Controls.Add(check);
            return check;
        }

        private void AddRow(int row, string text, Control control)
        {
            Label label = new Label();
            label.Text = text;
            // The label sits 4 pixels lower than its control so its text lines up with the box.
            label.SetBounds(12, 14 + row * 32, 180, 20);
            control.SetBounds(205, 10 + row * 32, 115, 22);
            Controls.Add(label);
            Controls.Add(control);
        }

        /// <summary>
        /// The number the box shows: under Mono Value may not have taken the typed text yet.
        /// </summary>
        private static int Shown(NumericUpDown nud)
        {
            decimal shown;
            // Typed text is clamped to the box's range and then truncated. For example, "9" gives
            // 6 and "2.7" gives 2. Text that is not a number falls back to Value.
            return (int)(decimal.TryParse(nud.Text, out shown) ? Math.Max(nud.Minimum, Math.Min(nud.Maximum, shown)) : nud.Value);
        }

        private void ok_Click(object sender, EventArgs e)
        {
            SetConfig.Instance.WaveConfig.GridVisible = chkGrid.Checked;
            SetConfig.Instance.WaveConfig.CursorCross = chkCursorCross.Checked;
            SetConfig.Instance.WaveConfig.DoubleCursor = chkDoubleCursor.Checked;
            // The constructor always sets an index from 0 to 3, and a drop-down list cannot be
            // cleared by the user.
            SetConfig.Instance.UnitConfig.DisUnit = units[cmbDisUnit.SelectedIndex];
            SetConfig.Instance.UnitConfig.DisDecimalNum = Shown(nudDisDecimal);
            SetConfig.Instance.UnitConfig.DBDecimalNum = Shown(nudDBDecimal);
            // The config is saved before DialogResult is set, because setting it closes the
            // dialog.
            Program.SaveConfig();
            DialogResult = DialogResult.OK;
        }
    }
}
