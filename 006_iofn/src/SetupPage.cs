using System;
using System.Globalization;
using System.Windows.Forms;
using BradeVel.IODriver.Library;

namespace iofn
{
	/// <summary>
	/// 設定画面: the list of the units with their slot numbers; add, change and delete a unit.
	/// Its controls are moved onto the host's tab page; each edit is written into the project
	/// through NeedToUpdateNode / NeedToDeleteNode.
	/// </summary>
	internal class SetupPage : System.Windows.Forms.Form
	{
		private const string UNIT_INFO = "UnitInfo";
		private static readonly string[] CATEGORY_NAME = { "", "CatIn", "CatOut", "CatInOut", "CatAnalog", "CatCounter" };

		/// <summary>driver</summary>
		private IodManager manager = null;
		/// <summary>root node: the driver and its units as the project holds them</summary>
		internal IOTreeNode rootNode = null;

		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label lbUnits;
		private System.Windows.Forms.ListBox lstUnits;
		private System.Windows.Forms.Label lbType;
		private System.Windows.Forms.ComboBox cbType;
		private System.Windows.Forms.Label lbUnitInfo;
		private System.Windows.Forms.Label lbSlot;
		private System.Windows.Forms.TextBox tbSlot;
		private System.Windows.Forms.Button btAdd;
		private System.Windows.Forms.Button btChange;
		private System.Windows.Forms.Button btDelete;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetupPage));
			this.lbUnits = new System.Windows.Forms.Label();
			this.lstUnits = new System.Windows.Forms.ListBox();
			this.lbType = new System.Windows.Forms.Label();
			this.cbType = new System.Windows.Forms.ComboBox();
			this.lbUnitInfo = new System.Windows.Forms.Label();
			this.lbSlot = new System.Windows.Forms.Label();
			this.tbSlot = new System.Windows.Forms.TextBox();
			this.btAdd = new System.Windows.Forms.Button();
			this.btChange = new System.Windows.Forms.Button();
			this.btDelete = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// lbUnits
			resources.ApplyResources(this.lbUnits, "lbUnits");
			this.lbUnits.Name = "lbUnits";
			// lstUnits
			resources.ApplyResources(this.lstUnits, "lstUnits");
			this.lstUnits.Name = "lstUnits";
			this.lstUnits.SelectedIndexChanged += new System.EventHandler(this.lstUnits_SelectedIndexChanged);
			// lbType
			resources.ApplyResources(this.lbType, "lbType");
			this.lbType.Name = "lbType";
			// cbType
			this.cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cbType, "cbType");
			this.cbType.Name = "cbType";
			this.cbType.SelectedIndexChanged += new System.EventHandler(this.cbType_SelectedIndexChanged);
			// lbUnitInfo
			resources.ApplyResources(this.lbUnitInfo, "lbUnitInfo");
			this.lbUnitInfo.Name = "lbUnitInfo";
			// lbSlot
			resources.ApplyResources(this.lbSlot, "lbSlot");
			this.lbSlot.Name = "lbSlot";
			// tbSlot
			resources.ApplyResources(this.tbSlot, "tbSlot");
			this.tbSlot.Name = "tbSlot";
			// btAdd
			resources.ApplyResources(this.btAdd, "btAdd");
			this.btAdd.Name = "btAdd";
			this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
			// btChange
			resources.ApplyResources(this.btChange, "btChange");
			this.btChange.Name = "btChange";
			this.btChange.Click += new System.EventHandler(this.btChange_Click);
			// btDelete
			resources.ApplyResources(this.btDelete, "btDelete");
			this.btDelete.Name = "btDelete";
			this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
			// SetupPage
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.lbUnits);
			this.Controls.Add(this.lstUnits);
			this.Controls.Add(this.lbType);
			this.Controls.Add(this.cbType);
			this.Controls.Add(this.lbUnitInfo);
			this.Controls.Add(this.lbSlot);
			this.Controls.Add(this.tbSlot);
			this.Controls.Add(this.btAdd);
			this.Controls.Add(this.btChange);
			this.Controls.Add(this.btDelete);
			this.Name = "SetupPage";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// constructor.
		/// </summary>
		/// <param name="tabPage">tab page</param>
		/// <param name="manager">driver</param>
		/// <param name="rootNode">root node</param>
		public SetupPage(Control tabPage, IodManager manager, IOTreeNode rootNode)
		{
			InitializeComponent();
			this.manager = manager;
			this.rootNode = rootNode;
			// the unit types in the order of the unit table
			foreach(stUnit u in manager.UNIT)
			{
				cbType.Items.Add(u.name);
			}
			cbType.SelectedIndex = 0;
			// Once added, the controls leave this form and live on the tab page, which is why
			// IodManager.Clear empties that page.
			Control[] controlArray = new Control[this.Controls.Count];
			this.Controls.CopyTo(controlArray, 0);
			tabPage.Controls.AddRange(controlArray);
		}

		/// <summary>
		/// display data: one line a unit, its slot number and name, in tree order
		/// </summary>
		public void DisplayData()
		{
			if(rootNode == null){ return; }
			int sel = lstUnits.SelectedIndex;
			lstUnits.BeginUpdate();
			lstUnits.Items.Clear();
			foreach(IOTreeNode node in rootNode.Children)
			{
				lstUnits.Items.Add(((Module)node.Data).GetCaption(IodManagerBase.CaptionType.Editor));
			}
			lstUnits.EndUpdate();
			lstUnits.SelectedIndex = Math.Min(sel, lstUnits.Items.Count - 1);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// root node.
		/// </summary>
		public IOTreeNode RootNode
		{
			get{ return rootNode; }
			set
			{
				rootNode = value;
				DisplayData();
			}
		}

		/// <summary>
		/// The slot number typed on the page. An empty box or anything but digits is refused with
		/// its message.
		/// </summary>
		private bool GetSlot(out int slot)
		{
			string text = tbSlot.Text.Trim();
			slot = 0;
			string error = null;
			if(text.Length == 0){ error = IodManager.ERR_NUM_INPUT; }
			else if(!int.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out slot)){ error = IodManager.ERR_NUM_INVALID; }
			if(error == null){ return true; }
			MessageBox.Show(tbSlot.FindForm(), manager.m_rm.GetString(error), manager.GetDriverName(CultureInfo.CurrentUICulture),
				MessageBoxButtons.OK, MessageBoxIcon.Warning);
			tbSlot.Focus();
			return false;
		}

		/// <summary>the tree again from the project, with the unit at sel selected</summary>
		private void Reload(int sel)
		{
			rootNode = manager.NeedToGetIOTree(rootNode.Data.ID);
			DisplayData();
			lstUnits.SelectedIndex = Math.Min(sel, lstUnits.Items.Count - 1);
		}

		/// <summary>
		/// a unit selected: its type and slot number into the fields
		/// </summary>
		private void lstUnits_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(lstUnits.SelectedIndex < 0){ return; }
			Module m = (Module)rootNode.Children[lstUnits.SelectedIndex].Data;
			int type = Array.FindIndex(manager.UNIT, u => u.id == m.unit_type);
			if(type >= 0){ cbType.SelectedIndex = type; }
			tbSlot.Text = m.ID.ToString();
		}

		/// <summary>
		/// a unit type chosen: its category, points and slot count
		/// </summary>
		private void cbType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			stUnit u = manager.UNIT[cbType.SelectedIndex];
			lbUnitInfo.Text = string.Format(manager.m_rm.GetString(UNIT_INFO),
				manager.m_rm.GetString(CATEGORY_NAME[u.category]), u.count, u.usd_sno);
		}

		/// <summary>
		/// adds a unit of the chosen type on the typed slot after the last one
		/// </summary>
		private void btAdd_Click(object sender, System.EventArgs e)
		{
			int slot;
			if(!GetSlot(out slot)){ return; }
			int count = rootNode.Children.Length;
			IONodeData[] chain = new IONodeData[2];
			chain[(int)IodManager.eLevel.eLvlDrv] = rootNode.Data;
			chain[(int)IodManager.eLevel.eLvlMdl] = manager.CreateNodeData((int)IodManager.eLevel.eLvlMdl, count);
			manager.SetDefaultToNode((int)IodManager.eLevel.eLvlMdl, chain, count);
			Module m = (Module)chain[(int)IodManager.eLevel.eLvlMdl];
			m.unit_type = manager.UNIT[cbType.SelectedIndex].id;
			m.ID = slot;
			// The place one past the last unit inserts it; its terminals are built anew.
			manager.NeedToUpdateNode(rootNode.Data.ID, m.Level, chain, m, true, false);
			Reload(count);
		}

		/// <summary>
		/// gives the selected unit the chosen type and the typed slot
		/// </summary>
		private void btChange_Click(object sender, System.EventArgs e)
		{
			int sel = lstUnits.SelectedIndex;
			int slot;
			if(sel < 0 || !GetSlot(out slot)){ return; }
			IOTreeNode node = rootNode.Children[sel];
			Module m = (Module)node.Data;
			int type = manager.UNIT[cbType.SelectedIndex].id;
			// Only a new type rebuilds the terminals; a new slot keeps them and their variables.
			bool rebuild = (m.unit_type != type);
			m.unit_type = type;
			m.ID = slot;
			manager.NeedToUpdateNode(rootNode.Data.ID, m.Level, node.ChainOfData, m, rebuild, false);
			Reload(sel);
		}

		/// <summary>
		/// deletes the selected unit and its terminals
		/// </summary>
		private void btDelete_Click(object sender, System.EventArgs e)
		{
			int sel = lstUnits.SelectedIndex;
			if(sel < 0){ return; }
			IOTreeNode node = rootNode.Children[sel];
			manager.NeedToDeleteNode(rootNode.Data.ID, node.Data.Level, node.ChainOfData);
			Reload(sel);
		}
	}
}
