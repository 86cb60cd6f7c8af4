namespace F210_
{
    partial class frmWavePaint
    {
        /// <summary>
        /// 波形窗格的控件：迹线下拉列表、标记按钮、纵轴刻度、波形区、滚动条、缩放按钮
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            // Containers of the docked layout: tool buttons on top, scroll bars and distances at the
            // bottom, zoom buttons and the vertical scroll bar on the right.
            System.Windows.Forms.Panel panelTop = new System.Windows.Forms.Panel();
            System.Windows.Forms.Panel panelBottom = new System.Windows.Forms.Panel();
            System.Windows.Forms.Panel panelH = new System.Windows.Forms.Panel();
            System.Windows.Forms.Panel panelRight = new System.Windows.Forms.Panel();
            System.Windows.Forms.Panel panelV = new System.Windows.Forms.Panel();
            this.picWave = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.vPanel = new System.Windows.Forms.Panel();
            this.vScroll = new System.Windows.Forms.PictureBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.hPanel = new System.Windows.Forms.Panel();
            this.hScroll = new System.Windows.Forms.PictureBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.btnVZoomOut = new System.Windows.Forms.Button();
            this.btnVZoomIn = new System.Windows.Forms.Button();
            this.btnHZoomOut = new System.Windows.Forms.Button();
            this.btnHZoomIn = new System.Windows.Forms.Button();
            this.btnVHZoomIN = new System.Windows.Forms.Button();
            this.btnVHZoomOut = new System.Windows.Forms.Button();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.btn4dian = new System.Windows.Forms.Button();
            this.btn3 = new System.Windows.Forms.Button();
            this.btn2 = new System.Windows.Forms.Button();
            this.btnY2 = new System.Windows.Forms.Button();
            this.btn1 = new System.Windows.Forms.Button();
            this.btn2dian = new System.Windows.Forms.Button();
            this.btnRestore = new System.Windows.Forms.Button();
            this.tbEnd = new System.Windows.Forms.TextBox();
            this.txtUnitEnd = new System.Windows.Forms.TextBox();
            this.txtUnitBegin = new System.Windows.Forms.TextBox();
            this.tbSoure = new System.Windows.Forms.TextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.btnClearMark = new System.Windows.Forms.Button();
            this.btnClearTrace = new System.Windows.Forms.Button();
            this.btnLNK = new System.Windows.Forms.Button();
            this.btnSFT = new System.Windows.Forms.Button();
            this.btnTPA = new System.Windows.Forms.Button();
            this.btnAddEvent = new System.Windows.Forms.Button();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.btnNextCure = new System.Windows.Forms.Button();
            this.btnMove = new System.Windows.Forms.Button();
            this.picSorName = new System.Windows.Forms.PictureBox();
            this.doubleBufferPanel1 = new F210_.DoubleBufferPanel();
            this.dgvIp = new System.Windows.Forms.DataGridView();
            this.picDown = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.picMid = new System.Windows.Forms.PictureBox();
            this.picUp = new System.Windows.Forms.PictureBox();
            this.lbName = new System.Windows.Forms.Label();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip3 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip4 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip5 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip6 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip7 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip8 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip9 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip10 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip11 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip12 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip13 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip14 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgvIp)).BeginInit();
            this.doubleBufferPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.vPanel.SuspendLayout();
            this.hPanel.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // picSorName
            // 
            this.picSorName.Location = new System.Drawing.Point(4, 6);
            this.picSorName.Size = new System.Drawing.Size(200, 28);
            this.picSorName.Name = "picSorName";
            this.picSorName.BackColor = System.Drawing.Color.FromArgb(0, 35, 78);
            this.picSorName.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picSorName.TabStop = false;
            this.picSorName.Click += new System.EventHandler(this.picSorName_Click);
            this.picSorName.Paint += new System.Windows.Forms.PaintEventHandler(this.picSorName_Paint);
            this.picSorName.VisibleChanged += new System.EventHandler(this.picSorName_VisibleChanged);
            // 
            // btnNextCure
            // 
            this.btnNextCure.Location = new System.Drawing.Point(210, 4);
            this.btnNextCure.Size = new System.Drawing.Size(32, 32);
            this.btnNextCure.Name = "btnNextCure";
            this.btnNextCure.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNextCure.FlatAppearance.BorderSize = 0;
            this.btnNextCure.Image = System.Drawing.Image.FromFile(this.strPath + "NextCure.png");
            this.btnNextCure.UseVisualStyleBackColor = true;
            this.btnNextCure.Click += new System.EventHandler(this.btnNextCure_Click);
            this.btnNextCure.MouseEnter += new System.EventHandler(this.btnRestore_MouseEnter);
            this.btnNextCure.MouseLeave += new System.EventHandler(this.btnRestore_MouseLeave);
            // 
            // btnMove
            // 
            this.btnMove.Location = new System.Drawing.Point(246, 4);
            this.btnMove.Size = new System.Drawing.Size(32, 32);
            this.btnMove.Name = "btnMove";
            this.btnMove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMove.FlatAppearance.BorderSize = 0;
            this.btnMove.UseVisualStyleBackColor = true;
            this.btnMove.Visible = false;
            this.btnMove.Click += new System.EventHandler(this.btnMove_Click);
            // 
            // btnClearTrace
            // 
            this.btnClearTrace.Location = new System.Drawing.Point(246, 4);
            this.btnClearTrace.Size = new System.Drawing.Size(32, 32);
            this.btnClearTrace.Name = "btnClearTrace";
            this.btnClearTrace.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClearTrace.FlatAppearance.BorderSize = 0;
            this.btnClearTrace.Image = global::F210_.Properties.Resources.ClearTrace2;
            this.btnClearTrace.UseVisualStyleBackColor = true;
            this.btnClearTrace.Visible = false;
            // 
            // btnClearMark
            // 
            this.btnClearMark.Location = new System.Drawing.Point(246, 4);
            this.btnClearMark.Size = new System.Drawing.Size(32, 32);
            this.btnClearMark.Name = "btnClearMark";
            this.btnClearMark.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClearMark.FlatAppearance.BorderSize = 0;
            this.btnClearMark.Image = global::F210_.Properties.Resources.ClearMark2;
            this.btnClearMark.UseVisualStyleBackColor = true;
            this.btnClearMark.Visible = false;
            // 
            // btnLNK
            // 
            this.btnLNK.Location = new System.Drawing.Point(246, 4);
            this.btnLNK.Size = new System.Drawing.Size(32, 32);
            this.btnLNK.Name = "btnLNK";
            this.btnLNK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLNK.FlatAppearance.BorderSize = 0;
            this.btnLNK.Image = global::F210_.Properties.Resources.LNK2;
            this.btnLNK.UseVisualStyleBackColor = true;
            this.btnLNK.Visible = false;
            // 
            // btnSFT
            // 
            this.btnSFT.Location = new System.Drawing.Point(246, 4);
            this.btnSFT.Size = new System.Drawing.Size(32, 32);
            this.btnSFT.Name = "btnSFT";
            this.btnSFT.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSFT.FlatAppearance.BorderSize = 0;
            this.btnSFT.Image = global::F210_.Properties.Resources.SFT2;
            this.btnSFT.UseVisualStyleBackColor = true;
            this.btnSFT.Visible = false;
            // 
            // btnTPA
            // 
            this.btnTPA.Location = new System.Drawing.Point(246, 4);
            this.btnTPA.Size = new System.Drawing.Size(32, 32);
            this.btnTPA.Name = "btnTPA";
            this.btnTPA.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTPA.FlatAppearance.BorderSize = 0;
            this.btnTPA.Image = global::F210_.Properties.Resources.TPA2;
            this.btnTPA.UseVisualStyleBackColor = true;
            this.btnTPA.Visible = false;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(246, 4);
            this.button2.Size = new System.Drawing.Size(32, 32);
            this.button2.Name = "button2";
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.FlatAppearance.BorderSize = 0;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Visible = false;
            // 
            // btn2dian
            // 
            this.btn2dian.Location = new System.Drawing.Point(290, 4);
            this.btn2dian.Size = new System.Drawing.Size(32, 32);
            this.btn2dian.Name = "btn2dian";
            this.btn2dian.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn2dian.FlatAppearance.BorderSize = 0;
            this.btn2dian.Image = global::F210_.Properties.Resources.Two2;
            this.btn2dian.UseVisualStyleBackColor = true;
            this.btn2dian.Click += new System.EventHandler(this.btn2dian_Click);
            // 
            // btn4dian
            // 
            this.btn4dian.Location = new System.Drawing.Point(324, 4);
            this.btn4dian.Size = new System.Drawing.Size(32, 32);
            this.btn4dian.Name = "btn4dian";
            this.btn4dian.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn4dian.FlatAppearance.BorderSize = 0;
            this.btn4dian.Image = global::F210_.Properties.Resources.Four2;
            this.btn4dian.UseVisualStyleBackColor = true;
            this.btn4dian.Click += new System.EventHandler(this.btn4dian_Click);
            // 
            // btn1
            // 
            this.btn1.Location = new System.Drawing.Point(358, 4);
            this.btn1.Size = new System.Drawing.Size(32, 32);
            this.btn1.Name = "btn1";
            this.btn1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn1.FlatAppearance.BorderSize = 0;
            this.btn1.Image = global::F210_.Properties.Resources.Mark12;
            this.btn1.UseVisualStyleBackColor = true;
            this.btn1.Enabled = false;
            this.btn1.Click += new System.EventHandler(this.btn1_Click);
            // 
            // btn2
            // 
            this.btn2.Location = new System.Drawing.Point(392, 4);
            this.btn2.Size = new System.Drawing.Size(32, 32);
            this.btn2.Name = "btn2";
            this.btn2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn2.FlatAppearance.BorderSize = 0;
            this.btn2.Image = global::F210_.Properties.Resources.Mark22;
            this.btn2.UseVisualStyleBackColor = true;
            this.btn2.Enabled = false;
            this.btn2.Click += new System.EventHandler(this.btn2_Click);
            // 
            // btnY2
            // 
            this.btnY2.Location = new System.Drawing.Point(426, 4);
            this.btnY2.Size = new System.Drawing.Size(32, 32);
            this.btnY2.Name = "btnY2";
            this.btnY2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnY2.FlatAppearance.BorderSize = 0;
            this.btnY2.Image = global::F210_.Properties.Resources.Mark32;
            this.btnY2.UseVisualStyleBackColor = true;
            this.btnY2.Enabled = false;
            this.btnY2.Click += new System.EventHandler(this.btnY2_Click);
            // 
            // btn3
            // 
            this.btn3.Location = new System.Drawing.Point(460, 4);
            this.btn3.Size = new System.Drawing.Size(32, 32);
            this.btn3.Name = "btn3";
            this.btn3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn3.FlatAppearance.BorderSize = 0;
            this.btn3.Image = global::F210_.Properties.Resources.Mark42;
            this.btn3.UseVisualStyleBackColor = true;
            this.btn3.Enabled = false;
            this.btn3.Click += new System.EventHandler(this.btn3_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(246, 8);
            this.textBox1.Size = new System.Drawing.Size(60, 21);
            this.textBox1.Name = "textBox1";
            this.textBox1.Visible = false;
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(246, 8);
            this.textBox2.Size = new System.Drawing.Size(60, 21);
            this.textBox2.Name = "textBox2";
            this.textBox2.Visible = false;
            // 
            // lbName
            // 
            this.lbName.Location = new System.Drawing.Point(4, 40);
            this.lbName.Size = new System.Drawing.Size(40, 16);
            this.lbName.Name = "lbName";
            this.lbName.Text = "dB";
            // 
            // pictureBox8
            // 
            this.pictureBox8.Location = new System.Drawing.Point(0, 56);
            this.pictureBox8.Size = new System.Drawing.Size(50, 330);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox8.TabStop = false;
            this.pictureBox8.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox8_Paint);
            // 
            // picWave
            // 
            this.picWave.Location = new System.Drawing.Point(52, 56);
            this.picWave.Size = new System.Drawing.Size(828, 330);
            this.picWave.Name = "picWave";
            this.picWave.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picWave.BackColor = System.Drawing.Color.Black;
            this.picWave.ContextMenuStrip = this.contextMenuStrip1;
            this.picWave.TabStop = false;
            this.picWave.Paint += new System.Windows.Forms.PaintEventHandler(this.picWave_Paint);
            this.picWave.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picWave_MouseDown);
            this.picWave.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picWave_MouseMove);
            this.picWave.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picWave_MouseUp);
            this.picWave.MouseLeave += new System.EventHandler(this.picWave_MouseLeave);
            this.picWave.SizeChanged += new System.EventHandler(this.picWave_SizeChanged);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Location = new System.Drawing.Point(882, 56);
            this.pictureBox2.Size = new System.Drawing.Size(14, 14);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBox2.BackColor = System.Drawing.Color.FromArgb(160, 176, 196);
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
            // 
            // pictureBox3
            // 
            this.pictureBox3.Location = new System.Drawing.Point(882, 372);
            this.pictureBox3.Size = new System.Drawing.Size(14, 14);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureBox3.BackColor = System.Drawing.Color.FromArgb(160, 176, 196);
            this.pictureBox3.TabStop = false;
            this.pictureBox3.Click += new System.EventHandler(this.pictureBox3_Click);
            // 
            // vPanel
            // 
            this.vPanel.Location = new System.Drawing.Point(882, 71);
            this.vPanel.Size = new System.Drawing.Size(14, 300);
            this.vPanel.Name = "vPanel";
            this.vPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vPanel.BackColor = System.Drawing.Color.FromArgb(220, 226, 232);
            this.vPanel.Controls.Add(this.vScroll);
            // 
            // vScroll
            // 
            this.vScroll.Location = new System.Drawing.Point(1, 1);
            this.vScroll.Size = new System.Drawing.Size(12, 40);
            this.vScroll.Name = "vScroll";
            this.vScroll.BackColor = System.Drawing.Color.FromArgb(120, 140, 166);
            this.vScroll.TabStop = false;
            this.vScroll.MouseDown += new System.Windows.Forms.MouseEventHandler(this.vScroll_MouseDown);
            this.vScroll.MouseMove += new System.Windows.Forms.MouseEventHandler(this.vScroll_MouseMove);
            this.vScroll.MouseUp += new System.Windows.Forms.MouseEventHandler(this.vScroll_MouseUp);
            // 
            // pictureBox5
            // 
            this.pictureBox5.Location = new System.Drawing.Point(52, 388);
            this.pictureBox5.Size = new System.Drawing.Size(14, 14);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox5.BackColor = System.Drawing.Color.FromArgb(160, 176, 196);
            this.pictureBox5.TabStop = false;
            this.pictureBox5.Click += new System.EventHandler(this.pictureBox5_Click);
            // 
            // pictureBox6
            // 
            this.pictureBox6.Location = new System.Drawing.Point(866, 388);
            this.pictureBox6.Size = new System.Drawing.Size(14, 14);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBox6.BackColor = System.Drawing.Color.FromArgb(160, 176, 196);
            this.pictureBox6.TabStop = false;
            this.pictureBox6.Click += new System.EventHandler(this.pictureBox6_Click);
            // 
            // hPanel
            // 
            this.hPanel.Location = new System.Drawing.Point(67, 388);
            this.hPanel.Size = new System.Drawing.Size(798, 14);
            this.hPanel.Name = "hPanel";
            this.hPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hPanel.BackColor = System.Drawing.Color.FromArgb(220, 226, 232);
            this.hPanel.Controls.Add(this.hScroll);
            // 
            // hScroll
            // 
            this.hScroll.Location = new System.Drawing.Point(1, 1);
            this.hScroll.Size = new System.Drawing.Size(40, 12);
            this.hScroll.Name = "hScroll";
            this.hScroll.BackColor = System.Drawing.Color.FromArgb(120, 140, 166);
            this.hScroll.TabStop = false;
            this.hScroll.MouseDown += new System.Windows.Forms.MouseEventHandler(this.hScroll_MouseDown);
            this.hScroll.MouseMove += new System.Windows.Forms.MouseEventHandler(this.hScroll_MouseMove);
            this.hScroll.MouseUp += new System.Windows.Forms.MouseEventHandler(this.hScroll_MouseUp);
            // 
            // tbSoure
            // 
            this.tbSoure.Location = new System.Drawing.Point(52, 406);
            this.tbSoure.Size = new System.Drawing.Size(80, 21);
            this.tbSoure.Name = "tbSoure";
            this.tbSoure.Dock = System.Windows.Forms.DockStyle.Left;
            this.tbSoure.ReadOnly = true;
            this.tbSoure.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbSoure.Text = "";
            this.tbSoure.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.tbSoure.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtUnitBegin
            // 
            this.txtUnitBegin.Location = new System.Drawing.Point(133, 406);
            this.txtUnitBegin.Size = new System.Drawing.Size(28, 21);
            this.txtUnitBegin.Name = "txtUnitBegin";
            this.txtUnitBegin.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtUnitBegin.ReadOnly = true;
            this.txtUnitBegin.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtUnitBegin.Text = "km";
            // 
            // tbEnd
            // 
            this.tbEnd.Location = new System.Drawing.Point(770, 406);
            this.tbEnd.Size = new System.Drawing.Size(80, 21);
            this.tbEnd.Name = "tbEnd";
            this.tbEnd.Dock = System.Windows.Forms.DockStyle.Right;
            this.tbEnd.ReadOnly = true;
            this.tbEnd.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbEnd.Text = "";
            this.tbEnd.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.tbEnd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtUnitEnd
            // 
            this.txtUnitEnd.Location = new System.Drawing.Point(851, 406);
            this.txtUnitEnd.Size = new System.Drawing.Size(28, 21);
            this.txtUnitEnd.Name = "txtUnitEnd";
            this.txtUnitEnd.Dock = System.Windows.Forms.DockStyle.Right;
            this.txtUnitEnd.ReadOnly = true;
            this.txtUnitEnd.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtUnitEnd.Text = "km";
            // 
            // btnRestore
            // 
            this.btnRestore.Location = new System.Drawing.Point(6, 4);
            this.btnRestore.Size = new System.Drawing.Size(32, 32);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRestore.FlatAppearance.BorderSize = 0;
            this.btnRestore.Image = System.Drawing.Image.FromFile(this.strPath + "Restore.png");
            this.btnRestore.UseVisualStyleBackColor = true;
            this.btnRestore.Click += new System.EventHandler(this.button1_Click);
            this.btnRestore.MouseEnter += new System.EventHandler(this.btnRestore_MouseEnter);
            this.btnRestore.MouseLeave += new System.EventHandler(this.btnRestore_MouseLeave);
            // 
            // btnHZoomIn
            // 
            this.btnHZoomIn.Location = new System.Drawing.Point(6, 40);
            this.btnHZoomIn.Size = new System.Drawing.Size(32, 32);
            this.btnHZoomIn.Name = "btnHZoomIn";
            this.btnHZoomIn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHZoomIn.FlatAppearance.BorderSize = 0;
            this.btnHZoomIn.Image = System.Drawing.Image.FromFile(this.strPath + "HorizontalPlus.png");
            this.btnHZoomIn.UseVisualStyleBackColor = true;
            this.btnHZoomIn.Click += new System.EventHandler(this.btnHZoomIn_Click);
            this.btnHZoomIn.MouseEnter += new System.EventHandler(this.btnRestore_MouseEnter);
            this.btnHZoomIn.MouseLeave += new System.EventHandler(this.btnRestore_MouseLeave);
            // 
            // btnHZoomOut
            // 
            this.btnHZoomOut.Location = new System.Drawing.Point(6, 76);
            this.btnHZoomOut.Size = new System.Drawing.Size(32, 32);
            this.btnHZoomOut.Name = "btnHZoomOut";
            this.btnHZoomOut.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHZoomOut.FlatAppearance.BorderSize = 0;
            this.btnHZoomOut.Image = System.Drawing.Image.FromFile(this.strPath + "HorizontalMinus.png");
            this.btnHZoomOut.UseVisualStyleBackColor = true;
            this.btnHZoomOut.Click += new System.EventHandler(this.btnHZoomOut_Click);
            this.btnHZoomOut.MouseEnter += new System.EventHandler(this.btnRestore_MouseEnter);
            this.btnHZoomOut.MouseLeave += new System.EventHandler(this.btnRestore_MouseLeave);
            // 
            // btnVZoomIn
            // 
            this.btnVZoomIn.Location = new System.Drawing.Point(6, 112);
            this.btnVZoomIn.Size = new System.Drawing.Size(32, 32);
            this.btnVZoomIn.Name = "btnVZoomIn";
            this.btnVZoomIn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVZoomIn.FlatAppearance.BorderSize = 0;
            this.btnVZoomIn.Image = System.Drawing.Image.FromFile(this.strPath + "VerticalPlus.png");
            this.btnVZoomIn.UseVisualStyleBackColor = true;
            this.btnVZoomIn.Click += new System.EventHandler(this.btnVZoomIn_Click);
            this.btnVZoomIn.MouseEnter += new System.EventHandler(this.btnRestore_MouseEnter);
            this.btnVZoomIn.MouseLeave += new System.EventHandler(this.btnRestore_MouseLeave);
            // 
            // btnVZoomOut
            // 
            this.btnVZoomOut.Location = new System.Drawing.Point(6, 148);
            this.btnVZoomOut.Size = new System.Drawing.Size(32, 32);
            this.btnVZoomOut.Name = "btnVZoomOut";
            this.btnVZoomOut.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVZoomOut.FlatAppearance.BorderSize = 0;
            this.btnVZoomOut.Image = System.Drawing.Image.FromFile(this.strPath + "VerticalMinus.png");
            this.btnVZoomOut.UseVisualStyleBackColor = true;
            this.btnVZoomOut.Click += new System.EventHandler(this.btnVZoomOut_Click);
            this.btnVZoomOut.MouseEnter += new System.EventHandler(this.btnRestore_MouseEnter);
            this.btnVZoomOut.MouseLeave += new System.EventHandler(this.btnRestore_MouseLeave);
            // 
            // btnVHZoomIN
            // 
            this.btnVHZoomIN.Location = new System.Drawing.Point(6, 184);
            this.btnVHZoomIN.Size = new System.Drawing.Size(32, 32);
            this.btnVHZoomIN.Name = "btnVHZoomIN";
            this.btnVHZoomIN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVHZoomIN.FlatAppearance.BorderSize = 0;
            this.btnVHZoomIN.Image = System.Drawing.Image.FromFile(this.strPath + "AllVH.png");
            this.btnVHZoomIN.UseVisualStyleBackColor = true;
            this.btnVHZoomIN.Click += new System.EventHandler(this.btnVHZoomIN_Click);
            this.btnVHZoomIN.MouseEnter += new System.EventHandler(this.btnRestore_MouseEnter);
            this.btnVHZoomIN.MouseLeave += new System.EventHandler(this.btnRestore_MouseLeave);
            // 
            // btnVHZoomOut
            // 
            this.btnVHZoomOut.Location = new System.Drawing.Point(6, 220);
            this.btnVHZoomOut.Size = new System.Drawing.Size(32, 32);
            this.btnVHZoomOut.Name = "btnVHZoomOut";
            this.btnVHZoomOut.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVHZoomOut.FlatAppearance.BorderSize = 0;
            this.btnVHZoomOut.Image = System.Drawing.Image.FromFile(this.strPath + "AllVHM.png");
            this.btnVHZoomOut.UseVisualStyleBackColor = true;
            this.btnVHZoomOut.Click += new System.EventHandler(this.btnVHZoomOut_Click);
            this.btnVHZoomOut.MouseEnter += new System.EventHandler(this.btnRestore_MouseEnter);
            this.btnVHZoomOut.MouseLeave += new System.EventHandler(this.btnRestore_MouseLeave);
            // 
            // btnAddEvent
            // 
            this.btnAddEvent.Location = new System.Drawing.Point(6, 256);
            this.btnAddEvent.Size = new System.Drawing.Size(32, 32);
            this.btnAddEvent.Name = "btnAddEvent";
            this.btnAddEvent.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddEvent.FlatAppearance.BorderSize = 0;
            this.btnAddEvent.Image = System.Drawing.Image.FromFile(this.strPath + "AddEvent.png");
            this.btnAddEvent.UseVisualStyleBackColor = true;
            this.btnAddEvent.Enabled = false;
            this.btnAddEvent.Click += new System.EventHandler(this.btnAddEvent_Click);
            this.btnAddEvent.MouseEnter += new System.EventHandler(this.btnRestore_MouseEnter);
            this.btnAddEvent.MouseLeave += new System.EventHandler(this.btnRestore_MouseLeave);
            // 
            // doubleBufferPanel1
            // 
            this.doubleBufferPanel1.Location = new System.Drawing.Point(4, 34);
            this.doubleBufferPanel1.Size = new System.Drawing.Size(200, 246);
            this.doubleBufferPanel1.Name = "doubleBufferPanel1";
            this.doubleBufferPanel1.BackColor = System.Drawing.Color.White;
            this.doubleBufferPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBufferPanel1.Controls.Add(this.dgvIp);
            this.doubleBufferPanel1.Controls.Add(this.picUp);
            this.doubleBufferPanel1.Controls.Add(this.panel1);
            this.doubleBufferPanel1.Controls.Add(this.picDown);
            this.doubleBufferPanel1.Visible = false;
            // 
            // dgvIp
            // 
            this.dgvIp.Location = new System.Drawing.Point(0, 0);
            this.dgvIp.Size = new System.Drawing.Size(184, 242);
            this.dgvIp.Name = "dgvIp";
            this.dgvIp.AllowUserToAddRows = false;
            this.dgvIp.AllowUserToDeleteRows = false;
            this.dgvIp.AllowUserToResizeRows = false;
            this.dgvIp.ColumnHeadersVisible = false;
            this.dgvIp.RowHeadersVisible = false;
            this.dgvIp.ReadOnly = true;
            this.dgvIp.MultiSelect = false;
            this.dgvIp.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dgvIp.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvIp.BackgroundColor = System.Drawing.Color.White;
            this.dgvIp.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvIp.RowTemplate.Height = 22;
            this.dgvIp.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.Column1 });
            this.dgvIp.SelectionChanged += new System.EventHandler(this.dgvIp_SelectionChanged);
            this.dgvIp.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvIp_CellClick);
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column1.HeaderText = "File";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // picUp
            // 
            this.picUp.Location = new System.Drawing.Point(184, 0);
            this.picUp.Size = new System.Drawing.Size(14, 14);
            this.picUp.Name = "picUp";
            this.picUp.BackColor = System.Drawing.Color.FromArgb(160, 176, 196);
            this.picUp.TabStop = false;
            this.picUp.Click += new System.EventHandler(this.picUp_Click);
            // 
            // picDown
            // 
            this.picDown.Location = new System.Drawing.Point(184, 228);
            this.picDown.Size = new System.Drawing.Size(14, 14);
            this.picDown.Name = "picDown";
            this.picDown.BackColor = System.Drawing.Color.FromArgb(160, 176, 196);
            this.picDown.TabStop = false;
            this.picDown.Click += new System.EventHandler(this.picDown_Click);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(184, 14);
            this.panel1.Size = new System.Drawing.Size(14, 214);
            this.panel1.Name = "panel1";
            this.panel1.BackColor = System.Drawing.Color.FromArgb(220, 226, 232);
            this.panel1.Controls.Add(this.picMid);
            // 
            // picMid
            // 
            this.picMid.Location = new System.Drawing.Point(1, 1);
            this.picMid.Size = new System.Drawing.Size(12, 30);
            this.picMid.Name = "picMid";
            this.picMid.BackColor = System.Drawing.Color.FromArgb(120, 140, 166);
            this.picMid.TabStop = false;
            this.picMid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picMid_MouseDown);
            this.picMid.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picMid_MouseMove);
            this.picMid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picMid_MouseUp);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripMenuItem1 });
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Text = "Cursor";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 100;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // frmWavePaint
            // 
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(940, 430);
            // 
            // panelTop, panelBottom, panelH, panelRight, panelV
            // 
            panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            panelTop.Size = new System.Drawing.Size(940, 56);
            panelTop.Controls.Add(this.picSorName);
            panelTop.Controls.Add(this.btnNextCure);
            panelTop.Controls.Add(this.btnMove);
            panelTop.Controls.Add(this.btnClearTrace);
            panelTop.Controls.Add(this.btnClearMark);
            panelTop.Controls.Add(this.btnLNK);
            panelTop.Controls.Add(this.btnSFT);
            panelTop.Controls.Add(this.btnTPA);
            panelTop.Controls.Add(this.button2);
            panelTop.Controls.Add(this.btn2dian);
            panelTop.Controls.Add(this.btn4dian);
            panelTop.Controls.Add(this.btn1);
            panelTop.Controls.Add(this.btn2);
            panelTop.Controls.Add(this.btnY2);
            panelTop.Controls.Add(this.btn3);
            panelTop.Controls.Add(this.textBox1);
            panelTop.Controls.Add(this.textBox2);
            panelTop.Controls.Add(this.lbName);
            panelH.Dock = System.Windows.Forms.DockStyle.Top;
            panelH.Size = new System.Drawing.Size(940, 16);
            panelH.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            panelH.Controls.Add(this.hPanel);
            panelH.Controls.Add(this.pictureBox5);
            panelH.Controls.Add(this.pictureBox6);
            panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            panelBottom.Size = new System.Drawing.Size(940, 40);
            panelBottom.Padding = new System.Windows.Forms.Padding(50, 0, 60, 0);
            panelBottom.Controls.Add(this.txtUnitBegin);
            panelBottom.Controls.Add(this.tbSoure);
            panelBottom.Controls.Add(this.tbEnd);
            panelBottom.Controls.Add(this.txtUnitEnd);
            panelBottom.Controls.Add(panelH);
            panelV.Dock = System.Windows.Forms.DockStyle.Right;
            panelV.Size = new System.Drawing.Size(16, 300);
            panelV.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            panelV.Controls.Add(this.vPanel);
            panelV.Controls.Add(this.pictureBox2);
            panelV.Controls.Add(this.pictureBox3);
            panelRight.Dock = System.Windows.Forms.DockStyle.Right;
            panelRight.Size = new System.Drawing.Size(44, 300);
            panelRight.Controls.Add(this.btnRestore);
            panelRight.Controls.Add(this.btnHZoomIn);
            panelRight.Controls.Add(this.btnHZoomOut);
            panelRight.Controls.Add(this.btnVZoomIn);
            panelRight.Controls.Add(this.btnVZoomOut);
            panelRight.Controls.Add(this.btnVHZoomIN);
            panelRight.Controls.Add(this.btnVHZoomOut);
            panelRight.Controls.Add(this.btnAddEvent);
            // 
            // frmWavePaint
            // 
            this.Controls.Add(this.doubleBufferPanel1);
            this.Controls.Add(this.picWave);
            this.Controls.Add(this.pictureBox8);
            this.Controls.Add(panelV);
            this.Controls.Add(panelRight);
            this.Controls.Add(panelBottom);
            this.Controls.Add(panelTop);
            this.CloseButtonVisible = false;
            this.Name = "frmWavePaint";
            this.Text = "Waveform";
            ((System.ComponentModel.ISupportInitialize)(this.dgvIp)).EndInit();
            this.doubleBufferPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.vPanel.ResumeLayout(false);
            this.hPanel.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
