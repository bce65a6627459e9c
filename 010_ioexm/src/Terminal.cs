/*
 * Models one I/O terminal of a module: its id, device offset, bit number, variable id, variable
 * type, in/out direction and disable flag, stored as a 7-byte record by GetBytes and read back by
 * FromBytes. Direction, variable type, displayed number and caption are worked out from the Module
 * passed in. idxno maps the id to an index within the module, and GetInOutType, GetVarType, dispno
 * and GetCaption all build on that index. Initialize sets id first and then fills vartype and
 * iotype through those methods, so it needs a configured Module.
 */
using System.Windows.Forms;

using BradeVel.IODriver.Library;

namespace ioexm {
    /// <summary>
    ///  IO端子単位
    /// </summary>
    public class Terminal : IONodeData {
		// 入出力端子の名称
		private const string TRM_IN_NAME   = "I";
		private const string TRM_OUT_NAME  = "Q";
		private const string TRM_CH_NAME   = "CH";
		/// <summary>
		/// Size of the record written by GetBytes and the minimum length FromBytes accepts; any
		/// bytes past the seventh are ignored.
		/// </summary>
		private const int BINARY_LENGTH    = 7;
        
        private int id;
        private int devoffset;
        private int bitno;
        private int varid;
		private eIoVarType vartype;
		private eIoInOutType iotype;
        /// <summary>
        /// FromBytes reads this as 0 or 1 from bit 6 of the flag byte, and GetBytes writes it back
        /// shifted into that bit.
        /// </summary>
        private int disable;

        /// <summary>
        /// For the 32-point types, a non-zero id is shifted by 15 when the first word type is Pad,
        /// so id 1 becomes index 16 and falls in the second word. Other digital modules whose input
        /// type is Pad shift by InPoints - 1: with InPoints 16, id 1 becomes 16, the first output
        /// index. Analog ids are returned as they are.
        /// </summary>
        public int idxno(Module module)
        {
        	int mdl_add = 0;

        	switch (module.unit_type)
        	{
	        case IodManager.TYPE_DDI32DK:
				//I/O
				if(module.nInType[0] == eIoVarType.IoVar_Pad && id > 0)
				{
					mdl_add = 15;
				}
            	return id + mdl_add;
	        case IodManager.TYPE_DDO32UK:
	        case IodManager.TYPE_DDO32TK:
				//I/O
				if(module.nOutType[0] == eIoVarType.IoVar_Pad && id > 0)
				{
					mdl_add = 15;
				}
        	    return id + mdl_add;
	        default:
	            if (module.IsAnalog)
	            {
	                //AI
	                return id;
	            }

				//I/O
				if(module.nInType[0] == eIoVarType.IoVar_Pad && id > 0)
				{
					mdl_add = module.InPoints - 1;
				}
            	return id + mdl_add;
	        }
	}
        /// <summary>
        /// Analog numbers start at 1 (index 0 shows as 1). Other non-32-point modules number inputs
        /// and outputs separately from 0: with InPoints 16, index 20 shows as 4.
        /// </summary>
        public int dispno(Module module)
        {
        	switch (module.unit_type)
        	{
	        case IodManager.TYPE_DDI32DK:
        		return idxno(module);
	        case IodManager.TYPE_DDO32UK:
        		return idxno(module);
	        case IodManager.TYPE_DDO32TK:
        		return idxno(module);
	        default:
            	if (module.IsAnalog)
            	{
            	    return (idxno(module) + 1);
            	}

            	if (idxno(module) < module.InPoints)
					return idxno(module);
				else
					return (idxno(module)- module.InPoints);
	        }
	}

	/// <summary>
	/// コンストラクタ
	/// </summary>
	/// <param name="nIndex">相対index番号</param>
	public Terminal(int nIndex) : base (nIndex)
	{
		id			= 0;
        index		= nIndex;
        devoffset	= 0;
        bitno		= 0;
        // 0xFFFF is the same variable id default that FromBytes and Initialize use.
        varid		= 0xFFFF;
		disable		= 0;
	}

	/// <summary>
	/// コンストラクタ(単体)
	/// </summary>
	/// <param name="nIndex">相対index番号</param>
	public Terminal(int nIndex, byte[] bytes) : base (nIndex, bytes)
	{
	}

	/// <summary>
	/// オブジェクトの複製を作成する
	/// </summary>
	/// <returns>本クラスの複製オプジェクト</returns>
	public override IONodeData Clone()
	{
		// The index passed here is replaced by the copy below, and every field is copied over.
		Terminal cln = new Terminal(0);

		cln.id			= this.id;
		cln.index		= this.index;
		cln.varid		= this.varid;
		cln.vartype		= this.vartype;
		cln.iotype		= this.iotype;
		cln.devoffset	= this.devoffset;
		cln.bitno		= this.bitno;
		cln.disable		= this.disable;

		return cln;
	}

	/// <summary>
	/// バイト列から取り込み
	/// </summary>
	/// <param name="nIndex">相対index番号</param>
	/// <param name="bytes">バイト列</param>
	protected override void FromBytes(int nIndex, byte[] bytes)
	{
		if (bytes.Length >= BINARY_LENGTH)
		{
			id			= bytes[0];
	        index		= nIndex;
	        // Little-endian 16-bit value: bytes 0x34, 0x12 give 0x1234.
	        DevOffset	= ((int)(bytes[2])<<8) | (int)(bytes[1]);
	        BitNo		= (int)(bytes[3]);
	        varid		= ((int)(bytes[5])<<8) | (int)(bytes[4]);

			// Any set bit in 0x06 means Pad, but GetBytes writes only 0x02, so a flag byte of 0x04
			// is saved back as 0x02.
			vartype		= ((bytes[6] & 0x06) == 0) ? eIoVarType.IoVar_Bit : eIoVarType.IoVar_Pad;
			iotype		= ((bytes[6] & 0x01) == 0) ? eIoInOutType.Input : eIoInOutType.Output;
			disable		= (bytes[6] & 0x40)>>6;
		}
		else
		{
			// A record that is too short gives default values with both types UnKnown.
			id			= 0;
	        index		= nIndex;
	        DevOffset	= 0;
	        BitNo		= 0;
			varid		= 0xFFFF;
			vartype		= eIoVarType.UnKnown;
			iotype		= eIoInOutType.UnKnown;
			disable		= 0;
		}
	}

	/// <summary>
	/// バイト列を取得する
	/// </summary>
	/// <returns>バイト列</returns>
	public override byte[] GetBytes()
	{
		byte[] bytes = new byte[BINARY_LENGTH];

		bytes[0] = (byte)id;
		bytes[1] = (byte) (DevOffset & 0xFF);
        // Only the low 16 bits of the offset are kept; the variable id is stored the same way.
        bytes[2] = (byte)((DevOffset & 0xFF00)>>8);
        bytes[3] = (byte)BitNo;
        bytes[4] = (byte) (varid & 0xFF);
        bytes[5] = (byte)((varid & 0xFF00)>>8);
		// Any vartype other than Bit, UnKnown included, is written as 0x02, and any iotype other
		// than Input is written as output 0x01.
		bytes[6] = (byte)(
						((vartype == eIoVarType.IoVar_Bit) ? 0x00 : 0x02) |
						((iotype  == eIoInOutType.Input  ) ? 0x00 : 0x01) |
                          (disable << 6)
					);

		return bytes;
	}

	/// <summary>
	/// ノードのレベル取得
	/// </summary>
	/// <returns>level</returns>
	public override int Level
	{
		get
		{
			return 2;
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

	public override int VarID
	{
		get
		{
			return varid;
		}
		set
		{
			varid = value;
		}
	}

	public override bool IsUseVarID
	{
		get
		{
			return true;
		}
	}

	public override int DevOffset
	{
		get
		{
			return devoffset;
		}
		set
		{
			devoffset = value;
		}
	}

	public override int BitNo
	{
		get
		{
			return bitno;
		}
		set
		{
			bitno = value;
		}
	}

	/// <summary>
	/// 初期化
	/// </summary>
	/// <param name="module">モジュールオブジェクト</param>
	/// <param name="nIndex">エレメントIndex</param>
	public void Initialize(Module module, int nIndex)
	{
		// id must be set before the types are worked out, because GetVarType and GetInOutType read
		// it through idxno.
		id		= nIndex;
		index	= nIndex;

		DevOffset	= 0;
		BitNo		= 0;
		varid		= 0xFFFF;
		vartype		= this.GetVarType(module);
		iotype		= this.GetInOutType(module);
		disable		= 0;
	}

	/// <summary>
	/// キャプション取得
	/// </summary>
	/// <param name="type">CaptionType</param>
	/// <param name="module">モジュールオブジェクト</param>
	/// <returns>キャプション名</returns>
	public string GetCaption(IodManagerBase.CaptionType type, Module module)
	{
		string caption = null;
		
		if (this.GetInOutType(module) == eIoInOutType.Input)
		{
			caption = TRM_IN_NAME;		// input
		}
		else
		{
			caption = TRM_OUT_NAME;		// output
		}

		if (this.GetVarType(module) == eIoVarType.IoVar_Pad)
		{
			caption += "W";
		}

		switch (type)
		{
		case IodManagerBase.CaptionType.Editor:
		case IodManagerBase.CaptionType.Graphical:
			if (module.IsAnalog)
			{
				return TRM_CH_NAME + dispno(module).ToString();
			}
			else
			{
				return (caption + dispno(module).ToString());
			}

		case IodManagerBase.CaptionType.Address:
		default:
			return string.Empty;
		}
	}

	public eIoInOutType GetInOutType(Module module)
	{
		switch (module.unit_type)
		{
		case IodManager.TYPE_DDI32DK :
			return eIoInOutType.Input;

		case IodManager.TYPE_DDO32UK :
		case IodManager.TYPE_DDO32TK :
			return eIoInOutType.Output;

		default:
			// Indices below InPoints are inputs and the rest are outputs, so inputs come first in
			// the index range.
			if (module.InPoints > idxno(module))
			{
				return eIoInOutType.Input;
			}
			else
			{
				return eIoInOutType.Output;
			}
		}
	}

	public eIoVarType GetVarType(Module module)
	{
		switch (module.unit_type)
		{
		case IodManager.TYPE_DDI32DK :
			// Indices 0–15 take the first word's type and 16–31 take the second.
			if (idxno(module) <= 15)
			{
				return module.nInType[0] ;
			}
			else
			{
				return module.nInType[1];
			}

		case IodManager.TYPE_DDO32UK :
		case IodManager.TYPE_DDO32TK :
			if (idxno(module) <= 15)
			{
				return module.nOutType[0] ;
			}
			else
			{
				return module.nOutType[1];
			}

		default:
			if (module.IsAnalog)
			{
				return eIoVarType.IoVar_Pad;
			}
			else
			{
				if (this.GetInOutType(module) == eIoInOutType.Input)
				{
					return module.nInType[0] ;
				}
				else
				{
					return module.nOutType[0] ;
				}
			}
		}
	}

	public int Disable
	{
		get
		{
			return disable;
		}
		set
		{
			disable = value;
		}
	}
    }
}
