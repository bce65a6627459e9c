/*
 * Shows a dialog for viewing, creating or editing a structure data type of a VAR file, with a name
 * box and a grid of member names and member data types. The caller constructs the form, sets
 * m_DataTypeIndex (-1 for a new structure), calls Initialize with the VAR file and its entries,
 * and then shows the form. Initialize builds the grid table, and the Load handler fills it from
 * the selected data type. On OK the name and members are flattened into one string array and
 * passed to the VAR file's AddDataType. This only happens when the name is not a standard type and
 * any existing type with that name is not referenced by a VAR entry or another data type.
 */
using System; 
using System.Drawing; 
using System.Collections; 
using System.Windows.Forms; 
using System.ComponentModel; 
using System.Data; 
using System.Resources; 
namespace BradeVel.Drivers.PRIVATO
{ 
  public class DataType :  Form 
  { 
    //Form is a base class for all Windows Forms objects. Description of the class is in the MSDN documentation. 
    public DataType() 
    { 
      InitializeComponent(); 
      dgDataTypeMembers.SetDataBinding(m_DataTypeMembersTable,""); 
      m_DataTypeModified = false;
	  // Message and title texts come from the resource set named after this namespace plus
	  // ".String" in this assembly, which gives BradeVel.Drivers.PRIVATO.String; Initialize and
	  // btOK_Click read from it.
	  string root = string.Format("{0}.String", this.GetType().Namespace);
	  m_rmString = new ResourceManager(root, System.Reflection.Assembly.GetExecutingAssembly());        
    } 

    private System.Windows.Forms.Label lbDataTypeName;
    private System.Windows.Forms.DataGrid dgDataTypeMembers;
    private System.Windows.Forms.Label lbMembersList;
    private System.ComponentModel.Container components = null;
    private System.Windows.Forms.Button btCancel;
    private System.Windows.Forms.Button btOK;
    private System.Windows.Forms.TextBox tbDataType;
       
    /// <summary>
    /// Stays false unless a successful OK lets AddDataType set it through its out parameter.
    /// </summary>
    public bool m_DataTypeModified; 
    /// <summary>
    /// Set by the caller before showing: -1 opens an empty form for a new structure, and a valid
    /// index loads that data type; after a successful OK it holds the index AddDataType returned.
    /// </summary>
    public int m_DataTypeIndex; 
       
    //The DataTable we need to store information about data types 
    private DataTable m_DataTypeMembersTable; 

    //The source variable file. 
    private VARFile m_VARFile; 
    /// <summary>
    /// Private copy of the VAR entries, scanned on OK to refuse changing a structure that an entry
    /// uses.
    /// </summary>
    private VAREntry[] m_VAREntryList;
    private ResourceManager m_rmString;
    /// <summary>
    /// False puts the form in view mode.
    /// </summary>
    private bool m_bEnableEdit = true;
    /// <summary>
    /// One ComboData per data type of the VAR file, in list order; these are the choices of the
    /// member type column.
    /// </summary>
    private ArrayList m_ComboDataList;
    //Created to force reordering the combobox by data types         
    public class ComboData 
    { 
      /// <summary>
      /// Wraps a type name so the combo box can bind DisplayMember and ValueMember to the DataType
      /// property, which ToString also returns.
      /// </summary>
      private String m_DataType;                
      public ComboData(String dataType) 
      { 
        m_DataType = dataType; 
      } 

      public String DataType 
      { 
        get{return m_DataType;} 
        set{m_DataType = value;} 
      } 

      public override String ToString() 
      { 
        return DataType; 
      } 
    } 

    /// <summary>
    /// Must run before the form is shown, because the Load handler reads m_VARFile and the table
    /// that InitGrid creates.
    /// </summary>
    public void Initialize(VARFile VARFileInstance, VAREntry[] VAREntryList, bool bEnableEdit) 
    { 
      m_VARFile = VARFileInstance; 

      // The entries go into a new array of the same length, so later reassigning slots of the
      // caller's array does not change what OK checks against.
      m_VAREntryList = new VAREntry[VAREntryList.Length]; 
      VAREntryList.CopyTo(m_VAREntryList, 0); 

      m_bEnableEdit = bEnableEdit; 

      //If we can't edit the VAR file, we must open this window in view mode. 
      if(m_bEnableEdit == false) 
      { 
        // In view mode the title gets a view suffix, the name box is disabled, and OK is both
        // disabled and hidden, so only Cancel, relabelled as close, ends the dialog.
        Text += " - " + m_rmString.GetString("VAR_EDIT_VIEW");
        tbDataType.Enabled = false; 
        btOK.Enabled = false; 
        btOK.Visible = false; 
		btCancel.Text = m_rmString.GetString("VAR_TITLE_CLOSE");
      } 

      // The same flag disables the grid's cell editors.
      InitGrid(bEnableEdit); 
    } 

    private void InitGrid(bool bEnableEdit) 
    { 
      //We create a DataTable with two columns - Name and Data Type 
      m_DataTypeMembersTable = new DataTable("m_DataTypeMembersTable"); 

      DataColumn nameColumn = new DataColumn("Name", System.Type.GetType("System.String")); 
      DataColumn dataTypeColumn = new DataColumn("Data Type", System.Type.GetType("System.String")); 

      // New rows added through the grid start as a member called Name of type INT.
      nameColumn.DefaultValue = "Name"; 
      dataTypeColumn.DefaultValue = "INT"; 

      m_DataTypeMembersTable.Columns.Add(nameColumn); 
      m_DataTypeMembersTable.Columns.Add(dataTypeColumn); 

      m_ComboDataList = new ArrayList(); 
      // Every data type in the list becomes a choice, so a member may be of any existing type,
      // including another structure.
      for(uint i = 0; i < m_VARFile.m_DataTypeCount; i++) 
      { 
        m_ComboDataList.Add(new ComboData(m_VARFile.m_stDataTypeList[i].m_strName)); 
      } 

      //Here we create a DataGridTableStyle - the appearance of the DataGrid - with a DataGridTextBoxColumn for the member name 
      //and a DataGridComboBoxColumn for the member data type. 
      DataGridTableStyle MyDataGridTableStyle = new DataGridTableStyle(); 
      MyDataGridTableStyle.RowHeadersVisible = true; 
      MyDataGridTableStyle.RowHeaderWidth = 20; 

      DataGridTextBoxColumn DataTypeNameColumn = new DataGridTextBoxColumn(); 
      DataTypeNameColumn.MappingName = "Name"; 
      DataTypeNameColumn.HeaderText = "Name"; 
      DataTypeNameColumn.Width = 135; 
      DataTypeNameColumn.TextBox.BackColor = Color.White; 
      DataTypeNameColumn.TextBox.Enabled = bEnableEdit; 
      // Member names are capped at VARFile.VAR_MEMBER_NAME_MAX characters while typing.
      DataTypeNameColumn.TextBox.MaxLength = VARFile.VAR_MEMBER_NAME_MAX; 

      MyDataGridTableStyle.GridColumnStyles.Add(DataTypeNameColumn); 

      DataGridComboBoxColumn DataTypeDataTypeColumn = new DataGridComboBoxColumn(); 
      DataTypeDataTypeColumn.comboBox.Parent = this; 
      DataTypeDataTypeColumn.comboBox.DataSource = m_ComboDataList; 
      DataTypeDataTypeColumn.comboBox.DisplayMember = "DataType"; 
      // Display and value both come from DataType, so the cell stores the type name string, which
      // matches the string Data Type column.
      DataTypeDataTypeColumn.comboBox.ValueMember = "DataType"; 
      DataTypeDataTypeColumn.comboBox.Enabled = bEnableEdit; 
      DataTypeDataTypeColumn.MappingName = "Data Type"; 
      DataTypeDataTypeColumn.HeaderText = "Data Type"; 
      DataTypeDataTypeColumn.Width = 140; 

      MyDataGridTableStyle.GridColumnStyles.Add(DataTypeDataTypeColumn); 

      dgDataTypeMembers.TableStyles.Clear(); 
      dgDataTypeMembers.TableStyles.Add(MyDataGridTableStyle); 

      dgDataTypeMembers.DataSource = m_DataTypeMembersTable; 

      // The style's MappingName must equal the DataTable's name, "m_DataTypeMembersTable", or the
      // grid ignores the style and shows default columns.
      MyDataGridTableStyle.MappingName = "m_DataTypeMembersTable"; 
    } 

    /// <summary> 
    /// Clean up any resources being used. 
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

    #region Windows Form Designer generated code 
    private void InitializeComponent() 
    { 
		System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DataType));
      this.lbDataTypeName = new System.Windows.Forms.Label();
      this.dgDataTypeMembers = new System.Windows.Forms.DataGrid();
      this.lbMembersList = new System.Windows.Forms.Label();
      this.btCancel = new System.Windows.Forms.Button();
      this.btOK = new System.Windows.Forms.Button();
      this.tbDataType = new System.Windows.Forms.TextBox();
      ((System.ComponentModel.ISupportInitialize)(this.dgDataTypeMembers)).BeginInit();
      this.SuspendLayout();
      // 
      // lbDataTypeName
      // 
      this.lbDataTypeName.AccessibleDescription = resources.GetString("lbDataTypeName.AccessibleDescription");
      this.lbDataTypeName.AccessibleName = resources.GetString("lbDataTypeName.AccessibleName");
      this.lbDataTypeName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbDataTypeName.Anchor")));
      this.lbDataTypeName.AutoSize = ((bool)(resources.GetObject("lbDataTypeName.AutoSize")));
      this.lbDataTypeName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbDataTypeName.Dock")));
      this.lbDataTypeName.Enabled = ((bool)(resources.GetObject("lbDataTypeName.Enabled")));
      this.lbDataTypeName.Font = ((System.Drawing.Font)(resources.GetObject("lbDataTypeName.Font")));
      this.lbDataTypeName.Image = ((System.Drawing.Image)(resources.GetObject("lbDataTypeName.Image")));
      this.lbDataTypeName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbDataTypeName.ImageAlign")));
      this.lbDataTypeName.ImageIndex = ((int)(resources.GetObject("lbDataTypeName.ImageIndex")));
      this.lbDataTypeName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbDataTypeName.ImeMode")));
      this.lbDataTypeName.Location = ((System.Drawing.Point)(resources.GetObject("lbDataTypeName.Location")));
      this.lbDataTypeName.Name = "lbDataTypeName";
      this.lbDataTypeName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbDataTypeName.RightToLeft")));
      this.lbDataTypeName.Size = ((System.Drawing.Size)(resources.GetObject("lbDataTypeName.Size")));
      this.lbDataTypeName.TabIndex = ((int)(resources.GetObject("lbDataTypeName.TabIndex")));
      this.lbDataTypeName.Text = resources.GetString("lbDataTypeName.Text");
      this.lbDataTypeName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbDataTypeName.TextAlign")));
      this.lbDataTypeName.Visible = ((bool)(resources.GetObject("lbDataTypeName.Visible")));
      // 
      // dgDataTypeMembers
      // 
      this.dgDataTypeMembers.AccessibleDescription = resources.GetString("dgDataTypeMembers.AccessibleDescription");
      this.dgDataTypeMembers.AccessibleName = resources.GetString("dgDataTypeMembers.AccessibleName");
      this.dgDataTypeMembers.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dgDataTypeMembers.Anchor")));
      this.dgDataTypeMembers.BackgroundColor = System.Drawing.SystemColors.ControlDark;
      this.dgDataTypeMembers.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dgDataTypeMembers.BackgroundImage")));
      this.dgDataTypeMembers.CaptionFont = ((System.Drawing.Font)(resources.GetObject("dgDataTypeMembers.CaptionFont")));
      this.dgDataTypeMembers.CaptionText = resources.GetString("dgDataTypeMembers.CaptionText");
      this.dgDataTypeMembers.CaptionVisible = false;
      this.dgDataTypeMembers.DataMember = "";
      this.dgDataTypeMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dgDataTypeMembers.Dock")));
      this.dgDataTypeMembers.Enabled = ((bool)(resources.GetObject("dgDataTypeMembers.Enabled")));
      this.dgDataTypeMembers.Font = ((System.Drawing.Font)(resources.GetObject("dgDataTypeMembers.Font")));
      this.dgDataTypeMembers.GridLineColor = System.Drawing.SystemColors.ControlDark;
      this.dgDataTypeMembers.HeaderForeColor = System.Drawing.SystemColors.ControlText;
      this.dgDataTypeMembers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dgDataTypeMembers.ImeMode")));
      this.dgDataTypeMembers.Location = ((System.Drawing.Point)(resources.GetObject("dgDataTypeMembers.Location")));
      this.dgDataTypeMembers.Name = "dgDataTypeMembers";
      this.dgDataTypeMembers.PreferredColumnWidth = 130;
      this.dgDataTypeMembers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dgDataTypeMembers.RightToLeft")));
      this.dgDataTypeMembers.Size = ((System.Drawing.Size)(resources.GetObject("dgDataTypeMembers.Size")));
      this.dgDataTypeMembers.TabIndex = ((int)(resources.GetObject("dgDataTypeMembers.TabIndex")));
      this.dgDataTypeMembers.Visible = ((bool)(resources.GetObject("dgDataTypeMembers.Visible")));
      // 
      // lbMembersList
      // 
      this.lbMembersList.AccessibleDescription = resources.GetString("lbMembersList.AccessibleDescription");
      this.lbMembersList.AccessibleName = resources.GetString("lbMembersList.AccessibleName");
      this.lbMembersList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbMembersList.Anchor")));
      this.lbMembersList.AutoSize = ((bool)(resources.GetObject("lbMembersList.AutoSize")));
      this.lbMembersList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbMembersList.Dock")));
      this.lbMembersList.Enabled = ((bool)(resources.GetObject("lbMembersList.Enabled")));
      this.lbMembersList.Font = ((System.Drawing.Font)(resources.GetObject("lbMembersList.Font")));
      this.lbMembersList.Image = ((System.Drawing.Image)(resources.GetObject("lbMembersList.Image")));
      this.lbMembersList.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbMembersList.ImageAlign")));
      this.lbMembersList.ImageIndex = ((int)(resources.GetObject("lbMembersList.ImageIndex")));
      this.lbMembersList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbMembersList.ImeMode")));
      this.lbMembersList.Location = ((System.Drawing.Point)(resources.GetObject("lbMembersList.Location")));
      this.lbMembersList.Name = "lbMembersList";
      this.lbMembersList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbMembersList.RightToLeft")));
      this.lbMembersList.Size = ((System.Drawing.Size)(resources.GetObject("lbMembersList.Size")));
      this.lbMembersList.TabIndex = ((int)(resources.GetObject("lbMembersList.TabIndex")));
      this.lbMembersList.Text = resources.GetString("lbMembersList.Text");
      this.lbMembersList.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbMembersList.TextAlign")));
      this.lbMembersList.Visible = ((bool)(resources.GetObject("lbMembersList.Visible")));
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
      this.btCancel.Visible = ((bool)(resources.GetObject("btCancel.Visible")));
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
      this.btOK.Visible = ((bool)(resources.GetObject("btOK.Visible")));
      this.btOK.Click += new System.EventHandler(this.btOK_Click);
      // 
      // tbDataType
      // 
      this.tbDataType.AccessibleDescription = resources.GetString("tbDataType.AccessibleDescription");
      this.tbDataType.AccessibleName = resources.GetString("tbDataType.AccessibleName");
      this.tbDataType.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tbDataType.Anchor")));
      this.tbDataType.AutoSize = ((bool)(resources.GetObject("tbDataType.AutoSize")));
      this.tbDataType.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbDataType.BackgroundImage")));
      this.tbDataType.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tbDataType.Dock")));
      this.tbDataType.Enabled = ((bool)(resources.GetObject("tbDataType.Enabled")));
      this.tbDataType.Font = ((System.Drawing.Font)(resources.GetObject("tbDataType.Font")));
      this.tbDataType.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tbDataType.ImeMode")));
      this.tbDataType.Location = ((System.Drawing.Point)(resources.GetObject("tbDataType.Location")));
      this.tbDataType.MaxLength = ((int)(resources.GetObject("tbDataType.MaxLength")));
      this.tbDataType.Multiline = ((bool)(resources.GetObject("tbDataType.Multiline")));
      this.tbDataType.Name = "tbDataType";
      this.tbDataType.PasswordChar = ((char)(resources.GetObject("tbDataType.PasswordChar")));
      this.tbDataType.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tbDataType.RightToLeft")));
      this.tbDataType.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("tbDataType.ScrollBars")));
      this.tbDataType.Size = ((System.Drawing.Size)(resources.GetObject("tbDataType.Size")));
      this.tbDataType.TabIndex = ((int)(resources.GetObject("tbDataType.TabIndex")));
      this.tbDataType.Text = resources.GetString("tbDataType.Text");
      this.tbDataType.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("tbDataType.TextAlign")));
      this.tbDataType.Visible = ((bool)(resources.GetObject("tbDataType.Visible")));
      this.tbDataType.WordWrap = ((bool)(resources.GetObject("tbDataType.WordWrap")));
      this.tbDataType.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbDataTypeName_KeyPress);
      // 
      // DataType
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
      this.Controls.Add(this.tbDataType);
      this.Controls.Add(this.btCancel);
      this.Controls.Add(this.btOK);
      this.Controls.Add(this.lbMembersList);
      this.Controls.Add(this.dgDataTypeMembers);
      this.Controls.Add(this.lbDataTypeName);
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
      this.Name = "DataType";
      this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
      this.ShowInTaskbar = false;
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
      this.Text = resources.GetString("$this.Text");
      this.Load += new System.EventHandler(this.DataType_Load);
      ((System.ComponentModel.ISupportInitialize)(this.dgDataTypeMembers)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    /// <summary>
    /// Filters keys typed into the name box. For example '-' (0x2D) and space are swallowed,
    /// Backspace passes as a control character, and any character above 0xFF passes unchecked.
    /// </summary>
    private void tbDataTypeName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) 
    { 
      //Among the first 256 symbols only control characters, letters, digits and underscore are allowed
      if (Char.IsControl(e.KeyChar)==false &&
        Char.IsLetterOrDigit(e.KeyChar)==false &&
        e.KeyChar != '_' &&
        e.KeyChar<=0xFF) 
      {
        e.Handled = true;
      }
    } 

    private void DataType_Load(object sender, System.EventArgs e) 
    { 
      // The table is cleared first so that reloading the form never duplicates member rows.
      m_DataTypeMembersTable.Clear(); 

      // The grid starts editable and white; view mode then turns it grey and disabled.
      dgDataTypeMembers.Enabled = true; 
      dgDataTypeMembers.BackColor = System.Drawing.Color.White; 
      dgDataTypeMembers.AlternatingBackColor = System.Drawing.Color.White; 

      //If we are in edit mode, we can work with this window. Otherwise, we can't change anything. 
      if(m_bEnableEdit == false)  
      { 
        dgDataTypeMembers.Enabled = false; 
        dgDataTypeMembers.BackColor = System.Drawing.SystemColors.Control; 
        dgDataTypeMembers.AlternatingBackColor = System.Drawing.SystemColors.Control; 
      } 

      //If there is such data type, we add all its members to the grid. 
      if(m_DataTypeIndex < m_VARFile.m_DataTypeCount) 
      { 
        // For -1 the name box is emptied and the grid stays empty. An index at or beyond the data
        // type count skips this block and leaves the name box with its designer text.
        if(m_DataTypeIndex == -1) //if we are adding a structure 
        { 
          tbDataType.Text = ""; 
          return; 
        } 

        tbDataType.Text = m_VARFile.m_stDataTypeList[m_DataTypeIndex].m_strName; 

        //If this is a structure, we add all the members. 
        if((m_VARFile.m_stDataTypeList[m_DataTypeIndex].m_usArraySize == 0) &&   
            (m_VARFile.m_stDataTypeList[m_DataTypeIndex].m_sSubItemsInfo > 0)) 
        { 
          // Only types with array size 0 and a positive sub-item count are listed as structures;
          // arrays and types without members show just their name.
          foreach(VARSubItem stSubItem in m_VARFile.m_stDataTypeList[m_DataTypeIndex].m_stSubItems) 
          { 
            DataRow workRow = m_DataTypeMembersTable.NewRow(); 
            String strSubItemName = stSubItem.m_strName; 
            // A member's type is held as an index into the data type list and shown by name, so
            // m_usDataType 0 shows the name of the first list entry.
            String strSubItemType = m_VARFile.m_stDataTypeList[stSubItem.m_usDataType].m_strName; 

            workRow["Name"] = strSubItemName; 
            workRow["Data Type"] = strSubItemType; 
            //Add the row.            
            m_DataTypeMembersTable.Rows.Add(workRow); 

            //If we are editing a standard data type, we must not have any opportunity to edit this structure. 
            if((m_DataTypeIndex < m_VARFile.m_StandardDataTypesCount) || (m_bEnableEdit == false)) 
            { 
              // Standard types, with an index below m_StandardDataTypesCount, stay read-only even
              // in edit mode; this runs once per member with the same result each time.
              dgDataTypeMembers.Enabled = false; 
              dgDataTypeMembers.BackColor = System.Drawing.SystemColors.Control; 
              dgDataTypeMembers.AlternatingBackColor = System.Drawing.SystemColors.Control; 
            } 
            //Enabled in EditVAR mode
            else 
            { 
              dgDataTypeMembers.Enabled = true; 
              dgDataTypeMembers.BackColor = System.Drawing.Color.White; 
              dgDataTypeMembers.AlternatingBackColor = System.Drawing.Color.White; 
            } 
          } 
        } 
      } 
    } 
    //When OK button is pressed, we add the structure to the structure list. 
    private void btOK_Click(object sender, System.EventArgs e) 
    { 
      //Count the structure members 
      int subItemsCount = m_DataTypeMembersTable.Rows.Count; 

      //We create an array of strings that store the information about the structure - its name, member names and data types. 
      String[] strStructDescription = new String[1 + subItemsCount * 2]; 

      //Copy the structure name. 
      strStructDescription[0] = tbDataType.Text; 

      //Copy each member data type and name. 
      for(int i = 0; i < subItemsCount; i++) 
      { 
        //Member name. 
        strStructDescription[i*2 + 1] = m_DataTypeMembersTable.Rows[i]["Name"].ToString(); 

        //Member data type. 
        strStructDescription[i*2 + 2] = m_DataTypeMembersTable.Rows[i]["Data Type"].ToString(); 
      } 

      //If such data type already exists and it is a standard data type, we can not change it, we must select 
      //another name. 
      if(m_VARFile.m_TblDataTypes.ContainsKey(tbDataType.Text) && ((int)m_VARFile.m_TblDataTypes[tbDataType.Text] < m_VARFile.m_StandardDataTypesCount)) 
      { 
        // A name that maps in m_TblDataTypes to a standard type is refused without a message: the
        // text is selected and focused so it can be retyped.
        tbDataType.SelectAll(); 
        tbDataType.Focus(); 
        return; 
      } 

      //if such data type already exists 
      bool bDataExists = false; 
      int iDataIndex = 0; 

      // search the array of data types 
      for ( int i=0; i<m_VARFile.m_DataTypeCount; i++ ) 
      { 
        // Names are compared exactly and case-sensitively; a match means an existing type is being
        // redefined, and its index drives the usage checks below.
        if ( strStructDescription[0] == m_VARFile.m_stDataTypeList[i].m_strName ) 
        { 
          // if the data type is found in the used data types, save the index of it 
          bDataExists = true; 
          iDataIndex = i; 
          break; 
        } 
      } 

      //if there is a data type with that name, check if this structure used in the VAR file. 
      if(bDataExists) 
      { 
        for(int i = 0; i < m_VAREntryList.Length; i++) 
        { 
          // Any VAR entry of that type blocks the change with a message, and the form stays open.
          if(m_VAREntryList[i].m_usDataType == iDataIndex) 
          { 
            MessageBox.Show(m_rmString.GetString("VAR_MSG_STRUCTURE_USED"), m_rmString.GetString("VAR_TITLE_STRUCTURE_ERROR")); 
            return; 
          } 
        } 

        //We also must make a check, if this data type is used in other data types - both by arrays and other struct members. 
        bool bIsUsed = false; 

        // Scans every other data type, both arrays whose element type is iDataIndex and non-array
        // types with a sub-item of that type. The inner break only leaves the member loop, so the
        // bIsUsed test in this loop's condition stops the outer scan.
        for(int i = 0; (bIsUsed == false) && (i < m_VARFile.m_DataTypeCount); i++) 
        { 
          if(iDataIndex != i) 
          { 
            //Case 1) If this is an array of elements. 
            if(m_VARFile.m_stDataTypeList[i].m_usArraySize != 0) 
            { 
              if(m_VARFile.m_stDataTypeList[i].m_usArrayType == iDataIndex) 
              { 
                bIsUsed = true; 
                break; 
              } 
            } 
            //Case 2) if this is a standard or structure data type. 
            else 
            { 
              for(int j = 0; j < m_VARFile.m_stDataTypeList[i].m_sSubItemsInfo; j++) 
              { 
                if(m_VARFile.m_stDataTypeList[i].m_stSubItems[j].m_usDataType == iDataIndex) 
                { 
                  bIsUsed = true; 
                  break; 
                } 
              } 
            } 
          } 
        } 

        if(bIsUsed) 
        { 
          MessageBox.Show(m_rmString.GetString("VAR_MSG_USED_DATA"), m_rmString.GetString("VAR_TITLE_STRUCTURE_ERROR")); 
          return; 
        } 
      } 

      //Finally, add the structure. 
      if(m_VARFile.AddDataType(false, strStructDescription, out m_DataTypeModified, out m_DataTypeIndex)) 
      { 
        // The description passed to AddDataType is the name followed by name/type pairs. Two
        // members give five strings: [0] structure name, [1] first member name, [2] its type, [3]
        // second member name, [4] its type. The dialog returns OK and closes only when AddDataType
        // returns true; otherwise it stays open.
        DialogResult = DialogResult.OK; 
        Close(); 
      } 
    } 
  } 
} 
