/*
 * Interface that reports, read-only, which eEventKind an implementing operation belongs to.
 */
using System.Windows.Forms;

namespace norlatia.CoBrickWrappers.ThreadGuarding
{
	/// <summary>
	/// CoBrick操作にタイムアウト監視を付けて実行する機能のエントリポイントクラス
	/// </summary>
	public interface GuardedProcess
	{		
		eEventKind EventKind
		{
			get;
		}
	}
}
