/*
 * Four explicitly numbered levels, from eInfo at 0 up to eFatalError at 3.
 */
namespace norlatia.CoBrickWrappers.Misc
{
	#region enum ErrorSeverity
	/// <summary>
	/// エラーの重大度を表す列挙型です。
	/// </summary>
	public enum ErrorSeverity
	{
		eInfo				= 0,
		eWarning			= 1,
		eError				= 2,
		eFatalError			= 3,
	}
	#endregion
}
