using System;
using System.Collections;
using norlatia.CoBrickWrappers.Misc;


namespace norlatia.CoBrickWrappers.CoBrickNode
{
    /// <summary>
    /// The restore behavior after an emergency message from this read from
    /// "Restore behavior" of the config tools node overview.
    /// </summary>
    public class RestoreBehavior
    {
        public struct SubIndex : IComparable
        {
            public uint m_Index;
            public string m_Name;

            public int CompareTo(object pObj)
            {
                // The unsigned difference is cast to int; this is only a correct ordering while
                // both indices stay small, which the cap of 127 in GetRestoreOptions keeps true.
                return (int)(m_Index - ((SubIndex)pObj).m_Index);
            }
        }
        private NodeWrapper m_Owner;
        private ArrayList m_SubIndices = new ArrayList();
        private uint m_RestoreSetting;
        private uint m_NumRestoreOptions;

        public ArrayList p_SubIndices
        {
            get
            {
                return m_SubIndices;
            }

        }

        public uint p_NumRestoreOptions
        {
            get
            {
                return m_NumRestoreOptions;
            }
        }
        public uint p_RestoreSetting
        {
            get
            {
                return m_RestoreSetting;
            }
            set
            {
                m_RestoreSetting = value;
            }
        }

        public RestoreBehavior Clone(NodeWrapper pNode)
        {
            // The clone belongs to pNode and gets its own copy of the sub-index list.
            RestoreBehavior newObj = MemberwiseClone() as RestoreBehavior;
            newObj.m_Owner = pNode;
            newObj.m_SubIndices = new ArrayList(m_SubIndices);

            return newObj;
        }

        /// <summary>
        /// Read the DS000Vendor- or profile specific data to fail recovery properties.
        /// </summary>
        /// <param name="pObject"></param>
        private void GetRestoreOptions(CANObjectWrapper pObject)
        {
            // Sub-index 0 of object 0x1011 holds the number of options; it is capped at 127.
            m_NumRestoreOptions = (uint)(pObject.p_DefaultObjValueUINT);
            if (m_NumRestoreOptions > Defines.MAX_RESTORE_MODE)
            {
                m_NumRestoreOptions = Defines.MAX_RESTORE_MODE;
            }
            // Only sub-indices that really exist are kept, so the list can have gaps.
            for (uint subIdx = 1; subIdx <= m_NumRestoreOptions; subIdx++)// The minimum is 1, not 0
            {
                CANObjectWrapper tempObject = m_Owner.GetCANObject(Defines.DEVICE_RESTORE_OBJECT, (byte)subIdx);
                if (tempObject.IsValid)
                {
                    SubIndex subInd;
                    subInd.m_Index = subIdx;
                    subInd.m_Name = tempObject.p_OBJEDS.bstrParameterName;
                    m_SubIndices.Add(subInd);
                }
            }
            // Inconsistent EDS Files may report a wrong number, so we better report the value we really found.
            m_NumRestoreOptions = (uint)m_SubIndices.Count;
            m_SubIndices.Sort();
        }

        /// <summary>
        /// Read the actually configured setting from the DCF (or the default value when no DCF is configured.
        /// </summary>
        /// <param name="pMaster">The owning master object</param>
        private void RetrieveSetting(MasterNodeWrapper pMaster)
        {
            // With no options at all, the stored value is forced back to 0 rather than kept.
            if (m_SubIndices.Count == 0) // EDS file is incompatible with the specification.
            {
                SetNoRestoreOption(pMaster);
                return;
            }
            // The master's object 0x1F8A keeps one entry per node, with the node ID as sub-index.
            CANObjectWrapper cobCANObject = pMaster.GetCANObject(Defines.RESTORE_BEHAVIOR_INDEX, (byte)m_Owner.p_NodeID);
            if (cobCANObject.IsValid)
            {
                uint restoreOption = (uint)(cobCANObject.p_ObjValui);
                if (restoreOption == 0)
                {
                    m_RestoreSetting = 0; // No action
                    return;
                }
                bool bsupported = false;
                foreach (SubIndex subIt in m_SubIndices)
                {
                    if (subIt.m_Index == restoreOption)
                    {
                        bsupported = true;
                        break;
                    }
                }
                // A stored option that the node does not offer falls back to 1 instead of being
                // kept.
                if (bsupported)
                {
                    m_RestoreSetting = restoreOption;
                }
                else
                {
                    m_RestoreSetting = 1; // Restore all (default action
                }
            }
        }

        /// <summary>
        /// Either the DS000Vendor- or profile specific data were missing. 
        /// </summary>
        /// <param name="pMaster">The owning master object</param>
        private void SetNoRestoreOption(MasterNodeWrapper pMaster)
        {
            CANObjectWrapper cobCANObject = pMaster.GetCANObject(Defines.RESTORE_BEHAVIOR_INDEX, (byte)m_Owner.p_NodeID /* subindex */);
            if (cobCANObject.IsValid)
            {
                cobCANObject.p_ObjValue = "0"; // Reset to "no action"
            }
        }

        public RestoreBehavior(NodeWrapper pOwner)
        {
            m_Owner = pOwner;
        }

        /// <summary>
        /// Writes the current setting back into the master's 0x1F8A entry for this node; nothing is
        /// written if that entry is invalid.
        /// </summary>
        public void SetDCF(MasterNodeWrapper pMaster)
        {
            CANObjectWrapper cobCANObject = pMaster.GetCANObject(Defines.RESTORE_BEHAVIOR_INDEX, (byte)m_Owner.p_NodeID /* subindex */);
            if (cobCANObject.IsValid)
            {
                cobCANObject.p_ObjValue = m_RestoreSetting.ToString();
            }
        }
        public void Init(MasterNodeWrapper pMaster)
        {
            CANObjectWrapper pObject = m_Owner.GetCANObject(Defines.DEVICE_RESTORE_OBJECT, 0 /* subindex */);
            // A missing 0x1011 object or a count of 0 means the node offers no restore options, so
            // the stored setting is reset to 0.
            if (pObject.IsValid && (pObject.p_ObjValui != 0))
            {
                GetRestoreOptions(pObject);
                RetrieveSetting(pMaster);
            }
            else
            {
                SetNoRestoreOption(pMaster);
            }
        }
    }
}
