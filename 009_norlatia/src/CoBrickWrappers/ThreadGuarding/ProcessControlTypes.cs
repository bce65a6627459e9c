using System.Windows.Forms;
using Ixxat.BrickInterop.CanOpen;

namespace norlatia.CoBrickWrappers.ThreadGuarding
{
	/// <summary>
	/// 処理終了時に呼ばれるデリゲート
	/// </summary>
	public delegate void FinishedHandler();

	/// <summary>
	/// 実行する処理のデリゲート
	/// </summary>
	public delegate void ProcessFunc();

	/// <summary>
	/// イベント種別
	/// </summary>
	public enum eEventKind
	{
		/// <summary>
		/// None is the default value of the enum.
		/// </summary>
		None,
		Calculate,
		ClearLink,
		Generate,
		Upload,
		ObjectList
	}

}
