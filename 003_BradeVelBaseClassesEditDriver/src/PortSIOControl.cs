/*
 * Serial port page laid out row by row with PageLayout: radio groups, a speed list, four spins and
 * a Vcc sub-page beside the timeout row. Row titles and unit labels are stored per "[sio]" key.
 * DoDataExchange maps each radio to one value of its key and the speed list through SPEED_VALUES,
 * once every spin passes its range check.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace BradeVel.BaseClasses.EditDriver
{
	/// <summary>
	/// Serial port page: interface, speed, frame, flow control, timeout, retries, transmit wait
	/// and station, stored under the "[sio]" keys, with the Vcc page of NewVccControl() as its
	/// sub-page. Drivers derive from it, take controls by name, hide or move them.
	/// </summary>
	public class PortSIOControl : DriverControl
	{
		#region Member
		/// <summary>
		/// Speed codes (hundreds of bps) in the order of the cbSpeed items.
		/// </summary>
		protected static readonly string[]	SPEED_VALUES	= new string[] { "0024", "0048", "0096", "0192", "0384", "0576", "1152" };
		private static readonly string[]	SPIN_NAMES		= new string[] { "udTimeout", "udRetry", "udTxWait", "udStation" };

		private ComboBox	cbSpeed;
		private VccControl	m_Vcc;
		#endregion

		#region Constructor
		public PortSIOControl()
		{
			InitializeComponent();

			// The Vcc page sits right of the timeout rows; drivers may give their own.
			m_Vcc	= NewVccControl();
			// NewVccControl is virtual and runs inside this constructor, so an override runs
			// before its own class's constructor body. Returning null leaves the page without a
			// Vcc page.
			if (m_Vcc != null)
			{
				// Six rows down gives y = 6 × 28 + 8 = 176, which is the timeout row. x 250 clears
				// that row's unit label, which ends at 110 + 70 + 40 = 220.
				m_Vcc.Location	= new Point(250, 6 * PageLayout.ROW_HEIGHT + 8);
				Controls.Add(m_Vcc);
			}

			Group	= "guiportsio";
		}

		private void InitializeComponent()
		{
			ResourceManager	resources	= new ResourceManager(typeof(PortSIOControl));
			SuspendLayout();
			Name	= "PortSIOControl";
			Size	= new Size(410, 320);

			int	y	= 8;
			PageLayout.Title(this, resources, "lbSioType", y);
			PageLayout.Radios(this, resources, "panel1", y, 92, "rdRS232c", "rdRS422_2", "rdRS422_4");
			y	+= PageLayout.ROW_HEIGHT;
			PageLayout.Title(this, resources, "lbSpeed", y);
			cbSpeed	= PageLayout.Add<ComboBox>(this, resources, "cbSpeed", PageLayout.INPUT_X, y, 100, 21);
			cbSpeed.DropDownStyle	= ComboBoxStyle.DropDownList;
			cbSpeed.Items.AddRange(new object[] { "2400", "4800", "9600", "19200", "38400", "57600", "115200" });
			PageLayout.Add<Label>(this, resources, "lbSpeed1", PageLayout.INPUT_X + 106, y + 3, 40, 20);
			y	+= PageLayout.ROW_HEIGHT;
			PageLayout.Title(this, resources, "lbLength", y);
			PageLayout.Radios(this, resources, "panel2", y, 60, "rdLength7", "rdLength8");
			y	+= PageLayout.ROW_HEIGHT;
			PageLayout.Title(this, resources, "lbParity", y);
			PageLayout.Radios(this, resources, "panel3", y, 60, "rdParityNone", "rdParityEven", "rdParityOdd");
			y	+= PageLayout.ROW_HEIGHT;
			PageLayout.Title(this, resources, "lbStop", y);
			PageLayout.Radios(this, resources, "panel4", y, 60, "rdStop1", "rdStop2");
			y	+= PageLayout.ROW_HEIGHT;
			PageLayout.Title(this, resources, "lbFlow", y);
			PageLayout.Radios(this, resources, "panel5", y, 84, "rdFlowNone", "rdFlowXONXOFF", "rdFlowEr");
			y	+= PageLayout.ROW_HEIGHT;
			PageLayout.Title(this, resources, "lbTimeout", y);
			PageLayout.Spin(this, resources, "udTimeout", y, 1, 127);
			Label	lbTimeout1	= PageLayout.Add<Label>(this, resources, "lbTimeout1", PageLayout.INPUT_X + 70, y + 3, 40, 20);
			y	+= PageLayout.ROW_HEIGHT;
			PageLayout.Title(this, resources, "lbRetry", y);
			PageLayout.Spin(this, resources, "udRetry", y, 0, 255);
			y	+= PageLayout.ROW_HEIGHT;
			PageLayout.Title(this, resources, "lbTxWait", y);
			PageLayout.Spin(this, resources, "udTxWait", y, 0, 255);
			Label	lbTxWait1	= PageLayout.Add<Label>(this, resources, "lbTxWait1", PageLayout.INPUT_X + 70, y + 3, 40, 20);
			y	+= PageLayout.ROW_HEIGHT;
			PageLayout.Title(this, resources, "lbStation", y);
			PageLayout.Spin(this, resources, "udStation", y, 0, 31);
			PageLayout.DefaultButton(this, resources, new EventHandler(bnDefault_Click));
			ResumeLayout(false);

			foreach (string strEntry in new string[] { "siotype=lbSioType", "speed=lbSpeed", "length=lbLength", "parity=lbParity",
				"stop=lbStop", "flow=lbFlow", "timeout=lbTimeout", "retry=lbRetry", "txwait=lbTxWait", "station=lbStation" })
			{
				string[]	pair	= strEntry.Split('=');
				m_TitleTbl[string.Format("[sio],{0}", pair[0])]	= ControlGet(pair[1]).Text;
			}
			m_FooterTbl[string.Format("[sio],{0}", "speed")]	= ControlGet("lbSpeed1").Text;
			m_FooterTbl[string.Format("[sio],{0}", "timeout")]	= lbTimeout1.Text;
			m_FooterTbl[string.Format("[sio],{0}", "txwait")]	= lbTxWait1.Text;
		}
		#endregion

		/// <summary>
		/// The Vcc page shown on this page; drivers return their own kind.
		/// </summary>
		public virtual VccControl NewVccControl()
		{
			return new VccControl();
		}

		/// <summary>
		/// A number out of its range refuses the whole save.
		/// </summary>
		public override uint DoDataExchange(bool bSave)
		{
			if (bSave && !CheckSpins(SPIN_NAMES))
			{
				return 0xFFFFFFFF;
			}
			// Radios that share a key each stand for one value: three-way groups use "1", "2" and
			// "4", and two-way groups use "1" and "2".
			DDX_Radio(bSave, "rdRS232c",		string.Format("[sio],{0}", "siotype"), "1");
			DDX_Radio(bSave, "rdRS422_2",		string.Format("[sio],{0}", "siotype"), "2");
			DDX_Radio(bSave, "rdRS422_4",		string.Format("[sio],{0}", "siotype"), "4");
			// SPEED_VALUES and the cbSpeed items are parallel lists: "9600" is the third item and
			// "0096" the third code.
			DDX_Combo(bSave, cbSpeed,			string.Format("[sio],{0}", "speed"), SPEED_VALUES);
			DDX_Radio(bSave, "rdLength7",		string.Format("[sio],{0}", "length"), "1");
			DDX_Radio(bSave, "rdLength8",		string.Format("[sio],{0}", "length"), "2");
			DDX_Radio(bSave, "rdParityNone",	string.Format("[sio],{0}", "parity"), "1");
			DDX_Radio(bSave, "rdParityEven",	string.Format("[sio],{0}", "parity"), "2");
			DDX_Radio(bSave, "rdParityOdd",		string.Format("[sio],{0}", "parity"), "4");
			DDX_Radio(bSave, "rdStop1",			string.Format("[sio],{0}", "stop"), "1");
			DDX_Radio(bSave, "rdStop2",			string.Format("[sio],{0}", "stop"), "2");
			DDX_Radio(bSave, "rdFlowNone",		string.Format("[sio],{0}", "flow"), "1");
			DDX_Radio(bSave, "rdFlowXONXOFF",	string.Format("[sio],{0}", "flow"), "2");
			DDX_Radio(bSave, "rdFlowEr",		string.Format("[sio],{0}", "flow"), "4");
			DDX_Text(bSave, "udTimeout",		string.Format("[sio],{0}", "timeout"));
			DDX_Text(bSave, "udRetry",			string.Format("[sio],{0}", "retry"));
			DDX_Text(bSave, "udTxWait",			string.Format("[sio],{0}", "txwait"));
			DDX_Text(bSave, "udStation",		string.Format("[sio],{0}", "station"));
			return 0;
		}

		private void bnDefault_Click(object sender, EventArgs e)
		{
			SetDefaultValue(true);
		}
	}
}
