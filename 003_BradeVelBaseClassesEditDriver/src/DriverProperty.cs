/*
 * Maps numeric driver IDs to driver API objects that call into a native driver library, and
 * exposes each driver's properties through a keyed indexer. CreateDriver works out a module name
 * and a .w32 library path from the driver file name. It then builds a dynamic module whose global
 * functions are P/Invoke stubs into that library, and hands the module to an IDriverAPIs object,
 * which is registered under the ID only when its own CreateDriver returns 0. Both tables are
 * static, so every instance sees the same loaded modules and drivers. Property access, GUI control
 * creation and InQuiry all look the driver up by ID, so CreateDriver must succeed first, and
 * ReleaseDriver ends that ID's use.
 */
using System;
using System.Text;
using System.Collections;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.InteropServices;
using System.Globalization;


namespace BradeVel.BaseClasses.EditDriver
{
	/// <summary>
	/// Most members are virtual, so a derived class can supply summaries, names, value conversions,
	/// the API factory, the string size and the stub set while reusing the registry logic.
	/// </summary>
	public class DriverProperty:IDriverProperty
	{
		#region Member
		/// <summary>
		/// Cache of dynamic modules keyed by lower-cased driver file name. Each distinct file gets
		/// one module, and every driver ID created from that file shares it.
		/// </summary>
		protected static Hashtable m_htModule;
		/// <summary>
		/// Live IDriverAPIs objects keyed by boxed UInt32 driver ID. An entry exists only between a
		/// successful CreateDriver and ReleaseDriver, and lookups must pass a UInt32, not an int,
		/// for the boxed keys to match.
		/// </summary>
		protected static Hashtable m_htDriverAPIs;
		#endregion

		#region	Constructor
		public DriverProperty()
		{
			// The tables are created on first construction only. Later instances reuse them, so a
			// driver created through one instance is visible through all of them.
			if(m_htModule==null) m_htModule=new Hashtable();			
			if(m_htDriverAPIs==null)m_htDriverAPIs=new Hashtable();			
		}
		#endregion

		/// <summary>
		/// Reads return null for an unregistered ID. Writes to an unregistered ID are silently
		/// ignored.
		/// </summary>
		public virtual object this[uint DriverID,string strKey]
		{
			get
			{
				if(IsDriverAPIs(DriverID)==false)return null;
								
				object oRet=null;
				// Only the switch uses the lower-cased key. The driver lookup and PropertyConvert
				// below receive strKey exactly as passed.
				string strLowerKey=strKey.ToLower(CultureInfo.InvariantCulture);
				switch(strLowerKey)
				{
					case "[driver,summary]":
					case "[node,summary]":
					case "[sio,summary]":
					case "[lan,summary]":
					case "[gmu,summary]":
					case "[usb,summary]":
					case "[adp,summary]"://for compatibility
						// Summary keys return whatever the override gives, null included, and
						// never fall through to the driver's own property table.
						return GetPropertySummary(DriverID,strLowerKey);
					case "name":
						oRet=GetPropertyName(DriverID);
						break;
					case "makername":
						oRet=GetPropertyMakerName(DriverID);
						break;
				}
				// When the name or maker-name override returns null, as the base versions do,
				// those keys are read from the driver like any other key.
				if(oRet!=null)return oRet;

				oRet=DriverAPIs(DriverID)[strKey];
				// A null from the driver is returned as is, so conversion only ever sees a value.
				if(oRet==null)return null;
				
				return PropertyConvert(true,strKey,oRet);				
			}
			set
			{
				if(IsDriverAPIs(DriverID)==false)return;
				// The driver always receives a string: PropertyConvert with bGet false turns null
				// into "" and anything else into its ToString() text.
				DriverAPIs(DriverID)[strKey]=PropertyConvert(false,strKey,value);
			}
		}
		//Virtual Function for getting description string for personality and network type drivers
		public virtual object GetPropertySummary(uint DriverID,string strKey)
		{
			return null;
		}
		public virtual object GetPropertyName(uint DriverID)
		{
			return null;
		}
		public virtual object GetPropertyMakerName(uint DriverID)
		{
			return null;
		}
		//Virtual Function for Converting special properties
		public virtual object PropertyConvert(bool bGet,string strKey,object o)
		{
			object oRet=null;
			if(bGet)
			{
				if(o==null)return null;
				// Keys are compared case-sensitively against fixed lower-case names, so a key
				// passed in another case skips conversion and comes back unconverted.
				if(strKey=="id")
				{
					oRet=Convert.ToUInt32(o.ToString(),10);
				}
				else if(strKey=="stringmode")
				{
					oRet=Convert.ToByte(o.ToString(),10);
				}
				else if(strKey=="deviceitemsize")
				{
					oRet=Convert.ToByte(o.ToString(),10);
				}
				else if(strKey=="systemdeviceinfo")
				{
					oRet=Convert.ToByte(o.ToString(),10);
				}
				else if(strKey==String.Format("[node],{0}","model"))
				{
					oRet=Convert.ToInt16(o.ToString(),10);
				}
				else if(strKey==String.Format("[node],{0}","futureexpansion"))
				{
					oRet=Convert.ToUInt32(o.ToString(),10);
				}
				else if(strKey==String.Format("platform",this))
				{
					oRet=Convert.ToUInt16(o.ToString(),10);
				}
				else if(strKey==String.Format("selectedplatform",this))
				{
					oRet=Convert.ToUInt16(o.ToString(),10);
				}
				else if(strKey==String.Format("supportexpansion",this))
				{
					oRet=Convert.ToUInt32(o.ToString(),10);
				}
				else if(strKey.IndexOf("@bool@")>=0)
				{
					oRet=Convert.ToBoolean(o.ToString());
				}
				else
				{
					// Keys with no conversion rule keep the driver's object unchanged.
					return o;//string
				}
			}
			else
			{
				// Write path: no key-specific handling, only text conversion.
				if(o==null)return "";
				return o.ToString();
			}
			return oRet;
		}

		//Virtual Function for Operating DLL Interface
		public virtual UInt32 CreateDriver(UInt32 DriverID,string DriverName)
		{
			// Creating an ID that is already registered fails with 0xFFFFFFFF and leaves the
			// existing driver untouched.
			if(m_htDriverAPIs.Contains(DriverID))return 0xFFFFFFFF;

			string strLowerKey=DriverName.ToLower(CultureInfo.InvariantCulture);

			// The module and its stubs are built only the first time a file name is seen. Later
			// IDs with the same name, in any case, reuse the cached module.
			if(m_htModule.Contains(strLowerKey)==false)
			{
				int index=strLowerKey.LastIndexOf(".");
				// The cut ends three characters before the last dot. For "c:\drv\abc32.dll" the
				// dot is at index 12, so Substring(0,9) gives "c:\drv\abc". A name without a dot
				// is used whole.
				string strOridName=(index!=-1?DriverName.Substring(0,index-3):DriverName);

				index=strOridName.LastIndexOfAny(new char[]{'\\','/'});
				// Keeps only the part after the last backslash or slash, giving "abc" in the
				// example above.
				string strModuleName=(index!=-1?strOridName.Substring(index+1):strOridName);

				// The stubs bind to this path, "c:\drv\abc.w32" in the example, not to the file
				// name passed in.
				string strPath=strOridName+".w32";

				AssemblyName assemblyName=new AssemblyName();
				assemblyName.Name=strModuleName+"_ASM";
				// Each file gets its own run-only, in-memory assembly, so stubs with the same
				// names for different libraries never collide.
				AssemblyBuilder assemblyBuilder = AppDomain.CurrentDomain.DefineDynamicAssembly(assemblyName,
					AssemblyBuilderAccess.Run);
				// The module is cached before Build runs, so Build receives the same object that
				// later drivers will reuse.
				m_htModule[strLowerKey]=assemblyBuilder.DefineDynamicModule(strModuleName+"_MOD");
				if(Build((ModuleBuilder)m_htModule[strLowerKey],strPath)==false)
				{
					m_htModule.Remove(strPath);
					return 0xFFFFFFFF;
				}
			}
			
			// The factory is virtual so a derived class can supply its own IDriverAPIs
			// implementation around the same module.
			IDriverAPIs dd=NewDriverAPIsHelper();
			UInt32 ret=dd.CreateDriver(
				(ModuleBuilder)m_htModule[strLowerKey]);
			// Only a zero result registers the driver. Any other result is passed back to the
			// caller, and the new object is left unregistered.
			if(ret==0)
			{			
				m_htDriverAPIs[DriverID]=dd;
				// The string size is applied only after registration, and only to drivers that
				// created successfully.
				dd.SetDeviceStringSize(DeviceStringSize());
			}


			return ret;


		}
		protected virtual IDriverAPIs NewDriverAPIsHelper()
		{
			return new BradeVel.BaseClasses.EditDriver.DriverAPIs();
		}
		public virtual UInt32 ReleaseDriver(UInt32 DriverID)
		{
			// An unknown ID fails with 0xFFFFFFFF. Otherwise the driver's own release runs first,
			// and then the ID is removed, so it can be created again.
			if(m_htDriverAPIs.Contains(DriverID)==false)return 0xFFFFFFFF;
			((IDriverAPIs)m_htDriverAPIs[DriverID]).ReleaseDriver();			
			m_htDriverAPIs[DriverID]=null;
			m_htDriverAPIs.Remove(DriverID);			
			return 0;
		}

		/// <summary>
		/// Returns null for unknown IDs. The indexer checks IsDriverAPIs first so it never
		/// dereferences that null.
		/// </summary>
		public virtual IDriverAPIs DriverAPIs(UInt32 DriverID)
		{
			if(m_htDriverAPIs.Contains(DriverID)==false)return null;
			return (IDriverAPIs)m_htDriverAPIs[DriverID];
		}
		public virtual bool IsDriverAPIs(UInt32 DriverID)
		{
			return m_htDriverAPIs.Contains(DriverID);
		}
		/// <summary>
		/// Maps a group string to a control class. The match is case-sensitive, and the three
		/// device groups all share DeviceControl.
		/// </summary>
		public virtual IDriverControl NewGUI(UInt32 DriverID,string Group)
		{
			BradeVel.BaseClasses.EditDriver.DriverControl	ctrl=null;
			switch(Group)
			{
				case "guiportsio":
					ctrl=new BradeVel.BaseClasses.EditDriver.PortSIOControl();
					break;
				case "guiportlan":
					ctrl=new BradeVel.BaseClasses.EditDriver.PortLANControl();
					break;
				case "guiportusb":
					ctrl=new BradeVel.BaseClasses.EditDriver.PortUSBControl();
					break;
				case "guiportgmu":
					ctrl=new BradeVel.BaseClasses.EditDriver.PortGMUControl();
					break;
				case "guimachinesio":
					ctrl=new BradeVel.BaseClasses.EditDriver.MachineSIOControl();
					break;
				case "guimachinelan":
					ctrl=new BradeVel.BaseClasses.EditDriver.MachineLANControl();
					break;
				case "guimachineusb":
					ctrl=new BradeVel.BaseClasses.EditDriver.MachineUSBControl();
					break;
				case "guimachinegmu":
					ctrl=new BradeVel.BaseClasses.EditDriver.MachineGMUControl();
					break;
				case "guidsystemdevice":
				case "guibitdevice":
				case "guiworddevice":
					ctrl=new BradeVel.BaseClasses.EditDriver.DeviceControl();
					break;
			}
			// Unknown groups return null. A known group with an unregistered ID still gets a
			// control, but its DriverAPIs is null.
			if(ctrl!=null)
			{
				ctrl.DriverAPIs=DriverAPIs(DriverID);
				ctrl.Group=Group;
			}
			return ctrl;
		}
		/// <summary>
		/// The base version does nothing and reports 0; derived drivers override it to react.
		/// </summary>
		public virtual UInt32 NodeDeleted(UInt32 DriverID,UInt16 Model)
		{
			return 0;
		}
		public virtual UInt32 InQuiry(UInt32 DriverID,string Key)
		{
			// Unknown IDs give 0xFFFFFFFF. Otherwise the driver's own result for the key is
			// returned unchanged.
			if(m_htDriverAPIs.Contains(DriverID)==false)return 0xFFFFFFFF;
			return ((IDriverAPIs)m_htDriverAPIs[DriverID]).InQuiry(Key);			
		}
		public virtual UInt16 DeviceStringSize()
		{			
			// 0x20 is 32. This value is passed to each driver right after it is created.
			return 0x20;
		}
		/// <summary>
		/// Every stub is a public static global function whose name is also the export it binds to
		/// in DllFileName, so names must match the library's exports exactly, suffixes included.
		/// </summary>
		protected virtual bool Build(ModuleBuilder mod,string DllFileName)
		{
			MethodBuilder method;
			method=mod.DefinePInvokeMethod("CreateDriver",
				DllFileName,
				(MethodAttributes.Public|
				MethodAttributes.Static|
				MethodAttributes.HideBySig|
				MethodAttributes.PinvokeImpl),
				CallingConventions.Standard,
				typeof(UInt32),
				new Type[]{typeof(UInt32)},
				CallingConvention.Cdecl,
				CharSet.Unicode);
			// PreserveSig returns the native UInt32 result unchanged instead of translating it
			// into an exception, so callers must check result codes themselves.
			method.SetImplementationFlags(
				method.GetMethodImplementationFlags()|
				MethodImplAttributes.PreserveSig);

			method=mod.DefinePInvokeMethod("ReleaseDriver",
				DllFileName,
				(MethodAttributes.Public|
				MethodAttributes.Static|
				MethodAttributes.HideBySig|
				MethodAttributes.PinvokeImpl),
				CallingConventions.Standard,
				typeof(UInt32),
				new Type[]{typeof(UInt32)},
				CallingConvention.Cdecl,
				CharSet.Unicode);
			method.SetImplementationFlags(
				method.GetMethodImplementationFlags()|
				MethodImplAttributes.PreserveSig);

			// Under CharSet.Unicode, String arguments are passed as wide strings, and
			// StringBuilder arguments become writable wide buffers that the native side fills in.
			method=mod.DefinePInvokeMethod("EnumPropertyCount",
				DllFileName,
				(MethodAttributes.Public|
				MethodAttributes.Static|
				MethodAttributes.HideBySig|
				MethodAttributes.PinvokeImpl),
				CallingConventions.Standard,
				typeof(UInt32),
				new Type[]{typeof(UInt32),
						typeof(String),
						typeof(UInt32),
						typeof(UInt32)},
				CallingConvention.Cdecl,
				CharSet.Unicode);
			method.SetImplementationFlags(
				method.GetMethodImplementationFlags()|
				MethodImplAttributes.PreserveSig);

			method=mod.DefinePInvokeMethod("EnumProperty",
				DllFileName,
				(MethodAttributes.Public|
				MethodAttributes.Static|
				MethodAttributes.HideBySig|
				MethodAttributes.PinvokeImpl),
				CallingConventions.Standard,
				typeof(UInt32),
				new Type[]{ typeof(UInt32),
						typeof(String),
						typeof(UInt32),
						typeof(StringBuilder),
						typeof(UInt16)},
				CallingConvention.Cdecl,
				CharSet.Unicode);
			method.SetImplementationFlags(
				method.GetMethodImplementationFlags()|
				MethodImplAttributes.PreserveSig);

			method=mod.DefinePInvokeMethod("GetDefaultProperty",
				DllFileName,
				(MethodAttributes.Public|
				MethodAttributes.Static|
				MethodAttributes.HideBySig|
				MethodAttributes.PinvokeImpl),
				CallingConventions.Standard,
				typeof(UInt32),
				new Type[]{typeof(UInt32),
						typeof(String),
						typeof(StringBuilder),
						typeof(UInt16)},
				CallingConvention.Cdecl,
				CharSet.Unicode);
			method.SetImplementationFlags(
				method.GetMethodImplementationFlags()|
				MethodImplAttributes.PreserveSig);

			method=mod.DefinePInvokeMethod("EnumConnectTypeCount",
				DllFileName,
				(MethodAttributes.Public|
				MethodAttributes.Static|
				MethodAttributes.HideBySig|
				MethodAttributes.PinvokeImpl),
				CallingConventions.Standard,
				typeof(UInt32),
				new Type[]{typeof(UInt32),
						typeof(UInt32),
						typeof(UInt32)},
				CallingConvention.Cdecl,
				CharSet.Unicode);
			method.SetImplementationFlags(
				method.GetMethodImplementationFlags()|
				MethodImplAttributes.PreserveSig);

			method=mod.DefinePInvokeMethod("EnumConnectType",
				DllFileName,
				(MethodAttributes.Public|
				MethodAttributes.Static|
				MethodAttributes.HideBySig|
				MethodAttributes.PinvokeImpl),
				CallingConventions.Standard,
				typeof(UInt32),
				new Type[]{typeof(UInt32),
						typeof(UInt32),
						typeof(StringBuilder),
						typeof(UInt16),
						typeof(UInt32)},
				CallingConvention.Cdecl,
				CharSet.Unicode);
			method.SetImplementationFlags(
				method.GetMethodImplementationFlags()|
				MethodImplAttributes.PreserveSig);
			
			// IntPtr arguments pass raw pointers with no marshalling, so the caller owns that
			// memory. A bool is marshalled by default as a 4-byte Win32 BOOL.
			method=mod.DefinePInvokeMethod("StringToDeviceItem",
				DllFileName,
				(MethodAttributes.Public|
				MethodAttributes.Static|
				MethodAttributes.HideBySig|
				MethodAttributes.PinvokeImpl),
				CallingConventions.Standard,
				typeof(UInt32),
				new Type[]{typeof(UInt32),
						typeof(UInt16),
						typeof(string),
						typeof(IntPtr),
						typeof(UInt16),
						typeof(bool)},

				CallingConvention.Cdecl,
				CharSet.Unicode);
			method.SetImplementationFlags(
				method.GetMethodImplementationFlags()|
				MethodImplAttributes.PreserveSig);
			
			method=mod.DefinePInvokeMethod("DeviceItemToString",
				DllFileName,
				(MethodAttributes.Public|
				MethodAttributes.Static|
				MethodAttributes.HideBySig|
				MethodAttributes.PinvokeImpl),
				CallingConventions.Standard,
				typeof(UInt32),
				new Type[]{typeof(UInt32),
						typeof(UInt16),
						typeof(IntPtr),
						typeof(StringBuilder),
						typeof(UInt16),
						typeof(bool)},
					
				CallingConvention.Cdecl,
				CharSet.Unicode);
			method.SetImplementationFlags(
				method.GetMethodImplementationFlags()|
				MethodImplAttributes.PreserveSig);
			
			method=mod.DefinePInvokeMethod("IsSystemDeviceItem_UINT32",
				DllFileName,
				(MethodAttributes.Public|
				MethodAttributes.Static|
				MethodAttributes.HideBySig|
				MethodAttributes.PinvokeImpl),
				CallingConventions.Standard,
				typeof(UInt32),
				new Type[]{ typeof(UInt32),
							typeof(UInt16),
							typeof(IntPtr)
						   },
					
				CallingConvention.Cdecl,
				CharSet.Unicode);
			method.SetImplementationFlags(
				method.GetMethodImplementationFlags()|
				MethodImplAttributes.PreserveSig);

			// Parameter count, width and order must match the native function. Nothing here checks
			// that, and a mismatch shows only when the stub is called.
			method=mod.DefinePInvokeMethod("GetDeviceItemFromOffset",
				DllFileName,
				(MethodAttributes.Public|
				MethodAttributes.Static|
				MethodAttributes.HideBySig|
				MethodAttributes.PinvokeImpl),
				CallingConventions.Standard,
				typeof(UInt32),
				new Type[]{ typeof(UInt32),
							typeof(UInt16),
							typeof(UInt32),
							typeof(Int32),
							typeof(UInt32),
							typeof(UInt32),
							typeof(byte)
						   },
					
				CallingConvention.Cdecl,
				CharSet.Unicode);
			method.SetImplementationFlags(
				method.GetMethodImplementationFlags()|
				MethodImplAttributes.PreserveSig);

			method=mod.DefinePInvokeMethod("GetFirstAddress",
				DllFileName,
				(MethodAttributes.Public|
				MethodAttributes.Static|
				MethodAttributes.HideBySig|
				MethodAttributes.PinvokeImpl),
				CallingConventions.Standard,
				typeof(UInt32),
				new Type[]{ typeof(UInt32),
							typeof(UInt16),
							typeof(UInt32),
							typeof(UInt32),
							typeof(byte)
						   },
					
				CallingConvention.Cdecl,
				CharSet.Unicode);
			method.SetImplementationFlags(
				method.GetMethodImplementationFlags()|
				MethodImplAttributes.PreserveSig);
			
			method=mod.DefinePInvokeMethod("GetLastAddress",
				DllFileName,
				(MethodAttributes.Public|
				MethodAttributes.Static|
				MethodAttributes.HideBySig|
				MethodAttributes.PinvokeImpl),
				CallingConventions.Standard,
				typeof(UInt32),
				new Type[]{ typeof(UInt32),
							typeof(UInt16),
							typeof(UInt32),
							typeof(UInt32),
							typeof(byte)
						   },
					
				CallingConvention.Cdecl,
				CharSet.Unicode);
			method.SetImplementationFlags(
				method.GetMethodImplementationFlags()|
				MethodImplAttributes.PreserveSig);
			
			method=mod.DefinePInvokeMethod("IsSameDeviceType_UINT32",
				DllFileName,
				(MethodAttributes.Public|
				MethodAttributes.Static|
				MethodAttributes.HideBySig|
				MethodAttributes.PinvokeImpl),
				CallingConventions.Standard,
				typeof(UInt32),
				new Type[]{ typeof(UInt32),
							typeof(UInt16),
							typeof(UInt32),
							typeof(UInt32)
						   },
					
				CallingConvention.Cdecl,
				CharSet.Unicode);
			method.SetImplementationFlags(
				method.GetMethodImplementationFlags()|
				MethodImplAttributes.PreserveSig);


			method=mod.DefinePInvokeMethod("CompareDeviceItem",
				DllFileName,
				(MethodAttributes.Public|
				MethodAttributes.Static|
				MethodAttributes.HideBySig|
				MethodAttributes.PinvokeImpl),
				CallingConventions.Standard,
				typeof(UInt32),
				new Type[]{ typeof(UInt32),
							typeof(UInt16),
							typeof(UInt32),
							typeof(UInt32),
							typeof(UInt32),
							typeof(byte)
						   },
					
				CallingConvention.Cdecl,
				CharSet.Unicode);
			method.SetImplementationFlags(
				method.GetMethodImplementationFlags()|
				MethodImplAttributes.PreserveSig);

			method=mod.DefinePInvokeMethod("GetDeviceItemArray",
				DllFileName,
				(MethodAttributes.Public|
				MethodAttributes.Static|
				MethodAttributes.HideBySig|
				MethodAttributes.PinvokeImpl),
				CallingConventions.Standard,
				typeof(UInt32),
				new Type[]{ typeof(UInt32),
							typeof(UInt16),
							typeof(UInt32),
							typeof(UInt32),
							typeof(UInt32),
							typeof(UInt32),
							typeof(UInt16),
							typeof(byte)
						   },
					
				CallingConvention.Cdecl,
				CharSet.Unicode);
			method.SetImplementationFlags(
				method.GetMethodImplementationFlags()|
				MethodImplAttributes.PreserveSig);

			method=mod.DefinePInvokeMethod("GetDeviceItemArraySize",
				DllFileName,
				(MethodAttributes.Public|
				MethodAttributes.Static|
				MethodAttributes.HideBySig|
				MethodAttributes.PinvokeImpl),
				CallingConventions.Standard,
				typeof(UInt32),
				new Type[]{ typeof(UInt32),
							typeof(UInt16),
							typeof(UInt32),
							typeof(UInt32),
							typeof(UInt32),
							typeof(UInt16),
							typeof(byte)
						   },
					
				CallingConvention.Cdecl,
				CharSet.Unicode);
			method.SetImplementationFlags(
				method.GetMethodImplementationFlags()|
				MethodImplAttributes.PreserveSig);

			method=mod.DefinePInvokeMethod("GetDeviceMapHeader",
				DllFileName,
				(MethodAttributes.Public|
				MethodAttributes.Static|
				MethodAttributes.HideBySig|
				MethodAttributes.PinvokeImpl),
				CallingConventions.Standard,
				typeof(UInt32),
				new Type[]{ typeof(UInt32),
							typeof(UInt16),
							typeof(UInt32),
							typeof(StringBuilder),
							typeof(UInt16),
							typeof(StringBuilder),
							typeof(UInt16),
							typeof(UInt32),
							typeof(byte),
							typeof(byte)
						   },
					
				CallingConvention.Cdecl,
				CharSet.Unicode);
			method.SetImplementationFlags(
				method.GetMethodImplementationFlags()|
				MethodImplAttributes.PreserveSig);

			method=mod.DefinePInvokeMethod("GetDeviceBitMap",
				DllFileName,
				(MethodAttributes.Public|
				MethodAttributes.Static|
				MethodAttributes.HideBySig|
				MethodAttributes.PinvokeImpl),
				CallingConventions.Standard,
				typeof(UInt32),
				new Type[]{ typeof(UInt32),
							typeof(UInt16),
							typeof(UInt32),
							typeof(UInt32),
							typeof(UInt32),
							typeof(UInt32),
							typeof(StringBuilder),
							typeof(UInt16),
							typeof(byte),
							typeof(byte)
						   },
					
				CallingConvention.Cdecl,
				CharSet.Unicode);
			method.SetImplementationFlags(
				method.GetMethodImplementationFlags()|
				MethodImplAttributes.PreserveSig);

			method=mod.DefinePInvokeMethod("DeviceMapToDeviceItem",
				DllFileName,
				(MethodAttributes.Public|
				MethodAttributes.Static|
				MethodAttributes.HideBySig|
				MethodAttributes.PinvokeImpl),
				CallingConventions.Standard,
				typeof(UInt32),
				new Type[]{ typeof(UInt32),
							typeof(UInt16),
							typeof(UInt32),
							typeof(UInt32),
							typeof(UInt32),
							typeof(UInt32),
							typeof(UInt16),
							typeof(byte),
							typeof(byte)
						   },
					
				CallingConvention.Cdecl,
				CharSet.Unicode);
			method.SetImplementationFlags(
				method.GetMethodImplementationFlags()|
				MethodImplAttributes.PreserveSig);

			method=mod.DefinePInvokeMethod("DeviceItemToDeviceMap",
				DllFileName,
				(MethodAttributes.Public|
				MethodAttributes.Static|
				MethodAttributes.HideBySig|
				MethodAttributes.PinvokeImpl),
				CallingConventions.Standard,
				typeof(UInt32),
				new Type[]{ typeof(UInt32),
							typeof(UInt16),
							typeof(UInt32),
							typeof(UInt32),
							typeof(UInt32),
							typeof(byte),
							typeof(byte)
						   },
					
				CallingConvention.Cdecl,
				CharSet.Unicode);
			method.SetImplementationFlags(
				method.GetMethodImplementationFlags()|
				MethodImplAttributes.PreserveSig);


			method=mod.DefinePInvokeMethod("GetDeviceMapHeaderSize",
				DllFileName,
				(MethodAttributes.Public|
				MethodAttributes.Static|
				MethodAttributes.HideBySig|
				MethodAttributes.PinvokeImpl),
				CallingConventions.Standard,
				typeof(UInt32),
				new Type[]{ typeof(UInt32),
							typeof(UInt16),
							typeof(UInt32),
							typeof(UInt32),
							typeof(UInt32),
							typeof(byte),
							typeof(byte)
						   },
					
				CallingConvention.Cdecl,
				CharSet.Unicode);
			method.SetImplementationFlags(
				method.GetMethodImplementationFlags()|
				MethodImplAttributes.PreserveSig);

			// The StringBuilder is a wide buffer filled by the library, and the UInt32 after it is
			// passed along with it.
			method=mod.DefinePInvokeMethod("GetProperty",
				DllFileName,
				(MethodAttributes.Public|
				MethodAttributes.Static|
				MethodAttributes.HideBySig|
				MethodAttributes.PinvokeImpl),
				CallingConventions.Standard,
				typeof(UInt32),
				new Type[]{ typeof(UInt32),
							typeof(String),
							typeof(StringBuilder),
							typeof(UInt32)
						   },
					
				CallingConvention.Cdecl,
				CharSet.Unicode);
			method.SetImplementationFlags(
				method.GetMethodImplementationFlags()|
				MethodImplAttributes.PreserveSig);

			method=mod.DefinePInvokeMethod("SetProperty",
				DllFileName,
				(MethodAttributes.Public|
				MethodAttributes.Static|
				MethodAttributes.HideBySig|
				MethodAttributes.PinvokeImpl),
				CallingConventions.Standard,
				typeof(UInt32),
				new Type[]{ typeof(UInt32),
							typeof(String),
							typeof(String)
						   },
					
				CallingConvention.Cdecl,
				CharSet.Unicode);
			method.SetImplementationFlags(
				method.GetMethodImplementationFlags()|
				MethodImplAttributes.PreserveSig);

			method=mod.DefinePInvokeMethod("GetPropertySize",
				DllFileName,
				(MethodAttributes.Public|
				MethodAttributes.Static|
				MethodAttributes.HideBySig|
				MethodAttributes.PinvokeImpl),
				CallingConventions.Standard,
				typeof(UInt32),
				new Type[]{ typeof(UInt32),
							typeof(string),
							typeof(UInt32)
						   },
					
				CallingConvention.Cdecl,
				CharSet.Unicode);
			method.SetImplementationFlags(
				method.GetMethodImplementationFlags()|
				MethodImplAttributes.PreserveSig);

			method=mod.DefinePInvokeMethod("GetDefaultAddress",
				DllFileName,
				(MethodAttributes.Public|
				MethodAttributes.Static|
				MethodAttributes.HideBySig|
				MethodAttributes.PinvokeImpl),
				CallingConventions.Standard,
				typeof(UInt32),
				new Type[]{ typeof(UInt32),
							typeof(UInt16),
							typeof(byte),
							typeof(IntPtr),
							typeof(UInt16)
						   },
					
				CallingConvention.Cdecl,
				CharSet.Unicode);
			method.SetImplementationFlags(
				method.GetMethodImplementationFlags()|
				MethodImplAttributes.PreserveSig);
			
			// This stub backs the instance InQuiry above through the driver object.
			method=mod.DefinePInvokeMethod("InQuiry",
				DllFileName,
				(MethodAttributes.Public|
				MethodAttributes.Static|
				MethodAttributes.HideBySig|
				MethodAttributes.PinvokeImpl),
				CallingConventions.Standard,
				typeof(UInt32),
				new Type[]{ typeof(UInt32),
							typeof(string)
						   },
					
				CallingConvention.Cdecl,
				CharSet.Unicode);
			method.SetImplementationFlags(
				method.GetMethodImplementationFlags()|
				MethodImplAttributes.PreserveSig);


			// This stub and the three after it share one signature, differing only in the export
			// they bind to.
			method=mod.DefinePInvokeMethod("SetExtFileData",
				DllFileName,
				(MethodAttributes.Public|
				MethodAttributes.Static|
				MethodAttributes.HideBySig|
				MethodAttributes.PinvokeImpl),
				CallingConventions.Standard,
				typeof(UInt32),
				new Type[]{ typeof(UInt32),
							typeof(UInt16),
							typeof(IntPtr),
							typeof(UInt32)
						   },
					
				CallingConvention.Cdecl,
				CharSet.Unicode);
			method.SetImplementationFlags(
				method.GetMethodImplementationFlags()|
				MethodImplAttributes.PreserveSig);

			method=mod.DefinePInvokeMethod("GetExtFileData",
				DllFileName,
				(MethodAttributes.Public|
				MethodAttributes.Static|
				MethodAttributes.HideBySig|
				MethodAttributes.PinvokeImpl),
				CallingConventions.Standard,
				typeof(UInt32),
				new Type[]{ typeof(UInt32),
							typeof(UInt16),
							typeof(IntPtr),
							typeof(UInt32)
						   },
					
				CallingConvention.Cdecl,
				CharSet.Unicode);
			method.SetImplementationFlags(
				method.GetMethodImplementationFlags()|
				MethodImplAttributes.PreserveSig);

			method=mod.DefinePInvokeMethod("BrowsExtFileData",
				DllFileName,
				(MethodAttributes.Public|
				MethodAttributes.Static|
				MethodAttributes.HideBySig|
				MethodAttributes.PinvokeImpl),
				CallingConventions.Standard,
				typeof(UInt32),
				new Type[]{ typeof(UInt32),
							typeof(UInt16),
							typeof(IntPtr),
							typeof(UInt32)
						   },
					
				CallingConvention.Cdecl,
				CharSet.Unicode);
			method.SetImplementationFlags(
				method.GetMethodImplementationFlags()|
				MethodImplAttributes.PreserveSig);

			method=mod.DefinePInvokeMethod("ArchiveExtFile",
				DllFileName,
				(MethodAttributes.Public|
				MethodAttributes.Static|
				MethodAttributes.HideBySig|
				MethodAttributes.PinvokeImpl),
				CallingConventions.Standard,
				typeof(UInt32),
				new Type[]{ typeof(UInt32),
							typeof(UInt16),
							typeof(IntPtr),
							typeof(UInt32)
						   },
					
				CallingConvention.Cdecl,
				CharSet.Unicode);
			method.SetImplementationFlags(
				method.GetMethodImplementationFlags()|
				MethodImplAttributes.PreserveSig);

			// Seals the module's global functions; no stub can be added after this call, and the
			// stubs can only be called after it.
			mod.CreateGlobalFunctions();

			// The library is not loaded until a stub is first called, so a missing file or export
			// is not reported here. This base version always returns true once the stubs are
			// defined.
			return true;
		}

	}
}
