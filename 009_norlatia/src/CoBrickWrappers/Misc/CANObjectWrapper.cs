using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Ixxat.BrickInterop.CanOpen;
using norlatia.CoBrickWrappers.CoBrickNode;
using norlatia.Misc;

namespace norlatia.CoBrickWrappers.Misc
{
    /// <summary>
    ///     Wrapper of the object.
    /// </summary>
    public class CANObjectWrapper
    {
        private bool m_Error;

        /// <summary>
        ///     Owner slave node (needed for default PDO COB-ID)
        /// </summary>
        protected CoBrickWrappers.CoBrickNode.NodeWrapper m_OwnerNode;

        /// <summary>
        ///     EDS Information about this object
        /// </summary>
        /// <code>
        ///   typedef struct
        ///  {
        ///    unsigned long dwMainIndex;
        ///    unsigned long dwSubIndex;
        ///    unsigned long dwDataType;
        ///    unsigned long dwAccessType;
        ///    unsigned long dwPDOMapping;
        ///    unsigned long dwFlags;
        ///    VARIANT bstrDefaultValue;
        ///    VARIANT bstrObjValue;
        ///    VARIANT bstrParameterName;
        ///    VARIANT bstrLowLimit;
        ///    VARIANT bstrHighLimit;
        ///    BOOL   bRxMappable;
        ///    BOOL   bTxMappable;
        ///  } OBJECTINFOEDS, *POBJECTINFOEDS;
        /// </code>
        protected ObjectInfoEDS m_OBJEDS;

        /// <summary>
        ///     Actual value of this object
        /// </summary>
        protected string m_ObjValue;

        protected ObjectIndex m_This_COM_Obj;

        /// <summary>
        ///     If the object value needs to be displayed as decimal
        /// </summary>
        public bool IsDecimal;

        /// <summary>
        ///     Translate the data type string from a De-Facto standard format to the
        ///     language selected by user.
        /// </summary>
        public static string TranslateDataType(uint ulDataType)
        {
            switch ((eDATATYPE) ulDataType)
            {
                case eDATATYPE.DT_BOOLEAN:
                    return StringTbl.DT_Boolean;
                case eDATATYPE.DT_INTEGER8:
                    return StringTbl.DT_Integer8;
                case eDATATYPE.DT_INTEGER16:
                    return StringTbl.DT_Integer16;
                case eDATATYPE.DT_INTEGER32:
                    return StringTbl.DT_Integer32;
                case eDATATYPE.DT_UNSIGNED8:
                    return StringTbl.DT_Unsigned8;
                case eDATATYPE.DT_UNSIGNED16:
                    return StringTbl.DT_Unsigned16;
                case eDATATYPE.DT_UNSIGNED32:
                    return StringTbl.DT_Unsigned32;
                case eDATATYPE.DT_REAL32:
                    return StringTbl.DT_Float;
                case eDATATYPE.DT_VISIBLESTRING:
                    return StringTbl.DT_VisibleString;
                case eDATATYPE.DT_OCTETTSTRING:
                    return StringTbl.DT_OctetString;
                case eDATATYPE.DT_UNICODESTRING:
                    return StringTbl.DT_UnicodeString;
                case eDATATYPE.DT_TIMEOFDAY:
                    return StringTbl.DT_TimeOfDay;
                case eDATATYPE.DT_TIMEDIFFERENCE:
                    return StringTbl.DT_TimeSpan;
                case eDATATYPE.DT_BITSTRING:
                    return StringTbl.DT_BitString;
                case eDATATYPE.DT_DOMAIN:
                    return StringTbl.DT_Domain;
                case eDATATYPE.DT_INTEGER24:
                    return StringTbl.DT_Integer24;
                case eDATATYPE.DT_REAL64:
                    return StringTbl.DT_Float64;
                case eDATATYPE.DT_INTEGER40:
                    return StringTbl.DT_Integer40;
                case eDATATYPE.DT_INTEGER48:
                    return StringTbl.DT_Integer48;
                case eDATATYPE.DT_INTEGER56:
                    return StringTbl.DT_Integer56;
                case eDATATYPE.DT_INTEGER64:
                    return StringTbl.DT_Integer64;
                case eDATATYPE.DT_UNSIGNED24:
                    return StringTbl.DT_Unsigned24;
                case eDATATYPE.DT_RESERVED:
                    return StringTbl.DT_Reserved;
                case eDATATYPE.DT_UNSIGNED40:
                    return StringTbl.DT_Unsigned40;
                case eDATATYPE.DT_UNSIGNED48:
                    return StringTbl.DT_Unsigned48;
                case eDATATYPE.DT_UNSIGNED56:
                    return StringTbl.DT_Unsigned56;
                case eDATATYPE.DT_UNSIGNED64:
                    return StringTbl.DT_Unsigned64;
                default:
                    return StringTbl.DT_UNKNOWN;
            }
        }

        public static bool IsEditableType(uint ulDataType)
        {
            switch ((eDATATYPE) ulDataType)
            {
                case eDATATYPE.DT_BOOLEAN:
                case eDATATYPE.DT_INTEGER8:
                case eDATATYPE.DT_INTEGER16:
                case eDATATYPE.DT_INTEGER32:
                case eDATATYPE.DT_UNSIGNED8:
                case eDATATYPE.DT_UNSIGNED16:
                case eDATATYPE.DT_UNSIGNED32:
                case eDATATYPE.DT_REAL32:

                case eDATATYPE.DT_INTEGER24:
                case eDATATYPE.DT_INTEGER40:
                case eDATATYPE.DT_INTEGER48:
                case eDATATYPE.DT_INTEGER56:
                case eDATATYPE.DT_INTEGER64:
                case eDATATYPE.DT_UNSIGNED24:
                case eDATATYPE.DT_UNSIGNED40:
                case eDATATYPE.DT_UNSIGNED48:
                case eDATATYPE.DT_UNSIGNED56:
                case eDATATYPE.DT_UNSIGNED64:
                    return true;

                default:
                    return false;
            }
        }

		/// <summary>
		///     returns the bit size of data type. returns 0 for undefined
		/// </summary>
        private static sbyte BitSize(uint ulDataType)
        {
            switch ((eDATATYPE) ulDataType)
            {
                case eDATATYPE.DT_INTEGER8:
                    return 8;
                case eDATATYPE.DT_INTEGER16:
                    return 16;
                case eDATATYPE.DT_INTEGER32:
                    return 32;

                case eDATATYPE.DT_INTEGER24:
                    return 24;
                case eDATATYPE.DT_INTEGER40:
                    return 40;
                case eDATATYPE.DT_INTEGER48:
                    return 48;
                case eDATATYPE.DT_INTEGER56:
                    return 56;
                case eDATATYPE.DT_INTEGER64:
                    return 64;
				default:
					return 0;
            }
        }

        /// <summary>
        ///     translate data type to true false
        /// </summary>
        /// <param name="ulDataType">DT_... type constant</param>
        /// <returns>True for numeric, false otherwise</returns>
        public static bool IsNumeric(uint ulDataType)
        {
            /*Data Type 	        Description 	                        Size 	    service Index 	    Encoding
              0001h 	        BOOLEAN 	                                1 byte 	    Primitive 	        00h or 01h
              0002h 	        INTEGER8 	                                8 bit 	    Primitive 	        Signed
              0003h 	        INTEGER16 	                                16 bit 	    Primitive 	        Signed
              0004h 	        INTEGER32 	                                32 bit 	    Primitive 	        Signed
              0005h 	        UNSIGNED8 	                                8 bit 	    Primitive 	        Unsigned
              0006h 	        UNSIGNED16 	                                16 bit 	    Primitive 	        Unsigned
              0007h 	        UNSIGNED32 	                                32 bit 	    Primitive 	        Unsigned
              0008h 	        REAL32 	                                    32 bit 	    Primitive 	        ISO 60559
              0009h 	        VISIBLE_STRING 	                  	            String 	    Primitive 	        Part of ISO 646
              000Ah 	        OCTET_STRING 	                  	            String 	    Primitive 	        Unsigned
              000Bh 	        UNICODE_STRING 	                  	            String 	    Primitive 	        ISO/IEC 10646
               Index range 000Ch-000Eh Reserved
              000Fh 	        DOMAIN 	                  	                    String 	    Constructed 	
               Index range 0010h-0011h Reserved*/
            switch ((eDATATYPE) ulDataType)
            {
                case eDATATYPE.DT_BOOLEAN:
                    //00 or 01
                    return true;

                case eDATATYPE.DT_INTEGER8:
                    //signed
                    return true;

                case eDATATYPE.DT_INTEGER16:
                    //signed
                    return true;

                case eDATATYPE.DT_INTEGER32:
                    //signed
                    return true;

                case eDATATYPE.DT_UNSIGNED8:
                    //unsigned
                    return true;

                case eDATATYPE.DT_UNSIGNED16:
                    //unsigned
                    return true;

                case eDATATYPE.DT_UNSIGNED32:
                    //unsigned
                    return true;

                case eDATATYPE.DT_REAL32:
                    //ISO 60559
                    return true;

                case eDATATYPE.DT_VISIBLESTRING:
                    //part of ISO 646
                    return false;

                case eDATATYPE.DT_OCTETTSTRING:
                    //unsigned
                    return false;

                case eDATATYPE.DT_UNICODESTRING:
                    //ISO/IEC 10646
                    return false;

                case eDATATYPE.DT_TIMEOFDAY:
                    return false;

                case eDATATYPE.DT_TIMEDIFFERENCE:
                    return false;

                case eDATATYPE.DT_BITSTRING:
                    return false;

                case eDATATYPE.DT_DOMAIN:
                    /*Index 000Fh allows encoding the transfer of a domain. A domain is a byte 
                     * array of any size, where no specific structuring within the domain is 
                     * assumed. For example SDOs can be used to perform firmware updates or 
                     * transfer an EDS to the NMT Master*/
                    return false;

                case eDATATYPE.DT_INTEGER24:
                    return true;

                case eDATATYPE.DT_REAL64:
                    //ISO 60559
                    return true;

                case eDATATYPE.DT_INTEGER40:
                    return true;

                case eDATATYPE.DT_INTEGER48:
                    return true;

                case eDATATYPE.DT_INTEGER56:
                    return true;

                case eDATATYPE.DT_INTEGER64:
                    return true;

                case eDATATYPE.DT_UNSIGNED24:
                    return true;

                case eDATATYPE.DT_RESERVED:
                    return false;

                case eDATATYPE.DT_UNSIGNED40:
                    return true;

                case eDATATYPE.DT_UNSIGNED48:
                    return true;

                case eDATATYPE.DT_UNSIGNED56:
                    return true;

                case eDATATYPE.DT_UNSIGNED64:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        ///     Check whether it's possible for this object to be mapped into PDO
        /// </summary>
        /// <returns>True if user can map this object into PDO</returns>
        public bool IsMappable()
        {
            switch ((eDATATYPE) m_OBJEDS.dwDataType)
            {
                case eDATATYPE.DT_UNKNOWN: //Invalid
                case eDATATYPE.DT_BOOLEAN: //Invalid
                case eDATATYPE.DT_VISIBLESTRING: //Invalid
                case eDATATYPE.DT_OCTETTSTRING: //Invalid
                case eDATATYPE.DT_UNICODESTRING: //Invalid
                case eDATATYPE.DT_TIMEOFDAY: //Invalid
                case eDATATYPE.DT_TIMEDIFFERENCE: //Invalid
                case eDATATYPE.DT_BITSTRING: //Invalid
                case eDATATYPE.DT_DOMAIN: //Invalid
                    return false;

                default:
                    if (m_OBJEDS.bTxMappable || (m_OBJEDS.bRxMappable))
                    {
                        return true;
                    }
                    return false;
            }
        }

        public bool p_IsNumeric
        {
            get { return IsNumeric(m_OBJEDS.dwDataType); }
        }

        public bool p_ReadOnly
        {
            get
            {
                switch ((eACCESSTYPE) m_OBJEDS.dwAccessType)
                {
                    case eACCESSTYPE.OA_UNKNOWN:
                        return true;

                    case eACCESSTYPE.OA_CONST:
                        return true;

                    case eACCESSTYPE.OA_RO:
                        return true;

                    case eACCESSTYPE.OA_RW:
                        return false;

                    case eACCESSTYPE.OA_WO:
                        return false;

                    case eACCESSTYPE.OA_RWR:
                        return false;

                    case eACCESSTYPE.OA_RWW:
                        return false;

                    default:
                        return true;
                }
            }
        }

        /// <summary>
        ///     Access type name in the language selected by user
        /// </summary>
        public String p_AccTypeName
        {
            get
            {
                switch ((eACCESSTYPE) m_OBJEDS.dwAccessType)
                {
                    case eACCESSTYPE.OA_CONST:
                        return StringTbl.ACC_CONST;

                    case eACCESSTYPE.OA_RO:
                        return StringTbl.ACC_READONLY;

                    case eACCESSTYPE.OA_WO:
                        return StringTbl.ACC_WRITEONLY;

                    case eACCESSTYPE.OA_RW:
                        return StringTbl.ACC_READWRITE;

                    case eACCESSTYPE.OA_RWR:
                        return StringTbl.ACC_PDORONLY;

                    case eACCESSTYPE.OA_RWW:
                        return StringTbl.ACC_PDOWONLY;

                    default:
                        return StringTbl.ACC_UNKNOWN;
                }
            }
        }

        public String p_DataTypeName
        {
            get { return TranslateDataType(m_OBJEDS.dwDataType); }
        }

        /// <summary>
        ///     Is the data type of this object signed?
        /// </summary>
        /// <returns>True for signed</returns>
        private bool p_IsSigned
        {
            get
            {
                /*DS301
                 int8      0x0002 	…
                int16     0x0003 	…
                int32     0x0004 	…
                int64     0x0015 	…
                int16up8l 0x001C 	… */
                switch ((eDATATYPE) m_OBJEDS.dwDataType)
                {
                    case eDATATYPE.DT_INTEGER8:
                        return true;

                    case eDATATYPE.DT_INTEGER16:
                        return true;

                    case eDATATYPE.DT_INTEGER32:
                        return true;

                    case eDATATYPE.DT_INTEGER24:
                        return true;

                    case eDATATYPE.DT_INTEGER40:
                        return true;

                    case eDATATYPE.DT_INTEGER48:
                        return true;

                    case eDATATYPE.DT_INTEGER56:
                        return true;

                    case eDATATYPE.DT_INTEGER64:
                        return true;

                    default:
                        return false;
                }
            }
        }

        private sbyte p_BitSize
        {
            get { return CANObjectWrapper.BitSize(m_OBJEDS.dwDataType); }
        }

        /// <summary>
        ///     Show the number in signed string
        /// </summary>
        /// <param name="pVal">The original UINT value in binary</param>
        /// <returns> Positive sign number or Negative sign number in string format</returns>
        private String ToStringSigned(ulong pVal)
        {
            // Takes the low p_BitSize/8 bytes of the raw value, so an INTEGER24 keeps 3 bytes and
            // bit 23 becomes the sign bit. BitSize returns 0 for types outside the signed set,
            // which would leave an empty array here.
            byte[] bytes = BitConverter.GetBytes(pVal);

            System.Array.Resize(ref bytes, p_BitSize/8);

            // The bit array has only p_BitSize bits, so it is copied into a zeroed 8-byte buffer
            // before BitConverter.ToInt64, which needs 8 bytes.
            byte[] resize = new byte[8];

            var bits = new System.Collections.BitArray(bytes);

			// last bit is set and the data is signed
            if (bits[bits.Count - 1])
            {
                // flip bits
				bits.Not();
				bits.CopyTo(resize, 0);

				Int64 returnValue = BitConverter.ToInt64(resize, 0);
                return (-1 * (returnValue + 1)).ToString();
            }
            else
            {
                // Non-negative values print as the raw unsigned number, with no need to
                // sign-extend.
                return pVal.ToString();
            }
        }

        public bool IsValid
        {
            get { return !m_Error; }
        }

        public ObjectIndex p_COM_Obj
        {
            get { return m_This_COM_Obj; }
        }

        /// <summary>
        ///     Wrapper of UInt64.Parse exception
        /// </summary>
        private ulong Parse(string pUnTrimmedValue)
        {
            try
            {
                // Any failure, including null input, a bad format or overflow, falls through to
                // the catch and gives 0. An empty or blank string also gives 0, so 0 cannot tell
                // "zero" apart from "unparseable".
                string trimmedValue = pUnTrimmedValue.Trim();
                if (trimmedValue.Length == 0)
                {
                    return 0;
                }

                if (trimmedValue.ToLower().StartsWith("0x"))
                {
                    // A hex input is taken as a raw bit pattern, so "0xFF" gives 255 even for a
                    // signed type.
                    return UInt64.Parse(trimmedValue.Substring(2), NumberStyles.HexNumber);
                }

				//need to check the decimal value for negative signs. 
                if (trimmedValue.StartsWith("-") && p_IsSigned)
                {
					// A negative decimal is stored as its two's complement bit pattern: "-1"
					// becomes 0xFFFFFFFFFFFFFFFF. A minus sign on an unsigned type reaches
					// UInt64.Parse, fails, and yields 0.
					return (ulong)(Int64.Parse(trimmedValue));
                }

				//return positive values
                return UInt64.Parse(trimmedValue);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        ///     Parsed object value in ULONG format
        /// </summary>
        public ulong p_ObjValui
        {
            get
            {
                // Refreshes m_ObjValue from the node first, so every read of this property goes
                // through the device interface.
                GetObjectValue();
                return Parse(m_ObjValue);
            }
        }


        /// <summary>
        ///     Has this object been configured before?
        /// </summary>
        /// <remarks>
        ///     From the user's stand point, the object has not been configured since
        ///     no topology file is available. But since all the signal files are
        ///     generated during project download, there must somewhere from the
        ///     manufacturer SDO where the originally programmed value is stored.
        /// </remarks>
        public bool IsConfigured
        {
            get
            {
                // Read-only, const and unknown-access entries are never reported as configured,
                // whatever value they hold.
                if (p_IsReadOnly == false)
                {
                    // Get program value from manufacturer sdo
                    string val;
                    m_OwnerNode.p_ComObj.GetObjectValue(m_This_COM_Obj, out val);

                    ulong programedValue = Parse(val);
                    if (p_IsNumeric)
                    {
                        // Now we start comparing with default EDS value
                        string szDefVal = m_OBJEDS.bstrDefaultValue.Trim();
                        if (szDefVal.Length > 0)
                        {
                            if (szDefVal[0] == '$')
                            {
                                // Request for node id
                                if (szDefVal.StartsWith("$NODEID"))
                                {
                                    // A default of the form "$NODEID+offset" means offset plus
                                    // this node's id. For "$NODEID+0x180" on node 5, the expected
                                    // value is 0x180 + 5 = 0x185.
                                    string[] addop = szDefVal.Split('+');
                                    if (addop.GetLength(0) == 1)
                                    {
                                        // This object's default value is node id
                                        return programedValue != m_OwnerNode.p_NodeID;
                                    }
                                    return Parse(addop[1]) + m_OwnerNode.p_NodeID != programedValue;
                                }
                                // Any other '$' default is not resolved here and is compared
                                // against 0.
                                return programedValue != 0;
                            }
                            return programedValue != Parse(szDefVal);
                        }
                        return programedValue != 0;
                    }
                    else
                    {
                        // Simple string compare for now.
                        return val.Equals(m_OBJEDS.bstrDefaultValue, StringComparison.Ordinal) == false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        ///     Default value from the EDS in ULONG format
        /// </summary>
        public ulong p_DefaultObjValueUINT
        {
            get { return Parse(m_OBJEDS.bstrDefaultValue); }
        }


        public string p_ObjValue
        {
            get
            {
                GetObjectValue();
                return m_ObjValue;
            }
            set { SetObjectValue(value); }
        }

        public ObjectInfoEDS p_OBJEDS
        {
            get { return m_OBJEDS; }
        }

        /// <summary>
        ///     Is this object read only?
        /// </summary>
        /// <returns>True for read only</returns>
        public bool p_IsReadOnly
        {
            get
            {
                switch ((eACCESSTYPE) m_OBJEDS.dwAccessType)
                {
                    case eACCESSTYPE.OA_RO:
                        return true;

                    case eACCESSTYPE.OA_CONST:
                        return true;

                    case eACCESSTYPE.OA_UNKNOWN:
                        return true;

                    default:
                        return false;
                }
            }
        }

        /// <summary>
        ///     Is this object edittable by user?
        /// </summary>
        /// <returns>True for edittable object</returns>
        public bool p_IsEdittable
        {
            get
            {
                // Even a writable entry is editable only when its type is numeric and in the
                // IsEditableType list, so strings, REAL64 and the like stay locked.
                bool isNumeric = p_IsNumeric && IsEditableType(m_OBJEDS.dwDataType);
                switch ((eACCESSTYPE) m_OBJEDS.dwAccessType)
                {
                    case eACCESSTYPE.OA_RO:
                        return false;

                    case eACCESSTYPE.OA_CONST:
                        return false;

                    case eACCESSTYPE.OA_UNKNOWN:
                        return false;

                    default:
                        // Entries owned by the master node are never editable, whatever their
                        // access type.
                        if (m_OwnerNode is MasterNodeWrapper)
                        {
                            // No Editting on master node
                            return false;
                        }

                        // Editting is forbiddon for certain manufacturer object index
                        if ((m_OBJEDS.dwMainIndex < 0x1400))
                        {
                            // These communication-profile indices are held read-only below 0x1400.
                            // Every other index below 0x1400 depends only on being numeric.
                            if ((m_OBJEDS.dwMainIndex == 0x1003) || //Predefined_Error
                                (m_OBJEDS.dwMainIndex == 0x1005) || //SYNCMessageCOB
                                (m_OBJEDS.dwMainIndex == 0x100C) ||
                                (m_OBJEDS.dwMainIndex == 0x100D) ||
                                (m_OBJEDS.dwMainIndex == 0x1010) ||
                                (m_OBJEDS.dwMainIndex == 0x1011) ||
                                (m_OBJEDS.dwMainIndex == 0x1014) ||
                                (m_OBJEDS.dwMainIndex == 0x1016) ||
                                (m_OBJEDS.dwMainIndex == 0x1017)
                                )
                                return false;
                            else
                                return isNumeric;
                        }
                        // The range 0x1400 to 0x1BFF holds the PDO communication and mapping
                        // parameters, which are locked against direct editing here.
                        if (m_OBJEDS.dwMainIndex >= 0x1400 && m_OBJEDS.dwMainIndex <= 0x1BFF)
                        {
                            // PDO Communication and Mapping Parameter
                            // Means read-only
                            return false;
                        }
                        else
                        {
                            return isNumeric;
                        }
                }
            }
        }

        /// <summary>
        ///     i.e. 0x1010.1
        /// </summary>
        public string p_ObjIndex
        {
            get { return "0x" + m_OBJEDS.dwMainIndex.ToString("X") + "." + m_OBJEDS.dwSubIndex.ToString("X"); }
        }

        /// <summary>
        ///     i.e. 0x1010.01
        /// </summary>
        public string p_ObjIndexTwoDigitsSubIdx
        {
            get { return "0x" + m_OBJEDS.dwMainIndex.ToString("X") + "." + m_OBJEDS.dwSubIndex.ToString("X2"); }
        }

        public CANObjectWrapper(CoBrickWrappers.CoBrickNode.NodeWrapper pOwner, ObjectIndex var)
        {
            m_This_COM_Obj = var;
            m_OwnerNode = pOwner;

            // Order matters here. GetValueFormat reads m_OBJEDS, so the EDS info must be loaded
            // first. If loading fails, m_OBJEDS stays default, and the catch in GetValueFormat
            // then sets IsDecimal to false.
            GetEDSInfo();
            GetValueFormat();
        }

        private void GetValueFormat()
        {
            try
            {
                //COBID needs to be displayed as hex
                if (m_OBJEDS.dwMainIndex == 0x1016)
                {   // CobID Consumer Heartbeat Time
                    IsDecimal = false;
                    return;
                }

                if (p_IsNumeric)
                {
                    // Now we start comparing with default EDS value
                    var szDefVal = m_OBJEDS.bstrDefaultValue.Trim();
                    if (szDefVal.Length > 0)
                    {
                        if (szDefVal[0] == '$')
                        {
                            // Request for node id
                            if (szDefVal.StartsWith("$NODEID"))
                            {
                                var addop = szDefVal.Split('+');
                                if (addop.GetLength(0) == 1)
                                {
                                    // This object's default value is node id
                                    IsDecimal = true;
                                }
                                else
                                {
                                    // The display base follows how the default is written in the
                                    // EDS. "$NODEID+0x180" gives hex, while "$NODEID+384" or a
                                    // bare "$NODEID" gives decimal.
                                    IsDecimal = !addop[1].ToLower().StartsWith("0x");
                                }
                            }
                            else
                            {
                                IsDecimal = false;
                            }
                        }
                        else
                        {
                            IsDecimal = !szDefVal.ToLower().StartsWith("0x");
                        }
                    }
                    else
                    {
                        IsDecimal = false;
                    }
                }
                else
                {
                    IsDecimal = false;
                }
            }
            catch (Exception)
            {
                IsDecimal = false;
            }
        }

        /// <summary>
        ///     Static helper function to create wrapper of the EDS object
        /// </summary>
        public static CANObjectWrapper[] Create_CANObjects(CoBrickWrappers.CoBrickNode.NodeWrapper pOwner,
            AttributeKind attrib, ObjectKind obKind)
        {
            CANObjectWrapper[] wrapSrc;

            object pOut;
            pOwner.p_ComObj.GetObjectList(obKind, attrib, out pOut);
            // The object list comes back as an untyped array whose elements are cast to
            // ObjectIndex one by one.
            Array obSrc = (Array) pOut;

            int nCount = obSrc.GetLength(0);
            wrapSrc = new CANObjectWrapper[nCount];
            for (int i = 0; i < nCount; i++)
            {
                // Each wrapper loads its own EDS info in the constructor. An element that fails to
                // load is still added, with IsValid false.
                wrapSrc[i] = new CANObjectWrapper(pOwner, (ObjectIndex) obSrc.GetValue(i));
            }
            return wrapSrc;
        }

        /// <summary>
        ///     Get the EDS related info
        /// </summary>
        protected void GetEDSInfo()
        {
            try
            {
                object pOut;
                m_OwnerNode.p_ComObj.GetObjectInfo(m_This_COM_Obj, ObjectInfoKind.ALL, out pOut);
                m_OBJEDS = (ObjectInfoEDS) pOut;

                // Garantee non-null string
                if (m_OBJEDS.bstrDefaultValue == null) m_OBJEDS.bstrDefaultValue = string.Empty;
                if (m_OBJEDS.bstrParameterName == null) m_OBJEDS.bstrParameterName = string.Empty;
                if (m_OBJEDS.bstrParameterValue == null) m_OBJEDS.bstrParameterValue = string.Empty;
            }
            catch (COMException)
            {
                // Bug!
                // Ixxat v1.2 will throw COMException about this function sometimes
                m_Error = true;
            }
        }

        /// <summary>
        ///     Fill up m_ObjValue
        /// </summary>
        protected void GetObjectValue()
        {
            // Onny constant and read-only data can use ParameterValue field
            // Constant object has its value stored in parameter value field in eds file, unlike defaultvalue
            if ((p_ReadOnly) && (p_IsNumeric == false))
            {
                // Read only + visible string data types
                if (m_OBJEDS.bstrParameterValue.Length != 0)
                {
                    m_ObjValue = m_OBJEDS.bstrParameterValue;
                }
                else
                {
                    m_ObjValue = m_OBJEDS.bstrDefaultValue;
                }
            }
            else
            {
                try
                {
                    string pObj;
                    m_OwnerNode.p_ComObj.GetObjectValue(m_This_COM_Obj, out pObj);
                    // In decimal mode the device string of a non-real type is parsed and
                    // re-rendered. Signed types are sign-extended from their bit width, so
                    // INTEGER16 0xFFFF shows as "-1". In hex mode, and for REAL32 and REAL64,
                    // the string passes through unchanged.
                    if (IsDecimal && (eDATATYPE) m_OBJEDS.dwDataType != eDATATYPE.DT_REAL32 &&
                        (eDATATYPE) m_OBJEDS.dwDataType != eDATATYPE.DT_REAL64)
                    {
                        if (p_IsSigned)
                        {
                            m_ObjValue = ToStringSigned(Parse(pObj));
                        }
                        else
                        {
                            m_ObjValue = Parse(pObj).ToString();
                        }
                    }
                    else
                    {
                        m_ObjValue = pObj;
                    }
                }
                catch (Exception)
                {
                    // Bug! Ixxat v1.2 will return null for certain object (e.g. 1008) 
                    m_ObjValue = IsDecimal ? "0" : "0x00";
                }
            }
        }

        /// <summary>
        ///     Write the value of this object to the node
        /// </summary>
        protected void SetObjectValue(string val)
        {
            // Special case for synchronous period on  = 1006 (Master Only)
            if (m_This_COM_Obj.dwMainIndex == 0x1006)
            {
                // Index 0x1006 is never written to the node's own object. It is routed through the
                // project's sync-period handler. This assumes p_Parent is a ProjectWrapper.
                var ownerProj = m_OwnerNode.p_Parent as ProjectWrapper;
                ownerProj.p_SyncPeriod.SetSlaveSyncPeriod(m_OwnerNode, (uint) (Parse(val) / 1000));
                return;
            }

            //make sure decimal values don't start with a 0, as it will cause a 'System.IO.InvalidDataException' occurance
            if (p_IsNumeric && !val.ToLower().StartsWith("0x"))
            {
                // Decimal text has its leading zeros removed before writing, and an all-zero
                // string collapses to "0". Hex text is left untouched.
                val = val.TrimStart('0');
                if (val.Length == 0)
                {
                    val = "0";
                }
            }

            m_OwnerNode.p_ComObj.SetObjectValue(m_This_COM_Obj, val);
        }

        /// <summary>
        ///     Reset the value of this object to default
        /// </summary>
        public void SetDefault()
        {
            m_OwnerNode.p_ComObj.ResetObjectValue(m_This_COM_Obj);
        }

        /// <summary>
        ///     Create a clone of this CANObject with new owner
        /// </summary>
        public CANObjectWrapper Clone(CoBrickWrappers.CoBrickNode.NodeWrapper pOwner)
        {
            // Clone
            CANObjectWrapper ret = MemberwiseClone() as CANObjectWrapper;
            // Now change owner
            ret.m_OwnerNode = pOwner;
            return ret;
        }

        /// <summary>
        ///     According to DS301 41-44p, get the constraint for numeric types
        /// </summary>
        /// <returns>The constraint of this CANObject</returns>
        public Constraint GetConstraint()
        {
            // The type's default range is narrowed by the EDS limits. A limit that is empty or a
            // lone NUL character leaves the type default in place.
            Constraint ret = Constraint.GetConstraint(m_OBJEDS.dwDataType);
            if (m_OBJEDS.bstrHighLimit.Length != 0)
            {
                // Apply High limit
                if (m_OBJEDS.bstrHighLimit != "\0")
                {
                    ret.MaxValue = m_OBJEDS.bstrHighLimit;
                }
                else
                {
                    // A NUL high limit on 0x1006 gets an explicit maximum, because no EDS limit is
                    // available for it.
                    if (p_OBJEDS.dwMainIndex == 0x1006)
                    {
                        // BUG!!! EDS DEfinition missing for 1006h
                        ret.MaxValue = "4294967000";
                    }
                }
            }

            if (m_OBJEDS.bstrLowLimit.Length != 0)
            {
                // Apply Low limit
                if (m_OBJEDS.bstrLowLimit != "\0")
                {
                    ret.MinValue = m_OBJEDS.bstrLowLimit;
                }
            }

            return ret;
        }

        /// <summary>
        ///     Set the min max value for a numeric updown display
        /// </summary>
        /// <param name="pGUI">GUI to be set</param>
        public void SetNumericUpDownMinMax(NumericUpDown pGUI)
        {
            Constraint c = GetConstraint();
            // The control's range can only shrink here. The existing Maximum and Minimum act as
            // outer bounds, and the constraint is clamped inside them.
            pGUI.Maximum = Math.Min(c.MaxInSigned64, pGUI.Maximum);
            pGUI.Minimum = Math.Max(c.MinInSigned64, pGUI.Minimum);
        }
    }
}
