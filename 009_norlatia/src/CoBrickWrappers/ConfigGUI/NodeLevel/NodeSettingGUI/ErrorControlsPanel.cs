/*
 * Lets the user choose heartbeat or node guarding for a node and shows the matching sub-panel.
 * Initialize binds the node and its project, enables each radio button only when the node supports
 * that mode, and hands the node to the sub-panels. UpdatePanel then sets the buttons to the node's
 * current choice. Checking a radio button asks for confirmation and calls the sub-panel's flip
 * method; if the user declines or the flip throws, the old selection is put back. ConfirmChange
 * commits the checked mode's sub-panel and turns a COM failure into an error box and a false
 * result.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Ixxat.BrickInterop.CanOpen;
using Microsoft.Win32;

using norlatia.Misc;
using norlatia.CoBrickWrappers.CoBrickNode;
using IBrickCanOpen = Ixxat.BrickInterop.CanOpen;

namespace norlatia.CoBrickWrappers.ConfigGUI.NodeLevel.NodeSettingGUI
{
	public class ErrorControlsPanel : System.Windows.Forms.UserControl, INodeConfigPanel
	{
		/// <summary>
		/// Implemented by the sub-panels so each can be refreshed from the node and committed the
		/// same way.
		/// </summary>
		public interface ErrorControlPanel
		{
			void UpdatePanel();
			void ConfirmChange();
	}

		
		private System.Windows.Forms.RadioButton m_HBBtn;
		private System.Windows.Forms.RadioButton m_NGBtn;
		
		private System.ComponentModel.Container components = null;
		private ProjectWrapper m_Project = null;
		private NodeGuardingPanel m_NodeGuardPanel;
		private HeartBeatPanel m_HBPanel;
		private NodeWrapper m_Owner;
		/// <summary>
		/// True while radio buttons are set from code, so the CheckedChanged handlers skip the
		/// confirmation and the flip. It starts true, so nothing reacts before UpdatePanel has run.
		/// </summary>
		private bool m_Update = true;

		public ErrorControlsPanel()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.GroupBox groupBox1;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( ErrorControlsPanel ) );
			this.m_NGBtn = new System.Windows.Forms.RadioButton();
			this.m_HBBtn = new System.Windows.Forms.RadioButton();
			this.m_NodeGuardPanel = new NodeGuardingPanel();
			this.m_HBPanel = new HeartBeatPanel();
			groupBox1 = new System.Windows.Forms.GroupBox();
			groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			groupBox1.Controls.Add( this.m_NGBtn );
			groupBox1.Controls.Add( this.m_HBBtn );
			resources.ApplyResources( groupBox1, "groupBox1" );
			groupBox1.Name = "groupBox1";
			groupBox1.TabStop = false;
			// 
			// m_NGBtn
			// 
			resources.ApplyResources( this.m_NGBtn, "m_NGBtn" );
			this.m_NGBtn.Name = "m_NGBtn";
			this.m_NGBtn.CheckedChanged += new System.EventHandler( this.m_NGBtn_CheckedChanged );
			// 
			// m_HBBtn
			// 
			resources.ApplyResources( this.m_HBBtn, "m_HBBtn" );
			this.m_HBBtn.Name = "m_HBBtn";
			this.m_HBBtn.CheckedChanged += new System.EventHandler( this.m_HBBtn_CheckedChanged );
			// 
			// m_NodeGuardPanel
			// 
			resources.ApplyResources( this.m_NodeGuardPanel, "m_NodeGuardPanel" );
			this.m_NodeGuardPanel.Name = "m_NodeGuardPanel";
			// 
			// m_HBPanel
			// 
			resources.ApplyResources( this.m_HBPanel, "m_HBPanel" );
			this.m_HBPanel.Name = "m_HBPanel";
			// 
			// ErrorControlsPanel
			// 
			this.Controls.Add( groupBox1 );
			this.Controls.Add( this.m_NodeGuardPanel );
			this.Controls.Add( this.m_HBPanel );
			this.Name = "ErrorService";
			resources.ApplyResources( this, "$this" );
			groupBox1.ResumeLayout( false );
			this.ResumeLayout( false );

		}
		#endregion






		/// <summary>
		/// Heartbeat wins when the node reports it in use. Otherwise node guarding is checked only
		/// if the node has it, and neither button is checked when the node has neither.
		/// </summary>
		public void UpdatePanel()
		{
			m_Update = true;
			
			if ( m_Owner.p_UseHeartBeat )
			{
				m_HBBtn.Checked = true;
				m_NGBtn.Checked = m_NodeGuardPanel.Visible = false;
				m_HBPanel.UpdatePanel();
			}
			else
			{
				m_HBBtn.Checked = false;

				if ( m_Owner.p_HasNodeGuarding )
				{
					m_NGBtn.Checked = m_NodeGuardPanel.Visible = true;
					m_HBPanel.Visible = false;
					m_NodeGuardPanel.UpdatePanel();
				}
				else
					m_NGBtn.Checked = false;
			}

			m_Update = false;	
		}

		/// <summary>
		/// When heartbeat is not checked, the node guarding panel is committed; that panel returns
		/// without writing if the node lacks node guarding.
		/// </summary>
		public bool ConfirmChange()
		{
			try
			{
				if ( m_HBBtn.Checked )
					m_HBPanel.ConfirmChange();
				else
					m_NodeGuardPanel.ConfirmChange();

				return true;
			}
			catch( System.Runtime.InteropServices.COMException )
			{
				MessageBox.Show( this, StringTbl.SL_DLG_ILLEGAL_ERRCTRL_PARAM, StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error );
				return false;
			}
		}


		public void Initialize( CoBrickWrappers.CoBrickNode.NodeWrapper pOwner )
		{
			m_Project = pOwner.p_Parent as CoBrickWrappers.CoBrickNode.ProjectWrapper;
			m_Owner = pOwner;
			// Runs before the capability flags are read below.
			m_Project.CalculateErrCtrl();

			if ( m_Owner.p_HasNodeGuarding )
			{
				m_NGBtn.Enabled = true;
				m_NodeGuardPanel.Visible = true;
				m_NodeGuardPanel.Initialize( pOwner );
			}
			else 
			{
				m_NodeGuardPanel.Visible = false;
				m_NGBtn.Enabled = false;
			}

			if ( m_Owner.p_HasHeartBeat )
			{
				m_HBBtn.Enabled = true;
				m_HBPanel.Visible = true;
				m_HBPanel.Initialize( pOwner );
			}
			else 
			{
				m_HBPanel.Visible = false;
				m_HBBtn.Enabled = false;
			}
		}

		private bool GetConfirmBeforeChange()
		{
			DialogResult res = MessageBox.Show( this, 
				string.Format( StringTbl.SLAVE_NODEGUARD_HEARTBEAT_SWITCHING ) + Environment.NewLine+
				string.Format( StringTbl.MSG_CONTINUE_CONFIRM ), 
				StringTbl.MSG_BOX_CAP_QUERY,
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question );

			if ( res == DialogResult.No )
			{
				return false;
			}
			return true;
		}

		private void m_HBBtn_CheckedChanged(object sender, System.EventArgs e)
		{
			// Acts only when the user checks this button. The automatic uncheck of the other radio
			// button is ignored, as are changes made under m_Update.
			if ( m_HBBtn.Checked && !m_Update )
			{
				if ( !GetConfirmBeforeChange() )
				{
					// Puts the previous selection back under m_Update, so the other button's
					// handler does not prompt a second time.
					m_Update = true;
					m_HBBtn.Checked = false;
					m_NGBtn.Checked = true;
					m_Update = false;
				}
				else
				{
					m_HBPanel.Visible = true;
					m_NodeGuardPanel.Visible = false;
					try
					{
						m_HBPanel.FlipFromNGtoHB();
					}
					catch( Exception ex )
					{
						// The flip failed, so node guarding is reselected and the exception text
						// is shown.
						m_Update = true;
						m_HBBtn.Checked = false;
						m_NGBtn.Checked = true;
						m_Update = false;
						MessageBox.Show( this, ex.Message, StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error );
					}
				}
			}
		}





		private void m_NGBtn_CheckedChanged(object sender, System.EventArgs e)
		{

			// Same flow as the heartbeat handler, with the roles of the two buttons and panels
			// swapped.
			if ( m_NGBtn.Checked && !m_Update )
			{
				if ( !GetConfirmBeforeChange() )
				{
					m_Update = true;
					m_HBBtn.Checked = true;
					m_NGBtn.Checked = false;
					m_Update = false;
				}
				else
				{
					m_HBPanel.Visible = false;
					m_NodeGuardPanel.Visible = true;
					try
					{
						m_NodeGuardPanel.FlipFromHBtoNG();
					}
					catch( Exception ex )
					{
						m_Update = true;
						m_HBBtn.Checked = true;
						m_NGBtn.Checked = false;
						m_Update = false;
						MessageBox.Show( this, ex.Message, StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error );
					}
				}
			}
		}



	}
}
