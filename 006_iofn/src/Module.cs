using System.Reflection;
using System.Resources;
using BradeVel.IODriver.Library;

namespace iofn
{
	/// <summary>
	/// A unit node (level 1): an FN unit of type unit_type whose slot number is ID. It takes the
	/// slot numbers ID to ID + usd_sno - 1 of its row in the unit table.
	/// </summary>
	public class Module : IONodeData
	{
		private const int BINARY_LENGTH = 3;
		private const string MDL_NAME = "MdlNodeName";

		/// <summary>the unit table of IodManager, read once</summary>
		private static stUnit[] s_units = null;

		/// <summary>スロット番号</summary>
		private int id;
		/// <summary>ユニット種別(IodManager.TYPE_*)</summary>
		public int unit_type;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="nIndex">相対index番号</param>
		public Module(int nIndex) : base(nIndex)
		{
			id = nIndex;
			unit_type = IodManager.TYPE_X16TS;
		}

		/// <summary>
		/// コンストラクタ(バイト列から)
		/// </summary>
		public Module(int nIndex, byte[] bytes) : base(nIndex, bytes)
		{
		}

		public override IONodeData Clone()
		{
			Module cln = new Module(this.index);
			cln.id = this.id;
			cln.unit_type = this.unit_type;
			return cln;
		}

		/// <summary>slot number (2 bytes, little-endian) and unit type</summary>
		protected override void FromBytes(int nIndex, byte[] bytes)
		{
			index = nIndex;
			if(bytes.Length >= BINARY_LENGTH)
			{
				id = ((int)bytes[1] << 8) | (int)bytes[0];
				unit_type = bytes[2];
			}
			else
			{
				id = nIndex;
				unit_type = IodManager.TYPE_X16TS;
			}
		}

		public override byte[] GetBytes()
		{
			return new byte[BINARY_LENGTH] { (byte)(id & 0xFF), (byte)((id & 0xFF00) >> 8), (byte)unit_type };
		}

		public override int Level
		{ get{ return (int)IodManager.eLevel.eLvlMdl; } }

		public override int ID
		{
			get{ return id; }
			set{ id = value; }
		}

		/// <summary>
		/// The row of the unit table for unit_type, null for a type the table leaves out.
		/// </summary>
		public stUnit Unit
		{
			get
			{
				// The table is built by IodManager; one manager is made to read it.
				if(s_units == null){ s_units = new IodManager().UNIT; }
				foreach(stUnit u in s_units)
				{
					if(u.id == unit_type){ return u; }
				}
				return null;
			}
		}

		/// <summary>入出力点数 (the terminals under the unit)</summary>
		public int def_count
		{
			get
			{
				stUnit u = Unit;
				return (u == null) ? 0 : u.count;
			}
		}

		/// <summary>
		/// 初期化: an FN-X16TS on the slot of the index
		/// </summary>
		/// <param name="nIndex">エレメントIndex</param>
		public void Initialize(int nIndex)
		{
			id = nIndex;
			index = nIndex;
			unit_type = IodManager.TYPE_X16TS;
		}

		/// <summary>
		/// キャプション取得: "MdlNodeName" with the slot number and the unit name
		/// </summary>
		public string GetCaption(IodManagerBase.CaptionType type)
		{
			switch(type)
			{
				case IodManagerBase.CaptionType.Editor:
				case IodManagerBase.CaptionType.View:
					Assembly asm = Assembly.GetExecutingAssembly();
					ResourceManager rm = new ResourceManager(asm.GetName().Name + ".StringTbl", asm);
					stUnit u = Unit;
					return string.Format(rm.GetString(MDL_NAME), id, (u == null) ? unit_type.ToString() : u.name);
				default:
					return string.Empty;
			}
		}
	}
}
