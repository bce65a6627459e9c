/*
 * Holds one terminal entry of a module: its index, an I/O data offset, a bit number, a variable
 * device ID, a use flag, and the variable and in/out types. Initialize fills these from a Module
 * and from the attribute records that IodManager returns for channels 1 to 4. For the counter,
 * pulse and PWM kinds it computes the offset and the ID from fixed bases. GetBytes and FromBytes
 * convert the state to and from a 7-byte record, and Clone copies it field by field. GetCaption
 * builds the display text. DevOffset and BitNo only store a value while the use flag is set, so
 * that flag must be true before they are assigned.
 */
using System;
using System.Text;
using BradeVel.IODriver.Library;
using System.Resources;
using System.Reflection;

namespace iostd
{
    /// <summary>
    /// 端子看板情報クラス
    /// </summary>
    public class Terminal : IONodeData
    {
        #region 定数定義

        // 入出力種別
        private const string TRM_IN_NAME = "I";
        /// <summary>
        /// GetCaption starts every caption with TRM_IN_NAME when GetInOutType gives IN and with
        /// TRM_OUT_NAME otherwise, which includes the NO case.
        /// </summary>
        private const string TRM_OUT_NAME = "Q";
        private const string TRM_BIT_NAME = "X";
        private const string TRM_INT_NAME = "W";

        // バイナリデータ長
        private const int BINARY_LENGTH = 7;

        #endregion 定数定義

        #region 変数定義
        // 端子INDEX
        private int m_id;

        // I/OデータオフセットNo.
        private int m_devoffset;
        // Bit No.
        private int m_bitno;

        // 変数用デバイスID
        private int m_varid;
        // 変数種別
        private eIoVarType m_vartype;
        // 入出力種別
        private eIoInOutType m_iotype;
        // 変数用デバイスIDを使用しているか
        private bool m_bVarUse;
        #endregion 変数定義

        // リソースマネージャ（共通の文字列定義）
        public ResourceManager rm;

        /// <summary>
        /// 生成先ターミナルインデックスを取得します 
        /// </summary>
        /// <param name="module">状態</param>
        /// <returns>ターミナルインデックス</returns>
        public int idxno(Module module)
        {
            // 常に0を返す
            return 0;
        }
        /// <summary>
        /// 生成先ターミナル表示インデックスを取得します
        /// </summary>
        /// <param name="module">状態</param>
        /// <returns>ターミナル表示インデックス</returns>
        public int dispno(Module module)
        {
            // IDを返す
            return m_id;
        }
        #region コンストラクタ
        /// <summary>
        /// ターミナルクラスインスタンス生成 
        /// </summary>
        /// <param name="nIndex">生成するターミナルクラスの表示順Index</param>
        public Terminal(int nIndex)
            :
            base(nIndex)
        {
            // The bit index and the display index both start at 0. m_vartype and m_iotype are not
            // set here and keep their enum default.
            m_id = 0;
            this.index = nIndex;
            m_devoffset = 0;
            m_bitno = 0;
            // 65535 is the same 0xffff sentinel that IsExistVar treats as no variable.
            m_varid = 65535;
            // The fields are written directly rather than through DevOffset and BitNo, whose
            // setters would ignore values while this flag is false.
            m_bVarUse = false;

            // iostdの文字列定義用リソースファイルを取得
            Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
            // The resource base name is the executing assembly's name plus .StringTbl. For an
            // assembly named iostd it is iostd.StringTbl, and GetCaption reads the HSC, PLS and
            // PWM terminal names from it.
            string ns = string.Format("{0}.StringTbl", asm.GetName().Name);
            this.rm = new System.Resources.ResourceManager(ns, asm);
        }

        /// <summary>
        /// ターミナルクラスインスタンス生成 
        /// </summary>
        /// <param name="nIndex">生成するターミナルクラスの表示順Index</param>
        /// <param name="bytes">バイナリデータ</param>
        public Terminal(int nIndex, byte[] bytes)
            :
            base(nIndex, bytes)
        {
            // iostdの文字列定義用リソースファイルを取得
            Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
            // This constructor only sets rm itself. The terminal fields are left to base(nIndex,
            // bytes).
            string ns = string.Format("{0}.StringTbl", asm.GetName().Name);
            this.rm = new System.Resources.ResourceManager(ns, asm);
        }
        /// <summary>
        /// デストラクタ
        /// </summary>
        ~Terminal()
       {
            // リソース解放
            this.rm.ReleaseAllResources();
        }
        #endregion コンストラクタ

        #region メンバー関数
        /// <summary>
        /// クライアント用クラスを返す
        /// </summary>
        /// <returns>端子看板情報クラス</returns>
        public override IONodeData Clone()
        {
            // クライアント用インスタンスの生成
            Terminal cln = new Terminal(0);

            // 値をコピー
            cln.m_id = this.m_id;
            // Clone starts from new Terminal(0), which builds its own ResourceManager. That
            // manager is then replaced so the copy shares this instance's rm.
            cln.index = this.index;
            cln.m_varid = this.m_varid;
            cln.m_devoffset = this.m_devoffset;
            cln.m_bitno = this.m_bitno;
            cln.m_bVarUse = this.m_bVarUse;
            cln.m_vartype = this.m_vartype;
            cln.m_iotype = this.m_iotype;
            // Every private field is copied directly, so the DevOffset and BitNo setter checks do
            // not apply and the copy matches even when m_bVarUse is false.
            cln.rm = this.rm;

            // クライアント用クラスを返す
            return cln;
        }
        #endregion メンバー関数

        #region 相互変換ﾒﾝﾊﾞ-関数
        /// <summary>
        /// 共有メモリからのデータのセット 
        /// </summary>
        /// <param name="nIndex">生成するターミナルクラスの表示順Index</param>
        /// <param name="bytes">バイナリデータ</param>
        protected override void FromBytes(int nIndex, byte[] bytes)
        {
            // A buffer shorter than the 7-byte record is not parsed. The terminal is reset to
            // constructor-like defaults instead.
            if (bytes.Length >= BINARY_LENGTH)
            {
                // ターミナルクラスのインデックスを取得
                m_id = (int)bytes[0];
                this.index = nIndex;
                // I/OデータオフセットNo.を取得
                this.m_devoffset = (UInt16)(bytes[2] << 8);
                // The offset is little-endian: bytes[1]=0x76 and bytes[2]=0x7F give 0x7F76, the
                // inverse of GetBytes.
                this.m_devoffset |= bytes[1];
                // Bit No.を取得
                this.m_bitno = bytes[3];
                // 変数用デバイスIDを取得
                this.m_varid = (UInt16)(bytes[5] << 8);
                // The variable ID uses the same low-then-high layout. In bytes[6], bit 7 is the
                // use flag, bit 1 selects WORD over BOOL, and bit 0 selects OUT over IN. A flags
                // byte of 0x83 therefore reads as in use, WORD, OUT.
                this.m_varid |= bytes[4];
                // 変数用デバイスIDを使用しているか取得
                this.m_bVarUse = ((bytes[6] & 0x80) == 0x80);
                // 変数種別を取得
                this.m_vartype = ((bytes[6] & 0x02) == 0x00) ? eIoVarType.BOOL : eIoVarType.WORD;
                // 入出力種別を取得
                this.m_iotype = ((bytes[6] & 0x01) == 0x00) ? eIoInOutType.IN : eIoInOutType.OUT;
            }
            else
            {
                // 初期化生成
                this.m_id = 0;
                this.index = nIndex;
                // These go through the property setters, so they only take effect if m_bVarUse is
                // still true from earlier; it is cleared two lines below.
                this.DevOffset = 0;
                this.BitNo = 0;
                this.m_varid = 65535;
                this.m_bVarUse = false;
                this.m_vartype = eIoVarType.BOOL;
                // Unlike the parsed branch, which can only yield IN or OUT, this branch sets NO.
                this.m_iotype = eIoInOutType.NO;
            }
        }

        /// <summary>
        /// バイナリデータの取得
        /// </summary>
        /// <returns>バイナリデータ</returns>
        public override byte[] GetBytes()
        {
            // バイナリデータを格納するバッファ生成
            byte[] bytes = new byte[BINARY_LENGTH] { 0, 0, 0, 0, 0, 0, 0 };

            // ターミナルクラスのインデックスをセット
            bytes[0] = (byte)this.ID;

            // I/OデータオフセットNo.をセット
            bytes[1] = (byte)(DevOffset & 0xff);
            // Only the low 16 bits of DevOffset are kept; 0x7F76 is stored as 0x76 then 0x7F.
            bytes[2] = (byte)((DevOffset & 0xff00) >> 8);

            // Bit No.をセット
            bytes[3] = (byte)(BitNo);

            // 変数用デバイスIDをセット
            bytes[4] = (byte)(m_varid & 0xff);
            // 0xFFAB is stored as 0xAB then 0xFF. Both NO and IN write bit 0 as 0, so a NO type
            // reads back through FromBytes as IN.
            bytes[5] = (byte)((m_varid & 0xff00) >> 8);

            // 端子状態をセット
            bytes[6] = (byte)((m_bVarUse ? 0x80 : 0x00) |
                              ((m_vartype == eIoVarType.WORD) ? 0x02 : 0x00) |
                              ((m_iotype == eIoInOutType.OUT) ? 0x01 : 0x00));

            // バイナリデータを返す
            return bytes;
        }
        #endregion
        #region プロパティ
        /// <summary>
        /// ターミナルの階層を取得する
        /// </summary>
        public override int Level
        {
            // The level is a constant 2 and does not depend on any terminal state.
            get
            {
                // 端子看板は2階層目
                return 2;
            }
        }
        /// <summary>
        /// ターミナル固有のIndexを取得します
        /// </summary>
        public override int ID
        {
            // The setter writes m_id with no range check. GetCaption and GetBytes read it, and
            // GetBytes keeps only its low byte.
            set { this.m_id = value; }
            get { return this.m_id; }
        }
        /// <summary>
        /// 変数用デバイスIDを取得・格納する
        /// </summary>
        public override int VarID
        {
            // Only when IsUseVarID is true is the value kept in m_varid, which the getter returns.
            // Otherwise it goes to the base class setter and m_varid is unchanged.
            set
            {
                // 変数IDを取得しているか判定
                if (IsUseVarID == false)
                {
                    // 変数IDが取得できていない場合
                    base.VarID = value;
                }
                else
                {
                    // 変数IDを取得している場合
                    this.m_varid = value;
                }
            }
            get { return this.m_varid; }
        }
        /// <summary>
        /// 変数用デバイスIDを取得しているか判定する
        /// </summary>
        public override bool IsUseVarID
        {
            // Read-only here. It is set by Initialize, FromBytes and Clone, and by the
            // constructors' defaults.
            get { return this.m_bVarUse; }
        }
        /// <summary>
        /// I/OデータオフセットNo.の取得・格納を行います。
        /// </summary>
        public override int DevOffset
        {
            // While m_bVarUse is false, assignments are silently dropped and the getter keeps
            // returning the old m_devoffset.
            set
            {
                // 変数IDを取得しているか判定
                if (m_bVarUse == true)
                {
                    this.m_devoffset = value;
                }
            }
            get { return this.m_devoffset; }
        }

        /// <summary>
        /// Bit No.の取得・格納を行います
        /// </summary>
        public override int BitNo
        {
            // The same guard as DevOffset: a value is stored only while m_bVarUse is true.
            set
            {
                // 変数IDを取得しているか判定
                if (m_bVarUse == true)
                {
                    this.m_bitno = value;
                }
            }
            get { return this.m_bitno; }
        }
        #endregion プロパティ
        #region その他の関数
        /// <summary>
        /// ターミナル看板オブジェクトの初期化
        /// </summary>
        /// <param name="mng">
        ///   <para>driverクラスが呼び出す母体Iodomクラスオブジェクト</para>
        /// </param>
        /// <param name="drv">
        ///   <para>このターミナルを実装するDriver</para>
        /// </param>
        /// <param name="module">
        ///   <para>このターミナルを実装するModule</para>
        /// </param>
        /// <param name="nIndex">
        ///   <para>このクラスの配列インデックス</para>
        /// </param>
        public void Initialize(IodManager mng, Driver drv, Module module, int nIndex)
        {
            // The array index doubles as the terminal ID, so the first terminal of a module is 0.
            int nId = nIndex;
            // ターミナル固有のインデックスの格納
            this.m_id = nId;
            this.index = nIndex;
            // I/O offsetと発生点ｵﾌｾｯﾄの格納
            this.m_devoffset = 0;
            // Offset and bit are reset directly, before m_bVarUse is set, so they are cleared even
            // though the setters would ignore them at this point.
            this.m_bitno = 0;
            // 変数IDの初期化
            this.m_varid = 0xffff;
            // 変数種別を取得
            this.m_vartype = this.GetVarType(module);
            // 入出力種別を取得
            this.m_iotype = this.GetInOutType(module);
            // ターミナルを使用する
            this.m_bVarUse = true;


            // コンフィグレータとのドライバ情報が正常かのチェック
            //  格納されているものの方が多いのは、ユーザが故意に置いたユニットを
            //  想定したため。
            //
            //  ﾓｼﾞｭｰﾙ特有情報ｴﾘｱのチェック
            int nTrmBitNo = 0; int nTrmIntNo = 0;
            // ﾀｰﾐﾅﾙ名割付け結果情報から対象アトリビュート情報の取り出し
            stAtter AtrCh1 = mng.GetAtter(drv, 1);
            // Attributes are fetched for channels 1 to 4 up front, whichever case below uses them.
            stAtter AtrCh2 = mng.GetAtter(drv, 2);
            stAtter AtrCh3 = mng.GetAtter(drv, 3);
            stAtter AtrCh4 = mng.GetAtter(drv, 4);
            // Only kinds 1 to 6 are handled. Any other nTansiAtt leaves the terminal unusable by
            // clearing m_bVarUse.
            switch (module.nTansiAtt)
            {
                // 入力
                case 1:
                    m_id = nId;
                    // Inputs are paired two per channel: an even nId checks in1 and an odd one
                    // checks in2 of channel nId/2+1. nId=5, for example, requires AtrCh3.in2 to be
                    // 1. An nId of 8 or more passes without a check.
                    if ((nId == 0x00 && AtrCh1.in1 != 1) ||
                        (nId == 0x01 && AtrCh1.in2 != 1) ||
                        (nId == 0x02 && AtrCh2.in1 != 1) ||
                        (nId == 0x03 && AtrCh2.in2 != 1) ||
                        (nId == 0x04 && AtrCh3.in1 != 1) ||
                        (nId == 0x05 && AtrCh3.in2 != 1) ||
                        (nId == 0x06 && AtrCh4.in1 != 1) ||
                        (nId == 0x07 && AtrCh4.in2 != 1))
                    {
                        // 入力アトリビュート情報不正
                        m_bVarUse = false;
                        // The ID, index and types set above stay in place. Only the use flag marks
                        // the terminal as invalid.
                        return;
                    }
                    break;
                // 出力
                case 2:
                    m_id = nId;
                    // One output per channel: nId 0 to 3 requires out1 of channel nId+1 to be 2.
                    // An nId of 4 or more passes.
                    if ((nId == 0x00 && AtrCh1.out1 != 2) ||
                        (nId == 0x01 && AtrCh2.out1 != 2) ||
                        (nId == 0x02 && AtrCh3.out1 != 2) ||
                        (nId == 0x03 && AtrCh4.out1 != 2))
                    {
                        // 出力アトリビュート情報不正
                        m_bVarUse = false;
                        return;
                    }
                    break;
                //　スモールPWM出力
                case 6:
                    // スモールPWM出力はSPWM出力 2ch/ユニット で固定
                    nTrmBitNo = 0x7F70;
                    nTrmIntNo = 0xFFA8;
                    // Each terminal takes two offsets, and each channel a block of 2*2. With
                    // m_id=1 and nChannelNo=2 this gives 0x7F70+2+4=0x7F76, and below
                    // 0xFFA8+1+2=0xFFAB.
                    DevOffset
                            = (int)(nTrmBitNo + (2 * m_id) + (2 * (module.nChannelNo - 1) * 2));
                    this.m_varid
                            = (int)(nTrmIntNo + m_id + ((module.nChannelNo - 1) * 2));

                    // BitNo and DevOffset are stored here because m_bVarUse is still true. The
                    // flag is cleared only afterwards.
                    this.BitNo = 0x96;
                    this.m_bVarUse = false;     // ダメなので、使用中断

                    break;

                // PLS出力
                case 5:
                    // PLS出力はPLS出力 5ch/ユニット で固定
                    nTrmBitNo = 0x7F84;
                    nTrmIntNo = 0xFFB2;

                    // Five terminals per channel. With m_id=2 and nChannelNo=1 this gives
                    // 0x7F84+4+0=0x7F88, and the variable ID is 0xFFB2+2=0xFFB4.
                    DevOffset
                            = (int)(nTrmBitNo + (2 * m_id) + (2 * (module.nChannelNo - 1) * 5));
                    // Because m_varid no longer holds 0xffff, IsExistVar returns true for these
                    // kinds even though m_bVarUse ends up false.
                    this.m_varid
                            = (int)(nTrmIntNo + m_id + ((module.nChannelNo - 1) * 5));

                    this.BitNo = 0x96;
                    this.m_bVarUse = false;     // ダメなので、使用中断

                    break;
                // HSC入力/CPU2割り込み可能入力
                case 3:
                case 4:
                    // HSC入力は 6ch/ユニット固定
                    nTrmBitNo = 0x7FAC;
                    nTrmIntNo = 0xFFC6;

                    // Six terminals per channel. With m_id=0 and nChannelNo=2 this gives
                    // 0x7FAC+0+12=0x7FB8, and the variable ID is 0xFFC6+0+6=0xFFCC.
                    DevOffset
                            = (int)(nTrmBitNo + (2 * m_id) + (2 * (module.nChannelNo - 1) * 6));
                    this.m_varid
                            = (int)(nTrmIntNo + m_id + ((module.nChannelNo - 1) * 6));

                    BitNo = 0x96;
                    this.m_bVarUse = false;     // ダメなので、使用中断

                    break;

                default:
                    // 定義されていない
                    m_bVarUse = false;
                    return;
            }
        }

        /// <summary>
        /// 看板のAシートに表示する文言を返す
        /// </summary>
        /// <param name="type">
        ///   <para>返す文言のタイプ</para>
        ///   <para>ワイヤリングリストは、「結線・内分」一致用の文言</para>
        ///   <para>ターミナルリストは、看板に表示するAシートの文言</para>
        /// </param>
        /// <param name="DispDat">
        ///   <para>割付け結果情報</para>
        ///   <para>チャネルの情報が置かれている</para>
        /// </param>
        /// <param name="drv">
        ///   <para>参照するチャネルのdriver</para>
        /// </param>
        /// <param name="module">
        ///   <para>参照するチャネルの情報</para>
        /// </param>
        /// <returns>
        ///   <para>Aシートに表示するタイトルの文言</para>
        /// </returns>
        public string GetCaption(IodManagerBase.CaptionType type, stPtrMain[][] DispDat, Driver drv, Module module)
        {
            string strCaption = null;

            // 入出力種別から、入力か出力か判定し、文字列をセット
            if (this.GetInOutType(module) == eIoInOutType.IN)
            {
                strCaption = TRM_IN_NAME;
            }
            else
            {
                strCaption = TRM_OUT_NAME;
            }

            // 変数種別からビットかワードか判定し、文字列を連結
            if (this.GetVarType(module) == eIoVarType.WORD)
            {
                strCaption += TRM_INT_NAME;
            }

            // nFunc stays 0 and Atter stays null for the kinds that never look up an attribute.
            int dwk, nFunc = 0;
            stAtter Atter = null;
            string strDrvName = String.Empty;

            // Only the IODOM and CONFIG caption types produce text. Any other type falls through
            // to String.Empty.
            switch (type)
            {
                // 看板上の文字列は同じ
                case IodManagerBase.CaptionType.CAPTION_IODOM:
                case IodManagerBase.CaptionType.CAPTION_CONFIG:
                    // モジュールインターフェース
                    switch (module.nTansiAtt)
                    {
                        // 応答待ち
                        case 7:
                            // For kind 7 nothing is built, and the caption is String.Empty.
                            break;

                        // 入力
                        case 1:
                            // Inputs 0 to 7 are checked against their channel's attribute. Higher
                            // IDs just get the plain prefix plus ID.
                            if (this.ID < 8)
                            {
                                // 対象のチャネルを取得
                                // チャネルは、0-3
                                dwk = this.ID / 2;

                                // With ID=5, dwk is 2, so channel 3's function and name are used.
                                switch (dwk)
                                {
                                    // CH1
                                    case 0:
                                        nFunc = drv.nGpFunc1;
                                        strDrvName = DispDat[drv.CHidx][0].FuncNo2Attr(drv.nGpFunc1).sTansi;
                                        break;
                                    // CH2
                                    case 1:
                                        nFunc = drv.nGpFunc2;
                                        // 16ch
                                        if (drv.nChannel == IodManager.CH_NONE)
                                        {
                                            // The displayed name for CH2 depends on drv.nChannel.
                                            // With CH_NONE it comes from entry 1 and nGpFunc2;
                                            // otherwise from entry 0 and nGpFunc1.
                                            strDrvName = DispDat[drv.CHidx][1].FuncNo2Attr(drv.nGpFunc2).sTansi;
                                        }
                                        else
                                        {
                                            strDrvName = DispDat[drv.CHidx][0].FuncNo2Attr(drv.nGpFunc1).sTansi;
                                        }
                                        break;
                                    // CH3
                                    case 2:
                                        nFunc = drv.nGpFunc3;
                                        strDrvName = DispDat[drv.CHidx][2].FuncNo2Attr(drv.nGpFunc3).sTansi;
                                        break;
                                    // CH4
                                    case 3:
                                        nFunc = drv.nGpFunc4;
                                        if (drv.nChannel == IodManager.CH_BOTH)
                                        {
                                            // With CH_BOTH, CH4 shows the name from entry 2 and
                                            // nGpFunc3 instead of entry 3 and nGpFunc4.
                                            strDrvName = DispDat[drv.CHidx][2].FuncNo2Attr(drv.nGpFunc3).sTansi;
                                        }
                                        else
                                        {
                                            strDrvName = DispDat[drv.CHidx][3].FuncNo2Attr(drv.nGpFunc4).sTansi;
                                        }
                                        break;
                                }

                                // 入力タイプを取得
                                Atter = DispDat[drv.CHidx][dwk].FuncNo2Attr(nFunc);

                                // 入力アトリビュートの不整合チェック
                                if ((this.ID % 2 == 0 && Atter.in1 != 1) ||
                                    (this.ID % 2 == 1 && Atter.in2 != 1))
                                {
                                    // 対象のユニットを取得
                                    string channelName = "[CH" + (dwk + 1).ToString() + "]";
                                    // A mismatch adds the name and channel. ID=5 on an IW module
                                    // with a failing in2 gives IW5, a space, the name, then [CH3].
                                    return strCaption + this.ID.ToString() + " " + strDrvName + channelName;
                                }
                            }
                            // 戻り値用の文字列を作る
                            return strCaption + this.ID.ToString();

                        // 出力
                        case 2:
                            // Outputs map one to one onto channels 0 to 3. IDs of 4 or more skip
                            // the check.
                            if (this.ID < 4)
                            {
                                // 対象のチャネルを取得
                                dwk = this.ID;

                                switch (dwk)
                                {
                                    // CH1
                                    case 0:
                                        nFunc = drv.nGpFunc1;
                                        break;
                                    // CH2
                                    case 1:
                                        nFunc = drv.nGpFunc2;
                                        break;
                                    // CH3
                                    case 2:
                                        nFunc = drv.nGpFunc3;
                                        break;
                                    // CH4
                                    case 3:
                                        nFunc = drv.nGpFunc4;
                                        break;
                                }

                                // 出力タイプを取得
                                Atter = DispDat[drv.CHidx][dwk].FuncNo2Attr(nFunc);

                                // 出力アトリビュートの不整合チェック
                                if (Atter.out1 != 2)
                                {
                                    // 対象のユニットを取得
                                    string channelName = "[CH" + (dwk + 1).ToString() + "]";
                                    // トランジスタ出力アトリビュート情報不正
                                    return strCaption + this.ID.ToString() + " " + Atter.sTansi + channelName;
                                }
                            }
                            // 戻り値用の文字列を作る
                            return strCaption + this.ID.ToString();

                        // HSC入力/CPU2割り込み可能入力
                        case 3:
                        case 4:
                            // IDs 0 to 5 map to HSCTrmName1 to 6, each formatted with
                            // module.nChannelNo. Any other ID breaks out to String.Empty.
                            switch (this.ID)
                            {
                                // 対象のユニットを取得
                                // HSC1 A相
                                case 0: return string.Format(rm.GetString("HSCTrmName1"), module.nChannelNo);
                                // HSC1 B相
                                case 1: return string.Format(rm.GetString("HSCTrmName2"), module.nChannelNo);
                                // HSC1 C相
                                case 2: return string.Format(rm.GetString("HSCTrmName3"), module.nChannelNo);
                                // HSC2 A相
                                case 3: return string.Format(rm.GetString("HSCTrmName4"), module.nChannelNo);
                                // HSC2 B相
                                case 4: return string.Format(rm.GetString("HSCTrmName5"), module.nChannelNo);
                                // HSC2 C相
                                case 5: return string.Format(rm.GetString("HSCTrmName6"), module.nChannelNo);
                            }
                            break;
                        // PLS出力
                        case 5:
                            // IDs 0 to 4 map to PLSTrmName1 to 5. Other IDs yield String.Empty.
                            switch (this.ID)
                            {
                                // 対象のユニットを取得
                                // PLS1 OP
                                case 0: 
                                    return string.Format(rm.GetString("PLSTrmName1"), module.nChannelNo);
                                // PLS1 2ch目
                                case 1: 
                                    return string.Format(rm.GetString("PLSTrmName2"), module.nChannelNo);
                                // PLS1 3ch目
                                case 2: 
                                    return string.Format(rm.GetString("PLSTrmName3"), module.nChannelNo);
                                // PLS1 4ch目
                                case 3: 
                                    return string.Format(rm.GetString("PLSTrmName4"), module.nChannelNo);
                                // PLS1 5ch目
                                case 4: 
                                    return string.Format(rm.GetString("PLSTrmName5"), module.nChannelNo);
                            }
                            break;
                        case 6:
                            // Only IDs 0 and 1 have PWM names. Other IDs yield String.Empty.
                            switch (this.ID)
                            {
                                // 対象のユニットを取得
                                // SPWM1 OP
                                case 0: 
                                    return string.Format(rm.GetString("PWMTrmName1"), module.nChannelNo);
                                // SPWM1 2ch目
                                case 1: 
                                    return string.Format(rm.GetString("PWMTrmName2"), module.nChannelNo);
                            }
                            break;
                    } // end of switch module.nTansiAtt
                    break;
            }   // end of switch type
            // 何もしない
            return String.Empty;

        }   // end of GetCaption

        /// <summary>
        /// 入出力種別の取得
        /// </summary>
        /// <param name="module">
        ///   <para>このターミナルを実装するModule</para>
        /// </param>
        /// <returns>
        ///   <para>eIoInOutType 入出力種別</para>
        /// </returns>
        public eIoInOutType GetInOutType(Module module)
        {
            // Only kinds 1 and 2 have a direction. Every other kind, including the
            // special-function ones, is NO.
            switch (module.nTansiAtt)
            {
                // 入力
                case 1: return eIoInOutType.IN;
                // 出力
                case 2: return eIoInOutType.OUT;
            }
            // 何もしない
            return eIoInOutType.NO;
        }   // end of GetInOutType()

        /// <summary>
        /// 変数種別の取得 
        /// </summary>
        /// <param name="module">
        ///   <para>このターミナルを実装するModule</para>
        /// </param>
        /// <returns>
        ///   <para>eIoVarType 変数種別</para>
        /// </returns>
        public eIoVarType GetVarType(Module module)
        {
            // For kinds 1 and 2 the result is WORD when module.nInOutType equals IN, and BOOL
            // otherwise. Every other kind is WORD.
            switch (module.nTansiAtt)
            {
                //　入出力
                case 1:
                    // 入出力種別がINか否か判定
                    if (module.nInOutType == (uint)eIoInOutType.IN)
                    {
                        // WORD型
                        return eIoVarType.WORD;
                    }
                    // BOOL型
                    return eIoVarType.BOOL;

                //　入出力
                case 2:
                    // 入出力種別がINか否か判定
                    if (module.nInOutType == (uint)eIoInOutType.IN)
                    {
                        // WORD型
                        return eIoVarType.WORD;
                    }
                    // BOOL型
                    return eIoVarType.BOOL;

                //　スモールPWM出力、PLS出力、HSC入力
                default:

                    // WORD型を返す
                    return eIoVarType.WORD;

            }
        }   // end of GetVarType

        /// <summary>
        /// 変数が存在するか判定
        /// </summary>
        /// <returns>
        ///   <para>存在する：true</para>
        ///   <para>存在しない：false</para>
        /// </returns>
        public bool IsExistVar()
        {
            // 変数IDの初期値と同値の判定
            if (this.m_varid != 0xffff)
            {
                // 変数が存在する
                return true;
            }
            // 変数が存在しない
            return false;
        }   // end of IsExistVar()
        #endregion  その他の関数
    }   // end of class Terminal
}   // end of namespace iostd
