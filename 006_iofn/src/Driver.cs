/*
 * The driver node at the root of the IO tree keeps its driver number as one byte. It restores that
 * number from bytes, copies it into clones and shows it in captions through the "DrvNodeName"
 * string; Initialize sets the number and the index together.
 */
using System.Reflection;
using System.Resources;
using BradeVel.IODriver.Library;

namespace iofn
{
	/// <summary>
	/// The driver node (level 0): the root above the units.
	/// </summary>
	public class Driver : IONodeData
	{
		private const int BINARY_LENGTH = 1;
		private const string DRV_NAME = "DrvNodeName";

		private int id;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="nIndex">相対index番号</param>
		public Driver(int nIndex) : base(nIndex)
		{
			id = 0;
		}

		/// <summary>
		/// コンストラクタ(バイト列から)
		/// </summary>
		public Driver(int nIndex, byte[] bytes) : base(nIndex, bytes)
		{
		}

		public override IONodeData Clone()
		{
			// The constructor sets id to 0, so the id is copied by hand afterwards.
			Driver cln = new Driver(this.index);
			cln.id = this.id;
			return cln;
		}

		protected override void FromBytes(int nIndex, byte[] bytes)
		{
			index = nIndex;
			// Only the first byte is read, so ids run 0 to 255; an empty array gives 0.
			id = (bytes.Length >= BINARY_LENGTH) ? bytes[0] : 0;
		}

		public override byte[] GetBytes()
		{
			// The cast keeps the low byte only: an id of 256 saves as 0.
			return new byte[BINARY_LENGTH] { (byte)id };
		}

		public override int Level
		{ get{ return (int)IodManager.eLevel.eLvlDrv; } }

		public override int ID
		{
			get{ return id; }
			set{ id = value; }
		}

		/// <summary>
		/// 初期化
		/// </summary>
		/// <param name="nIndex">ドライバ番号</param>
		public void Initialize(int nIndex)
		{
			id = nIndex;
			index = nIndex;
		}

		/// <summary>
		/// キャプション取得: "DrvNodeName" with the driver number
		/// </summary>
		public string GetCaption(IodManagerBase.CaptionType type)
		{
			switch(type)
			{
				case IodManagerBase.CaptionType.Editor:
				case IodManagerBase.CaptionType.View:
					Assembly asm = Assembly.GetExecutingAssembly();
					// The table is found under the executing assembly's name plus ".StringTbl";
					// the id fills the string's first placeholder.
					ResourceManager rm = new ResourceManager(asm.GetName().Name + ".StringTbl", asm);
					return string.Format(rm.GetString(DRV_NAME), id);
				default:
					return string.Empty;
			}
		}
	}
}
