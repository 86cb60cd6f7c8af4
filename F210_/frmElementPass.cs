using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace F210_
{
    /// <summary>
    /// 元素合格标准设置: edits the ELEMENT_PASS_SETTING thresholds of SolaSetting.ini, one
    /// column per wavelength in use; OK saves them and closes with DialogResult.OK.
    /// </summary>
    public class frmElementPass : Form
    {
        // Wavelength index → name; the SOLA report's default indices 2 and 4 are its 1310 and 1550 columns.
        internal static readonly string[] waveLengthNames = { "850", "1300", "1310", "1490", "1550", "1625" };
        /// <summary>
        /// The row order must match Arrays(): row r edits Arrays(...)[r].
        /// </summary>
        private static readonly string[] rowNames = { "Splice loss (dB)", "Connector loss (dB)", "Connector reflectance (dB)",
            "Splitter 1:2 loss (dB)", "Splitter 1:4 loss (dB)", "Splitter 1:8 loss (dB)", "Splitter 1:16 loss (dB)",
            "Splitter 1:32 loss (dB)", "Splitter 1:64 loss (dB)", "Splitter 1:128 loss (dB)", "Reflectance (dB)" };

        private readonly List<int> waveIndexList;
        private readonly DataGridView dgvPass = new DataGridView();
        /// <summary>
        /// The same path frmSola reads from through proPath.
        /// </summary>
        private readonly string settingPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, UserSettingsFile.FileName);
        private USER_SETTING_STRUCT userSettings;

        public frmElementPass() : this(new List<int>() { 2, 4 })
        {
        }

        public frmElementPass(List<int> waveIndexList)
        {
            this.waveIndexList = waveIndexList;
            this.Name = "frmElementPass";
            this.Text = "Element pass thresholds";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new System.Drawing.Size(420, 360);

            InitPassGrid(dgvPass);
            foreach (int index in waveIndexList)
            {
                // An index outside the name table is shown as its number.
                dgvPass.Columns.Add("w" + index, (index >= 0 && index < waveLengthNames.Length ? waveLengthNames[index] : index.ToString()) + " nm");
            }

            userSettings = UserSettingsFile.Load(settingPath);
            double[][] values = Arrays(userSettings.elementSetting);
            for (int r = 0; r < rowNames.Length; r++)
            {
                // Column c shows element c of each array, not the wavelength index. Columns beyond
                // an array's length stay empty and are never saved.
                object[] row = new object[waveIndexList.Count + 1];
                row[0] = rowNames[r];
                for (int c = 0; c < waveIndexList.Count && c < values[r].Length; c++)
                {
                    row[c + 1] = values[r][c].ToString(CultureInfo.InvariantCulture);
                }
                dgvPass.Rows.Add(row);
            }

            AddPassButtons(this, dgvPass, btnOK_Click);
        }

        /// <summary>
        /// The threshold grid: item names in a read-only first column, one column of values after it per
        /// wavelength (frmSolaChainPass uses one).
        /// </summary>
        internal static void InitPassGrid(DataGridView dgvPass)
        {
            dgvPass.Dock = DockStyle.Fill;
            dgvPass.AllowUserToAddRows = false;
            dgvPass.RowHeadersVisible = false;
            dgvPass.Columns.Add("item", "");
            dgvPass.Columns[0].ReadOnly = true;
            dgvPass.Columns[0].Width = 180;
        }

        /// <summary>
        /// Puts the grid above an OK / Cancel strip; OK runs onOK, which closes the window when the values
        /// are valid.
        /// </summary>
        internal static void AddPassButtons(Form form, DataGridView dgvPass, EventHandler onOK)
        {
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            // Right-to-left flow: Cancel, added first, sits at the right edge with OK to its left.
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Height = 36;
            Button btnCancel = new Button();
            btnCancel.Text = "Cancel";
            // Cancel closes through its DialogResult. OK has none, so it closes only when onOK
            // sets one.
            btnCancel.DialogResult = DialogResult.Cancel;
            Button btnOK = new Button();
            btnOK.Text = "OK";
            btnOK.Click += onOK;
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOK);

            // The grid is added before the strip. WinForms docks the last-added control first, so
            // the Bottom strip takes its 36 px and Fill gets the rest.
            form.Controls.Add(dgvPass);
            form.Controls.Add(buttons);
            form.AcceptButton = btnOK;
            form.CancelButton = btnCancel;
        }

        /// <summary>
        /// Same order as rowNames. These are the arrays inside userSettings, so writing
        /// values[r][c] changes userSettings itself.
        /// </summary>
        private static double[][] Arrays(ELEMENT_PASS_SETTING s)
        {
            return new double[][] { s.joinLoss, s.connectorLoss, s.connectorReflect, s.splitterLoss2, s.splitterLoss4,
                s.splitterLoss8, s.splitterLoss16, s.splitterLoss32, s.splitterLoss64, s.splitterLoss128, s.spectraReflect };
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            double[][] values = Arrays(userSettings.elementSetting);
            for (int r = 0; r < rowNames.Length; r++)
            {
                for (int c = 0; c < waveIndexList.Count && c < values[r].Length; c++)
                {
                    double value;
                    // An empty or non-numeric cell stops the save and selects that cell; the file
                    // is left untouched. Values use the invariant culture, so the decimal mark is
                    // a point.
                    if (!double.TryParse(Convert.ToString(dgvPass.Rows[r].Cells[c + 1].Value), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                    {
                        dgvPass.CurrentCell = dgvPass.Rows[r].Cells[c + 1];
                        return;
                    }
                    values[r][c] = value;
                }
            }
            // Save writes the Link section too, with the values as they were loaded in the
            // constructor.
            UserSettingsFile.Save(settingPath, userSettings);
            this.DialogResult = DialogResult.OK;
        }
    }
}
