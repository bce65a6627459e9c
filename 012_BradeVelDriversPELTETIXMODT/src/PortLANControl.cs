/*
 * Edits and validates the LAN port settings: own port, timeout, retry count and transmit wait.
 * DoDataExchange runs one setter per setting, and each checks the text in its NumericUpDown. If
 * the text is too long, unparsable or, when saving, out of range, the setter restores the last
 * accepted value. It then exchanges the value under a "[lan],<name>" key. The four Old fields
 * carry each accepted value between calls as the fallback.
 */
#region using
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BradeVel.BaseClasses.EditDriver;
#endregion

namespace BradeVel.Drivers.PELTETIX_MODT
{
	/// <summary>
	/// PortLANControl の概要の説明です。
	/// </summary>
	public class PortLANControl : BradeVel.BaseClasses.EditDriver.PortLANControl
	{
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Fallbacks until the first exchange; decTxWaitOldVal starts at the decimal default of 0.
		/// </summary>
		decimal	decMyPortOldVal			= 1024;
		decimal	decTimeoutOldVal		= 10;
		decimal	decRetryOldVal			= 2;
		decimal decTxWaitOldVal;

		#region ctor
		
		/// <summary>
		/// コンストラクタ
		/// </summary> 
		public PortLANControl()
		{
			// この呼び出しは、Windows.Forms フォーム デザイナで必要です。
			InitializeComponent();
			
			// The port limits set below match the range SetMyPort enforces on save.
			this.TcpMode = enMode.TCP_SERVER;

			////ポート番号制限
			NumericUpDown ud1	= (NumericUpDown)ControlGet("udMyPort");
			ud1.Minimum			= 1024;
			ud1.Maximum			= 65535;
		}
		
		#endregion

		#region StaticMethod
		
		#region DoDataExchange 
		/// <summary>
		/// CompLANDlgImpl の メッセージ処理用の関数オーバライド
		/// </summary> 
		public override uint DoDataExchange(bool bSave)
		{
			SetMyPort(bSave);
			SetTimeoutValue(bSave);
			SetRetryValue(bSave);
			SetTxWaitValue(bSave);
			// Always returns 0, even when values were reverted; correction happens in place on the
			// controls.
			return 0;
		}
		#endregion
		#region SetTimeoutValue

		/// <summary>
		/// タイムアウト値を変更
		/// </summary>
		/// <param name="">	bSave	</param>
		private void SetTimeoutValue(bool bSave)
		{
			NumericUpDown	ud	= (NumericUpDown)ControlGet("udTimeout");
			// Text longer than three characters, such as "1000", is reverted whether saving or
			// loading.
			if (ud.Text.Length <= 3)
			{
				uint	uiTemp;
				// Range is checked only when saving: "200" parses but exceeds 127, so it reverts
				// to decTimeoutOldVal, 10 on first use. Non-numeric or negative text fails uint
				// parsing and reverts in both directions.
				if (!uint.TryParse(ud.Text, out uiTemp) || (bSave && (uiTemp < 1 || 127 < uiTemp)))
				{
					ud.Text		= this.decTimeoutOldVal.ToString();
					ud.Value	= this.decTimeoutOldVal;
				}
			}
			else
			{
				ud.Text		= this.decTimeoutOldVal.ToString();
				ud.Value	= this.decTimeoutOldVal;
			}
			DDX_Text(bSave, ud, String.Format("[lan],{0}", "timeout"));
			// Whatever the control holds after the exchange becomes the fallback for the next
			// call.
			this.decTimeoutOldVal = ud.Value;
		}
		#endregion
		#region SetMyPort

		/// <summary>
		/// 自ノードのポート番号を変更
		/// </summary>
		/// <param name="">	bSave	</param>
		private void SetMyPort(bool bSave)
		{
			NumericUpDown	ud	= (NumericUpDown)ControlGet("udMyPort");
			if (ud.Text.Length <= 5)
			{
				uint	uiTemp;
				// Same pattern with five characters and 1024–65535: saving "80" restores the
				// previous port, 1024 on first use.
				if (!uint.TryParse(ud.Text, out uiTemp) || (bSave && (uiTemp < 1024 || 65535 < uiTemp)))
				{
					ud.Text		= this.decMyPortOldVal.ToString();
					ud.Value	= this.decMyPortOldVal;
				}
			}
			else
			{
				ud.Text		= this.decMyPortOldVal.ToString();
				ud.Value	= this.decMyPortOldVal;
			}
			DDX_Text(bSave, ud, String.Format("[lan],{0}", "myport"));
			this.decMyPortOldVal = ud.Value;
		}
		#endregion
		#region SetRetryValue

		/// <summary>
		/// リトライ回数を変更
		/// </summary>
		/// <param name="">	bSave	</param>
		private void SetRetryValue(bool bSave)
		{
			NumericUpDown	ud	= (NumericUpDown)ControlGet("udRetry");
			if (ud.Text.Length <= 3)
			{
				uint	uiTemp;
				// Saving "300" exceeds 255 and restores the previous retry count.
				if (!uint.TryParse(ud.Text, out uiTemp) || (bSave && (uiTemp < 0 || 255 < uiTemp)))
				{
					ud.Text		= this.decRetryOldVal.ToString();
					ud.Value	= this.decRetryOldVal;
				}
			}
			else
			{
				ud.Text		= this.decRetryOldVal.ToString();
				ud.Value	= this.decRetryOldVal;
			}
			DDX_Text(bSave, ud, String.Format("[lan],{0}", "retry"));
			this.decRetryOldVal = ud.Value;
		}
		#endregion
		#region SetTxWaitValue

		/// <summary>
		/// 送信待ち時間を変更
		/// </summary>
		/// <param name="">	bSave	</param>
		private void SetTxWaitValue(bool bSave)
		{
			NumericUpDown	ud	= (NumericUpDown)ControlGet("udTxWait");
			if (ud.Text.Length <= 3)
			{
				uint	uiTemp;
				// A bad first entry here reverts to 0, the field's initial value.
				if (!uint.TryParse(ud.Text, out uiTemp) || (bSave && (uiTemp < 0 || 255 < uiTemp)))
				{
					ud.Text		= this.decTxWaitOldVal.ToString();
					ud.Value	= this.decTxWaitOldVal;
				}
			}
			else
			{
				ud.Text		= this.decTxWaitOldVal.ToString();
				ud.Value	= this.decTxWaitOldVal;
			}
			DDX_Text(bSave, ud, String.Format("[lan],{0}", "txwait"));
			this.decTxWaitOldVal = ud.Value;
		}
		#endregion
				
		#endregion

		#region 破棄
		
		/// <summary> 
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		#endregion

		#region Windows フォーム デザイナで生成されたコード
		
		private void InitializeComponent()
		{
			// 
			// PortLANControl
			// 
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
