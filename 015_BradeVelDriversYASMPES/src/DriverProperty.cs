using System;
using BradeVel.BaseClasses.EditDriver;

namespace BradeVel.Drivers.YAS_MPES
{
	/// <summary>
	/// Hands this driver's device page to the host; the other pages come from the base.
	/// </summary>
	public class DriverProperty : BradeVel.BaseClasses.EditDriver.DriverProperty
	{
		public DriverProperty()
		{
		}

		/// <summary>
		/// The three device groups share one page; any other group is the base class's.
		/// </summary>
		public override IDriverControl NewGUI(uint DriverID, string Group)
		{
			IDriverControl ctlObj = null;

			switch (Group) {
				case "guibitdevice":
				case "guiworddevice":
				case "guidsystemdevice":
					ctlObj = new DeviceControl();
					break;
				default:
					return base.NewGUI(DriverID, Group);
			}

			((DriverControl)ctlObj).DriverAPIs = this.DriverAPIs(DriverID);
			((DriverControl)ctlObj).Group = Group;

			return ctlObj;
		}

		public override object GetPropertyName(uint DriverID)
		{
			string strPath = string.Format("{0}.String", this.GetType().Namespace);
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager(strPath, System.Reflection.Assembly.GetExecutingAssembly());
			return rm.GetString("Name");
		}

		public override object GetPropertyMakerName(uint DriverID)
		{
			string strPath = string.Format("{0}.String", this.GetType().Namespace);
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager(strPath, System.Reflection.Assembly.GetExecutingAssembly());
			return rm.GetString("MakerName");
		}
	}
}
