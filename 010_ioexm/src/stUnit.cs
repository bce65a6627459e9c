/*
 * Holds the description of one unit: the constructor copies its eight arguments into public
 * fields, and the public fields stay writable afterwards. The image is not a constructor argument
 * and must be assigned separately.
 */
namespace ioexm
{
    using System.Drawing;

    /// <summary>
    /// ユニット構築用構造体。
    /// </summary>
    public class stUnit
    {
        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public stUnit(
            int unitId,
            string unitName,
            int channelCount,
            int unitCategory,
            bool hasDetails,
            int usdSno,
            char unitSize,
            int scanTime)
        {
            // Arguments are stored unchecked, so zero or negative counts and a null name are kept
            // as passed.
            this.id          = unitId;
            this.name        = unitName;
            this.count       = channelCount;
            this.category    = unitCategory;
            this.ditails     = hasDetails;
            this.usd_sno     = usdSno;
            this.size        = unitSize;
            this.scan_time   = scanTime;
            // The image starts null until code assigns the public field, so anyone reading it must
            // handle null.
            this.picture     = null;
        }

        /// <summary>ユニット・ID</summary>
        public int                id;
        /// <summary>ユニット名</summary>
        public string             name;
        /// <summary>チャネル数</summary>
        public int                count;
        /// <summary>カテゴリ</summary>
        public int                category;
        /// <summary>詳細設定</summary>
        public bool               ditails;
        /// <summary>USD番号</summary>
        public int                usd_sno;
        /// <summary>サイズ</summary>
        public char               size;
        /// <summary>スキャンタイム</summary>
        public int                scan_time;
        /// <summary>ユニットの画像</summary>
        public System.Drawing.Image picture;
    };
}
