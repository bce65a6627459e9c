namespace BradeVel.ConstByPLC
{
    /// <summary>
    /// Board ids of the main units (the editor's PLC constants, not in this repository): the
    /// boards with 16 standard inputs and 16 standard outputs, the 2/4 MHz group of
    /// iostd.IodManager (BBID_LT3300L, BBID_LT3300S, BBID_LT3301L).
    /// </summary>
    internal class ConstByPLC
    {
        public enum EID : int
        {
            BDID_P22 = 0x47010100,
            BDID_P22A = 0x47040100,
            BDID_P22A_FX2N = 0x4B010100,
        }
    }
}
