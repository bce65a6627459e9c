/*
 * Implements the driver manager that an I/O configuration host calls to build, label and check a
 * three-level tree of driver, module and terminal nodes. The constructor loads embedded bitmaps
 * and a string table, then builds channel-function tables and copies them into DispDat, a
 * three-by-four table keyed by the driver's CHidx and by channel, which GetAtter and terminal
 * captions read. Each tree callback validates the chainOfData array, switches on the level, and
 * hands the work to the Driver, Module or Terminal data object. CheckError stores a frequency in
 * m_nTrueFreq that GetErrorString later puts into its pulse message, so that message reflects the
 * most recent driver-level check. The board ID set by SetModel or ChangeModel feeds module child
 * counts and decides whether a model change is allowed.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

using BradeVel.IODriver.Library;

namespace iostd {
	#region IodMagager
	/// <summary>
	/// Derives from IodManagerBase and overrides its tree, caption, error and model callbacks; the
	/// static _GetDriverName, _GetDriverIdentity and _CheckDriver hide the base statics with new,
	/// so the one called is chosen by the type named at the call site.
	/// </summary>
	public class IodManager : IodManagerBase {
		// 以下はドライバが返すもの
		// ドライバ認識に必要なデータ
		private const int DRV_TYPE = 6;
		/// <summary>
		/// Identity values that _GetDriverIdentity passes to IODriverIdentity, together with
		/// DRV_TYPE cast to a byte.
		/// </summary>
		private const string MAKER_NAME = "DIGITAL";
		private const string MAKER_CODE = "811110";
		private const long SUPPORT_TYPE = 0;

		/// <summary>
		/// Matches the three eLevel values; LevelCount returns it, and the level switches below
		/// handle only 0, 1 and 2.
		/// </summary>
		private const int LVL_COUNT = 3;			// ドライバ、モジュール、ターミナルの3つ
		/// <summary>
		/// A resource key, not a display name: _GetDriverName looks it up in the StringTbl
		/// resources for the requested culture.
		/// </summary>
		public const string DRV_NAME = "DriverName";

		/// <summary>
		/// Keys for the names GetLevelName returns for levels 0, 1 and 2, in that order.
		/// </summary>
		private const string DRV_LVL_NAME = "Level0Name";
		private const string MDL_LVL_NAME = "Level1Name";
		private const string TRM_LVL_NAME = "Level2Name";

		/// <summary>
		/// GetChildrenCount returns this for the terminal level, so terminals have no children.
		/// </summary>
		private const int DEF_TRM_CHILDS = 0;				// 標準ドライバはターミナルを持っていない
		private const string TRM_IN_NAME = "I";
		private const string TRM_OUT_NAME = "Q";
		private const string TRM_BIT_NAME = "X";
		private const string TRM_INT_NAME = "W";

		// 以下は実装に必要なもの
		// 基板ID
		public const int BBID_LT3201A = 0x43010100;
		/// <summary>
		/// ChangeModel and CanChangeModel treat these board IDs as two groups: LT3201A on its own,
		/// and the three LT33xx boards together.
		/// </summary>
		public const int BBID_LT3300L = 0x47010100;
		public const int BBID_LT3300S = 0x47040100;
		public const int BBID_LT3301L = 0x4B010100;

		// 論理信号入力の入出力有り変数タイプ
		public const int STD_INOUT_TYP_BIT = 0;   // ビット変数
		/// <summary>
		/// Compared with Module.nInOutType in CanChangeModel; only the bit form triggers the
		/// extra-terminal check there.
		/// </summary>
		public const int STD_INOUT_TYP_INT = 1;   // 整数変数

		/// <summary>
		/// The DEF_ strings from here down are keys into the StringTbl resources; the constructor
		/// passes them to m_rm.GetString and stores the looked-up text in the function tables.
		/// </summary>
		public const string DEF_STD_IN								= "StdIn";							// 標準IN
		public const string DEF_HISP_CNT							= "HiSpeedCnt";						// 高速カウンタ
		public const string DEF_HISP_CNT_SET						= "HiSpeedCntSetup";				// 高速カウンタ設定
		public const string DEF_2SIG_CNT_SET						= "TowSignalCntSetup";				// 2相カウンタ設定
		public const string DEF_CNT_IN								= "CountIn";						// カウント値入力
		public const string DEF_PRILOAD								= "PreLoad";						// プリロード
		public const string DEF_PRILOAD_IN							= "PreLoadIn";						// プリロードの値入力
		public const string DEF_PRISTROBE							= "PreSt";							// プリセットストローブ
		public const string DEF_PRISTROBE_IN						= "PreStIn";						// プリセットストローブの値入力
		public const string DEF_CNT_SIG_A							= "CntSignalInA";					// カウント信号
		public const string DEF_CNT_SIG_B							= "CntSignalInB";					// カウント信号
		public const string DEF_CNT_SIG_A_CNT						= "CntSignalInACnt";				// カウント数
		public const string DEF_CNT_SIG_B_DIR						= "CntSignalInBDir";				// カウント方向
		public const string DEF_CNT_SIG_A_UP						= "CntSignalInAUp";					// 正方向カウント数
		public const string DEF_CNT_SIG_B_DOWN						= "CntSignalInBDown";				// 逆方向カウント数
		public const string DEF_PLS_IN								= "PLSIn";							// パルス入力
		public const string DEF_INTERRUPT_IN						= "InterruptIn";					// 割り込み入力
		public const string DEF_MKR									= "Marker";							// マーキング値
		public const string DEF_MKR_IN								= "MarkerIn";						// マーキングの値入力
		public const string DEF_PLS_CATCH							= "PLSCatch";						// パルス捕捉
		public const string DEF_PLS_CATCH_SET						= "PLSCatchSetup";					// パルス捕捉
		public const string DEF_STD_IO								= "StdIO";							// 標準入出力
		public const string DEF_INTERRUPT_PMW						= "InterruptPWM";					// PWM出力完了割込
		public const string DEF_INTERRUPT_PLS						= "InterruptPLS";					// パルス出力完了割込

		public const string DEF_STD									= "Std";		// 標準出力
		public const string DEF_SAM									= "Sam";		// サンプリング
		public const string DEF_STD_OUT								= "StdOut";		// 標準[サンプリング]出力
		public const string DEF_SAM_OUT								= "SamOut";		// サンプリング[標準]出力

		public const string DEF_PWM									= "PWM";		// PWM
		public const string DEF_PWM_OUT								= "PWMOut";		// PWM出力
		public const string DEF_PWM_SET								= "PWMSetup";		// PWM設定

		public const string DEF_PLS									= "PLS";		// パルス
		public const string DEF_PLS_OUT								= "PLSOut";		// パルス出力
		public const string DEF_PLS_SET								= "PLSSetup";		// パルス設定

		public const string INPUT_RANGE								= "InputRange";		// 入力フィルタ
		public const string STR_PWM_TRM_NAME1						= "PWMTrmName1";				// label
		public const string STR_PWM_TRM_NAME2						= "PWMTrmName2";
		public const string STR_PLS_TRM_NAME1						= "PLSTrmName1";				// label
		public const string STR_PLS_TRM_NAME2						= "PLSTrmName2";				// label
		public const string STR_PLS_TRM_NAME3						= "PLSTrmName3";				// label
		public const string STR_PLS_TRM_NAME4						= "PLSTrmName4";				// label
		public const string STR_PLS_TRM_NAME5						= "PLSTrmName5";				// label
		public const string STR_HSC_TRM_NAME1						= "HSCTrmName1";				// label
		public const string STR_HSC_TRM_NAME2						= "HSCTrmName2";				// label
		public const string STR_HSC_TRM_NAME3						= "HSCTrmName3";				// label
		public const string STR_HSC_TRM_NAME4						= "HSCTrmName4";				// label
		public const string STR_HSC_TRM_NAME5						= "HSCTrmName5";				// label
		public const string STR_HSC_TRM_NAME6						= "HSCTrmName6";				// label

		public const string ITDOES									= "ItDoes";						// 歯車
		public const string ITDOESNTDO								= "ItDoesntDo";					// 歯車なし
		public const string BITTYPE									= "BitName";					// bit
		public const string WORDTYPE								= "WordName";					// word

		public const string ERR_NUM_INPUT							= "NumInputError"	;				// 入力エラー
		public const string ERR_NUM_INVALID							= "NumInvalidError"	;				// 設定値誤入力エラー

		/// <summary>
		/// Message keys that GetErrorString selects from the private error codes; the Error005 text
		/// is passed to String.Format with m_nTrueFreq as its only argument.
		/// </summary>
		public const string ERR_VAR_TYPE_BIT_MSG					= "Error001";			// 変数タイプがBIT型でない
		public const string ERR_VAR_TYPE_INT_MSG					= "Error002";			// 変数タイプがINT型でない
		public const string ERR_IO_TYPE_IN_MSG						= "Error003";			// 入出力タイプが入力でない
		public const string ERR_IO_TYPE_OUT_MSG						= "Error004";			// 入出力タイプが出力でない
		public const string ERR_PLS_SETTING_MSG						= "Error005";			// 周期が短い

		public const string ERR_VAR_TYPE_ARY_MSG					= "Error008";			// 配列が割り付けられている

		/// <summary>
		/// Message and caption keys for the dialog CanChangeModel shows when extra terminals still
		/// hold variables.
		/// </summary>
		public const string ERR_TYPE_CHANGE							= "TypeChangeErr";				// 指定したターミナルに変数と入出力が割り付けられています。
		public const string ERR_TYPE_CHANGE_TITLE					= "TypeChangeErrTitle";			// I/Oドライバ変更エラー

		/// <summary>
		/// Function tables built once in the constructor; DispDat receives Clone() copies of them,
		/// and GetAtter reads those copies.
		/// </summary>
		public stPtrMain ptrSinglA;
		public stPtrMain ptr2SignalA;
		public stPtrMain ptr2SignalB;
		public stPtrMain ptr2SignalA2;
		public stPtrMain ptr2SignalB2;
		/// <summary>
		/// setupPage and gtabPage are set together by ShowDriverSetup and released together by
		/// Clear; Reload does nothing while setupPage is null.
		/// </summary>
		private usSetupPage setupPage;
		private Control gtabPage;

		/// <summary>
		/// Indexed by eLevel for driver, module and terminal, with slot 3 holding the enable
		/// bitmap; filled in the constructor and disposed by the finalizer.
		/// </summary>
		private Image[] images						= new Image[4];
		/// <summary>
		/// Current configuration tree: set by ShowDriverSetup and Reload, nulled by Clear, and read
		/// by SetDefaultToNode to copy saved module bytes.
		/// </summary>
		public IOTreeNode m_rootNode;

		/// <summary>
		/// String table for this assembly, created in the constructor and used by every lookup
		/// except the static _GetDriverName.
		/// </summary>
		public ResourceManager m_rm;

		/// <summary>
		/// Board ID last set by SetModel or ChangeModel; passed to Module.def_count and compared in
		/// both model-change methods.
		/// </summary>
		public int m_nBaseBoardID;

		// 変更時に設定するターミナルの憶、クローンのために
		// Bytes前提でコード作成（Workを意識しない）
		public const int ID_STD_IN			= 1;
		/// <summary>
		/// In the function tables the second stAtter argument is one of STD_IN, CNT_IN, PLS_IN,
		/// CNT_SIG_A or CNT_SIG_B, the third one of STD_IN, PRILOAD_IN, PRISTROBE_IN or MKR_IN, and
		/// the fourth one of STD_OUT, SAM_OUT, PWM_OUT or PLS_OUT.
		/// </summary>
		public const int ID_STD_OUT			= 2;
		public const int ID_SAM_OUT			= 3;
		public const int ID_CNT_SIG_A		= 4;
		public const int ID_CNT_SIG_B		= 5;
		public const int ID_CNT_IN			= 6;
		public const int ID_PRILOAD_IN		= 7;
		public const int ID_PRISTROBE_IN	= 8;
		public const int ID_MKR_IN			= 9;
		public const int ID_PLS_IN			= 10;
		public const int ID_INTERRUPT_IN	= 11;
		public const int ID_INTERRUPT_PMW	= 12;
		public const int ID_INTERRUPT_PLS	= 13;
		public const int ID_PWM_OUT			= 14;
		public const int ID_PLS_OUT			= 15;

		// 定義の憶
		public const int DEF_UNIT_NON				= 0;	// Non

		/// <summary>
		/// DEF_UNIT_NON and DEF_UNIT_COM share the value 0, so a comparison against one also
		/// matches the other.
		/// </summary>
		public const int DEF_UNIT_COM				= 0;	// 共通ターミナル	

		public const int DEF_UNIT_STD_IN			= 1;	// 標準入力
		public const int DEF_UNIT_STD_OUT			= 2;	// 標準出力
		public const int DEF_UNIT_HI_SP				= 3;	// 高速カウンタ
		public const int DEF_UNIT_HI_SP2			= 4;	// 2相高速カウンタ
		public const int DEF_UNIT_PLS				= 5;	// パルス出力
		public const int DEF_UNIT_PWM				= 6;	// PWM出力
		public const int DEF_UNIT_PLS_CHATCH		= 7;	// パルス捕捉

		// 変更時に設定するターミナルの数の憶、クローンのために
		public const int DEF_CMP_STD_IN_BIT_TRM_NUM		= 12;	// 標準入力
		/// <summary>
		/// CanChangeModel uses the differences of these pairs: 16 - 12 = 4 input bits on module 0
		/// and 16 - 6 = 10 output bits on module 1 that are checked before switching to LT3201A.
		/// </summary>
		public const int DEF_CMP_STD_IN_INT_TRM_NUM		= 1;	// 標準入力
		public const int DEF_CMP_STD_OUT_BIT_TRM_NUM	= 6;	// 標準出力
		public const int DEF_CMP_STD_OUT_INT_TRM_NUM	= 1;	// 標準入力
		public const int DEF_STD_STD_IN_BIT_TRM_NUM		= 16;	// 標準入力
		public const int DEF_STD_STD_IN_INT_TRM_NUM		= 1;	// 標準入力
		public const int DEF_STD_STD_OUT_BIT_TRM_NUM	= 16;	// 標準出力
		public const int DEF_STD_STD_OUT_INT_TRM_NUM	= 1;	// 標準入力

		public const int DEF_HI_SP_TRM_NUM			= 6;	// 高速カウンタ
		public const int DEF_HI_SP2_TRM_NUM			= 6;	// 高速カウンタ2相
		public const int DEF_PLS_TRM_NUM			= 5;	// パルス出力
		public const int DEF_PWM_TRM_NUM			= 2;	// PWM出力
		public const int DEF_PLS_CHATCH_TRM_NUM		= 0;	// パルス出力


		//パーセント時間代代入(TIME_PLSと2行導出を避けるため)
		public static readonly decimal TIME_HSC = 2M;	// 2us
		/// <summary>
		/// CheckError repeats these times in its own literals, multiplied by 10: 20 for the 2 µs
		/// and 55 for the 5.5 µs; changing the fields alone does not change the check.
		/// </summary>
		public static readonly decimal TIME_PLS = 5.5M;	// 5.5us
		/// <summary>
		/// Set by CheckError at driver level: zero when timing passes, otherwise the highest
		/// frequency the channel mix allows, in the same units as Module.nPLS_OutFreq.
		/// </summary>
		public decimal m_nTrueFreq;	// エラー周波数
		// エラー出力代代入を避けるため、データ型をdecimalに変更

		// データを受け渡しする関数で使う
		public stPtrMain[][] DispDat;

		/******************** モジュールのエラーなどのデータたち ********************/
		// エラー
		private const int ERR_VAR_TYPE_BIT	= 1;
		/// <summary>
		/// Private codes returned by CheckError and turned back into text by GetErrorString;
		/// VER_NUMBER, 0, is the no-error return.
		/// </summary>
		private const int ERR_VAR_TYPE_INT	= 2;
		private const int ERR_IO_TYPE_IN	= 3;
		private const int ERR_IO_TYPE_OUT	= 4;
		private const int ERR_VAR_TYPE_ARY	= 5;
		private const int ERR_PLS_SETTING	= 6;
		/******************** モジュールのエラーなどのデータたち ********************/

		/******************** ドライバのエラー文字たち ********************/
		// "エラー1"~"エラー5"、"変更したい変数を表示しますか？"で使う名前
		public const int VER_NUMBER	= 0;
		/******************** ドライバのエラー文字たち ********************/

		public const int CH_NONE		= 16;
		public const int CH_ONE			= 17;
		public const int CH_BOTH		= 19;

		/// <summary>
		/// Length of each DispDat row; channels are numbered 1 to 4 and stored at index channel -
		/// 1, as the CH_n_IDX constants show.
		/// </summary>
		public const int CHANNEL_MAX	= 4;

		// ベースボードが４軸基板時の CH. 指示
		public const int CH_1			= 1;
		public const int CH_2			= 2;
		public const int CH_3			= 3;
		public const int CH_4			= 4;
		public const int CH_1_IDX		= (CH_1 - 1);
		public const int CH_2_IDX		= (CH_2 - 1);
		public const int CH_3_IDX		= (CH_3 - 1);
		public const int CH_4_IDX		= (CH_4 - 1);

		/// <summary>
		/// Tree depth values; the host's level int is cast to this type in the switches, so any
		/// other number falls to the default case.
		/// </summary>
		public enum eLevel : int {
			eLvlDrv = 0,
			eLvlMdl = 1,
			eLvlTrm = 2,
		}

		/******************** コンストラクタ、デストラクタ ********************/
		public IodManager() {
			// Every resource is read from this assembly's manifest under the assembly-name prefix;
			// if a bitmap is not embedded, GetManifestResourceStream returns null,
			// Image.FromStream throws, and construction fails.
			Assembly a = Assembly.GetExecutingAssembly();

			// 画像を読み込む
			images[(int)eLevel.eLvlDrv] = LoadImage(String.Format("{0}.bmps.driver.bmp", a.GetName().Name));
			images[(int)eLevel.eLvlMdl] = LoadImage(String.Format("{0}.bmps.module.bmp", a.GetName().Name));
			images[(int)eLevel.eLvlTrm] = LoadImage(String.Format("{0}.bmps.terminal.bmp", a.GetName().Name));
			images[3] = LoadImage(String.Format("{0}.bmps.enable.bmp", a.GetName().Name));

			// リソースを初期化
			string resName = String.Format("{0}.StringTbl", a.GetName().Name);
			// Created before the function tables below because each of their labels comes from
			// m_rm.GetString in the current UI culture.
			m_rm = new ResourceManager(resName, a);

			/*********************************シングルA*********************************
			 *
			 * 標準出力
			 *		標準出力
			 * パルス
			 *		パルス（祖）
			 * 高速カウンタ
			 *		標準出力
			 *		サンプリング
			 * プリロード
			 *		標準出力
			 *		サンプリング
			 * プリセットストローブ
			 *		標準出力
			 *		サンプリング
			 * パルス捕捉
			 *		パルス捕捉
			 *
			 ************************************************************************/
			ptrSinglA = new stPtrMain(new stPtr[] { 
				new stPtr(m_rm.GetString(DEF_STD),			new stSub[] { new stSub(m_rm.GetString(DEF_STD), 0, new stOut[] { new stOut(m_rm.GetString(DEF_STD), new stAtter((uint)Driver.eTansi.eStd, ID_STD_IN, ID_STD_IN, ID_STD_OUT, 0)) }) }), 
				new stPtr(m_rm.GetString(DEF_PWM),			new stSub[] { new stSub(m_rm.GetString(DEF_PWM), 0, new stOut[] { new stOut(m_rm.GetString(DEF_PWM), new stAtter((uint)Driver.eTansi.ePwm, ID_STD_IN, ID_STD_IN, ID_PWM_OUT, 1)) }) }), 
				new stPtr(m_rm.GetString(DEF_PLS),			new stSub[] { new stSub(m_rm.GetString(DEF_PLS), 0, new stOut[] { new stOut(m_rm.GetString(DEF_PLS), new stAtter((uint)Driver.eTansi.ePlsOut, ID_STD_IN, ID_STD_IN, ID_PLS_OUT, 2)) }) }), 
				new stPtr(m_rm.GetString(DEF_HISP_CNT),		new stSub[] { 
					new stSub(m_rm.GetString(DEF_STD), 1, new stOut[] { new stOut(m_rm.GetString(DEF_STD_OUT), new stAtter((uint)Driver.eTansi.eSanp, ID_CNT_IN, ID_STD_IN, ID_STD_OUT, 3)), new stOut(m_rm.GetString(DEF_SAM_OUT), new stAtter((uint)Driver.eTansi.eSanp, ID_CNT_IN, ID_STD_IN, ID_SAM_OUT, 4))}),
					new stSub(m_rm.GetString(DEF_PRILOAD), 1, new stOut[] { new stOut(m_rm.GetString(DEF_STD_OUT), new stAtter((uint)Driver.eTansi.eSanp, ID_CNT_IN, ID_PRILOAD_IN, ID_STD_OUT, 5)), new stOut(m_rm.GetString(DEF_SAM_OUT), new stAtter((uint)Driver.eTansi.eSanp, ID_CNT_IN, ID_PRILOAD_IN, ID_SAM_OUT, 6)) }),
					new stSub(m_rm.GetString(DEF_PRISTROBE), 1, new stOut[] { new stOut(m_rm.GetString(DEF_STD_OUT), new stAtter((uint)Driver.eTansi.eSanp, ID_CNT_IN, ID_PRISTROBE_IN, ID_STD_OUT, 7)), new stOut(m_rm.GetString(DEF_SAM_OUT), new stAtter((uint)Driver.eTansi.eSanp, ID_CNT_IN, ID_PRISTROBE_IN, ID_SAM_OUT, 8)) }) 
					}), 
				new stPtr(m_rm.GetString(DEF_PLS_CATCH),	new stSub[] { new stSub(m_rm.GetString(DEF_PLS_CATCH), 0, new stOut[] { new stOut(m_rm.GetString(DEF_PLS_CATCH), new stAtter((uint)Driver.eTansi.ePlsCatch, ID_PLS_IN, ID_STD_IN, ID_STD_OUT, 9)) }) }) 
				});

			// Counter signal A: one entry whose three choices (standard, preload, preset strobe)
			// each offer a standard or sampling output, all with type eCntA and last arguments 0
			// to 5.
			ptr2SignalA = new stPtrMain(new stPtr[] { 
				new stPtr(m_rm.GetString(DEF_CNT_SIG_A),		new stSub[] { 
					new stSub(m_rm.GetString(DEF_STD_IN), 1, new stOut[] { 
						new stOut(m_rm.GetString(DEF_STD_OUT), new stAtter((uint)Driver.eTansi.eCntA, ID_CNT_SIG_A, ID_STD_IN, ID_STD_OUT, 0)), 
						new stOut(m_rm.GetString(DEF_SAM_OUT), new stAtter((uint)Driver.eTansi.eCntA, ID_CNT_SIG_A, ID_STD_IN, ID_SAM_OUT, 1)) }),
					new stSub(m_rm.GetString(DEF_PRILOAD), 1, new stOut[] { 
						new stOut(m_rm.GetString(DEF_STD_OUT), new stAtter((uint)Driver.eTansi.eCntA, ID_CNT_SIG_A, ID_PRILOAD_IN, ID_STD_OUT, 2)), 
						new stOut(m_rm.GetString(DEF_SAM_OUT), new stAtter((uint)Driver.eTansi.eCntA, ID_CNT_SIG_A, ID_PRILOAD_IN, ID_SAM_OUT, 3)) }),
					new stSub(m_rm.GetString(DEF_PRISTROBE), 1, new stOut[] { 
						new stOut(m_rm.GetString(DEF_STD_OUT), new stAtter((uint)Driver.eTansi.eCntA, ID_CNT_SIG_A, ID_PRISTROBE_IN, ID_STD_OUT, 4)), 
						new stOut(m_rm.GetString(DEF_SAM_OUT),new stAtter((uint)Driver.eTansi.eCntA, ID_CNT_SIG_A, ID_PRISTROBE_IN, ID_SAM_OUT, 5)) }) 
					}) 
				});

			// Counter signal B: standard input or marker, each with standard, PWM or pulse output;
			// the last stAtter argument runs 3, 4, 5 for the first choice and 0, 1, 2 for the
			// marker.
			ptr2SignalB = new stPtrMain(new stPtr[] { 
				new stPtr(m_rm.GetString(DEF_CNT_SIG_B),		new stSub[] { 
					new stSub(m_rm.GetString(DEF_STD_IN), 2, new stOut[] { 
						new stOut(m_rm.GetString(DEF_STD_OUT), new stAtter((uint)Driver.eTansi.eStd, ID_CNT_SIG_B, ID_STD_IN, ID_STD_OUT, 3)), 
						new stOut(m_rm.GetString(DEF_PWM_OUT), new stAtter((uint)Driver.eTansi.ePwm, ID_CNT_SIG_B, ID_STD_IN, ID_PWM_OUT, 4)),
						new stOut(m_rm.GetString(DEF_PLS_OUT), new stAtter((uint)Driver.eTansi.ePlsOut, ID_CNT_SIG_B, ID_STD_IN, ID_PLS_OUT, 5)) }),
					new stSub(m_rm.GetString(DEF_MKR), 2, new stOut[] { 
						new stOut(m_rm.GetString(DEF_STD_OUT), new stAtter((uint)Driver.eTansi.eStd, ID_CNT_SIG_B, ID_MKR_IN, ID_STD_OUT, 0)), 
						new stOut(m_rm.GetString(DEF_PWM_OUT), new stAtter((uint)Driver.eTansi.ePwm, ID_CNT_SIG_B, ID_MKR_IN, ID_PWM_OUT, 1)),
						new stOut(m_rm.GetString(DEF_PLS_OUT), new stAtter((uint)Driver.eTansi.ePlsOut, ID_CNT_SIG_B, ID_MKR_IN, ID_PLS_OUT, 2)) }) 
					}) 
				});

			// ptr2SignalA2 and ptr2SignalB2 hold the same entries as ptr2SignalA and ptr2SignalB
			// but are built as separate objects.
			ptr2SignalA2 = new stPtrMain(new stPtr[] { 
				new stPtr(m_rm.GetString(DEF_CNT_SIG_A),		new stSub[] { 
					new stSub(m_rm.GetString(DEF_STD_IN), 1, new stOut[] { 
						new stOut(m_rm.GetString(DEF_STD_OUT), new stAtter((uint)Driver.eTansi.eCntA, ID_CNT_SIG_A, ID_STD_IN, ID_STD_OUT, 0)), 
						new stOut(m_rm.GetString(DEF_SAM_OUT), new stAtter((uint)Driver.eTansi.eCntA, ID_CNT_SIG_A, ID_STD_IN, ID_SAM_OUT, 1)) }),
					new stSub(m_rm.GetString(DEF_PRILOAD), 1, new stOut[] { 
						new stOut(m_rm.GetString(DEF_STD_OUT), new stAtter((uint)Driver.eTansi.eCntA, ID_CNT_SIG_A, ID_PRILOAD_IN, ID_STD_OUT, 2)), 
						new stOut(m_rm.GetString(DEF_SAM_OUT), new stAtter((uint)Driver.eTansi.eCntA, ID_CNT_SIG_A, ID_PRILOAD_IN, ID_SAM_OUT, 3)) }),
					new stSub(m_rm.GetString(DEF_PRISTROBE), 1, new stOut[] { 
						new stOut(m_rm.GetString(DEF_STD_OUT), new stAtter((uint)Driver.eTansi.eCntA, ID_CNT_SIG_A, ID_PRISTROBE_IN, ID_STD_OUT, 4)), 
						new stOut(m_rm.GetString(DEF_SAM_OUT), new stAtter((uint)Driver.eTansi.eCntA, ID_CNT_SIG_A, ID_PRISTROBE_IN, ID_SAM_OUT, 5)) }) 
					}) 
				});

			ptr2SignalB2 = new stPtrMain(new stPtr[] { 
				new stPtr(m_rm.GetString(DEF_CNT_SIG_B),		new stSub[] { 
					new stSub(m_rm.GetString(DEF_STD_IN), 2, new stOut[] { 
						new stOut(m_rm.GetString(DEF_STD_OUT), new stAtter((uint)Driver.eTansi.eStd, ID_CNT_SIG_B, ID_STD_IN, ID_STD_OUT, 3)), 
						new stOut(m_rm.GetString(DEF_PWM_OUT), new stAtter((uint)Driver.eTansi.ePwm, ID_CNT_SIG_B, ID_STD_IN, ID_PWM_OUT, 4)),
						new stOut(m_rm.GetString(DEF_PLS_OUT), new stAtter((uint)Driver.eTansi.ePlsOut, ID_CNT_SIG_B, ID_STD_IN, ID_PLS_OUT, 5)) }),
					new stSub(m_rm.GetString(DEF_MKR), 2, new stOut[] { 
						new stOut(m_rm.GetString(DEF_STD_OUT), new stAtter((uint)Driver.eTansi.eStd, ID_CNT_SIG_B, ID_MKR_IN, ID_STD_OUT, 0)), 
						new stOut(m_rm.GetString(DEF_PWM_OUT), new stAtter((uint)Driver.eTansi.ePwm, ID_CNT_SIG_B, ID_MKR_IN, ID_PWM_OUT, 1)),
						new stOut(m_rm.GetString(DEF_PLS_OUT), new stAtter((uint)Driver.eTansi.ePlsOut, ID_CNT_SIG_B, ID_MKR_IN, ID_PLS_OUT, 2)) }) 
					}) 
				});


			// 本ドライバのターミナル格納データは下記の様な構成になって居ます
			// 
			//  高速４チャンネルドライバの場合
			//  
			//  ドライバ
			//      |
			//      |--ノード１（ 高速４チャンネル ）
			//      |      |
			//      |      |--標準入力ターミナル
			//      |      |--変数  bit
			//      |      |--入出力  　  i
			//      |      |--コメント
			//      |      ・
			//      |      ・
			//      |      ・ 
			//      |      
			//      |--ノード２（ パルス基板 ）
			//      |      |
			//      |      |--標準出力ターミナル
			//      |      |--変数  bit
			//      |      |--入出力  　  o
			//      |      |--コメント
			//      |      ・
			//      |      ・
			//      |      ・ 
			//      |      
			//      |--ノード３（ 標準入力 ）
			//      |      |
			//      |      |--標準入力ターミナル
			//      |      |--変数  bit
			//      |      |--入出力  　  i
			//      |      |--変数  int
			//      |      |--入出力  　  i
			//      |      |--コメント
			//      |      ・
			//      |      ・
			//      |      ・ 
			//      |      
            //......注　ノードの種別を確定する場合は　MdlAttを使用してください
			
			DispDat = new stPtrMain[3][];
			// Row 0 has the single function set on all four channels, row 1 a counter A/B pair on
			// channels 1 and 2 with single sets on 3 and 4, and row 2 two counter pairs; the
			// driver's CHidx chooses the row.
			DispDat[0] = new stPtrMain[CHANNEL_MAX];
			DispDat[1] = new stPtrMain[CHANNEL_MAX];
			DispDat[2] = new stPtrMain[CHANNEL_MAX];
			// #### new
			DispDat[0][0] = ptrSinglA.Clone(); DispDat[0][1] = ptrSinglA.Clone(); DispDat[0][2] = ptrSinglA.Clone(); DispDat[0][3] = ptrSinglA.Clone();
			// Each cell gets its own Clone() call rather than sharing one reference with another
			// cell.
			DispDat[1][0] = ptr2SignalA.Clone(); DispDat[1][1] = ptr2SignalB.Clone(); DispDat[1][2] = ptrSinglA.Clone(); DispDat[1][3] = ptrSinglA.Clone();
			DispDat[2][0] = ptr2SignalA.Clone(); DispDat[2][1] = ptr2SignalB.Clone(); DispDat[2][2] = ptr2SignalA2.Clone(); DispDat[2][3] = ptr2SignalB2.Clone();
			// #### new end

		}   // public IodManager

		/// <summary>
		/// The finalizer runs on the GC's schedule; after it disposes the bitmaps, any Image
		/// previously returned by GetImage can no longer be drawn.
		/// </summary>
		~IodManager() {
			images[0].Dispose();
			images[1].Dispose();
			images[2].Dispose();
			images[3].Dispose();
			m_rm.ReleaseAllResources();
		}

		private Image LoadImage(string name) {
			Assembly a = Assembly.GetAssembly(this.GetType());
			// GetManifestResourceStream matches names case-sensitively, so the constructor's names
			// must match the embedded names exactly.
			return System.Drawing.Image.FromStream(a.GetManifestResourceStream(name));
		}
		/******************** コンストラクタ、デストラクタ ********************/

		/******************** ドライバの認識に関する実装 ********************/
		// ドライバ自身の名前
		public new static string _GetDriverName(CultureInfo ci) {
			// Static, so it cannot use the instance m_rm; it builds its own ResourceManager over
			// the same StringTbl and releases it after one lookup.
			Assembly a = Assembly.GetExecutingAssembly();

			string resName = String.Format("{0}.StringTbl", a.GetName().Name);
			ResourceManager m_rm = new ResourceManager(resName, a);

			string name = m_rm.GetString(DRV_NAME, ci);
			m_rm.ReleaseAllResources();
			return name;
		}
		/// <summary>
		/// The instance override delegates to the static method, so callers with or without an
		/// instance get the same name.
		/// </summary>
		public override string GetDriverName(CultureInfo ci) { return _GetDriverName(ci); }

		// ドライバを認識するために必要なデータ
		public new static IODriverIdentity _GetDriverIdentity() {
			return new IODriverIdentity((byte)DRV_TYPE, MAKER_NAME, false, MAKER_CODE, SUPPORT_TYPE);
		}

		// ドライバが思い通りに動作して良いものか確認する
		public new static bool _CheckDriver() { return true; }

		// 後始末
		public override void DisposeDriver() { }

		// 下請け
		public override IODriverIdentity GetDriverIdentity() {
			return IodManager._GetDriverIdentity();
		}
		/******************** ドライバの認識に関する実装 ********************/

		/******************** ターミナルツリーの構築に関する実装 ********************/
		// このドライバを使うツリー構造が何階層あるか
		public override int LevelCount { get { return LVL_COUNT; } }

		// 子供の数を返す
		public override int GetChildrenCount(int level, IONodeData[] chainOfData) {
			// データを持っていなかったら処理しない
			if (chainOfData == null) {
				// chainOfData must hold the node for the requested level and each level above it,
				// at least level + 1 entries; for level 1 that means the driver at [0] and the
				// module at [1]. The other tree callbacks repeat this check.
				throw new Exception("\"IONodeData[]\" should not null.");
			}

			// Index以下のデータを持ってなかったら処理しない
			if (chainOfData.Length < level + 1) {
				throw new Exception(String.Format(
					"The range of array is exceeded.\r\nThe size of \"IONodeData[]\" should be {0} or more.", level + 1));
			}

			int nRet;		// 返す値
			switch ((eLevel)level) {
				case eLevel.eLvlDrv:		// ドライバ
					// The as cast yields null when the node is not a Driver, and the call then
					// throws NullReferenceException.
					nRet = (chainOfData[level] as Driver).def_count(this);
					break;
				case eLevel.eLvlMdl:		// モジュール
					// Module counts depend on the driver node and on m_nBaseBoardID, so they
					// reflect the board only after SetModel or ChangeModel has run.
					nRet = (chainOfData[level] as Module).def_count(this, chainOfData[(int)eLevel.eLvlDrv] as Driver, m_nBaseBoardID);
					break;
				case eLevel.eLvlTrm:		// ターミナル
					nRet = DEF_TRM_CHILDS;
					break;
				default:
					nRet = 0;
					break;
			}
			return nRet;
		}

		// データインスタンスを作る
		public override IONodeData CreateNodeData(int level, int Index) {
			// Creates an empty node for one level; an unknown level returns null rather than
			// throwing.
			IONodeData nRet;		// 返す値
			switch ((eLevel)level) {
				case eLevel.eLvlDrv:		// ドライバ
					nRet = new Driver(Index);
					break;
				case eLevel.eLvlMdl:		// モジュール
					nRet = new Module(Index);
					break;
				case eLevel.eLvlTrm:		// ターミナル
					nRet = new Terminal(Index);
					break;
				default:
					nRet = null;
					break;
			}
			return nRet;
		}
		/// <summary>
		/// Same mapping, but each node is rebuilt from a serialized byte array; an unknown level
		/// again returns null.
		/// </summary>
		public override IONodeData CreateNodeData(int level, int Index, byte[] bytes) {
			IONodeData nRet;		// 返す値
			switch ((eLevel)level) {
				case eLevel.eLvlDrv:		// ドライバ
					nRet = new Driver(Index, bytes);
					break;
				case eLevel.eLvlMdl:		// モジュール
					nRet = new Module(Index, bytes);
					break;
				case eLevel.eLvlTrm:		// ターミナル
					nRet = new Terminal(Index, bytes);
					break;

				default:
					nRet = null;
					break;
			}
			return nRet;
		}

		// 初期化する(なるべくデフォルトを推奨。その情報がどっからくるかは、driver側で考える)
		public override bool SetDefaultToNode(int level, IONodeData[] chainOfData, int index) {
			// Fills one node with defaults, except that a module first tries to copy the bytes of
			// a matching module from m_rootNode so saved settings carry over; returns false only
			// for a level outside 0 to 2.
			if (chainOfData == null) {
				throw new Exception("\"IONodeData[]\" should not null.");
			}

			// Index以下の配列をもっていないとDefalutで初期化出来ない
			if (chainOfData.Length < level + 1) {
				throw new Exception(String.Format(
					"The range of array is exceeded.\r\nThe size of \"IONodeData[]\" should be {0} or more.", level + 1));
			}

			switch ((eLevel)level) {
				case eLevel.eLvlDrv:			// ドライバ
					(chainOfData[level] as Driver).Initialize(index);
					return true;
				case eLevel.eLvlMdl:
					{	// モジュール
						// ロードcommonと旧ドライバ形式のすりあわせ
						Driver drv = chainOfData[(int)eLevel.eLvlDrv] as Driver;
						// Modules 0 and 1 are copied by position when the saved tree has that many
						// children; otherwise they fall through to Initialize.
						if (m_rootNode != null && index == 0 && m_rootNode.Children.GetLength(0) >= 1) {
							// 標準0 がファイルに含まれている場合
							(chainOfData[level] as Module).SetDataByte(index,
								(m_rootNode.Children[0].Data as Module).GetBytes());
							return true;

						} else if (m_rootNode != null && index == 1 && m_rootNode.Children.GetLength(0) >= 2) {
							(chainOfData[level] as Module).SetDataByte(index,
								(m_rootNode.Children[1].Data as Module).GetBytes());
							return true;

						} else if (m_rootNode != null && index >= 2) {
							// Turns a module index into a channel number: index 2 starts at
							// channel 1, and each of channels 1 to 3 whose attribute is eStd
							// raises it by one. Example: index 2 with channel 1 eStd and channel 2
							// not gives nA = 1, then 2, and the channel 3 check is skipped because
							// nA < 3.
							uint nA = (uint)(index - 2 + 1);
							if (nA >= 1 && GetAtter(drv, 1).nTansi == (uint)Driver.eTansi.eStd) {
								++nA;
							}
							if (nA >= 2 && GetAtter(drv, 2).nTansi == (uint)Driver.eTansi.eStd) {
								++nA;
							}
							if (nA >= 3 && GetAtter(drv, 3).nTansi == (uint)Driver.eTansi.eStd) {
								++nA;
							}
							// The attribute is read from the current driver settings, so a saved
							// module is reused only when both its nChannelNo and its nTansiAtt
							// still match.
							uint nTansi = GetAtter(drv, nA).nTansi;

							// Returns on the first matching saved module; if none matches, the
							// loop ends and the module is initialized below.
							for (int i = 0; i < m_rootNode.Children.GetLength(0); i++) {
								if ((m_rootNode.Children[i].Data as Module).nChannelNo == nA
									&& nTansi == (m_rootNode.Children[i].Data as Module).nTansiAtt) {
									(chainOfData[level] as Module).SetDataByte(index,
										(m_rootNode.Children[i].Data as Module).GetBytes());
									return true;
								}
							}
						}

						(chainOfData[level] as Module).Initialize(drv, index, this);
						// Reached when there is no saved tree, no matching module, or index 0 or 1
						// without a counterpart.
						return true;
					}
				// Terminal defaults depend on both parent nodes, which must already be in
				// chainOfData at positions 0 and 1.
				case eLevel.eLvlTrm:			// ターミナル
					(chainOfData[level] as Terminal).Initialize(this, chainOfData[(int)eLevel.eLvlDrv] as Driver,
								chainOfData[(int)eLevel.eLvlMdl] as Module, index);
					return true;

			}
			return false;
		}

		// ドライバのセットアップを行う
		public override bool ShowDriverSetup(Control parentControl, IOTreeNode rootNode) {
			// Clear runs first so a page from an earlier call is removed and disposed before the
			// new page is added.
			if (rootNode == null) {
				throw new Exception("\"rootNode\" should not null.");
			}

			// 準備をする
			Clear();

			m_rootNode = rootNode;
			gtabPage = parentControl;

			// 画面を配置する
			setupPage = new usSetupPage(parentControl, this);
			// The page receives this manager and becomes a child of parentControl, which Clear
			// later empties completely.
			parentControl.Controls.Add(setupPage);

			return true;
		}

		// 中身を最新にする
		public override void Reload(int drvid) {
			// Has no effect before ShowDriverSetup or after Clear; otherwise it fetches the tree
			// for the driver ID from the host, then redraws the page.
			if (setupPage == null) return;

			// 中身をリロードして表示
			m_rootNode = NeedToGetIOTree(drvid);
			setupPage.DispData();
		}

		// 終わりの始末
		public override bool Clear() {
			// Removes every control from the parent, not only the setup page, then disposes the
			// page; a second call does nothing because setupPage is already null.
			if (setupPage != null) {
				gtabPage.Controls.Clear();

				m_rootNode = null;
				setupPage.Dispose();
				setupPage = null;
			}

			return true;
		}

		// 表示用に、適した文字列数を返してもらう
		public override string GetCaption(int level, IONodeData[] chainOfData, CaptionType type) {
			// データを持っていなかったら処理しない
			if (chainOfData == null) {
				throw new Exception("\"IONodeData[]\" should not null.");
			}

			// Index以下のデータをもっていないとCaptionがつけられない
			if (chainOfData.Length < level + 1) {
				throw new Exception(String.Format(
					"The range of array is exceeded.\r\nThe size of \"IONodeData[]\" should be {0} or more.", level + 1));
			}

			// Each data object builds its own caption; modules also need their driver, and
			// terminals also need the DispDat table built in the constructor.
			switch ((eLevel)level) {
			case eLevel.eLvlDrv:			// ドライバ
				return (chainOfData[level] as Driver).GetCaption(type);
			case eLevel.eLvlMdl:			// モジュール
				return (chainOfData[level] as Module).GetCaption(type, chainOfData[(int)eLevel.eLvlDrv] as Driver);
			case eLevel.eLvlTrm:			// ターミナル
				return (chainOfData[2] as Terminal).GetCaption(type,
										DispDat,
										chainOfData[0] as Driver,
										chainOfData[1] as Module);
			default:
				return string.Empty;
			}
		}

		// IEC アドレス指定
		public override string GetIECAddress(int level, IONodeData[] chainOfData) {
			// データを持っていなかったら処理しない
			if (chainOfData == null) {
				throw new Exception("\"IONodeData[]\" should not null.");
			}

			// Index以下のデータをもっていないとCaptionがつけられない
			if (chainOfData.Length < level + 1) {
				throw new Exception(String.Format(
					"The range of array is exceeded.\r\nThe size of \"IONodeData[]\" should be {0} or more.", level + 1));
			}

			// Only terminals get an address; every other level returns an empty string.
			StringBuilder str = new StringBuilder();
			if (level == 2) {
				Module mdl = chainOfData[1] as Module;
				Terminal trm = chainOfData[2] as Terminal;
				string sIo = null;
				// Any direction other than IN, including NON, gives Q, and any variable type other
				// than BIT gives W.
				if (trm.GetInOutType(mdl) == eIoInOutType.IN) {
					sIo = TRM_IN_NAME;
				} else {
					sIo = TRM_OUT_NAME;
				}

				string sVar = null;
				if (trm.GetVarType(mdl) == eIoVarType.BIT) {
					sVar = TRM_BIT_NAME;
				} else {
					sVar = TRM_INT_NAME;
				}

				// Builds %, the direction and size letters, then driver ID, module ID and display
				// number, with module and number padded to two digits; an input bit terminal with
				// driver 1, module 3 and dispno 5 gives %IX.1.03.05.
				str.AppendFormat("%{0}{1}.{2}.{3:d2}.{4:d2}", sIo, sVar,
										(chainOfData[0] as Driver).ID,
										mdl.ID,
										trm.dispno(mdl));

				return str.ToString();
			}
			return String.Empty;
		}

		// 画像
		public override Image GetImage(int level, IONodeData[] chainOfData) {
			// データを持っていなかったら処理しない
			if (chainOfData == null) {
				throw new Exception("\"IONodeData[]\" should not null.");
			}

			// Index以下のデータをもっていないとCaptionがつけられない
			if (chainOfData.Length < level + 1) {
				throw new Exception(String.Format(
					"The range of array is exceeded.\r\nThe size of \"IONodeData[]\" should be {0} or more.", level + 1));
			}

			// Each of levels 0 to 2 returns images[level], whatever the terminal's IsUseVarID; the
			// returned Image is the shared field, not a copy, and the finalizer disposes it.
			switch (level) {
				case (int)eLevel.eLvlDrv:		// ドライバ
					return images[level];
				case (int)eLevel.eLvlMdl:		// モジュール
					return images[level];
				case (int)eLevel.eLvlTrm:		// ターミナル
					if ((chainOfData[2] as Terminal).IsUseVarID == false) {
						return images[level];
					} else {
						return images[level];
					}
				default:
					return null;
			}
		}

		// ターミナルの入出力タイプを得る
		public override bool GetTerminalType(int level, IONodeData[] chainOfData, out eIoVarType vartype, out eIoInOutType iotype) {
			// データを持っていなかったら処理しない
			if (chainOfData == null) {
				throw new Exception("\"IONodeData[]\" should not null");
			}

			// Only the terminal level reports types; the module at position 1 is needed to resolve
			// the terminal's types, so all three entries must be present. Other levels set both
			// outputs to NON and return false.
			if (level == (int)eLevel.eLvlTrm) {
				// Index以下のデータをもっていない
				if (chainOfData.Length < 3) {
					throw new Exception(String.Format(
						"The range of array is exceeded.\r\nThe size of \"IONodeData[]\" should be {0} or more.", level + 1));
				}

				Module mdl = chainOfData[(int)eLevel.eLvlMdl] as Module;
				Terminal trm = chainOfData[level] as Terminal;

				vartype = trm.GetVarType(mdl);
				iotype = trm.GetInOutType(mdl);
				return true;
			} else {
				vartype = eIoVarType.NON;
				iotype = eIoInOutType.NON;
				return false;
			}
		}

		// レベル名
		public override string GetLevelName(int level) {
			// Names come from m_rm in the current UI culture, unlike GetDriverName, which takes a
			// culture.
			switch ((eLevel)level) {
				case eLevel.eLvlDrv:		// ドライバ
					return m_rm.GetString(DRV_LVL_NAME);
				case eLevel.eLvlMdl:		// モジュール
					return m_rm.GetString(MDL_LVL_NAME);
				case eLevel.eLvlTrm:		// ターミナル
					return m_rm.GetString(TRM_LVL_NAME);
				default:
					return String.Empty;
			}
		}

		// 割り当てられるべき変数の名前とかのエラー情報
		// 旧ドライバから持ってきました
		// ドライバ直下で異常を返した場合は、該当ドライバの全ターミナルが赤くなります
		public override int CheckError(int level, IONodeData[] chainOfData,
										eIoVarType vartype, eIoInOutType iotype, int numberOfArrayElements) {
			// データを持っていなかったら処理しない
			if (chainOfData == null) {
				throw new Exception("\"IONodeData[]\" should not null.");
			}

			// Index以下のデータをもっていないとCaptionがつけられない
			if (chainOfData.Length < level + 1) {
				throw new Exception(String.Format(
					"The range of array is exceeded.\r\nThe size of \"IONodeData[]\" should be {0} or more.", level + 1));
			}

			// The driver-level check reads every module of the driver from the tree fetched
			// through NeedToGetIOTree, not from chainOfData.
			if (level == (int)eLevel.eLvlDrv) {		// ドライバ
				// Reset first so a passing check leaves zero for GetErrorString.
				m_nTrueFreq = 0;
				decimal nMaxPLSOutFreq = 0M;
				uint nPlsChannelCount = 0;
				uint nHiChannelCount = 0;

				Driver drv = chainOfData[(int)eLevel.eLvlDrv] as Driver;
				IOTreeNode nodeSrc;
				nodeSrc = NeedToGetIOTree(drv.ID);

				// Counts pulse-output modules and keeps their highest output frequency, and counts
				// counter modules (eSanp or eCntA); modules of other types are not counted.
				for (int i = 0; i < nodeSrc.Children.Length; i++) {
					Module mdl = nodeSrc.Children[i].Data as Module;
					if (mdl.nTansiAtt == (uint)Driver.eTansi.ePlsOut) {
						nPlsChannelCount++;
						if ((decimal)mdl.nPLS_OutFreq > nMaxPLSOutFreq)
							nMaxPLSOutFreq = (decimal)mdl.nPLS_OutFreq;		// MAX吐き出し周波数を得る
					} else if (mdl.nTansiAtt == (uint)Driver.eTansi.eSanp || mdl.nTansiAtt == (uint)Driver.eTansi.eCntA) {
						nHiChannelCount++;
					}
				}

				if (nPlsChannelCount > 0) {
					// Half the period of the highest frequency, scaled by 10^7 and floored; 10000
					// gives 1 / 10000 / 2 × 10^7 = 500. A highest frequency of 0 makes the double
					// quotient infinite, and the decimal cast then throws OverflowException.
					nMaxPLSOutFreq = decimal.Floor((decimal)(1 / (double)nMaxPLSOutFreq / 2 * 1E+06 * 10));
					// Time needed on the same scale: 20 per counter channel and 55 per pulse
					// channel; two counters and one pulse channel give 40 + 55 = 95.
					decimal nMinPlsInterval = decimal.Floor(20 * nHiChannelCount + 5.5M * 10 * nPlsChannelCount);

					// Fails when the needed time exceeds the half period; m_nTrueFreq inverts the
					// formula above to the highest frequency that time allows, so 95 gives
					// floor(0.5 / 95 × 10^7) = 52631.
					if (nMinPlsInterval > nMaxPLSOutFreq) {
						m_nTrueFreq = decimal.Floor(0.5M * (1 / nMinPlsInterval) * 10 * 1000000);
						return ERR_PLS_SETTING;
					}
				}
			} else if (level == (int)eLevel.eLvlTrm) {

				Module mdl = chainOfData[(int)eLevel.eLvlMdl] as Module;
				Terminal trm = chainOfData[(int)eLevel.eLvlTrm] as Terminal;

				eIoInOutType tIoType = trm.GetInOutType(mdl);
				eIoVarType tVType = trm.GetVarType(mdl);

				// Terminal checks run in a fixed order and return the first failure: array
				// binding, then bit type, int type, then direction. A caller type of NON passes
				// both type checks, and a terminal direction other than IN or OUT accepts any
				// direction.
				if (numberOfArrayElements != 0) {
					return ERR_VAR_TYPE_ARY;
				}
				if (tVType == eIoVarType.BIT && vartype != eIoVarType.BIT && vartype != eIoVarType.NON) {
					return ERR_VAR_TYPE_BIT;
				}
				if (tVType == eIoVarType.INT && vartype != eIoVarType.INT && vartype != eIoVarType.NON) {
					return ERR_VAR_TYPE_INT;
				}

				if (tIoType == eIoInOutType.IN) {
					if (iotype == eIoInOutType.OUT) {
						return ERR_IO_TYPE_IN;
					}
				} else if ((tIoType == eIoInOutType.OUT) && iotype == eIoInOutType.IN) {
					return ERR_IO_TYPE_OUT;
				}
			}
			// 0 means no error; GetErrorString has no case for it.
			return VER_NUMBER;
		}

		// エラーコードをエラー文字列に変更
		public override string GetErrorString(int errorid, CultureInfo ci) {
			// Unknown codes, including 0, get a generic English text; the pulse-setting text uses
			// m_nTrueFreq, so it shows the value from the latest driver-level CheckError.
			switch (errorid) {
				case ERR_VAR_TYPE_BIT:
					return m_rm.GetString(ERR_VAR_TYPE_BIT_MSG, ci);

				case ERR_VAR_TYPE_INT:
					return m_rm.GetString(ERR_VAR_TYPE_INT_MSG, ci);

				case ERR_IO_TYPE_IN:
					return m_rm.GetString(ERR_IO_TYPE_IN_MSG, ci);

				case ERR_IO_TYPE_OUT:
					return m_rm.GetString(ERR_IO_TYPE_OUT_MSG, ci);

				case ERR_VAR_TYPE_ARY:
					return m_rm.GetString(ERR_VAR_TYPE_ARY_MSG, ci);

				case ERR_PLS_SETTING:
					return String.Format(m_rm.GetString(ERR_PLS_SETTING_MSG, ci), m_nTrueFreq.ToString());

				default:
					return String.Format("error({0}): some errors.", errorid);
			}
		}

		// ドライバのバージョン情報を表示する
		public override DialogResult AboutDialog(IWin32Window owner) {
			// Shows a fixed OK/Cancel box and returns whichever button the user pressed.
			return MessageBox.Show(owner, "About V0.0.0", "LT TypeA",
								MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
		}
		/******************** ターミナルツリーの構築に関する実装 ********************/

		/******************** 各モジュールの装着状態を認識して割りあて "属性値"を返す ********************/
		public stAtter GetAtter(Driver drv, uint nChannel) {
			int nFunc = drv.nGpFunc1;		// 0 で初期化しない (th-1_attr 割り付け 1 ch にならないため、初期化しな

			// Channels 1 to 4 pick nGpFunc1 to nGpFunc4; the result is then looked up in the
			// DispDat cell for the driver's CHidx and that channel.
			switch (nChannel) {
				case 1: nFunc = drv.nGpFunc1; break;
				case 2: nFunc = drv.nGpFunc2; break;
				case 3: nFunc = drv.nGpFunc3; break;
				case 4: nFunc = drv.nGpFunc4; break;
			}

			// FuncNo2Idx picks the top-level entry; a negative sub-index from FuncNo2SubIdx is
			// replaced by 0. idxSub is assigned inside its own initializer, which C# allows
			// because the assignment happens before the comparison reads it.
			int idxPtr = DispDat[drv.CHidx][nChannel - 1].FuncNo2Idx(nFunc);
			int idxSub = (idxSub = DispDat[drv.CHidx][nChannel - 1].FuncNo2SubIdx(nFunc)) < 0 ? 0 : idxSub;
			// The sub-entry's nOutType chooses the attribute: for eMultipleOut the sampling flag
			// picks eSampOut or eStdOut, for eSelOut FuncNo2OutIdx gives the index, and any other
			// type uses eStdOut.
			if (DispDat[drv.CHidx][nChannel - 1].ptrs[idxPtr].subs[idxSub].nOutType == (int)eOutTypes.eMultipleOut) {
				bool bSam = DispDat[drv.CHidx][nChannel - 1].FuncNo2Sam(nFunc);
				int idx = bSam == true ? (int)eAttrIdx.eSampOut : (int)eAttrIdx.eStdOut;
				return DispDat[drv.CHidx][nChannel - 1].ptrs[idxPtr].subs[idxSub].outs[idx].att;
			} else if (DispDat[drv.CHidx][nChannel - 1].ptrs[idxPtr].subs[idxSub].nOutType == (int)eOutTypes.eSelOut) {
				int idxOut = DispDat[drv.CHidx][nChannel - 1].FuncNo2OutIdx(nFunc);

				return DispDat[drv.CHidx][nChannel - 1].ptrs[idxPtr].subs[idxSub].outs[idxOut].att;
			} else {
				return DispDat[drv.CHidx][nChannel - 1].ptrs[idxPtr].subs[idxSub].outs[(int)eAttrIdx.eStdOut].att;
			}
		}

		public override bool SetModel(int baseboardID) {
			// Records the ID and accepts any value; nodes that already exist are not changed.
			m_nBaseBoardID = baseboardID;

			return true;
		}

		public override bool ChangeModel(int baseboardID, IONodeData oldRootNode, out IONodeData newRootNode) {
			newRootNode = null;
			// Moving between LT3201A and any LT33xx board clones the old root into newRootNode; a
			// change within the same group leaves newRootNode null. Unknown IDs return false and
			// leave m_nBaseBoardID as it was.
			if (baseboardID == BBID_LT3201A) {
				// 200kHz
				if (m_nBaseBoardID == BBID_LT3300L ||
					m_nBaseBoardID == BBID_LT3301L ||
					m_nBaseBoardID == BBID_LT3300S) {
					// モデル変更
					m_nBaseBoardID = baseboardID;
					newRootNode = oldRootNode.Clone();
				} else {
					m_nBaseBoardID = baseboardID;
				}
				return true;
			} else if (baseboardID == BBID_LT3300L ||
					   baseboardID == BBID_LT3301L ||
					   baseboardID == BBID_LT3300S) {
				// 2/4 MHz
				if (m_nBaseBoardID == BBID_LT3201A) {
					// モデル変更
					m_nBaseBoardID = baseboardID;
					newRootNode = oldRootNode.Clone();
				} else {
					m_nBaseBoardID = baseboardID;
				}
				return true;
			} else {
				return false;
			}
		}

		public override bool CanChangeModel(int baseboardID, IONodeData rootNode, IWin32Window owner, CultureInfo ci) {
			// Only a change to LT3201A from an LT33xx board can be refused; every other known
			// combination returns true, and unknown IDs return false. When it refuses, this method
			// shows the dialog itself.
			if (baseboardID == BBID_LT3201A) {
				// 200kHz
				if (m_nBaseBoardID == BBID_LT3300L ||
					m_nBaseBoardID == BBID_LT3301L ||
					m_nBaseBoardID == BBID_LT3300S) {

					// Reads modules 0 and 1 of the tree found by rootNode.ID; both loops reach
					// terminal 15, so each of these modules needs at least 16 terminals, or the
					// indexing throws.
					IOTreeNode node = NeedToGetIOTree(rootNode.ID);

					// ファンクション２、３は無いのでファンクション０、１のみでやる！
					Module mdl1 = node.Children[0].Data as Module;
					// Checked only when module 0 is in bit form: terminals 12 to 15 are collected,
					// and any one that holds a variable blocks the change.
					if (mdl1.nInOutType == STD_INOUT_TYP_BIT) {
						// 標準入出力でターミナル使ってるか可視
						int nElemCount1 = DEF_STD_STD_IN_BIT_TRM_NUM - DEF_CMP_STD_IN_BIT_TRM_NUM;	// 標準入力で追加される入力ビット数
						Terminal[] trmAry = new Terminal[nElemCount1];
						for (int i = 0; i < nElemCount1; i++) {
							trmAry[i] = node.Children[0].Children[i + DEF_CMP_STD_IN_BIT_TRM_NUM].Data as Terminal;	// ０番目のモジュールの１２番めのターミナルから
						}

						bool canMoveGo = true;	// 動けるかどうか
						for (int i = 0; i < nElemCount1; i++) {
							if (trmAry[i].IsExistVar() == true) {
								canMoveGo = false;
								break;
							}
						}
						if (canMoveGo == false) {
							// 変更しようとしてるよ
							MessageBox.Show(owner
								, m_rm.GetString(ERR_TYPE_CHANGE, ci)
								, m_rm.GetString(ERR_TYPE_CHANGE_TITLE), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							return false;
						}
						// end if
					}
					// end if

					Module mdl2 = node.Children[1].Data as Module;
					// Same check for module 1, over terminals 6 to 15.
					if (mdl2.nInOutType == STD_INOUT_TYP_BIT) {
						// 標準出力でターミナル使ってるか可視
						int nElemCount2 = DEF_STD_STD_OUT_BIT_TRM_NUM - DEF_CMP_STD_OUT_BIT_TRM_NUM;	// 標準出力で追加される出力ビット数
						Terminal[] trmAry = new Terminal[nElemCount2];
						for (int i = 0; i < nElemCount2; i++) {
							trmAry[i] = node.Children[1].Children[i + DEF_CMP_STD_OUT_BIT_TRM_NUM].Data as Terminal;	// 1番目のモジュールの６番目のターミナルから
						}

						bool canMoveGo = true;	// 動けるかどうか
						for (int i = 0; i < nElemCount2; i++) {
							if (trmAry[i].IsExistVar() == true) {
								canMoveGo = false;
								break;
							}
						}
						if (canMoveGo == false) {
							// 変更しようとしてるよ
							MessageBox.Show(owner
								, m_rm.GetString(ERR_TYPE_CHANGE)
								, m_rm.GetString(ERR_TYPE_CHANGE_TITLE), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							return false;
						}
						// end if
					}
					return true;
				} else {
					return true;
				}
			} else if (baseboardID == BBID_LT3300L ||
					   baseboardID == BBID_LT3301L ||
					   baseboardID == BBID_LT3300S) {
				// 2/4 MHz
				if (m_nBaseBoardID == BBID_LT3201A) {
					return true;
				} else {
					return true;
				}
			} else {
				return false;
			}
		}

		/// <summary>
		/// This override and the two config methods below only call the base, so configuration
		/// storage behaves as in IodManagerBase.
		/// </summary>
		public override string ConfigFilename {
			get { return base.ConfigFilename; }
			set { base.ConfigFilename = value; }
		}
		
		public override byte[] GetConfigData() {
			return base.GetConfigData();
		}

		public override bool SetConfigData(byte[] data) {
			return base.SetConfigData(data);
		}

		/******************** 命令追加実装 ********************/

		public static IODriverInstructionInfo[] GetInstructionInfo(CultureInfo ci) {
			// Returns null, not an empty array, for every culture.
			return null;
		}

		/******************** 命令追加関係 ********************/

		public override int GetExtenalIoBoardID(int baseboardID, long supportMachineType) {
			// Returns 0 for any board ID and machine type.
			return 0;	// 外部IO基板出力なし
		}
	}
	#endregion
}
