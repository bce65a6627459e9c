/*
 * Fills the device-type combo box according to the GUI group the control is opened for, and
 * records each listed type name in m_Tbl under a numeric code. The constructor creates m_Tbl
 * before ControlInitialize fills it. A group other than the three handled adds nothing.
 */
#region using
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using BradeVel.BaseClasses.EditDriver;
#endregion

namespace BradeVel.Drivers.PELTETIX_MODT
{
	/// <summary>
	/// デバイスグループで使用するDriverControl 派生クラス
	/// </summary>
	public class DeviceControl : BradeVel.BaseClasses.EditDriver.DeviceControl
	{
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;
		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DeviceControl()
		{
			InitializeComponent();
			// Writes below use the Hashtable indexer, so a repeated key replaces its name instead
			// of throwing.
			m_Tbl	= new Hashtable();
			
		}
		#endregion
		#region 破棄

		/// <summary> 
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		#region Windows フォーム デザイナで生成されたコード

		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// DeviceControl
			// 
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		#region 派生クラス用の初期化
		/// <summary>
		/// 派生クラス用の初期化
		/// </summary>
		/// <param name="strGroup">DriverControl グループ</param>
		/// <param name="usModel">使用ＣＰＵのモデルＩＤ</param>
		/// <param name="strAddress">対局ＣＰＵのネットワークアドレス（"[ネットワーク番号].[ＣＰＵ番号]"の表現）</param>
		public override void ControlInitialize(string strGroup, ushort usModel, string strAddress)
		{
			ComboBox Type	= (ComboBox)ControlGet("ComboDeviceType");
			
			// Combo order and m_Tbl keys are independent: the word group lists CDO, CDI, CAO, CAI
			// but keys them 0x80, 0x81, 0x00, 0x01.
			switch (strGroup)
			{
				case "guidsystemdevice":
					Type.Items.Add("CAO");
					m_Tbl[0]	= "CAO";
					break;
				case "guibitdevice":
					// Only the bit group sets a comma separator; the other groups keep whatever
					// the base class holds.
					SetSeparator(",");
					Type.Items.Add("CDO");
					m_Tbl[0x80]	= "CDO";
					Type.Items.Add("CDI");
					m_Tbl[0x81]	= "CDI";
					break;
				case "guiworddevice":
					Type.Items.Add("CDO");
					m_Tbl[0x80]	= "CDO";
					Type.Items.Add("CDI");
					m_Tbl[0x81]	= "CDI";
					Type.Items.Add("CAO");
					m_Tbl[0x00]	= "CAO";
					Type.Items.Add("CAI");
					m_Tbl[0x01]	= "CAI";
					break;
			}
		}
		#endregion

	}
}
