/*
 * Packed, 1-byte-aligned record describing one terminal for marshalling to unmanaged code. m_Bytes
 * holds the device-map offset in bytes 1 and 2 (low byte first) and the bit position in byte 3.
 * m_VarTypeInDevMap packs three fields: the variable type in bits 0–1, the I/O direction in bits
 * 2–3, and the terminal presentation in bits 4–6. Each setter clears its own bits before writing.
 * m_Bytes is null in a default struct and must be given 4 elements before the accessors are used.
 */
using System ;
using System . Collections . Generic ;
using System . Linq ;
using System . Runtime . InteropServices ;
using System . Text ;
using BradeVel . IODriver . Library ;
using norlatia . CoBrickWrappers . CoBrickNode ;

namespace norlatia . IOWindowItems
	{

	/// <summary>
	/// Field order fixes the unmanaged layout, 4 + 2 + 1 + 1 + 2 + 1 + 1 + 2 = 14 bytes, and the
	/// properties add nothing to it.
	/// </summary>
	[ StructLayout ( LayoutKind . Sequential , Pack = 1 ) ]
	public struct	TerminalInfo
		{
		[ MarshalAs ( UnmanagedType . ByValArray , SizeConst = 4 ) ] public Byte [ ]	m_Bytes;
		[ MarshalAs ( UnmanagedType . U2 ) ] public UInt16  m_VarID;        
		[ MarshalAs ( UnmanagedType . U1 ) ] public Byte	m_VarTypeInPI;

		[ MarshalAs ( UnmanagedType . U1 ) ] public Byte	m_VarTypeInDevMap;        
		                                     /// <summary>
		                                     /// For example, an offset of 0x1234 stores 0x34 in
		                                     /// m_Bytes[1] and 0x12 in m_Bytes[2], and the getter
		                                     /// rebuilds 0x1234 from them.
		                                     /// </summary>
		                                     public UInt16	p_OffsetInDeviceMap { get { return ( UInt16 ) ( m_Bytes [ 1 ] + ( m_Bytes [ 2 ] << 8 ) ) ; } set { m_Bytes [ 2 ] = ( Byte ) ( ( value >> 8 ) & 0xff ) ; m_Bytes [ 1 ] = ( Byte ) ( value & 0xff ) ; } }

		[ MarshalAs ( UnmanagedType . U2 ) ] public UInt16	m_OffsetInPI;        
		                                     public Byte	p_BitPosInDeviceMap { get { return m_Bytes [ 3 ] ; } set { m_Bytes [ 3 ] = value ; } } 
		
		[ MarshalAs ( UnmanagedType . U1 ) ] public Byte	m_BitPosInPI;        
		[ MarshalAs ( UnmanagedType . U1 ) ] public Byte	m_Reserved;
		
		[ MarshalAs ( UnmanagedType . U2 ) ] public UInt16	m_IOTreeNodeID;

		                                     public eIoVarType	p_VarType				
		                                     { 
			                                     get
			                                     {
				                                     Byte		varType ;

				                                     // Value 1 reads as Bool and 2 as Int, while 0 and 3
				                                     // both read as Undefined.
				                                     varType = ( Byte ) ( m_VarTypeInDevMap & 0x03 ) ;
				                                     switch ( varType )
				                                     {
					                                     case 1 : return eIoVarType . Bool ;
					                                     case 2 : return eIoVarType . Int ;
					                                     default: return eIoVarType . Undefined ;
				                                     }
			                                     }
			                                     
			                                     set 
			                                     {
				                                     m_VarTypeInDevMap &= 0xfc ;
				                                     switch ( value )
				                                     {
					                                     case eIoVarType . Int : m_VarTypeInDevMap |= 0x02 ; break ;
					                                     // Any value other than Int, including Undefined, is
					                                     // stored as 1 and reads back as Bool.
					                                     default				   : m_VarTypeInDevMap |= 0x01 ; break ;
				                                     }
			                                     }
		                                     }
		
		                                     public eIoInOutType	p_IoType
		                                     {
			                                     get
			                                     {
				                                     Byte		ioDir ;

				                                     // For example, 0x0D masked to 0x0C and shifted right
				                                     // by 2 gives 3, which is MOSI.
				                                     ioDir = ( Byte ) ( ( m_VarTypeInDevMap & 0x0c ) >> 2 ) ;
				                                     switch ( ioDir )
				                                     {
					                                     case 1 : return eIoInOutType . IMG ;
					                                     case 2 : return eIoInOutType . OMG ;
					                                     case 3 : return eIoInOutType . MOSI ;
					                                     default: return eIoInOutType . Undefined ;
				                                     }
			                                     }
			                                     set
			                                     {
				                                     // A value not listed below leaves both bits clear,
				                                     // so it reads back as Undefined.
				                                     m_VarTypeInDevMap &= 0xf3 ;
				                                     switch ( value )
				                                     {
					                                     case eIoInOutType . IMG  : m_VarTypeInDevMap |= 0x04 ; break ;
					                                     case eIoInOutType . OMG  : m_VarTypeInDevMap |= 0x08 ; break ;
					                                     case eIoInOutType . MOSI : m_VarTypeInDevMap |= 0x0c ; break ;
				                                     }
			                                     }
		                                     }
		
		                                     public ObjectPresentation			p_TerminalType
		                                     { 
			                                     get
			                                     {
				                                     // Only three bits are read, so the result is a
				                                     // presentation value from 0 to 7.
				                                     Int32		typeVal = ( m_VarTypeInDevMap & 0x070 ) >> 4 ;

				                                     return ( ObjectPresentation ) typeVal ;
			                                     }
			                                     set
			                                     {
				                                     // The 0x8f mask keeps bit 7 and the low nibble. A
				                                     // value above 7 also sets bit 7, which the getter's
				                                     // 0x70 mask ignores.
				                                     m_VarTypeInDevMap &= 0x8f ;
				                                     m_VarTypeInDevMap |= ( Byte ) ( ( ( Int32 ) value ) << 4 ) ;
			                                     }
		                                     }
	}

	}
