/*
 * Plugs a three-level I/O tree of driver, module and terminal nodes into the IodManagerBase host.
 * The host builds the tree through GetChildrenCount, CreateNodeData and SetDefaultToNode, then
 * asks for captions, IEC addresses, images, terminal types and error ids node by node, each call
 * taking chainOfData indexed by eLevel: slot 0 holds the Driver, slot 1 the Module and slot 2 the
 * Terminal. The units table links a module's unit_type to its point count, category and
 * slot-number span, which CheckError uses for its range checks. ShowDriverSetup, Reload and Clear
 * create, refresh and tear down the single SetupPage, and m_rm, built in the constructor, supplies
 * the localized strings.
 */
using System;
using System.Globalization;
using System.Resources;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Text;
using BradeVel.IODriver.Library;

namespace iofn
{
	/// <summary>
	/// IODriverLibrary に準拠した「フレキシブルネットワークドライバ I/O設定」
	/// </summary>
	public class IodManager:IodManagerBase
	{
		#region 定数
		/// <summary>メーカ名</summary>
		private const string MAKER_NAME = "DIGITAL";
		/// <summary>メーカコード</summary>
		private const string MAKER_CODE = "811110";
		/// <summary>対応機箱</summary>
		private const long SUPPORT_TYPE = 0L;

		/// <summary>driver type</summary>
		private const int DRV_TYPE = 0x0082;

		/// <summary>各階層の定義</summary>
		private const int LVL_COUNT = 3;

		/// <summary>表示名称</summary>
		private const string DRV_NAME = "DriverName";
		/// <summary>表示名称</summary>
		private const string DRV_LVL_NAME = "Level0Name";
		/// <summary>表示名称</summary>
		private const string MDL_LVL_NAME = "Level1Name";
		/// <summary>表示名称</summary>
		private const string TRM_LVL_NAME = "Level2Name";

		/// <summary>デフォルトで作成される下位データ数</summary>
		private const int DEF_DRV_CHILDS = 1;
		/// <summary>デフォルトで作成される下位データ数</summary>
		private const int DEF_MDL_CHILDS = 16;
		/// <summary>デフォルトで作成される下位データ数</summary>
		private const int DEF_TRM_CHILDS = 0;
		/// <summary>入力データ名称</summary>
		private const string TRM_IN_NAME = "I";
		/// <summary>出力データ名称</summary>
		private const string TRM_OUT_NAME = "Q";
		/// <summary>ビットデータ名称</summary>
		private const string TRM_BIT_NAME = "X";
		/// <summary>ワードデータ名称</summary>
		private const string TRM_INT_NAME = "W";

		/// <summary>最大拡張数</summary>
		private const int DEF_MAX_SNO = 64;

		/// <summary>エラー識別番号(ビット変数をデータ型に指定)</summary>
		private const int ERR_VAR_TYPE_BIT = 1;
		/// <summary>エラー識別番号(ワード変数をデータ型に指定)</summary>
		private const int ERR_VAR_TYPE_INT = 2;
		/// <summary>エラー識別番号(入力をI/O分類に指定)</summary>
		private const int ERR_IO_TYPE_IN = 3;
		/// <summary>エラー識別番号(出力をI/O分類に指定)</summary>
		private const int ERR_IO_TYPE_OUT = 4;
		/// <summary>エラー識別番号(未割付)</summary>
		private const int ERR_NO_ASSIGNED = 5;
		/// <summary>エラー識別番号(重複してるケツ番)</summary>
		private const int ERR_DUPLI_S_NO = 6;
		/// <summary>エラー識別番号(拡張スロット数の範囲外)</summary>
		private const int ERR_OUT_S_NO = 7;
		/// <summary>エラー識別番号(配列指定)</summary>
		private const int ERR_VAR_TYPE_ARY = 8;

		/// <summary>エラーメッセージ(ビット変数をデータ型に指定)</summary>
		private const string ERR_VAR_TYPE_BIT_MSG = "Error001";
		/// <summary>エラーメッセージ(ワード変数をデータ型に指定)</summary>
		private const string ERR_VAR_TYPE_INT_MSG = "Error002";
		/// <summary>エラーメッセージ(入力をI/O分類に指定)</summary>
		private const string ERR_IO_TYPE_IN_MSG = "Error003";
		/// <summary>エラーメッセージ(出力をI/O分類に指定)</summary>
		private const string ERR_IO_TYPE_OUT_MSG = "Error004";
		/// <summary>エラーメッセージ(未割付)</summary>
		private const string ERR_NO_ASSIGNED_MSG = "Error005";
		/// <summary>エラーメッセージ(重複してる機器番号)</summary>
		private const string ERR_DUPLI_S_NO_MSG = "Error006";
		/// <summary>エラーメッセージ(拡張スロット数の範囲外)</summary>
		private const string ERR_OUT_S_NO_MSG = "Error007";
		/// <summary>エラーメッセージ(配列指定)</summary>
		private const string ERR_VAR_TYPE_ARY_MSG = "Error008";

		/// <summary>スロット番号が数字ではありません</summary>
		public const string ERR_NUM_INVALID = "NumInvalidError";
		/// <summary>スロット番号を入力してください</summary>
		public const string ERR_NUM_INPUT = "NumInputError";


		/// <summary>ユニット構成</summary>
		public enum eLevel
		{
			/// <summary>ドライバ</summary>
			eLvlDrv = 0,
			/// <summary>ユニット</summary>
			eLvlMdl = 1,
			/// <summary>入出力</summary>
			eLvlTrm = 2
		};

		/// <summary>[16点シンク（TS3）ユニット]</summary>
		public const int TYPE_X16TS = 2;
		/// <summary>[32点シンク（TS3）ユニット]</summary>
		public const int TYPE_X32TS = 4;
		/// <summary>[8点(RL)リレーユニット]</summary>
		public const int TYPE_Y08RL = 8;
		/// <summary>[16点ソース出力ユニット]</summary>
		public const int TYPE_Y16SK = 16;
		/// <summary>[16点シンク出力ユニット]</summary>
		public const int TYPE_Y16SC = 80;
		/// <summary>[8点入力/8点出力(共通15mA)ユニット]</summary>
		public const int TYPE_XY08TS = 9;
		/// <summary>[16点入力/16点出力(共通43mA)ユニット]</summary>
		public const int TYPE_XY16SK = 18;
		/// <summary>[16点入力/16点出力(共通15mA)ユニット]</summary>
		public const int TYPE_XY16SC = 82;
		/// <summary>[32点入力/点出力(共通43mA)ユニット]</summary>
		public const int TYPE_XY32SK = 36;
		/// <summary>[32点入力/32点出力(共通15mA)ユニット]</summary>
		public const int TYPE_XY32SC = 100;
		/// <summary>[2点差動アナログ入力ユニット(A/D変換ボード付属)]</summary>
		public const int TYPE_AD02AH = 129;
		/// <summary>[4点差動アナログ入力ユニット(A/D変換ボード付属)]</summary>
		public const int TYPE_AD04AH = 130;
		/// <summary>[2チャンネルのアナログ出力ユニット(アナログ出力モジュール付属)]</summary>
		public const int TYPE_DA02AH = 136;
		/// <summary>[4チャンネルのアナログ出力ユニット(アナログ出力モジュール付属)]</summary>
		public const int TYPE_DA04AH = 144;
		/// <summary>[High Speed Counter 10(HC10) ユニット]</summary>
		public const int TYPE_HC10SK = 192;
		/// <summary>[PLS Controller 10 (PC10) ユニット]</summary>
		public const int TYPE_PC10SK = 193;

		/// <summary>16点TSユニットの名称</summary>
		public const string NAME_X16TS = "FN-X16TS";
		/// <summary>32点TSユニットの名称</summary>
		public const string NAME_X32TS = "FN-X32TS";
		/// <summary>8点リレーユニットの名称</summary>
		public const string NAME_Y08RL = "FN-Y08RL";
		/// <summary>16点SKユニットの名称</summary>
		public const string NAME_Y16SK = "FN-Y16SK";
		/// <summary>Y16SCの名称</summary>
		public const string NAME_Y16SC = "FN-Y16SC";
		/// <summary>XY08TSの名称</summary>
		public const string NAME_XY08TS = "FN-XY08TS";
		/// <summary>XY16SKの名称</summary>
		public const string NAME_XY16SK = "FN-XY16SK";
		/// <summary>XY16SCの名称</summary>
		public const string NAME_XY16SC = "FN-XY16SC";
		/// <summary>XY32SKの名称</summary>
		public const string NAME_XY32SK = "FN-XY32SK";
		/// <summary>XY32SCの名称</summary>
		public const string NAME_XY32SC = "FN-XY32SC";
		/// <summary>AD2点アナログユニットの名称</summary>
		public const string NAME_AD02AH = "FN-AD02AH";
		/// <summary>AD4点アナログユニットの名称</summary>
		public const string NAME_AD04AH = "FN-AD04AH";
		/// <summary>DA2点アナログユニットの名称</summary>
		public const string NAME_DA02AH = "FN-DA02AH";
		/// <summary>DA4点アナログユニットの名称</summary>
		public const string NAME_DA04AH = "FN-DA04AH";
		/// <summary>HC10SKの名称</summary>
		public const string NAME_HC10SK = "FN-HC10SK";
		/// <summary>PC10SKの名称</summary>
		public const string NAME_PC10SK = "FN-PC10SK";

		/// <summary>16点TSユニットで使用する入出力点数</summary>
		public const int X16TS_COUNT = 16;
		/// <summary>32点TSユニットで使用する入出力点数</summary>
		public const int X32TS_COUNT = 32;
		/// <summary>8点リレーユニットで使用する入出力点数</summary>
		public const int Y08RL_COUNT = 8;
		/// <summary>16点SKユニットの入出力点数</summary>
		public const int Y16SK_COUNT = 16;
		/// <summary>Y16SCで使用する入出力点数</summary>
		public const int Y16SC_COUNT = 16;
		/// <summary>XY08TSユニットで使用する入出力点数</summary>
		public const int XY08TS_COUNT = 16;
		/// <summary>XY16SKユニットで使用する入出力点数</summary>
		public const int XY16SK_COUNT = 32;
		/// <summary>XY16SCで使用する入出力点数</summary>
		public const int XY16SC_COUNT = 32;
		/// <summary>XY32SKユニットで使用する入出力点数</summary>
		public const int XY32SK_COUNT = 64;
		/// <summary>XY32SCで使用する入出力点数</summary>
		public const int XY32SC_COUNT = 64;
		/// <summary>AD2点ユニットで使用する入出力点数</summary>
		public const int AD02AH_COUNT = 2;
		/// <summary>AD4点ユニットで使用する入出力点数</summary>
		public const int AD04AH_COUNT = 4;
		/// <summary>DA2点ユニットで使用する入出力点数</summary>
		public const int DA02AH_COUNT = 2;
		/// <summary>DA4点ユニットで使用する入出力点数</summary>
		public const int DA04AH_COUNT = 4;
		/// <summary>HC10SKユニットで使用する入出力点数</summary>
		public const int HC10SK_COUNT = 7;
		/// <summary>PC10SKユニットで使用する入出力点数</summary>
		public const int PC10SK_COUNT = 10;

		/// <summary>16点TSユニットで使用するケツ番数</summary>
		public const int X16TS_S_NO = 1;
		/// <summary>32点TSユニットで使用するケツ番数</summary>
		public const int X32TS_S_NO = 2;
		/// <summary>8点リレーユニットで使用するケツ番数</summary>
		public const int Y08RL_S_NO = 1;
		/// <summary>16点SKユニットのケツ番数</summary>
		public const int Y16SK_S_NO = 1;
		/// <summary>Y16SCで使用するケツ番数</summary>
		public const int Y16SC_S_NO = 1;
		/// <summary>XY08TSユニットで使用するケツ番数</summary>
		public const int XY08TS_S_NO = 1;
		/// <summary>XY16SKユニットで使用するケツ番数</summary>
		public const int XY16SK_S_NO = 1;
		/// <summary>XY16SCで使用するケツ番数</summary>
		public const int XY16SC_S_NO = 1;
		/// <summary>XY32SKユニットで使用するケツ番数</summary>
		public const int XY32SK_S_NO = 4;
		/// <summary>XY32SCで使用するケツ番数</summary>
		public const int XY32SC_S_NO = 4;
		/// <summary>AD2点ユニットで使用するケツ番数</summary>
		public const int AD02AH_S_NO = 1;
		/// <summary>AD4点ユニットで使用するケツ番数</summary>
		public const int AD04AH_S_NO = 4;
		/// <summary>DA2点ユニットで使用するケツ番数</summary>
		public const int DA02AH_S_NO = 1;
		/// <summary>DA4点ユニットで使用するケツ番数</summary>
		public const int DA04AH_S_NO = 4;
		/// <summary>HC10SKユニットで使用するケツ番数</summary>
		public const int HC10SK_S_NO = 8;
		/// <summary>PC10SKユニットで使用するケツ番数</summary>
		public const int PC10SK_S_NO = 4;
		#endregion

		#region プロパティ
		/// <summary>名称・点数情報</summary>
		public stUnit[] UNIT
		{
			// Returns the table instance itself, not a copy, so any change made through UNIT is
			// also seen by CheckError, which iterates this property.
			get{ return units; }
		}
		#endregion

		#region メンバ変数
		/// <summary>名称・点数情報</summary>
		private stUnit[] units={
			new stUnit(TYPE_X16TS,	NAME_X16TS,		X16TS_COUNT,	stUnit.CAT_IN,	true,	X16TS_S_NO),
			new stUnit(TYPE_X32TS,	NAME_X32TS,		X32TS_COUNT,	stUnit.CAT_IN,	true,	X32TS_S_NO),
			new stUnit(TYPE_Y08RL,	NAME_Y08RL,		Y08RL_COUNT,	stUnit.CAT_OUT,	true,	Y08RL_S_NO),
			new stUnit(TYPE_Y16SK,	NAME_Y16SK,		Y16SK_COUNT,	stUnit.CAT_OUT,	true,	Y16SK_S_NO),
			new stUnit(TYPE_Y16SC,	NAME_Y16SC,		Y16SC_COUNT,	stUnit.CAT_OUT,	true,	Y16SC_S_NO),
			new stUnit(TYPE_XY08TS,	NAME_XY08TS,	XY08TS_COUNT,	stUnit.CAT_INOUT,	true,	XY08TS_S_NO),
			new stUnit(TYPE_XY16SK,	NAME_XY16SK,	XY16SK_COUNT,	stUnit.CAT_INOUT,	true,	XY16SK_S_NO),
			new stUnit(TYPE_XY16SC,	NAME_XY16SC,	XY16SC_COUNT,	stUnit.CAT_INOUT,	true,	XY16SC_S_NO),
			new stUnit(TYPE_XY32SK,	NAME_XY32SK,	XY32SK_COUNT,	stUnit.CAT_INOUT,	true,	XY32SK_S_NO),
			new stUnit(TYPE_XY32SC,	NAME_XY32SC,	XY32SC_COUNT,	stUnit.CAT_INOUT,	true,	XY32SC_S_NO),
			new stUnit(TYPE_AD02AH,	NAME_AD02AH,	AD02AH_COUNT,	stUnit.CAT_ANALOG,	true,	AD02AH_S_NO),
			new stUnit(TYPE_AD04AH,	NAME_AD04AH,	AD04AH_COUNT,	stUnit.CAT_ANALOG,	true,	AD04AH_S_NO),
			new stUnit(TYPE_DA02AH,	NAME_DA02AH,	DA02AH_COUNT,	stUnit.CAT_ANALOG,	true,	DA02AH_S_NO),
			new stUnit(TYPE_DA04AH,	NAME_DA04AH,	DA04AH_COUNT,	stUnit.CAT_ANALOG,	false,	DA04AH_S_NO),
			new stUnit(TYPE_HC10SK,	NAME_HC10SK,	HC10SK_COUNT,	stUnit.CAT_COUNTER,	true,	HC10SK_S_NO),
			new stUnit(TYPE_PC10SK,	NAME_PC10SK,	PC10SK_COUNT,	stUnit.CAT_COUNTER,	false,	PC10SK_S_NO),
		};

		/// <summary>コントロール画像</summary>
		private Image[] images = new Image[LVL_COUNT];

		/// <summary>設定画面</summary>
		private SetupPage setupPage = null;

		/// <summary>親コントロール</summary>
		Control gtabPage = null;

		/// <summary>内部リソース格納</summary>
		public ResourceManager m_rm;
		#endregion

		#region public その他

		/// <summary>
		/// このクラスのインスタンスを初期化する
		/// </summary>
		public IodManager():base()
		{
			// Images are stored by eLevel so GetImage can return images[level] directly. Each name
			// must match a resource embedded in this assembly, because GetManifestResourceStream
			// gives null for an unknown name and no image can then be loaded.
			images[(int)eLevel.eLvlDrv] = LoadImage("iofn.bmps.driver.bmp");
			images[(int)eLevel.eLvlMdl] = LoadImage("iofn.bmps.module.bmp");
			images[(int)eLevel.eLvlTrm] = LoadImage("iofn.bmps.terminal.bmp");

			//文字列格納用リソース作成
			Assembly myAssembly = Assembly.GetExecutingAssembly();
			// The base name is the assembly name plus ".StringTbl"; for an assembly named iofn it
			// becomes "iofn.StringTbl". Every lookup through m_rm, from level names to error
			// messages, depends on that table existing.
			String name = String.Format("{0}.StringTbl", myAssembly.GetName().Name);
			this.m_rm = new ResourceManager(name, myAssembly);
		}

		/// <summary>
		/// 指定された名前の画像をロードする
		/// </summary>
		/// <param name="name">イメージの名前</param>
		/// <returns>ロードしたイメージ</returns>
		private Image LoadImage(string name)
		{
			// The assembly is taken from the runtime type, so a subclass declared in another
			// assembly would look up these resource names in its own assembly.
			Assembly myAssembly = Assembly.GetAssembly(this.GetType());
			return Image.FromStream(myAssembly.GetManifestResourceStream(name));
		}

		/// <summary>
		/// 指定カルチャに対応するドライバ名称を取得する
		/// </summary>
		/// <param name="ci">カルチャ情報</param>
		/// <returns>ドライバ名称</returns>
		public static string _GetDriverName(CultureInfo ci)
		{
			// Static so the driver name can be read without constructing an IodManager; it builds
			// its own ResourceManager on the same base name instead of using m_rm.
			Assembly myAssembly = Assembly.GetExecutingAssembly();
			String name = String.Format("{0}.StringTbl", myAssembly.GetName().Name);
			ResourceManager rm = new ResourceManager(name,myAssembly);
			// Looks up the "DriverName" entry for ci; ResourceManager falls back through parent
			// cultures to the neutral resources when ci has no specific entry.
			string _name = rm.GetString(DRV_NAME,ci);
			rm = new ResourceManager(name,myAssembly);
			return _name;
		}
		/// <summary>
		/// 指定カルチャに対応するドライバ名称を取得 
		/// </summary>
		/// <param name="ci">カルチャ情報</param>
		/// <returns>ドライバ名称</returns>
		public override string GetDriverName(CultureInfo ci)
		{
			// Delegates to the static version, so both paths return the same name.
			return _GetDriverName(ci);
		}

		/// <summary>
		/// ドライバ情報を取得する
		/// </summary>
		/// <returns>ドライバ情報」</returns>
		public static IODriverIdentity _GetDriverIdentity()
		{
			// DRV_TYPE is 0x0082, which fits in a byte unchanged as 130. It is paired with the
			// maker name, the maker code and SUPPORT_TYPE, which is 0.
			return new IODriverIdentity((byte)DRV_TYPE,MAKER_NAME,	// ドライバ情報及びメーカ名
				false,MAKER_CODE,SUPPORT_TYPE);						// メーカコード及び最近の対応機箱
		}

		/// <summary>
		/// ドライバ動作チェック
		/// </summary>
		/// <returns>動作状態</returns>
		public static bool _CheckDriver()
		{
			// Reports the driver as working without checking anything.
			return true;
		}

		/// <summary>
		/// ドライバが持つ資源の開放を行う。(再コールバック内で処理を行うこと)
		/// </summary>
		public override void DisposeDriver() { }

		/// <summary>
		/// ドライバ情報を取得 
		/// </summary>
		/// <returns>ドライバ情報」</returns>
		public override IODriverIdentity GetDriverIdentity()
		{
			// Delegates to the static _GetDriverIdentity, so each call returns a new identity
			// object built from the same constants.
			return _GetDriverIdentity();
		}

		/// <summary>
		/// 階層数を取得する
		/// </summary>
		public override int LevelCount
		{ get{ return LVL_COUNT; } }

		#region ツリー取得
		/// <summary>
		/// インスタンスの数を取得する
		/// </summary>
		/// <param name="level">数を取得するインスタンスの階層</param>
		/// <param name="chainOfData">ツリーの親ノード(数を取得する階層によってはnullでもよい)</param>
		/// <returns>指定における数の数</returns>
		public override int GetChildrenCount(int level, IONodeData[] chainOfData)
		{
			//指定されたchainOfDataとlevelのチェック
			if(chainOfData==null)
			{
				// Each tree query starts with this guard: chainOfData must exist and must hold at
				// least level+1 entries, because the code below indexes it by level.
				throw(new System.Exception("\"IONodeData[]\" should not null."));
			}
			// Example: a request for level 2 (terminal) needs a chain of length 3; a chain of
			// length 2 throws with "should be 3 or more".
			if(chainOfData.Length<level+1)
			{
				string msg="The range of array is exceeded.\r\nThe size of \"IONodeData[]\" should be {0} or more.";
				msg=String.Format(msg,level+1);
				throw(new System.Exception(msg));
			}

			//コントロールへの登録要求
			switch((eLevel)level)
			{
				case eLevel.eLvlDrv:		//ドライバ
					// While a setup page exists, the driver-level count is read from the page's
					// root node children; with no page open it falls back to DEF_DRV_CHILDS, which
					// is 1.
					if(setupPage!=null){ return setupPage.rootNode.Children.GetLength(0); }
					else{ return DEF_DRV_CHILDS; }
				case eLevel.eLvlMdl:		//モジュール
					// The count comes from def_count of the Module in slot 1, so that slot must
					// hold a Module; the as-cast gives null for any other type and reading
					// def_count would then throw.
					Module m=chainOfData[(int)eLevel.eLvlMdl] as Module;
					return m.def_count;
				case eLevel.eLvlTrm:		//I/O
					// Terminal-level requests always return DEF_TRM_CHILDS, which is 0.
					return DEF_TRM_CHILDS;
				default:
					// Levels outside 0..2 match no eLevel case and report a count of 0.
					return 0;
			}
		}

		/// <summary>
		/// 編集用データオブジェクト(xxxxNodeData)を作成する
		/// </summary>
		/// <param name="level">作成するノードの階層</param>
		/// <param name="Index">インデックス</param>
		/// <returns>データを持ったオブジェクト</returns>
		public override IONodeData CreateNodeData(int level, int Index)
		{
			// Builds a fresh node for the level from its index alone; a level outside 0..2 returns
			// null, so callers must pass 0, 1 or 2.
			switch((eLevel)level)
			{
				case eLevel.eLvlDrv:		//ドライバ
					return new Driver(Index);
				case eLevel.eLvlMdl:		//モジュール
					return new Module(Index);
				case eLevel.eLvlTrm:		//I/O
					return new Terminal(Index);
				default:
					return null;
			}
		}

		/// <summary>
		/// バイト配列から編集用データオブジェクトを生成する
		/// </summary>
		/// <param name="level">作成するノードの階層</param>
		/// <param name="Index">インデックス</param>
		/// <param name="bytes">格納された設定情報(先頭からプロパティタブ上で選択可能な機器種別あるいはそれに準ずるもの、選択具体的機器、パラメータ群)</param>
		/// <returns>データを持ったオブジェクト</returns>
		public override IONodeData CreateNodeData(int level, int Index, byte[] bytes)
		{
			// Same dispatch as the index-only overload, but each node type restores itself from
			// the stored bytes; how the bytes are read is left to Driver, Module and Terminal.
			switch((eLevel)level)
			{
				case eLevel.eLvlDrv:		//ドライバ
					return new Driver(Index,bytes);
				case eLevel.eLvlMdl:		//モジュール
					return new Module(Index,bytes);
				case eLevel.eLvlTrm:		//I/O
					return new Terminal(Index,bytes);
				default:
					return null;
			}
		}

		/// <summary>
		/// ノードのデータをデフォルトにする
		/// </summary>
		/// <param name="level">データをデフォルトにするノードの階層</param>
		/// <param name="chainOfData">ツリーの親ノード(データをデフォルトにするノードの階層によってはnullでもよい)</param>
		/// <param name="index">データをデフォルトにするノードが同階層で持つインデックス</param>
		/// <returns>処理結果</returns>
		public override bool SetDefaultToNode(int level, IONodeData[] chainOfData, int index)
		{
			//指定されたchainOfDataとlevelのチェック
			if(chainOfData==null)
			{
				throw(new System.Exception("\"IONodeData[]\" should not null."));
			}
			if(chainOfData.Length<level+1)
			{
				string msg="The range of array is exceeded.\r\nThe size of \"IONodeData[]\" should be {0} or more.";
				msg=String.Format(msg,level+1);
				throw(new System.Exception(msg));
			}

			// Reinitializes in place the node stored in the slot for that level. The terminal case
			// also passes the parent Module from slot 1, because Terminal.Initialize takes it as
			// an argument.
			switch((eLevel)level)
			{
				case eLevel.eLvlDrv:		//ドライバ
					Driver d=chainOfData[(int)eLevel.eLvlDrv] as Driver;
					d.Initialize(index);
					return true;
				case eLevel.eLvlMdl:		//モジュール
					Module m=chainOfData[(int)eLevel.eLvlMdl] as Module;
					m.Initialize(index);
					return true;
				case eLevel.eLvlTrm:		//I/O
					Terminal t=chainOfData[(int)eLevel.eLvlTrm] as Terminal;
					Module p=chainOfData[(int)eLevel.eLvlMdl] as Module;
					t.Initialize(p,index);
					return true;
				default:
					// Unknown levels change nothing and report false.
					return false;
			}
		}
		#endregion


		#region コントロール

		/// <summary>
		/// 本モジュール設定用のコントロールを有効にして、親GUIコントロールに表示する
		/// </summary>
		/// <param name="parentControl">本コントロールを登録したいコントロール。</param>
		/// <param name="rootNode">このドライバのツリー情報。</param>
		/// <returns>処理結果。</returns>
		public override bool ShowDriverSetup(Control parentControl, IOTreeNode rootNode)
		{
			//指定されたrootNodeが、nullの場合はエラー
			if(rootNode==null)
			{
				// Only rootNode is checked; parentControl is stored as given and later used by
				// Clear to empty the parent.
				throw(new System.Exception("\"rootNode\" should not null."));
			}


			// Clear runs first so the previous page is removed and disposed before a new one is
			// created, keeping a single SetupPage at a time.
			Clear();
			gtabPage = parentControl;
			setupPage = new SetupPage(parentControl,this,rootNode);
			// The RootNode setter is the same entry point Reload and Clear use to replace or drop
			// the tree shown by the page.
			setupPage.RootNode=rootNode;
			return true;
		}

		/// <summary>
		/// コントロールに設定したツリーを更新する
		/// </summary>
		/// <param name="drvid">ドライバ識別コード</param>
		public override void Reload(int drvid)
		{
			// With no setup page open there is nothing to refresh, so the call returns without
			// fetching the tree.
			if(setupPage==null){ return; }
			// Fetches the current tree for the driver id from the host through NeedToGetIOTree and
			// hands it to the page.
			setupPage.RootNode = NeedToGetIOTree(drvid);
		}

		/// <summary>
		/// ドライバコントロールをクリアにします。ドライバの切り替え時等に使用します。
		/// </summary>
		/// <returns>処理結果</returns>
		public override bool Clear()
		{
			// Teardown order: the parent's controls are cleared, the page's tree reference
			// dropped, the page disposed and the field nulled, so GetChildrenCount falls back to
			// its default. With no page open the call does nothing and still returns true.
			if(setupPage!=null)
			{
				gtabPage.Controls.Clear();//これには pages も含まれる
				setupPage.RootNode = null;
				setupPage.Dispose();
				setupPage = null;
			}
			return true;
		}
		#endregion

		/// <summary>
		/// 指定階層におけるインスタンスのキャプション(文字列)を返す
		/// </summary>
		/// <param name="level">キャプションを取得するインスタンスの階層</param>
		/// <param name="chainOfData">ツリーの親ノード</param>
		/// <param name="type">treeまたはlistで使用されるキャプションを指定する</param>
		/// <returns>キャプション</returns>
		public override string GetCaption(int level, IONodeData[] chainOfData, CaptionType type)
		{
			//指定されたchainOfDataとlevelのチェック
			if(chainOfData==null)
			{
				throw(new System.Exception("\"IONodeData[]\" should not null."));
			}
			if(chainOfData.Length<level+1)
			{
				string msg="The range of array is exceeded.\r\nThe size of \"IONodeData[]\" should be {0} or more.";
				msg=String.Format(msg,level+1);
				throw(new System.Exception(msg));
			}

			//ドライバ名称を取得
			switch((eLevel)level)
			{
				// Each level asks its own node for the caption; the terminal case also passes the
				// parent Module from slot 1.
				case eLevel.eLvlDrv:		//ドライバ
					Driver d=chainOfData[(int)eLevel.eLvlDrv] as Driver;
					return d.GetCaption(type);
				case eLevel.eLvlMdl:		//モジュール
					Module m=chainOfData[(int)eLevel.eLvlMdl] as Module;
					return m.GetCaption(type);
				case eLevel.eLvlTrm:		//I/O
					Terminal t=chainOfData[(int)eLevel.eLvlTrm] as Terminal;
					Module p=chainOfData[(int)eLevel.eLvlMdl] as Module;
					return t.GetCaption(type,p);
				default:
					// Unknown levels get an empty caption instead of an exception.
					return string.Empty;
			}
		}

		/// <summary>
		/// IECアドレスを返す
		/// </summary>
		/// <param name="level">IECアドレスを取得するインスタンスの階層</param>
		/// <param name="chainOfData">ツリーの親ノード</param>
		/// <returns>IECアドレス</returns>
		public override string GetIECAddress(int level, IONodeData[] chainOfData)
		{
			//指定されたchainOfDataとlevelのチェック
			if(chainOfData==null)
			{
				throw(new System.Exception("\"IONodeData[]\" should not null."));
			}
			if(chainOfData.Length<level+1)
			{
				string msg="The range of array is exceeded.\r\nThe size of \"IONodeData[]\" should be {0} or more.";
				msg=String.Format(msg,level+1);
				throw(new System.Exception(msg));
			}
			StringBuilder ret=new StringBuilder();
			// Only terminals have an IEC address; driver and module levels skip this block and get
			// an empty string.
			if(level==(int)eLevel.eLvlTrm)
			{
				Module m=chainOfData[(int)eLevel.eLvlMdl] as Module;
				Terminal t=chainOfData[(int)eLevel.eLvlTrm] as Terminal;
				
				string InOut=null;
				if(t.GetInOutType(m)==eIoInOutType.eInput){ InOut="I"; }
				else{ InOut="Q"; }
				string BitWord=null;
				if(t.GetVarType(m)==eIoVarType.ebBit){ BitWord="X"; }
				else{ BitWord="W"; }
				// Example: an input bit terminal with dispno 5 in module ID 3 under driver ID 0
				// gives "%IX.0.03.05". The module and terminal numbers are padded to two digits;
				// the driver ID is not.
				ret.AppendFormat("%{0}{1}.{2}.{3:d2}.{4:d2}",
					InOut,BitWord,chainOfData[(int)eLevel.eLvlDrv].ID,m.ID,t.dispno(m));
				return ret.ToString();
			}

			return string.Empty;
		}

		/// <summary>
		/// 画像を返す。(イメージはグリッドの左ペインに用いられる)
		/// </summary>
		/// <param name="level">画像を取得するインスタンスの階層</param>
		/// <param name="chainOfData">ツリーの親ノード</param>
		/// <returns>イメージ</returns>
		public override Image GetImage(int level, IONodeData[] chainOfData)
		{
			//指定されたchainOfDataとlevelのチェック
			if(chainOfData==null)
			{
				throw(new System.Exception("\"IONodeData[]\" should not null."));
			}
			if(chainOfData.Length<level+1)
			{
				string msg="The range of array is exceeded.\r\nThe size of \"IONodeData[]\" should be {0} or more.";
				msg=String.Format(msg,level+1);
				throw(new System.Exception(msg));
			}

			// The level is checked against LVL_COUNT before indexing images, so an out-of-range
			// level returns null. A negative level also passes the chain-length guard above and
			// ends here with null.
			if((0<=level)&&(level<LVL_COUNT))
			{ return images[level]; }
			return null;
		}

		/// <summary>
		/// ターミナルの可変のインスタンスのデータタイプを返す
		/// </summary>
		/// <param name="level">データタイプを取得する</param>
		/// <param name="chainOfData">ツリーの親ノード</param>
		/// <param name="vartype">ターミナルデータ型(ビットまたはワード)</param>
		/// <param name="iotype">ターミナルI/O型(入力または出力)</param>
		/// <returns></returns>
		public override bool GetTerminalType(int level, IONodeData[] chainOfData, out eIoVarType vartype, out eIoInOutType iotype)
		{
			//指定されたchainOfDataとlevelのチェック
			if(chainOfData==null)
			{
				throw(new System.Exception("\"IONodeData[]\" should not null"));
			}
			
			// Only terminal nodes have a data type, and the chain length is checked only in this
			// branch, so other levels touch chainOfData only for the null check.
			if(level==(int)eLevel.eLvlTrm)
			{
				if(chainOfData.Length<(int)eLevel.eLvlTrm+1)
				{
					string msg="The range of array is exceeded.\r\nThe size of \"IONodeData[]\" should be {0} or more.";
					msg=String.Format(msg,level+1);
					throw(new System.Exception(msg));
				}

				Module m=chainOfData[(int)eLevel.eLvlMdl] as Module;
				Terminal t=chainOfData[(int)eLevel.eLvlTrm] as Terminal;
				vartype=t.GetVarType(m);
				iotype=t.GetInOutType(m);
				return true;
			}
			else
			{
				// Non-terminal levels get zero for both out values and false, which tells the
				// caller that no type applies.
				vartype=0;
				iotype=0;
				return false;
			}
		}

		/// <summary>
		/// 指定階層の図面ラベル用の名称を返す
		/// </summary>
		/// <param name="level">図面ラベル用の名称を取得する階層</param>
		/// <returns>図面ラベル用の名称</returns>
		public override string GetLevelName(int level)
		{
			switch((eLevel)level)
			{
				case eLevel.eLvlDrv:	//ドライバ
					// GetString without a culture uses the current UI culture, unlike
					// GetErrorString and GetDriverName, which take ci explicitly.
					return m_rm.GetString(DRV_LVL_NAME);
				case eLevel.eLvlMdl:	//モジュール
					return m_rm.GetString(MDL_LVL_NAME);
				case eLevel.eLvlTrm:	//ターミナル
					return m_rm.GetString(TRM_LVL_NAME);
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// 指定階層におけるインスタンスのエラーチェック
		/// </summary>
		/// <param name="level">エラーチェックするインスタンスの階層</param>
		/// <param name="chainOfData">ツリーの親ノード</param>
		/// <param name="vartype">エラーチェックするターミナルのデータ型(ビットまたはワード)</param>
		/// <param name="iotype">エラーチェックするターミナルのI/O型(入力または出力)</param>
		/// <param name="numberOfArrayElements">配列の指定個数</param>
		/// <returns>エラーID</returns>
		public override int CheckError(int level, IONodeData[] chainOfData, eIoVarType vartype, eIoInOutType iotype, int numberOfArrayElements)
		{
			//指定されたchainOfDataとlevelのチェック
			if(chainOfData==null)
			{
				throw(new System.Exception("\"IONodeData[]\" should not null."));
			}
			if(chainOfData.Length<level+1)
			{
				string msg="The range of array is exceeded.\r\nThe size of \"IONodeData[]\" should be {0} or more.";
				msg=String.Format(msg,level+1);
				throw(new System.Exception(msg));
			}

			// Module validation runs three checks in order and returns the first error it finds: a
			// shared ID, a slot span that ends past DEF_MAX_SNO, and another module starting
			// inside this module's span.
			if(level==(int)eLevel.eLvlMdl)
			{
				//「重複してる機器番号」エラー
				IOTreeNode rootnode=NeedToGetIOTree(chainOfData[(int)eLevel.eLvlDrv].ID);
				Module m;
				int duplicate_id=0;						//機器番号の重複判断
				int outer_no=0;							//範囲外に行くかどうかのチェック情報
				foreach(IOTreeNode node in rootnode.Children)
				{
					// The module itself is one of the children, so one match is normal; a count of
					// 2 or more means another module has the same ID.
					if(node.Data.ID!=chainOfData[(int)eLevel.eLvlMdl].ID) continue;
					duplicate_id++;
				}
				if(duplicate_id>1){ return ERR_DUPLI_S_NO; }
				//「拡張スロット数の範囲外」エラー
				//現在の最大のスロット番号の値はmodule_idの値にケツ番数を加算して算出できる
				foreach(stUnit u in UNIT)
				{
					// The end of the span is the module's ID plus usd_sno of the table entry whose
					// id equals unit_type. If no entry matches, outer_no stays 0 and the limit
					// check below cannot fail.
					m=chainOfData[(int)eLevel.eLvlMdl] as Module;
					if(m.unit_type==u.id)
					{
						outer_no = chainOfData[(int)eLevel.eLvlMdl].ID+u.usd_sno;
					}
				}
				// Example: if the matching entry's usd_sno is 4, ID 60 gives 64 and passes, while
				// ID 62 gives 66 and is over the limit of 64.
				if(outer_no>DEF_MAX_SNO){ return ERR_OUT_S_NO; }

				//「機器番号の範囲外」エラー
				foreach(IOTreeNode node in rootnode.Children)
				{
					// A sibling whose ID lies after this module's ID and before outer_no falls
					// inside its span and is reported with the duplicate error. Example: a module
					// at 10 whose span ends at 14 collides with a sibling at 12, but not with one
					// at 14.
					if(chainOfData[(int)eLevel.eLvlMdl].ID>=node.Data.ID||node.Data.ID>=outer_no) continue;
					//ここでも　開始スロットと終了スロットの境界の間に他のスロットが入っていたら
					//エラーとする　開始NOのスロットに指定しても同じ意味になるので
					return ERR_DUPLI_S_NO;
				}
			}
			else if(level==(int)eLevel.eLvlTrm)
			{
				// Terminal checks compare what the user assigned (vartype, iotype, array size)
				// with the type and direction the terminal reports through its parent Module.
				Module m=chainOfData[(int)eLevel.eLvlMdl] as Module;
				Terminal t=chainOfData[(int)eLevel.eLvlTrm] as Terminal;
				eIoInOutType tio=t.GetInOutType(m);
				eIoVarType tvt=t.GetVarType(m);
				// Any array assignment is rejected before the type checks, so an array of the
				// right element type still gets ERR_VAR_TYPE_ARY.
				if(numberOfArrayElements!=0){ return ERR_VAR_TYPE_ARY; }
				// eNoData is accepted for either terminal type, so a missing data type passes. A
				// terminal whose own type is neither bit nor word skips this check.
				if(tvt==eIoVarType.ebBit)
				{
					if(!(vartype==eIoVarType.ebBit||vartype==eIoVarType.eNoData))
					{ return ERR_VAR_TYPE_BIT; }
				}
				else if(tvt==eIoVarType.ewWord)
				{
					if(!(vartype==eIoVarType.ewWord||vartype==eIoVarType.eNoData))
					{ return ERR_VAR_TYPE_INT; }
				}
				
				// Only a direct contradiction fails, an input terminal given output or an output
				// terminal given input; any other iotype value passes.
				if(tio==eIoInOutType.eInput)
				{	//I/O分類エラー
					if(iotype==eIoInOutType.eOutput){ return ERR_IO_TYPE_IN; }
				}
				else if(tio==eIoInOutType.eOutput)
				{	//I/O分類エラー
					if(iotype==eIoInOutType.eInput){ return ERR_IO_TYPE_OUT; }
				}

				// HC10,PC10の場合に割り付けチェック
				if(m.unit_type==TYPE_HC10SK||m.unit_type==TYPE_PC10SK)
				{
					if(t.VarID==65535){ return ERR_NO_ASSIGNED; }
				}
			}
			// 0 means no error; it is also the result for the driver level and for unknown levels.
			return 0;
		}

		/// <summary>
		/// エラーIDからエラーメッセージを取得した
		/// </summary>
		/// <param name="errorid">エラーID</param>
		/// <param name="ci">カルチャ情報</param>
		/// <returns>エラーメッセージ</returns>
		public override string GetErrorString(int errorid, CultureInfo ci)
		{
			// Maps each error id from CheckError to its resource key and looks it up for ci. Any
			// other id, 0 included, gets a fixed English text, so 9 becomes "error(9): some
			// errors.".
			switch(errorid)
			{
				case ERR_DUPLI_S_NO:  return m_rm.GetString(ERR_DUPLI_S_NO_MSG,ci);
				case ERR_OUT_S_NO: return m_rm.GetString(ERR_OUT_S_NO_MSG,ci);
				case ERR_VAR_TYPE_BIT: return m_rm.GetString(ERR_VAR_TYPE_BIT_MSG,ci);
				case ERR_VAR_TYPE_INT: return m_rm.GetString(ERR_VAR_TYPE_INT_MSG,ci);
				case ERR_IO_TYPE_IN: return m_rm.GetString(ERR_IO_TYPE_IN_MSG,ci);
				case ERR_IO_TYPE_OUT: return m_rm.GetString(ERR_IO_TYPE_OUT_MSG,ci);
				case ERR_NO_ASSIGNED: return m_rm.GetString(ERR_NO_ASSIGNED_MSG,ci);
				case ERR_VAR_TYPE_ARY: return m_rm.GetString(ERR_VAR_TYPE_ARY_MSG,ci);
				default:
					return String.Format("error({0}): some errors.",errorid);
			}
		}

		/// <summary>
		/// ダイアログを表示する
		/// </summary>
		/// <returns></returns>
		public override System.Windows.Forms.DialogResult AboutDialog(System.Windows.Forms.IWin32Window owner)
		{
			// Shows a fixed information box with OK and Cancel buttons and returns whichever
			// button the user picks.
			return MessageBox.Show(owner,"About V0.0.0","Flex Network",MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
		}

		#endregion

		#region public 機種変更

		/// <summary>
		/// モジュールを設定する
		/// </summary>
		/// <returns>処理結果</returns>
		public override bool SetModel(int baseboardID)
		{
			// Accepts any base board ID without storing it and reports success.
			return true;
		}
		/// <summary>
		/// モジュールを変更し変換を行う。<br/>
		/// このメソッドが成功を返した場合は、呼び出し両の器が新しいツリー以外の全てを破棄するものとする。<br/>
		/// 変更プロパティに設定するツリー<br/>
		/// 　変更する先の機器で削除される入出力を、気さ存在確認ソフトなどで分かる用にしておくこと。<br/>
		/// 　入出力を削除したりタイプを変更しても、変換は自動で行うので入出力の引き継ぎは機器ドライバ内で行わない
		/// </summary>
		/// <param name="baseboardID">変更する先のベースボードの機器番号</param>
		/// <param name="oldRootNode">機種変更する前のツリー</param>
		/// <param name="newRootNode">変更プロパティに設定するツリー</param>
		/// <returns>モジュールの切換え判定</returns>
		public override bool ChangeModel(int baseboardID, IONodeData oldRootNode, out IONodeData newRootNode)
		{
			// Reports success and sets newRootNode to null; the old tree is not read.
			newRootNode=null;
			return true;
		}
		/// <summary>
		/// 指定されたツリー(親ツリーから取得したものを想定している)を内部に持っていたら機種変更ができるかどうかを判定する
		/// </summary>
		/// <param name="baseboardID">判定する先のベースボードの機器番号</param>
		/// <param name="rootNode">変更判定したいツリーのルート</param>
		/// <param name="owner">呼び出し元が変更不能な場合にダイアログを出すための親ウィンドウの指定</param>
		/// <param name="ci">カルチャ情報(MessageBoxを表示する場合)</param>
		/// <returns>true:切換えできる false:ユーザ指定によりキャンセルされた</returns>
		public override bool CanChangeModel(int baseboardID, IONodeData rootNode, IWin32Window owner, CultureInfo ci)
		{
			// Returns true without reading the tree or showing a dialog, so a model change is
			// never refused here.
			return true;
		}

		#endregion

		#region IODriverLibrary.DLLのコマンド

		/// <summary>
		/// 設定ファイル名
		/// </summary>
		public override string ConfigFilename
		{
			// Both accessors pass straight through to the base class and add no behavior.
			get	{ return base.ConfigFilename; }
			set	{ base.ConfigFilename=value; }
		}

		/// <summary>
		/// 現在の設定情報をバイト配列で返す
		/// </summary>
		/// <returns>設定情報が格納されたバイト配列</returns>
		public override byte[] GetConfigData()
		{
			// Building the configuration bytes is left entirely to IodManagerBase.
			return base.GetConfigData();
		}
		/// <summary>
		/// 指定したバイト配列を設定情報として保持する
		/// </summary>
		/// <param name="data">設定情報が格納されたバイト配列</param>
		/// <returns>処理結果</returns>
		public override bool SetConfigData(byte[] data)
		{
			// Storing is also delegated, and the base result is returned unchanged.
			return base.SetConfigData(data);
		}

		/// <summary>
		/// ドライバが対応している命令の情報を返す
		/// </summary>
		/// <param name="ci">カルチャ情報</param>
		/// <returns>ドライバが対応している命令の情報配列</returns>
		public static IODriverInstructionInfo[] GetInstructionInfo(CultureInfo ci)
		{
			// Returns null rather than an empty array, so callers must handle a null result.
			return null;
		}

		#endregion
		#region 拡張スロット・追加機能等


		/// <summary>
		/// 拡張スロットと接続するボード用の機器番号の取得
		/// </summary>
		/// <param name="baseboardID">ベースボードの機器番号</param>
		/// <param name="supportMachineType">展開箇所の機箱</param>
		/// <returns></returns>
		public override int GetExtenalIoBoardID(int baseboardID, long supportMachineType)
		{
			// Returns 0 for every base board ID and machine type.
			return 0;
		}
		#endregion

	}

}
