namespace iostd
{
    public partial class Driver
    {
        /// <summary>
        /// 内部トランジスタの使われ方: what a channel's function makes of it. 0 is standard I/O
        /// (no module of its own); the others equal the module kinds of EdriverAttr.EID.
        /// </summary>
        public enum eTansi : uint
        {
            eStd = 0,       // 標準入出力
            eSanp = 3,      // 高速カウンタ(サンプリング)
            eCntA = 4,      // 2相カウンタ
            ePlsOut = 5,    // パルス出力
            ePwm = 6,       // PWM出力
            ePlsCatch = 7,  // パルス捕捉
        }
    }
}
