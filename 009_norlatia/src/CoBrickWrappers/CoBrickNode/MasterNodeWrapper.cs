using System;
using Ixxat.BrickInterop.CanOpen;

namespace norlatia.CoBrickWrappers.CoBrickNode
{
    /// <summary>
    /// CANopen master node wrapper class
    /// </summary>
    public class MasterNodeWrapper: NodeWrapper
    {
        /// <summary>
        /// Kept separately from the base owner so the master can look up its own node again by the
        /// project's master ID.
        /// </summary>
        private ProjectWrapper m_ProjectWrapper;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="node"></param>
        /// <param name="pOwner"></param>
        /// <param name="ulNodeID"></param>
        public MasterNodeWrapper(
            ref ThreadGuarding.GuardedNode   node,
            ProjectWrapper      pOwner,
            ushort              ulNodeID
            )
            : base(pOwner)
        {
            m_ProjectWrapper    = pOwner;
            m_ThisNode          = node;
            m_NodeID            = ulNodeID;
            InitInfoObjects();
        }
        /// <summary>
        /// Ab & wieder anklinken
        /// </summary>
        public void ReloadNodeInstance()
        {
            // Replaces the held node with a fresh lookup by master ID, so the wrapper follows the
            // project's current master instance.
            ThreadGuarding.GuardedNode node;
            m_ProjectWrapper.p_Project.GetNode(m_ProjectWrapper.p_MasterID, out node);
            m_ThisNode  = node;
        }
        public override ThreadGuarding.GuardedNode  p_ComObj
        {
            set { m_ThisNode = value; }
        }
        /// <summary>
        /// Beim Löschen eines Slaves müssen noch die Objekte zurück- bzw. auf Default gesetzt werden
        /// </summary>
        /// <param name="usSlaveID"></param>
        public void RestoreObjectsWhenDeletingSlave(ushort usSlaveID)
        {
            try
            {
                // These master objects carry one entry per slave, with the sub-index equal to the
                // slave's node ID.
                ushort[] autIndex = new ushort[]
                    {
                        0x1F84,
                        0x1F85,
                        0x1F86,
                        0x1F87,
                        0x1F8A,
                    };
                // Each per-slave entry goes back to its default so a deleted slave leaves no
                // settings behind in the master.
                foreach (ushort usMainIndex in autIndex)
                {
                    ObjectIndex coObjectIndex;
                    coObjectIndex.dwMainIndex   = usMainIndex;
                    // The cast keeps only the low byte, so node IDs above 255 would wrap onto
                    // another sub-index.
                    coObjectIndex.dwSubIndex    = (byte)usSlaveID;
                    this.m_ThisNode.ResetObjectValue(coObjectIndex);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Insert abhängig von der Konfiguration und der Hardware den passenden Wert für das Objekt 0x1F80: NMTStartup
        /// bit0: devcie shall be started as NMT master
        /// bit1: all mandatory slaves have to be connected while starting the CAN network
        /// bit2: software NMT slave reset
        /// </summary>
        public void InitializeObject1F80()
        {
            ObjectIndex coObjectIndex;
            coObjectIndex.dwMainIndex   = Defines.NMT_MASTER_INDEX;
            coObjectIndex.dwSubIndex    = 0;
            string  strObjectValue;
            // The value comes back as text; an empty string is treated as zero below.
            m_ThisNode.GetObjectValue(coObjectIndex, out strObjectValue);
            try
            {
                if(strObjectValue.Length < 1)
                {
                    strObjectValue  = "0";
                }
                // Expects a two-character prefix before the hex digits; a shorter or malformed
                // string throws and ends up in the catch.
                uint ulNewObjectValue = uint.Parse(strObjectValue.Substring(2), System.Globalization.NumberStyles.AllowHexSpecifier);

                // No changing here yet:
                // IODrvr-controller does not support indivdual node guarding.
                ulNewObjectValue = Defines.NMT_MASTER_INIT_VALUE;

                // Always writes 0x07 (bits 0 to 2 set), whatever was parsed above; the parse only
                // decides which path reaches the write.
                m_ThisNode.SetObjectValui(coObjectIndex, ulNewObjectValue);
            }
            catch (Exception)
            {
                // Parse failures fall back to the same 0x07, so the object is always set after
                // this method.
                m_ThisNode.SetObjectValui(coObjectIndex, Defines.NMT_MASTER_INIT_VALUE);
            }
        }
        #region  Private methods
        /// <summary>
        /// Override because master nodes do not support PDOs
        /// </summary>
        protected override void RetirevePDOs()
        {
            // The master never lists PDO children, so its subtree stays empty even if the base
            // class filled it.
            m_Children.Clear();
        }
        /// <summary>
        /// Informationen über Knoten lesen
        /// </summary>
        protected override void InitInfoObjects()
        {
            Object info;
            m_ThisNode.GetDeviceInfo(DeviceInfoKind.DeviceInfoKindEDS, out info);
            m_EDSInfo   = (DeviceInfoEDS)info;
            m_EDS_Key   = m_EDSInfo.bstrDeviceCatalogKey;
            // Der Master scheint ganz normal wie ein Slave über entsprechende Objekte
            // die Methode der Fehlererkennung zu unterstützen, aber wenn nach den
            // oben genannten Objekten gefragt wird kommt ein Fehler von der CoBrickLib...
            m_SupportHeartbeat  = false;
            // Both stay false because querying the master for these objects fails, so no
            // error-control setup is offered for it.
            m_SupportNodeGuard  = false;
        }
        #endregion
    }
}
