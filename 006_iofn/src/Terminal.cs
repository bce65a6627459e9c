using BradeVel.IODriver.Library;

namespace iofn
{
	/// <summary>
	/// IO端子単位 (level 2): one point of a unit. Its direction and type follow the unit's
	/// category (stUnit.CAT_*).
	/// </summary>
	public class Terminal : IONodeData
	{
		// 入出力端子の名称
		private const string TRM_IN_NAME	= "I";
		private const string TRM_OUT_NAME	= "Q";
		private const string TRM_CH_NAME	= "CH";
		private const int BINARY_LENGTH		= 7;

		private int id;
		private int devoffset;
		private int bitno;
		private int varid;
		private eIoVarType vartype;
		private eIoInOutType iotype;

		/// <summary>category of the module's unit, 0 for a type the table leaves out</summary>
		private static int Category(Module module)
		{
			stUnit u = module.Unit;
			return (u == null) ? 0 : u.category;
		}

		/// <summary>
		/// 表示番号: the point number within its direction; analog channels count from 1.
		/// </summary>
		public int dispno(Module module)
		{
			switch(Category(module))
			{
				case stUnit.CAT_INOUT:
					// Outputs are numbered from 0 after the inputs, so with 16 points id 8 shows as 0.
					return (id < module.def_count / 2) ? id : id - module.def_count / 2;
				case stUnit.CAT_ANALOG:
					return id + 1;
				default:
					return id;
			}
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="nIndex">相対index番号</param>
		public Terminal(int nIndex) : base(nIndex)
		{
			id			= 0;
			index		= nIndex;
			devoffset	= 0;
			bitno		= 0;
			varid		= 0xFFFF;
		}

		/// <summary>
		/// コンストラクタ(単体)
		/// </summary>
		/// <param name="nIndex">相対index番号</param>
		public Terminal(int nIndex, byte[] bytes) : base(nIndex, bytes)
		{
		}

		/// <summary>
		/// オブジェクトの複製を作成する
		/// </summary>
		public override IONodeData Clone()
		{
			Terminal cln = new Terminal(0);

			cln.id			= this.id;
			cln.index		= this.index;
			cln.varid		= this.varid;
			cln.vartype		= this.vartype;
			cln.iotype		= this.iotype;
			cln.devoffset	= this.devoffset;
			cln.bitno		= this.bitno;

			return cln;
		}

		/// <summary>
		/// バイト列から取り込み: id, offset (2 bytes), bit, var id (2 bytes), flags
		/// </summary>
		protected override void FromBytes(int nIndex, byte[] bytes)
		{
			index = nIndex;
			if(bytes.Length >= BINARY_LENGTH)
			{
				id			= bytes[0];
				DevOffset	= ((int)(bytes[2])<<8) | (int)(bytes[1]);
				BitNo		= (int)(bytes[3]);
				varid		= ((int)(bytes[5])<<8) | (int)(bytes[4]);
				vartype		= ((bytes[6] & 0x02) == 0) ? eIoVarType.ebBit : eIoVarType.ewWord;
				iotype		= (eIoInOutType)((bytes[6] >> 2) & 0x03);
			}
			else
			{
				id			= 0;
				DevOffset	= 0;
				BitNo		= 0;
				varid		= 0xFFFF;
				vartype		= eIoVarType.eNoData;
				iotype		= eIoInOutType.NONE;
			}
		}

		/// <summary>
		/// バイト列を取得する
		/// </summary>
		public override byte[] GetBytes()
		{
			byte[] bytes = new byte[BINARY_LENGTH];

			bytes[0] = (byte)id;
			bytes[1] = (byte) (DevOffset & 0xFF);
			bytes[2] = (byte)((DevOffset & 0xFF00)>>8);
			bytes[3] = (byte)BitNo;
			bytes[4] = (byte) (varid & 0xFF);
			bytes[5] = (byte)((varid & 0xFF00)>>8);
			bytes[6] = (byte)(((vartype == eIoVarType.ebBit) ? 0x00 : 0x02) | (((int)iotype & 0x03) << 2));

			return bytes;
		}

		public override int Level
		{ get{ return (int)IodManager.eLevel.eLvlTrm; } }

		public override int ID
		{
			get{ return id; }
			set{ id = value; }
		}

		public override int VarID
		{
			get{ return varid; }
			set{ varid = value; }
		}

		public override bool IsUseVarID
		{ get{ return true; } }

		public override int DevOffset
		{
			get{ return devoffset; }
			set{ devoffset = value; }
		}

		public override int BitNo
		{
			get{ return bitno; }
			set{ bitno = value; }
		}

		/// <summary>
		/// 初期化
		/// </summary>
		/// <param name="module">モジュールオブジェクト</param>
		/// <param name="nIndex">エレメントIndex</param>
		public void Initialize(Module module, int nIndex)
		{
			id		= nIndex;
			index	= nIndex;

			DevOffset	= 0;
			BitNo		= 0;
			varid		= 0xFFFF;
			vartype		= this.GetVarType(module);
			iotype		= this.GetInOutType(module);
		}

		/// <summary>
		/// キャプション取得: I/Q (W for a word) and the display number, CH and the channel for analog
		/// </summary>
		/// <param name="type">CaptionType</param>
		/// <param name="module">モジュールオブジェクト</param>
		public string GetCaption(IodManagerBase.CaptionType type, Module module)
		{
			switch(type)
			{
				case IodManagerBase.CaptionType.Editor:
				case IodManagerBase.CaptionType.View:
					if(Category(module) == stUnit.CAT_ANALOG)
					{
						return TRM_CH_NAME + dispno(module).ToString();
					}
					string caption = (this.GetInOutType(module) == eIoInOutType.eInput) ? TRM_IN_NAME : TRM_OUT_NAME;
					if(this.GetVarType(module) == eIoVarType.ewWord)
					{
						caption += "W";
					}
					return caption + dispno(module).ToString();
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// 入出力種別: by category; counter words are read and written (MOSI)
		/// </summary>
		public eIoInOutType GetInOutType(Module module)
		{
			switch(Category(module))
			{
				case stUnit.CAT_IN:
					return eIoInOutType.eInput;
				case stUnit.CAT_OUT:
					return eIoInOutType.eOutput;
				case stUnit.CAT_INOUT:
					return (id < module.def_count / 2) ? eIoInOutType.eInput : eIoInOutType.eOutput;
				case stUnit.CAT_ANALOG:
					// The DA units write their channels; the AD units read them.
					if(module.unit_type == IodManager.TYPE_DA02AH || module.unit_type == IodManager.TYPE_DA04AH)
					{
						return eIoInOutType.eOutput;
					}
					return eIoInOutType.eInput;
				case stUnit.CAT_COUNTER:
					return eIoInOutType.MOSI;
				default:
					return eIoInOutType.NONE;
			}
		}

		/// <summary>
		/// データ型: bits for the digital units, words for analog and counter units
		/// </summary>
		public eIoVarType GetVarType(Module module)
		{
			switch(Category(module))
			{
				case stUnit.CAT_IN:
				case stUnit.CAT_OUT:
				case stUnit.CAT_INOUT:
					return eIoVarType.ebBit;
				case stUnit.CAT_ANALOG:
				case stUnit.CAT_COUNTER:
					return eIoVarType.ewWord;
				default:
					return eIoVarType.eNoData;
			}
		}
	}
}
