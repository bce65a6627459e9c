/*
 * Holds the settings of one standard IO driver node and converts them to and from a 4-byte record.
 * FromBytes unpacks a version byte, a channel code and four 4-bit gp settings, and GetBytes packs
 * them back, setting the top bit of the first byte for the CMP and UDT modes. Both constructors
 * build a ResourceManager over the assembly's StringTbl resource, which GetCaption and GetDetails
 * use for display text. def_count asks an IodManager for the attributes of channels 1 to 4 of this
 * driver and counts those in use.
 */
using System.Text;
using System.Reflection;
using System.Resources;
using BradeVel.IODriver.Library;

namespace iostd
{
    public partial class Driver : IONodeData
    {
        /// <summary>
        /// Record layout: byte 0 is the version, byte 1 the channel code, and bytes 2 and 3 the
        /// four gp nibbles.
        /// </summary>
        const int BINARY_LENGTH = 4;

        const string DRV_NAME = "DrvNodeName";
        const string TRANS_NAME = "TransInfo";
        const string DRV_DETAILS_CMP = "DrvDetailsCMP";
        const string DRV_DETAILS_STD = "DrvDetailsSTD";
        public const int DEFAULT_UNIT_NUM = 2;

        public int id;  // ドライバID
        public int nChannel;    
        public int nGpFunc1;        // P22bx ONのgp設定
        public int nGpFunc2;        // P22bx OFFのgp設定
        public int nGpFunc3;        // P22bx 2/RY ONのgp設定
        public int nGpFunc4;        // P22bx 2/RY OFFのgp設定

        /// <summary>
        /// Display-string table; Clone gives the copy this same instance, and the finalizer
        /// releases it.
        /// </summary>
        public ResourceManager rm;


        public Driver(int nIndex) : base(nIndex)
        {
            id = 0;
            index = nIndex;
            // New drivers start with no internal transistor channel, which CHidx maps to 0.
            nChannel = IodManager.CH_NONE;

            // アセンブリのリソースの初期化．
            Assembly myAssm = Assembly.GetExecutingAssembly();
            // The base name is the assembly name plus .StringTbl, the embedded resource that the
            // display strings are looked up in.
            string str = string.Format("{0}.StringTbl", myAssm.GetName().Name);
            rm = new ResourceManager(str, myAssm);
        }


        /// <summary>
        /// The base constructor runs first, and rm is assigned only after it returns; this body
        /// sets nothing else.
        /// </summary>
        public Driver(int nIndex, byte[] bytes) : base(nIndex, bytes)
        {
            // アセンブリのリソースの初期化．
            Assembly myAssm = Assembly.GetExecutingAssembly();
            string str = string.Format("{0}.StringTbl", myAssm.GetName().Name);
            rm = new ResourceManager(str, myAssm);
        }

        ~Driver()
        {
            rm.ReleaseAllResources();
        }

        #region プロパティ

        /// <summary>
        /// 出力配列チャンバーインデックスを取得
        /// </summary>
        public int CHidx
        {
            get
            {
                // Maps the channel code to an array index: CH_NONE gives 0, CH_ONE 1 and CH_BOTH
                // 2, and any other code also gives 0.
                switch (nChannel)
                {
                    case IodManager.CH_NONE:
                        return 0;   // スタンダード
                    case IodManager.CH_ONE:
                        return 1;   // 内部トランジスタ1
                    case IodManager.CH_BOTH:
                        return 2;   // 内部トランジスタ1&2
                    default:
                        return 0;
                }
            }
        }

        #endregion

        #region 抽象空間実装

        public override IONodeData Clone()
        {
            // new Driver(0) builds its own ResourceManager; it is replaced below, so the copy
            // shares rm with this instance.
            Driver clone = new Driver(0);

            clone.id = id;
            clone.index = index;

            clone.nChannel = nChannel;
            clone.nGpFunc1 = nGpFunc1;
            clone.nGpFunc2 = nGpFunc2;
            clone.nGpFunc3 = nGpFunc3;
            clone.nGpFunc4 = nGpFunc4;

            clone.rm = rm;

            return (IONodeData)clone;
        }

        protected override void FromBytes(int nIndex, byte[] bytes)
        {
            if (bytes.Length >= BINARY_LENGTH)
            {
                // The low 7 bits of byte 0 must be zero. The top bit is the flag GetBytes sets for
                // CMP and UDT, so it is masked off. On a mismatch a message box is shown and
                // parsing still continues.
                if ((bytes[0] & 0x7f) != 0x00)
                    System.Windows.Forms.MessageBox.Show("IOドライバのファイルバージョンが違います。", "STD Driver", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                // id is not stored in the record, so it is reset to 0; it can later be set through
                // ID or Initialize.
                id = 0;
                index = nIndex;

                nChannel = bytes[1] & 0x7f;
                // Each gp setting is one nibble: bytes[2] = 0x31 gives nGpFunc1 = 1 (low nibble)
                // and nGpFunc2 = 3 (high nibble); bytes[3] holds nGpFunc3 and nGpFunc4 the same
                // way.
                nGpFunc1 = bytes[2] & 0x0f;
                nGpFunc2 = (bytes[2] & 0xf0) >> 4;
                nGpFunc3 = bytes[3] & 0x0f;
                nGpFunc4 = (bytes[3] & 0xf0) >> 4;
            }
            else
            {
                // Records shorter than 4 bytes give the defaults: no channel and every gp setting
                // 0.
                id = 0;
                index = nIndex;

                nChannel = IodManager.CH_NONE;   // スタンダード
                nGpFunc1 = 0;   // 通常
                nGpFunc2 = 0;   // 通常
                nGpFunc3 = 0;   // 通常
                nGpFunc4 = 0;   // 通常
            }

        }

        public override byte[] GetBytes()
        {
            byte[] bytes = new byte[BINARY_LENGTH];

            // Only the CMP and UDT modes mark byte 0 with 0x80; FromBytes ignores that bit when it
            // checks the version.
            if (id == (int)EModeID.MODE_CMP || id == (int)EModeID.MODE_UDT)    // コンポ、ユーザー定義はバージョン情報を加算
                bytes[0] = 0x80;
            else
                bytes[0] = 0x00;

            // The channel code is written whole but read back masked to 7 bits, so only codes 0 to
            // 127 round-trip.
            bytes[1] = (byte)(nChannel & 0xff);

            // This is the inverse of FromBytes: nGpFunc1 = 1 and nGpFunc2 = 3 pack to 0x31, and
            // values above 15 lose their high bits.
            bytes[2] = (byte)(((nGpFunc2 & 0x0f) << 4) | (nGpFunc1 & 0x0f));
            bytes[3] = (byte)(((nGpFunc4 & 0x0f) << 4) | (nGpFunc3 & 0x0f));

            return bytes;
        }

        /// <summary>
        /// アイテムのレベルを返す
        /// </summary>
        public override int Level
        {
            get { return (int)stateMng.ItemType.ITEM_DRV; }
        }


        /// <summary>
        /// Indexを返すもの
        /// </summary>
        public override int ID
        {
            get { return id; }
            set { id = value; }
        }

        #endregion

        public void Initialize(int nIndex)
        {
            // Order matters: id takes the previous index value first, and only then does index
            // take nIndex.
            id = index;
            this.index = nIndex;

            this.nChannel = IodManager.CH_NONE;
            this.nGpFunc1 = 0;  // 通常
            this.nGpFunc2 = 0;  // 通常
            this.nGpFunc3 = 0;   // 通常
            this.nGpFunc4 = 0;   // 通常
        }

        #region toString

        public string GetCaption(IodManagerBase.CaptionType type)
        {
            switch (type)
            {
                case IodManagerBase.CaptionType.NAME:
                case IodManagerBase.CaptionType.NODENAME:
                    // The DRV_NAME resource is a format string whose {0} receives id.
                    return string.Format(rm.GetString(DRV_NAME), id);

                default:
                    return string.Empty;
            }
        }



        public string Speed_Caption
        {
            get
            {
                // Labels how many transistor channels are used: none, one or two; unknown codes
                // give an empty string.
                switch (nChannel)
                {
                    case IodManager.CH_NONE:    // スタンダード
                        return "使用しない";
                    case IodManager.CH_ONE:    // 内部トランジスタ1
                        return "1つ使用";
                    case IodManager.CH_BOTH:    // 内部トランジスタ1&2
                        return "2つ使用";
                    default:
                        return "";
                }
            }
        }

        public int def_count(IodManager mng)
        {
            // Starts at 2 and adds one for each of channels 1 to 4 whose nTansi is nonzero, so the
            // result runs from 2 to 6. For example, with channels 1 and 3 in use it returns 4.
            int ret = 2;
            stAtter att0 = mng.GetAtter(this, 1);
            stAtter att1 = mng.GetAtter(this, 2);
            stAtter att2 = mng.GetAtter(this, 3);
            stAtter att3 = mng.GetAtter(this, 4);
            if (att0.nTansi != 0)
                ret++;
            if (att1.nTansi != 0)
                ret++;
            if (att2.nTansi != 0)
                ret++;
            if (att3.nTansi != 0)
                ret++;
            return ret;
        }

        public string GetDetails(Module InMdl,Module OutMdl,int baseboardID)
        {
            // Builds a two-part text, input then output, each with a point count and a bit or word
            // type. The counts are appended as text, so s += 16 adds the characters "16".
            string s = "\r\n " + rm.GetString("Input") + "  ";
            switch (baseboardID)
            { 
                // P22, P22A and P22A_FX2N boards report 16 input points; all other boards report
                // 12.
                case (int)BradeVel.ConstByPLC.ConstByPLC.EID.BDID_P22: 
                case (int)BradeVel.ConstByPLC.ConstByPLC.EID.BDID_P22A:
                case (int)BradeVel.ConstByPLC.ConstByPLC.EID.BDID_P22A_FX2N:
                    s += 16;
                    break;
                default:                    
                    s += 12;
                    break;
            }
            s += rm.GetString("PointName");
            s += "\r\n  " + rm.GetString("VarType") + ":";
            // nInOutType 1 is shown as word format; any other value is shown as bit.
            if (InMdl.nInOutType == 1)
                s += rm.GetString("WordName");
            else
                s += rm.GetString("BitName");
            s += "\r\n " + rm.GetString("Output") + " ";
            switch (baseboardID)
            {
                // The same board family gives 16 output points; other boards give 6, written with
                // an extra leading space.
                case (int)BradeVel.ConstByPLC.ConstByPLC.EID.BDID_P22:
                case (int)BradeVel.ConstByPLC.ConstByPLC.EID.BDID_P22A:
                case (int)BradeVel.ConstByPLC.ConstByPLC.EID.BDID_P22A_FX2N:
                    s += 16;
                    break;
                default:
                    s += " " + 6;
                    break;
            }
            s += rm.GetString("PointName");
            s += "\r\n  " + rm.GetString("VarType") + ":";
            if (OutMdl.nInOutType == 1)
                s += rm.GetString("WordName");
            else
                s += rm.GetString("BitName");
            return s;
        }
        #endregion
    }
}
