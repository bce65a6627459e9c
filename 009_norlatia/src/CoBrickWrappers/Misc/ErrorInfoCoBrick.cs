/*
 * Wraps a driver error number together with the context it was raised in. The number gives a
 * severity class and a translated message, and the context gives a localized description of where
 * the error occurred. The message is translated once, in the constructor. Severity and its text
 * are recomputed from m_iErrNo on each read.
 */
using System;
using Ixxat.BrickInterop.CanOpen;
using norlatia.Misc;

namespace norlatia.CoBrickWrappers.Misc
{
    public class ErrorInfoCoBrick
    {
        /// <summary>
        /// The top two bits of the code choose the class. 0x40000000 gives 1, a warning.
        /// 0x80000001, which is negative as an Int32, shifts arithmetically to -2, and masking
        /// gives 2, an error.
        /// </summary>
        public static ErrorSeverity GetSeverity(Int32 errno)
        {
            switch ((errno >> 30) & 0x03)
            {
                case 0: 
                    // These two specific codes are raised to error even though their class bits
                    // say info.
                    if (0x2008117A == errno || 0x2008117B == errno)
                    {
                        return ErrorSeverity.eError;
                    }
                    return ErrorSeverity.eInfo;;
                case 1:
                    return ErrorSeverity.eWarning;
                case 2:
                    return ErrorSeverity.eError;
                case 3:
                    return ErrorSeverity.eFatalError;
                // The mask limits the value to 0–3, so this branch is never taken.
                default:
                    return ErrorSeverity.eFatalError;
            }
        }

        public UInt16 p_NodeID
        {
            get
            {
              // Only the low 16 bits of the context's node ID are kept.
              return (UInt16)m_Context.dwNodeID;
            }
        }

        public ErrorInfoCoBrick(ErrorContext pContext, int iErrNo)
        {
            m_Context = pContext;
            m_iErrNo = iErrNo;
            // The cast to uint keeps negative codes as their high-bit unsigned values for the
            // translator.
            m_ErrMessage = ErrorTranslator.Translate((uint)iErrNo);
        }

        public ErrorSeverity Severity
        {
            get 
            {
                return ErrorInfoCoBrick.GetSeverity(m_iErrNo);
            }
        }
        public string SeverityText
        {
            get
            {
                switch (Severity)
                {
                    case ErrorSeverity.eFatalError:
                        return StringTbl.ERR_DLG_FATALERROR;
                    case ErrorSeverity.eError:
                        return StringTbl.ERR_DLG_ERROR;
                    case ErrorSeverity.eWarning:
                        return StringTbl.ERR_DLG_WARNING;
                    case ErrorSeverity.eInfo:
                        return StringTbl.ERR_DLG_INFO;
                    default:
                        return StringTbl.ERR_DLG_FATALERROR;
                }
            }
        }
        public string Message
        {
            get
            {
                return m_ErrMessage;
            }
        }
        public string Position
        {
            get
            {
                string STR_TPDO = StringTbl.ERR_DLG_TPDO;
                string STR_RPDO = StringTbl.ERR_DLG_RPDO;
                string STR_INPUT = StringTbl.ERR_DLG_INPUT;
                string STR_OUTPUT = StringTbl.ERR_DLG_OUTPUT;

                // For PDO kinds, bIsInNotOut true means RPDO. For process-image and
                // network-variable kinds, true means output. Unknown kinds return an empty string,
                // as eNone does.
                switch (m_Context.eKind)
                {
                    case ErrorContextKind.eObject:
                        return String.Format(StringTbl.ERR_DLG_OBJECT, m_Context.Object.dwMain, m_Context.Object.dwSub);
                    case ErrorContextKind.ePDOType:
                        return ((m_Context.PDOtype.bIsInNotOut) ? STR_RPDO : STR_TPDO);
                    case ErrorContextKind.ePDO:
                        // The PDO number is appended directly to the RPDO or TPDO label, with no
                        // format string.
                        return ((m_Context.PDO.bIsInNotOut) ? STR_RPDO : STR_TPDO) + m_Context.PDO.dwPDOno;
                    case ErrorContextKind.ePDOCOBID:
                        return String.Format(StringTbl.ERR_DLG_COB_ID, (m_Context.PDOCOBID.bIsInNotOut) ? STR_RPDO : STR_TPDO, m_Context.PDOCOBID.dwPDOno, m_Context.PDOCOBID.dwCOBID);
                    case ErrorContextKind.ePDOMapping:
                        return String.Format(StringTbl.ERR_DLG_PDO_MAPP, (m_Context.PDOmapp.bIsInNotOut) ? STR_RPDO : STR_TPDO, m_Context.PDOmapp.dwPDOno, m_Context.PDOmapp.wEntry);
                    case ErrorContextKind.ePI:
                        return String.Format(StringTbl.ERR_DLG_PITYPE, m_Context.PItype.bIsInNotOut ? STR_OUTPUT : STR_INPUT);
                    case ErrorContextKind.eNetworkVariable:
                        return String.Format(StringTbl.ERR_DLG_NVTYPE, m_Context.NWVdatatype.bIsInNotOut ? STR_OUTPUT : STR_INPUT, m_Context.NWVdatatype.DataType.ToString());
                    case ErrorContextKind.ePDOCOBIDDefault:
                        return String.Format(StringTbl.ERR_DLG_PDO_COB_ID, m_Context.COBID.dwCOBID);
                    case ErrorContextKind.eNone:
                        return string.Empty;
                    case ErrorContextKind.eCiAProfile:
                        return String.Format(StringTbl.ERR_DLG_CIA_PROFILE, m_Context.CiAprofile.dwNumber);
                    case ErrorContextKind.eDeviceKey:
                        return String.Format(StringTbl.ERR_DLG_CATALOG_KEY, m_Context.DeviceKey.bsKey);
                    default:
                        return "";
                }
            }
        }

        #region private fields
        private ErrorContext m_Context;
        /// <summary>
        /// Public and writable. Changing it afterwards changes Severity, but Message keeps the text
        /// translated in the constructor.
        /// </summary>
        public int m_iErrNo;
        public string m_ErrMessage;
        #endregion
    }
}
