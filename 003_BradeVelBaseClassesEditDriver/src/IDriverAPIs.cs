using System;
using System.Reflection.Emit;

namespace BradeVel.BaseClasses.EditDriver
{
	/// <summary>
	/// One driver instance of a native driver library, as DriverProperty keeps it per DriverID.
	/// Every call goes to the library's exports with the driver's handle.
	/// </summary>
	public interface IDriverAPIs
	{
		/// <summary>
		/// get: the driver's property as a string, or null when the driver does not know the key.
		/// set: stores value.ToString(); null is stored as an empty string.
		/// </summary>
		object this[string key] { get; set; }
		/// <summary>
		/// Keeps the module of P/Invoke stubs and creates the native driver; 0 = success.
		/// </summary>
		uint CreateDriver(ModuleBuilder mod);
		uint ReleaseDriver();
		uint SetDeviceStringSize(ushort size);
		uint InQuiry(string key);
		/// <summary>
		/// The driver's default for key; 0 = found.
		/// </summary>
		uint GetDefaultProperty(string key, ref string value);
		/// <summary>
		/// Parses an address text into a device item, which this call allocates; 0 = ok.
		/// </summary>
		uint StringToDeviceItem(ushort model, string str, ref byte[] item, bool bit);
		/// <summary>
		/// Writes the normalised address text of item into str; 0 = ok.
		/// </summary>
		uint DeviceItemToString(ushort model, byte[] item, ref string str, bool bit);
		/// <summary>
		/// The default device item of a group: 0 system, 1 bit, 2 word; 0 = ok.
		/// </summary>
		uint GetDefaultAddress(ushort model, byte group, ref byte[] item);
		bool IsSystemDeviceItem(byte[] item);
		/// <summary>
		/// Stores one model's ext-file bytes for this driver; null or empty deletes them.
		/// </summary>
		uint SetExtFileData(ushort model, byte[] data);
		/// <summary>
		/// One model's ext-file bytes, or null when there are none.
		/// </summary>
		byte[] GetExtFileData(ushort model);
	}
}
