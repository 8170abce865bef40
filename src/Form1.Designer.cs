namespace elteMex
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            SharpMap.Map map1 = new SharpMap.Map();
            System.Drawing.Drawing2D.Matrix matrix1 = new System.Drawing.Drawing2D.Matrix();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsBtnNewConnection = new System.Windows.Forms.ToolStripButton();
            this.tsDropConfig = new System.Windows.Forms.ToolStripDropDownButton();
            this.createNewDatabaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeDatabaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createBackupDatabaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.currentDatabaseLocationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeLogFilePathToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtnHelp = new System.Windows.Forms.ToolStripDropDownButton();
            this.helpDocumentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.label6 = new System.Windows.Forms.Label();
            this.lblUncheckAll = new System.Windows.Forms.Label();
            this.lblCheckAll = new System.Windows.Forms.Label();
            this.treeConnections = new System.Windows.Forms.TreeView();
            this.treeImages = new System.Windows.Forms.ImageList(this.components);
            this.imgBigLogo = new System.Windows.Forms.PictureBox();
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tabConnectionProperties = new System.Windows.Forms.TabPage();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnDeleteConn = new System.Windows.Forms.Button();
            this.tbProgramNum = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.btnUpdateConnName = new System.Windows.Forms.Button();
            this.tbConnName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.lblDataFormat = new System.Windows.Forms.Label();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.tbUsername = new System.Windows.Forms.TextBox();
            this.cmboDataFormat = new System.Windows.Forms.ComboBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblConnLastAccess = new System.Windows.Forms.Label();
            this.lblUsername = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.Label4 = new System.Windows.Forms.Label();
            this.Panel2 = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.btnLoadData = new System.Windows.Forms.Button();
            this.tbFileWithPath = new System.Windows.Forms.TextBox();
            this.btnGetFile = new System.Windows.Forms.Button();
            this.Label3 = new System.Windows.Forms.Label();
            this.Panel1 = new System.Windows.Forms.Panel();
            this.lblTelnetStatus = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.btnShowFile = new System.Windows.Forms.Button();
            this.cmboDateRange = new System.Windows.Forms.ComboBox();
            this.lblDateRange = new System.Windows.Forms.Label();
            this.btnCancelTelnet = new System.Windows.Forms.Button();
            this.btnStartTelnet = new System.Windows.Forms.Button();
            this.tbTelnetDisplay = new System.Windows.Forms.TextBox();
            this.cmboArgos = new System.Windows.Forms.ComboBox();
            this.lblArgosProcess = new System.Windows.Forms.Label();
            this.lblStatistics = new System.Windows.Forms.Label();
            this.tabDoppler = new System.Windows.Forms.TabPage();
            this.btnDopplerPrint = new System.Windows.Forms.Button();
            this.btnDopplerToCSV = new System.Windows.Forms.Button();
            this.dGridDoppler = new System.Windows.Forms.DataGridView();
            this.rtclkMnuDop = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.DeleteItemDop = new System.Windows.Forms.ToolStripMenuItem();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnDopplerRefresh = new System.Windows.Forms.Button();
            this.iListRefresh = new System.Windows.Forms.ImageList(this.components);
            this.label10 = new System.Windows.Forms.Label();
            this.dateTimeDopplerEnd = new System.Windows.Forms.DateTimePicker();
            this.dateTimeDopplerBeg = new System.Windows.Forms.DateTimePicker();
            this.label11 = new System.Windows.Forms.Label();
            this.btnDopplerToXLS = new System.Windows.Forms.Button();
            this.tabGPSfix = new System.Windows.Forms.TabPage();
            this.btnGPSPrint = new System.Windows.Forms.Button();
            this.btnGPStoCSV = new System.Windows.Forms.Button();
            this.btnGPStoXLS = new System.Windows.Forms.Button();
            this.dGridGPS = new System.Windows.Forms.DataGridView();
            this.rtclkMenuGPS = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.DeleteItemGPS = new System.Windows.Forms.ToolStripMenuItem();
            this.panel5 = new System.Windows.Forms.Panel();
            this.btnGPSRefresh = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.dateTimeGPSEnd = new System.Windows.Forms.DateTimePicker();
            this.dateTimeGPSBeg = new System.Windows.Forms.DateTimePicker();
            this.label12 = new System.Windows.Forms.Label();
            this.tabSensorData = new System.Windows.Forms.TabPage();
            this.btnSensorPrint = new System.Windows.Forms.Button();
            this.btnSensortoCVS = new System.Windows.Forms.Button();
            this.btnSensortoXLS = new System.Windows.Forms.Button();
            this.dGridSensor = new System.Windows.Forms.DataGridView();
            this.rtclkMenuSens = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.DeleteItemSens = new System.Windows.Forms.ToolStripMenuItem();
            this.panel6 = new System.Windows.Forms.Panel();
            this.btnSensorRefresh = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.dateTimeSensorEnd = new System.Windows.Forms.DateTimePicker();
            this.dateTimeSensorBeg = new System.Windows.Forms.DateTimePicker();
            this.label14 = new System.Windows.Forms.Label();
            this.tabMap = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.btnExportKML = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.btnExportSHP = new System.Windows.Forms.Button();
            this.chkGPSLine = new System.Windows.Forms.CheckBox();
            this.chkGPSLayer = new System.Windows.Forms.CheckBox();
            this.label16 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.btnExportDopKML = new System.Windows.Forms.Button();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.btnExportDopShp = new System.Windows.Forms.Button();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.chkDopplerLayer = new System.Windows.Forms.CheckBox();
            this.chkDopplerLine = new System.Windows.Forms.CheckBox();
            this.label15 = new System.Windows.Forms.Label();
            this.btnIdentify = new System.Windows.Forms.Button();
            this.iListMapTools = new System.Windows.Forms.ImageList(this.components);
            this.btnPan = new System.Windows.Forms.Button();
            this.btnZoomOut = new System.Windows.Forms.Button();
            this.btnZoomIn = new System.Windows.Forms.Button();
            this.mapImageMain = new SharpMap.Forms.MapImage();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.iListSymbols = new System.Windows.Forms.ImageList(this.components);
            this.printGridDoc = new System.Drawing.Printing.PrintDocument();
            this.toolStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgBigLogo)).BeginInit();
            this.tabMain.SuspendLayout();
            this.tabConnectionProperties.SuspendLayout();
            this.panel3.SuspendLayout();
            this.Panel2.SuspendLayout();
            this.Panel1.SuspendLayout();
            this.tabDoppler.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGridDoppler)).BeginInit();
            this.rtclkMnuDop.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tabGPSfix.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGridGPS)).BeginInit();
            this.rtclkMenuGPS.SuspendLayout();
            this.panel5.SuspendLayout();
            this.tabSensorData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGridSensor)).BeginInit();
            this.rtclkMenuSens.SuspendLayout();
            this.panel6.SuspendLayout();
            this.tabMap.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapImageMain)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtnNewConnection,
            this.tsDropConfig,
            this.toolStripSeparator1,
            this.toolStripSeparator2,
            this.tsBtnHelp});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(872, 39);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsBtnNewConnection
            // 
            this.tsBtnNewConnection.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnNewConnection.Image")));
            this.tsBtnNewConnection.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtnNewConnection.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnNewConnection.Name = "tsBtnNewConnection";
            this.tsBtnNewConnection.Size = new System.Drawing.Size(132, 36);
            this.tsBtnNewConnection.Text = "&New Connection";
            this.tsBtnNewConnection.ToolTipText = "New Connection";
            this.tsBtnNewConnection.Click += new System.EventHandler(this.tsBtnNewConnection_Click);
            // 
            // tsDropConfig
            // 
            this.tsDropConfig.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.createNewDatabaseToolStripMenuItem,
            this.changeDatabaseToolStripMenuItem,
            this.createBackupDatabaseToolStripMenuItem,
            this.currentDatabaseLocationToolStripMenuItem,
            this.changeLogFilePathToolStripMenuItem});
            this.tsDropConfig.Image = ((System.Drawing.Image)(resources.GetObject("tsDropConfig.Image")));
            this.tsDropConfig.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsDropConfig.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsDropConfig.Name = "tsDropConfig";
            this.tsDropConfig.Size = new System.Drawing.Size(132, 36);
            this.tsDropConfig.Text = "Database Tools";
            // 
            // createNewDatabaseToolStripMenuItem
            // 
            this.createNewDatabaseToolStripMenuItem.Name = "createNewDatabaseToolStripMenuItem";
            this.createNewDatabaseToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
            this.createNewDatabaseToolStripMenuItem.Text = "New Database";
            this.createNewDatabaseToolStripMenuItem.Click += new System.EventHandler(this.createNewDatabaseToolStripMenuItem_Click);
            // 
            // changeDatabaseToolStripMenuItem
            // 
            this.changeDatabaseToolStripMenuItem.Name = "changeDatabaseToolStripMenuItem";
            this.changeDatabaseToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
            this.changeDatabaseToolStripMenuItem.Text = "Change Database";
            this.changeDatabaseToolStripMenuItem.Click += new System.EventHandler(this.changeDatabaseToolStripMenuItem_Click);
            // 
            // createBackupDatabaseToolStripMenuItem
            // 
            this.createBackupDatabaseToolStripMenuItem.Name = "createBackupDatabaseToolStripMenuItem";
            this.createBackupDatabaseToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
            this.createBackupDatabaseToolStripMenuItem.Text = "Create Back-up Database";
            this.createBackupDatabaseToolStripMenuItem.Click += new System.EventHandler(this.createBackupDatabaseToolStripMenuItem_Click);
            // 
            // currentDatabaseLocationToolStripMenuItem
            // 
            this.currentDatabaseLocationToolStripMenuItem.Name = "currentDatabaseLocationToolStripMenuItem";
            this.currentDatabaseLocationToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
            this.currentDatabaseLocationToolStripMenuItem.Text = "Current Database Location";
            this.currentDatabaseLocationToolStripMenuItem.Click += new System.EventHandler(this.currentDatabaseLocationToolStripMenuItem_Click);
            // 
            // changeLogFilePathToolStripMenuItem
            // 
            this.changeLogFilePathToolStripMenuItem.Name = "changeLogFilePathToolStripMenuItem";
            this.changeLogFilePathToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
            this.changeLogFilePathToolStripMenuItem.Text = "Change Log File Path";
            this.changeLogFilePathToolStripMenuItem.Click += new System.EventHandler(this.changeLogFilePathToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 39);
            // 
            // tsBtnHelp
            // 
            this.tsBtnHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpDocumentToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.tsBtnHelp.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnHelp.Image")));
            this.tsBtnHelp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtnHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnHelp.Name = "tsBtnHelp";
            this.tsBtnHelp.Size = new System.Drawing.Size(77, 36);
            this.tsBtnHelp.Text = "He&lp";
            // 
            // helpDocumentToolStripMenuItem
            // 
            this.helpDocumentToolStripMenuItem.Name = "helpDocumentToolStripMenuItem";
            this.helpDocumentToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.helpDocumentToolStripMenuItem.Text = "Help Document";
            this.helpDocumentToolStripMenuItem.Click += new System.EventHandler(this.helpDocumentToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.White;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 39);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.Color.White;
            this.splitContainer1.Panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("splitContainer1.Panel1.BackgroundImage")));
            this.splitContainer1.Panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.splitContainer1.Panel1.Controls.Add(this.label6);
            this.splitContainer1.Panel1.Controls.Add(this.lblUncheckAll);
            this.splitContainer1.Panel1.Controls.Add(this.lblCheckAll);
            this.splitContainer1.Panel1.Controls.Add(this.treeConnections);
            this.splitContainer1.Panel1.Controls.Add(this.imgBigLogo);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tabMain);
            this.splitContainer1.Size = new System.Drawing.Size(872, 541);
            this.splitContainer1.SplitterDistance = 212;
            this.splitContainer1.TabIndex = 1;
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(61, 510);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(14, 20);
            this.label6.TabIndex = 7;
            this.label6.Text = "|";
            // 
            // lblUncheckAll
            // 
            this.lblUncheckAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblUncheckAll.AutoSize = true;
            this.lblUncheckAll.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblUncheckAll.Location = new System.Drawing.Point(71, 515);
            this.lblUncheckAll.Name = "lblUncheckAll";
            this.lblUncheckAll.Size = new System.Drawing.Size(65, 13);
            this.lblUncheckAll.TabIndex = 6;
            this.lblUncheckAll.Text = "Uncheck All";
            this.lblUncheckAll.Click += new System.EventHandler(this.lblUncheckAll_Click);
            // 
            // lblCheckAll
            // 
            this.lblCheckAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblCheckAll.AutoSize = true;
            this.lblCheckAll.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblCheckAll.Location = new System.Drawing.Point(12, 515);
            this.lblCheckAll.Name = "lblCheckAll";
            this.lblCheckAll.Size = new System.Drawing.Size(52, 13);
            this.lblCheckAll.TabIndex = 5;
            this.lblCheckAll.Text = "Check All";
            this.lblCheckAll.Click += new System.EventHandler(this.lblCheckAll_Click);
            // 
            // treeConnections
            // 
            this.treeConnections.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeConnections.BackColor = System.Drawing.Color.White;
            this.treeConnections.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeConnections.CheckBoxes = true;
            this.treeConnections.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.treeConnections.ForeColor = System.Drawing.Color.Black;
            this.treeConnections.HotTracking = true;
            this.treeConnections.ImageIndex = 0;
            this.treeConnections.ImageList = this.treeImages;
            this.treeConnections.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.treeConnections.Location = new System.Drawing.Point(7, 103);
            this.treeConnections.Name = "treeConnections";
            this.treeConnections.SelectedImageIndex = 0;
            this.treeConnections.Size = new System.Drawing.Size(197, 401);
            this.treeConnections.TabIndex = 4;
            this.treeConnections.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeConnections_AfterCheck);
            this.treeConnections.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeConnections_AfterSelect);
            this.treeConnections.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeConnections_MouseClick);
            // 
            // treeImages
            // 
            this.treeImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("treeImages.ImageStream")));
            this.treeImages.TransparentColor = System.Drawing.Color.Transparent;
            this.treeImages.Images.SetKeyName(0, "plugin.png");
            this.treeImages.Images.SetKeyName(1, "bullet_green.png");
            // 
            // imgBigLogo
            // 
            this.imgBigLogo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.imgBigLogo.Image = global::elteMex.Properties.Resources.PTTTrackerLogoApp;
            this.imgBigLogo.InitialImage = null;
            this.imgBigLogo.Location = new System.Drawing.Point(7, 10);
            this.imgBigLogo.Name = "imgBigLogo";
            this.imgBigLogo.Size = new System.Drawing.Size(197, 115);
            this.imgBigLogo.TabIndex = 3;
            this.imgBigLogo.TabStop = false;
            // 
            // tabMain
            // 
            this.tabMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabMain.Controls.Add(this.tabConnectionProperties);
            this.tabMain.Controls.Add(this.tabDoppler);
            this.tabMain.Controls.Add(this.tabGPSfix);
            this.tabMain.Controls.Add(this.tabSensorData);
            this.tabMain.Controls.Add(this.tabMap);
            this.tabMain.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabMain.Location = new System.Drawing.Point(3, 3);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(653, 535);
            this.tabMain.TabIndex = 1;
            this.tabMain.Click += new System.EventHandler(this.tabMain_Click);
            // 
            // tabConnectionProperties
            // 
            this.tabConnectionProperties.Controls.Add(this.panel3);
            this.tabConnectionProperties.Controls.Add(this.Label4);
            this.tabConnectionProperties.Controls.Add(this.Panel2);
            this.tabConnectionProperties.Controls.Add(this.Label3);
            this.tabConnectionProperties.Controls.Add(this.Panel1);
            this.tabConnectionProperties.Controls.Add(this.lblStatistics);
            this.tabConnectionProperties.Location = new System.Drawing.Point(4, 25);
            this.tabConnectionProperties.Name = "tabConnectionProperties";
            this.tabConnectionProperties.Padding = new System.Windows.Forms.Padding(5);
            this.tabConnectionProperties.Size = new System.Drawing.Size(645, 506);
            this.tabConnectionProperties.TabIndex = 0;
            this.tabConnectionProperties.Text = "Connection Properties";
            this.tabConnectionProperties.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.AutoSize = true;
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(61)))), ((int)(((byte)(67)))));
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.btnDeleteConn);
            this.panel3.Controls.Add(this.tbProgramNum);
            this.panel3.Controls.Add(this.label8);
            this.panel3.Controls.Add(this.btnUpdateConnName);
            this.panel3.Controls.Add(this.tbConnName);
            this.panel3.Controls.Add(this.label5);
            this.panel3.Controls.Add(this.lblDataFormat);
            this.panel3.Controls.Add(this.tbPassword);
            this.panel3.Controls.Add(this.tbUsername);
            this.panel3.Controls.Add(this.cmboDataFormat);
            this.panel3.Controls.Add(this.lblPassword);
            this.panel3.Controls.Add(this.lblConnLastAccess);
            this.panel3.Controls.Add(this.lblUsername);
            this.panel3.Controls.Add(this.Label1);
            this.panel3.Location = new System.Drawing.Point(10, 22);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(632, 133);
            this.panel3.TabIndex = 11;
            // 
            // btnDeleteConn
            // 
            this.btnDeleteConn.ForeColor = System.Drawing.Color.DarkRed;
            this.btnDeleteConn.Location = new System.Drawing.Point(453, 6);
            this.btnDeleteConn.Name = "btnDeleteConn";
            this.btnDeleteConn.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteConn.TabIndex = 20;
            this.btnDeleteConn.Text = "Delete";
            this.btnDeleteConn.UseVisualStyleBackColor = true;
            this.btnDeleteConn.Visible = false;
            this.btnDeleteConn.Click += new System.EventHandler(this.deleteConnection);
            // 
            // tbProgramNum
            // 
            this.tbProgramNum.BackColor = System.Drawing.Color.White;
            this.tbProgramNum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbProgramNum.Location = new System.Drawing.Point(152, 29);
            this.tbProgramNum.Name = "tbProgramNum";
            this.tbProgramNum.Size = new System.Drawing.Size(220, 20);
            this.tbProgramNum.TabIndex = 2;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(178)))), ((int)(((byte)(248)))));
            this.label8.Location = new System.Drawing.Point(36, 31);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(110, 16);
            this.label8.TabIndex = 16;
            this.label8.Text = "Program/Account #:";
            // 
            // btnUpdateConnName
            // 
            this.btnUpdateConnName.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnUpdateConnName.ImageIndex = 2;
            this.btnUpdateConnName.Location = new System.Drawing.Point(381, 6);
            this.btnUpdateConnName.Margin = new System.Windows.Forms.Padding(0);
            this.btnUpdateConnName.Name = "btnUpdateConnName";
            this.btnUpdateConnName.Size = new System.Drawing.Size(53, 22);
            this.btnUpdateConnName.TabIndex = 15;
            this.btnUpdateConnName.Text = "Add";
            this.btnUpdateConnName.UseVisualStyleBackColor = true;
            this.btnUpdateConnName.Click += new System.EventHandler(this.btnUpdateConnName_Click);
            // 
            // tbConnName
            // 
            this.tbConnName.BackColor = System.Drawing.Color.White;
            this.tbConnName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbConnName.Location = new System.Drawing.Point(152, 6);
            this.tbConnName.Name = "tbConnName";
            this.tbConnName.Size = new System.Drawing.Size(220, 20);
            this.tbConnName.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(178)))), ((int)(((byte)(248)))));
            this.label5.Location = new System.Drawing.Point(47, 8);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(99, 16);
            this.label5.TabIndex = 13;
            this.label5.Text = "Connection Name:";
            // 
            // lblDataFormat
            // 
            this.lblDataFormat.AutoSize = true;
            this.lblDataFormat.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(178)))), ((int)(((byte)(248)))));
            this.lblDataFormat.Location = new System.Drawing.Point(71, 77);
            this.lblDataFormat.Name = "lblDataFormat";
            this.lblDataFormat.Size = new System.Drawing.Size(75, 16);
            this.lblDataFormat.TabIndex = 19;
            this.lblDataFormat.Text = "Data Format:";
            // 
            // tbPassword
            // 
            this.tbPassword.Location = new System.Drawing.Point(366, 103);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.PasswordChar = '*';
            this.tbPassword.Size = new System.Drawing.Size(128, 20);
            this.tbPassword.TabIndex = 6;
            // 
            // tbUsername
            // 
            this.tbUsername.Location = new System.Drawing.Point(152, 104);
            this.tbUsername.Name = "tbUsername";
            this.tbUsername.Size = new System.Drawing.Size(128, 20);
            this.tbUsername.TabIndex = 5;
            // 
            // cmboDataFormat
            // 
            this.cmboDataFormat.FormattingEnabled = true;
            this.cmboDataFormat.Location = new System.Drawing.Point(152, 74);
            this.cmboDataFormat.Name = "cmboDataFormat";
            this.cmboDataFormat.Size = new System.Drawing.Size(128, 24);
            this.cmboDataFormat.TabIndex = 18;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(178)))), ((int)(((byte)(248)))));
            this.lblPassword.Location = new System.Drawing.Point(301, 104);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(59, 16);
            this.lblPassword.TabIndex = 4;
            this.lblPassword.Text = _passwordPrompt;
            // 
            // lblConnLastAccess
            // 
            this.lblConnLastAccess.AutoSize = true;
            this.lblConnLastAccess.ForeColor = System.Drawing.Color.White;
            this.lblConnLastAccess.Location = new System.Drawing.Point(150, 55);
            this.lblConnLastAccess.Name = "lblConnLastAccess";
            this.lblConnLastAccess.Size = new System.Drawing.Size(59, 16);
            this.lblConnLastAccess.TabIndex = 12;
            this.lblConnLastAccess.Text = "date/time";
            // 
            // lblUsername
            // 
            this.lblUsername.AutoSize = true;
            this.lblUsername.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(178)))), ((int)(((byte)(248)))));
            this.lblUsername.Location = new System.Drawing.Point(85, 105);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new System.Drawing.Size(61, 16);
            this.lblUsername.TabIndex = 3;
            this.lblUsername.Text = _loginPrompt;
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(178)))), ((int)(((byte)(248)))));
            this.Label1.Location = new System.Drawing.Point(36, 55);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(110, 16);
            this.Label1.TabIndex = 11;
            this.Label1.Text = "Date Last Accessed:";
            // 
            // Label4
            // 
            this.Label4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Label4.AutoSize = true;
            this.Label4.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label4.Location = new System.Drawing.Point(12, 411);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(128, 16);
            this.Label4.TabIndex = 6;
            this.Label4.Text = "Load DS Data From File";
            // 
            // Panel2
            // 
            this.Panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Panel2.AutoSize = true;
            this.Panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(61)))), ((int)(((byte)(67)))));
            this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Panel2.Controls.Add(this.label7);
            this.Panel2.Controls.Add(this.btnLoadData);
            this.Panel2.Controls.Add(this.tbFileWithPath);
            this.Panel2.Controls.Add(this.btnGetFile);
            this.Panel2.Location = new System.Drawing.Point(9, 429);
            this.Panel2.Name = "Panel2";
            this.Panel2.Size = new System.Drawing.Size(628, 70);
            this.Panel2.TabIndex = 5;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(343, 40);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(0, 16);
            this.label7.TabIndex = 15;
            // 
            // btnLoadData
            // 
            this.btnLoadData.Location = new System.Drawing.Point(153, 37);
            this.btnLoadData.Name = "btnLoadData";
            this.btnLoadData.Size = new System.Drawing.Size(109, 23);
            this.btnLoadData.TabIndex = 2;
            this.btnLoadData.Text = "Load To Database";
            this.btnLoadData.UseVisualStyleBackColor = true;
            this.btnLoadData.Click += new System.EventHandler(this.btnLoadData_Click);
            // 
            // tbFileWithPath
            // 
            this.tbFileWithPath.Location = new System.Drawing.Point(153, 11);
            this.tbFileWithPath.Name = "tbFileWithPath";
            this.tbFileWithPath.Size = new System.Drawing.Size(330, 20);
            this.tbFileWithPath.TabIndex = 1;
            // 
            // btnGetFile
            // 
            this.btnGetFile.ImageIndex = 3;
            this.btnGetFile.Location = new System.Drawing.Point(66, 9);
            this.btnGetFile.Name = "btnGetFile";
            this.btnGetFile.Size = new System.Drawing.Size(75, 22);
            this.btnGetFile.TabIndex = 0;
            this.btnGetFile.Text = "Find File";
            this.btnGetFile.UseVisualStyleBackColor = true;
            this.btnGetFile.Click += new System.EventHandler(this.btnGetFile_Click);
            // 
            // Label3
            // 
            this.Label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Label3.AutoSize = true;
            this.Label3.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label3.Location = new System.Drawing.Point(12, 158);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(109, 16);
            this.Label3.TabIndex = 4;
            this.Label3.Text = "Telnet Connection";
            // 
            // Panel1
            // 
            this.Panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Panel1.AutoSize = true;
            this.Panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(61)))), ((int)(((byte)(67)))));
            this.Panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Panel1.Controls.Add(this.lblTelnetStatus);
            this.Panel1.Controls.Add(this.label9);
            this.Panel1.Controls.Add(this.btnShowFile);
            this.Panel1.Controls.Add(this.cmboDateRange);
            this.Panel1.Controls.Add(this.lblDateRange);
            this.Panel1.Controls.Add(this.btnCancelTelnet);
            this.Panel1.Controls.Add(this.btnStartTelnet);
            this.Panel1.Controls.Add(this.tbTelnetDisplay);
            this.Panel1.Controls.Add(this.cmboArgos);
            this.Panel1.Controls.Add(this.lblArgosProcess);
            this.Panel1.Location = new System.Drawing.Point(9, 175);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(628, 232);
            this.Panel1.TabIndex = 3;
            // 
            // lblTelnetStatus
            // 
            this.lblTelnetStatus.AutoSize = true;
            this.lblTelnetStatus.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTelnetStatus.ForeColor = System.Drawing.Color.Yellow;
            this.lblTelnetStatus.Location = new System.Drawing.Point(253, 79);
            this.lblTelnetStatus.Name = "lblTelnetStatus";
            this.lblTelnetStatus.Size = new System.Drawing.Size(95, 18);
            this.lblTelnetStatus.TabIndex = 25;
            this.lblTelnetStatus.Text = "lblTelnetStatus";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.Location = new System.Drawing.Point(327, 38);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(123, 16);
            this.label9.TabIndex = 24;
            this.label9.Text = "only up to 10 days past";
            // 
            // btnShowFile
            // 
            this.btnShowFile.Enabled = false;
            this.btnShowFile.ForeColor = System.Drawing.Color.Gray;
            this.btnShowFile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnShowFile.ImageIndex = 3;
            this.btnShowFile.Location = new System.Drawing.Point(153, 76);
            this.btnShowFile.Name = "btnShowFile";
            this.btnShowFile.Size = new System.Drawing.Size(90, 22);
            this.btnShowFile.TabIndex = 23;
            this.btnShowFile.Text = "Show Data File";
            this.btnShowFile.UseVisualStyleBackColor = true;
            this.btnShowFile.Click += new System.EventHandler(this.btnShowFile_Click);
            // 
            // cmboDateRange
            // 
            this.cmboDateRange.FormattingEnabled = true;
            this.cmboDateRange.Items.AddRange(new object[] {
            "since last connection",
            "last 3 days",
            "last 5 days",
            "last 10 days"});
            this.cmboDateRange.Location = new System.Drawing.Point(153, 34);
            this.cmboDateRange.Name = "cmboDateRange";
            this.cmboDateRange.Size = new System.Drawing.Size(168, 24);
            this.cmboDateRange.TabIndex = 22;
            // 
            // lblDateRange
            // 
            this.lblDateRange.AutoSize = true;
            this.lblDateRange.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(178)))), ((int)(((byte)(248)))));
            this.lblDateRange.Location = new System.Drawing.Point(78, 37);
            this.lblDateRange.Name = "lblDateRange";
            this.lblDateRange.Size = new System.Drawing.Size(69, 16);
            this.lblDateRange.TabIndex = 21;
            this.lblDateRange.Text = "Date Range:";
            // 
            // btnCancelTelnet
            // 
            this.btnCancelTelnet.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancelTelnet.ImageIndex = 1;
            this.btnCancelTelnet.Location = new System.Drawing.Point(81, 76);
            this.btnCancelTelnet.Name = "btnCancelTelnet";
            this.btnCancelTelnet.Size = new System.Drawing.Size(66, 22);
            this.btnCancelTelnet.TabIndex = 9;
            this.btnCancelTelnet.Text = "Cancel";
            this.btnCancelTelnet.UseVisualStyleBackColor = true;
            this.btnCancelTelnet.Click += new System.EventHandler(this.btnCancelTelnet_Click);
            // 
            // btnStartTelnet
            // 
            this.btnStartTelnet.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnStartTelnet.ImageIndex = 0;
            this.btnStartTelnet.Location = new System.Drawing.Point(15, 76);
            this.btnStartTelnet.Name = "btnStartTelnet";
            this.btnStartTelnet.Size = new System.Drawing.Size(60, 22);
            this.btnStartTelnet.TabIndex = 8;
            this.btnStartTelnet.Text = "Start";
            this.btnStartTelnet.UseVisualStyleBackColor = true;
            this.btnStartTelnet.Click += new System.EventHandler(this.btnStartTelnet_Click);
            // 
            // tbTelnetDisplay
            // 
            this.tbTelnetDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbTelnetDisplay.BackColor = System.Drawing.Color.Black;
            this.tbTelnetDisplay.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbTelnetDisplay.ForeColor = System.Drawing.Color.White;
            this.tbTelnetDisplay.Location = new System.Drawing.Point(13, 101);
            this.tbTelnetDisplay.MaximumSize = new System.Drawing.Size(600, 120);
            this.tbTelnetDisplay.MinimumSize = new System.Drawing.Size(600, 120);
            this.tbTelnetDisplay.Multiline = true;
            this.tbTelnetDisplay.Name = "tbTelnetDisplay";
            this.tbTelnetDisplay.ReadOnly = true;
            this.tbTelnetDisplay.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbTelnetDisplay.Size = new System.Drawing.Size(600, 120);
            this.tbTelnetDisplay.TabIndex = 7;
            // 
            // cmboArgos
            // 
            this.cmboArgos.DisplayMember = "argosConnection";
            this.cmboArgos.FormattingEnabled = true;
            this.cmboArgos.Location = new System.Drawing.Point(153, 6);
            this.cmboArgos.Margin = new System.Windows.Forms.Padding(1);
            this.cmboArgos.Name = "cmboArgos";
            this.cmboArgos.Size = new System.Drawing.Size(342, 24);
            this.cmboArgos.TabIndex = 2;
            this.cmboArgos.ValueMember = "argosConnection";
            // 
            // lblArgosProcess
            // 
            this.lblArgosProcess.AutoSize = true;
            this.lblArgosProcess.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(178)))), ((int)(((byte)(248)))));
            this.lblArgosProcess.Location = new System.Drawing.Point(12, 10);
            this.lblArgosProcess.Name = "lblArgosProcess";
            this.lblArgosProcess.Size = new System.Drawing.Size(135, 16);
            this.lblArgosProcess.TabIndex = 1;
            this.lblArgosProcess.Text = "Argos Processing Center:";
            // 
            // lblStatistics
            // 
            this.lblStatistics.AutoSize = true;
            this.lblStatistics.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatistics.Location = new System.Drawing.Point(12, 5);
            this.lblStatistics.Name = "lblStatistics";
            this.lblStatistics.Size = new System.Drawing.Size(121, 16);
            this.lblStatistics.TabIndex = 2;
            this.lblStatistics.Text = "Connection Statistics";
            // 
            // tabDoppler
            // 
            this.tabDoppler.Controls.Add(this.btnDopplerPrint);
            this.tabDoppler.Controls.Add(this.btnDopplerToCSV);
            this.tabDoppler.Controls.Add(this.dGridDoppler);
            this.tabDoppler.Controls.Add(this.panel4);
            this.tabDoppler.Controls.Add(this.btnDopplerToXLS);
            this.tabDoppler.Location = new System.Drawing.Point(4, 25);
            this.tabDoppler.Name = "tabDoppler";
            this.tabDoppler.Padding = new System.Windows.Forms.Padding(3);
            this.tabDoppler.Size = new System.Drawing.Size(645, 506);
            this.tabDoppler.TabIndex = 1;
            this.tabDoppler.Text = "Doppler Fix";
            this.tabDoppler.UseVisualStyleBackColor = true;
            // 
            // btnDopplerPrint
            // 
            this.btnDopplerPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDopplerPrint.Location = new System.Drawing.Point(252, 463);
            this.btnDopplerPrint.Name = "btnDopplerPrint";
            this.btnDopplerPrint.Size = new System.Drawing.Size(109, 23);
            this.btnDopplerPrint.TabIndex = 9;
            this.btnDopplerPrint.Text = "Print";
            this.btnDopplerPrint.UseVisualStyleBackColor = true;
            this.btnDopplerPrint.Click += new System.EventHandler(this.btnDopplerPrint_Click);
            // 
            // btnDopplerToCSV
            // 
            this.btnDopplerToCSV.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDopplerToCSV.Location = new System.Drawing.Point(482, 463);
            this.btnDopplerToCSV.Name = "btnDopplerToCSV";
            this.btnDopplerToCSV.Size = new System.Drawing.Size(109, 23);
            this.btnDopplerToCSV.TabIndex = 8;
            this.btnDopplerToCSV.Text = "Export to CSV";
            this.btnDopplerToCSV.UseVisualStyleBackColor = true;
            this.btnDopplerToCSV.Click += new System.EventHandler(this.btnDopplerToCSV_Click);
            // 
            // dGridDoppler
            // 
            this.dGridDoppler.AllowUserToAddRows = false;
            this.dGridDoppler.AllowUserToDeleteRows = false;
            this.dGridDoppler.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dGridDoppler.BackgroundColor = System.Drawing.Color.White;
            this.dGridDoppler.ContextMenuStrip = this.rtclkMnuDop;
            this.dGridDoppler.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dGridDoppler.Location = new System.Drawing.Point(9, 44);
            this.dGridDoppler.Name = "dGridDoppler";
            this.dGridDoppler.ReadOnly = true;
            this.dGridDoppler.Size = new System.Drawing.Size(628, 413);
            this.dGridDoppler.TabIndex = 7;
            this.dGridDoppler.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dGridDoppler_CellFormatting);
            this.dGridDoppler.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dGridDoppler_MouseDown);
            // 
            // rtclkMnuDop
            // 
            this.rtclkMnuDop.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DeleteItemDop});
            this.rtclkMnuDop.Name = "rtclkMnuDataGrid";
            this.rtclkMnuDop.Size = new System.Drawing.Size(108, 26);
            // 
            // DeleteItemDop
            // 
            this.DeleteItemDop.Name = "DeleteItemDop";
            this.DeleteItemDop.Size = new System.Drawing.Size(107, 22);
            this.DeleteItemDop.Text = "Delete";
            this.DeleteItemDop.Click += new System.EventHandler(this.DeleteItemDop_Click);
            // 
            // panel4
            // 
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel4.AutoSize = true;
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(61)))), ((int)(((byte)(67)))));
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.btnDopplerRefresh);
            this.panel4.Controls.Add(this.label10);
            this.panel4.Controls.Add(this.dateTimeDopplerEnd);
            this.panel4.Controls.Add(this.dateTimeDopplerBeg);
            this.panel4.Controls.Add(this.label11);
            this.panel4.Location = new System.Drawing.Point(9, 6);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(628, 32);
            this.panel4.TabIndex = 6;
            // 
            // btnDopplerRefresh
            // 
            this.btnDopplerRefresh.Enabled = false;
            this.btnDopplerRefresh.ForeColor = System.Drawing.Color.Black;
            this.btnDopplerRefresh.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDopplerRefresh.ImageIndex = 0;
            this.btnDopplerRefresh.ImageList = this.iListRefresh;
            this.btnDopplerRefresh.Location = new System.Drawing.Point(302, 3);
            this.btnDopplerRefresh.Name = "btnDopplerRefresh";
            this.btnDopplerRefresh.Size = new System.Drawing.Size(72, 23);
            this.btnDopplerRefresh.TabIndex = 18;
            this.btnDopplerRefresh.Text = "Refresh";
            this.btnDopplerRefresh.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDopplerRefresh.UseVisualStyleBackColor = true;
            this.btnDopplerRefresh.Click += new System.EventHandler(this.btnDopplerRefresh_Click);
            // 
            // iListRefresh
            // 
            this.iListRefresh.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iListRefresh.ImageStream")));
            this.iListRefresh.Tag = "";
            this.iListRefresh.TransparentColor = System.Drawing.Color.Transparent;
            this.iListRefresh.Images.SetKeyName(0, "refresh_gray.png");
            this.iListRefresh.Images.SetKeyName(1, "refresh.png");
            this.iListRefresh.Images.SetKeyName(2, "Check_16x16.png");
            this.iListRefresh.Images.SetKeyName(3, "Search_16x16.png");
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(178)))), ((int)(((byte)(248)))));
            this.label10.Location = new System.Drawing.Point(184, 7);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(19, 16);
            this.label10.TabIndex = 17;
            this.label10.Text = "to";
            // 
            // dateTimeDopplerEnd
            // 
            this.dateTimeDopplerEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimeDopplerEnd.Location = new System.Drawing.Point(206, 5);
            this.dateTimeDopplerEnd.Name = "dateTimeDopplerEnd";
            this.dateTimeDopplerEnd.Size = new System.Drawing.Size(86, 20);
            this.dateTimeDopplerEnd.TabIndex = 16;
            this.dateTimeDopplerEnd.ValueChanged += new System.EventHandler(this.dateTimeGrid_ValueChanged);
            // 
            // dateTimeDopplerBeg
            // 
            this.dateTimeDopplerBeg.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimeDopplerBeg.Location = new System.Drawing.Point(92, 5);
            this.dateTimeDopplerBeg.Name = "dateTimeDopplerBeg";
            this.dateTimeDopplerBeg.Size = new System.Drawing.Size(86, 20);
            this.dateTimeDopplerBeg.TabIndex = 15;
            this.dateTimeDopplerBeg.ValueChanged += new System.EventHandler(this.dateTimeGrid_ValueChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(178)))), ((int)(((byte)(248)))));
            this.label11.Location = new System.Drawing.Point(21, 7);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(69, 16);
            this.label11.TabIndex = 14;
            this.label11.Text = "Date Range:";
            // 
            // btnDopplerToXLS
            // 
            this.btnDopplerToXLS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDopplerToXLS.Location = new System.Drawing.Point(367, 463);
            this.btnDopplerToXLS.Name = "btnDopplerToXLS";
            this.btnDopplerToXLS.Size = new System.Drawing.Size(109, 23);
            this.btnDopplerToXLS.TabIndex = 2;
            this.btnDopplerToXLS.Text = "Export to Excel";
            this.btnDopplerToXLS.UseVisualStyleBackColor = true;
            this.btnDopplerToXLS.Click += new System.EventHandler(this.btnDopplerToXLS_Click);
            // 
            // tabGPSfix
            // 
            this.tabGPSfix.Controls.Add(this.btnGPSPrint);
            this.tabGPSfix.Controls.Add(this.btnGPStoCSV);
            this.tabGPSfix.Controls.Add(this.btnGPStoXLS);
            this.tabGPSfix.Controls.Add(this.dGridGPS);
            this.tabGPSfix.Controls.Add(this.panel5);
            this.tabGPSfix.Location = new System.Drawing.Point(4, 25);
            this.tabGPSfix.Name = "tabGPSfix";
            this.tabGPSfix.Padding = new System.Windows.Forms.Padding(3);
            this.tabGPSfix.Size = new System.Drawing.Size(645, 506);
            this.tabGPSfix.TabIndex = 2;
            this.tabGPSfix.Text = "GPS Fix";
            this.tabGPSfix.UseVisualStyleBackColor = true;
            // 
            // btnGPSPrint
            // 
            this.btnGPSPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGPSPrint.Location = new System.Drawing.Point(252, 463);
            this.btnGPSPrint.Name = "btnGPSPrint";
            this.btnGPSPrint.Size = new System.Drawing.Size(109, 23);
            this.btnGPSPrint.TabIndex = 12;
            this.btnGPSPrint.Text = "Print";
            this.btnGPSPrint.UseVisualStyleBackColor = true;
            this.btnGPSPrint.Click += new System.EventHandler(this.btnGPSPrint_Click);
            // 
            // btnGPStoCSV
            // 
            this.btnGPStoCSV.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGPStoCSV.Location = new System.Drawing.Point(482, 463);
            this.btnGPStoCSV.Name = "btnGPStoCSV";
            this.btnGPStoCSV.Size = new System.Drawing.Size(109, 23);
            this.btnGPStoCSV.TabIndex = 11;
            this.btnGPStoCSV.Text = "Export to CSV";
            this.btnGPStoCSV.UseVisualStyleBackColor = true;
            this.btnGPStoCSV.Click += new System.EventHandler(this.btnGPStoCSV_Click);
            // 
            // btnGPStoXLS
            // 
            this.btnGPStoXLS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGPStoXLS.Location = new System.Drawing.Point(367, 463);
            this.btnGPStoXLS.Name = "btnGPStoXLS";
            this.btnGPStoXLS.Size = new System.Drawing.Size(109, 23);
            this.btnGPStoXLS.TabIndex = 10;
            this.btnGPStoXLS.Text = "Export to Excel";
            this.btnGPStoXLS.UseVisualStyleBackColor = true;
            this.btnGPStoXLS.Click += new System.EventHandler(this.btnGPStoXLS_Click);
            // 
            // dGridGPS
            // 
            this.dGridGPS.AllowUserToAddRows = false;
            this.dGridGPS.AllowUserToDeleteRows = false;
            this.dGridGPS.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dGridGPS.BackgroundColor = System.Drawing.Color.White;
            this.dGridGPS.ContextMenuStrip = this.rtclkMenuGPS;
            this.dGridGPS.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dGridGPS.Location = new System.Drawing.Point(9, 44);
            this.dGridGPS.Name = "dGridGPS";
            this.dGridGPS.ReadOnly = true;
            this.dGridGPS.Size = new System.Drawing.Size(628, 413);
            this.dGridGPS.TabIndex = 9;
            this.dGridGPS.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dGridGPS_CellFormatting);
            this.dGridGPS.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dGridGPS_MouseDown);
            // 
            // rtclkMenuGPS
            // 
            this.rtclkMenuGPS.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DeleteItemGPS});
            this.rtclkMenuGPS.Name = "rtclkMenuGPS";
            this.rtclkMenuGPS.Size = new System.Drawing.Size(108, 26);
            // 
            // DeleteItemGPS
            // 
            this.DeleteItemGPS.Name = "DeleteItemGPS";
            this.DeleteItemGPS.Size = new System.Drawing.Size(107, 22);
            this.DeleteItemGPS.Text = "Delete";
            this.DeleteItemGPS.Click += new System.EventHandler(this.DeleteItemGPS_Click);
            // 
            // panel5
            // 
            this.panel5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel5.AutoSize = true;
            this.panel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(61)))), ((int)(((byte)(67)))));
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel5.Controls.Add(this.btnGPSRefresh);
            this.panel5.Controls.Add(this.label2);
            this.panel5.Controls.Add(this.dateTimeGPSEnd);
            this.panel5.Controls.Add(this.dateTimeGPSBeg);
            this.panel5.Controls.Add(this.label12);
            this.panel5.Location = new System.Drawing.Point(9, 6);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(628, 32);
            this.panel5.TabIndex = 8;
            // 
            // btnGPSRefresh
            // 
            this.btnGPSRefresh.Enabled = false;
            this.btnGPSRefresh.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnGPSRefresh.ImageIndex = 0;
            this.btnGPSRefresh.ImageList = this.iListRefresh;
            this.btnGPSRefresh.Location = new System.Drawing.Point(302, 3);
            this.btnGPSRefresh.Name = "btnGPSRefresh";
            this.btnGPSRefresh.Size = new System.Drawing.Size(72, 23);
            this.btnGPSRefresh.TabIndex = 19;
            this.btnGPSRefresh.Text = "Refresh";
            this.btnGPSRefresh.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnGPSRefresh.UseVisualStyleBackColor = true;
            this.btnGPSRefresh.Click += new System.EventHandler(this.btnGPSRefresh_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(178)))), ((int)(((byte)(248)))));
            this.label2.Location = new System.Drawing.Point(184, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(19, 16);
            this.label2.TabIndex = 17;
            this.label2.Text = "to";
            // 
            // dateTimeGPSEnd
            // 
            this.dateTimeGPSEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimeGPSEnd.Location = new System.Drawing.Point(206, 5);
            this.dateTimeGPSEnd.Name = "dateTimeGPSEnd";
            this.dateTimeGPSEnd.Size = new System.Drawing.Size(86, 20);
            this.dateTimeGPSEnd.TabIndex = 16;
            this.dateTimeGPSEnd.ValueChanged += new System.EventHandler(this.dateTimeGrid_ValueChanged);
            // 
            // dateTimeGPSBeg
            // 
            this.dateTimeGPSBeg.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimeGPSBeg.Location = new System.Drawing.Point(92, 5);
            this.dateTimeGPSBeg.Name = "dateTimeGPSBeg";
            this.dateTimeGPSBeg.Size = new System.Drawing.Size(86, 20);
            this.dateTimeGPSBeg.TabIndex = 15;
            this.dateTimeGPSBeg.ValueChanged += new System.EventHandler(this.dateTimeGrid_ValueChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(178)))), ((int)(((byte)(248)))));
            this.label12.Location = new System.Drawing.Point(21, 7);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(69, 16);
            this.label12.TabIndex = 14;
            this.label12.Text = "Date Range:";
            // 
            // tabSensorData
            // 
            this.tabSensorData.Controls.Add(this.btnSensorPrint);
            this.tabSensorData.Controls.Add(this.btnSensortoCVS);
            this.tabSensorData.Controls.Add(this.btnSensortoXLS);
            this.tabSensorData.Controls.Add(this.dGridSensor);
            this.tabSensorData.Controls.Add(this.panel6);
            this.tabSensorData.Location = new System.Drawing.Point(4, 25);
            this.tabSensorData.Name = "tabSensorData";
            this.tabSensorData.Padding = new System.Windows.Forms.Padding(3);
            this.tabSensorData.Size = new System.Drawing.Size(645, 506);
            this.tabSensorData.TabIndex = 3;
            this.tabSensorData.Text = "Sensor Data";
            this.tabSensorData.UseVisualStyleBackColor = true;
            // 
            // btnSensorPrint
            // 
            this.btnSensorPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSensorPrint.Location = new System.Drawing.Point(252, 463);
            this.btnSensorPrint.Name = "btnSensorPrint";
            this.btnSensorPrint.Size = new System.Drawing.Size(109, 23);
            this.btnSensorPrint.TabIndex = 14;
            this.btnSensorPrint.Text = "Print";
            this.btnSensorPrint.UseVisualStyleBackColor = true;
            this.btnSensorPrint.Click += new System.EventHandler(this.btnSensorPrint_Click);
            // 
            // btnSensortoCVS
            // 
            this.btnSensortoCVS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSensortoCVS.Location = new System.Drawing.Point(482, 463);
            this.btnSensortoCVS.Name = "btnSensortoCVS";
            this.btnSensortoCVS.Size = new System.Drawing.Size(109, 23);
            this.btnSensortoCVS.TabIndex = 13;
            this.btnSensortoCVS.Text = "Export to CSV";
            this.btnSensortoCVS.UseVisualStyleBackColor = true;
            this.btnSensortoCVS.Click += new System.EventHandler(this.btnSensortoCVS_Click);
            // 
            // btnSensortoXLS
            // 
            this.btnSensortoXLS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSensortoXLS.Location = new System.Drawing.Point(367, 463);
            this.btnSensortoXLS.Name = "btnSensortoXLS";
            this.btnSensortoXLS.Size = new System.Drawing.Size(109, 23);
            this.btnSensortoXLS.TabIndex = 12;
            this.btnSensortoXLS.Text = "Export to Excel";
            this.btnSensortoXLS.UseVisualStyleBackColor = true;
            this.btnSensortoXLS.Click += new System.EventHandler(this.btnSensortoXLS_Click);
            // 
            // dGridSensor
            // 
            this.dGridSensor.AllowUserToAddRows = false;
            this.dGridSensor.AllowUserToDeleteRows = false;
            this.dGridSensor.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dGridSensor.BackgroundColor = System.Drawing.Color.White;
            this.dGridSensor.ContextMenuStrip = this.rtclkMenuSens;
            this.dGridSensor.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dGridSensor.Location = new System.Drawing.Point(9, 44);
            this.dGridSensor.Name = "dGridSensor";
            this.dGridSensor.ReadOnly = true;
            this.dGridSensor.Size = new System.Drawing.Size(628, 413);
            this.dGridSensor.TabIndex = 11;
            this.dGridSensor.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dGridSensor_CellFormatting);
            this.dGridSensor.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dGridSensor_MouseDown);
            // 
            // rtclkMenuSens
            // 
            this.rtclkMenuSens.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DeleteItemSens});
            this.rtclkMenuSens.Name = "rtclkMenuSens";
            this.rtclkMenuSens.Size = new System.Drawing.Size(108, 26);
            // 
            // DeleteItemSens
            // 
            this.DeleteItemSens.Name = "DeleteItemSens";
            this.DeleteItemSens.Size = new System.Drawing.Size(107, 22);
            this.DeleteItemSens.Text = "Delete";
            this.DeleteItemSens.Click += new System.EventHandler(this.DeleteItemSens_Click);
            // 
            // panel6
            // 
            this.panel6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel6.AutoSize = true;
            this.panel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(61)))), ((int)(((byte)(67)))));
            this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel6.Controls.Add(this.btnSensorRefresh);
            this.panel6.Controls.Add(this.label13);
            this.panel6.Controls.Add(this.dateTimeSensorEnd);
            this.panel6.Controls.Add(this.dateTimeSensorBeg);
            this.panel6.Controls.Add(this.label14);
            this.panel6.Location = new System.Drawing.Point(9, 6);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(628, 32);
            this.panel6.TabIndex = 10;
            // 
            // btnSensorRefresh
            // 
            this.btnSensorRefresh.BackColor = System.Drawing.Color.White;
            this.btnSensorRefresh.Enabled = false;
            this.btnSensorRefresh.FlatAppearance.BorderColor = System.Drawing.Color.Teal;
            this.btnSensorRefresh.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSensorRefresh.ImageIndex = 0;
            this.btnSensorRefresh.ImageList = this.iListRefresh;
            this.btnSensorRefresh.Location = new System.Drawing.Point(302, 3);
            this.btnSensorRefresh.Name = "btnSensorRefresh";
            this.btnSensorRefresh.Size = new System.Drawing.Size(72, 23);
            this.btnSensorRefresh.TabIndex = 20;
            this.btnSensorRefresh.Text = "Refresh";
            this.btnSensorRefresh.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSensorRefresh.UseVisualStyleBackColor = false;
            this.btnSensorRefresh.Click += new System.EventHandler(this.btnSensorRefresh_Click);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(178)))), ((int)(((byte)(248)))));
            this.label13.Location = new System.Drawing.Point(184, 7);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(19, 16);
            this.label13.TabIndex = 17;
            this.label13.Text = "to";
            // 
            // dateTimeSensorEnd
            // 
            this.dateTimeSensorEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimeSensorEnd.Location = new System.Drawing.Point(206, 5);
            this.dateTimeSensorEnd.Name = "dateTimeSensorEnd";
            this.dateTimeSensorEnd.Size = new System.Drawing.Size(86, 20);
            this.dateTimeSensorEnd.TabIndex = 16;
            this.dateTimeSensorEnd.ValueChanged += new System.EventHandler(this.dateTimeGrid_ValueChanged);
            // 
            // dateTimeSensorBeg
            // 
            this.dateTimeSensorBeg.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimeSensorBeg.Location = new System.Drawing.Point(92, 5);
            this.dateTimeSensorBeg.Name = "dateTimeSensorBeg";
            this.dateTimeSensorBeg.Size = new System.Drawing.Size(86, 20);
            this.dateTimeSensorBeg.TabIndex = 15;
            this.dateTimeSensorBeg.ValueChanged += new System.EventHandler(this.dateTimeGrid_ValueChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(178)))), ((int)(((byte)(248)))));
            this.label14.Location = new System.Drawing.Point(21, 7);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(69, 16);
            this.label14.TabIndex = 14;
            this.label14.Text = "Date Range:";
            // 
            // tabMap
            // 
            this.tabMap.Controls.Add(this.groupBox2);
            this.tabMap.Controls.Add(this.groupBox1);
            this.tabMap.Controls.Add(this.btnIdentify);
            this.tabMap.Controls.Add(this.btnPan);
            this.tabMap.Controls.Add(this.btnZoomOut);
            this.tabMap.Controls.Add(this.btnZoomIn);
            this.tabMap.Controls.Add(this.mapImageMain);
            this.tabMap.Location = new System.Drawing.Point(4, 25);
            this.tabMap.Name = "tabMap";
            this.tabMap.Padding = new System.Windows.Forms.Padding(3);
            this.tabMap.Size = new System.Drawing.Size(645, 506);
            this.tabMap.TabIndex = 4;
            this.tabMap.Text = "Map";
            this.tabMap.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label21);
            this.groupBox2.Controls.Add(this.label22);
            this.groupBox2.Controls.Add(this.label20);
            this.groupBox2.Controls.Add(this.btnExportKML);
            this.groupBox2.Controls.Add(this.pictureBox1);
            this.groupBox2.Controls.Add(this.pictureBox3);
            this.groupBox2.Controls.Add(this.btnExportSHP);
            this.groupBox2.Controls.Add(this.chkGPSLine);
            this.groupBox2.Controls.Add(this.chkGPSLayer);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Location = new System.Drawing.Point(6, 203);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(168, 138);
            this.groupBox2.TabIndex = 32;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "GPS Fixes";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(59, 106);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(98, 16);
            this.label21.TabIndex = 35;
            this.label21.Text = "Export To SHP File";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(59, 75);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(100, 16);
            this.label22.TabIndex = 34;
            this.label22.Text = "Export To KML File";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(28, 45);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(98, 16);
            this.label20.TabIndex = 30;
            this.label20.Text = "Display Path Lines";
            // 
            // btnExportKML
            // 
            this.btnExportKML.AutoSize = true;
            this.btnExportKML.Location = new System.Drawing.Point(13, 71);
            this.btnExportKML.Margin = new System.Windows.Forms.Padding(0);
            this.btnExportKML.Name = "btnExportKML";
            this.btnExportKML.Size = new System.Drawing.Size(42, 26);
            this.btnExportKML.TabIndex = 15;
            this.btnExportKML.Text = "KML";
            this.btnExportKML.UseVisualStyleBackColor = true;
            this.btnExportKML.Click += new System.EventHandler(this.btnExportKML_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::elteMex.Properties.Resources.greendot;
            this.pictureBox1.Location = new System.Drawing.Point(107, 29);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(8, 8);
            this.pictureBox1.TabIndex = 18;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::elteMex.Properties.Resources.line;
            this.pictureBox3.Location = new System.Drawing.Point(127, 49);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(8, 8);
            this.pictureBox3.TabIndex = 29;
            this.pictureBox3.TabStop = false;
            // 
            // btnExportSHP
            // 
            this.btnExportSHP.AutoSize = true;
            this.btnExportSHP.Location = new System.Drawing.Point(13, 101);
            this.btnExportSHP.Margin = new System.Windows.Forms.Padding(0);
            this.btnExportSHP.Name = "btnExportSHP";
            this.btnExportSHP.Size = new System.Drawing.Size(42, 26);
            this.btnExportSHP.TabIndex = 14;
            this.btnExportSHP.Text = "SHP";
            this.btnExportSHP.UseVisualStyleBackColor = true;
            this.btnExportSHP.Click += new System.EventHandler(this.btnExportSHP_Click);
            // 
            // chkGPSLine
            // 
            this.chkGPSLine.AutoSize = true;
            this.chkGPSLine.Checked = true;
            this.chkGPSLine.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkGPSLine.Location = new System.Drawing.Point(13, 45);
            this.chkGPSLine.Name = "chkGPSLine";
            this.chkGPSLine.Size = new System.Drawing.Size(15, 14);
            this.chkGPSLine.TabIndex = 28;
            this.chkGPSLine.UseVisualStyleBackColor = true;
            this.chkGPSLine.CheckedChanged += new System.EventHandler(this.chkGPSLine_CheckedChanged);
            // 
            // chkGPSLayer
            // 
            this.chkGPSLayer.AutoSize = true;
            this.chkGPSLayer.Checked = true;
            this.chkGPSLayer.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkGPSLayer.Location = new System.Drawing.Point(13, 25);
            this.chkGPSLayer.Name = "chkGPSLayer";
            this.chkGPSLayer.Size = new System.Drawing.Size(15, 14);
            this.chkGPSLayer.TabIndex = 24;
            this.chkGPSLayer.UseVisualStyleBackColor = true;
            this.chkGPSLayer.CheckedChanged += new System.EventHandler(this.chkGPSLayer_CheckedChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(28, 24);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(77, 16);
            this.label16.TabIndex = 26;
            this.label16.Text = "Display Points";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.label18);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.btnExportDopKML);
            this.groupBox1.Controls.Add(this.pictureBox4);
            this.groupBox1.Controls.Add(this.btnExportDopShp);
            this.groupBox1.Controls.Add(this.pictureBox2);
            this.groupBox1.Controls.Add(this.chkDopplerLayer);
            this.groupBox1.Controls.Add(this.chkDopplerLine);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Location = new System.Drawing.Point(6, 59);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(168, 138);
            this.groupBox1.TabIndex = 31;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Doppler Fixes";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(61, 108);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(98, 16);
            this.label19.TabIndex = 33;
            this.label19.Text = "Export To SHP File";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(61, 77);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(100, 16);
            this.label18.TabIndex = 32;
            this.label18.Text = "Export To KML File";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(28, 45);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(98, 16);
            this.label17.TabIndex = 31;
            this.label17.Text = "Display Path Lines";
            // 
            // btnExportDopKML
            // 
            this.btnExportDopKML.Location = new System.Drawing.Point(13, 72);
            this.btnExportDopKML.Margin = new System.Windows.Forms.Padding(0);
            this.btnExportDopKML.Name = "btnExportDopKML";
            this.btnExportDopKML.Size = new System.Drawing.Size(42, 26);
            this.btnExportDopKML.TabIndex = 20;
            this.btnExportDopKML.Text = "KML";
            this.btnExportDopKML.UseVisualStyleBackColor = true;
            this.btnExportDopKML.Click += new System.EventHandler(this.btnExportDopKML_Click);
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = global::elteMex.Properties.Resources.line;
            this.pictureBox4.Location = new System.Drawing.Point(128, 50);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(8, 8);
            this.pictureBox4.TabIndex = 30;
            this.pictureBox4.TabStop = false;
            // 
            // btnExportDopShp
            // 
            this.btnExportDopShp.Location = new System.Drawing.Point(13, 103);
            this.btnExportDopShp.Margin = new System.Windows.Forms.Padding(0);
            this.btnExportDopShp.Name = "btnExportDopShp";
            this.btnExportDopShp.Size = new System.Drawing.Size(42, 26);
            this.btnExportDopShp.TabIndex = 19;
            this.btnExportDopShp.Text = "SHP";
            this.btnExportDopShp.UseVisualStyleBackColor = true;
            this.btnExportDopShp.Click += new System.EventHandler(this.btnExportDopShp_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::elteMex.Properties.Resources.reddot;
            this.pictureBox2.Location = new System.Drawing.Point(108, 29);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(8, 8);
            this.pictureBox2.TabIndex = 22;
            this.pictureBox2.TabStop = false;
            // 
            // chkDopplerLayer
            // 
            this.chkDopplerLayer.AutoSize = true;
            this.chkDopplerLayer.Checked = true;
            this.chkDopplerLayer.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDopplerLayer.Location = new System.Drawing.Point(13, 25);
            this.chkDopplerLayer.Name = "chkDopplerLayer";
            this.chkDopplerLayer.Size = new System.Drawing.Size(15, 14);
            this.chkDopplerLayer.TabIndex = 23;
            this.chkDopplerLayer.UseVisualStyleBackColor = true;
            this.chkDopplerLayer.CheckedChanged += new System.EventHandler(this.chkDopplerLayer_CheckedChanged);
            // 
            // chkDopplerLine
            // 
            this.chkDopplerLine.AutoSize = true;
            this.chkDopplerLine.Checked = true;
            this.chkDopplerLine.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDopplerLine.Location = new System.Drawing.Point(13, 45);
            this.chkDopplerLine.Name = "chkDopplerLine";
            this.chkDopplerLine.Size = new System.Drawing.Size(15, 14);
            this.chkDopplerLine.TabIndex = 27;
            this.chkDopplerLine.UseVisualStyleBackColor = true;
            this.chkDopplerLine.CheckedChanged += new System.EventHandler(this.chkDopplerLine_CheckedChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(28, 24);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(77, 16);
            this.label15.TabIndex = 25;
            this.label15.Text = "Display Points";
            // 
            // btnIdentify
            // 
            this.btnIdentify.ImageIndex = 3;
            this.btnIdentify.ImageList = this.iListMapTools;
            this.btnIdentify.Location = new System.Drawing.Point(125, 16);
            this.btnIdentify.Name = "btnIdentify";
            this.btnIdentify.Size = new System.Drawing.Size(30, 30);
            this.btnIdentify.TabIndex = 16;
            this.btnIdentify.UseVisualStyleBackColor = true;
            this.btnIdentify.Click += new System.EventHandler(this.btnIdentify_Click);
            // 
            // iListMapTools
            // 
            this.iListMapTools.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iListMapTools.ImageStream")));
            this.iListMapTools.TransparentColor = System.Drawing.Color.Transparent;
            this.iListMapTools.Images.SetKeyName(0, "Zoom In_16x16.png");
            this.iListMapTools.Images.SetKeyName(1, "Zoom Out_16x16.png");
            this.iListMapTools.Images.SetKeyName(2, "Pan--16x16.png");
            this.iListMapTools.Images.SetKeyName(3, "identify.png");
            // 
            // btnPan
            // 
            this.btnPan.ImageIndex = 2;
            this.btnPan.ImageList = this.iListMapTools;
            this.btnPan.Location = new System.Drawing.Point(92, 16);
            this.btnPan.Name = "btnPan";
            this.btnPan.Size = new System.Drawing.Size(30, 30);
            this.btnPan.TabIndex = 3;
            this.btnPan.UseVisualStyleBackColor = true;
            this.btnPan.Click += new System.EventHandler(this.btnPan_Click);
            // 
            // btnZoomOut
            // 
            this.btnZoomOut.BackColor = System.Drawing.Color.Transparent;
            this.btnZoomOut.ImageIndex = 1;
            this.btnZoomOut.ImageList = this.iListMapTools;
            this.btnZoomOut.Location = new System.Drawing.Point(59, 16);
            this.btnZoomOut.Name = "btnZoomOut";
            this.btnZoomOut.Size = new System.Drawing.Size(30, 30);
            this.btnZoomOut.TabIndex = 2;
            this.btnZoomOut.UseVisualStyleBackColor = false;
            this.btnZoomOut.Click += new System.EventHandler(this.btnZoomOut_Click);
            // 
            // btnZoomIn
            // 
            this.btnZoomIn.BackColor = System.Drawing.Color.Gold;
            this.btnZoomIn.ImageIndex = 0;
            this.btnZoomIn.ImageList = this.iListMapTools;
            this.btnZoomIn.Location = new System.Drawing.Point(26, 16);
            this.btnZoomIn.Name = "btnZoomIn";
            this.btnZoomIn.Size = new System.Drawing.Size(30, 30);
            this.btnZoomIn.TabIndex = 1;
            this.btnZoomIn.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.btnZoomIn.UseVisualStyleBackColor = false;
            this.btnZoomIn.Click += new System.EventHandler(this.btnZoomIn_Click);
            // 
            // mapImageMain
            // 
            this.mapImageMain.ActiveTool = SharpMap.Forms.MapImage.Tools.None;
            this.mapImageMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mapImageMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mapImageMain.Cursor = System.Windows.Forms.Cursors.Cross;
            this.mapImageMain.Location = new System.Drawing.Point(183, 10);
            map1.BackColor = System.Drawing.Color.Transparent;
            map1.Center = null;
            map1.Layers = null;
            map1.MapTransform = matrix1;
            map1.MaximumZoom = double.MaxValue;
            map1.MinimumZoom = 0D;
            map1.PixelAspectRatio = 1D;
            map1.Size = new System.Drawing.Size(100, 50);
            map1.Zoom = 1D;
            this.mapImageMain.Map = map1;
            this.mapImageMain.Name = "mapImageMain";
            this.mapImageMain.QueryLayerIndex = 0;
            this.mapImageMain.Size = new System.Drawing.Size(450, 485);
            this.mapImageMain.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.mapImageMain.TabIndex = 0;
            this.mapImageMain.TabStop = false;
            this.mapImageMain.MouseClick += new System.Windows.Forms.MouseEventHandler(this.mapImageMain_MouseClick);
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // iListSymbols
            // 
            this.iListSymbols.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iListSymbols.ImageStream")));
            this.iListSymbols.TransparentColor = System.Drawing.Color.Transparent;
            this.iListSymbols.Images.SetKeyName(0, "greendot.gif");
            this.iListSymbols.Images.SetKeyName(1, "reddot.gif");
            this.iListSymbols.Images.SetKeyName(2, "citydot.gif");
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(872, 580);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.Text = "PTT Tracker";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_Closing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResizeEnd += new System.EventHandler(this.Form1_Resize);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgBigLogo)).EndInit();
            this.tabMain.ResumeLayout(false);
            this.tabConnectionProperties.ResumeLayout(false);
            this.tabConnectionProperties.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.Panel2.ResumeLayout(false);
            this.Panel2.PerformLayout();
            this.Panel1.ResumeLayout(false);
            this.Panel1.PerformLayout();
            this.tabDoppler.ResumeLayout(false);
            this.tabDoppler.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGridDoppler)).EndInit();
            this.rtclkMnuDop.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.tabGPSfix.ResumeLayout(false);
            this.tabGPSfix.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGridGPS)).EndInit();
            this.rtclkMenuGPS.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.tabSensorData.ResumeLayout(false);
            this.tabSensorData.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGridSensor)).EndInit();
            this.rtclkMenuSens.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.tabMap.ResumeLayout(false);
            this.tabMap.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapImageMain)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        internal System.Windows.Forms.TabControl tabMain;
        internal System.Windows.Forms.TabPage tabConnectionProperties;
        internal System.Windows.Forms.Label Label4;
        internal System.Windows.Forms.Panel Panel2;
        internal System.Windows.Forms.TextBox tbFileWithPath;
        internal System.Windows.Forms.Button btnGetFile;
        internal System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.Panel Panel1;
        internal System.Windows.Forms.Button btnCancelTelnet;
        internal System.Windows.Forms.Button btnStartTelnet;
        internal System.Windows.Forms.TextBox tbTelnetDisplay;
        internal System.Windows.Forms.TextBox tbPassword;
        internal System.Windows.Forms.TextBox tbUsername;
        internal System.Windows.Forms.Label lblPassword;
        internal System.Windows.Forms.Label lblUsername;
        internal System.Windows.Forms.ComboBox cmboArgos;
        internal System.Windows.Forms.Label lblArgosProcess;
        internal System.Windows.Forms.Label lblStatistics;
        internal System.Windows.Forms.TabPage tabDoppler;
        internal System.Windows.Forms.TabPage tabGPSfix;
        internal System.Windows.Forms.TabPage tabSensorData;
        internal System.Windows.Forms.TabPage tabMap;
        internal System.Windows.Forms.Label lblDataFormat;
        private System.Windows.Forms.ComboBox cmboDataFormat;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        internal System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.TextBox tbConnName;
        internal System.Windows.Forms.Label label5;
        internal System.Windows.Forms.Label lblConnLastAccess;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.Label lblDateRange;
        internal System.Windows.Forms.Button btnLoadData;
        internal System.Windows.Forms.Button btnUpdateConnName;
        private System.Windows.Forms.TextBox tbProgramNum;
        internal System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cmboDateRange;
        internal System.Windows.Forms.Button btnShowFile;
        internal System.Windows.Forms.Label label9;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.ImageList treeImages;
        internal System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.DateTimePicker dateTimeDopplerBeg;
        internal System.Windows.Forms.Label label11;
        internal System.Windows.Forms.Button btnDopplerToXLS;
        internal System.Windows.Forms.Label label10;
        private System.Windows.Forms.DateTimePicker dateTimeDopplerEnd;
        private System.Windows.Forms.DataGridView dGridDoppler;
        private System.Windows.Forms.TreeView treeConnections;
        internal System.Windows.Forms.Button btnDopplerToCSV;
        private SharpMap.Forms.MapImage mapImageMain;
        private System.Windows.Forms.Button btnPan;
        private System.Windows.Forms.Button btnZoomOut;
        private System.Windows.Forms.Button btnZoomIn;
        internal System.Windows.Forms.ToolStripButton tsBtnNewConnection;
        private System.Windows.Forms.ToolStripDropDownButton tsDropConfig;
        private System.Windows.Forms.ToolStripMenuItem changeDatabaseToolStripMenuItem;
        private System.Windows.Forms.DataGridView dGridGPS;
        internal System.Windows.Forms.Panel panel5;
        internal System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dateTimeGPSEnd;
        private System.Windows.Forms.DateTimePicker dateTimeGPSBeg;
        internal System.Windows.Forms.Label label12;
        private System.Windows.Forms.DataGridView dGridSensor;
        internal System.Windows.Forms.Panel panel6;
        internal System.Windows.Forms.Label label13;
        private System.Windows.Forms.DateTimePicker dateTimeSensorEnd;
        private System.Windows.Forms.DateTimePicker dateTimeSensorBeg;
        internal System.Windows.Forms.Label label14;
        internal System.Windows.Forms.Button btnGPStoCSV;
        internal System.Windows.Forms.Button btnGPStoXLS;
        internal System.Windows.Forms.Button btnSensortoCVS;
        internal System.Windows.Forms.Button btnSensortoXLS;
        private System.Windows.Forms.Button btnDopplerRefresh;
        private System.Windows.Forms.Button btnGPSRefresh;
        private System.Windows.Forms.Button btnSensorRefresh;
        private System.Windows.Forms.ImageList iListRefresh;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        internal System.Windows.Forms.Button btnExportKML;
        internal System.Windows.Forms.Button btnExportSHP;
        private System.Windows.Forms.ImageList iListSymbols;
        internal System.Windows.Forms.ToolStripDropDownButton tsBtnHelp;
        private System.Windows.Forms.ToolStripMenuItem helpDocumentToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ImageList iListMapTools;
        private System.Windows.Forms.Button btnIdentify;
        private System.Windows.Forms.ImageList iListTelnet;
        internal System.Windows.Forms.Button btnDopplerPrint;
        private System.Drawing.Printing.PrintDocument printGridDoc;
        internal System.Windows.Forms.Button btnGPSPrint;
        internal System.Windows.Forms.Button btnSensorPrint;
        private System.Windows.Forms.Button btnDeleteConn;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button btnExportDopShp;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Button btnExportDopKML;
        private System.Windows.Forms.ToolStripMenuItem createBackupDatabaseToolStripMenuItem;
        internal System.Windows.Forms.Label label7;
        private System.Windows.Forms.ToolStripMenuItem createNewDatabaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem currentDatabaseLocationToolStripMenuItem;
        private System.Windows.Forms.Label lblTelnetStatus;
        private System.Windows.Forms.Label lblCheckAll;
        private System.Windows.Forms.Label lblUncheckAll;
        private System.Windows.Forms.Label label6;
        internal System.Windows.Forms.PictureBox imgBigLogo;
        private System.Windows.Forms.CheckBox chkGPSLayer;
        private System.Windows.Forms.CheckBox chkDopplerLayer;
        private System.Windows.Forms.ContextMenuStrip rtclkMnuDop;
        private System.Windows.Forms.ToolStripMenuItem DeleteItemDop;
        private System.Windows.Forms.ContextMenuStrip rtclkMenuGPS;
        private System.Windows.Forms.ToolStripMenuItem DeleteItemGPS;
        private System.Windows.Forms.ContextMenuStrip rtclkMenuSens;
        private System.Windows.Forms.ToolStripMenuItem DeleteItemSens;
        private System.Windows.Forms.CheckBox chkGPSLine;
        private System.Windows.Forms.CheckBox chkDopplerLine;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ToolStripMenuItem changeLogFilePathToolStripMenuItem;
    }
}
