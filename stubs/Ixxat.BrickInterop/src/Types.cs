// Stands in for the outside library Ixxat.BrickInterop (the CANopen configuration engine 009_norlatia calls):
// its enums, structs, error list, progress arguments, constants and error codes, in the shapes 009 uses.
// Enum numbering is this replacement's own; where 009 spells one member in several ways, the spellings are
// aliases of one value.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Ixxat.BrickInterop.CatalogManager
{
	/// <summary>File names of the two device catalogs: each catalog folder holds its index file and one
	/// &lt;key&gt;.xds per device.</summary>
	public static class CatalogFiles
	{
		public const string CoreIndex = "CATACORE.FBC";
		public const string UserIndex = "CATAUSER.FBC";
		public const string DeviceExtension = ".xds";
	}
}

namespace Ixxat.BrickInterop.CanOpen
{
	public static class Constants
	{
		public const int CO_OBJID_PRODUCER_HEARTBEAT_TIME = 0x1017;
		public const int CO_OBJID_CONSUMER_HEARTBEAT_TIME = 0x1016;
		public const uint MASTER_NODE_ID = 127;
	}

	/// <summary>Codes of two consistency errors an upload reports when a stored value no longer fits the
	/// device description: eDevConfigAllObjects for a slave, eMgrParamConfigObject for the master.</summary>
	public static class ErrorCode
	{
		public const int eDevConfigAllObjects = unchecked((int)0xA0084388);
		public const int eMgrParamConfigObject = unchecked((int)0xA0084389);
	}

	/// <summary>The HRESULTs this replacement throws (as COMException) or lists (in ErrorList). The top two
	/// bits give the severity: 0 info, 1 warning, 2 error, 3 fatal.</summary>
	internal static class Hr
	{
		public const uint Invalid = 0xA0080002, ReadOnly = 0xA0080005, TooHigh = 0xA008000B, TooLow = 0xA008000C,
			DataType = 0xA008F003, NoObject = 0xA008F001, NotSupported = 0xA008F00B, CobIdFormat = 0xA0080065,
			NotMappable = 0xA0080131, PdoTooLong = 0xA0080132, NoMoreCobId = 0xA008F321, GeneratePath = 0xE0084385,
			GhostEntry = 0x80030002, NoDevice = 0xA008F7D0, CatalogIo = 0xA008F7DA, BadBaudrate = 0xA0080130,
			BadNodeId = 0xA0080136, DupNodeId = 0xA0084392, NoProject = 0xA008438F,
			// import (EDS) problems
			ImpInconsistent = 0xA0088065, ImpInvalidPdo = 0xA00880C9, ImpMissingMandatory = 0xA00883E8,
			ImpInvalidObject = 0xA00883E9,
			// calculate problems
			DupTpdo = 0x2008117A, DupTpdoRpdo = 0x2008117B, DupRpdo = 0xA0081179, NoMorePdo = 0xA0081322,
			NoMoreIo = 0xA0081323,
			// upload: a node's catalog key is missing (info; the node is still created)
			MissingDevice = 0x2008F34A;

		public static COMException Ex(uint code, string text)
		{
			return new COMException(text, unchecked((int)code));
		}
	}

	public enum DeviceInfoKind
	{
		eDeviceInfoEDS = 0, DeviceInfoKindEDS = 0, DEVICEINFOKIND_EDS = 0,
		eDeviceInfoGeneral = 1, DevInfo_General = 1,
		eDeviceInfoHeartbeat = 2,
		eDeviceInfoNodeGuarding = 3,
		eDeviceInfoSyncCAN = 4
	}

	public enum FileInfoKind { FILEINFOKIND_EDS = 0 }

	public enum ObjectInfoKind { ALL = 0 }

	/// <summary>_Object: one index per main object (sub-index 0); _Entry: every entry that holds a value.</summary>
	[Flags]
	public enum ObjectKind { _Object = 1, _Entry = 2, eObjectKindAll = 3 }

	/// <summary>Filters of GetObjectList; every flag given must hold (0 = no filter).</summary>
	[Flags]
	public enum AttributeKind { eAttributeKindAll = 0, _Mappable = 1, eAttributeKindModified = 2, _Modified = 2 }

	/// <summary>DeviceCatalog (the temporary import catalog) is bound as the user catalog, so it is an alias
	/// of it; CATALOG_OVERRIDE (edit mode) lists core and user.</summary>
	[Flags]
	public enum CatalogKind
	{
		DevCatCore = 1, CATALOG_CORE = 1,
		DevCatUser = 2, CATALOG_USER = 2, DeviceCatalog = 2,
		CATALOG_OVERRIDE = 3,
		DevCatReadOnly = 4
	}

	public enum AddNodeRule { BNF_AS_ARGUMENT = 0 }

	public enum BitKind { eBitLogicSystemInfoLogicBits = 0 }

	public enum ErrorContextKind
	{
		eNone = 0, eObject, ePDOType, ePDO, ePDOCOBID, ePDOMapping, ePI, eNetworkVariable, ePDOCOBIDDefault,
		eCiAProfile, eDeviceKey
	}

	public enum ProjectInfoKind
	{
		eProjectInfoCommPar = 0, eProjectInfoBaudrate, eProjectInfoHeartbeat, eProjectInfoSync, eProjectInfoResources
	}

	public enum CalculateRule { eCalculateRuleDefault = 0 }
	public enum GenerateRule { eGenerateRuleDefault = 0 }
	public enum UploadRule { eUploadRuleDefault = 0 }

	/// <summary>CANopen data type codes (CiA 301).</summary>
	public enum Datatype
	{
		eBoolean = 1, eInteger8, eInteger16, eInteger32, eUnsigned8, eUnsigned16, eUnsigned32, eReal32,
		eVisibleString, eOctetString, eUnicodeString, eTimeOfDay, eTimeDifference, eDomain = 0xF,
		eInteger24 = 0x10, eReal64, eInteger40, eInteger48, eInteger56, eInteger64, eUnsigned24,
		eUnsigned40 = 0x18, eUnsigned48, eUnsigned56, eUnsigned64
	}

	public struct ObjectIndex
	{
		public ushort dwMainIndex;
		public byte dwSubIndex;
	}

	public struct PdoInfo
	{
		public ushort wPDOno;
		public bool bIsInNotOut;
		public bool bIsEnabled;
		public ushort wPDOTransmissionType;
		public ushort wInhibitTime;
		public ushort wEventTimer;
		public bool bHasStaticMapping;
		public bool bHasStaticActivation;
		public bool bExistsTransmissionType, bHasStaticTransmissionType;
		public bool bExistsInhibitTime, bHasStaticInhibitTime;
		public bool bExistsEventTimer, bHasStaticEventTimer;
	}

	public struct PdoCommPar
	{
		public bool bIsEnabled;
		public bool bIsInNotOut;
		public ushort wEventTimer;
		public ushort wInhibitTime;
		public ushort wPDOno;
		public ushort wPDOTransmissionType;
	}

	public struct ObjectInfoEDS
	{
		public ushort dwMainIndex;
		public byte dwSubIndex;
		public uint dwDataType;
		/// <summary>-1 unknown, 0 const, 1 ro, 2 wo, 3 rw, 4 rwr, 5 rww.</summary>
		public int dwAccessType;
		public string bstrParameterName;
		public string bstrDefaultValue;
		public string bstrParameterValue;
		public string bstrLowLimit;
		public string bstrHighLimit;
		public bool bRxMappable;
		public bool bTxMappable;
	}

	public struct ObjectLayout
	{
		public uint dwByteOffsetInPI;
		public uint dwBitLength;
		public bool bIsInNotOut;
	}

	public struct DeviceInfoEDS
	{
		public string bstrDeviceCatalogKey;
		public string bstrProductName;
		public string bstrVendorName;
		public string bstrOrderCode;
		public uint dwVendorNumber;
		public uint dwProductNumber;
		public uint dwRevisionNumber;
		public bool bBaudrate_10, bBaudrate_20, bBaudrate_50, bBaudrate_100, bBaudrate_125, bBaudrate_250,
			bBaudrate_500, bBaudrate_800, bBaudrate_1000;
	}

	public struct FileInfoEDS
	{
		public string bstrDeviceCatalogKey;
		public string bstrEDSVersion;
		public string bstrDescription;
		public string bstrCreatedBy;
		public string bstrModifiedBy;
		public DateTime dateCreationDateTime;
		public DateTime dateModificationDateTime;
	}

	public struct DeviceInfoGeneral
	{
		public string bstrDeviceCatalogKey;
		public bool IsMandatoryNotOptional;
	}

	public struct DeviceInfoHeartbeat254
	{
		public string bstrDeviceCatalogKey;
		/// <summary>0x1017 in ms.</summary>
		public uint dwProducerTime;
		/// <summary>Number of consumer entries of 0x1016.</summary>
		public ushort wCapConsumerTime;
		/// <summary>Consumer time in ms per producer: index = node id - 1; UInt32.MaxValue (or 0) = no entry.</summary>
		public uint[] adwConsumerTime;
	}

	public struct DeviceInfoNodeGuarding
	{
		public uint dwGuardTime;
		public uint dwLifeTimeFactor;
	}

	public struct DeviceInfoSyncCAN
	{
		/// <summary>In ms; 0x1006 holds it in µs.</summary>
		public uint dwSyncPeriod;
	}

	public struct ProjectInfoCommPar
	{
		/// <summary>kbit/s: 10, 20, 50, 100, 125, 250, 500, 800 or 1000.</summary>
		public ushort wBaudrate;
		public uint dwHeartbeatInterval;
		public uint dwSyncPeriod;
		public uint dwMinCycletime;
	}

	public struct ProjectInfoHeartbeat { public uint dwHeartbeatInterval; }

	public struct ProjectInfoBaudrate { public ushort wBaudrate; }

	public struct ProjectInfoSync
	{
		public uint dwSyncPeriod;
		public uint dwMinCycletime;
	}

	/// <summary>Process-image size the controller offers, in bytes per direction; 0 = no limit.</summary>
	public struct ProjectInfoResources
	{
		public uint dwInputBytes;
		public uint dwOutputBytes;
	}

	public struct CatalogKeyToNodeId
	{
		public string bstrDeviceCatalogKey;
		public uint dwNodeID;
	}

	/// <summary>A producer/consumer link between two objects (network variables).</summary>
	public struct ObjectLink
	{
		public uint dwProdNodeID;
		public ObjectIndex ProdObject;
		public uint dwConsNodeID;
		public ObjectIndex ConsObject;
	}

	public struct ErrCtxObject { public uint dwMain; public uint dwSub; }
	public struct ErrCtxPdoType { public bool bIsInNotOut; }
	public struct ErrCtxPdo { public bool bIsInNotOut; public uint dwPDOno; }
	public struct ErrCtxPdoCobId { public bool bIsInNotOut; public uint dwPDOno; public uint dwCOBID; }
	public struct ErrCtxPdoMapping { public bool bIsInNotOut; public uint dwPDOno; public ushort wEntry; }
	public struct ErrCtxPi { public bool bIsInNotOut; }
	public struct ErrCtxNwv { public bool bIsInNotOut; public Datatype DataType; }
	public struct ErrCtxCobId { public uint dwCOBID; }
	public struct ErrCtxProfile { public uint dwNumber; }
	public struct ErrCtxKey { public string bsKey; }

	public struct ErrorContext
	{
		public uint dwNodeID;
		public ErrorContextKind eKind;
		public ErrCtxObject Object;
		public ErrCtxPdoType PDOtype;
		public ErrCtxPdo PDO;
		public ErrCtxPdoCobId PDOCOBID;
		public ErrCtxPdoMapping PDOmapp;
		public ErrCtxPi PItype;
		public ErrCtxNwv NWVdatatype;
		public ErrCtxCobId COBID;
		public ErrCtxProfile CiAprofile;
		public ErrCtxKey DeviceKey;

		internal static ErrorContext ForObject(uint node, int main, int sub)
		{
			ErrorContext c = new ErrorContext { dwNodeID = node, eKind = ErrorContextKind.eObject };
			c.Object.dwMain = (uint)main;
			c.Object.dwSub = (uint)sub;
			return c;
		}
	}

	public class ProgressEventArgs : EventArgs
	{
		public ProgressEventArgs(int progress) { Progress = progress; }
		/// <summary>0..100.</summary>
		public int Progress { get; private set; }
	}

	/// <summary>Errors of an import, calculation, generation or upload. Next hands them out in order and
	/// counts <c>remaining</c> down to 0.</summary>
	public class ErrorList
	{
		private readonly List<KeyValuePair<int, ErrorContext>> m_Items = new List<KeyValuePair<int, ErrorContext>>();

		internal void Add(uint code, ErrorContext context)
		{
			m_Items.Add(new KeyValuePair<int, ErrorContext>(unchecked((int)code), context));
		}

		internal int Count { get { return m_Items.Count; } }

		internal bool HasError
		{
			get { return m_Items.Exists(e => ((e.Key >> 30) & 3) >= 2); }
		}

		public void GetCount(out int count)
		{
			count = m_Items.Count;
		}

		public void Next(ref int remaining, ref int errNo, ref object context)
		{
			int i = m_Items.Count - remaining;
			if (remaining <= 0 || i < 0)
				throw Hr.Ex(Hr.Invalid, "No more errors in the list.");
			errNo = m_Items[i].Key;
			context = m_Items[i].Value;
			remaining--;
		}

		public void Dispose() { }
	}
}
