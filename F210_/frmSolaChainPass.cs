using System;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;

namespace F210_
{
    /// <summary>
    /// 链路合格标准设置: edits the LINK_PASS_SETTING thresholds of SolaSetting.ini (the int
    /// fields are on/off flags, the double fields the limits); OK saves them.
    /// </summary>
    public class frmSolaChainPass : Form
    {
        private readonly DataGridView dgvPass = new DataGridView();
        private readonly string settingPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, UserSettingsFile.FileName);
        private readonly FieldInfo[] fields = typeof(LINK_PASS_SETTING).GetFields();
        // One per LINK_PASS_SETTING field, in declaration order.
        private static readonly string[] rowNames = { "Check link length (0/1)", "Link length min (m)", "Link length max (m)",
            "Wavelength", "Check loss 1310 nm (0/1)", "Loss min 1310 nm (dB)", "Loss max 1310 nm (dB)", "Check loss 1550 nm (0/1)",
            "Loss min 1550 nm (dB)", "Loss max 1550 nm (dB)", "Check ORL 1310 nm (0/1)", "ORL max 1310 nm (dB)",
            "Check ORL 1550 nm (0/1)", "ORL max 1550 nm (dB)" };
        private USER_SETTING_STRUCT userSettings;

        public frmSolaChainPass()
        {
            this.Name = "frmSolaChainPass";
            this.Text = "Link pass thresholds";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new System.Drawing.Size(360, 420);

            frmElementPass.InitPassGrid(dgvPass);
            dgvPass.Columns.Add("value", "");

            userSettings = UserSettingsFile.Load(settingPath);
            for (int r = 0; r < fields.Length; r++)
            {
                // Rows beyond rowNames fall back to the field name.
                dgvPass.Rows.Add(r < rowNames.Length ? rowNames[r] : fields[r].Name, Convert.ToString(fields[r].GetValue(userSettings.linkSetting), CultureInfo.InvariantCulture));
            }

            frmElementPass.AddPassButtons(this, dgvPass, btnOK_Click);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // LINK_PASS_SETTING is a struct, so its fields are set on one boxed copy. Calling
            // SetValue on userSettings.linkSetting directly would change a temporary copy and lose
            // the edits.
            object link = userSettings.linkSetting;
            for (int r = 0; r < fields.Length; r++)
            {
                try
                {
                    // Values are parsed with the invariant culture used to display them, so "0.35"
                    // round-trips whatever the system locale.
                    fields[r].SetValue(link, Convert.ChangeType(Convert.ToString(dgvPass.Rows[r].Cells[1].Value), fields[r].FieldType, CultureInfo.InvariantCulture));
                }
                catch (Exception ex) when (ex is FormatException || ex is OverflowException)
                {
                    // The bad cell gets focus and nothing is saved. The boxed copy is dropped, so
                    // userSettings stays as loaded.
                    dgvPass.CurrentCell = dgvPass.Rows[r].Cells[1];
                    return;
                }
            }
            userSettings.linkSetting = (LINK_PASS_SETTING)link;
            UserSettingsFile.Save(settingPath, userSettings);
            this.DialogResult = DialogResult.OK;
        }
    }
}
