/*
 * Internal enums for object access types and data types, with implicit numbering after the first
 * member.
 */
using Ixxat.BrickInterop.CatalogManager;
using System.Windows.Forms;

using System.Globalization;   // CompareInfo

using norlatia.Misc;

namespace norlatia.CoBrickWrappers.Misc
{
	#region enum eACCESSTYPE
	/// <summary>
	/// eACCESSTYPE を表す列挙型です。
	/// </summary>
	internal enum eACCESSTYPE
	{
		/// <summary>
		/// OA_UNKNOWN is -1 and the remaining members count up from 0, so OA_CONST is 0 and OA_RWW
		/// is 5.
		/// </summary>
		OA_UNKNOWN                  = -1, OA_CONST, OA_RO, OA_WO, OA_RW, OA_RWR, OA_RWW
	}
	#endregion
	
	#region enum eDATATYPE
	/// <summary>
	/// eDATATYPE を表す列挙型です。
	/// </summary>
	internal enum eDATATYPE
	{
		/// <summary>
		/// Only DT_UNKNOWN is set explicitly; the rest follow in order from 1. For example,
		/// DT_BOOLEAN is 1 and DT_UNSIGNED32 is 7.
		/// </summary>
		DT_UNKNOWN = 0,
		DT_BOOLEAN, DT_INTEGER8, DT_INTEGER16, DT_INTEGER32
		, DT_UNSIGNED8, DT_UNSIGNED16, DT_UNSIGNED32, DT_REAL32, DT_VISIBLESTRING
		, DT_OCTETTSTRING, DT_UNICODESTRING, DT_TIMEOFDAY , DT_TIMEDIFFERENCE
		, DT_BITSTRING, DT_DOMAIN, DT_INTEGER24, DT_REAL64, DT_INTEGER40
		, DT_INTEGER48, DT_INTEGER56, DT_INTEGER64, DT_UNSIGNED24, DT_RESERVED
		, DT_UNSIGNED40, DT_UNSIGNED48, DT_UNSIGNED56, DT_UNSIGNED64
	}
	#endregion		
}
