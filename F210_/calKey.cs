using System.Windows.Forms;

namespace F210_
{
    /// <summary>
    /// Window of the instrument's Calibration function. The instrument it talks to is not part of this
    /// program, so the window holds nothing yet; FormMain finds it by its Name in Application.OpenForms.
    /// </summary>
    public class calKey : Form
    {
        public calKey()
        {
            this.Name = "calKey";
            this.Text = "Calibration";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new System.Drawing.Size(400, 300);
        }
    }
}
