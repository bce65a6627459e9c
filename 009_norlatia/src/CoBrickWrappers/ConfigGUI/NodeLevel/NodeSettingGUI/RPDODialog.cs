/*
 * A modal dialog that edits an RPDO's communication parameters, its transmission type and event
 * timer, for the PDOWrapper passed to the constructor. On Load, LoadPDOInfo reads the PDO info
 * from the wrapper. It then enables or disables controls from the object dictionary limits of
 * object 0x1400 plus the PDO number and from the presence of the SYNC object 0x1005. Last, it
 * checks the radio button that matches the stored type. The radio and spinner handlers keep
 * m_TransmissionType and the result label in step. OK runs SavePDOInfo, and a COMException there
 * keeps the dialog open.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using norlatia.Misc;
using Ixxat.BrickInterop.CanOpen;
using norlatia.Exceptions;
using norlatia.CoBrickWrappers.Misc;
using norlatia.CoBrickWrappers.CoBrickNode;

namespace norlatia.CoBrickWrappers.ConfigGUI.NodeLevel.NodeSettingGUI
{
	/// <summary>
	/// Summary description for RPDODialog.
	/// </summary>
	public class RPDODialog : Form
	{
		// Buttons
		private Button m_OK;
		private Button	m_Cancel;

		// Parameters
		private NumericEx m_EventTimer;
		private Label		m_TTResult;
		private RadioButton m_TT255;
		private RadioButton m_TT254;
		private RadioButton	m_TT1_240;
		private RadioButton	m_TT0;
		private Label		label6;
		private NumericEx m_SyncCycle;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		// Local variables
		private RadioButton[]	arButtons;
		private PdoInfo			m_PDOInfo;
		private byte			m_TransmissionType;
		private bool			m_Updating = false;
		private Label label5;
		private Label label3;

		private PDOWrapper m_PDO; 

		/// <summary>
		/// Constructor
		/// </summary>
		public RPDODialog(PDOWrapper pPDO)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			m_PDO = pPDO; 

			// The four transmission-mode buttons, kept together so LoadPDOInfo can attach one
			// handler to all of them or disable them all in one pass.
			arButtons = new RadioButton[]{m_TT0,m_TT255,
											 m_TT254,m_TT1_240};

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
				
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label3 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.m_TTResult = new System.Windows.Forms.Label();
			this.m_TT255 = new System.Windows.Forms.RadioButton();
			this.m_TT254 = new System.Windows.Forms.RadioButton();
			this.m_TT1_240 = new System.Windows.Forms.RadioButton();
			this.m_TT0 = new System.Windows.Forms.RadioButton();
			this.m_OK = new System.Windows.Forms.Button();
			this.m_Cancel = new System.Windows.Forms.Button();
			this.m_SyncCycle = new norlatia.CoBrickWrappers.ConfigGUI.NumericEx();
			this.m_EventTimer = new norlatia.CoBrickWrappers.ConfigGUI.NumericEx();
			System.Windows.Forms.GroupBox m_GrpBox;
			System.Windows.Forms.Label label2;
			System.Windows.Forms.Label label1;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RPDODialog));
			m_GrpBox = new System.Windows.Forms.GroupBox();
			label2 = new System.Windows.Forms.Label();
			label1 = new System.Windows.Forms.Label();
			m_GrpBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_SyncCycle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_EventTimer)).BeginInit();
			this.SuspendLayout();
			// 
			// m_GrpBox
			// 
			m_GrpBox.Controls.Add(this.m_SyncCycle);
			m_GrpBox.Controls.Add(this.label3);
			m_GrpBox.Controls.Add(this.label6);
			m_GrpBox.Controls.Add(this.label5);
			m_GrpBox.Controls.Add(this.m_EventTimer);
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
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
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
			// RPDODialog
			// 
			this.AcceptButton = this.m_OK;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.m_Cancel;
			this.Controls.Add(m_GrpBox);
			this.Controls.Add(this.m_Cancel);
			this.Controls.Add(this.m_OK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "RPDODialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.RPDODialog_Load);
			m_GrpBox.ResumeLayout(false);
			m_GrpBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_SyncCycle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_EventTimer)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// While m_Updating is false, a spinner value of 17 becomes transmission type 17 and the
		/// label shows "17".
		/// </summary>
		private void m_SyncCycle_ValueChanged(object sender, EventArgs e)
		{
			if (! m_Updating)
			{
				m_TransmissionType = (byte) m_SyncCycle.Value;
				m_TTResult.Text = m_TransmissionType.ToString();
			}
		}
		/// <summary>
		/// CheckedChanged fires for the button being cleared and for the one being set, so only the
		/// newly checked button is acted on. Each mode sets which spinners are editable and the
		/// resulting type byte.
		/// </summary>
		private void AnyButtonCheckedChanged(object sender,EventArgs e)
		{
			RadioButton radio = sender as RadioButton;

			if (radio.Checked)
			{
				if (radio == m_TT0)
				{
					m_SyncCycle.Enabled = false;
					m_EventTimer.Enabled = false;
					m_TransmissionType = 0;
				}
				if (radio == m_TT1_240)
				{
					m_SyncCycle.Enabled = true;
					m_EventTimer.Enabled = false;
					m_TransmissionType = (byte) m_SyncCycle.Value; 
				}
				if (radio == m_TT254)
				{
					m_SyncCycle.Enabled = false;
					// Modes 254 and 255 allow an event timer, but only if the PDO has one.
					m_EventTimer.Enabled = m_PDOInfo.bExistsEventTimer;
					m_TransmissionType = 254;
				}
				if (radio == m_TT255)
				{
					m_SyncCycle.Enabled = false;
					m_EventTimer.Enabled = m_PDOInfo.bExistsEventTimer;
					m_TransmissionType = 255;
				}
				m_TTResult.Text = m_TransmissionType.ToString();
			}
		}

		/// <summary>
		/// Load PDO info to dialog 
		/// </summary>
		public void LoadPDOInfo()
		{
			// A single delegate instance is shared by all four buttons. It is attached only when
			// the PDO has a transmission type, so without one the buttons do nothing.
			EventHandler handler = new EventHandler(this.AnyButtonCheckedChanged);

			m_PDOInfo = m_PDO.p_PDOInfo;

			if (m_PDOInfo.bExistsEventTimer)
			{
				// Sub-index 5 of the RPDO communication object holds the event timer, and its
				// attributes set the spinner's range.
				CANObjectWrapper mseObj = m_PDO.p_OwnerNode.GetCANObject((ushort) (0x1400+m_PDOInfo.wPDOno),5);
				if(mseObj.IsValid)
					mseObj.SetNumericUpDownMinMax( m_EventTimer );
				try
				{
					// A stored value outside the spinner's range throws here and is reported
					// against label5 instead of aborting the load.
					m_EventTimer.Value = (decimal) m_PDOInfo.wEventTimer;
				}
				catch(ArgumentOutOfRangeException err)
				{
					norlatia.Misc.Utility.ArugumentOutOfRangeError(err, label5, this);
				}
				m_EventTimer.ReadOnly = m_PDOInfo.bHasStaticEventTimer;
			}
			if (m_PDOInfo.bExistsTransmissionType)
			{
				ushort nTransmissionType = m_PDOInfo.wPDOTransmissionType;

				foreach (RadioButton B in arButtons)
				{
					B.CheckedChanged += handler;
				}
				// A fixed transmission type disables all four buttons. The selection step below
				// still re-enables the button of the current mode.
				if (m_PDOInfo.bHasStaticTransmissionType)
				{
					foreach (RadioButton B in arButtons)
					{
						B.Enabled = false;
					}
				}
				else
				{
					// Adjust maximum/minimum of duration according to object attributes
					CANObjectWrapper mseObj = m_PDO.p_OwnerNode.GetCANObject((ushort) (0x1400+m_PDOInfo.wPDOno),2);
					if(mseObj.IsValid)
						mseObj.SetNumericUpDownMinMax( m_SyncCycle );
				
					// Check Acceptability of transmission modes 
					Constraint constraint = mseObj.GetConstraint();

					// Probes every type value against the sub-index 2 constraint. For 1–240, the
					// first acceptable value sets i to 253, so the next pass is 254. For example,
					// if 5 is the first accepted, 6–253 are never tested. Values 241–253 are
					// skipped.
					for (int i = 0; i <= 255; i++)
					{
						if (i == 0)
						{
							m_TT0.Enabled = constraint.IsAcceptable(i);
						}
						else if ((1 <= i)&&(i <= 240))
						{
							if (constraint.IsAcceptable(i))
							{
								i = 253;
								m_TT1_240.Enabled = true;
							}
						}
						else if (i == 254)
						{
							m_TT254.Enabled = constraint.IsAcceptable(i);
						}
						else if (i == 255)
						{
							m_TT255.Enabled = constraint.IsAcceptable(i);
						}
					}
				}
				// Mandatory for node in preoperational condition
				// SYNC param
				CANObjectWrapper SYNC = m_PDO.p_OwnerNode.GetCANObject(0x1005, 0);
				// Without the SYNC object, the synchronous modes 0 and 1–240 are disabled.
				if (!SYNC.IsValid)
				{
					m_TT0.Enabled = false;
					m_TT1_240.Enabled = false;
				}
				
				// The handler is already attached, so setting Checked below runs
				// AnyButtonCheckedChanged, which sets the spinner states and m_TransmissionType.
				// For type 17, the spinner gets 17 first, and the handler then reads 17 back.
				if (nTransmissionType == 0)
				{
					m_TT0.Enabled = m_TT0.Checked = true;
				}
				else if ((1 <= nTransmissionType)&&(nTransmissionType <= 240))
				{
					m_TransmissionType = (byte) nTransmissionType;
					m_TTResult.Text = m_TransmissionType.ToString();
					try
					{
						m_SyncCycle.Value = (decimal) m_TransmissionType;
					}
					catch (ArgumentOutOfRangeException err)
					{
						norlatia.Misc.Utility.ArugumentOutOfRangeError(err, label3, this);
					}
					m_TT1_240.Enabled = m_TT1_240.Checked = true;
				}
				else if (nTransmissionType == 254)
				{
					m_TT254.Enabled = m_TT254.Checked = true;
				}
				else if (nTransmissionType == 255)
				{
					m_TT255.Enabled = m_TT255.Checked = true;
				}
				else
				{
					// Stored types 241–253 match no mode and raise LogicError.
					throw new LogicError(m_PDOInfo);
				}
			}

		}
		/// <summary>
		/// Save PDO info from dialog
		/// </summary>
		public void SavePDOInfo()
		{
			// PDO number, direction and enabled flag come from m_PDOInfo as loaded, so LoadPDOInfo
			// must have run before this. Assigning p_PdoCommPar may throw a COMException, which
			// m_OK_Click catches.
			PdoCommPar PdoCommPar;

			// Get unchangable data before store them 

			PdoCommPar	= new PdoCommPar();
			PdoCommPar.wEventTimer		= (ushort) m_EventTimer.Value;
			PdoCommPar.wPDOTransmissionType = m_TransmissionType;
			PdoCommPar.wPDOno			= m_PDOInfo.wPDOno;
			PdoCommPar.bIsInNotOut		= m_PDOInfo.bIsInNotOut;
			PdoCommPar.bIsEnabled		= m_PDOInfo.bIsEnabled;
			m_PDO.p_PdoCommPar = PdoCommPar;
		}

		private void RPDODialog_Load(object sender, System.EventArgs e)
		{
			LoadPDOInfo();
		}

		private void m_OK_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.SavePDOInfo();
			}  
			catch(System.Runtime.InteropServices.COMException)
			{
				// Setting DialogResult to None cancels the close that the OK button's DialogResult
				// would cause.
				DialogResult = DialogResult.None;
				MessageBox.Show( this, StringTbl.PDOPANEL_INVALID_SETTING, StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
		}



		/// <summary>
		/// Rejects values outside 1–240, keeps focus on the spinner and cancels the focus change.
		/// </summary>
		private void m_SyncCycle_Validating(object sender, CancelEventArgs e)
		{
			decimal value = m_SyncCycle.Value;
			if (!(1 <= value && value <= 240))
			{
				e.Cancel = true;
				m_SyncCycle.Select();
			}
		}

		/// <summary>
		/// Runs only after validation passes, so the copied value is within 1–240.
		/// </summary>
		private void m_SyncCycle_Validated(object sender, EventArgs e)
		{
			m_TransmissionType = (byte) m_SyncCycle.Value;
			m_TTResult.Text = m_TransmissionType.ToString();
		}
	}


}
