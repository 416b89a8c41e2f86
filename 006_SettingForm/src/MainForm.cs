/*
 * A Windows Forms screen for managing registered NAS devices and the HTTPS service that serves
 * them. The first tab shows rows read through DbUtil, by keyword search or by re-reading the
 * serials already on screen, and a Forms timer repeats that re-read at the interval picked in the
 * refresh combo. Row actions collect the serials of the selected rows, update or delete them in
 * the database, then refill the grid. The second tab edits the HTTPS port binding and a blocking
 * flag; both stop the service, change settings and start it again. Menu visibility is recomputed
 * after every selection or data change.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Diagnostics;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Threading;
using DataBaseUtil;
using KeyManageCommon;
using BootAuthentication;

namespace SettingForm
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Grid column indexes that match the order of values passed to Rows.Add in
		/// SetDataGridData: index 1 holds param.name and index 7 holds param.nas_id, which every
		/// row action uses as the key.
		/// </summary>
		private int CELL_HOST_NAME = 1;
		private int CELL_SIRIAL = 7;
		private SettingData settingData;
		DbUtil db = new DbUtil();
		System.Windows.Forms.Timer refreshTimer = new System.Windows.Forms.Timer();
		private string appPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
		private Icon NORMAL_ICON;
		private Icon NOTICE_ICON;
		private Icon NOT_CONFIGURED_ICON;
		private Icon NOT_UNDER_CONTROL_ICON;
		private Icon WARNING_ICON;
		/// <summary>
		/// Keyword of the last search that succeeded; the timer refresh reruns it so the grid keeps
		/// the user's filter.
		/// </summary>
		private string previous_search_word = "";

		public MainForm()
		{
			InitializeComponent();
			// With no rows yet, this disables the Edit drop-down. Setting SelectedIndex below
			// fires RefreshTimeCombo_SelectedIndexChanged, which finds the grid empty and does
			// nothing; SetTimer then attaches the Tick handler once.
			ControlToolBarMenu();
			SetHttpsServerPort();
			NORMAL_ICON = new Icon(this.appPath + "img\\normal.ico");
			NOTICE_ICON = new Icon(this.appPath + "img\\notice.ico");
			NOT_CONFIGURED_ICON = new Icon(this.appPath + "img\\not_configured.ico");
			NOT_UNDER_CONTROL_ICON = new Icon(this.appPath + "img\\not_under_control.ico");
			WARNING_ICON = new Icon(this.appPath + "img\\warning.ico");
			this.RefreshTimeCombo.SelectedIndex = 0;
			SetTimer();
			StartTimer();
		}

		/// <summary>
		/// 画面起動後の初期表示
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MainForm_Shown( object sender,EventArgs e )
		{
			// isSearch is false, so an empty database gives an empty grid without a "not found"
			// message.
			GetDataGridData( false );
			ControlDataGridViewMenu();
		}

		private void nasGridView_CellMouseDown( object sender,DataGridViewCellMouseEventArgs e )
		{
			try
			{
				if( e.Button == MouseButtons.Right )
				{
					// A negative row index means the header was clicked; the menu state is left
					// unchanged.
					if( e.RowIndex < 0 )
					{
						return;
					}
					// Right-clicking a row outside the selection replaces the selection with that
					// row, so the context menu acts on what was clicked; right-clicking inside a
					// multi-row selection keeps the whole selection.
					if( !nasGridView.Rows[e.RowIndex].Selected )
					{
						//	選択されていない行では、行選択状態にする
						nasGridView.CurrentCell = null;
						nasGridView.ClearSelection();
						nasGridView.Rows[e.RowIndex].Selected = true;
					}
				}
				ControlDataGridViewMenu();
			}
			catch
			{
			}
		}

		private void nasGridView_CellDoubleClick( object sender, DataGridViewCellEventArgs e )
		{
			if( e.RowIndex >= 0 )
			{
				DispProperty();
			}
		}

		private void nasGridView_SelectionChanged(object sender, EventArgs e)
		{
			ControlToolBarMenu();
		}

		private void UnSetManageMenu_Click( object sender, EventArgs e )
		{
			UnSetManage();
		}

		private void SetManageMenu_Click(object sender, EventArgs e)
		{
			SetManage();
		}

		private void DeleteManageMenu_Click(object sender, EventArgs e)
		{
			DeleteManage();
		}

		private void DispPassCodeMenu_Click( object sender, EventArgs e )
		{
			DispPassCode();
		}

		private void PropertyToolStripMenuItem_Click( object sender, EventArgs e )
		{
			DispProperty();
		}

		private void UnSetManageToolBar_Click( object sender, EventArgs e )
		{
			UnSetManage();
		}

		private void SetManageToolBar_Click( object sender, EventArgs e )
		{
			SetManage();
		}

		private void DeleteManageToolBar_Click( object sender, EventArgs e )
		{
			DeleteManage();
		}

		private void PropertyToolBar_Click( object sender, EventArgs e )
		{
			DispProperty();
		}

		private void DispPassCodeToolBar_Click( object sender, EventArgs e )
		{
			DispPassCode();
		}

		private void VersionToolBar_Click(object sender, System.EventArgs e)
		{
			
			AppVersionForm form = new AppVersionForm();
			form.StartPosition = FormStartPosition.CenterParent;
			form.ShowDialog(this);
		}
		private void SearchButton_Click( object sender,EventArgs e )
		{
			GetDataGridData( true );
			ControlDataGridViewMenu();
		}

		private void GetDataGridData( Boolean isSearch )
		{
			try
			{
				List<NasManageEntity> rows = db.KeyWordSelect( SearchText.Text );
				SetDataGridData( rows, isSearch );
				// Recorded only after the query and grid fill succeed, so a failed search leaves
				// the previous keyword in use by the timer.
				previous_search_word = SearchText.Text;
			}
			catch( Exception )
			{
				MessageBox.Show( Properties.Resources.DataGridSetError, Properties.Resources.ErrorTitle );
			}
		}

		private void RefreshDataGridData()
		{
			try
			{
				// Failures are swallowed because this runs from the timer, where a message box
				// would recur every tick.
				List<NasManageEntity> rows = db.KeyWordSelect( this.previous_search_word );
				SetDataGridData( rows, false );
			}
			catch { }
		}

		private void SetHttpsServerPort()
		{
			SettingUtil settingUtil = new SettingUtil();
			SettingObj settingobj = settingUtil.SettingInit();
			if( !string.IsNullOrEmpty( settingobj.PortNumber.ToString() ) )
			{
				ServerPortText.Text = settingobj.PortNumber.ToString();
			}
		}

		private void ServerPortSetButton_Click( object sender,EventArgs e )
		{
			if( string.IsNullOrEmpty( ServerPortText.Text ) )
			{
				//	未入力の場合
				MessageBox.Show( Properties.Resources.EmptyErrorPortNumber, Properties.Resources.InputErrorTitle );
				return;
			}
			//	数値の範囲をチェックする
			ushort portNumber;
			// ushort.TryParse accepts only 0 to 65535, so "70000", "-1" and non-digits all fail
			// here and get the out-of-range message.
			if( ushort.TryParse( ServerPortText.Text, out portNumber ) )
			{
				if( 0 > portNumber || portNumber > 65535 )
				{
					MessageBox.Show( Properties.Resources.PortNumberOutOfRange, Properties.Resources.ConfirmTitle );
					return;
				}
				if( MessageBox.Show( Properties.Resources.ConfirmHttpsServerStopped,Properties.Resources.ConfirmTitle,MessageBoxButtons.YesNo )
					== DialogResult.No )
				{
					return;
				}
				// Disabled for the rest of the change and enabled again only after the service
				// start call below returns.
				this.ServerPortSetButton.Enabled = false;
			}
			else
			{
				//	characters are not numerical
				MessageBox.Show( Properties.Resources.PortNumberOutOfRange, Properties.Resources.ConfirmTitle );
				return;
			}

			// 一旦httpsServiceを停止し、ポート番号を変更する。
			SettingUtil settingUtil = new SettingUtil();
			SettingObj settingobj = settingUtil.SettingInit();
			ProcessCommon processCommon = new ProcessCommon();

			try
			{
				ServiceController sc = new ServiceController( settingobj.HttpsServiceName,"." );
				if( sc == null ) throw new Exception();
				if( sc.CanStop )
				{
					sc.Stop();
					Stopwatch stopwatch = new Stopwatch();
					// Polls once a second; the stopwatch adds up each sleep and refresh, so the
					// wait gives up after about six polls and continues as if stopped.
					while( sc.Status!=ServiceControllerStatus.Stopped )
					{
						stopwatch.Start();
						Thread.Sleep( 1000 );
						sc.Refresh();
						stopwatch.Stop();
						if( stopwatch.ElapsedMilliseconds > 5000 )
						{
							break;
						}
					}
				}
			}
			catch( Exception )
			{
			}
			//	HTTPSバインディングを変更する
			processCommon.ExecCmd( "netsh http delete sslcert ipport=0.0.0.0:" + portNumber );
			processCommon.ExecCmd( "netsh http add sslcert ipport=0.0.0.0:" + portNumber
				+ " certhash=" + settingUtil.GetCertHash() + " appid={6282dc0e-ab68-4a7b-bb4d-bff33028f568}" );
			if( settingobj.PortNumber != portNumber )
			{
				processCommon.ExecCmd( "netsh http delete sslcert ipport=0.0.0.0:" + settingobj.PortNumber );
			}

			//ポート番号を変更する
			settingobj.PortNumber = int.Parse( ServerPortText.Text );
			settingUtil.WriteSettingsFile( settingobj );

			//	httpsServiceを再開する
			ServiceController sc2 = new ServiceController( settingobj.HttpsServiceName,"." );
			// Started only if not already running; it may still be running when the stop wait
			// above timed out or stopping was skipped.
			if( sc2.Status != ServiceControllerStatus.Running )
			{
				sc2.Start();
			}
			this.ServerPortSetButton.Enabled = true;
		}

		private void CloseButton_Click(object sender, EventArgs e)
		{
			StopTimer();
			Close();
		}

		private void UnSetManage()
		{
			if( nasGridView.SelectedRows.Count == 0 )
			{
				return;
			}

			List<string> rows = new List<string>();
			// A cell whose value cannot be cast to string is skipped, so the count in the message
			// is of serials sent, not of rows selected.
			foreach( DataGridViewRow gridRow in nasGridView.SelectedRows )
			{
				try
				{
					rows.Add( (string)gridRow.Cells[CELL_SIRIAL].Value );
				}
				catch { }
			}
			db.StatusUpdate( rows, DbUtil.STATUS_NOT_MANAGE );
			MessageBox.Show( rows.Count + Properties.Resources.FinDbUpdated,
				Properties.Resources.FinDbUpdatedTitle );

			// Re-reads the serials now in the grid so the changed statuses show while the current
			// filter stays.
			this.RefreshDataGrid();
		}

		private void SetManage()
		{
			if( nasGridView.SelectedRows.Count == 0 )
			{
				return;
			}

			List<string> rows = new List<string>();
			foreach( DataGridViewRow gridRow in nasGridView.SelectedRows )
			{
				try
				{
					rows.Add( (string)gridRow.Cells[CELL_SIRIAL].Value );
				}
				catch { }
			}
			db.StatusUpdate( rows, DbUtil.STATUS_NORMAL );
			MessageBox.Show( rows.Count + Properties.Resources.FinDbUpdated,
				Properties.Resources.FinDbUpdatedTitle );

			this.RefreshDataGrid();
		}

		private void DeleteManage()
		{
			if( nasGridView.SelectedRows.Count == 0 )
			{
				return;
			}

			// Two confirmations, each defaulting to No (Button2); either answer other than Yes
			// cancels before anything is collected or deleted.
			if( MessageBox.Show( Properties.Resources.DeletePreviewMessage, "", //削除確認メッセージ
				MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2 ) !=
				DialogResult.Yes )
			{
				return;
			}
			if( MessageBox.Show( Properties.Resources.DeletePreviewMessage2,"", //強制削除で使われるメッセージ。
				MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2 ) !=
				DialogResult.Yes )
			{
				return;
			}

			List<string> rows = new List<string>();
			foreach( DataGridViewRow gridRow in nasGridView.SelectedRows )
			{
				try
				{
					rows.Add( (string)gridRow.Cells[CELL_SIRIAL].Value );
				}
				catch { }
			}
			// Database rows are deleted first, then the key folders for the same serials.
			db.NasDelete( rows );
			//	鍵データを削除する
			FileCommon fileCommon = new FileCommon();
			fileCommon.DeleteKeyFolders( rows );
			MessageBox.Show( rows.Count + Properties.Resources.FinDbDeleted,
				Properties.Resources.FinDbDeletedTitle );

			this.RefreshDataGrid();
		}

		private void DispPassCode()
		{
			if( nasGridView.SelectedRows.Count == 0 )
			{
				return;
			}

			// Only the first selected row is used; with more than one row selected the menus hide
			// this action.
			string sirial = (string)nasGridView.SelectedRows[0].Cells[CELL_SIRIAL].Value;
			string hostName = (string)nasGridView.SelectedRows[0].Cells[CELL_HOST_NAME].Value;
			PassCodeForm form = new PassCodeForm();
			form.Sirial = sirial;
			form.HostName = hostName;
			form.StartPosition = FormStartPosition.CenterParent;
			form.ShowDialog( this );
			this.RefreshDataGrid();
		}

		private void DispProperty()
		{
			if( nasGridView.SelectedRows.Count == 0 )
			{
				return;
			}

			string sirial = (string)nasGridView.SelectedRows[0].Cells[CELL_SIRIAL].Value;
			PropertyForm form = new PropertyForm();
			form.Sirial = sirial;
			form.StartPosition = FormStartPosition.CenterParent;
			form.ShowDialog( this );
			this.RefreshDataGrid();
		}

		/// <summary>
		/// Timer Tick handler. It first reruns the last keyword search, then re-reads by the
		/// serials now shown and fills the grid a second time. The Invoke branch replays the whole
		/// call on the UI thread.
		/// </summary>
		private void RefreshDataGrid( object sender, EventArgs e )
		{
			RefreshDataGridData();
			if( nasGridView.RowCount >= 0 )
			{
				if( nasGridView.InvokeRequired )
				{
					DelRefreshDataGrid _del = new DelRefreshDataGrid( this.RefreshDataGrid );
					this.Invoke( _del, sender, e );
					return;
				}

				List<string> rows = new List<string>();
				foreach( DataGridViewRow gridRow in nasGridView.Rows )
				{
					try
					{
						rows.Add( (string)gridRow.Cells[CELL_SIRIAL].Value );
					}
					catch { }
				}
				List<NasManageEntity> list = db.NasSelect( rows );
				SetDataGridData( list, false );
			}
		}
		private delegate void DelRefreshDataGrid( object sender, EventArgs e );

		/// <summary>
		/// Refreshes the shown rows by serial through db.NasSelect instead of a keyword query; an
		/// empty grid is left as is. Called from worker threads it re-enters itself on the UI
		/// thread.
		/// </summary>
		private void RefreshDataGrid()
		{
			if( InvokeRequired )
			{
				this.Invoke( (Action)( () => { this.RefreshDataGrid(); } ) );
				return;
			}

			if( nasGridView.RowCount > 0 )
			{
				List<string> rows = new List<string>();
				foreach( DataGridViewRow gridRow in nasGridView.Rows )
				{
					try
					{
						rows.Add( (string)gridRow.Cells[CELL_SIRIAL].Value );
					}
					catch { }
				}
				List<NasManageEntity> list = db.NasSelect( rows );
				SetDataGridData( list, false );
			}
		}

		private void ControlDataGridViewMenu()
		{
			// 画面表示時のメニューインベントリを動的に変更する。
			if( nasGridView.SelectedRows.Count > 1 )
			{
				this.DispPassCodeMenu.Visible = false;
				this.PropertyMenu.Visible = false;
				return;
			}
			else if( nasGridView.SelectedRows.Count == 0 || nasGridView.RowCount == 0 )
			{
				this.UnSetManageMenu.Visible = false;
				this.SetManageMenu.Visible = false;
				this.DispPassCodeMenu.Visible = false;
				this.PropertyMenu.Visible = false;
				return;
			}
			this.UnSetManageMenu.Visible = true;
			this.SetManageMenu.Visible = true;
			this.DispPassCodeMenu.Visible = true;
			this.PropertyMenu.Visible = true;
		}

		private void ControlToolBarMenu()
		{
			// 画面表示時のツールバーメニューインベントリを動的に変更する。
			if( nasGridView.SelectedRows.Count > 1 )
			{
				this.editStripDropDownButton.Enabled = true;
				this.DispPassCodeToolBar.Visible = false;
				this.PropertyToolBar.Visible = false;
				return;
			}
			else if( nasGridView.SelectedRows.Count == 0 )
			{
				this.editStripDropDownButton.Enabled = false;
				this.DispPassCodeToolBar.Visible = true;
				this.PropertyToolBar.Visible = true;
				return;
			}
			this.editStripDropDownButton.Enabled = true;
			this.DispPassCodeToolBar.Visible = true;
			this.PropertyToolBar.Visible = true;
		}
		
		private int GetRefreshInterval()
		{
			// Combo items are minute counts; the text "5" gives 5 * 60 * 1000 = 300000 ms. Text
			// that does not parse gives 0.
			int ms = 0;
			int.TryParse( RefreshTimeCombo.Items[RefreshTimeCombo.SelectedIndex].ToString(), out ms );
			ms = ms * 60 * 1000;
			return ms;
		}

		private void SetDataGridData( List<NasManageEntity> rows, Boolean isSearch )
		{
			// A search that finds nothing keeps the old rows and only shows a message; refreshes
			// (isSearch false) clear the grid even for zero rows.
			if((rows.Count == 0) & (isSearch))
			{
				MessageBox.Show( Properties.Resources.DataNotFound,
					Properties.Resources.FinDbSelectedTitle );
				ControlToolBarMenu();
				return;
			}

			// Selection is cleared before Rows.Clear so no current cell points at a removed row.
			this.nasGridView.CurrentCell = null;
			this.nasGridView.ClearSelection();
			this.nasGridView.Rows.Clear();
			foreach( NasManageEntity param in rows )
			{
				string statusDescription = "";
				Icon icon = null;
				// Status codes 1, 3, 4 and 5 get a text and icon; any other code shows blank text
				// and no icon.
				switch( param.status )
				{
					case 1:
						statusDescription = Properties.Resources.StatusNormal;
						icon = NORMAL_ICON;
						// A normal row last accessed 24 hours or more ago is shown as a notice,
						// and its status changes only in this entity, which feeds the hidden
						// StatusCd column.
						if( IsStatusNoticeChange( param.last_access ) )
						{
							statusDescription = Properties.Resources.StatusNotice;
							icon = NOTICE_ICON;
							param.status = DbUtil.STATUS_NOTICE;
						}
						break;
					case 3:
						statusDescription = Properties.Resources.StatusOff;
						icon = NOT_CONFIGURED_ICON;
						break;
					case 4:
						statusDescription = Properties.Resources.StatusNotManage;
						icon = NOT_UNDER_CONTROL_ICON;
						break;
					case 5:
						statusDescription = Properties.Resources.StatusWarn;
						icon = WARNING_ICON;
						break;
					default:
						break;
				}
				// A row that fails to add is dropped and the loop goes on with the next entity.
				try
				{
					
					// The image column paints an Image, so the icon goes in as its bitmap.
					this.nasGridView.Rows.Add( new object[]{
						icon != null ? icon.ToBitmap() : null, param.name, param.description1, param.description2,
						statusDescription, param.last_access, param.ip_addr,
						param.nas_id, param.status } );
				}
				catch{}
			}
			// Cleared again after filling so no row is preselected; ControlToolBarMenu then
			// disables the Edit drop-down until the user picks a row.
			if( rows.Count != 0 )
			{
				this.nasGridView.CurrentCell = null;
				this.nasGridView.ClearSelection();
			}
			ControlToolBarMenu();
		}

		private void SetTimer()
		{
			this.refreshTimer.Interval = GetRefreshInterval();
			// Adds a handler each call, so this must run only once or every tick would refresh
			// several times.
			this.refreshTimer.Tick += new EventHandler( RefreshDataGrid );
		}
		
		private void StopTimer()
		{
			this.refreshTimer.Stop();
		}					

		private void StartTimer()
		{
			this.refreshTimer.Start();
		}
		
		private void RefreshTimeCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.refreshTimer.Interval = GetRefreshInterval();
			// Applies the new interval and refreshes at once rather than waiting for the next
			// tick.
			RefreshDataGrid();
		}

		private bool IsStatusNoticeChange( string lastAccess )
		{
			// Throws on a null or unparsable last_access, which leaves SetDataGridData and reaches
			// its caller. Example: an access 25 hours ago gives true, 23 hours ago gives false.
			DateTime lastAccessDateTime = DateTime.Parse( lastAccess );
			DateTime warningCheckDatetime = lastAccessDateTime.AddHours( 24 );
			if( DateTime.Now.CompareTo( warningCheckDatetime ) >= 0 )
			{
				return true;
			}
			return false;
		}

		private void HelpToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				// Template for the help address read from the first line of the file named in
				// settings; the {version} and {language} tokens are filled below.
				string helpPath = "NOT FOUND";
				string appDirPath = System.IO.Path.GetDirectoryName( Application.ExecutablePath );
				using( System.IO.StreamReader sr = new System.IO.StreamReader( 
					System.IO.Path.Combine( appDirPath,Properties.Settings.Default.AppHelpPath ) ) )
				{
					helpPath = sr.ReadLine();
				}
				string language = Properties.Resources.CountryCode;
				string version = "";
				using( System.IO.StreamReader sr = new System.IO.StreamReader(
					System.IO.Path.Combine( appDirPath, Properties.Settings.Default.AppVersionFile ) ) )
				{
					version = sr.ReadLine();
				}
				helpPath = helpPath.Replace( "{version}", version );
				helpPath = helpPath.Replace( "{language}", language );
				// Mono's shell execute finds xdg-open for an address but never runs it, so under
				// Mono the address is handed to xdg-open as a program.
				if( Type.GetType( "Mono.Runtime" ) != null )
				{
					Process.Start( "xdg-open", "\"" + helpPath + "\"" );
				}
				else
				{
					Process.Start( helpPath );
				}
			}
			catch{ }
		}

		private void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void importToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				using( OpenFileDialog idf = new OpenFileDialog() )
				{
					// The path gets forward slashes and quotes before it goes to the command tool;
					// a cancelled dialog does nothing.
					if( idf.ShowDialog() == DialogResult.OK )
					{
						string fileName = idf.FileName;
						fileName = fileName.Replace( "\\", "/" );
						fileName = "\"" + fileName + "\"";
						string currentPath = System.IO.Path.GetDirectoryName( Application.ExecutablePath );
						string exeFileName = System.IO.Path.Combine( currentPath, Properties.Settings.Default.DBCommandPath );
						exeFileName = "\"" + exeFileName + "\"";

						ProcessCommon procCom = new KeyManageCommon.ProcessCommon();
						// 鍵DB登録ツールをコール
						procCom.ExecCmd( "\"" +
							string.Format( "{0} {1} {2}", exeFileName, Properties.Settings.Default.ImpDBCommand, fileName )
							+ "\"" );
						// Reloads as a search, so if the current keyword matches nothing after
						// import a "not found" message appears and the old rows stay.
						this.GetDataGridData( true );
						this.RefreshDataGrid();
					}
				}
			}
			catch { }
		}

		private void exportToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string ext = ".db";
			try
			{
				using( SaveFileDialog sfd = new SaveFileDialog() )
				{
					sfd.AddExtension = true;
					sfd.Filter = string.Format( "(*{0})|*{1}", ext, ext );

					if( sfd.ShowDialog() == DialogResult.OK )
					{
						string fileName = sfd.FileName;
						// AddExtension covers typed names; this also appends ".db" to any name
						// still without an extension, while a name with another extension is kept
						// as typed.
						if( !System.IO.Path.HasExtension( fileName ) )
						{
							fileName += ext;
						}
						fileName = fileName.Replace( "\\", "/" );
						fileName = "\"" + fileName + "\"";

						string currentPath = System.IO.Path.GetDirectoryName( Application.ExecutablePath );
						string exeFileName = System.IO.Path.Combine( currentPath, Properties.Settings.Default.DBCommandPath );
						exeFileName = "\"" + exeFileName + "\"";

						ProcessCommon procCom = new KeyManageCommon.ProcessCommon();
						// 鍵DB登録ツールをコール
						procCom.ExecCmd( "\"" +
							string.Format( "{0} {1} {2}", exeFileName, Properties.Settings.Default.ExpDBCommand, fileName )
							+ "\"" );
					}
				}
			}
			catch { }
		}


		private void MainForm_Load( object sender, EventArgs e )
		{
			string settingObjPath = System.IO.Path.Combine(
				System.IO.Path.GetDirectoryName( Application.ExecutablePath ),
				Properties.Settings.Default.SettingDataPath );
			// settingData is loaded here and later saved back by BlockingWarnApplyButton_Click;
			// combo index 1 means blocked, 0 means not.
			this.settingData = FileIO.LoadXML<SettingData>( settingObjPath );

			this.blockComboBox.SelectedIndex = settingData.isBlocked ? 1 : 0;
		}

		private void BlockingWarnApplyButton_Click( object sender, EventArgs e )
		{
			if( MessageBox.Show( Properties.Resources.ConfirmHttpsServerStopped, Properties.Resources.ConfirmTitle, MessageBoxButtons.YesNo ) == DialogResult.No )
			{
				return;
			}
			BlockingWarnApplyButton.Enabled = false;
			// The flag is saved before the restart, so it is kept even if the service restart
			// fails.
			settingData.isBlocked = this.blockComboBox.SelectedIndex == 1;
			FileIO.SaveXML<SettingData>( System.IO.Path.Combine(
				System.IO.Path.GetDirectoryName( Application.ExecutablePath ),
				Properties.Settings.Default.SettingDataPath ), ref settingData );

			// httpsService再起動
			SettingUtil settingUtil = new SettingUtil();
			SettingObj settingobj = settingUtil.SettingInit();
			try
			{
				ServiceController sc = new ServiceController( settingobj.HttpsServiceName );
				if( sc == null )
				{
					throw new Exception();
				}
				ServiceControllerStatus status = sc.Status;
				// Only a running service is restarted; a stopped one is left stopped and reads the
				// new flag when it next starts.
				if( status == ServiceControllerStatus.Running )
				{
					if( !sc.CanStop )
					{
						throw new Exception();
					}
					sc.Stop();
					Stopwatch stopwatch = new Stopwatch();
					while( sc.Status != ServiceControllerStatus.Stopped )
					{
						stopwatch.Start();
						Thread.Sleep( 1000 );
						sc.Refresh();
						stopwatch.Stop();
						if( stopwatch.ElapsedMilliseconds > 5000 )
						{
							break;
						}
					}
					// Started even if the five-second stop wait ran out.
					sc.Start();

				}

			}
			catch( Exception )
			{
			}
			BlockingWarnApplyButton.Enabled = true;
		}
		
		private void nasGridView_MouseDown( object sender, MouseEventArgs e )
		{
			// Also runs for clicks on empty grid space, where no CellMouseDown fires, so the menu
			// reflects the current selection there too.
			ControlDataGridViewMenu();
		}

		private void SearchText_KeyDown( object sender, KeyEventArgs e )
		{
			// Enter runs the same path as the search button, including the "not found" message.
			if( e.KeyCode == Keys.Return)
			{
				this.SearchButton_Click( sender, e );    // 画面に検索実行ボタンがある前提です
			}
		}
	}
}
