/*
 * Lets the user attach a VAR file to a numbered model slot of an EXT file, create or edit one, or
 * turn variable data off, and exchanges the choice with m_api under the "[node],model" and
 * "[node],VARFile" keys. Loading reads the EXT file once, fills the combo from the occupied slots
 * and sets the checkbox from the stored model number. Saving checks the name and commits a model
 * switch: the old slot's counter goes down, possibly with deleting its data, and the new slot's
 * goes up. It then writes the file name and, when editing is allowed, saves the EXT file. The
 * event handlers mostly change m_NewModel and the EXT slot info, while the m_Current* fields hold
 * the slot last committed.
 */
using System;
using System.Windows.Forms;

namespace BradeVel.Drivers.PRIVATO
{
	
	/// <summary>
	/// Summary description for MachineSIOControl.
	/// </summary>
	public class MachineSIOControl : BradeVel.BaseClasses.EditDriver.DriverControl
	{
		/// <summary>
		/// Slot numbers run from 1 to 31 because every loop stops below this value; it is also the
		/// longest file name accepted on save and the count passed to LoadEXTFile.
		/// </summary>
		public const int EDIT_EXT_FILE_NAME_MAX = 32;
		/// <summary>
		/// Set by SetExtEdit; when false the EXT file is not saved, deletions are not prompted for
		/// and the New button is hidden.
		/// </summary>
		bool m_bEnableEdit = true;
		/// <summary>
		/// Makes the read-only notice in btVARFileEdit_Paint appear only once per control.
		/// </summary>
		bool m_bShowedMessage = false;
		private System.Windows.Forms.Label lbVARFile;
		private System.Windows.Forms.ComboBox cbVARFile;
		private System.Windows.Forms.Button btVARFileEdit;
		private System.Windows.Forms.Button btVARFileNew;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Slot last loaded or committed; 0 or less means no variable data.
		/// </summary>
		private int m_CurrentModel;
		/// <summary>
		/// Slot the user has picked but not yet saved; DDX_VARFileList compares it with
		/// m_CurrentModel to detect a switch.
		/// </summary>
		private int m_NewModel;
		/// <summary>
		/// Counter stored with the current slot in the EXT model info; it is decremented when
		/// leaving the slot and incremented when joining one.
		/// </summary>
		private int m_CurrentCounter;
		private string m_CurrentVARFileName;
		/// <summary>
		/// Value from VAREntryList.GetFileChanged after an edit; when it is nonzero and the model
		/// is unchanged, it is written to the model key on save and then reset.
		/// </summary>
		private int m_iRefreshVARFile;
		/// <summary>
		/// True when CreateNewVARFile chose a slot other than the current one; on save it keeps the
		/// new slot's counter from being raised a second time.
		/// </summary>
		private bool m_bNewVARFile;
		private System.Resources.ResourceManager m_MyrmString;
		private EXTFile m_EXTFile;
		private System.Windows.Forms.CheckBox cbVariableData;	
		private XMLFile m_XMLSettings;


		public MachineSIOControl()
		{
			// This call is required by the Win Form Designer.
			InitializeComponent();
			
			// Set the group
			Group = "guimachinesio";
		
			// Uses the same key string that DDX_Text writes, so the label text serves as that
			// setting's title.
			m_TitleTbl[String.Format("[node],{0}", "VARFile")] = lbVARFile.Text;

			// For example "BradeVel.Drivers.PRIVATO.String", the message table behind every
			// m_MyrmString lookup.
			string rcstr = String.Format("{0}.String", this.GetType().Namespace);
			m_MyrmString = new System.Resources.ResourceManager(rcstr, System.Reflection.Assembly.GetExecutingAssembly());

			m_XMLSettings = new XMLFile();
			m_EXTFile = new EXTFile();
			// The size limit is copied before any LoadEXTFile call, so loading already uses it.
			m_EXTFile.m_ulMaxEXTFileSize = m_XMLSettings.m_ulMaxEXTFileSize;			//iniファイル

			cbVARFile.DropDownWidth = 368;
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
			// The closed notification is raised after base disposal, on both the disposing and
			// finalizing paths.
			base.PerformClosed(this, new System.EventArgs());
		}

		#region Designer

		#region ここに元の Component Designer が作った名前空間メンバを挿入
		/// <summary>
		/// この下のメソッドの内容を変更してはならないので
		/// このセクションの内容をコードエディタで開くことができません
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BradeVel.Drivers.PRIVATO.MachineSIOControl));
			this.lbVARFile = new System.Windows.Forms.Label();
			this.cbVARFile = new System.Windows.Forms.ComboBox();
			this.btVARFileEdit = new System.Windows.Forms.Button();
			this.btVARFileNew = new System.Windows.Forms.Button();
			this.cbVariableData = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// lbVARFile
			// 
			this.lbVARFile.AccessibleDescription = resources.GetString("lbVARFile.AccessibleDescription");
			this.lbVARFile.AccessibleName = resources.GetString("lbVARFile.AccessibleName");
			this.lbVARFile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbVARFile.Anchor")));
			this.lbVARFile.AutoSize = ((bool)(resources.GetObject("lbVARFile.AutoSize")));
			this.lbVARFile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbVARFile.Dock")));
			this.lbVARFile.Enabled = ((bool)(resources.GetObject("lbVARFile.Enabled")));
			this.lbVARFile.Font = ((System.Drawing.Font)(resources.GetObject("lbVARFile.Font")));
			this.lbVARFile.Image = ((System.Drawing.Image)(resources.GetObject("lbVARFile.Image")));
			this.lbVARFile.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbVARFile.ImageAlign")));
			this.lbVARFile.ImageIndex = ((int)(resources.GetObject("lbVARFile.ImageIndex")));
			this.lbVARFile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbVARFile.ImeMode")));
			this.lbVARFile.Location = ((System.Drawing.Point)(resources.GetObject("lbVARFile.Location")));
			this.lbVARFile.Name = "lbVARFile";
			this.lbVARFile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbVARFile.RightToLeft")));
			this.lbVARFile.Size = ((System.Drawing.Size)(resources.GetObject("lbVARFile.Size")));
			this.lbVARFile.TabIndex = ((int)(resources.GetObject("lbVARFile.TabIndex")));
			this.lbVARFile.Text = resources.GetString("lbVARFile.Text");
			this.lbVARFile.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbVARFile.TextAlign")));
			this.lbVARFile.Visible = ((bool)(resources.GetObject("lbVARFile.Visible")));
			// 
			// cbVARFile
			// 
			this.cbVARFile.AccessibleDescription = resources.GetString("cbVARFile.AccessibleDescription");
			this.cbVARFile.AccessibleName = resources.GetString("cbVARFile.AccessibleName");
			this.cbVARFile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbVARFile.Anchor")));
			this.cbVARFile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbVARFile.BackgroundImage")));
			this.cbVARFile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbVARFile.Dock")));
			this.cbVARFile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbVARFile.Enabled = ((bool)(resources.GetObject("cbVARFile.Enabled")));
			this.cbVARFile.Font = ((System.Drawing.Font)(resources.GetObject("cbVARFile.Font")));
			this.cbVARFile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbVARFile.ImeMode")));
			this.cbVARFile.IntegralHeight = ((bool)(resources.GetObject("cbVARFile.IntegralHeight")));
			this.cbVARFile.ItemHeight = ((int)(resources.GetObject("cbVARFile.ItemHeight")));
			this.cbVARFile.Location = ((System.Drawing.Point)(resources.GetObject("cbVARFile.Location")));
			this.cbVARFile.MaxDropDownItems = ((int)(resources.GetObject("cbVARFile.MaxDropDownItems")));
			this.cbVARFile.MaxLength = ((int)(resources.GetObject("cbVARFile.MaxLength")));
			this.cbVARFile.Name = "cbVARFile";
			this.cbVARFile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbVARFile.RightToLeft")));
			this.cbVARFile.Size = ((System.Drawing.Size)(resources.GetObject("cbVARFile.Size")));
			this.cbVARFile.TabIndex = ((int)(resources.GetObject("cbVARFile.TabIndex")));
			this.cbVARFile.Text = resources.GetString("cbVARFile.Text");
			this.cbVARFile.Visible = ((bool)(resources.GetObject("cbVARFile.Visible")));
			this.cbVARFile.Leave += new System.EventHandler(this.cbVARFile_SelectedValueChanged);
			// 
			// btVARFileEdit
			// 
			this.btVARFileEdit.AccessibleDescription = resources.GetString("btVARFileEdit.AccessibleDescription");
			this.btVARFileEdit.AccessibleName = resources.GetString("btVARFileEdit.AccessibleName");
			this.btVARFileEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btVARFileEdit.Anchor")));
			this.btVARFileEdit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btVARFileEdit.BackgroundImage")));
			this.btVARFileEdit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btVARFileEdit.Dock")));
			this.btVARFileEdit.Enabled = ((bool)(resources.GetObject("btVARFileEdit.Enabled")));
			this.btVARFileEdit.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btVARFileEdit.FlatStyle")));
			this.btVARFileEdit.Font = ((System.Drawing.Font)(resources.GetObject("btVARFileEdit.Font")));
			this.btVARFileEdit.Image = ((System.Drawing.Image)(resources.GetObject("btVARFileEdit.Image")));
			this.btVARFileEdit.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btVARFileEdit.ImageAlign")));
			this.btVARFileEdit.ImageIndex = ((int)(resources.GetObject("btVARFileEdit.ImageIndex")));
			this.btVARFileEdit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btVARFileEdit.ImeMode")));
			this.btVARFileEdit.Location = ((System.Drawing.Point)(resources.GetObject("btVARFileEdit.Location")));
			this.btVARFileEdit.Name = "btVARFileEdit";
			this.btVARFileEdit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btVARFileEdit.RightToLeft")));
			this.btVARFileEdit.Size = ((System.Drawing.Size)(resources.GetObject("btVARFileEdit.Size")));
			this.btVARFileEdit.TabIndex = ((int)(resources.GetObject("btVARFileEdit.TabIndex")));
			this.btVARFileEdit.Text = resources.GetString("btVARFileEdit.Text");
			this.btVARFileEdit.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btVARFileEdit.TextAlign")));
			this.btVARFileEdit.Visible = ((bool)(resources.GetObject("btVARFileEdit.Visible")));
			this.btVARFileEdit.Click += new System.EventHandler(this.btVARFileEdit_Click);
			this.btVARFileEdit.Paint += new System.Windows.Forms.PaintEventHandler(this.btVARFileEdit_Paint);
			// 
			// btVARFileNew
			// 
			this.btVARFileNew.AccessibleDescription = resources.GetString("btVARFileNew.AccessibleDescription");
			this.btVARFileNew.AccessibleName = resources.GetString("btVARFileNew.AccessibleName");
			this.btVARFileNew.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btVARFileNew.Anchor")));
			this.btVARFileNew.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btVARFileNew.BackgroundImage")));
			this.btVARFileNew.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btVARFileNew.Dock")));
			this.btVARFileNew.Enabled = ((bool)(resources.GetObject("btVARFileNew.Enabled")));
			this.btVARFileNew.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btVARFileNew.FlatStyle")));
			this.btVARFileNew.Font = ((System.Drawing.Font)(resources.GetObject("btVARFileNew.Font")));
			this.btVARFileNew.Image = ((System.Drawing.Image)(resources.GetObject("btVARFileNew.Image")));
			this.btVARFileNew.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btVARFileNew.ImageAlign")));
			this.btVARFileNew.ImageIndex = ((int)(resources.GetObject("btVARFileNew.ImageIndex")));
			this.btVARFileNew.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btVARFileNew.ImeMode")));
			this.btVARFileNew.Location = ((System.Drawing.Point)(resources.GetObject("btVARFileNew.Location")));
			this.btVARFileNew.Name = "btVARFileNew";
			this.btVARFileNew.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btVARFileNew.RightToLeft")));
			this.btVARFileNew.Size = ((System.Drawing.Size)(resources.GetObject("btVARFileNew.Size")));
			this.btVARFileNew.TabIndex = ((int)(resources.GetObject("btVARFileNew.TabIndex")));
			this.btVARFileNew.Text = resources.GetString("btVARFileNew.Text");
			this.btVARFileNew.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btVARFileNew.TextAlign")));
			this.btVARFileNew.Visible = ((bool)(resources.GetObject("btVARFileNew.Visible")));
			this.btVARFileNew.Click += new System.EventHandler(this.btVARFileNew_Click);
			// 
			// cbVariableData
			// 
			this.cbVariableData.AccessibleDescription = resources.GetString("cbVariableData.AccessibleDescription");
			this.cbVariableData.AccessibleName = resources.GetString("cbVariableData.AccessibleName");
			this.cbVariableData.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbVariableData.Anchor")));
			this.cbVariableData.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("cbVariableData.Appearance")));
			this.cbVariableData.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbVariableData.BackgroundImage")));
			this.cbVariableData.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbVariableData.CheckAlign")));
			this.cbVariableData.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbVariableData.Dock")));
			this.cbVariableData.Enabled = ((bool)(resources.GetObject("cbVariableData.Enabled")));
			this.cbVariableData.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cbVariableData.FlatStyle")));
			this.cbVariableData.Font = ((System.Drawing.Font)(resources.GetObject("cbVariableData.Font")));
			this.cbVariableData.Image = ((System.Drawing.Image)(resources.GetObject("cbVariableData.Image")));
			this.cbVariableData.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbVariableData.ImageAlign")));
			this.cbVariableData.ImageIndex = ((int)(resources.GetObject("cbVariableData.ImageIndex")));
			this.cbVariableData.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbVariableData.ImeMode")));
			this.cbVariableData.Location = ((System.Drawing.Point)(resources.GetObject("cbVariableData.Location")));
			this.cbVariableData.Name = "cbVariableData";
			this.cbVariableData.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbVariableData.RightToLeft")));
			this.cbVariableData.Size = ((System.Drawing.Size)(resources.GetObject("cbVariableData.Size")));
			this.cbVariableData.TabIndex = ((int)(resources.GetObject("cbVariableData.TabIndex")));
			this.cbVariableData.Text = resources.GetString("cbVariableData.Text");
			this.cbVariableData.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbVariableData.TextAlign")));
			this.cbVariableData.Visible = ((bool)(resources.GetObject("cbVariableData.Visible")));
			this.cbVariableData.CheckStateChanged += new System.EventHandler(this.cbVariableData_CheckStateChanged);
			// 
			// this
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.cbVariableData);
			this.Controls.Add(this.lbVARFile);
			this.Controls.Add(this.cbVARFile);
			this.Controls.Add(this.btVARFileEdit);
			this.Controls.Add(this.btVARFileNew);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "MachineSIOControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);

		}
		#endregion

		#endregion

		//IBind

		public override string Group {
			get { return base.Group; }
			set 
			{
				// While m_api is null only the base group is set. Otherwise the list and edit flag
				// are prepared first, because DoDataExchange(false) maps the stored model onto the
				// combo items.
				if (m_api != null)
				{
					LoadVARFileList();
					SetExtEdit();
					DoDataExchange(false);
				}
				base.Group = value;
			}
		}

		public override uint DoDataExchange(bool bSave)
		{
			// Save order matters: the model is resolved and committed before the file name is
			// written; uint.MaxValue aborts on a bad name or a refused deletion.
			if (bSave){		// 画面からファイルへ
				// 機種変の場合、VARFile を保存する前に、DDX_VARFileListを保存しなければ
				// ならない。Model を先に保存しているので、VARFile を書き込む前に、
				// Model を決定する。

				// Modelの表示書式に合わせて値をDataに格納
				if( DDX_VARFileList(bSave) != 0 )
				{
					// ファイル名に問題があります
					return uint.MaxValue; 
				}

				DDX_Text( bSave, this.cbVARFile, string.Format("[node],{0}", "VARFile") );
				// When the EXT file is not editable, only the settings are stored; the EXT file is not written.
				if(m_bEnableEdit)
				{
					// In read-only mode the settings are still written; only the EXT file save is
					// skipped.
					m_EXTFile.SaveEXTFile();
				}
			}
			else {		// ファイルから画面へ
				// m_EXTFileを初期化
				if (!m_EXTFile.m_bEXTFileLoaded){
					// The m_bEXTFileLoaded flag keeps the EXT file from being re-read, so slot
					// edits made in this session survive reloading the screen.
					m_EXTFile.LoadEXTFile(m_api, EDIT_EXT_FILE_NAME_MAX);
					LoadVARFileList();
				}
			
				// モデル番号表示
				string strModel; 
				strModel = (string)m_api[String.Format("[node],{0}", "model")];
				// The stored model must be a numeric string, or the cast or Parse throws; for
				// example "0" unchecks the box and disables the buttons, while "3" checks it.
				m_CurrentModel = Int32.Parse(strModel);
				m_NewModel = m_CurrentModel;

				if (m_CurrentModel < 1){
					this.cbVariableData.Checked = false;
				}
				else {
					this.cbVariableData.Checked = true;
				}
				VariableDataEnabled(this.cbVariableData.Checked);

				//モデルに応じて切替えるデータ
				DDX_VARFileList(bSave);
			}
			return 0;
		}

		private uint DDX_VARFileList(bool bSave)
		{
			// The i-th combo item stands for the i-th occupied slot, in the same order
			// LoadVARFileList used. If slots 2, 5 and 9 are occupied, ModelString is
			// {"2","5","9"}, and picking the second item stores model 5.
			string strVARFileName;
			int    CounterTmp;
			int    iModelIndex= 0;
			int    iCount = this.cbVARFile.Items.Count;

			// cbVARFile の入っている個数が 0 なら、何もしない
			if (iCount == 0)
			{
				// With no files listed, saving stores model 0, so no VAR file is selected.
				if (bSave)
				{
					m_api[String.Format("[node],{0}", "model")] = 0;
				}
				return 0;
			}

			// 計算で求めたcbVARFile の入っている個数だけ、Combo に要素を作ります。
			String[]    ModelString = new String[iCount];

			for(int i = 1; i < EDIT_EXT_FILE_NAME_MAX; i++)
			{
				if(m_EXTFile.GetEXTModelInfo(i, out strVARFileName, out CounterTmp))
				{
					ModelString[iModelIndex++] = i.ToString();
				}

				// Stops once one number has been collected per combo item, so free slots after the
				// last occupied one are not read.
				if(iModelIndex == iCount)
				{
					break;
				}
			}

			// Summary mode only adds a summary line and does not write the model.
			if(m_IsSummary && m_CurrentModel >= 1)
			{
				AddSummary(lbVARFile.Text, cbVARFile.Text);
			}
			// cbVariableData が False で、DDX_VARFileList が呼び出されているとき、
			// つまり、不揮発メモリ設定の FALSEで保存しているとき、機種変するための
			// Modelが保存されない
			else
			if(bSave && (!this.cbVariableData.Checked)) 
			{
				m_api[String.Format("[node],{0}", "model")] = 0;
			}
			else
			{
				DDX_Combo(bSave, this.cbVARFile, string.Format("[node],{0}", "model"), ModelString);
			}

			if (bSave)
			{
				if (m_NewModel >= 1){
					// Rejects a name that has leading or trailing spaces, is empty, or is longer
					// than 32 characters.
					if(String.Compare(this.cbVARFile.Text, this.cbVARFile.Text.Trim()) != 0 || 
						this.cbVARFile.Text.Length == 0 || 
						this.cbVARFile.Text.Length > EDIT_EXT_FILE_NAME_MAX)
					{
						System.Windows.Forms.MessageBox.Show(this.FindForm(),
							m_MyrmString.GetString("VAR_MSG_FILE_NAME_TOO_LONG"), 
							m_MyrmString.GetString("VAR_TITLE_FILE_NAME_ERROR"), 
							System.Windows.Forms.MessageBoxButtons.OK, 
							System.Windows.Forms.MessageBoxIcon.Warning);
						this.cbVARFile.Focus();
						return(uint.MaxValue);
					}
				}

				// On a model switch, a counter of 0 on the old slot means it was never really
				// used, so only the new slot is set up.
				if (m_NewModel != m_CurrentModel){
					// カウンタの値が 0 なら、何もしていないのと同じなので、
					// 以下の処理を行わないので、そのまま return する。
					if (m_CurrentCounter > 0)
					{
						m_CurrentCounter--;

						// When the old slot loses its last user, its data is deleted after
						// confirmation; answering No restores the selection, the stored model and
						// the counter and fails the save.
						if (m_CurrentCounter == 0 && m_bEnableEdit)
						{
							DialogResult result;
							String strMessage;
							strMessage = m_MyrmString.GetString("VAR_MSG_DELETE_FILE") + m_CurrentVARFileName;
							result = System.Windows.Forms.MessageBox.Show(this.FindForm(),
								strMessage, 
								m_MyrmString.GetString("VAR_TITLE_DELETE_FILE"), 
								System.Windows.Forms.MessageBoxButtons.YesNo, 
								System.Windows.Forms.MessageBoxIcon.Warning);
							if (result == System.Windows.Forms.DialogResult.No)
							{
								this.cbVARFile.SelectedItem = m_CurrentVARFileName;
								DDX_Combo(bSave, this.cbVARFile, string.Format("[node],{0}", "model"), ModelString);
								m_CurrentCounter++;
								this.cbVARFile.Focus();
								return(uint.MaxValue);
							}
							// The slot's name stays in the model info; only its data goes, so
							// LoadVARFileList can still show the old name.
							m_EXTFile.DeleteExtFileData(m_CurrentModel);
						}
				
						// 機種切替え前のVARファイルの数を影響を受けないように、
						// スワップする。
						m_EXTFile.SetEXTModelInfo(m_CurrentModel, m_CurrentVARFileName, m_CurrentCounter);
				
						// 機種切替えによりVARの数がゼロになったとき、Strings.VarFileに残る古い
						// ファイル名の表示ができなくなることを防ぐため。
						LoadVARFileList();
					}
				
					// 機種切替え後のVARファイル設定をスワップする。
					m_EXTFile.GetEXTModelInfo(m_NewModel, out strVARFileName, out CounterTmp);
					// 新規ファイル名でないとき
					if (!m_bNewVARFile || CounterTmp == 0)
					{
						// The new slot's counter is raised unless CreateNewVARFile already counted
						// it for a fresh file; model 0 is never counted.
						if (m_NewModel >= 1)
							CounterTmp++;
					}
					this.cbVARFile.SelectedItem = strVARFileName;
					m_EXTFile.SetEXTModelInfo(m_NewModel, strVARFileName, CounterTmp);

					// Commits the switch, so later saves compare against the new slot.
					m_CurrentModel   = m_NewModel;
					m_CurrentCounter = CounterTmp;
					m_CurrentVARFileName = strVARFileName;
				}
				else
				{
					// 機種の設定はないが、新規作成したとき、または、VARを編集したとき
					if (!m_bNewVARFile && m_iRefreshVARFile != 0)
					{
						// With no switch, a pending edit marker is written to the model key once
						// and then cleared.
						m_api[String.Format("[node],{0}", "model")] = m_iRefreshVARFile;
						m_iRefreshVARFile = 0;
					}
				}
			}
			else
			{
				// On load, fetches the name and counter of the stored slot for use in later
				// switches.
				m_EXTFile.GetEXTModelInfo(m_CurrentModel, out this.m_CurrentVARFileName, out this.m_CurrentCounter);
			}
		
			return 0;
		}

		private void LoadVARFileList()
		{
			string strVARFileName;
			int lbCnt;
			int FileCnt;

			// Strings.VarFile を初期化
			cbVARFile.Items.Clear();

			// ファイル名を EXTFile クラスから読み出し、 cbVARFile に積む。
			// それから、EXTファイル名、old/new ファイルを表示。
			for(lbCnt = 1; lbCnt < EDIT_EXT_FILE_NAME_MAX; lbCnt++)
			{
				// Items are added in ascending slot order, which the ModelString mapping in
				// DDX_VARFileList depends on.
				if(m_EXTFile.GetEXTModelInfo(lbCnt, out strVARFileName, out FileCnt))
				{
					cbVARFile.Items.Add(strVARFileName);
				}
			}

			// An empty combo is disabled so nothing can be selected.
			if (cbVARFile.Items.Count > 0) {
				cbVARFile.Enabled = true;
			}
			else {
				cbVARFile.Enabled = false;
			}
		}

		// リスト・ボックスの選択項目が変更されたときのイベント・ハンドラ
		private void cbVARFile_SelectedValueChanged(object sender, System.EventArgs e)
		{
			// テキストが空のとき、return
			if (cbVARFile.Text == "")
				return;
			
			// Wired to the combo's Leave event and also called from the checkbox handler.
			bool bFind = false;

			// 追加したファイル名かどうか調べる
			for (int i = 0, strMax = cbVARFile.Items.Count; i < strMax; i++)
			{
				if(cbVARFile.Text == cbVARFile.Items[i].ToString())
				{
					bFind = true;
					break;
				}
			}
			
			// 追加したファイル名の時、ファイル名のモデルをセットする。
			// 追加したファイル名でないとき、新規作成する。
			if (bFind)
			{
				//ファイル名から番号取得
				for (int i = 1; i < EDIT_EXT_FILE_NAME_MAX; i++)
				{
					int iTmp;
					string strTmp;
					
					m_EXTFile.GetEXTModelInfo(i, out strTmp, out iTmp);

					// The first slot whose name matches wins; if none matches, m_NewModel stays as
					// it was.
					if (strTmp == cbVARFile.Text)
					{
						m_NewModel = i;
						break;
					}
				}
			}
			else
			{
				// Text that matches no item is treated as a request for a new file.
				this.btVARFileNew_Click(this, e);
			}
		}

		private void btVARFileNew_Click(object sender, System.EventArgs e)
		{
			int     Model;
			string  strVARFileName;

			// VAREntryList クラスからファイル名とモデル番号を受け取る
			// VAREntryList.m_bNewFileがFalseのとき、新規作成か削除したときのファイル名を返す
			if (CreateNewVARFile(out Model, out strVARFileName))
			{
				// CreateNewVARFile has already registered the slot and name; the next steps give
				// it initial data and open the editor.
				m_NewModel = Model;
				VARFile varfile = new VARFile();
				byte[] btData;

				// VAR_DATA_CLASS クラスで取ったバイナリデータを EXTFile クラスに格納する
				varfile.CreateVARFile((ushort)Model, strVARFileName, 1, out btData);
				// The fresh VAR data is stored as the slot's EXT data before the editor opens,
				// because VAREntryList.Initialize is handed m_EXTFile.
				m_EXTFile.SetExtFileData(Model, btData);

				// デフォルト変数を定義、編集処理
				VAREntryList VarEntryList = new VAREntryList();
				if (VarEntryList.Initialize(m_EXTFile, m_XMLSettings, (ushort)Model, strVARFileName, true, DriverProperty.IsSupportRenameVariable(m_api)))
				{  
					DialogResult ret;

					//デフォルト変数を定義
					ret = VarEntryList.ShowDialog(this);

					// キャンセル処理したとき、予定VAR Fileの反映を中止
					if (ret == System.Windows.Forms.DialogResult.Cancel)
					{
						//反映中止
						m_EXTFile.SetEXTModelInfo(Model, this.cbVARFile.Text, 0);
						
						// カウンタを古いファイルのカウンタに戻す
						m_CurrentCounter = 0;

						// 新規作成フラグを無効にする
						m_bNewVARFile = false;

						//新規追加したファイル名の削除
						this.cbVARFile.Items.RemoveAt(this.cbVARFile.SelectedIndex);

						//新規EXTデータ削除
						m_EXTFile.DeleteExtFileData(Model);
						// Cancel undoes the creation: the slot counter drops to 0, the combo entry
						// and EXT data are removed, and the text is cleared.
						this.cbVARFile.Text = "";

						if ( this.cbVARFile.Items.Count < 1 )
						{
							this.cbVARFile.Enabled = false;
						}

						//予定モデル番号を戻す
						m_NewModel = m_CurrentModel;
						return;
					}

					// Save As が行われたどうか
					if (VarEntryList.m_strVARFileName != strVARFileName)
					{
						// Model に対し新しいファイル名をセットする
						int Counter;
						m_EXTFile.GetEXTModelInfo(Model, out strVARFileName, out Counter);
						m_EXTFile.SetEXTModelInfo(Model, VarEntryList.m_strVARFileName, Counter);

						// m_strVarFile を最新にする
						LoadVARFileList();
						
						// Save As が行われたとき、表示をそのファイル名に変える
						this.cbVARFile.Text = VarEntryList.m_strVARFileName;
						
						// UpdateData(true) 時、ファイル名の比較にVARファイル名を更新
						m_CurrentVARFileName = VarEntryList.m_strVARFileName;
					}
					m_iRefreshVARFile = VarEntryList.GetFileChanged();
				}
				else
				{
					//ファイルが見つからなかった場合
					m_EXTFile.SetEXTModelInfo(Model, this.cbVARFile.Text, 0);
					this.cbVARFile.Items.RemoveAt(this.cbVARFile.SelectedIndex);
					m_EXTFile.DeleteExtFileData(Model);
					return;
				}
			}
		}

		private bool CreateNewVARFile(out int Model, out string strVARFileName)
		{
			// 初期化
			Model = 0;
			// Default name, used only if no slot is registered.
			strVARFileName = "VarData";

			bool bFindNew = false;

			// モデルに１から３１までの空きがあるかどうか調べる
			// あるとき bFindNew が true になり、空いたモデルを格納する
			// ないとき bFindNew は false のままになる
			for(int FileCnt = 1; FileCnt < EDIT_EXT_FILE_NAME_MAX; FileCnt++)
			{
				int CounterTmp;

				// If the current file has exactly one user, its own slot is reused; otherwise the
				// first slot with no model info is offered. Each pass either continues or returns,
				// so one slot at most is offered.
				if (m_CurrentCounter == 1) {
					FileCnt = m_CurrentModel;
					CounterTmp = 0;
				} else if (m_EXTFile.GetEXTModelInfo(FileCnt, out strVARFileName, out CounterTmp)) {
					continue;
				}

				bFindNew = true;

				DialogResult ret = System.Windows.Forms.MessageBox.Show(
					this.FindForm(),
					m_MyrmString.GetString("VAR_MSG_CREATE_FILE"), 
					m_MyrmString.GetString("VAR_TITLE_CREATE_FILE"), 
					System.Windows.Forms.MessageBoxButtons.YesNo, 
					System.Windows.Forms.MessageBoxIcon.Warning);
				if (ret == System.Windows.Forms.DialogResult.Yes)
				{
					// Reusing the current slot first needs DeleteVARFile to succeed; a refusal
					// restores the selection and reports failure.
					if (m_CurrentCounter == 1 && !DeleteVARFile(m_CurrentModel, m_CurrentVARFileName))
					{
						this.cbVARFile.SelectedItem = m_CurrentVARFileName;
						return false;	// return to btVARFileNew_Click event
					}

					if (m_CurrentCounter > 0){
						m_CurrentCounter--;
					}

					// 一つ前でアクティブだったファイルの機種とカウンタを更新
					m_EXTFile.SetEXTModelInfo(m_CurrentModel, m_CurrentVARFileName, m_CurrentCounter);

					// 新規ファイル名決定して、登録する
					string Tmp;
					Tmp = m_MyrmString.GetString("VAR_FILENAME");
					// The slot number fills the resource format, so slot 3 gets a name built from
					// VAR_FILENAME with 3.
					strVARFileName = string.Format(Tmp, FileCnt);
					// A reused slot starts at counter 1, because CounterTmp was set to 0 for it.
					m_EXTFile.SetEXTModelInfo(FileCnt, strVARFileName, CounterTmp + 1);

					// Strings.VarFile を更新
					LoadVARFileList();

					// ファイル名をセットする
					this.cbVARFile.Text = strVARFileName;
					Model = FileCnt;

					// Model が New Model と同じなら、新規ファイル作成
					if (FileCnt != m_CurrentModel)
					{
						// 新規ファイルの設定
						m_bNewVARFile = true;
					}
					else
					{
						// New Model と Model が同じならば、既存ファイル名となる。
						m_bNewVARFile = false;
					}

					m_CurrentModel = Model;
					m_CurrentCounter = CounterTmp + 1;
					m_CurrentVARFileName = strVARFileName;

					//戻り値
					return true; 
				}
				return false;//No button;
			}

			// モデルに空きがなかったとき
			// "VAR_MSG_TOO_MANY_FILES" と表示し
			// 呼び出し側に戻る
			if (!bFindNew)
			{
				System.Windows.Forms.MessageBox.Show(
					this.FindForm(),
					m_MyrmString.GetString("VAR_MSG_TOO_MANY_FILES"),
					m_MyrmString.GetString("VAR_TITLE_TOO_MANY_FILES"), 
					System.Windows.Forms.MessageBoxButtons.OK, 
					System.Windows.Forms.MessageBoxIcon.Warning);

				// 選択されたファイル名を [0]にする
				this.cbVARFile.SelectedIndex = 0;
				return false;
			}
			return false;
		}

		// 削除の処理をおこなう関数
		private bool DeleteVARFile(int Model, string VARFileName)
		{
			// In read-only mode nothing is deleted, yet the caller goes on as if the deletion had
			// been confirmed.
			if (!m_bEnableEdit)
			{
				return true;
			}

			DialogResult result;
			String strMessage;

			strMessage = m_MyrmString.GetString("VAR_MSG_DELETE_FILE") + VARFileName;
			result = System.Windows.Forms.MessageBox.Show(
				this.FindForm(),
				strMessage, 
				m_MyrmString.GetString("VAR_TITLE_DELETE_FILE"), 
				System.Windows.Forms.MessageBoxButtons.YesNo, 
				System.Windows.Forms.MessageBoxIcon.Warning);

			if (result == System.Windows.Forms.DialogResult.No)
			{
				return false; // No Button
			}

			// 見つからなかったら削除、本体だけが消え、格納されていたファイル名は生き残る
			m_EXTFile.DeleteExtFileData(Model);
			if (this.cbVARFile.Text == VARFileName)
			{
				this.cbVARFile.Text = "";
			}
			// Removes the entry by name; a displayed name is cleared first so the combo text does
			// not keep it.
			this.cbVARFile.Items.Remove(VARFileName);
			return true;
		}

		// AppMem.VAR View の処理
		private void btVARFileEdit_Click(object sender, System.EventArgs e)
		{
			// データを取りに行く
			VAREntryList VarList = new VAREntryList();
			// Opens the current text for m_NewModel; in read-only mode the dialog is opened with
			// editing off.
			if (VarList.Initialize(m_EXTFile, m_XMLSettings, (ushort)this.m_NewModel, this.cbVARFile.Text, m_bEnableEdit, DriverProperty.IsSupportRenameVariable(m_api)))
			{  
				// 起動＆データをセットする
				DialogResult ret;

				//デフォルト変数、編集と反映処理
				ret = VarList.ShowDialog(this);

				// OK ボタンが押されたら VAR ファイルを置き換える。
				// VAREntryList.m_bFileChanged は、
				// VAREntryList の VarListExをView して OKボタンを押して、同じ
				// VARFile を使うときに FALSE になる。
				if (ret == System.Windows.Forms.DialogResult.OK && VarList.IsFileChanged())
				{
					//反映
					m_iRefreshVARFile = VarList.GetFileChanged();

					// Save As が行われたどうか
					if (VarList.m_strVARFileName != this.cbVARFile.Text)
					{
						// Model に対し新しいファイル名をセットする
						int Counter;
						string strVARFileName;
						// Keeps the slot's counter while replacing its name with the Save As name.
						m_EXTFile.GetEXTModelInfo(m_NewModel, out strVARFileName, out Counter);
						m_EXTFile.SetEXTModelInfo(m_NewModel, VarList.m_strVARFileName, Counter);

						// m_strVarFile を最新にする
						LoadVARFileList();
						
						// Save As が行われたとき、表示をそのファイル名に変える
						this.cbVARFile.Text = VarList.m_strVARFileName;
						
						// UpdateData(true) 時、ファイル名の比較にVARファイル名を更新
						this.m_CurrentVARFileName = VarList.m_strVARFileName;
					}
				}
			}
		}

		private void cbVariableData_CheckStateChanged(object sender, System.EventArgs e)
		{
			// Unchecking sets the pending model to 0, so the next save stores model 0; checking
			// works the slot out again from the combo text.
			VariableDataEnabled(this.cbVariableData.Checked);
			if(!this.cbVariableData.Checked)
			{
				m_NewModel = 0;
			}
			else
			{
				cbVARFile_SelectedValueChanged(sender, e);
			}
		}

		private void VariableDataEnabled(bool bVariableDataEnabled)
		{
			// Stirngs.knwリストに文字列が無いと、cbVARファイル表示の灰色表示
			if( cbVARFile.Items.Count == 0 )
			{
				// An empty combo stays disabled even when variable data is on; the buttons follow
				// the flag alone.
				cbVARFile.Enabled = false;
			}
			else
			{
				cbVARFile.Enabled = bVariableDataEnabled;
			}

			btVARFileEdit.Enabled = bVariableDataEnabled;
			btVARFileNew.Enabled  = bVariableDataEnabled;
		}
	
		//変数編集可能性調査
		private void SetExtEdit(){
			// Read-only mode hides the New button and relabels Edit for viewing.
			m_bEnableEdit = DriverProperty.IsEditableExtFile(m_api);

			// ファイルがリードオンリーの場合
			if (! m_bEnableEdit){
				btVARFileNew.Visible = false;
				btVARFileNew.Enabled = false;			
				btVARFileEdit.Text = m_MyrmString.GetString("VAR_EDIT_VIEW");
				this.cbVARFile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			}
		}

		private void btVARFileEdit_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// On the first paint in read-only, non-summary mode, the combo and New button are
			// disabled and a notice is shown once.
			if (!m_bShowedMessage && !m_bEnableEdit  && !m_IsSummary)
			{
				m_bShowedMessage = true;

				this.cbVARFile.Enabled = m_bEnableEdit;
				this.btVARFileNew.Visible = m_bEnableEdit;
				this.btVARFileNew.Enabled = m_bEnableEdit;

				// The dialog title joins the "Name" resource with the application name read from
				// m_api.
				System.Windows.Forms.MessageBox.Show(FindForm(), string.Format(m_MyrmString.GetString("VAR_MSG_NATIVE_PS"), lbVARFile.Text), m_MyrmString.GetString("Name") + " : " + m_api["@string@appname"].ToString(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
			}
		}
	}
}
