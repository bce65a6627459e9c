using System;
using System.ComponentModel;
using System.Windows.Forms;
using BradeVel.IODriver.Library;

namespace ioexm
{
	/// <summary>
	/// Settings of an analog module, one row per channel: range (or not used), the temperature
	/// unit of temperature ranges, and the lower and upper limits of the data. Choosing a range
	/// puts that range's defaults (Module.GetRanges) into the limits. Every change is written to
	/// the project at once. Units: AMI2HT, AMO1HT, AMM3HT (voltage/current) and ALM3LT
	/// (temperature); usAnalog2 takes the same page for its units.
	/// </summary>
	public class usAnalog1 : System.Windows.Forms.UserControl
	{
		protected IodManager m_mgr;
		protected usSetup m_setup;
		protected int m_idx;
		protected Module m_unit;
		private Module.stRange[] m_ranges;
		private bool m_LoadEnd = false;

		private System.Windows.Forms.Label lbCh;
		private System.Windows.Forms.Label lbRange;
		private System.Windows.Forms.Label lbUnit;
		private System.Windows.Forms.Label lbLower;
		private System.Windows.Forms.Label lbUpper;
		private System.Windows.Forms.Label lbInputRange;
		private ComboBox[] cmbRange;
		private ComboBox[] cmbUnit;
		private NumericInput[] nudLower;
		private NumericInput[] nudUpper;

		public usAnalog1(IodManager mgr, usSetup setup, int unitIdx)
		{
			m_mgr = mgr;
			m_setup = setup;
			m_idx = unitIdx;
			m_unit = m_mgr.m_RootNode.Children[m_idx].Data as Module;
			m_ranges = Module.GetRanges(m_unit.unit_type);

			InitializeComponent();
			Fill();
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(usAnalog1));
			this.lbCh = new System.Windows.Forms.Label();
			this.lbRange = new System.Windows.Forms.Label();
			this.lbUnit = new System.Windows.Forms.Label();
			this.lbLower = new System.Windows.Forms.Label();
			this.lbUpper = new System.Windows.Forms.Label();
			this.lbInputRange = new System.Windows.Forms.Label();
			this.SuspendLayout();
			resources.ApplyResources(this.lbCh, "lbCh");
			resources.ApplyResources(this.lbRange, "lbRange");
			resources.ApplyResources(this.lbUnit, "lbUnit");
			resources.ApplyResources(this.lbLower, "lbLower");
			resources.ApplyResources(this.lbUpper, "lbUpper");
			resources.ApplyResources(this.lbInputRange, "lbInputRange");
			this.lbInputRange.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.Controls.AddRange(new Control[] { lbCh, lbRange, lbUnit, lbLower, lbUpper, lbInputRange });

			// one row per channel under the column titles
			int count = Math.Min(m_unit.InPoints + m_unit.OutPoints, Module.CH_MAX);
			cmbRange = new ComboBox[count];
			cmbUnit = new ComboBox[count];
			nudLower = new NumericInput[count];
			nudUpper = new NumericInput[count];
			for (int ch = 0; ch < count; ch++)
			{
				int y = lbCh.Bottom + 4 + ch * 26;
				Label lb = new Label();
				lb.Text = "CH" + (ch + 1).ToString();
				lb.SetBounds(lbCh.Left, y + 3, lbCh.Width, 20);
				cmbRange[ch] = new ComboBox();
				cmbRange[ch].DropDownStyle = ComboBoxStyle.DropDownList;
				cmbRange[ch].SetBounds(lbRange.Left, y, lbRange.Width, 21);
				cmbRange[ch].Items.Add(m_mgr.m_rm.GetString("SetupNon"));
				foreach (Module.stRange r in m_ranges)
				{
					cmbRange[ch].Items.Add(m_mgr.m_rm.GetString(r.key));
				}
				cmbUnit[ch] = new ComboBox();
				cmbUnit[ch].DropDownStyle = ComboBoxStyle.DropDownList;
				cmbUnit[ch].SetBounds(lbUnit.Left, y, lbUnit.Width, 21);
				cmbUnit[ch].Items.AddRange(new object[] { m_mgr.m_rm.GetString(IodManager.CENTI_UNIT), m_mgr.m_rm.GetString(IodManager.FAHR_UNIT) });
				nudLower[ch] = new NumericInput();
				nudUpper[ch] = new NumericInput();
				foreach (NumericInput nud in new NumericInput[] { nudLower[ch], nudUpper[ch] })
				{
					nud.Minimum = -32768;
					nud.Maximum = 32767;
					nud.RangeDisp = lbInputRange;
					nud.OnChangeData += new ChangeData(this.nudLimit_OnChangeData);
				}
				nudLower[ch].Upper = nudUpper[ch];
				nudUpper[ch].Lower = nudLower[ch];
				nudLower[ch].SetBounds(lbLower.Left, y, lbLower.Width, 20);
				nudUpper[ch].SetBounds(lbUpper.Left, y, lbUpper.Width, 20);
				cmbRange[ch].Name = "cmbRange" + (ch + 1).ToString();
				nudLower[ch].Name = "nudLower" + (ch + 1).ToString();
				nudUpper[ch].Name = "nudUpper" + (ch + 1).ToString();
				cmbRange[ch].SelectedIndexChanged += new System.EventHandler(this.cmbRange_SelectedIndexChanged);
				cmbUnit[ch].SelectedIndexChanged += new System.EventHandler(this.cmbUnit_SelectedIndexChanged);
				this.Controls.AddRange(new Control[] { lb, cmbRange[ch], cmbUnit[ch], nudLower[ch], nudUpper[ch] });
			}
			resources.ApplyResources(this, "$this");
			this.Name = "usAnalog1";
			this.ResumeLayout(false);
		}

		/// <summary>fills the rows from the module (nRange 15 = not used)</summary>
		private void Fill()
		{
			m_LoadEnd = false;
			for (int ch = 0; ch < cmbRange.Length; ch++)
			{
				int range = m_unit.nRange[ch];
				cmbRange[ch].SelectedIndex = (range >= 0 && range < m_ranges.Length) ? range + 1 : 0;
				cmbUnit[ch].SelectedIndex = (m_unit.nUnit[ch] == 1) ? 1 : 0;
				cmbUnit[ch].Visible = range >= 0 && range < m_ranges.Length && m_ranges[range].temp;
				nudLower[ch].Enabled = nudUpper[ch].Enabled = range >= 0 && range < m_ranges.Length;
				nudLower[ch].ValueText = m_unit.nLower[ch].ToString();
				nudUpper[ch].ValueText = m_unit.nUpper[ch].ToString();
			}
			m_LoadEnd = true;
		}

		/// <summary>a range chosen: its default limits in the channel's unit, the terminal enabled or not</summary>
		private void cmbRange_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!m_LoadEnd)
			{
				return;
			}
			int ch = Array.IndexOf(cmbRange, sender);
			int sel = cmbRange[ch].SelectedIndex;
			m_unit.nRange[ch] = (sel <= 0) ? Module.RANGE_OFF : sel - 1;
			SetDefaultLimits(ch);
			Save();
			Fill();
		}

		private void cmbUnit_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!m_LoadEnd)
			{
				return;
			}
			int ch = Array.IndexOf(cmbUnit, sender);
			m_unit.nUnit[ch] = cmbUnit[ch].SelectedIndex;
			SetDefaultLimits(ch);
			Save();
			Fill();
		}

		private void SetDefaultLimits(int ch)
		{
			int range = m_unit.nRange[ch];
			if (range >= 0 && range < m_ranges.Length)
			{
				bool fahr = m_ranges[range].temp && m_unit.nUnit[ch] == 1;
				m_unit.nLower[ch] = fahr ? m_ranges[range].lowerF : m_ranges[range].lower;
				m_unit.nUpper[ch] = fahr ? m_ranges[range].upperF : m_ranges[range].upper;
			}
		}

		private bool nudLimit_OnChangeData()
		{
			if (!m_LoadEnd)
			{
				return false;
			}
			bool changed = false;
			for (int ch = 0; ch < nudLower.Length; ch++)
			{
				if (m_unit.nLower[ch] != (int)nudLower[ch].Value || m_unit.nUpper[ch] != (int)nudUpper[ch].Value)
				{
					m_unit.nLower[ch] = (int)nudLower[ch].Value;
					m_unit.nUpper[ch] = (int)nudUpper[ch].Value;
					changed = true;
				}
			}
			if (changed)
			{
				Save();
			}
			return changed;
		}

		/// <summary>writes through the call usSetup uses for this kind of unit</summary>
		protected void Save()
		{
			Driver drv = m_mgr.m_RootNode.Data as Driver;
			if (Array.Exists(m_ranges, r => r.temp))
			{
				UpdateDataTemp(drv.ID, m_mgr.m_RootNode.Children[m_idx]);
			}
			else
			{
				UpdateDataVA(drv.ID, m_mgr.m_RootNode.Children[m_idx]);
			}
		}

		/// <summary>
		/// Writes the module and its terminals (a channel not used is a disabled terminal) and
		/// takes the fresh tree.
		/// </summary>
		public void UpdateDataVA(int drvId, IOTreeNode moduleNode)
		{
			m_mgr.NeedToUpdateNode(drvId, m_unit.Level, moduleNode.ChainOfData, m_unit, false, false);
			foreach (IOTreeNode trm in moduleNode.Children)
			{
				int ch = trm.Data.Index;
				((Terminal)trm.Data).Disable = (ch < Module.CH_MAX && m_unit.nRange[ch] == Module.RANGE_OFF) ? 1 : 0;
				m_mgr.NeedToUpdateNode(drvId, trm.Data.Level, trm.ChainOfData, trm.Data, false, false);
			}
			m_mgr.m_RootNode = m_mgr.NeedToGetIOTree(drvId);
			m_unit = m_mgr.m_RootNode.Children[m_idx].Data as Module;
		}

		/// <summary>
		/// Temperature units: the data unit follows the chosen temperature unit (nDigital 3 = °F,
		/// 2 = °C, tenths), then as UpdateDataVA.
		/// </summary>
		public void UpdateDataTemp(int drvId, IOTreeNode moduleNode)
		{
			for (int ch = 0; ch < Module.CH_MAX; ch++)
			{
				m_unit.nDigital[ch] = (m_unit.nUnit[ch] == 1) ? 3 : 2;
			}
			UpdateDataVA(drvId, moduleNode);
		}

		/// <summary>drops typed values not yet committed</summary>
		public void CancelEditing()
		{
			Fill();
		}
	}
}
