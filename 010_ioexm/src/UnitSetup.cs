/*
 * Dialog for picking a unit type for one module. The constructor adds a radio button to pnUnits
 * for each entry of m_mgr.UNIT and checks the one whose id matches the module's type. The category
 * radios then hide the unit buttons and lay them out again. Selected counts a checked button only
 * when it is in the shown category. btOK_Click runs the size check and updates the driver flags,
 * calling NeedToUpdateNode when one changed. It then sets the module's type and closes with OK.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BradeVel.IODriver.Library;

namespace ioexm
{
	/// <summary>
	/// Chooses the unit type of a module (a new one, or the one at moduleIndex). The list is the
	/// manager's current unit table, filtered by category. OK refuses a unit that does not fit
	/// the number of modules (CheckModuleSize) unless the depth check is off; it writes the
	/// unit type into the module given and, when needed, marks the driver as using extended
	/// units or no depth check.
	/// </summary>
	public class UnitSetup : System.Windows.Forms.Form
	{
		private IodManager m_mgr;
		/// <summary>
		/// The module's position among the root's children; the count in btOK_Click lets it be one
		/// past the last child.
		/// </summary>
		private int m_idx;
		private Module m_module;

		private System.Windows.Forms.GroupBox gbCategory;
		private System.Windows.Forms.RadioButton rbAll;
		private System.Windows.Forms.RadioButton rbBit;
		private System.Windows.Forms.RadioButton rbAnalog;
		private System.Windows.Forms.Panel pnUnits;
		private System.Windows.Forms.PictureBox pbUnit;
		private System.Windows.Forms.Label lbInfo;
		private System.Windows.Forms.Button btOK;
		private System.Windows.Forms.Button btCancel;

		public UnitSetup(IodManager mgr, int moduleIndex, Module module)
		{
			m_mgr = mgr;
			m_idx = moduleIndex;
			m_module = module;

			InitializeComponent();

			foreach (stUnit st in m_mgr.UNIT)
			{
				RadioButton rb = new RadioButton();
				rb.Text = st.name;
				rb.Tag = st;
				rb.Size = new System.Drawing.Size(130, 20);
				// Matching is by id; if no entry matches, no button is checked and OK starts
				// disabled.
				rb.Checked = (st.id == m_module.unit_type);
				rb.CheckedChanged += new System.EventHandler(this.rbUnit_CheckedChanged);
				pnUnits.Controls.Add(rb);
			}
			// The explicit ShowUnits and ShowInfo calls below set up the layout whether or not
			// this line raises CheckedChanged.
			rbAll.Checked = true;
			ShowUnits();
			ShowInfo();
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(UnitSetup));
			this.gbCategory = new System.Windows.Forms.GroupBox();
			this.rbAll = new System.Windows.Forms.RadioButton();
			this.rbBit = new System.Windows.Forms.RadioButton();
			this.rbAnalog = new System.Windows.Forms.RadioButton();
			this.pnUnits = new System.Windows.Forms.Panel();
			this.pbUnit = new System.Windows.Forms.PictureBox();
			this.lbInfo = new System.Windows.Forms.Label();
			this.btOK = new System.Windows.Forms.Button();
			this.btCancel = new System.Windows.Forms.Button();
			this.gbCategory.SuspendLayout();
			this.SuspendLayout();
			resources.ApplyResources(this.rbAll, "rbAll");
			resources.ApplyResources(this.rbBit, "rbBit");
			resources.ApplyResources(this.rbAnalog, "rbAnalog");
			this.rbAll.CheckedChanged += new System.EventHandler(this.rbCategory_CheckedChanged);
			this.rbBit.CheckedChanged += new System.EventHandler(this.rbCategory_CheckedChanged);
			this.rbAnalog.CheckedChanged += new System.EventHandler(this.rbCategory_CheckedChanged);
			this.gbCategory.Controls.AddRange(new Control[] { rbAll, rbBit, rbAnalog });
			resources.ApplyResources(this.gbCategory, "gbCategory");
			this.pnUnits.AutoScroll = true;
			this.pnUnits.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.pnUnits, "pnUnits");
			this.pbUnit.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			resources.ApplyResources(this.pbUnit, "pbUnit");
			resources.ApplyResources(this.lbInfo, "lbInfo");
			resources.ApplyResources(this.btOK, "btOK");
			this.btOK.Click += new System.EventHandler(this.btOK_Click);
			resources.ApplyResources(this.btCancel, "btCancel");
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Controls.AddRange(new Control[] { gbCategory, pnUnits, pbUnit, lbInfo, btOK, btCancel });
			this.AcceptButton = this.btOK;
			this.CancelButton = this.btCancel;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			resources.ApplyResources(this, "$this");
			this.gbCategory.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private stUnit Selected
		{
			get
			{
				foreach (RadioButton rb in pnUnits.Controls)
				{
					// A checked button hidden by the category filter counts as no selection, which
					// disables OK.
					if (rb.Checked && InCategory((stUnit)rb.Tag))
					{
						return (stUnit)rb.Tag;
					}
				}
				return null;
			}
		}

		private bool InCategory(stUnit st)
		{
			// Category 1 is listed under Bit and 2 under Analog; any other value shows only under
			// All.
			return rbAll.Checked || (rbBit.Checked && st.category == 1) || (rbAnalog.Checked && st.category == 2);
		}

		/// <summary>lays out the units of the chosen category in two columns</summary>
		private void ShowUnits()
		{
			int n = 0;
			foreach (RadioButton rb in pnUnits.Controls)
			{
				rb.Visible = InCategory((stUnit)rb.Tag);
				if (InCategory((stUnit)rb.Tag))
				{
					// The grid has two columns 136 px apart and rows 22 px apart: n = 4 lands at
					// (4, 48) and n = 5 at (140, 48).
					rb.Location = new System.Drawing.Point(4 + (n % 2) * 136, 4 + (n / 2) * 22);
					n++;
				}
			}
		}

		private void ShowInfo()
		{
			stUnit st = Selected;
			pbUnit.Image = (st == null) ? null : st.picture;
			lbInfo.Text = (st == null) ? string.Empty : string.Format("{0}\n{1} {2}\n{3} ms", st.name, st.count,
				m_mgr.m_rm.GetString(st.category == 2 ? "Channel" : "PointName"), st.scan_time);
			btOK.Enabled = (st != null);
		}

		private void rbCategory_CheckedChanged(object sender, EventArgs e)
		{
			// Unchecking the old category also raises this event, so only the newly checked
			// category acts.
			if (((RadioButton)sender).Checked)
			{
				ShowUnits();
				ShowInfo();
			}
		}

		private void rbUnit_CheckedChanged(object sender, EventArgs e)
		{
			// Runs for both the button that loses the check and the one that gains it; ShowInfo
			// just reads the current state.
			ShowInfo();
		}

		private void btOK_Click(object sender, EventArgs e)
		{
			stUnit st = Selected;
			if (st == null)
			{
				return;
			}
			// The root's data is used below without a null check, so it must be a Driver.
			Driver drv = m_mgr.m_RootNode.Data as Driver;
			bool drvChanged = false;

			// the module count once this module is in place
			int count = Math.Max(m_mgr.m_RootNode.Children.Length, m_idx + 1);
			// If the size check fails and the manager's depth check is on, the unit is refused and
			// the dialog stays open. Otherwise the driver's own flag is switched off so that the
			// oversized setup is recorded.
			if (!m_mgr.CheckModuleSize(st.id, count))
			{
				if (m_mgr.m_bDepthCheck == IodManager.DEPTH_CHECK_ON)
				{
					MessageBox.Show(this, m_mgr.m_rm.GetString(IodManager.ERR_OK_CLICK_SIZE),
						m_mgr.m_rm.GetString(IodManager.ERR_OK_CLICK_TITLE),
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				if (drv.bNoDepthCheck == IodManager.DEPTH_CHECK_ON)
				{
					drv.bNoDepthCheck = IodManager.DEPTH_CHECK_OFF;
					drvChanged = true;
				}
			}
			// a unit only in the extended table makes the driver need that table
			if (m_mgr.GetUnitInfoNormal(st.id) == null && drv.bModuleIncrease == IodManager.UNIT_NORMAL)
			{
				drv.bModuleIncrease = IodManager.UNIT_EX;
				drvChanged = true;
			}
			// NeedToUpdateNode is called only when a driver flag actually changed.
			if (drvChanged)
			{
				m_mgr.NeedToUpdateNode(drv.ID, drv.Level, m_mgr.m_RootNode.ChainOfData, drv, false, false);
			}
			// SetUnitType resets the module's analog and bit/word settings, so it runs only for a
			// different type; picking the same unit keeps them.
			if (m_module.unit_type != st.id)
			{
				m_module.SetUnitType(st.id);
			}
			// btOK has no DialogResult of its own, so the dialog closes as OK only here, after
			// every check has passed.
			this.DialogResult = DialogResult.OK;
		}
	}
}
