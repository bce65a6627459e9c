/*
 * Holds the settings of one module slot under a standard IO driver and converts them to and from a
 * 14-byte record. Byte 0 always carries the channel and the type (nTansiAtt). Bytes 1 to 13 are
 * laid out differently for dynamic input, held output, pulse output, pulse-width output, counters
 * and pulse capture. FromBytes decodes every field from the same bytes whatever the type, while
 * GetBytes writes only the current type's fields. Initialize picks type and channel from the slot
 * index and the driver's channel attributes, then InitValues resets the parameters.
 */
using System;
using System.Text;
using System.Reflection;
using System.Resources;
using BradeVel.IODriver.Library;

namespace iostd
{
    /// <summary>
    /// モジュールクラス(STD)
    /// </summary>
    public class Module : IONodeData
    {
        /// <summary>
        /// バイナリ設定のバイト数
        /// </summary>
        const int BINARY_LENGTH = 14;

        #region 変数

        public int id;
        /// <summary>
        /// Stored in the high nibble of byte 0, so only channel numbers 0 to 15 survive a GetBytes
        /// and FromBytes round trip.
        /// </summary>
        public uint nChannelNo;     // チャンネル番号0～32
        /// <summary>
        /// Stored in the low nibble of byte 0 and compared with EdriverAttr.EID values by GetBytes,
        /// def_count and name.
        /// </summary>
        public uint nTansiAtt;      // トランジスタの使われ方 0:未使用 1:入力-ダイナミック入力 2:出力 3:入力-高速カウンタ 4:生カウンタ 5:出力-生パルス 6:出力-パルス幅 
        public uint nInFillTime;    // 入力-ダイナミック入力の場合に割り当てられたチャンネル番号100Hz時、フィルタ、立下り遅延、立ち上がり遅延
        public uint nOutKeep;       // 出力-保持設定内容
        public uint nInOutType;     // 入出力フォーマット: Bit 1:word
        public uint nPLS_OutFreq;   // 出力-生パルス-出力周波数Hz
        public uint nPLS_OutPls;    // 出力-生パルス-出力パルス数 microstep
        public uint nPLS_IniFreq;   // 出力-生パルス-初速度周波数Hz
        public uint nPLS_AsvTime;   // 出力-生パルス-S字加速時間ms
        public uint nPWM_OutFreq;   // 出力-パルス幅-出力周波数
        public uint nPWM_OnDuty;    // 出力-パルス幅-オンデューティ(%)
        public uint nHSC_Phase;     // 高速カウンタ-カウントモード:phase bit0-bit1 0:半相 1:逆回転 2:順回転 3:充電器
        public uint nHSC_SamOutKeep;// 高速カウンタ-多重一致出力 bit3
        public uint nHSC_CountKeep; // 高速カウンタ-カウンタクリア bit2
        public uint nHSC_CountMode; // 高速カウンタ-リセット bit0:0
        public uint nHSC_InEdge;    // 高速カウンタ-リセット-パルス入力立下り指定 bit1
        /// <summary>
        /// Signed and stored little-endian in bytes 2 to 5, so negative values round-trip through
        /// the sign bit of bytes[5].
        /// </summary>
        public int nHSC_Preload;    // 高速カウンタ-現在値設定(10進4バイト)
        public int nHSC_OnPreSet;   // 高速カウンタ-ON-Pre-set値(10進4バイト)
        public int nHSC_OffPreSet;  // 高速カウンタ-OFF-Pre-set値
        public uint nPSC_InEdge;    // PLSカウンタ-リセット-パルス入力立下り指定 bit1
        #endregion

        /// <summary>
        /// 各情報の表示文字列関連
        /// </summary>
        public System.Resources.ResourceManager rm;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="nIndex">インデックス番号</param>
        public Module(int nIndex) : base(nIndex)
        {
            // 初期値設定
            index = nIndex;

            // InitValues does not touch channel or type, so they are set here first.
            nChannelNo = 0;         // 0～32CH
            nTansiAtt = 0;          // 未使用

            InitValues();

            // アセンブリのリソースの初期化．
            Assembly myAssm = Assembly.GetExecutingAssembly();
            string str = string.Format("{0}.StringTbl", myAssm.GetName().Name);
            rm = new ResourceManager(str, myAssm);
        }

        /// <summary>
        /// コンストラクタ(バイナリから読み込む場合に利用)
        /// </summary>
        /// <param name="nIndex"></param>
        /// <param name="bytes"></param>
        public Module(int nIndex, byte[] bytes)
            : base(nIndex, bytes)
        {
            // アセンブリのリソースの初期化．
            Assembly myAssm = Assembly.GetExecutingAssembly();
            string str = string.Format("{0}.StringTbl", myAssm.GetName().Name);
            // rm is assigned only after the base constructor has returned.
            rm = new ResourceManager(str, myAssm);
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~Module()
        {
            rm.ReleaseAllResources();
        }

        public override IONodeData Clone()
        {
            // new Module(0) runs InitValues and builds its own ResourceManager. Every copied field
            // is then overwritten, and rm is replaced, so the copy shares this instance's table.
            Module clone = new Module(0);

            clone.index = this.index;

            clone.nChannelNo = this.nChannelNo;
            clone.nTansiAtt = this.nTansiAtt;
            clone.nInFillTime = this.nInFillTime;
            clone.nOutKeep = this.nOutKeep;
            clone.nInOutType = this.nInOutType;
            clone.nPLS_OutFreq = this.nPLS_OutFreq;
            clone.nPLS_OutPls = this.nPLS_OutPls;
            clone.nPLS_IniFreq = this.nPLS_IniFreq;
            clone.nPLS_AsvTime = this.nPLS_AsvTime;
            clone.nPWM_OutFreq = this.nPWM_OutFreq;
            clone.nPWM_OnDuty = this.nPWM_OnDuty;
            clone.nHSC_Phase = this.nHSC_Phase;
            clone.nHSC_SamOutKeep = this.nHSC_SamOutKeep;
            clone.nHSC_CountKeep = this.nHSC_CountKeep;
            clone.nHSC_CountMode = this.nHSC_CountMode;
            clone.nHSC_InEdge = this.nHSC_InEdge;
            clone.nHSC_Preload = this.nHSC_Preload;
            clone.nHSC_OnPreSet = this.nHSC_OnPreSet;
            clone.nHSC_OffPreSet = this.nHSC_OffPreSet;
            clone.nPSC_InEdge = this.nPSC_InEdge;

            clone.rm = this.rm;

            return (IONodeData)clone;
        }

        /// <summary>
        /// モジュール1台のデータをバイナリから設定
        /// </summary>
        /// <param name="nIndex"></param>
        /// <param name="bytes"></param>
        public void SetDataByte(int nIndex, byte[] bytes)
        {
            // Public entry to the protected FromBytes, used to reload an existing object from a
            // record.
            FromBytes(nIndex, bytes);
        }


        /// <summary>
        /// バイナリから設定(オーバーライド)
        /// </summary>
        /// <param name="nIndex">自身のインデックス番号</param>
        /// <param name="bytes">バイナリデータ</param>
        protected override void FromBytes(int nIndex, byte[] bytes)
        {
            // index is set even when the record is too short. bytes must not be null, because its
            // Length is read first.
            this.index = nIndex;    // 自身のインデックス

            // パース
            if (bytes.Length >= BINARY_LENGTH)
            {
                // Byte 0 holds the channel in its high nibble and the type in its low nibble: 0x23
                // gives channel 2, type 3.
                this.nChannelNo = (uint)(((bytes[0] & 0xf0) & 0xff) >> 4);
                this.nTansiAtt = (uint)(bytes[0] & 0x0f);
                // Bytes 2 to 13 are decoded for every layout at once, so the fields overlap. With
                // bytes[2] = 0x10 and bytes[3] = 0x27, nInFillTime is 16, nOutKeep 0 and
                // nInOutType 3, and nPLS_OutFreq and nPWM_OutFreq are both 10000 (0x2710). Only
                // the fields matching nTansiAtt carry the meaning GetBytes gave them.
                this.nInFillTime = bytes[2];
                this.nOutKeep = (uint)(bytes[2] & 0x01);
                this.nInOutType = (uint)(bytes[3] & 0x03);
                // Multi-byte values are little-endian: the lowest-numbered byte is the least
                // significant.
                this.nPLS_OutFreq = (uint)(bytes[3] << 8) | bytes[2];
                this.nPLS_OutPls = (uint)(bytes[7] << 24) | (uint)(bytes[6] << 16) | (uint)(bytes[5] << 8) | bytes[4];
                this.nPLS_IniFreq = (uint)(bytes[9] << 8) | bytes[8];
                this.nPLS_AsvTime = (uint)(bytes[11] << 8) | bytes[10];
                this.nPWM_OutFreq = (uint)(bytes[3] << 8) | bytes[2];
                this.nPWM_OnDuty = (uint)(bytes[5] << 8) | bytes[4];
                // Byte 1 is read the same way for both counter layouts. For a raw counter, bits 0
                // and 1 hold the phase, so phase 2 also yields nHSC_InEdge = 1 and nHSC_CountMode
                // = 0.
                this.nHSC_Phase = (uint)(bytes[1] & 0x03);
                this.nHSC_SamOutKeep = (uint)((bytes[1] & 0x08) >> 3);
                this.nHSC_CountKeep = (uint)((bytes[1] & 0x04) >> 2);
                this.nHSC_CountMode = (uint)(bytes[1] & 0x01);
                this.nHSC_InEdge = (uint)((bytes[1] & 0x02) >> 1);
                // Signed 32-bit values are assembled by shifting: bytes 2 to 5 holding 01 00 00 80
                // give 0x80000001, which is -2147483647.
                this.nHSC_Preload = (bytes[5] << 24) | (bytes[4] << 16) | (bytes[3] << 8) | bytes[2];
                this.nHSC_OnPreSet = (bytes[9] << 24) | (bytes[8] << 16) | (bytes[7] << 8) | bytes[6];
                this.nHSC_OffPreSet = (bytes[13] << 24) | (bytes[12] << 16) | (bytes[11] << 8) | bytes[10];
                // Pulse capture reads the same bit 1 of byte 1 as nHSC_InEdge.
                this.nPSC_InEdge = (uint)((bytes[1] & 0x02) >> 1);
            }
            else
            {
                // 設定のデフォルト値
                this.nChannelNo = 0;         // 0～32CH
                this.nTansiAtt = 0;          // 未使用

                // Records shorter than 14 bytes fall back to an unused slot on channel 0 with
                // default parameters.
                InitValues();
            }
        }

        public override byte[] GetBytes()
        {
            byte[] bytes = new byte[BINARY_LENGTH];

            // Channel 2 with type 3 packs to 0x23; the byte cast drops any channel bits above 15.
            bytes[0] = (byte)((nChannelNo << 4) | nTansiAtt);
            // Byte 1, and every byte the chosen case does not write, stays 0. When nTansiAtt
            // matches no case, all of bytes 1 to 13 are 0.
            bytes[1] = (byte)0;
            // -ダイナミック入力
            switch (nTansiAtt)
            {
                // Dynamic input and held output both put their setting in byte 2 and the bit or
                // word format in the low two bits of byte 3.
                case (int)EdriverAttr.EID.INFILTER: // 入力-ダイナミック入力
                    bytes[2] = (byte)(nInFillTime & 0xff);
                    bytes[3] = (byte)(nInOutType & 0x3);
                    break;
                case (int)EdriverAttr.EID.OUTSTAND: // 出力-保持設定内容
                    bytes[2] = (byte)(nOutKeep & 0x1);
                    bytes[3] = (byte)(nInOutType & 0x3);
                    break;
                case (int)EdriverAttr.EID.PWMOUT: // 出力-パルス幅
                    // Frequency goes in bytes 2-3 and duty in bytes 4-5, each as a little-endian
                    // 16-bit value; any higher bits are dropped.
                    bytes[2] = (byte)(nPWM_OutFreq & 0xff);
                    bytes[3] = (byte)((nPWM_OutFreq & 0xff00) >> 8);
                    bytes[4] = (byte)(nPWM_OnDuty & 0xff);
                    bytes[5] = (byte)((nPWM_OnDuty & 0xff00) >> 8);
                    break;
                case (int)EdriverAttr.EID.PLSOUT: // 出力-生パルス
                    // Pulse output layout: frequency in bytes 2-3, pulse count in bytes 4-7
                    // (32-bit), initial frequency in bytes 8-9, acceleration time in bytes 10-11.
                    bytes[2] = (byte)(nPLS_OutFreq & 0xff);
                    bytes[3] = (byte)((nPLS_OutFreq & 0xff00) >> 8);
                    bytes[4] = (byte)(nPLS_OutPls & 0xff);
                    bytes[5] = (byte)((nPLS_OutPls & 0xff00) >> 8);
                    bytes[6] = (byte)((nPLS_OutPls & 0xff0000) >> 16);
                    bytes[7] = (byte)((nPLS_OutPls & 0xff000000) >> 24);
                    bytes[8] = (byte)(nPLS_IniFreq & 0xff);
                    bytes[9] = (byte)((nPLS_IniFreq & 0xff00) >> 8);
                    bytes[10] = (byte)(nPLS_AsvTime & 0xff);
                    bytes[11] = (byte)((nPLS_AsvTime & 0xff00) >> 8);
                    break;
                case (int)EdriverAttr.EID.HISPEEDCOUNT: // 高速カウンタ
                    // Byte 1 bits: bit 3 nHSC_SamOutKeep, bit 2 nHSC_CountKeep, bit 1 nHSC_InEdge,
                    // bit 0 nHSC_CountMode. The preload, on preset and off preset follow as 32-bit
                    // values in bytes 2-5, 6-9 and 10-13.
                    bytes[1] = (byte)(((nHSC_SamOutKeep & 0x1) << 3) | ((nHSC_CountKeep & 0x1) << 2) | ((nHSC_InEdge & 0x1) << 1) | (nHSC_CountMode & 0x1));
                    bytes[2] = (byte)(nHSC_Preload & 0xff);
                    bytes[3] = (byte)((nHSC_Preload & 0xff00) >> 8);
                    bytes[4] = (byte)((nHSC_Preload & 0xff0000) >> 16);
                    // The mask is an unsigned literal, so the int is widened before masking and
                    // the top byte of a negative value comes out intact; -2147483647 gives 0x80
                    // here.
                    bytes[5] = (byte)((nHSC_Preload & 0xff000000) >> 24);
                    bytes[6] = (byte)(nHSC_OnPreSet & 0xff);
                    bytes[7] = (byte)((nHSC_OnPreSet & 0xff00) >> 8);
                    bytes[8] = (byte)((nHSC_OnPreSet & 0xff0000) >> 16);
                    bytes[9] = (byte)((nHSC_OnPreSet & 0xff000000) >> 24);
                    bytes[10] = (byte)(nHSC_OffPreSet & 0xff);
                    bytes[11] = (byte)((nHSC_OffPreSet & 0xff00) >> 8);
                    bytes[12] = (byte)((nHSC_OffPreSet & 0xff0000) >> 16);
                    bytes[13] = (byte)((nHSC_OffPreSet & 0xff000000) >> 24);
                    break;
                case (int)EdriverAttr.EID.RAWCOUNTER: // 生カウンタ
                    // Same bits 3 and 2 as the high-speed counter, but nHSC_Phase takes bits 0 and
                    // 1 in place of the edge and mode flags.
                    bytes[1] = (byte)(((nHSC_SamOutKeep & 0x1) << 3) | ((nHSC_CountKeep & 0x1) << 2) | (nHSC_Phase & 0x3));
                    bytes[2] = (byte)(nHSC_Preload & 0xff);
                    bytes[3] = (byte)((nHSC_Preload & 0xff00) >> 8);
                    bytes[4] = (byte)((nHSC_Preload & 0xff0000) >> 16);
                    bytes[5] = (byte)((nHSC_Preload & 0xff000000) >> 24);
                    bytes[6] = (byte)(nHSC_OnPreSet & 0xff);
                    bytes[7] = (byte)((nHSC_OnPreSet & 0xff00) >> 8);
                    bytes[8] = (byte)((nHSC_OnPreSet & 0xff0000) >> 16);
                    bytes[9] = (byte)((nHSC_OnPreSet & 0xff000000) >> 24);
                    bytes[10] = (byte)(nHSC_OffPreSet & 0xff);
                    bytes[11] = (byte)((nHSC_OffPreSet & 0xff00) >> 8);
                    bytes[12] = (byte)((nHSC_OffPreSet & 0xff0000) >> 16);
                    bytes[13] = (byte)((nHSC_OffPreSet & 0xff000000) >> 24);
                    break;
                case (int)EdriverAttr.EID.PLSCATCH:  // パルス幅捕捉
                    // Pulse capture writes only its edge flag, to bit 1 of byte 1.
                    bytes[1] = (byte)((nPSC_InEdge & 0x1) << 1);
                    break;

            }

            return bytes;
        }


        /// <summary>
        /// アイテムのレベルを返す
        /// </summary>
        public override int Level
        {
            get { return (int)stateMng.ItemType.ITEM_MOD; }
        }


        /// <summary>
        /// Indexを返すもの
        /// </summary>
        public override int ID
        {
            // ID is the slot index: reading goes through the Index property, and writing sets the
            // index field.
            get { return Index; }
            set { index = value; }
        }

        /// <summary>
        /// Slot 0 becomes standard input and slot 1 standard output, both on channel 0. Slots 2 to
        /// 5 take the function of driver channels that are in use. Other slot numbers keep channel
        /// 0 and their previous type. Parameters are reset at the end in every case.
        /// </summary>
        public void Initialize(Driver drv, int nIndex, IodManager manag)
        {
            this.index = nIndex;
            nChannelNo = 0;
            switch (nIndex)
            {
                case 0:
                    nTansiAtt = (uint)EdriverAttr.EID.INFILTER;

                    // 割り当てられたチャンネルを設定
                    nChannelNo = 0;
                    break;
                case 1:
                    nTansiAtt = (uint)EdriverAttr.EID.OUTSTAND;

                    // 割り当てられたチャンネルを設定
                    nChannelNo = 0;
                    break;
                case 2:
                case 3:
                case 4:
                case 5:
                    // The local index hides the field, which is why the field was written through
                    // this.index above. Slot 2 starts at channel 1, and each of channels 1 to 3
                    // that has nTansi 0 and is at or below the running value pushes it one higher.
                    // With channel 1 unused, slot 2 maps to channel 2 and slot 3 to channel 3.
                    uint index = (uint)nIndex - (uint)2 + (uint)1;
                    if (index >= 1 && manag.GetAtter(drv, 1).nTansi == 0)
                        index++;
                    if (index >= 2 && manag.GetAtter(drv, 2).nTansi == 0)
                        index++;
                    if (index >= 3 && manag.GetAtter(drv, 3).nTansi == 0)
                        index++;
                    // The slot copies the channel's nTansi as its type; Driver.def_count counts
                    // the same two fixed slots plus one per channel with nonzero nTansi.
                    nTansiAtt = manag.GetAtter(drv, index).nTansi;  // 内部トランジスタの機能をコピー
                    nChannelNo = index; // そして、割り当てられたチャンネルを設定
                    break;
            }
            InitValues();
        }

        private void InitValues()
        {
            // Resets every parameter without touching index, channel or type; the constructor,
            // FromBytes and Initialize all call it.
            this.nInFillTime = 0;          // フィルタ:なし 0.5s 1s 2s 5s 10s 15s 20s 30s 1min 2min 5min 30min 1hour
            this.nOutKeep = 0;              // 出力保持設定
            this.nInOutType = 0;            // ビット

            this.nPLS_OutFreq = 10;       //　出力周波数0.1Hz~60kHz
            this.nPLS_OutPls = 0;           //　出力パルス数
            this.nPLS_IniFreq = 10;       //　初速度周波数
            this.nPLS_AsvTime = 0;          //　加速時間
            this.nPWM_OutFreq = 10;       //　出力周波数10Hz~60kHz
            this.nPWM_OnDuty = 50;          //　ON DUTY
            this.nHSC_Phase = 0;            // 半相
            this.nHSC_SamOutKeep = 0;
            this.nHSC_CountKeep = 0;
            this.nHSC_CountMode = 0;
            this.nHSC_InEdge = 0;
            this.nHSC_Preload = 0;          // 0   
            // The default presets sit near the ends of the int range: the on preset is 0x80000001
            // and the off preset 0x7FFFFFFE.
            this.nHSC_OnPreSet = -2147483647;     // -2147483647
            this.nHSC_OffPreSet = 2147483646;       // 2147483646
            this.nPSC_InEdge = 0;
        }

        public int def_count(IodManager mng, Driver drv, int baseboardID)
        {
            // Returns the terminal count for the slot's type from IodManager constants. Standard
            // input and output depend on board family and on word versus bit format, and the other
            // listed types have fixed counts. Any other type, including 0, gives 1.
            switch (this.nTansiAtt)
            {
                case (int)EdriverAttr.EID.INFILTER:  // 入力-ダイナミック入力
                    int ret = 0;
                    switch (baseboardID)
                    { 
                        // P22, P22A and P22A_FX2N boards use the STD constants; all other boards
                        // use the CMP ones.
                        case (int)BradeVel.ConstByPLC.ConstByPLC.EID.BDID_P22: 
                        case (int)BradeVel.ConstByPLC.ConstByPLC.EID.BDID_P22A:
                        case (int)BradeVel.ConstByPLC.ConstByPLC.EID.BDID_P22A_FX2N:
                            if (nInOutType == IodManager.STD_INOUT_TYP_INT) ret = IodManager.DEF_STD_STD_IN_INT_TRM_NUM;
                            else ret = IodManager.DEF_STD_STD_IN_BIT_TRM_NUM;
                            break;
                        default:
                            if (nInOutType == IodManager.STD_INOUT_TYP_INT) ret = IodManager.DEF_CMP_STD_IN_INT_TRM_NUM;
                            else ret = IodManager.DEF_CMP_STD_IN_BIT_TRM_NUM;
                            break;
                    }
                    return ret;
                case (int)EdriverAttr.EID.OUTSTAND:  // 出力-保持設定内容
                    int ret2 = 0;
                    switch (baseboardID)
                    { 
                        case (int)BradeVel.ConstByPLC.ConstByPLC.EID.BDID_P22: 
                        case (int)BradeVel.ConstByPLC.ConstByPLC.EID.BDID_P22A:
                        case (int)BradeVel.ConstByPLC.ConstByPLC.EID.BDID_P22A_FX2N:
                            if (nInOutType == IodManager.STD_INOUT_TYP_INT) ret2 = IodManager.DEF_STD_STD_OUT_INT_TRM_NUM;
                            else ret2 = IodManager.DEF_STD_STD_OUT_BIT_TRM_NUM;
                            break;
                        default:
                            if (nInOutType == IodManager.STD_INOUT_TYP_INT) ret2 = IodManager.DEF_CMP_STD_OUT_INT_TRM_NUM;
                            else ret2 = IodManager.DEF_CMP_STD_OUT_BIT_TRM_NUM;
                            break;
                    }
                    return ret2;
                case (int)EdriverAttr.EID.PWMOUT:  // 出力-パルス幅
                    return IodManager.DEF_PWM_TRM_NUM;
                case (int)EdriverAttr.EID.PLSOUT:  // 出力-生パルス
                    return IodManager.DEF_PLS_TRM_NUM;
                case (int)EdriverAttr.EID.HISPEEDCOUNT:      // 高速カウンタ
                case (int)EdriverAttr.EID.RAWCOUNTER:
                    return IodManager.DEF_HI_SP_TRM_NUM;
                case (int)EdriverAttr.EID.PLSCATCH:
                    return IodManager.DEF_PLS_CHATCH_TRM_NUM;  // PLSCOUNTER
                default:
                    return 1;
            }
        }

        public string name(Driver drv)
        {
            // Standard input and output captions carry no channel. The other listed types append
            // [CH1] to [CH4] from nChannelNo, or nothing for any other channel number. Unlisted
            // types give an empty string.
            switch (this.nTansiAtt)
            {
                case (int)EdriverAttr.EID.INFILTER:      // 標準入力
                    return rm.GetString("StdIn");
                case (int)EdriverAttr.EID.OUTSTAND:      // 標準出力
                    return rm.GetString("StdOut");
                case (int)EdriverAttr.EID.HISPEEDCOUNT:  // 高速カウンタ
                case (int)EdriverAttr.EID.RAWCOUNTER:    // 高速カウンタ
                case (int)EdriverAttr.EID.PLSOUT:        // パルス出力
                case (int)EdriverAttr.EID.PWMOUT:        // パルス幅出力
                case (int)EdriverAttr.EID.PLSCATCH:      // パルス幅捕捉
                    string strch = "";
                    switch (this.nChannelNo)
                    {
                        case 1:
                            strch = "[CH1]";
                            break;
                        case 2:
                            strch = "[CH2]";
                            break;
                        case 3:
                            strch = "[CH3]";
                            break;
                        case 4:
                            strch = "[CH4]";
                            break;
                    }
                    // This inner switch picks the resource key; both counter types share
                    // HiSpeedCnt.
                    switch (this.nTansiAtt)
                    {
                        case (int)EdriverAttr.EID.PWMOUT:    // パルス幅出力
                            return rm.GetString("PWMOut") + strch;
                        case (int)EdriverAttr.EID.PLSOUT:        // パルス出力
                            return rm.GetString("PLSOut") + strch;
                        case (int)EdriverAttr.EID.HISPEEDCOUNT:  // 高速カウンタ
                        case (int)EdriverAttr.EID.RAWCOUNTER:
                            return rm.GetString("HiSpeedCnt") + strch;
                        case (int)EdriverAttr.EID.PLSCATCH:      // パルス幅捕捉
                            return rm.GetString("PLSCatch") + strch;
                        default:
                            break;
                    }
                    break;
            }
            return string.Empty;
        }

        #region toString

        public string ditails
        {
            get
            {
                return string.Empty;
            }
        }


        /// <summary>
        /// NAME and NODENAME both return name(drv); any other caption type gives an empty string.
        /// </summary>
        public string GetCaption(IodManagerBase.CaptionType type, Driver drv)
        {
            switch (type)
            {
                case IodManagerBase.CaptionType.NAME:
                case IodManagerBase.CaptionType.NODENAME:
                    return name(drv);

                default:
                    return string.Empty;
            }
        }

        #endregion

        public void SetIndex(int nIndex)
        {
            // Changes only the index and leaves the stored settings as they are.
            this.index = nIndex;
        }
    }
}
