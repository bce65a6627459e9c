using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace BradeVel.BaseClasses.EditDriver
{
	/// <summary>
	/// Node page of a serial connection: the station number of the PLC ("[node],station").
	/// </summary>
	public class MachineSIOControl : DriverControl
	{
		#region Constructor
		public MachineSIOControl()
		{
			InitializeComponent();
			Group	= "guimachinesio";
		}

		private void InitializeComponent()
		{
			ResourceManager	resources	= new ResourceManager(typeof(MachineSIOControl));
			SuspendLayout();
			Name	= "MachineSIOControl";
			Size	= new Size(410, 70);

			PageLayout.Title(this, resources, "lbStation", 8);
			PageLayout.Spin(this, resources, "udStation", 8, 0, 31);
			PageLayout.DefaultButton(this, resources, new EventHandler(bnDefault_Click));
			ResumeLayout(false);

			m_TitleTbl[string.Format("[node],{0}", "station")]	= ControlGet("lbStation").Text;
		}
		#endregion

		/// <summary>
		/// A station out of its range refuses the save.
		/// </summary>
		public override uint DoDataExchange(bool bSave)
		{
			if (bSave && !CheckSpins("udStation"))
			{
				return 0xFFFFFFFF;
			}
			DDX_Text(bSave, "udStation", string.Format("[node],{0}", "station"));
			return 0;
		}

		private void bnDefault_Click(object sender, EventArgs e)
		{
			SetDefaultValue(true);
		}
	}
}
