/*
 * Dialog for creating or editing an array data type in a VARFile, made of a name, an element type
 * and a start and end index. The caller constructs it, calls Initialize with the file and its
 * entries, and sets m_DataTypeIndex before showing it, with -1 meaning a new array. Array_Load
 * fills the controls from the file. The two up-downs keep each other's bounds consistent. On OK
 * the input is checked against the file's standard types and existing uses, then handed to
 * VARFile.AddDataType, whose outputs land back in the two public fields.
 */
namespace BradeVel.Drivers.PRIVATO {
   using System;
   using System.ComponentModel;
   using System.Drawing;
   using System.Resources;
   using System.Windows.Forms;

   /// <summary>
   /// Summary description for Array.
   /// </summary>
   public class Array : Form {
      #region Private Controls
      private Button btCancel;
      private Button btOK;
      private TextBox tbArray;
      private Label lbArrayName;
      private ComboBox cbDataType;
      private Label lbDataType;
      #endregion

      #region Private variables
      // Interface to VAR
      private VARFile m_VARFile;
      /// <summary>
      /// Both fields are read by the caller after the dialog closes. AddDataType writes them as out
      /// arguments on every OK attempt that reaches it.
      /// </summary>
      public bool m_DataTypeModified;
      /// <summary>
      /// Must be set before the form loads: -1 loads defaults for a new array, any other value is
      /// an index into m_VARFile.m_stDataTypeList.
      /// </summary>
      public int m_DataTypeIndex;
      private bool m_bEnableEdit = true;
      private VAREntry[] m_VAREntryList;
      private System.Resources.ResourceManager m_rmString;
      private NumericUpDown udStart;
      private Label lbStart;
      private Label lbEnd;
      private NumericUpDown udEnd;
      #endregion

      private System.ComponentModel.Container components = null;

      #region Constructor, Destructor and Initializer
      public Array() {
         InitializeComponent();

         m_DataTypeModified = false;

         // The string table's base name is derived from the namespace plus ".String", so it
         // follows the namespace if that is renamed.
         string strResource = String.Format("{0}.String", GetType().Namespace);
         m_rmString = new System.Resources.ResourceManager(strResource, System.Reflection.Assembly.GetExecutingAssembly());      
      }

      public void Initialize(VARFile VARFileInstance, VAREntry[] VAREntryList, bool bEnableEdit) {
         m_VARFile = VARFileInstance;
         // Copies the entry list into a new array so later reassignment of slots in the caller's
         // array does not change what btOK_Click checks.
         m_VAREntryList = new VAREntry[VAREntryList.Length];
         VAREntryList.CopyTo(m_VAREntryList, 0);

         m_bEnableEdit = bEnableEdit;
         // View-only mode; the combo box and up-downs are disabled later in Array_Load.
         if (!m_bEnableEdit) {
            Text += String.Format(" - {0}", m_rmString.GetString("VAR_EDIT_VIEW"));
            tbArray.Enabled = false;
            btOK.Enabled = false;
            btOK.Visible = false;
            btCancel.Text = m_rmString.GetString("VAR_TITLE_CLOSE");
         }
      }
 
      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing ) {
         if (disposing && components != null) {
            components.Dispose();
         }
         base.Dispose(disposing);
      }
      #endregion

      #region Windows Form Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent() {
         ResourceManager resources = new System.Resources.ResourceManager(typeof(Array));
         this.tbArray = new TextBox();
         this.lbArrayName = new Label();
         this.btCancel = new Button();
         this.btOK = new Button();
         this.cbDataType = new ComboBox();
         this.lbDataType = new Label();
         this.udStart = new NumericUpDown();
         this.lbStart = new Label();
         this.lbEnd = new Label();
         this.udEnd = new NumericUpDown();
         ((System.ComponentModel.ISupportInitialize)(this.udStart)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.udEnd)).BeginInit();
         this.SuspendLayout();
         // 
         // tbArray
         // 
         this.tbArray.AccessibleDescription = resources.GetString("tbArray.AccessibleDescription");
         this.tbArray.AccessibleName = resources.GetString("tbArray.AccessibleName");
         this.tbArray.Anchor = ((AnchorStyles)(resources.GetObject("tbArray.Anchor")));
         this.tbArray.AutoSize = ((bool)(resources.GetObject("tbArray.AutoSize")));
         this.tbArray.BackgroundImage = ((Image)(resources.GetObject("tbArray.BackgroundImage")));
         this.tbArray.Dock = ((DockStyle)(resources.GetObject("tbArray.Dock")));
         this.tbArray.Enabled = ((bool)(resources.GetObject("tbArray.Enabled")));
         this.tbArray.Font = ((Font)(resources.GetObject("tbArray.Font")));
         this.tbArray.ImeMode = ((ImeMode)(resources.GetObject("tbArray.ImeMode")));
         this.tbArray.Location = ((System.Drawing.Point)(resources.GetObject("tbArray.Location")));
         this.tbArray.MaxLength = ((int)(resources.GetObject("tbArray.MaxLength")));
         this.tbArray.Multiline = ((bool)(resources.GetObject("tbArray.Multiline")));
         this.tbArray.Name = "tbArray";
         this.tbArray.PasswordChar = ((char)(resources.GetObject("tbArray.PasswordChar")));
         this.tbArray.RightToLeft = ((RightToLeft)(resources.GetObject("tbArray.RightToLeft")));
         this.tbArray.ScrollBars = ((ScrollBars)(resources.GetObject("tbArray.ScrollBars")));
         this.tbArray.Size = ((System.Drawing.Size)(resources.GetObject("tbArray.Size")));
         this.tbArray.TabIndex = ((int)(resources.GetObject("tbArray.TabIndex")));
         this.tbArray.Text = resources.GetString("tbArray.Text");
         this.tbArray.TextAlign = ((HorizontalAlignment)(resources.GetObject("tbArray.TextAlign")));
         this.tbArray.Visible = ((bool)(resources.GetObject("tbArray.Visible")));
         this.tbArray.WordWrap = ((bool)(resources.GetObject("tbArray.WordWrap")));
         this.tbArray.KeyPress += new KeyPressEventHandler(this.tbArray_KeyPress);
         // 
         // lbArrayName
         // 
         this.lbArrayName.AccessibleDescription = resources.GetString("lbArrayName.AccessibleDescription");
         this.lbArrayName.AccessibleName = resources.GetString("lbArrayName.AccessibleName");
         this.lbArrayName.Anchor = ((AnchorStyles)(resources.GetObject("lbArrayName.Anchor")));
         this.lbArrayName.AutoSize = ((bool)(resources.GetObject("lbArrayName.AutoSize")));
         this.lbArrayName.Dock = ((DockStyle)(resources.GetObject("lbArrayName.Dock")));
         this.lbArrayName.Enabled = ((bool)(resources.GetObject("lbArrayName.Enabled")));
         this.lbArrayName.Font = ((Font)(resources.GetObject("lbArrayName.Font")));
         this.lbArrayName.Image = ((Image)(resources.GetObject("lbArrayName.Image")));
         this.lbArrayName.ImageAlign = ((ContentAlignment)(resources.GetObject("lbArrayName.ImageAlign")));
         this.lbArrayName.ImageIndex = ((int)(resources.GetObject("lbArrayName.ImageIndex")));
         this.lbArrayName.ImeMode = ((ImeMode)(resources.GetObject("lbArrayName.ImeMode")));
         this.lbArrayName.Location = ((System.Drawing.Point)(resources.GetObject("lbArrayName.Location")));
         this.lbArrayName.Name = "lbArrayName";
         this.lbArrayName.RightToLeft = ((RightToLeft)(resources.GetObject("lbArrayName.RightToLeft")));
         this.lbArrayName.Size = ((System.Drawing.Size)(resources.GetObject("lbArrayName.Size")));
         this.lbArrayName.TabIndex = ((int)(resources.GetObject("lbArrayName.TabIndex")));
         this.lbArrayName.Text = resources.GetString("lbArrayName.Text");
         this.lbArrayName.TextAlign = ((ContentAlignment)(resources.GetObject("lbArrayName.TextAlign")));
         this.lbArrayName.Visible = ((bool)(resources.GetObject("lbArrayName.Visible")));
         // 
         // btCancel
         // 
         this.btCancel.AccessibleDescription = resources.GetString("btCancel.AccessibleDescription");
         this.btCancel.AccessibleName = resources.GetString("btCancel.AccessibleName");
         this.btCancel.Anchor = ((AnchorStyles)(resources.GetObject("btCancel.Anchor")));
         this.btCancel.BackgroundImage = ((Image)(resources.GetObject("btCancel.BackgroundImage")));
         this.btCancel.DialogResult = DialogResult.Cancel;
         this.btCancel.Dock = ((DockStyle)(resources.GetObject("btCancel.Dock")));
         this.btCancel.Enabled = ((bool)(resources.GetObject("btCancel.Enabled")));
         this.btCancel.FlatStyle = ((FlatStyle)(resources.GetObject("btCancel.FlatStyle")));
         this.btCancel.Font = ((Font)(resources.GetObject("btCancel.Font")));
         this.btCancel.Image = ((Image)(resources.GetObject("btCancel.Image")));
         this.btCancel.ImageAlign = ((ContentAlignment)(resources.GetObject("btCancel.ImageAlign")));
         this.btCancel.ImageIndex = ((int)(resources.GetObject("btCancel.ImageIndex")));
         this.btCancel.ImeMode = ((ImeMode)(resources.GetObject("btCancel.ImeMode")));
         this.btCancel.Location = ((System.Drawing.Point)(resources.GetObject("btCancel.Location")));
         this.btCancel.Name = "btCancel";
         this.btCancel.RightToLeft = ((RightToLeft)(resources.GetObject("btCancel.RightToLeft")));
         this.btCancel.Size = ((System.Drawing.Size)(resources.GetObject("btCancel.Size")));
         this.btCancel.TabIndex = ((int)(resources.GetObject("btCancel.TabIndex")));
         this.btCancel.Text = resources.GetString("btCancel.Text");
         this.btCancel.TextAlign = ((ContentAlignment)(resources.GetObject("btCancel.TextAlign")));
         this.btCancel.Visible = ((bool)(resources.GetObject("btCancel.Visible")));
         // 
         // btOK
         // 
         this.btOK.AccessibleDescription = resources.GetString("btOK.AccessibleDescription");
         this.btOK.AccessibleName = resources.GetString("btOK.AccessibleName");
         this.btOK.Anchor = ((AnchorStyles)(resources.GetObject("btOK.Anchor")));
         this.btOK.BackgroundImage = ((Image)(resources.GetObject("btOK.BackgroundImage")));
         this.btOK.Dock = ((DockStyle)(resources.GetObject("btOK.Dock")));
         this.btOK.Enabled = ((bool)(resources.GetObject("btOK.Enabled")));
         this.btOK.FlatStyle = ((FlatStyle)(resources.GetObject("btOK.FlatStyle")));
         this.btOK.Font = ((Font)(resources.GetObject("btOK.Font")));
         this.btOK.Image = ((Image)(resources.GetObject("btOK.Image")));
         this.btOK.ImageAlign = ((ContentAlignment)(resources.GetObject("btOK.ImageAlign")));
         this.btOK.ImageIndex = ((int)(resources.GetObject("btOK.ImageIndex")));
         this.btOK.ImeMode = ((ImeMode)(resources.GetObject("btOK.ImeMode")));
         this.btOK.Location = ((System.Drawing.Point)(resources.GetObject("btOK.Location")));
         this.btOK.Name = "btOK";
         this.btOK.RightToLeft = ((RightToLeft)(resources.GetObject("btOK.RightToLeft")));
         this.btOK.Size = ((System.Drawing.Size)(resources.GetObject("btOK.Size")));
         this.btOK.TabIndex = ((int)(resources.GetObject("btOK.TabIndex")));
         this.btOK.Text = resources.GetString("btOK.Text");
         this.btOK.TextAlign = ((ContentAlignment)(resources.GetObject("btOK.TextAlign")));
         this.btOK.Visible = ((bool)(resources.GetObject("btOK.Visible")));
         this.btOK.Click += new System.EventHandler(this.btOK_Click);
         // 
         // cbDataType
         // 
         this.cbDataType.AccessibleDescription = resources.GetString("cbDataType.AccessibleDescription");
         this.cbDataType.AccessibleName = resources.GetString("cbDataType.AccessibleName");
         this.cbDataType.Anchor = ((AnchorStyles)(resources.GetObject("cbDataType.Anchor")));
         this.cbDataType.BackgroundImage = ((Image)(resources.GetObject("cbDataType.BackgroundImage")));
         this.cbDataType.Dock = ((DockStyle)(resources.GetObject("cbDataType.Dock")));
         this.cbDataType.DropDownStyle = ComboBoxStyle.DropDownList;
         this.cbDataType.Enabled = ((bool)(resources.GetObject("cbDataType.Enabled")));
         this.cbDataType.Font = ((Font)(resources.GetObject("cbDataType.Font")));
         this.cbDataType.ImeMode = ((ImeMode)(resources.GetObject("cbDataType.ImeMode")));
         this.cbDataType.IntegralHeight = ((bool)(resources.GetObject("cbDataType.IntegralHeight")));
         this.cbDataType.ItemHeight = ((int)(resources.GetObject("cbDataType.ItemHeight")));
         this.cbDataType.Location = ((System.Drawing.Point)(resources.GetObject("cbDataType.Location")));
         this.cbDataType.MaxDropDownItems = ((int)(resources.GetObject("cbDataType.MaxDropDownItems")));
         this.cbDataType.MaxLength = ((int)(resources.GetObject("cbDataType.MaxLength")));
         this.cbDataType.Name = "cbDataType";
         this.cbDataType.RightToLeft = ((RightToLeft)(resources.GetObject("cbDataType.RightToLeft")));
         this.cbDataType.Size = ((System.Drawing.Size)(resources.GetObject("cbDataType.Size")));
         this.cbDataType.TabIndex = ((int)(resources.GetObject("cbDataType.TabIndex")));
         this.cbDataType.Text = resources.GetString("cbDataType.Text");
         this.cbDataType.Visible = ((bool)(resources.GetObject("cbDataType.Visible")));
         // 
         // lbDataType
         // 
         this.lbDataType.AccessibleDescription = resources.GetString("lbDataType.AccessibleDescription");
         this.lbDataType.AccessibleName = resources.GetString("lbDataType.AccessibleName");
         this.lbDataType.Anchor = ((AnchorStyles)(resources.GetObject("lbDataType.Anchor")));
         this.lbDataType.AutoSize = ((bool)(resources.GetObject("lbDataType.AutoSize")));
         this.lbDataType.Dock = ((DockStyle)(resources.GetObject("lbDataType.Dock")));
         this.lbDataType.Enabled = ((bool)(resources.GetObject("lbDataType.Enabled")));
         this.lbDataType.Font = ((Font)(resources.GetObject("lbDataType.Font")));
         this.lbDataType.Image = ((Image)(resources.GetObject("lbDataType.Image")));
         this.lbDataType.ImageAlign = ((ContentAlignment)(resources.GetObject("lbDataType.ImageAlign")));
         this.lbDataType.ImageIndex = ((int)(resources.GetObject("lbDataType.ImageIndex")));
         this.lbDataType.ImeMode = ((ImeMode)(resources.GetObject("lbDataType.ImeMode")));
         this.lbDataType.Location = ((System.Drawing.Point)(resources.GetObject("lbDataType.Location")));
         this.lbDataType.Name = "lbDataType";
         this.lbDataType.RightToLeft = ((RightToLeft)(resources.GetObject("lbDataType.RightToLeft")));
         this.lbDataType.Size = ((System.Drawing.Size)(resources.GetObject("lbDataType.Size")));
         this.lbDataType.TabIndex = ((int)(resources.GetObject("lbDataType.TabIndex")));
         this.lbDataType.Text = resources.GetString("lbDataType.Text");
         this.lbDataType.TextAlign = ((ContentAlignment)(resources.GetObject("lbDataType.TextAlign")));
         this.lbDataType.Visible = ((bool)(resources.GetObject("lbDataType.Visible")));
         // 
         // udStart
         // 
         this.udStart.AccessibleDescription = resources.GetString("udStart.AccessibleDescription");
         this.udStart.AccessibleName = resources.GetString("udStart.AccessibleName");
         this.udStart.Anchor = ((AnchorStyles)(resources.GetObject("udStart.Anchor")));
         this.udStart.Dock = ((DockStyle)(resources.GetObject("udStart.Dock")));
         this.udStart.Enabled = ((bool)(resources.GetObject("udStart.Enabled")));
         this.udStart.Font = ((Font)(resources.GetObject("udStart.Font")));
         this.udStart.ImeMode = ((ImeMode)(resources.GetObject("udStart.ImeMode")));
         this.udStart.Location = ((System.Drawing.Point)(resources.GetObject("udStart.Location")));
         this.udStart.Maximum = new System.Decimal(new int[] {
                                                                32767,
                                                                0,
                                                                0,
                                                                0});
         this.udStart.Minimum = new System.Decimal(new int[] {
                                                                32768,
                                                                0,
                                                                0,
                                                                -2147483648});
         this.udStart.Name = "udStart";
         this.udStart.RightToLeft = ((RightToLeft)(resources.GetObject("udStart.RightToLeft")));
         this.udStart.Size = ((System.Drawing.Size)(resources.GetObject("udStart.Size")));
         this.udStart.TabIndex = ((int)(resources.GetObject("udStart.TabIndex")));
         this.udStart.TextAlign = ((HorizontalAlignment)(resources.GetObject("udStart.TextAlign")));
         this.udStart.ThousandsSeparator = ((bool)(resources.GetObject("udStart.ThousandsSeparator")));
         this.udStart.UpDownAlign = ((LeftRightAlignment)(resources.GetObject("udStart.UpDownAlign")));
         this.udStart.Visible = ((bool)(resources.GetObject("udStart.Visible")));
         this.udStart.ValueChanged += new EventHandler(this.udStart_ValueChanged);
         // 
         // lbStart
         // 
         this.lbStart.AccessibleDescription = resources.GetString("lbStart.AccessibleDescription");
         this.lbStart.AccessibleName = resources.GetString("lbStart.AccessibleName");
         this.lbStart.Anchor = ((AnchorStyles)(resources.GetObject("lbStart.Anchor")));
         this.lbStart.AutoSize = ((bool)(resources.GetObject("lbStart.AutoSize")));
         this.lbStart.Dock = ((DockStyle)(resources.GetObject("lbStart.Dock")));
         this.lbStart.Enabled = ((bool)(resources.GetObject("lbStart.Enabled")));
         this.lbStart.Font = ((Font)(resources.GetObject("lbStart.Font")));
         this.lbStart.Image = ((Image)(resources.GetObject("lbStart.Image")));
         this.lbStart.ImageAlign = ((ContentAlignment)(resources.GetObject("lbStart.ImageAlign")));
         this.lbStart.ImageIndex = ((int)(resources.GetObject("lbStart.ImageIndex")));
         this.lbStart.ImeMode = ((ImeMode)(resources.GetObject("lbStart.ImeMode")));
         this.lbStart.Location = ((System.Drawing.Point)(resources.GetObject("lbStart.Location")));
         this.lbStart.Name = "lbStart";
         this.lbStart.RightToLeft = ((RightToLeft)(resources.GetObject("lbStart.RightToLeft")));
         this.lbStart.Size = ((System.Drawing.Size)(resources.GetObject("lbStart.Size")));
         this.lbStart.TabIndex = ((int)(resources.GetObject("lbStart.TabIndex")));
         this.lbStart.Text = resources.GetString("lbStart.Text");
         this.lbStart.TextAlign = ((ContentAlignment)(resources.GetObject("lbStart.TextAlign")));
         this.lbStart.Visible = ((bool)(resources.GetObject("lbStart.Visible")));
         // 
         // lbEnd
         // 
         this.lbEnd.AccessibleDescription = resources.GetString("lbEnd.AccessibleDescription");
         this.lbEnd.AccessibleName = resources.GetString("lbEnd.AccessibleName");
         this.lbEnd.Anchor = ((AnchorStyles)(resources.GetObject("lbEnd.Anchor")));
         this.lbEnd.AutoSize = ((bool)(resources.GetObject("lbEnd.AutoSize")));
         this.lbEnd.Dock = ((DockStyle)(resources.GetObject("lbEnd.Dock")));
         this.lbEnd.Enabled = ((bool)(resources.GetObject("lbEnd.Enabled")));
         this.lbEnd.Font = ((Font)(resources.GetObject("lbEnd.Font")));
         this.lbEnd.Image = ((Image)(resources.GetObject("lbEnd.Image")));
         this.lbEnd.ImageAlign = ((ContentAlignment)(resources.GetObject("lbEnd.ImageAlign")));
         this.lbEnd.ImageIndex = ((int)(resources.GetObject("lbEnd.ImageIndex")));
         this.lbEnd.ImeMode = ((ImeMode)(resources.GetObject("lbEnd.ImeMode")));
         this.lbEnd.Location = ((System.Drawing.Point)(resources.GetObject("lbEnd.Location")));
         this.lbEnd.Name = "lbEnd";
         this.lbEnd.RightToLeft = ((RightToLeft)(resources.GetObject("lbEnd.RightToLeft")));
         this.lbEnd.Size = ((System.Drawing.Size)(resources.GetObject("lbEnd.Size")));
         this.lbEnd.TabIndex = ((int)(resources.GetObject("lbEnd.TabIndex")));
         this.lbEnd.Text = resources.GetString("lbEnd.Text");
         this.lbEnd.TextAlign = ((ContentAlignment)(resources.GetObject("lbEnd.TextAlign")));
         this.lbEnd.Visible = ((bool)(resources.GetObject("lbEnd.Visible")));
         // 
         // udEnd
         // 
         this.udEnd.AccessibleDescription = resources.GetString("udEnd.AccessibleDescription");
         this.udEnd.AccessibleName = resources.GetString("udEnd.AccessibleName");
         this.udEnd.Anchor = ((AnchorStyles)(resources.GetObject("udEnd.Anchor")));
         this.udEnd.Dock = ((DockStyle)(resources.GetObject("udEnd.Dock")));
         this.udEnd.Enabled = ((bool)(resources.GetObject("udEnd.Enabled")));
         this.udEnd.Font = ((Font)(resources.GetObject("udEnd.Font")));
         this.udEnd.ImeMode = ((ImeMode)(resources.GetObject("udEnd.ImeMode")));
         this.udEnd.Location = ((System.Drawing.Point)(resources.GetObject("udEnd.Location")));
         this.udEnd.Maximum = new System.Decimal(new int[] {
                                                              32767,
                                                              0,
                                                              0,
                                                              0});
         this.udEnd.Minimum = new System.Decimal(new int[] {
                                                              32768,
                                                              0,
                                                              0,
                                                              -2147483648});
         this.udEnd.Name = "udEnd";
         this.udEnd.RightToLeft = ((RightToLeft)(resources.GetObject("udEnd.RightToLeft")));
         this.udEnd.Size = ((System.Drawing.Size)(resources.GetObject("udEnd.Size")));
         this.udEnd.TabIndex = ((int)(resources.GetObject("udEnd.TabIndex")));
         this.udEnd.TextAlign = ((HorizontalAlignment)(resources.GetObject("udEnd.TextAlign")));
         this.udEnd.ThousandsSeparator = ((bool)(resources.GetObject("udEnd.ThousandsSeparator")));
         this.udEnd.UpDownAlign = ((LeftRightAlignment)(resources.GetObject("udEnd.UpDownAlign")));
         this.udEnd.Value = new System.Decimal(new int[] {
                                                            1,
                                                            0,
                                                            0,
                                                            0});
         this.udEnd.Visible = ((bool)(resources.GetObject("udEnd.Visible")));
         this.udEnd.ValueChanged += new EventHandler(this.udEnd_ValueChanged);
         // 
         // Array
         // 
         this.AcceptButton = this.btOK;
         this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
         this.AccessibleName = resources.GetString("$this.AccessibleName");
         this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
         this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
         this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
         this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
         this.BackgroundImage = ((Image)(resources.GetObject("$this.BackgroundImage")));
         this.CancelButton = this.btCancel;
         this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
         this.ControlBox = false;
         this.Controls.Add(this.lbEnd);
         this.Controls.Add(this.udEnd);
         this.Controls.Add(this.lbStart);
         this.Controls.Add(this.udStart);
         this.Controls.Add(this.cbDataType);
         this.Controls.Add(this.lbDataType);
         this.Controls.Add(this.btCancel);
         this.Controls.Add(this.btOK);
         this.Controls.Add(this.tbArray);
         this.Controls.Add(this.lbArrayName);
         this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
         this.Font = ((Font)(resources.GetObject("$this.Font")));
         this.FormBorderStyle = FormBorderStyle.FixedSingle;
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.ImeMode = ((ImeMode)(resources.GetObject("$this.ImeMode")));
         this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
         this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
         this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
         this.Name = "Array";
         this.RightToLeft = ((RightToLeft)(resources.GetObject("$this.RightToLeft")));
         this.ShowInTaskbar = false;
         this.SizeGripStyle = SizeGripStyle.Hide;
         this.StartPosition = ((FormStartPosition)(resources.GetObject("$this.StartPosition")));
         this.Text = resources.GetString("$this.Text");
         this.Load += new EventHandler(this.Array_Load);
         ((System.ComponentModel.ISupportInitialize)(this.udStart)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.udEnd)).EndInit();
         this.ResumeLayout(false);

      }
      #endregion

      #region Event Handlers
      private void Array_Load(object sender, EventArgs e) {
         if (!m_bEnableEdit) {
            cbDataType.Enabled = false;
            udStart.Enabled = false;
            udEnd.Enabled = false;
         }

         // Add data types to combo box
         cbDataType.Items.Clear();
         // Items are added in data type list order, so a combo index equals the data type index.
         for (int i = 0; i < m_VARFile.m_DataTypeCount; i++) {
            cbDataType.Items.Add(m_VARFile.m_stDataTypeList[i].m_strName);
         }

         // If new array, set defaults
         if (m_DataTypeIndex == -1) {
            tbArray.Text = "";
            cbDataType.Text = "INT";
            udStart.Value = 0;
            udEnd.Value = 1;
         }
         // If existing array, populate with current values
         else {
            tbArray.Text = m_VARFile.m_stDataTypeList[m_DataTypeIndex].m_strName;
            // m_usArrayType is itself an index into the same list, so the element type's name is
            // found by a second lookup.
            cbDataType.Text = m_VARFile.m_stDataTypeList[m_VARFile.m_stDataTypeList[m_DataTypeIndex].m_usArrayType].m_strName;

            // For arrays m_sSubItemsInfo holds the start index, while for structures (see
            // btOK_Click) it holds the sub-item count.
            Decimal decStart = (Decimal)m_VARFile.m_stDataTypeList[m_DataTypeIndex].m_sSubItemsInfo;
            // Make sure that start is within signed 16 bit range
            if (decStart > Int16.MaxValue) {
               decStart = Int16.MaxValue;
            }
            else if (decStart < Int16.MinValue) {
               decStart = Int16.MinValue;
            }
            Decimal decLength = m_VARFile.m_stDataTypeList[m_DataTypeIndex].m_usArraySize;
            if (decLength > UInt16.MaxValue) {
               decLength = UInt16.MaxValue;
            }
            // For example, start 10 and size 5 give end 14, and start -2 and size 4 give end 1.
            Decimal decEnd = decStart + decLength - 1;
            // Make sure end is within signed 16 bit range
            // (if it exceeds the range, the array definition is incorrect anyway)
            if (decEnd > Int16.MaxValue) {
               decEnd = Int16.MaxValue;
            }
            else if (decEnd < Int16.MinValue) {
               decEnd = Int16.MinValue;
            }
            // Start is set before end because udStart's ValueChanged handler moves udEnd's Minimum
            // and Maximum to suit the new start.
            udStart.Value = decStart;
            udEnd.Value = decEnd;
         }

         // Update minimum and maximum values for start and end
         udStart_ValueChanged();
         udEnd_ValueChanged();
      }

      /// <summary>
      /// Names that map in m_TblDataTypes to an index below m_StandardDataTypesCount are rejected
      /// silently; the text is selected so the user can retype it.
      /// </summary>
      private void btOK_Click(object sender, EventArgs e) {
         // Refuse to overwrite standard data types
         if ((m_VARFile.m_TblDataTypes.ContainsKey(tbArray.Text)) &&
                     (((int)m_VARFile.m_TblDataTypes[tbArray.Text]) < m_VARFile.m_StandardDataTypesCount)) {
            tbArray.SelectAll();
            tbArray.Focus();
            return;
         }

         // Put data in array
         string[] strDataArray = {tbArray.Text, udStart.Text, udEnd.Text, cbDataType.Text};

         // Check for data type changed
         bool bExists = false;
         int iIndex = 0;
         for (int i = 0; i < m_VARFile.m_DataTypeCount; i++) {
            if (strDataArray[0] == m_VARFile.m_stDataTypeList[i].m_strName) {
               bExists = true;
               iIndex = i;
               break;
            }
         }
         if (bExists) {
            // Can't change type if used by entry
            for (int i = 0; i < m_VAREntryList.Length; i++) {
               if (m_VAREntryList[i].m_usDataType == iIndex) {
                  MessageBox.Show(m_rmString.GetString("VAR_MSG_STRUCTURE_USED"), m_rmString.GetString("VAR_TITLE_STRUCTURE_ERROR"));
                  return;
               }
            }

            // Can't change to type if used by any structure
            bool bDisallow = false;
            // The !bDisallow test is what ends the outer loop, since the inner break only leaves
            // the sub-item loop.
            for (int i = 0; (!bDisallow) && (i < m_VARFile.m_DataTypeCount); i++) {
               if (iIndex != i) {
                  // For arrays
                  if (m_VARFile.m_stDataTypeList[i].m_usArraySize != 0) {
                     if (m_VARFile.m_stDataTypeList[i].m_usArrayType == iIndex) {
                        bDisallow = true;
                        break;
                     }
                  }
                  // For structures
                  else {
                     for (int j = 0; j < m_VARFile.m_stDataTypeList[i].m_sSubItemsInfo; j++) {
                        if (m_VARFile.m_stDataTypeList[i].m_stSubItems[j].m_usDataType == iIndex) {
                           bDisallow = true;
                           break;
                        }
                     }
                  }
               }
            }
            if (bDisallow) {
               MessageBox.Show(m_rmString.GetString("VAR_MSG_USED_DATA"), m_rmString.GetString("VAR_TITLE_STRUCTURE_ERROR"));
               return;
            }
         }

         // Add data type. If successful, close form.
         if (m_VARFile.AddDataType(true, strDataArray, out m_DataTypeModified, out m_DataTypeIndex)) {
            DialogResult = DialogResult.OK;
            Close();
         }
      }

      /// <summary>
      /// Keeps control keys, letters, digits, underscore and any character above 255. Everything
      /// else, such as space or '-', is swallowed.
      /// </summary>
      private void tbArray_KeyPress(object sender, KeyPressEventArgs e) {
         if ((Char.IsControl(e.KeyChar)) ||
            (Char.IsLetterOrDigit(e.KeyChar)) ||
            (e.KeyChar == '_') ||
            (e.KeyChar > (Char)255)) {
            return;
         }

         e.Handled = true;
      }

      private void udStart_ValueChanged(object sender, EventArgs e) {
         udStart_ValueChanged();
      }

      /// <summary>
      /// The end index may not be below the start, and it may be at most 32767 above it, capped at
      /// 32767. Start -100 allows ends -100 to 32667; start 5 allows 5 to 32767.
      /// </summary>
      private void udStart_ValueChanged() {
         udEnd.Minimum = udStart.Value;
         Decimal decMax = udStart.Value + Int16.MaxValue;
         if (decMax > Int16.MaxValue) {
            decMax = Int16.MaxValue;
         }
         udEnd.Maximum = decMax;
      }

      private void udEnd_ValueChanged(object sender, EventArgs e) {
         udEnd_ValueChanged();
      }

      /// <summary>
      /// This mirrors udStart_ValueChanged: the start index may be at most the end, and at least
      /// end minus 32767, floored at -32768. For example, end 100 allows starts -32667 to 100.
      /// </summary>
      private void udEnd_ValueChanged() {
         udStart.Maximum = udEnd.Value;
         Decimal decMin = udEnd.Value - Int16.MaxValue;
         if (decMin < Int16.MinValue) {
            decMin = Int16.MinValue;
         }
         udStart.Minimum = decMin;
      }
      #endregion
   }
}
