using System;
using System.Reflection;
using System.Resources;
using BradeVel.BaseClasses.EditDriver;

namespace BradeVel.Drivers.OBTENIX_FSIO
{
	/// <summary>
	/// This class controls the drivers properties.
	/// </summary>
	public class DriverProperty : BradeVel.BaseClasses.EditDriver.DriverProperty
	{
		public DriverProperty() : base()
		{
		}

		/// <summary>
		/// This method is called when opening the edit dialog from GPWin.
	    /// </summary>
		/// <param name="DriverID">It is a driver id. The proper driver is designated.</param>
		/// <param name="Group">It is the group of edit dialog.  :  Current it is the one of next</param>
		///				<list type="bullet">
		///					<item accessibility="ćșăȘăă"><description></description></item>
		///				</list>
		/// <returns>It returns UserControl. Null when acquiring a class is not successful.</returns>
		public override IDriverControl NewGUI(uint DriverID, string Group)
		{
			DriverControl		objCtl;

			objCtl		=	null;
			// It is set in Group of argument when a class new calls.
			switch( Group )
			{
			// These group strings must match the cases in DeviceControl.ControlInitialize. The
			// three device groups share one class and differ only by Group.
			case "guiportsio":                 // Port
				objCtl	=	new PortControl();
				break;
			case "guimachinesio":              // Station
				objCtl	=	new MachineControl();
				break;
			case "guibitdevice":			// Bit Device
				objCtl	=	new DeviceControl();
				break;
			case "guiworddevice":			// Word Device
				objCtl	=	new DeviceControl();
				break;
			case "guidsystemdevice":			// System Device
				objCtl	=	new DeviceControl();
				break;
			}

			// An unknown group returns null before DriverAPIs or Group are touched.
			if( objCtl == null )
			{
				return null;
			}
			
			// DriverAPIs and Group are set only after construction. Code in the constructors
			// cannot rely on either.
			objCtl.DriverAPIs	=	DriverAPIs(DriverID);
			objCtl.Group		=	Group;

			return objCtl;
		}

		/// <summary>
		/// This method inquires parameter information.
		/// </summary>
		/// <param name="DriverID">ID of the driver it wants to do Inquaire.</param>
		/// <param name="Key">Key.</param>
		/// <returns>Please return one of the next conditions</returns>
		///				<list type="bullet">
		///					<item accessibility="ćșăȘăă"><description></description></item>
		///				</list>
		public override uint InQuiry(uint DriverID, string Key)
		{
			// No driver-specific inquiry keys; everything is answered by the base class.
			return base.InQuiry(DriverID, Key);
		}

		/// <summary>
		/// It reads out the parameter summary.
		/// </summary>
		/// <param name="DriverID">ID of the driver to read out.</param>
		/// <param name="strKey">Key.</param>
		/// <returns>It returns Summary. Null when it couldn't get it.</returns>
		public override object GetPropertySummary(uint DriverID, string strKey)
		{
			DriverControl	objCtl;

			objCtl		=	null;
			switch( strKey )
			{
			case "[node,summary]":	// Station summary
				// A summary is built from a fresh, never-shown control of the matching page. Any
				// other key, or a control that is not a DriverControl, yields null.
				objCtl	=	NewGUI(DriverID, "guimachinesio") as DriverControl;
				break;
			case "[sio,summary]":		// Port summary
				objCtl	=	NewGUI(DriverID, "guiportsio") as DriverControl;
				break;
			}

			if( objCtl == null )
			{
				return null;
			}
			return objCtl.GetSummary();
		}

		public override object GetPropertyName(uint DriverID)
		{
			string				resFileName;
			ResourceManager		r;

			// The resource base name is the namespace plus ".String", for example
			// "BradeVel.Drivers.OBTENIX_FSIO.String". Renaming the namespace breaks the lookup.
			resFileName		=	string.Format("{0}.String", GetType().Namespace);
			r				=	new ResourceManager(resFileName,Assembly.GetExecutingAssembly());

			// ResourceManager.GetString returns null when the key is absent, so a missing "Name"
			// entry surfaces as a null name.
			return r.GetString("Name");
		}

		public override object GetPropertyMakerName(uint DriverID)
		{
			string				resFileName;
			ResourceManager		r;

			resFileName		=	string.Format("{0}.String", GetType().Namespace);
			r 				=	new ResourceManager(resFileName,Assembly.GetExecutingAssembly());

			// Same resource set as GetPropertyName. Only the key differs.
			return r.GetString("MakerName");
		}
	}
}
