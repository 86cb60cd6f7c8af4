namespace F210_
{
    partial class FormMain
    {
        /// <summary>
        /// 主窗口的控件：标题栏、菜单、工具栏和四个停靠区（波形、属性、事件表、全波形）
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.toolStripToolBar = new System.Windows.Forms.ToolStrip();
            this.doubleBufferPanel2 = new F210_.DoubleBufferPanel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.dockPanel1 = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.dockPanel2 = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.dockPanel3 = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.dockPanel4 = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.printPreviewDialog = new System.Windows.Forms.PrintPreviewDialog();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.pageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
            this.printDocument = new System.Drawing.Printing.PrintDocument();
            this.文件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.分析ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.窗口ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.文件传输ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.languageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.帮助ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.D打开ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Z正常模式ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.S双向波形分析ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.G关闭ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.B保存ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.L另存为ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.D打印ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.D打印预览ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.D打印选项ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.T退出ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.D当前迹线文件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Q全部迹线文件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.S事件编辑模式ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Z执行自动搜索ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.F分析条件设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.B编辑迹线信息ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.P平铺窗口ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.G工具栏ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Z状态栏ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.S事件表ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Q全波形显示ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.B波形屏幕设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.chineseToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.englishToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.B帮助ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.G关于ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.testToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.calibrationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tbtOpenSor = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripbtnClose = new System.Windows.Forms.ToolStripButton();
            this.toolStripbtnSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripbtnPrintPreview = new System.Windows.Forms.ToolStripButton();
            this.toolStripbtnPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripbtnEventEditMode = new System.Windows.Forms.ToolStripButton();
            this.toolStripbtnAutoSearch = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.toolStripbtnSetAnalysisConditions = new System.Windows.Forms.ToolStripButton();
            this.toolStripbtnEditTraceInformation = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
            this.toolStripbtnSetWaveformScreen = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton6 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton7 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton8 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton9 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton10 = new System.Windows.Forms.ToolStripButton();
            this.panel1.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.toolStripToolBar.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(0, 35, 78);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.pictureBox4);
            this.panel1.Controls.Add(this.panel7);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1280, 32);
            this.panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseDown);
            // 
            // pictureBox4
            // 
            this.pictureBox4.Location = new System.Drawing.Point(6, 4);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(24, 24);
            this.pictureBox4.BackColor = System.Drawing.Color.FromArgb(240, 179, 20);
            this.pictureBox4.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(36, 8);
            this.label1.Name = "label1";
            this.label1.Text = "OTDR PC Program";
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.pictureBox1);
            this.panel7.Controls.Add(this.pictureBox2);
            this.panel7.Controls.Add(this.pictureBox3);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(96, 32);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(90, 110, 140);
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Location = new System.Drawing.Point(6, 6);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(20, 20);
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.FromArgb(90, 110, 140);
            this.pictureBox2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox2.Location = new System.Drawing.Point(36, 6);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(20, 20);
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.FromArgb(200, 60, 60);
            this.pictureBox3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox3.Location = new System.Drawing.Point(66, 6);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(20, 20);
            this.pictureBox3.TabStop = false;
            this.pictureBox3.Click += new System.EventHandler(this.pictureBox3_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(0, 35, 78);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(2, 2);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(0, 35, 78);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(2, 2);
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(0, 35, 78);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(2, 2);
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.FromArgb(0, 35, 78);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(1280, 1);
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.FromArgb(0, 35, 78);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(1280, 1);
            // 
            // menuStrip
            // 
            this.menuStrip.BackColor = System.Drawing.Color.FromArgb(0, 35, 78);
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.文件ToolStripMenuItem,
            this.分析ToolStripMenuItem,
            this.窗口ToolStripMenuItem,
            this.文件传输ToolStripMenuItem,
            this.languageToolStripMenuItem,
            this.帮助ToolStripMenuItem});
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Dock = System.Windows.Forms.DockStyle.Top;
            // 
            // 文件ToolStripMenuItem
            // 
            this.文件ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.D打开ToolStripMenuItem,
            this.Z正常模式ToolStripMenuItem,
            this.S双向波形分析ToolStripMenuItem,
            this.G关闭ToolStripMenuItem,
            this.B保存ToolStripMenuItem,
            this.L另存为ToolStripMenuItem,
            this.D打印ToolStripMenuItem,
            this.D打印预览ToolStripMenuItem,
            this.D打印选项ToolStripMenuItem,
            this.toolStripMenuItem1,
            this.T退出ToolStripMenuItem});
            this.文件ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.文件ToolStripMenuItem.Name = "文件ToolStripMenuItem";
            this.文件ToolStripMenuItem.Text = "File";
            // 
            // 分析ToolStripMenuItem
            // 
            this.分析ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.S事件编辑模式ToolStripMenuItem,
            this.Z执行自动搜索ToolStripMenuItem,
            this.F分析条件设置ToolStripMenuItem,
            this.B编辑迹线信息ToolStripMenuItem});
            this.分析ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.分析ToolStripMenuItem.Name = "分析ToolStripMenuItem";
            this.分析ToolStripMenuItem.Text = "Analysis";
            // 
            // 窗口ToolStripMenuItem
            // 
            this.窗口ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.P平铺窗口ToolStripMenuItem,
            this.G工具栏ToolStripMenuItem,
            this.Z状态栏ToolStripMenuItem,
            this.S事件表ToolStripMenuItem,
            this.Q全波形显示ToolStripMenuItem,
            this.B波形屏幕设置ToolStripMenuItem});
            this.窗口ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.窗口ToolStripMenuItem.Name = "窗口ToolStripMenuItem";
            this.窗口ToolStripMenuItem.Text = "Window";
            // 
            // 文件传输ToolStripMenuItem
            // 
            this.文件传输ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem3,
            this.toolStripMenuItem4});
            this.文件传输ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.文件传输ToolStripMenuItem.Name = "文件传输ToolStripMenuItem";
            this.文件传输ToolStripMenuItem.Text = "File transfer";
            // 
            // languageToolStripMenuItem
            // 
            this.languageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.chineseToolStripMenuItem1,
            this.englishToolStripMenuItem1});
            this.languageToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.languageToolStripMenuItem.Name = "languageToolStripMenuItem";
            this.languageToolStripMenuItem.Text = "Language";
            // 
            // 帮助ToolStripMenuItem
            // 
            this.帮助ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.B帮助ToolStripMenuItem1,
            this.G关于ToolStripMenuItem,
            this.testToolStripMenuItem,
            this.calibrationToolStripMenuItem});
            this.帮助ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.帮助ToolStripMenuItem.Name = "帮助ToolStripMenuItem";
            this.帮助ToolStripMenuItem.Text = "Help";
            // 
            // D打开ToolStripMenuItem
            // 
            this.D打开ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.D打开ToolStripMenuItem.Name = "D打开ToolStripMenuItem";
            this.D打开ToolStripMenuItem.Text = "Open";
            this.D打开ToolStripMenuItem.Click += new System.EventHandler(this.D打开ToolStripMenuItem_Click);
            // 
            // Z正常模式ToolStripMenuItem
            // 
            this.Z正常模式ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.Z正常模式ToolStripMenuItem.Name = "Z正常模式ToolStripMenuItem";
            this.Z正常模式ToolStripMenuItem.Text = "Normal mode";
            this.Z正常模式ToolStripMenuItem.Click += new System.EventHandler(this.Z正常模式ToolStripMenuItem_Click);
            // 
            // S双向波形分析ToolStripMenuItem
            // 
            this.S双向波形分析ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.S双向波形分析ToolStripMenuItem.Name = "S双向波形分析ToolStripMenuItem";
            this.S双向波形分析ToolStripMenuItem.Text = "Two-way trace analysis";
            this.S双向波形分析ToolStripMenuItem.Click += new System.EventHandler(this.S双向波形分析ToolStripMenuItem_Click);
            // 
            // G关闭ToolStripMenuItem
            // 
            this.G关闭ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.D当前迹线文件ToolStripMenuItem,
            this.Q全部迹线文件ToolStripMenuItem});
            this.G关闭ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.G关闭ToolStripMenuItem.Name = "G关闭ToolStripMenuItem";
            this.G关闭ToolStripMenuItem.Text = "Close";
            // 
            // B保存ToolStripMenuItem
            // 
            this.B保存ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.B保存ToolStripMenuItem.Name = "B保存ToolStripMenuItem";
            this.B保存ToolStripMenuItem.Text = "Save";
            this.B保存ToolStripMenuItem.Click += new System.EventHandler(this.B保存ToolStripMenuItem_Click);
            // 
            // L另存为ToolStripMenuItem
            // 
            this.L另存为ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.L另存为ToolStripMenuItem.Name = "L另存为ToolStripMenuItem";
            this.L另存为ToolStripMenuItem.Text = "Save as";
            this.L另存为ToolStripMenuItem.Click += new System.EventHandler(this.L另存为ToolStripMenuItem_Click);
            // 
            // D打印ToolStripMenuItem
            // 
            this.D打印ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.D打印ToolStripMenuItem.Name = "D打印ToolStripMenuItem";
            this.D打印ToolStripMenuItem.Text = "Print";
            this.D打印ToolStripMenuItem.Click += new System.EventHandler(this.D打印ToolStripMenuItem_Click);
            // 
            // D打印预览ToolStripMenuItem
            // 
            this.D打印预览ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.D打印预览ToolStripMenuItem.Name = "D打印预览ToolStripMenuItem";
            this.D打印预览ToolStripMenuItem.Text = "Print preview";
            this.D打印预览ToolStripMenuItem.Click += new System.EventHandler(this.toolStripbtnPrintPreview_Click);
            // 
            // D打印选项ToolStripMenuItem
            // 
            this.D打印选项ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.D打印选项ToolStripMenuItem.Name = "D打印选项ToolStripMenuItem";
            this.D打印选项ToolStripMenuItem.Text = "Print options";
            this.D打印选项ToolStripMenuItem.Click += new System.EventHandler(this.D打印选项ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.ForeColor = System.Drawing.Color.White;
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Text = "New SOLA";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // T退出ToolStripMenuItem
            // 
            this.T退出ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.T退出ToolStripMenuItem.Name = "T退出ToolStripMenuItem";
            this.T退出ToolStripMenuItem.Text = "Exit";
            this.T退出ToolStripMenuItem.Click += new System.EventHandler(this.T退出ToolStripMenuItem_Click);
            // 
            // D当前迹线文件ToolStripMenuItem
            // 
            this.D当前迹线文件ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.D当前迹线文件ToolStripMenuItem.Name = "D当前迹线文件ToolStripMenuItem";
            this.D当前迹线文件ToolStripMenuItem.Text = "Current trace file";
            this.D当前迹线文件ToolStripMenuItem.Click += new System.EventHandler(this.D当前迹线文件ToolStripMenuItem_Click);
            // 
            // Q全部迹线文件ToolStripMenuItem
            // 
            this.Q全部迹线文件ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.Q全部迹线文件ToolStripMenuItem.Name = "Q全部迹线文件ToolStripMenuItem";
            this.Q全部迹线文件ToolStripMenuItem.Text = "All trace files";
            this.Q全部迹线文件ToolStripMenuItem.Click += new System.EventHandler(this.Q全部迹线文件ToolStripMenuItem_Click);
            // 
            // S事件编辑模式ToolStripMenuItem
            // 
            this.S事件编辑模式ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.S事件编辑模式ToolStripMenuItem.Name = "S事件编辑模式ToolStripMenuItem";
            this.S事件编辑模式ToolStripMenuItem.Text = "Event edit mode";
            this.S事件编辑模式ToolStripMenuItem.Click += new System.EventHandler(this.S事件编辑模式ToolStripMenuItem_Click);
            // 
            // Z执行自动搜索ToolStripMenuItem
            // 
            this.Z执行自动搜索ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.Z执行自动搜索ToolStripMenuItem.Name = "Z执行自动搜索ToolStripMenuItem";
            this.Z执行自动搜索ToolStripMenuItem.Text = "Auto search";
            this.Z执行自动搜索ToolStripMenuItem.Click += new System.EventHandler(this.Z执行自动搜索ToolStripMenuItem_Click);
            // 
            // F分析条件设置ToolStripMenuItem
            // 
            this.F分析条件设置ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.F分析条件设置ToolStripMenuItem.Name = "F分析条件设置ToolStripMenuItem";
            this.F分析条件设置ToolStripMenuItem.Text = "Analysis conditions";
            this.F分析条件设置ToolStripMenuItem.Click += new System.EventHandler(this.F分析条件设置ToolStripMenuItem_Click);
            // 
            // B编辑迹线信息ToolStripMenuItem
            // 
            this.B编辑迹线信息ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.B编辑迹线信息ToolStripMenuItem.Name = "B编辑迹线信息ToolStripMenuItem";
            this.B编辑迹线信息ToolStripMenuItem.Text = "Edit trace information";
            this.B编辑迹线信息ToolStripMenuItem.Click += new System.EventHandler(this.B编辑迹线信息ToolStripMenuItem_Click);
            // 
            // P平铺窗口ToolStripMenuItem
            // 
            this.P平铺窗口ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.P平铺窗口ToolStripMenuItem.Name = "P平铺窗口ToolStripMenuItem";
            this.P平铺窗口ToolStripMenuItem.Text = "Tile windows";
            this.P平铺窗口ToolStripMenuItem.Click += new System.EventHandler(this.P平铺窗口ToolStripMenuItem_Click);
            // 
            // G工具栏ToolStripMenuItem
            // 
            this.G工具栏ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.G工具栏ToolStripMenuItem.Name = "G工具栏ToolStripMenuItem";
            this.G工具栏ToolStripMenuItem.Text = "Toolbar";
            this.G工具栏ToolStripMenuItem.Checked = true;
            this.G工具栏ToolStripMenuItem.Click += new System.EventHandler(this.G工具栏ToolStripMenuItem_Click);
            // 
            // Z状态栏ToolStripMenuItem
            // 
            this.Z状态栏ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.Z状态栏ToolStripMenuItem.Name = "Z状态栏ToolStripMenuItem";
            this.Z状态栏ToolStripMenuItem.Text = "Status bar";
            // 
            // S事件表ToolStripMenuItem
            // 
            this.S事件表ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.S事件表ToolStripMenuItem.Name = "S事件表ToolStripMenuItem";
            this.S事件表ToolStripMenuItem.Text = "Event table";
            this.S事件表ToolStripMenuItem.Checked = true;
            this.S事件表ToolStripMenuItem.Click += new System.EventHandler(this.S事件表ToolStripMenuItem_Click);
            // 
            // Q全波形显示ToolStripMenuItem
            // 
            this.Q全波形显示ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.Q全波形显示ToolStripMenuItem.Name = "Q全波形显示ToolStripMenuItem";
            this.Q全波形显示ToolStripMenuItem.Text = "Full waveform";
            this.Q全波形显示ToolStripMenuItem.Checked = true;
            this.Q全波形显示ToolStripMenuItem.Click += new System.EventHandler(this.Q全波形显示ToolStripMenuItem_Click);
            // 
            // B波形屏幕设置ToolStripMenuItem
            // 
            this.B波形屏幕设置ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.B波形屏幕设置ToolStripMenuItem.Name = "B波形屏幕设置ToolStripMenuItem";
            this.B波形屏幕设置ToolStripMenuItem.Text = "Waveform screen settings";
            this.B波形屏幕设置ToolStripMenuItem.Click += new System.EventHandler(this.B波形屏幕设置ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.ForeColor = System.Drawing.Color.White;
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Text = "WiFi";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.ForeColor = System.Drawing.Color.White;
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Text = "FTP";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuItem4_Click);
            // 
            // chineseToolStripMenuItem1
            // 
            this.chineseToolStripMenuItem1.ForeColor = System.Drawing.Color.White;
            this.chineseToolStripMenuItem1.Name = "chineseToolStripMenuItem1";
            this.chineseToolStripMenuItem1.Text = "Chinese";
            this.chineseToolStripMenuItem1.Visible = false;
            // 
            // englishToolStripMenuItem1
            // 
            this.englishToolStripMenuItem1.ForeColor = System.Drawing.Color.White;
            this.englishToolStripMenuItem1.Name = "englishToolStripMenuItem1";
            this.englishToolStripMenuItem1.Text = "English";
            this.englishToolStripMenuItem1.Visible = false;
            // 
            // B帮助ToolStripMenuItem1
            // 
            this.B帮助ToolStripMenuItem1.ForeColor = System.Drawing.Color.White;
            this.B帮助ToolStripMenuItem1.Name = "B帮助ToolStripMenuItem1";
            this.B帮助ToolStripMenuItem1.Text = "Help";
            // 
            // G关于ToolStripMenuItem
            // 
            this.G关于ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.G关于ToolStripMenuItem.Name = "G关于ToolStripMenuItem";
            this.G关于ToolStripMenuItem.Text = "About";
            this.G关于ToolStripMenuItem.Click += new System.EventHandler(this.G关于ToolStripMenuItem_Click);
            // 
            // testToolStripMenuItem
            // 
            this.testToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.testToolStripMenuItem.Name = "testToolStripMenuItem";
            this.testToolStripMenuItem.Text = "SOLA chain pass";
            this.testToolStripMenuItem.Click += new System.EventHandler(this.testToolStripMenuItem_Click_1);
            // 
            // calibrationToolStripMenuItem
            // 
            this.calibrationToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.calibrationToolStripMenuItem.Name = "calibrationToolStripMenuItem";
            this.calibrationToolStripMenuItem.Text = "Calibration";
            this.calibrationToolStripMenuItem.Click += new System.EventHandler(this.calibrationToolStripMenuItem_Click);
            // 
            // toolStripToolBar
            // 
            this.toolStripToolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripToolBar.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStripToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbtOpenSor,
            this.toolStripButton1,
            this.toolStripbtnClose,
            this.toolStripbtnSave,
            this.toolStripButton2,
            this.toolStripbtnPrintPreview,
            this.toolStripbtnPrint,
            this.toolStripButton3,
            this.toolStripbtnEventEditMode,
            this.toolStripbtnAutoSearch,
            this.toolStripButton4,
            this.toolStripbtnSetAnalysisConditions,
            this.toolStripbtnEditTraceInformation,
            this.toolStripButton5,
            this.toolStripbtnSetWaveformScreen,
            this.toolStripButton6,
            this.toolStripButton7,
            this.toolStripButton8,
            this.toolStripButton9,
            this.toolStripButton10});
            this.toolStripToolBar.Name = "toolStripToolBar";
            this.toolStripToolBar.Dock = System.Windows.Forms.DockStyle.Top;
            // 
            // tbtOpenSor
            // 
            this.tbtOpenSor.Name = "tbtOpenSor";
            this.tbtOpenSor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbtOpenSor.Image = global::F210_.Properties.Resources._1;
            this.tbtOpenSor.ToolTipText = "Open";
            this.tbtOpenSor.Click += new System.EventHandler(this.tbtOpenSor_Click);
            this.tbtOpenSor.MouseEnter += new System.EventHandler(this.tbtOpenSor_MouseEnter);
            this.tbtOpenSor.MouseLeave += new System.EventHandler(this.tbtOpenSor_MouseLeave);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.AutoSize = false;
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            this.toolStripButton1.Enabled = false;
            this.toolStripButton1.Size = new System.Drawing.Size(8, 28);
            // 
            // toolStripbtnClose
            // 
            this.toolStripbtnClose.Name = "toolStripbtnClose";
            this.toolStripbtnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripbtnClose.Image = global::F210_.Properties.Resources._2;
            this.toolStripbtnClose.ToolTipText = "Close";
            this.toolStripbtnClose.Click += new System.EventHandler(this.toolStripbtnClose_Click);
            this.toolStripbtnClose.MouseEnter += new System.EventHandler(this.toolStripbtnClose_MouseEnter);
            this.toolStripbtnClose.MouseLeave += new System.EventHandler(this.toolStripbtnClose_MouseLeave);
            // 
            // toolStripbtnSave
            // 
            this.toolStripbtnSave.Name = "toolStripbtnSave";
            this.toolStripbtnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripbtnSave.Image = global::F210_.Properties.Resources._3;
            this.toolStripbtnSave.ToolTipText = "Save";
            this.toolStripbtnSave.MouseEnter += new System.EventHandler(this.toolStripbtnSave_MouseEnter);
            this.toolStripbtnSave.MouseLeave += new System.EventHandler(this.toolStripbtnSave_MouseLeave);
            this.toolStripbtnSave.Click += new System.EventHandler(this.toolStripbtnSave_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.AutoSize = false;
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            this.toolStripButton2.Enabled = false;
            this.toolStripButton2.Size = new System.Drawing.Size(8, 28);
            // 
            // toolStripbtnPrintPreview
            // 
            this.toolStripbtnPrintPreview.Name = "toolStripbtnPrintPreview";
            this.toolStripbtnPrintPreview.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripbtnPrintPreview.Image = global::F210_.Properties.Resources._4;
            this.toolStripbtnPrintPreview.ToolTipText = "Print preview";
            this.toolStripbtnPrintPreview.Click += new System.EventHandler(this.toolStripbtnPrintPreview_Click);
            this.toolStripbtnPrintPreview.MouseEnter += new System.EventHandler(this.toolStripbtnPrintPreview_MouseEnter);
            this.toolStripbtnPrintPreview.MouseLeave += new System.EventHandler(this.toolStripbtnPrintPreview_MouseLeave);
            // 
            // toolStripbtnPrint
            // 
            this.toolStripbtnPrint.Name = "toolStripbtnPrint";
            this.toolStripbtnPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripbtnPrint.Image = global::F210_.Properties.Resources._5;
            this.toolStripbtnPrint.ToolTipText = "Print";
            this.toolStripbtnPrint.Click += new System.EventHandler(this.toolStripbtnPrint_Click);
            this.toolStripbtnPrint.MouseEnter += new System.EventHandler(this.toolStripbtnPrint_MouseEnter);
            this.toolStripbtnPrint.MouseLeave += new System.EventHandler(this.toolStripbtnPrint_MouseLeave);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.AutoSize = false;
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            this.toolStripButton3.Enabled = false;
            this.toolStripButton3.Size = new System.Drawing.Size(8, 28);
            // 
            // toolStripbtnEventEditMode
            // 
            this.toolStripbtnEventEditMode.Name = "toolStripbtnEventEditMode";
            this.toolStripbtnEventEditMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripbtnEventEditMode.Image = global::F210_.Properties.Resources._6;
            this.toolStripbtnEventEditMode.ToolTipText = "Event edit mode";
            this.toolStripbtnEventEditMode.Click += new System.EventHandler(this.toolStripbtnEventEditMode_Click);
            this.toolStripbtnEventEditMode.MouseEnter += new System.EventHandler(this.toolStripbtnEventEditMode_MouseEnter);
            this.toolStripbtnEventEditMode.MouseLeave += new System.EventHandler(this.toolStripbtnEventEditMode_MouseLeave);
            // 
            // toolStripbtnAutoSearch
            // 
            this.toolStripbtnAutoSearch.Name = "toolStripbtnAutoSearch";
            this.toolStripbtnAutoSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripbtnAutoSearch.Image = global::F210_.Properties.Resources._7;
            this.toolStripbtnAutoSearch.ToolTipText = "Auto search";
            this.toolStripbtnAutoSearch.Click += new System.EventHandler(this.toolStripbtnAutoSearch_Click);
            this.toolStripbtnAutoSearch.MouseEnter += new System.EventHandler(this.toolStripbtnAutoSearch_MouseEnter);
            this.toolStripbtnAutoSearch.MouseLeave += new System.EventHandler(this.toolStripbtnAutoSearch_MouseLeave);
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.AutoSize = false;
            this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            this.toolStripButton4.Enabled = false;
            this.toolStripButton4.Size = new System.Drawing.Size(8, 28);
            // 
            // toolStripbtnSetAnalysisConditions
            // 
            this.toolStripbtnSetAnalysisConditions.Name = "toolStripbtnSetAnalysisConditions";
            this.toolStripbtnSetAnalysisConditions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripbtnSetAnalysisConditions.Image = global::F210_.Properties.Resources._8;
            this.toolStripbtnSetAnalysisConditions.ToolTipText = "Analysis conditions";
            this.toolStripbtnSetAnalysisConditions.Click += new System.EventHandler(this.toolStripbtnSetAnalysisConditions_Click);
            this.toolStripbtnSetAnalysisConditions.MouseEnter += new System.EventHandler(this.toolStripbtnSetAnalysisConditions_MouseEnter);
            this.toolStripbtnSetAnalysisConditions.MouseLeave += new System.EventHandler(this.toolStripbtnSetAnalysisConditions_MouseLeave);
            // 
            // toolStripbtnEditTraceInformation
            // 
            this.toolStripbtnEditTraceInformation.Name = "toolStripbtnEditTraceInformation";
            this.toolStripbtnEditTraceInformation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripbtnEditTraceInformation.Image = global::F210_.Properties.Resources._9;
            this.toolStripbtnEditTraceInformation.ToolTipText = "Edit trace information";
            this.toolStripbtnEditTraceInformation.Click += new System.EventHandler(this.toolStripbtnEditTraceInformation_Click);
            this.toolStripbtnEditTraceInformation.MouseEnter += new System.EventHandler(this.toolStripbtnEditTraceInformation_MouseEnter);
            this.toolStripbtnEditTraceInformation.MouseLeave += new System.EventHandler(this.toolStripbtnEditTraceInformation_MouseLeave);
            // 
            // toolStripButton5
            // 
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.AutoSize = false;
            this.toolStripButton5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            this.toolStripButton5.Enabled = false;
            this.toolStripButton5.Size = new System.Drawing.Size(8, 28);
            // 
            // toolStripbtnSetWaveformScreen
            // 
            this.toolStripbtnSetWaveformScreen.Name = "toolStripbtnSetWaveformScreen";
            this.toolStripbtnSetWaveformScreen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripbtnSetWaveformScreen.Image = global::F210_.Properties.Resources._10;
            this.toolStripbtnSetWaveformScreen.ToolTipText = "Waveform screen settings";
            this.toolStripbtnSetWaveformScreen.Click += new System.EventHandler(this.B波形屏幕设置ToolStripMenuItem_Click);
            this.toolStripbtnSetWaveformScreen.MouseEnter += new System.EventHandler(this.toolStripbtnSetWaveformScreen_MouseEnter);
            this.toolStripbtnSetWaveformScreen.MouseLeave += new System.EventHandler(this.toolStripbtnSetWaveformScreen_MouseLeave);
            // 
            // toolStripButton6
            // 
            this.toolStripButton6.Name = "toolStripButton6";
            this.toolStripButton6.AutoSize = false;
            this.toolStripButton6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            this.toolStripButton6.Enabled = false;
            this.toolStripButton6.Size = new System.Drawing.Size(8, 28);
            // 
            // toolStripButton7
            // 
            this.toolStripButton7.Name = "toolStripButton7";
            this.toolStripButton7.AutoSize = false;
            this.toolStripButton7.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            this.toolStripButton7.Enabled = false;
            this.toolStripButton7.Size = new System.Drawing.Size(8, 28);
            // 
            // toolStripButton8
            // 
            this.toolStripButton8.Name = "toolStripButton8";
            this.toolStripButton8.AutoSize = false;
            this.toolStripButton8.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            this.toolStripButton8.Enabled = false;
            this.toolStripButton8.Size = new System.Drawing.Size(8, 28);
            // 
            // toolStripButton9
            // 
            this.toolStripButton9.Name = "toolStripButton9";
            this.toolStripButton9.AutoSize = false;
            this.toolStripButton9.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            this.toolStripButton9.Enabled = false;
            this.toolStripButton9.Size = new System.Drawing.Size(8, 28);
            // 
            // toolStripButton10
            // 
            this.toolStripButton10.Name = "toolStripButton10";
            this.toolStripButton10.AutoSize = false;
            this.toolStripButton10.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            this.toolStripButton10.Enabled = false;
            this.toolStripButton10.Size = new System.Drawing.Size(8, 28);
            // 
            // doubleBufferPanel2
            // 
            this.doubleBufferPanel2.Controls.Add(this.splitContainer1);
            this.doubleBufferPanel2.Controls.Add(this.splitContainer2);
            this.doubleBufferPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.doubleBufferPanel2.Name = "doubleBufferPanel2";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.dockPanel1);
            this.splitContainer1.Panel2.Controls.Add(this.dockPanel3);
            this.splitContainer1.Size = new System.Drawing.Size(940, 700);
            this.splitContainer1.SplitterDistance = 430;
            this.splitContainer1.SplitterWidth = 2;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.dockPanel2);
            this.splitContainer2.Panel2.Controls.Add(this.dockPanel4);
            this.splitContainer2.Size = new System.Drawing.Size(330, 700);
            this.splitContainer2.SplitterDistance = 430;
            this.splitContainer2.SplitterWidth = 2;
            // 
            // dockPanel1
            // 
            this.dockPanel1.AllowEndUserDocking = false;
            this.dockPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockPanel1.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingWindow;
            this.dockPanel1.Name = "dockPanel1";
            this.dockPanel1.Theme = new F210_.SimpleDockTheme();
            // 
            // dockPanel2
            // 
            this.dockPanel2.AllowEndUserDocking = false;
            this.dockPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockPanel2.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingWindow;
            this.dockPanel2.Name = "dockPanel2";
            this.dockPanel2.Theme = new F210_.SimpleDockTheme();
            // 
            // dockPanel3
            // 
            this.dockPanel3.AllowEndUserDocking = false;
            this.dockPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockPanel3.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingWindow;
            this.dockPanel3.Name = "dockPanel3";
            this.dockPanel3.Theme = new F210_.SimpleDockTheme();
            // 
            // dockPanel4
            // 
            this.dockPanel4.AllowEndUserDocking = false;
            this.dockPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockPanel4.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingWindow;
            this.dockPanel4.Name = "dockPanel4";
            this.dockPanel4.Theme = new F210_.SimpleDockTheme();
            // 
            // printDocument
            // 
            this.printDocument.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument_BeginPrint);
            this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
            // 
            // printPreviewDialog
            // 
            this.printPreviewDialog.Document = this.printDocument;
            this.printPreviewDialog.Name = "printPreviewDialog";
            // 
            // printDialog
            // 
            this.printDialog.Document = this.printDocument;
            this.printDialog.UseEXDialog = true;
            // 
            // pageSetupDialog1
            // 
            this.pageSetupDialog1.Document = this.printDocument;
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.Filter = "SOR files (*.sor)|*.sor";
            // 
            // FormMain
            // 
            this.BackColor = System.Drawing.Color.FromArgb(0, 35, 78);
            this.ClientSize = new System.Drawing.Size(1280, 800);
            this.Controls.Add(this.doubleBufferPanel2);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.toolStripToolBar);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.menuStrip);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MainMenuStrip = this.menuStrip;
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "OTDR PC Program";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.toolStripToolBar.ResumeLayout(false);
            this.toolStripToolBar.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
