using System;
using BradeVel.BaseClasses.EditDriver;

namespace BradeVel.Drivers.DEV_NETS
{
	/// <summary>
	/// Hands the DeviceNet pages of this driver to the host.
	/// </summary>
	public class DriverProperty : BradeVel.BaseClasses.EditDriver.DriverProperty
	{
		public DriverProperty()
		{
		}

		/// <summary>
		/// Builds the page for a group; any other group leaves this null.
		/// </summary>
		public override IDriverControl NewGUI(uint DriverID, string Group)
		{
			IDriverControl ctlObj = null;

			switch (Group) {
				case "guiportgmu":
					ctlObj = new PortGMUControl();
					break;
				case "guimachinegmu":
					ctlObj = new MachineGMUControl();
					break;
				case "guibitdevice":
				case "guiworddevice":
				case "guidsystemdevice":
					ctlObj = new DeviceControl();
					break;
				default:
					break;
			}

			if (ctlObj == null) return null;

			((DriverControl)ctlObj).DriverAPIs = this.DriverAPIs(DriverID);
			((DriverControl)ctlObj).Group = Group;

			return ctlObj;
		}

		/// <summary>
		/// Summary text of the port and node pages, each from a fresh page.
		/// </summary>
		public override object GetPropertySummary(uint DriverID, string strKey)
		{
			DriverControl ctlObj = null;

			switch (strKey) {
				case "[gmu,summary]":
					ctlObj = this.NewGUI(DriverID, "guiportgmu") as DriverControl;
					break;
				case "[node,summary]":
					ctlObj = this.NewGUI(DriverID, "guimachinegmu") as DriverControl;
					break;
				default:
					break;
			}

			if (ctlObj == null) return null;

			return ctlObj.GetSummary();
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
