using System;
using System.Text;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.InteropServices;
using System.Globalization;

namespace BradeVel.BaseClasses.EditDriver
{
	/// <summary>
	/// One native driver instance. CreateDriver keeps the module that DriverProperty.Build() filled
	/// with P/Invoke stubs and the handle the library's CreateDriver returns; every other call
	/// passes that handle first. Device items and ext-file data cross the boundary in buffers
	/// allocated here with Marshal.AllocHGlobal.
	/// </summary>
	public class DriverAPIs:IDriverAPIs
	{
		#region Member
		protected ModuleBuilder m_mod;
		/// <summary>
		/// Handle of the native driver; 0 while none is created.
		/// </summary>
		protected UInt32 m_hDriver;
		/// <summary>
		/// Size, in characters, of the buffers that receive device strings.
		/// </summary>
		protected UInt16 m_usDeviceStringSize=0x20;
		#endregion

		#region	Constructor
		public DriverAPIs()
		{
		}
		#endregion

		/// <summary>
		/// Calls the global stub Name with the driver handle in front of args.
		/// </summary>
		protected UInt32 Call(string Name,params object[] args)
		{
			object[] all=new object[args.Length+1];
			all[0]=m_hDriver;
			args.CopyTo(all,1);
			return (UInt32)m_mod.GetMethod(Name).Invoke(null,all);
		}

		public virtual object this[string key]
		{
			get
			{
				// The size (characters with the terminator) is 0 for a key the driver lacks.
				UInt32 size=Call("GetPropertySize",key,(UInt32)0);
				if(size==0)return null;
				StringBuilder sb=new StringBuilder((int)size);
				if(Call("GetProperty",key,sb,size)!=0)return null;
				return sb.ToString();
			}
			set
			{
				Call("SetProperty",key,value==null?"":value.ToString());
			}
		}

		public virtual UInt32 CreateDriver(ModuleBuilder mod)
		{
			m_mod=mod;
			m_hDriver=(UInt32)m_mod.GetMethod("CreateDriver").Invoke(null,new object[]{(UInt32)0});
			return (UInt32)(m_hDriver!=0?0:0xFFFFFFFF);
		}
		public virtual UInt32 ReleaseDriver()
		{
			if(m_hDriver==0)return 0xFFFFFFFF;
			UInt32 ret=Call("ReleaseDriver");
			m_hDriver=0;
			return ret;
		}
		public virtual UInt32 SetDeviceStringSize(UInt16 size)
		{
			m_usDeviceStringSize=size;
			return 0;
		}
		public virtual UInt32 InQuiry(string key)
		{
			return Call("InQuiry",key);
		}
		public virtual UInt32 GetDefaultProperty(string key,ref string value)
		{
			StringBuilder sb=new StringBuilder(0x400);
			UInt32 ret=Call("GetDefaultProperty",key,sb,(UInt16)0x400);
			if(ret==0)value=sb.ToString();
			return ret;
		}

		/// <summary>
		/// Bytes in a device item: the driver's "deviceitemsize", at least 8.
		/// </summary>
		protected int DeviceItemSize()
		{
			string str=(string)this["deviceitemsize"];
			int size=0;
			if(str!=null)int.TryParse(str,NumberStyles.Integer,CultureInfo.InvariantCulture,out size);
			return Math.Max(size,8);
		}
		/// <summary>
		/// An unmanaged copy of item, padded to the device-item size; the caller frees it.
		/// </summary>
		protected IntPtr AllocItem(byte[] item)
		{
			int size=DeviceItemSize();
			IntPtr p=Marshal.AllocHGlobal(size);
			Marshal.Copy(new byte[size],0,p,size);
			if(item!=null)Marshal.Copy(item,0,p,Math.Min(item.Length,size));
			return p;
		}
		protected byte[] FreeItem(IntPtr p)
		{
			byte[] item=new byte[DeviceItemSize()];
			Marshal.Copy(p,item,0,item.Length);
			Marshal.FreeHGlobal(p);
			return item;
		}

		public virtual UInt32 StringToDeviceItem(UInt16 model,string str,ref byte[] item,bool bit)
		{
			IntPtr p=AllocItem(null);
			UInt32 ret=Call("StringToDeviceItem",model,str,p,(UInt16)DeviceItemSize(),bit);
			item=FreeItem(p);
			return ret;
		}
		public virtual UInt32 DeviceItemToString(UInt16 model,byte[] item,ref string str,bool bit)
		{
			IntPtr p=AllocItem(item);
			StringBuilder sb=new StringBuilder(m_usDeviceStringSize);
			UInt32 ret=Call("DeviceItemToString",model,p,sb,m_usDeviceStringSize,bit);
			Marshal.FreeHGlobal(p);
			if(ret==0)str=sb.ToString();
			return ret;
		}
		public virtual UInt32 GetDefaultAddress(UInt16 model,byte group,ref byte[] item)
		{
			IntPtr p=AllocItem(null);
			UInt32 ret=Call("GetDefaultAddress",model,group,p,(UInt16)DeviceItemSize());
			item=FreeItem(p);
			return ret;
		}
		/// <summary>
		/// The model passed to the library is the one the item holds in bytes 0-1.
		/// </summary>
		public virtual bool IsSystemDeviceItem(byte[] item)
		{
			IntPtr p=AllocItem(item);
			UInt16 model=(UInt16)(item!=null&&item.Length>=2?BitConverter.ToUInt16(item,0):0);
			UInt32 ret=Call("IsSystemDeviceItem_UINT32",model,p);
			Marshal.FreeHGlobal(p);
			return ret!=0;
		}

		public virtual UInt32 SetExtFileData(UInt16 model,byte[] data)
		{
			int len=(data==null?0:data.Length);
			IntPtr p=Marshal.AllocHGlobal(Math.Max(len,1));
			if(len>0)Marshal.Copy(data,0,p,len);
			UInt32 ret=Call("SetExtFileData",model,p,(UInt32)len);
			Marshal.FreeHGlobal(p);
			return ret;
		}
		/// <summary>
		/// The native GetExtFileData answers the stored length (0 = none) and copies at most
		/// the given size; a first call with no buffer asks the length.
		/// </summary>
		public virtual byte[] GetExtFileData(UInt16 model)
		{
			UInt32 len=Call("GetExtFileData",model,IntPtr.Zero,(UInt32)0);
			if(len==0)return null;
			IntPtr p=Marshal.AllocHGlobal((int)len);
			len=Math.Min(len,Call("GetExtFileData",model,p,len));
			byte[] data=new byte[len];
			Marshal.Copy(p,data,0,(int)len);
			Marshal.FreeHGlobal(p);
			return data;
		}
	}
}
