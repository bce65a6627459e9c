/*
 * Ethernet port page with four spins under "[lan]" keys. TcpMode decides whether the own-port row
 * is shown and exchanged, while timeout, retries and transmit wait always are.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace BradeVel.BaseClasses.EditDriver
{
	/// <summary>
	/// Ethernet port page: own port number, timeout, retries and transmit wait, stored under the
	/// "[lan]" keys.
	/// </summary>
	public class PortLANControl : DriverControl
	{
		#region Member
		/// <summary>
		/// How the connection is opened. A TCP client takes any free local port, so its page has
		/// no own port number.
		/// </summary>
		public enum enMode
		{
			TCP_SERVER,
			TCP_CLIENT
		}

		private static readonly string[]	SPIN_NAMES	= new string[] { "udMyPort", "udTimeout", "udRetry", "udTxWait" };

		/// <summary>
		/// The default is server, so a new page shows and exchanges the own-port row until TcpMode
		/// is set to client.
		/// </summary>
		private enMode	m_TcpMode	= enMode.TCP_SERVER;
		#endregion

		#region Constructor
		public PortLANControl()
		{
			InitializeComponent();
			Group	= "guiportlan";
		}

		private void InitializeComponent()
		{
			ResourceManager	resources	= new ResourceManager(typeof(PortLANControl));
			SuspendLayout();
			Name	= "PortLANControl";
			Size	= new Size(410, 160);

			int	y	= 8;
			PageLayout.Title(this, resources, "lbMyPort", y);
			PageLayout.Spin(this, resources, "udMyPort", y, 1, 65535);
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
			PageLayout.DefaultButton(this, resources, new EventHandler(bnDefault_Click));
			ResumeLayout(false);

			m_TitleTbl[string.Format("[lan],{0}", "myport")]	= ControlGet("lbMyPort").Text;
			m_TitleTbl[string.Format("[lan],{0}", "timeout")]	= ControlGet("lbTimeout").Text;
			m_TitleTbl[string.Format("[lan],{0}", "retry")]		= ControlGet("lbRetry").Text;
			m_TitleTbl[string.Format("[lan],{0}", "txwait")]	= ControlGet("lbTxWait").Text;
			m_FooterTbl[string.Format("[lan],{0}", "timeout")]	= lbTimeout1.Text;
			m_FooterTbl[string.Format("[lan],{0}", "txwait")]	= lbTxWait1.Text;
		}
		#endregion

		public enMode TcpMode
		{
			get
			{
				return m_TcpMode;
			}
			set
			{
				m_TcpMode	= value;
				ControlShow("lbMyPort", value == enMode.TCP_SERVER);
				ControlShow("udMyPort", value == enMode.TCP_SERVER);
			}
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
			// In client mode, "[lan],myport" is neither loaded into nor saved from this page,
			// though udMyPort is still range-checked along with the others.
			if (m_TcpMode == enMode.TCP_SERVER)
			{
				DDX_Text(bSave, "udMyPort",	string.Format("[lan],{0}", "myport"));
			}
			DDX_Text(bSave, "udTimeout",	string.Format("[lan],{0}", "timeout"));
			DDX_Text(bSave, "udRetry",		string.Format("[lan],{0}", "retry"));
			DDX_Text(bSave, "udTxWait",		string.Format("[lan],{0}", "txwait"));
			return 0;
		}

		private void bnDefault_Click(object sender, EventArgs e)
		{
			SetDefaultValue(true);
		}
	}
}
