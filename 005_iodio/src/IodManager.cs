/*
 * Implements a hardware I/O driver for the host's I/O configuration tool on top of IodManagerBase,
 * describing a two-level node tree: one driver node (level 0) with terminal nodes beneath it
 * (level 1). The host passes a chainOfData array indexed by level, so chainOfData[0] is always the
 * Driver and chainOfData[1] the Terminal. The driver's input and output variable types decide the
 * tree's shape, and captions, IEC addresses and type checks follow that same shape.
 * ShowDriverSetup, Reload and Clear manage one SetupPage at a time, and localized text comes from
 * the StringTbl resources held in m_rm.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Globalization;
using BradeVel.IODriver.Library;
using System.Drawing;
using System.Reflection;
using System.Resources;

namespace iodio
{
	/// <summary>
	/// iodio ドライバ
	/// </summary>
	public class IodManager : IodManagerBase
	{
    // type
		enum eLevel
		{
			/// <summary>
			/// Numeric value is both the tree depth and the index into chainOfData and images.
			/// </summary>
			eLvlDrv = 0,
			eLvlTrm = 1
		}
		// level count
		private const int LVL_COUNT = 2;
		// drive type
		private const int DRV_TYPE = 1;
		// construction company
		private const string MAKER_NAME = "KESTREL";
		// device code
		private const string MAKER_CODE = "811110";
		// cpu type supported
		private const long SUPPORT_TYPE = 0L;
		// driver name
		private const string DRV_NAME = "DriverName";
		// each level name
		private const string DRV_LVL_NAME = "Level0Name";
		private const string TRM_LVL_NAME = "Level1Name";
		// default child node num.
		private const int DEF_DRV_CHILDS = 8;
		// default child node num.
		private const int DEF_TRM_CHILDS = 0;
		// default name.
		// terminal in name 
		private const string TRM_IN_NAME = "I";
		// terminal out name
		private const string TRM_OUT_NAME = "Q";
		// terminal bit variable name
		private const string TRM_BIT_NAME = "X";
		// terminal int variable name
		private const string TRM_INT_NAME = "W";

		/// <summary>
		/// IN_COUNT and OUT_COUNT are the bit-mode terminal counts. Terminal IDs 0 to 5 are inputs
		/// and IDs 6 and 7 are outputs.
		/// </summary>
		public const int BIT_ON = 0;
		public const int INT_ON = 1;
		public const int BIT_TYPE = 0;
		public const int INT_TYPE = 1;
		public const int IN_TYPE = 0;
		public const int OUT_TYPE = 1;
		public const int IN_COUNT = 6;
		public const int OUT_COUNT = 2;
		// variable type codes of the library (bit / word)
		internal const int IO_VAR_BIT = 0x1001;
		/// <summary>
		/// Library codes compared against Driver.nInType, Driver.nOutType and Terminal.VarType
		/// after casting them to int.
		/// </summary>
		internal const int IO_VAR_WORD = 0x2001;
		// in/out type codes of the library
		internal const int IO_DIR_IN = 1;
		/// <summary>
		/// These are cast to eIoInOutType and compared with Terminal.IoType in CheckError.
		/// </summary>
		internal const int IO_DIR_OUT = 2;
		// error type
		private const int ERR_VAR_BIT = 1;
		/// <summary>
		/// Error IDs returned by CheckError and mapped back by GetErrorString. Zero means no error,
		/// so these must stay nonzero and distinct.
		/// </summary>
		private const int ERR_VAR_INT = 2;
		private const int ERR_IO_TYPE_IN = 3;
		private const int ERR_IO_TYPE_OUT = 4;
		private const int ERR_VAR_TYPE_ARY = 5;
		// error messages
		private const string ERR_VAR_TYPE_BIT_MSG = "Error001";
		/// <summary>
		/// These are keys into the StringTbl resources, not the message text itself.
		/// </summary>
		private const string ERR_VAR_TYPE_INT_MSG = "Error002";
		private const string ERR_IO_TYPE_IN_MSG = "Error003";
		private const string ERR_IO_TYPE_OUT_MSG = "Error004";
		private const string ERR_VAR_TYPE_ARY_MSG = "Error005";
		// setup page
		private SetupPage setupPage = null;
		/// <summary>
		/// The parent control is kept so Clear can empty the controls that SetupPage moved onto it.
		/// </summary>
		private Control gtabPage = null;
		// string resource
		public ResourceManager m_rm = null;
		// images
		private Image[] images = new Image[3];


		/// <summary>
		/// constructor
		/// </summary>
		public IodManager():
			base()
		{
			// The resource base name is the assembly name plus ".StringTbl", e.g.
			// "iodio.StringTbl" for an assembly named iodio. Only the driver and terminal slots of
			// images are filled; the third slot stays null.
			Assembly assembly = Assembly.GetExecutingAssembly();
			string rsName = string.Format("{0}.StringTbl", assembly.GetName().Name);
			m_rm = new ResourceManager(rsName, assembly);
			// driver icon image data
			images[(int)IodManager.eLevel.eLvlDrv] = LoadImage("iodio.bmps.driver.bmp");
			// terminal icon image data
			images[(int)IodManager.eLevel.eLvlTrm] = LoadImage("iodio.bmps.terminal.bmp");
		}


		/// <summary>
		/// 入力された画像データ名から画像データを読み込む
		/// </summary>
		/// <param name="name">画像データ名</param>
		/// <returns>画像データ</returns>
		private Image LoadImage(string name)
		{
			// Names must match the embedded resource names exactly, including the namespace and
			// folder prefix.
			Assembly assembly = Assembly.GetAssembly(GetType());
			return Image.FromStream(assembly.GetManifestResourceStream(name));
		}


		/// <summary>
		/// 静的メソッド．
		/// ドライバ名称取得．<br>
		/// IODioドライバ名を返す．
		/// </summary>
		/// <param name="ci">表示する言語</param>
		/// <returns>IODioドライバ名</returns>
		static public string _GetDriverName(CultureInfo ci)
		{
			// Being static, this needs no instance, so it builds its own ResourceManager instead
			// of using m_rm.
			Assembly assembly = Assembly.GetExecutingAssembly();
			string rsName = string.Format("{0}.StringTbl", assembly.GetName().Name);
			ResourceManager rm = new ResourceManager(rsName, assembly);
			// ResourceManager.GetString returns null when the key is absent for the culture and
			// its fallbacks.
			string drvName = rm.GetString(DRV_NAME, ci);
			rm = null;
			return drvName;
		}


		/// <summary>
		/// ドライバ名称取得．<br>
		/// IODioドライバ名を返す．
		/// </summary>
		/// <param name="ci">表示する言語</param>
		/// <returns>IODioドライバ名</returns>
		public override string GetDriverName(CultureInfo ci)
		{
			// Delegates to the static version, so both paths give the same name.
			return _GetDriverName(ci);
		}


		/// <summary>
		/// 静的メソッド．
		/// ドライバ仕様情報取得．<br>
		/// DIOドライバの場合は「1」、アナログドライバの場合は「2」を返す．<BR>
		/// デバイスコードは6桁にする．↓のように桁数足らない場合は足りない桁数を「0」
		/// で前置して下さい．<BR>
		///     例）"1"   → "000001"　（１を返す！）<BR>
		/// </summary>
		/// <returns>IODioドライバ仕様情報</returns>
		static public IODriverIdentity _GetDriverIdentity()
		{
			// A new identity object is built on every call, from the fixed driver type 1 and the
			// six-digit maker code.
			return new IODriverIdentity(IodManager.DRV_TYPE,
																  IodManager.MAKER_NAME,
																  false,
																  IodManager.MAKER_CODE,
																  IodManager.SUPPORT_TYPE);
		}


		/// <summary>
		/// IODioドライバの動作確認するメソッド
		/// </summary>
		/// <remarks>
		/// IODioドライバを使用している時のみ起動する．
		/// IODioドライバが正しくコピーされて動作できる状態なら，trueを返す．
		/// 状態が異常ならfalseを返す．
		/// </remarks>
		/// <returns>IODioドライバが正しくコピーされて動作できる状態ならtrue</returns>
		static public bool _CheckDriver()
		{
			// No checks are made; it always reports the driver as usable.
			return true;
		}


		/// <summary>
		/// インスタンスを破棄する．<br>
		/// IIODriverインタフェースメソッド<br>
		/// ドライバを使用する場合は必ず呼び出される．
		/// </summary>
		/// <remarks>
		/// DIOドライバが管理するマネージャクラスのインスタンスが破棄されるときに呼ばれる．
		/// このドライバを使用しなくなった時点で呼び出されるので，このドライバが使用したシステム
		/// 資産を破棄する処理はここに記入すること．
		/// </remarks>
		public override void DisposeDriver()
		{
		}


		/// <summary>
		/// ドライバ仕様情報取得．<br>
		/// DIOドライバの場合は「1」、アナログドライバの場合は「2」を返す．<BR>
		/// デバイスコードは6桁にする．↓のように桁数足らない場合は足りない桁数を「0」
		/// で前置して下さい．<BR>
		///     例）"1"   → "000001"　（１を返す！）<BR>
		/// </summary>
		/// <returns>ドライバの仕様情報</returns>
		public override IODriverIdentity GetDriverIdentity()
		{
			// Delegates to the static version so instance and static callers agree.
			return IodManager._GetDriverIdentity();
		}
		/// <summary>
		/// 階層数取得
		/// </summary>
		/// <returns>階層数</returns>
		public override int LevelCount
		{
			get
			{
				// Two levels, matching eLevel and the two loaded images.
				return IodManager.LVL_COUNT;
			}
		}


		/// <summary>
		/// 子階層数取得
		/// </summary>
		/// <param name="level">子階層数取得を行う階層</param>
		/// <returns>子階層数</returns>
		/// <exception cref="System.Exception">IONodeDataの配列が階層数に対して不足している</exception>
		public override int GetChildrenCount(int level, IONodeData[] chainOfData )
		{
			// Every chain-based method starts with the same guards: the chain must be non-null and
			// hold at least level+1 entries, e.g. level 1 needs length 2.
			if (chainOfData == null ) {
				throw new System.Exception("\"IONodeData[]\" should not null.");
			}
			// chainOfDataが指定階層深さ+1必要
			if (chainOfData.Length < level + 1) {
				throw new System.Exception(
					string.Format("The range of array is exceeded.\r\nThe size of \"IONodeData[]\" should be {0} or more.",
					level + 1));
			}
			// A negative level passes the length check and reaches the default branch.
			switch ((IodManager.eLevel)level)
			{
				case IodManager.eLevel.eLvlDrv:
					Int32 childcount = 0;
					// Bit type adds one terminal per point, and word type adds one terminal for
					// the whole side. Examples: both bit gives 6+2=8, bit in with word out gives
					// 6+1=7, and both word gives 1+1=2. chainOfData[0] must be a Driver or the
					// cast throws.
					if ((int)((Driver)chainOfData[(int)IodManager.eLevel.eLvlDrv]).nInType == IodManager.IO_VAR_BIT)
						childcount += IodManager.IN_COUNT;
					else
						childcount += 1;
					if ((int)((Driver)chainOfData[(int)IodManager.eLevel.eLvlDrv]).nOutType == IodManager.IO_VAR_BIT)
						childcount += IodManager.OUT_COUNT;
					else
						childcount += 1;
					return childcount;


				case IodManager.eLevel.eLvlTrm:
					// Terminals are leaves, so they have no children.
					return IodManager.DEF_TRM_CHILDS;

				default:
					// Unknown levels also report no children.
					return IodManager.DEF_TRM_CHILDS;
			}
		}


		/// <summary>
		/// 未配置ノードを作る
		/// </summary>
		/// <remarks>IONodeDataクラスを継承したクラスのインスタンスを積出す．</remarks>
		/// <param name="level">ノードの種類を示す階層</param>
		/// <param name="index">ノードの配列内のIDないし番号．0はじまり．</param>
		/// <returns>生成したノードのオブジェクト</returns>
		public override IONodeData CreateNodeData(int level, int index)
		{
			// Unknown levels yield null, which the caller has to handle.
			switch ((IodManager.eLevel)level)
			{
				case IodManager.eLevel.eLvlDrv:
					return new Driver(index);

				case IodManager.eLevel.eLvlTrm:
					return new Terminal(index);

				default:
					return null;
			}
		}

		/// <summary>
		/// Overload that rebuilds a node from stored bytes; the byte layout belongs to the Driver
		/// and Terminal constructors.
		/// </summary>
		public override IONodeData CreateNodeData(int level, int index, byte[] bytes)
		{
			switch ((IodManager.eLevel)level)
			{
				case IodManager.eLevel.eLvlDrv:
					return new Driver(index, bytes);

				case IodManager.eLevel.eLvlTrm:
					return new Terminal(index, bytes);

				default:
					return null;
			}
		}


		/// <summary>
		/// 暫定ノードにデフォルトデータを設定する
		/// </summary>
		/// <remarks>IONodeDataクラスを継承したクラスのインスタンスを積出す．</remarks>
		/// <param name="level">ノードの種類を示す階層</param>
		/// <param name="chainOfData">ノードのデータ。indexで示す対象ノードの1つ上の階層ノードからチェインしたもの</param>
		/// <param name="index">ノードの配列内のIDないし番号。0はじまり。</param>
		/// <exception cref="System.Exception">chainOfDataが現階層まで設定されていない場合がある</exception>
		/// <returns>生成したノードのオブジェクト</returns>
		public override bool SetDefaultToNode(int level, IONodeData[] chainOfData, int index)
		{
			if (chainOfData == null ) {
				throw new System.Exception("\"IONodeData[]\" should not null.");
			}
			// chainOfDataが1段以上必要(指定階層deepの場合はそれ以上)
			if (chainOfData.Length < level + 1) {
				throw new System.Exception(
					string.Format("The range of array is exceeded.\r\nThe size of \"IONodeData[]\" should be {0} or more.",
					level + 1));
			}
			// Unlike the other methods, the node being initialized is chainOfData[level] itself. A
			// terminal also receives chainOfData[0], its parent driver, along with index.
			switch ((IodManager.eLevel)level)
			{
				case IodManager.eLevel.eLvlDrv:
					((Driver)chainOfData[level]).Initialize(index);
					break;
				case IodManager.eLevel.eLvlTrm:
					((Terminal)chainOfData[level]).Initialize(chainOfData[0], index);
					break;
				default:
					// Unknown levels are reported by returning false rather than by throwing.
					return false;
			}
			return true;
		}


		/// <summary>
		/// GUIの設定を行う
		/// </summary>
		/// <remarks>GUIの設定を行う．</remarks>
		/// <param name="parentControl">タブページ</param>
		/// <returns>生成できたらtrue</returns>
		/// <exception cref="System.Exception">必要なインスタンスがnull</exception>
		public override bool ShowDriverSetup(Control parentControl, IOTreeNode rootNode)
		{
			// The null check runs before Clear, so an invalid call leaves any existing page in
			// place.
			if (rootNode == null) {
				throw new System.Exception("\"rootNode\" should not null.");
			}
			// 再度呼び出された場合の処理
			Clear();
			// Clear has already disposed any earlier page, so repeated calls keep only one page.
			// The SetupPage constructor moves its controls onto parentControl, which is why
			// gtabPage is stored for Clear.
			setupPage = new SetupPage(parentControl, this, rootNode);
			gtabPage = parentControl;
			// The constructor only stores the node; assigning it through the property runs
			// DisplayData and fills in the label.
			setupPage.RootNode = rootNode;
			return true;

		}


		/// <summary>
		/// デバイスの再登録
		/// </summary>
		/// <param name="drvid">デバイスID</param>
		public override void Reload(int drvid)
		{
			// Does nothing before ShowDriverSetup or after Clear.
			if (setupPage == null) {
				return;
			}
			// Fetches the current tree from the base class; assigning it redraws the summary.
			setupPage.RootNode = NeedToGetIOTree(drvid);
		}


		/// <summary>
		/// GUIの設定をクリアする
		/// </summary>
		/// <remarks>GUIの設定をクリアする．</remarks>
		/// <returns>処理成否 常にtrue</returns>
		public override bool Clear()
		{
			// RootNode is set to null first, and DisplayData returns early on null. The parent's
			// controls are then cleared (all of them, not only the page's) before the form is
			// disposed.
			if (setupPage != null) {
				setupPage.RootNode = null;
				gtabPage.Controls.Clear();
				setupPage.Dispose();
				setupPage = null;
			}
			// The result is always true.
			return true;
		}


		/// <summary>
		/// ノードからキャプションを返す
		/// </summary>
		/// <remarks>
		/// 指定した階層のノードのキャプションを返す．
		/// </remarks>
		/// <param name="level">キャプションを取得するノードの階層．</param>
		/// <param name="chainOfData">ノードから親方面のデータを階層の配列にしたもの．</param>
		/// <returns>キャプション文字列，空文字列</returns>
		/// <exception cref="System.Exception">chainOfDataが現階層まで設定されていない場合がある</exception>
		public override string GetCaption(int level, IONodeData[] chainOfData, CaptionType type)
		{
			if (chainOfData == null) {
				throw new System.Exception("\"IONodeData[]\" should not null.");
			}
			// chainOfData is 1 or morel required (one more if want to take out the bottom level)
			if (chainOfData.Length < level + 1) {
				throw new System.Exception(
					string.Format("The range of array is exceeded.\r\nThe size of \"IONodeData[]\" should be {0} or more.",
					level + 1));
			}
			switch ((IodManager.eLevel)level)
			{
				case IodManager.eLevel.eLvlDrv:
					// A driver caption needs only its own node.
					return ((Driver)chainOfData[(int)IodManager.eLevel.eLvlDrv]).GetCaption(type);
				// 配置ノードの場合、親の参照が必要
				case IodManager.eLevel.eLvlTrm:
					// A terminal caption also takes its parent driver from chainOfData[0]. The
					// length guard ensures both entries exist for level 1.
					return ((Terminal)chainOfData[(int)IodManager.eLevel.eLvlTrm]).GetCaption(type, chainOfData[(int)IodManager.eLevel.eLvlDrv]);
				default:
					return string.Empty;
			}
		}


		/// <summary>
		/// IECアドレス値の取得
		/// </summary>
		/// <param name="level">IECアドレス値を取得するノードの階層</param>
		/// <param name="chainOfData">ノードから親方面のデータを階層の配列にしたもの．</param>
		/// <returns>IECアドレス値文字列</returns>
		/// <exception cref="System.Exception">chainOfDataが現階層まで設定されていない場合がある</exception>
		public override string GetIECAddress(int level, IONodeData[] chainOfData)
		{
			if (chainOfData == null) {
				throw new System.Exception("\"IONodeData[]\" should not null.");
			}
			// chainOfDataが指定階層深さ+1必要
			if (chainOfData.Length < level + 1) {
				throw new System.Exception(
					string.Format("The range of array is exceeded.\r\nThe size of \"IONodeData[]\" should be {0} or more.",
					level + 1));
			}
			StringBuilder iecBuilder = new StringBuilder();
			// Only terminals have an address; other levels fall through to an empty string.
			if (level == (int)eLevel.eLvlTrm)
			{
				// chainOfDataが2段以上必要(指定階層深さ+1)
				if (chainOfData.Length < 2) {
					throw new System.Exception(
						string.Format("The range of array is exceeded.\r\nThe size of \"IONodeData[]\" should be {0} or more.",
						level + 1));
				}

				// 変数型をビットかワードか
				string strVarType = "";
				// The X suffix is used for bit terminals and W otherwise, based on the terminal's
				// own VarType.
				if ((int)((Terminal)chainOfData[(int)eLevel.eLvlTrm]).VarType == IodManager.IO_VAR_BIT )
					strVarType = TRM_BIT_NAME;
				else
					strVarType = TRM_INT_NAME;
				// 入力がビット型か
				if ((int)((Driver)chainOfData[(int)eLevel.eLvlDrv]).nInType == IodManager.IO_VAR_BIT)
				{
					// 入力か
					if (chainOfData[(int)eLevel.eLvlTrm].ID < IN_COUNT)
					// %IX0.0.XX
					{
						// Bit-mode input terminals keep their ID as the index. Example: driver ID
						// 2, terminal ID 3, bit type gives "%IX2.00.03" (d2 pads to two digits,
						// the driver ID is unpadded).
						iecBuilder.AppendFormat("%{0}{1}.{2}.{3:d2}.{4:d2}", TRM_IN_NAME, strVarType,
							chainOfData[(int)eLevel.eLvlDrv].ID, 0, chainOfData[(int)eLevel.eLvlTrm].ID);
					}
					// 出力か
					else
					// %QX0.0.XX
					{
						// Outputs follow the six inputs, so IN_COUNT is subtracted. Example:
						// terminal ID 7 on driver 2 gives "%QX2.00.01".
						iecBuilder.AppendFormat("%{0}{1}.{2}.{3:d2}.{4:d2}", TRM_OUT_NAME, strVarType,
							chainOfData[(int)eLevel.eLvlDrv].ID, 0, chainOfData[(int)eLevel.eLvlTrm].ID - IN_COUNT);
					}
				}
				else if (chainOfData[(int)eLevel.eLvlTrm].ID < 1)
					// %IX0.0.XX
					iecBuilder.AppendFormat("%{0}{1}.{2}.{3:d2}.{4:d2}", TRM_IN_NAME, strVarType,
						chainOfData[(int)eLevel.eLvlDrv].ID, 0, chainOfData[(int)eLevel.eLvlTrm].ID);
					// %QX0.0.XX
				else
					iecBuilder.AppendFormat("%{0}{1}.{2}.{3:d2}.{4:d2}", TRM_OUT_NAME, strVarType,
						chainOfData[(int)eLevel.eLvlDrv].ID, 0, chainOfData[(int)eLevel.eLvlTrm].ID - 1);
				// In word input mode the single input terminal is ID 0 and outputs start at ID 1.
				// Example: ID 2 on driver 2 with a word VarType gives "%QW2.00.01". This split
				// mirrors the child counts from GetChildrenCount.
				return iecBuilder.ToString();
			}
			// Driver and unknown levels have no address.
			return string.Empty;
		}


		/// <summary>
		/// ノードからイメージデータを返す
		/// </summary>
		/// <remarks>
		/// 指定した階層ではイメージデータをIconまたはBitmapクラスで返す．
		/// </remarks>
		/// <param name="level">イメージを取得するノードの階層．</param>
		/// <param name="chainOfData">ノードから親方面のデータを階層の配列にしたもの．</param>
		/// <returns>Icon画像またはBitmap画像</returns>
		/// <exception cref="System.Exception">chainOfDataが現階層まで設定されていない場合がある</exception>
		public override Image GetImage(int level, IONodeData[] chainOfData)
		{
			if (chainOfData == null) {
				throw new System.Exception("\"IONodeData[]\" should not null.");
			}
			// chainOfDataが指定階層深さ+1必要
			if (chainOfData.Length < level + 1) {
				throw new System.Exception(
					string.Format("The range of array is exceeded.\r\nThe size of \"IONodeData[]\" should be {0} or more.",
					level + 1));
			}
			// This bound limits lookups to the two loaded slots; negative levels, which pass the
			// length check, also get null.
			if (IodManager.LVL_COUNT <= level || level < 0)
				return null;
			return images[level];
		}


		/// <summary>
		/// ノードから変数IO種別を返す
		/// </summary>
		/// <remarks>
		/// 指定した階層ではIODriver.Libraryの列挙型IoInOut_Typeで型を
		/// IODriver.Libraryの列挙型IoVar_Typeで変数型を返す。
		/// </remarks>
		/// <param name="level">階層</param>
		/// <param name="chainOfData">対象ノードから親方面のデータを階層の配列にしたもの．</param>
		/// <param name="vartype">変数型を格納する参照渡し変数</param>
		/// <param name="iotype">IO種別を格納する参照渡し変数</param>
		/// <returns>取得できたらtrue</returns>
		/// <exception cref="System.Exception">chainOfDataが現階層まで設定されていない場合がある</exception>
		public override bool GetTerminalType(int level, IONodeData[] chainOfData, out eIoVarType vartype, out eIoInOutType iotype)
		{
			if (chainOfData == null) {
				throw new System.Exception("\"IONodeData[]\" should not null.");
			}
			// chainOfDataが2段以上必要(指定階層深さ+1)
			if (chainOfData.Length < level + 1) {
				throw new System.Exception(
					string.Format("The range of array is exceeded.\r\nThe size of \"IONodeData[]\" should be {0} or more.",
					level + 1));
			}
			// Only terminal nodes carry a variable type and I/O direction.
			if (level == (int)eLevel.eLvlTrm)
			{
				// chainOfDataが2段以上必要(指定階層深さ+1)
				if (chainOfData.Length < 2) {
					throw new System.Exception(
						string.Format("The range of array is exceeded.\r\nThe size of \"IONodeData[]\" should be {0} or more.",
						level + 1));
				}
				// 指定の階層データを引き渡す
				vartype = ((Terminal)chainOfData[(int)eLevel.eLvlTrm]).VarType;
				iotype = ((Terminal)chainOfData[(int)eLevel.eLvlTrm]).IoType;
				return true;
			}
			// 指定できないのでデータが操作されないため決め打ち
			vartype = 0;
			iotype = 0;
			// Out parameters must be assigned on every path, so other levels get zero for both and
			// false tells the caller no type applies.
			return false;
		}


		/// <summary>
		/// 指定階層の名前を返す
		/// </summary>
		/// <param name="level">階層</param>
		/// <returns>文字列．</returns>
		public override string GetLevelName(int level)
		{
			// GetString without a culture uses the current UI culture.
			switch ((IodManager.eLevel)level)
			{
				case IodManager.eLevel.eLvlDrv:
					return m_rm.GetString(IodManager.DRV_LVL_NAME);
				case IodManager.eLevel.eLvlTrm:
					return m_rm.GetString(IodManager.TRM_LVL_NAME);
				default:
					return string.Empty;
			}
		}


		/// <summary>
		/// 変数IO種別のエラーチェック
		/// </summary>
		/// <remarks>
		/// 指定した階層での変数IO種別とノード情報のエラー値を返す。
		/// </remarks>
		/// <param name="level">階層</param>
		/// <param name="chainOfData">ノードから親方面のデータを階層の配列にしたもの．</param>
		/// <param name="vartype">変数型 ビットかワードか</param>
		/// <param name="iotype">IO種別 入力か出力か</param>
		/// <param name="numberOfArrayElements">配列要素数</param>
		/// <returns>0正常それ以外はエラー</returns>
		/// <exception cref="System.Exception">chainOfDataが現階層まで設定されていない場合がある</exception>
		public override Int32 CheckError(Int32 level, IONodeData[] chainOfData, eIoVarType vartype, eIoInOutType iotype, Int32 numberOfArrayElements)
		{
			if (chainOfData == null) {
				throw new System.Exception("\"IONodeData[]\" should not null.");
			}
			// chainOfData is 1 or more required (other more if a bottom level is taken)
			if (chainOfData.Length < level + 1) {
				throw new System.Exception(
					string.Format("The range of array is exceeded.\r\nThe size of \"IONodeData[]\" should be {0} or more.",
					level + 1));
			}
			// Only terminals are checked; any other level returns 0.
			if (level == (Int32)IodManager.eLevel.eLvlTrm )
			{
				// error 要素数にチェックが合っているか
				if (numberOfArrayElements != 0)
				{
					// Array variables are rejected first, so an array gets error 5 even if its
					// types also mismatch.
					return ERR_VAR_TYPE_ARY;
				}

				// variable type check whether the information match
				if ((Int32)((Terminal)chainOfData[(Int32)IodManager.eLevel.eLvlTrm]).VarType == IodManager.IO_VAR_BIT
					&& (Int32)vartype != IodManager.IO_VAR_BIT && vartype != 0)
				{
					// A vartype of 0 counts as unspecified and passes. Example: a bit terminal
					// given a word vartype returns 1.
					return ERR_VAR_BIT;
				}
				if ((Int32)((Terminal)chainOfData[(Int32)IodManager.eLevel.eLvlTrm]).VarType == IodManager.IO_VAR_WORD
					&& (Int32)vartype != IodManager.IO_VAR_WORD && vartype != 0)
				{
					// The same rule for word terminals: any other nonzero vartype returns 2.
					return ERR_VAR_INT;
				}

				// 入力と出力合わない時
				if (((Terminal)chainOfData[(Int32)IodManager.eLevel.eLvlTrm]).IoType == (eIoInOutType)IodManager.IO_DIR_IN)
				{
					// An iotype of 0 passes both direction checks.
					if (iotype == (eIoInOutType)IodManager.IO_DIR_OUT)
					{
						return ERR_IO_TYPE_IN;
					}
				}
				else
				{
					// A terminal whose IoType is neither in nor out gets no direction check.
					if (((Terminal)chainOfData[(Int32)IodManager.eLevel.eLvlTrm]).IoType == (eIoInOutType)IodManager.IO_DIR_OUT)
					{
						if (iotype == (eIoInOutType)IodManager.IO_DIR_IN)
						{
							return ERR_IO_TYPE_OUT;
						}
					}
				}
			}
			// Zero means no mismatch was found.
			return 0;
		}


		/// <summary>
		/// チェックエラー表示メッセージの取得
		/// </summary>
		/// <param name="errorid">エラーID</param>
		/// <param name="ci">文字表現カルチャ</param>
		/// <returns>string 文字列</returns>
		public override string GetErrorString(int errorid, CultureInfo ci)
		{
			// The culture-specific message comes from StringTbl for each known ID.
			switch (errorid)
			{
				case IodManager.ERR_VAR_BIT:
					return m_rm.GetString(IodManager.ERR_VAR_TYPE_BIT_MSG, ci);
				case IodManager.ERR_VAR_INT:
					return m_rm.GetString(IodManager.ERR_VAR_TYPE_INT_MSG, ci);
				case IodManager.ERR_IO_TYPE_IN:
					return m_rm.GetString(IodManager.ERR_IO_TYPE_IN_MSG, ci);
				case IodManager.ERR_IO_TYPE_OUT:
					return m_rm.GetString(IodManager.ERR_IO_TYPE_OUT_MSG, ci);
				case IodManager.ERR_VAR_TYPE_ARY:
					return m_rm.GetString(IodManager.ERR_VAR_TYPE_ARY_MSG, ci);
				default:
					// Unknown IDs, including 0, get a fixed English text, e.g. 9 gives "error(9):
					// some errors.".
					return string.Format("error({0}): some errors.", errorid);
			}
		}


		/// <summary>
		/// ユーザがドライバの情報を取得する機能。
		/// </summary>
		/// <remarks>
		/// ドライバのバージョン情報をメッセージボックスで表示する．
		/// </remarks>
		/// <param name="owner">ドライバの情報を表示するウインドウ</param>
		/// <returns>メッセージボックスの結果</returns>
		public override System.Windows.Forms.DialogResult AboutDialog(System.Windows.Forms.IWin32Window owner)
		{
			// Shows fixed text and returns whichever of OK or Cancel the user picks.
			return MessageBox.Show(owner,
							  "About V0.0.0",
							  "DIO Driver",
							  MessageBoxButtons.OKCancel,
							  MessageBoxIcon.Asterisk);
		}


		/// <summary>
		/// 基板が所属するボード型式IDを設定する．
		/// </summary>
		/// <param name="baseboardID">ドライバのIDないしはモデルコード</param>
		/// <returns>処理成否</returns>
		public override bool SetModel(Int32 baseboardID)
		{
			// Accepts any board ID and always reports success.
			return true;
		}


		/// <summary>
		/// 登録した基板が所属するボード型式IDが変更した場合に呼ばれる。
		/// </summary>
		/// <param name="baseboardID">ドライバのIDないしはモデルコード</param>
		/// <param name="oldRootNode">変更前のドライバノード情報</param>
		/// <param name="newRootNode">変更後のドライバノード情報</param>
		/// <returns>処理成否</returns>
		public override bool ChangeModel(Int32 baseboardID, IONodeData oldRootNode, out IONodeData newRootNode)
		{
			// No replacement node is produced, yet success is still reported.
			newRootNode = null;
			return true;
		}


		/// <summary>
		/// ボード型式切換が可能か確認する。
		/// </summary>
		/// <param name="baseboardID">ドライバのIDないしはモデルコード</param>
		/// <param name="rootNode">変更前のドライバノード情報</param>
		/// <param name="owner">ドライバの情報を表示するウインドウ</param>
		/// <param name="ci">文字表現カルチャ</param>
		/// <returns>ボード型式切換可能ならtrue</returns>
		public override bool CanChangeModel(Int32 baseboardID, IONodeData rootNode, System.Windows.Forms.IWin32Window owner, CultureInfo ci)
		{
			// Model changes are always allowed.
			return true;
		}


		/// <summary>
		/// thislibfileのプロパティ
		/// </summary>
		public override string ConfigFilename
		{
			// Passes straight through to the base class storage.
			get { return base.ConfigFilename; }
			set { base.ConfigFilename = value; }
		}


		/// <summary>
		/// thislibfile取得
		/// </summary>
		/// <returns>thislibのbyte配列</returns>
		public override byte[] GetConfigData()
		{
			// Returns whatever the base class holds.
			return base.GetConfigData();
		}


		/// <summary>
		/// thislibfile設定
		/// </summary>
		/// <param name="data">thislibのbyte配列</param>
		/// <returns>処理成否</returns>
		public override bool SetConfigData(byte[] data)
		{
			// Stores the data in the base class and returns its result.
			return base.SetConfigData(data);
		}


		/// <summary>
		/// 静的メンバ。
		/// ボード命令情報設定用命令文配列取得。
		/// </summary>
		/// <param name="ci">文字表現カルチャ</param>
		/// <returns>命令情報の配列．このドライバではnull</returns>
		static public IODriverInstructionInfo[] GetInstructionInfo(CultureInfo ci)
		{

			// This driver supplies no instruction information.
			return null;

		}


		/// <summary>
		/// 拡張IO基板とドライバのボード形態の整合性確認。
		/// </summary>
		/// <param name="baseboardID">基板(ドライバ)のID(型式ID)</param>
		/// <param name="supportMachineType">ユーザが選択したマシンタイプ</param>
		/// <returns>親ボードとこの子ボードの整合性が合っていなかったら戻り値が負数になる。0の時はOK</returns>
		public override int GetExtenalIoBoardID(int baseboardID, long supportMachineType)
		{
			// Always reports 0, the compatible result, whatever the arguments.
			return 0;
		}
	}
}
