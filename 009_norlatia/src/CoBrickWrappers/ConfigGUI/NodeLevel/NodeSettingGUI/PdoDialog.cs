/*
 * Contract for a PDO screen that exposes its PdoInfo for reading and replacement.
 */
using System.Windows.Forms;
using Ixxat.BrickInterop.CanOpen;
using norlatia.CoBrickWrappers.CoBrickNode;

namespace norlatia.CoBrickWrappers.ConfigGUI.NodeLevel.NodeSettingGUI
{
	/// <summary>
	/// PDO画面のインターフェース
	/// </summary>
	public interface PDODialog
	{
		//PDOInfoのGeter/Seter
		PdoInfo p_PdoInfo
		{
			get;
			set;
		}
	}
}
