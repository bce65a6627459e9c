/*
 * Edits a node's guard time and life time factor and writes them to the node as one node guarding
 * record. Initialize binds the node and project and narrows each spin box to the range of its CAN
 * object. UpdatePanel loads the record into the controls. ConfirmChange writes the controls back
 * only when m_Changed is set, then recalculates the project's error control. m_Updating keeps
 * changes made by UpdatePanel from being committed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Ixxat.BrickInterop.CanOpen;
using Microsoft.Win32;

using norlatia.Misc;
using norlatia.CoBrickWrappers.CoBrickNode;
using norlatia.CoBrickWrappers.ConfigGUI;
using IBrickCanOpen = Ixxat.BrickInterop.CanOpen;

namespace norlatia.CoBrickWrappers.ConfigGUI.NodeLevel.NodeSettingGUI
{
	public class NodeGuardingPanel : System.Windows.Forms.UserControl, ErrorControlsPanel.ErrorControlPanel
	{
		private NumericEx m_LifeTimeFactor;
		private NumericEx m_GuardTime;		
		private System.ComponentModel.Container components = null;
		private DeviceInfoNodeGuarding m_NodeGuardInfo;
		private NodeWrapper m_Owner;
		private ProjectWrapper m_Project = null;
		private bool m_Updating = false;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		
		/// <summary>
		/// Set by user edits, by Initialize and by FlipFromHBtoNG. ConfirmChange writes only when
		/// it is true and clears it afterwards, even if the write fails.
		/// </summary>
		private bool m_Changed=false;

		/// <summary>
		/// Resets the record to default values, stores it, reloads the controls and commits them.
		/// COM failures from either write are swallowed, so the switch still goes through.
		/// </summary>
		public void FlipFromHBtoNG()
		{
			m_Changed = true;
			m_NodeGuardInfo = m_Owner.p_NodeGuardInfo;
			m_NodeGuardInfo.dwGuardTime = Defines.GUARDTIME_DEFAULT;
			m_NodeGuardInfo.dwLifeTimeFactor = Defines.LIFETIME_FACTOR_DEFAULT;
			try
			{
				m_Owner.p_NodeGuardInfo = m_NodeGuardInfo;
			}
			catch( System.Runtime.InteropServices.COMException )
			{
			}
			UpdatePanel();
			try
			{
				ConfirmChange();
			}
			catch( System.Runtime.InteropServices.COMException )
			{
			}
		}




		public NodeGuardingPanel()
		{
			InitializeComponent();			
		}

		public void Initialize( CoBrickWrappers.CoBrickNode.NodeWrapper pOwner )
		{
			
			m_Project = pOwner.p_Parent as CoBrickWrappers.CoBrickNode.ProjectWrapper;
			m_Owner = pOwner;

			if ( m_Owner.p_HasNodeGuarding == false )
			{
				Enabled = false;
				return ;
			}

			Enabled = true;

			// Min and max come from the node's CAN object only when that object is valid;
			// otherwise the designer range stays (guard time 50 to 32767, factor 2 to 255).
			CoBrickWrappers.Misc.CANObjectWrapper  temp = m_Owner.GetCANObject(Defines.GUARD_TIME,0);
			if( temp.IsValid )
				temp.SetNumericUpDownMinMax(m_GuardTime);

			temp = m_Owner.GetCANObject(Defines.LIFETIME_FACTOR,0);
			if( temp.IsValid )
				temp.SetNumericUpDownMinMax(m_LifeTimeFactor);

			// Forces the first ConfirmChange to write even when the user has made no edit.
			m_Changed =true;
		}

		
		public void UpdatePanel()
		{
			if ( m_Owner.p_HasNodeGuarding == false )
				return;

			m_Updating = true;
			m_NodeGuardInfo = m_Owner.p_NodeGuardInfo;

			// A stored zero is shown as 50, the spin box minimum, so the assignment below does not
			// throw.
			if ( m_NodeGuardInfo.dwGuardTime == 0 )
				m_NodeGuardInfo.dwGuardTime = 50;

			

			try
			{
				m_GuardTime.Value = m_NodeGuardInfo.dwGuardTime;
			}
			catch( ArgumentOutOfRangeException Ex)
			{
				// NumericUpDown rejects values outside Minimum..Maximum. The error is reported and
				// m_Changed cleared, so the control's current value is not written back over the
				// stored one.
				Utility.ArugumentOutOfRangeError( Ex, label2, this );
				m_Changed = false;
			}
			
			
			// Likewise a stored zero factor becomes 2, the factor's minimum.
			if ( m_NodeGuardInfo.dwLifeTimeFactor == 0 )
				m_NodeGuardInfo.dwLifeTimeFactor = 2;
			

			try
			{
				m_LifeTimeFactor.Value = m_NodeGuardInfo.dwLifeTimeFactor;
			}
			catch( ArgumentOutOfRangeException Ex)
			{
				Utility.ArugumentOutOfRangeError( Ex, label1, this );
				m_Changed = false;
			}

			m_Updating = false;
		}

		public void ConfirmChange()
		{
			if ( m_Owner.p_HasNodeGuarding == false )
				return ;

			if( m_Changed )
			{
				// decimal.ToUInt32 truncates any fraction, for example 50.7 becomes 50.
				m_NodeGuardInfo.dwGuardTime = decimal.ToUInt32( m_GuardTime.Value );
				m_NodeGuardInfo.dwLifeTimeFactor =  decimal.ToUInt32( m_LifeTimeFactor.Value );
				try
				{
					m_Owner.p_NodeGuardInfo = m_NodeGuardInfo;
					m_Project.CalculateErrCtrl();
					
				}
				catch( System.Runtime.InteropServices.COMException )
				{
					// Reloads the controls from the node's stored record before rethrowing to the
					// caller.
					UpdatePanel();
					throw;
				}
				finally
				{
					m_Changed = false;
				}
			}
		}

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




		public DeviceInfoNodeGuarding p_NodeGuardInfo
		{
			get
			{
				return m_NodeGuardInfo;
			}
		}


		/// <summary>
		/// Commits straight away unless UpdatePanel is filling the controls.
		/// </summary>
		private void NodeGuardParamChanged(object sender, System.EventArgs e)
		{
			if ( !m_Updating )
			{
				ConfirmChange();			
			}
		}


		#region Component Designer generated code
		private void InitializeComponent()
		{
			System.Windows.Forms.GroupBox groupBox1;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( NodeGuardingPanel ) );
			this.label1 = new System.Windows.Forms.Label();
			this.m_LifeTimeFactor = new norlatia.CoBrickWrappers.ConfigGUI.NumericEx();
			this.label2 = new System.Windows.Forms.Label();
			this.m_GuardTime = new norlatia.CoBrickWrappers.ConfigGUI.NumericEx();
			groupBox1 = new System.Windows.Forms.GroupBox();
			groupBox1.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.m_LifeTimeFactor ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.m_GuardTime ) ).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			groupBox1.Controls.Add( this.label1 );
			groupBox1.Controls.Add( this.m_LifeTimeFactor );
			groupBox1.Controls.Add( this.label2 );
			groupBox1.Controls.Add( this.m_GuardTime );
			resources.ApplyResources( groupBox1, "groupBox1" );
			groupBox1.Name = "groupBox1";
			groupBox1.TabStop = false;
			// 
			// label1
			// 
			resources.ApplyResources( this.label1, "label1" );
			this.label1.Name = "label1";
			// 
			// m_LifeTimeFactor
			// 
			resources.ApplyResources( this.m_LifeTimeFactor, "m_LifeTimeFactor" );
			this.m_LifeTimeFactor.Maximum = new System.Decimal( new int[] {
																			  255,
																			  0,
																			  0,
																			  0} );
			this.m_LifeTimeFactor.Minimum = new System.Decimal( new int[] {
																			  2,
																			  0,
																			  0,
																			  0} );
			this.m_LifeTimeFactor.Name = "m_LifeTimeFactor";
			this.m_LifeTimeFactor.Value = new System.Decimal( new int[] {
																			2,
																			0,
																			0,
																			0} );
			this.m_LifeTimeFactor.Validating += new System.ComponentModel.CancelEventHandler( this.m_LifeTimeFactor_Validating );
			// 
			// label2
			// 
			resources.ApplyResources( this.label2, "label2" );
			this.label2.Name = "label2";
			// 
			// m_GuardTime
			// 
			resources.ApplyResources( this.m_GuardTime, "m_GuardTime" );
			this.m_GuardTime.Maximum = new System.Decimal( new int[] {
																		 32767,
																		 0,
																		 0,
																		 0} );
			this.m_GuardTime.Minimum = new System.Decimal( new int[] {
																		 50,
																		 0,
																		 0,
																		 0} );
			this.m_GuardTime.Name = "m_GuardTime";
			this.m_GuardTime.Value = new System.Decimal( new int[] {
																	   50,
																	   0,
																	   0,
																	   0} );
			this.m_GuardTime.Validating += new System.ComponentModel.CancelEventHandler( this.m_GuardTime_Validating );
			// 
			// NodeGuardingPanel
			// 
			this.Controls.Add( groupBox1 );
			this.Name = "NodeGuardingPanel";
			resources.ApplyResources( this, "$this" );
			groupBox1.ResumeLayout( false );
			groupBox1.PerformLayout();
			( (System.ComponentModel.ISupportInitialize)( this.m_LifeTimeFactor ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.m_GuardTime ) ).EndInit();
			this.ResumeLayout( false );

		}
		#endregion

		private void m_LifeTimeFactor_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// NumericEx raises this event even after it has cancelled and restored the text, so a
			// rejected entry still marks the panel changed, with the old value in place.
			m_Changed = true;
		}

		private void m_GuardTime_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			m_Changed = true;
		}
	}
}
