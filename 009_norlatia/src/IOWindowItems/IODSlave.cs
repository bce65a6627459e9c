/*
 * Represents a slave node in the IO tree that adds a fixed-width alias name to the level info kept
 * by IODNodeBase. The alias moves three ways. SetConfigToolNode pushes it into a NodeWrapper,
 * SyncToConfigToolNode pulls it back from one, and GetBytes/FromBytes persist it after the level
 * info in a fixed order. The caption joins the base caption, the config tool node's ID and the
 * alias.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using System.Collections;
using BradeVel.IODriver.Library;
using norlatia.Misc;
using norlatia.CoBrickWrappers.CoBrickNode;

namespace norlatia.IOWindowItems
{
    public class IODSlave : IODNodeBase
    {
        /// <summary>
        /// Sequential layout with a 20-character by-value string gives the alias a fixed width in
        /// its marshalled form.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        protected struct Alias
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string m_Alias;
        };

        /// <summary>
        /// A struct field, so a default instance holds a null alias string until it is set, synced
        /// or loaded.
        /// </summary>
        Alias m_Alias;
        
        /// <summary>
        /// set/get slave name
        /// </summary>
        public string p_Alias
        {
            get
            {
                return m_Alias.m_Alias;
            }
            set
            {
                m_Alias.m_Alias = value;
            }
        }
        
        public IODSlave(int nIndex)
            : base(nIndex, 1)
        {

        }
        
        public IODSlave(int nIndex, byte[] bytes)
            : base(nIndex, 1, bytes)
        {

        }

        #region Caption management

        /// <summary>
        /// Get the caption of an item 
        /// </summary>
        /// <param name="type">caption type</param>
        /// <returns>caption string</returns>
        public override string GetCaption(IodManagerBase.CaptionType type)
        {
            // With no config tool node there is no ID to show, so every caption type yields an
            // empty string.
            if (m_ConfigToolNode == null)
                return string.Empty;

            string str;
            switch (type)
            {
                case IodManagerBase.CaptionType.Exist:
                case IodManagerBase.CaptionType.NotExist:
                    // Example: caption "Slave", node ID 5 and alias "Pump" give "Slave @ID:5
                    // Pump". A null alias concatenates as nothing and leaves a trailing space.
                    str = m_Caption + " @ID:" + m_ConfigToolNode.p_NodeID + " " + m_Alias.m_Alias;
                    break;
                default:
                    str = string.Empty;
                    break;
            }
            return str;
        }

        #endregion

        #region Override functtions

        public override IONodeData Clone()
        {
            // MemberwiseClone is shallow, but Alias is a struct holding an immutable string, so
            // the clone's alias can change without touching this one.
            return MemberwiseClone() as IODSlave;
        }

        public override void CopyTo(IONodeData pCopyTo)
        {
            if (pCopyTo is IODSlave)
            {
                IODSlave pNodeBase = pCopyTo as IODSlave;
                // A target that is not an IODSlave receives only the fields that the base CopyTo
                // copies.
                pNodeBase.m_Alias = m_Alias;
            }
            base.CopyTo(pCopyTo);
        }

        /// <summary>
        /// take the alias name from the config tool node
        /// </summary>
        protected override void SyncToConfigToolNode()
        {
            if (m_ConfigToolNode != null)
            {
                // Only a NodeWrapper supplies an alias; any other node type leaves the current
                // alias unchanged.
                if (m_ConfigToolNode is NodeWrapper)
                {
                    NodeWrapper pSlave = m_ConfigToolNode as NodeWrapper;
                    m_Alias.m_Alias = pSlave.p_AliasName;
                }
            }
        }

        /// <summary>
        /// initialize slave node from a buffer (file)
        /// </summary>
        /// <param name="nIndex">index in parent list</param>
        /// <param name="bytes">bytes in file</param>
        protected override void FromBytes(int nIndex, byte[] bytes)
        {
            index = nIndex;

            // The structs are boxed into the list, so the converted values are read back from the
            // list by position. The order, level info then alias, must mirror GetBytes.
            ArrayList o = new ArrayList();
            o.Add(m_LvlInfo);
            o.Add(m_Alias);

            Utility.ConvertFromBYTEs(bytes, o);

            m_LvlInfo = (LvlInfo)o[0];
            m_Alias = (Alias)o[1];
        }

        /// <summary>
        /// save node to buffer
        /// </summary>
        /// <returns>converted buffer (array of bytes)</returns>
        public override byte[] GetBytes()
        {
            object[] bytes = {              
                             m_LvlInfo,
                             m_Alias
                         };

            return Utility.ConvertToBYTEs(bytes);
        }

        public override int Check(eIoVarType vartype, eIoInOutType iotype, int numberOfArrayElements)
        {
            // Slaves accept any binding; 0 is the success code, as in IODTerminal.Check.
            return 0;
        }

        /// <summary>
        /// set local info for a config tool node 
        /// </summary>
        /// <param name="pNode">config node pointer</param>
        public override void SetConfigToolNode(CoBrickWrapperNode pNode, BradeVel.IODriver.Library.IOTreeNode pIOTreeNode)
        {
            // pNode must be a NodeWrapper, otherwise pSlave is null and the next line throws.
            NodeWrapper pSlave =  pNode as NodeWrapper;
            // The alias is written before the base call, so it is already on the node when the
            // base class takes it over.
            pSlave.p_AliasName = m_Alias.m_Alias;
            
            base.SetConfigToolNode(pNode, pIOTreeNode);
        }

        #endregion
    }
}
