using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace BradeVel.BaseClasses.EditDriver
{
	/// <summary>
	/// Node page of a GMU connection. The base driver has nothing to set there; the page only says
	/// so (lbComment). Drivers with settings give their own page.
	/// </summary>
	public class MachineGMUControl : DriverControl
	{
		#region Constructor
		public MachineGMUControl()
		{
			InitializeComponent();
			Group	= "guimachinegmu";
		}

		private void InitializeComponent()
		{
			ResourceManager	resources	= new ResourceManager(typeof(MachineGMUControl));
			SuspendLayout();
			Name	= "MachineGMUControl";
			Size	= new Size(410, 40);
			PageLayout.Add<Label>(this, resources, "lbComment", 8, 11, 390, 20);
			ResumeLayout(false);
		}
		#endregion
	}
}
