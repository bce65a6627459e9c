/*
 * Contract for settings panels that are switched inside a device view. Each panel has a write-only
 * active flag and tree node, plus a data refresh.
 */
using System.Windows.Forms;

using Ixxat.BrickInterop.CanOpen;

using norlatia.CoBrickWrappers.Misc;
using norlatia.CoBrickWrappers.CoBrickNode;
using norlatia.Misc;

namespace norlatia.CoBrickWrappers.ConfigGUI.NodeLevel.NodeSettingGUI
{
	/// <summary>
	/// IODevice内でオニオン型のGUIを切り替えるためのインターフェース
	/// </summary>
	public interface ISettingPanel
	{
		bool p_Active
		{
			set;
		}

		TreeNode p_TreeNode
		{
			set;
		}

		void UpdateData();
	}
}
