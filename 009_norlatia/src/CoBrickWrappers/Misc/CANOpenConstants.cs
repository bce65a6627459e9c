namespace norlatia.CoBrickWrappers.Misc
{
    /// <summary>
    /// Baud rate codes stored in IODRoot.DriverInfo; the values index Baudrates.m_Baudrates.
    /// </summary>
    public enum BaudRateCode
    {
        e_50k = 0,
        e_125k = 1,
        e_250k = 2,
        e_500k = 3,
        e_800k = 4,
        e_1M = 5
    }

    /// <summary>
    /// Sub-indices of the PDO communication parameter objects (0x1400/0x1800 + n).
    /// </summary>
    public enum PDOCommPar : byte
    {
        TransmissionType = Defines.PDO_TRANS_TYPE_SUBINDEX,
        InhibitTime = Defines.PDO_INHIBITTIME_SUBINDEX,
        EventTimer = Defines.PDO_EVENTTIMER_SUBINDEX
    }

    public class CANOpenConstants
    {
        /// <summary>
        /// Restore modes in the order of the restore combo box of NodeSettingPanel; Unknown is the
        /// last entry, shown when the node's setting matches none of the others.
        /// </summary>
        public enum RestoreMode
        {
            NoRestore = 0,
            RestoreAll = 1,
            RestoreComm = 2,
            RestoreApp = 3,
            Unknown = 4
        }
    }
}
