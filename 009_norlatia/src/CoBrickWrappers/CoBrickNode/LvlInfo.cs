/*
 * Packs one node-list entry into a fixed layout: a child count byte, a node ID byte, and a 16-bit
 * word holding the PDO number in its low 10 bits and the terminal number in its top 6 bits. The
 * indexer reads and writes node ID, PDO number and terminal number as indices 0, 1 and 2.
 */
namespace norlatia.CoBrickWrappers.CoBrickNode {
    /// <summary>
    /// Necessary for the mid section of the NODELIST.
    /// [Number of Children Node] [NodeID] [PDO No] [TerminalNo]
    /// </summary>
    public struct LvlInfo
    {
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        byte m_ChildrenCount;                   //0~63

        public byte p_ChildrenCount
        {
            get { return m_ChildrenCount; }
            set { m_ChildrenCount = value; }
        }

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        byte m_NodeID;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)]
        ushort m_PDONoAndTerminalNo;
        ///Both combined into one ushort
        ///[0~9] [PDO No] [TerminalNo]
        ///PDO No) (0~1023)
        ///Terminal No. (0~63)

        public ushort this[int index]
        {
            // Indices outside 0 to 2 are ignored on write.
            set
            {
                switch (index)
                {
                    case 0: m_NodeID = (byte)value; break;
                    // Keeps the terminal bits and replaces only the low 10; writing 1030 stores 6.
                    case 1: m_PDONoAndTerminalNo &= 0xFC00; m_PDONoAndTerminalNo |= (ushort)(value & 0x03FF); break;
                    // Keeps the PDO bits; terminal 5 becomes 0x1400, and values above 63 lose
                    // their upper bits.
                    case 2: m_PDONoAndTerminalNo &= 0x03FF; m_PDONoAndTerminalNo |= (ushort)((value & 0x003F) << 10); break;
                }
            }
            get
            {
                switch (index)
                {
                    case 0: return m_NodeID;
                    case 1: return (ushort)((m_PDONoAndTerminalNo >> 0) & 0x03FF);
                    case 2: return (ushort)((m_PDONoAndTerminalNo >> 10) & 0x003F);
                    // Unknown indices read as 0.
                    default: return 0;
                }
            }
        }
    }
}
