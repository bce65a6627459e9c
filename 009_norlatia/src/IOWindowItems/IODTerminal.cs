/*
 * Represents a terminal, a single IO point, whose persisted state lives in the TerminalInfo struct
 * m_SaveData and is serialized together with the level info. Most properties forward to m_SaveData
 * and narrow ints to ushort or byte. When a CanTerminal config node is attached or synced, the
 * code copies its terminal number, node ID, offset, presentation, direction and data type.
 * Presentation and direction then drive both the IEC address string and Check, which validates a
 * proposed variable binding and returns an error code.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using BradeVel.IODriver.Library;
using norlatia.Misc;
using norlatia.CoBrickWrappers.CoBrickNode;

namespace norlatia.IOWindowItems
{
    public class IODTerminal : IODNodeBase
    {
        /// <summary>
        /// A struct, so Clone's shallow copy shares its m_Bytes array with the clone.
        /// </summary>
        private TerminalInfo m_SaveData;                          // the data that corresponding to node
        private string m_IECAddress = null;
        /// <summary>
        /// Not part of m_SaveData, so GetBytes does not save it. AttachConfigToolNode,
        /// SyncToConfigToolNode and SetConfigToolNode refresh it from the CanTerminal.
        /// </summary>
        public ushort m_TerminalNo = 0;
        public IODTerminal(int nIndex)
            : base(nIndex, 3)
        {
            // GetBytes writes into element 0, so the array must exist before saving.
            m_SaveData.m_Bytes = new byte[4];
            DevOffset = 0;
            BitNo = 0;
            // -1 cast unchecked to ushort is 65535, the value p_IsVarAssigned reads as "no
            // variable assigned".
            m_SaveData.m_VarID = unchecked((ushort)-1);
			m_Level = 3;
        }

        public IODTerminal(int nIndex, byte[] bytes)
            : base(nIndex, 3, bytes)
        {
        }
        
        public override IONodeData Clone()
        {
            return MemberwiseClone() as IONodeData;
        }

        public override void CopyTo(IONodeData pCopyTo)
        {
            if (pCopyTo is IODTerminal)
            {
                IODTerminal pNodeBase = pCopyTo as IODTerminal;
                pNodeBase.m_SaveData = m_SaveData;
                pNodeBase.m_IECAddress = m_IECAddress;
                pNodeBase.m_TerminalNo = m_TerminalNo;
            }
            base.CopyTo(pCopyTo);
        }

        public norlatia.CoBrickWrappers.CoBrickNode.ObjectPresentation p_TerminalType
        {
            get
            {
                return m_SaveData.p_TerminalType;
            }
            set
            {
                m_SaveData.p_TerminalType = value;
            }
        }

        public override int VarID
        {
            get
            {
                return m_SaveData.m_VarID;
            }
            set
            {
                // A narrowing cast, so values outside 0..65535 wrap. For example, -1 becomes 65535
                // and reads as unassigned.
                m_SaveData.m_VarID = (ushort)value;
            }
        }
        
        public override bool IsUseVarID
        {
            get
            {
                return true;
            }
        }

        public override int DevOffset
        {
            get
            {
                return m_SaveData.p_OffsetInDeviceMap;
            }
            set
            {
                m_SaveData.p_OffsetInDeviceMap = (ushort)value;
            }
        }

        public override int BitNo
        {
            get
            {
                return m_SaveData.p_BitPosInDeviceMap;
            }
            set
            {
                // A narrowing cast to byte, so 256 would be stored as 0.
                m_SaveData.p_BitPosInDeviceMap = (byte)value;
            }
        }

        public UInt32 p_VarTypeInPI
        {
            get
            {
                return m_SaveData.m_VarTypeInPI;
            }
        }
		
		#region Override Function

        protected void SyncLayoutInfoToMappedObject()
        {
            if (m_ConfigToolNode != null)
            {
                // The config node must be a CanTerminal; otherwise pCanTerminal is null and the
                // next access throws.
                norlatia.CoBrickWrappers.CoBrickNode.CanTerminal pCanTerminal = m_ConfigToolNode as CanTerminal;
                m_SaveData.m_OffsetInPI = pCanTerminal.p_OffsetOfTerminalInBytes;
                m_SaveData.p_TerminalType = pCanTerminal.p_Presentation;
                // The mapping here is that false gives IN and true gives OUT.
                if (!pCanTerminal.bIsInNotOut)
                    m_SaveData.p_IoType = eIoInOutType.IN;
                else
                    m_SaveData.p_IoType = eIoInOutType.OUT;

                // DWord, Word and Byte all become INT. Only a bit presentation gives BOOL and also
                // records the bit position in the process image. Any other presentation becomes
                // UNKNOWN, which lets any variable type pass Check.
                switch (m_SaveData.p_TerminalType)
                {
                    case norlatia.CoBrickWrappers.CoBrickNode.ObjectPresentation.eDWord:
                        m_SaveData.p_VarType = eIoVarType.INT;
                        break;
                    case norlatia.CoBrickWrappers.CoBrickNode.ObjectPresentation.eWord:
                        m_SaveData.p_VarType = eIoVarType.INT;
                        break;
                    case norlatia.CoBrickWrappers.CoBrickNode.ObjectPresentation.eByte:
                        m_SaveData.p_VarType = eIoVarType.INT;
                        break;
                    case norlatia.CoBrickWrappers.CoBrickNode.ObjectPresentation.eBit:
                        m_SaveData.p_VarType = eIoVarType.BOOL;
                        m_SaveData.m_BitPosInPI = (byte)(pCanTerminal.p_BitOffset);
                        break;
                    default:
                        m_SaveData.p_VarType = eIoVarType.UNKNOWN;
                        break;
                }

                // Extract the PLCOpen type from the CANopen data type of the mapped object
                m_SaveData.m_VarTypeInPI = (byte)(pCanTerminal.p_DataType & 0xFF);
            }
        }

        /// <summary>
        /// initialize Terminal node from a buffer (file)
        /// </summary>
        /// <param name="nIndex">index in parent list</param>
        /// <param name="bytes">bytes in file</param>
        protected override void FromBytes(int nIndex, byte[] bytes)
        {
            index = nIndex;
            // Read back by position after conversion; the order, save data then level info, must
            // mirror GetBytes.
            ArrayList o = new ArrayList();
            o.Add(m_SaveData);
            o.Add(m_LvlInfo);
            Utility.ConvertFromBYTEs(bytes, o);
            m_SaveData = (TerminalInfo)o[0];
            m_LvlInfo = (LvlInfo)o[1];
        }

        /// <summary>
        /// save node to buffer
        /// </summary>
        /// <returns>converted buffer (array of bytes)</returns>
        public override byte[] GetBytes()
        {
            // Stores only the low byte of index; an index of 300 is saved as 44.
            m_SaveData.m_Bytes[0] = (byte)index;
            object[] bytes = { m_SaveData,
                             m_LvlInfo
                         };

            return Utility.ConvertToBYTEs(bytes);
        }

        /// <summary>
        /// Get IEC address string
        /// </summary>
        /// <param name="DriverID"></param>
        /// <returns>Address string</returns>
        public string GetIECAddress(int DriverID)
        {
            string address;

            // Any direction other than IN, including NONE, produces an output address.
            if (m_SaveData.p_IoType == eIoInOutType.IN)
                address = "%I";
            else
                address = "%Q";

            // A presentation not listed adds no size letter.
            switch (m_SaveData.p_TerminalType)
            {
                case norlatia.CoBrickWrappers.CoBrickNode.ObjectPresentation.eDWord:
                    address += "D";
                    break;
                case norlatia.CoBrickWrappers.CoBrickNode.ObjectPresentation.eWord:
                    address += "W";
                    break;
                case norlatia.CoBrickWrappers.CoBrickNode.ObjectPresentation.eByte:
                    address += "B";
                    break;
                case norlatia.CoBrickWrappers.CoBrickNode.ObjectPresentation.eBit:
                    address += "X";
                    break;
            }			
            // Example: an IN eWord terminal with DriverID 2, level info 7 and terminal number 12
            // gives "%IW.2.07.012". The d2 and d3 formats pad with zeros but do not cut longer
            // numbers.
            return (address + string.Format(".{0}.{1:d2}.{2:d3}", DriverID, m_LvlInfo[0], this.m_TerminalNo));
        }

        /// <summary>
        /// set/get terminal type
        /// </summary>
        public eIoVarType VarType
        {
            get
            {
                return m_SaveData.p_VarType;
            }
            set
            {
                m_SaveData.p_VarType = value;
            }
        }

        /// <summary>
        /// set/get io type
        /// </summary>
        public eIoInOutType IoType
        {
            get
            {
                return m_SaveData.p_IoType;
            }
            set
            {
                m_SaveData.p_IoType = value;
            }
        }

        /// <summary>
        /// get the dpp config tool node ID
        /// </summary>
        public override int ID
        {
            get
            {
                return m_SaveData.m_IOTreeNodeID;
            }
            set
            {
                m_SaveData.m_IOTreeNodeID = (ushort)value;
            }
        }

        /// <summary>
        /// Relies on the base call to set m_ConfigToolNode, which must be a CanTerminal for the
        /// cast that follows.
        /// </summary>
        public override void AttachConfigToolNode(CoBrickWrapperNode pNode)
        {
            base.AttachConfigToolNode(pNode);
            CanTerminal pCanTerminal = m_ConfigToolNode as CanTerminal;
            this.m_TerminalNo = pCanTerminal.p_TerminalNoInNode;
            m_SaveData.m_IOTreeNodeID = m_ConfigToolNode.p_NodeID;
        }

        /// <summary>
        /// sync data to config tool node 
        /// </summary>
        protected override void SyncToConfigToolNode()
        {
            // Tolerates a null node when reading the terminal number, then syncs the layout and
            // node ID.
            CanTerminal pCano = m_ConfigToolNode as CanTerminal;
            if (pCano != null)
                this.m_TerminalNo = pCano.p_TerminalNoInNode;
            SyncLayoutInfoToMappedObject();
            if (m_ConfigToolNode != null)
            {
                m_SaveData.m_IOTreeNodeID = m_ConfigToolNode.p_NodeID;
            }
        }
        
        /// <summary>
        /// set local info for a config tool node 
        /// </summary>
        /// <param name="pNode">config node pointer</param>
        public override void SetConfigToolNode(CoBrickWrapperNode pNode, BradeVel.IODriver.Library.IOTreeNode pIOTreeNode)
        {
            // The terminal number is taken from pNode before the base call; pNode must be a
            // CanTerminal.
            CanTerminal pCano = pNode as norlatia.CoBrickWrappers.CoBrickNode.CanTerminal;
            this.m_TerminalNo = pCano.p_TerminalNoInNode;

            base.SetConfigToolNode(pNode, pIOTreeNode);
        }

        public override bool p_IsVarAssigned
        {
            get
            {
                // 65535 is the sentinel that the constructor assigns to m_VarID.
                return !(VarID == 65535);
            }
        }

        /// <summary>
        /// Number of points in slave node
        /// </summary>
        public byte p_NumPointsInParent
        {
            get
            {
                return m_LvlInfo.p_ChildrenCount;
            }
        }

        /// <summary>
        /// Return codes: 0 accepted, 1 BOOL terminal with a non-BOOL variable, 2 INT terminal with
        /// a non-INT variable, 3 input given a non-IN direction, 4 output given a non-OUT
        /// direction, 5 array elements requested. Example: an IN terminal checked with iotype OUT
        /// returns 3.
        /// </summary>
        public override int Check(eIoVarType vartype, eIoInOutType iotype, int numberOfArrayElements)
        {
            // the number of array elements must be 0
            if (numberOfArrayElements != 0) return 5;

            // An UNKNOWN requested type skips the type test, and a terminal whose VarType is
            // UNKNOWN accepts any type.
            if (vartype != eIoVarType.UNKNOWN)
            {
                if (VarType == eIoVarType.BOOL)
                {
                    // Check BOOLs
                    if (vartype != eIoVarType.BOOL) return 1;
                }
                else if (VarType == eIoVarType.INT)
                {
                    // Check INTs
                    if (vartype != eIoVarType.INT) return 2;
                }
            }

            // A NONE requested direction skips the direction test.
            if (iotype != eIoInOutType.NONE)
            {
                if (m_SaveData.p_IoType == eIoInOutType.IN)
                {
                    if (iotype != eIoInOutType.IN) return 3;
                }
                else if (iotype != eIoInOutType.OUT) 
                    return 4;
            }            
            return 0;
        }

        #endregion
    }
}
