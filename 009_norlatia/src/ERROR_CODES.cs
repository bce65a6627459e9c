/*
 * Explicitly numbered codes, with ERR_NO_ERR at 0 and the eight others at 1 to 8, so stored
 * integer values stay stable.
 */
namespace norlatia
{
	/// <summary>
	/// 変数割り当てのエラーコード
	/// </summary>
	public enum ERROR_CODES
	{
		ERR_NO_ERR			= 0,
		ERR_VAR_TYPE_BIT	= 1,
		ERR_VAR_TYPE_INT	= 2,
		ERR_IO_TYPE_IN		= 3,
		ERR_IO_TYPE_OUT		= 4,
		ERR_NO_ASSIGNED		= 5,
		ERR_DUPLI_S_NO		= 6,
		ERR_OUT_S_NO		= 7,
		ERR_VAR_TYPE_ARY	= 8,
	}
}
