using System;
using System.Collections;
using System.Resources;
using System.Windows.Forms;

using BradeVel.BaseClasses.EditDriver.Interface;

namespace BradeVel.BaseClasses.EditDriver
{
	/// <summary>
	/// Base of every settings page. It exchanges the values of its controls with the driver's
	/// properties (DDX_*), and describes them in one line for the node list (GetSummary).
	/// A DriverControl placed on another one is its sub-page: it is exchanged and summarised with
	/// it (the Vcc page of the serial port page).
	/// </summary>
	public class DriverControl : UserControl, IDriverControl
	{
		#region Member
		/// <summary>
		/// Separator put before every summary entry but the first.
		/// </summary>
		public const string	SUMMARY_SEPARATOR	= ", ";

		protected IDriverAPIs		m_api;
		/// <summary>
		/// Property key to title text. A key without a title shows in the summary only when the
		/// caller passes a plain title instead of a key.
		/// </summary>
		protected Hashtable			m_TitleTbl;
		/// <summary>
		/// Property key (or title) to the unit text written after the value in the summary.
		/// </summary>
		protected Hashtable			m_FooterTbl;
		/// <summary>
		/// True during the second load pass of GetSummary, when the DDX_* add summary entries.
		/// </summary>
		protected bool				m_IsSummary;
		protected string			m_strSummary;
		/// <summary>
		/// The base string table (BradeVel.BaseClasses.EditDriver.String).
		/// </summary>
		protected ResourceManager	m_rmString;
		/// <summary>
		/// True while SetDefaultValue runs: the DDX_* load the driver's defaults.
		/// </summary>
		protected bool				m_IsDefault;
		private string				m_strGroup;
		private bool				m_bSpinHooked;

		public event ClosedEventHandler	Closed;
		#endregion

		#region Constructor
		public DriverControl()
		{
			m_TitleTbl		= new Hashtable();
			m_FooterTbl		= new Hashtable();
			m_strSummary	= "";
			m_rmString		= new ResourceManager("BradeVel.BaseClasses.EditDriver.String", typeof(DriverControl).Assembly);
		}
		#endregion

		#region Property
		public IDriverAPIs DriverAPIs
		{
			get
			{
				return m_api;
			}
			set
			{
				m_api	= value;
			}
		}

		/// <summary>
		/// Set by the constructors and by NewGUI; it needs no driver.
		/// </summary>
		public virtual string Group
		{
			get
			{
				return m_strGroup;
			}
			set
			{
				m_strGroup	= value;
			}
		}

		public Hashtable TitleTbl
		{
			get
			{
				return m_TitleTbl;
			}
		}
		#endregion

		#region Data exchange
		/// <summary>
		/// Overridden by every page; the base page has nothing to exchange.
		/// </summary>
		public virtual uint DoDataExchange(bool bSave)
		{
			return 0;
		}

		/// <summary>
		/// Exchanges the page, then its sub-pages. No driver: 0xFFFFFFFF.
		/// </summary>
		public virtual uint UpdateData(bool bSave)
		{
			if (m_api == null)
			{
				return 0xFFFFFFFF;
			}
			uint uRet	= DoDataExchange(bSave);
			if (uRet != 0)
			{
				return uRet;
			}
			foreach (DriverControl sub in SubPages(this))
			{
				sub.DriverAPIs	= m_api;
				uRet	= sub.UpdateData(bSave);
				if (uRet != 0)
				{
					return uRet;
				}
			}
			return 0;
		}

		/// <summary>
		/// One normal load (pages may need it to set up their controls), then a load in summary
		/// mode that collects the entries; the sub-pages' summaries follow.
		/// </summary>
		public string GetSummary()
		{
			m_strSummary	= "";
			if (m_api == null)
			{
				return m_strSummary;
			}
			m_IsSummary	= false;
			DoDataExchange(false);
			m_IsSummary	= true;
			try
			{
				DoDataExchange(false);
			}
			finally
			{
				m_IsSummary	= false;
			}
			foreach (DriverControl sub in SubPages(this))
			{
				sub.DriverAPIs	= m_api;
				string strSub	= sub.GetSummary();
				if (strSub != null && strSub.Length > 0)
				{
					m_strSummary	+= (m_strSummary.Length > 0 ? SUMMARY_SEPARATOR : "") + strSub;
				}
			}
			return m_strSummary;
		}

		/// <summary>
		/// Appends "title: value unit". strTitle is a property key with an entry in m_TitleTbl,
		/// or else the title itself; an untitled key ("[x],y") adds nothing.
		/// </summary>
		public virtual void AddSummary(string strTitle, string strValue)
		{
			string	strName	= strTitle;
			if (m_TitleTbl.ContainsKey(strTitle))
			{
				strName	= (string)m_TitleTbl[strTitle];
			}
			else if (strTitle == null || (strTitle.StartsWith("[") && strTitle.IndexOf("],") > 0))
			{
				return;
			}
			string	strEntry	= string.Format("{0}: {1}", (strName == null ? "" : strName).Trim().TrimEnd(':'), strValue);
			if (m_FooterTbl.ContainsKey(strTitle))
			{
				strEntry	+= " " + m_FooterTbl[strTitle];
			}
			m_strSummary	+= (m_strSummary.Length > 0 ? SUMMARY_SEPARATOR : "") + strEntry;
		}

		/// <summary>
		/// Loads the driver's default values into the page (and its sub-pages); the next
		/// UpdateData(true) stores them.
		/// </summary>
		public uint SetDefaultValue(bool bDefault)
		{
			if (m_api == null)
			{
				return 0xFFFFFFFF;
			}
			m_IsDefault	= bDefault;
			try
			{
				uint uRet	= DoDataExchange(false);
				foreach (DriverControl sub in SubPages(this))
				{
					sub.DriverAPIs	= m_api;
					uRet	|= sub.SetDefaultValue(bDefault);
				}
				return uRet;
			}
			finally
			{
				m_IsDefault	= false;
			}
		}

		/// <summary>
		/// The value a load shows: the stored property, or the driver's default when none is
		/// stored (always the default in SetDefaultValue). null: neither exists.
		/// </summary>
		protected string LoadValue(string strKey)
		{
			string	strValue	= null;
			if (!m_IsDefault)
			{
				strValue	= (string)m_api[strKey];
			}
			if (strValue == null)
			{
				string	strDefault	= null;
				if (m_api.GetDefaultProperty(strKey, ref strDefault) == 0)
				{
					strValue	= strDefault;
				}
				else if (m_IsDefault)
				{
					strValue	= (string)m_api[strKey];
				}
			}
			return strValue;
		}

		/// <summary>
		/// Text of a TextBox, ComboBox, IPControl or NumericUpDown (whose Value follows the text,
		/// kept within Minimum and Maximum).
		/// </summary>
		protected void DDX_Text(bool bSave, Control ctl, string strKey)
		{
			if (ctl == null || m_api == null)
			{
				return;
			}
			if (bSave)
			{
				m_api[strKey]	= ctl.Text;
				return;
			}
			string	strValue	= LoadValue(strKey);
			if (strValue != null)
			{
				NumericUpDown	ud	= ctl as NumericUpDown;
				decimal			dValue;
				if (ud != null && decimal.TryParse(strValue, out dValue))
				{
					// Text first: it drops an edit still pending in the box, which reading or
					// setting Value would otherwise take over.
					dValue		= Math.Min(Math.Max(dValue, ud.Minimum), ud.Maximum);
					ud.Text		= dValue.ToString();
					ud.Value	= dValue;
				}
				else
				{
					ctl.Text	= strValue;
				}
			}
			if (m_IsSummary && ctl.Visible)
			{
				AddSummary(strKey, ctl.Text);
			}
		}

		protected void DDX_Text(bool bSave, string strName, string strKey)
		{
			DDX_Text(bSave, ControlGet(strName), strKey);
		}

		/// <summary>
		/// "1" = checked, "0" = not. In the summary the box's text is the title when the key has
		/// none.
		/// </summary>
		protected void DDX_Check(bool bSave, CheckBox ctl, string strKey)
		{
			if (ctl == null || m_api == null)
			{
				return;
			}
			if (bSave)
			{
				m_api[strKey]	= ctl.Checked ? "1" : "0";
				return;
			}
			string	strValue	= LoadValue(strKey);
			if (strValue != null)
			{
				ctl.Checked	= (strValue == "1");
			}
			if (m_IsSummary && ctl.Visible)
			{
				AddSummary(m_TitleTbl.ContainsKey(strKey) ? strKey : ctl.Text,
					m_rmString.GetString(ctl.Checked ? "SummaryOn" : "SummaryOff"));
			}
		}

		/// <summary>
		/// Radio buttons sharing one key, each with its own value: the checked one is stored.
		/// </summary>
		protected void DDX_Radio(bool bSave, RadioButton ctl, string strKey, string strValue)
		{
			if (ctl == null || m_api == null)
			{
				return;
			}
			if (bSave)
			{
				if (ctl.Checked)
				{
					m_api[strKey]	= strValue;
				}
				return;
			}
			string	strLoad	= LoadValue(strKey);
			if (strLoad != null)
			{
				ctl.Checked	= (strLoad == strValue);
			}
			if (m_IsSummary && ctl.Visible && ctl.Checked)
			{
				AddSummary(strKey, ctl.Text);
			}
		}

		protected void DDX_Radio(bool bSave, string strName, string strKey, string strValue)
		{
			DDX_Radio(bSave, ControlGet(strName) as RadioButton, strKey, strValue);
		}

		/// <summary>
		/// The item index is the position of the value in strValues.
		/// </summary>
		protected void DDX_Combo(bool bSave, ComboBox ctl, string strKey, string[] strValues)
		{
			if (ctl == null || m_api == null)
			{
				return;
			}
			if (bSave)
			{
				if (ctl.SelectedIndex >= 0 && ctl.SelectedIndex < strValues.Length)
				{
					m_api[strKey]	= strValues[ctl.SelectedIndex];
				}
				return;
			}
			string	strLoad	= LoadValue(strKey);
			if (strLoad != null)
			{
				int	nIndex	= Array.IndexOf(strValues, strLoad);
				// A list shorter than the values (e.g. a single "auto" entry) keeps its selection.
				if (nIndex < ctl.Items.Count)
				{
					ctl.SelectedIndex	= nIndex;
				}
			}
			if (m_IsSummary && ctl.Visible && ctl.SelectedIndex >= 0)
			{
				AddSummary(strKey, ctl.Text);
			}
		}

		protected void DDX_Combo(bool bSave, string strName, string strKey, string[] strValues)
		{
			DDX_Combo(bSave, ControlGet(strName) as ComboBox, strKey, strValues);
		}
		#endregion

		#region Input check
		/// <summary>
		/// Checks the text of a NumericUpDown against its range. Out of range or not a number:
		/// tells the user (when the page is on screen), puts the nearest valid value back and
		/// returns false.
		/// </summary>
		public virtual bool CheckSpin(object sender)
		{
			NumericUpDown	ud	= sender as NumericUpDown;
			if (ud == null)
			{
				return true;
			}
			decimal	dValue;
			bool	bParsed	= decimal.TryParse(ud.Text, out dValue);
			if (bParsed && dValue >= ud.Minimum && dValue <= ud.Maximum)
			{
				return true;
			}
			Form	form	= FindForm();
			if (form != null && form.Visible && ud.Visible)
			{
				MessageBox.Show(this, string.Format(m_rmString.GetString("RangeError"), ud.Minimum, ud.Maximum),
					m_rmString.GetString("TitleRange"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			// Not a number: the last valid value comes back.
			decimal	dBack	= bParsed ? Math.Min(Math.Max(dValue, ud.Minimum), ud.Maximum) : ud.Value;
			ud.Text		= dBack.ToString();
			ud.Value	= dBack;
			return false;
		}

		/// <summary>
		/// CheckSpin on each named NumericUpDown; false if any was out of range.
		/// </summary>
		protected bool CheckSpins(params string[] strNames)
		{
			bool	bValid	= true;
			foreach (string strName in strNames)
			{
				bValid	&= CheckSpin(ControlGet(strName));
			}
			return bValid;
		}

		/// <summary>
		/// On first display every NumericUpDown of the page is checked when the user leaves it.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			if (!m_bSpinHooked)
			{
				m_bSpinHooked	= true;
				HookSpins(this);
			}
			base.OnLoad(e);
		}

		private void HookSpins(Control parent)
		{
			foreach (Control ctl in parent.Controls)
			{
				if (ctl is NumericUpDown)
				{
					ctl.Leave	+= new EventHandler(Spin_Leave);
				}
				else if (!(ctl is DriverControl))
				{
					HookSpins(ctl);
				}
			}
		}

		private void Spin_Leave(object sender, EventArgs e)
		{
			CheckSpin(sender);
		}
		#endregion

		#region Controls by name
		/// <summary>
		/// The control of that name anywhere in the page (sub-pages included); null if none.
		/// </summary>
		protected Control ControlGet(string strName)
		{
			Control[]	found	= Controls.Find(strName, true);
			return found.Length > 0 ? found[0] : null;
		}

		/// <summary>
		/// Unknown names are ignored.
		/// </summary>
		protected void ControlShow(string strName, bool bShow)
		{
			Control	ctl	= ControlGet(strName);
			if (ctl != null)
			{
				ctl.Visible	= bShow;
			}
		}

		/// <summary>
		/// Unknown names are ignored.
		/// </summary>
		protected void ControlEnable(string strName, bool bEnable)
		{
			Control	ctl	= ControlGet(strName);
			if (ctl != null)
			{
				ctl.Enabled	= bEnable;
			}
		}

		/// <summary>
		/// The DriverControls placed on this page, not those nested in them.
		/// </summary>
		private static ArrayList SubPages(Control parent)
		{
			ArrayList	list	= new ArrayList();
			foreach (Control ctl in parent.Controls)
			{
				if (ctl is DriverControl)
				{
					list.Add(ctl);
				}
				else
				{
					list.AddRange(SubPages(ctl));
				}
			}
			return list;
		}
		#endregion

		#region Editor notifications
		/// <summary>
		/// Tells the editor that the page is done.
		/// </summary>
		public void PerformClosed(object sender, EventArgs e)
		{
			if (Closed != null)
			{
				Closed(sender, e);
			}
		}

		/// <summary>
		/// true: the page wants the addresses in use (NotifyUsingAddressName) before it is shown.
		/// </summary>
		public virtual bool NeedObtainAddressName()
		{
			return false;
		}

		public virtual uint NotifyUsingAddressName(string plcName, AddressInformation[] informations)
		{
			return 0;
		}
		#endregion
	}
}
