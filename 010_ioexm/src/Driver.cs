/*
 * Holds the driver-level node that sits above the modules: an id plus two 0/1 flags, one for the
 * extended module table and one for no depth check. FromBytes and GetBytes share one three-byte
 * layout, and Clone copies the fields. GetCaption formats a resource string with the id.
 */
using System.Resources;

using BradeVel.IODriver.Library;

namespace ioexm {
    /// <summary>
    ///  ドライバ単位 (拡張モジュールの親)
    /// </summary>
    public class Driver : IONodeData {
		// ドライバノード名のキー
		private const string DRV_NODE_NAME = "DrvNodeName";
		/// <summary>
		/// FromBytes needs at least this many bytes: id, the extended-table flag and the
		/// no-depth-check flag, in the order GetBytes writes them.
		/// </summary>
		private const int BINARY_LENGTH    = 3;

		private int id;

		/// <summary>拡張モジュールテーブルを使う (0/1)</summary>
		public int bModuleIncrease;

		/// <summary>段数チェック無し (0/1)</summary>
		public int bNoDepthCheck;

	/// <summary>
	/// コンストラクタ
	/// </summary>
	/// <param name="nIndex">相対index番号</param>
	public Driver(int nIndex) : base (nIndex)
	{
		// The id starts at 0 here, while Initialize sets it to the index.
		id				= 0;
		index			= nIndex;
		bModuleIncrease	= IodManager.UNIT_NORMAL;
		bNoDepthCheck	= IodManager.DEPTH_CHECK_ON;
	}

	/// <summary>
	/// コンストラクタ(単体)
	/// </summary>
	public Driver(int nIndex, byte[] bytes) : base (nIndex, bytes)
	{
	}

	public override IONodeData Clone()
	{
		// Clone copies field by field rather than through GetBytes, so any field added to this
		// class must be copied here as well.
		Driver cln = new Driver(0);

		cln.id				= this.id;
		cln.index			= this.index;
		cln.bModuleIncrease	= this.bModuleIncrease;
		cln.bNoDepthCheck	= this.bNoDepthCheck;

		return cln;
	}

	/// <summary>
	/// バイト列から取り込み: id, 拡張モジュールフラグ, 段数チェック無しフラグ
	/// </summary>
	protected override void FromBytes(int nIndex, byte[] bytes)
	{
		index = nIndex;
		// A shorter array, an empty one included, resets every field to its default instead of
		// reading part of it; bytes past the third are ignored.
		if (bytes.Length >= BINARY_LENGTH)
		{
			id				= bytes[0];
			// Only bit 0 of each flag byte is kept, so a stored 0x03 reads back as 1.
			bModuleIncrease	= bytes[1] & 0x01;
			bNoDepthCheck	= bytes[2] & 0x01;
		}
		else
		{
			id				= 0;
			bModuleIncrease	= IodManager.UNIT_NORMAL;
			bNoDepthCheck	= IodManager.DEPTH_CHECK_ON;
		}
	}

	public override byte[] GetBytes()
	{
		// Only the low byte of id is stored, so an id of 300 is written as 44 and reads back as
		// 44.
		return new byte[] { (byte)id, (byte)(bModuleIncrease & 0x01), (byte)(bNoDepthCheck & 0x01) };
	}

	public override int Level
	{
		get
		{
			// Level 0 marks the driver; Module reports 1.
			return 0;
		}
	}

	public override int ID
	{
		get
		{
			return id;
		}
		set
		{
			id = value;
		}
	}

	/// <summary>
	/// 初期化
	/// </summary>
	public void Initialize(int nIndex)
	{
		id				= nIndex;
		index			= nIndex;
		bModuleIncrease	= IodManager.UNIT_NORMAL;
		bNoDepthCheck	= IodManager.DEPTH_CHECK_ON;
	}

	/// <summary>
	/// キャプション取得 (DrvNodeName は id を {0} にとる書式)
	/// </summary>
	public string GetCaption(IodManagerBase.CaptionType type)
	{
		switch (type)
		{
		case IodManagerBase.CaptionType.Editor:
		case IodManagerBase.CaptionType.View:
			System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
			ResourceManager rm = new ResourceManager(asm.GetName().Name + ".StringTbl", asm);
			// Each call builds a new ResourceManager over the assembly's StringTbl; {0} in the
			// DrvNodeName text takes the id.
			return string.Format(rm.GetString(DRV_NODE_NAME), id);

		default:
			return string.Empty;
		}
	}
    }
}
