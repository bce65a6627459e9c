/*
 * A dialog that edits the communication parameters of a transmit PDO: its event timer, inhibit
 * time and transmission type. When the form loads, LoadPDOInfo reads the PdoInfo from the wrapper
 * and takes the limits for the numeric fields from the owner node's objects at index 0x1800 plus
 * the PDO number. It then checks the radio button that matches the stored transmission type. The
 * radio buttons and the sync-cycle box all write into m_TransmissionType, and m_TTResult shows
 * that value. On OK, SavePDOInfo builds a PdoCommPar and assigns it back to the wrapper; a
 * COMException keeps the dialog open.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Runtime.InteropServices;

using Ixxat.BrickInterop.CanOpen;
using norlatia.Misc;
using norlatia.Exceptions;
using norlatia.CoBrickWrappers.CoBrickNode;
using norlatia.CoBrickWrappers.Misc;

namespace norlatia.CoBrickWrappers.ConfigGUI.NodeLevel.NodeSettingGUI
{
	public class TPDODialog : System.Windows.Forms.Form
	{
		#region construction/deconstruction

		private System.Windows.Forms.Button m_OK;
		private System.Windows.Forms.Button m_Cancel;
		private NumericEx m_EventTimer;
		private NumericEx m_InhibitTime;
		private System.Windows.Forms.Label m_TTResult;
		private System.Windows.Forms.RadioButton m_TT255;
		private System.Windows.Forms.RadioButton m_TT254;
		private System.Windows.Forms.RadioButton m_TT1_240;
		private System.Windows.Forms.RadioButton m_TT0;
		private NumericEx m_SyncCycle;

		/// <summary>
		/// The four transmission-type buttons in one array, so LoadPDOInfo can attach the shared
		/// handler to all of them or disable them together.
		/// </summary>
		private RadioButton[] arButtons;
		private PdoInfo m_PDOInfo;
		/// <summary>
		/// The transmission type that SavePDOInfo writes out; every place that changes it also
		/// refreshes m_TTResult.
		/// </summary>
		private byte m_TransmissionType;
		private bool m_Updating = false;
		private PDOWrapper m_PDO;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.ComponentModel.Container components;
		
		public TPDODialog(PDOWrapper pPDO)
		{
			InitializeComponent();

			m_PDO = pPDO;
			arButtons = new RadioButton[]
			{	m_TT0,
				m_TT255,
				m_TT254,
				m_TT1_240
			};
		}

		/// <summary>
		/// Clean up any resources being used.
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

		#region Event handlers

		/// <summary>
		/// CheckedChanged fires for the button being unchecked as well, so only the newly checked
		/// one acts. For example, checking m_TT1_240 while the sync cycle shows 5 gives type 5.
		/// Types 254 and 255 enable the timer fields only if the PDO has them.
		/// </summary>
		private void AnyButtonCheckedChanged(object sender, EventArgs e)
		{
			RadioButton btn = sender as RadioButton;
			if (btn.Checked)
			{
				if (btn == m_TT0)
				{	m_SyncCycle.Enabled = false;
					m_EventTimer.Enabled = false;
					m_InhibitTime.Enabled = false;
					m_TransmissionType = 0;
				}
				if (btn == m_TT1_240)
				{	m_SyncCycle.Enabled = true;
					m_EventTimer.Enabled = false;
					m_InhibitTime.Enabled = false;

					m_TransmissionType = (byte)m_SyncCycle.Value;
				}
				if (btn == m_TT254)
				{
					m_SyncCycle.Enabled = false;
					m_EventTimer.Enabled = m_PDOInfo.bExistsEventTimer;
					m_InhibitTime.Enabled = m_PDOInfo.bExistsInhibitTime;
					m_TransmissionType = 254;
				}
				if(btn == m_TT255)
				{
					m_SyncCycle.Enabled = false;
					m_EventTimer.Enabled = m_PDOInfo.bExistsEventTimer;
					m_InhibitTime.Enabled = m_PDOInfo.bExistsInhibitTime;
					m_TransmissionType = 255;
				}
				m_TTResult.Text = m_TransmissionType.ToString();
			}
		}
		#endregion

		#region Privates
		public void LoadPDOInfo()
		{	EventHandler handler = new EventHandler(AnyButtonCheckedChanged);
			
			m_PDOInfo = m_PDO.p_PDOInfo;

			if (m_PDOInfo.bExistsEventTimer)
			{	CANObjectWrapper pt = m_PDO.p_OwnerNode.GetCANObject((ushort)(0x1800 + m_PDOInfo.wPDOno),(byte)PDOCommPar.EventTimer);
				if (pt.IsValid)
				{
					pt.SetNumericUpDownMinMax(m_EventTimer);
				}
				// Setting Value throws if the stored value lies outside the control's limits; the
				// error is reported against the matching label, and loading goes on.
				try
				{	m_EventTimer.Value = m_PDOInfo.wEventTimer;
				} 
				catch (ArgumentOutOfRangeException aor)
				{	Utility.ArugumentOutOfRangeError(aor, this.label5, this);
				}
				m_EventTimer.ReadOnly = m_PDOInfo.bHasStaticEventTimer;

			}
			if (m_PDOInfo.bExistsInhibitTime)
			{	CANObjectWrapper pt = m_PDO.p_OwnerNode.GetCANObject((ushort)(0x1800 + m_PDOInfo.wPDOno),(byte)PDOCommPar.InhibitTime);
				if (pt.IsValid)
				{
					pt.SetNumericUpDownMinMax(m_InhibitTime);
				}
				try
				{	m_InhibitTime.Value = m_PDOInfo.wInhibitTime;
				} 
				catch (ArgumentOutOfRangeException aor)
				{	Utility.ArugumentOutOfRangeError(aor, this.label4, this);
				}
				m_InhibitTime.ReadOnly = m_PDOInfo.bHasStaticInhibitTime;
			}
			if (m_PDOInfo.bExistsTransmissionType)
			{	ushort tt;

				tt = m_PDOInfo.wPDOTransmissionType;
				
				// The handler is attached before any button is checked further down, so that
				// checking a button runs it and sets the field states and m_TransmissionType.
				foreach(RadioButton rb in arButtons)
				{	rb.CheckedChanged += handler;
				}
				// With a static type, no button is checked and the stored value is shown as it is.
				if (m_PDOInfo.bHasStaticTransmissionType)
				{	foreach(RadioButton rb in arButtons)
					{	rb.Enabled = false;
					}
					m_SyncCycle.Enabled = false;
					m_TransmissionType = (byte)tt;
					m_TTResult.Text = m_TransmissionType.ToString();
				}
				else
				{
					CANObjectWrapper pt = m_PDO.p_OwnerNode.GetCANObject((ushort)(0x1800 + m_PDOInfo.wPDOno),(byte)PDOCommPar.TransmissionType);
					if (pt.IsValid)
					{
						pt.SetNumericUpDownMinMax(m_SyncCycle);
					}
					Constraint cstr = pt.GetConstraint();
					
					// Tries every byte value against the constraint. The first acceptable value in
					// 1..240 enables m_TT1_240 and sets i to 253, so the increment continues at
					// 254 and skips the rest of the range.
					for (int i = 0; i <= 255; i++)
						if (i == 0)
							m_TT0.Enabled = cstr.IsAcceptable(i);
						else if (1 <= i && i <= 240)
						{	if (cstr.IsAcceptable(i))
							{	i = 253;
								m_TT1_240.Enabled = true;
							}
						}
						else if (i == 254)
							m_TT254.Enabled = cstr.IsAcceptable(i);
						else if (i == 255)
							m_TT255.Enabled = cstr.IsAcceptable(i);
					
						
					// time to hide SYNC-CYLE button
					{	pt = m_PDO.p_OwnerNode.GetCANObject(0x1005, 0);
						// Without object 0x1005 (the SYNC COB-ID), both synchronous choices are
						// disabled.
						if (!pt.IsValid)
						{	m_TT0.Enabled = m_TT1_240.Enabled = false;
						}
					}
						
					// become conforming to spec
					// DocNo:301 V1.4.1, p37:
					//	TYPE 253: "Once the remote transmission request is received, the PDO object will be prepared. 
					//		However, the transmission has to wait for the next SYNC telegram."
					//	TYPE 252: "One SYNC telegram triggers this node to prepare the PDO telegram. 
					//		The PDO telegram will be send in the next SYNC telegram"
					//	Seems they are identical
					//	Typ 252: Remote Frame in next Sync already set. Don't handle as Sync

					if (tt == 252 || tt == 253)
					{	System.Windows.Forms.MessageBox.Show(this, StringTbl.TPDO_Setting_TransTypeErr, StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
						// now convert
						for (int i = 0; i <= 255; i++)
							if (cstr.IsAcceptable(i))
								if (i <= 240 || 254 <= i)
								{	tt = (byte)i;
									// Stops at the lowest acceptable value in 0..240 or 254..255;
									// for example, a constraint that accepts only 254 and 255
									// turns 252 into 254. If no value is acceptable, tt keeps 252
									// or 253 and reaches the LogicError below, as do values
									// 241..251.
									break;
								}
					}
					// 
					// Security against undefined behavior of UI
					// 
					if (tt == 0)
					{	m_TT0.Checked = true;
					}
					else if (1 <= tt && tt <= 240)
					{	m_TransmissionType = (byte)tt;
						m_TTResult.Text = m_TransmissionType.ToString();
						try
						{	m_SyncCycle.Value = m_TransmissionType;
						} 
						catch (ArgumentOutOfRangeException aor)
						{	Utility.ArugumentOutOfRangeError(aor, this.label3, this);
						}
						// m_SyncCycle is set before the button is checked, because the handler
						// reads its value. If setting it failed, the handler reads whatever value
						// the spinner already held.
						m_TT1_240.Checked = true;
					}
					else if (tt == 254)
					{	m_TT254.Checked = true;
					}
					else if (tt == 255)
					{	m_TT255.Checked = true;
					}
					else
						throw new LogicError(m_PDOInfo);

				}
			}
		}
		/// <summary>
		/// Timer values are read from the controls even when those controls are disabled; the PDO
		/// number, direction and enabled flag come unchanged from m_PDOInfo. The assignment to
		/// p_PdoCommPar may throw a COMException, which m_OK_Click handles.
		/// </summary>
		public void SavePDOInfo()
		{
			PdoCommPar pdo_comm_par = new PdoCommPar();
			
			pdo_comm_par.wPDOno = m_PDOInfo.wPDOno;
			pdo_comm_par.bIsInNotOut = m_PDOInfo.bIsInNotOut;
			pdo_comm_par.wEventTimer = (UInt16)m_EventTimer.Value;
			pdo_comm_par.wInhibitTime = (UInt16)m_InhibitTime.Value;
			pdo_comm_par.wPDOTransmissionType = (UInt16)m_TransmissionType;
			pdo_comm_par.bIsEnabled = m_PDOInfo.bIsEnabled;
			
			m_PDO.p_PdoCommPar = pdo_comm_par;
		}

		private void InitializeComponent()
		{
			System.Windows.Forms.GroupBox m_GrpBox;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TPDODialog));
			this.m_SyncCycle = new NumericEx();
			this.label3 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.m_EventTimer = new NumericEx();
			this.m_InhibitTime = new NumericEx();
			this.m_TTResult = new System.Windows.Forms.Label();
			this.m_TT255 = new System.Windows.Forms.RadioButton();
			this.m_TT254 = new System.Windows.Forms.RadioButton();
			this.m_TT1_240 = new System.Windows.Forms.RadioButton();
			this.m_TT0 = new System.Windows.Forms.RadioButton();
			this.m_OK = new System.Windows.Forms.Button();
			this.m_Cancel = new System.Windows.Forms.Button();
			m_GrpBox = new System.Windows.Forms.GroupBox();
			System.Windows.Forms.Label label6 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
			m_GrpBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_SyncCycle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_EventTimer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_InhibitTime)).BeginInit();
			this.SuspendLayout();
			// 
			// m_GrpBox
			// 
			m_GrpBox.Controls.Add(this.m_SyncCycle);
			m_GrpBox.Controls.Add(this.label3);
			m_GrpBox.Controls.Add(label6);
			m_GrpBox.Controls.Add(this.label5);
			m_GrpBox.Controls.Add(this.label4);
			m_GrpBox.Controls.Add(this.m_EventTimer);
			m_GrpBox.Controls.Add(this.m_InhibitTime);
			m_GrpBox.Controls.Add(this.m_TTResult);
			m_GrpBox.Controls.Add(label2);
			m_GrpBox.Controls.Add(this.m_TT255);
			m_GrpBox.Controls.Add(this.m_TT254);
			m_GrpBox.Controls.Add(this.m_TT1_240);
			m_GrpBox.Controls.Add(this.m_TT0);
			m_GrpBox.Controls.Add(label1);
			resources.ApplyResources(m_GrpBox, "m_GrpBox");
			m_GrpBox.Name = "m_GrpBox";
			m_GrpBox.TabStop = false;
			// 
			// m_SyncCycle
			// 
			resources.ApplyResources(this.m_SyncCycle, "m_SyncCycle");
			this.m_SyncCycle.Maximum = new decimal(new int[] {
            240,
            0,
            0,
            0});
			this.m_SyncCycle.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.m_SyncCycle.Name = "m_SyncCycle";
			this.m_SyncCycle.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.m_SyncCycle.ValueChanged += new System.EventHandler(this.m_SyncCycle_ValueChanged);
			this.m_SyncCycle.Validated += new System.EventHandler(this.m_SyncCycle_Validated);
			this.m_SyncCycle.Validating += new System.ComponentModel.CancelEventHandler(this.m_SyncCycle_Validating);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// label6
			// 
			resources.ApplyResources(label6, "label6");
			label6.Name = "label6";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// m_EventTimer
			// 
			resources.ApplyResources(this.m_EventTimer, "m_EventTimer");
			this.m_EventTimer.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
			this.m_EventTimer.Name = "m_EventTimer";
			// 
			// m_InhibitTime
			// 
			resources.ApplyResources(this.m_InhibitTime, "m_InhibitTime");
			this.m_InhibitTime.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
			this.m_InhibitTime.Name = "m_InhibitTime";
			// 
			// m_TTResult
			// 
			this.m_TTResult.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.m_TTResult, "m_TTResult");
			this.m_TTResult.Name = "m_TTResult";
			// 
			// label2
			// 
			resources.ApplyResources(label2, "label2");
			label2.Name = "label2";
			// 
			// m_TT255
			// 
			resources.ApplyResources(this.m_TT255, "m_TT255");
			this.m_TT255.Name = "m_TT255";
			// 
			// m_TT254
			// 
			resources.ApplyResources(this.m_TT254, "m_TT254");
			this.m_TT254.Name = "m_TT254";
			// 
			// m_TT1_240
			// 
			resources.ApplyResources(this.m_TT1_240, "m_TT1_240");
			this.m_TT1_240.Name = "m_TT1_240";
			// 
			// m_TT0
			// 
			resources.ApplyResources(this.m_TT0, "m_TT0");
			this.m_TT0.Name = "m_TT0";
			// 
			// label1
			// 
			resources.ApplyResources(label1, "label1");
			label1.Name = "label1";
			// 
			// m_OK
			// 
			this.m_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.m_OK, "m_OK");
			this.m_OK.Name = "m_OK";
			this.m_OK.Click += new System.EventHandler(this.m_OK_Click);
			// 
			// m_Cancel
			// 
			this.m_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.m_Cancel, "m_Cancel");
			this.m_Cancel.Name = "m_Cancel";
			// 
			// TPDODialog
			// 
			this.AcceptButton = this.m_OK;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.m_Cancel;
			this.Controls.Add(m_GrpBox);
			this.Controls.Add(this.m_Cancel);
			this.Controls.Add(this.m_OK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "TPDODialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.TPDODialog_Load);
			m_GrpBox.ResumeLayout(false);
			m_GrpBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_SyncCycle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_EventTimer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_InhibitTime)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void TPDODialog_Load(object sender, EventArgs e)
		{
			this.LoadPDOInfo();
		}
		private void m_OK_Click(object sender, System.EventArgs e)
		{
			try
			{	this.SavePDOInfo();
			}
			catch(COMException)
			{	this.DialogResult = DialogResult.None;
				System.Windows.Forms.MessageBox.Show(this, StringTbl.PDOPANEL_INVALID_SETTING, StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		private void m_SyncCycle_ValueChanged(object sender, System.EventArgs e)
		{
			if (!this.m_Updating)
			{	m_TransmissionType = (byte)m_SyncCycle.Value;
				m_TTResult.Text = m_TransmissionType.ToString();
			}
		}

		/// <summary>
		/// Rejects values outside 1..240 and keeps focus in the box until the value is corrected.
		/// </summary>
		private void m_SyncCycle_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			decimal dec = m_SyncCycle.Value;
			if (!(1 <= dec && dec <= 240))
			{	e.Cancel = true;
				m_SyncCycle.Select();
			}
		}

		private void m_SyncCycle_Validated(object sender, System.EventArgs e)
		{
			m_TransmissionType = (byte)m_SyncCycle.Value;
			m_TTResult.Text = m_TransmissionType.ToString();
		}
	}
}
