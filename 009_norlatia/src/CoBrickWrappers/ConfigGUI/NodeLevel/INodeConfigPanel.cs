/*
 * Contract for a node configuration panel: bind it to a NodeWrapper, refresh it, and report
 * whether a change is accepted.
 */
using System.Windows.Forms;

using norlatia.CoBrickWrappers.CoBrickNode;

namespace norlatia.CoBrickWrappers.ConfigGUI.NodeLevel
{
	//INodeConfigPanelは設定が変更されたことの有効性判断を行うに渡されるハンドラインターフェース
	public interface INodeConfigPanel
	{
		void Initialize(NodeWrapper pOwner);
		void UpdatePanel();
		bool ConfirmChange();
	}
}
