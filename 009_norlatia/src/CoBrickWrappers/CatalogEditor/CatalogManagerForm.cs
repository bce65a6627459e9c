/*
 * Shows the devices registered in a device catalog and lets the user add EDS files, delete, rename
 * and export devices, export a catalog archive and import devices from one. Each operation creates
 * a short-lived CatalogServer, points it at the catalog folders through SetCatalogBase, makes its
 * changes, calls Save only when something changed, and then disposes it. Each grid row carries an
 * EDS_Detail.EDSInformation in its Tag, while m_Devices holds the same catalog keys sorted
 * case-insensitively so BinarySearch can detect duplicates. Button handlers first test the
 * manager's resource lock, and long loops test it again before each server call. The grid is
 * filled only by the public LoadDevices; the form's own handlers do not call it.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.InteropServices;

using Ixxat.BrickInterop.CanOpen;

using norlatia.Misc;
using norlatia.CoBrickWrappers.Misc;

namespace norlatia.CoBrickWrappers.CatalogEditor
{

	/// <summary>
	/// Diese Klasse dient als Basis für den Editor und für die Editor-Integration.
	/// </summary>
	public class CatalogManagerForm : Form
	{
		//Konstanten für die Fehlerbehandlung

		private const UInt32 ERRNO_GHOST_XDS = 0x80030002;

		/// <summary>
		/// Cell indexes used by AddRow and RenameDeviceKey; they must match the order of the
		/// columns passed to Columns.AddRange in InitializeComponent.
		/// </summary>
		public const int COL_PROD_NAME = 0;
		public const int COL_PROD_NUM = 1;
		public const int COL_VEND_NAME = 2;
		public const int COL_VEND_NUM = 3;
		public const int COL_REV_NUM = 4;
		public const int COL_CATA_KEY = 5;

		/// <summary>
		/// STR_CATAUSER is the subfolder appended to the working directory for the temporary import
		/// catalog, and CATAUSER_FILE is the embedded resource copied into it.
		/// </summary>
		public const string STR_CATAUSER = "CATAUSER";
		public const string CATAUSER_FILE = "CATAUSER.FBC";

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panel1;
		private EDS_Detail m_EDS_Detail;
		protected System.Windows.Forms.DataGridView m_RegisteredEDS;
		private System.Windows.Forms.SaveFileDialog m_CatSaveDialog;
		private System.Windows.Forms.OpenFileDialog m_CatOpenDialog;
		private System.Windows.Forms.FolderBrowserDialog m_BatchExportFolder;
		private System.Windows.Forms.SaveFileDialog m_EDS_SaveDlg;
		private System.Windows.Forms.OpenFileDialog m_OpenDlg;
		private System.Windows.Forms.OpenFileDialog m_EDS_OpenDlg;
		private System.Windows.Forms.Button m_ExpCatalog;
		private System.Windows.Forms.Button m_Export;
		private System.Windows.Forms.Button m_Rename;
		private System.Windows.Forms.Button m_Delete;
		private DataGridViewTextBoxColumn colTxtProductName;
		private DataGridViewTextBoxColumn colTxtProdNo;
		private DataGridViewTextBoxColumn colTxtVendor;
		private DataGridViewTextBoxColumn colTxtVendNo;
		private DataGridViewTextBoxColumn colTxtRevision;
		private DataGridViewTextBoxColumn colTxtCatalogKey;
		protected System.Windows.Forms.GroupBox m_CatalogOps;
		protected System.Windows.Forms.Button m_Close;
		protected System.Windows.Forms.GroupBox m_DeviceOps;
		/// <summary>
		/// Its m_ResourceLock is what CheckCatalogLock tests before every catalog change.
		/// </summary>
		protected IodManager m_Manager;
		/// <summary>
		/// Temporary catalog folder used by the archive import; its files are deleted again after
		/// the archive has been read.
		/// </summary>
		protected String m_WorkingDirPath = null;
		protected String m_CatalogPath = null;
		/// <summary>
		/// Set only by the four-argument constructor and used by SetCatalogBase only while
		/// m_CatalogEditMode is true.
		/// </summary>
		protected String m_CoreCatalogPath = null;
		/// <summary>
		/// Kind passed to Save and GetReferenceList, so it decides which catalog this form reads
		/// and writes.
		/// </summary>
		protected CatalogKind m_CataKind;
		/// <summary>
		/// Keys of all rows in the grid, kept sorted with OrdinalIgnoreCase after every change
		/// because BinarySearch here and in ContainsKey relies on that order.
		/// </summary>
		protected List<String> m_Devices = new List<String>();
		/// <summary>
		/// Keys that may not be added, imported or exported; the four-argument constructor leaves
		/// this as an empty array.
		/// </summary>
		protected String[] m_ForbiddenKeys = new String[] { };
		protected Boolean m_CatalogEditMode = false;
		/// <summary>
		/// Keys of devices in use elsewhere; delete, rename and import refuse to touch them, and
		/// the list is re-sorted before each BinarySearch.
		/// </summary>
		protected List<String> m_UsedDevices = new List<string>();

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CatalogManagerForm));
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			this.m_CatalogOps = new System.Windows.Forms.GroupBox();
			this.m_ExpCatalog = new System.Windows.Forms.Button();
			this.m_Close = new System.Windows.Forms.Button();
			this.m_DeviceOps = new System.Windows.Forms.GroupBox();
			this.m_Export = new System.Windows.Forms.Button();
			this.m_Rename = new System.Windows.Forms.Button();
			this.m_Delete = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.m_EDS_Detail = new norlatia.CoBrickWrappers.CatalogEditor.EDS_Detail();
			this.m_RegisteredEDS = new System.Windows.Forms.DataGridView();
			this.colTxtProductName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTxtProdNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTxtVendor = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTxtVendNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTxtRevision = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTxtCatalogKey = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.m_CatSaveDialog = new System.Windows.Forms.SaveFileDialog();
			this.m_CatOpenDialog = new System.Windows.Forms.OpenFileDialog();
			this.m_BatchExportFolder = new System.Windows.Forms.FolderBrowserDialog();
			this.m_EDS_SaveDlg = new System.Windows.Forms.SaveFileDialog();
			this.m_OpenDlg = new System.Windows.Forms.OpenFileDialog();
			this.m_EDS_OpenDlg = new System.Windows.Forms.OpenFileDialog();
			Button button1 = new Button();
			System.Windows.Forms.Button button2 = new System.Windows.Forms.Button();
			System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
			this.m_CatalogOps.SuspendLayout();
			this.m_DeviceOps.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_RegisteredEDS)).BeginInit();
			this.SuspendLayout();
			// 
			// m_ImpCatalog
			// 
			resources.ApplyResources(button1, "m_ImpCatalog");
			button1.Name = "m_ImpCatalog";
			button1.UseVisualStyleBackColor = true;
			button1.Click += new System.EventHandler(this.m_ImpCatalog_Click);
			// 
			// m_Add
			// 
			resources.ApplyResources(button2, "m_Add");
			button2.Name = "m_Add";
			button2.UseVisualStyleBackColor = true;
			button2.Click += new System.EventHandler(this.m_Add_Click);
			// 
			// label2
			// 
			resources.ApplyResources(label2, "label2");
			label2.Name = "label2";
			// 
			// label1
			// 
			resources.ApplyResources(label1, "label1");
			label1.Name = "label1";
			// 
			// m_CatalogOps
			// 
			resources.ApplyResources(this.m_CatalogOps, "m_CatalogOps");
			this.m_CatalogOps.Controls.Add(button1);
			this.m_CatalogOps.Controls.Add(this.m_ExpCatalog);
			this.m_CatalogOps.Name = "m_CatalogOps";
			this.m_CatalogOps.TabStop = false;
			// 
			// m_ExpCatalog
			// 
			resources.ApplyResources(this.m_ExpCatalog, "m_ExpCatalog");
			this.m_ExpCatalog.Name = "m_ExpCatalog";
			this.m_ExpCatalog.UseVisualStyleBackColor = true;
			this.m_ExpCatalog.Click += new System.EventHandler(this.m_ExpCatalog_Click);
			// 
			// m_Close
			// 
			resources.ApplyResources(this.m_Close, "m_Close");
			this.m_Close.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_Close.Name = "m_Close";
			this.m_Close.UseVisualStyleBackColor = true;
			// 
			// m_DeviceOps
			// 
			resources.ApplyResources(this.m_DeviceOps, "m_DeviceOps");
			this.m_DeviceOps.Controls.Add(this.m_Export);
			this.m_DeviceOps.Controls.Add(this.m_Rename);
			this.m_DeviceOps.Controls.Add(this.m_Delete);
			this.m_DeviceOps.Controls.Add(button2);
			this.m_DeviceOps.Name = "m_DeviceOps";
			this.m_DeviceOps.TabStop = false;
			// 
			// m_Export
			// 
			resources.ApplyResources(this.m_Export, "m_Export");
			this.m_Export.Name = "m_Export";
			this.m_Export.UseVisualStyleBackColor = true;
			this.m_Export.Click += new System.EventHandler(this.m_Export_Click);
			// 
			// m_Rename
			// 
			resources.ApplyResources(this.m_Rename, "m_Rename");
			this.m_Rename.Name = "m_Rename";
			this.m_Rename.UseVisualStyleBackColor = true;
			this.m_Rename.Click += new System.EventHandler(this.m_Rename_Click);
			// 
			// m_Delete
			// 
			resources.ApplyResources(this.m_Delete, "m_Delete");
			this.m_Delete.Name = "m_Delete";
			this.m_Delete.UseVisualStyleBackColor = true;
			this.m_Delete.Click += new System.EventHandler(this.m_Delete_Click);
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.m_CatalogOps);
			this.panel1.Controls.Add(this.m_Close);
			this.panel1.Controls.Add(this.m_DeviceOps);
			this.panel1.Controls.Add(label2);
			this.panel1.Controls.Add(label1);
			this.panel1.Controls.Add(this.m_EDS_Detail);
			this.panel1.Controls.Add(this.m_RegisteredEDS);
			this.panel1.Name = "panel1";
			// 
			// m_EDS_Detail
			// 
			resources.ApplyResources(this.m_EDS_Detail, "m_EDS_Detail");
			this.m_EDS_Detail.Name = "m_EDS_Detail";
			// 
			// m_RegisteredEDS
			// 
			this.m_RegisteredEDS.AllowUserToAddRows = false;
			this.m_RegisteredEDS.AllowUserToDeleteRows = false;
			resources.ApplyResources(this.m_RegisteredEDS, "m_RegisteredEDS");
			this.m_RegisteredEDS.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
			this.m_RegisteredEDS.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.m_RegisteredEDS.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.m_RegisteredEDS.Columns.AddRange(new DataGridViewColumn[] {
            this.colTxtProductName,
            this.colTxtProdNo,
            this.colTxtVendor,
            this.colTxtVendNo,
            this.colTxtRevision,
            this.colTxtCatalogKey});
			this.m_RegisteredEDS.Name = "m_RegisteredEDS";
			this.m_RegisteredEDS.ReadOnly = true;
			this.m_RegisteredEDS.RowHeadersVisible = false;
			this.m_RegisteredEDS.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.m_RegisteredEDS.RowTemplate.ReadOnly = true;
			this.m_RegisteredEDS.RowTemplate.Resizable = DataGridViewTriState.True;
			this.m_RegisteredEDS.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.m_RegisteredEDS.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.m_RegisteredEDS_RowEnter);
			this.m_RegisteredEDS.SelectionChanged += new System.EventHandler(this.m_RegisteredEDS_SelectionChanged);
			// 
			// colTxtProductName
			// 
			resources.ApplyResources(this.colTxtProductName, "colTxtProductName");
			this.colTxtProductName.Name = "colTxtProductName";
			this.colTxtProductName.ReadOnly = true;
			// 
			// colTxtProdNo
			// 
			resources.ApplyResources(this.colTxtProdNo, "colTxtProdNo");
			this.colTxtProdNo.Name = "colTxtProdNo";
			this.colTxtProdNo.ReadOnly = true;
			this.colTxtProdNo.SortMode = DataGridViewColumnSortMode.NotSortable;
			// 
			// colTxtVendor
			// 
			resources.ApplyResources(this.colTxtVendor, "colTxtVendor");
			this.colTxtVendor.Name = "colTxtVendor";
			this.colTxtVendor.ReadOnly = true;
			// 
			// colTxtVendNo
			// 
			resources.ApplyResources(this.colTxtVendNo, "colTxtVendNo");
			this.colTxtVendNo.Name = "colTxtVendNo";
			this.colTxtVendNo.ReadOnly = true;
			this.colTxtVendNo.SortMode = DataGridViewColumnSortMode.NotSortable;
			// 
			// colTxtRevision
			// 
			resources.ApplyResources(this.colTxtRevision, "colTxtRevision");
			this.colTxtRevision.Name = "colTxtRevision";
			this.colTxtRevision.ReadOnly = true;
			this.colTxtRevision.SortMode = DataGridViewColumnSortMode.NotSortable;
			// 
			// colTxtCatalogKey
			// 
			resources.ApplyResources(this.colTxtCatalogKey, "colTxtCatalogKey");
			this.colTxtCatalogKey.Name = "colTxtCatalogKey";
			this.colTxtCatalogKey.ReadOnly = true;
			// 
			// m_CatSaveDialog
			// 
			resources.ApplyResources(this.m_CatSaveDialog, "m_CatSaveDialog");
			// 
			// m_CatOpenDialog
			// 
			resources.ApplyResources(this.m_CatOpenDialog, "m_CatOpenDialog");
			// 
			// m_EDS_SaveDlg
			// 
			resources.ApplyResources(this.m_EDS_SaveDlg, "m_EDS_SaveDlg");
			// 
			// m_OpenDlg
			// 
			this.m_OpenDlg.FileName = "openFileDialog1";
			resources.ApplyResources(this.m_OpenDlg, "m_OpenDlg");
			// 
			// m_EDS_OpenDlg
			// 
			resources.ApplyResources(this.m_EDS_OpenDlg, "m_EDS_OpenDlg");
			this.m_EDS_OpenDlg.Multiselect = true;
			// 
			// CatalogManagerForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.m_Close;
			this.Controls.Add(this.panel1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CatalogManagerForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.m_MainForm_Load);
			this.m_CatalogOps.ResumeLayout(false);
			this.m_DeviceOps.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_RegisteredEDS)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Only tests the lock and does not take it; when the resource is busy the user sees an
		/// error box and the caller is expected to abort.
		/// </summary>
		Boolean CheckCatalogLock()
		{
			if (m_Manager.m_ResourceLock.IsResourceFree() == false)
			{
				MessageBox.Show(this, StringTbl.NET_CATALOG_LOCKED, StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Mit dieser Property werden die verwendeten Geräte gesetzt.
		/// </summary>
		public List<String> p_UsedDevices
		{
			// Stores the caller's list itself rather than a copy and sorts it in place, so the
			// caller's list order changes too.
			set
			{
				m_UsedDevices = value;
				m_UsedDevices.Sort(StringComparer.OrdinalIgnoreCase);
			}
		}
		/// <summary>
		/// Konstruktor für den Editor.
		/// </summary>
		/// <param name="pWorkDir">Das Arbeitsverzeichnis.</param>
		/// <param name="pCatalogPath">Der Pfad zum Katalog.</param>
		/// <param name="pForbiddenKeys">Ein Feld mit nicht erlaubten Unterverzeichnissen.</param>
		/// <param name="pManager">Der Treibermanager.</param>
		public CatalogManagerForm(
			String pWorkDir,
			String pCatalogPath,
			String[] pForbiddenKeys,
			IodManager pManager)
		{
			// Editor mode: the catalog is a user catalog, edit mode stays off and the forbidden
			// keys are the ones passed in.
			m_Manager = pManager;
			m_ForbiddenKeys = pForbiddenKeys;

			m_WorkingDirPath = Path.Combine(pWorkDir, STR_CATAUSER);
			m_CatalogPath = pCatalogPath;

			m_CataKind = CatalogKind.CATALOG_USER;

			InitializeComponent();
		}

		/// <summary>
		/// Dieser Konstruktor wird von der Presenter-Form verwendet.
		/// </summary>
		/// <param name="pWorkDir">Das Arbeitsverzeichnis</param>
		/// <param name="pCoreCatalog">Der Core-Katalog</param>
		/// <param name="pCatalogPath">Der Katalog</param>
		/// <param name="pManager">Der Treibermanager.</param>
		public CatalogManagerForm(String pWorkDir, String pCoreCatalog, String pCatalogPath, IodManager pManager)
		{
			// Used with a core catalog: both folders are registered by SetCatalogBase and new
			// devices go into the core kind, while saving uses the override kind.
			m_Manager = pManager;

			m_WorkingDirPath = Path.Combine(pWorkDir, STR_CATAUSER);
			m_CoreCatalogPath = pCoreCatalog;
			m_CatalogPath = pCatalogPath;

			m_CataKind = CatalogKind.CATALOG_OVERRIDE;
			m_CatalogEditMode = true;

			InitializeComponent();
		}

		/// <summary>
		/// Defautl-Konstruktor
		/// </summary>
		public CatalogManagerForm()
		{
			// Leaves the manager and all paths null, so catalog operations need one of the other
			// constructors.
			InitializeComponent();
		}

		/// <summary>
		/// Fügt die Reihe in den Grid-View ein.
		/// </summary>
		protected void AddRow(EDS_Detail.EDSInformation pInfo)
		{
			// Numeric fields are written in hexadecimal, so a product number of 255 appears as
			// "FF". The key list is re-sorted after each add to keep BinarySearch valid; any
			// exception is swallowed and the row is then silently missing.
			try
			{
				DeviceInfoEDS lInfo = pInfo.m_DeviceInfo;
				DataGridViewRow row = new DataGridViewRow();
				row.CreateCells(m_RegisteredEDS);
				row.Cells[COL_PROD_NAME].Value = lInfo.bstrProductName;
				row.Cells[COL_PROD_NUM].Value = lInfo.dwProductNumber.ToString("X");
				row.Cells[COL_VEND_NAME].Value = lInfo.bstrVendorName;
				row.Cells[COL_VEND_NUM].Value = lInfo.dwVendorNumber.ToString("X");
				row.Cells[COL_REV_NUM].Value = lInfo.dwRevisionNumber.ToString("X");
				row.Cells[COL_CATA_KEY].Value = lInfo.bstrDeviceCatalogKey;
				row.Tag = pInfo;
				m_RegisteredEDS.Rows.Add(row);
				m_Devices.Add(lInfo.bstrDeviceCatalogKey);
				m_Devices.Sort(StringComparer.OrdinalIgnoreCase);
			}
			catch (Exception)
			{ }
		}

		/// <summary>
		/// Add, delete and rename swallow all exceptions; the export and import handlers below have
		/// no such wrapper of their own.
		/// </summary>
		private void m_Add_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (CheckCatalogLock() == false)
					return;

				AddDevice();
			}
			catch (Exception)
			{ }
		}

		private void m_Delete_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (CheckCatalogLock() == false)
					return;

				DeleteDevice();
			}
			catch (Exception)
			{ }
		}

		private void m_Rename_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (CheckCatalogLock() == false)
					return;

				RenameDeviceKey();
			}
			catch (Exception)
			{ }
		}

		private void m_Export_Click(object sender, System.EventArgs e)
		{
			if (CheckCatalogLock() == false)
				return;

			ExportDevices();
		}

		private void m_ExpCatalog_Click(object sender, System.EventArgs e)
		{
			if (CheckCatalogLock() == false)
				return;

			ExportCatalog();
		}

		private void m_ImpCatalog_Click(object sender, System.EventArgs e)
		{
			if (CheckCatalogLock() == false)
				return;

			ImportCatalogFromArchive();
		}

		/// <summary>
		/// Fügt ein Gerät in den Katalog ein.
		/// </summary>
		private void AddDevice()
		{
			// For each chosen file the catalog key is the file name without extension, so
			// "C:\eds\Drive01.eds" becomes "Drive01". Files with a forbidden or already present
			// key, an unreadable target, a missing source or zero length are reported and skipped,
			// and the rest are added.
			if (DialogResult.OK == m_EDS_OpenDlg.ShowDialog())
			{
				if (m_EDS_OpenDlg.FileNames.Length < 1)
					return;

				CatalogServer lServer = new CatalogServer();
				if (SetCatalogBase(lServer) == false)
				{
					lServer.Dispose();
					return;
				}

				Boolean lError = false;
				Boolean lCataError = false;

				System.Windows.Forms.Cursor lSaveCursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;

				List<String> lForbiddenKeys = new List<String>();
				// Copied and sorted locally because BinarySearch on an unsorted array gives wrong
				// answers.
				if (m_ForbiddenKeys != null && m_ForbiddenKeys.Length > 0)
				{
					lForbiddenKeys.AddRange(m_ForbiddenKeys);
					lForbiddenKeys.Sort(StringComparer.OrdinalIgnoreCase);
				}
				foreach (String lReferenceFile in m_EDS_OpenDlg.FileNames)
				{
					COMException lCOMError = null;
					String lKey = Path.GetFileNameWithoutExtension(lReferenceFile);
					EDS_Detail.EDSInformation lInfo = null;

					if (lForbiddenKeys.Count > 0 && lForbiddenKeys.BinarySearch(lKey, StringComparer.OrdinalIgnoreCase) >= 0)
					{
						MessageBox.Show(this, String.Format(StringTbl.CATA_KEY_FORBIDDEN, lKey),
							StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
						continue;
					}
					else if (m_Devices.BinarySearch(lKey, StringComparer.OrdinalIgnoreCase) >= 0)
					{
						MessageBox.Show(this, String.Format("{0} ({1})",
								StringTbl.CATA_DEVICEALREADYEXISTS, lKey),
							StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
						continue;
					}

					// An older .xds with the same key is deleted first; for a catalog path
					// "D:\cat" and key "Drive01" the file is "D:\cat\Drive01.xds".
					String lXmlFile = Path.ChangeExtension(Path.Combine(m_CatalogPath, lKey), "xds");

					FileInfo lInfoFile = null;
					try
					{
						lInfoFile = new FileInfo(lXmlFile);
						if (lInfoFile.Exists == true)
							lInfoFile.Delete();
					}
					catch (Exception exc)
					{
						MessageBox.Show(this, String.Format("{0} ({1})", exc.Message, lKey),
							StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
						continue;
					}

					FileInfo lImportCheck = new FileInfo(lReferenceFile);
					if (lImportCheck.Exists == false)
					{
						MessageBox.Show(this, StringTbl.CATA_FILE_NOT_EXIST,
							StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
						continue;
					}
					if (lImportCheck.Length == 0)
					{
						MessageBox.Show(this, String.Format(StringTbl.CATA_EMPTY_FILE, Path.GetFileName(lReferenceFile)),
							StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
						continue;
					}

					ErrorList lErrorList = null;
					ImportedDevice lDevice = null;

					try
					{
						// Checked again for every file; when the lock is taken meanwhile the
						// method returns without calling Save.
						if (CheckCatalogLock() == false)
						{
							lServer.Dispose();
							ToggleAvailablityButtons();
							Cursor.Current = lSaveCursor;
							return;
						}

						// Retries as long as the server reports the ERRNO_GHOST_XDS code: the
						// partly created device is released, the reference with this key is
						// deleted, and AddDevice is called again. Any other COMException is
						// rethrown and caught below as lCOMError.
						while (true)
						{
							try
							{
								Application.DoEvents();

								// In edit mode the device is added to the core catalog kind,
								// otherwise to the user catalog kind.
								lServer.AddDevice(lReferenceFile, lKey,
													m_CatalogEditMode ? CatalogKind.CATALOG_CORE : CatalogKind.CATALOG_USER,
													out lDevice, out lErrorList);
								break;
							}
							catch (COMException exc)
							{
								if (unchecked((int)ERRNO_GHOST_XDS) == exc.ErrorCode)
								{
									if (lDevice != null)
									{
										lDevice.Dispose();
										lDevice = null;
									}
									lServer.DeleteReference(lKey);
									continue;
								}
								else
									throw exc;
							}
						}
					}
					catch (COMException exc)
					{
						lCOMError = exc;
					}

					// The error list is shown in a dialog when it has entries; the translated COM
					// error is shown only when a list came back empty.
					if (lErrorList != null)
					{
						ErrorInfoCoBricks lErrorInfo = new ErrorInfoCoBricks(lErrorList);
						lCataError = lErrorInfo.p_Error;

						if (lErrorInfo.Count > 0)
						{
							EDS_ErrorDialog lErrorDlg = new EDS_ErrorDialog(lErrorInfo, lKey);
							lErrorDlg.ShowDialog();
						}
						else if (lCOMError != null)
						{
							MessageBox.Show(this, ErrorTranslator.Translate(lCOMError), StringTbl.MSG_BOX_CAP_ERROR,
								MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}

					// A failed import is undone by releasing the device and deleting the reference
					// that AddDevice created for this key.
					if (lCataError)
					{
						try
						{
							if (lDevice != null)
							{
								lDevice.Dispose();
								lDevice = null;
							}

							lServer.DeleteReference(lKey);
						}
						catch (COMException ex)
						{
							MessageBox.Show(this, ErrorTranslator.Translate(ex), StringTbl.MSG_BOX_CAP_ERROR,
									MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}
					else
					{
						// The detail object is built before the device is disposed; lError here
						// marks that at least one device went in, which triggers the single Save
						// after the loop.
						try
						{
							if (lDevice != null)
							{
								lInfo = new EDS_Detail.EDSInformation(lDevice);
								lDevice.Dispose();
								lDevice = null;
								lError = true;
							}

							if (lInfo != null)
							{
								AddRow(lInfo);
							}
						}
						catch (Exception)
						{ }


					}
				}


				if (lError == true)
				{
					lServer.Save(m_CataKind, true);
				}
				
				lServer.Dispose();
				ToggleAvailablityButtons();
				Cursor.Current = lSaveCursor;
			}
		}

		/// <summary>
		/// Löscht das Geräte aus dem Katalog.
		/// </summary>
		private void DeleteDevice()
		{
			// Deletes every selected row after a yes/no question. Outside edit mode keys listed in
			// m_UsedDevices are refused; a row leaves the grid and m_Devices only after its server
			// delete succeeded.
			if (DialogResult.Yes == MessageBox.Show(
					StringTbl.CATA_DELETE_YESNO,
					StringTbl.MSG_BOX_CAP_QUERY,
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question))
			{
				CatalogServer lServer = new CatalogServer();
				if (SetCatalogBase(lServer) == false)
				{
					lServer.Dispose();
					return;
				}

				// Sorted again because BinarySearch below needs it and the list may have been
				// replaced.
				m_UsedDevices.Sort(StringComparer.OrdinalIgnoreCase);

				Boolean lSave = false;

				foreach (DataGridViewRow row in m_RegisteredEDS.SelectedRows)
				{
					EDS_Detail.EDSInformation lInfo = (EDS_Detail.EDSInformation)row.Tag;

					if (m_CatalogEditMode == false &&
						m_UsedDevices.BinarySearch(lInfo.m_DeviceInfo.bstrDeviceCatalogKey, StringComparer.OrdinalIgnoreCase) >= 0)
					{
						MessageBox.Show(this, String.Format("{0} ({1})",
								StringTbl.CATA_DEVICE_INUSE, lInfo.m_DeviceInfo.bstrDeviceCatalogKey),
							StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);

						continue;
					}

					try
					{
						if (CheckCatalogLock() == false)
						{
							lServer.Dispose();
							ToggleAvailablityButtons();
							return;
						}

						lServer.DeleteReference(lInfo.m_DeviceInfo.bstrDeviceCatalogKey);
						lSave = true;
						Application.DoEvents();
					}
					catch (COMException exc)
					{
						MessageBox.Show(this, ErrorTranslator.Translate(exc), StringTbl.MSG_BOX_CAP_ERROR,
								MessageBoxButtons.OK, MessageBoxIcon.Error);
						continue;
					}

					try
					{
						m_Devices.Remove(lInfo.m_DeviceInfo.bstrDeviceCatalogKey);
						m_RegisteredEDS.Rows.Remove(row);
					}
					catch (Exception)
					{ }
				}

				// Saved once after the loop, and only if at least one reference was deleted.
				if (lSave == true)
				{
					lServer.Save(m_CataKind, true);
				}

				lServer.Dispose();
				ToggleAvailablityButtons();
			}
		}

		/// <summary>
		/// Benennt den Geräteeintrag im Katalog um.
		/// </summary>
		private void RenameDeviceKey()
		{
			// Works only with exactly one selected row. Unlike delete, a key in m_UsedDevices is
			// refused even in edit mode.
			int lRowCount = m_RegisteredEDS.Rows.GetRowCount(DataGridViewElementStates.Selected);
			if (lRowCount != 1)
				return;
			
			DataGridViewRow row = m_RegisteredEDS.CurrentRow;
			if (row == null)
				return;

			EDS_Detail.EDSInformation lInfo = (EDS_Detail.EDSInformation)row.Tag;
			String lOriKey = lInfo.m_DeviceInfo.bstrDeviceCatalogKey;

			m_UsedDevices.Sort(StringComparer.OrdinalIgnoreCase);

			if (m_UsedDevices.BinarySearch(lOriKey, StringComparer.OrdinalIgnoreCase) >= 0)
			{
				MessageBox.Show(this, String.Format("{0} ({1})",
						StringTbl.CATA_DEVICE_RENAME_INUSE, lInfo.m_DeviceInfo.bstrDeviceCatalogKey),
					StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			InputBox lKeyBox = new InputBox(lOriKey);


			if (DialogResult.OK == lKeyBox.ShowDialog(this))
			{
				CatalogServer lServer = new CatalogServer();
				if (SetCatalogBase(lServer) == false)
				{
					lServer.Dispose();
					return;
				}

				try
				{
					String lNewKey = lKeyBox.m_Input.Text;

					// Returning here still runs the finally block, so the server is disposed.
					if (CheckCatalogLock() == false)
						return;

					// The server rename comes first, so the grid, the row's detail object and
					// m_Devices change only when it succeeded; m_Devices is re-sorted after
					// swapping the keys.
					lServer.RenameReference(lOriKey, lNewKey);

					row.Cells[COL_CATA_KEY].Value = lNewKey;

					lInfo.m_DeviceInfo.bstrDeviceCatalogKey = lNewKey;
					row.Tag = lInfo;

					m_Devices.Remove(lOriKey);
					m_Devices.Add(lNewKey);
					m_Devices.Sort(StringComparer.OrdinalIgnoreCase);

					lServer.Save(m_CataKind, true);

					m_EDS_Detail.SetEDS(lInfo);
				}
				catch (COMException ex)
				{
					MessageBox.Show(this, ErrorTranslator.Translate(ex), StringTbl.MSG_BOX_CAP_ERROR,
							MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				finally
				{
					lServer.Dispose();
					lServer = null;
				}

			}
		}

		/// <summary>
		/// Exportiert die ausgewählten Geräte aus dem Katalog.
		/// </summary>
		private void ExportDevices()
		{
			// One selected row opens a save dialog preset with the device's key; several rows open
			// a folder dialog instead, and each device is written as key plus ".eds", so folder
			// "D:\out" and key "Drive01" give "D:\out\Drive01.eds". A failing device is reported
			// and the loop goes on.
			int lRowCount = m_RegisteredEDS.Rows.GetRowCount(DataGridViewElementStates.Selected);
			if (lRowCount < 1)
				return;

			System.Windows.Forms.Cursor lSaveCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			DialogResult lExportResult;
			if (lRowCount == 1)
			{
				EDS_Detail.EDSInformation info = (EDS_Detail.EDSInformation)m_RegisteredEDS.SelectedRows[0].Tag;
				m_EDS_SaveDlg.FileName = info.m_FileInfo.bstrDeviceCatalogKey;
				lExportResult = m_EDS_SaveDlg.ShowDialog();
			}
			else
			{
				lExportResult = m_BatchExportFolder.ShowDialog();
			}

			if (DialogResult.OK == lExportResult)
			{
				CatalogServer lServer = new CatalogServer();
				if (SetCatalogBase(lServer) == false)
				{
					lServer.Dispose();
					return;
				}

				foreach (DataGridViewRow row in m_RegisteredEDS.SelectedRows)
				{
					EDS_Detail.EDSInformation info = (EDS_Detail.EDSInformation)row.Tag;
					try
					{
						if (lRowCount == 1)
						{
							lServer.ExportEDS(info.m_DeviceInfo.bstrDeviceCatalogKey, m_EDS_SaveDlg.FileName);
						}
						else
						{
							String lFile = Path.ChangeExtension(Path.Combine(m_BatchExportFolder.SelectedPath,
															info.m_DeviceInfo.bstrDeviceCatalogKey), "eds");
							lServer.ExportEDS(info.m_DeviceInfo.bstrDeviceCatalogKey, lFile);
						}
						Application.DoEvents();
					}
					catch (COMException exc)
					{
						MessageBox.Show(this, ErrorTranslator.Translate(exc), StringTbl.MSG_BOX_CAP_ERROR,
								MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}

				lServer.Dispose();
				lServer = null;
			}

			Cursor.Current = lSaveCursor;

		}

		/// <summary>
		/// Exportiert den gesamten Katalog 1. alle Geräte, 2. alle verwendeten Geräte oder 3. die ausgewählten Geräte.
		/// </summary>
		private void ExportCatalog()
		{
			// Collects keys for all, used or selected devices and writes them into one archive
			// file chosen by the user. The "in use" option is enabled only if some used key is not
			// forbidden: with 3 used keys of which 1 is forbidden, lCataCount ends at 2.
			List<String> lExportList = new List<String>();
			ExportQuery lExpDialog = new ExportQuery();
			int lCataCount = m_UsedDevices.Count;

			foreach (String lKey in m_ForbiddenKeys)
			{
				if (m_UsedDevices.BinarySearch(lKey, StringComparer.OrdinalIgnoreCase) >= 0)
				{
					--lCataCount;
				}
			}

			lExpDialog.m_DevInUse.Enabled = lCataCount > 0;
			if (DialogResult.OK == lExpDialog.ShowDialog(this))
			{
				ExportQuery.EXPORT_SELECTION lResult = lExpDialog.getUserSelection();

				switch (lResult)
				{
					case ExportQuery.EXPORT_SELECTION.SEL_ALL_DEVICES:
						{
							lExportList.AddRange(m_Devices);
						} break;
					case ExportQuery.EXPORT_SELECTION.SEL_USED_DEVICES:
						{
							lExportList.AddRange(m_UsedDevices);
						} break;
					case ExportQuery.EXPORT_SELECTION.SEL_SELECTED_DEVICES:
						{
							foreach (DataGridViewRow row in m_RegisteredEDS.SelectedRows)
							{
								EDS_Detail.EDSInformation lEDS = (EDS_Detail.EDSInformation)row.Tag;
								lExportList.Add(lEDS.m_DeviceInfo.bstrDeviceCatalogKey);
							}
						} break;
					// Any other selection returns without exporting.
					default: return;
				}

				lExpDialog.Dispose();

				if (DialogResult.OK == m_CatSaveDialog.ShowDialog())
				{
					FileInfo info = new FileInfo(m_CatSaveDialog.FileName);

					// An existing target file is deleted first; if that fails the export stops.
					if (info.Exists == true)
					{
						try
						{
							info.Delete();
						}
						catch (IOException exc)
						{
							MessageBox.Show(this, exc.Message,
								StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
							return;
						}
					}

					foreach (String lBasic in m_ForbiddenKeys)
					{
						if (lExportList.BinarySearch(lBasic, StringComparer.OrdinalIgnoreCase) >= 0)
						{
							lExportList.Remove(lBasic);
						}
					}

					CatalogServer lServer = new CatalogServer();

					if (SetCatalogBase(lServer) == false)
					{
						lServer.Dispose();
						return;
					}

					try
					{
						// Each reference is exported with the folder and file name of the target,
						// so all go into the same archive; the first COMException stops the
						// remaining exports.
						String lCatDir = Path.GetDirectoryName(m_CatSaveDialog.FileName);
						String lFilePart = Path.GetFileName(m_CatSaveDialog.FileName);

						foreach (String lReference in lExportList)
						{
							lServer.ExportUserReference(lReference, lCatDir, lFilePart);

							Application.DoEvents();
						}

					}
					catch (COMException exc)
					{
						MessageBox.Show(this, ErrorTranslator.Translate(exc),
								StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}

					lServer.Dispose();
					lServer = null;
				}
			}
		}

		/// <summary>
		/// Creates the working folder if needed and writes the embedded CATAUSER.FBC resource into
		/// it, giving the temporary catalog a starting file. The resource name is the namespace
		/// prefix joined with the file name.
		/// </summary>
		private void CreateTempCataUser(DirectoryInfo pTempDirInfo)
		{
			FileStream lCataStream = null;
			Assembly lAssembly = Assembly.GetExecutingAssembly();
			Stream lCataReader = lAssembly.GetManifestResourceStream("norlatia.CoBrickWrappers.CatalogEditor." + CATAUSER_FILE);
			BinaryReader lReader = new BinaryReader(lCataReader);

			if (pTempDirInfo.Exists == false)
				pTempDirInfo.Create();

			lCataStream = File.Create(Path.Combine(m_WorkingDirPath, CATAUSER_FILE));
			lCataStream.Write(lReader.ReadBytes((Int32)lReader.BaseStream.Length), 0, (Int32)lReader.BaseStream.Length);

			lCataStream.Close();
		}

		/// <summary>
		/// Deletes the files in the folder but not the folder; a file that cannot be deleted is
		/// skipped and all other errors are swallowed.
		/// </summary>
		private void CleanTempCataUser(DirectoryInfo pTempDirInfo)
		{
			try
			{
				if (pTempDirInfo.Exists == true)
				{
					foreach (FileInfo lFileInfo in pTempDirInfo.GetFiles())
					{
						try
						{
							lFileInfo.Delete();
						}
						catch (IOException)
						{ }
					}
					pTempDirInfo = null;
				}
			}
			catch (Exception)
			{ }
		}

		/// <summary>
		/// Only asks for the archive and splits its path; "D:\arch\cat.fbc" yields "D:\arch" and
		/// "cat.fbc". Returns false when the dialog is cancelled, with both outputs null.
		/// </summary>
		private Boolean ImportSrcCatalogToTempCatalog(out String dirName, out String fileName)
		{
			if (DialogResult.OK == m_CatOpenDialog.ShowDialog())
			{
				dirName = Path.GetDirectoryName(m_CatOpenDialog.FileName);
				fileName = Path.GetFileName(m_CatOpenDialog.FileName);
				return true;
			}
			dirName = null;
			fileName = null;
			return false;
		}

		/// <summary>
		/// Reads the whole archive into the temporary catalog in m_WorkingDirPath, lets ImportDlg
		/// load its devices from there, then empties the folder again before the dialog is shown. A
		/// COMException during reading means the archive is rejected and false is returned. Returns
		/// true only when the user confirms, with pKeys taken from the dialog.
		/// </summary>
		private Boolean ShowImportDialog(out Hashtable pKeys, String dirName, String fileName)
		{
			DirectoryInfo lTempDirInfo = new DirectoryInfo(m_WorkingDirPath);
			ImportDlg lCatMgrDlg = new ImportDlg(m_WorkingDirPath, m_ForbiddenKeys);

			try
			{
				CreateTempCataUser(lTempDirInfo);
			}
			catch (Exception)
			{
				throw;
			}

			System.Windows.Forms.Cursor lSaveCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			try
			{
				CatalogServer lTempServer = new CatalogServer();
				try
				{
					lTempServer.SetCatalogBasefolder(CatalogKind.CATALOG_USER, m_WorkingDirPath);

					Application.DoEvents();

					// An empty key imports every reference in the archive into the temporary
					// catalog.
					lTempServer.ImportUserReference(String.Empty, dirName, fileName);
					lTempServer.Save(m_CataKind, true);

					Application.DoEvents();
				}
				finally
				{
					lTempServer.Dispose();
				}
				lCatMgrDlg.LoadDevices();
			}
			catch (COMException)
			{
				pKeys = null;

				MessageBox.Show(this, StringTbl.CATA_ILLEGAL_ARCHIVE, StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			finally
			{
				// Runs on every path, including the error path: a server is set to the real
				// catalog folders and disposed, and the temporary files are removed.
				CatalogServer lSaveServer = new CatalogServer();
				SetCatalogBase(lSaveServer);
				lSaveServer.Dispose();

				CleanTempCataUser(lTempDirInfo);
				Cursor.Current = lSaveCursor;
			}

			DialogResult lResult = lCatMgrDlg.ShowDialog();

			pKeys = lCatMgrDlg.p_Keys;

			return DialogResult.OK == lResult;
		}

		/// <summary>
		/// Handles archive entries that replace devices already in the grid; pKeys is looked up by
		/// a row's Tag and maps it to the archive entry. Every entry it handles, refuses or skips
		/// is removed from pKeys, so ImportNewDevices later sees only the remainder. Returns true
		/// when at least one reference was replaced.
		/// </summary>
		private Boolean ImportExistingDevices(CatalogServer pServer, System.Collections.Hashtable pKeys, String dirName, String fileName)
		{
			Boolean lError = false;

			// The inner loop breaks right after Remove because changing a Hashtable while
			// enumerating it makes the next MoveNext throw.
			foreach (String lForbidden in m_ForbiddenKeys)
			{
				foreach (DictionaryEntry lImported in pKeys)
				{
					EDS_Detail.EDSInformation lInfo = lImported.Value as EDS_Detail.EDSInformation;

					if (lInfo.m_FileInfo.bstrDeviceCatalogKey.Equals(lForbidden, StringComparison.OrdinalIgnoreCase))
					{
						MessageBox.Show(this, String.Format(StringTbl.CATA_KEY_FORBIDDEN, lForbidden),
							StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
						pKeys.Remove(lImported.Key);
						break;
					}

				}
			}

			m_UsedDevices.Sort(StringComparer.OrdinalIgnoreCase);

			foreach (DataGridViewRow row in m_RegisteredEDS.Rows)
			{
				EDS_Detail.EDSInformation lInfo = (EDS_Detail.EDSInformation)row.Tag;

				if (pKeys.ContainsKey(lInfo))
				{
					EDS_Detail.EDSInformation lNewKey = pKeys[lInfo] as EDS_Detail.EDSInformation;

					// A replacement whose new key is in use is refused and dropped from pKeys.
					if (m_UsedDevices.Count > 0 &&
						m_UsedDevices.BinarySearch(lNewKey.m_DeviceInfo.bstrDeviceCatalogKey, StringComparer.OrdinalIgnoreCase) >= 0)
					{
						MessageBox.Show(this, String.Format(StringTbl.CATA_IMPORT_DEV_INUSE, lNewKey.m_DeviceInfo.bstrDeviceCatalogKey),
							StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);

						pKeys.Remove(lInfo);
						continue;
					}

					OverrideWarning lErrDlg = new OverrideWarning();
					lErrDlg.SetNewAndOldEDSs(lInfo, lNewKey);
					// Only on Yes is the old reference deleted and the archive entry imported
					// under its key; the row's Tag then points to the new entry.
					if (lErrDlg.ShowDialog() == DialogResult.Yes)
					{
						try
						{
							if (CheckCatalogLock() == false)
								return lError;

							pServer.DeleteReference(lInfo.m_DeviceInfo.bstrDeviceCatalogKey);

							pServer.ImportUserReference(lNewKey.m_DeviceInfo.bstrDeviceCatalogKey, dirName, fileName);
							row.Tag = lNewKey;

							pKeys.Remove(lInfo);
							lError = true;

							Application.DoEvents();
						}
						catch (COMException exc)
						{
							MessageBox.Show(this, ErrorTranslator.Translate(exc), StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
							pKeys.Remove(lInfo);
						}
						catch (Exception)
						{
							pKeys.Remove(lInfo);
						}
					}
					else
					{
						pKeys.Remove(lInfo);
					}
				}
			}

			return lError;
		}

		/// <summary>
		/// Imports each entry still in pKeys as a new device: a stale .xds with the same key is
		/// deleted, the reference is imported from the archive and a grid row is added. Returns
		/// true when at least one was imported; a taken lock stops the loop early.
		/// </summary>
		private Boolean ImportNewDevices(CatalogServer pServer, System.Collections.Hashtable pKeys, String dirName, String fileName)
		{
			Boolean lError = false;

			if (pKeys.Count > 0)
			{
				IDictionaryEnumerator lIEnum = pKeys.GetEnumerator();

				while (lIEnum.MoveNext())
				{
					try
					{
						if (CheckCatalogLock() == false)
							return lError;

						EDS_Detail.EDSInformation lInfo = lIEnum.Value as EDS_Detail.EDSInformation;
						String lXmlFile = Path.ChangeExtension(Path.Combine(m_CatalogPath, lInfo.m_DeviceInfo.bstrDeviceCatalogKey), "xds");

						FileInfo lInfoFile = null;
						try
						{
							lInfoFile = new FileInfo(lXmlFile);
							if (lInfoFile.Exists == true)
								lInfoFile.Delete();
						}
						catch (Exception exc)
						{
							MessageBox.Show(this, exc.Message, StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);

							continue;
						}

						pServer.ImportUserReference(lInfo.m_DeviceInfo.bstrDeviceCatalogKey, dirName, fileName);

						AddRow(lInfo);
						lError = true;

						Application.DoEvents();
					}
					catch (COMException exc)
					{
						MessageBox.Show(this, ErrorTranslator.Translate(exc), StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
						continue;
					}
				}
			}
			return lError;
		}

		/// <summary>
		/// The existing-device pass must run first because it removes the entries it handled from
		/// pKeys; otherwise ImportNewDevices would add them a second time. Save runs in finally, so
		/// changes made before an exception are still stored.
		/// </summary>
		private void ImportSelectedDevices(Hashtable pKeys, String dirName, String fileName)
		{
			Boolean lError = false;

			CatalogServer lSaveServer = new CatalogServer();
				
			if (SetCatalogBase(lSaveServer) == false)
			{
				lSaveServer.Dispose();
				return;
			}

			try
			{
				lError |= ImportExistingDevices(lSaveServer, pKeys, dirName, fileName);
				lError |= ImportNewDevices(lSaveServer, pKeys, dirName, fileName);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				if (lError == true)
				{
					lSaveServer.Save(m_CataKind, true);
				}

				lSaveServer.Dispose();
				lSaveServer = null;
			}
		}

		/// <summary>
		/// Chains choosing the archive, the selection dialog and the import; any exception,
		/// including a failed copy of the temporary catalog file, is swallowed.
		/// </summary>
		private void ImportCatalogFromArchive()
		{
			try
			{
				String dirName;
				String fileName;

				if (ImportSrcCatalogToTempCatalog(out dirName, out fileName) == false)
					return;

				Hashtable lKeys;

				if (ShowImportDialog(out lKeys, dirName, fileName) == false)
					return;

				ImportSelectedDevices(lKeys, dirName, fileName);

				ToggleAvailablityButtons();

			}
			catch (Exception)
			{ }
		}

		/// <summary>
		/// Rename needs exactly one selected row, delete and export need at least one, and catalog
		/// export depends on m_Devices rather than on the selection. The detail panel is cleared
		/// when the grid is empty.
		/// </summary>
		private void ToggleAvailablityButtons()
		{
			int lRowCount = m_RegisteredEDS.Rows.GetRowCount(DataGridViewElementStates.Selected);

			m_ExpCatalog.Enabled = m_Devices.Count > 0;
			m_Delete.Enabled = lRowCount > 0;
			m_Rename.Enabled = lRowCount == 1;
			m_Export.Enabled = lRowCount > 0;

			if (m_RegisteredEDS.Rows.Count == 0)
				m_EDS_Detail.SetEDS(null);
		}

		/// <summary>
		/// A failure in SetCatalogBase is shown and then thrown to the caller as a COMException. An
		/// empty reference list returns without touching the buttons; otherwise every reference
		/// that is not forbidden becomes a grid row, a device that fails is skipped, and the first
		/// row is selected.
		/// </summary>
		public void LoadDevices()
		{
			String[] lRefList;
			CatalogServer lServer = new CatalogServer();

			try
			{
				if (SetCatalogBase(lServer) == false)
				{
					lServer.Dispose();
					throw new COMException();
				}
			}
			catch (COMException)
			{
				lServer.Dispose();
				lServer = null;
				throw;
			}
			

			try
			{
				lServer.GetReferenceList(m_CataKind, out lRefList);

				if (lRefList.Length < 1)
				{
					lServer.Dispose();
					lServer = null;
					return;
				}
			}
			catch (COMException)
			{
				ToggleAvailablityButtons();

				lServer.Dispose();
				lServer = null;
				return;
			}


			System.Windows.Forms.Cursor lSaveCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			try
			{
				foreach (String lReference in lRefList)
				{
					ImportedDevice lDevice = null;

					try
					{
						Application.DoEvents();

						// Forbidden references are removed from the catalog by IsForbiddenDevices
						// and get no row.
						if (IsForbiddenDevices(lReference, lServer) == false)
						{
							lServer.GetReference(lReference, out lDevice);

							AddRow(new EDS_Detail.EDSInformation(lDevice));

							lDevice.Dispose();
						}
					}
					catch (COMException)
					{
						if (lDevice != null)
						{
							lDevice.Dispose();
						}
					}
				}

				if (m_RegisteredEDS.Rows.Count > 0)
				{
					m_RegisteredEDS.Rows[0].Selected = true;
				}
			}
			catch (COMException)
			{
				throw;
			}
			finally
			{
				ToggleAvailablityButtons();

				lServer.Dispose();
				lServer = null;

				Cursor.Current = lSaveCursor;
			}
		}

		/// <summary>
		/// Matches the reference against m_ForbiddenKeys case-insensitively. On a match it tries to
		/// delete the reference from the catalog and shows one message when that works and another
		/// when the server refuses. Returns true on a match, so LoadDevices skips it.
		/// </summary>
		protected virtual Boolean IsForbiddenDevices(String pReference, CatalogServer pServer)
		{
			Boolean lBasic = false;

			foreach (String lForbidden in m_ForbiddenKeys)
			{
				if (pReference.Equals(lForbidden, StringComparison.OrdinalIgnoreCase) == true)
				{
					lBasic = true;
					break;
				}
			}

			if (lBasic == true)
			{
				try
				{
					pServer.DeleteReference(pReference);
					MessageBox.Show(this, String.Format(StringTbl.CATA_REMOVE_DUP_DEVICE, pReference),
						StringTbl.MSG_BOX_CAP_INFO, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				catch (COMException)
				{
					MessageBox.Show(this, String.Format(StringTbl.CATA_DUP_DEVICE_IN_CORECATALOG, pReference),
						StringTbl.MSG_BOX_CAP_INFO, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}

			return lBasic;
		}

		/// <summary>
		/// The user folder is always set to m_CatalogPath; in edit mode the core folder is set as
		/// well. A COMException is translated, shown, and reported as false.
		/// </summary>
		protected Boolean SetCatalogBase(CatalogServer pServer)
		{
			try
			{
				pServer.SetCatalogBasefolder(CatalogKind.CATALOG_USER, m_CatalogPath);

				if (m_CatalogEditMode == true)
				{
					pServer.SetCatalogBasefolder(CatalogKind.CATALOG_CORE, m_CoreCatalogPath);
				}
			}
			catch (COMException exc)
			{
				MessageBox.Show(this, ErrorTranslator.Translate(exc), StringTbl.MSG_BOX_CAP_ERROR,
								MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			return true;
		}

		/// <summary>
		/// An empty key gives false without searching; the search relies on m_Devices being sorted.
		/// </summary>
		public Boolean ContainsKey(String pCatalogKey)
		{
			try
			{
				if (pCatalogKey.Length > 0)
				{
					return (m_Devices.BinarySearch(pCatalogKey, StringComparer.OrdinalIgnoreCase) >= 0);
				}
			}
			catch (InvalidOperationException)
			{ }

			return false;
		}
        
		/// <summary>
		/// Shows the entered row's details when its Tag holds an EDSInformation and refreshes the
		/// buttons.
		/// </summary>
		private void m_RegisteredEDS_RowEnter(object sender, DataGridViewCellEventArgs e)
		{
			DataGridViewRow lRow = m_RegisteredEDS.Rows[e.RowIndex];
			if (lRow != null)
			{
				EDS_Detail.EDSInformation lInfo = lRow.Tag as EDS_Detail.EDSInformation;
				if (lInfo != null)
				{
					m_EDS_Detail.SetEDS(lInfo);
				}
			}
			ToggleAvailablityButtons();
		}

		private void m_RegisteredEDS_SelectionChanged(object sender, System.EventArgs e)
		{
			ToggleAvailablityButtons();
		}

		/// <summary>
		/// Only sizes the columns to their contents; the rows come from LoadDevices.
		/// </summary>
		private void m_MainForm_Load(object sender, EventArgs e)
		{
			m_RegisteredEDS.AutoResizeColumns();
		}
	}
}
