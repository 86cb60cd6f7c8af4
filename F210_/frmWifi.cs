using System.Windows.Forms;

namespace F210_
{
    /// <summary>
    /// Window of the instrument's WiFi function. The instrument it talks to is not part of this
    /// program, so the window holds nothing yet; FormMain finds it by its Name in Application.OpenForms.
    /// </summary>
    public class frmWifi : Form
    {
        public frmWifi()
        {
            this.Name = "frmWifi";
            this.Text = "WiFi";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new System.Drawing.Size(400, 300);
        }
    }
}
