namespace norlatia
{
    /// <summary>
    /// All values are const, so the compiler copies them into every assembly that references them;
    /// rebuild those assemblies after changing one. PDO object indices are a base plus the
    /// zero-based PDO number. For example, RPDO number 2 has its transmission object at 0x1400 + 2
    /// = 0x1402 and its mapping object at 0x1600 + 2 = 0x1602, and TPDO number 1 uses 0x1801 and
    /// 0x1A01. Each base lies 0x200 above the previous one, so one kind holds up to 512 PDOs before
    /// it reaches the next base. SLAVE_MAX_ID 0x3F equals MAX_NUM_SLAVES (63), so slave IDs run
    /// from 1 to 63 and MASTER_NODE_ID 127 lies outside that range. BIT_6_MASK 0x40 is 1 &lt;&lt; 6
    /// and BIT_4_MASK 0x10 is 1 &lt;&lt; 4. Neither overlaps bits 0 to 2 of NMT_MASTER_INIT_VALUE
    /// 7, so OR-ing all three gives 0x57. The global and slave heartbeat minimums are both 50.
    /// </summary>
    public class Defines
    {
        #region NORLATIA
        /// <summary>
        /// 32 * 1024 = 32768.
        /// </summary>
        public const int MAX_LGIOINF_SIZE = 32 * 1024;
        #endregion

        #region CANopenBrick
        /// <summary>
        /// Initial value for semaphores. Usually used for semaphores 
        /// only one task can use. Semaphore must have the same value.
        /// </summary>
        public const int SEMAPHORE_INITIAL_COUNT = 100;

        /// <summary>
        /// Defines the file extension used by project dialog.
        /// </summary>
        public const string COBRICK_PROJ_EXT = "fbr";
        /// <summary>
        /// Defines the file extension used by catalog dialog.
        /// </summary>
        public const string COBRICK_CDC_EXT = "cdc";

        /// <summary>
        /// The maximum number of CANopen-Slaves a CANopenBrick can operate. That is only a suggestion and not a hard limit.
        /// </summary>
        public const int MAX_NUM_SLAVES = 63;

        /// <summary>
        /// The maximum possible value for parameter RestoreMode
        /// </summary>
        public const int MAX_RESTORE_MODE = 127;

        /// <summary>
        /// Defines the 'DeviceType' object that is sent to the device
        /// during restore command.
        /// </summary>
        public const int DEVICE_RESTORE_OBJECT = 0x1011;
        /// <summary>
        /// Defines the CAN index part of the Device-ID built for
        /// a restore command.
        /// </summary>
        public const int DEVICE_TYPE_CAN_INDEX = 0x1000;
        /// <summary>
        /// Defines the CAN index part of the Device-ID built for
        /// a restore command saving the Identity object.
        /// </summary>
        public const int DEVICE_IDENT_CAN_INDEX = 0x1018;

        /// <summary>
        /// Defines the index for the restore behavior object.
        /// </summary>
        public const int RESTORE_BEHAVIOR_INDEX = 0x1F8A;

        /// <summary>
        /// Defines the 'transmission type' object for RPDO1 at address 1400. 
        /// Calculate address by using 'RPDO_TRANSMISSION_INDEX_BASE' + PDO-Nr (0,...)
        /// </summary>
        public const ushort RPDO_TRANSMISSION_INDEX_BASE = 0x1400;
        /// <summary>
        /// Defines the 'transmission type' object for TPDO1 at address 1800. 
        /// Calculate address by using 'TPDO_TRANSMISSION_INDEX_BASE' + PDO-Nr (0,...)
        /// </summary>
        public const ushort TPDO_TRANSMISSION_INDEX_BASE = 0x1800;

        /// <summary>
        /// Defines the mapping object for RPDO1 at address 1600.
        /// Calculate address by using 'RPDO_MAPPING_INDEX_BASE' + PDO-Nr (0,...)
        /// </summary>
        public const ushort RPDO_MAPPING_INDEX_BASE = 0x1600;
        /// <summary>
        /// Defines the mapping object for TPDO1 at address 1A00.
        /// Calculate address by using 'TPDO_MAPPING_INDEX_BASE' + PDO-Nr (0,...)
        /// </summary>
        public const ushort TPDO_MAPPING_INDEX_BASE = 0x1A00;

        /// <summary>
        /// Defines the start index for all PDO configuration indices.
        /// End index is PDO_INDEX_END.
        /// </summary>
        public const int PDO_INDEX_START = 0x1400;
        /// <summary>
        /// Defines the last index for all PDO configuration indices.
        /// Start index is PDO_INDEX_START.
        /// </summary>
        public const int PDO_INDEX_END = 0x1bff;

        /// <summary>
        /// Defines the subindex in a PDO config that is used for the PDO's type.
        /// </summary>
        public const byte PDO_TRANS_TYPE_SUBINDEX = 2;

        /// <summary>
        /// Defines the subindex in a TPDO config that is used for the inhibit timer
        /// of the TPDO.
        /// </summary>
        public const byte PDO_INHIBITTIME_SUBINDEX = 3;

        /// <summary>
        /// Defines the subindex in a TPDO config that is used for the event timer
        /// of the TPDO.
        /// </summary>
        public const byte PDO_EVENTTIMER_SUBINDEX = 5;

        /// <summary>
        /// The NMT-Master index.  Defines the CAN index part of the NMT Master Default ID.
        /// </summary>
        public const int NMT_MASTER_INDEX = 0x1f80;

        /// <summary>
        /// Defines the CAN index part of the Device-ID of the NMT Master Default ID.
        /// </summary>
        public const int DEVICE_IDENT_MASTER_INDEX = 0x1F84;

        /// <summary>
        /// Defines the index for the NMT start inhibit time.
        /// </summary>
        public const int NMT_INHIBIT_INDEX = 0x102A;

        /// <summary>
        /// Defines the value for 'NMT Master Node Config' object.
        /// </summary>
        public const uint NMT_MASTER_INIT_VALUE = 7;
        /// <summary>
        /// Defines the bitmask for 'start all slaves' bit.
        /// </summary>
        public const uint BIT_6_MASK = 0x40;

        /// <summary>
        /// Defines the bitmask for 'heartbeat-producer active' bit.
        /// </summary>
        public const uint BIT_4_MASK = 0x10;

        /// <summary>
        /// factor that is used to calculate the minimum possible sync time
        /// only the master is restricted to that factor, not the slave
        /// </summary>
        public const int GLOBAL_SYNC_MINIMUM = 3;

        /// <summary>
        /// define some references to the PDO communication area
        /// this is used for communication configuration from different entries inside confignet
        /// </summary>
        public const int PDO_AREA_START = 0x1400;
        /// <summary>
        /// Same bounds as PDO_INDEX_START and PDO_INDEX_END; keep both pairs equal when changing
        /// either. 0x1BFF is 0x1A00 + 0x1FF, the last entry of the TPDO mapping block, so the range
        /// spans all four PDO blocks from 0x1400 on.
        /// </summary>
        public const int PDO_AREA_END = 0x1bff;

        /// <summary>
        /// Defines the index for the consumer heartbeat time object.
        /// </summary>
        public const int CONSUMER_HB_INDEX = 0x1016;

        /// <summary>
        /// Defines the index for the producer heartbeat time object.
        /// </summary>
        public const int PRODUCER_HB_INDEX = 0x1017;

        /// <summary>
        /// Defines the index for the guard time object.
        /// </summary>
        public const int GUARD_TIME = 0x100c;

        /// <summary>
        /// Defines the index for the life time factor object.
        /// </summary>
        public const int LIFETIME_FACTOR = 0x100D;

        /// <summary>
        /// Defines the initial value for restorations.
        /// </summary>
        public const int RESTORE_INITIAL_VALUE = 0x0001;

        /// <summary>
        /// If the master does not have an heartbeat consumer the enabling of guard time
        /// or lifetime factor forces a start of the redundancy service because in this
        /// state there is not possible to change the nodeguarding parameters without redundancy-
        /// service. So this constant defines a special value for heartbeat time that must be
        /// accepted in the MAP-File.
        /// </summary>
        public const string RESTORE_NOTAVAILABLE = "0";

        /// <summary>
        /// Defines the default guard time used if the heartbeat is not available.
        /// </summary>
        public const int GUARDTIME_DEFAULT = 200;

        /// <summary>
        /// if life guarding is not available it must be 2
        /// </summary>
        public const int LIFETIME_FACTOR_DEFAULT = 2;

        /// <summary>
        /// Defines the index for the communication cycle period (SYNC period) object.
        /// </summary>
        public const int SYNC_PERIOD_INDEX = 0x1006;

        /// <summary>
        /// Define the NodeId for the master board.
        /// </summary>
        public const int MASTER_NODE_ID = 127;

        /// <summary>
        /// Defines the minimum CAN-Id possible for a CANopen Slave.
        /// </summary>
        public const uint SLAVE_MIN_ID = 1;
        /// <summary>
        /// Defines the maximum CAN-Id possible for a CANopen Slave.
        /// </summary>
        public const uint SLAVE_MAX_ID = 0x3f;

        /// <summary>
        /// CANopen specs: Defines the minimum index possible for a communication object.
        /// </summary>
        public const uint COMMUNICATION_OBJ_START = 0x1000;
        /// <summary>
        /// CANopen specs: Defines the maximum index possible for a communication object.
        /// </summary>
        public const uint COMMUNICATION_OBJ_END = 0x1fff;

        /// <summary>
        /// Defines the size of the binary block needed for the LGIOINF-Level 0 server object.
        /// </summary>
        public const ushort LGIOINF_LV0_SIZE = 6;
        /// <summary>
        /// Defines the size of the binary block needed for the LGIOINF-Level 1 server object.
        /// </summary>
        public const ushort LGIOINF_LV1_SIZE = 24;
        /// <summary>
        /// Defines the size of the binary block needed for the LGIOINF-Level 2 server object.
        /// </summary>
        public const ushort LGIOINF_LV2_SIZE = 4;
        /// <summary>
        /// Defines the size of the binary block needed for the LGIOINF-Level 3 server object.
        /// </summary>
        public const ushort LGIOINF_LV3_SIZE = 18;

        /// <summary>
        /// Defines the size of the dummy Level.
        /// </summary>
        public const ushort LGIOINF_DUMMY_SIZE = 0;

        /// <summary>
        /// Specifies the MAX. allowed length of a fieldbus COB short name alias specified in an EDS file.
        /// </summary>
        public const int MAX_ALIAS_CHARS = 18;
        #endregion

        #region norlatia
        /// <summary>
        /// This is the name of the DLL that finds the right driver library DLL to load.
        /// </summary>
        public const string LIBNAME = "NORLATIA";
        /// <summary>
        /// Defines the minimum value for the global heartbeat.
        /// </summary>
        public const uint GLOBAL_HEARTBEAT_MINIMUM = 50;

        /// <summary>
        /// Mode in which the PDO is sent after each SYNC.
        /// </summary>
        public const uint PDO_TRANSMISSION_TYPE_1 = 0x1;
        /// <summary>
        /// Mode in which the PDO is sent after an remote transmission request (RTR).
        /// </summary>
        public const uint PDO_TRANSMISSION_TYPE_240 = 240;
        /// <summary>
        /// Defines the minimum value for heartbeat interval.
        /// </summary>
        public const uint SLAVE_HB_MINIMUM = 50;
        /// <summary>
        /// Defines the maximum value for heartbeat interval.
        /// </summary>
        public const uint SLAVE_HB_MAXIMUM = 32768;

        /// <summary>
        /// Defines the bit pattern for a double TPDO communication config
        /// </summary>
        public const uint TPDO_DUP_OBJECT = 0x2008117A;
        /// <summary>
        /// Defines the bit pattern for a TPDO while the same communication config is
        /// already used by an RPDO in the same module
        /// </summary>
        public const uint TPDO_RPDO_DUP_OBJECT = 0x2008117B;

        /// <summary>
        /// Defines the ratio between master and slave sync time.
        /// </summary>
        public const decimal SYNC_MT_SL_RATIO = 1.1M;
        #endregion
    }
}
