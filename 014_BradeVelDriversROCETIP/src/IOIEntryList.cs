/*
 * Tag-file editor dialog working on one DriverStorage loaded from an EXTFile model. Initialize
 * must run before the form is shown: it loads the tags, may import a text tag list and save it
 * straight back, and enables editing according to bEnableEdit. Add, Change and Delete go through
 * AddTag and the caller's in-use list, and FillList redraws after each change so rows match the
 * storage's array order. OK checks the file name, writes the image back with EXTFile.SetModel and
 * records the outcome in Changed for the caller.
 */
using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace BradeVel.Drivers.ROC_ETIP
{
	/// <summary>
	/// Result of IOIEntryList.Initialize.
	/// </summary>
	public enum INIT_RET_VALUE
	{
		/// <summary>
		/// The model's data could not be read as a tag image, or the import file could not be read.
		/// </summary>
		FAILED,
		/// <summary>The import was saved to the tag file without showing the dialog.</summary>
		VALID_NO_DLG,
		/// <summary>The dialog is to be shown.</summary>
		VALID
	}

	public enum IMPORT_DATA_RANGE
	{
		ALL
	}

	/// <summary>
	/// How a node's tag data changed: NOT_CHANGED, CHANGED (tags edited), CONVERTED (addresses in
	/// use renamed or moved to another tag file).
	/// </summary>
	public enum IOI_CHANGED_VALUE
	{
		NOT_CHANGED,
		CHANGED,
		CONVERTED
	}

	/// <summary>
	/// The tag-file editor: lists the tags of one tag file, adds, changes and deletes them (up to
	/// XMLFile.MaxTagCount), imports a tag list file, and renames the file. Renaming a tag that
	/// is in use renames it in place in the list of in-use tag names it was handed.
	/// </summary>
	public class IOIEntryList : System.Windows.Forms.Form
	{
		#region Member Variables
		private System.Windows.Forms.Label lbFileName;
		private System.Windows.Forms.TextBox tbFileName;
		private System.Windows.Forms.ListView lvTags;
		private System.Windows.Forms.ColumnHeader chName;
		private System.Windows.Forms.ColumnHeader chDataType;
		private System.Windows.Forms.ColumnHeader chArraySize;
		private System.Windows.Forms.Label lbTagName;
		private System.Windows.Forms.TextBox tbTagName;
		private System.Windows.Forms.Label lbDataType;
		private System.Windows.Forms.ComboBox cbDataType;
		private System.Windows.Forms.Label lbArraySize;
		private System.Windows.Forms.NumericUpDown udArraySize;
		private System.Windows.Forms.Button btAdd;
		private System.Windows.Forms.Button btChange;
		private System.Windows.Forms.Button btDelete;
		private System.Windows.Forms.TextBox tbImportLog;
		private System.Windows.Forms.Button btOK;
		private System.Windows.Forms.Button btCancel;
		#endregion
		/// <summary>
		/// An optional "PRG:Program." prefix, then a tag name, each part 1 to 40 word characters
		/// not starting with a digit; e.g. "PRG:Main.Speed" and "_x1" match, "1x" and "Main.Speed"
		/// do not.
		/// </summary>
		private static readonly Regex s_TagName = new Regex(@"^(PRG:[A-Za-z_]\w{0,39}\.)?[A-Za-z_]\w{0,39}$");
		private static readonly Regex s_TypeName = new Regex(@"^[A-Za-z_]\w{0,39}$");
		private System.Resources.ResourceManager m_MyrmString;
		/// <summary>
		/// Owned by the caller; AddTag overwrites renamed entries in it and btDelete_Click reads
		/// it.
		/// </summary>
		private ArrayList m_InUseTagNames;
		private EXTFile m_EXTFile;
		private XMLFile m_XMLSettings;
		private DriverStorage m_Storage;
		private bool m_bEnableEdit;
		/// <summary>
		/// Set by any accepted add, change, delete or import; btOK_Click turns it into CHANGED.
		/// </summary>
		private bool m_bModified;
		private bool m_bInUseTagChanged;
		private IOI_CHANGED_VALUE m_Changed;

		/// <summary>
		/// inUseTagNames: the tag names addresses use; renamed entries are replaced in place.
		/// </summary>
		public IOIEntryList(ArrayList inUseTagNames)
		{
			InitializeComponent();
			m_MyrmString = new System.Resources.ResourceManager(
				string.Format("{0}.String", GetType().Namespace), GetType().Assembly);
			m_InUseTagNames = inUseTagNames;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(IOIEntryList));
			this.lbFileName = new System.Windows.Forms.Label();
			this.tbFileName = new System.Windows.Forms.TextBox();
			this.lvTags = new System.Windows.Forms.ListView();
			this.chName = new System.Windows.Forms.ColumnHeader();
			this.chDataType = new System.Windows.Forms.ColumnHeader();
			this.chArraySize = new System.Windows.Forms.ColumnHeader();
			this.lbTagName = new System.Windows.Forms.Label();
			this.tbTagName = new System.Windows.Forms.TextBox();
			this.lbDataType = new System.Windows.Forms.Label();
			this.cbDataType = new System.Windows.Forms.ComboBox();
			this.lbArraySize = new System.Windows.Forms.Label();
			this.udArraySize = new System.Windows.Forms.NumericUpDown();
			this.btAdd = new System.Windows.Forms.Button();
			this.btChange = new System.Windows.Forms.Button();
			this.btDelete = new System.Windows.Forms.Button();
			this.tbImportLog = new System.Windows.Forms.TextBox();
			this.btOK = new System.Windows.Forms.Button();
			this.btCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.udArraySize)).BeginInit();
			this.SuspendLayout();
			this.lbFileName.Location = ((System.Drawing.Point)(resources.GetObject("lbFileName.Location")));
			this.lbFileName.Size = ((System.Drawing.Size)(resources.GetObject("lbFileName.Size")));
			this.lbFileName.Text = resources.GetString("lbFileName.Text");
			this.tbFileName.Location = ((System.Drawing.Point)(resources.GetObject("tbFileName.Location")));
			this.tbFileName.Size = ((System.Drawing.Size)(resources.GetObject("tbFileName.Size")));
			this.tbFileName.Name = "tbFileName";
			this.lvTags.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {this.chName, this.chDataType, this.chArraySize});
			this.lvTags.FullRowSelect = true;
			this.lvTags.HideSelection = false;
			this.lvTags.MultiSelect = false;
			this.lvTags.View = System.Windows.Forms.View.Details;
			this.lvTags.Location = ((System.Drawing.Point)(resources.GetObject("lvTags.Location")));
			this.lvTags.Size = ((System.Drawing.Size)(resources.GetObject("lvTags.Size")));
			this.lvTags.Name = "lvTags";
			this.lvTags.SelectedIndexChanged += new System.EventHandler(this.lvTags_SelectedIndexChanged);
			this.chName.Text = resources.GetString("chName.Text");
			this.chName.Width = ((int)(resources.GetObject("chName.Width")));
			this.chDataType.Text = resources.GetString("chDataType.Text");
			this.chDataType.Width = ((int)(resources.GetObject("chDataType.Width")));
			this.chArraySize.Text = resources.GetString("chArraySize.Text");
			this.chArraySize.Width = ((int)(resources.GetObject("chArraySize.Width")));
			this.lbTagName.Location = ((System.Drawing.Point)(resources.GetObject("lbTagName.Location")));
			this.lbTagName.Size = ((System.Drawing.Size)(resources.GetObject("lbTagName.Size")));
			this.lbTagName.Text = resources.GetString("lbTagName.Text");
			this.tbTagName.Location = ((System.Drawing.Point)(resources.GetObject("tbTagName.Location")));
			this.tbTagName.Size = ((System.Drawing.Size)(resources.GetObject("tbTagName.Size")));
			this.tbTagName.Name = "tbTagName";
			this.lbDataType.Location = ((System.Drawing.Point)(resources.GetObject("lbDataType.Location")));
			this.lbDataType.Size = ((System.Drawing.Size)(resources.GetObject("lbDataType.Size")));
			this.lbDataType.Text = resources.GetString("lbDataType.Text");
			this.cbDataType.Items.AddRange(new object[] {
				resources.GetString("cbDataType.Items"),
				resources.GetString("cbDataType.Items1"),
				resources.GetString("cbDataType.Items2"),
				resources.GetString("cbDataType.Items3"),
				resources.GetString("cbDataType.Items4"),
				resources.GetString("cbDataType.Items5")});
			this.cbDataType.Location = ((System.Drawing.Point)(resources.GetObject("cbDataType.Location")));
			this.cbDataType.Size = ((System.Drawing.Size)(resources.GetObject("cbDataType.Size")));
			this.cbDataType.Name = "cbDataType";
			this.lbArraySize.Location = ((System.Drawing.Point)(resources.GetObject("lbArraySize.Location")));
			this.lbArraySize.Size = ((System.Drawing.Size)(resources.GetObject("lbArraySize.Size")));
			this.lbArraySize.Text = resources.GetString("lbArraySize.Text");
			this.udArraySize.Maximum = new decimal(65535);
			this.udArraySize.Location = ((System.Drawing.Point)(resources.GetObject("udArraySize.Location")));
			this.udArraySize.Size = ((System.Drawing.Size)(resources.GetObject("udArraySize.Size")));
			this.udArraySize.Name = "udArraySize";
			this.btAdd.Location = ((System.Drawing.Point)(resources.GetObject("btAdd.Location")));
			this.btAdd.Size = ((System.Drawing.Size)(resources.GetObject("btAdd.Size")));
			this.btAdd.Text = resources.GetString("btAdd.Text");
			this.btAdd.Name = "btAdd";
			this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
			this.btChange.Location = ((System.Drawing.Point)(resources.GetObject("btChange.Location")));
			this.btChange.Size = ((System.Drawing.Size)(resources.GetObject("btChange.Size")));
			this.btChange.Text = resources.GetString("btChange.Text");
			this.btChange.Name = "btChange";
			this.btChange.Click += new System.EventHandler(this.btChange_Click);
			this.btDelete.Location = ((System.Drawing.Point)(resources.GetObject("btDelete.Location")));
			this.btDelete.Size = ((System.Drawing.Size)(resources.GetObject("btDelete.Size")));
			this.btDelete.Text = resources.GetString("btDelete.Text");
			this.btDelete.Name = "btDelete";
			this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
			this.tbImportLog.Multiline = true;
			this.tbImportLog.ReadOnly = true;
			this.tbImportLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tbImportLog.Location = ((System.Drawing.Point)(resources.GetObject("tbImportLog.Location")));
			this.tbImportLog.Size = ((System.Drawing.Size)(resources.GetObject("tbImportLog.Size")));
			this.tbImportLog.Name = "tbImportLog";
			this.tbImportLog.Visible = false;
			this.btOK.Location = ((System.Drawing.Point)(resources.GetObject("btOK.Location")));
			this.btOK.Size = ((System.Drawing.Size)(resources.GetObject("btOK.Size")));
			this.btOK.Text = resources.GetString("btOK.Text");
			this.btOK.Name = "btOK";
			this.btOK.Click += new System.EventHandler(this.btOK_Click);
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btCancel.Location = ((System.Drawing.Point)(resources.GetObject("btCancel.Location")));
			this.btCancel.Size = ((System.Drawing.Size)(resources.GetObject("btCancel.Size")));
			this.btCancel.Text = resources.GetString("btCancel.Text");
			this.btCancel.Name = "btCancel";
			this.AcceptButton = this.btOK;
			this.CancelButton = this.btCancel;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.lbFileName, this.tbFileName, this.lvTags, this.lbTagName, this.tbTagName,
				this.lbDataType, this.cbDataType, this.lbArraySize, this.udArraySize, this.btAdd,
				this.btChange, this.btDelete, this.tbImportLog, this.btOK, this.btCancel});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = resources.GetString("$this.Text");
			((System.ComponentModel.ISupportInitialize)(this.udArraySize)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		public IOI_CHANGED_VALUE Changed
		{
			// The caller may preset CONVERTED; btOK_Click only raises NOT_CHANGED to CHANGED, so a
			// preset value survives.
			get { return m_Changed; }
			set { m_Changed = value; }
		}

		/// <summary>
		/// True once a tag in the in-use list was renamed.
		/// </summary>
		public bool InUseTagChanged
		{
			get { return m_bInUseTagChanged; }
		}

		/// <summary>
		/// Loads the tag file of usModel. With strFileName, imports that tag list into it first
		/// (program tags left out when bImportControllerOnly): a clean import is saved at once
		/// (VALID_NO_DLG); one with bad lines shows them in the dialog (VALID). FAILED: the tag
		/// file or the import file cannot be read.
		/// </summary>
		public INIT_RET_VALUE Initialize(EXTFile ext, XMLFile xml, ushort usModel, string strName, bool bEnableEdit,
			bool bNew, string strFileName, IMPORT_DATA_RANGE range, bool bImportControllerOnly)
		{
			m_EXTFile = ext;
			m_XMLSettings = xml;
			m_bEnableEdit = bEnableEdit;
			m_Storage = new DriverStorage();
			// A model whose data is missing or lacks the "ROCT" header gives FAILED before
			// anything is shown.
			if( !m_Storage.Load(ext, usModel) )
			{
				return INIT_RET_VALUE.FAILED;
			}
			tbFileName.Text = strName;
			if( strFileName != null )
			{
				string[] lines;
				try
				{
					lines = File.ReadAllLines(strFileName);
				}
				catch( Exception ex )
				{
					MessageBox.Show(ex.Message, m_MyrmString.GetString("IOI_TITLE_IMP_TAG_BLOCK"),
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return INIT_RET_VALUE.FAILED;
				}
				// Marked before importing, so even a partly failed import counts as a change on
				// OK.
				m_bModified = true;
				// If the import logs bad lines, or SetModel refuses the image for size, control
				// falls through and the dialog shows the imported tags.
				if( Import(lines, bImportControllerOnly) && ext.SetModel(usModel, strName, m_Storage.GetImage()) )
				{
					return INIT_RET_VALUE.VALID_NO_DLG;
				}
			}
			FillList();
			// In read-only mode the list still shows and selects, but nothing can be edited and OK
			// writes nothing.
			foreach( Control ctl in new Control[]{btAdd, btChange, btDelete, tbTagName, cbDataType, udArraySize} )
			{
				ctl.Enabled = bEnableEdit;
			}
			tbFileName.ReadOnly = !bEnableEdit;
			return INIT_RET_VALUE.VALID;
		}

		/// <summary>
		/// Tag list: an optional "PLCVersion=13..17" line first, then one "Name,DataType" or
		/// "Name,DataType,ArraySize" line per tag; blank lines and lines starting with '#' are
		/// skipped. Bad lines are listed in tbImportLog; true when there were none.
		/// </summary>
		private bool Import(string[] lines, bool bControllerOnly)
		{
			System.Text.StringBuilder log = new System.Text.StringBuilder();
			// Starts from the settings' default; a PLCVersion line overrides it only as the first
			// non-blank, non-comment line.
			m_Storage.PLCVersion = (ushort)m_XMLSettings.DefaultPLCVersion;
			bool bFirst = true;
			for( int i = 0; i < lines.Length; i++ )
			{
				string line = lines[i].Trim();
				if( line.Length == 0 || line[0] == '#' )
				{
					continue;
				}
				// Fields split on every comma and are trimmed one by one, so "A, DINT ,4" gives
				// name A, type DINT, size 4.
				string[] fields = line.Split(',');
				ushort usVersion;
				// Cases in order: version line; program tag skipped silently when bControllerOnly;
				// tag limit reached, logged once with the rest of the file ignored; anything else
				// becomes a tag or a logged bad line.
				if( bFirst && line.StartsWith("PLCVersion=") )
				{
					// A version outside 13..17, or one that is not a number, is logged as a bad
					// line and the default stays.
					if( ushort.TryParse(line.Substring(11), out usVersion) && usVersion >= 13 && usVersion <= 17 )
					{
						m_Storage.PLCVersion = usVersion;
					}
					else
					{
						// Line numbers are 1-based and count skipped lines too, so they match the
						// file.
						log.AppendLine(string.Format(m_MyrmString.GetString("IOI_MSG_IMPORT_BAD_LINE"), i + 1, line));
					}
				}
				else if( fields.Length >= 2 && bControllerOnly && fields[0].Trim().StartsWith("PRG:") )
				{
				}
				else if( m_Storage.Tags.Count >= m_XMLSettings.MaxTagCount )
				{
					log.AppendLine(string.Format(m_MyrmString.GetString("IOI_MSG_TAG_COUNT_OVER"), m_XMLSettings.MaxTagCount));
					break;
				}
				else if( fields.Length < 2 || fields.Length > 3
					|| AddTag(fields[0].Trim(), fields[1].Trim(), fields.Length == 3 ? fields[2].Trim() : "0") != null )
				{
					log.AppendLine(string.Format(m_MyrmString.GetString("IOI_MSG_IMPORT_BAD_LINE"), i + 1, line));
				}
				// Cleared after the first counted line, so a later PLCVersion line has a single
				// field and is logged as a bad line.
				bFirst = false;
			}
			tbImportLog.Text = log.ToString();
			tbImportLog.Visible = log.Length > 0;
			return log.Length == 0;
		}

		/// <summary>
		/// Adds a tag, or with oldTag changes that one. Returns null, or the key of the message
		/// telling why the tag was refused.
		/// </summary>
		private string AddTag(string strName, string strType, string strArraySize, DriverTag oldTag = null)
		{
			uint ulArraySize;
			if( !s_TagName.IsMatch(strName) )
				return "IOI_MSG_ILLEGAL_TAG_NAME";
			if( !s_TypeName.IsMatch(strType) )
				return "IOI_MSG_ILLEGAL_DATA_TYPE";
			if( !uint.TryParse(strArraySize, out ulArraySize) || ulArraySize > 65535 )
				return "IOI_MSG_ILLEGAL_ARRAY_SIZE";
			// The list compares names ignoring case, so "motor" and "Motor" collide; when
			// changing, a match with the tag being changed is allowed, which lets a tag keep its
			// name or change only its case.
			DriverTag same = (DriverTag)m_Storage.Tags[strName];
			if( same != null && same != oldTag )
				return "IOI_MSG_SAME_TAG_NAME";
			DriverTag tag = new DriverTag(strName, strType, ulArraySize);
			if( oldTag == null )
			{
				m_Storage.Tags.Add(strName, tag);
			}
			else
			{
				m_Storage.Tags.Edit(oldTag.Name, strName, tag);
				// An in-use tag keeps its place in the list; only its name changes.
				for( int i = 0; i < m_InUseTagNames.Count; i++ )
				{
					// In-use entries match ignoring case, but are only rewritten when the name
					// really changes, case included; e.g. in-use "motor" with tag Motor renamed to
					// Speed becomes "Speed" and sets InUseTagChanged.
					if( string.Compare((string)m_InUseTagNames[i], oldTag.Name, true) == 0 && oldTag.Name != strName )
					{
						m_InUseTagNames[i] = strName;
						m_bInUseTagChanged = true;
					}
				}
			}
			m_bModified = true;
			return null;
		}

		private void FillList()
		{
			// Rows follow GetByArrayIndex order, which SelectedTag relies on to map a row back to
			// its tag.
			lvTags.Items.Clear();
			for( int i = 0; i < m_Storage.Tags.Count; i++ )
			{
				DriverTag tag = (DriverTag)m_Storage.Tags.GetByArrayIndex(i);
				lvTags.Items.Add(new ListViewItem(new string[]{tag.Name, tag.DataType, tag.ArraySize.ToString()}));
			}
		}

		private DriverTag SelectedTag()
		{
			if( lvTags.SelectedIndices.Count == 0 )
				return null;
			return (DriverTag)m_Storage.Tags.GetByArrayIndex(lvTags.SelectedIndices[0]);
		}

		private bool IsInUse(string strName)
		{
			foreach( string strInUse in m_InUseTagNames )
			{
				if( string.Compare(strInUse, strName, true) == 0 )
					return true;
			}
			return false;
		}

		private void ShowWarning(string strKey, params object[] args)
		{
			MessageBox.Show(this, string.Format(m_MyrmString.GetString(strKey), args),
				m_MyrmString.GetString("Name"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		private void lvTags_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			DriverTag tag = SelectedTag();
			if( tag != null )
			{
				tbTagName.Text = tag.Name;
				cbDataType.Text = tag.DataType;
				udArraySize.Value = tag.ArraySize;
			}
		}

		private void btAdd_Click(object sender, System.EventArgs e)
		{
			// Checked here because AddTag itself does not enforce MaxTagCount.
			if( m_Storage.Tags.Count >= m_XMLSettings.MaxTagCount )
			{
				ShowWarning("IOI_MSG_TAG_COUNT_OVER", m_XMLSettings.MaxTagCount);
				return;
			}
			// The up-down value is a whole number in 0..65535, so only the name, type and
			// duplicate checks can refuse it here.
			string strError = AddTag(tbTagName.Text.Trim(), cbDataType.Text.Trim(), udArraySize.Value.ToString());
			if( strError != null )
			{
				ShowWarning(strError);
				return;
			}
			FillList();
			// A new tag is appended at the end of the array order, so it is the last row.
			lvTags.Items[lvTags.Items.Count - 1].Selected = true;
		}

		private void btChange_Click(object sender, System.EventArgs e)
		{
			DriverTag tag = SelectedTag();
			if( tag == null )
				return;
			// Kept before FillList clears the rows, so the same row can be reselected afterwards.
			int index = lvTags.SelectedIndices[0];
			string strError = AddTag(tbTagName.Text.Trim(), cbDataType.Text.Trim(), udArraySize.Value.ToString(), tag);
			if( strError != null )
			{
				ShowWarning(strError);
				return;
			}
			FillList();
			lvTags.Items[index].Selected = true;
		}

		/// <summary>
		/// A tag that addresses use cannot be deleted.
		/// </summary>
		private void btDelete_Click(object sender, System.EventArgs e)
		{
			DriverTag tag = SelectedTag();
			if( tag == null )
				return;
			if( IsInUse(tag.Name) )
			{
				ShowWarning("IOI_MSG_TAG_IN_USE", tag.Name);
				return;
			}
			m_Storage.Tags.Remove(tag.Name);
			m_bModified = true;
			FillList();
		}

		/// <summary>
		/// Checks the file name (1 to 32 characters, no blanks at the ends, no other tag file of
		/// that name) and writes the tag file back; it stays open when the EXT data would grow
		/// past its limit.
		/// </summary>
		private void btOK_Click(object sender, System.EventArgs e)
		{
			if( m_bEnableEdit )
			{
				string strName = tbFileName.Text;
				// e.g. " Line1" fails for its leading blank; FindModel skips this file's own
				// model, so keeping the old name passes.
				if( strName.Length == 0 || strName.Length > 32 || strName.Trim() != strName
					|| m_EXTFile.FindModel(strName, m_Storage.Model) >= 0 )
				{
					ShowWarning("IOI_MSG_ILLEGAL_FILE_NAME");
					tbFileName.Focus();
					return;
				}
				// Fails when this image plus the other models' data exceeds m_ulMaxEXTFileSize;
				// the message gives the limit in KB, 512 by default.
				if( !m_EXTFile.SetModel(m_Storage.Model, strName, m_Storage.GetImage()) )
				{
					ShowWarning("IOI_MSG_FILE_TOO_LARGE", m_EXTFile.m_ulMaxEXTFileSize / 1024);
					return;
				}
				if( m_bModified && m_Changed == IOI_CHANGED_VALUE.NOT_CHANGED )
				{
					m_Changed = IOI_CHANGED_VALUE.CHANGED;
				}
			}
			// Reached directly in read-only mode, so OK then closes without writing.
			DialogResult = DialogResult.OK;
		}
	}
}
