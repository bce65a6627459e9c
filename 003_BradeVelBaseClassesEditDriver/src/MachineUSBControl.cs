using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace BradeVel.BaseClasses.EditDriver
{
	/// <summary>
	/// Node page of a USB connection. The base driver has nothing to set there; the page only says
	/// so (lbComment). Drivers with settings give their own page.
	/// </summary>
	public class MachineUSBControl : DriverControl
	{
		#region Constructor
		public MachineUSBControl()
		{
			InitializeComponent();
			Group	= "guimachineusb";
		}

		private void InitializeComponent()
		{
			ResourceManager	resources	= new ResourceManager(typeof(MachineUSBControl));
			SuspendLayout();
			Name	= "MachineUSBControl";
			Size	= new Size(410, 40);
			PageLayout.Add<Label>(this, resources, "lbComment", 8, 11, 390, 20);
			ResumeLayout(false);
		}
		#endregion
	}
}
