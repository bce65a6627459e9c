using System;

namespace BradeVel.BaseClasses.EditDriver
{
	/// <summary>
	/// What the editor calls on a communication driver: the public virtual members of
	/// DriverProperty, which implements this interface.
	/// </summary>
	public interface IDriverProperty
	{
		object this[uint DriverID,string strKey] { get; set; }
		object GetPropertySummary(uint DriverID,string strKey);
		object GetPropertyName(uint DriverID);
		object GetPropertyMakerName(uint DriverID);
		object PropertyConvert(bool bGet,string strKey,object o);
		UInt32 CreateDriver(UInt32 DriverID,string DriverName);
		UInt32 ReleaseDriver(UInt32 DriverID);
		IDriverAPIs DriverAPIs(UInt32 DriverID);
		bool IsDriverAPIs(UInt32 DriverID);
		IDriverControl NewGUI(UInt32 DriverID,string Group);
		UInt32 NodeDeleted(UInt32 DriverID,UInt16 Model);
		UInt32 InQuiry(UInt32 DriverID,string Key);
		UInt16 DeviceStringSize();
	}
}
