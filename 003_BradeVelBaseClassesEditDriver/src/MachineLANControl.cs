/*
 * Ethernet node page: PageLayout builds an address row and a port spin, and the row titles are
 * stored per key. DoDataExchange moves both values between these controls and the "[node]" keys.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace BradeVel.BaseClasses.EditDriver
{
	/// <summary>
	/// Node page of an Ethernet connection: IP address and port number of the PLC
	/// ("[node],ipaddress", "[node],port").
	/// </summary>
	public class MachineLANControl : DriverControl
	{
		private IPControl	ipAddress;

		#region Constructor
		public MachineLANControl()
		{
			InitializeComponent();
			Group	= "guimachinelan";
		}

		private void InitializeComponent()
		{
			ResourceManager	resources	= new ResourceManager(typeof(MachineLANControl));
			SuspendLayout();
			Name	= "MachineLANControl";
			Size	= new Size(410, 100);

			int	y	= 8;
			PageLayout.Title(this, resources, "lbIPAddress", y);
			ipAddress	= PageLayout.Add<IPControl>(this, resources, "ipAddress", PageLayout.INPUT_X, y, 150, 22);
			y	+= PageLayout.ROW_HEIGHT;
			PageLayout.Title(this, resources, "lbPort", y);
			PageLayout.Spin(this, resources, "udPort", y, 1, 65535);
			PageLayout.DefaultButton(this, resources, new EventHandler(bnDefault_Click));
			ResumeLayout(false);

			m_TitleTbl[string.Format("[node],{0}", "ipaddress")]	= ControlGet("lbIPAddress").Text;
			m_TitleTbl[string.Format("[node],{0}", "port")]			= ControlGet("lbPort").Text;
		}
		#endregion

		/// <summary>
		/// A port out of its range refuses the save.
		/// </summary>
		public override uint DoDataExchange(bool bSave)
		{
			// The range check runs before any exchange, so a refused save writes neither key.
			if (bSave && !CheckSpins("udPort"))
			{
				return 0xFFFFFFFF;
			}
			DDX_Text(bSave, ipAddress,	string.Format("[node],{0}", "ipaddress"));
			DDX_Text(bSave, "udPort",	string.Format("[node],{0}", "port"));
			return 0;
		}

		private void bnDefault_Click(object sender, EventArgs e)
		{
			SetDefaultValue(true);
		}
	}
}
