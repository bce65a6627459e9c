/*
 * A Windows Forms control that lists up to three modules under the driver node held in
 * m_manager.m_RootNode, and lets the user select, add, edit, delete and reorder them. Each change
 * is written through m_manager (NeedToUpdateNode or NeedToDeleteNode). The tree is then reloaded
 * with NeedToGetIOTree, and the screen is rebuilt by SettingDisp and the btUnitN_Click handlers.
 * m_CurUnit holds the selected child index and is shared by every handler. The detail area hosts
 * one child control picked by module type, and UpdateTerminal and CancelEditing reach it through
 * the m_AnalogSettingCtrl fields.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using BradeVel.IODriver.Library;

namespace ioexm
{
	/// <summary>
	/// usSetup の概要の説明です。
	/// </summary>
	public class usSetup : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Looks up strings in the "&lt;assembly name&gt;.StringTbl" resource. The constructor
		/// taking a manager builds it; the parameterless constructor leaves it null.
		/// </summary>
		private ResourceManager rm;
		private System.Windows.Forms.PictureBox pbLTImage;
		private System.Windows.Forms.Label lbDrvInfo;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbUnitInfo;

		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btUnit3;
        private System.Windows.Forms.Button btUnit2;
        private System.Windows.Forms.Button btUnit1;
		/// <summary>
		/// Source of the module tree and of every read and write. Every handler dereferences it, so
		/// it must be set by the constructor taking a manager.
		/// </summary>
		public IodManager m_manager;
		/// <summary>
		/// After SettingUnit runs past its unsupported-module check, at most one of these three
		/// fields is non-null: the one matching the selected module's type.
		/// </summary>
		public usAnalog1 m_AnalogSettingCtrl;
		public usAnalog2 m_AnalogSettingCtrl2;
		public usAnalog3 m_AnalogSettingCtrl3;
		private System.Windows.Forms.Button btAdd;
		private System.Windows.Forms.Label lbDetail;
		private System.Windows.Forms.Label lbUnitName;
		private System.Windows.Forms.Button btUpdate;
		private System.Windows.Forms.Button btDelete;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button btChange1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Button btChange2;
		private System.Windows.Forms.Label lbDetailTitle;
		private System.Windows.Forms.Button btExSet;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Index into m_RootNode.Children of the selected module, or -1 when none is selected.
		/// SettingUnit passes it to the detail controls it creates, so callers must set it before
		/// calling SettingUnit.
		/// </summary>
		private int m_CurUnit = -1;
		

        /// <summary>
        /// Builds the child controls only. m_manager and rm stay null here, so the handlers that
        /// read them need the other constructor.
        /// </summary>
        public usSetup()
		{
			// この呼び出しはデザイナで必要です。
			InitializeComponent();
		}
        
		public usSetup(IodManager mgr)
		{
			// この呼び出しはデザイナで必要です。
			InitializeComponent();

			// アセンブリを取得する. 
			System.Reflection.Assembly myAssembly
				= System.Reflection.Assembly.GetExecutingAssembly();
			// 名前空間.ファイル名（拡張子を除く）より、リソース名を作る。
			string resName = string.Format ("{0}.StringTbl",
				myAssembly.GetName().Name);
			// リソース名、アセンブリを渡して、ResourceManagerのインスタンスを作る。
			rm = new ResourceManager(resName, myAssembly);
			// Driver flags are copied into the manager only when they match the listed values;
			// otherwise the manager keeps whatever flags it already held.
			m_manager = mgr;
			
			Driver drv = m_manager.m_RootNode.Data as Driver;
			if(drv.bModuleIncrease == IodManager.UNIT_EX)
			{
				m_manager.m_bUnitEx = IodManager.UNIT_EX;
			}
			if(drv.bNoDepthCheck == IodManager.DEPTH_CHECK_OFF)
			{
				m_manager.m_bDepthCheck = IodManager.DEPTH_CHECK_OFF;
			}
			// Stays hidden until Shift+X is pressed (see ProcessDialogKey).
			btExSet.Visible = false;
				
			//この画面の表示
			SettingDisp();
		}

		/// <summary>
		/// Sets button visibility and enabled state from the module count, then labels each module
		/// button with its unit name. A child count above three matches no case, so the button
		/// states stay as they were.
		/// </summary>
		private void SettingDisp()
		{
			//モジュール数に応じたボタンの表示
			switch (m_manager.m_RootNode.Children.Length)
			{
				case 0:
					lbDetailTitle.Visible = true;
					btUnit1.Visible = false;
					btUnit2.Visible = false;
					btUnit3.Visible = false;
					btDelete.Enabled = false;
					btUpdate.Enabled = false;
					btAdd.Enabled = true;
					btChange1.Visible = false;
					break;
				case 1:
					lbDetailTitle.Visible = false;
					btUnit1.Visible = true;
					btUnit2.Visible = false;
					btUnit3.Visible = false;
					btDelete.Enabled = true;
					btUpdate.Enabled = true;
					btAdd.Enabled = true;
					btChange1.Visible = false;
					break;
				case 2:
					lbDetailTitle.Visible = false;
					btUnit1.Visible = true;
					btUnit2.Visible = true;
					btUnit3.Visible = false;
					btDelete.Enabled = true;
					btUpdate.Enabled = true;
					// With two modules, Add stays enabled only for the three listed base board
					// IDs. With three modules, Add is always disabled.
					if(m_manager.m_nBaseBoardID == IodManager.BBID_LT3300L
						|| m_manager.m_nBaseBoardID == IodManager.BBID_LT3300S
						|| m_manager.m_nBaseBoardID == IodManager.BBID_LT3301L)
					{
						btAdd.Enabled = true;
					}
					else
					{
						btAdd.Enabled = false;
					}
					btChange1.Visible = false;
					break;
				case 3:
					lbDetailTitle.Visible = false;
					btUnit1.Visible = true;
					btUnit2.Visible = true;
					btUnit3.Visible = true;
					btDelete.Enabled = true;
					btUpdate.Enabled = true;
					btAdd.Enabled = false;
					btChange1.Visible = false;
					break;
			}

			//モジュール名の表示
			if(m_manager.m_RootNode.Children.Length >= 1)
			{
				// When GetUnitInfo returns null for the module's unit_type, the button shows the
				// localized "UnsupportModule" text in place of a name.
				stUnit un1 = m_manager.GetUnitInfo(
					(m_manager.m_RootNode.Children[0].Data as Module).unit_type);
				if(un1 != null)
					btUnit1.Text = "M1: " + un1.name;
				else
					btUnit1.Text = "M1: " + rm.GetString("UnsupportModule");
			}
			if(m_manager.m_RootNode.Children.Length >= 2)
			{
				stUnit un2 = m_manager.GetUnitInfo(
					(m_manager.m_RootNode.Children[1].Data as Module).unit_type);
				if(un2 != null)
					btUnit2.Text = "M2: " + un2.name;
				else
					btUnit2.Text = "M2: " + rm.GetString("UnsupportModule");
			}
			if(m_manager.m_RootNode.Children.Length >= 3)
			{
				stUnit un3 = m_manager.GetUnitInfo(
					(m_manager.m_RootNode.Children[2].Data as Module).unit_type);
				if(un3 != null)
					btUnit3.Text = "M3: " + un3.name;
				else
					btUnit3.Text = "M3: " + rm.GetString("UnsupportModule");
			}
		}

		/// <summary>
		/// Shows the name and details of the module at mod_idx and rebuilds the detail area with
		/// one control chosen by unit_type. Unit types in no case group leave the detail area
		/// empty.
		/// </summary>
		private void SettingUnit(int mod_idx)
		{
			Module Mod = m_manager.m_RootNode.Children[mod_idx].Data as Module;

			//未対応のモジュール
			if(m_manager.GetUnitInfo(Mod.unit_type) == null)
			{
				// An unsupported module clears the labels and the detail list, then returns before
				// the analog fields are reset.
				lbUnitName.Text = "";
				lbUnitInfo.Text = "";
				lbDetail.Controls.Clear();
				return;
			}

			lbUnitName.Text = m_manager.GetUnitInfo(Mod.unit_type).name;
			lbUnitInfo.Text = Mod.ditails;

			// The old detail controls are disposed and removed before the new one is added, so
			// only one detail control is hosted at a time.
			foreach (Control c in this.lbDetail.Controls)
			{
				c.Dispose();
			}
			this.lbDetail.Controls.Clear();
			// Resetting all three fields ensures that UpdateTerminal and CancelEditing only ever
			// reach the control created for the current module.
			m_AnalogSettingCtrl = null;
			m_AnalogSettingCtrl2 = null;
			m_AnalogSettingCtrl3 = null;

			//モジュールの種類に応じた詳細画面
			switch (Mod.unit_type)
			{
				case IodManager.TYPE_DDI8DT:
				case IodManager.TYPE_DAI8DT:
				case IodManager.TYPE_DDI16DT:
				case IodManager.TYPE_DDI16DK:
				case IodManager.TYPE_DDI32DK:
				case IodManager.TYPE_DDO8UT:
				case IodManager.TYPE_DDO8TT:
				case IodManager.TYPE_DRA8RT:
				case IodManager.TYPE_DRA16RT:
				case IodManager.TYPE_DDO16UK:
				case IodManager.TYPE_DDO16TK:
				case IodManager.TYPE_DDO32UK:
				case IodManager.TYPE_DDO32TK:
					this.lbDetail.Controls.AddRange(new Control[] {
						new usDetailsIn(m_manager, this, m_CurUnit)});
					break;
				case IodManager.TYPE_DMM8DRT:
				case IodManager.TYPE_DMM24DRF:
					this.lbDetail.Controls.AddRange(new Control[] {
						new usDetailInOut(m_manager, this, m_CurUnit)});
					break;
				case IodManager.TYPE_AMI2HT:
				case IodManager.TYPE_AMO1HT:
				case IodManager.TYPE_AMM3HT:
				case IodManager.TYPE_ALM3LT:
					m_AnalogSettingCtrl = new usAnalog1(m_manager, this, m_CurUnit);
					this.lbDetail.Controls.AddRange(new Control[] {
						m_AnalogSettingCtrl});
					break;
				case IodManager.TYPE_AMI8HT:
				case IodManager.TYPE_AVO2HT:
				case IodManager.TYPE_AMM6HT:
				case IodManager.TYPE_AMI2LT:
				case IodManager.TYPE_AMI4LT:
				case IodManager.TYPE_ARI8LT:
				case IodManager.TYPE_ARI8LRJ:
					m_AnalogSettingCtrl2 = new usAnalog2(m_manager, this, m_CurUnit);
					this.lbDetail.Controls.AddRange(new Control[] {
						m_AnalogSettingCtrl2});
					break;
				case IodManager.TYPE_ARI8HT:
					m_AnalogSettingCtrl3 = new usAnalog3(m_manager, this, m_CurUnit);
					this.lbDetail.Controls.AddRange(new Control[] {
						m_AnalogSettingCtrl3});
					break;
			}
		}

		/// <summary>
		/// Tells the analog detail control created by SettingUnit to store its data. It must run
		/// after SettingUnit has built that control for unit_num. Types not listed here, including
		/// AMO1HT and AVO2HT, store nothing in this method.
		/// </summary>
		private void UpdateTerminal(int unit_type, int unit_num)
		{
			Driver drv = m_manager.m_RootNode.Data as Driver;
			switch (unit_type)
			{
				case IodManager.TYPE_AMI2HT:
				case IodManager.TYPE_AMM3HT:
					m_AnalogSettingCtrl.UpdateDataVA(drv.ID,
						m_manager.m_RootNode.Children[unit_num]);
					break;
				case IodManager.TYPE_ALM3LT:
					m_AnalogSettingCtrl.UpdateDataTemp(drv.ID,
						m_manager.m_RootNode.Children[unit_num]);
					break;
				case IodManager.TYPE_AMI8HT:
				case IodManager.TYPE_AMM6HT:
				case IodManager.TYPE_AMI2LT:
				case IodManager.TYPE_AMI4LT:
				case IodManager.TYPE_ARI8LT:
				case IodManager.TYPE_ARI8LRJ:
					m_AnalogSettingCtrl2.UpdateData();
					break;
				case IodManager.TYPE_ARI8HT:
					m_AnalogSettingCtrl3.UpdateData();
					break;
			}
		}
		
		/// <summary>
		/// Disposes the designer container, which owns imageList1, before the base class disposes
		/// the child controls.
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

		#region コンポーネント デザイナで生成されたコード 
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(usSetup));
			this.pbLTImage = new System.Windows.Forms.PictureBox();
			this.lbDrvInfo = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.lbUnitName = new System.Windows.Forms.Label();
			this.lbUnitInfo = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.lbDetailTitle = new System.Windows.Forms.Label();
			this.lbDetail = new System.Windows.Forms.Label();
			this.btUpdate = new System.Windows.Forms.Button();
			this.btDelete = new System.Windows.Forms.Button();
			this.btAdd = new System.Windows.Forms.Button();
			this.btUnit3 = new System.Windows.Forms.Button();
			this.btUnit2 = new System.Windows.Forms.Button();
			this.btUnit1 = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.btChange1 = new System.Windows.Forms.Button();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.button1 = new System.Windows.Forms.Button();
			this.btChange2 = new System.Windows.Forms.Button();
			this.btExSet = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pbLTImage)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// pbLTImage
			// 
			this.pbLTImage.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.pbLTImage, "pbLTImage");
			this.pbLTImage.Name = "pbLTImage";
			this.pbLTImage.TabStop = false;
			// 
			// lbDrvInfo
			// 
			this.lbDrvInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.lbDrvInfo, "lbDrvInfo");
			this.lbDrvInfo.Name = "lbDrvInfo";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.lbUnitName);
			this.groupBox1.Controls.Add(this.lbUnitInfo);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.lbDetailTitle);
			this.groupBox1.Controls.Add(this.lbDetail);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// lbUnitName
			// 
			this.lbUnitName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.lbUnitName, "lbUnitName");
			this.lbUnitName.Name = "lbUnitName";
			// 
			// lbUnitInfo
			// 
			this.lbUnitInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.lbUnitInfo, "lbUnitInfo");
			this.lbUnitInfo.Name = "lbUnitInfo";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// lbDetailTitle
			// 
			resources.ApplyResources(this.lbDetailTitle, "lbDetailTitle");
			this.lbDetailTitle.Name = "lbDetailTitle";
			// 
			// lbDetail
			// 
			resources.ApplyResources(this.lbDetail, "lbDetail");
			this.lbDetail.Name = "lbDetail";
			// 
			// btUpdate
			// 
			resources.ApplyResources(this.btUpdate, "btUpdate");
			this.btUpdate.Name = "btUpdate";
			this.btUpdate.Click += new System.EventHandler(this.btUpdate_Click);
			// 
			// btDelete
			// 
			resources.ApplyResources(this.btDelete, "btDelete");
			this.btDelete.Name = "btDelete";
			this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
			// 
			// btAdd
			// 
			resources.ApplyResources(this.btAdd, "btAdd");
			this.btAdd.Name = "btAdd";
			this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
			// 
			// btUnit3
			// 
			this.btUnit3.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.btUnit3, "btUnit3");
			this.btUnit3.Name = "btUnit3";
			this.btUnit3.UseVisualStyleBackColor = false;
			this.btUnit3.Click += new System.EventHandler(this.btUnit3_Click);
			// 
			// btUnit2
			// 
			this.btUnit2.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.btUnit2, "btUnit2");
			this.btUnit2.Name = "btUnit2";
			this.btUnit2.UseVisualStyleBackColor = false;
			this.btUnit2.Click += new System.EventHandler(this.btUnit2_Click);
			// 
			// btUnit1
			// 
			this.btUnit1.BackColor = System.Drawing.Color.LightPink;
			this.btUnit1.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.btUnit1, "btUnit1");
			this.btUnit1.Name = "btUnit1";
			this.btUnit1.UseVisualStyleBackColor = false;
			this.btUnit1.Click += new System.EventHandler(this.btUnit1_Click);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// btChange1
			// 
			resources.ApplyResources(this.btChange1, "btChange1");
			this.btChange1.ImageList = this.imageList1;
			this.btChange1.Name = "btChange1";
			this.btChange1.Click += new System.EventHandler(this.btChange1_Click);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			// 
			// button1
			// 
			resources.ApplyResources(this.button1, "button1");
			this.button1.Name = "button1";
			// 
			// btChange2
			// 
			resources.ApplyResources(this.btChange2, "btChange2");
			this.btChange2.ImageList = this.imageList1;
			this.btChange2.Name = "btChange2";
			this.btChange2.Click += new System.EventHandler(this.btChange2_Click);
			// 
			// btExSet
			// 
			resources.ApplyResources(this.btExSet, "btExSet");
			this.btExSet.Name = "btExSet";
			this.btExSet.Click += new System.EventHandler(this.btExSet_Click);
			// 
			// usSetup
			// 
			this.Controls.Add(this.btChange2);
			this.Controls.Add(this.btChange1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.btUnit1);
			this.Controls.Add(this.btUnit2);
			this.Controls.Add(this.btUnit3);
			this.Controls.Add(this.btExSet);
			this.Controls.Add(this.btAdd);
			this.Controls.Add(this.btDelete);
			this.Controls.Add(this.btUpdate);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.lbDrvInfo);
			this.Controls.Add(this.pbLTImage);
			resources.ApplyResources(this, "$this");
			this.Name = "usSetup";
			this.Load += new System.EventHandler(this.usSetup_Load);
			((System.ComponentModel.ISupportInitialize)(this.pbLTImage)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
        
		/// <summary>
		/// Public and called with null arguments by the add, delete and update flows to select M1.
		/// It returns without changing anything when the module does not exist.
		/// </summary>
		public void btUnit1_Click(object sender, System.EventArgs e)
		{
			//M１が存在しない場合
			if(m_manager.m_RootNode.Children.Length < 1)
			{
				return;
			}

			// The selected button is drawn in LightPink and the others in the default control
			// color. btUnit2_Click and btUnit3_Click follow the same pattern.
			btUnit1.BackColor = System.Drawing.Color.LightPink;
			btUnit2.BackColor = System.Drawing.SystemColors.Control;
			btUnit3.BackColor = System.Drawing.SystemColors.Control;

			m_CurUnit = 0;
			SettingUnit(m_CurUnit);
		}
		
		private void btUnit2_Click(object sender, System.EventArgs e)
		{
			//M２が存在しない場合
			if(m_manager.m_RootNode.Children.Length < 2)
			{
				return;
			}

			btUnit1.BackColor = System.Drawing.SystemColors.Control;
			btUnit2.BackColor = System.Drawing.Color.LightPink;
			btUnit3.BackColor = System.Drawing.SystemColors.Control;

			m_CurUnit = 1;
			SettingUnit(m_CurUnit);
		}

		private void btUnit3_Click(object sender, System.EventArgs e)
		{
			//M３が存在しない場合
			if(m_manager.m_RootNode.Children.Length < 3)
			{
				return;
			}
			
			btUnit1.BackColor = System.Drawing.SystemColors.Control;
			btUnit2.BackColor = System.Drawing.SystemColors.Control;
			btUnit3.BackColor = System.Drawing.Color.LightPink;
			m_CurUnit = 2;
			SettingUnit(m_CurUnit);
		}
		/// <summary>
		/// Edits the driver-level flags on a clone, so cancelling the dialog leaves the driver
		/// untouched.
		/// </summary>
		private void btExSet_Click(object sender, System.EventArgs e)
		{
			Driver drv = m_manager.m_RootNode.Data as Driver;
			Driver drv2 = (Driver)drv.Clone();

			ExSetting ExSet = new ExSetting(m_manager,drv2);
			if(ExSet.ShowDialog(this.Parent) == DialogResult.OK)
			{
 				// The driver fields are only written for the DEPTH_CHECK_ON and UNIT_NORMAL
 				// results. The other results change the manager flags alone and leave the driver's
 				// stored values as they were.
 				m_manager.m_bDepthCheck = ExSet.m_bDepthCheck;
				if(m_manager.m_bDepthCheck == IodManager.DEPTH_CHECK_ON)
				{
					drv.bNoDepthCheck = IodManager.DEPTH_CHECK_ON;
				}
				m_manager.m_bUnitEx = ExSet.m_bUnitEx;
				if(m_manager.m_bUnitEx == IodManager.UNIT_NORMAL)
				{
					drv.bModuleIncrease = IodManager.UNIT_NORMAL;
				}

				//設定の下位への反映
				m_manager.NeedToUpdateNode(
					drv.ID,drv.Level,m_manager.m_RootNode.ChainOfData,
					drv,true,false);
			}
		}

		/// <summary>
		/// Adds a module in two steps. First it builds a driver-plus-new-node chain with defaults
		/// and a proposed ID. Then it opens UnitSetup, and on OK it writes the node, reloads the
		/// tree, stores terminal data and refreshes the view.
		/// </summary>
		private void btAdd_Click(object sender, System.EventArgs e)
		{
			//ユニット追加：STEP1
			//=================

			//セットに１３ビットを越える場合はエラーとする
			if(m_manager.m_bDepthCheck == IodManager.DEPTH_CHECK_ON 
				&& !m_manager.CheckModuleSizeAll(m_manager.m_RootNode.Children,
				m_manager.m_RootNode.Children.Length+1))
			{
				MessageBox.Show(rm.GetString("AddClickSizeErr"), 
					rm.GetString("AddClickErrTitle"),
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
            	return;
			}
			Module LastModule = null;
			if(m_manager.m_RootNode.Children.Length > 0)
			{
				LastModule = m_manager.m_RootNode.Children[
					m_manager.m_RootNode.Children.Length - 1].Data as Module;
			}

			//モジュールのチェーン作成

			Driver drv = m_manager.m_RootNode.Data as Driver;
			// A two-element chain: index 0 holds the driver and index 1 holds the new level-1
			// node, indexed after the existing modules.
			IONodeData[] ChainNodeData = new IONodeData[2];
			ChainNodeData[0] = drv;
			ChainNodeData[1] = m_manager.CreateNodeData(1,
				m_manager.m_RootNode.Children.Length);
			//デフォルト値を代入
			m_manager.SetDefaultToNode(1,ChainNodeData,
				m_manager.m_RootNode.Children.Length);
			
			if(LastModule!=null)
			{
				foreach(stUnit un in m_manager.UNIT)
				{
					if(un.id == LastModule.unit_type)
					{
						// The proposed ID is the last module's ID plus that unit type's usd_sno,
						// capped at 63. For example, ID 1 plus 16 gives 17, and 60 plus 8 gives
						// 63. With no modules yet, the ID starts at 1.
						ChainNodeData[1].ID = LastModule.ID + un.usd_sno;
						if(ChainNodeData[1].ID > 63)
							ChainNodeData[1].ID = 63;
						break;
					}
				}
			}
			else
			{
				ChainNodeData[1].ID = 1;
			}

			//ユニット設定：STEP2
			//====================
			UnitSetup subWindow = new UnitSetup(m_manager,
				m_manager.m_RootNode.Children.Length,
				ChainNodeData[1] as Module);
			// Nothing is written unless the dialog returns OK.
			if(subWindow.ShowDialog(this.Parent) == DialogResult.OK)
			{
				//設定の下位への反映
				m_manager.NeedToUpdateNode(
					drv.ID,1,ChainNodeData,ChainNodeData[1],
					true,false);
				
				//ツリー更新
				m_manager.m_RootNode = m_manager.NeedToGetIOTree(
					drv.ID);

				//ユニット数が０から１になったときへの対策
				if(m_CurUnit == -1)
					m_CurUnit = 0;

				// Selecting the newest module makes SettingUnit build its detail control and sets
				// m_CurUnit to its index, which UpdateTerminal then uses. For one to three
				// modules, this overrides the value set just above.
				switch (m_manager.m_RootNode.Children.Length)
				{
					case 1:
						btUnit1_Click(null,null);
						break;
					case 2:
						btUnit2_Click(null,null); 
						break;
					case 3:
						btUnit3_Click(null,null); 
						break;
				}
				//端子情報の保存
				UpdateTerminal(
					(ChainNodeData[1] as Module).unit_type,m_CurUnit);
				
				//表示の更新
				btUnit1_Click(null,null);
				// After the terminal data is saved, M1 is reselected and the button layout is
				// refreshed for the new count.
				SettingDisp();

				//モジュール追加データがない場合 2002/08/12
				if(m_manager.m_bUnitEx == IodManager.UNIT_NORMAL && m_manager.m_RootNode.Children.Length >0)
				{
					// In normal unit mode, the extended settings button is disabled if any module
					// has no entry from GetUnitInfoNormal.
					for(int i=0; i<m_manager.m_RootNode.Children.Length;i++)
					{
						Module Mod = m_manager.m_RootNode.Children[i].Data as Module;
						if(m_manager.GetUnitInfoNormal(Mod.unit_type) == null)
						{
							//モジュール追加データのあるモジュールを発見した。
							btExSet.Enabled = false;
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Deletes the selected module, reloads the tree and moves the selection to a module that
		/// still exists. It then recomputes the driver's module-increase and depth-check fields and
		/// writes the driver back.
		/// </summary>
		private void btDelete_Click(object sender, System.EventArgs e)
		{
			//モジュール数＞１の時のみ削除が行える
			if( m_manager.m_RootNode.Children.Length < 1 )
			{
				return ;
			}

			Module Mod = m_manager.m_RootNode.Children[m_CurUnit].Data as Module;
			Driver drv = m_manager.m_RootNode.Data as Driver;
			
			IONodeData[] ChainNodeData = 
				m_manager.m_RootNode.Children[m_CurUnit].ChainOfData;

			//工程ファイル上のモジュールの削除
			m_manager.NeedToDeleteNode(
				drv.ID,Mod.Level, ChainNodeData);

			//ツリー更新
			m_manager.m_RootNode = m_manager.NeedToGetIOTree(
				drv.ID);
			
			//表示の更新
			SettingDisp();
			// Steps the selection back when the deleted module was the last one. For example,
			// deleting M3 (index 2) of three leaves two modules and selects index 1. Deleting the
			// only module gives -1, which falls to the default branch.
			if(m_CurUnit >= m_manager.m_RootNode.Children.Length)
				m_CurUnit = m_CurUnit - 1;

			switch (m_CurUnit)
			{
				case 0:
					btUnit1_Click(null,null);
					break;
				case 1:
					btUnit2_Click(null,null); 
					break;
				case 2:
					btUnit3_Click(null,null); 
					break;
				default:
					// With no module left to select, the detail controls and labels are cleared
					// directly.
					foreach (Control c in this.lbDetail.Controls)
					{
						c.Dispose();
					}
					this.lbDetail.Controls.Clear();
					lbUnitInfo.Text="";
					lbUnitName.Text="";
					break;
			}
			//モジュール追加データがない場合 2002/08/12
			bool bNormalModule = false;
			// bNormalModule becomes true when any remaining module has no GetUnitInfoNormal entry.
			// With zero modules it stays false.
			if(m_manager.m_RootNode.Children.Length >0)
			{
				for(int i=0; i<m_manager.m_RootNode.Children.Length;i++)
				{
					Module mod1 = m_manager.m_RootNode.Children[i].Data as Module;
					if(m_manager.GetUnitInfoNormal(mod1.unit_type) == null)
					{
						//モジュール追加データのあるモジュールを発見した。
						bNormalModule = true;
						break;
					}
				}
			}
			if(bNormalModule == false)
			{
				// drv is re-read from the reloaded root so the flag is set on the current driver
				// object, not on the one read before the reload.
				drv = m_manager.m_RootNode.Data as Driver;
				drv.bModuleIncrease = IodManager.UNIT_NORMAL;
				btExSet.Enabled = true;
			}
			//モジュール追加データがない場合 2002/08/12
			if(m_manager.CheckModuleSizeAll(m_manager.m_RootNode.Children, m_manager.m_RootNode.Children.Length))
			{
				drv = m_manager.m_RootNode.Data as Driver;
				drv.bNoDepthCheck = IodManager.DEPTH_CHECK_ON;
			}
			m_manager.NeedToUpdateNode(
				drv.ID,drv.Level,m_manager.m_RootNode.ChainOfData,drv,false,false);
		}

		/// <summary>
		/// Opens UnitSetup for the selected module. On OK it writes the module, reloads the tree,
		/// reselects the module to rebuild its detail control for UpdateTerminal, then returns the
		/// view to M1.
		/// </summary>
		private void btUpdate_Click(object sender, System.EventArgs e)
		{
			//ユニットが設定されていない
			if( m_CurUnit == -1 )
			{
				return;
			}

			Module Mod = null;
			Mod = m_manager.m_RootNode.Children[m_CurUnit].Data as Module;
			Driver drv = m_manager.m_RootNode.Data as Driver;
			
			// The same driver-plus-module chain layout that btAdd_Click builds, here using the
			// existing module object.
			IONodeData[] ChainNodeData = new IONodeData[2];
			ChainNodeData[0] = drv;
			ChainNodeData[1] = Mod;

			//ユニットの情報表示・更新
			UnitSetup subWindow = new UnitSetup(m_manager,
				Mod.Index,ChainNodeData[1] as Module);
			if(subWindow.ShowDialog(this.Parent) == DialogResult.OK)
			{
				//設定の下位への反映
				m_manager.NeedToUpdateNode(
					drv.ID,1,ChainNodeData,ChainNodeData[1] as Module,true,false);
				
				//ツリー更新
				m_manager.m_RootNode = m_manager.NeedToGetIOTree(
					drv.ID);
				
				switch (m_CurUnit)
				{
					case 0:
						btUnit1_Click(null,null);
						break;
					case 1:
						btUnit2_Click(null,null);
						break;
					case 2:
						btUnit3_Click(null,null);
						break;
				}
				//端子情報の保存
				UpdateTerminal(
					(ChainNodeData[1] as Module).unit_type,m_CurUnit);

				//表示の更新
				btUnit1_Click(null,null);
                SettingDisp();
	
				//モジュール追加データがない場合 2002/08/12
				if(m_manager.m_bUnitEx == IodManager.UNIT_NORMAL && m_manager.m_RootNode.Children.Length > 0)
				{
					// Re-enabled first, then disabled again if any module has no GetUnitInfoNormal
					// entry. The button is left unchanged outside normal unit mode.
					btExSet.Enabled = true;
					for(int i=0; i<m_manager.m_RootNode.Children.Length;i++)
					{
						Module Mod1 = m_manager.m_RootNode.Children[i].Data as Module;
						if(m_manager.GetUnitInfoNormal(Mod1.unit_type) == null)
						{
							//モジュール追加データのあるモジュールを発見した。
							btExSet.Enabled = false;
							break;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Makes every pixel that matches the color at (1, 1) transparent in the LT image, and
		/// turns on KeyPreview for the hosting form.
		/// </summary>
		private void usSetup_Load(object sender, System.EventArgs e)
		{
			//LTのみ背景画像を透明にする
			Bitmap pb = (Bitmap)pbLTImage.Image;
			pb.MakeTransparent(pb.GetPixel(1, 1));
			pbLTImage.Image = pb;
			this.ParentForm.KeyPreview=true;
		}
		/// <summary>
		/// Refreshes the details label from the selected module, so m_CurUnit must index an
		/// existing child.
		/// </summary>
		public void DispDitail()
		{
			Module Mod = m_manager.m_RootNode.Children[m_CurUnit].Data as Module;
			lbUnitInfo.Text = Mod.ditails;
		}
		/// <summary>
		/// Swaps the contents of the second and third modules. Each module's data is cloned into
		/// the other's slot with IDs 2 and 3 and indices 1 and 2. The method needs at least three
		/// modules.
		/// </summary>
		private void btChange2_Click(object sender, System.EventArgs e)
		{
			//Step1 モジュールＩＤをもとに戻し、順番を下げる

			Driver drv = m_manager.m_RootNode.Data as Driver;
			Module modSrc1 = m_manager.m_RootNode.Children[1].Data as Module;
			Module modSrc2 = m_manager.m_RootNode.Children[2].Data as Module;
			IONodeData[] ChainNodeData1 = 
				m_manager.m_RootNode.Children[1].ChainOfData;
			IONodeData[] ChainNodeData2 = 
				m_manager.m_RootNode.Children[2].ChainOfData;

			// Clones are taken first because modSrc1 is overwritten before the second module is
			// rebuilt.
			Module modTar = (Module)modSrc1.Clone();
				
			modSrc1 = (Module)modSrc2.Clone();
			modSrc1.ID = 2;
			modSrc1.SetIndex(1);
			modSrc2 = (Module)modTar.Clone();
			modSrc2.ID = 3;
			modSrc2.SetIndex(2);
			
			m_manager.NeedToUpdateNode(drv.ID,
				modSrc1.Level,ChainNodeData1,modSrc1,true,false);

			m_manager.NeedToUpdateNode(drv.ID,modSrc2.Level,
				ChainNodeData2,modSrc2,true,false);

			//ツリー更新
			m_manager.m_RootNode = m_manager.NeedToGetIOTree(drv.ID);
			
			//表示の更新
            SettingDisp();
		}

		/// <summary>
		/// Swaps the first two tree nodes in place, renumbers them with IDs 1 and 2 and indices 0
		/// and 1, and writes each node through its own chain. The method needs at least two
		/// modules.
		/// </summary>
		private void btChange1_Click(object sender, System.EventArgs e)
		{
			Driver drv = m_manager.m_RootNode.Data as Driver;
			IOTreeNode node1 = m_manager.m_RootNode.Children[0];
			IOTreeNode node2 = m_manager.m_RootNode.Children[1];;
			m_manager.m_RootNode.Children[0] = node2;
			m_manager.m_RootNode.Children[1] = node1;

			Module modSrc1 = m_manager.m_RootNode.Children[0].Data as Module;
			Module modSrc2 = m_manager.m_RootNode.Children[1].Data as Module;
			
			modSrc1.ID = 1;
			modSrc1.SetIndex(0);
			modSrc2.ID = 2;
			modSrc2.SetIndex(1);
			
			// The chains are read after the swap, so each node is written with the chain of the
			// node object now at that position.
			IONodeData[] ChainNodeData1 = 
				m_manager.m_RootNode.Children[0].ChainOfData;
			IONodeData[] ChainNodeData2 = 
				m_manager.m_RootNode.Children[1].ChainOfData;
			m_manager.NeedToUpdateNode(drv.ID,
				modSrc1.Level,ChainNodeData1,modSrc1,true,false);

			m_manager.NeedToUpdateNode(drv.ID,modSrc2.Level,
				ChainNodeData2,modSrc2,true,false);

			//ツリー更新
			m_manager.m_RootNode = m_manager.NeedToGetIOTree(drv.ID);
			
			//表示の更新
			SettingDisp();
		}
		/// <summary>
		/// Forwards a cancel to the analog detail control for the selected module. It matches
		/// unit_type against EnumConfigType1 values cast to int, and types not listed do nothing.
		/// </summary>
		public void CancelEditing()
		{
			Module Mod = m_manager.m_RootNode.Children[m_CurUnit].Data as Module;
			switch (Mod.unit_type)
			{
				case	(int)EnumConfigType1.NONE_LTA4: 
				case    (int)EnumConfigType1.LTA4: 
				case    (int)EnumConfigType1.LTAD3: 
				case    (int)EnumConfigType1.LT4N: 
					m_AnalogSettingCtrl.CancelEditing();
					break;
				case	(int)EnumConfigType1.NONE_AD4M: 
				case	(int)EnumConfigType1.NONE_DA4M: 
				case	(int)EnumConfigType1.AD4M: 
				case	(int)EnumConfigType1.DA4M: 
				case	(int)EnumConfigType1.DA4N: 
				case	(int)EnumConfigType1.AD4N: 
				case	(int)EnumConfigType1.WL4: 
					m_AnalogSettingCtrl2.CancelEditing();
					break;
				case	(int)EnumConfigType1.FRA: 
					m_AnalogSettingCtrl3.CancelEditing();
					break;
			}
		}
		/// <summary>
		/// Shift+X reveals the extended settings button. The button is then disabled if any module
		/// has no GetUnitInfo entry. The key is passed on to the base class in every case.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			//シフトキーを押したときに追加ボタンを表示する 102.2.18
			if(keyData == (Keys.X | Keys.Shift))
			{
				btExSet.Visible = true;
				
				//モジュール追加データがない場合 2002/08/12
				if(m_manager.m_RootNode.Children.Length >0)
				{
					for(int i=0; i<m_manager.m_RootNode.Children.Length;i++)
					{
						Module mod1 = m_manager.m_RootNode.Children[i].Data as Module;
						if(m_manager.GetUnitInfo(mod1.unit_type) == null)
						{
							//モジュール追加データのあるモジュールを発見した。
							btExSet.Enabled = false;
							break;
						}
					}
				}

			}
			return base.ProcessDialogKey (keyData);
		}
	}	
}
