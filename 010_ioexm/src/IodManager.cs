/*
 * Implements an I/O driver manager that presents a three-level tree of driver, module and terminal
 * nodes to the host framework by overriding IodManagerBase. Two instance tables of stUnit rows, a
 * standard one and a larger extended one, hold each module's type code, name, point count,
 * memory-size letter and scan time. The m_bUnitEx flag chooses which table UNIT and GetUnitInfo
 * search. The host creates node data per level, fills in defaults, and asks for captions,
 * addresses, images and terminal types; while a setup page is open, m_RootNode holds the live tree
 * so that new nodes copy settings from existing ones. CheckError must be called for the driver
 * level first and then once per module, because it keeps a running scan-time total in static
 * fields and only judges that total at the last module. GetErrorString later formats its warning
 * from that same total.
 */
using System;
using System.IO;
using System.Text;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Resources;
using BradeVel.IODriver.Library;

namespace ioexm
{
    /// <summary>
    /// IodManagerクラスの実装
    /// </summary>
    public class IodManager : IodManagerBase
    {
        #region メンバ

        // ドライバの種別
        private const int DRV_TYPE = 135;	

        // ベンダ名
        private const string MAKER_NAME = "DIGITAL";

        // ベンダコード（メーカ製品型番)
        private const string MAKER_CODE = "811110";

        // 本ドライバのサポートデバイスタイプ（演算機タイプと制御機タイプをサポートの場合は(eSupportMachineType.esdmtOperation | eSupportMachineType.esdmtControl)を指定）
        private const long SUPPORT_TYPE = 3L;

        // 階層数
        private const int LVL_COUNT = 3;	


        /// <summary>
        /// ドライバの名
        /// </summary>
        public const string DRV_NAME = "DriverName";

        /// <summary>
        /// レベル0の名(ドライバ)
        /// </summary>
        public const string DRV_LVL_NAME = "Level0Name";

        /// <summary>
        /// レベル1の名(モジュール)
        /// </summary>
        private const string MDL_LVL_NAME = "Level1Name";

        /// <summary>
        /// レベル2の名(ターミナル)
        /// </summary>
        private const string TRM_LVL_NAME = "Level2Name";


        /// <summary>
        /// ドライバのデフォルトの子ノード数
        /// </summary>
        private const int DEF_DRV_CHILDS = 0;

        /// <summary>
        /// モジュールのデフォルトの子ノード数
        /// </summary>
        private const int DEF_MDL_CHILDS = 16;

        /// <summary>
        /// ターミナルのデフォルトの子ノード数
        /// </summary>
        private const int DEF_TRM_CHILDS = 0;


        /// <summary>
        /// ターミナル足の入力の名
        /// </summary>
        private const string TRM_IN_NAME = "I";

        /// <summary>
        /// ターミナル足の出力の名
        /// </summary>
        private const string TRM_OUT_NAME = "Q";

        /// <summary>
        /// ターミナル足の配列型の名のビット型の名
        /// </summary>
        private const string TRM_BIT_NAME = "X";

        /// <summary>
        /// ターミナル足の配列型の名のワード型の名
        /// </summary>
        private const string TRM_INT_NAME = "W";


        /// <summary>
        /// 配賦可能な局番数の初期値
        /// </summary>
        private const int DEF_MAX_SNO = 64;


        // エラータイプ(変数:ビット(X)型<->Q/I)
        private const int ERR_VAR_TYPE_BIT = 1;

        // エラータイプ(変数:ワード(W)型<->Q/I)
        private const int ERR_VAR_TYPE_INT = 2;

        // エラータイプ(Q<-I)
        private const int ERR_IO_TYPE_IN = 3;

        // エラータイプ(I<-Q)
        private const int ERR_IO_TYPE_OUT = 4;

        // エラータイプ(配列)
        private const int ERR_VAR_TYPE_ARY = 5;

        // エラータイプ(未サポート)
        private const int ERR_UNSUPPORT = 6;

        // エラータイプ(I/O更新のスキャン時間を超えています)
        private const int ERR_W_SCAN_TIME = 501;


        // 本体BaseID
        public const int BBID_LT3201A = 1124139264;
        /// <summary>
        /// Base-board IDs that ChangeModel accepts; any other ID makes it return false without
        /// changing m_nBaseBoardID. CanChangeModel treats the first of these as a special target
        /// and checks it against the other three as the current model.
        /// </summary>
        public const int BBID_LT3300L = 1191248128;
        public const int BBID_LT3300S = 1191444736;
        public const int BBID_LT3301L = 1258356992;

        // 本体タイプ
        public const int LT_TYPE_CMP = 0;
        public const int LT_TYPE_STD = 1;


        // エラーメッセージ -Error001-
        private const string ERR_VAR_TYPE_BIT_MSG = "Error001";

        // エラーメッセージ -Error002-
        private const string ERR_VAR_TYPE_INT_MSG = "Error002";

        // エラーメッセージ -Error003-
        private const string ERR_IO_TYPE_IN_MSG = "Error003";

        // エラーメッセージ -Error004-
        private const string ERR_IO_TYPE_OUT_MSG = "Error004";

        // エラーメッセージ -Error005-
        private const string ERR_VAR_TYPE_ARY_MSG = "Error005";

        // エラーメッセージ -Error006-
        private const string ERR_UNSUPPORT_MSG = "Error006";

        // エラーメッセージ -Warning006-
        public const string ERR_W_SCAN_TIME_MSG = "Warning006";

        // エラーメッセージ -数値が入力されていません-
        public const string ERR_NUM_INPUT = "NumInputError";

        // エラーメッセージ -入力値が不正です-
        public const string ERR_NUM_INVALID = "NumInvalidError";

		// エラーメッセージ -他で使われているタイプには変更できない-
        public const string ERR_TYPE_CHANGE = "TypeChangeErr";

        // エラーメッセージタイトル -タイプ変更-
        public const string ERR_TYPE_CHANGE_TITLE = "TypeChangeErrTitle";

        // エラーメッセージ -選択されている行数が正しくありません-
        public const string ERR_OK_CLICK_SIZE = "OKClickSizeErr";

        // エラーメッセージタイトル -OK-
        public const string ERR_OK_CLICK_TITLE = "OKClickErrTitle";

        // エラーメッセージ -選択されている行数、もしくは列幅が正しくありません-
        public const string ERR_ADD_CLICK_SIZE = "AddClickSizeErr";

        // エラーメッセージタイトル -追加-
        public const string ERR_ADD_CLICK_TITLE = "AddClickErrTitle";

        // その他定数
        public const string UNSPRT_MOD = "UnsupportModule";
        public const string DIGTAL_STD = "DigitalStd";
        public const string DIGTAL_CUSTOM = "DigitalCustom";
        public const string DIGTAL_CENTI = "DigitalCenti";
        public const string DIGTAL_FAHR = "DigitalFahr";
        public const string DIGTAL_KELV = "DigitalKelv";

        public const string INPUTTYPE_IT = "InputTypeIT";
        public const string INPUTTYPE_DF = "InputTypeDF";
        public const string INPUTTYPE_V = "InputTypeV";
        public const string INPUTTYPE_A = "InputTypeA";
        public const string INPUTTYPE_T = "InputTypeT";

        public const string RANGE_K = "RangeK";
        public const string RANGE_J = "RangeJ";
        public const string RANGE_T = "RangeT";
        public const string RANGE_Pt = "RangePt";
        public const string RANGE_V = "RangeV";
        public const string RANGE_A = "RangeA";
        public const string RANGE_D = "RangeD";

        public const string RANGE_Vm = "RangeVm10_10";
        public const string RANGE_A0 = "RangeA0_20";
        public const string RANGE_Pk = "RangePt1000";
        public const string RANGE_Ni = "RangeNi";
        public const string RANGE_Nk = "RangeNi1000";
        public const string RANGE_Ntc = "RangeNtc";
        public const string RANGE_Ptc = "RangePtc";

        public const string CENTI_UNIT = "CentiUnit";
        public const string FAHR_UNIT = "FahrUnit";
        public const string KELV_UNIT = "KelvUnit";

        public const string ITDOES = "ItDoes";
        public const string ITDOESNTDO = "ItDoesntDo";

        // ユニットタイプ
        public const int TYPE_DDI8DT = 512;
        public const int TYPE_DAI8DT = 520;
        public const int TYPE_DDI16DT = 768;
        public const int TYPE_DDI16DK = 896;
        public const int TYPE_DDI32DK = 1024;
        public const int TYPE_DDO8UT = 4096;
        public const int TYPE_DDO8TT = 4128;
        public const int TYPE_DRA8RT = 4160;
        public const int TYPE_DDO16UK = 6272;
        public const int TYPE_DDO16TK = 6304;
        public const int TYPE_DRA16RT = 6208;
        public const int TYPE_DDO32UK = 8320;
        public const int TYPE_DDO32TK = 8352;
        public const int TYPE_DMM8DRT = 2304;
        public const int TYPE_DMM24DRF = 5056;
        public const int TYPE_AMI2HT = 33280;
        public const int TYPE_AMI2LT = 49664;
        public const int TYPE_AMI4LT = 49920;
        public const int TYPE_AMI8HT = 33792;
        public const int TYPE_ARI8HT = 50208;
        public const int TYPE_ARI8LT = 50176;
        public const int TYPE_ARI8LRJ = 50304;
        public const int TYPE_AMO1HT = 34816;
        public const int TYPE_AVO2HT = 36864;
        public const int TYPE_AMM3HT = 35328;
        public const int TYPE_ALM3LT = 51712;
        public const int TYPE_AMM6HT = 37632;

        // 名称
        public const string NAME_DDI8DT = "EXM-DDI8DT";
        public const string NAME_DAI8DT = "EXM-DAI8DT";
        public const string NAME_DDI16DT = "EXM-DDI16DT";
        public const string NAME_DDI16DK = "EXM-DDI16DK";
        public const string NAME_DDI32DK = "EXM-DDI32DK";
        public const string NAME_DDO8UT = "EXM-DDO8UT";
        public const string NAME_DDO8TT = "EXM-DDO8TT";
        public const string NAME_DRA8RT = "EXM-DRA8RT";
        public const string NAME_DDO16UK = "EXM-DDO16UK";
        public const string NAME_DDO16TK = "EXM-DDO16TK";
        public const string NAME_DRA16RT = "EXM-DRA16RT";
        public const string NAME_DDO32UK = "EXM-DDO32UK";
        public const string NAME_DDO32TK = "EXM-DDO32TK";
        public const string NAME_DMM8DRT = "EXM-DMM8DRT";
        public const string NAME_DMM24DRF = "EXM-DMM24DRF";
        public const string NAME_AMI2HT = "EXM-AMI2HT";
        public const string NAME_AMI2LT = "EXM-AMI2LT";
        public const string NAME_AMI4LT = "EXM-AMI4LT";
        public const string NAME_AMI8HT = "EXM-AMI8HT";
        public const string NAME_ARI8HT = "EXM-ARI8HT";
        public const string NAME_ARI8LT = "EXM-ARI8LT";
        public const string NAME_ARI8LRJ = "EXM-ARI8LRJ";
        public const string NAME_AMO1HT = "EXM-AMO1HT";
        public const string NAME_AVO2HT = "EXM-AVO2HT";
        public const string NAME_AMM3HT = "EXM-AMM3HT";
        public const string NAME_ALM3LT = "EXM-ALM3LT";
        public const string NAME_AMM6HT = "EXM-AMM6HT";

        // 入力数
        public const int DDI8DT_COUNT = 8;
        public const int DAI8DT_COUNT = 8;
        public const int DDI16DT_COUNT = 16;
        public const int DDI16DK_COUNT = 16;
        public const int DDI32DK_COUNT = 32;
        public const int DDO8UT_COUNT = 8;
        public const int DDO8TT_COUNT = 8;
        public const int DRA8RT_COUNT = 8;
        public const int DDO16UK_COUNT = 16;
        public const int DDO16TK_COUNT = 16;
        public const int DRA16RT_COUNT = 16;
        public const int DDO32UK_COUNT = 32;
        public const int DDO32TK_COUNT = 32;
        public const int DMM8DRT_COUNT = 8;
        public const int DMM24DRF_COUNT = 24;
        public const int AMI2HT_COUNT = 2;
        public const int AMI2LT_COUNT = 2;
        public const int AMI4LT_COUNT = 4;
        public const int AMI8HT_COUNT = 8;
        public const int ARI8HT_COUNT = 8;
        public const int ARI8LT_COUNT = 8;
        public const int ARI8LRJ_COUNT = 8;
        public const int AMO1HT_COUNT = 1;
        public const int AVO2HT_COUNT = 2;
        public const int AMM3HT_COUNT = 3;
        public const int ALM3LT_COUNT = 3;
        public const int AMM6HT_COUNT = 6;

        // 局番数
        public const int DDI8DT_S_NO = 1;
        public const int DAI8DT_S_NO = 1;
        public const int DDI16DT_S_NO = 1;
        public const int DDI16DK_S_NO = 1;
        public const int DDI32DK_S_NO = 1;
        public const int DDO8UT_S_NO = 1;
        public const int DDO8TT_S_NO = 1;
        public const int DRA8RT_S_NO = 1;
        public const int DDO16UK_S_NO = 1;
        public const int DDO16TK_S_NO = 1;
        public const int DRA16RT_S_NO = 1;
        public const int DDO32UK_S_NO = 1;
        public const int DDO32TK_S_NO = 1;
        public const int DMM8DRT_S_NO = 1;
        public const int DMM24DRF_S_NO = 1;
        public const int AMI2HT_S_NO = 1;
        public const int AMI2LT_S_NO = 1;
        public const int AMI4LT_S_NO = 1;
        public const int AMI8HT_S_NO = 1;
        public const int ARI8HT_S_NO = 1;
        public const int ARI8LT_S_NO = 1;
        public const int ARI8LRJ_S_NO = 1;
        public const int AMO1HT_S_NO = 1;
        public const int AVO2HT_S_NO = 1;
        public const int AMM3HT_S_NO = 1;
        public const int ALM3LT_S_NO = 1;
        public const int AMM6HT_S_NO = 1;

        // IOメモリサイズ
        public const char DDI8DT_SIZE = 'B';
        public const char DAI8DT_SIZE = 'B';
        public const char DDI16DT_SIZE = 'B';
        public const char DDI16DK_SIZE = 'A';
        public const char DDI32DK_SIZE = 'C';
        public const char DDO8UT_SIZE = 'B';
        public const char DDO8TT_SIZE = 'B';
        public const char DRA8RT_SIZE = 'B';
        public const char DDO16UK_SIZE = 'A';
        public const char DDO16TK_SIZE = 'A';
        public const char DRA16RT_SIZE = 'B';
        public const char DDO32UK_SIZE = 'C';
        public const char DDO32TK_SIZE = 'C';
        public const char DMM8DRT_SIZE = 'B';
        public const char DMM24DRF_SIZE = 'D';
        public const char AMI2HT_SIZE = 'B';
        public const char AMI2LT_SIZE = 'B';
        public const char AMI4LT_SIZE = 'B';
        public const char AMI8HT_SIZE = 'B';
        public const char ARI8HT_SIZE = 'B';
        public const char ARI8LT_SIZE = 'D';
        public const char ARI8LRJ_SIZE = 'D';
        public const char AMO1HT_SIZE = 'B';
        public const char AVO2HT_SIZE = 'B';
        public const char AMM3HT_SIZE = 'B';
        public const char ALM3LT_SIZE = 'B';
        public const char AMM6HT_SIZE = 'B';

        // スキャンタイム
        public const int SCAN_TIME_MAX = 81;
        /// <summary>
        /// Per-module scan times, matching the scan-time column that CheckError reads through
        /// stUnit.scan_time; each is below 100, which the last-module branch of CheckError requires
        /// before it adds its final 100.
        /// </summary>
        public const int DDI8DT_S_TIME = 7;
        public const int DAI8DT_S_TIME = 7;
        public const int DDI16DT_S_TIME = 7;
        public const int DDI16DK_S_TIME = 7;
        public const int DDI32DK_S_TIME = 14;
        public const int DDO8UT_S_TIME = 7;
        public const int DDO8TT_S_TIME = 7;
        public const int DRA8RT_S_TIME = 7;
        public const int DDO16UK_S_TIME = 7;
        public const int DDO16TK_S_TIME = 7;
        public const int DRA16RT_S_TIME = 7;
        public const int DDO32UK_S_TIME = 14;
        public const int DDO32TK_S_TIME = 14;
        public const int DMM8DRT_S_TIME = 7;
        public const int DMM24DRF_S_TIME = 14;
        public const int AMI2HT_S_TIME = 27;
        public const int AMI2LT_S_TIME = 27;
        public const int AMI4LT_S_TIME = 35;
        public const int AMI8HT_S_TIME = 43;
        public const int ARI8HT_S_TIME = 43;
        public const int ARI8LT_S_TIME = 43;
        public const int ARI8LRJ_S_TIME = 43;
        public const int AMO1HT_S_TIME = 27;
        public const int AVO2HT_S_TIME = 26;
        public const int AMM3HT_S_TIME = 27;
        public const int ALM3LT_S_TIME = 27;
        public const int AMM6HT_S_TIME = 35;

        // AMI2LT 上下限の初期値
        public const int DEF_AMI2LT_LOWER_K = -2700;
        public const int DEF_AMI2LT_UPPER_K = 13700;
        public const int DEF_AMI2LT_LOWER_KK = -4540;
        public const int DEF_AMI2LT_UPPER_KK = 24980;
        public const int DEF_AMI2LT_LOWER_J = -2000;
        public const int DEF_AMI2LT_UPPER_J = 7600;
        public const int DEF_AMI2LT_LOWER_KJ = -3280;
        public const int DEF_AMI2LT_UPPER_KJ = 14000;
        public const int DEF_AMI2LT_LOWER_T = -2700;
        public const int DEF_AMI2LT_UPPER_T = 4000;
        public const int DEF_AMI2LT_LOWER_KT = -4540;
        public const int DEF_AMI2LT_UPPER_KT = 7520;

        // AMI4LT 上下限の初期値
        public const int DEF_AMI4LT_LOWER = 0;
        public const int DEF_AMI4LT_UPPER = 4095;
        public const int DEF_AMI4LT_LOWER_P100 = -2000;
        public const int DEF_AMI4LT_UPPER_P100 = 6000;
        public const int DEF_AMI4LT_LOWER_KP100 = -3280;
        public const int DEF_AMI4LT_UPPER_KP100 = 11120;
        public const int DEF_AMI4LT_LOWER_P1000 = -2000;
        public const int DEF_AMI4LT_UPPER_P1000 = 6000;
        public const int DEF_AMI4LT_LOWER_KP1000 = -3280;
        public const int DEF_AMI4LT_UPPER_KP1000 = 11120;
        public const int DEF_AMI4LT_LOWER_N100 = -500;
        public const int DEF_AMI4LT_UPPER_N100 = 1500;
        public const int DEF_AMI4LT_LOWER_KN100 = -580;
        public const int DEF_AMI4LT_UPPER_KN100 = 3020;
        public const int DEF_AMI4LT_LOWER_N1000 = -500;
        public const int DEF_AMI4LT_UPPER_N1000 = 1500;
        public const int DEF_AMI4LT_LOWER_KN1000 = -580;
        public const int DEF_AMI4LT_UPPER_KN1000 = 3020;

        // AMI8HT 上下限の初期値
        public const int DEF_AMI8HT_LOWER = 0;
        public const int DEF_AMI8HT_UPPER = 1023;
        public const int DEF_AMI8HT_LOWER_P = 1;
        public const int DEF_AMI8HT_UPPER_P = 4;

        // ARI8HT 設定の初期値と範囲
        public const int DEF_ARI8HT_R1 = 330;
        public const int DEF_ARI8HT_R2 = 0;
        public const int DEF_ARI8HT_T1 = 29815;
        public const int DEF_ARI8HT_T2 = 0;
        public const int DEF_ARI8HT_B = 3569;
        public const int DEF_ARI8HT_R1_G = 8700;
        public const int DEF_ARI8HT_R2_G = 200;
        public const int DEF_ARI8HT_T1_G = 23315;
        public const int DEF_ARI8HT_T2_G = 39815;
        public const int DEF_ARI8HT_Rref_P = 3100;
        public const int DEF_ARI8HT_Tref_P = 1500;
        /// <summary>
        /// Each _MIN and _MAX pair bounds one of the settings listed just above, and in every pair
        /// the minimum is below the maximum.
        /// </summary>
        public const int DEF_ARI8HT_R1_MIN = 1;
        public const int DEF_ARI8HT_R1_MAX = 65535;
        public const int DEF_ARI8HT_R2_MIN = 1;
        public const int DEF_ARI8HT_R2_MAX = 65535;
        public const int DEF_ARI8HT_B_MIN = 1;
        public const int DEF_ARI8HT_B_MAX = 32767;
        public const int DEF_ARI8HT_T_KLV_MIN = 1;
        public const int DEF_ARI8HT_T_KLV_MAX = 650;
        public const int DEF_ARI8HT_T_CEN_MIN = -272;
        public const int DEF_ARI8HT_T_CEN_MAX = 376;
        public const int DEF_ARI8HT_T_FHR_MIN = -457;
        public const int DEF_ARI8HT_T_FHR_MAX = 710;

        // ARI8L 上下限の初期値
        public const int DEF_ARI8L_LOWER_P100 = -2000;
        public const int DEF_ARI8L_UPPER_P100 = 6000;
        public const int DEF_ARI8L_LOWER_KP100 = -3280;
        public const int DEF_ARI8L_UPPER_KP100 = 11120;
        public const int DEF_ARI8L_LOWER_P1000 = -500;
        public const int DEF_ARI8L_UPPER_P1000 = 2000;
        public const int DEF_ARI8L_LOWER_KP1000 = -580;
        public const int DEF_ARI8L_UPPER_KP1000 = 3920;

        // AVO2HT 上下限の初期値
        public const int DEF_AVO2HT_LOWER = -2048;
        public const int DEF_AVO2HT_UPPER = 2047;

        // AMM6HT 上下限の初期値
        public const int DEF_AMM6HT_LOWER = 0;
        public const int DEF_AMM6HT_UPPER = 4095;

        // 拡張モジュールフラグの値
        public const int UNIT_NORMAL = 0;
        public const int UNIT_EX = 1;

        // 段数チェックフラグの値
        public const int DEPTH_CHECK_ON = 0;
        public const int DEPTH_CHECK_OFF = 1;

        /// <summary>ユニット構成</summary>
        public enum eLevel
        {
            /// <summary>ドライバ</summary>
            eLvlDrv = 0,
            /// <summary>モジュール</summary>
            eLvlMdl = 1,
            /// <summary>ターミナル</summary>
            eLvlTrm = 2
        }
        
        /***** variables *********************************************/

        // DriverSetup画面
        private usSetup setupPage;

        // DriverSetupページ
        private System.Windows.Forms.Control        gtabPage;

        // リソースマネージャ
        public ResourceManager m_rm;

        // ルートノード
        public IOTreeNode      m_RootNode;

        // 本体BaseID
        public int             m_nBaseBoardID;

		// チェックエラー時のモジュールのカウント
        private static int m_CheckError_cnt;

        // チェックエラー時のスキャンタイム
        private static int m_CheckError_scan_time;

        // チェックエラー時の経過タイム
        private static int m_CheckError_time;

        // チェックエラー時のモジュール数
        private static int m_CheckError_MdlLen;

        // LT拡張仕様
        public int m_bUnitEx;

        // 段数チェック無し
        public int m_bDepthCheck;

        /// <summary>モジュール一覧テーブル</summary>
        private stUnit[] units = new stUnit[]
        {
            //						ユニットタイプ			名称				入力数	スロット数	IOメモリタイプ			IOメモリサイズ  スキャンタイム
            new stUnit(TYPE_DDI8DT	, "EXM-DDI8DT"	, 8		, 1	   , true , 1	  , 'B'		, 7          ),
            new stUnit(TYPE_DDI16DT	, "EXM-DDI16DT"	, 16    , 1	   , true , 1	  , 'B'		, 7          ),
            new stUnit(TYPE_DDO8UT	, "EXM-DDO8UT"	, 8		, 1	   , true , 1	  , 'B'		, 7          ),
            new stUnit(TYPE_DDO8TT	, "EXM-DDO8TT"	, 8		, 1	   , true , 1	  , 'B'		, 7          ),
            new stUnit(TYPE_DRA8RT	, "EXM-DRA8RT"	, 8		, 1	   , true , 1	  , 'B'		, 7          ),
            new stUnit(TYPE_DDO16UK	, "EXM-DDO16UK"	, 16	, 1	   , true , 1	  , 'A'		, 7          ),
            new stUnit(TYPE_DDO16TK	, "EXM-DDO16TK"	, 16	, 1	   , true , 1	  , 'A'		, 7          ),
            new stUnit(TYPE_DRA16RT	, "EXM-DRA16RT"	, 16	, 1	   , true , 1	  , 'B'		, 7          ),
            new stUnit(TYPE_DMM8DRT	, "EXM-DMM8DRT"	, 8		, 1	   , true , 1	  , 'B'		, 7          ),    
            new stUnit(TYPE_DMM24DRF	, "EXM-DMM24DRF", 24	, 1	   , true , 1	  , 'D'		, 14         ),
            new stUnit(TYPE_AMI2HT	, "EXM-AMI2HT"	, 2		, 2	   , true , 1	  , 'B'		, 27         ),
            new stUnit(TYPE_AMI4LT	, "EXM-AMI4LT"	, 4		, 2	   , true , 1	  , 'B'		, 35         ),
            new stUnit(TYPE_ARI8LT	, "EXM-ARI8LT"	, 8		, 2	   , true , 1	  , 'D'		, 43         ),
            new stUnit(TYPE_AMO1HT	, "EXM-AMO1HT"	, 1		, 2	   , true , 1	  , 'B'		, 27         ),
            new stUnit(TYPE_AVO2HT	, "EXM-AVO2HT"	, 2		, 2	   , true , 1	  , 'B'		, 26         ),
            new stUnit(TYPE_AMM3HT	, "EXM-AMM3HT"	, 3		, 2	   , true , 1	  , 'B'		, 27         ),
            new stUnit(TYPE_ALM3LT	, "EXM-ALM3LT"	, 3		, 2	   , true , 1	  , 'B'		, 27         ),
            new stUnit(TYPE_AMM6HT	, "EXM-AMM6HT"	, 6		, 2	   , true , 1	  , 'B'		, 35         ),
        };

        /// <summary>モジュール一覧テーブル LTA</summary>
        private stUnit[] unitsEx = new stUnit[]
        {
            //						ユニットタイプ			名称				入力数	スロット数	IOメモリタイプ			IOメモリサイズ  スキャンタイム
            new stUnit(TYPE_DDI8DT	, "EXM-DDI8DT"	, 8		, 1	   , true , 1	  , 'B'		, 7          ),
            new stUnit(TYPE_DAI8DT	, "EXM-DAI8DT"	, 8		, 1	   , true , 1	  , 'B'		, 7          ),
            new stUnit(TYPE_DDI16DT	, "EXM-DDI16DT"	, 16    , 1	   , true , 1	  , 'B'		, 7          ),
            new stUnit(TYPE_DDI16DK	, "EXM-DDI16DK"	, 16    , 1	   , true , 1	  , 'A'		, 7          ),
            new stUnit(TYPE_DDI32DK	, "EXM-DDI32DK"	, 32    , 1	   , true , 1	  , 'C'		, 14         ),
            new stUnit(TYPE_DDO8UT	, "EXM-DDO8UT"	, 8		, 1	   , true , 1	  , 'B'		, 7          ),
            new stUnit(TYPE_DDO8TT	, "EXM-DDO8TT"	, 8		, 1	   , true , 1	  , 'B'		, 7          ),
            new stUnit(TYPE_DRA8RT	, "EXM-DRA8RT"	, 8		, 1	   , true , 1	  , 'B'		, 7          ),
            new stUnit(TYPE_DDO16UK	, "EXM-DDO16UK"	, 16	, 1	   , true , 1	  , 'A'		, 7          ),
            new stUnit(TYPE_DDO16TK	, "EXM-DDO16TK"	, 16	, 1	   , true , 1	  , 'A'		, 7          ),
            new stUnit(TYPE_DRA16RT	, "EXM-DRA16RT"	, 16	, 1	   , true , 1	  , 'B'		, 7          ),
            new stUnit(TYPE_DDO32UK	, "EXM-DDO32UK"	, 32	, 1	   , true , 1	  , 'C'		, 14         ),
            new stUnit(TYPE_DDO32TK	, "EXM-DDO32TK"	, 32	, 1	   , true , 1	  , 'C'		, 14         ),
            new stUnit(TYPE_DMM8DRT	, "EXM-DMM8DRT"	, 8		, 1	   , true , 1	  , 'B'		, 7          ),    
            new stUnit(TYPE_DMM24DRF	, "EXM-DMM24DRF", 24	, 1	   , true , 1	  , 'D'		, 14         ),
            new stUnit(TYPE_AMI2HT	, "EXM-AMI2HT"	, 2		, 2	   , true , 1	  , 'B'		, 27         ),
            new stUnit(TYPE_AMI2LT	, "EXM-AMI2LT"	, 2		, 2	   , true , 1	  , 'B'		, 27         ),
            new stUnit(TYPE_AMI4LT	, "EXM-AMI4LT"	, 4		, 2	   , true , 1	  , 'B'		, 35         ),
            new stUnit(TYPE_AMI8HT	, "EXM-AMI8HT"	, 8		, 2	   , true , 1	  , 'B'		, 43         ),
            new stUnit(TYPE_ARI8HT	, "EXM-ARI8HT"	, 8		, 2	   , true , 1	  , 'B'		, 43         ),
            new stUnit(TYPE_ARI8LT	, "EXM-ARI8LT"	, 8		, 2	   , true , 1	  , 'D'		, 43         ),
            new stUnit(TYPE_ARI8LRJ	, "EXM-ARI8LRJ"	, 8		, 2	   , true , 1	  , 'D'		, 43         ),
            new stUnit(TYPE_AMO1HT	, "EXM-AMO1HT"	, 1		, 2	   , true , 1	  , 'B'		, 27         ),
            new stUnit(TYPE_AVO2HT	, "EXM-AVO2HT"	, 2		, 2	   , true , 1	  , 'B'		, 26         ),
            new stUnit(TYPE_AMM3HT	, "EXM-AMM3HT"	, 3		, 2	   , true , 1	  , 'B'		, 27         ),
            new stUnit(TYPE_ALM3LT	, "EXM-ALM3LT"	, 3		, 2	   , true , 1	  , 'B'		, 27         ),
            new stUnit(TYPE_AMM6HT	, "EXM-AMM6HT"	, 6		, 2	   , true , 1	  , 'B'		, 35         ),
        };

        // クラスの画像
        private System.Drawing.Image[] images = new System.Drawing.Image[LVL_COUNT];

        #endregion

        #region モジュール情報

        /// <summary>
        /// 使用中のモジュール一覧テーブル
        /// </summary>
        public stUnit[] UNIT
        {
            // Returns the whole table chosen by m_bUnitEx, so the rows it exposes change once
            // CheckError switches the flag. Callers that index into the result should not assume a
            // fixed length: the standard table has 18 rows and the extended table has 27.
            get
            {
                if (m_bUnitEx == UNIT_EX)
                {
                    return unitsEx;
                }
                return units;
            }
        }

        /// <summary>
        /// ユニットタイプからモジュール情報を取得
        /// </summary>
        /// <param name="id">ユニットタイプ</param>
        /// <returns>モジュール情報、見つからない場合はnull</returns>
        public stUnit GetUnitInfo(int id)
        {
            // Linear search of the active table; the first row with a matching id wins. Null means
            // the type is not in that table, and CheckError reports that case as ERR_UNSUPPORT.
            if (m_bUnitEx == UNIT_EX)
            {
                foreach (stUnit st in unitsEx)
                {
                    if (st.id == id) return st;
                }
                return null;
            }

            foreach (stUnit st in units)
            {
                if (st.id == id) return st;
            }
            return null;
        }

        /// <summary>
        /// 名称からモジュール情報を取得
        /// </summary>
        /// <param name="name">名称</param>
        /// <returns>モジュール情報、見つからない場合はnull</returns>
        public stUnit GetUnitInfo(string name)
        {
            // Same table choice as the id overload. The name must equal a row's name exactly, and
            // null is returned when no row matches.
            if (m_bUnitEx == UNIT_EX)
            {
                foreach (stUnit st in unitsEx)
                {
                    if (st.name == name) return st;
                }
                return null;
            }

            foreach (stUnit st in units)
            {
                if (st.name == name) return st;
            }
            return null;
        }

        /// <summary>
        /// 標準のモジュール一覧テーブルからモジュール情報を取得
        /// </summary>
        /// <param name="id">ユニットタイプ</param>
        /// <returns>モジュール情報、見つからない場合はnull</returns>
        public stUnit GetUnitInfoNormal(int id)
        {
            // Ignores m_bUnitEx and always searches the standard table, so types found only in the
            // extended table give null here even while the extended table is active.
            foreach (stUnit st in units)
            {
                if (st.id == id) return st;
            }
            return null;
        }

        /// <summary>
        /// モジュールのIOメモリサイズに対して列幅が正しいかチェック
        /// </summary>
        /// <param name="nUnitType">ユニットタイプ</param>
        /// <param name="nLength">列幅</param>
        /// <returns>正しい場合はtrue</returns>
        public bool CheckModuleSize(int nUnitType, int nLength)
        {
            // The row comes from the active table, so an unknown type fails the check outright.
            // Example: a 'C' module passes at width 2 and fails at width 3. A 'D' module passes
            // only at width 1 or less. 'A' and 'B' modules pass at any width, including zero or a
            // negative value.
            stUnit st = GetUnitInfo(nUnitType);
            if (st == null)
            {
                return false;
            }

            if (st.size == 'D')
            {
                if (nLength > 1) return false;
            }
            else if (st.size == 'C')
            {
                if (nLength > 2) return false;
            }

            return true;
        }

        /// <summary>
        /// 全モジュールの列幅をチェック
        /// </summary>
        /// <param name="children">モジュールノード</param>
        /// <param name="nLength">列幅</param>
        /// <returns>全て正しい場合はtrue</returns>
        public bool CheckModuleSizeAll(IOTreeNode[] children, int nLength)
        {
            // Stops at the first module that fails, and an empty array returns true. Each node's
            // Data is cast to Module, so a node holding any other data type makes the cast throw.
            foreach (IOTreeNode node in children)
            {
                if (!CheckModuleSize(((Module)node.Data).unit_type, nLength))
                {
                    return false;
                }
            }
            return true;
        }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IodManager()
        {
            // アセンブリからリソースをロード
            Assembly	current = Assembly.GetExecutingAssembly();
            // The assembly's simple name prefixes every manifest resource name, for example
            // "<name>.bmps.driver.bmp". Renaming the assembly therefore changes every image and
            // string lookup made below.
            string		prefix = current.GetName().Name;
            
            // 画像をロード
            images[(int)eLevel.eLvlDrv] = LoadImage(string.Format("{0}.bmps.driver.bmp", prefix));
            images[(int)eLevel.eLvlMdl] = LoadImage(string.Format("{0}.bmps.module.bmp", prefix));
            images[(int)eLevel.eLvlTrm] = LoadImage(string.Format("{0}.bmps.terminal.bmp", prefix));

            // モジュールごとの画像
            units[0].picture = LoadImage(string.Format("{0}.EXM.EXM-DDI8DT.bmp"	, prefix));
            units[1].picture = LoadImage(string.Format("{0}.EXM.EXM-DDI16DT.bmp", prefix));
            units[2].picture = LoadImage(string.Format("{0}.EXM.EXM-DDO8UT.bmp"	, prefix));
            units[3].picture = LoadImage(string.Format("{0}.EXM.EXM-DDO8TT.bmp"	, prefix));
            units[4].picture = LoadImage(string.Format("{0}.EXM.EXM-DRA8RT.bmp"	, prefix));
            units[5].picture = LoadImage(string.Format("{0}.EXM.EXM-DDO16UK.bmp", prefix));
            units[6].picture = LoadImage(string.Format("{0}.EXM.EXM-DDO16TK.bmp", prefix));
            units[7].picture = LoadImage(string.Format("{0}.EXM.EXM-DRA16RT.bmp", prefix));
            units[8].picture = LoadImage(string.Format("{0}.EXM.EXM-DMM8DRT.bmp", prefix));   
            units[9].picture = LoadImage(string.Format("{0}.EXM.EXM-DMM24DRF.bmp"  , prefix));
            units[10].picture = LoadImage(string.Format("{0}.EXM.EXM-AMI2HT.bmp"  , prefix));
            units[11].picture = LoadImage(string.Format("{0}.EXM.EXM-AMI4LT.bmp"  , prefix));
            units[12].picture = LoadImage(string.Format("{0}.EXM.EXM-ARI8LT.bmp"  , prefix));
            units[13].picture = LoadImage(string.Format("{0}.EXM.EXM-AMO1HT.bmp" , prefix));
            units[14].picture = LoadImage(string.Format("{0}.EXM.EXM-AVO2HT.bmp" , prefix));
            units[15].picture = LoadImage(string.Format("{0}.EXM.EXM-AMM3HT.bmp" , prefix));
            units[16].picture = LoadImage(string.Format("{0}.EXM.EXM-ALM3LT.bmp" , prefix));
            units[17].picture = LoadImage(string.Format("{0}.EXM.EXM-AMM6HT.bmp" , prefix));

            // モジュールごとの画像 ltA
            unitsEx[0].picture	= LoadImage(string.Format("{0}.EXM.EXM-DDI8DT.bmp"  , prefix));
            unitsEx[1].picture	= LoadImage(string.Format("{0}.EXM.EXM-DAI8DT.bmp"	, prefix));
            unitsEx[2].picture  = LoadImage(string.Format("{0}.EXM.EXM-DDI16DT.bmp"	, prefix));
            unitsEx[3].picture  = LoadImage(string.Format("{0}.EXM.EXM-DDI16DK.bmp"	, prefix));
            unitsEx[4].picture  = LoadImage(string.Format("{0}.EXM.EXM-DDI32DK.bmp"	, prefix));
            unitsEx[5].picture  = LoadImage(string.Format("{0}.EXM.EXM-DDO8UT.bmp"  , prefix));
            unitsEx[6].picture  = LoadImage(string.Format("{0}.EXM.EXM-DDO8TT.bmp"  , prefix));
            unitsEx[7].picture  = LoadImage(string.Format("{0}.EXM.EXM-DRA8RT.bmp"  , prefix));
            unitsEx[8].picture  = LoadImage(string.Format("{0}.EXM.EXM-DDO16UK.bmp" , prefix));
            unitsEx[9].picture  = LoadImage(string.Format("{0}.EXM.EXM-DDO16TK.bmp" , prefix));
            unitsEx[10].picture = LoadImage(string.Format("{0}.EXM.EXM-DRA16RT.bmp", prefix));
            unitsEx[11].picture = LoadImage(string.Format("{0}.EXM.EXM-DDO32UK.bmp", prefix));
            unitsEx[12].picture = LoadImage(string.Format("{0}.EXM.EXM-DDO32TK.bmp", prefix));
            unitsEx[13].picture = LoadImage(string.Format("{0}.EXM.EXM-DMM8DRT.bmp", prefix));
            unitsEx[14].picture = LoadImage(string.Format("{0}.EXM.EXM-DMM24DRF.bmp", prefix));
            unitsEx[15].picture = LoadImage(string.Format("{0}.EXM.EXM-AMI2HT.bmp" , prefix));
            unitsEx[16].picture = LoadImage(string.Format("{0}.EXM.EXM-AMI2LT.bmp" , prefix));
            unitsEx[17].picture = LoadImage(string.Format("{0}.EXM.EXM-AMI4LT.bmp" , prefix));
            unitsEx[18].picture = LoadImage(string.Format("{0}.EXM.EXM-AMI8HT.bmp" , prefix));
            unitsEx[19].picture = LoadImage(string.Format("{0}.EXM.EXM-ARI8HT.bmp" , prefix));
            unitsEx[20].picture = LoadImage(string.Format("{0}.EXM.EXM-ARI8LT.bmp" , prefix));
            unitsEx[21].picture = LoadImage(string.Format("{0}.EXM.EXM-ARI8LRJ.bmp", prefix));
            unitsEx[22].picture = LoadImage(string.Format("{0}.EXM.EXM-AMO1HT.bmp" , prefix));
            unitsEx[23].picture = LoadImage(string.Format("{0}.EXM.EXM-AVO2HT.bmp" , prefix));
            unitsEx[24].picture = LoadImage(string.Format("{0}.EXM.EXM-AMM3HT.bmp" , prefix));
            unitsEx[25].picture = LoadImage(string.Format("{0}.EXM.EXM-ALM3LT.bmp" , prefix));
            unitsEx[26].picture = LoadImage(string.Format("{0}.EXM.EXM-AMM6HT.bmp" , prefix));


            // リソースの定義
            string nm = string.Format("{0}.StringTbl", current.GetName().Name);
            m_rm = new ResourceManager(nm, current);


            // 拡張モジュール
            m_bUnitEx = UNIT_NORMAL;

            // 段数チェックフラグ
            m_bDepthCheck = DEPTH_CHECK_ON;
        }
        
        /// <summary>
        /// The finalizer disposes the three level images and releases the resource sets held by
        /// m_rm. It relies on the constructor having filled all three image slots and m_rm.
        /// </summary>
        ~IodManager()
        {
            // 画像を破棄
            images[(int)eLevel.eLvlDrv].Dispose();
            images[(int)eLevel.eLvlMdl].Dispose();
            images[(int)eLevel.eLvlTrm].Dispose();

            // リソースの解放
            m_rm.ReleaseAllResources();
        }

        /// <summary>
        /// 画像の読み込み
        /// </summary>
        /// <param name="name">アセンブリ名</param>
        /// <returns>Image</returns>
        public Image LoadImage(string name)
        {
            // ヘルパー メソッド
            System.Reflection.Assembly oAssembly = System.Reflection.Assembly.GetAssembly(this.GetType()); 

            // アセンブリから、マニフェストに関連するResource Streamオブジェクトを読み込み
            System.IO.Stream oStream = oAssembly.GetManifestResourceStream(name);

            // Streamの情報からBitmapファイルを読み込み
            return System.Drawing.Image.FromStream(oStream);
        }
		
		/// <summary>
        /// ドライバ名称の取得
        /// </summary>
		/// <param name="ci">使用言語</param>
        /// <returns>ドライバ名称</returns>
        public static string _GetDriverName(CultureInfo ci)
        {
            // アセンブリ名.StringTblから文字列リソースをロード
            Assembly    current = Assembly.GetExecutingAssembly();
            // Static, so it works without an instance. It builds its own ResourceManager over the
            // same StringTbl the constructor uses. GetString returns null if DRV_NAME is found for
            // neither the given culture nor its fallbacks.
            string      nm = string.Format("{0}.StringTbl", current.GetName().Name);
            ResourceManager rm = new ResourceManager(nm, current);

            // 指定された言語のドライバ名を返す
            string ret = rm.GetString(DRV_NAME, ci);
            rm = null;

            return ret;
        }
        
        /// <summary>
        /// ドライバ名称の取得
        /// </summary>
		/// <param name="ci">使用言語</param>
        /// <returns>ドライバ名称</returns>
        public override string GetDriverName(CultureInfo ci)
        {
            // Delegates to the static version so that both paths return the same text.
            return _GetDriverName(ci);
        }

        /// <summary>
        /// ドライバ識別コードの取得
        /// </summary>
        /// <returns>識別コード</returns>
        public static IODriverIdentity _GetDriverIdentity()
        {
            // Packs the driver type (135, which fits in a byte), vendor name, vendor code and
            // supported machine types into a new identity on each call. The instance
            // GetDriverIdentity returns these same values.
            return new IODriverIdentity((byte)DRV_TYPE, MAKER_NAME, false, MAKER_CODE, SUPPORT_TYPE);
        }

        /// <summary>
        /// Reports the driver as usable without any condition.
        /// </summary>
        public static bool _CheckDriver()
        {
            return true;
        }

        /// <summary>
        /// ドライバ終了処理
        /// </summary>
        public override void DisposeDriver()
        {
        }

        /// <summary>
        /// ドライバ識別コードの取得
        /// </summary>
        /// <returns>識別コード</returns>
        public override IODriverIdentity GetDriverIdentity()
        {
            return IodManager._GetDriverIdentity();
        }

        /// <summary>
        /// 現在のコントロールドライバの階層数を取得
        /// </summary>
        public override int LevelCount
        {
            get
            {
                // Always 3, for the driver, module and terminal levels. This matches the eLevel
                // values 0 to 2 and the size of the images array.
                return IodManager.LVL_COUNT;
            }
        }

        /// <summary>
        /// 指定された階層ノードの子ノード数を取得
        /// </summary>
        /// <param name="level">階層</param>
        /// <param name="chainOfData">親ノードの一連のIONodeData配列</param>
        /// <returns>子ノード数</returns>
        public override int GetChildrenCount(int level, IONodeData[] chainOfData)
        {
            // Both checks run before the switch. For example, level 2 needs at least three chain
            // entries; a null or shorter chain throws a plain Exception.
            if (chainOfData == null) throw new System.Exception("\"IONodeData[]\" should not null.");
            if (chainOfData.Length < level + 1) throw new System.Exception(string.Format("The range of array is exceeded.\r\nThe size of \"IONodeData[]\" should be {0} or more.", level + 1));

            switch (level)
            {
                // While a setup page is open, the module count is the live tree's child count.
                // Otherwise it is DEF_DRV_CHILDS, which is 0.
                case (int)eLevel.eLvlDrv:

                    // モジュールノード数の計算
                    if (m_RootNode != null)
                        return m_RootNode.Children.GetLength(0);
                    else
                        return DEF_DRV_CHILDS;

                case (int)eLevel.eLvlMdl: // 前ページで入力した端子の数

                    // A module's terminal count is its own def_count, so changing def_count
                    // changes how many terminal nodes the host builds under it.
                    return ((Module)chainOfData[level]).def_count;

                // Terminals are leaves, so this level always reports DEF_TRM_CHILDS, which is 0.
                case (int)eLevel.eLvlTrm: // 端子のみなので常に0

                    return DEF_TRM_CHILDS;

                // A level outside 0 to 2 reports no children rather than throwing.
                default :
                    return 0;
            }
        }

        /// <summary>
        /// 指定された階層ノードのノードデータを生成
        /// </summary>
        /// <param name="level">階層</param>
        /// <param name="Index">ノードのインデックス</param>
        /// <returns>ノードデータのインスタンス</returns>
        public override IONodeData CreateNodeData(int level, int Index)
        {
            // The level number selects the node class and Index is passed through unchanged. An
            // unknown level yields null, which the caller has to handle.
            switch (level)
            {
                case (int)eLevel.eLvlDrv:
                    return new Driver(Index);

                case (int)eLevel.eLvlMdl:
                    return new Module(Index);

                case (int)eLevel.eLvlTrm:
                    return new Terminal(Index);

                default :
                    return null;
            }
        }

        /// <summary>
        /// 指定された階層ノードのノードデータを生成
        /// </summary>
        /// <param name="level">階層</param>
        /// <param name="Index">ノードのインデックス</param>
        /// <param name="bytes">設定データ</param>
        /// <returns>ノードデータのインスタンス</returns>
        public override IONodeData CreateNodeData(int level, int Index, byte[] bytes)
        {
            // Same level-to-class mapping, but each node is rebuilt from its saved byte settings
            // instead of starting empty.
            switch (level)
            {
                case (int)eLevel.eLvlDrv:
                    return new Driver(Index, bytes);

                case (int)eLevel.eLvlMdl:
                    return new Module(Index, bytes);

                case (int)eLevel.eLvlTrm:
                    return new Terminal(Index, bytes);

                default :
                    return null;
            }
        }

        /// <summary>
        /// 指定された階層ノードデータのインスタンスにデフォルトの値を設定
        /// </summary>
        /// <param name="level">階層</param>
        /// <param name="chainOfData">設定する階層のIONodeData配列</param>
        /// <param name="index">ノードデータのインデックス</param>
        /// <returns>成功時はtrue、失敗時はfalse</returns>
        public override bool SetDefaultToNode(int level, IONodeData[] chainOfData, int index)
        {
            // Same guard as GetChildrenCount: the chain must reach the requested level before any
            // cast is made.
            if (chainOfData == null) throw new System.Exception("\"IONodeData[]\" should not null.");
            if (chainOfData.Length < level + 1) throw new System.Exception(string.Format("The range of array is exceeded.\r\nThe size of \"IONodeData[]\" should be {0} or more.", level + 1));

            switch (level)
            {
                // Driver defaults come from Initialize alone; the live tree is not consulted at
                // this level.
                case (int)eLevel.eLvlDrv: // ドライバ

                    // Driverを取り出して初期化
                    ((Driver)chainOfData[level]).Initialize(index);
                    break;

                case (int)eLevel.eLvlMdl: // モジュール

                    // Without a live tree, meaning no setup page is open or Clear has run, every
                    // module starts from Initialize.
                    if (m_RootNode == null)
                    {
                        // 初期設定
                        ((Module)chainOfData[level]).Initialize(index);
                    }
                    else
                    {
                        // At this level chainOfData[1] is the module being set up, so its Index
                        // picks the existing module at the same position. Example: with three
                        // existing modules, index 2 copies module 2's bytes, while index 3 is out
                        // of range and falls through to Initialize.
                        int nMdl = chainOfData[1].Index;
                        if (nMdl < m_RootNode.Children.Length)
                        {
                            Module mod = (Module)m_RootNode.Children[nMdl].Data;

                            // 新規追加した際は設定内容を引き継ぐ
                            ((Module)chainOfData[level]).SetDataByte(index, mod.GetBytes());
                        }
                        else
                        {
                            // 初期設定
                            ((Module)chainOfData[level]).Initialize(index);
                        }
                    }
                    break;

                case (int)eLevel.eLvlTrm: // ターミナル

                    // Terminals always get Initialize with their parent module first. When an
                    // existing terminal is found, only DevOffset, BitNo and VarID are copied over
                    // the fresh defaults afterwards.
                    if (m_RootNode == null)
                    {
                        // 初期設定
                        ((Terminal)chainOfData[level]).Initialize((Module)chainOfData[1], index);
                    }
                    else
                    {
                        // Both indexes must fall inside the live tree. A module or terminal
                        // position beyond the existing ones gets plain defaults instead of copied
                        // settings.
                        int nMdl = chainOfData[1].Index;
                        int nTrm = chainOfData[2].Index;

                        if (nMdl < m_RootNode.Children.Length)
                        {
                        	if (nTrm < m_RootNode.Children[nMdl].Children.Length)
                        	{
			                    Terminal trm = (Terminal)m_RootNode.Children[nMdl].Children[nTrm].Data;

	            	        	// 新規追加した際は設定内容を引き継ぐ
	                	        ((Terminal)chainOfData[level]).Initialize((Module)chainOfData[1], index);
	                    	    ((Terminal)chainOfData[level]).DevOffset = trm.DevOffset;
	                        	((Terminal)chainOfData[level]).BitNo     = trm.BitNo;
    	                    	((Terminal)chainOfData[level]).VarID     = trm.VarID;
                     		}
                     		else
                     		{
				                // 初期設定
				                ((Terminal)chainOfData[level]).Initialize((Module)chainOfData[1], index);
                     		}
                        }
                        else
                        {
				            // 初期設定
				            ((Terminal)chainOfData[level]).Initialize((Module)chainOfData[1], index);
                        }
                    }
                    break;

                // An unknown level reports failure without touching the node; every known level
                // returns true.
                default :
                    return false;
            }

            return true;
        }

        /// <summary>
        /// ドライバ設定画面を表示
        /// </summary>
        /// <param name="parentControl">設定画面の配置先</param>
        /// <param name="rootNode">設定する階層のルートノード</param>
        /// <returns>成功時はtrue、失敗時はfalse</returns>
        public override bool ShowDriverSetup(Control parentControl, IOTreeNode rootNode)
        {
            // range check
            // rootNode should not null.
            if( rootNode == null ) throw new System.Exception("\"rootNode\" should not null.");

			// クリア
			Clear();

            // Clear runs first, so any earlier page is removed and disposed. m_RootNode and
            // gtabPage are stored before the new page is constructed with this manager.
            m_RootNode = rootNode;
            gtabPage = parentControl;

            setupPage = new usSetup(this);

            // Adds the page to the host control, then calls the first unit button's click handler
            // directly, with a null sender and null event args, so the page opens in that state.
            parentControl.Controls.Add(setupPage);
			setupPage.btUnit1_Click(null, null);

            return true;
        }
        
        //======================================
        // 編集開始時に再描画させるため追加
        //======================================
        public override void Reload(int drvid)
	    {
	        // Does nothing when no page is open. Otherwise it replaces m_RootNode with the host's
	        // tree for drvid, so later child counts and default copying see current data.
	        if (setupPage == null)
	        {
	            return;
	        }
	        
	        m_RootNode = NeedToGetIOTree(drvid);
	    }

        /// <summary>
        /// ドライバ画面のクリア
        /// </summary>
        public override bool Clear()
        {
			// Acts only while a page exists. It removes every control from the parent, not just
			// the setup page, drops the live tree and disposes the page. Returns true in every
			// case.
			if(setupPage != null)
			{
                gtabPage.Controls.Clear();
				m_RootNode = null;
				setupPage.Dispose();
                setupPage = null;
			}

			return true;
        }

        /// <summary>
        /// 指定された階層ノード名を取得
        /// </summary>
        /// <param name="level">階層</param>
        /// <param name="chainOfData">名称を作る階層のIONodeData配列</param>
        /// <param name="type">鉛筆アイコン（編集開始）を押した時か？</param>
        /// <returns>ノード名称</returns>
        public override string GetCaption(int level, IONodeData[] chainOfData, CaptionType type)
        {
            // Same chain-length guard as the other per-level methods, applied before the node at
            // this level is cast.
            if (chainOfData == null) throw new System.Exception("\"IONodeData[]\" should not null.");
            if (chainOfData.Length < level + 1) throw new System.Exception(string.Format("The range of array is exceeded.\r\nThe size of \"IONodeData[]\" should be {0} or more.", level + 1));

            switch (level)
            {
                case (int)eLevel.eLvlDrv:
                    return ((Driver)chainOfData[level]).GetCaption(type);

                case (int)eLevel.eLvlMdl:
                    return ((Module)chainOfData[level]).GetCaption(type);

                case (int)eLevel.eLvlTrm:
                    // A terminal's caption also depends on its parent module, which is always
                    // taken from chainOfData[1].
                    return ((Terminal)chainOfData[level]).GetCaption(type, ((Module)chainOfData[1]));

                default:
                    return "";
            }
        }

        /// <summary>
        /// I/O割付台帳に出力するアドレスを取得
        /// </summary>
        /// <param name="level">階層</param>
        /// <param name="chainOfData">名称を作る階層のIONodeData配列</param>
        /// <returns>プログラミングソフトに表示するアドレス名称</returns>
        public override string GetIECAddress(int level, IONodeData[] chainOfData)
        {
            // range check
            // chainOfData should not null.
            if( chainOfData == null ) throw new System.Exception("\"IONodeData[]\" should not null.");
            // chainOfData should indeed contain data up to the level parameter.
            if( chainOfData.Length < level + 1 ) throw new System.Exception(string.Format("The range of array is exceeded.\r\nThe size of \"IONodeData[]\" should be {0} or more.", level + 1));

            // I/O割付台帳に出力するアドレスを取得
            StringBuilder	ret = new StringBuilder();

            // Only terminals have an address. The driver level, the module level and unknown
            // levels all produce an empty string.
            switch (level)
            {
                case (int)eLevel.eLvlDrv:
                    break;

                case (int)eLevel.eLvlMdl:
                    break;

                case (int)eLevel.eLvlTrm:
                {
                    Module mod = ((Module)chainOfData[1]);
                    Terminal trm = ((Terminal)chainOfData[2]);
                    string var = null;
                    string unit = null;

                    // The direction letter comes from the terminal's in/out type for its module.
                    // Anything other than input, including an unset type, is written as output
                    // "Q".
                    if (trm.GetInOutType(mod) == eIoInOutType.ioTypeInput)
                    {
                        var = "I";
                    }
                    else
                    {
                        var = "Q";
                    }

                    // Only bit terminals get "X". Every other variable type is written as word
                    // "W".
                    if (trm.GetVarType(mod) == eIoVarType.ioTypeBits)
                    {
                        unit = "X";
                    }
                    else
                    {
                        unit = "W";
                    }

                    // The driver ID is written unpadded, while the module ID and terminal display
                    // number are padded to two digits. Example: an input bit terminal with driver
                    // ID 1, module ID 3 and display number 5 gives "%IX.1.03.05".
                    ret.AppendFormat("%{0}{1}.{2}.{3:d2}.{4:d2}", var, unit, chainOfData[0].ID, mod.ID, trm.dispno(mod));

                    return ret.ToString();
                }

                default:
                    break;
            }
            return string.Empty;
        }

        /// <summary>
        /// 各階層の画像を返す
        /// </summary>
        /// <param name="level">階層</param>
        /// <param name="chainOfData">情報を取得ノードのIONodeData配列</param>
        /// <returns></returns>
        public override Image GetImage(int level, IONodeData[] chainOfData)
        {
            // range check
            // chainOfData should not null.
            if (chainOfData == null) throw new System.Exception("\"IONodeData[]\" should not null.");
            // chainOfData should indeed contain data up to the level parameter.
            if (chainOfData.Length < level + 1) throw new System.Exception(string.Format("The range of array is exceeded.\r\nThe size of \"IONodeData[]\" should be {0} or more.", level + 1));

            // This range check runs after the chain validation, so a null chain still throws even
            // for a level that would only have returned null.
            if ((level < (int)eLevel.eLvlDrv) || (LVL_COUNT <= level)) return null;

            return images[level];
        }

        /// <summary>
        /// 指定端子の型を取得
        /// </summary>
        /// <param name="level">階層</param>
        /// <param name="chainOfData">端子の親ノード以下のIONodeData配列</param>
        /// <param name="vartype">端子がもつ変数の型を取得</param>
        /// <param name="iotype">端子のI/O属性を取得</param>
        /// <returns>成功時はtrue,失敗時はfalse</returns>
        public override bool GetTerminalType(int level, IONodeData[] chainOfData, out eIoVarType vartype, out eIoInOutType iotype)
        {
            // range check
            // chainOfData should not null.
            if (chainOfData == null) throw new System.Exception("\"IONodeData[]\" should not null");
            // Non-terminal levels return false. Both out parameters are still set to their
            // defaults because C# requires out values on every path.
            if( level != (int)eLevel.eLvlTrm )
            {
                // ターミナル以外はエラー
                vartype = default(eIoVarType);
                iotype = default(eIoInOutType);
                return false;
            }
            // ターミナル
            else
            {
                // The length is fixed at 3 because the module and terminal are read from positions
                // 1 and 2. At this level the message's level + 1 is also 3.
                if (chainOfData.Length < 3) throw new System.Exception(string.Format("The range of array is exceeded.\r\nThe size of \"IONodeData[]\" should be {0} or more.", level + 1));
                Module mod = ((Module)chainOfData[1]);
                Terminal trm = ((Terminal)chainOfData[level]);
                vartype = trm.GetVarType(mod);
                iotype = trm.GetInOutType(mod);
                return true;
            }
        }

        /// <summary>
        /// 指定された階層名を取得
        /// </summary>
        /// <param name="level">階層</param>
        /// <returns>階層名称</returns>
        public override string GetLevelName(int level)
        {
            // No culture is passed, so names come from the resource table for the current UI
            // culture. An unknown level gives an empty string.
            switch (level)
            {
                case (int)eLevel.eLvlDrv:
                    return m_rm.GetString(DRV_LVL_NAME);

                case (int)eLevel.eLvlMdl:
                    return m_rm.GetString(MDL_LVL_NAME);

                case (int)eLevel.eLvlTrm:
                    return m_rm.GetString(TRM_LVL_NAME);

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// プログラミングソフトの変数の属性と端子足属性のチェック
        /// </summary>
        /// <param name="level">ノードが添付されている階層</param>
        /// <param name="chainOfData">ノードの親ノード以下のIONodeData配列</param>
        /// <param name="vartype">プログラミングソフト上の変数型</param>
        /// <param name="iotype">プログラミングソフト上の変数属性</param>
        /// <param name="numberOfArrayElements">配列の要素数</param>
        /// <returns>成功時は0、失敗時は0以外</returns>
        public override int CheckError(int level, IONodeData[] chainOfData, eIoVarType vartype, eIoInOutType iotype, int numberOfArrayElements)
        {
            // range check
            // chainOfData should not null.
            if( chainOfData == null ) throw new System.Exception("\"IONodeData[]\" should not null.");
            // chainOfData should indeed contain data up to the level parameter.
            if( chainOfData.Length < level + 1 ) throw new System.Exception(string.Format("The range of array is exceeded.\r\nThe size of \"IONodeData[]\" should be {0} or more.", level + 1));

			// This must run before any module of the driver is checked. It zeroes the running
			// counters, records how many modules the driver has, and may switch to the extended
			// table and turn depth checking off. The counters are static, so every instance shares
			// one running total.
			if(level == (int)eLevel.eLvlDrv)
			{
				// スキャンタイムのカウントを初期化
				m_CheckError_cnt = 0;
				m_CheckError_scan_time = 0;
				m_CheckError_time = 0;

				// コントロールドライバがT(拡張モジュール)か？
				Driver drv = ((Driver)chainOfData[0]);

				IOTreeNode irn = NeedToGetIOTree(drv.ID);
				// The module count from the host's tree decides which later module call counts as
				// the last one.
				m_CheckError_MdlLen = irn.Children.Length;

				// 拡張モジュールフラグ
				if (drv.bModuleIncrease == UNIT_EX) m_bUnitEx = UNIT_EX;

				// 段数チェックフラグ
				if (drv.bNoDepthCheck == DEPTH_CHECK_OFF) m_bDepthCheck = DEPTH_CHECK_OFF;
			}

            // Working values for the scan-time check. errF marks a pending warning, and bIol and
            // iolBits receive the two system-info reads.
            int wkTime = 0;
            bool errF = false;
            uint iolBits = 0;
            bool bRet = false;
            bool bIol = false;

            // モジュールか？
            if (level == (int)eLevel.eLvlMdl)
            {
                // The counter rises before the table lookup, so an unsupported module still counts
                // toward reaching the last module.
                m_CheckError_cnt += 1;
                stUnit st = GetUnitInfo(((Module)chainOfData[1]).unit_type);
                if (st != null)
                {
                   // Module scan times are packed into groups whose sum stays at or below
                   // SCAN_TIME_MAX. Each time a module would overflow the current group, 100 is
                   // added to the total and the module starts a new group. Example with 43, 43 and
                   // 7: the sum starts at 43; 43+43=86 exceeds 81, so the total becomes 100 and
                   // the group restarts at 43; then 43+7=50 fits.
                   wkTime = st.scan_time;
                   // 全体のスキャンタイム + モジュールのスキャンタイム <= 81ms
                   if(m_CheckError_time + wkTime <= SCAN_TIME_MAX)
                   {
                       // 全体のスキャンタイム + モジュールのスキャンタイム
                       m_CheckError_time += wkTime;
                   }
                   else
                   {
                       // 今モジュールのスキャンタイムは入れます
                       m_CheckError_scan_time += 100;
                       // スキャンタイムのオーバー分をリセット
                       m_CheckError_time = wkTime;
                    }
                   
                    // 最後の機器？
                    if(m_CheckError_cnt >= m_CheckError_MdlLen)
                    {
                        // The last module closes the open group by adding another 100, which turns
                        // the example's total into 200. A driver whose modules fit in one group
                        // ends at exactly 100, which does not exceed 100, so it gets no warning.
                        if ((0 < wkTime) && (wkTime < 100))
                        {
                            // マックスを加算
                            m_CheckError_scan_time += 100;  
                        }

                        // チェックエラー処理
                        if(m_CheckError_scan_time > 100)
                        {
                            // 先にチェック品質を0にしておく
                            errF = true;

                            // A total above 100 is a warning unless system-info bit 6 reads true
                            // and DWORD 0 is at least the total. Both reads must succeed for the
                            // warning to be dropped; any failed read leaves errF set.
                            bRet = GetLogicSystemInfoBit(6, ref bIol);
                            if (bRet == true)
                            {
                                if (bIol == true)
                                {
                                    bRet = GetLogicSystemInfoDWord(0, ref iolBits);
                                    if (bRet == true)
                                    {
                                        if (m_CheckError_scan_time <= iolBits)
                                        {
                                            // チェック品質を1としておく
                                            errF = false;
                                        }
                                    }
                                }
                            }

                            // The stored total is divided by 10 before returning, for example 200
                            // becomes 20. GetErrorString formats the warning with this divided
                            // value, so it must be called after this return and before the next
                            // driver-level reset.
                            if (errF == true)
                            {
                                // 100以上のタイムは10割る
                                m_CheckError_scan_time = m_CheckError_scan_time / 10;
                                return ERR_W_SCAN_TIME;
                            }
                        }
                     }

                }
                else
                {
                    // The module's type is not in the active table, so the module is rejected
                    // before any scan time is added.
                    return ERR_UNSUPPORT;
                }

            }

            // ターミナルか？
            if (level == (int)eLevel.eLvlTrm)
            {
                // Terminal checks compare the programming-side variable against the type and
                // direction the terminal supports within its parent module.
                Module mod = ((Module)chainOfData[1]);
                Terminal trm = ((Terminal)chainOfData[2]);

                // 先に変数を取得
                eIoInOutType sup_io = trm.GetInOutType(mod);
                eIoVarType sup_var = trm.GetVarType(mod);

                // Any array element count is rejected first, before the type and direction checks
                // run.
                if(numberOfArrayElements != 0)
                	return ERR_VAR_TYPE_ARY;

                // A variable type of 0 is accepted for both bit and word terminals. Otherwise the
                // type must equal the terminal's own type, or the matching type error code is
                // returned.
                if (sup_var == eIoVarType.ioTypeBits)
                {
                    // 変数型がビット型以外は不正
                    if ((vartype != eIoVarType.ioTypeBits) && ((int)vartype != 0))
                    {
                        return ERR_VAR_TYPE_BIT;
                    }
                }
                else if (sup_var == eIoVarType.ioTypeInt)
                {
                    // 変数型がワード型以外は不正
                    if ((vartype != eIoVarType.ioTypeInt) && ((int)vartype != 0))
                    {
                        return ERR_VAR_TYPE_INT;
                    }
                }


                // Only a direct conflict fails: an input terminal bound as output, or an output
                // terminal bound as input. Any other iotype value passes.
                if (sup_io == eIoInOutType.ioTypeInput)
                {
                    // 認定属性が入力で、プログラミングソフト入出力属性が出力なら不正
                    if (iotype == eIoInOutType.ioTypeOutput)
                    {
                        return ERR_IO_TYPE_IN;
                    }
                }
                else if(sup_io == eIoInOutType.ioTypeOutput)
                {
                    // 認定属性が出力で、プログラミングソフト入出力属性が入力なら不正
                    if (iotype == eIoInOutType.ioTypeInput)
                    {
                        return ERR_IO_TYPE_OUT;
                    }
                }
                
            }

            // Zero means no error. It is also returned for the driver level and for modules that
            // do not trigger the scan-time warning.
            return 0;
        }

        /// <summary>
        /// エラー文言を取得。
        /// </summary>
        /// <param name="errorid">エラーコード</param>
        /// <param name="ci">使用言語</param>
        /// <returns>エラー文言</returns>
        public override string GetErrorString(int errorid, CultureInfo ci)
        {
            // Maps the codes returned by CheckError to resource strings in the requested culture.
            switch (errorid)
            {
            case ERR_VAR_TYPE_BIT:
                return this.m_rm.GetString(ERR_VAR_TYPE_BIT_MSG, ci);

            case ERR_VAR_TYPE_INT:
                return this.m_rm.GetString(ERR_VAR_TYPE_INT_MSG, ci);

            case ERR_IO_TYPE_IN:
                return this.m_rm.GetString(ERR_IO_TYPE_IN_MSG, ci);

            case ERR_IO_TYPE_OUT:
                return this.m_rm.GetString(ERR_IO_TYPE_OUT_MSG, ci);

            case ERR_VAR_TYPE_ARY:
                return this.m_rm.GetString(ERR_VAR_TYPE_ARY_MSG, ci);

            case ERR_UNSUPPORT:
                return this.m_rm.GetString(ERR_UNSUPPORT_MSG, ci);

            case ERR_W_SCAN_TIME:
                // The warning text is a format string filled with the divided static total left by
                // the last CheckError pass.
                return String.Format(this.m_rm.GetString(ERR_W_SCAN_TIME_MSG, ci), m_CheckError_scan_time);

            default:
                // Codes with no resource get a fixed English text, for example "error(7): some
                // errors.".
                return String.Format("error({0}): some errors.", errorid);
            }
        }
        
        /// <summary>
        /// Aboutダイアログを表示
        /// </summary>
        /// <param name="owner">Aboutダイアログの親ウィンドウ</param>
        /// <returns>OKボタンが押されたらDialogResult.OK、CancelボタンならDialogResult.Cancel</returns>
        public override DialogResult AboutDialog(System.Windows.Forms.IWin32Window owner)
        {
            // 情報ダイアログを表示
            return MessageBox.Show(owner, "About V0.0.0", "LT TypeA", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
        }

        /// <summary>
        /// マネージャに本体の情報をセットする
        /// </summary>
        /// <param name="baseboardID">本体BaseID</param>
        /// <returns>成功時はtrue、失敗時はfalse</returns>
        public override bool SetModel(int baseboardID)
        {
            // Stores any ID without checking it; only ChangeModel limits the accepted values.
            m_nBaseBoardID = baseboardID;

            return true;
        }

        /// <summary>
        /// マネージャで本体を変更
        /// </summary>
        /// <param name="baseboardID">本体BaseID</param>
        /// <param name="oldRootNode">書き換えが必要なルートノード</param>
        /// <param name="newRootNode">書き換えが必要なルートノード</param>
        /// <returns>成功時はtrue、失敗時はfalse</returns>
        public override bool ChangeModel(int baseboardID, IONodeData oldRootNode, out IONodeData newRootNode)
        {
            // newRootNode is null on every path. For an accepted ID only m_nBaseBoardID changes;
            // the old tree is passed in but never read.
            newRootNode = null;

            // Falling through the case labels sends the four accepted IDs to the shared break, and
            // every other ID returns false.
            switch (baseboardID)
            {
                case BBID_LT3201A:			// LT3201A
                case BBID_LT3300L:			// LT3300L
                case BBID_LT3301L:			// LT3301L
                case BBID_LT3300S:			// LT3300S
                    break;

                default:
                    return false;
            }

            // 本体（BaseID）を設定
            m_nBaseBoardID = baseboardID;

            return true;
        }

        /// <summary>
        /// 本体がマネージャに変更可能か
        /// </summary>
        /// <param name="baseboardID">本体BaseID</param>
        /// <param name="rootNode">書き換えが必要なルートノード</param>
        /// <param name="owner">このメソッドが呼び出された時点で、モーダル表示されるウィンドウ</param>
        /// <param name="ci">使用言語</param>
        /// <returns>成功時はtrue、失敗時はfalse</returns>
        public override bool CanChangeModel(int baseboardID, IONodeData rootNode, System.Windows.Forms.IWin32Window owner, CultureInfo ci)
        {
            // Only a switch to this one target can be refused, and only when the current model is
            // one of the other three.
            if (baseboardID == BBID_LT3201A)	// LT3201A
            {
                // エラーダイアログ
                switch (this.m_nBaseBoardID)
                {
                    case BBID_LT3300L:   // LT3300L
                    case BBID_LT3301L:   // LT3301L
                    case BBID_LT3300S:   // LT3300S
                        // The live tree is used while a page is open. Otherwise the tree is
                        // fetched from the host by the root node's ID.
                        IOTreeNode irn;
                        if (this.m_RootNode == null)
                        {
                            irn = NeedToGetIOTree(rootNode.ID);
                        }
                        else
                        {
                            irn = this.m_RootNode;
                        }
                        // モジュールを1個でも使用している。
                        if(irn.Children.Length == 3)
                        {
                            // The refusal is shown as a warning box owned by the given window. The
                            // message text uses the requested culture, while the title uses the
                            // current UI culture.
                            MessageBox.Show(owner, this.m_rm.GetString(ERR_TYPE_CHANGE, ci), this.m_rm.GetString(ERR_TYPE_CHANGE_TITLE), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }
                        break;

                    default:
                        break;
                }

                return true;
            }
            else
            {
                // Every other target returns true, whichever branch runs.
                switch (baseboardID)
                {
                    case BBID_LT3300L:   	// LT3300L
                    case BBID_LT3301L:   	// LT3301L
                    case BBID_LT3300S:   	// LT3300S
                        break;

                    default:
                        return true;
                }
            }

            return true;
        }

        /// <summary>
        /// コンフィグファイルのファイル名
        /// </summary>
        /// <returns>ファイル名称</returns>
        public override string ConfigFilename
        {
            // Both accessors only pass through to the base class, which keeps the stored name.
            get
            {
                return base.ConfigFilename;
            }
            set
            {
                base.ConfigFilename = value;
            }
        }

        /// <summary>
        /// コンフィグデータを取得
        /// no xml format.
        /// </summary>
        public override byte[] GetConfigData()
        {
            // Returns the base class's raw bytes unchanged.
            return base.GetConfigData();
        }
        
        /// <summary>
        /// コンフィグデータを設定
        /// no xml format.
        /// </summary>
        public override bool SetConfigData(byte[] data)
        {
            // The base class handles storing the data and decides the result.
            return base.SetConfigData(data);
        }

        /// <summary>
        /// Reports no extra instructions for this driver, for any culture.
        /// </summary>
        public static IODriverInstructionInfo[] GetInstructionInfo(CultureInfo ci)
        {
            return null;
        }

        #endregion

        #region 非公開メソッド

        /// <summary>
        /// ドライバページのバリデート
        /// </summary>
        public override void Validate()
        {
            // range check
            // "setupPage" should not null.
            if( setupPage == null ) throw new System.Exception("\"setupPage\" should not null");
            
            // Throws when no page is open; otherwise validation is left to the page.
            setupPage.Validate();
        }
        
        
        public override void CancelEditing()
		{
			// The page cancels its edits before the base class runs, so this expects setupPage to
			// be set, just as Validate does.
			setupPage.CancelEditing();
			
			base.CancelEditing();
		}
        
        /// <summary>
        /// 収集した情報から、マネージャに拡張IO盤を持つ本体なら、拡張IO盤のBaseIDを返す
        /// </summary>
        /// <param name="baseboardID">本体BaseID</param>
        /// <returns>成功時は本体BaseID、失敗時は0</returns>
        public override int GetExtenalIoBoardID(int baseboardID, long supportMachineType)
        {
            // マネージャが拡張IO盤を持たない
            return 0;
        }
        
        #endregion
    }
}
