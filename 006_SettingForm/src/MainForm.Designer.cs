namespace SettingForm
{
	partial class MainForm
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( MainForm ) );
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			this.tabcontrol = new System.Windows.Forms.TabControl();
			this.nasManage = new System.Windows.Forms.TabPage();
			this.RefreshTimeLabel = new System.Windows.Forms.Label();
			this.RefreshTimeCombo = new System.Windows.Forms.ComboBox();
			this.SearchButton = new System.Windows.Forms.Button();
			this.SearchText = new System.Windows.Forms.TextBox();
			this.toolbar = new System.Windows.Forms.ToolStrip();
			this.fileStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
			this.importToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
			this.UnSetManageToolBar = new System.Windows.Forms.ToolStripMenuItem();
			this.SetManageToolBar = new System.Windows.Forms.ToolStripMenuItem();
			this.DispPassCodeToolBar = new System.Windows.Forms.ToolStripMenuItem();
			this.PropertyToolBar = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.DeleteManageToolBar = new System.Windows.Forms.ToolStripMenuItem();
			this.helpStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.VersionToolBar = new System.Windows.Forms.ToolStripMenuItem();
			this.nasGridView = new System.Windows.Forms.DataGridView();
			this.icon = new System.Windows.Forms.DataGridViewImageColumn();
			this.name = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.description1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.description2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.status = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.lastAccessTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ipAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.sirialNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.StatusCd = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip( this.components );
			this.UnSetManageMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.SetManageMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.DispPassCodeMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.PropertyMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.serverSetting = new System.Windows.Forms.TabPage();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.BlockingWarnApplyButton = new System.Windows.Forms.Button();
			this.blockComboBox = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.HttpsServerPortDescription1 = new System.Windows.Forms.Label();
			this.ServerPortSetButton = new System.Windows.Forms.Button();
			this.ServerPortLabel = new System.Windows.Forms.Label();
			this.ServerPortText = new System.Windows.Forms.TextBox();
			this.HttpsServerPortDescription2 = new System.Windows.Forms.Label();
			this.CloseButton = new System.Windows.Forms.Button();
			this.tabcontrol.SuspendLayout();
			this.nasManage.SuspendLayout();
			this.toolbar.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.nasGridView ) ).BeginInit();
			this.contextMenuStrip1.SuspendLayout();
			this.serverSetting.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabcontrol
			// 
			resources.ApplyResources( this.tabcontrol, "tabcontrol" );
			this.tabcontrol.Controls.Add( this.nasManage );
			this.tabcontrol.Controls.Add( this.serverSetting );
			this.tabcontrol.Name = "tabcontrol";
			this.tabcontrol.SelectedIndex = 0;
			// 
			// nasManage
			// 
			this.nasManage.Controls.Add( this.RefreshTimeLabel );
			this.nasManage.Controls.Add( this.RefreshTimeCombo );
			this.nasManage.Controls.Add( this.SearchButton );
			this.nasManage.Controls.Add( this.SearchText );
			this.nasManage.Controls.Add( this.toolbar );
			this.nasManage.Controls.Add( this.nasGridView );
			resources.ApplyResources( this.nasManage, "nasManage" );
			this.nasManage.Name = "nasManage";
			this.nasManage.UseVisualStyleBackColor = true;
			// 
			// RefreshTimeLabel
			// 
			resources.ApplyResources( this.RefreshTimeLabel, "RefreshTimeLabel" );
			this.RefreshTimeLabel.Name = "RefreshTimeLabel";
			// 
			// RefreshTimeCombo
			// 
			resources.ApplyResources( this.RefreshTimeCombo, "RefreshTimeCombo" );
			this.RefreshTimeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.RefreshTimeCombo.FormattingEnabled = true;
			this.RefreshTimeCombo.Items.AddRange( new object[] {
				resources.GetString( "RefreshTimeCombo.Items" ),
				resources.GetString( "RefreshTimeCombo.Items1" ),
				resources.GetString( "RefreshTimeCombo.Items2" ),
				resources.GetString( "RefreshTimeCombo.Items3" )} );
			this.RefreshTimeCombo.Name = "RefreshTimeCombo";
			this.RefreshTimeCombo.SelectedIndexChanged += new System.EventHandler( this.RefreshTimeCombo_SelectedIndexChanged );
			// 
			// SearchButton
			// 
			resources.ApplyResources( this.SearchButton, "SearchButton" );
			this.SearchButton.Name = "SearchButton";
			this.SearchButton.UseVisualStyleBackColor = true;
			this.SearchButton.Click += new System.EventHandler( this.SearchButton_Click );
			// 
			// SearchText
			// 
			resources.ApplyResources( this.SearchText, "SearchText" );
			this.SearchText.Name = "SearchText";
			this.SearchText.KeyDown += new System.Windows.Forms.KeyEventHandler( this.SearchText_KeyDown );
			// 
			// toolbar
			// 
			this.toolbar.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
				this.fileStripDropDownButton,
				this.editStripDropDownButton,
				this.helpStripDropDownButton} );
			resources.ApplyResources( this.toolbar, "toolbar" );
			this.toolbar.Name = "toolbar";
			this.toolbar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			// 
			// fileStripDropDownButton
			// 
			this.fileStripDropDownButton.AutoToolTip = false;
			this.fileStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.fileStripDropDownButton.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
				this.importToolStripMenuItem,
				this.exportToolStripMenuItem,
				this.toolStripMenuItem3,
				this.exitToolStripMenuItem} );
			resources.ApplyResources( this.fileStripDropDownButton, "fileStripDropDownButton" );
			this.fileStripDropDownButton.Name = "fileStripDropDownButton";
			// 
			// importToolStripMenuItem
			// 
			this.importToolStripMenuItem.Name = "importToolStripMenuItem";
			resources.ApplyResources( this.importToolStripMenuItem, "importToolStripMenuItem" );
			this.importToolStripMenuItem.Click += new System.EventHandler( this.importToolStripMenuItem_Click );
			// 
			// exportToolStripMenuItem
			// 
			this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
			resources.ApplyResources( this.exportToolStripMenuItem, "exportToolStripMenuItem" );
			this.exportToolStripMenuItem.Click += new System.EventHandler( this.exportToolStripMenuItem_Click );
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			resources.ApplyResources( this.toolStripMenuItem3, "toolStripMenuItem3" );
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			resources.ApplyResources( this.exitToolStripMenuItem, "exitToolStripMenuItem" );
			this.exitToolStripMenuItem.Click += new System.EventHandler( this.exitToolStripMenuItem_Click );
			// 
			// editStripDropDownButton
			// 
			this.editStripDropDownButton.AutoToolTip = false;
			this.editStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.editStripDropDownButton.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
				this.UnSetManageToolBar,
				this.SetManageToolBar,
				this.DispPassCodeToolBar,
				this.PropertyToolBar,
				this.toolStripMenuItem1,
				this.DeleteManageToolBar} );
			resources.ApplyResources( this.editStripDropDownButton, "editStripDropDownButton" );
			this.editStripDropDownButton.Name = "editStripDropDownButton";
			// 
			// UnSetManageToolBar
			// 
			this.UnSetManageToolBar.Name = "UnSetManageToolBar";
			resources.ApplyResources( this.UnSetManageToolBar, "UnSetManageToolBar" );
			this.UnSetManageToolBar.Click += new System.EventHandler( this.UnSetManageMenu_Click );
			// 
			// SetManageToolBar
			// 
			this.SetManageToolBar.Name = "SetManageToolBar";
			resources.ApplyResources( this.SetManageToolBar, "SetManageToolBar" );
			this.SetManageToolBar.Click += new System.EventHandler( this.SetManageMenu_Click );
			// 
			// DispPassCodeToolBar
			// 
			this.DispPassCodeToolBar.Name = "DispPassCodeToolBar";
			resources.ApplyResources( this.DispPassCodeToolBar, "DispPassCodeToolBar" );
			this.DispPassCodeToolBar.Click += new System.EventHandler( this.DispPassCodeToolBar_Click );
			// 
			// PropertyToolBar
			// 
			this.PropertyToolBar.Name = "PropertyToolBar";
			resources.ApplyResources( this.PropertyToolBar, "PropertyToolBar" );
			this.PropertyToolBar.Click += new System.EventHandler( this.PropertyToolStripMenuItem_Click );
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			resources.ApplyResources( this.toolStripMenuItem1, "toolStripMenuItem1" );
			// 
			// DeleteManageToolBar
			// 
			this.DeleteManageToolBar.Name = "DeleteManageToolBar";
			resources.ApplyResources( this.DeleteManageToolBar, "DeleteManageToolBar" );
			this.DeleteManageToolBar.Click += new System.EventHandler( this.DeleteManageMenu_Click );
			// 
			// helpStripDropDownButton
			// 
			this.helpStripDropDownButton.AutoToolTip = false;
			this.helpStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.helpStripDropDownButton.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
				this.helpToolStripMenuItem,
				this.toolStripMenuItem2,
				this.VersionToolBar} );
			resources.ApplyResources( this.helpStripDropDownButton, "helpStripDropDownButton" );
			this.helpStripDropDownButton.Name = "helpStripDropDownButton";
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			resources.ApplyResources( this.helpToolStripMenuItem, "helpToolStripMenuItem" );
			this.helpToolStripMenuItem.Click += new System.EventHandler( this.HelpToolStripMenuItem_Click );
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			resources.ApplyResources( this.toolStripMenuItem2, "toolStripMenuItem2" );
			// 
			// VersionToolBar
			// 
			this.VersionToolBar.Name = "VersionToolBar";
			resources.ApplyResources( this.VersionToolBar, "VersionToolBar" );
			this.VersionToolBar.Click += new System.EventHandler( this.VersionToolBar_Click );
			// 
			// nasGridView
			// 
			this.nasGridView.AllowUserToAddRows = false;
			this.nasGridView.AllowUserToDeleteRows = false;
			this.nasGridView.AllowUserToResizeRows = false;
			resources.ApplyResources( this.nasGridView, "nasGridView" );
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font( "MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 128 ) ) );
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.nasGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.nasGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.nasGridView.Columns.AddRange( new System.Windows.Forms.DataGridViewColumn[] {
				this.icon,
				this.name,
				this.description1,
				this.description2,
				this.status,
				this.lastAccessTime,
				this.ipAddress,
				this.sirialNo,
				this.StatusCd} );
			this.nasGridView.ContextMenuStrip = this.contextMenuStrip1;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font( "MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 128 ) ) );
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.nasGridView.DefaultCellStyle = dataGridViewCellStyle2;
			this.nasGridView.Name = "nasGridView";
			this.nasGridView.ReadOnly = true;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle3.Font = new System.Drawing.Font( "MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 128 ) ) );
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.nasGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.nasGridView.RowHeadersVisible = false;
			this.nasGridView.RowTemplate.Height = 21;
			this.nasGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.nasGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler( this.nasGridView_CellDoubleClick );
			this.nasGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler( this.nasGridView_CellMouseDown );
			this.nasGridView.SelectionChanged += new System.EventHandler( this.nasGridView_SelectionChanged );
			this.nasGridView.MouseDown += new System.Windows.Forms.MouseEventHandler( this.nasGridView_MouseDown );
			// 
			// icon
			// 
			this.icon.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.icon.FillWeight = 24.81433F;
			resources.ApplyResources( this.icon, "icon" );
			this.icon.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
			this.icon.Name = "icon";
			this.icon.ReadOnly = true;
			this.icon.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			// 
			// name
			// 
			this.name.FillWeight = 100.9011F;
			resources.ApplyResources( this.name, "name" );
			this.name.Name = "name";
			this.name.ReadOnly = true;
			this.name.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// description1
			// 
			this.description1.FillWeight = 137.4599F;
			resources.ApplyResources( this.description1, "description1" );
			this.description1.Name = "description1";
			this.description1.ReadOnly = true;
			this.description1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// description2
			// 
			this.description2.FillWeight = 152.6485F;
			resources.ApplyResources( this.description2, "description2" );
			this.description2.Name = "description2";
			this.description2.ReadOnly = true;
			this.description2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// status
			// 
			this.status.FillWeight = 91.37056F;
			resources.ApplyResources( this.status, "status" );
			this.status.Name = "status";
			this.status.ReadOnly = true;
			this.status.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.status.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// lastAccessTime
			// 
			this.lastAccessTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.lastAccessTime.FillWeight = 92.8056F;
			resources.ApplyResources( this.lastAccessTime, "lastAccessTime" );
			this.lastAccessTime.Name = "lastAccessTime";
			this.lastAccessTime.ReadOnly = true;
			this.lastAccessTime.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.lastAccessTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// ipAddress
			// 
			resources.ApplyResources( this.ipAddress, "ipAddress" );
			this.ipAddress.Name = "ipAddress";
			this.ipAddress.ReadOnly = true;
			this.ipAddress.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			// 
			// sirialNo
			// 
			resources.ApplyResources( this.sirialNo, "sirialNo" );
			this.sirialNo.Name = "sirialNo";
			this.sirialNo.ReadOnly = true;
			this.sirialNo.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			// 
			// StatusCd
			// 
			resources.ApplyResources( this.StatusCd, "StatusCd" );
			this.StatusCd.Name = "StatusCd";
			this.StatusCd.ReadOnly = true;
			this.StatusCd.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
				this.UnSetManageMenu,
				this.SetManageMenu,
				this.DispPassCodeMenu,
				this.PropertyMenu} );
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			resources.ApplyResources( this.contextMenuStrip1, "contextMenuStrip1" );
			// 
			// UnSetManageMenu
			// 
			this.UnSetManageMenu.Name = "UnSetManageMenu";
			resources.ApplyResources( this.UnSetManageMenu, "UnSetManageMenu" );
			this.UnSetManageMenu.Click += new System.EventHandler( this.UnSetManageMenu_Click );
			// 
			// SetManageMenu
			// 
			this.SetManageMenu.Name = "SetManageMenu";
			resources.ApplyResources( this.SetManageMenu, "SetManageMenu" );
			this.SetManageMenu.Click += new System.EventHandler( this.SetManageMenu_Click );
			// 
			// DispPassCodeMenu
			// 
			this.DispPassCodeMenu.Name = "DispPassCodeMenu";
			resources.ApplyResources( this.DispPassCodeMenu, "DispPassCodeMenu" );
			this.DispPassCodeMenu.Click += new System.EventHandler( this.DispPassCodeMenu_Click );
			// 
			// PropertyMenu
			// 
			this.PropertyMenu.Name = "PropertyMenu";
			resources.ApplyResources( this.PropertyMenu, "PropertyMenu" );
			this.PropertyMenu.Click += new System.EventHandler( this.PropertyToolStripMenuItem_Click );
			// 
			// serverSetting
			// 
			this.serverSetting.Controls.Add( this.groupBox2 );
			this.serverSetting.Controls.Add( this.groupBox1 );
			resources.ApplyResources( this.serverSetting, "serverSetting" );
			this.serverSetting.Name = "serverSetting";
			this.serverSetting.UseVisualStyleBackColor = true;
			// 
			// groupBox2
			// 
			resources.ApplyResources( this.groupBox2, "groupBox2" );
			this.groupBox2.Controls.Add( this.BlockingWarnApplyButton );
			this.groupBox2.Controls.Add( this.blockComboBox );
			this.groupBox2.Controls.Add( this.label1 );
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// BlockingWarnApplyButton
			// 
			resources.ApplyResources( this.BlockingWarnApplyButton, "BlockingWarnApplyButton" );
			this.BlockingWarnApplyButton.Name = "BlockingWarnApplyButton";
			this.BlockingWarnApplyButton.UseVisualStyleBackColor = true;
			this.BlockingWarnApplyButton.Click += new System.EventHandler( this.BlockingWarnApplyButton_Click );
			// 
			// blockComboBox
			// 
			this.blockComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.blockComboBox.FormattingEnabled = true;
			this.blockComboBox.Items.AddRange( new object[] {
				resources.GetString( "blockComboBox.Items" ),
				resources.GetString( "blockComboBox.Items1" )} );
			resources.ApplyResources( this.blockComboBox, "blockComboBox" );
			this.blockComboBox.Name = "blockComboBox";
			// 
			// label1
			// 
			resources.ApplyResources( this.label1, "label1" );
			this.label1.Name = "label1";
			// 
			// groupBox1
			// 
			resources.ApplyResources( this.groupBox1, "groupBox1" );
			this.groupBox1.Controls.Add( this.HttpsServerPortDescription1 );
			this.groupBox1.Controls.Add( this.ServerPortSetButton );
			this.groupBox1.Controls.Add( this.ServerPortLabel );
			this.groupBox1.Controls.Add( this.ServerPortText );
			this.groupBox1.Controls.Add( this.HttpsServerPortDescription2 );
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// HttpsServerPortDescription1
			// 
			resources.ApplyResources( this.HttpsServerPortDescription1, "HttpsServerPortDescription1" );
			this.HttpsServerPortDescription1.Name = "HttpsServerPortDescription1";
			// 
			// ServerPortSetButton
			// 
			resources.ApplyResources( this.ServerPortSetButton, "ServerPortSetButton" );
			this.ServerPortSetButton.Name = "ServerPortSetButton";
			this.ServerPortSetButton.UseVisualStyleBackColor = true;
			this.ServerPortSetButton.Click += new System.EventHandler( this.ServerPortSetButton_Click );
			// 
			// ServerPortLabel
			// 
			resources.ApplyResources( this.ServerPortLabel, "ServerPortLabel" );
			this.ServerPortLabel.Name = "ServerPortLabel";
			// 
			// ServerPortText
			// 
			resources.ApplyResources( this.ServerPortText, "ServerPortText" );
			this.ServerPortText.Name = "ServerPortText";
			// 
			// HttpsServerPortDescription2
			// 
			resources.ApplyResources( this.HttpsServerPortDescription2, "HttpsServerPortDescription2" );
			this.HttpsServerPortDescription2.Name = "HttpsServerPortDescription2";
			// 
			// CloseButton
			// 
			resources.ApplyResources( this.CloseButton, "CloseButton" );
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.UseVisualStyleBackColor = true;
			this.CloseButton.Click += new System.EventHandler( this.CloseButton_Click );
			// 
			// MainForm
			// 
			resources.ApplyResources( this, "$this" );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( this.CloseButton );
			this.Controls.Add( this.tabcontrol );
			this.Name = "MainForm";
			this.Load += new System.EventHandler( this.MainForm_Load );
			this.Shown += new System.EventHandler( this.MainForm_Shown );
			this.tabcontrol.ResumeLayout( false );
			this.nasManage.ResumeLayout( false );
			this.nasManage.PerformLayout();
			this.toolbar.ResumeLayout( false );
			this.toolbar.PerformLayout();
			( (System.ComponentModel.ISupportInitialize)( this.nasGridView ) ).EndInit();
			this.contextMenuStrip1.ResumeLayout( false );
			this.serverSetting.ResumeLayout( false );
			this.groupBox2.ResumeLayout( false );
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout( false );
			this.groupBox1.PerformLayout();
			this.ResumeLayout( false );
		}

		private System.Windows.Forms.TabControl tabcontrol;
		private System.Windows.Forms.TabPage nasManage;
		private System.Windows.Forms.TabPage serverSetting;
		private System.Windows.Forms.DataGridView nasGridView;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem UnSetManageMenu;
		private System.Windows.Forms.ToolStripMenuItem SetManageMenu;
		private System.Windows.Forms.ToolStripMenuItem DispPassCodeMenu;
		private System.Windows.Forms.ToolStripMenuItem PropertyMenu;
		private System.Windows.Forms.Button SearchButton;
		private System.Windows.Forms.TextBox SearchText;
		private System.Windows.Forms.ToolStrip toolbar;
		private System.Windows.Forms.ToolStripDropDownButton fileStripDropDownButton;
		private System.Windows.Forms.TextBox ServerPortText;
		private System.Windows.Forms.Label ServerPortLabel;
		private System.Windows.Forms.Label HttpsServerPortDescription1;
		private System.Windows.Forms.Button ServerPortSetButton;
		private System.Windows.Forms.Label HttpsServerPortDescription2;
		private System.Windows.Forms.ComboBox RefreshTimeCombo;
		private System.Windows.Forms.Label RefreshTimeLabel;
		private System.Windows.Forms.ToolStripDropDownButton helpStripDropDownButton;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem VersionToolBar;
		private System.Windows.Forms.ToolStripDropDownButton editStripDropDownButton;
		private System.Windows.Forms.ToolStripMenuItem UnSetManageToolBar;
		private System.Windows.Forms.ToolStripMenuItem SetManageToolBar;
		private System.Windows.Forms.ToolStripMenuItem DispPassCodeToolBar;
		private System.Windows.Forms.ToolStripMenuItem PropertyToolBar;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem DeleteManageToolBar;
		private System.Windows.Forms.ToolStripMenuItem importToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button BlockingWarnApplyButton;
		private System.Windows.Forms.ComboBox blockComboBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		private System.Windows.Forms.DataGridViewImageColumn icon;
		private System.Windows.Forms.DataGridViewTextBoxColumn name;
		private System.Windows.Forms.DataGridViewTextBoxColumn description1;
		private System.Windows.Forms.DataGridViewTextBoxColumn description2;
		private System.Windows.Forms.DataGridViewTextBoxColumn status;
		private System.Windows.Forms.DataGridViewTextBoxColumn lastAccessTime;
		private System.Windows.Forms.DataGridViewTextBoxColumn ipAddress;
		private System.Windows.Forms.DataGridViewTextBoxColumn sirialNo;
		private System.Windows.Forms.DataGridViewTextBoxColumn StatusCd;
		private System.Windows.Forms.Button CloseButton;
	}
}
