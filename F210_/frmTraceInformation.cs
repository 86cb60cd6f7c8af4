using System;
using System.Drawing;
using System.Windows.Forms;

namespace F210_
{
    /// <summary>
    /// 编辑迹线信息（迹线的一般参数）
    /// </summary>
    public class frmTraceInformation : Form
    {
        public SORFILE sor;

        private TextBox[] textBoxes;
        private ComboBox cmbFiberType;

        public frmTraceInformation(SORFILE sorFile)
        {
            sor = sorFile;
            Name = "frmTraceInformation";
            Text = "Edit trace information";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(400, 310);

            SOR_GEN gen = sor.GeneralParams;
            string[] labels = { "Cable ID:", "Fiber ID:", "Location A:", "Location B:", "Cable Code:", "Operator:", "Comment:" };
            // The order must match labels and the textBoxes indices read back in ok_Click.
            string[] values = { gen.strCableID, gen.strFiberID, gen.strOriginatingLocation, gen.strTerminatingLocation,
                gen.strCableCode, gen.strOperator, gen.strComment };
            textBoxes = new TextBox[labels.Length];
            for (int i = 0; i < labels.Length; i++)
            {
                Label label = new Label();
                label.Text = labels[i];
                // Labels sit 4 px below their text boxes to line up the text. Rows are 32 px
                // apart, so the last text box is at 202 and the fiber type row at 234.
                label.SetBounds(10, 14 + i * 32, 110, 20);
                textBoxes[i] = new TextBox();
                // Null strings show as empty and are saved back as empty strings on OK.
                textBoxes[i].Text = values[i] ?? "";
                textBoxes[i].SetBounds(125, 10 + i * 32, 265, 22);
                Controls.Add(label);
                Controls.Add(textBoxes[i]);
            }
            Label typeLabel = new Label();
            typeLabel.Text = "Fiber Type:";
            typeLabel.SetBounds(10, 14 + labels.Length * 32, 110, 20);
            // The file keeps the ITU-T recommendation number, e.g. 652.
            cmbFiberType = new ComboBox();
            cmbFiberType.Items.AddRange(new object[] { "651", "652", "653", "655" });
            // Text is set rather than SelectedItem, so a stored type outside the list still shows.
            cmbFiberType.Text = gen.sFiberType.ToString();
            cmbFiberType.SetBounds(125, 10 + labels.Length * 32, 265, 22);
            Controls.Add(typeLabel);
            Controls.Add(cmbFiberType);

            Button ok = new Button();
            ok.Text = "OK";
            ok.SetBounds(230, 275, 75, 25);
            ok.Click += new EventHandler(ok_Click);
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.SetBounds(315, 275, 75, 25);
            cancel.DialogResult = DialogResult.Cancel;
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private void ok_Click(object sender, EventArgs e)
        {
            short fiberType;
            // The list is not enforced, so any value that fits a short is accepted. On failure the
            // dialog stays open and sor is left unchanged.
            if (!short.TryParse(cmbFiberType.Text.Trim(), out fiberType))
            {
                MessageBox.Show("Fiber Type: " + cmbFiberType.Text, "OTDR PC Program");
                return;
            }
            // These are written only after the parse passes, so sor is never half updated.
            sor.GeneralParams.strCableID = textBoxes[0].Text;
            sor.GeneralParams.strFiberID = textBoxes[1].Text;
            sor.GeneralParams.strOriginatingLocation = textBoxes[2].Text;
            sor.GeneralParams.strTerminatingLocation = textBoxes[3].Text;
            sor.GeneralParams.strCableCode = textBoxes[4].Text;
            sor.GeneralParams.strOperator = textBoxes[5].Text;
            sor.GeneralParams.strComment = textBoxes[6].Text;
            sor.GeneralParams.sFiberType = fiberType;
            DialogResult = DialogResult.OK;
        }
    }
}
