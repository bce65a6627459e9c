/*
 * Models one extension module under the driver: its unit type, whether each 16-point half of its
 * inputs and outputs is read as single bits or as one word, and eleven analog settings for each of
 * up to eight channels. SetUnitType resets the bit/word choice and all analog arrays to the
 * defaults of a type, using the first entry of GetRanges or fixed NTC values for ARI8HT. FromBytes
 * and GetBytes share one fixed layout, and Clone makes its copy by passing through that layout.
 * The parallel TYPES, NAMES, INS and OUTS tables are all read at the index of unit_type in TYPES,
 * and they supply the name and point counts used by def_count, ditails and GetCaption.
 */
using System.Resources;

using BradeVel.IODriver.Library;

namespace ioexm {
    /// <summary>
    ///  拡張モジュール単位 (ユニットタイプ、ビット/ワード区分、アナログ8チャネルの設定)
    /// </summary>
    public class Module : IONodeData {
		// チャネル数の上限 (ARI8HT 等の8チャネル)
		public const int CH_MAX           = 8;
		// アナログ設定の配列数
		private const int ARRAY_COUNT     = 11;
		/// <summary>
		/// The layout starts with four header bytes (id, unit type low byte, unit type high byte,
		/// bit/word flags), followed by 11 arrays of 8 channels at 4 bytes each: 4 + 352 = 356
		/// bytes.
		/// </summary>
		private const int BINARY_LENGTH   = 4 + ARRAY_COUNT * CH_MAX * 4;
		// 16点単位のグループ
		private const int GROUP_POINTS    = 16;
		// 未使用チャネルのレンジ
		public const int RANGE_OFF        = 15;

		// ユニットタイプ, 名称, 入力点数, 出力点数
		private static readonly int[] TYPES = {
			IodManager.TYPE_DDI8DT, IodManager.TYPE_DAI8DT, IodManager.TYPE_DDI16DT, IodManager.TYPE_DDI16DK, IodManager.TYPE_DDI32DK,
			IodManager.TYPE_DDO8UT, IodManager.TYPE_DDO8TT, IodManager.TYPE_DRA8RT, IodManager.TYPE_DDO16UK, IodManager.TYPE_DDO16TK,
			IodManager.TYPE_DRA16RT, IodManager.TYPE_DDO32UK, IodManager.TYPE_DDO32TK, IodManager.TYPE_DMM8DRT, IodManager.TYPE_DMM24DRF,
			IodManager.TYPE_AMI2HT, IodManager.TYPE_AMI2LT, IodManager.TYPE_AMI4LT, IodManager.TYPE_AMI8HT, IodManager.TYPE_ARI8HT,
			IodManager.TYPE_ARI8LT, IodManager.TYPE_ARI8LRJ, IodManager.TYPE_AMO1HT, IodManager.TYPE_AVO2HT, IodManager.TYPE_AMM3HT,
			IodManager.TYPE_ALM3LT, IodManager.TYPE_AMM6HT };
		/// <summary>
		/// NAMES, INS and OUTS must stay in step with TYPES entry by entry, because all four are
		/// read with the same TypeNo index; each of them holds 27 entries.
		/// </summary>
		private static readonly string[] NAMES = {
			IodManager.NAME_DDI8DT, IodManager.NAME_DAI8DT, IodManager.NAME_DDI16DT, IodManager.NAME_DDI16DK, IodManager.NAME_DDI32DK,
			IodManager.NAME_DDO8UT, IodManager.NAME_DDO8TT, IodManager.NAME_DRA8RT, IodManager.NAME_DDO16UK, IodManager.NAME_DDO16TK,
			IodManager.NAME_DRA16RT, IodManager.NAME_DDO32UK, IodManager.NAME_DDO32TK, IodManager.NAME_DMM8DRT, IodManager.NAME_DMM24DRF,
			IodManager.NAME_AMI2HT, IodManager.NAME_AMI2LT, IodManager.NAME_AMI4LT, IodManager.NAME_AMI8HT, IodManager.NAME_ARI8HT,
			IodManager.NAME_ARI8LT, IodManager.NAME_ARI8LRJ, IodManager.NAME_AMO1HT, IodManager.NAME_AVO2HT, IodManager.NAME_AMM3HT,
			IodManager.NAME_ALM3LT, IodManager.NAME_AMM6HT };
		// 混在ユニットは入力と出力に分ける (DMM8DRT 4/4, DMM24DRF 14/10, AMM3HT/ALM3LT 2/1, AMM6HT 4/2)
		private static readonly int[] INS  = { 8, 8, 16, 16, 32, 0, 0, 0, 0, 0, 0, 0, 0, 4, 14, 2, 2, 4, 8, 8, 8, 8, 0, 0, 2, 2, 4 };
		/// <summary>
		/// For example, entry 14 (DMM24DRF) has 14 inputs and 10 outputs, and entry 22 (AMO1HT) has
		/// no input and 1 output channel.
		/// </summary>
		private static readonly int[] OUTS = { 0, 0, 0, 0, 0, 8, 8, 8, 16, 16, 16, 32, 32, 4, 10, 0, 0, 0, 0, 0, 0, 0, 1, 2, 1, 1, 2 };

		/// <summary>
		/// アナログのレンジ: 名称キーと上下限の初期値 (温度は℃と℉)
		/// </summary>
		public class stRange
		{
			public string key;
			public int lower, upper, lowerF, upperF;
			public bool temp;
			/// <summary>
			/// The three-argument form copies the bounds into the °F pair and then clears temp,
			/// which the five-argument constructor it chains to had set.
			/// </summary>
			public stRange(string key, int lower, int upper) : this(key, lower, upper, lower, upper) { temp = false; }
			public stRange(string key, int lower, int upper, int lowerF, int upperF)
			{
				this.key = key; this.lower = lower; this.upper = upper; this.lowerF = lowerF; this.upperF = upperF; temp = true;
			}
		}

		private int id;
		/// <summary>
		/// Initialize stores 0 here when no unit is set; the 0x8000 bit marks analog types (see
		/// IsAnalog).
		/// </summary>
		public int unit_type;
		/// <summary>入力のビット/ワード (0: 0-15点, 1: 16-31点)</summary>
		public eIoVarType[] nInType  = new eIoVarType[2];
		/// <summary>出力のビット/ワード (0: 0-15点, 1: 16-31点)</summary>
		public eIoVarType[] nOutType = new eIoVarType[2];

		// アナログ設定 (チャネル毎)
		public int[] nRange   = new int[CH_MAX];
		public int[] nNtcType = new int[CH_MAX];
		public int[] nR1      = new int[CH_MAX];
		public int[] nR2      = new int[CH_MAX];
		public int[] nT1      = new int[CH_MAX];
		public int[] nT2      = new int[CH_MAX];
		public int[] nB       = new int[CH_MAX];
		public int[] nLower   = new int[CH_MAX];
		public int[] nUpper   = new int[CH_MAX];
		public int[] nUnit    = new int[CH_MAX];
		public int[] nDigital = new int[CH_MAX];

	/// <summary>
	/// コンストラクタ
	/// </summary>
	/// <param name="nIndex">相対index番号</param>
	public Module(int nIndex) : base (nIndex)
	{
		// Sets index, sets id to index + 1 and applies the defaults of unit type 0.
		Initialize(nIndex);
	}

	/// <summary>
	/// コンストラクタ(単体)
	/// </summary>
	public Module(int nIndex, byte[] bytes) : base (nIndex, bytes)
	{
	}

	private int[][] Arrays
	{
		get
		{
			// This order is the order of the analog blocks in the byte layout, and FromBytes,
			// GetBytes and SetUnitType all walk it. The array objects themselves are returned, so
			// writes made through this list change the fields.
			return new int[][] { nRange, nNtcType, nR1, nR2, nT1, nT2, nB, nLower, nUpper, nUnit, nDigital };
		}
	}

	public override IONodeData Clone()
	{
		// Passing through GetBytes and FromBytes copies every stored field, id included; index is
		// passed separately because it is not part of the bytes.
		Module cln = new Module(this.index);
		cln.FromBytes(this.index, this.GetBytes());
		return cln;
	}

	/// <summary>
	/// バイト列から取り込み: id, ユニットタイプ(2), ビット/ワード区分, アナログ設定 11×8 (int)
	/// </summary>
	protected override void FromBytes(int nIndex, byte[] bytes)
	{
		// A null or short array gives a fresh module at this index (id = index + 1, no unit)
		// instead of a partial read.
		if (bytes == null || bytes.Length < BINARY_LENGTH)
		{
			Initialize(nIndex);
			return;
		}
		index		= nIndex;
		id			= bytes[0];
		// The unit type is stored as two little-endian bytes: 0x12 followed by 0x80 gives 0x8012,
		// which IsAnalog treats as analog.
		unit_type	= bytes[1] | (bytes[2] << 8);
		// Bits 0–3 of byte 3 mark a word (IoVar_Pad) for inputs 0–15, inputs 16–31, outputs 0–15
		// and outputs 16–31 in turn; a clear bit means single bits.
		nInType[0]	= ((bytes[3] & 0x01) == 0) ? eIoVarType.IoVar_Bit : eIoVarType.IoVar_Pad;
		nInType[1]	= ((bytes[3] & 0x02) == 0) ? eIoVarType.IoVar_Bit : eIoVarType.IoVar_Pad;
		nOutType[0]	= ((bytes[3] & 0x04) == 0) ? eIoVarType.IoVar_Bit : eIoVarType.IoVar_Pad;
		nOutType[1]	= ((bytes[3] & 0x08) == 0) ? eIoVarType.IoVar_Bit : eIoVarType.IoVar_Pad;
		int pos = 4;
		foreach (int[] ary in Arrays)
		{
			for (int ch = 0; ch < CH_MAX; ch++, pos += 4)
			{
				// BitConverter reads in the machine's byte order, the same order GetBytes writes
				// with. nRange channel 0 starts at byte 4 and nNtcType channel 0 at byte 36.
				ary[ch] = System.BitConverter.ToInt32(bytes, pos);
			}
		}
	}

	public override byte[] GetBytes()
	{
		byte[] bytes = new byte[BINARY_LENGTH];

		// Only the low byte of id is stored.
		bytes[0] = (byte)id;
		bytes[1] = (byte)(unit_type & 0xFF);
		bytes[2] = (byte)((unit_type >> 8) & 0xFF);
		bytes[3] = (byte)(
						((nInType[0]  == eIoVarType.IoVar_Pad) ? 0x01 : 0x00) |
						((nInType[1]  == eIoVarType.IoVar_Pad) ? 0x02 : 0x00) |
						((nOutType[0] == eIoVarType.IoVar_Pad) ? 0x04 : 0x00) |
						((nOutType[1] == eIoVarType.IoVar_Pad) ? 0x08 : 0x00)
					);
		int pos = 4;
		foreach (int[] ary in Arrays)
		{
			for (int ch = 0; ch < CH_MAX; ch++, pos += 4)
			{
				System.BitConverter.GetBytes(ary[ch]).CopyTo(bytes, pos);
			}
		}
		return bytes;
	}

	/// <summary>
	/// 既存モジュールの設定を引き継ぐ (index は新しいもの)
	/// </summary>
	public void SetDataByte(int nIndex, byte[] bytes)
	{
		// Takes over another module's settings, id included, while index is the new one; short
		// data falls back to defaults just as in FromBytes.
		FromBytes(nIndex, bytes);
	}

	/// <summary>
	/// 並び替え後の位置を設定
	/// </summary>
	public void SetIndex(int nIndex)
	{
		// Only index moves; id, the number shown in the caption, stays the same.
		index = nIndex;
	}

	public override int Level
	{
		get
		{
			return 1;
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
	/// 初期化 (ユニット未設定、モジュール番号は1から)
	/// </summary>
	public void Initialize(int nIndex)
	{
		index = nIndex;
		// Module numbers start at 1, so index 0 becomes M1.
		id = nIndex + 1;
		SetUnitType(0);
	}

	/// <summary>
	/// ユニットタイプを設定し、ビット/ワード区分とアナログ設定をそのタイプの初期値にする
	/// </summary>
	public void SetUnitType(int type)
	{
		unit_type = type;
		// Every type starts with all four halves set to bits.
		nInType[0] = nInType[1] = nOutType[0] = nOutType[1] = eIoVarType.IoVar_Bit;
		stRange[] ranges = GetRanges(type);
		foreach (int[] ary in Arrays)
		{
			// All eleven arrays are zeroed first, so nothing from the previous type is left
			// behind.
			System.Array.Clear(ary, 0, CH_MAX);
		}
		for (int ch = 0; ch < CH_MAX; ch++)
		{
			// GetRanges has no entry for ARI8HT, so its defaults are set here on all eight
			// channels; the lower and upper limits are the IodManager Celsius defaults multiplied
			// by ten.
			if (type == IodManager.TYPE_ARI8HT)
			{
				// NTC (B定数の式) と℃
				nRange[ch]		= 9;
				nR1[ch]			= IodManager.DEF_ARI8HT_R1;
				nR2[ch]			= IodManager.DEF_ARI8HT_R2;
				nB[ch]			= IodManager.DEF_ARI8HT_B;
				nT1[ch]			= IodManager.DEF_ARI8HT_T1;
				nT2[ch]			= IodManager.DEF_ARI8HT_T2;
				nDigital[ch]	= 2;
				nLower[ch]		= IodManager.DEF_ARI8HT_T_CEN_MIN * 10;
				nUpper[ch]		= IodManager.DEF_ARI8HT_T_CEN_MAX * 10;
			}
			else if (ranges.Length > 0)
			{
				nLower[ch] = ranges[0].lower;
				nUpper[ch] = ranges[0].upper;
			}
		}
	}

	/// <summary>
	/// アナログユニットのレンジ一覧 (IodManager の初期値)
	/// </summary>
	public static stRange[] GetRanges(int type)
	{
		// Any type not listed, digital types and ARI8HT included, gets an empty array.
		switch (type)
		{
		case IodManager.TYPE_AMI2HT:
		case IodManager.TYPE_AMO1HT:
		case IodManager.TYPE_AMM3HT:
			return new stRange[] {
				new stRange(IodManager.RANGE_V, IodManager.DEF_AMM6HT_LOWER, IodManager.DEF_AMM6HT_UPPER),
				new stRange(IodManager.RANGE_A, IodManager.DEF_AMM6HT_LOWER, IodManager.DEF_AMM6HT_UPPER),
				new stRange(IodManager.RANGE_Vm, IodManager.DEF_AVO2HT_LOWER, IodManager.DEF_AVO2HT_UPPER) };
		// These temperature ranges carry both °C and °F bounds, so temp is true.
		case IodManager.TYPE_AMI2LT:
		case IodManager.TYPE_ALM3LT:
			return new stRange[] {
				new stRange(IodManager.RANGE_K, IodManager.DEF_AMI2LT_LOWER_K, IodManager.DEF_AMI2LT_UPPER_K, IodManager.DEF_AMI2LT_LOWER_KK, IodManager.DEF_AMI2LT_UPPER_KK),
				new stRange(IodManager.RANGE_J, IodManager.DEF_AMI2LT_LOWER_J, IodManager.DEF_AMI2LT_UPPER_J, IodManager.DEF_AMI2LT_LOWER_KJ, IodManager.DEF_AMI2LT_UPPER_KJ),
				new stRange(IodManager.RANGE_T, IodManager.DEF_AMI2LT_LOWER_T, IodManager.DEF_AMI2LT_UPPER_T, IodManager.DEF_AMI2LT_LOWER_KT, IodManager.DEF_AMI2LT_UPPER_KT) };
		case IodManager.TYPE_AMI4LT:
			// Entries built with a literal key and three arguments have temp set to false.
			return new stRange[] {
				new stRange("VoltAmpere", IodManager.DEF_AMI4LT_LOWER, IodManager.DEF_AMI4LT_UPPER),
				new stRange(IodManager.RANGE_Pt, IodManager.DEF_AMI4LT_LOWER_P100, IodManager.DEF_AMI4LT_UPPER_P100, IodManager.DEF_AMI4LT_LOWER_KP100, IodManager.DEF_AMI4LT_UPPER_KP100),
				new stRange(IodManager.RANGE_Pk, IodManager.DEF_AMI4LT_LOWER_P1000, IodManager.DEF_AMI4LT_UPPER_P1000, IodManager.DEF_AMI4LT_LOWER_KP1000, IodManager.DEF_AMI4LT_UPPER_KP1000),
				new stRange(IodManager.RANGE_Ni, IodManager.DEF_AMI4LT_LOWER_N100, IodManager.DEF_AMI4LT_UPPER_N100, IodManager.DEF_AMI4LT_LOWER_KN100, IodManager.DEF_AMI4LT_UPPER_KN100),
				new stRange(IodManager.RANGE_Nk, IodManager.DEF_AMI4LT_LOWER_N1000, IodManager.DEF_AMI4LT_UPPER_N1000, IodManager.DEF_AMI4LT_LOWER_KN1000, IodManager.DEF_AMI4LT_UPPER_KN1000) };
		case IodManager.TYPE_AMI8HT:
			return new stRange[] {
				new stRange("VoltAmpere", IodManager.DEF_AMI8HT_LOWER, IodManager.DEF_AMI8HT_UPPER),
				new stRange(IodManager.RANGE_Ptc, IodManager.DEF_AMI8HT_LOWER_P, IodManager.DEF_AMI8HT_UPPER_P) };
		case IodManager.TYPE_AVO2HT:
			return new stRange[] { new stRange("Voltm10_10", IodManager.DEF_AVO2HT_LOWER, IodManager.DEF_AVO2HT_UPPER) };
		case IodManager.TYPE_AMM6HT:
			return new stRange[] { new stRange("Volt0_10Ampere0_20", IodManager.DEF_AMM6HT_LOWER, IodManager.DEF_AMM6HT_UPPER) };
		case IodManager.TYPE_ARI8LT:
		case IodManager.TYPE_ARI8LRJ:
			return new stRange[] {
				new stRange(IodManager.RANGE_Pt, IodManager.DEF_ARI8L_LOWER_P100, IodManager.DEF_ARI8L_UPPER_P100, IodManager.DEF_ARI8L_LOWER_KP100, IodManager.DEF_ARI8L_UPPER_KP100),
				new stRange(IodManager.RANGE_Pk, IodManager.DEF_ARI8L_LOWER_P1000, IodManager.DEF_ARI8L_UPPER_P1000, IodManager.DEF_ARI8L_LOWER_KP1000, IodManager.DEF_ARI8L_UPPER_KP1000) };
		default:
			return new stRange[0];
		}
	}

	private int TypeNo
	{
		get
		{
			// Returns -1 when unit_type is in no table; each lookup below checks for that.
			return System.Array.IndexOf(TYPES, unit_type);
		}
	}

	/// <summary>アナログユニットか (ユニットタイプの 0x8000 ビット)</summary>
	public bool IsAnalog
	{
		get
		{
			// Only the bit is tested, so this works even when the type is not in TYPES.
			return (unit_type & 0x8000) != 0;
		}
	}

	/// <summary>入力点数 (アナログは入力チャネル数)</summary>
	public int InPoints
	{
		get
		{
			return TypeNo < 0 ? 0 : INS[TypeNo];
		}
	}

	/// <summary>出力点数 (アナログは出力チャネル数)</summary>
	public int OutPoints
	{
		get
		{
			return TypeNo < 0 ? 0 : OUTS[TypeNo];
		}
	}

	/// <summary>
	/// 端子数: ビットは1点ごと、ワードは16点グループごとに1、アナログはチャネル数 (Terminal.idxno と同じ規則)
	/// </summary>
	public int def_count
	{
		get
		{
			// Analog units count one terminal per channel; AMM6HT gives 4 + 2 = 6.
			if (IsAnalog)
			{
				return InPoints + OutPoints;
			}
			switch (unit_type)
			{
			// The 32-point units count each 16-point half separately: a half of bits counts 16 and
			// a word half counts 1, so DDI32DK with a word first half and a bit second half gives
			// 1 + 16 = 17.
			case IodManager.TYPE_DDI32DK:
				return Group(nInType[0]) + Group(nInType[1]);
			case IodManager.TYPE_DDO32UK:
			case IodManager.TYPE_DDO32TK:
				return Group(nOutType[0]) + Group(nOutType[1]);
			default:
				// Other digital units look only at the first half's setting: DDI16DT gives 1 as a
				// word and 16 as bits, and DMM8DRT with bits on both sides gives 4 + 4 = 8.
				return Points(InPoints, nInType[0]) + Points(OutPoints, nOutType[0]);
			}
		}
	}

	private static int Group(eIoVarType type)
	{
		return (type == eIoVarType.IoVar_Pad) ? 1 : GROUP_POINTS;
	}

	private static int Points(int points, eIoVarType type)
	{
		// A side with no points stays 0 even when it is marked as a word.
		return (points > 0 && type == eIoVarType.IoVar_Pad) ? 1 : points;
	}

	/// <summary>ユニット名称 (未設定・未対応は空)</summary>
	public string Name
	{
		get
		{
			return TypeNo < 0 ? string.Empty : NAMES[TypeNo];
		}
	}

	/// <summary>
	/// 詳細表示: 入出力の点数 (チャネル数) とビット/ワード
	/// </summary>
	public string ditails
	{
		get
		{
			System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
			ResourceManager rm = new ResourceManager(asm.GetName().Name + ".StringTbl", asm);
			// One lookup picks the unit label used for both the input and the output part.
			string unit = rm.GetString(IsAnalog ? "Channel" : "PointName");
			string ret = string.Empty;
			// For DMM8DRT with bit inputs and word outputs the text follows the pattern '<InName>:
			// 4 <PointName> (<BitName>), <OutName>: 4 <PointName> (<WordName>)'.
			if (InPoints > 0)
			{
				ret = string.Format("{0}: {1} {2}", rm.GetString("InName"), InPoints, unit);
				if (!IsAnalog)
				{
					// Only the first half's bit/word setting is shown, even for 32-point units.
					ret += string.Format(" ({0})", rm.GetString(nInType[0] == eIoVarType.IoVar_Pad ? "WordName" : "BitName"));
				}
			}
			if (OutPoints > 0)
			{
				// The comma separator is added only when an input part came first.
				ret += (ret.Length > 0 ? ", " : "") + string.Format("{0}: {1} {2}", rm.GetString("OutName"), OutPoints, unit);
				if (!IsAnalog)
				{
					ret += string.Format(" ({0})", rm.GetString(nOutType[0] == eIoVarType.IoVar_Pad ? "WordName" : "BitName"));
				}
			}
			return ret;
		}
	}

	/// <summary>
	/// キャプション取得: "M<番号> <ユニット名>"
	/// </summary>
	public string GetCaption(IodManagerBase.CaptionType type)
	{
		switch (type)
		{
		case IodManagerBase.CaptionType.Editor:
		case IodManagerBase.CaptionType.View:
			// Trim removes the trailing space when Name is empty, so a module with no unit shows
			// as 'M1'.
			return ("M" + id.ToString() + " " + Name).Trim();

		default:
			return string.Empty;
		}
	}
    }
}
