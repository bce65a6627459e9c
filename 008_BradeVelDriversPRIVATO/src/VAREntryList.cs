/*
 * Lets the user view and edit the variables, structure types, array types and worksheets of a
 * variable file, one kind at a time, in a single tree view chosen through the list-type combo box.
 * Initialize must run before the form is shown: it binds the EXT file and XML settings,
 * initializes the VARFile for the model and clones its entry array into a working copy. All
 * variable edits go to that working copy until OK hands it to SaveVARFile, while worksheet and
 * data type edits change m_VARFile directly. CSV import adds variables and the worksheets they
 * name, and IEC import adds data types; both share an overwrite mode, a failure counter and a
 * failure log that can be written to a file. A change state of 0, -1 or -2 records whether
 * anything changed and whether the changes count as rename-only.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Text;
using System.Resources;
using BradeVel.Drivers.PRIVATO;
using EditDriver;

namespace BradeVel.Drivers.PRIVATO
{
	public class VAREntryList : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btOK;
		private System.Windows.Forms.Button btCancel;
		private System.Windows.Forms.Button btImport;
		private System.Windows.Forms.OpenFileDialog ImportFileDialog;
		private System.Windows.Forms.TreeView tvEntryList;
		/// <summary>
		/// Looks up the localized message and title strings; the constructor builds it from the
		/// class namespace plus ".String".
		/// </summary>
		private System.Resources.ResourceManager m_rmString;


        /// <summary>
        /// These four values match the order of the cbListType items, and the add, delete, redraw
        /// and double-click handlers all switch on them.
        /// </summary>
        private const int VARIABLE_LIST = 0;
        private const int STRUCTURE_LIST = 1;
        private const int ARRAY_LIST = 2;
        private const int WORKSHEET_LIST = 3;
		/// <summary>
		/// Owns the data type and worksheet arrays, which the handlers below change in place,
		/// unlike the variables, which live in m_MyVAREntryList.
		/// </summary>
		public VARFile m_VARFile;
		private EXTFile m_EXTFile;
		private XMLFile m_XMLSettings;
		private bool m_bEnableEdit = true;
		public ushort m_usModel = 0;
		private System.Windows.Forms.Button btEditVar;
		private System.Windows.Forms.ToolTip ttVarInformation;
		private System.Windows.Forms.Label lbWorkSheet;
		private System.Windows.Forms.ComboBox cbWorksheet;
		private System.Collections.Hashtable m_TblVAREntry;
		private System.Windows.Forms.Button btAdd;
		private System.Windows.Forms.ComboBox cbListType;
		private System.Windows.Forms.Label lbListType;
		private System.Windows.Forms.Button btDelete;
		/// <summary>
		/// Kept equal to m_MyVAREntryList.Length by AddVAREntry and RemoveVAREntry; the loops over
		/// variables use it as their bound.
		/// </summary>
		private int m_VAREntryCount;
		/// <summary>
		/// Working copy of the variables that every add, modify, remove and import edits; it
		/// reaches the file only when OK saves it.
		/// </summary>
		private VAREntry[] m_MyVAREntryList;
		private System.Windows.Forms.Label lbVariableDataName;
		private System.Windows.Forms.TextBox tbVarFileName;
		private System.Windows.Forms.Button btView;
		/// <summary>
		/// Name given to Initialize; OK compares the text box against it to detect a file rename
		/// and stores the trimmed new name after a successful save.
		/// </summary>
		public string m_strVARFileName = null;
        private System.Windows.Forms.SaveFileDialog SaveFileDialog;
        /// <summary>
        /// When false, SetFileChanged never records the rename-only state -2.
        /// </summary>
        public bool m_bSupportRenameVariable;
        private enum OVERWRITE_OPTIONS { OVERWRITE_ASK, OVERWRITE_ALL, OVERWRITE_NONE };
		int m_OverWriteMode = (int) OVERWRITE_OPTIONS.OVERWRITE_ASK; // 0= ask, 1= yes to all, 2= No to all. Resets with each new import file
 		private ArrayList m_FailedVariablesLog; //Store failed variables in import
 		private int m_ImportFailCount = 0;  // Import fail count for CSVs
 		private int m_ImportDataTypeCount = 0; // Import success count for IECs
        private int m_iFileChanged = 0; // 0 file not changed, -1 variable changed, -2 only rename variable
		/// <summary>
		/// InitializeComponent runs first so the controls exist before any field refers to them;
		/// the import counters and the change state start cleared.
		/// </summary>
		public VAREntryList()
		{
			InitializeComponent();

			m_TblVAREntry = new Hashtable();
			m_EXTFile = null;
			m_XMLSettings = null;
			m_VARFile = new VARFile();

			string strNameSpace = this.GetType().Namespace;
			// With no namespace the resource base name is just ".String".
			if(strNameSpace == null || strNameSpace == "")
			{
				m_rmString = new ResourceManager(".String", Assembly.GetExecutingAssembly());	
			}
			else
			{
				m_rmString = new ResourceManager(strNameSpace + ".String", Assembly.GetExecutingAssembly());
			}
			m_OverWriteMode = (int) OVERWRITE_OPTIONS.OVERWRITE_ASK; // 0= ask, 1= yes to all, 2= No to all. Resets with each new import file
			m_FailedVariablesLog = new ArrayList(); 
			m_ImportFailCount = 0;
			m_ImportDataTypeCount = 0;
            ResetFileChanged();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Returns false, leaving the working list unset, when the VARFile cannot be initialized
		/// for this EXT file and model. VAREntry is a struct, so cloning the array gives
		/// independent copies and edits here do not touch m_VARFile.m_VAREntryList until they are
		/// saved.
		/// </summary>
		public bool Initialize(EXTFile ExtFile, XMLFile XMLSettings, ushort usModel, string strVARFileName, bool bEnableEdit, bool bSupportRenameVariable)
		{
			m_EXTFile = ExtFile;
			m_XMLSettings = XMLSettings;
			m_usModel = usModel;
			if(!m_VARFile.Initialize(m_EXTFile, m_usModel))
			{
				return false;
			}
			tbVarFileName.Text = strVARFileName;
			this.m_strVARFileName = strVARFileName;

			m_VAREntryCount = m_VARFile.m_VAREntryCount;
			m_MyVAREntryList = new VAREntry[m_VAREntryCount];
			m_MyVAREntryList = (VAREntry[]) m_VARFile.m_VAREntryList.Clone();			

			// Draws the variable view straight from the array; VAREntryList_Load redraws it again
			// once the worksheet combo is filled.
			DrawTree(m_MyVAREntryList);

			m_bEnableEdit = bEnableEdit;
			btAdd.Enabled = m_bEnableEdit;
			btDelete.Enabled = m_bEnableEdit;
			btEditVar.Enabled = m_bEnableEdit;
			btImport.Enabled = m_bEnableEdit;
			btView.Enabled = false;
			tbVarFileName.Enabled = m_bEnableEdit;
			// Read-only mode hides OK, turns Cancel into a Close button and enables View, which
			// opens the same dialogs as a double-click, with editing off.
			if(!m_bEnableEdit)
			{
				btOK.Enabled = false;
				btOK.Visible = false;
				btCancel.Text = m_rmString.GetString("VAR_TITLE_CLOSE");
				btView.Enabled = true;
			}
			this.m_bSupportRenameVariable = bSupportRenameVariable;

			return true;
		}

		/// <summary>
		/// Interactive add: checks for a duplicate name up front and redraws the tree afterwards.
		/// </summary>
		private void AddVAREntry(VAREntry stVAREntryIn)
		{
			AddVAREntry(stVAREntryIn, false);
		}
		/// <summary>
		/// Appends one entry and grows the array by one. An empty name is ignored silently. The
		/// limit is m_XMLSettings.m_MaxVARCount: with a limit of 100 and 100 entries the add is
		/// refused with a message and the count is left unchanged. With bImport the up-front
		/// duplicate check and the redraw are skipped, but the copy loop below still rejects a
		/// case-insensitive duplicate in the same worksheet.
		/// </summary>
		private void AddVAREntry(VAREntry stVAREntryIn, bool bImport)
		{
			if(stVAREntryIn.m_strVarName == "")
			{
				return;
			}

			if(!bImport && DoesVarNameExist(stVAREntryIn))
			{
				MessageBox.Show(this, m_rmString.GetString("VAR_MSG_SAME_VAR_NAME"), m_rmString.GetString("VAR_TITLE_ADD_VAR_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			int iVarCount = m_VAREntryCount;
			int stVAREntryInCount = 1;
			if(stVAREntryInCount + m_VAREntryCount > m_XMLSettings.m_MaxVARCount)
			{
				MessageBox.Show(this, m_rmString.GetString("VAR_MSG_VAR_COUNT_OVER"), m_rmString.GetString("VAR_TITLE_ADD_VAR_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			
			VAREntry[] stVAREntryInList = new VAREntry[stVAREntryInCount];
			stVAREntryInList[0] = stVAREntryIn;

			m_VAREntryCount += stVAREntryInList.Length;
			// Restores the count on failure, because it was already raised on the line above.
			if(m_VAREntryCount > m_XMLSettings.m_MaxVARCount)
			{
				MessageBox.Show(this, m_rmString.GetString("VAR_MSG_VAR_COUNT_OVER"), m_rmString.GetString("VAR_TITLE_ADD_VAR_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				m_VAREntryCount = iVarCount;
				return;
			}

			VAREntry[] stTempVAREntryList = new VAREntry[m_VAREntryCount];

			int j = 0;
			// Trace with 3 existing entries: the count becomes 4, i = 0..2 copy the old entries
			// and compare each with the new one, then at i = 3 the new entry goes into the last
			// slot and the temporary array replaces the list.
			for(int i = 0; i < m_VAREntryCount; i++)
			{
				if(i < m_MyVAREntryList.Length)
				{
					// The third argument true makes the comparison ignore case, so "Speed" and
					// "SPEED" clash when they share a worksheet.
					int stVarNameNGflag = string.Compare(m_MyVAREntryList[j].m_strVarName, stVAREntryInList[0].m_strVarName, true);
					if(m_MyVAREntryList[j].m_usWorkSheet == stVAREntryInList[0].m_usWorkSheet && stVarNameNGflag == 0)
					{
						MessageBox.Show(this, m_rmString.GetString("VAR_MSG_SAME_VAR_NAME"), m_rmString.GetString("VAR_TITLE_ADD_VAR_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						m_VAREntryCount = iVarCount;
						return;
					}
					stTempVAREntryList[i] = m_MyVAREntryList[j++];
				}
				else
				{
					stTempVAREntryList[i++] = stVAREntryInList[0];

					while(i < m_VAREntryCount)
					{
						stTempVAREntryList[i++] = m_MyVAREntryList[j++];
					}
					m_MyVAREntryList = null;
					m_MyVAREntryList = (VAREntry[]) stTempVAREntryList.Clone();
				}
			}

			// During import the caller redraws once after the whole file rather than after each
			// variable.
			if(!bImport)
			{
				DrawTree(m_MyVAREntryList);
			}
			// Passes true, so an add records the rename-only state -2 when renaming is supported
			// and no full change (-1) has been recorded yet.
			SetFileChanged(true);
            return;
		}

		/// <summary>
		/// Builds a new array without the given index and marks a full change. Indices at or above
		/// the count are ignored. Example: removing index 1 from [A,B,C,D] gives [A,C,D], so every
		/// later entry's index drops by one and tree tags must be rebuilt, which the redraw here
		/// does.
		/// </summary>
		private void RemoveVAREntry(int VAREntryIndex)
		{
			if(VAREntryIndex >= m_VAREntryCount)
			{
				return;
			}
			m_VAREntryCount--;

			VAREntry[] stVAREntryList = new VAREntry[m_VAREntryCount];

			for(int i = 0; i < VAREntryIndex; i++)
			{
				stVAREntryList[i] = m_MyVAREntryList[i];
			}
			for(int i = VAREntryIndex; i < m_VAREntryCount; i++)
			{
				stVAREntryList[i] = m_MyVAREntryList[i + 1];
			}

			m_MyVAREntryList = null;
			m_MyVAREntryList = new VAREntry[m_VAREntryCount];
			m_MyVAREntryList = (VAREntry[]) stVAREntryList.Clone();
			DrawTree(m_MyVAREntryList);
			SetFileChanged();
		}

		private void ModifyVAREntry(int VAREntryIndex, VAREntry stVAREntryIn)
		{
			ModifyVAREntry(VAREntryIndex, stVAREntryIn, false);
		}
		/// <summary>
		/// Replaces the entry at the index, which is not range-checked. When the data type and the
		/// worksheet are both unchanged, only the name, comment or address differ, so the change
		/// counts as rename-only; otherwise it is a full change.
		/// </summary>
		private void ModifyVAREntry(int VAREntryIndex, VAREntry stVAREntryIn, bool bImport)
		{
			int nModifiedDataTypeSameFlag = 0;
			if(m_MyVAREntryList[VAREntryIndex].m_usDataType == stVAREntryIn.m_usDataType && m_MyVAREntryList[VAREntryIndex].m_usWorkSheet == stVAREntryIn.m_usWorkSheet)
			{
				nModifiedDataTypeSameFlag = 1;
			}
			m_MyVAREntryList[VAREntryIndex] = stVAREntryIn;
			SetFileChanged( nModifiedDataTypeSameFlag != 0);
			if(!bImport)
			{
				DrawTree(m_MyVAREntryList);
			}
			return;
		}

		#region Windows Form Designer generated code
        /// <summary>
        /// Holds the tooltip component so that Dispose releases it with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent() 
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(VAREntryList));
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.btImport = new System.Windows.Forms.Button();
            this.btAdd = new System.Windows.Forms.Button();
            this.btDelete = new System.Windows.Forms.Button();
            this.btEditVar = new System.Windows.Forms.Button();
            this.ImportFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.tvEntryList = new System.Windows.Forms.TreeView();
            this.ttVarInformation = new System.Windows.Forms.ToolTip(this.components);
            this.lbWorkSheet = new System.Windows.Forms.Label();
            this.cbWorksheet = new System.Windows.Forms.ComboBox();
            this.cbListType = new System.Windows.Forms.ComboBox();
            this.lbListType = new System.Windows.Forms.Label();
            this.lbVariableDataName = new System.Windows.Forms.Label();
            this.tbVarFileName = new System.Windows.Forms.TextBox();
            this.btView = new System.Windows.Forms.Button();
            this.SaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // btOK
            // 
            this.btOK.AccessibleDescription = resources.GetString("btOK.AccessibleDescription");
            this.btOK.AccessibleName = resources.GetString("btOK.AccessibleName");
            this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btOK.Anchor")));
            this.btOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btOK.BackgroundImage")));
            this.btOK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btOK.Dock")));
            this.btOK.Enabled = ((bool)(resources.GetObject("btOK.Enabled")));
            this.btOK.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btOK.FlatStyle")));
            this.btOK.Font = ((System.Drawing.Font)(resources.GetObject("btOK.Font")));
            this.btOK.Image = ((System.Drawing.Image)(resources.GetObject("btOK.Image")));
            this.btOK.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btOK.ImageAlign")));
            this.btOK.ImageIndex = ((int)(resources.GetObject("btOK.ImageIndex")));
            this.btOK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btOK.ImeMode")));
            this.btOK.Location = ((System.Drawing.Point)(resources.GetObject("btOK.Location")));
            this.btOK.Name = "btOK";
            this.btOK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btOK.RightToLeft")));
            this.btOK.Size = ((System.Drawing.Size)(resources.GetObject("btOK.Size")));
            this.btOK.TabIndex = ((int)(resources.GetObject("btOK.TabIndex")));
            this.btOK.Text = resources.GetString("btOK.Text");
            this.btOK.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btOK.TextAlign")));
            this.ttVarInformation.SetToolTip(this.btOK, resources.GetString("btOK.ToolTip"));
            this.btOK.Visible = ((bool)(resources.GetObject("btOK.Visible")));
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.AccessibleDescription = resources.GetString("btCancel.AccessibleDescription");
            this.btCancel.AccessibleName = resources.GetString("btCancel.AccessibleName");
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btCancel.Anchor")));
            this.btCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btCancel.BackgroundImage")));
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btCancel.Dock")));
            this.btCancel.Enabled = ((bool)(resources.GetObject("btCancel.Enabled")));
            this.btCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btCancel.FlatStyle")));
            this.btCancel.Font = ((System.Drawing.Font)(resources.GetObject("btCancel.Font")));
            this.btCancel.Image = ((System.Drawing.Image)(resources.GetObject("btCancel.Image")));
            this.btCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btCancel.ImageAlign")));
            this.btCancel.ImageIndex = ((int)(resources.GetObject("btCancel.ImageIndex")));
            this.btCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btCancel.ImeMode")));
            this.btCancel.Location = ((System.Drawing.Point)(resources.GetObject("btCancel.Location")));
            this.btCancel.Name = "btCancel";
            this.btCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btCancel.RightToLeft")));
            this.btCancel.Size = ((System.Drawing.Size)(resources.GetObject("btCancel.Size")));
            this.btCancel.TabIndex = ((int)(resources.GetObject("btCancel.TabIndex")));
            this.btCancel.Text = resources.GetString("btCancel.Text");
            this.btCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btCancel.TextAlign")));
            this.ttVarInformation.SetToolTip(this.btCancel, resources.GetString("btCancel.ToolTip"));
            this.btCancel.Visible = ((bool)(resources.GetObject("btCancel.Visible")));
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // btImport
            // 
            this.btImport.AccessibleDescription = resources.GetString("btImport.AccessibleDescription");
            this.btImport.AccessibleName = resources.GetString("btImport.AccessibleName");
            this.btImport.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btImport.Anchor")));
            this.btImport.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btImport.BackgroundImage")));
            this.btImport.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btImport.Dock")));
            this.btImport.Enabled = ((bool)(resources.GetObject("btImport.Enabled")));
            this.btImport.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btImport.FlatStyle")));
            this.btImport.Font = ((System.Drawing.Font)(resources.GetObject("btImport.Font")));
            this.btImport.Image = ((System.Drawing.Image)(resources.GetObject("btImport.Image")));
            this.btImport.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btImport.ImageAlign")));
            this.btImport.ImageIndex = ((int)(resources.GetObject("btImport.ImageIndex")));
            this.btImport.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btImport.ImeMode")));
            this.btImport.Location = ((System.Drawing.Point)(resources.GetObject("btImport.Location")));
            this.btImport.Name = "btImport";
            this.btImport.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btImport.RightToLeft")));
            this.btImport.Size = ((System.Drawing.Size)(resources.GetObject("btImport.Size")));
            this.btImport.TabIndex = ((int)(resources.GetObject("btImport.TabIndex")));
            this.btImport.Text = resources.GetString("btImport.Text");
            this.btImport.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btImport.TextAlign")));
            this.ttVarInformation.SetToolTip(this.btImport, resources.GetString("btImport.ToolTip"));
            this.btImport.Visible = ((bool)(resources.GetObject("btImport.Visible")));
            this.btImport.Click += new System.EventHandler(this.btImport_Click);
            // 
            // btAdd
            // 
            this.btAdd.AccessibleDescription = resources.GetString("btAdd.AccessibleDescription");
            this.btAdd.AccessibleName = resources.GetString("btAdd.AccessibleName");
            this.btAdd.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btAdd.Anchor")));
            this.btAdd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btAdd.BackgroundImage")));
            this.btAdd.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btAdd.Dock")));
            this.btAdd.Enabled = ((bool)(resources.GetObject("btAdd.Enabled")));
            this.btAdd.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btAdd.FlatStyle")));
            this.btAdd.Font = ((System.Drawing.Font)(resources.GetObject("btAdd.Font")));
            this.btAdd.Image = ((System.Drawing.Image)(resources.GetObject("btAdd.Image")));
            this.btAdd.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btAdd.ImageAlign")));
            this.btAdd.ImageIndex = ((int)(resources.GetObject("btAdd.ImageIndex")));
            this.btAdd.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btAdd.ImeMode")));
            this.btAdd.Location = ((System.Drawing.Point)(resources.GetObject("btAdd.Location")));
            this.btAdd.Name = "btAdd";
            this.btAdd.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btAdd.RightToLeft")));
            this.btAdd.Size = ((System.Drawing.Size)(resources.GetObject("btAdd.Size")));
            this.btAdd.TabIndex = ((int)(resources.GetObject("btAdd.TabIndex")));
            this.btAdd.Text = resources.GetString("btAdd.Text");
            this.btAdd.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btAdd.TextAlign")));
            this.ttVarInformation.SetToolTip(this.btAdd, resources.GetString("btAdd.ToolTip"));
            this.btAdd.Visible = ((bool)(resources.GetObject("btAdd.Visible")));
            this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
            // 
            // btDelete
            // 
            this.btDelete.AccessibleDescription = resources.GetString("btDelete.AccessibleDescription");
            this.btDelete.AccessibleName = resources.GetString("btDelete.AccessibleName");
            this.btDelete.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btDelete.Anchor")));
            this.btDelete.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btDelete.BackgroundImage")));
            this.btDelete.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btDelete.Dock")));
            this.btDelete.Enabled = ((bool)(resources.GetObject("btDelete.Enabled")));
            this.btDelete.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btDelete.FlatStyle")));
            this.btDelete.Font = ((System.Drawing.Font)(resources.GetObject("btDelete.Font")));
            this.btDelete.Image = ((System.Drawing.Image)(resources.GetObject("btDelete.Image")));
            this.btDelete.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btDelete.ImageAlign")));
            this.btDelete.ImageIndex = ((int)(resources.GetObject("btDelete.ImageIndex")));
            this.btDelete.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btDelete.ImeMode")));
            this.btDelete.Location = ((System.Drawing.Point)(resources.GetObject("btDelete.Location")));
            this.btDelete.Name = "btDelete";
            this.btDelete.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btDelete.RightToLeft")));
            this.btDelete.Size = ((System.Drawing.Size)(resources.GetObject("btDelete.Size")));
            this.btDelete.TabIndex = ((int)(resources.GetObject("btDelete.TabIndex")));
            this.btDelete.Text = resources.GetString("btDelete.Text");
            this.btDelete.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btDelete.TextAlign")));
            this.ttVarInformation.SetToolTip(this.btDelete, resources.GetString("btDelete.ToolTip"));
            this.btDelete.Visible = ((bool)(resources.GetObject("btDelete.Visible")));
            this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
            // 
            // btEditVar
            // 
            this.btEditVar.AccessibleDescription = resources.GetString("btEditVar.AccessibleDescription");
            this.btEditVar.AccessibleName = resources.GetString("btEditVar.AccessibleName");
            this.btEditVar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btEditVar.Anchor")));
            this.btEditVar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btEditVar.BackgroundImage")));
            this.btEditVar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btEditVar.Dock")));
            this.btEditVar.Enabled = ((bool)(resources.GetObject("btEditVar.Enabled")));
            this.btEditVar.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btEditVar.FlatStyle")));
            this.btEditVar.Font = ((System.Drawing.Font)(resources.GetObject("btEditVar.Font")));
            this.btEditVar.Image = ((System.Drawing.Image)(resources.GetObject("btEditVar.Image")));
            this.btEditVar.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btEditVar.ImageAlign")));
            this.btEditVar.ImageIndex = ((int)(resources.GetObject("btEditVar.ImageIndex")));
            this.btEditVar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btEditVar.ImeMode")));
            this.btEditVar.Location = ((System.Drawing.Point)(resources.GetObject("btEditVar.Location")));
            this.btEditVar.Name = "btEditVar";
            this.btEditVar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btEditVar.RightToLeft")));
            this.btEditVar.Size = ((System.Drawing.Size)(resources.GetObject("btEditVar.Size")));
            this.btEditVar.TabIndex = ((int)(resources.GetObject("btEditVar.TabIndex")));
            this.btEditVar.Text = resources.GetString("btEditVar.Text");
            this.btEditVar.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btEditVar.TextAlign")));
            this.ttVarInformation.SetToolTip(this.btEditVar, resources.GetString("btEditVar.ToolTip"));
            this.btEditVar.Visible = ((bool)(resources.GetObject("btEditVar.Visible")));
            this.btEditVar.Click += new System.EventHandler(this.tvEntryList_DoubleClick);
            // 
            // ImportFileDialog
            // 
            this.ImportFileDialog.Filter = resources.GetString("ImportFileDialog.Filter");
            this.ImportFileDialog.Title = resources.GetString("ImportFileDialog.Title");
            this.ImportFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.ImportFileDialog_FileOk);
            // 
            // tvEntryList
            // 
            this.tvEntryList.AccessibleDescription = resources.GetString("tvEntryList.AccessibleDescription");
            this.tvEntryList.AccessibleName = resources.GetString("tvEntryList.AccessibleName");
            this.tvEntryList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tvEntryList.Anchor")));
            this.tvEntryList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tvEntryList.BackgroundImage")));
            this.tvEntryList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tvEntryList.Dock")));
            this.tvEntryList.Enabled = ((bool)(resources.GetObject("tvEntryList.Enabled")));
            this.tvEntryList.Font = ((System.Drawing.Font)(resources.GetObject("tvEntryList.Font")));
            this.tvEntryList.ImageIndex = ((int)(resources.GetObject("tvEntryList.ImageIndex")));
            this.tvEntryList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tvEntryList.ImeMode")));
            this.tvEntryList.Indent = ((int)(resources.GetObject("tvEntryList.Indent")));
            this.tvEntryList.ItemHeight = ((int)(resources.GetObject("tvEntryList.ItemHeight")));
            this.tvEntryList.Location = ((System.Drawing.Point)(resources.GetObject("tvEntryList.Location")));
            this.tvEntryList.Name = "tvEntryList";
            this.tvEntryList.PathSeparator = ".";
            this.tvEntryList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tvEntryList.RightToLeft")));
            this.tvEntryList.SelectedImageIndex = ((int)(resources.GetObject("tvEntryList.SelectedImageIndex")));
            this.tvEntryList.Size = ((System.Drawing.Size)(resources.GetObject("tvEntryList.Size")));
            this.tvEntryList.TabIndex = ((int)(resources.GetObject("tvEntryList.TabIndex")));
            this.tvEntryList.Text = resources.GetString("tvEntryList.Text");
            this.ttVarInformation.SetToolTip(this.tvEntryList, resources.GetString("tvEntryList.ToolTip"));
            this.tvEntryList.Visible = ((bool)(resources.GetObject("tvEntryList.Visible")));
            this.tvEntryList.DoubleClick += new System.EventHandler(tvEntryList_DoubleClick);
            this.tvEntryList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tvEntryList_MouseMove);
            this.tvEntryList.MouseLeave += new System.EventHandler(this.tvEntryList_MouseLeave);
            // 
            // lbWorkSheet
            // 
            this.lbWorkSheet.AccessibleDescription = resources.GetString("lbWorkSheet.AccessibleDescription");
            this.lbWorkSheet.AccessibleName = resources.GetString("lbWorkSheet.AccessibleName");
            this.lbWorkSheet.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbWorkSheet.Anchor")));
            this.lbWorkSheet.AutoSize = ((bool)(resources.GetObject("lbWorkSheet.AutoSize")));
            this.lbWorkSheet.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbWorkSheet.Dock")));
            this.lbWorkSheet.Enabled = ((bool)(resources.GetObject("lbWorkSheet.Enabled")));
            this.lbWorkSheet.Font = ((System.Drawing.Font)(resources.GetObject("lbWorkSheet.Font")));
            this.lbWorkSheet.Image = ((System.Drawing.Image)(resources.GetObject("lbWorkSheet.Image")));
            this.lbWorkSheet.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbWorkSheet.ImageAlign")));
            this.lbWorkSheet.ImageIndex = ((int)(resources.GetObject("lbWorkSheet.ImageIndex")));
            this.lbWorkSheet.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbWorkSheet.ImeMode")));
            this.lbWorkSheet.Location = ((System.Drawing.Point)(resources.GetObject("lbWorkSheet.Location")));
            this.lbWorkSheet.Name = "lbWorkSheet";
            this.lbWorkSheet.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbWorkSheet.RightToLeft")));
            this.lbWorkSheet.Size = ((System.Drawing.Size)(resources.GetObject("lbWorkSheet.Size")));
            this.lbWorkSheet.TabIndex = ((int)(resources.GetObject("lbWorkSheet.TabIndex")));
            this.lbWorkSheet.Text = resources.GetString("lbWorkSheet.Text");
            this.lbWorkSheet.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbWorkSheet.TextAlign")));
            this.ttVarInformation.SetToolTip(this.lbWorkSheet, resources.GetString("lbWorkSheet.ToolTip"));
            this.lbWorkSheet.Visible = ((bool)(resources.GetObject("lbWorkSheet.Visible")));
            // 
            // cbWorksheet
            // 
            this.cbWorksheet.AccessibleDescription = resources.GetString("cbWorksheet.AccessibleDescription");
            this.cbWorksheet.AccessibleName = resources.GetString("cbWorksheet.AccessibleName");
            this.cbWorksheet.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbWorksheet.Anchor")));
            this.cbWorksheet.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbWorksheet.BackgroundImage")));
            this.cbWorksheet.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbWorksheet.Dock")));
            this.cbWorksheet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbWorksheet.Enabled = ((bool)(resources.GetObject("cbWorksheet.Enabled")));
            this.cbWorksheet.Font = ((System.Drawing.Font)(resources.GetObject("cbWorksheet.Font")));
            this.cbWorksheet.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbWorksheet.ImeMode")));
            this.cbWorksheet.IntegralHeight = ((bool)(resources.GetObject("cbWorksheet.IntegralHeight")));
            this.cbWorksheet.ItemHeight = ((int)(resources.GetObject("cbWorksheet.ItemHeight")));
            this.cbWorksheet.Location = ((System.Drawing.Point)(resources.GetObject("cbWorksheet.Location")));
            this.cbWorksheet.MaxDropDownItems = ((int)(resources.GetObject("cbWorksheet.MaxDropDownItems")));
            this.cbWorksheet.MaxLength = ((int)(resources.GetObject("cbWorksheet.MaxLength")));
            this.cbWorksheet.Name = "cbWorksheet";
            this.cbWorksheet.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbWorksheet.RightToLeft")));
            this.cbWorksheet.Size = ((System.Drawing.Size)(resources.GetObject("cbWorksheet.Size")));
            this.cbWorksheet.TabIndex = ((int)(resources.GetObject("cbWorksheet.TabIndex")));
            this.cbWorksheet.Text = resources.GetString("cbWorksheet.Text");
            this.ttVarInformation.SetToolTip(this.cbWorksheet, resources.GetString("cbWorksheet.ToolTip"));
            this.cbWorksheet.Visible = ((bool)(resources.GetObject("cbWorksheet.Visible")));
            this.cbWorksheet.SelectedIndexChanged += new System.EventHandler(this.cbWorksheet_SelectedIndexChanged);
            // 
            // cbListType
            // 
            this.cbListType.AccessibleDescription = resources.GetString("cbListType.AccessibleDescription");
            this.cbListType.AccessibleName = resources.GetString("cbListType.AccessibleName");
            this.cbListType.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbListType.Anchor")));
            this.cbListType.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbListType.BackgroundImage")));
            this.cbListType.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbListType.Dock")));
            this.cbListType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbListType.Enabled = ((bool)(resources.GetObject("cbListType.Enabled")));
            this.cbListType.Font = ((System.Drawing.Font)(resources.GetObject("cbListType.Font")));
            this.cbListType.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbListType.ImeMode")));
            this.cbListType.IntegralHeight = ((bool)(resources.GetObject("cbListType.IntegralHeight")));
            this.cbListType.ItemHeight = ((int)(resources.GetObject("cbListType.ItemHeight")));
            this.cbListType.Items.AddRange(new object[] {
            resources.GetString("cbListType.Items"),
            resources.GetString("cbListType.Items1"),
            resources.GetString("cbListType.Items2"),
            resources.GetString("cbListType.Items3")});
            this.cbListType.Location = ((System.Drawing.Point)(resources.GetObject("cbListType.Location")));
            this.cbListType.MaxDropDownItems = ((int)(resources.GetObject("cbListType.MaxDropDownItems")));
            this.cbListType.MaxLength = ((int)(resources.GetObject("cbListType.MaxLength")));
            this.cbListType.Name = "cbListType";
            this.cbListType.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbListType.RightToLeft")));
            this.cbListType.Size = ((System.Drawing.Size)(resources.GetObject("cbListType.Size")));
            this.cbListType.TabIndex = ((int)(resources.GetObject("cbListType.TabIndex")));
            this.cbListType.Text = resources.GetString("cbListType.Text");
            this.ttVarInformation.SetToolTip(this.cbListType, resources.GetString("cbListType.ToolTip"));
            this.cbListType.Visible = ((bool)(resources.GetObject("cbListType.Visible")));
            this.cbListType.SelectedIndexChanged += new System.EventHandler(this.cbListType_SelectedIndexChanged);
            // 
            // lbListType
            // 
            this.lbListType.AccessibleDescription = resources.GetString("lbListType.AccessibleDescription");
            this.lbListType.AccessibleName = resources.GetString("lbListType.AccessibleName");
            this.lbListType.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbListType.Anchor")));
            this.lbListType.AutoSize = ((bool)(resources.GetObject("lbListType.AutoSize")));
            this.lbListType.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbListType.Dock")));
            this.lbListType.Enabled = ((bool)(resources.GetObject("lbListType.Enabled")));
            this.lbListType.Font = ((System.Drawing.Font)(resources.GetObject("lbListType.Font")));
            this.lbListType.Image = ((System.Drawing.Image)(resources.GetObject("lbListType.Image")));
            this.lbListType.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbListType.ImageAlign")));
            this.lbListType.ImageIndex = ((int)(resources.GetObject("lbListType.ImageIndex")));
            this.lbListType.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbListType.ImeMode")));
            this.lbListType.Location = ((System.Drawing.Point)(resources.GetObject("lbListType.Location")));
            this.lbListType.Name = "lbListType";
            this.lbListType.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbListType.RightToLeft")));
            this.lbListType.Size = ((System.Drawing.Size)(resources.GetObject("lbListType.Size")));
            this.lbListType.TabIndex = ((int)(resources.GetObject("lbListType.TabIndex")));
            this.lbListType.Text = resources.GetString("lbListType.Text");
            this.lbListType.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbListType.TextAlign")));
            this.ttVarInformation.SetToolTip(this.lbListType, resources.GetString("lbListType.ToolTip"));
            this.lbListType.Visible = ((bool)(resources.GetObject("lbListType.Visible")));
            // 
            // lbVariableDataName
            // 
            this.lbVariableDataName.AccessibleDescription = resources.GetString("lbVariableDataName.AccessibleDescription");
            this.lbVariableDataName.AccessibleName = resources.GetString("lbVariableDataName.AccessibleName");
            this.lbVariableDataName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbVariableDataName.Anchor")));
            this.lbVariableDataName.AutoSize = ((bool)(resources.GetObject("lbVariableDataName.AutoSize")));
            this.lbVariableDataName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbVariableDataName.Dock")));
            this.lbVariableDataName.Enabled = ((bool)(resources.GetObject("lbVariableDataName.Enabled")));
            this.lbVariableDataName.Font = ((System.Drawing.Font)(resources.GetObject("lbVariableDataName.Font")));
            this.lbVariableDataName.Image = ((System.Drawing.Image)(resources.GetObject("lbVariableDataName.Image")));
            this.lbVariableDataName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbVariableDataName.ImageAlign")));
            this.lbVariableDataName.ImageIndex = ((int)(resources.GetObject("lbVariableDataName.ImageIndex")));
            this.lbVariableDataName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbVariableDataName.ImeMode")));
            this.lbVariableDataName.Location = ((System.Drawing.Point)(resources.GetObject("lbVariableDataName.Location")));
            this.lbVariableDataName.Name = "lbVariableDataName";
            this.lbVariableDataName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbVariableDataName.RightToLeft")));
            this.lbVariableDataName.Size = ((System.Drawing.Size)(resources.GetObject("lbVariableDataName.Size")));
            this.lbVariableDataName.TabIndex = ((int)(resources.GetObject("lbVariableDataName.TabIndex")));
            this.lbVariableDataName.Text = resources.GetString("lbVariableDataName.Text");
            this.lbVariableDataName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbVariableDataName.TextAlign")));
            this.ttVarInformation.SetToolTip(this.lbVariableDataName, resources.GetString("lbVariableDataName.ToolTip"));
            this.lbVariableDataName.Visible = ((bool)(resources.GetObject("lbVariableDataName.Visible")));
            // 
            // tbVarFileName
            // 
            this.tbVarFileName.AccessibleDescription = resources.GetString("tbVarFileName.AccessibleDescription");
            this.tbVarFileName.AccessibleName = resources.GetString("tbVarFileName.AccessibleName");
            this.tbVarFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tbVarFileName.Anchor")));
            this.tbVarFileName.AutoSize = ((bool)(resources.GetObject("tbVarFileName.AutoSize")));
            this.tbVarFileName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbVarFileName.BackgroundImage")));
            this.tbVarFileName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tbVarFileName.Dock")));
            this.tbVarFileName.Enabled = ((bool)(resources.GetObject("tbVarFileName.Enabled")));
            this.tbVarFileName.Font = ((System.Drawing.Font)(resources.GetObject("tbVarFileName.Font")));
            this.tbVarFileName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tbVarFileName.ImeMode")));
            this.tbVarFileName.Location = ((System.Drawing.Point)(resources.GetObject("tbVarFileName.Location")));
            this.tbVarFileName.MaxLength = ((int)(resources.GetObject("tbVarFileName.MaxLength")));
            this.tbVarFileName.Multiline = ((bool)(resources.GetObject("tbVarFileName.Multiline")));
            this.tbVarFileName.Name = "tbVarFileName";
            this.tbVarFileName.PasswordChar = ((char)(resources.GetObject("tbVarFileName.PasswordChar")));
            this.tbVarFileName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tbVarFileName.RightToLeft")));
            this.tbVarFileName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("tbVarFileName.ScrollBars")));
            this.tbVarFileName.Size = ((System.Drawing.Size)(resources.GetObject("tbVarFileName.Size")));
            this.tbVarFileName.TabIndex = ((int)(resources.GetObject("tbVarFileName.TabIndex")));
            this.tbVarFileName.Text = resources.GetString("tbVarFileName.Text");
            this.tbVarFileName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("tbVarFileName.TextAlign")));
            this.ttVarInformation.SetToolTip(this.tbVarFileName, resources.GetString("tbVarFileName.ToolTip"));
            this.tbVarFileName.Visible = ((bool)(resources.GetObject("tbVarFileName.Visible")));
            this.tbVarFileName.WordWrap = ((bool)(resources.GetObject("tbVarFileName.WordWrap")));
            // 
            // btView
            // 
            this.btView.AccessibleDescription = resources.GetString("btView.AccessibleDescription");
            this.btView.AccessibleName = resources.GetString("btView.AccessibleName");
            this.btView.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btView.Anchor")));
            this.btView.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btView.BackgroundImage")));
            this.btView.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btView.Dock")));
            this.btView.Enabled = ((bool)(resources.GetObject("btView.Enabled")));
            this.btView.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btView.FlatStyle")));
            this.btView.Font = ((System.Drawing.Font)(resources.GetObject("btView.Font")));
            this.btView.Image = ((System.Drawing.Image)(resources.GetObject("btView.Image")));
            this.btView.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btView.ImageAlign")));
            this.btView.ImageIndex = ((int)(resources.GetObject("btView.ImageIndex")));
            this.btView.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btView.ImeMode")));
            this.btView.Location = ((System.Drawing.Point)(resources.GetObject("btView.Location")));
            this.btView.Name = "btView";
            this.btView.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btView.RightToLeft")));
            this.btView.Size = ((System.Drawing.Size)(resources.GetObject("btView.Size")));
            this.btView.TabIndex = ((int)(resources.GetObject("btView.TabIndex")));
            this.btView.Text = resources.GetString("btView.Text");
            this.btView.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btView.TextAlign")));
            this.ttVarInformation.SetToolTip(this.btView, resources.GetString("btView.ToolTip"));
            this.btView.Visible = ((bool)(resources.GetObject("btView.Visible")));
            this.btView.Click += new System.EventHandler(this.btView_Click);
            // 
            // SaveFileDialog
            // 
            this.SaveFileDialog.DefaultExt = "log";
            this.SaveFileDialog.FileName = "ImportError";
            this.SaveFileDialog.Filter = resources.GetString("SaveFileDialog.Filter");
            this.SaveFileDialog.Title = resources.GetString("SaveFileDialog.Title");
            // 
            // VAREntryList
            // 
            this.AcceptButton = this.btOK;
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.CancelButton = this.btCancel;
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.ControlBox = false;
            this.Controls.Add(this.btView);
            this.Controls.Add(this.tbVarFileName);
            this.Controls.Add(this.lbVariableDataName);
            this.Controls.Add(this.cbListType);
            this.Controls.Add(this.lbListType);
            this.Controls.Add(this.cbWorksheet);
            this.Controls.Add(this.lbWorkSheet);
            this.Controls.Add(this.tvEntryList);
            this.Controls.Add(this.btEditVar);
            this.Controls.Add(this.btDelete);
            this.Controls.Add(this.btAdd);
            this.Controls.Add(this.btImport);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximizeBox = false;
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimizeBox = false;
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "VAREntryList";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.ttVarInformation.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Load += new System.EventHandler(this.VAREntryList_Load);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// Validates a renamed file, asks whether to save pending changes and closes with OK. A
		/// failed save returns without closing, so the user keeps the edits and can try again.
		/// </summary>
		private void btOK_Click(object sender, System.EventArgs e)
		{
			// Only a name that differs from the one given to Initialize is checked and counted as
			// a change.
			if(m_strVARFileName != tbVarFileName.Text)
			{
				// Rejects names with surrounding spaces (" A" differs from its trimmed form),
				// empty names and names longer than MachineSIOControl.EDIT_EXT_FILE_NAME_MAX, then
				// selects the text for correction.
				if(string.Compare(tbVarFileName.Text, tbVarFileName.Text.Trim()) != 0 || tbVarFileName.Text.Length == 0 || tbVarFileName.Text.Length > MachineSIOControl.EDIT_EXT_FILE_NAME_MAX)
				{
					MessageBox.Show(this.FindForm(), m_rmString.GetString("VAR_MSG_FILE_NAME_TOO_LONG"), m_rmString.GetString("VAR_TITLE_FILE_NAME_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					tbVarFileName.Focus();
					tbVarFileName.SelectAll();
					return;
				}

				// Check if this variable file already exists in the EXT file
				bool bExists = false;
				{
					string strVarFileName;
					int iNodeCount;
					// Slots 1 to 31 of the EXT file are checked. Slots that no node uses are ignored,
					// and names compare case-insensitively.
					for(int i = 1; i < 32; i++)
					{
						m_EXTFile.GetEXTModelInfo(i, out strVarFileName, out iNodeCount);
						if(iNodeCount > 0 && (strVarFileName.ToUpper() == tbVarFileName.Text.ToUpper()))
						{
							bExists = true;
							break;
						}
					}
				}
				if(bExists)
				{
					MessageBox.Show(this.FindForm(), m_rmString.GetString("VAR_MSG_FILE_NAME_EXISTS"), m_rmString.GetString("VAR_TITLE_FILE_NAME_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					tbVarFileName.Focus();
					tbVarFileName.SelectAll();
					return;
				}
				// Renaming the file alone is recorded as a rename-only change when that is
				// supported.
				SetFileChanged(true);
			}

			if(IsFileChanged())
			{
				DialogResult result = MessageBox.Show(this, m_rmString.GetString("VAR_MSG_SAVE_CHANGES"), m_rmString.GetString("VAR_TITLE_SAVE"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
				if(result == DialogResult.Yes)
				{
					// Copies the working list element by element into a new array, which is what
					// SaveVARFile receives.
					VAREntry[] stVarList = new VAREntry[m_MyVAREntryList.Length];
					for(int i = 0; i < stVarList.Length; i++)
					{
						stVarList[i] = m_MyVAREntryList[i];
					}
					if( !m_VARFile.SaveVARFile(stVarList) )
					{
						return;
					}
					m_strVARFileName = tbVarFileName.Text.Trim();
				}
				else
				{
				    // Answering No discards the edits as far as the caller can tell: the change
				    // state goes back to 0 even though the form still closes with OK.
				    ResetFileChanged();
				}
			}
			this.DialogResult = DialogResult.OK;
            this.Close();
		}

		/// <summary>
		/// The designer gives btCancel DialogResult.Cancel, so the form closes with Cancel without
		/// this handler doing anything, and nothing is saved.
		/// </summary>
		private void btCancel_Click(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// The import itself runs in ImportFileDialog_FileOk, which the dialog raises only when the
		/// user confirms a file.
		/// </summary>
		private void btImport_Click(object sender, System.EventArgs e)
		{
			ImportFileDialog.ShowDialog(this);
		}

		/// <summary>
		/// A list type index of -1, meaning no selection, falls through every case and nothing
		/// happens.
		/// </summary>
		private void btAdd_Click(object sender, System.EventArgs e)
		{
			switch (cbListType.SelectedIndex)
			{
				case VARIABLE_LIST:
					btAddVar_Click();
					break;
				case STRUCTURE_LIST:
					btAddDataType_Click();
					break;
				case ARRAY_LIST:
					btAddArray_Click();
					break;
				case WORKSHEET_LIST:
					btAddWorkSheet_Click();
					break;
			}
			return;
		}

		/// <summary>
		/// Needs at least one worksheet and a selected worksheet; the new variable starts with data
		/// type index 1 in the selected worksheet. On OK the entry goes through AddVAREntry with
		/// its duplicate and count checks.
		/// </summary>
		private void btAddVar_Click()
		{
			if( (0 == m_VARFile.m_WorkSheetCount) || (cbWorksheet.SelectedIndex < 0) )
			{
				MessageBox.Show(this, m_rmString.GetString("VAR_MSG_NO_WORKSHEET_ERROR"), m_rmString.GetString("VAR_TITLE_ADD_VAR_ERROR"));
				return;
			}

			VarEdit VAREditDlg = new VarEdit(this);
			VAREditDlg.m_stVAREntry.m_strVarName = "";
			VAREditDlg.m_stVAREntry.m_ulVarNameOffset = 0x00;
			VAREditDlg.m_stVAREntry.m_usDataType = 1;
			VAREditDlg.m_stVAREntry.m_usVarNameLength = 0x00;
			VAREditDlg.m_stVAREntry.m_strComment = "";
			VAREditDlg.m_stVAREntry.m_ulCommentOffset = 0x00;
			VAREditDlg.m_stVAREntry.m_usCommentLength = 0x00;
			VAREditDlg.m_stVAREntry.m_ucBitPosition = 0x00;
			VAREditDlg.m_stVAREntry.m_usDeviceCode = 0x00;
			VAREditDlg.m_stVAREntry.m_ulAddress = 0x00;
			VAREditDlg.m_stVAREntry.m_usWorkSheet = (ushort) cbWorksheet.SelectedIndex;
			byte[] bDefaultAddress;
			m_EXTFile.GetDefaultAddress(m_usModel, 2, out bDefaultAddress);			
			// The sum of bytes 2 and 3 is cast to byte, so only its low eight bits, equal to byte
			// 2, are stored as the device type.
			VAREditDlg.m_stVAREntry.m_ucDeviceType = (byte) (bDefaultAddress[2] + (bDefaultAddress[3] << 8));
			// Position i holds the name of data type i, in the same order as m_stDataTypeList.
			VAREditDlg.m_strDataTypes = new string[(int) m_VARFile.m_DataTypeCount];
			for(int i = 0; i < m_VARFile.m_DataTypeCount; i++)
			{
				VAREditDlg.m_strDataTypes[i] = m_VARFile.m_stDataTypeList[i].m_strName;
			}
			VAREditDlg.Initialize(m_EXTFile, m_usModel, this.m_bEnableEdit);
			DialogResult dlgResult = VAREditDlg.ShowDialog(this);
			if(dlgResult == DialogResult.OK)
			{
				AddVAREntry(VAREditDlg.m_stVAREntry);
				DrawTree(VARIABLE_LIST);
			}
		}

		/// <summary>
		/// Opens the structure dialog for a new type (index -1). The dialog edits m_VARFile
		/// directly, so OK only marks a full change. If the dialog reports the type modified, each
		/// variable of that type is passed unchanged through ModifyVAREntry, which marks a change
		/// and redraws the variable tree; the last line then switches the tree back to structures.
		/// </summary>
		private void btAddDataType_Click()
		{
            // Data type indices are stored as ushort, so at most 65535 types fit.
            if ( m_VARFile.m_DataTypeCount + 1 > 65535 )
			{
				return;
			}
			DataType dataTypeDlg = new DataType();
			dataTypeDlg.Initialize(m_VARFile, m_MyVAREntryList, m_bEnableEdit);
			dataTypeDlg.m_DataTypeIndex = -1;			// to indicate that this is a new DataType
			DialogResult drDataTypeResult = dataTypeDlg.ShowDialog(this);
			if(drDataTypeResult == DialogResult.OK)
			{
				SetFileChanged();
			}
			if(dataTypeDlg.m_DataTypeModified)
			{
				for(int i = 0; i < m_VAREntryCount; i++)
				{
					if(m_MyVAREntryList[i].m_usDataType == dataTypeDlg.m_DataTypeIndex)
					{
						ModifyVAREntry(i, m_MyVAREntryList[i]);
					}
				}
			}
			DrawTree(STRUCTURE_LIST);
		}

		/// <summary>
		/// Same flow as adding a structure, but through the Array dialog, and it finishes with the
		/// array view.
		/// </summary>
		private void btAddArray_Click()
		{
            if (m_VARFile.m_DataTypeCount + 1 > 65535)
			{
				return;
			}
			Array arrDlg = new Array();
			arrDlg.Initialize(m_VARFile, m_MyVAREntryList, m_bEnableEdit);
			arrDlg.m_DataTypeIndex = -1;			// to indicate that this is a new Array
			DialogResult drArrResult = arrDlg.ShowDialog(this);
			if(drArrResult == DialogResult.OK)
			{
				SetFileChanged();
			}
			if(arrDlg.m_DataTypeModified)
			{
				for(int i = 0; i < m_VAREntryCount; i++)
				{
					if(m_MyVAREntryList[i].m_usDataType == arrDlg.m_DataTypeIndex)
					{
						ModifyVAREntry(i, m_MyVAREntryList[i]);
					}
				}
			}
			DrawTree(ARRAY_LIST);
		}

		/// <summary>
		/// AddWorkSheet returns an existing index for a duplicate and -1 for invalid names.
		/// Example: with 3 worksheets, a duplicate of worksheet 1 returns 1 and invalid names
		/// return -1, both below 3, so nothing is marked changed; a new worksheet returns 3.
		/// </summary>
		private void btAddWorkSheet_Click()
		{
            if (m_VARFile.m_WorkSheetCount + 1 > 65535)
			{
				return;
			}
			WorkSheet workSheetDlg = new WorkSheet(m_bEnableEdit, m_VARFile.m_stWorkSheetList);
			workSheetDlg.m_stWorkSheet.m_strConfigurationName = "";
			workSheetDlg.m_stWorkSheet.m_strResourceName = "";
			workSheetDlg.m_stWorkSheet.m_strWorkSheetName = "";
			DialogResult drWorkSheetResult = workSheetDlg.ShowDialog(this);
			if(drWorkSheetResult == DialogResult.OK)
			{
				int nInitialWorksheetCount = m_VARFile.m_WorkSheetCount;
				int nNewIndex = AddWorkSheet(workSheetDlg.m_stWorkSheet.m_strConfigurationName, workSheetDlg.m_stWorkSheet.m_strResourceName, workSheetDlg.m_stWorkSheet.m_strWorkSheetName);
				if(nNewIndex < nInitialWorksheetCount)
				{
					return;
				}
				SetFileChanged();
				DrawTree(WORKSHEET_LIST);
			}
			return;
		}

		/// <summary>
		/// Returns the index of the worksheet for the given names and creates it when it is
		/// missing. This serves both the worksheet dialog and CSV import. The configuration name
		/// may be empty, but each name that is given must pass IsValidVarName with the limit 24;
		/// otherwise -1. A new worksheet is appended last, added to the combo box, and its index,
		/// the old count, is returned.
		/// </summary>
		private int AddWorkSheet(string strConfiguratonName, string strResourceName, string strWorkSheetName)
		{
			// Check if the entered config, resource, worksheet name combination already exists
            if (strConfiguratonName != "" && !VARFile.IsValidVarName(strConfiguratonName, 24))
			{
				return -1;
			}
            if (!VARFile.IsValidVarName(strResourceName, 24) || !VARFile.IsValidVarName(strWorkSheetName, 24))
			{
				return -1;
			}

			VarWorksheet newWorksheet;

			newWorksheet.m_strConfigurationName = strConfiguratonName;
			newWorksheet.m_strResourceName = strResourceName;
			newWorksheet.m_strWorkSheetName = strWorkSheetName;

			int i;
			if (0 < m_VARFile.m_WorkSheetCount)
			{
				for (i = 0; i < m_VARFile.m_WorkSheetCount; i++)
				{
					// Plain == comparison, so names that differ only in case are different
					// worksheets.
					if (newWorksheet.m_strConfigurationName == m_VARFile.m_stWorkSheetList[i].m_strConfigurationName &&
						newWorksheet.m_strResourceName == m_VARFile.m_stWorkSheetList[i].m_strResourceName &&
						newWorksheet.m_strWorkSheetName == m_VARFile.m_stWorkSheetList[i].m_strWorkSheetName)
					{
						return i; //Worksheet already exists
					}
				}
			}

			// Check that worksheet count is not exceeding MAX value
			if (m_VARFile.m_WorkSheetCount + 1 > 65535)
			{
				return -1;
			}

			// Builds an array one slot larger, copies the old worksheets in order and puts the new
			// one in the last slot.
			VarWorksheet[] stNewWorksheetList = new VarWorksheet[m_VARFile.m_WorkSheetCount+1];

			if (0 < m_VARFile.m_WorkSheetCount)
			{
				for (i = 0; i < m_VARFile.m_WorkSheetCount; i++)
				{
					stNewWorksheetList[i] = m_VARFile.m_stWorkSheetList[i];
				}
			}
			++m_VARFile.m_WorkSheetCount;

			stNewWorksheetList[m_VARFile.m_WorkSheetCount-1] = newWorksheet;

			m_VARFile.m_stWorkSheetList = null;
			m_VARFile.m_stWorkSheetList = (VarWorksheet[]) stNewWorksheetList.Clone();

			string strDisplay;
			if (newWorksheet.m_strConfigurationName != "")
			{
				strDisplay = newWorksheet.m_strConfigurationName + '.' + newWorksheet.m_strResourceName + '.' + newWorksheet.m_strWorkSheetName;
			}
			else
			{
				strDisplay = newWorksheet.m_strResourceName + '.' + newWorksheet.m_strWorkSheetName;
			}

			cbWorksheet.Items.Add(strDisplay);
			// Moves the selection to the first worksheet; when the index actually changes,
			// cbWorksheet_SelectedIndexChanged redraws the tree.
			cbWorksheet.SelectedIndex = 0;

			return m_VARFile.m_WorkSheetCount-1;
		}

		/// <summary>
		/// Structures and arrays share one delete handler, which receives the list type so it can
		/// redraw the right view.
		/// </summary>
		private void btDelete_Click(object sender, System.EventArgs e)
		{
			switch (cbListType.SelectedIndex)
			{
				case VARIABLE_LIST:
					btDeleteVar_Click();
					break;
				case STRUCTURE_LIST:
					btDeleteDataType_Click(STRUCTURE_LIST);
					break;
				case ARRAY_LIST:
					btDeleteDataType_Click(ARRAY_LIST);
					break;
				case WORKSHEET_LIST:
					btDeleteWorkSheet_Click();
					break;
			}
			return;
		}

		/// <summary>
		/// Deletes the variable behind the selected top-level node after a Yes.
		/// </summary>
		private void btDeleteVar_Click()
		{
			string strMessage;
			DialogResult drResult;

			TreeNode trSelectedNode = tvEntryList.SelectedNode;

			if(trSelectedNode == null)
			{
				return;
			}

			// Variable nodes carry their index in m_MyVAREntryList, not their sorted position;
			// member and element child nodes carry -1 and are ignored here.
			if((int) trSelectedNode.Tag >= 0)
			{
				int i = (int) trSelectedNode.Tag;
				string strVarName = trSelectedNode.Text;
				strMessage = m_rmString.GetString("VAR_MSG_DELETE_VAR") + strVarName;
				strMessage = strMessage + "\n\n" + m_rmString.GetString("VAR_MSG_WARN_PLC_VARIABLE");
				drResult = MessageBox.Show(this, strMessage, m_rmString.GetString("VAR_TITLE_DELETE_VAR"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
				if(drResult == DialogResult.Yes)
				{
					RemoveVAREntry(i);
					SetFileChanged();
				}
			}
			return;
		}

		/// <summary>
		/// Deletes a user-defined structure or array type after a Yes. Types that a variable or
		/// another type refers to are refused with a message.
		/// </summary>
		private void btDeleteDataType_Click(int ListType)
		{
			string strMessage;
			DialogResult drResult;

			TreeNode trSelectedNode = tvEntryList.SelectedNode;

			if(trSelectedNode == null)
			{
				return;
			}
			// Tags below m_StandardDataTypesCount belong to built-in types, which cannot be
			// deleted.
			if((int) trSelectedNode.Tag < m_VARFile.m_StandardDataTypesCount || (int) trSelectedNode.Tag > (int) m_VARFile.m_DataTypeCount)
			{
				return;
			}

			int iIndex = (int) trSelectedNode.Tag;
			if(DataTypeUsed((ushort) iIndex))
			{
				MessageBox.Show(m_rmString.GetString("VAR_MSG_STRUCTURE_DELETE_NG"), m_rmString.GetString("VAR_TITLE_STRUCTURE_ERROR"));
				return;
			}
			string strVarName = trSelectedNode.Text;
			strMessage = m_rmString.GetString("VAR_MSG_DELETE_STRUCTURE") + strVarName + ".";
			drResult = MessageBox.Show(this, strMessage, m_rmString.GetString("VAR_TITLE_DELETE_STRUCTURE"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
			if(drResult == DialogResult.Yes && m_VARFile.DeleteDataType(iIndex) == true )
			{
				// After the type is removed, higher indices shift down by one, so entries are
				// adjusted to keep pointing at the same type: deleting type 12 turns an entry of
				// type 15 into type 14.
				for(int i = 0; i < m_VAREntryCount; i++)
				{
					if(m_MyVAREntryList[i].m_usDataType > iIndex)
					{
						m_MyVAREntryList[i].m_usDataType--;
					}
				}
				DrawTree(ListType); 
				SetFileChanged();
			}
			return;
		}

		/// <summary>
		/// Returns true when an array type uses the ID as its element type, a structure has a
		/// member of that type, or any variable in the working list has it. Array types are checked
		/// only for their element type, and other types only for their sub-items.
		/// </summary>
		private bool DataTypeUsed(ushort usDataTypeID)
		{
			foreach(VARDataType data in m_VARFile.m_stDataTypeList)
			{
				if(data.m_usArraySize!=0)
				{
					if(data.m_usArrayType == usDataTypeID)
						return true;
				}
				else if(data.m_sSubItemsInfo != 0)
				{
					foreach(VARSubItem subitem in data.m_stSubItems)
					{
						if(subitem.m_usDataType == usDataTypeID)
							return true;
					}
				}
			}
			foreach(VAREntry entry in m_MyVAREntryList)
			{
				if(entry.m_usDataType == usDataTypeID)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Deletes the selected worksheet after a Yes. If variables belong to it, a second prompt
		/// must also be accepted, and those variables are removed with it.
		/// </summary>
		private void btDeleteWorkSheet_Click()
		{
			if(m_VARFile.m_WorkSheetCount < 1)
			{
				return;
			}

			TreeNode trSelectedNode = tvEntryList.SelectedNode;

			if(trSelectedNode == null)
			{
				return;
			}
			if((int) trSelectedNode.Tag < 0 || (int) trSelectedNode.Tag > m_VARFile.m_WorkSheetCount)
			{
				return;
			}

			int iIndex = (int) trSelectedNode.Tag;
			string strVarName = trSelectedNode.Text;
			string strMessage = m_rmString.GetString("VAR_MSG_DELETE_WORKSHEET") + strVarName;
			DialogResult drResult = MessageBox.Show(this, strMessage, m_rmString.GetString("VAR_TITLE_DELETE_WORKSHEET"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
			if(drResult != DialogResult.Yes)
			{
				return;
			}

			bool bVarFound = false;
			foreach(VAREntry stEntry in m_MyVAREntryList)
			{
				if(stEntry.m_usWorkSheet == (uint) iIndex)
				{
					bVarFound = true;
					break;
				}
			}
			if(bVarFound)
			{
				if(MessageBox.Show(this, m_rmString.GetString("VAR_MSG_DELETE_WORKSHEET2"), m_rmString.GetString("VAR_TITLE_DELETE_WORKSHEET"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
				{
					return;
				}
				if (bVarFound)
				{
					// The index is not advanced after a removal, because RemoveVAREntry shifts the
					// next entry into the same slot.
					for(int i = 0; i < m_VAREntryCount; )
					{
						if( (int) m_MyVAREntryList[i].m_usWorkSheet == iIndex )
						{
							RemoveVAREntry(i);
						}
						else
						{
							i++;
						}
					}
				}
			}
			m_VARFile.m_WorkSheetCount--;
			VarWorksheet[] stNewWorksheetList = new VarWorksheet[m_VARFile.m_WorkSheetCount];
			int k = 0;
			// Copies every worksheet except iIndex. Example: 4 worksheets, delete 1: j=0 copies 0,
			// j=1 skips to k=2 and copies 2, j=2 copies 3.
			for(int j = 0; j < m_VARFile.m_WorkSheetCount; j++)
			{
				if(k == iIndex)
				{
					k++;
				}
				stNewWorksheetList[j] = m_VARFile.m_stWorkSheetList[k];
				k++;
			}
			m_VARFile.m_stWorkSheetList = null;
			m_VARFile.m_stWorkSheetList = (VarWorksheet[]) stNewWorksheetList.Clone();

			// Variables in later worksheets move down with them, so worksheet 3 becomes 2 when
			// worksheet 1 is deleted.
			for(int i = 0; i < m_VAREntryCount; i++)
			{
				if(m_MyVAREntryList[i].m_usWorkSheet > iIndex)
				{
					m_MyVAREntryList[i].m_usWorkSheet--;
				}
			}
			// Refills the combo box from the new array and selects the first worksheet, if any
			// remain.
			LoadWorkSheetList();
			DrawTree(WORKSHEET_LIST); 
			SetFileChanged();
			return;
		}

		/// <summary>
		/// In read-only mode the dialogs it opens get m_bEnableEdit false, so they only display.
		/// </summary>
		private void btView_Click( object sender, EventArgs e )
		{
			tvEntryList_DoubleClick( sender, e );
			return;
		}

		/// <summary>
		/// Splits the chosen path at the last directory separator. The extension is the text after the last '.',
		/// and a name without '.' is compared whole. Only CSV and IEC, in any case, are imported.
		/// </summary>
		private void ImportFileDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string strFileName;
			string strTempFileName;
			string strFilePath;
			string strExtention;
			int nCharPos;

			nCharPos = ImportFileDialog.FileName.Trim().Length;
			int iFileLen = nCharPos;

			nCharPos = ImportFileDialog.FileName.Trim().LastIndexOf(Path.DirectorySeparatorChar);
			// The substring starts at the separator, which Remove(0,1) then drops. Example
			// "C:\data\vars.csv": the separator is at 7, giving "vars.csv" and the path "C:\data".
			strTempFileName = ImportFileDialog.FileName.Trim().Substring(nCharPos, iFileLen - nCharPos);
			strTempFileName = strTempFileName.Remove(0,1).Trim();//remove \\
			strFilePath = ImportFileDialog.FileName.Trim().Substring(0, nCharPos);
			strFileName = strTempFileName;
			strExtention = strFileName.Substring(strFileName.LastIndexOf(".")+1);
			if(string.Compare(strExtention, "CSV", true) == 0 )
			{
				ImportCSVFile(strFileName, strFilePath);
			}
			
			else if(string.Compare(strExtention, "IEC", true) == 0)
			{
				// The IEC import takes the full path; the CSV import reads
				// ImportFileDialog.FileName itself.
				ImportIECFile(ImportFileDialog.FileName);
			}
			else
			{
				return;
			}
			
			// Redraws whatever view is selected, since either import can add worksheets, variables
			// or types.
			DrawTree(cbListType.SelectedIndex);
			return;
		}

		/// <summary>
		/// Imports variables from a CSV file whose first non-empty line is a header. The file is
		/// read twice, once to count the non-empty lines and once to load them into CsvRecord
		/// objects. Columns are found by exact header text, and each later row goes through
		/// ImportVar. Finally the counts are shown and the failure log can be saved. Any exception,
		/// including a file with no lines, which has no header record, is shown as a message and
		/// ends the import.
		/// </summary>
		private void ImportCSVFile(string strCSVFile, string strCSVFilePath)
		{
			// Keep count of imported lines, variable name, type, address, comment positions
			int nImportCount = 0;
			
			int nVariableIndex = 0;
			int nWorksheetIndex = 0;
			int nTypeIndex = 0;
			int nAddressIndex = 0;
			int nCommentIndex = 0;
			int nBlockTypeIndex  = 0;

			int nMaxIndex = 0;
			
			try
			{
                System.IO.StreamReader sr = new System.IO.StreamReader(this.ImportFileDialog.FileName, Encoding.GetEncoding(932));
                string strLine;


                // Count the number of lines
                int nLineCount = 0;

                // Empty lines are skipped in both passes so that the count matches the number of
                // records filled.
                while((strLine = sr.ReadLine()) != null)
                {
                    if(strLine.Length == 0)
                        continue;
                    else
                        ++nLineCount;
                }
                sr.Close();

                // Create a CSV buffer
                CsvRecord[] myCsvRecords = new CsvRecord[nLineCount];
            
                // Open the file again, 
                sr = new System.IO.StreamReader(this.ImportFileDialog.FileName, Encoding.GetEncoding(932));

                // Load the entire file into a memory
                int nLineIndex = 0;
                while ((strLine = sr.ReadLine()) != null)
                {
                    if(strLine.Length == 0)
                        continue;
                    else
                    {
                        myCsvRecords[nLineIndex] = new CsvRecord(strLine);
                        nLineIndex++;
                    }
                }

                sr.Close();

                int nLine = 0;

				bool bFoundVarNameInd = false;
				bool bFoundWorksheetInd = false;
				bool bFoundTypeInd = false;
				bool bFoundAddressInd = false;
				bool bFoundCommentInd = false;
				bool bFoundBlockTypeInd = false;
				m_ImportFailCount = 0; // Clear the count and the error log for each new CSV import file.
				m_FailedVariablesLog.Clear();

                // Columns may be in any order. nMaxIndex ends as the highest column found: with
                // headers in columns 0 to 5 it is 5, and a data row needs at least 6 fields.
                for(int nCol = 0; nCol < myCsvRecords[0].GetCols(); nCol++)
				{
					if(myCsvRecords[0][nCol] == "Variable")
					{
						bFoundVarNameInd = true;
						nVariableIndex = nCol;
						nMaxIndex = nVariableIndex;
					}
					else if (myCsvRecords[0][nCol] == "POU/Worksheet")
					{
						bFoundWorksheetInd = true;
						nWorksheetIndex = nCol;
						if(nWorksheetIndex > nMaxIndex)
							nMaxIndex = nWorksheetIndex;
					}
					else if (myCsvRecords[0][nCol] == "Datatype")
					{
						bFoundTypeInd = true;
						nTypeIndex = nCol;
						if(nTypeIndex > nMaxIndex)
							nMaxIndex = nTypeIndex;
					}
					else if (myCsvRecords[0][nCol] == "I/O Address")
					{
						bFoundAddressInd = true;
						nAddressIndex = nCol;
						if(nAddressIndex > nMaxIndex)
							nMaxIndex = nAddressIndex;
					}
					else if (myCsvRecords[0][nCol] == "Comment")
					{
						bFoundCommentInd = true;
						nCommentIndex = nCol;
						if(nCommentIndex > nMaxIndex)
							nMaxIndex = nCommentIndex;
					}
					else if (myCsvRecords[0][nCol] == "Blocktype")
					{
						bFoundBlockTypeInd = true;
						nBlockTypeIndex = nCol;
						if(nBlockTypeIndex > nMaxIndex)
							nMaxIndex = nBlockTypeIndex;
					}
				}

				// Blocktype is the only optional column; without it no rows are skipped as
				// external.
				if(!bFoundVarNameInd || !bFoundWorksheetInd || !bFoundTypeInd || !bFoundAddressInd || !bFoundCommentInd)
				{
					MessageBox.Show(this, m_rmString.GetString("VAR_MSG_CSV_FORMAT_ERROR"), m_rmString.GetString("VAR_TITLE_CSV_IMPORT_ERROR"));
					return;
				}

				bool bImportComments = true;
				// Answering No imports the variables with empty comments.
				DialogResult dlgResult = MessageBox.Show(this, m_rmString.GetString("VAR_MSG_CSV_IMPORT_COMMENTS"), m_rmString.GetString("VAR_TITLE_CSV_IMPORT_COMMENTS"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
				if(dlgResult == DialogResult.No)
				{
					bImportComments = false;
				}

				this.SuspendLayout();
				// Read each line of the CSV file until EOF and store the variable information in an array of VAREntry
				m_OverWriteMode = (int) OVERWRITE_OPTIONS.OVERWRITE_ASK;
				for(nLine = 1; nLine < nLineCount; nLine++)
				{
					if(myCsvRecords[nLine].GetCols() <= nMaxIndex)
					{
						// Not enough information to get all required info, so skip this line
						continue;
					}

					if(bFoundBlockTypeInd)
					{
						// Compares only the first 12 characters, case-sensitively, so any block
						// type that starts with VAR_EXTERNAL is skipped.
						if(string.Compare(myCsvRecords[nLine][nBlockTypeIndex], 0, "VAR_EXTERNAL", 0, 12) == 0)
						{
							continue; // Skip external variables
						}
					}

					if( myCsvRecords[nLine][nVariableIndex] == "" )
					{
						continue; // Skip empty var names
					}
					if( ImportVar(bImportComments, myCsvRecords[nLine][nWorksheetIndex], myCsvRecords[nLine][nVariableIndex], myCsvRecords[nLine][nTypeIndex], myCsvRecords[nLine][nAddressIndex], myCsvRecords[nLine][nCommentIndex]) )
					{
						nImportCount++;
					}
				}
				this.ResumeLayout();
				DrawTree(cbListType.SelectedIndex);
				// The failure count includes only variables rejected for type or address; rows
				// skipped for other reasons are not counted.
				if(this.m_ImportFailCount > 0)
				{
					string strNGString = nImportCount.ToString() + m_rmString.GetString("VAR_MSG_CSV_IMPORT_COUNT");
					strNGString += "\n";
					strNGString += m_ImportFailCount.ToString() +m_rmString.GetString("VAR_MSG_CSV_IMPORT_FAIL_COUNT");
					strNGString += "\n";
					strNGString += "\n";
					strNGString += m_rmString.GetString("VAR_MSG_CSV_ERROR_LOG");
					dlgResult = MessageBox.Show( strNGString, m_rmString.GetString("VAR_TITLE_CSV_IMPORT_ERROR"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
					if(dlgResult == DialogResult.Yes)
					{
						LogFailedData(true,nImportCount, m_ImportFailCount);
					}
				}
				else
				{
					string strCountOK;
					if(nImportCount == 0)
					{
						strCountOK = m_rmString.GetString("VAR_MSG_CSV_IMPORT_COUNT_ZERO");
					}
					else
					{
						strCountOK = nImportCount.ToString() + m_rmString.GetString("VAR_MSG_CSV_IMPORT_COUNT");
					}
					MessageBox.Show(this, strCountOK, m_rmString.GetString("VAR_TITLE_CSV_IMPORT_COUNT"));
				}
				// Only a successful import marks the file changed.
				if(nImportCount > 0)
					SetFileChanged();
			}
			catch(Exception currentException)
			{
				MessageBox.Show(currentException.Message);
			}
			return;
		}

		/// <summary>
		/// Converts one CSV row into a VAREntry and adds it, or replaces an existing one; returns
		/// true on success. A worksheet path that cannot be parsed fails silently, without a log
		/// line. Unknown types and unusable addresses are logged and counted. Because
		/// GetWorksheetFromCSV calls AddWorkSheet, a worksheet can be created even if the variable
		/// is then rejected.
		/// </summary>
		private bool ImportVar(bool bImportComments, string strWorksheetName, string strVarName, string strDataType, string strAddress, string strComment)
		{
			// Process the variable name, data type, address, comment and add the variable to the VAREntryList
			VAREntry stTempVarEntry;
			stTempVarEntry.m_strVarName = "";
			stTempVarEntry.m_ulVarNameOffset = 0;
			stTempVarEntry.m_usVarNameLength = 0;
			stTempVarEntry.m_usDeviceCode = 0;
			stTempVarEntry.m_usDataType = 0;
			stTempVarEntry.m_usVarNameLength = 0;
			stTempVarEntry.m_strComment = "";
			stTempVarEntry.m_ulCommentOffset = 0;
			stTempVarEntry.m_usCommentLength = 0;
			stTempVarEntry.m_ulAddress = 0;
			stTempVarEntry.m_ucBitPosition = 0;
			stTempVarEntry.m_ucDeviceType = 0;
			stTempVarEntry.m_usWorkSheet = 0;

			int nWorksheet = GetWorksheetFromCSV(strWorksheetName);
			if(nWorksheet == -1)
			{
				return false;
			}
			stTempVarEntry.m_usWorkSheet = (ushort) nWorksheet;

			int nReplaceIndex = -1;
			// Only entries in the same worksheet are compared, and case matters here, so "Abc"
			// does not match "ABC"; such a row goes to AddVAREntry, whose case-insensitive check
			// rejects it with a message.
			for(int nVar = 0; nVar < m_VAREntryCount; nVar++)
			{
				if(m_MyVAREntryList[nVar].m_usWorkSheet != stTempVarEntry.m_usWorkSheet) continue;
				string strExistingVar = m_MyVAREntryList[nVar].m_strVarName;
				if(string.Compare(strVarName, strExistingVar) == 0) // This var already exists, So override?
				{
					if(m_OverWriteMode == (int) OVERWRITE_OPTIONS.OVERWRITE_ASK) 
					{
						ImportConfirm confirmOverwrite = new ImportConfirm();
						confirmOverwrite.lbVarName.Text = strVarName;
						// Yes replaces, No skips, and a checked apply-to-all box fixes that answer
						// for the rest of the file. Any other result leaves nReplaceIndex at -1
						// and the scan goes on.
						DialogResult result = confirmOverwrite.ShowDialog();
						if(result == DialogResult.No)
						{
							if(confirmOverwrite.chApplyToAll.Checked == true)
							{
								m_OverWriteMode = (int)OVERWRITE_OPTIONS.OVERWRITE_NONE;
							}
							return false;
						}
						else if (result == DialogResult.Yes)
						{
							if(confirmOverwrite.chApplyToAll.Checked == true)
							{
								m_OverWriteMode = (int)OVERWRITE_OPTIONS.OVERWRITE_ALL;
							}
							nReplaceIndex = nVar;
							break;
						}
					} 
					else if(m_OverWriteMode == (int) OVERWRITE_OPTIONS.OVERWRITE_ALL) 
					{
						nReplaceIndex = nVar;
						break;
					}
					else
					{
						return false;
					}
					
				}
			}

			stTempVarEntry.m_strVarName = strVarName;

			bool bFoundType = false;
			// The loop does not stop at a match, so if two types share the name the later index
			// wins.
			for(int nDataType = 0; nDataType < m_VARFile.m_DataTypeCount; nDataType++)
			{
				if( string.Compare(strDataType, m_VARFile.m_stDataTypeList[nDataType].m_strName) == 0 )
				{
					bFoundType = true;
					stTempVarEntry.m_usDataType = (ushort) nDataType;
				}
			}

			if(!bFoundType)
			{
				string strLogLine = strVarName + ":" + m_rmString.GetString("VAR_ERROR_LOG_ERROR1");
				m_FailedVariablesLog.Add(strLogLine);
				m_ImportFailCount ++;
				return false;
			}

			byte[] bDeviceItem;
			bool bCheckForbit = false;
			// For type index 0 the address is converted only with the last argument true; other
			// types fall back to false and must then convert back cleanly.
			if(stTempVarEntry.m_usDataType == 0)
			{
				bCheckForbit = true;
			}
			string strOurAddress = GetAddressFromCSV(strAddress);
			if(strOurAddress == null)
			{
				string strError = strVarName + ":" + m_rmString.GetString("VAR_ERROR_LOG_ERROR5");
				m_FailedVariablesLog.Add(strError);
				m_ImportFailCount++;
				return false;
			}
			bool brResult = false;
			if(bCheckForbit)
			{
				uint nResult = m_EXTFile.StringToDeviceItem(m_usModel, strOurAddress, out bDeviceItem, true);
				if(nResult != 0)
				{
					brResult = true;
				}
			}
			else
			{
				uint nResult = m_EXTFile.StringToDeviceItem(m_usModel, strOurAddress, out bDeviceItem, true);
				if(nResult != 0)
				{
					nResult = m_EXTFile.StringToDeviceItem(m_usModel, strOurAddress, out bDeviceItem, false);
				}
				if(nResult != 0)
				{
					brResult = true;
				}
				else if( (byte) (bDeviceItem[0] & 0xF) != 0x00 || m_EXTFile.DeviceItemToString(m_usModel, bDeviceItem, out strOurAddress, false) != 0)
				{
					brResult = true;
				}
			}
			if(brResult)
			{
				string strError = strVarName + ":" + m_rmString.GetString("VAR_ERROR_LOG_ERROR4");
				m_FailedVariablesLog.Add(strError);
				m_ImportFailCount++;
				return false;
			}

			// Bytes 2 and 3 form a 16-bit value, and the cast to byte keeps only its low eight
			// bits.
			ushort usDeviceKind = (ushort)bDeviceItem[2];
			usDeviceKind = (ushort) (usDeviceKind | (ushort) (bDeviceItem[3]<<8));
			stTempVarEntry.m_ucDeviceType = (byte) usDeviceKind;
			// Bytes 4 to 7 are little-endian: 0x10, 0x27, 0x00, 0x00 give 0x2710, or 10000.
			stTempVarEntry.m_ulAddress = (uint) (bDeviceItem[4] + (bDeviceItem[5] << 8) + (bDeviceItem[6] << 16) + (bDeviceItem[7] << 24));
			stTempVarEntry.m_ucBitPosition = (byte) (bDeviceItem[0] & 0xF);

			if(bImportComments)
			{
				// Comments are cut to 255 characters, so a 300-character comment keeps its first
				// 255.
				if(strComment.Length > 255)
				{
					stTempVarEntry.m_strComment = strComment.Substring(0, 255);
				}
				else
				{
					stTempVarEntry.m_strComment = strComment;
				}
			}

			// Both calls run in import mode, with no redraw and no up-front duplicate message.
			if(nReplaceIndex >= 0)
			{
				ModifyVAREntry(nReplaceIndex, stTempVarEntry, true);
			}
			else
			{
				AddVAREntry(stTempVarEntry, true);
			}
			return true;
		}

		private string GetAddressFromCSV(string strInAddress)
		{
			string strOutAddress = strInAddress;
			if(strInAddress.Length < 3 || strInAddress[0] != '%') return null;
			if(strInAddress[1] != 'M' && strInAddress[1] != 'I' && strInAddress[1] != 'Q') return null;
			if(strInAddress[2] == 'D') strOutAddress = strInAddress.Substring(0, 2) + 'W' + strInAddress.Substring(3);
			else if(strInAddress[2] != 'X' && strInAddress[2] != 'W') return null;
			if(strInAddress[1] != 'M') return strOutAddress;

			int nPeriods = 0;
			for(int index = strInAddress.IndexOf('.'); index != -1; index = strInAddress.IndexOf('.', index + 1))
			{
				++nPeriods;
				// too many periods
				if(nPeriods > 3) return null;
			}
			if(strInAddress[2] == 'X')
			{
				switch(nPeriods)
				{
					case 1:
						strOutAddress = strOutAddress.Substring(0, 3) + '1' + '.' + strOutAddress.Substring(3);
						return strOutAddress;
					case 2:
					case 3:
						return strOutAddress;
					default:
						return null;
				}
			}
			else // "%MW"
			{
				switch(nPeriods)
				{
					case 0:
						strOutAddress = strOutAddress.Substring(0, 3) + '1' + '.' + strOutAddress.Substring(3);
						return strOutAddress;
					case 1:
					case 2:
						return strOutAddress;
					default:
						return null;
				}
			}
		}

		/// <summary>
		/// Parses a worksheet path and returns the matching worksheet index, creating the worksheet
		/// when needed, or -1. Accepted forms are "POE\Res\Sheet.VB", with an empty configuration,
		/// and "C\Cfg\R\Res\Sheet.VB". The text after the first '.' must be exactly "VB".
		/// </summary>
		private int GetWorksheetFromCSV(string strWorkSheetIn)
		{
			int index = strWorkSheetIn.IndexOf('\\');
			if(index == -1) return -1;

			string strWorkSheetOut = strWorkSheetIn.Substring(0, index);
			string strConfiguration;
			if(strWorkSheetOut == "C")
			{
				strWorkSheetOut = strWorkSheetIn.Substring(index + 1);
				index = strWorkSheetOut.IndexOf('\\');
				if(index == -1) return -1;
				strConfiguration = strWorkSheetOut.Substring(0, index);
				if(strWorkSheetOut[index + 1] != 'R') return -1;
				// Skips the backslash, the 'R' and the character after it: from
				// "Cfg\R\Res1\Main.VB" this leaves "Res1\Main.VB".
				strWorkSheetOut = strWorkSheetOut.Substring(index + 3);
			}
			else if(strWorkSheetOut == "POE")
			{
				strConfiguration = "";
				strWorkSheetOut = strWorkSheetIn.Substring(index + 1);
			}
			else return -1;
			index = strWorkSheetOut.IndexOf('\\');
			if(index == -1) return -1;
			string strResource = strWorkSheetOut.Substring(0, index);
			strWorkSheetOut = strWorkSheetOut.Substring(index + 1);
			index = strWorkSheetOut.IndexOf('.');
			if(index == -1) return -1;
			string strWorkSheet = strWorkSheetOut.Substring(0, index);
			strWorkSheetOut = strWorkSheetOut.Substring(index + 1);
			if(strWorkSheetOut != "VB") return -1;
			return AddWorkSheet(strConfiguration, strResource, strWorkSheet);
		}

		/// <summary>
		/// Imports data types from every TYPE ... END_TYPE block of an IEC text file. Each
		/// declaration is joined across lines until it ends with ';' and split at ':' into a name
		/// and a body. A body starting with STRUCT becomes a structure and one starting with ARRAY
		/// an array, and both go to ImportDataType. An exception inside one declaration sets
		/// bParseException and reading resumes with the next line. Without any TYPE line nothing is
		/// imported and a format error is shown.
		/// </summary>
		private void ImportIECFile(string strFile)
		{			 
			try
			{
				// strFile is the full path of the chosen file. Code page 932 is Japanese Shift JIS.
				System.IO.StreamReader sr = new System.IO.StreamReader(strFile, Encoding.GetEncoding(932));
				string strLine;
				int nPos;
				bool bTypesFound = false;
				m_ImportFailCount = 0; // Clear the count and the error log for each new import file.
				m_FailedVariablesLog.Clear();
				m_OverWriteMode = (int) OVERWRITE_OPTIONS.OVERWRITE_ASK;
				m_ImportDataTypeCount = 0; // only counts successfully imported types
				bool bParseException = false;

				while ((strLine = sr.ReadLine()) != null)	// Check for EOF
				{
					strLine = strLine.Trim();
					if ( strLine == "TYPE" )		// Check for keyword "TYPE"
					{
						bTypesFound = true;
						// The raw line must equal END_TYPE exactly, without trimming; reaching the
						// end of the file also ends the block.
						while((strLine = sr.ReadLine()) != "END_TYPE")	// While we dont reach "END_TYPE"
						{
							if(strLine == null)
								break;
							try
							{
								if(strLine.Trim().Length == 0)
									continue;

								strLine = InsureLineEndsWith(sr, strLine, ';');
								strLine = strLine.Trim();		// Delete leading and trailing spaces

								nPos = strLine.IndexOf(":");	// Find if the line has a ':'
								if(nPos == -1)
								{
									// Lines without ':' are skipped, which also covers stray lines
									// inside a TYPE block.
									continue;
								}
								ArrayList strData = new ArrayList();
								string strDataType = strLine.Substring(0,nPos); // Retrieve the type->left of the ':'
								strDataType = strDataType.Trim();
								strLine = strLine.Substring(nPos+1);			// Slice the type->right of the ':'
								strLine = strLine.Trim();
								strData.Add(strDataType);

								// The search covers only the first six characters, so STRUCT must
								// start the body; a body shorter than six characters makes IndexOf
								// throw, which counts as a parse exception.
								nPos = strLine.IndexOf("STRUCT", 0, 6);			// Check for keyword "STRUCT"
								if(nPos != -1) // Process line as STRUCT
								{
									bool bLocalReadErr = false;
									strLine = strLine.Substring(nPos+6);
									strLine = strLine.Trim();
									// strData grows as [type name, member1, type1, member2, type2,
									// ...], and the loop stops at the first line that contains
									// END_STRUCT.
									while (strLine.IndexOf("END_STRUCT") == -1)	// While we dont reach "END_STRUCT"
									{
										nPos = strLine.IndexOf(":");			// Find if the line has a ':'
										if(nPos == -1)							// Format Name : Type ';'
										{
											bLocalReadErr = true;
											break;
										}
										string strDataMemberName = strLine.Substring(0,nPos); // Retrieve the member name
										strDataMemberName = strDataMemberName.Trim();
										nPos = nPos + 1;
										// Drops the trailing ';': for "x : INT;", nPos is 3 and
										// the length taken is 8-1-3 = 4, giving " INT" and then
										// "INT".
										string strDataMemberType = strLine.Substring(nPos, strLine.Length-1-nPos); // retrieve the member type, ';'
										strDataMemberType = strDataMemberType.Trim();
										strData.Add(strDataMemberName);
										strData.Add(strDataMemberType);
										strLine = sr.ReadLine();
										// Only truly empty lines are skipped; a line of spaces is
										// treated as a member and, lacking ':', marks a read
										// error.
										while(strLine != null && ( strLine.Length == 0 ) ) // skip past any empty lines in the middle of the variable block
											strLine = sr.ReadLine();
										if(strLine == null)
										{
											bLocalReadErr = true;
											break;
										}
										strLine = InsureLineEndsWith(sr, strLine, ';');
									}
									if(!bLocalReadErr)
									{
										if(!ImportDataType(false, strData))
										{
											m_ImportFailCount++;
										}
									}
									else
									{
										string strLogLine = strDataType + ":" + m_rmString.GetString("VAR_ERROR_LOG_ERROR2");
										m_FailedVariablesLog.Add(strLogLine);
										m_ImportFailCount ++;
									}
								}
								else // We are looking at an array, not a standard data type
								{
									bool bLocalReadErr = false;
									// Array syntax traced for "[1..10] OF INT;": the bounds text
									// is "[1..10]", the element type is "INT", and strData ends as
									// [name, "1", "10", "INT"].
									nPos = strLine.IndexOf("ARRAY", 0, 5);			// Check for keyword "ARRAY"
									if(nPos == -1)
									{
										continue;
									}
									strLine = strLine.Substring(nPos+5);
									strLine = strLine.Trim();

									string strStart = "0";
									string strEnd = "";
									string strArrayType = "";
									nPos = strLine.IndexOf("OF");				// Check for keyword "OF"
									if(nPos != -1)
									{
										strEnd = strLine.Substring(0,nPos);		// Retrieve array size
										strEnd = strEnd.Trim();
										nPos = nPos + 2;
										strArrayType = strLine.Substring(nPos, strLine.Length-1-nPos); // Retrieve the array type, assume ';'
										strArrayType = strArrayType.Trim();
										nPos = strEnd.IndexOf("..");
										if(nPos == -1)
										{
											bLocalReadErr = true;
										}
										else
										{
											strStart = strEnd.Substring(0, nPos);
											strEnd = strEnd.Substring(nPos + 2);
											nPos = strStart.IndexOf('[');
											if(nPos == -1)
											{
												bLocalReadErr = true;
											}
											else
											{
												strStart = strStart.Substring(nPos + 1);
												// int.Parse accepts surrounding spaces, so " 01"
												// becomes "1"; a non-numeric bound throws and counts
												// as a parse exception.
												strStart = int.Parse(strStart).ToString();
												nPos = strEnd.IndexOf(']');
												if(nPos == -1)
												{
													bLocalReadErr = true;
												}
												else
												{
													strEnd = int.Parse(strEnd.Substring(0, nPos)).ToString();
												}
											}
										}
									}
									else
									{
										bLocalReadErr = true;
									}
									if(!bLocalReadErr)
									{
										strData.Add(strStart);
										strData.Add(strEnd);
										strData.Add(strArrayType);
										if(!ImportDataType(true, strData))
										{
											m_ImportFailCount++;
										}
									}
									else
									{
										string strLogLine = strDataType + ":" + m_rmString.GetString("VAR_ERROR_LOG_ERROR2");
										m_FailedVariablesLog.Add(strLogLine);
										m_ImportFailCount ++;

									}
								}
							}
							catch
							{
								// The failing declaration is not added to the failure count; it is
								// reported through the format-error message after the loop.
								bParseException = true;
								continue;
							}
						}
					}
				}
				if(!bTypesFound)
				{
					MessageBox.Show(this, m_rmString.GetString("VAR_MSG_IEC_FORMAT_ERROR"), m_rmString.GetString("VAR_TITLE_IEC_IMPORT_ERROR"));
					sr.Close();
					return;
				}
				if(bParseException)
				{
					MessageBox.Show(this, m_rmString.GetString("VAR_MSG_IEC_FORMAT_ERROR") + m_rmString.GetString("VAR_ERROR_IEC_FORMAT"), m_rmString.GetString("VAR_TITLE_IEC_IMPORT_ERROR"));
				}
				// The fail count includes rejected declarations and types that ImportDataType
				// refused; the log can be saved as for CSV import.
				if(m_ImportFailCount > 0)
				{
					string strNGString = m_ImportDataTypeCount.ToString() + m_rmString.GetString("VAR_MSG_IEC_IMPORT_COUNT");
					strNGString += "\n";
					strNGString += m_ImportFailCount.ToString() +m_rmString.GetString("VAR_MSG_IEC_IMPORT_FAIL_COUNT");
					strNGString += "\n";
					strNGString += "\n";
					strNGString += m_rmString.GetString("VAR_MSG_CSV_ERROR_LOG");
					DialogResult dlgResult = MessageBox.Show( strNGString, m_rmString.GetString("VAR_TITLE_IEC_IMPORT_ERROR"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
					if(dlgResult == DialogResult.Yes)
					{
						LogFailedData(false, m_ImportDataTypeCount, m_ImportFailCount);
					}
				}
				else
				{
					string strCountOK;
					if(m_ImportDataTypeCount == 0)
					{
						strCountOK = m_rmString.GetString("VAR_MSG_IEC_IMPORT_COUNT_ZERO");
					}
					else
					{
						strCountOK = m_ImportDataTypeCount.ToString() + m_rmString.GetString("VAR_MSG_IEC_IMPORT_COUNT");
					}
					MessageBox.Show(this, strCountOK, m_rmString.GetString("VAR_TITLE_IEC_IMPORT_COUNT"));
				}
				
				sr.Close();
				// Only imported types mark the file changed; answers that keep existing types do
				// not.
				if (m_ImportDataTypeCount > 0)
				{
					SetFileChanged();
				}
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
			}
		}

		/// <summary>
		/// Adds one parsed type through m_VARFile.AddDataType. A list needs at least [name, start,
		/// end, element type] for an array and [name, member, type] for a structure. A type that
		/// already exists is refused and logged when a variable or another type uses it; otherwise
		/// the overwrite mode decides whether it is replaced. Only a successful AddDataType raises
		/// m_ImportDataTypeCount.
		/// </summary>
		private bool ImportDataType(bool bIsArray, ArrayList alDataType)
		{
			if(bIsArray && alDataType.Count < 4)
			{
				return false;
			}
			else if(alDataType.Count < 3)
			{
				return false;
			}

			string[] strData = new string[alDataType.Count];
			for(int i = 0; i < alDataType.Count; i++)
			{
				strData[i] = (string) alDataType[i];
			}

			bool bDataTypeExists = false;
			int iNewTypeIndex = 0;
			for(int i = 0; i < m_VARFile.m_DataTypeCount; i++)
			{
				// Names are compared with ==, so case matters when matching existing types.
				if(strData[0] == m_VARFile.m_stDataTypeList[i].m_strName)
				{
					bDataTypeExists = true;
					iNewTypeIndex = i;
					break;
				}
			}
			if(bDataTypeExists)
			{
				for(int j = 0; j < m_MyVAREntryList.Length; j++)
				{
					if(m_MyVAREntryList[j].m_usDataType == iNewTypeIndex)
					{
						string strLogLine = strData[0] + ":" + m_rmString.GetString("VAR_ERROR_LOG_ERROR3");
						m_FailedVariablesLog.Add(strLogLine);
						return false;
					}
				}
				bool bAmIUsed = false;
				for (int i = 0; bAmIUsed == false && i < m_VARFile.m_DataTypeCount; i++)
				{
					if (iNewTypeIndex == i)
						continue;
					if(m_VARFile.m_stDataTypeList[i].m_usArraySize==0)
					{
						for(int j = 0; j < m_VARFile.m_stDataTypeList[i].m_sSubItemsInfo; j++)
						{
							if(m_VARFile.m_stDataTypeList[i].m_stSubItems[j].m_usDataType == iNewTypeIndex)
							{
								bAmIUsed = true;
								break;
							}
						}
					}
					else if(m_VARFile.m_stDataTypeList[i].m_usArrayType == iNewTypeIndex)
					{
						bAmIUsed = true;
						break;
					}
				}
				if(bAmIUsed)
				{
					string strLogLine = strData[0] + ":" + m_rmString.GetString("VAR_ERROR_LOG_USED_DATA");
					m_FailedVariablesLog.Add(strLogLine);
					return false;
				}
				// Keeping the existing type returns true, so it is counted neither as imported nor
				// as failed.
				if(m_OverWriteMode == (int) OVERWRITE_OPTIONS.OVERWRITE_NONE)
				{
					return true;
				}
				else if(m_OverWriteMode == (int) OVERWRITE_OPTIONS.OVERWRITE_ASK)
				{
					ImportConfirm confirmOverwrite = new ImportConfirm();
					confirmOverwrite.lbVarName.Text = strData[0];
					confirmOverwrite.lbCSVImportWarning.Text = m_rmString.GetString("VAR_MSG_IEC_IMPORT_OVERWRITE");
					DialogResult result = confirmOverwrite.ShowDialog();
					if(result == DialogResult.No)
					{
						if(confirmOverwrite.chApplyToAll.Checked == true)
						{
							m_OverWriteMode = (int)OVERWRITE_OPTIONS.OVERWRITE_NONE;
						}
						return true;
					}
					// Yes without apply-to-all, or any other answer, falls through to AddDataType
					// for this type only.
					if(result == DialogResult.Yes && confirmOverwrite.chApplyToAll.Checked == true)
					{
						m_OverWriteMode = (int) OVERWRITE_OPTIONS.OVERWRITE_ALL;
					}
				}

			}

			bool bExisted;

			int iIndex;

			string strAddLogLine;
			if(m_VARFile.AddDataType(bIsArray, strData, out bExisted, out iIndex, false, out strAddLogLine))
			{
				m_ImportDataTypeCount++;
				return true;
			}
			else
			{
				strAddLogLine = strData[0] + ":" + strAddLogLine;
				m_FailedVariablesLog.Add(strAddLogLine);
				return false;
			}
		}

		/// <summary>
		/// Returns curLine, joined with following trimmed lines until the last character is
		/// endMark. Example: "a : INT" followed by "  ;" gives "a : INT;". The first test uses the
		/// first occurrence, so "a;b" is also extended. At end of file the Trim call on null
		/// throws, and the callers' catch blocks handle it.
		/// </summary>
		private string InsureLineEndsWith(System.IO.StreamReader sr, string curLine, char endMark)
		{
			if(curLine.IndexOf(endMark)!=curLine.Length-1)
			{
				while((curLine = curLine + sr.ReadLine().Trim()) != null)
				{
					if(curLine.LastIndexOf(endMark)==curLine.Length-1)
					{
						break;
					}
				}
			}
			return curLine;
		}

		/// <summary>
		/// Reads and discards lines until one ends with endMark, returning nothing about them.
		/// </summary>
		private void ReadUntillLineEndsWith(System.IO.StreamReader sr, string curLine, char endMark)
		{
			if(curLine.IndexOf(endMark)!=curLine.Length-1)
			{
				while((curLine = sr.ReadLine().Trim()) != null)
				{
					if(curLine.LastIndexOf(endMark)==curLine.Length-1)
					{
						return;
					}
				}
			}
		}

		/// <summary>
		/// Writes the failure log after the user picks a file; the suggested name is the imported
		/// path without its extension, and cancelling writes nothing. The file is overwritten and
		/// holds the imported path, the success and fail counts, a header line and then each logged
		/// failure.
		/// </summary>
		private void LogFailedData(bool bIsCSVFile, int ImportCountOK, int ImportCountNG)
		{
			SaveFileDialog.FileName = ImportFileDialog.FileName.Substring( 0, ImportFileDialog.FileName.LastIndexOf('.') );
			if( SaveFileDialog.ShowDialog() != DialogResult.OK)
				return;
			string strOutPutLine;
			// New log file
			System.IO.StreamWriter ExportLog = new System.IO.StreamWriter(SaveFileDialog.FileName, false, Encoding.GetEncoding(932));
			ExportLog.WriteLine(ImportFileDialog.FileName);
			ExportLog.WriteLine("");

			if(bIsCSVFile)
			{
				strOutPutLine = ImportCountOK.ToString() + m_rmString.GetString("VAR_MSG_CSV_IMPORT_COUNT");
				ExportLog.WriteLine(strOutPutLine);
				strOutPutLine = ImportCountNG.ToString() + m_rmString.GetString("VAR_MSG_CSV_IMPORT_FAIL_COUNT");
				ExportLog.WriteLine(strOutPutLine);
				ExportLog.WriteLine("");
				strOutPutLine = m_rmString.GetString("VAR_ERROR_LOG_FAIL_COUNT");
			}
			else
			{
				strOutPutLine = ImportCountOK.ToString() + m_rmString.GetString("VAR_MSG_IEC_IMPORT_COUNT");
				ExportLog.WriteLine(strOutPutLine);
				strOutPutLine = ImportCountNG.ToString() + m_rmString.GetString("VAR_MSG_IEC_IMPORT_FAIL_COUNT");
				ExportLog.WriteLine(strOutPutLine);
				ExportLog.WriteLine("");
				strOutPutLine = m_rmString.GetString("VAR_ERROR_LOG_FAIL_COUNT_ST");
			}
			ExportLog.WriteLine(strOutPutLine);

			if(m_FailedVariablesLog.Count>0)
			{
				for(int i = 0;i<m_FailedVariablesLog.Count;i++)
				{
					strOutPutLine = m_FailedVariablesLog[i].ToString();
					ExportLog.WriteLine(strOutPutLine);
				}
			}
			ExportLog.Close();

		}

		/// <summary>
		/// BeginUpdate and EndUpdate keep the tree from repainting while it is rebuilt; an unknown
		/// list type leaves it unchanged.
		/// </summary>
		private void DrawTree(int ListType)
		{
			tvEntryList.BeginUpdate();
			switch (ListType)
			{
				case WORKSHEET_LIST:
					DrawTree(m_VARFile.m_stWorkSheetList);
					break;
				case ARRAY_LIST:
					DrawTree(m_VARFile.m_stDataTypeList, true);
					break;
				case STRUCTURE_LIST:
					DrawTree(m_VARFile.m_stDataTypeList, false);
					break;
				case VARIABLE_LIST:
					DrawTree(m_MyVAREntryList);
					break;
			}
			tvEntryList.EndUpdate();
			return;
		}

		/// <summary>
		/// Shows only the variables of the selected worksheet, sorted with VAREntryComparer, as
		/// top-level nodes. Array and structure variables get child nodes for their elements and
		/// members, to any depth. The tooltip is cleared first so that it does not describe a node
		/// that no longer exists.
		/// </summary>
		private void DrawTree(VAREntry[] stVAREntryList)
		{
			TreeNode trNode;
			tvEntryList.Nodes.Clear();
			if(ttVarInformation.GetToolTip(tvEntryList) != "")
			{
				ttVarInformation.SetToolTip(tvEntryList, "");
			}
			if(stVAREntryList.Length == 0)
			{
				return;
			}
			// Sized for the whole list, but only the first nIndex slots, the entries of the
			// current worksheet, are copied out and sorted.
			VAREntryForSort[] stTempVarSort = new VAREntryForSort[stVAREntryList.Length];

			int nIndex = 0;
			for (int i = 0; i < stVAREntryList.Length; i++)
			{
				if ( (int) stVAREntryList[i].m_usWorkSheet == cbWorksheet.SelectedIndex)
				{
					stTempVarSort[nIndex].m_strVarName = stVAREntryList[i].m_strVarName;
					stTempVarSort[nIndex].m_iIndex = i;
					stTempVarSort[nIndex].m_usDataType = stVAREntryList[i].m_usDataType;
					nIndex++;
				}
			}

			if(nIndex == 0)
			{
				return;
			}
			VAREntryForSort[] stVarSort = new VAREntryForSort[nIndex];

			System.Array.Copy(stTempVarSort, stVarSort, nIndex);

			VAREntryComparer myVarComparer = new VAREntryComparer();
			System.Array.Sort(stVarSort, myVarComparer);

			for(int i = 0; i < nIndex; i++ )
			{
				trNode = tvEntryList.Nodes.Add(stVarSort[i].m_strVarName);
				// The tag keeps the original index into the list, which the edit, delete and
				// tooltip handlers rely on after sorting.
				trNode.Tag = stVarSort[i].m_iIndex;
				if(m_VARFile.m_stDataTypeList[stVAREntryList[stVarSort[i].m_iIndex].m_usDataType].m_usArraySize > 0)
				{
					AddArrayItemsToNode(trNode, m_VARFile.m_stDataTypeList[stVAREntryList[stVarSort[i].m_iIndex].m_usDataType]);
				}
				else if(m_VARFile.m_stDataTypeList[stVAREntryList[stVarSort[i].m_iIndex].m_usDataType].m_sSubItemsInfo > 0)
				{
					AddSubItemsToNode(trNode, m_VARFile.m_stDataTypeList[stVAREntryList[stVarSort[i].m_iIndex].m_usDataType].m_stSubItems);
				}
			}
		}

		/// <summary>
		/// Lists every worksheet in array order; each tag is the worksheet's index, as in the combo
		/// box.
		/// </summary>
		private void DrawTree(VarWorksheet[] st_WorksheetList)
		{
			TreeNode trNode;
			tvEntryList.Nodes.Clear();
			if(ttVarInformation.GetToolTip(tvEntryList) != "")
			{
				ttVarInformation.SetToolTip(tvEntryList, "");
			}
			if(st_WorksheetList.Length == 0)
			{
				return;
			}
			for (int i = 0; i < st_WorksheetList.Length; i++)
			{
				string strWorksheetDisplay = "";
				if (st_WorksheetList[i].m_strConfigurationName != "")
				{
					strWorksheetDisplay = st_WorksheetList[i].m_strConfigurationName + ".";
				}
				strWorksheetDisplay = strWorksheetDisplay + st_WorksheetList[i].m_strResourceName + "." + st_WorksheetList[i].m_strWorkSheetName;
				trNode = tvEntryList.Nodes.Add(strWorksheetDisplay);
				trNode.Tag = i;
			}
		}

		/// <summary>
		/// Built-in types are never listed. Nonzero m_usArraySize marks an array type, shown only
		/// in the array view, and every other type is shown in the structure view. Each tag is the
		/// data type index.
		/// </summary>
		private void DrawTree(VARDataType[] st_DataTypeList, bool bArray)
		{
			TreeNode trNode;
			tvEntryList.Nodes.Clear();
			if(ttVarInformation.GetToolTip(tvEntryList) != "")
			{
				ttVarInformation.SetToolTip(tvEntryList, "");
			}
			if(st_DataTypeList.Length <= m_VARFile.m_StandardDataTypesCount)
			{
				return;
			}
			for(int i = m_VARFile.m_StandardDataTypesCount; i < st_DataTypeList.Length; i++)
			{
				if (st_DataTypeList[i].m_usArraySize != 0 && !bArray)
        			continue;
				if (st_DataTypeList[i].m_usArraySize == 0 && bArray)
        			continue;
				trNode = tvEntryList.Nodes.Add(st_DataTypeList[i].m_strName);
				trNode.Tag = i;
			}
		}

		/// <summary>
		/// Adds one node per member and recurses into members that are arrays or structures; these
		/// nodes get tag -1 so that delete, edit and the tooltip ignore them.
		/// </summary>
		private void AddSubItemsToNode(TreeNode trParentNode, VARSubItem[] stSubItemList)
		{
			TreeNode trTempNode;
			foreach( VARSubItem subitem in stSubItemList)
			{
				trTempNode = new TreeNode(subitem.m_strName);
				trParentNode.Nodes.Add(trTempNode);
				trTempNode.Tag = -1; // not VAREntry
				if(m_VARFile.m_stDataTypeList[subitem.m_usDataType].m_usArraySize > 0)
				{
					AddArrayItemsToNode(trTempNode, m_VARFile.m_stDataTypeList[subitem.m_usDataType]);
				}
				else if(m_VARFile.m_stDataTypeList[subitem.m_usDataType].m_sSubItemsInfo > 0)
				{
					AddSubItemsToNode(trTempNode, m_VARFile.m_stDataTypeList[subitem.m_usDataType].m_stSubItems);
				}
			}
		}

		/// <summary>
		/// Adds one node per element; labels start at m_sSubItemsInfo, so a size of 3 with 1 there
		/// gives [1], [2], [3]. Each element node repeats the element type's own children, so a
		/// 10-element array of a 10-element array yields 100 leaf nodes.
		/// </summary>
		private void AddArrayItemsToNode(TreeNode trParentNode, VARDataType stDataType)
		{
			string strName;
			TreeNode trTempNode;
			for(int i = 0; i < stDataType.m_usArraySize; i++)
			{
				strName = "[" + (i+stDataType.m_sSubItemsInfo).ToString() + "]";
				trTempNode = new TreeNode(strName);
				trParentNode.Nodes.Add(trTempNode);
				trTempNode.Tag = -1; // not VAREntry
				if(m_VARFile.m_stDataTypeList[stDataType.m_usArrayType].m_usArraySize > 0)
				{
					AddArrayItemsToNode(trTempNode, m_VARFile.m_stDataTypeList[stDataType.m_usArrayType]);
				}
				else if(m_VARFile.m_stDataTypeList[stDataType.m_usArrayType].m_sSubItemsInfo > 0)
				{
					AddSubItemsToNode(trTempNode,m_VARFile.m_stDataTypeList[stDataType.m_usArrayType].m_stSubItems);
				}
			}
		}

		/// <summary>
		/// Also serves the Edit button and, through btView_Click, the View button; the handler
		/// opened depends on the current list type.
		/// </summary>
		private void tvEntryList_DoubleClick(object sender, System.EventArgs e)
		{
			TreeNode trSelectedNode = tvEntryList.SelectedNode;
			if(trSelectedNode == null)
			{
				return;
			}
			switch(cbListType.SelectedIndex)
			{
				case VARIABLE_LIST:
					EditVariable(trSelectedNode);
					break;
				case WORKSHEET_LIST:
					EditWorksheet(trSelectedNode);
					break;
				case ARRAY_LIST:
					EditArray(trSelectedNode);
					break;
				case STRUCTURE_LIST:
					EditDataType(trSelectedNode);
					break;
			}
			return;
		}

		/// <summary>
		/// VAREntry is a struct, so the dialog edits a copy, and Cancel leaves the list untouched;
		/// OK writes it back through ModifyVAREntry.
		/// </summary>
		private void EditVariable(TreeNode trSelectedNode)
		{
			if((int) trSelectedNode.Tag < 0 || (int) trSelectedNode.Tag > m_MyVAREntryList.Length)
			{
				return ;
			}
			int index = (int) trSelectedNode.Tag;
			VarEdit VarEditDlg = new VarEdit(this);
			VarEditDlg.m_stVAREntry = m_MyVAREntryList[index];
			VarEditDlg.m_strDataTypes = new string[(int) m_VARFile.m_DataTypeCount];
			for(int i = 0; i < m_VARFile.m_DataTypeCount; i++)
			{
				VarEditDlg.m_strDataTypes[i] = m_VARFile.m_stDataTypeList[i].m_strName;
			}
			VarEditDlg.Initialize(m_EXTFile, m_usModel, this.m_bEnableEdit);
			DialogResult dlgResult = VarEditDlg.ShowDialog(this);

			if(dlgResult == DialogResult.OK)
			{
				ModifyVAREntry(index, VarEditDlg.m_stVAREntry);
			}
			return;
		}

		/// <summary>
		/// Passes the worksheet array and the index to the dialog. On OK the edited struct copy
		/// replaces the stored one, and the change counts as rename-only.
		/// </summary>
		private void EditWorksheet(TreeNode trSelectedNode)
		{
			if((int) trSelectedNode.Tag < 0 || (int) trSelectedNode.Tag > m_VARFile.m_WorkSheetCount)
			{
				return;
			}
			int index = (int) trSelectedNode.Tag;
			WorkSheet workSheetDlg = new WorkSheet(m_bEnableEdit, m_VARFile.m_stWorkSheetList);
			workSheetDlg.m_stWorkSheet = m_VARFile.m_stWorkSheetList[index];
			workSheetDlg.m_iIndexInList = index;
			DialogResult drWorkSheetResult = workSheetDlg.ShowDialog(this);
			if(drWorkSheetResult == DialogResult.OK)
			{
				m_VARFile.m_stWorkSheetList[index] = workSheetDlg.m_stWorkSheet;
				SetFileChanged(true);
				DrawTree(WORKSHEET_LIST);
			}
			return;
		}

		/// <summary>
		/// Same flow as adding a structure, but for the selected existing type; the tree is redrawn
		/// only when the dialog reports a modification.
		/// </summary>
		private void EditDataType(TreeNode trSelectedNode)
		{
			if((int) trSelectedNode.Tag < m_VARFile.m_StandardDataTypesCount || (int) trSelectedNode.Tag > (int) m_VARFile.m_DataTypeCount)
			{
				return;
			}
			int index = (int) trSelectedNode.Tag;
			DataType dataTypeDlg = new DataType();
			dataTypeDlg.Initialize(m_VARFile, m_MyVAREntryList, m_bEnableEdit);
			dataTypeDlg.m_DataTypeIndex = index;
			DialogResult  drDataTypeResult = dataTypeDlg.ShowDialog(this);
			if(drDataTypeResult == DialogResult.OK)
			{
				SetFileChanged();
			}
			if(dataTypeDlg.m_DataTypeModified)
			{
				for(int i = 0; i < m_VAREntryCount; i++)
				{
					if(m_MyVAREntryList[i].m_usDataType == dataTypeDlg.m_DataTypeIndex)
					{
						ModifyVAREntry(i, m_MyVAREntryList[i]);
					}
				}
				DrawTree(STRUCTURE_LIST);
			}
			return;
		}

		/// <summary>
		/// Array counterpart of EditDataType.
		/// </summary>
		private void EditArray(TreeNode trSelectedNode)
		{
			if((int) trSelectedNode.Tag < m_VARFile.m_StandardDataTypesCount || (int) trSelectedNode.Tag > (int) m_VARFile.m_DataTypeCount)
			{
				return;
			}
			int index = (int) trSelectedNode.Tag;
			Array arrDlg = new Array();
			arrDlg.Initialize(m_VARFile, m_MyVAREntryList, m_bEnableEdit);
			arrDlg.m_DataTypeIndex = index;
			DialogResult drArrResult = arrDlg.ShowDialog(this);
			if(drArrResult == DialogResult.OK)
			{
				SetFileChanged();
			}
			if(arrDlg.m_DataTypeModified)
			{
				for(int i = 0; i < m_VAREntryCount; i++)
				{
					if(m_MyVAREntryList[i].m_usDataType == arrDlg.m_DataTypeIndex)
					{
						ModifyVAREntry(i, m_MyVAREntryList[i]);
					}
				}
				DrawTree(ARRAY_LIST);
			}
			return;
		}

		/// <summary>
		/// In the variable view the tooltip shows the data type name and, on a second line, the
		/// comment of the variable under the mouse. Child nodes, with tag -1, and other views get
		/// an empty tip. SetToolTip is called only when the text differs.
		/// </summary>
		private void tvEntryList_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			string strToolTip;
			if(cbListType.SelectedIndex == VARIABLE_LIST)
			{
				TreeNode trNode = tvEntryList.GetNodeAt(e.X, e.Y);
				if(trNode != null)
				{
					int iIndex = (int)trNode.Tag;
					if((int) trNode.Tag < 0 || (int) trNode.Tag > m_MyVAREntryList.Length)
					{
						strToolTip = "";
					}
					else
					{
						strToolTip = m_VARFile.m_stDataTypeList[(int)m_MyVAREntryList[iIndex].m_usDataType].m_strName;
						if(m_MyVAREntryList[iIndex].m_strComment != null && m_MyVAREntryList[iIndex].m_strComment.Length > 0)
						{
							strToolTip += "\n";
							strToolTip += m_MyVAREntryList[iIndex].m_strComment;
						}
					}
				}
				else
				{
					strToolTip = "";
				}
			}
			else
			{
				strToolTip = "";
			}
			if(ttVarInformation.GetToolTip(tvEntryList) != strToolTip)
			{
				ttVarInformation.SetToolTip(tvEntryList, strToolTip);
			}
		}

		/// <summary>
		/// Clears the tip so that it does not stay after the mouse leaves the tree.
		/// </summary>
		private void tvEntryList_MouseLeave(object sender, System.EventArgs e)
		{
			if(ttVarInformation.GetToolTip(tvEntryList) != "")
			{
				ttVarInformation.SetToolTip(tvEntryList, "");
			}
			return;
		}

		/// <summary>
		/// Public check for a name already used in the same worksheet, ignoring case; it scans the
		/// whole working list, including the entry being edited if it is there.
		/// </summary>
		public bool DoesVarNameExist(VAREntry stVAREntryIn)
		{
			foreach(VAREntry v in m_MyVAREntryList)
			{
				if( stVAREntryIn.m_usWorkSheet == v.m_usWorkSheet && string.Compare(stVAREntryIn.m_strVarName,v.m_strVarName,true) == 0)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Fills the worksheet combo box first, then selects the variable view, whose change
		/// handler draws the tree.
		/// </summary>
		private void VAREntryList_Load(object sender, System.EventArgs e)
		{
			LoadWorkSheetList();
			cbListType.SelectedIndex = VARIABLE_LIST;
			return;
		}

		/// <summary>
		/// Shows "configuration.resource.worksheet", or "resource.worksheet" when the configuration
		/// is empty, in the same order as m_stWorkSheetList so that the combo index equals the
		/// worksheet index.
		/// </summary>
		private void LoadWorkSheetList()
		{
			cbWorksheet.Items.Clear();
			if(m_VARFile.m_WorkSheetCount > 0)
			{
				string strWorksheetDisplay;
				foreach(VarWorksheet wksht in m_VARFile.m_stWorkSheetList)
				{
					if (wksht.m_strConfigurationName != "")
					{
						strWorksheetDisplay = wksht.m_strConfigurationName + '.' + wksht.m_strResourceName + '.' + wksht.m_strWorkSheetName;
					}
					else
					{
						strWorksheetDisplay = wksht.m_strResourceName + '.' + wksht.m_strWorkSheetName;
					}
					cbWorksheet.Items.Add(strWorksheetDisplay);
				}
				cbWorksheet.SelectedIndex = 0;
			}
			return;
		}

		/// <summary>
		/// The worksheet filter applies only to variables, so it is disabled for the other views.
		/// Reloading the list afterwards resets the selection to the first worksheet whenever the
		/// view changes.
		/// </summary>
		private void cbListType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(cbListType.SelectedIndex == VARIABLE_LIST)
			{
				cbWorksheet.Enabled = true;
			}
			else
			{
				cbWorksheet.Enabled = false;
			}
			DrawTree(cbListType.SelectedIndex);
			LoadWorkSheetList();
			return;
		}

		private void cbWorksheet_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			DrawTree(cbListType.SelectedIndex);
			return;
		}

        private void SetFileChanged()
        {
            SetFileChanged(false);
        }
        /// <summary>
        /// Moves the change state. -2 is recorded only when the change is rename-only, renaming is
        /// supported and no full change is recorded yet; anything else records -1, which stays
        /// until ResetFileChanged. Example: a rename gives -2, a delete then gives -1, and a later
        /// rename leaves it at -1.
        /// </summary>
        private void SetFileChanged(bool bOnlyRename)
        {
            if (bOnlyRename && this.m_bSupportRenameVariable && m_iFileChanged != -1)
            {
                this.m_iFileChanged = -2;
            }
            else
            {
                this.m_iFileChanged = -1;
            }
        }
        private void ResetFileChanged()
        {
            m_iFileChanged = 0;
        }
        /// <summary>
        /// Both -1 and -2 count as changed.
        /// </summary>
        public bool IsFileChanged()
        { // true if any changes have been made
            if (m_iFileChanged == 0)
            {
                return false;
            }
            return true;
        }
        public int GetFileChanged()
        {// return 0 if no changes were made, -1 if the variable file was changed, -2 if only variable names were changed
            return m_iFileChanged;
        }
	}
}
