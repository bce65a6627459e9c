/*
 * Lets the user edit a driver's device address in one of two modes, direct address or variable.
 * Direct mode builds the address from a device-type prefix in ComboDeviceType, a number in udCPUNo
 * and an offset typed into EditAddress or entered with the on-screen keypad. Variable mode builds
 * it from a worksheet in cbWorksheet, a name picked in tvEntryList or typed into tbVarName, and an
 * optional bit from cbVariableBit. Setting Group fills both sets of controls and picks the mode
 * from the stored address. DoDataExchange(true) composes the address, normalises it through a
 * StringToDeviceItem and DeviceItemToString round trip on m_api, and writes it to "dev,address".
 * DoDataExchange(false) reads that key back and splits it across the controls, falling back to the
 * model's default address when it cannot be shown.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using BradeVel.BaseClasses.EditDriver;
using System.Reflection;
using System.Resources;

namespace BradeVel.Drivers.PRIVATO
{
	/// <summary>
	/// デバイスアドレス指定用コントロール
	/// </summary>
	public class DeviceControl : BradeVel.BaseClasses.EditDriver.DriverControl
	{
		/// <summary>
		/// Keypad buttons. Each digit button and BtnDot insert their character at the caret of
		/// EditAddress through AddAddressString, BtnBack and BtnClr edit the text in place, and
		/// BtnEnt validates and closes.
		/// </summary>
		private System.Windows.Forms.Button BtnEnt;
		private System.Windows.Forms.Button Btn0;
		private System.Windows.Forms.Button Btn3;
		private System.Windows.Forms.Button Btn2;
		private System.Windows.Forms.Button Btn1;
		private System.Windows.Forms.Button Btn6;
		private System.Windows.Forms.Button Btn5;
		private System.Windows.Forms.Button Btn4;
		private System.Windows.Forms.Button Btn9;
		private System.Windows.Forms.Button Btn8;
		private System.Windows.Forms.Button Btn7;
		private System.Windows.Forms.Button BtnClr;
		/// <summary>
		/// Holds only the offset part of a direct address. The prefix comes from ComboDeviceType
		/// and the number from udCPUNo, and DoDataExchange joins them.
		/// </summary>
		private System.Windows.Forms.TextBox EditAddress;
		private System.Windows.Forms.ComboBox ComboDeviceType;
		private System.Windows.Forms.Button BtnBack;
		/// <summary>
		/// lbCPUNo and lbSXNo share the label position; ControlShow displays only one of them,
		/// depending on the selected prefix.
		/// </summary>
		private System.Windows.Forms.Label lbCPUNo;
		private System.Windows.Forms.NumericUpDown udCPUNo;
		private System.Windows.Forms.Label lbSXNo;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button BtnDot;
		/// <summary>
		/// Maps a device code (128 to 132) to the prefix text listed in ComboDeviceType.
		/// ControlInitialize fills it, and DoDataExchange looks it up with the code taken from
		/// bytes 2 and 3 of a device item. If it is empty, direct-mode exchange fails.
		/// </summary>
		public System.Collections.Hashtable m_Tbl;
		private System.Windows.Forms.RadioButton rdDirectAddress;
		private System.Windows.Forms.Label lbAddressMode;
		private System.Windows.Forms.RadioButton rdVariable;
		private System.Windows.Forms.TreeView tvEntryList;
		private System.Windows.Forms.TextBox tbVarName;
		private System.Windows.Forms.ComboBox cbWorksheet;
		private System.Windows.Forms.ToolTip ttVarInformation;
		/// <summary>
		/// Maps a variable's m_usDeviceCode to its index in m_VARFile's entry list.
		/// DoDataExchangeVariable uses it to turn the code from a parsed address back into an
		/// entry.
		/// </summary>
		public System.Collections.Hashtable m_TblVAREntryIndex;
		/// <summary>
		/// Maps a name to its leaf TreeNode. Top-level entries are keyed by variable name, nested
		/// ones by FullPath joined with "." (the tree's PathSeparator). tbVarName text is looked up
		/// here to find the matching node and its data type.
		/// </summary>
		public System.Collections.Hashtable m_TblVARFullNames;
		/// <summary>
		/// Maps each TreeNode to its tooltip text: the data type name, plus the comment for
		/// top-level entries.
		/// </summary>
		public System.Collections.Hashtable m_TblToolTips;
		public VARFile m_VARFile;
		/// <summary>
		/// Reloaded through LoadEXTFile each time ControlInitializeVariable runs, before m_VARFile
		/// is initialised from it.
		/// </summary>
		private EXTFile m_EXTFile;
		public System.Windows.Forms.ComboBox cbVariableBit;
		private System.Windows.Forms.Button btEntVar;
		private ResourceManager m_LocalrmString;

		/// <summary>
		/// Called with 0 for the plain system beep that marks rejected input throughout this
		/// control.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll")]
		private static extern int MessageBeep(uint n);		//  関数の宣言	(beep)

		public DeviceControl( string strDevType )
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			// Must exist before Group is set, because ControlInitialize writes into it.
			m_Tbl = new System.Collections.Hashtable();

			// FileNameのカーソル
			EditAddress.Select(EditAddress.Text.Length, 0);
			EditAddress.Focus();

			// 変数テーブルを初期化
			m_TblVAREntryIndex = new Hashtable();
			m_TblVARFullNames = new Hashtable();
			m_TblToolTips = new Hashtable();
			m_EXTFile = new EXTFile();
			m_VARFile = new VARFile();
			// リソースファイルを入手
			string FileName = this.GetType().Namespace + ".String";
			// The resource base name is this class's namespace plus ".String", so the embedded
			// string table has to live under that same namespace.
			m_LocalrmString = new ResourceManager(FileName, Assembly.GetExecutingAssembly());
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Returns the DoDataExchange result, where 0 means success. If m_api has not been set it
		/// returns the error value without touching any control.
		/// </summary>
		public override uint UpdateData( bool bSave )
		{
			if (m_api == null)	// API通信インターフェースが作成されているか
			{
				// unchecked((uint)-1) gives 0xFFFFFFFF, the error value used by every method in
				// this control.
				return (unchecked((uint)-1));		// エラー
			}

			uint result;		// 戻り値用変数
			result = DoDataExchange(bSave);
			// Only a failed save on a visible control alerts the user; failed loads and hidden
			// controls fail silently.
			if ((result != 0) && bSave && this.Visible)
			{
				EditAddress.SelectAll();
				EditAddress.Focus();
				MessageBeep(0);			// (beep)
			}
			return result;
		}


		#region Component Designerr で生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容を コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DeviceControl));
      this.BtnDot = new System.Windows.Forms.Button();
      this.BtnEnt = new System.Windows.Forms.Button();
      this.Btn0 = new System.Windows.Forms.Button();
      this.Btn3 = new System.Windows.Forms.Button();
      this.Btn2 = new System.Windows.Forms.Button();
      this.Btn1 = new System.Windows.Forms.Button();
      this.Btn6 = new System.Windows.Forms.Button();
      this.Btn5 = new System.Windows.Forms.Button();
      this.Btn4 = new System.Windows.Forms.Button();
      this.Btn9 = new System.Windows.Forms.Button();
      this.Btn8 = new System.Windows.Forms.Button();
      this.Btn7 = new System.Windows.Forms.Button();
      this.BtnClr = new System.Windows.Forms.Button();
      this.EditAddress = new System.Windows.Forms.TextBox();
      this.ComboDeviceType = new System.Windows.Forms.ComboBox();
      this.BtnBack = new System.Windows.Forms.Button();
      this.lbCPUNo = new System.Windows.Forms.Label();
      this.udCPUNo = new System.Windows.Forms.NumericUpDown();
      this.lbSXNo = new System.Windows.Forms.Label();
      this.rdDirectAddress = new System.Windows.Forms.RadioButton();
      this.lbAddressMode = new System.Windows.Forms.Label();
      this.rdVariable = new System.Windows.Forms.RadioButton();
      this.tvEntryList = new System.Windows.Forms.TreeView();
      this.tbVarName = new System.Windows.Forms.TextBox();
      this.cbWorksheet = new System.Windows.Forms.ComboBox();
      this.ttVarInformation = new System.Windows.Forms.ToolTip(this.components);
      this.cbVariableBit = new System.Windows.Forms.ComboBox();
      this.btEntVar = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.udCPUNo)).BeginInit();
      this.SuspendLayout();
      // 
      // BtnDot
      // 
      this.BtnDot.AccessibleDescription = resources.GetString("BtnDot.AccessibleDescription");
      this.BtnDot.AccessibleName = resources.GetString("BtnDot.AccessibleName");
      this.BtnDot.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BtnDot.Anchor")));
      this.BtnDot.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BtnDot.BackgroundImage")));
      this.BtnDot.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BtnDot.Dock")));
      this.BtnDot.Enabled = ((bool)(resources.GetObject("BtnDot.Enabled")));
      this.BtnDot.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("BtnDot.FlatStyle")));
      this.BtnDot.Font = ((System.Drawing.Font)(resources.GetObject("BtnDot.Font")));
      this.BtnDot.Image = ((System.Drawing.Image)(resources.GetObject("BtnDot.Image")));
      this.BtnDot.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnDot.ImageAlign")));
      this.BtnDot.ImageIndex = ((int)(resources.GetObject("BtnDot.ImageIndex")));
      this.BtnDot.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BtnDot.ImeMode")));
      this.BtnDot.Location = ((System.Drawing.Point)(resources.GetObject("BtnDot.Location")));
      this.BtnDot.Name = "BtnDot";
      this.BtnDot.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BtnDot.RightToLeft")));
      this.BtnDot.Size = ((System.Drawing.Size)(resources.GetObject("BtnDot.Size")));
      this.BtnDot.TabIndex = ((int)(resources.GetObject("BtnDot.TabIndex")));
      this.BtnDot.Text = resources.GetString("BtnDot.Text");
      this.BtnDot.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnDot.TextAlign")));
      this.ttVarInformation.SetToolTip(this.BtnDot, resources.GetString("BtnDot.ToolTip"));
      this.BtnDot.Visible = ((bool)(resources.GetObject("BtnDot.Visible")));
      this.BtnDot.Click += new System.EventHandler(this.BtnDot_Click);
      // 
      // BtnEnt
      // 
      this.BtnEnt.AccessibleDescription = resources.GetString("BtnEnt.AccessibleDescription");
      this.BtnEnt.AccessibleName = resources.GetString("BtnEnt.AccessibleName");
      this.BtnEnt.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BtnEnt.Anchor")));
      this.BtnEnt.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BtnEnt.BackgroundImage")));
      this.BtnEnt.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BtnEnt.Dock")));
      this.BtnEnt.Enabled = ((bool)(resources.GetObject("BtnEnt.Enabled")));
      this.BtnEnt.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("BtnEnt.FlatStyle")));
      this.BtnEnt.Font = ((System.Drawing.Font)(resources.GetObject("BtnEnt.Font")));
      this.BtnEnt.Image = ((System.Drawing.Image)(resources.GetObject("BtnEnt.Image")));
      this.BtnEnt.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnEnt.ImageAlign")));
      this.BtnEnt.ImageIndex = ((int)(resources.GetObject("BtnEnt.ImageIndex")));
      this.BtnEnt.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BtnEnt.ImeMode")));
      this.BtnEnt.Location = ((System.Drawing.Point)(resources.GetObject("BtnEnt.Location")));
      this.BtnEnt.Name = "BtnEnt";
      this.BtnEnt.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BtnEnt.RightToLeft")));
      this.BtnEnt.Size = ((System.Drawing.Size)(resources.GetObject("BtnEnt.Size")));
      this.BtnEnt.TabIndex = ((int)(resources.GetObject("BtnEnt.TabIndex")));
      this.BtnEnt.Text = resources.GetString("BtnEnt.Text");
      this.BtnEnt.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnEnt.TextAlign")));
      this.ttVarInformation.SetToolTip(this.BtnEnt, resources.GetString("BtnEnt.ToolTip"));
      this.BtnEnt.Visible = ((bool)(resources.GetObject("BtnEnt.Visible")));
      this.BtnEnt.Click += new System.EventHandler(this.BtnEnt_Click);
      // 
      // Btn0
      // 
      this.Btn0.AccessibleDescription = resources.GetString("Btn0.AccessibleDescription");
      this.Btn0.AccessibleName = resources.GetString("Btn0.AccessibleName");
      this.Btn0.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Btn0.Anchor")));
      this.Btn0.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Btn0.BackgroundImage")));
      this.Btn0.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Btn0.Dock")));
      this.Btn0.Enabled = ((bool)(resources.GetObject("Btn0.Enabled")));
      this.Btn0.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("Btn0.FlatStyle")));
      this.Btn0.Font = ((System.Drawing.Font)(resources.GetObject("Btn0.Font")));
      this.Btn0.Image = ((System.Drawing.Image)(resources.GetObject("Btn0.Image")));
      this.Btn0.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Btn0.ImageAlign")));
      this.Btn0.ImageIndex = ((int)(resources.GetObject("Btn0.ImageIndex")));
      this.Btn0.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Btn0.ImeMode")));
      this.Btn0.Location = ((System.Drawing.Point)(resources.GetObject("Btn0.Location")));
      this.Btn0.Name = "Btn0";
      this.Btn0.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Btn0.RightToLeft")));
      this.Btn0.Size = ((System.Drawing.Size)(resources.GetObject("Btn0.Size")));
      this.Btn0.TabIndex = ((int)(resources.GetObject("Btn0.TabIndex")));
      this.Btn0.Text = resources.GetString("Btn0.Text");
      this.Btn0.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Btn0.TextAlign")));
      this.ttVarInformation.SetToolTip(this.Btn0, resources.GetString("Btn0.ToolTip"));
      this.Btn0.Visible = ((bool)(resources.GetObject("Btn0.Visible")));
      this.Btn0.Click += new System.EventHandler(this.Btn0_Click);
      // 
      // Btn3
      // 
      this.Btn3.AccessibleDescription = resources.GetString("Btn3.AccessibleDescription");
      this.Btn3.AccessibleName = resources.GetString("Btn3.AccessibleName");
      this.Btn3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Btn3.Anchor")));
      this.Btn3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Btn3.BackgroundImage")));
      this.Btn3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Btn3.Dock")));
      this.Btn3.Enabled = ((bool)(resources.GetObject("Btn3.Enabled")));
      this.Btn3.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("Btn3.FlatStyle")));
      this.Btn3.Font = ((System.Drawing.Font)(resources.GetObject("Btn3.Font")));
      this.Btn3.Image = ((System.Drawing.Image)(resources.GetObject("Btn3.Image")));
      this.Btn3.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Btn3.ImageAlign")));
      this.Btn3.ImageIndex = ((int)(resources.GetObject("Btn3.ImageIndex")));
      this.Btn3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Btn3.ImeMode")));
      this.Btn3.Location = ((System.Drawing.Point)(resources.GetObject("Btn3.Location")));
      this.Btn3.Name = "Btn3";
      this.Btn3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Btn3.RightToLeft")));
      this.Btn3.Size = ((System.Drawing.Size)(resources.GetObject("Btn3.Size")));
      this.Btn3.TabIndex = ((int)(resources.GetObject("Btn3.TabIndex")));
      this.Btn3.Text = resources.GetString("Btn3.Text");
      this.Btn3.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Btn3.TextAlign")));
      this.ttVarInformation.SetToolTip(this.Btn3, resources.GetString("Btn3.ToolTip"));
      this.Btn3.Visible = ((bool)(resources.GetObject("Btn3.Visible")));
      this.Btn3.Click += new System.EventHandler(this.Btn3_Click);
      // 
      // Btn2
      // 
      this.Btn2.AccessibleDescription = resources.GetString("Btn2.AccessibleDescription");
      this.Btn2.AccessibleName = resources.GetString("Btn2.AccessibleName");
      this.Btn2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Btn2.Anchor")));
      this.Btn2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Btn2.BackgroundImage")));
      this.Btn2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Btn2.Dock")));
      this.Btn2.Enabled = ((bool)(resources.GetObject("Btn2.Enabled")));
      this.Btn2.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("Btn2.FlatStyle")));
      this.Btn2.Font = ((System.Drawing.Font)(resources.GetObject("Btn2.Font")));
      this.Btn2.Image = ((System.Drawing.Image)(resources.GetObject("Btn2.Image")));
      this.Btn2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Btn2.ImageAlign")));
      this.Btn2.ImageIndex = ((int)(resources.GetObject("Btn2.ImageIndex")));
      this.Btn2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Btn2.ImeMode")));
      this.Btn2.Location = ((System.Drawing.Point)(resources.GetObject("Btn2.Location")));
      this.Btn2.Name = "Btn2";
      this.Btn2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Btn2.RightToLeft")));
      this.Btn2.Size = ((System.Drawing.Size)(resources.GetObject("Btn2.Size")));
      this.Btn2.TabIndex = ((int)(resources.GetObject("Btn2.TabIndex")));
      this.Btn2.Text = resources.GetString("Btn2.Text");
      this.Btn2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Btn2.TextAlign")));
      this.ttVarInformation.SetToolTip(this.Btn2, resources.GetString("Btn2.ToolTip"));
      this.Btn2.Visible = ((bool)(resources.GetObject("Btn2.Visible")));
      this.Btn2.Click += new System.EventHandler(this.Btn2_Click);
      // 
      // Btn1
      // 
      this.Btn1.AccessibleDescription = resources.GetString("Btn1.AccessibleDescription");
      this.Btn1.AccessibleName = resources.GetString("Btn1.AccessibleName");
      this.Btn1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Btn1.Anchor")));
      this.Btn1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Btn1.BackgroundImage")));
      this.Btn1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Btn1.Dock")));
      this.Btn1.Enabled = ((bool)(resources.GetObject("Btn1.Enabled")));
      this.Btn1.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("Btn1.FlatStyle")));
      this.Btn1.Font = ((System.Drawing.Font)(resources.GetObject("Btn1.Font")));
      this.Btn1.Image = ((System.Drawing.Image)(resources.GetObject("Btn1.Image")));
      this.Btn1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Btn1.ImageAlign")));
      this.Btn1.ImageIndex = ((int)(resources.GetObject("Btn1.ImageIndex")));
      this.Btn1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Btn1.ImeMode")));
      this.Btn1.Location = ((System.Drawing.Point)(resources.GetObject("Btn1.Location")));
      this.Btn1.Name = "Btn1";
      this.Btn1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Btn1.RightToLeft")));
      this.Btn1.Size = ((System.Drawing.Size)(resources.GetObject("Btn1.Size")));
      this.Btn1.TabIndex = ((int)(resources.GetObject("Btn1.TabIndex")));
      this.Btn1.Text = resources.GetString("Btn1.Text");
      this.Btn1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Btn1.TextAlign")));
      this.ttVarInformation.SetToolTip(this.Btn1, resources.GetString("Btn1.ToolTip"));
      this.Btn1.Visible = ((bool)(resources.GetObject("Btn1.Visible")));
      this.Btn1.Click += new System.EventHandler(this.Btn1_Click);
      // 
      // Btn6
      // 
      this.Btn6.AccessibleDescription = resources.GetString("Btn6.AccessibleDescription");
      this.Btn6.AccessibleName = resources.GetString("Btn6.AccessibleName");
      this.Btn6.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Btn6.Anchor")));
      this.Btn6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Btn6.BackgroundImage")));
      this.Btn6.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Btn6.Dock")));
      this.Btn6.Enabled = ((bool)(resources.GetObject("Btn6.Enabled")));
      this.Btn6.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("Btn6.FlatStyle")));
      this.Btn6.Font = ((System.Drawing.Font)(resources.GetObject("Btn6.Font")));
      this.Btn6.Image = ((System.Drawing.Image)(resources.GetObject("Btn6.Image")));
      this.Btn6.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Btn6.ImageAlign")));
      this.Btn6.ImageIndex = ((int)(resources.GetObject("Btn6.ImageIndex")));
      this.Btn6.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Btn6.ImeMode")));
      this.Btn6.Location = ((System.Drawing.Point)(resources.GetObject("Btn6.Location")));
      this.Btn6.Name = "Btn6";
      this.Btn6.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Btn6.RightToLeft")));
      this.Btn6.Size = ((System.Drawing.Size)(resources.GetObject("Btn6.Size")));
      this.Btn6.TabIndex = ((int)(resources.GetObject("Btn6.TabIndex")));
      this.Btn6.Text = resources.GetString("Btn6.Text");
      this.Btn6.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Btn6.TextAlign")));
      this.ttVarInformation.SetToolTip(this.Btn6, resources.GetString("Btn6.ToolTip"));
      this.Btn6.Visible = ((bool)(resources.GetObject("Btn6.Visible")));
      this.Btn6.Click += new System.EventHandler(this.Btn6_Click);
      // 
      // Btn5
      // 
      this.Btn5.AccessibleDescription = resources.GetString("Btn5.AccessibleDescription");
      this.Btn5.AccessibleName = resources.GetString("Btn5.AccessibleName");
      this.Btn5.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Btn5.Anchor")));
      this.Btn5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Btn5.BackgroundImage")));
      this.Btn5.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Btn5.Dock")));
      this.Btn5.Enabled = ((bool)(resources.GetObject("Btn5.Enabled")));
      this.Btn5.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("Btn5.FlatStyle")));
      this.Btn5.Font = ((System.Drawing.Font)(resources.GetObject("Btn5.Font")));
      this.Btn5.Image = ((System.Drawing.Image)(resources.GetObject("Btn5.Image")));
      this.Btn5.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Btn5.ImageAlign")));
      this.Btn5.ImageIndex = ((int)(resources.GetObject("Btn5.ImageIndex")));
      this.Btn5.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Btn5.ImeMode")));
      this.Btn5.Location = ((System.Drawing.Point)(resources.GetObject("Btn5.Location")));
      this.Btn5.Name = "Btn5";
      this.Btn5.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Btn5.RightToLeft")));
      this.Btn5.Size = ((System.Drawing.Size)(resources.GetObject("Btn5.Size")));
      this.Btn5.TabIndex = ((int)(resources.GetObject("Btn5.TabIndex")));
      this.Btn5.Text = resources.GetString("Btn5.Text");
      this.Btn5.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Btn5.TextAlign")));
      this.ttVarInformation.SetToolTip(this.Btn5, resources.GetString("Btn5.ToolTip"));
      this.Btn5.Visible = ((bool)(resources.GetObject("Btn5.Visible")));
      this.Btn5.Click += new System.EventHandler(this.Btn5_Click);
      // 
      // Btn4
      // 
      this.Btn4.AccessibleDescription = resources.GetString("Btn4.AccessibleDescription");
      this.Btn4.AccessibleName = resources.GetString("Btn4.AccessibleName");
      this.Btn4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Btn4.Anchor")));
      this.Btn4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Btn4.BackgroundImage")));
      this.Btn4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Btn4.Dock")));
      this.Btn4.Enabled = ((bool)(resources.GetObject("Btn4.Enabled")));
      this.Btn4.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("Btn4.FlatStyle")));
      this.Btn4.Font = ((System.Drawing.Font)(resources.GetObject("Btn4.Font")));
      this.Btn4.Image = ((System.Drawing.Image)(resources.GetObject("Btn4.Image")));
      this.Btn4.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Btn4.ImageAlign")));
      this.Btn4.ImageIndex = ((int)(resources.GetObject("Btn4.ImageIndex")));
      this.Btn4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Btn4.ImeMode")));
      this.Btn4.Location = ((System.Drawing.Point)(resources.GetObject("Btn4.Location")));
      this.Btn4.Name = "Btn4";
      this.Btn4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Btn4.RightToLeft")));
      this.Btn4.Size = ((System.Drawing.Size)(resources.GetObject("Btn4.Size")));
      this.Btn4.TabIndex = ((int)(resources.GetObject("Btn4.TabIndex")));
      this.Btn4.Text = resources.GetString("Btn4.Text");
      this.Btn4.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Btn4.TextAlign")));
      this.ttVarInformation.SetToolTip(this.Btn4, resources.GetString("Btn4.ToolTip"));
      this.Btn4.Visible = ((bool)(resources.GetObject("Btn4.Visible")));
      this.Btn4.Click += new System.EventHandler(this.Btn4_Click);
      // 
      // Btn9
      // 
      this.Btn9.AccessibleDescription = resources.GetString("Btn9.AccessibleDescription");
      this.Btn9.AccessibleName = resources.GetString("Btn9.AccessibleName");
      this.Btn9.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Btn9.Anchor")));
      this.Btn9.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Btn9.BackgroundImage")));
      this.Btn9.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Btn9.Dock")));
      this.Btn9.Enabled = ((bool)(resources.GetObject("Btn9.Enabled")));
      this.Btn9.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("Btn9.FlatStyle")));
      this.Btn9.Font = ((System.Drawing.Font)(resources.GetObject("Btn9.Font")));
      this.Btn9.Image = ((System.Drawing.Image)(resources.GetObject("Btn9.Image")));
      this.Btn9.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Btn9.ImageAlign")));
      this.Btn9.ImageIndex = ((int)(resources.GetObject("Btn9.ImageIndex")));
      this.Btn9.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Btn9.ImeMode")));
      this.Btn9.Location = ((System.Drawing.Point)(resources.GetObject("Btn9.Location")));
      this.Btn9.Name = "Btn9";
      this.Btn9.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Btn9.RightToLeft")));
      this.Btn9.Size = ((System.Drawing.Size)(resources.GetObject("Btn9.Size")));
      this.Btn9.TabIndex = ((int)(resources.GetObject("Btn9.TabIndex")));
      this.Btn9.Text = resources.GetString("Btn9.Text");
      this.Btn9.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Btn9.TextAlign")));
      this.ttVarInformation.SetToolTip(this.Btn9, resources.GetString("Btn9.ToolTip"));
      this.Btn9.Visible = ((bool)(resources.GetObject("Btn9.Visible")));
      this.Btn9.Click += new System.EventHandler(this.Btn9_Click);
      // 
      // Btn8
      // 
      this.Btn8.AccessibleDescription = resources.GetString("Btn8.AccessibleDescription");
      this.Btn8.AccessibleName = resources.GetString("Btn8.AccessibleName");
      this.Btn8.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Btn8.Anchor")));
      this.Btn8.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Btn8.BackgroundImage")));
      this.Btn8.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Btn8.Dock")));
      this.Btn8.Enabled = ((bool)(resources.GetObject("Btn8.Enabled")));
      this.Btn8.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("Btn8.FlatStyle")));
      this.Btn8.Font = ((System.Drawing.Font)(resources.GetObject("Btn8.Font")));
      this.Btn8.Image = ((System.Drawing.Image)(resources.GetObject("Btn8.Image")));
      this.Btn8.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Btn8.ImageAlign")));
      this.Btn8.ImageIndex = ((int)(resources.GetObject("Btn8.ImageIndex")));
      this.Btn8.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Btn8.ImeMode")));
      this.Btn8.Location = ((System.Drawing.Point)(resources.GetObject("Btn8.Location")));
      this.Btn8.Name = "Btn8";
      this.Btn8.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Btn8.RightToLeft")));
      this.Btn8.Size = ((System.Drawing.Size)(resources.GetObject("Btn8.Size")));
      this.Btn8.TabIndex = ((int)(resources.GetObject("Btn8.TabIndex")));
      this.Btn8.Text = resources.GetString("Btn8.Text");
      this.Btn8.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Btn8.TextAlign")));
      this.ttVarInformation.SetToolTip(this.Btn8, resources.GetString("Btn8.ToolTip"));
      this.Btn8.Visible = ((bool)(resources.GetObject("Btn8.Visible")));
      this.Btn8.Click += new System.EventHandler(this.Btn8_Click);
      // 
      // Btn7
      // 
      this.Btn7.AccessibleDescription = resources.GetString("Btn7.AccessibleDescription");
      this.Btn7.AccessibleName = resources.GetString("Btn7.AccessibleName");
      this.Btn7.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Btn7.Anchor")));
      this.Btn7.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Btn7.BackgroundImage")));
      this.Btn7.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Btn7.Dock")));
      this.Btn7.Enabled = ((bool)(resources.GetObject("Btn7.Enabled")));
      this.Btn7.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("Btn7.FlatStyle")));
      this.Btn7.Font = ((System.Drawing.Font)(resources.GetObject("Btn7.Font")));
      this.Btn7.Image = ((System.Drawing.Image)(resources.GetObject("Btn7.Image")));
      this.Btn7.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Btn7.ImageAlign")));
      this.Btn7.ImageIndex = ((int)(resources.GetObject("Btn7.ImageIndex")));
      this.Btn7.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Btn7.ImeMode")));
      this.Btn7.Location = ((System.Drawing.Point)(resources.GetObject("Btn7.Location")));
      this.Btn7.Name = "Btn7";
      this.Btn7.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Btn7.RightToLeft")));
      this.Btn7.Size = ((System.Drawing.Size)(resources.GetObject("Btn7.Size")));
      this.Btn7.TabIndex = ((int)(resources.GetObject("Btn7.TabIndex")));
      this.Btn7.Text = resources.GetString("Btn7.Text");
      this.Btn7.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Btn7.TextAlign")));
      this.ttVarInformation.SetToolTip(this.Btn7, resources.GetString("Btn7.ToolTip"));
      this.Btn7.Visible = ((bool)(resources.GetObject("Btn7.Visible")));
      this.Btn7.Click += new System.EventHandler(this.Btn7_Click);
      // 
      // BtnClr
      // 
      this.BtnClr.AccessibleDescription = resources.GetString("BtnClr.AccessibleDescription");
      this.BtnClr.AccessibleName = resources.GetString("BtnClr.AccessibleName");
      this.BtnClr.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BtnClr.Anchor")));
      this.BtnClr.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BtnClr.BackgroundImage")));
      this.BtnClr.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BtnClr.Dock")));
      this.BtnClr.Enabled = ((bool)(resources.GetObject("BtnClr.Enabled")));
      this.BtnClr.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("BtnClr.FlatStyle")));
      this.BtnClr.Font = ((System.Drawing.Font)(resources.GetObject("BtnClr.Font")));
      this.BtnClr.Image = ((System.Drawing.Image)(resources.GetObject("BtnClr.Image")));
      this.BtnClr.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnClr.ImageAlign")));
      this.BtnClr.ImageIndex = ((int)(resources.GetObject("BtnClr.ImageIndex")));
      this.BtnClr.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BtnClr.ImeMode")));
      this.BtnClr.Location = ((System.Drawing.Point)(resources.GetObject("BtnClr.Location")));
      this.BtnClr.Name = "BtnClr";
      this.BtnClr.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BtnClr.RightToLeft")));
      this.BtnClr.Size = ((System.Drawing.Size)(resources.GetObject("BtnClr.Size")));
      this.BtnClr.TabIndex = ((int)(resources.GetObject("BtnClr.TabIndex")));
      this.BtnClr.Text = resources.GetString("BtnClr.Text");
      this.BtnClr.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnClr.TextAlign")));
      this.ttVarInformation.SetToolTip(this.BtnClr, resources.GetString("BtnClr.ToolTip"));
      this.BtnClr.Visible = ((bool)(resources.GetObject("BtnClr.Visible")));
      this.BtnClr.Click += new System.EventHandler(this.BtnClr_Click);
      // 
      // EditAddress
      // 
      this.EditAddress.AccessibleDescription = resources.GetString("EditAddress.AccessibleDescription");
      this.EditAddress.AccessibleName = resources.GetString("EditAddress.AccessibleName");
      this.EditAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("EditAddress.Anchor")));
      this.EditAddress.AutoSize = ((bool)(resources.GetObject("EditAddress.AutoSize")));
      this.EditAddress.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("EditAddress.BackgroundImage")));
      this.EditAddress.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("EditAddress.Dock")));
      this.EditAddress.Enabled = ((bool)(resources.GetObject("EditAddress.Enabled")));
      this.EditAddress.Font = ((System.Drawing.Font)(resources.GetObject("EditAddress.Font")));
      this.EditAddress.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("EditAddress.ImeMode")));
      this.EditAddress.Location = ((System.Drawing.Point)(resources.GetObject("EditAddress.Location")));
      this.EditAddress.MaxLength = ((int)(resources.GetObject("EditAddress.MaxLength")));
      this.EditAddress.Multiline = ((bool)(resources.GetObject("EditAddress.Multiline")));
      this.EditAddress.Name = "EditAddress";
      this.EditAddress.PasswordChar = ((char)(resources.GetObject("EditAddress.PasswordChar")));
      this.EditAddress.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("EditAddress.RightToLeft")));
      this.EditAddress.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("EditAddress.ScrollBars")));
      this.EditAddress.Size = ((System.Drawing.Size)(resources.GetObject("EditAddress.Size")));
      this.EditAddress.TabIndex = ((int)(resources.GetObject("EditAddress.TabIndex")));
      this.EditAddress.Text = resources.GetString("EditAddress.Text");
      this.EditAddress.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("EditAddress.TextAlign")));
      this.ttVarInformation.SetToolTip(this.EditAddress, resources.GetString("EditAddress.ToolTip"));
      this.EditAddress.Visible = ((bool)(resources.GetObject("EditAddress.Visible")));
      this.EditAddress.WordWrap = ((bool)(resources.GetObject("EditAddress.WordWrap")));
      // 
      // ComboDeviceType
      // 
      this.ComboDeviceType.AccessibleDescription = resources.GetString("ComboDeviceType.AccessibleDescription");
      this.ComboDeviceType.AccessibleName = resources.GetString("ComboDeviceType.AccessibleName");
      this.ComboDeviceType.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ComboDeviceType.Anchor")));
      this.ComboDeviceType.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ComboDeviceType.BackgroundImage")));
      this.ComboDeviceType.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ComboDeviceType.Dock")));
      this.ComboDeviceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.ComboDeviceType.Enabled = ((bool)(resources.GetObject("ComboDeviceType.Enabled")));
      this.ComboDeviceType.Font = ((System.Drawing.Font)(resources.GetObject("ComboDeviceType.Font")));
      this.ComboDeviceType.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ComboDeviceType.ImeMode")));
      this.ComboDeviceType.IntegralHeight = ((bool)(resources.GetObject("ComboDeviceType.IntegralHeight")));
      this.ComboDeviceType.ItemHeight = ((int)(resources.GetObject("ComboDeviceType.ItemHeight")));
      this.ComboDeviceType.Location = ((System.Drawing.Point)(resources.GetObject("ComboDeviceType.Location")));
      this.ComboDeviceType.MaxDropDownItems = ((int)(resources.GetObject("ComboDeviceType.MaxDropDownItems")));
      this.ComboDeviceType.MaxLength = ((int)(resources.GetObject("ComboDeviceType.MaxLength")));
      this.ComboDeviceType.Name = "ComboDeviceType";
      this.ComboDeviceType.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ComboDeviceType.RightToLeft")));
      this.ComboDeviceType.Size = ((System.Drawing.Size)(resources.GetObject("ComboDeviceType.Size")));
      this.ComboDeviceType.TabIndex = ((int)(resources.GetObject("ComboDeviceType.TabIndex")));
      this.ComboDeviceType.Text = resources.GetString("ComboDeviceType.Text");
      this.ttVarInformation.SetToolTip(this.ComboDeviceType, resources.GetString("ComboDeviceType.ToolTip"));
      this.ComboDeviceType.Visible = ((bool)(resources.GetObject("ComboDeviceType.Visible")));
      this.ComboDeviceType.SelectedIndexChanged += new System.EventHandler(this.ComboDeviceType_SelectedIndexChanged);
      // 
      // BtnBack
      // 
      this.BtnBack.AccessibleDescription = resources.GetString("BtnBack.AccessibleDescription");
      this.BtnBack.AccessibleName = resources.GetString("BtnBack.AccessibleName");
      this.BtnBack.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BtnBack.Anchor")));
      this.BtnBack.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BtnBack.BackgroundImage")));
      this.BtnBack.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BtnBack.Dock")));
      this.BtnBack.Enabled = ((bool)(resources.GetObject("BtnBack.Enabled")));
      this.BtnBack.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("BtnBack.FlatStyle")));
      this.BtnBack.Font = ((System.Drawing.Font)(resources.GetObject("BtnBack.Font")));
      this.BtnBack.Image = ((System.Drawing.Image)(resources.GetObject("BtnBack.Image")));
      this.BtnBack.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnBack.ImageAlign")));
      this.BtnBack.ImageIndex = ((int)(resources.GetObject("BtnBack.ImageIndex")));
      this.BtnBack.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BtnBack.ImeMode")));
      this.BtnBack.Location = ((System.Drawing.Point)(resources.GetObject("BtnBack.Location")));
      this.BtnBack.Name = "BtnBack";
      this.BtnBack.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BtnBack.RightToLeft")));
      this.BtnBack.Size = ((System.Drawing.Size)(resources.GetObject("BtnBack.Size")));
      this.BtnBack.TabIndex = ((int)(resources.GetObject("BtnBack.TabIndex")));
      this.BtnBack.Text = resources.GetString("BtnBack.Text");
      this.BtnBack.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnBack.TextAlign")));
      this.ttVarInformation.SetToolTip(this.BtnBack, resources.GetString("BtnBack.ToolTip"));
      this.BtnBack.Visible = ((bool)(resources.GetObject("BtnBack.Visible")));
      this.BtnBack.Click += new System.EventHandler(this.BtnBack_Click);
      // 
      // lbCPUNo
      // 
      this.lbCPUNo.AccessibleDescription = resources.GetString("lbCPUNo.AccessibleDescription");
      this.lbCPUNo.AccessibleName = resources.GetString("lbCPUNo.AccessibleName");
      this.lbCPUNo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbCPUNo.Anchor")));
      this.lbCPUNo.AutoSize = ((bool)(resources.GetObject("lbCPUNo.AutoSize")));
      this.lbCPUNo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbCPUNo.Dock")));
      this.lbCPUNo.Enabled = ((bool)(resources.GetObject("lbCPUNo.Enabled")));
      this.lbCPUNo.Font = ((System.Drawing.Font)(resources.GetObject("lbCPUNo.Font")));
      this.lbCPUNo.Image = ((System.Drawing.Image)(resources.GetObject("lbCPUNo.Image")));
      this.lbCPUNo.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbCPUNo.ImageAlign")));
      this.lbCPUNo.ImageIndex = ((int)(resources.GetObject("lbCPUNo.ImageIndex")));
      this.lbCPUNo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbCPUNo.ImeMode")));
      this.lbCPUNo.Location = ((System.Drawing.Point)(resources.GetObject("lbCPUNo.Location")));
      this.lbCPUNo.Name = "lbCPUNo";
      this.lbCPUNo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbCPUNo.RightToLeft")));
      this.lbCPUNo.Size = ((System.Drawing.Size)(resources.GetObject("lbCPUNo.Size")));
      this.lbCPUNo.TabIndex = ((int)(resources.GetObject("lbCPUNo.TabIndex")));
      this.lbCPUNo.Text = resources.GetString("lbCPUNo.Text");
      this.lbCPUNo.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbCPUNo.TextAlign")));
      this.ttVarInformation.SetToolTip(this.lbCPUNo, resources.GetString("lbCPUNo.ToolTip"));
      this.lbCPUNo.Visible = ((bool)(resources.GetObject("lbCPUNo.Visible")));
      // 
      // udCPUNo
      // 
      this.udCPUNo.AccessibleDescription = resources.GetString("udCPUNo.AccessibleDescription");
      this.udCPUNo.AccessibleName = resources.GetString("udCPUNo.AccessibleName");
      this.udCPUNo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("udCPUNo.Anchor")));
      this.udCPUNo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("udCPUNo.Dock")));
      this.udCPUNo.Enabled = ((bool)(resources.GetObject("udCPUNo.Enabled")));
      this.udCPUNo.Font = ((System.Drawing.Font)(resources.GetObject("udCPUNo.Font")));
      this.udCPUNo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("udCPUNo.ImeMode")));
      this.udCPUNo.Location = ((System.Drawing.Point)(resources.GetObject("udCPUNo.Location")));
      this.udCPUNo.Maximum = new decimal(new int[] {
                                                     238,
                                                     0,
                                                     0,
                                                     0});
      this.udCPUNo.Name = "udCPUNo";
      this.udCPUNo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("udCPUNo.RightToLeft")));
      this.udCPUNo.Size = ((System.Drawing.Size)(resources.GetObject("udCPUNo.Size")));
      this.udCPUNo.TabIndex = ((int)(resources.GetObject("udCPUNo.TabIndex")));
      this.udCPUNo.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("udCPUNo.TextAlign")));
      this.udCPUNo.ThousandsSeparator = ((bool)(resources.GetObject("udCPUNo.ThousandsSeparator")));
      this.ttVarInformation.SetToolTip(this.udCPUNo, resources.GetString("udCPUNo.ToolTip"));
      this.udCPUNo.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("udCPUNo.UpDownAlign")));
      this.udCPUNo.Visible = ((bool)(resources.GetObject("udCPUNo.Visible")));
      // 
      // lbSXNo
      // 
      this.lbSXNo.AccessibleDescription = resources.GetString("lbSXNo.AccessibleDescription");
      this.lbSXNo.AccessibleName = resources.GetString("lbSXNo.AccessibleName");
      this.lbSXNo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbSXNo.Anchor")));
      this.lbSXNo.AutoSize = ((bool)(resources.GetObject("lbSXNo.AutoSize")));
      this.lbSXNo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbSXNo.Dock")));
      this.lbSXNo.Enabled = ((bool)(resources.GetObject("lbSXNo.Enabled")));
      this.lbSXNo.Font = ((System.Drawing.Font)(resources.GetObject("lbSXNo.Font")));
      this.lbSXNo.Image = ((System.Drawing.Image)(resources.GetObject("lbSXNo.Image")));
      this.lbSXNo.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbSXNo.ImageAlign")));
      this.lbSXNo.ImageIndex = ((int)(resources.GetObject("lbSXNo.ImageIndex")));
      this.lbSXNo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbSXNo.ImeMode")));
      this.lbSXNo.Location = ((System.Drawing.Point)(resources.GetObject("lbSXNo.Location")));
      this.lbSXNo.Name = "lbSXNo";
      this.lbSXNo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbSXNo.RightToLeft")));
      this.lbSXNo.Size = ((System.Drawing.Size)(resources.GetObject("lbSXNo.Size")));
      this.lbSXNo.TabIndex = ((int)(resources.GetObject("lbSXNo.TabIndex")));
      this.lbSXNo.Text = resources.GetString("lbSXNo.Text");
      this.lbSXNo.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbSXNo.TextAlign")));
      this.ttVarInformation.SetToolTip(this.lbSXNo, resources.GetString("lbSXNo.ToolTip"));
      this.lbSXNo.Visible = ((bool)(resources.GetObject("lbSXNo.Visible")));
      // 
      // rdDirectAddress
      // 
      this.rdDirectAddress.AccessibleDescription = resources.GetString("rdDirectAddress.AccessibleDescription");
      this.rdDirectAddress.AccessibleName = resources.GetString("rdDirectAddress.AccessibleName");
      this.rdDirectAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rdDirectAddress.Anchor")));
      this.rdDirectAddress.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rdDirectAddress.Appearance")));
      this.rdDirectAddress.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rdDirectAddress.BackgroundImage")));
      this.rdDirectAddress.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdDirectAddress.CheckAlign")));
      this.rdDirectAddress.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rdDirectAddress.Dock")));
      this.rdDirectAddress.Enabled = ((bool)(resources.GetObject("rdDirectAddress.Enabled")));
      this.rdDirectAddress.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rdDirectAddress.FlatStyle")));
      this.rdDirectAddress.Font = ((System.Drawing.Font)(resources.GetObject("rdDirectAddress.Font")));
      this.rdDirectAddress.Image = ((System.Drawing.Image)(resources.GetObject("rdDirectAddress.Image")));
      this.rdDirectAddress.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdDirectAddress.ImageAlign")));
      this.rdDirectAddress.ImageIndex = ((int)(resources.GetObject("rdDirectAddress.ImageIndex")));
      this.rdDirectAddress.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rdDirectAddress.ImeMode")));
      this.rdDirectAddress.Location = ((System.Drawing.Point)(resources.GetObject("rdDirectAddress.Location")));
      this.rdDirectAddress.Name = "rdDirectAddress";
      this.rdDirectAddress.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rdDirectAddress.RightToLeft")));
      this.rdDirectAddress.Size = ((System.Drawing.Size)(resources.GetObject("rdDirectAddress.Size")));
      this.rdDirectAddress.TabIndex = ((int)(resources.GetObject("rdDirectAddress.TabIndex")));
      this.rdDirectAddress.Text = resources.GetString("rdDirectAddress.Text");
      this.rdDirectAddress.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdDirectAddress.TextAlign")));
      this.ttVarInformation.SetToolTip(this.rdDirectAddress, resources.GetString("rdDirectAddress.ToolTip"));
      this.rdDirectAddress.Visible = ((bool)(resources.GetObject("rdDirectAddress.Visible")));
      // 
      // lbAddressMode
      // 
      this.lbAddressMode.AccessibleDescription = resources.GetString("lbAddressMode.AccessibleDescription");
      this.lbAddressMode.AccessibleName = resources.GetString("lbAddressMode.AccessibleName");
      this.lbAddressMode.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbAddressMode.Anchor")));
      this.lbAddressMode.AutoSize = ((bool)(resources.GetObject("lbAddressMode.AutoSize")));
      this.lbAddressMode.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbAddressMode.Dock")));
      this.lbAddressMode.Enabled = ((bool)(resources.GetObject("lbAddressMode.Enabled")));
      this.lbAddressMode.Font = ((System.Drawing.Font)(resources.GetObject("lbAddressMode.Font")));
      this.lbAddressMode.Image = ((System.Drawing.Image)(resources.GetObject("lbAddressMode.Image")));
      this.lbAddressMode.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbAddressMode.ImageAlign")));
      this.lbAddressMode.ImageIndex = ((int)(resources.GetObject("lbAddressMode.ImageIndex")));
      this.lbAddressMode.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbAddressMode.ImeMode")));
      this.lbAddressMode.Location = ((System.Drawing.Point)(resources.GetObject("lbAddressMode.Location")));
      this.lbAddressMode.Name = "lbAddressMode";
      this.lbAddressMode.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbAddressMode.RightToLeft")));
      this.lbAddressMode.Size = ((System.Drawing.Size)(resources.GetObject("lbAddressMode.Size")));
      this.lbAddressMode.TabIndex = ((int)(resources.GetObject("lbAddressMode.TabIndex")));
      this.lbAddressMode.Text = resources.GetString("lbAddressMode.Text");
      this.lbAddressMode.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbAddressMode.TextAlign")));
      this.ttVarInformation.SetToolTip(this.lbAddressMode, resources.GetString("lbAddressMode.ToolTip"));
      this.lbAddressMode.Visible = ((bool)(resources.GetObject("lbAddressMode.Visible")));
      // 
      // rdVariable
      // 
      this.rdVariable.AccessibleDescription = resources.GetString("rdVariable.AccessibleDescription");
      this.rdVariable.AccessibleName = resources.GetString("rdVariable.AccessibleName");
      this.rdVariable.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rdVariable.Anchor")));
      this.rdVariable.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rdVariable.Appearance")));
      this.rdVariable.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rdVariable.BackgroundImage")));
      this.rdVariable.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdVariable.CheckAlign")));
      this.rdVariable.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rdVariable.Dock")));
      this.rdVariable.Enabled = ((bool)(resources.GetObject("rdVariable.Enabled")));
      this.rdVariable.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rdVariable.FlatStyle")));
      this.rdVariable.Font = ((System.Drawing.Font)(resources.GetObject("rdVariable.Font")));
      this.rdVariable.Image = ((System.Drawing.Image)(resources.GetObject("rdVariable.Image")));
      this.rdVariable.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdVariable.ImageAlign")));
      this.rdVariable.ImageIndex = ((int)(resources.GetObject("rdVariable.ImageIndex")));
      this.rdVariable.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rdVariable.ImeMode")));
      this.rdVariable.Location = ((System.Drawing.Point)(resources.GetObject("rdVariable.Location")));
      this.rdVariable.Name = "rdVariable";
      this.rdVariable.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rdVariable.RightToLeft")));
      this.rdVariable.Size = ((System.Drawing.Size)(resources.GetObject("rdVariable.Size")));
      this.rdVariable.TabIndex = ((int)(resources.GetObject("rdVariable.TabIndex")));
      this.rdVariable.Text = resources.GetString("rdVariable.Text");
      this.rdVariable.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdVariable.TextAlign")));
      this.ttVarInformation.SetToolTip(this.rdVariable, resources.GetString("rdVariable.ToolTip"));
      this.rdVariable.Visible = ((bool)(resources.GetObject("rdVariable.Visible")));
      this.rdVariable.CheckedChanged += new System.EventHandler(this.rdAddress_CheckedChanged);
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
      this.tvEntryList.DoubleClick += new System.EventHandler(this.tvEntryList_DoubleClick);
      this.tvEntryList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tvEntryList_MouseMove);
      this.tvEntryList.MouseLeave += new System.EventHandler(this.tvEntryList_MouseLeave);
      // 
      // tbVarName
      // 
      this.tbVarName.AccessibleDescription = resources.GetString("tbVarName.AccessibleDescription");
      this.tbVarName.AccessibleName = resources.GetString("tbVarName.AccessibleName");
      this.tbVarName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tbVarName.Anchor")));
      this.tbVarName.AutoSize = ((bool)(resources.GetObject("tbVarName.AutoSize")));
      this.tbVarName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbVarName.BackgroundImage")));
      this.tbVarName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tbVarName.Dock")));
      this.tbVarName.Enabled = ((bool)(resources.GetObject("tbVarName.Enabled")));
      this.tbVarName.Font = ((System.Drawing.Font)(resources.GetObject("tbVarName.Font")));
      this.tbVarName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tbVarName.ImeMode")));
      this.tbVarName.Location = ((System.Drawing.Point)(resources.GetObject("tbVarName.Location")));
      this.tbVarName.MaxLength = ((int)(resources.GetObject("tbVarName.MaxLength")));
      this.tbVarName.Multiline = ((bool)(resources.GetObject("tbVarName.Multiline")));
      this.tbVarName.Name = "tbVarName";
      this.tbVarName.PasswordChar = ((char)(resources.GetObject("tbVarName.PasswordChar")));
      this.tbVarName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tbVarName.RightToLeft")));
      this.tbVarName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("tbVarName.ScrollBars")));
      this.tbVarName.Size = ((System.Drawing.Size)(resources.GetObject("tbVarName.Size")));
      this.tbVarName.TabIndex = ((int)(resources.GetObject("tbVarName.TabIndex")));
      this.tbVarName.Text = resources.GetString("tbVarName.Text");
      this.tbVarName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("tbVarName.TextAlign")));
      this.ttVarInformation.SetToolTip(this.tbVarName, resources.GetString("tbVarName.ToolTip"));
      this.tbVarName.Visible = ((bool)(resources.GetObject("tbVarName.Visible")));
      this.tbVarName.WordWrap = ((bool)(resources.GetObject("tbVarName.WordWrap")));
      this.tbVarName.TextChanged += new System.EventHandler(this.tbVarName_TextChanged);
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
      this.cbWorksheet.MouseMove += new System.Windows.Forms.MouseEventHandler(this.cbWorksheet_MouseMove);
      this.cbWorksheet.MouseLeave += new System.EventHandler(this.cbWorksheet_MouseLeave);
      // 
      // cbVariableBit
      // 
      this.cbVariableBit.AccessibleDescription = resources.GetString("cbVariableBit.AccessibleDescription");
      this.cbVariableBit.AccessibleName = resources.GetString("cbVariableBit.AccessibleName");
      this.cbVariableBit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbVariableBit.Anchor")));
      this.cbVariableBit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbVariableBit.BackgroundImage")));
      this.cbVariableBit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbVariableBit.Dock")));
      this.cbVariableBit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbVariableBit.Enabled = ((bool)(resources.GetObject("cbVariableBit.Enabled")));
      this.cbVariableBit.Font = ((System.Drawing.Font)(resources.GetObject("cbVariableBit.Font")));
      this.cbVariableBit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbVariableBit.ImeMode")));
      this.cbVariableBit.IntegralHeight = ((bool)(resources.GetObject("cbVariableBit.IntegralHeight")));
      this.cbVariableBit.ItemHeight = ((int)(resources.GetObject("cbVariableBit.ItemHeight")));
      this.cbVariableBit.Items.AddRange(new object[] {
                                                       resources.GetString("cbVariableBit.Items"),
                                                       resources.GetString("cbVariableBit.Items1"),
                                                       resources.GetString("cbVariableBit.Items2"),
                                                       resources.GetString("cbVariableBit.Items3"),
                                                       resources.GetString("cbVariableBit.Items4"),
                                                       resources.GetString("cbVariableBit.Items5"),
                                                       resources.GetString("cbVariableBit.Items6"),
                                                       resources.GetString("cbVariableBit.Items7"),
                                                       resources.GetString("cbVariableBit.Items8"),
                                                       resources.GetString("cbVariableBit.Items9"),
                                                       resources.GetString("cbVariableBit.Items10"),
                                                       resources.GetString("cbVariableBit.Items11"),
                                                       resources.GetString("cbVariableBit.Items12"),
                                                       resources.GetString("cbVariableBit.Items13"),
                                                       resources.GetString("cbVariableBit.Items14"),
                                                       resources.GetString("cbVariableBit.Items15")});
      this.cbVariableBit.Location = ((System.Drawing.Point)(resources.GetObject("cbVariableBit.Location")));
      this.cbVariableBit.MaxDropDownItems = ((int)(resources.GetObject("cbVariableBit.MaxDropDownItems")));
      this.cbVariableBit.MaxLength = ((int)(resources.GetObject("cbVariableBit.MaxLength")));
      this.cbVariableBit.Name = "cbVariableBit";
      this.cbVariableBit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbVariableBit.RightToLeft")));
      this.cbVariableBit.Size = ((System.Drawing.Size)(resources.GetObject("cbVariableBit.Size")));
      this.cbVariableBit.TabIndex = ((int)(resources.GetObject("cbVariableBit.TabIndex")));
      this.cbVariableBit.Text = resources.GetString("cbVariableBit.Text");
      this.ttVarInformation.SetToolTip(this.cbVariableBit, resources.GetString("cbVariableBit.ToolTip"));
      this.cbVariableBit.Visible = ((bool)(resources.GetObject("cbVariableBit.Visible")));
      // 
      // btEntVar
      // 
      this.btEntVar.AccessibleDescription = resources.GetString("btEntVar.AccessibleDescription");
      this.btEntVar.AccessibleName = resources.GetString("btEntVar.AccessibleName");
      this.btEntVar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btEntVar.Anchor")));
      this.btEntVar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btEntVar.BackgroundImage")));
      this.btEntVar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btEntVar.Dock")));
      this.btEntVar.Enabled = ((bool)(resources.GetObject("btEntVar.Enabled")));
      this.btEntVar.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btEntVar.FlatStyle")));
      this.btEntVar.Font = ((System.Drawing.Font)(resources.GetObject("btEntVar.Font")));
      this.btEntVar.Image = ((System.Drawing.Image)(resources.GetObject("btEntVar.Image")));
      this.btEntVar.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btEntVar.ImageAlign")));
      this.btEntVar.ImageIndex = ((int)(resources.GetObject("btEntVar.ImageIndex")));
      this.btEntVar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btEntVar.ImeMode")));
      this.btEntVar.Location = ((System.Drawing.Point)(resources.GetObject("btEntVar.Location")));
      this.btEntVar.Name = "btEntVar";
      this.btEntVar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btEntVar.RightToLeft")));
      this.btEntVar.Size = ((System.Drawing.Size)(resources.GetObject("btEntVar.Size")));
      this.btEntVar.TabIndex = ((int)(resources.GetObject("btEntVar.TabIndex")));
      this.btEntVar.Text = resources.GetString("btEntVar.Text");
      this.btEntVar.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btEntVar.TextAlign")));
      this.ttVarInformation.SetToolTip(this.btEntVar, resources.GetString("btEntVar.ToolTip"));
      this.btEntVar.Visible = ((bool)(resources.GetObject("btEntVar.Visible")));
      this.btEntVar.Click += new System.EventHandler(this.BtnEnt_Click);
      // 
      // DeviceControl
      // 
      this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
      this.AccessibleName = resources.GetString("$this.AccessibleName");
      this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
      this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
      this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
      this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
      this.Controls.Add(this.btEntVar);
      this.Controls.Add(this.cbVariableBit);
      this.Controls.Add(this.cbWorksheet);
      this.Controls.Add(this.tvEntryList);
      this.Controls.Add(this.tbVarName);
      this.Controls.Add(this.rdVariable);
      this.Controls.Add(this.lbAddressMode);
      this.Controls.Add(this.rdDirectAddress);
      this.Controls.Add(this.lbSXNo);
      this.Controls.Add(this.udCPUNo);
      this.Controls.Add(this.lbCPUNo);
      this.Controls.Add(this.BtnDot);
      this.Controls.Add(this.BtnEnt);
      this.Controls.Add(this.Btn0);
      this.Controls.Add(this.Btn3);
      this.Controls.Add(this.Btn2);
      this.Controls.Add(this.Btn1);
      this.Controls.Add(this.Btn6);
      this.Controls.Add(this.Btn5);
      this.Controls.Add(this.Btn4);
      this.Controls.Add(this.Btn9);
      this.Controls.Add(this.Btn8);
      this.Controls.Add(this.Btn7);
      this.Controls.Add(this.BtnClr);
      this.Controls.Add(this.BtnBack);
      this.Controls.Add(this.EditAddress);
      this.Controls.Add(this.ComboDeviceType);
      this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
      this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
      this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
      this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
      this.Name = "DeviceControl";
      this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
      this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
      this.ttVarInformation.SetToolTip(this, resources.GetString("$this.ToolTip"));
      this.Load += new System.EventHandler(this.DeviceControl_Load);
      ((System.ComponentModel.ISupportInitialize)(this.udCPUNo)).EndInit();
      this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Selecting the whole address on load means the first keypad press or keystroke replaces
		/// it instead of appending to it.
		/// </summary>
		private void DeviceControl_Load(object sender, System.EventArgs e)
		{
			this.EditAddress.Select();
			this.EditAddress.SelectAll();
		}

		private void BtnEnt_Click(object sender, System.EventArgs e)
		{
			BtnEnt_Click();
		}

		/// <summary>
		/// Shared by BtnEnt and btEntVar. The control closes through PerformClosed only after the
		/// checks for the active mode pass and the save succeeds; every failure focuses the
		/// offending field, beeps and keeps the control open.
		/// </summary>
		private void BtnEnt_Click()
		{
			// ラジオボタンによって入力チェックを分岐
			if (this.rdVariable.Checked == true)		// 変数入力
			{
				// While rdVariable is checked, UpdateData(true) reaches DoDataExchangeVariable. An
				// empty name is refused before any save is attempted.
				if (this.tbVarName.Text.Length <= 0 || this.UpdateData( true ) != 0)
				{
					this.tbVarName.SelectAll();
					this.tbVarName.Focus();
					MessageBeep(0);			// (beep)
					return;
				}
			}
			else	// アドレス指定
			{
				// A DropDownList combo has index -1 only while no prefix is chosen, so nothing can
				// be composed yet.
				if( this.ComboDeviceType.SelectedIndex == -1 )
				{
					this.ComboDeviceType.SelectAll();
					this.ComboDeviceType.Focus();
					MessageBeep(0);			// (beep)
					return;
				}

				uint uiCpuNo;

				// This parses the text, not Value, so typed text that has not yet been committed
				// is checked too. Empty or non-numeric text is refused like a number out of range.
				if (!uint.TryParse(this.udCPUNo.Text, out uiCpuNo) || uiCpuNo < this.udCPUNo.Minimum || this.udCPUNo.Maximum < uiCpuNo)
				{
					this.udCPUNo.Select();
					this.udCPUNo.Focus();
					MessageBeep(0);
					return;
				}

				// The length test comes first, so an empty offset is rejected without calling
				// UpdateData.
				if( this.EditAddress.Text.Length <= 0 || this.UpdateData( true ) != 0)
				{
					this.EditAddress.SelectAll();
					this.EditAddress.Focus();
					MessageBeep(0);			// (beep)
					return;
				}
			}
			this.PerformClosed(this, new EventArgs());

		}

		/// <summary>
		/// [0]Button press process
		/// </summary>
		private void Btn0_Click(object sender, System.EventArgs e)
		{
			AddAddressString("0");
		}

		/// <summary>
		/// [1]Button press process
		/// </summary>
		private void Btn1_Click(object sender, System.EventArgs e)
		{
			AddAddressString("1");
		}

		/// <summary>
		/// [2]Button press process
		/// </summary>
		private void Btn2_Click(object sender, System.EventArgs e)
		{
			AddAddressString("2");
		}

		/// <summary>
		/// [3]Button press process
		/// </summary>
		private void Btn3_Click(object sender, System.EventArgs e)
		{
			AddAddressString("3");
		}

		/// <summary>
		/// [4]Button press process
		/// </summary>
		private void Btn4_Click(object sender, System.EventArgs e)
		{
			AddAddressString("4");
		}

		/// <summary>
		/// [5]Button press process
		/// </summary>
		private void Btn5_Click(object sender, System.EventArgs e)
		{
			AddAddressString("5");
		}

		/// <summary>
		/// [6]Button press process
		/// </summary>
		private void Btn6_Click(object sender, System.EventArgs e)
		{
			AddAddressString("6");
		}

		/// <summary>
		/// [7]Button press process
		/// </summary>
		private void Btn7_Click(object sender, System.EventArgs e)
		{
			AddAddressString("7");
		}

		/// <summary>
		/// [8]Button press process
		/// </summary>
		private void Btn8_Click(object sender, System.EventArgs e)
		{
			AddAddressString("8");
		}

		/// <summary>
		/// [9]Button press process
		/// </summary>
		private void Btn9_Click(object sender, System.EventArgs e)
		{
			AddAddressString("9");
		}

		/// <summary>
		/// [.]Button press process
		/// </summary>
		private void BtnDot_Click(object sender, System.EventArgs e)
		{
			AddAddressString(".");
		}

		/// <summary>
		/// [Back]Button press process
		/// </summary>
		private void BtnBack_Click(object sender, System.EventArgs e)
		{
			// Deletes the selection, or the single character before the caret when nothing is
			// selected. Example: text "123", caret at 2, no selection gives iStart 1 and iLength
			// 1, so the text becomes "13" with the caret at 1.
			int		iStart;
			int		iLength;
			string	strBuffer;

			iStart = this.EditAddress.SelectionStart;
			iLength = this.EditAddress.SelectionLength;
			strBuffer = this.EditAddress.Text.ToString();

			// With the caret at the start and nothing selected there is nothing to delete, so only
			// focus is restored.
			if(iLength == 0 && iStart == 0)
			{
				this.EditAddress.Select(0, 0);
				this.EditAddress.Focus();
				return;
			}

			if(iLength <= 0)
			{
				iLength = 1;
				iStart--;
			}

			strBuffer = strBuffer.Remove(iStart, iLength);

			this.EditAddress.Text = strBuffer;
			this.EditAddress.Select(iStart, 0);
			this.EditAddress.Focus();
		}

		/// <summary>
		/// [Clear]Button press process
		/// </summary>
		private void BtnClr_Click(object sender, System.EventArgs e)
		{
			// Clearing leaves the caret at position 0, so the next keypad press starts a fresh
			// address.
			this.EditAddress.Text = "";
			this.EditAddress.Focus();
		}

		/// <summary>
		/// inputted button disposal
		/// </summary>
		/// <param name="strAdd">the added text</param>
		private void AddAddressString(string strAdd)
		{
			// Replaces any selection with strAdd and puts the caret just after it. Example: "1234"
			// with "23" selected (start 1, length 2) and strAdd "9" becomes "194", caret at 2.
			int iStart;
			int iLength;
			string strBuffer;

			iStart = this.EditAddress.SelectionStart;
			iLength = this.EditAddress.SelectionLength;
			strBuffer = this.EditAddress.Text.ToString();

			if(iLength > 0)
			{
				//削除
				strBuffer = strBuffer.Remove(iStart,iLength);
			}

			//追加
			strBuffer = strBuffer.Insert(iStart,strAdd);

			this.EditAddress.Text = strBuffer;

			this.EditAddress.Select(iStart+strAdd.Length, 0);
			this.EditAddress.Focus();
		}

		public override string Group
		{
			get
			{
				return base.Group;
			}
			// Reads the model and current address from m_api, fills the direct and variable
			// controls, then chooses the mode from the stored address. m_api must be set first,
			// and Convert.ToUInt16 throws if the model is not a decimal number string.
			set
			{
				string  strModel;
				ushort  usModel;
				string  strAddress;

				byte[]	DeviceItem = null;
				bool	bGroup;

				strModel = (string)this.m_api["dev,model"];
				usModel = Convert.ToUInt16(strModel, 10);

				strAddress = (string)this.m_api["dev,address"];

				ControlInitialize(value, usModel, strAddress);

				// 変数用のコンポーネント初期化
				ControlInitializeVariable(value, usModel, strAddress);

				// 元のデバイスが直接アドレスかVATかの判定
				bGroup = false;
				// Only the bit group parses addresses in bit form; the same flag is worked out the
				// same way before every conversion in this file.
				if (value == "guibitdevice")
				{
					bGroup = true;
				}

				// The variable view is shown only when the stored address parses and its device
				// code has bit 15 set; a parse failure falls through to the direct view.
				if (this.m_api.StringToDeviceItem(usModel, strAddress, ref DeviceItem, bGroup) == 0 && IsVariableAddress(DeviceItem))
				{
					// Checking a radio button can raise rdVariable's CheckedChanged and run
					// rdAddress_CheckedChanged, which also toggles the panels. Because base.Group
					// is stored last, that handler still sees the previous Group value.
					rdVariable.Checked = true;
					ShowDirectDialogControls(false);
					ShowVariableDialogControls(true);
				}
				else
				{
					rdDirectAddress.Checked = true;
					ShowDirectDialogControls(true);
					ShowVariableDialogControls(false);
				}
				base.Group = value;
			}
		}

		/// <summary>
		/// デバイス種別コンボボックスの初期化
		/// </summary>
		/// <param name="strGroup">Group</param>
		/// <param name="usModel">機種(RX7、3G、などなど・・)</param>
		/// <param name="strAddress">address</param>
		public virtual void ControlInitialize( string strGroup, ushort usModel, string strAddress )
		{
			// The decimal-point key is shown only for the bit group, where an offset has the form
			// word.bit. Any group other than the three listed leaves the combo and m_Tbl empty, so
			// direct-mode exchange then fails.
			this.BtnDot.Visible = false;
			switch(strGroup)
			{
				case "guidsystemdevice":
					this.ComboDeviceType.Items.Add("%MW1.");
					this.m_Tbl[128] = "%MW1.";

					this.ComboDeviceType.Items.Add("%MW3.");
					this.m_Tbl[129] = "%MW3.";
					break;

				case "guibitdevice":
					this.BtnDot.Visible = true;
					this.ComboDeviceType.Items.Add("%IX");
					this.m_Tbl[131] = "%IX";

					this.ComboDeviceType.Items.Add("%QX");
					this.m_Tbl[132] = "%QX";

					this.ComboDeviceType.Items.Add("%MX1.");
					this.m_Tbl[128] = "%MX1.";

					this.ComboDeviceType.Items.Add("%MX3.");
					this.m_Tbl[129] = "%MX3.";

					this.ComboDeviceType.Items.Add("%MX10.");
					this.m_Tbl[130] = "%MX10.";
					break;

				case "guiworddevice":
					this.ComboDeviceType.Items.Add("%IW");
					this.m_Tbl[131] = "%IW";

					this.ComboDeviceType.Items.Add("%QW");
					this.m_Tbl[132] = "%QW";

					this.ComboDeviceType.Items.Add("%MW1.");
					this.m_Tbl[128] = "%MW1.";

					this.ComboDeviceType.Items.Add("%MW3.");
					this.m_Tbl[129] = "%MW3.";

					this.ComboDeviceType.Items.Add("%MW10.");
					this.m_Tbl[130] = "%MW10.";
					break;
			}
		}

		/// <summary>
		/// Dialog box data transmission and reception (address mode)
		/// </summary>
		/// <param name="bSave">save = true. acquisition = false</param>
		/// <returns>0 = regular end, other = error </returns>
		public override uint DoDataExchange( bool bSave )
		{
			byte[] PCDevItem = null;
			byte[] DeviceItem = null;
			object model;
			ushort usModel;
			string strAddress;
			string strfirst;
			string strsecond;
			int keta;
			bool	bGroup;

			// Variable mode has its own exchange routine. Both variable-mode helpers come back
			// here through their default-address fallback and are routed to it again.
			if (rdVariable.Checked)
			{
				return DoDataExchangeVariable(bSave);
			}

			// An empty prefix table means Group was never set to a known group.
			if (m_Tbl.Count == 0)
			{
				return (unchecked((uint)-1));
			}
			try
			{
				// 機種名の取得
				model = this.m_api["dev,model"];
				// A model that does not convert throws, and the catch below turns that into the
				// error value.
				usModel = System.Convert.ToUInt16(model);

				if( bSave )
				{
					// アドレスの整形
					if( Group == "guibitdevice" && this.EditAddress.Text.IndexOf('.') == -1 )
					{
						strfirst = "0";
						strsecond = "0";
						keta = this.EditAddress.Text.Length;
						if( keta > 0 && keta < 3 )
						{
							strfirst = this.EditAddress.Text;
						}
						else if( keta >= 3 )
						{
							strsecond = this.EditAddress.Text.Substring(0, keta - 2);
							strfirst = this.EditAddress.Text.Substring(keta - 2);
						}
						this.EditAddress.Text = strsecond + '.' + strfirst;
					}

					// With number 0 the prefix and offset are simply joined, for example "%MX1."
					// and "12.34" give "%MX1.12.34".
					if( this.udCPUNo.Value == 0 )
						strAddress = this.ComboDeviceType.Text + this.EditAddress.Text;
					else
					{
						if(this.ComboDeviceType.Text.Substring(0,2) == "%M")
						{
							strAddress = this.ComboDeviceType.Text.Substring(0, 3);
							if( this.ComboDeviceType.Text.Substring(3, 2) == "10" )
								strAddress += ( this.udCPUNo.Value.ToString() + "." + this.ComboDeviceType.Text.Substring(3, 3) + this.EditAddress.Text );
							else
								strAddress += ( this.udCPUNo.Value.ToString() + "." + this.ComboDeviceType.Text.Substring(3, 2) + this.EditAddress.Text );
						}
						else
						{
							strAddress = this.ComboDeviceType.Text + this.udCPUNo.Value.ToString() + "." + this.EditAddress.Text;
						}

					}
					
					bGroup = false;
					if (Group == "guibitdevice")
					{
						bGroup = true;
					}

					// (1)長さチェック(32文字以下)
					// (2)アドレスの正規化
					if( strAddress.Length <= 32 && this.m_api.StringToDeviceItem(usModel, strAddress, ref PCDevItem, bGroup) == 0 
						&& this.m_api.DeviceItemToString(usModel, PCDevItem, ref strAddress, bGroup) == 0 )
					{
						// The system group also requires IsSystemDeviceItem to accept the parsed
						// item; any other group takes it as soon as it parses.
						if( Group != "guidsystemdevice" || this.m_api.IsSystemDeviceItem(PCDevItem) )
						{
							// (3)PCドライバへの保存
							this.m_api["dev,address"] = strAddress;

							return 0;
						}
					}

					//ダイアログ上のエラー通知
					this.EditAddress.SelectAll();
					this.EditAddress.Focus();
				}
				else
				{
					strAddress = (string)this.m_api["dev,address"];

					// テキストボックスの値に変換できないか？
					bGroup = false;
					if (Group == "guibitdevice")
					{
						bGroup = true;
					}
					if( strAddress != null && this.m_api.StringToDeviceItem(usModel, strAddress, ref DeviceItem, bGroup) == 0 )
					{
						if( Group != "guidsystemdevice" || this.m_api.IsSystemDeviceItem(DeviceItem) )
						{
							this.m_api.DeviceItemToString(usModel, DeviceItem, ref strAddress, bGroup);

							// 機種設定の更新
							ushort usTempCode;
							ushort usCpuNo;
							string strSelectName;
							int DotPos;

							// Bytes 2 and 3 form the device code, low byte first, and byte 7 holds
							// the number. Bytes 0x83 and 0x00 give code 131, which m_Tbl maps to
							// %IX or %IW.
							usTempCode = DeviceItem[2];
							usTempCode |= (ushort)(DeviceItem[3] << 8);
							usCpuNo = DeviceItem[7];
							DotPos = 0;
							// 機種名称があるか確認
							strSelectName = (string)this.m_Tbl[(int)usTempCode];
							if(strSelectName != null && strSelectName != "")
							{
								this.ComboDeviceType.Text = strSelectName;
								// Minimum is lowered before Value is assigned, because
								// NumericUpDown throws when Value is outside its range. A number
								// above Maximum still throws, and the catch turns that into the
								// error value.
								this.udCPUNo.Minimum = Math.Min(this.udCPUNo.Minimum, usCpuNo);
								this.udCPUNo.Value = usCpuNo;
								this.udCPUNo.Text = usCpuNo.ToString();
								if( usTempCode == 0x83 || usTempCode == 0x84 )
								{
									this.ControlShow( "lbCPUNo", false );
									this.ControlShow( "lbSXNo", true );
									this.udCPUNo.Minimum = Math.Min(1m, usCpuNo);
									this.udCPUNo.Maximum = 0xEE;
									// A nonzero number shows the text after the first dot, so
									// "%IX3.4.0" shows "4.0". A zero number strips the prefix
									// length instead.
									if( usCpuNo != 0 )
									{
										DotPos = strAddress.IndexOf('.');
										this.EditAddress.Text = strAddress.Substring(++DotPos);
									}
									else
										this.EditAddress.Text = strAddress.Substring(strSelectName.Length);
								}
								else
								{
									this.ControlShow( "lbCPUNo", true );
									this.ControlShow( "lbSXNo", false );
									this.udCPUNo.Minimum = 0;
									this.udCPUNo.Maximum = 7;
									if( usCpuNo != 0 )
									{
										DotPos = strAddress.IndexOf('.');
										strAddress = strAddress.Substring(++DotPos);
										DotPos = strAddress.IndexOf('.');
										this.EditAddress.Text = strAddress.Substring(++DotPos);
									}
									else
										this.EditAddress.Text = strAddress.Substring(strSelectName.Length);
								}
								return 0;
							}
						}
					}
					{
						//　違っているアドレスの場合はデフォルトのアドレスを入力
						byte StationType;

						// StationType tells GetDefaultAddress which kind of address to return: 0
						// for system, 1 for bit and 2 for word.
						if( Group == "guidsystemdevice" )
							StationType = 0;
						else if( Group == "guibitdevice" )
							StationType = 1;
						else
							StationType = 2;

						if( this.m_api.GetDefaultAddress(usModel, StationType, ref DeviceItem) == 0
							&& this.m_api.DeviceItemToString(usModel, DeviceItem, ref strAddress, bGroup) == 0 )
						{
							// 設定の変更
							this.m_api["dev,address"] = strAddress;
							// The default is stored in "dev,address" and the method re-enters
							// itself to show it.
							return DoDataExchange(bSave);
						}
					}
				}
			}
			catch
			{
				// Any exception in the exchange, from conversion, substrings or the up-down range,
				// becomes the error value.
				return (unchecked((uint)-1));
			}
			return (unchecked((uint)-1));
		}

		/// <summary>
		/// Changing the prefix resets the number to the low end of the new range and swaps the
		/// label to match. Minimum and Maximum are set before Value so the assignment stays in
		/// range.
		/// </summary>
		private void ComboDeviceType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			switch(this.ComboDeviceType.Text)
			{
				case "%IX":
				case "%IW":
				case "%QX":
				case "%QW":
					this.ControlShow( "lbCPUNo", false );
					this.ControlShow( "lbSXNo", true );
					this.udCPUNo.Minimum = 1;
					this.udCPUNo.Maximum = 0xEE;
					this.udCPUNo.Value = 1;
					break;

				case "%MX1.":
				case "%MW1.":
				case "%MX3.":
				case "%MW3.":
				case "%MX10.":
				case "%MW10.":
					this.ControlShow( "lbCPUNo", true );
					this.ControlShow( "lbSXNo", false );
					this.udCPUNo.Minimum = 0;
					this.udCPUNo.Maximum = 7;
					this.udCPUNo.Value = 0;
					break;
			}

		}

		// 変数用コントロール初期化
		public void ControlInitializeVariable( string strGroup, ushort usModel, string strAddress )
		{
			// 拡張子ファイルから情報を取得
			this.m_EXTFile.LoadEXTFile(m_api, DriverProperty.PRIVATO_MAX_PLC_MODEL);
			// If the variable file fails to load, or has no entries or worksheets, the method
			// returns before the index table is filled. DoDataExchangeVariable then always reports
			// an error.
			if ( this.m_VARFile.Initialize( m_EXTFile, usModel, false) != true)	// 変数ファイルの初期化
			{
				return;
			}
			// 変数が一つもなかったら変数入力が使えない
			if (m_VARFile.m_VAREntryCount == 0)
			{
				return;
			}

			VAREntry stEntry;
			int iIndex;
			this.cbWorksheet.Items.Clear();

			// ワークシート名をコンボボックスにセット
			if( this.m_VARFile.m_WorkSheetCount > 0)
			{
				string	strWorkName;
				// Each worksheet is listed as configuration.resource.worksheet, dropping the first
				// part when it is empty. The combo index must equal the list index, because
				// entries refer to worksheets by m_usWorkSheet.
				foreach(VarWorksheet stSheet in m_VARFile.m_stWorkSheetList)
				{
					if( stSheet.m_strConfigurationName != "" )
					{
						strWorkName = stSheet.m_strConfigurationName + "."
									+ stSheet.m_strResourceName + "."
									+ stSheet.m_strWorkSheetName;
					}
					else
					{
						strWorkName = stSheet.m_strResourceName + "."
									+ stSheet.m_strWorkSheetName;
					}

					this.cbWorksheet.Items.Add(strWorkName);
				}
				// Selecting index 0 fires cbWorksheet_SelectedIndexChanged, which draws the tree
				// using the Group property. The DrawTree call that follows redraws it with
				// strGroup, which matters when the Group setter calls this before base.Group is
				// stored.
				this.cbWorksheet.SelectedIndex = 0;
			}
			else
			{
				return ;
			}

			// ツリーを描画
			DrawTree(strGroup, this.m_VARFile.m_VAREntryList);

			// 変数名テキストボックス編集時の処理用に索引テーブルを作っておく
			for(iIndex = 0; iIndex < m_VARFile.m_VAREntryCount; iIndex++)
			{
				// Keyed by device code; if two entries share a code, the later index wins.
				if(this.m_VARFile.GetVAREntry(iIndex, out stEntry))
				{
					this.m_TblVAREntryIndex[stEntry.m_usDeviceCode] = iIndex;
				}
			}

			// ビット選択用コンボボックスの作成
			switch(strGroup)
			{
				// The bit combo is disabled for the system and word groups. For the bit group its
				// state comes from resources and tbVarName_TextChanged.
				case "guidsystemdevice":
					this.cbVariableBit.Enabled = false;
					break;

				case "guibitdevice":
					break;

				case "guiworddevice":
					this.cbVariableBit.Enabled = false;
					break;
			}
		}
		/// <summary>
		/// Dialog box data transmission and reception (variable mode)
		/// </summary>
		/// <param name="bSave">save = true. acquisition = false</param>
		/// <returns>0 = regular end, other = error</returns>
		private uint DoDataExchangeVariable(bool bSave)
		{
			// テーブルがが作れなかった場合
			if (m_TblVAREntryIndex.Count == 0)
			{
				// An empty index table means ControlInitializeVariable returned early, so no
				// variable can be resolved.
				return (unchecked((uint)-1));
			}

			// 機種名の取得
			object model;
			ushort usModel;
			model = this.m_api["dev,model"];
			usModel = System.Convert.ToUInt16(model);


			string	strAddress;
			bool	bGroup;
			byte[]	PCDevItem = null;
			byte[]	DeviceItem = null;

			if (bSave)
			{
				bGroup = false;
				if (Group == "guibitdevice")
				{
					bGroup = true;
				}

				if (bGroup == true)
				{
					// In the bit group an enabled bit choice is appended: worksheet "Res.Main",
					// name "Flag" and bit "3" give "Res.Main.Flag.3".
					strAddress = this.cbWorksheet.Text + "." + this.tbVarName.Text;

					// ビット数指定用コンボボックスの情報を加える
					if (cbVariableBit.Enabled == true)
					{
						strAddress = strAddress + "." + cbVariableBit.Text;
					}
				}
				else
				{
					strAddress = this.cbWorksheet.Text + "." + this.tbVarName.Text;
				}

				// アドレスの正規化
				// 文字列をデバイスコードに変更
				//　デバイスコードを文字列に再度変更
				if (this.m_api.StringToDeviceItem(usModel, strAddress, ref PCDevItem, bGroup)  == 0
					&& this.m_api.DeviceItemToString(usModel, PCDevItem, ref strAddress, bGroup) == 0)
				{
					// PCドライバの値を更新
					this.m_api["dev,address"] = strAddress;

					return 0;		// データ交換完了
				}
			}
			else
			{
				strAddress = (string)this.m_api["dev,address"];

				// テキストボックスの値に変換できないか？
				bGroup = false;
				if (Group == "guibitdevice")
				{
					bGroup = true;
				}

				// ビットアクセス指定で変換
				if( strAddress != null && this.m_api.StringToDeviceItem(usModel, strAddress, ref DeviceItem, bGroup) == 0)
				{
					if( Group != "guidsystemdevice" || this.m_api.IsSystemDeviceItem(DeviceItem) )
					{
						ushort usTmp;
						uint uiOffset;
						string strVarAddress;
						
						// Bytes 2 and 3 give the device code and bytes 4 to 7 the offset, both low
						// byte first.
						usTmp = DeviceItem[2];
						usTmp |= (ushort)(DeviceItem[3] << 8);
						uiOffset = DeviceItem[4];
						uiOffset |= (uint)DeviceItem[5] << 8;
						uiOffset |= (uint)DeviceItem[6] << 16;
						uiOffset |= (uint)DeviceItem[7] << 24;
						
						// 変数アドレスのビット情報を消そう
						byte ucTmp;

						// The low five bits of byte 0 hold the bit number (0 to 31). Clearing byte
						// 0 and converting again yields the variable name without its bit suffix.
						ucTmp = (byte)(DeviceItem[0] & 0x1f);
						strVarAddress = strAddress;
						DeviceItem[0] = 0;

						// DeviceItem に一度ビット情報を消したものが入る。
						if (this.m_api.DeviceItemToString(usModel, DeviceItem, ref strVarAddress, false) != 0)
						{
							return (unchecked((uint)-1));
						}

						VAREntry stEntry;

						if (this.m_TblVAREntryIndex.ContainsKey(usTmp))	// 変数テーブルにあるか
						{
							m_VARFile.GetVAREntry((int)this.m_TblVAREntryIndex[usTmp], out stEntry);
						}
						else
						{
							// An address whose device code is not in the variable table cannot be
							// shown in variable mode.
							return (unchecked((uint)-1));
						}

						// 値を代入	
						cbWorksheet.SelectedIndex = stEntry.m_usWorkSheet;

						// 不要部分を消すために、ワークシートの文字数を長さにもつ文字列を作る
						string str;
						// Setting cbWorksheet.SelectedIndex just above redraws the tree through
						// its handler, which refills m_TblVARFullNames before the lookups below.
						// str is rebuilt with the worksheet prefix so it can be cut off the
						// address.
						str = "";
						if (m_VARFile.m_stWorkSheetList[stEntry.m_usWorkSheet].m_strConfigurationName != "")
						{
							str = str + m_VARFile.m_stWorkSheetList[stEntry.m_usWorkSheet].m_strConfigurationName + ".";
						}
						str = str + m_VARFile.m_stWorkSheetList[stEntry.m_usWorkSheet].m_strResourceName + "." + m_VARFile.m_stWorkSheetList[stEntry.m_usWorkSheet].m_strWorkSheetName;

						// Skips the prefix and its dot. "Res.Main.Flag" with prefix "Res.Main" (8
						// characters) gives "Flag". This assignment fires tbVarName_TextChanged,
						// whose bit list the next lines clear and rebuild.
						tbVarName.Text = strVarAddress.Substring(str.Length + 1);


						// ビットクリア
						cbVariableBit.Items.Clear();
						// ビット選択を無効に
						this.cbVariableBit.Enabled = false;
						
						// テキストボックスの文字列がツリー上に選択があった場合ツリービューの
						// 選択された文字列を変更
						if (this.m_TblVARFullNames.ContainsKey(this.tbVarName.Text))
						{
							tvEntryList.SelectedNode = (TreeNode)m_TblVARFullNames[tbVarName.Text];
						}

						// ビット指定だったならビットコードの値に合わせてコンボボックスを選択
						if(bGroup && m_TblVARFullNames.ContainsKey(this.tbVarName.Text))
						{
							TreeNode stNode;
							ushort usType;

							stNode = (TreeNode)m_TblVARFullNames[this.tbVarName.Text];
							// Each leaf node's Tag holds the index of its data type in
							// m_stDataTypeList.
							usType = (ushort)(stNode.Tag);
							// BIT変数かどうかを判定。ビットサイズで判定する。
							if( this.m_VARFile.m_stDataTypeList[usType].m_usDataTypeSize == 1)
							{
								// ビット選択の更新
								for(long i = 0; i < 16; i++)
								{
									cbVariableBit.Items.Add(Convert.ToString(i, 10));
								}
								// A size-1 type offers bits 0 to 15, and the stored bit number is
								// used directly as the selected index.
								cbVariableBit.SelectedIndex = ucTmp;
								this.cbVariableBit.Enabled = true;
							}
							else if(this.m_VARFile.m_stDataTypeList[usType].m_usDataTypeSize == 2)
							{
								// A size-2 type offers bits 0 to 31. Reparsing the name without
								// its bit gives the variable's base offset. When the stored offset
								// is one past the base and the bit is under 16, 16 is added: base
								// 100, offset 101 and bit 3 select index 19.
								for(long i = 0; i < 32; i++)
								{
									cbVariableBit.Items.Add(Convert.ToString(i, 10));
								}
								// オフセットアドレスを切り取って、配列1要素につきビットが二つあることを加味した計算式でビット番号を計算
								if((m_api.StringToDeviceItem(usModel, strVarAddress, ref DeviceItem, false)) != 0)
								{
									return (unchecked((uint)-1));
								}
								uint usTmp2;
								uint usTmp3;
								usTmp2 = DeviceItem[4];
								usTmp2 |= (uint)(DeviceItem[5] << 8);
								usTmp2 |= (uint)(DeviceItem[6] << 16);
								usTmp2 |= (uint)(DeviceItem[7] << 24);

								usTmp3 = uiOffset - usTmp2;

								// 変数単体のDWORD変数判定
								if(usTmp3 == 1 && ucTmp < 16)
								{
									ucTmp = (byte)(ucTmp + 16);		// 2ビットを1ビットにする
								}
								cbVariableBit.SelectedIndex = ucTmp;

								this.cbVariableBit.Enabled = true;
							}
							else if(this.m_VARFile.m_stDataTypeList[usType].m_usDataTypeSize == 0)
							{
								// For size 0 the name is taken from the full address, bit suffix
								// included.
								tbVarName.Text = strAddress.Substring(str.Length + 1);
							}
						}

						return 0;
					}
				}

				{
					// 不正文字列の場合
					byte StationType;

					// An address that cannot be shown is replaced by the model's default.
					// DoDataExchange then routes back to this method while rdVariable is checked.
					if( Group == "guidsystemdevice" )
						StationType = 0;
					else if( Group == "guibitdevice" )
						StationType = 1;
					else
						StationType = 2;

					if( this.m_api.GetDefaultAddress(usModel, StationType, ref DeviceItem) != 0)
					{
						return (unchecked((uint)-1));
					}
					this.m_api.DeviceItemToString(usModel, DeviceItem, ref strAddress, bGroup);
					this.m_api["dev,address"] = strAddress;
					return DoDataExchange(bSave);
				}
			}
			return (unchecked((uint)-1));
		}

		// ダイアログ上のコントロールのVisibility切り替え
		private void ShowVariableDialogControls(bool Show)
		{
			// Hides or shows the variable-mode inputs as one set; ShowDirectDialogControls does
			// the same for the direct-mode set.
			this.tbVarName.Visible = Show;
			this.cbWorksheet.Visible = Show;
			this.tvEntryList.Visible = Show;
			this.cbVariableBit.Visible = Show;
			this.btEntVar.Visible = Show;
		}

		// ダイアログ上のコントロールのVisibility切り替え
		private void ShowDirectDialogControls(bool Show)
		{
			this.ComboDeviceType.Visible = Show;
			this.EditAddress.Visible = Show;
			this.udCPUNo.Visible = Show;
			this.lbCPUNo.Visible = Show;
			this.lbSXNo.Visible = Show;
			this.Btn0.Visible = Show;
			this.Btn1.Visible = Show;
			this.Btn2.Visible = Show;
			this.Btn3.Visible = Show;
			this.Btn4.Visible = Show;
			this.Btn5.Visible = Show;
			this.Btn6.Visible = Show;
			this.Btn7.Visible = Show;
			this.Btn8.Visible = Show;
			this.Btn9.Visible = Show;
			this.BtnBack.Visible = Show;
			this.BtnDot.Visible = Show;
			this.BtnClr.Visible = Show;
			this.BtnEnt.Visible = Show;
		}


		// 変数としてのアドレスかどうかを判定
		private bool IsVariableAddress( byte[] DeviceItem )
		{
			// デバイスコードの最上位ビットが立っていれば変数アドレス
			ushort usTmp;
			// The device code is bytes 2 and 3, low byte first, and bit 15 marks a variable.
			// 0x8003 is a variable and 0x0083 is not. DeviceItem needs at least four bytes.
			usTmp = DeviceItem[2];
			usTmp = (ushort)(usTmp | DeviceItem[3] << 8);

			if((usTmp & 0x8000) == 0x8000)
			{
				return true;
			}
			return false;
		}


		/// <summary>
		/// ツリービュー描画
		/// </summary>
		/// <param name="strGroup">ドライバグループ名</param>
		/// <param name="stVAREntryList">拡張子ファイルのVAR_Entryの配列</param>
		private void DrawTree(string strGroup, VAREntry[] stVAREntryList)
		{
			// ツリー更新開始
			this.tvEntryList.BeginUpdate();

			// フルパス名のテーブルのクリア
			m_TblVARFullNames.Clear();
			m_TblToolTips.Clear();

			// ツリークリア
			this.tvEntryList.Nodes.Clear();

			// ツールヒントクリア
			if(this.ttVarInformation.GetToolTip(tvEntryList) != "")
			{
				this.ttVarInformation.SetToolTip(tvEntryList, "");
			}

			if(stVAREntryList.Length == 0)
			{
				this.tvEntryList.EndUpdate();
				return;
			}

			// ソート用の配列を作る。
			VAREntryForSort[] stVAREntryListForSort;
			stVAREntryListForSort = new VAREntryForSort[stVAREntryList.Length];

			// ソート用配列の初期化

			int iWkEntryCount;

			iWkEntryCount = 0;
			// Only entries of the selected worksheet are copied. iWkEntryCount ends as the number
			// of slots filled.
			for (int i = 0; i < stVAREntryList.Length; i++)
			{
				if(stVAREntryList[i].m_usWorkSheet == cbWorksheet.SelectedIndex)
				{
					stVAREntryListForSort[iWkEntryCount].m_strVarName  = stVAREntryList[i].m_strVarName;
					stVAREntryListForSort[iWkEntryCount].m_iIndex      = i;
					stVAREntryListForSort[iWkEntryCount].m_usDataType = stVAREntryList[i].m_usDataType;

					iWkEntryCount++;
				}
			}

			if (iWkEntryCount == 0)
			{
				this.tvEntryList.EndUpdate();
				return;
			}


			// 変数名でソートします
			VAREntryForSort[] stVAREntryListForSort2;
			VAREntryComparer Comparer;

			stVAREntryListForSort2 = new VAREntryForSort[iWkEntryCount];
			// The copy has exactly iWkEntryCount elements, so the sort sees no unfilled slots.
			System.Array.Copy(stVAREntryListForSort, stVAREntryListForSort2, iWkEntryCount);

			Comparer = new VAREntryComparer();

			System.Array.Sort(stVAREntryListForSort2, Comparer);

			// ツリーに追加
			for (int i = 0; i < iWkEntryCount; i++)
			{
				TreeNode stNode;
				stNode = this.tvEntryList.Nodes.Add(stVAREntryListForSort2[i].m_strVarName);

				// ノードにデータ型番号の入ったTagを付ける
				stNode.Tag = stVAREntryListForSort2[i].m_usDataType;

				// Tooltip情報書き込み
				VAREntry				stEntry;
				stEntry = stVAREntryList[stVAREntryListForSort2[i].m_iIndex];

				string strToolTip;
				strToolTip = m_VARFile.m_stDataTypeList[stEntry.m_usDataType].m_strName;

				// 変数コメントがあったらToolTipに加える
				if(stEntry.m_strComment != null && stEntry.m_strComment.Length > 0)
				{
					strToolTip = strToolTip + "\n" + stEntry.m_strComment;
				}
				
				// Arrays take precedence below: a type with m_usArraySize above 0 gets index
				// children even if it also lists sub items.
				m_TblToolTips[stNode] = strToolTip;

				// サブアイテムの処理
				if(m_VARFile.m_stDataTypeList[stEntry.m_usDataType].m_usArraySize > 0)
				{
					// 配列数が 0でない場合は子ノードはインデックス番号
					AddArrayItemsToNode(strGroup, stNode, m_VARFile.m_stDataTypeList[stEntry.m_usDataType]);
				}
				else if(m_VARFile.m_stDataTypeList[stEntry.m_usDataType].m_sSubItemsInfo > 0)
				{
					// リストの数が 0でない場合は子ノードが存在する
					AddSubItemsToNode(strGroup, stNode, m_VARFile.m_stDataTypeList[stEntry.m_usDataType].m_stSubItems);
				}
				else
				{
					// Only leaf nodes are registered in m_TblVARFullNames. A top-level leaf is
					// keyed by its variable name, which equals its FullPath.
					switch(strGroup)
					{
						case "guidsystemdevice":
							// システムデバイスはワードのみ
							if(m_VARFile.m_stDataTypeList[(ushort)(stNode.Tag)].m_usDataTypeSize != 1)
							{
								stNode.ForeColor = Color.LightGray;
							}
							// システムデバイス領域の変数以外はグレー色に。
							if(stEntry.m_ucDeviceType != 128 && stEntry.m_ucDeviceType != 129)
							{
								stNode.ForeColor = Color.LightGray;
							}
							break;
						case "guibitdevice":
							// 型名が文字列ならばグレー色に。
							if(stEntry.m_usDataType == 9)
							{
								stNode.ForeColor = Color.LightGray;
							}
							break;
						case "guiworddevice":
							// 型名が論理値ならばグレー色に。
							if(stEntry.m_usDataType == 0)
							{
								stNode.ForeColor = Color.LightGray;
							}
							break;
					}

					// テキストボックス内の文字列がツリー内に指定されているかを調べるために
					// ハッシュテーブルを埋める
					m_TblVARFullNames[stEntry.m_strVarName] = stNode;
				}
			}
			// ツリー更新終わり
			this.tvEntryList.EndUpdate();
		}

		/// <summary>
		/// メンバ変数を子ノードにつける
		/// </summary>
		/// <param name="strGroup">ドライバグループ</param>
		/// <param name="trParentNode">親になるノード</param>
		/// <param name="stSubItemList">VARSubItemのリスト</param>
		private void AddSubItemsToNode(string strGroup, TreeNode trParentNode, VARSubItem[] stSubItemList)
		{
			// Recurses through nested structures and arrays, giving every node a Tag with its data
			// type index and a tooltip.
			foreach(VARSubItem	stSubItem in stSubItemList)
			{
				TreeNode stNode;
				stNode = new TreeNode(stSubItem.m_strName);
				// The node is attached before FullPath is read below, because a TreeNode has no
				// FullPath until it belongs to a TreeView.
				trParentNode.Nodes.Add(stNode);
				stNode.Tag = stSubItem.m_usDataType;

				// ToolTip情報書き込み
				m_TblToolTips[stNode] = m_VARFile.m_stDataTypeList[stSubItem.m_usDataType].m_strName;

				// 配列かどうか
				if(m_VARFile.m_stDataTypeList[stSubItem.m_usDataType].m_usArraySize > 0)
				{
					// 配列数が 0 でない。
					AddArrayItemsToNode(strGroup, stNode, m_VARFile.m_stDataTypeList[stSubItem.m_usDataType]);
				}
				// メンバ変数かどうか
				else if(m_VARFile.m_stDataTypeList[stSubItem.m_usDataType].m_sSubItemsInfo > 0)
				{
					// リストの数が 0でない場合
					AddSubItemsToNode(strGroup, stNode, m_VARFile.m_stDataTypeList[stSubItem.m_usDataType].m_stSubItems);
				}
				else
				{
					switch(strGroup)
					{
						case "guidsystemdevice":
							// システムデバイスはワードのみ
							if(m_VARFile.m_stDataTypeList[stSubItem.m_usDataType].m_usDataTypeSize != 1)
							{
								stNode.ForeColor = Color.LightGray;
							}
							break;
						case "guibitdevice":
							// 型名文字列はグレー色に
							if(stSubItem.m_usDataType == 9)
							{
								stNode.ForeColor = Color.LightGray;
							}
							break;
						case "guiworddevice":
							// 型名が論理値はグレー色に
							if(stSubItem.m_usDataType == 0)
							{
								stNode.ForeColor = Color.LightGray;
							}
							break;
					}

					// テキストボックス内の文字列がツリー内に指定されているかを調べるために
					// ハッシュテーブルを埋める
					m_TblVARFullNames[stNode.FullPath] = stNode;
				}
			}
		}

		/// <summary>
		/// 配列をツリーに付ける
		/// </summary>
		/// <param name="strGroup">グループ名</param>
		/// <param name="trParentNode">ツリーのノードに付ける</param>
		/// <param name="stDataType">配列のデータ型</param>
		private void AddArrayItemsToNode(string strGroup, TreeNode trParentNode, VARDataType stDataType)
		{
			// Builds one child per element, named by its index in square brackets.
			if(stDataType.m_usArraySize == 0)
			{
				return;
			}

			TreeNode stNode;

			int	iWk1;
			int iWk2;
			string strWk;

			// Every index is padded to the digit count of the last zero-based index. A size of 12
			// gives last index 11, format "D2", and names "[00]" to "[11]".
			iWk1 = stDataType.m_usArraySize - 1;
			iWk2 = iWk1.ToString().Length;

			strWk = "D" + iWk2.ToString();

			// Arraysize 回データを作る
			for( int i = 0; i < stDataType.m_usArraySize; i++)
			{
				// 子ノードに番号をつける。
				string strNodeName;
				// m_sSubItemsInfo is added as the starting index. With a start of 1 and size 10
				// the format is "D1", giving "[1]" to "[10]".
				strNodeName = "[" + (i + stDataType.m_sSubItemsInfo).ToString(strWk) + "]";

				stNode = new TreeNode(strNodeName);
				trParentNode.Nodes.Add(stNode);
				stNode.Tag = stDataType.m_usArrayType;

				// ToolTip 情報書き込み
				m_TblToolTips[stNode] = m_VARFile.m_stDataTypeList[stDataType.m_usArrayType].m_strName;

				// サブアイテムの処理
				if(m_VARFile.m_stDataTypeList[stDataType.m_usArrayType].m_usArraySize > 0)
				{
					// 配列数が 0でない場合は子ノードはインデックス番号
					AddArrayItemsToNode(strGroup, stNode, m_VARFile.m_stDataTypeList[stDataType.m_usArrayType]);
				}
				else if(m_VARFile.m_stDataTypeList[stDataType.m_usArrayType].m_sSubItemsInfo > 0)
				{
					// リストの数が 0でない場合は子ノードが存在する
					AddSubItemsToNode(strGroup, stNode, m_VARFile.m_stDataTypeList[stDataType.m_usArrayType].m_stSubItems);
				}
				else
				{
					switch(strGroup)
					{
						case "guidsystemdevice":
							// システムデバイスはワードのみ
							if(m_VARFile.m_stDataTypeList[stDataType.m_usArrayType].m_usDataTypeSize != 1)
							{
								stNode.ForeColor = Color.LightGray;
							}
							break;
						case "guibitdevice":
							// 型名が文字列はグレーに
							if(stDataType.m_usArrayType == 9)
							{
								stNode.ForeColor = Color.LightGray;
							}
							break;
						case "guiworddevice":
							// 型名が論理値ならばグレー色に。
							if(stDataType.m_usArrayType == 0)
							{
								stNode.ForeColor = Color.LightGray;
							}
							break;
					}
					// テキストボックス内の文字列がツリー内に指定されているかを調べるために
					// ハッシュテーブルを埋める
					m_TblVARFullNames[stNode.FullPath] = stNode;
				}
			}
		}

		/// <summary>
		/// ワークシートが変更した時、ツリー再描画
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void cbWorksheet_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Each worksheet shows only its own entries, so a new selection redraws the tree and
			// rebuilds the name and tooltip tables.
			DrawTree(this.Group, this.m_VARFile.m_VAREntryList);
		}

		/// <summary>
		/// ダブルクリック時にテキストボックスに文字列挿入
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void tvEntryList_DoubleClick(object sender, System.EventArgs e)
		{
			// Copies the selected node's dotted path, for example "Arr.[01]", into tbVarName.
			// Greyed nodes are ignored.
			string		strFullPath;		//フルパスを表す文字列

			TreeNode SelectNode;

			SelectNode = this.tvEntryList.SelectedNode;
			if (SelectNode == null)	// 何も選択していないならば
			{
				return;
			}

			strFullPath = SelectNode.FullPath;

			if (strFullPath == "")	// フルパスが見つからないならば
			{
				return;
			}
			
			// ライトグレー色ならば文字列挿入しない
			if (SelectNode.ForeColor == Color.LightGray)
			{
				return;
			}

			this.tbVarName.Text = strFullPath;
		}

		/// <summary>
		/// ツリー上でマウスが動いたとき。
		/// その座標にある文字によって、変数型へのToolTipをつける
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void tvEntryList_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			TreeNode HitNode;
			string strString;
			
			// Looks up the node under the pointer; empty text clears the tooltip when the pointer
			// is over blank space.
			HitNode = this.tvEntryList.GetNodeAt(e.X, e.Y);

			if(HitNode != null && m_TblToolTips.ContainsKey(HitNode))
			{
				strString = (string)m_TblToolTips[HitNode];
			}
			else
			{
				strString = "";
			}

			// The tooltip is set only when its text changes; resetting it on every move would
			// restart its display.
			if(this.ttVarInformation.GetToolTip(tvEntryList) != strString)
			{
				this.ttVarInformation.SetToolTip(tvEntryList, strString);
			}
		}

		/// <summary>
		/// ツリー上マウスが外に出たときツールヒントを消す
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void tvEntryList_MouseLeave(object sender, System.EventArgs e)
		{
			if(this.ttVarInformation.GetToolTip(tvEntryList) != "")
			{
				this.ttVarInformation.SetToolTip(tvEntryList, "");
			}
		}

		/// <summary>
		/// ラジオボタンが変更されたとき
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void rdAddress_CheckedChanged(object sender, System.EventArgs e)
		{
			// Wired only to rdVariable, but that button changes on both check and uncheck, so one
			// handler covers both modes. Switching to direct mode reloads the controls from
			// "dev,address".
			ShowDirectDialogControls(rdDirectAddress.Checked);
			ShowVariableDialogControls(rdVariable.Checked);
			
			// 切り替え時にデータ交換を行う
			if (rdDirectAddress.Checked == true)
			{
				this.DoDataExchange(false);
			}
		}

		/// <summary>
		/// 変数名テキストボックスが変更されたとき
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void tbVarName_TextChanged(object sender, System.EventArgs e)
		{
			// ビットアドレス以外なら見ない
			if (this.Group != "guibitdevice")
			{
				return;
			}

			// ビットのテキストボックスにある値はクリア
			this.cbVariableBit.Items.Clear();

			// テキストボックスにある文字列をみて型名を確かめる。
			if (this.m_TblVARFullNames.ContainsKey(this.tbVarName.Text) == true)
			{
				TreeNode stNode;
				stNode = (TreeNode)(this.m_TblVARFullNames[tbVarName.Text]);
				if ((ushort)stNode.Tag < this.m_VARFile.m_StandardDataTypesCount)
				{
					// BIT型ならビット選択を有効に。
					if (this.m_VARFile.m_stDataTypeList[(ushort)stNode.Tag].m_usDataTypeSize == 1)
					{
						// ビット選択の更新
						for(long i = 0; i < 16; i++)
						{
							cbVariableBit.Items.Add(Convert.ToString(i, 10));
						}
						cbVariableBit.SelectedIndex = 0;
						cbVariableBit.Enabled = true;
					}
					else if (this.m_VARFile.m_stDataTypeList[(ushort)stNode.Tag].m_usDataTypeSize == 2)
					{
						//　ビット選択の更新
						for(long i = 0; i < 32; i++)
						{
							cbVariableBit.Items.Add(Convert.ToString(i, 10));
						}
						cbVariableBit.SelectedIndex = 0;
						cbVariableBit.Enabled = true;
					}
					else
					{
						// ビットを見ない。
						cbVariableBit.Enabled = false;
					}
				}
				else
				{
					cbVariableBit.Enabled = false;
				}
			}
			else
			{
				cbVariableBit.Enabled = false;
			}
		}

		/// <summary>
		/// コンボボックス上でマウスが動いたとき。
		/// ドロップ中でなければワークシート名をツールヒントに表示
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void cbWorksheet_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			string strString;
			strString = "";

			// ドロップ中でないとき
			if (cbWorksheet.DroppedDown == false)
			{
				strString = this.cbWorksheet.Text;
			}

			if (this.ttVarInformation.GetToolTip(cbWorksheet) != strString)
			{
				this.ttVarInformation.SetToolTip(cbWorksheet, strString);
			}
		}

		/// <summary>
		/// マウスが外に出たときツールヒントを消す
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void cbWorksheet_MouseLeave(object sender, System.EventArgs e)
		{
			if (this.ttVarInformation.GetToolTip(cbWorksheet) != "")
			{
				this.ttVarInformation.SetToolTip(cbWorksheet, "");
			}
		}
	}
}
