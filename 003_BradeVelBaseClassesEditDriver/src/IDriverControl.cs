using System;
using System.Collections;
using BradeVel.BaseClasses.EditDriver.Interface;

namespace BradeVel.BaseClasses.EditDriver.Interface
{
	/// <summary>
	/// Raised by a settings page when it is done (e.g. Enter on the address keypad) or disposed.
	/// </summary>
	public delegate void ClosedEventHandler(object sender, EventArgs e);
}

namespace BradeVel.BaseClasses.EditDriver
{
	/// <summary>
	/// A settings page as NewGUI hands it to the editor; DriverControl implements it.
	/// </summary>
	public interface IDriverControl
	{
		/// <summary>
		/// The driver instance whose properties the page exchanges.
		/// </summary>
		IDriverAPIs DriverAPIs { get; set; }
		/// <summary>
		/// "guiportsio", "guibitdevice" and so on.
		/// </summary>
		string Group { get; set; }
		/// <summary>
		/// true: controls to properties; false: properties to controls. 0 = success.
		/// </summary>
		uint UpdateData(bool bSave);
		/// <summary>
		/// One line describing the page's settings, for the node list.
		/// </summary>
		string GetSummary();
		/// <summary>
		/// Shows the driver's default values; they are saved by the next UpdateData(true).
		/// </summary>
		uint SetDefaultValue(bool bDefault);
		/// <summary>
		/// Property key to title text, for the names of the page's settings.
		/// </summary>
		Hashtable TitleTbl { get; }
		bool NeedObtainAddressName();
		uint NotifyUsingAddressName(string plcName, AddressInformation[] informations);
		event ClosedEventHandler Closed;
	}
}
