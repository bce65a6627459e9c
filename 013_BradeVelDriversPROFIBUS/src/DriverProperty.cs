/*
 * Serves as the PROFIBUS driver's property entry point for the editor. NewGUI turns a group string
 * into a settings panel wired to the driver's APIs. GetPropertySummary reuses NewGUI to build a
 * panel only to read its summary, and the name and maker name come from this assembly's string
 * resources.
 */
using System;
using BradeVel.BaseClasses.EditDriver;
using System.Resources;

namespace BradeVel.Drivers.PROFIBUS
{
	public class DriverProperty : BradeVel.BaseClasses.EditDriver.DriverProperty
	{
		public DriverProperty()
		{
		}

		//Implement CreateGUI panel 
		public override IDriverControl NewGUI(uint DriverID, string Group)
		{
			// Any group not matched below leaves this null, and the method returns null instead of
			// a panel. The bit, word and system device groups share one panel type and differ only
			// by the Group assigned afterwards.
			IDriverControl Control = null;
			if (Group == "guiportgmu")
			{
				Control = new PortGMUControl();
			}
			else if(Group == "guimachinegmu")
			{
				Control = new MachineGMUControl();
			}
			else if(Group == "guibitdevice")
			{
				Control = new DeviceControl();
			}
			else if(Group == "guiworddevice")
			{
				Control = new DeviceControl();
			}
			else if(Group == "guidsystemdevice")
			{
				Control = new DeviceControl();
			}
			if (Control == null)
			{
				return null;
			}

			((BradeVel.BaseClasses.EditDriver.DriverControl)Control).DriverAPIs = DriverAPIs(DriverID);
			((BradeVel.BaseClasses.EditDriver.DriverControl)Control).Group = Group;
			return Control;
		}

        //Implement IEditDriver#InQuiry() method 
		public override uint InQuiry(uint DriverID, string Key)
		{
			return base.InQuiry(DriverID, Key);
		}

		public override object GetPropertySummary(uint DriverID, string strKey)
		{
			BradeVel.BaseClasses.EditDriver.DriverControl summaryControl = null;
			// Only these two keys map to a panel; any other key returns null.
			switch(strKey)
			{
				case "[node,summary]":
					summaryControl = this.NewGUI(DriverID, "guimachinegmu") as BradeVel.BaseClasses.EditDriver.DriverControl;
					break;
				case "[gmu,summary]":
					summaryControl = this.NewGUI(DriverID, "guiportgmu") as BradeVel.BaseClasses.EditDriver.DriverControl;
					break;
			}
			if (summaryControl == null)
			{
				return null;
			}
			return summaryControl.GetSummary();
		}

		public override object GetPropertyName(uint DriverID)
		{
			// The resource base name is the namespace plus ".String", giving
			// BradeVel.Drivers.PROFIBUS.String, looked up in this assembly.
			string strMemberName = string.Format("{0}.String", this.GetType().Namespace);
			ResourceManager rm = new ResourceManager(strMemberName, System.Reflection.Assembly.GetExecutingAssembly());

			return rm.GetString("Name");
		}

		public override object GetPropertyMakerName(uint DriverID)
		{
			string strMemberName = string.Format("{0}.String", this.GetType().Namespace);
			ResourceManager rm = new ResourceManager(strMemberName, System.Reflection.Assembly.GetExecutingAssembly());

			return rm.GetString("MakerName");
		}
	}
}
