namespace PowerLoggerWin
{
    partial class TopAppForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TopAppForm));
            this.menuStripMainForm = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItemFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOpenFromUSB = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOpenFromFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.menuSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuPageSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPrintPreviewGraph = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPrintGraph = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuPageSettingData = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPrintPreviewData = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPrintData = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuExitApp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemView = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStripMenuItemSplit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuStripMenuItemXaxisAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStripMenuItemYaxisAuto = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStripItemVersion = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStripMainForm = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.splitContainerMainForm = new System.Windows.Forms.SplitContainer();
            this.pictureBoxGraphArea = new System.Windows.Forms.PictureBox();
            this.flowLayoutPanelGraphLineSel = new System.Windows.Forms.FlowLayoutPanel();
            this.checkBoxGraphDispFreq = new System.Windows.Forms.CheckBox();
            this.checkBoxGraphDispVr = new System.Windows.Forms.CheckBox();
            this.checkBoxGraphDispVs = new System.Windows.Forms.CheckBox();
            this.checkBoxGraphDispVt = new System.Windows.Forms.CheckBox();
            this.checkBoxGraphDispIr = new System.Windows.Forms.CheckBox();
            this.checkBoxGraphDispIs = new System.Windows.Forms.CheckBox();
            this.checkBoxGraphDispIt = new System.Windows.Forms.CheckBox();
            this.checkBoxGraphDispP = new System.Windows.Forms.CheckBox();
            this.checkBoxGraphDispRP = new System.Windows.Forms.CheckBox();
            this.checkBoxGraphDispVA = new System.Windows.Forms.CheckBox();
            this.checkBoxGraphDispPF = new System.Windows.Forms.CheckBox();
            this.checkBoxGraphDispWH = new System.Windows.Forms.CheckBox();
            this.dataGridViewLogData = new System.Windows.Forms.DataGridView();
            this.contextMenuStripYaxisSetup = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuYscaleFit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuYscaleManual = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorForScale = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuYlineColor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuAllFit = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripXaxisSetup = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenu1hour = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenu2hour = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenu3hour = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenu6hour = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenu12hour = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenu24hour = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuAllData = new System.Windows.Forms.ToolStripMenuItem();
            this.printDocumentGraph = new System.Drawing.Printing.PrintDocument();
            this.printDocumentData = new System.Drawing.Printing.PrintDocument();
            this.menuSaveCSV = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuStripMainForm.SuspendLayout();
            this.statusStripMainForm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMainForm)).BeginInit();
            this.splitContainerMainForm.Panel1.SuspendLayout();
            this.splitContainerMainForm.Panel2.SuspendLayout();
            this.splitContainerMainForm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGraphArea)).BeginInit();
            this.flowLayoutPanelGraphLineSel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLogData)).BeginInit();
            this.contextMenuStripYaxisSetup.SuspendLayout();
            this.contextMenuStripXaxisSetup.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStripMainForm
            // 
            this.menuStripMainForm.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemFile,
            this.toolStripMenuItemView,
            this.toolStripMenuItemHelp});
            this.menuStripMainForm.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.menuStripMainForm.Location = new System.Drawing.Point(0, 0);
            this.menuStripMainForm.Name = "menuStripMainForm";
            this.menuStripMainForm.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.menuStripMainForm.Size = new System.Drawing.Size(664, 24);
            this.menuStripMainForm.TabIndex = 0;
            this.menuStripMainForm.Text = "menuStrip1";
            // 
            // toolStripMenuItemFile
            // 
            this.toolStripMenuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuOpenFromUSB,
            this.menuOpenFromFile,
            this.toolStripSeparator,
            this.menuSaveAs,
            this.toolStripSeparator1,
            this.menuPageSetting,
            this.menuPrintPreviewGraph,
            this.menuPrintGraph,
            this.toolStripSeparator3,
            this.menuPageSettingData,
            this.menuPrintPreviewData,
            this.menuPrintData,
            this.toolStripSeparator4,
            this.menuSaveCSV,
            this.toolStripSeparator2,
            this.menuExitApp});
            this.toolStripMenuItemFile.Name = "toolStripMenuItemFile";
            this.toolStripMenuItemFile.Size = new System.Drawing.Size(66, 20);
            this.toolStripMenuItemFile.Text = "ファイル(&F)";
            this.toolStripMenuItemFile.ToolTipText = "保存されているファイルを開きます";
            // 
            // menuOpenFromUSB
            // 
            this.menuOpenFromUSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuOpenFromUSB.Name = "menuOpenFromUSB";
            this.menuOpenFromUSB.Size = new System.Drawing.Size(196, 22);
            this.menuOpenFromUSB.Text = "USBメモリから開く(&D)";
            this.menuOpenFromUSB.Click += new System.EventHandler(this.menuOpenFromUSB_Click);
            // 
            // menuOpenFromFile
            // 
            this.menuOpenFromFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuOpenFromFile.Name = "menuOpenFromFile";
            this.menuOpenFromFile.Size = new System.Drawing.Size(196, 22);
            this.menuOpenFromFile.Text = "ファイルから開く(&O)";
            this.menuOpenFromFile.Click += new System.EventHandler(this.menuOpenFromFile_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(193, 6);
            // 
            // menuSaveAs
            // 
            this.menuSaveAs.Name = "menuSaveAs";
            this.menuSaveAs.Size = new System.Drawing.Size(196, 22);
            this.menuSaveAs.Text = "名前を付けて保存...(&S)";
            this.menuSaveAs.Click += new System.EventHandler(this.menuSaveAs_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(193, 6);
            // 
            // menuPageSetting
            // 
            this.menuPageSetting.Name = "menuPageSetting";
            this.menuPageSetting.Size = new System.Drawing.Size(196, 22);
            this.menuPageSetting.Text = "グラフのページ設定...(&U)";
            this.menuPageSetting.Click += new System.EventHandler(this.menuPageSegging_Click);
            // 
            // menuPrintPreviewGraph
            // 
            this.menuPrintPreviewGraph.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuPrintPreviewGraph.Name = "menuPrintPreviewGraph";
            this.menuPrintPreviewGraph.Size = new System.Drawing.Size(196, 22);
            this.menuPrintPreviewGraph.Text = "グラフの印刷プレビュー(&V)";
            this.menuPrintPreviewGraph.Click += new System.EventHandler(this.menuPrintPreviewGraph_Click);
            // 
            // menuPrintGraph
            // 
            this.menuPrintGraph.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuPrintGraph.Name = "menuPrintGraph";
            this.menuPrintGraph.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.menuPrintGraph.Size = new System.Drawing.Size(196, 22);
            this.menuPrintGraph.Text = "グラフの印刷(&P)";
            this.menuPrintGraph.Click += new System.EventHandler(this.menuPrintGraph_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(193, 6);
            // 
            // menuPageSettingData
            // 
            this.menuPageSettingData.Name = "menuPageSettingData";
            this.menuPageSettingData.Size = new System.Drawing.Size(196, 22);
            this.menuPageSettingData.Text = "数値データのページ設定 ...";
            this.menuPageSettingData.Click += new System.EventHandler(this.menuPageSettingData_Click);
            // 
            // menuPrintPreviewData
            // 
            this.menuPrintPreviewData.Name = "menuPrintPreviewData";
            this.menuPrintPreviewData.Size = new System.Drawing.Size(196, 22);
            this.menuPrintPreviewData.Text = "数値データのプレビュー";
            this.menuPrintPreviewData.Click += new System.EventHandler(this.menuPrintPreviewData_Click);
            // 
            // menuPrintData
            // 
            this.menuPrintData.Name = "menuPrintData";
            this.menuPrintData.Size = new System.Drawing.Size(196, 22);
            this.menuPrintData.Text = "数値データの印刷...";
            this.menuPrintData.Click += new System.EventHandler(this.menuPrintData_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(193, 6);
            // 
            // menuExitApp
            // 
            this.menuExitApp.Name = "menuExitApp";
            this.menuExitApp.Size = new System.Drawing.Size(196, 22);
            this.menuExitApp.Text = "終了(&X)";
            this.menuExitApp.Click += new System.EventHandler(this.menuExitApp_Click);
            // 
            // toolStripMenuItemView
            // 
            this.toolStripMenuItemView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuStripMenuItemSplit,
            this.menuStripSeparator2,
            this.menuStripMenuItemXaxisAll,
            this.menuStripMenuItemYaxisAuto});
            this.toolStripMenuItemView.Name = "toolStripMenuItemView";
            this.toolStripMenuItemView.Size = new System.Drawing.Size(57, 20);
            this.toolStripMenuItemView.Text = "表示(&V)";
            // 
            // menuStripMenuItemSplit
            // 
            this.menuStripMenuItemSplit.Name = "menuStripMenuItemSplit";
            this.menuStripMenuItemSplit.Size = new System.Drawing.Size(193, 22);
            this.menuStripMenuItemSplit.Text = "画面分割方向の切り替え";
            this.menuStripMenuItemSplit.Click += new System.EventHandler(this.toolStripMenuItemSplit_Click);
            // 
            // menuStripSeparator2
            // 
            this.menuStripSeparator2.Name = "menuStripSeparator2";
            this.menuStripSeparator2.Size = new System.Drawing.Size(190, 6);
            // 
            // menuStripMenuItemXaxisAll
            // 
            this.menuStripMenuItemXaxisAll.Name = "menuStripMenuItemXaxisAll";
            this.menuStripMenuItemXaxisAll.Size = new System.Drawing.Size(193, 22);
            this.menuStripMenuItemXaxisAll.Text = "全計測期間を表示";
            this.menuStripMenuItemXaxisAll.Click += new System.EventHandler(this.menuStripMenuItemXaxisAll_Click);
            // 
            // menuStripMenuItemYaxisAuto
            // 
            this.menuStripMenuItemYaxisAuto.Name = "menuStripMenuItemYaxisAuto";
            this.menuStripMenuItemYaxisAuto.Size = new System.Drawing.Size(193, 22);
            this.menuStripMenuItemYaxisAuto.Text = "すべてのY軸を自動調整";
            this.menuStripMenuItemYaxisAuto.Click += new System.EventHandler(this.menuStripMenuItemYaxisAuto_Click);
            // 
            // toolStripMenuItemHelp
            // 
            this.toolStripMenuItemHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuStripItemVersion});
            this.toolStripMenuItemHelp.Name = "toolStripMenuItemHelp";
            this.toolStripMenuItemHelp.Size = new System.Drawing.Size(62, 20);
            this.toolStripMenuItemHelp.Text = "ヘルプ(&H)";
            // 
            // menuStripItemVersion
            // 
            this.menuStripItemVersion.Name = "menuStripItemVersion";
            this.menuStripItemVersion.Size = new System.Drawing.Size(161, 22);
            this.menuStripItemVersion.Text = "バージョン情報(&A)...";
            this.menuStripItemVersion.Click += new System.EventHandler(this.menuStripItemVersion_Click);
            // 
            // statusStripMainForm
            // 
            this.statusStripMainForm.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel});
            this.statusStripMainForm.Location = new System.Drawing.Point(0, 486);
            this.statusStripMainForm.Name = "statusStripMainForm";
            this.statusStripMainForm.Size = new System.Drawing.Size(664, 22);
            this.statusStripMainForm.TabIndex = 1;
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new System.Drawing.Size(649, 17);
            this.toolStripStatusLabel.Spring = true;
            this.toolStripStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // splitContainerMainForm
            // 
            this.splitContainerMainForm.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainerMainForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerMainForm.Location = new System.Drawing.Point(0, 24);
            this.splitContainerMainForm.Name = "splitContainerMainForm";
            this.splitContainerMainForm.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerMainForm.Panel1
            // 
            this.splitContainerMainForm.Panel1.Controls.Add(this.pictureBoxGraphArea);
            this.splitContainerMainForm.Panel1.Controls.Add(this.flowLayoutPanelGraphLineSel);
            this.splitContainerMainForm.Panel1MinSize = 1;
            // 
            // splitContainerMainForm.Panel2
            // 
            this.splitContainerMainForm.Panel2.Controls.Add(this.dataGridViewLogData);
            this.splitContainerMainForm.Panel2MinSize = 1;
            this.splitContainerMainForm.Size = new System.Drawing.Size(664, 462);
            this.splitContainerMainForm.SplitterDistance = 328;
            this.splitContainerMainForm.SplitterWidth = 2;
            this.splitContainerMainForm.TabIndex = 2;
            this.splitContainerMainForm.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainerMainForm_SplitterMoved);
            // 
            // pictureBoxGraphArea
            // 
            this.pictureBoxGraphArea.BackColor = System.Drawing.SystemColors.Window;
            this.pictureBoxGraphArea.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.pictureBoxGraphArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxGraphArea.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxGraphArea.Name = "pictureBoxGraphArea";
            this.pictureBoxGraphArea.Size = new System.Drawing.Size(660, 280);
            this.pictureBoxGraphArea.TabIndex = 1;
            this.pictureBoxGraphArea.TabStop = false;
            this.pictureBoxGraphArea.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxGraphArea_Paint);
            this.pictureBoxGraphArea.DoubleClick += new System.EventHandler(this.pictureBoxGraphArea_DoubleClick);
            this.pictureBoxGraphArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxGraphArea_MouseDown);
            this.pictureBoxGraphArea.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxGraphArea_MouseMove);
            this.pictureBoxGraphArea.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxGraphArea_MouseUp);
            this.pictureBoxGraphArea.Resize += new System.EventHandler(this.pictureBoxGraphArea_Resize);
            // 
            // flowLayoutPanelGraphLineSel
            // 
            this.flowLayoutPanelGraphLineSel.AutoSize = true;
            this.flowLayoutPanelGraphLineSel.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.flowLayoutPanelGraphLineSel.Controls.Add(this.checkBoxGraphDispFreq);
            this.flowLayoutPanelGraphLineSel.Controls.Add(this.checkBoxGraphDispVr);
            this.flowLayoutPanelGraphLineSel.Controls.Add(this.checkBoxGraphDispVs);
            this.flowLayoutPanelGraphLineSel.Controls.Add(this.checkBoxGraphDispVt);
            this.flowLayoutPanelGraphLineSel.Controls.Add(this.checkBoxGraphDispIr);
            this.flowLayoutPanelGraphLineSel.Controls.Add(this.checkBoxGraphDispIs);
            this.flowLayoutPanelGraphLineSel.Controls.Add(this.checkBoxGraphDispIt);
            this.flowLayoutPanelGraphLineSel.Controls.Add(this.checkBoxGraphDispP);
            this.flowLayoutPanelGraphLineSel.Controls.Add(this.checkBoxGraphDispRP);
            this.flowLayoutPanelGraphLineSel.Controls.Add(this.checkBoxGraphDispVA);
            this.flowLayoutPanelGraphLineSel.Controls.Add(this.checkBoxGraphDispPF);
            this.flowLayoutPanelGraphLineSel.Controls.Add(this.checkBoxGraphDispWH);
            this.flowLayoutPanelGraphLineSel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flowLayoutPanelGraphLineSel.Location = new System.Drawing.Point(0, 280);
            this.flowLayoutPanelGraphLineSel.Name = "flowLayoutPanelGraphLineSel";
            this.flowLayoutPanelGraphLineSel.Size = new System.Drawing.Size(660, 44);
            this.flowLayoutPanelGraphLineSel.TabIndex = 0;
            // 
            // checkBoxGraphDispFreq
            // 
            this.checkBoxGraphDispFreq.AutoSize = true;
            this.checkBoxGraphDispFreq.Location = new System.Drawing.Point(3, 3);
            this.checkBoxGraphDispFreq.Name = "checkBoxGraphDispFreq";
            this.checkBoxGraphDispFreq.Size = new System.Drawing.Size(60, 16);
            this.checkBoxGraphDispFreq.TabIndex = 0;
            this.checkBoxGraphDispFreq.Text = "周波数";
            this.checkBoxGraphDispFreq.UseVisualStyleBackColor = true;
            // 
            // checkBoxGraphDispVr
            // 
            this.checkBoxGraphDispVr.AutoSize = true;
            this.checkBoxGraphDispVr.Location = new System.Drawing.Point(69, 3);
            this.checkBoxGraphDispVr.Name = "checkBoxGraphDispVr";
            this.checkBoxGraphDispVr.Size = new System.Drawing.Size(64, 16);
            this.checkBoxGraphDispVr.TabIndex = 1;
            this.checkBoxGraphDispVr.Text = "電圧(R)";
            this.checkBoxGraphDispVr.UseVisualStyleBackColor = true;
            // 
            // checkBoxGraphDispVs
            // 
            this.checkBoxGraphDispVs.AutoSize = true;
            this.checkBoxGraphDispVs.Location = new System.Drawing.Point(139, 3);
            this.checkBoxGraphDispVs.Name = "checkBoxGraphDispVs";
            this.checkBoxGraphDispVs.Size = new System.Drawing.Size(63, 16);
            this.checkBoxGraphDispVs.TabIndex = 2;
            this.checkBoxGraphDispVs.Text = "電圧(S)";
            this.checkBoxGraphDispVs.UseVisualStyleBackColor = true;
            // 
            // checkBoxGraphDispVt
            // 
            this.checkBoxGraphDispVt.AutoSize = true;
            this.checkBoxGraphDispVt.Location = new System.Drawing.Point(208, 3);
            this.checkBoxGraphDispVt.Name = "checkBoxGraphDispVt";
            this.checkBoxGraphDispVt.Size = new System.Drawing.Size(63, 16);
            this.checkBoxGraphDispVt.TabIndex = 3;
            this.checkBoxGraphDispVt.Text = "電圧(T)";
            this.checkBoxGraphDispVt.UseVisualStyleBackColor = true;
            // 
            // checkBoxGraphDispIr
            // 
            this.checkBoxGraphDispIr.AutoSize = true;
            this.checkBoxGraphDispIr.Location = new System.Drawing.Point(277, 3);
            this.checkBoxGraphDispIr.Name = "checkBoxGraphDispIr";
            this.checkBoxGraphDispIr.Size = new System.Drawing.Size(64, 16);
            this.checkBoxGraphDispIr.TabIndex = 4;
            this.checkBoxGraphDispIr.Text = "電流(R)";
            this.checkBoxGraphDispIr.UseVisualStyleBackColor = true;
            // 
            // checkBoxGraphDispIs
            // 
            this.checkBoxGraphDispIs.AutoSize = true;
            this.checkBoxGraphDispIs.Location = new System.Drawing.Point(347, 3);
            this.checkBoxGraphDispIs.Name = "checkBoxGraphDispIs";
            this.checkBoxGraphDispIs.Size = new System.Drawing.Size(63, 16);
            this.checkBoxGraphDispIs.TabIndex = 5;
            this.checkBoxGraphDispIs.Text = "電流(S)";
            this.checkBoxGraphDispIs.UseVisualStyleBackColor = true;
            // 
            // checkBoxGraphDispIt
            // 
            this.checkBoxGraphDispIt.AutoSize = true;
            this.checkBoxGraphDispIt.Location = new System.Drawing.Point(416, 3);
            this.checkBoxGraphDispIt.Name = "checkBoxGraphDispIt";
            this.checkBoxGraphDispIt.Size = new System.Drawing.Size(63, 16);
            this.checkBoxGraphDispIt.TabIndex = 6;
            this.checkBoxGraphDispIt.Text = "電流(T)";
            this.checkBoxGraphDispIt.UseVisualStyleBackColor = true;
            // 
            // checkBoxGraphDispP
            // 
            this.checkBoxGraphDispP.AutoSize = true;
            this.checkBoxGraphDispP.Location = new System.Drawing.Point(485, 3);
            this.checkBoxGraphDispP.Name = "checkBoxGraphDispP";
            this.checkBoxGraphDispP.Size = new System.Drawing.Size(72, 16);
            this.checkBoxGraphDispP.TabIndex = 7;
            this.checkBoxGraphDispP.Text = "有効電力";
            this.checkBoxGraphDispP.UseVisualStyleBackColor = true;
            // 
            // checkBoxGraphDispRP
            // 
            this.checkBoxGraphDispRP.AutoSize = true;
            this.checkBoxGraphDispRP.Location = new System.Drawing.Point(563, 3);
            this.checkBoxGraphDispRP.Name = "checkBoxGraphDispRP";
            this.checkBoxGraphDispRP.Size = new System.Drawing.Size(72, 16);
            this.checkBoxGraphDispRP.TabIndex = 8;
            this.checkBoxGraphDispRP.Text = "回生電力";
            this.checkBoxGraphDispRP.UseVisualStyleBackColor = true;
            // 
            // checkBoxGraphDispVA
            // 
            this.checkBoxGraphDispVA.AutoSize = true;
            this.checkBoxGraphDispVA.Location = new System.Drawing.Point(3, 25);
            this.checkBoxGraphDispVA.Name = "checkBoxGraphDispVA";
            this.checkBoxGraphDispVA.Size = new System.Drawing.Size(72, 16);
            this.checkBoxGraphDispVA.TabIndex = 9;
            this.checkBoxGraphDispVA.Text = "皮相電力";
            this.checkBoxGraphDispVA.UseVisualStyleBackColor = true;
            // 
            // checkBoxGraphDispPF
            // 
            this.checkBoxGraphDispPF.AutoSize = true;
            this.checkBoxGraphDispPF.Location = new System.Drawing.Point(81, 25);
            this.checkBoxGraphDispPF.Name = "checkBoxGraphDispPF";
            this.checkBoxGraphDispPF.Size = new System.Drawing.Size(48, 16);
            this.checkBoxGraphDispPF.TabIndex = 10;
            this.checkBoxGraphDispPF.Text = "力率";
            this.checkBoxGraphDispPF.UseVisualStyleBackColor = true;
            // 
            // checkBoxGraphDispWH
            // 
            this.checkBoxGraphDispWH.AutoSize = true;
            this.checkBoxGraphDispWH.Location = new System.Drawing.Point(135, 25);
            this.checkBoxGraphDispWH.Name = "checkBoxGraphDispWH";
            this.checkBoxGraphDispWH.Size = new System.Drawing.Size(72, 16);
            this.checkBoxGraphDispWH.TabIndex = 11;
            this.checkBoxGraphDispWH.Text = "積算電力";
            this.checkBoxGraphDispWH.UseVisualStyleBackColor = true;
            // 
            // dataGridViewLogData
            // 
            this.dataGridViewLogData.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewLogData.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewLogData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewLogData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewLogData.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewLogData.Margin = new System.Windows.Forms.Padding(0);
            this.dataGridViewLogData.Name = "dataGridViewLogData";
            this.dataGridViewLogData.RowTemplate.Height = 21;
            this.dataGridViewLogData.Size = new System.Drawing.Size(660, 128);
            this.dataGridViewLogData.TabIndex = 0;
            this.dataGridViewLogData.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewLogData_CellDoubleClick);
            // 
            // contextMenuStripYaxisSetup
            // 
            this.contextMenuStripYaxisSetup.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuYscaleFit,
            this.toolStripMenuYscaleManual,
            this.toolStripSeparatorForScale,
            this.toolStripMenuYlineColor,
            this.toolStripSeparator6,
            this.toolStripMenuAllFit});
            this.contextMenuStripYaxisSetup.Name = "contextMenuStripYaxisSetup";
            this.contextMenuStripYaxisSetup.Size = new System.Drawing.Size(251, 104);
            // 
            // toolStripMenuYscaleFit
            // 
            this.toolStripMenuYscaleFit.Name = "toolStripMenuYscaleFit";
            this.toolStripMenuYscaleFit.Size = new System.Drawing.Size(250, 22);
            this.toolStripMenuYscaleFit.Text = "実行時に設定";
            this.toolStripMenuYscaleFit.Click += new System.EventHandler(this.toolStripMenuYscaleFit_Click);
            // 
            // toolStripMenuYscaleManual
            // 
            this.toolStripMenuYscaleManual.Name = "toolStripMenuYscaleManual";
            this.toolStripMenuYscaleManual.Size = new System.Drawing.Size(250, 22);
            this.toolStripMenuYscaleManual.Text = "実行時に設定";
            // 
            // toolStripSeparatorForScale
            // 
            this.toolStripSeparatorForScale.Name = "toolStripSeparatorForScale";
            this.toolStripSeparatorForScale.Size = new System.Drawing.Size(247, 6);
            // 
            // toolStripMenuYlineColor
            // 
            this.toolStripMenuYlineColor.Name = "toolStripMenuYlineColor";
            this.toolStripMenuYlineColor.Size = new System.Drawing.Size(250, 22);
            this.toolStripMenuYlineColor.Text = "実行時に設定";
            this.toolStripMenuYlineColor.Click += new System.EventHandler(this.toolStripMenuYlineColor_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(247, 6);
            // 
            // toolStripMenuAllFit
            // 
            this.toolStripMenuAllFit.Name = "toolStripMenuAllFit";
            this.toolStripMenuAllFit.Size = new System.Drawing.Size(250, 22);
            this.toolStripMenuAllFit.Text = "表示中のすべてのY軸を自動調整する";
            this.toolStripMenuAllFit.Click += new System.EventHandler(this.toolStripMenuAllFit_Click);
            // 
            // contextMenuStripXaxisSetup
            // 
            this.contextMenuStripXaxisSetup.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenu1hour,
            this.toolStripMenu2hour,
            this.toolStripMenu3hour,
            this.toolStripMenu6hour,
            this.toolStripMenu12hour,
            this.toolStripMenu24hour,
            this.toolStripMenuAllData});
            this.contextMenuStripXaxisSetup.Name = "contextMenuStripXaxisSetup";
            this.contextMenuStripXaxisSetup.Size = new System.Drawing.Size(131, 158);
            // 
            // toolStripMenu1hour
            // 
            this.toolStripMenu1hour.Name = "toolStripMenu1hour";
            this.toolStripMenu1hour.Size = new System.Drawing.Size(130, 22);
            this.toolStripMenu1hour.Text = "1 時間";
            // 
            // toolStripMenu2hour
            // 
            this.toolStripMenu2hour.Name = "toolStripMenu2hour";
            this.toolStripMenu2hour.Size = new System.Drawing.Size(130, 22);
            this.toolStripMenu2hour.Text = "2 時間";
            // 
            // toolStripMenu3hour
            // 
            this.toolStripMenu3hour.Name = "toolStripMenu3hour";
            this.toolStripMenu3hour.Size = new System.Drawing.Size(130, 22);
            this.toolStripMenu3hour.Text = "3 時間";
            // 
            // toolStripMenu6hour
            // 
            this.toolStripMenu6hour.Name = "toolStripMenu6hour";
            this.toolStripMenu6hour.Size = new System.Drawing.Size(130, 22);
            this.toolStripMenu6hour.Text = "6 時間";
            // 
            // toolStripMenu12hour
            // 
            this.toolStripMenu12hour.Name = "toolStripMenu12hour";
            this.toolStripMenu12hour.Size = new System.Drawing.Size(130, 22);
            this.toolStripMenu12hour.Text = "12 時間";
            // 
            // toolStripMenu24hour
            // 
            this.toolStripMenu24hour.Name = "toolStripMenu24hour";
            this.toolStripMenu24hour.Size = new System.Drawing.Size(130, 22);
            this.toolStripMenu24hour.Text = "１日";
            // 
            // toolStripMenuAllData
            // 
            this.toolStripMenuAllData.Name = "toolStripMenuAllData";
            this.toolStripMenuAllData.Size = new System.Drawing.Size(130, 22);
            this.toolStripMenuAllData.Text = "全計測期間";
            // 
            // printDocumentGraph
            // 
            this.printDocumentGraph.OriginAtMargins = true;
            this.printDocumentGraph.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocumentGraph_PrintPage);
            // 
            // printDocumentData
            // 
            this.printDocumentData.OriginAtMargins = true;
            this.printDocumentData.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocumentData_BeginPrint);
            this.printDocumentData.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocumentData_PrintPage);
            // 
            // menuSaveCSV
            // 
            this.menuSaveCSV.Name = "menuSaveCSV";
            this.menuSaveCSV.Size = new System.Drawing.Size(196, 22);
            this.menuSaveCSV.Text = "表計算ソフト用CSV変換";
            this.menuSaveCSV.Click += new System.EventHandler(this.menuSaveCSV_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(193, 6);
            //
            // TopAppForm 
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(664, 508);
            this.Controls.Add(this.splitContainerMainForm);
            this.Controls.Add(this.statusStripMainForm);
            this.Controls.Add(this.menuStripMainForm);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(50, 50);
            this.MainMenuStrip = this.menuStripMainForm;
            this.MinimumSize = new System.Drawing.Size(200, 170);
            this.Name = "TopAppForm";
            this.Text = "Power Logger Graph Viewer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TopAppForm_FormClosing);
            this.Load += new System.EventHandler(this.TopAppForm_Load);
            this.Shown += new System.EventHandler(this.TopAppForm_Shown);
            this.LocationChanged += new System.EventHandler(this.TopAppForm_LocationChanged);
            this.SizeChanged += new System.EventHandler(this.TopAppForm_SizeChanged);
            this.menuStripMainForm.ResumeLayout(false);
            this.menuStripMainForm.PerformLayout();
            this.statusStripMainForm.ResumeLayout(false);
            this.statusStripMainForm.PerformLayout();
            this.splitContainerMainForm.Panel1.ResumeLayout(false);
            this.splitContainerMainForm.Panel1.PerformLayout();
            this.splitContainerMainForm.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMainForm)).EndInit();
            this.splitContainerMainForm.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGraphArea)).EndInit();
            this.flowLayoutPanelGraphLineSel.ResumeLayout(false);
            this.flowLayoutPanelGraphLineSel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLogData)).EndInit();
            this.contextMenuStripYaxisSetup.ResumeLayout(false);
            this.contextMenuStripXaxisSetup.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.MenuStrip menuStripMainForm;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFile;
        private System.Windows.Forms.ToolStripMenuItem menuOpenFromFile;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripMenuItem menuOpenFromUSB;
        private System.Windows.Forms.ToolStripMenuItem menuPageSetting;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem menuPrintGraph;
        private System.Windows.Forms.ToolStripMenuItem menuPrintPreviewGraph;
        private System.Windows.Forms.ToolStripMenuItem menuExitApp;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemHelp;
        private System.Windows.Forms.ToolStripMenuItem menuStripItemVersion;
        private System.Windows.Forms.StatusStrip statusStripMainForm;
        private System.Windows.Forms.SplitContainer splitContainerMainForm;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelGraphLineSel;
        private System.Windows.Forms.PictureBox pictureBoxGraphArea;
        private System.Windows.Forms.CheckBox checkBoxGraphDispFreq;
        private System.Windows.Forms.CheckBox checkBoxGraphDispVr;
        private System.Windows.Forms.DataGridView dataGridViewLogData;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemView;
        private System.Windows.Forms.ToolStripMenuItem menuStripMenuItemSplit;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
        private System.Windows.Forms.CheckBox checkBoxGraphDispVs;
        private System.Windows.Forms.CheckBox checkBoxGraphDispVt;
        private System.Windows.Forms.CheckBox checkBoxGraphDispIr;
        private System.Windows.Forms.CheckBox checkBoxGraphDispIs;
        private System.Windows.Forms.CheckBox checkBoxGraphDispIt;
        private System.Windows.Forms.CheckBox checkBoxGraphDispP;
        private System.Windows.Forms.CheckBox checkBoxGraphDispRP;
        private System.Windows.Forms.CheckBox checkBoxGraphDispVA;
        private System.Windows.Forms.CheckBox checkBoxGraphDispPF;
        private System.Windows.Forms.CheckBox checkBoxGraphDispWH;
        private System.Windows.Forms.ToolStripMenuItem menuSaveAs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem menuPrintData;
        private System.Windows.Forms.ToolStripMenuItem menuPrintPreviewData;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripYaxisSetup;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuYscaleFit;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuYscaleManual;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuYlineColor;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorForScale;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuAllFit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripXaxisSetup;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenu1hour;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenu2hour;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenu3hour;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenu6hour;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenu12hour;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenu24hour;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuAllData;
        private System.Windows.Forms.ToolStripMenuItem menuPageSettingData;
        private System.Drawing.Printing.PrintDocument printDocumentGraph;
        private System.Drawing.Printing.PrintDocument printDocumentData;
        private System.Windows.Forms.ToolStripMenuItem menuStripMenuItemXaxisAll;
        private System.Windows.Forms.ToolStripMenuItem menuStripMenuItemYaxisAuto;
        private System.Windows.Forms.ToolStripSeparator menuStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem menuSaveCSV;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    }
}
