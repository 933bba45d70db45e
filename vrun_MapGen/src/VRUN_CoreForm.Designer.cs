namespace VRUN
{
    partial class VRUN_CoreForm
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VRUN_CoreForm));
            this.pnLevelGridFormAnchor = new System.Windows.Forms.Panel();
            this.pnAllRoomTemplates = new System.Windows.Forms.Panel();
            this.cbSave = new System.Windows.Forms.CheckBox();
            this.cbLoad = new System.Windows.Forms.CheckBox();
            this.btnNewRoom = new System.Windows.Forms.Button();
            this.RefreshRooms = new System.Windows.Forms.Button();
            this.btnSaveRoom = new System.Windows.Forms.Button();
            this.btnDeleteRoom = new System.Windows.Forms.Button();
            this.btnLoadRoom = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.lbRoomTemplates = new System.Windows.Forms.ListBox();
            this.pnRoomSettings = new System.Windows.Forms.Panel();
            this.label12 = new System.Windows.Forms.Label();
            this.tbAuthorName = new System.Windows.Forms.TextBox();
            this.btnRoomAction = new System.Windows.Forms.Button();
            this.cbRoomType = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.tbLevelName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cbLockedChallengesRoom = new System.Windows.Forms.CheckBox();
            this.cbLayerLevel = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cbLeftDoorSignature = new System.Windows.Forms.ComboBox();
            this.cbTopDoorSignature = new System.Windows.Forms.ComboBox();
            this.cbRightDoorSignature = new System.Windows.Forms.ComboBox();
            this.cbBottomDoorSignature = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pnGenerator = new System.Windows.Forms.Panel();
            this.btnGuide = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.tbAutoResourcesPath = new System.Windows.Forms.TextBox();
            this.btnEditWebServerConfig = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnLaunchGame = new System.Windows.Forms.Button();
            this.tbWebServerReadPath = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.tbWebServerWritePath = new System.Windows.Forms.TextBox();
            this.btnRestartTestGame = new System.Windows.Forms.Button();
            this.btnGenerateMap = new System.Windows.Forms.Button();
            this.btnTestCurrentRoom = new System.Windows.Forms.Button();
            this.btnStopGameFrame = new System.Windows.Forms.Button();
            this.pnTileSelectorAnchor = new System.Windows.Forms.Panel();
            this.pnSelectedTileDesc = new System.Windows.Forms.Panel();
            this.lbTileDescription = new System.Windows.Forms.Label();
            this.pbTileDescription = new System.Windows.Forms.PictureBox();
            this.pnStartTest = new System.Windows.Forms.Panel();
            this.nmPower = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.pnEndTest = new System.Windows.Forms.Panel();
            this.pnAllRoomTemplates.SuspendLayout();
            this.pnRoomSettings.SuspendLayout();
            this.pnGenerator.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnSelectedTileDesc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbTileDescription)).BeginInit();
            this.pnStartTest.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmPower)).BeginInit();
            this.pnEndTest.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnLevelGridFormAnchor
            // 
            this.pnLevelGridFormAnchor.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.pnLevelGridFormAnchor.Location = new System.Drawing.Point(8, 206);
            this.pnLevelGridFormAnchor.Name = "pnLevelGridFormAnchor";
            this.pnLevelGridFormAnchor.Size = new System.Drawing.Size(786, 448);
            this.pnLevelGridFormAnchor.TabIndex = 0;
            // 
            // pnAllRoomTemplates
            // 
            this.pnAllRoomTemplates.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.pnAllRoomTemplates.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.pnAllRoomTemplates.Controls.Add(this.cbSave);
            this.pnAllRoomTemplates.Controls.Add(this.cbLoad);
            this.pnAllRoomTemplates.Controls.Add(this.btnNewRoom);
            this.pnAllRoomTemplates.Controls.Add(this.RefreshRooms);
            this.pnAllRoomTemplates.Controls.Add(this.btnSaveRoom);
            this.pnAllRoomTemplates.Controls.Add(this.btnDeleteRoom);
            this.pnAllRoomTemplates.Controls.Add(this.btnLoadRoom);
            this.pnAllRoomTemplates.Controls.Add(this.label7);
            this.pnAllRoomTemplates.Controls.Add(this.lbRoomTemplates);
            this.pnAllRoomTemplates.Location = new System.Drawing.Point(802, 8);
            this.pnAllRoomTemplates.Name = "pnAllRoomTemplates";
            this.pnAllRoomTemplates.Size = new System.Drawing.Size(288, 377);
            this.pnAllRoomTemplates.TabIndex = 1;
            // 
            // cbSave
            // 
            this.cbSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbSave.AutoSize = true;
            this.cbSave.Enabled = false;
            this.cbSave.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.cbSave.ForeColor = System.Drawing.Color.White;
            this.cbSave.Location = new System.Drawing.Point(149, 348);
            this.cbSave.Name = "cbSave";
            this.cbSave.Size = new System.Drawing.Size(15, 14);
            this.cbSave.TabIndex = 150;
            this.cbSave.UseVisualStyleBackColor = true;
            this.cbSave.CheckedChanged += new System.EventHandler(this.cbSave_CheckedChanged);
            // 
            // cbLoad
            // 
            this.cbLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbLoad.AutoSize = true;
            this.cbLoad.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.cbLoad.ForeColor = System.Drawing.Color.White;
            this.cbLoad.Location = new System.Drawing.Point(76, 347);
            this.cbLoad.Name = "cbLoad";
            this.cbLoad.Size = new System.Drawing.Size(15, 14);
            this.cbLoad.TabIndex = 149;
            this.cbLoad.UseVisualStyleBackColor = true;
            this.cbLoad.CheckedChanged += new System.EventHandler(this.cbLoad_CheckedChanged);
            // 
            // btnNewRoom
            // 
            this.btnNewRoom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNewRoom.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.btnNewRoom.FlatAppearance.BorderSize = 0;
            this.btnNewRoom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNewRoom.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.btnNewRoom.ForeColor = System.Drawing.Color.Black;
            this.btnNewRoom.Location = new System.Drawing.Point(16, 343);
            this.btnNewRoom.Name = "btnNewRoom";
            this.btnNewRoom.Size = new System.Drawing.Size(41, 22);
            this.btnNewRoom.TabIndex = 126;
            this.btnNewRoom.TabStop = false;
            this.btnNewRoom.Text = "New";
            this.btnNewRoom.UseVisualStyleBackColor = false;
            this.btnNewRoom.Click += new System.EventHandler(this.btnNewRoom_Click);
            // 
            // RefreshRooms
            // 
            this.RefreshRooms.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.RefreshRooms.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            this.RefreshRooms.FlatAppearance.BorderSize = 0;
            this.RefreshRooms.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.RefreshRooms.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.RefreshRooms.ForeColor = System.Drawing.Color.Black;
            this.RefreshRooms.Location = new System.Drawing.Point(194, 14);
            this.RefreshRooms.Name = "RefreshRooms";
            this.RefreshRooms.Size = new System.Drawing.Size(80, 22);
            this.RefreshRooms.TabIndex = 125;
            this.RefreshRooms.TabStop = false;
            this.RefreshRooms.Text = "Refresh";
            this.RefreshRooms.UseVisualStyleBackColor = false;
            this.RefreshRooms.Click += new System.EventHandler(this.RefreshRooms_Click);
            // 
            // btnSaveRoom
            // 
            this.btnSaveRoom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSaveRoom.BackColor = System.Drawing.Color.OrangeRed;
            this.btnSaveRoom.FlatAppearance.BorderSize = 0;
            this.btnSaveRoom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveRoom.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.btnSaveRoom.ForeColor = System.Drawing.Color.Black;
            this.btnSaveRoom.Location = new System.Drawing.Point(164, 343);
            this.btnSaveRoom.Name = "btnSaveRoom";
            this.btnSaveRoom.Size = new System.Drawing.Size(41, 22);
            this.btnSaveRoom.TabIndex = 124;
            this.btnSaveRoom.TabStop = false;
            this.btnSaveRoom.Text = "Save";
            this.btnSaveRoom.UseVisualStyleBackColor = false;
            this.btnSaveRoom.Click += new System.EventHandler(this.btnSaveRoom_Click);
            // 
            // btnDeleteRoom
            // 
            this.btnDeleteRoom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDeleteRoom.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.btnDeleteRoom.FlatAppearance.BorderSize = 0;
            this.btnDeleteRoom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeleteRoom.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.btnDeleteRoom.ForeColor = System.Drawing.Color.Black;
            this.btnDeleteRoom.Location = new System.Drawing.Point(224, 343);
            this.btnDeleteRoom.Name = "btnDeleteRoom";
            this.btnDeleteRoom.Size = new System.Drawing.Size(50, 22);
            this.btnDeleteRoom.TabIndex = 123;
            this.btnDeleteRoom.TabStop = false;
            this.btnDeleteRoom.Text = "Delete";
            this.btnDeleteRoom.UseVisualStyleBackColor = false;
            this.btnDeleteRoom.Click += new System.EventHandler(this.btnDeleteRoom_Click);
            // 
            // btnLoadRoom
            // 
            this.btnLoadRoom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnLoadRoom.BackColor = System.Drawing.Color.Orange;
            this.btnLoadRoom.FlatAppearance.BorderSize = 0;
            this.btnLoadRoom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLoadRoom.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.btnLoadRoom.ForeColor = System.Drawing.Color.Black;
            this.btnLoadRoom.Location = new System.Drawing.Point(91, 343);
            this.btnLoadRoom.Name = "btnLoadRoom";
            this.btnLoadRoom.Size = new System.Drawing.Size(44, 22);
            this.btnLoadRoom.TabIndex = 122;
            this.btnLoadRoom.TabStop = false;
            this.btnLoadRoom.Text = "Load";
            this.btnLoadRoom.UseVisualStyleBackColor = false;
            this.btnLoadRoom.Click += new System.EventHandler(this.btnLoadRoom_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(13, 14);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(149, 25);
            this.label7.TabIndex = 82;
            this.label7.Text = "Room Templates";
            // 
            // lbRoomTemplates
            // 
            this.lbRoomTemplates.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lbRoomTemplates.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.lbRoomTemplates.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbRoomTemplates.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.lbRoomTemplates.ForeColor = System.Drawing.Color.White;
            this.lbRoomTemplates.FormattingEnabled = true;
            this.lbRoomTemplates.IntegralHeight = false;
            this.lbRoomTemplates.ItemHeight = 17;
            this.lbRoomTemplates.Location = new System.Drawing.Point(16, 40);
            this.lbRoomTemplates.Name = "lbRoomTemplates";
            this.lbRoomTemplates.ScrollAlwaysVisible = true;
            this.lbRoomTemplates.Size = new System.Drawing.Size(258, 300);
            this.lbRoomTemplates.TabIndex = 81;
            this.lbRoomTemplates.Tag = "color:normal";
            this.lbRoomTemplates.SelectedIndexChanged += new System.EventHandler(this.lbRoomTemplates_SelectedIndexChanged);
            // 
            // pnRoomSettings
            // 
            this.pnRoomSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnRoomSettings.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.pnRoomSettings.Controls.Add(this.label12);
            this.pnRoomSettings.Controls.Add(this.tbAuthorName);
            this.pnRoomSettings.Controls.Add(this.btnRoomAction);
            this.pnRoomSettings.Controls.Add(this.cbRoomType);
            this.pnRoomSettings.Controls.Add(this.label8);
            this.pnRoomSettings.Controls.Add(this.checkBox4);
            this.pnRoomSettings.Controls.Add(this.checkBox3);
            this.pnRoomSettings.Controls.Add(this.checkBox2);
            this.pnRoomSettings.Controls.Add(this.checkBox1);
            this.pnRoomSettings.Controls.Add(this.tbLevelName);
            this.pnRoomSettings.Controls.Add(this.label6);
            this.pnRoomSettings.Controls.Add(this.cbLockedChallengesRoom);
            this.pnRoomSettings.Controls.Add(this.cbLayerLevel);
            this.pnRoomSettings.Controls.Add(this.label5);
            this.pnRoomSettings.Controls.Add(this.cbLeftDoorSignature);
            this.pnRoomSettings.Controls.Add(this.cbTopDoorSignature);
            this.pnRoomSettings.Controls.Add(this.cbRightDoorSignature);
            this.pnRoomSettings.Controls.Add(this.cbBottomDoorSignature);
            this.pnRoomSettings.Controls.Add(this.label4);
            this.pnRoomSettings.Controls.Add(this.label3);
            this.pnRoomSettings.Controls.Add(this.label2);
            this.pnRoomSettings.Controls.Add(this.label1);
            this.pnRoomSettings.Location = new System.Drawing.Point(802, 391);
            this.pnRoomSettings.Name = "pnRoomSettings";
            this.pnRoomSettings.Size = new System.Drawing.Size(288, 263);
            this.pnRoomSettings.TabIndex = 3;
            this.pnRoomSettings.Paint += new System.Windows.Forms.PaintEventHandler(this.pnRoomSettings_Paint);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.label12.ForeColor = System.Drawing.Color.White;
            this.label12.Location = new System.Drawing.Point(8, 178);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(77, 13);
            this.label12.TabIndex = 157;
            this.label12.Text = "Author name:";
            // 
            // tbAuthorName
            // 
            this.tbAuthorName.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.tbAuthorName.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.tbAuthorName.ForeColor = System.Drawing.Color.White;
            this.tbAuthorName.Location = new System.Drawing.Point(91, 172);
            this.tbAuthorName.Name = "tbAuthorName";
            this.tbAuthorName.Size = new System.Drawing.Size(182, 25);
            this.tbAuthorName.TabIndex = 156;
            this.tbAuthorName.TextChanged += new System.EventHandler(this.tbAuthorName_TextChanged);
            // 
            // btnRoomAction
            // 
            this.btnRoomAction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRoomAction.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.btnRoomAction.FlatAppearance.BorderSize = 0;
            this.btnRoomAction.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRoomAction.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.btnRoomAction.ForeColor = System.Drawing.Color.Black;
            this.btnRoomAction.Location = new System.Drawing.Point(247, 11);
            this.btnRoomAction.Name = "btnRoomAction";
            this.btnRoomAction.Size = new System.Drawing.Size(27, 25);
            this.btnRoomAction.TabIndex = 127;
            this.btnRoomAction.TabStop = false;
            this.btnRoomAction.Text = "!";
            this.btnRoomAction.UseVisualStyleBackColor = false;
            this.btnRoomAction.Click += new System.EventHandler(this.btnRoomAction_Click);
            this.btnRoomAction.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnRoomAction_MouseClick);
            // 
            // cbRoomType
            // 
            this.cbRoomType.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.cbRoomType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRoomType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbRoomType.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.cbRoomType.ForeColor = System.Drawing.Color.White;
            this.cbRoomType.FormattingEnabled = true;
            this.cbRoomType.Items.AddRange(new object[] {
            "ROOM",
            "START",
            "DUNGEON_ROOM"});
            this.cbRoomType.Location = new System.Drawing.Point(91, 224);
            this.cbRoomType.Name = "cbRoomType";
            this.cbRoomType.Size = new System.Drawing.Size(182, 25);
            this.cbRoomType.TabIndex = 155;
            this.cbRoomType.TabStop = false;
            this.cbRoomType.Tag = "color:dark";
            this.cbRoomType.Visible = false;
            this.cbRoomType.SelectedIndexChanged += new System.EventHandler(this.cbRoomType_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Location = new System.Drawing.Point(8, 229);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(66, 13);
            this.label8.TabIndex = 154;
            this.label8.Text = "Room Type:";
            this.label8.Visible = false;
            // 
            // checkBox4
            // 
            this.checkBox4.AutoSize = true;
            this.checkBox4.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.checkBox4.ForeColor = System.Drawing.Color.White;
            this.checkBox4.Location = new System.Drawing.Point(216, 144);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new System.Drawing.Size(64, 17);
            this.checkBox4.TabIndex = 153;
            this.checkBox4.Text = "NoLock";
            this.checkBox4.UseVisualStyleBackColor = true;
            this.checkBox4.Visible = false;
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.checkBox3.ForeColor = System.Drawing.Color.White;
            this.checkBox3.Location = new System.Drawing.Point(216, 117);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(64, 17);
            this.checkBox3.TabIndex = 152;
            this.checkBox3.Text = "NoLock";
            this.checkBox3.UseVisualStyleBackColor = true;
            this.checkBox3.Visible = false;
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.checkBox2.ForeColor = System.Drawing.Color.White;
            this.checkBox2.Location = new System.Drawing.Point(217, 91);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(64, 17);
            this.checkBox2.TabIndex = 151;
            this.checkBox2.Text = "NoLock";
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.Visible = false;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.checkBox1.ForeColor = System.Drawing.Color.White;
            this.checkBox1.Location = new System.Drawing.Point(217, 64);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(64, 17);
            this.checkBox1.TabIndex = 150;
            this.checkBox1.Text = "NoLock";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.Visible = false;
            // 
            // tbLevelName
            // 
            this.tbLevelName.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.tbLevelName.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.tbLevelName.ForeColor = System.Drawing.Color.White;
            this.tbLevelName.Location = new System.Drawing.Point(91, 198);
            this.tbLevelName.Name = "tbLevelName";
            this.tbLevelName.Size = new System.Drawing.Size(182, 25);
            this.tbLevelName.TabIndex = 0;
            this.tbLevelName.TextChanged += new System.EventHandler(this.tbLevelName_TextChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(8, 202);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(67, 13);
            this.label6.TabIndex = 149;
            this.label6.Text = "Level Name:";
            // 
            // cbLockedChallengesRoom
            // 
            this.cbLockedChallengesRoom.AutoSize = true;
            this.cbLockedChallengesRoom.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.cbLockedChallengesRoom.ForeColor = System.Drawing.Color.White;
            this.cbLockedChallengesRoom.Location = new System.Drawing.Point(14, 39);
            this.cbLockedChallengesRoom.Name = "cbLockedChallengesRoom";
            this.cbLockedChallengesRoom.Size = new System.Drawing.Size(150, 17);
            this.cbLockedChallengesRoom.TabIndex = 148;
            this.cbLockedChallengesRoom.Text = "Locked Challenge Room";
            this.cbLockedChallengesRoom.UseVisualStyleBackColor = true;
            this.cbLockedChallengesRoom.CheckedChanged += new System.EventHandler(this.cbLockedChallengesRoom_CheckedChanged);
            // 
            // cbLayerLevel
            // 
            this.cbLayerLevel.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.cbLayerLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLayerLevel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbLayerLevel.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.cbLayerLevel.ForeColor = System.Drawing.Color.White;
            this.cbLayerLevel.FormattingEnabled = true;
            this.cbLayerLevel.Items.AddRange(new object[] {
            "BASE",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9"});
            this.cbLayerLevel.Location = new System.Drawing.Point(110, 11);
            this.cbLayerLevel.Name = "cbLayerLevel";
            this.cbLayerLevel.Size = new System.Drawing.Size(134, 25);
            this.cbLayerLevel.TabIndex = 147;
            this.cbLayerLevel.TabStop = false;
            this.cbLayerLevel.Tag = "color:dark";
            this.cbLayerLevel.SelectedIndexChanged += new System.EventHandler(this.cbLayerLevel_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(9, 15);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(98, 13);
            this.label5.TabIndex = 146;
            this.label5.Text = "Editor Layer Level:";
            // 
            // cbLeftDoorSignature
            // 
            this.cbLeftDoorSignature.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.cbLeftDoorSignature.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLeftDoorSignature.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbLeftDoorSignature.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.cbLeftDoorSignature.ForeColor = System.Drawing.Color.White;
            this.cbLeftDoorSignature.FormattingEnabled = true;
            this.cbLeftDoorSignature.Items.AddRange(new object[] {
            "0:0",
            "1:3",
            "5:4",
            "10:3"});
            this.cbLeftDoorSignature.Location = new System.Drawing.Point(144, 58);
            this.cbLeftDoorSignature.Name = "cbLeftDoorSignature";
            this.cbLeftDoorSignature.Size = new System.Drawing.Size(66, 25);
            this.cbLeftDoorSignature.TabIndex = 145;
            this.cbLeftDoorSignature.TabStop = false;
            this.cbLeftDoorSignature.Tag = "color:dark";
            this.cbLeftDoorSignature.SelectedIndexChanged += new System.EventHandler(this.cbLeftDoorSignature_SelectedIndexChanged);
            // 
            // cbTopDoorSignature
            // 
            this.cbTopDoorSignature.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.cbTopDoorSignature.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTopDoorSignature.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbTopDoorSignature.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.cbTopDoorSignature.ForeColor = System.Drawing.Color.White;
            this.cbTopDoorSignature.FormattingEnabled = true;
            this.cbTopDoorSignature.Items.AddRange(new object[] {
            "0:0",
            "1:3",
            "6:4",
            "12:3"});
            this.cbTopDoorSignature.Location = new System.Drawing.Point(144, 114);
            this.cbTopDoorSignature.Name = "cbTopDoorSignature";
            this.cbTopDoorSignature.Size = new System.Drawing.Size(66, 25);
            this.cbTopDoorSignature.TabIndex = 144;
            this.cbTopDoorSignature.TabStop = false;
            this.cbTopDoorSignature.Tag = "color:dark";
            this.cbTopDoorSignature.SelectedIndexChanged += new System.EventHandler(this.cbTopDoorSignature_SelectedIndexChanged);
            // 
            // cbRightDoorSignature
            // 
            this.cbRightDoorSignature.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.cbRightDoorSignature.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRightDoorSignature.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbRightDoorSignature.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.cbRightDoorSignature.ForeColor = System.Drawing.Color.White;
            this.cbRightDoorSignature.FormattingEnabled = true;
            this.cbRightDoorSignature.Items.AddRange(new object[] {
            "0:0",
            "1:3",
            "5:4",
            "10:3"});
            this.cbRightDoorSignature.Location = new System.Drawing.Point(144, 86);
            this.cbRightDoorSignature.Name = "cbRightDoorSignature";
            this.cbRightDoorSignature.Size = new System.Drawing.Size(66, 25);
            this.cbRightDoorSignature.TabIndex = 143;
            this.cbRightDoorSignature.TabStop = false;
            this.cbRightDoorSignature.Tag = "color:dark";
            this.cbRightDoorSignature.SelectedIndexChanged += new System.EventHandler(this.cbRightDoorSignature_SelectedIndexChanged);
            // 
            // cbBottomDoorSignature
            // 
            this.cbBottomDoorSignature.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.cbBottomDoorSignature.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBottomDoorSignature.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbBottomDoorSignature.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.cbBottomDoorSignature.ForeColor = System.Drawing.Color.White;
            this.cbBottomDoorSignature.FormattingEnabled = true;
            this.cbBottomDoorSignature.Items.AddRange(new object[] {
            "0:0",
            "1:3",
            "6:4",
            "12:3"});
            this.cbBottomDoorSignature.Location = new System.Drawing.Point(144, 141);
            this.cbBottomDoorSignature.Name = "cbBottomDoorSignature";
            this.cbBottomDoorSignature.Size = new System.Drawing.Size(66, 25);
            this.cbBottomDoorSignature.TabIndex = 142;
            this.cbBottomDoorSignature.TabStop = false;
            this.cbBottomDoorSignature.Tag = "color:dark";
            this.cbBottomDoorSignature.SelectedIndexChanged += new System.EventHandler(this.cbBottomDoorSignature_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(8, 145);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(129, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Bottom Door Signature:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(9, 90);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(120, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Right Door Signature:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(8, 118);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(111, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Top Door Signature:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(8, 61);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(111, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Left Door Signature:";
            // 
            // pnGenerator
            // 
            this.pnGenerator.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.pnGenerator.Controls.Add(this.btnGuide);
            this.pnGenerator.Controls.Add(this.label13);
            this.pnGenerator.Controls.Add(this.label9);
            this.pnGenerator.Controls.Add(this.tbAutoResourcesPath);
            this.pnGenerator.Controls.Add(this.btnEditWebServerConfig);
            this.pnGenerator.Controls.Add(this.btnExit);
            this.pnGenerator.Controls.Add(this.pictureBox1);
            this.pnGenerator.Controls.Add(this.btnLaunchGame);
            this.pnGenerator.Controls.Add(this.tbWebServerReadPath);
            this.pnGenerator.Controls.Add(this.label11);
            this.pnGenerator.Controls.Add(this.label10);
            this.pnGenerator.Controls.Add(this.tbWebServerWritePath);
            this.pnGenerator.Location = new System.Drawing.Point(7, 8);
            this.pnGenerator.Name = "pnGenerator";
            this.pnGenerator.Size = new System.Drawing.Size(787, 86);
            this.pnGenerator.TabIndex = 2;
            this.pnGenerator.Paint += new System.Windows.Forms.PaintEventHandler(this.pnGenerator_Paint);
            // 
            // btnGuide
            // 
            this.btnGuide.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGuide.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.btnGuide.FlatAppearance.BorderSize = 0;
            this.btnGuide.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGuide.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGuide.ForeColor = System.Drawing.Color.Black;
            this.btnGuide.Location = new System.Drawing.Point(241, 54);
            this.btnGuide.Name = "btnGuide";
            this.btnGuide.Size = new System.Drawing.Size(163, 25);
            this.btnGuide.TabIndex = 143;
            this.btnGuide.TabStop = false;
            this.btnGuide.Text = "Room Designer Guide";
            this.btnGuide.UseVisualStyleBackColor = false;
            this.btnGuide.Click += new System.EventHandler(this.btnGuide_Click);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.ForeColor = System.Drawing.Color.White;
            this.label13.Location = new System.Drawing.Point(498, 67);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(99, 13);
            this.label13.TabIndex = 142;
            this.label13.Text = "from VRUN_BUILD";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.Location = new System.Drawing.Point(503, 54);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(82, 13);
            this.label9.TabIndex = 141;
            this.label9.Text = "Auto-update res";
            // 
            // tbAutoResourcesPath
            // 
            this.tbAutoResourcesPath.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.tbAutoResourcesPath.Enabled = false;
            this.tbAutoResourcesPath.ForeColor = System.Drawing.Color.White;
            this.tbAutoResourcesPath.Location = new System.Drawing.Point(598, 59);
            this.tbAutoResourcesPath.Name = "tbAutoResourcesPath";
            this.tbAutoResourcesPath.Size = new System.Drawing.Size(138, 20);
            this.tbAutoResourcesPath.TabIndex = 140;
            this.tbAutoResourcesPath.TextChanged += new System.EventHandler(this.tbAutoResourcesPath_TextChanged);
            this.tbAutoResourcesPath.Leave += new System.EventHandler(this.tbAutoResourcesPath_Leave);
            // 
            // btnEditWebServerConfig
            // 
            this.btnEditWebServerConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEditWebServerConfig.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            this.btnEditWebServerConfig.FlatAppearance.BorderSize = 0;
            this.btnEditWebServerConfig.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEditWebServerConfig.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.btnEditWebServerConfig.ForeColor = System.Drawing.Color.Black;
            this.btnEditWebServerConfig.Location = new System.Drawing.Point(742, 8);
            this.btnEditWebServerConfig.Name = "btnEditWebServerConfig";
            this.btnEditWebServerConfig.Size = new System.Drawing.Size(39, 71);
            this.btnEditWebServerConfig.TabIndex = 126;
            this.btnEditWebServerConfig.TabStop = false;
            this.btnEditWebServerConfig.Text = "Edit";
            this.btnEditWebServerConfig.UseVisualStyleBackColor = false;
            this.btnEditWebServerConfig.Click += new System.EventHandler(this.btnEditWebServerConfig_Click);
            // 
            // btnExit
            // 
            this.btnExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExit.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
            this.btnExit.FlatAppearance.BorderSize = 0;
            this.btnExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExit.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExit.ForeColor = System.Drawing.Color.Black;
            this.btnExit.Location = new System.Drawing.Point(410, 10);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(82, 69);
            this.btnExit.TabIndex = 139;
            this.btnExit.TabStop = false;
            this.btnExit.Text = "Exit VRUN Designer";
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::vrun_MapGen.Properties.Resources.design2x;
            this.pictureBox1.Location = new System.Drawing.Point(4, 2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(235, 87);
            this.pictureBox1.TabIndex = 131;
            this.pictureBox1.TabStop = false;
            // 
            // btnLaunchGame
            // 
            this.btnLaunchGame.BackColor = System.Drawing.Color.FromArgb(255, 192, 128);
            this.btnLaunchGame.FlatAppearance.BorderSize = 0;
            this.btnLaunchGame.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLaunchGame.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            this.btnLaunchGame.ForeColor = System.Drawing.Color.Black;
            this.btnLaunchGame.Location = new System.Drawing.Point(241, 10);
            this.btnLaunchGame.Name = "btnLaunchGame";
            this.btnLaunchGame.Size = new System.Drawing.Size(163, 38);
            this.btnLaunchGame.TabIndex = 137;
            this.btnLaunchGame.TabStop = false;
            this.btnLaunchGame.Tag = "VRUN_Core.tForm.gwb.Visible = false;";
            this.btnLaunchGame.Text = "Leave designer and switch to game mode";
            this.btnLaunchGame.UseVisualStyleBackColor = false;
            this.btnLaunchGame.Click += new System.EventHandler(this.btnLaunchGame_Click);
            // 
            // tbWebServerReadPath
            // 
            this.tbWebServerReadPath.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.tbWebServerReadPath.Enabled = false;
            this.tbWebServerReadPath.ForeColor = System.Drawing.Color.White;
            this.tbWebServerReadPath.Location = new System.Drawing.Point(598, 33);
            this.tbWebServerReadPath.Name = "tbWebServerReadPath";
            this.tbWebServerReadPath.Size = new System.Drawing.Size(138, 20);
            this.tbWebServerReadPath.TabIndex = 136;
            this.tbWebServerReadPath.TextChanged += new System.EventHandler(this.tbWebServerReadPath_TextChanged);
            this.tbWebServerReadPath.Leave += new System.EventHandler(this.tbWebServerReadPath_Leave);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ForeColor = System.Drawing.Color.White;
            this.label11.Location = new System.Drawing.Point(501, 35);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(90, 13);
            this.label11.TabIndex = 135;
            this.label11.Text = "WebServer Read";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.White;
            this.label10.Location = new System.Drawing.Point(501, 10);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(89, 13);
            this.label10.TabIndex = 134;
            this.label10.Text = "WebServer Write";
            // 
            // tbWebServerWritePath
            // 
            this.tbWebServerWritePath.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.tbWebServerWritePath.Enabled = false;
            this.tbWebServerWritePath.ForeColor = System.Drawing.Color.White;
            this.tbWebServerWritePath.Location = new System.Drawing.Point(598, 7);
            this.tbWebServerWritePath.Name = "tbWebServerWritePath";
            this.tbWebServerWritePath.Size = new System.Drawing.Size(138, 20);
            this.tbWebServerWritePath.TabIndex = 133;
            this.tbWebServerWritePath.TextChanged += new System.EventHandler(this.tbWebServerWritePath_TextChanged);
            this.tbWebServerWritePath.Leave += new System.EventHandler(this.tbWebServerWritePath_Leave);
            // 
            // btnRestartTestGame
            // 
            this.btnRestartTestGame.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRestartTestGame.BackColor = System.Drawing.Color.FromArgb(255, 192, 128);
            this.btnRestartTestGame.FlatAppearance.BorderSize = 0;
            this.btnRestartTestGame.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRestartTestGame.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.btnRestartTestGame.ForeColor = System.Drawing.Color.Black;
            this.btnRestartTestGame.Location = new System.Drawing.Point(13, 53);
            this.btnRestartTestGame.Name = "btnRestartTestGame";
            this.btnRestartTestGame.Size = new System.Drawing.Size(162, 32);
            this.btnRestartTestGame.TabIndex = 127;
            this.btnRestartTestGame.TabStop = false;
            this.btnRestartTestGame.Text = "Restart game test";
            this.btnRestartTestGame.UseVisualStyleBackColor = false;
            this.btnRestartTestGame.Click += new System.EventHandler(this.btnRestartTestGame_Click);
            // 
            // btnGenerateMap
            // 
            this.btnGenerateMap.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGenerateMap.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.btnGenerateMap.FlatAppearance.BorderSize = 0;
            this.btnGenerateMap.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGenerateMap.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.btnGenerateMap.ForeColor = System.Drawing.Color.Black;
            this.btnGenerateMap.Location = new System.Drawing.Point(13, 37);
            this.btnGenerateMap.Name = "btnGenerateMap";
            this.btnGenerateMap.Size = new System.Drawing.Size(162, 23);
            this.btnGenerateMap.TabIndex = 128;
            this.btnGenerateMap.TabStop = false;
            this.btnGenerateMap.Text = "Test a random map";
            this.btnGenerateMap.UseVisualStyleBackColor = false;
            this.btnGenerateMap.Click += new System.EventHandler(this.btnGenerateMap_Click);
            // 
            // btnTestCurrentRoom
            // 
            this.btnTestCurrentRoom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTestCurrentRoom.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.btnTestCurrentRoom.FlatAppearance.BorderSize = 0;
            this.btnTestCurrentRoom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTestCurrentRoom.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.btnTestCurrentRoom.ForeColor = System.Drawing.Color.Black;
            this.btnTestCurrentRoom.Location = new System.Drawing.Point(13, 10);
            this.btnTestCurrentRoom.Name = "btnTestCurrentRoom";
            this.btnTestCurrentRoom.Size = new System.Drawing.Size(162, 23);
            this.btnTestCurrentRoom.TabIndex = 128;
            this.btnTestCurrentRoom.TabStop = false;
            this.btnTestCurrentRoom.Text = "Test current room";
            this.btnTestCurrentRoom.UseVisualStyleBackColor = false;
            this.btnTestCurrentRoom.Click += new System.EventHandler(this.btnTestCurrentRoom_Click);
            // 
            // btnStopGameFrame
            // 
            this.btnStopGameFrame.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStopGameFrame.BackColor = System.Drawing.Color.FromArgb(255, 128, 128);
            this.btnStopGameFrame.FlatAppearance.BorderSize = 0;
            this.btnStopGameFrame.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStopGameFrame.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.btnStopGameFrame.ForeColor = System.Drawing.Color.Black;
            this.btnStopGameFrame.Location = new System.Drawing.Point(13, 11);
            this.btnStopGameFrame.Name = "btnStopGameFrame";
            this.btnStopGameFrame.Size = new System.Drawing.Size(162, 32);
            this.btnStopGameFrame.TabIndex = 130;
            this.btnStopGameFrame.TabStop = false;
            this.btnStopGameFrame.Text = "Stop game test";
            this.btnStopGameFrame.UseVisualStyleBackColor = false;
            this.btnStopGameFrame.Click += new System.EventHandler(this.btnStopGameFrame_Click);
            // 
            // pnTileSelectorAnchor
            // 
            this.pnTileSelectorAnchor.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.pnTileSelectorAnchor.Location = new System.Drawing.Point(200, 102);
            this.pnTileSelectorAnchor.Name = "pnTileSelectorAnchor";
            this.pnTileSelectorAnchor.Size = new System.Drawing.Size(288, 96);
            this.pnTileSelectorAnchor.TabIndex = 2;
            this.pnTileSelectorAnchor.Paint += new System.Windows.Forms.PaintEventHandler(this.pnTileSelectorAnchor_Paint);
            // 
            // pnSelectedTileDesc
            // 
            this.pnSelectedTileDesc.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.pnSelectedTileDesc.Controls.Add(this.lbTileDescription);
            this.pnSelectedTileDesc.Controls.Add(this.pbTileDescription);
            this.pnSelectedTileDesc.Location = new System.Drawing.Point(486, 102);
            this.pnSelectedTileDesc.Name = "pnSelectedTileDesc";
            this.pnSelectedTileDesc.Size = new System.Drawing.Size(308, 96);
            this.pnSelectedTileDesc.TabIndex = 131;
            // 
            // lbTileDescription
            // 
            this.lbTileDescription.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lbTileDescription.ForeColor = System.Drawing.Color.White;
            this.lbTileDescription.Location = new System.Drawing.Point(79, 16);
            this.lbTileDescription.Name = "lbTileDescription";
            this.lbTileDescription.Size = new System.Drawing.Size(210, 65);
            this.lbTileDescription.TabIndex = 1;
            this.lbTileDescription.Text = " ";
            // 
            // pbTileDescription
            // 
            this.pbTileDescription.Location = new System.Drawing.Point(0, 17);
            this.pbTileDescription.Name = "pbTileDescription";
            this.pbTileDescription.Size = new System.Drawing.Size(64, 64);
            this.pbTileDescription.TabIndex = 0;
            this.pbTileDescription.TabStop = false;
            // 
            // pnStartTest
            // 
            this.pnStartTest.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.pnStartTest.Controls.Add(this.nmPower);
            this.pnStartTest.Controls.Add(this.label14);
            this.pnStartTest.Controls.Add(this.btnTestCurrentRoom);
            this.pnStartTest.Controls.Add(this.btnGenerateMap);
            this.pnStartTest.Location = new System.Drawing.Point(8, 102);
            this.pnStartTest.Name = "pnStartTest";
            this.pnStartTest.Size = new System.Drawing.Size(194, 96);
            this.pnStartTest.TabIndex = 132;
            // 
            // nmPower
            // 
            this.nmPower.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.nmPower.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.nmPower.ForeColor = System.Drawing.Color.White;
            this.nmPower.Location = new System.Drawing.Point(92, 64);
            this.nmPower.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nmPower.Name = "nmPower";
            this.nmPower.Size = new System.Drawing.Size(83, 25);
            this.nmPower.TabIndex = 137;
            this.nmPower.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.White;
            this.label14.Location = new System.Drawing.Point(13, 72);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(73, 13);
            this.label14.TabIndex = 136;
            this.label14.Text = "Global Power:";
            // 
            // pnEndTest
            // 
            this.pnEndTest.BackColor = System.Drawing.Color.FromArgb(63, 63, 63);
            this.pnEndTest.Controls.Add(this.btnStopGameFrame);
            this.pnEndTest.Controls.Add(this.btnRestartTestGame);
            this.pnEndTest.Location = new System.Drawing.Point(1137, 9);
            this.pnEndTest.Name = "pnEndTest";
            this.pnEndTest.Size = new System.Drawing.Size(194, 96);
            this.pnEndTest.TabIndex = 133;
            this.pnEndTest.Visible = false;
            // 
            // VRUN_CoreForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(16, 16, 16);
            this.ClientSize = new System.Drawing.Size(1097, 662);
            this.Controls.Add(this.pnEndTest);
            this.Controls.Add(this.pnStartTest);
            this.Controls.Add(this.pnSelectedTileDesc);
            this.Controls.Add(this.pnGenerator);
            this.Controls.Add(this.pnRoomSettings);
            this.Controls.Add(this.pnTileSelectorAnchor);
            this.Controls.Add(this.pnAllRoomTemplates);
            this.Controls.Add(this.pnLevelGridFormAnchor);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(1113, 700);
            this.Name = "VRUN_CoreForm";
            this.Text = "VRUN : Corrupt the World (Map Designer)";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.VRUN_CoreForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Resize += new System.EventHandler(this.VRUN_CoreForm_Resize);
            this.pnAllRoomTemplates.ResumeLayout(false);
            this.pnAllRoomTemplates.PerformLayout();
            this.pnRoomSettings.ResumeLayout(false);
            this.pnRoomSettings.PerformLayout();
            this.pnGenerator.ResumeLayout(false);
            this.pnGenerator.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnSelectedTileDesc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbTileDescription)).EndInit();
            this.pnStartTest.ResumeLayout(false);
            this.pnStartTest.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmPower)).EndInit();
            this.pnEndTest.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnAllRoomTemplates;
        private System.Windows.Forms.Panel pnRoomSettings;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.ComboBox cbLeftDoorSignature;
        public System.Windows.Forms.ComboBox cbTopDoorSignature;
        public System.Windows.Forms.ComboBox cbRightDoorSignature;
        public System.Windows.Forms.ComboBox cbBottomDoorSignature;
        public System.Windows.Forms.ComboBox cbLayerLevel;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox cbLockedChallengesRoom;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbLevelName;
        private System.Windows.Forms.Panel pnGenerator;
public System.Windows.Forms.ListBox lbRoomTemplates;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnSaveRoom;
        private System.Windows.Forms.Button btnDeleteRoom;
        private System.Windows.Forms.Button btnLoadRoom;
        private System.Windows.Forms.Button RefreshRooms;
        private System.Windows.Forms.Button btnNewRoom;
        private System.Windows.Forms.Button btnRestartTestGame;
        private System.Windows.Forms.Button btnTestCurrentRoom;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.CheckBox checkBox1;
        public System.Windows.Forms.ComboBox cbRoomType;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox checkBox4;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.Button btnGenerateMap;
        private System.Windows.Forms.Button btnStopGameFrame;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        public System.Windows.Forms.TextBox tbWebServerReadPath;
        public System.Windows.Forms.TextBox tbWebServerWritePath;
        private System.Windows.Forms.Button btnLaunchGame;
        private System.Windows.Forms.Button btnRoomAction;
        private System.Windows.Forms.CheckBox cbLoad;
        private System.Windows.Forms.Panel pnTileSelectorAnchor;
        private System.Windows.Forms.Panel pnSelectedTileDesc;
public System.Windows.Forms.Label lbTileDescription;
        public System.Windows.Forms.PictureBox pbTileDescription;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox tbAuthorName;
        private System.Windows.Forms.CheckBox cbSave;
        private System.Windows.Forms.Panel pnStartTest;
        private System.Windows.Forms.Panel pnEndTest;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnEditWebServerConfig;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label9;
        public System.Windows.Forms.TextBox tbAutoResourcesPath;
        private System.Windows.Forms.NumericUpDown nmPower;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button btnGuide;
    }
}
