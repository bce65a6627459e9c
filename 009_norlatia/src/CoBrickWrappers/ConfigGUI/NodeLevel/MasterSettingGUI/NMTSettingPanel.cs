/*
 * A WinForms panel that edits project-wide master network settings: the SYNC period, the global
 * heartbeat interval, the baud rate, the NMT inhibit time and the error-control bits of object
 * 0x1F80 on the owning node. Initialize must run first. It stores the owner node and project,
 * captures the form's default button and attaches the radio and combo handlers. UpdatePanel then
 * loads stored values into the controls with m_Updating raised, so these loads do not count as
 * user edits. Radio buttons and the baud rate are written at once, while SYNC, heartbeat and
 * inhibit edits only set dirty flags. Their buttons or ConfirmChange apply those flags, and any
 * failed write shows a message, restores the stored value and refocuses the control.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Ixxat.BrickInterop.CanOpen;
using norlatia.CoBrickWrappers.Misc;
using norlatia.CoBrickWrappers.CoBrickNode;
using norlatia.Misc;
using System.ComponentModel;


namespace norlatia.CoBrickWrappers.ConfigGUI.NodeLevel.MasterSettingGUI
{
    public class NMTSettingPanel : UserControl, INodeConfigPanel
    {
        #region GlobalSettingResult class

        /// <summary>
        /// Carries the outcome of a global change as two node lists: nodes whose own update failed
        /// (warnings) and nodes that were adapted. A null argument becomes an empty list, so the
        /// query and text methods work without null checks.
        /// </summary>
        public class GlobalSettingResult
        {
            public GlobalSettingResult(List<NodeWrapper> pWarnings, List<NodeWrapper> pAdapted)
            {
                m_WarningSlaves = pWarnings != null ? pWarnings : new List<NodeWrapper>();
                m_AdaptedSlaves = pAdapted != null ? pAdapted : new List<NodeWrapper>();
            }

            public bool IfAnyWarning()
            {
                return !(m_WarningSlaves.Count == 0);
            }

            public bool IfAnyAdapted()
            {
                return !(m_AdaptedSlaves.Count == 0);
            }


            /// <summary>
            /// Joins node IDs with ", " and no trailing separator. For example, nodes 3, 5 and 12
            /// give "3, 5, 12", and an empty list gives an empty string.
            /// </summary>
            private string BuildText(List<NodeWrapper> pNodes)
            {
                StringBuilder text = new StringBuilder();
                foreach (NodeWrapper node in pNodes)
                {
                    if (text.Length == 0)
                        text.Append(node.p_NodeID.ToString());
                    else
                        text.AppendFormat(", {0}", node.p_NodeID);
                }
                return text.ToString();
            }

            public string GetWarningText()
            {
                return BuildText(m_WarningSlaves);
            }

            public string GetAdaptedSlaveText()
            {
                return BuildText(m_AdaptedSlaves);
            }

            private List<NodeWrapper> m_WarningSlaves;
            private List<NodeWrapper> m_AdaptedSlaves;
        }

        #endregion

        #region member data
        
        private NodeWrapper m_Node;
        private ProjectWrapper m_Project;
        private ProjectInfoCommPar m_CommPar;
        private NumericEx m_SYNCPeriod;
        private ComboBox m_Baudrate;
        /// <summary>
        /// The delegates are kept in fields so the same instances created in the constructor are
        /// the ones subscribed in Initialize.
        /// </summary>
        private EventHandler m_RadioButtonChanged;
        private EventHandler m_ComboBoxChanged;
        /// <summary>
        /// Dirty flags set by the value-change and validation handlers and consumed by
        /// ConfirmChange or the apply buttons; each Change method clears its own flag.
        /// </summary>
        private bool m_SyncChanged;
        private bool m_NMTChanged;
        private bool m_GlobalHBChanged;
        /// <summary>
        /// Raised while values are written into controls from code, so that ValueChanged,
        /// CheckedChanged and SelectedIndexChanged do not treat those writes as user edits.
        /// </summary>
        private bool m_Updating;

        #endregion

        public NMTSettingPanel()
        {
            InitializeComponent();
            // build Baudrate Combo box
            m_Baudrate.Items.Clear();
            // The combo holds the Baudrate objects themselves, so InitializePanel can select the
            // project's rate by assigning SelectedItem and ComboBoxChanged can cast SelectedItem
            // back.
            foreach(Baudrate rate in Baudrates.m_Baudrates)
            {
                m_Baudrate.Items.Add(rate);
            }
            m_RadioButtonChanged = new EventHandler(RadioButtonChanged);
            m_ComboBoxChanged = new EventHandler(ComboBoxChanged);
        }
        

       

        #region INodeConfigPanel Members

        public void Initialize(NodeWrapper pOwner)
        {
            m_Node = pOwner;
            m_Project = m_Node.p_Parent as ProjectWrapper;
            // FindForm requires the panel to already sit on a form here. The saved button is what
            // the Leave handlers restore after Enter temporarily redirects the form's Enter key.
            m_DefaultButton = this.FindForm().AcceptButton;
            // These handlers are attached only here, so before Initialize the radio buttons and
            // the baud rate combo can change without writing anything.
            m_TreatIndividual.CheckedChanged += m_RadioButtonChanged;
            m_ResetAllNodes.CheckedChanged += m_RadioButtonChanged;
            m_StopAllNodes.CheckedChanged += m_RadioButtonChanged;
            m_Baudrate.SelectedIndexChanged += m_ComboBoxChanged;
        }

        #region private methods

        private void InitializePanel()
        {
            // component will be updated 
            m_Updating = true;
            m_CommPar = m_Project.p_CommPar;
            try
            {
                // NumericUpDown throws ArgumentOutOfRangeException when Value lies outside
                // Minimum..Maximum (0..32767 for SYNC), and the utility call reports it against
                // the enclosing group.
                m_SYNCPeriod.Value = (decimal)m_CommPar.dwSyncPeriod;
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Utility.ArugumentOutOfRangeError(ex, groupBox2, this);
            }
            // The heartbeat control's Minimum is 50, so a stored 0 is replaced with 50 before the
            // assignment below. Without this, the assignment would throw.
            if (m_CommPar.dwHeartbeatInterval == 0)
                // default value
                m_CommPar.dwHeartbeatInterval = 50;
            try
            {
                m_GHeartBeat.Value = (decimal)(m_CommPar.dwHeartbeatInterval);
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Utility.ArugumentOutOfRangeError(ex, groupBox1, this);
            }
            m_Baudrate.SelectedItem = m_Project.p_Baudrate;
            // error control event
            CANObjectWrapper objNMT = m_Node.GetCANObject(0x1F80, 0);
            if (objNMT.IsValid)
            {
                uint data = (uint)objNMT.p_ObjValui;
                if ((data & 0x40) != 0)
                    m_StopAllNodes.Checked = true;
                else if ((data & 0x10) != 0)
                    m_ResetAllNodes.Checked = true;
                else
                    m_TreatIndividual.Checked = true;
            }
            else
            {
                // Without a valid 0x1F80 object there is nothing to edit, so the whole error-event
                // choice is disabled.
                m_StopAllNodes.Enabled = false;
                m_ResetAllNodes.Enabled = false;
                m_TreatIndividual.Enabled = false;
            }
            // inhibit time
            CANObjectWrapper objInhibit = m_Project.p_Master.GetCANObject(Defines.NMT_INHIBIT_INDEX, 0);
            if (objInhibit.IsValid)
            {
                m_NMTInhibitTime.Enabled = true;
                try
                {
                    m_NMTInhibitTime.Value = (decimal)objInhibit.p_ObjValui;

                }
                catch (ArgumentOutOfRangeException ex)
                {
                    Utility.ArugumentOutOfRangeError(ex, label3, this);
                }
            }
            else m_NMTInhibitTime.Enabled = false;
            m_Updating = false;
        }

        #endregion

        #endregion

        #region start-up

        #region UI

        /// <summary>
        /// Builds the layout and sets the control ranges: SYNC 0..32767, heartbeat 50..21844
        /// starting at 50, and inhibit 0..32767. It wires the SYNC and heartbeat focus handlers
        /// that swap the form's accept button, along with the dirty-flag handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.GroupBox groupBox5;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NMTSettingPanel));
            groupBox2 = new System.Windows.Forms.GroupBox();
            m_GlobalSYNCChange = new System.Windows.Forms.Button();
            groupBox1 = new System.Windows.Forms.GroupBox();
            m_SetHeartBeat = new System.Windows.Forms.Button();
            label3 = new System.Windows.Forms.Label();
            m_Baudrate = new System.Windows.Forms.ComboBox();
            m_TreatIndividual = new System.Windows.Forms.RadioButton();
            m_ResetAllNodes = new System.Windows.Forms.RadioButton();
            m_StopAllNodes = new System.Windows.Forms.RadioButton();
            m_SYNCPeriod = new NumericEx();
            m_GHeartBeat = new NumericEx();
            m_NMTInhibitTime = new NumericEx();
            groupBox5 = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
            System.Windows.Forms.GroupBox m_ErrorEventGrp = new System.Windows.Forms.GroupBox();
            groupBox5.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox1.SuspendLayout();
            m_ErrorEventGrp.SuspendLayout();

            ((System.ComponentModel.ISupportInitialize)(m_SYNCPeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(m_GHeartBeat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(m_NMTInhibitTime)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox5
            // 
            groupBox5.Controls.Add(this.groupBox2);
            groupBox5.Controls.Add(this.groupBox1);
            groupBox5.Controls.Add(this.label3);
            groupBox5.Controls.Add(m_NMTInhibitTime);
            groupBox5.Controls.Add(this.m_Baudrate);
            groupBox5.Controls.Add(label4);
            resources.ApplyResources(groupBox5, "groupBox5");
            groupBox5.Name = "groupBox5";
            groupBox5.TabStop = false;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(this.m_GlobalSYNCChange);
            groupBox2.Controls.Add(m_SYNCPeriod);
            resources.ApplyResources(groupBox2, "groupBox2");
            groupBox2.Name = "groupBox2";
            groupBox2.TabStop = false;
            // 
            // m_GlobalSYNCChange
            // 
            resources.ApplyResources(this.m_GlobalSYNCChange, "m_GlobalSYNCChange");
            this.m_GlobalSYNCChange.Name = "m_GlobalSYNCChange";
            this.m_GlobalSYNCChange.Click += new System.EventHandler(this.m_GlobalSYNCChange_Click);
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(this.m_SetHeartBeat);
            groupBox1.Controls.Add(m_GHeartBeat);
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            // 
            // m_SetHeartBeat
            // 
            resources.ApplyResources(this.m_SetHeartBeat, "m_SetHeartBeat");
            this.m_SetHeartBeat.Name = "m_SetHeartBeat";
            this.m_SetHeartBeat.Click += new System.EventHandler(this.m_SetHeartBeat_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // m_Baudrate
            // 
            this.m_Baudrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.m_Baudrate, "m_Baudrate");
            this.m_Baudrate.Name = "m_Baudrate";
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // m_ErrorEventGrp
            // 
            m_ErrorEventGrp.Controls.Add(this.m_TreatIndividual);
            m_ErrorEventGrp.Controls.Add(this.m_ResetAllNodes);
            m_ErrorEventGrp.Controls.Add(this.m_StopAllNodes);
            resources.ApplyResources(m_ErrorEventGrp, "m_ErrorEventGrp");
            m_ErrorEventGrp.Name = "m_ErrorEventGrp";
            m_ErrorEventGrp.TabStop = false;
            // 
            // m_TreatIndividual
            // 
            resources.ApplyResources(this.m_TreatIndividual, "m_TreatIndividual");
            this.m_TreatIndividual.Name = "m_TreatIndividual";
            // 
            // m_ResetAllNodes
            // 
            resources.ApplyResources(this.m_ResetAllNodes, "m_ResetAllNodes");
            this.m_ResetAllNodes.Name = "m_ResetAllNodes";
            // 
            // m_StopAllNodes
            // 
            resources.ApplyResources(this.m_StopAllNodes, "m_StopAllNodes");
            this.m_StopAllNodes.Name = "m_StopAllNodes";
            // 
            // m_SYNCPeriod
            // 
            resources.ApplyResources(m_SYNCPeriod, "m_SYNCPeriod");
            m_SYNCPeriod.Maximum = new decimal(new int[4] { 32767, 0, 0, 0 });
            m_SYNCPeriod.Name = "m_SYNCPeriod";
            m_SYNCPeriod.ValueChanged += new System.EventHandler(m_SYNCPeriod_ValueChanged);
            m_SYNCPeriod.Validated += new System.EventHandler(m_ValueChanged);
            m_SYNCPeriod.Validating += new System.ComponentModel.CancelEventHandler(this.m_SYNCPeriod_Validating);
            m_SYNCPeriod.Leave += new System.EventHandler(this.m_SYNCPeriod_Leave);
            m_SYNCPeriod.Enter += new System.EventHandler(this.m_SYNCPeriod_Enter);
            // 
            // m_GHeartBeat
            // 
            resources.ApplyResources(m_GHeartBeat, "m_GHeartBeat");
            m_GHeartBeat.Maximum = new decimal(new int[] { 21844, 0, 0, 0 });
            m_GHeartBeat.Minimum = new decimal(new int[] { 50, 0, 0, 0 });
            m_GHeartBeat.Name = "m_GHeartBeat";
            m_GHeartBeat.Value = new decimal(new int[] { 50, 0, 0, 0 });
            m_GHeartBeat.ValueChanged += new System.EventHandler(this.m_GHeartBeat_ValueChanged);
            m_GHeartBeat.Leave += new System.EventHandler(this.m_GHeartBeat_Leave);
            m_GHeartBeat.Enter += new System.EventHandler(this.m_GHeartBeat_Enter);
            // 
            // m_NMTInhibitTime
            // 
            resources.ApplyResources(m_NMTInhibitTime, "m_NMTInhibitTime");
            m_NMTInhibitTime.Maximum = new decimal(new int[] { 32767, 0, 0, 0 });
            m_NMTInhibitTime.Name = "m_NMTInhibitTime";
            m_NMTInhibitTime.Validated += new System.EventHandler(this.m_NMTInhibitTime_Validated);
            // 
            // NMTSettingPanel
            // 
            this.Controls.Add(m_ErrorEventGrp);
            this.Controls.Add(groupBox5);
            this.Name = "NMTSettingPanel";
            resources.ApplyResources(this, "$this");
            groupBox5.ResumeLayout(false);
            groupBox5.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            m_ErrorEventGrp.ResumeLayout(false);
            m_ErrorEventGrp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(m_SYNCPeriod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(m_GHeartBeat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(m_NMTInhibitTime)).EndInit();
            this.ResumeLayout(false);

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        
        // Set Heartbeat
        private Button m_SetHeartBeat;
        private NumericEx m_GHeartBeat;
        private RadioButton m_TreatIndividual;
        private GroupBox groupBox1, groupBox2;
        private RadioButton m_ResetAllNodes;
        private RadioButton m_StopAllNodes;
        private NumericEx m_NMTInhibitTime;
        /// <summary>
        /// The form's accept button as found in Initialize; restored whenever focus leaves the SYNC
        /// or heartbeat field.
        /// </summary>
        private IButtonControl m_DefaultButton;
        private Button m_GlobalSYNCChange;
        private Label label3;
        private System.ComponentModel.Container components = null;

        #endregion

        #endregion

        #region event handling

        /// <summary>
        /// Re-reads 0x1F80 from the node and rebuilds the two bits from the current radio states.
        /// Bit 0x40 follows Stop all nodes. Bit 0x10 is set for Reset all nodes, cleared for
        /// individual treatment and left as read when Stop is chosen. For example, 0x10 with
        /// individual selected becomes 0x00. A selection raises CheckedChanged on both the old and
        /// the new button, so the value is written twice.
        /// </summary>
        private void RadioButtonChanged(object sender, EventArgs e)
        {
            if (!m_Updating)
            {
                CANObjectWrapper errorControl = m_Node.GetCANObject(0x1F80, 0);
                uint data = (uint)errorControl.p_ObjValui;
                if (m_StopAllNodes.Checked)
                {
                    data |= 0x40;
                }
                else
                {
                    data &= (~0x40u);
                }
                if (m_ResetAllNodes.Checked)
                {
                    data |= 0x10;
                }
                else
                    if (m_TreatIndividual.Checked)
                    {
                        data &= (~0x10u);
                    }
                try
                {
                    // The value goes through p_ObjValue as a decimal string, e.g. 0x40 is written
                    // as "64".
                    errorControl.p_ObjValue = data.ToString();
                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    MessageBox.Show(this, ErrorTranslator.Translate(ex),
                        StringTbl.MSG_BOX_CAP_ERROR,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    RadioButton b = sender as RadioButton;
                    // Toggling Checked back raises CheckedChanged again. m_Updating fences the
                    // revert so that this handler does not write the reverted state again.
                    m_Updating = true;
                    b.Checked = !b.Checked;
                    m_Updating = false;
                }
            }
        }

        /// <summary>
        /// Writes the selected rate to the project straight away; no dirty flag or confirmation is
        /// involved.
        /// </summary>
        private void ComboBoxChanged(object sender, EventArgs e)
        {
            if (!m_Updating)
            {
                Baudrate rate = (Baudrate)m_Baudrate.SelectedItem;
                m_Project.p_Baudrate = rate;
            }
        }

        

        private void m_SetHeartBeat_Click(object sender, EventArgs e)
        {
            this.ChangeGlobalHB();
        }

        /// <summary>
        /// Attached to the SYNC field's Validated event, so leaving the field with an accepted
        /// value also marks SYNC as pending.
        /// </summary>
        private void m_ValueChanged(object sender, EventArgs e)
        {
            if (!m_Updating)
            {
                m_SyncChanged = true;
            }
        }

        /// <summary>
        /// Rejects only values strictly between 0 and 3, so 0 and anything from 3 upward pass. A
        /// rejected 2 is reset to 3, and Cancel keeps focus in the field.
        /// </summary>
        private void m_SYNCPeriod_Validating(object sender, CancelEventArgs e)
        {
            if (new decimal(0) < m_SYNCPeriod.Value && m_SYNCPeriod.Value < new decimal(3))
            {
                e.Cancel = true;
                MessageBox.Show(this, StringTbl.MT_SYNC_BAD,
                    StringTbl.MSG_BOX_CAP_ERROR,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                try
                {
                    // This assignment raises ValueChanged, so outside an update it also marks SYNC
                    // as pending with the value 3.
                    m_SYNCPeriod.Value = new decimal(3);
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    Utility.ArugumentOutOfRangeError(ex, groupBox2, this);
                }
                m_SYNCPeriod.Focus();
                m_SYNCPeriod.Select(0, m_SYNCPeriod.Text.Length);
            }
            else
            {
                if (!m_Updating)
                {
                    m_SyncChanged = true;
                }
            }
        }

        /// <summary>
        /// Applies pending changes in a fixed order: heartbeat, then SYNC, then inhibit time. The
        /// non-short-circuit &amp;= means every pending change is attempted even after an earlier
        /// one fails. The result is false if any of them failed.
        /// </summary>
        public bool ConfirmChange()
        {
            bool allSucceeded = true;
            if (m_GlobalHBChanged)
            {
                allSucceeded &= ChangeGlobalHB();
            }
            if (m_SyncChanged)
            {
                allSucceeded &= ChangeGlobalSYNC();
            }
            if (m_NMTChanged)
            {
                allSucceeded &= ChangeNMTInhibit();
            }
            return allSucceeded;
        }



        private void m_NMTInhibitTime_Validated(object sender, EventArgs e)
        {
            if (!m_Updating)
            {
                m_NMTChanged = true;
            }
        }

        private void m_GHeartBeat_Enter(object sender, EventArgs e)
        {
            // While the heartbeat field has focus, pressing Enter on the form clicks the heartbeat
            // apply button instead of the default button.
            this.FindForm().AcceptButton = m_SetHeartBeat;
        }

        private void m_GHeartBeat_Leave(object sender, EventArgs e)
        {
            this.FindForm().AcceptButton = m_DefaultButton;
        }

        private void m_SYNCPeriod_Enter(object sender, EventArgs e)
        {
            // Same swap for the SYNC field: Enter applies the SYNC period while the field has
            // focus.
            this.FindForm().AcceptButton = m_GlobalSYNCChange;
        }

        private void m_SYNCPeriod_Leave(object sender, EventArgs e)
        {
            this.FindForm().AcceptButton = m_DefaultButton;
        }

        #endregion

        private void m_GlobalSYNCChange_Click(object sender, EventArgs e)
        {
            // ChangeGlobalSYNC also checks this flag; a click without a pending edit does nothing.
            if (m_SyncChanged)
            {
                ChangeGlobalSYNC();
            }
        }

        /// <summary>
        /// Writes the inhibit time to the master's object as a decimal string. On a COMException it
        /// reloads the stored value into the control with m_Updating raised, refocuses the field
        /// and reports the error. It returns false if the object is invalid, leaving m_NMTChanged
        /// set.
        /// </summary>
        private bool ChangeNMTInhibit()
        {
            CANObjectWrapper obj = m_Project.p_Master.GetCANObject(Defines.NMT_INHIBIT_INDEX, 0);
            if (obj.IsValid)
            {
                uint old = (uint)obj.p_ObjValui;
                try
                {
                    obj.p_ObjValue = String.Format("{0}", m_NMTInhibitTime.Value);
                    m_NMTChanged = false;
                    return true;
                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    m_Updating = true;
                    try
                    {
                        m_NMTInhibitTime.Value = (decimal)obj.p_ObjValui;
                    }
                    catch (ArgumentOutOfRangeException exc)
                    {
                        Utility.ArugumentOutOfRangeError(exc, label3, this);
                    }
                    m_Updating = false;
                    m_NMTInhibitTime.Focus();
                    m_NMTInhibitTime.Select(0, m_NMTInhibitTime.Text.Length);
                    MessageBox.Show(this, ErrorTranslator.Translate(ex),
                        StringTbl.MSG_BOX_CAP_ERROR,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Compares the field against the project's stored SYNC period, and an unchanged value
        /// returns true without contacting the project. GlobalSYNC_Change supplies a result listing
        /// warned and adapted slaves. An ApplicationException shows its message, while a
        /// COMException is translated, and both restore the old value and return false.
        /// </summary>
        private bool ChangeGlobalSYNC()
        {
            if (!m_SyncChanged) return true;
            GlobalSettingResult result;
            uint oldVal = m_Project.p_CommPar.dwSyncPeriod;
            uint newVal = System.Decimal.ToUInt32(m_SYNCPeriod.Value);
            if (newVal == oldVal)
            {
                return true;
            }
            try
            {
                result = m_Project.p_SyncPeriod.GlobalSYNC_Change(newVal);
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(this, ex.Message,
                    StringTbl.MSG_BOX_CAP_ERROR,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                try
                {
                    m_SYNCPeriod.Value = (decimal)oldVal;
                }
                catch (ArgumentOutOfRangeException exc)
                {
                    Utility.ArugumentOutOfRangeError(exc, groupBox2, this);
                }
                m_SYNCPeriod.Focus();
                m_SYNCPeriod.Select(0, m_SYNCPeriod.Text.Length);
                return false;
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                MessageBox.Show(this, ErrorTranslator.Translate(ex),
                    StringTbl.MSG_BOX_CAP_ERROR,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                try
                {
                    m_SYNCPeriod.Value = (decimal)oldVal;
                }
                catch (ArgumentOutOfRangeException exc)
                {
                    Utility.ArugumentOutOfRangeError(exc, groupBox2, this);
                }
                m_SYNCPeriod.Focus();
                m_SYNCPeriod.Select(0, m_SYNCPeriod.Text.Length);
                return false;
            }
            finally
            {
                // Runs on success and on both handled failures, so a failed SYNC change is not
                // retried by a later ConfirmChange unless the value is edited again.
                m_SyncChanged = false;
            }

            if (result.IfAnyWarning())
            {
                MessageBox.Show(this, String.Format(StringTbl.MT_SYNC_SLAVE_WARNING, result.GetWarningText()),
                    StringTbl.MSG_BOX_CAP_INFO,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            if (result.IfAnyAdapted())
            {
                // A new period of 0 reports the adapted slaves as deactivated without listing
                // them; otherwise their IDs are listed.
                if (newVal == 0)
                    MessageBox.Show(this, StringTbl.MT_SYNC_SLAVE_DEACTIVATED,
                    StringTbl.MSG_BOX_CAP_INFO,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show(this, String.Format(StringTbl.MT_SYNC_SLAVE_ADAPTED, result.GetAdaptedSlaveText()),
                    StringTbl.MSG_BOX_CAP_INFO,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return true;
        }

        /// <summary>
        /// Only slaves whose producer time equals the old interval are moved to the new one. For
        /// example, going from 100 to 200, a slave producing at 100 becomes 200 while one at 150 is
        /// left alone. Failing slave writes are collected as warnings rather than aborting. On a
        /// thrown exception the flag stays set and the field is reloaded from the project.
        /// </summary>
        private bool ChangeGlobalHB()
        {
            if (!m_GlobalHBChanged)
            {
                return true;
            }
            try
            {
                uint oldVal = m_Project.p_CommPar.dwHeartbeatInterval;
                ProjectInfoHeartbeat info;
                info.dwHeartbeatInterval = Decimal.ToUInt32(m_GHeartBeat.Value);
                if (info.dwHeartbeatInterval == oldVal)
                {
                    return true;
                }
                else
                {
                    // Indexed by NodeID - 1, so node IDs are expected in 1..127; for example, node
                    // 5 uses index 4.
                    bool[] adapted = new bool[127];
                    // Matches are recorded before p_HeartBeatPar is assigned, so the comparison
                    // uses the producer times as they were under the old interval.
                    foreach (NodeWrapper slave in m_Project.p_Children)
                    {
                        if (slave.p_HasHeartBeat)
                        {
                            adapted[slave.p_NodeID - 1] = slave.p_HeartBeatInfo.dwProducerTime == oldVal;
                        }
                    }
                    m_Project.p_HeartBeatPar = info;
                    List<NodeWrapper> warningSlave = new List<NodeWrapper>();
                    foreach (NodeWrapper slave in m_Project.p_Children)
                    {
                        if (adapted[slave.p_NodeID - 1])
                        {
                            DeviceInfoHeartbeat254 slaveHB = slave.p_HeartBeatInfo;
                            slaveHB.dwProducerTime = info.dwHeartbeatInterval;
                            try
                            {
                                slave.p_HeartBeatInfo = slaveHB;
                            }
                            catch (System.Runtime.InteropServices.COMException)
                            {
                                warningSlave.Add(slave);
                            }
                        }
                    }
                    // Called after all slave heartbeats are written, and before the message about
                    // the outcome is shown.
                    m_Project.CalculateErrCtrl();
                    GlobalSettingResult result = new GlobalSettingResult(warningSlave, null);
                    if (result.IfAnyWarning())
                    {
                        MessageBox.Show(this, String.Format(StringTbl.MT_HB_SLAVE_WARNING, result.GetWarningText()),
                    StringTbl.MSG_BOX_CAP_INFO,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                        if (m_Project.p_Children.Count != 0)
                        {
                            MessageBox.Show(this, StringTbl.MT_WRN_HB_SETTING,
                        StringTbl.MSG_BOX_CAP_INFO,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    // when finish, reset the changed flag
                    m_GlobalHBChanged = false;
                    return true;
                }
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                MessageBox.Show(this, ErrorTranslator.Translate(ex),
                    StringTbl.MSG_BOX_CAP_ERROR,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message,
                    StringTbl.MSG_BOX_CAP_ERROR,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // if failed
            m_CommPar = m_Project.p_CommPar;
            try
            {
                m_GHeartBeat.Value = (decimal)m_CommPar.dwHeartbeatInterval;
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Utility.ArugumentOutOfRangeError(ex,groupBox1, this);
            }
            m_GHeartBeat.Focus();
            m_GHeartBeat.Select(0, m_GHeartBeat.Text.Length);
            return false;
        }


        private void m_GHeartBeat_Validated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Any user change to the heartbeat value marks it pending; the value is written only by
        /// the button or ConfirmChange.
        /// </summary>
        private void m_GHeartBeat_ValueChanged(object sender, EventArgs e)
        {
            if (!m_Updating)
                m_GlobalHBChanged = true;
        }


        public void UpdatePanel()
        {
            // Reloads every control from the project and nodes; the loads run under m_Updating and
            // therefore set no dirty flags.
            InitializePanel();
        }

        

        

        // SYNC Period
        private void m_SYNCPeriod_ValueChanged(object sender, EventArgs e)
        {
            // One of three SYNC hooks, along with Validated and Validating, that mark the period
            // as pending.
            if (!m_Updating)
                m_SyncChanged = true;
        }



        


        
    }

}
