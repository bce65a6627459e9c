namespace iofn
{
	/// <summary>
	/// One row of the unit table (IodManager.UNIT): a kind of FN unit.
	/// </summary>
	public class stUnit
	{
		/// <summary>カテゴリ: 入力</summary>
		public const int CAT_IN = 1;
		/// <summary>カテゴリ: 出力</summary>
		public const int CAT_OUT = 2;
		/// <summary>カテゴリ: 入出力 (the first half of the points inputs, the rest outputs)</summary>
		public const int CAT_INOUT = 3;
		/// <summary>カテゴリ: アナログ (AD inputs, DA outputs, one word per channel)</summary>
		public const int CAT_ANALOG = 4;
		/// <summary>カテゴリ: カウンタ (words read and written, each of which must be assigned)</summary>
		public const int CAT_COUNTER = 5;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="unitId">unit type code (IodManager.TYPE_*)</param>
		/// <param name="unitName">unit name</param>
		/// <param name="channelCount">I/O points of the unit</param>
		/// <param name="unitCategory">1 input, 2 output, 3 input/output, 4 analog, 5 counter</param>
		/// <param name="hasDetails">the unit has detail settings</param>
		/// <param name="usdSno">slot numbers the unit takes</param>
		public stUnit(int unitId, string unitName, int channelCount, int unitCategory, bool hasDetails, int usdSno)
		{
			this.id			= unitId;
			this.name		= unitName;
			this.count		= channelCount;
			this.category	= unitCategory;
			this.ditails	= hasDetails;
			this.usd_sno	= usdSno;
		}

		/// <summary>ユニット・ID</summary>
		public int		id;
		/// <summary>ユニット名</summary>
		public string	name;
		/// <summary>入出力点数</summary>
		public int		count;
		/// <summary>カテゴリ</summary>
		public int		category;
		/// <summary>詳細設定</summary>
		public bool		ditails;
		/// <summary>使用するケツ番数</summary>
		public int		usd_sno;
	}
}
