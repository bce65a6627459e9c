/*
 * Shows one PDO's transmission type, inhibit time, event timer and enabled state, plus an
 * object-count spinner for semi-static PDOs, and pushes the user's enable and count changes back
 * into the PDO wrapper. The host sets p_IOConfig and p_TreeNode, then assigns p_CurrentNode. That
 * setter fixes which controls are visible and calls UpdateData to copy the PDO info into the
 * labels. The shared m_Init flag is cleared whenever the code itself writes the checkbox or the
 * spinner, so the change handlers react only to user input. After an accepted change the PDO's
 * tree node is rebuilt, and an enable toggle also asks the parent panel to toggle the panel for
 * that node.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

using norlatia.CoBrickWrappers.Misc;
using norlatia.CoBrickWrappers.CoBrickNode;
using norlatia.Misc;

namespace norlatia.CoBrickWrappers.ConfigGUI.NodeLevel.NodeSettingGUI
{
    /// <summary>
    /// PDO設定用のパネル
    /// </summary>
    public class PDOSettingPanel : UserControl , ISettingPanel
    {
        private CheckBox m_Enabled;                     //PDO有効か
        private Label m_TransType;                      //伝送タイプ
        private Label m_Inhibit;                        //禁止時間
        private Label m_Event;                          //イベントタイマー
        private Button m_Setting;                       //詳細設定ダイアログを開くためのボタン
        private PDOWrapper m_PDO;                       //設定対象のPDO
        private ParametersPanel m_IOConfig;               //上位のコンポーネント
        private bool m_PreviousCheckState;              //以前のチェックの状態
        private TreeNode m_PdoTreeNode;                 //PDOのツリーノード
        /// <summary>
        /// False while the code itself is writing control values; the CheckedChanged and
        /// ValueChanged handlers do nothing unless it is true. It starts false, so no handler acts
        /// before the first UpdateData or p_CurrentNode assignment.
        /// </summary>
        private bool m_Init;                            //初期化されたか
        private Label m_InhibitTimeLbl;
        private NumericUpDown m_NumOfObjects;
        private Label m_NumObjectLabel;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// 上位のコンポーネント
        /// </summary>
        public ParametersPanel p_IOConfig
        {
            // Needed by m_Enabled_CheckedChanged, which calls ToggleSettingPanel on it after every
            // accepted toggle, so set it before the user can click the checkbox.
            set { m_IOConfig = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public PDOSettingPanel()
        {
            // This call is required by the Windows.Forms Form Designer.
            InitializeComponent();
        }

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

        /// <summary>
        /// 対応するTreeNodeを設定する。
        /// </summary>
        public TreeNode p_TreeNode
        {
            set
            {
                // This node is rebuilt through InitTreeNode after enable and object-count changes,
                // and is passed to the parent's ToggleSettingPanel.
                m_PdoTreeNode = value;
            }
        }

        #region ISettingPanel メンバ
        
        /// <summary>
        /// 使われているかどうか
        /// </summary>
        public bool p_Active
        {
            set
            {
                // One value drives both, so a hidden panel is also disabled and a shown one is
                // also enabled.
                Visible = Enabled = value;
            }
        }

        #endregion

        /// <summary>
        /// 現在表示中のPDO
        /// </summary>
        public PDOWrapper p_CurrentNode
        {
            set
            {
                // The value must not be null, because it is dereferenced on the next lines. The
                // inhibit time label and caption are shown only for a PDO whose p_IsInNotOut is
                // false.
                m_PDO = value;

                //IN方向の場合隠す。
                m_InhibitTimeLbl.Visible = !m_PDO.p_IsInNotOut;
                m_Inhibit.Visible = !m_PDO.p_IsInNotOut;

                if (m_PDO is SemiStaticPDOWrapper)
                {
                    SemiStaticPDOWrapper PDO = m_PDO as SemiStaticPDOWrapper;

                    m_NumObjectLabel.Visible = m_NumOfObjects.Visible = true;

                    // Cleared so that setting the spinner's range and value below does not raise
                    // ValueChanged into ChangeNumOfObjects and remap the PDO.
                    m_Init = false;

                    //※ここらへんの処理は要注意、再アサインがちゃんと検証してくれない。
                    //要素のUpperLimitやLowerLimtなどの値を変更するのではなく、
                    //UpDownコントロールのMaximumやMinimumを変更すること。
                    PDO.p_CanObject.SetNumericUpDownMinMax(m_NumOfObjects);

                    // NumericUpDown throws ArgumentOutOfRangeException when Value is outside
                    // Minimum..Maximum, and in that case the spinner keeps its old value. The
                    // error is reported through Utility, and the catch does not rethrow, so m_Init
                    // is still restored below.
                    try
                    {
                        m_NumOfObjects.Value = (decimal)PDO.p_CanObject.p_ObjValui;
                    }
                    catch (ArgumentOutOfRangeException error)
                    {
                        Utility.ArugumentOutOfRangeError(error, m_NumObjectLabel, this);
                    }

                    m_Init = true;
                }
                else
                {
                    m_NumObjectLabel.Visible = m_NumOfObjects.Visible = false;
                }

                UpdateData();
            }
        }

        /// <summary>
        /// 表示中のデータを更新する。
        /// </summary>
        public void UpdateData()
        {
            // Clearing m_Init keeps the Checked assignment below from running the enable logic in
            // m_Enabled_CheckedChanged. m_PDO must already be set through p_CurrentNode.
            m_Init = false;

            Ixxat.BrickInterop.CanOpen.PdoInfo pPDOInfo = m_PDO.p_PDOInfo;
            m_Event.Text = pPDOInfo.wEventTimer.ToString();

            //IN方向の場合無視。
            if (!m_PDO.p_IsInNotOut)
            {
                // For a PDO with p_IsInNotOut true this label is not written and keeps its earlier
                // text, but p_CurrentNode has already hidden it.
                m_Inhibit.Text = pPDOInfo.wInhibitTime.ToString();
            }

            m_TransType.Text = pPDOInfo.wPDOTransmissionType.ToString();
            m_PreviousCheckState = m_Enabled.Checked = pPDOInfo.bIsEnabled;

            //IN方向の場合無視。
            if (!m_PDO.p_IsInNotOut)
            {
                // A field is editable only if it exists and is not static. For example,
                // bExistsInhibitTime true with bHasStaticInhibitTime true leaves the label
                // disabled.
                m_Inhibit.Enabled = (pPDOInfo.bExistsInhibitTime) && (!pPDOInfo.bHasStaticInhibitTime);
            }

            m_TransType.Enabled = (pPDOInfo.bExistsTransmissionType) && (!pPDOInfo.bHasStaticTransmissionType);
            m_Event.Enabled = (pPDOInfo.bExistsEventTimer) && (!pPDOInfo.bHasStaticEventTimer);
            m_Enabled.Enabled = !pPDOInfo.bHasStaticActivation;
            // The settings button and the spinner follow the enabled state, so a disabled PDO's
            // dialog and object count can't be reached from this panel.
            m_Setting.Enabled = m_Enabled.Checked;

            m_NumOfObjects.Enabled = m_Enabled.Checked;

            m_Init = true;
        }
                                
        /// <summary>
        /// Initializationコード
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PDOSettingPanel));
            this.m_NumObjectLabel = new System.Windows.Forms.Label();
            this.m_InhibitTimeLbl = new System.Windows.Forms.Label();
            this.m_TransType = new System.Windows.Forms.Label();
            this.m_Setting = new System.Windows.Forms.Button();
            this.m_Inhibit = new System.Windows.Forms.Label();
            this.m_Event = new System.Windows.Forms.Label();
            this.m_Enabled = new System.Windows.Forms.CheckBox();
            this.m_NumOfObjects = new System.Windows.Forms.NumericUpDown();
            System.Windows.Forms.Label m_TransmodeLbl = new System.Windows.Forms.Label();
            System.Windows.Forms.Label m_EventTimerLbl = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumOfObjects)).BeginInit();
            this.SuspendLayout();
            // 
            // m_TransmodeLbl
            // 
            resources.ApplyResources(m_TransmodeLbl, "m_TransmodeLbl");
            m_TransmodeLbl.Name = "m_TransmodeLbl";
            // 
            // m_EventTimerLbl
            // 
            resources.ApplyResources(m_EventTimerLbl, "m_EventTimerLbl");
            m_EventTimerLbl.Name = "m_EventTimerLbl";
            // 
            // m_NumObjectLabel
            // 
            resources.ApplyResources(this.m_NumObjectLabel, "m_NumObjectLabel");
            this.m_NumObjectLabel.Name = "m_NumObjectLabel";
            // 
            // m_InhibitTimeLbl
            // 
            resources.ApplyResources(this.m_InhibitTimeLbl, "m_InhibitTimeLbl");
            this.m_InhibitTimeLbl.Name = "m_InhibitTimeLbl";
            // 
            // m_TransType
            // 
            this.m_TransType.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.m_TransType, "m_TransType");
            this.m_TransType.Name = "m_TransType";
            // 
            // m_Setting
            // 
            resources.ApplyResources(this.m_Setting, "m_Setting");
            this.m_Setting.Name = "m_Setting";
            this.m_Setting.Click += new System.EventHandler(this.m_Setting_Click);
            // 
            // m_Inhibit
            // 
            this.m_Inhibit.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.m_Inhibit, "m_Inhibit");
            this.m_Inhibit.Name = "m_Inhibit";
            // 
            // m_Event
            // 
            this.m_Event.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.m_Event, "m_Event");
            this.m_Event.Name = "m_Event";
            // 
            // m_Enabled
            // 
            resources.ApplyResources(this.m_Enabled, "m_Enabled");
            this.m_Enabled.Name = "m_Enabled";
            this.m_Enabled.CheckedChanged += new System.EventHandler(this.m_Enabled_CheckedChanged);
            // 
            // m_NumOfObjects
            // 
            resources.ApplyResources(this.m_NumOfObjects, "m_NumOfObjects");
            this.m_NumOfObjects.Name = "m_NumOfObjects";
            this.m_NumOfObjects.ValueChanged += new System.EventHandler(this.m_NumOfObjects_ValueChanged);
            // 
            // PDOSettingPanel
            // 
            this.Controls.Add(this.m_NumObjectLabel);
            this.Controls.Add(this.m_NumOfObjects);
            this.Controls.Add(this.m_Enabled);
            this.Controls.Add(this.m_Event);
            this.Controls.Add(m_EventTimerLbl);
            this.Controls.Add(this.m_Setting);
            this.Controls.Add(this.m_Inhibit);
            this.Controls.Add(this.m_TransType);
            this.Controls.Add(this.m_InhibitTimeLbl);
            this.Controls.Add(m_TransmodeLbl);
            this.Name = "PDOSettingPanel";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.m_NumOfObjects)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// PDO詳細設定ダイアログボタンが押された
        /// </summary>
        private void m_Setting_Click(object sender, EventArgs e)
        {
            // PDOs with p_IsInNotOut false open TPDODialog modally, and the others open
            // RPDODialog. A COMException is shown translated and returns without refreshing.
            // Otherwise UpdateData rereads the PDO info after the dialog closes.
            try
            {
                Form form;

                if (!m_PDO.p_IsInNotOut)
                {
                    form = new TPDODialog(m_PDO);
                }
                else
                {
                    form = new RPDODialog(m_PDO);
                }

                form.ShowDialog(this);
            }
            catch (System.Runtime.InteropServices.COMException error)
            {
                string msg = ErrorTranslator.Translate(error);

                MessageBox.Show(this, msg
					, StringTbl.MSG_BOX_CAP_ERROR
                    , MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            UpdateData();
        }

        /// <summary>
        /// PDOの使用チェックボタンが押された。
        /// </summary>
        private void m_Enabled_CheckedChanged(object sender, EventArgs e)
        {
            // Acts only on user clicks. Every path that puts the checkbox back wraps the
            // assignment in m_Init false/true, so this handler does not run its logic again for
            // the revert.
            if (m_Init)
            {
                CheckBox checkBox = sender as CheckBox;

                try
                {
                    if (checkBox.Checked)
                    {
                        // Enabling is refused when CheckDuplicateObjects returns true. The box is
                        // unchecked again and p_Enabled is left untouched.
                        if (m_PDO.CheckDuplicateObjects())
                        {
                            m_Init = false; checkBox.Checked = false; m_Init = true;
                            MessageBox.Show(this, StringTbl.SL_DLG_OBJECT_IS_MAPPED
                                , StringTbl.MSG_BOX_CAP_ERROR
                                , MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return;
                        }

                        m_PDO.p_Enabled = m_NumOfObjects.Enabled = m_Setting.Enabled = true;
                    }
                    else
                    {
                        // Disabling a PDO with p_IsVarAssigned set needs a Yes from the user. No
                        // re-checks the box and leaves the PDO enabled.
                        if(m_PDO.p_IsVarAssigned)
                        {
                            if (DialogResult.No == MessageBox.Show(
                                  this, string.Format(StringTbl.MSG_REMOVE_TERMINAL_WITH_VAR) + Environment.NewLine + string.Format(StringTbl.MSG_CONTINUE_CONFIRM)
                                , StringTbl.MSG_BOX_CAP_QUERY
                                , MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                            {
                                m_Init = false; checkBox.Checked = true; m_Init = true;
                                return;
                            }
                        }
                        // This is only an informational notice, shown when a PDO that is not
                        // semi-static and has no static mapping still has mapped objects.
                        // Disabling goes ahead either way.
                        if (m_PDO.p_MappedObjects.Count != 0
                            && !(m_PDO is SemiStaticPDOWrapper)
                            && !m_PDO.p_PDOInfo.bHasStaticMapping)
                        {
                            MessageBox.Show(this, StringTbl.PDOPANEL_OBJECTS_NOT_KEPT
                                , StringTbl.MSG_BOX_CAP_INFO
                                , MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }

                        m_PDO.p_Enabled = m_NumOfObjects.Enabled = m_Setting.Enabled = false;
                    }
                }
                catch (System.Runtime.InteropServices.COMException error)
                {
                    string msg = ErrorTranslator.Translate(error);

                    MessageBox.Show(this, msg,
                        StringTbl.MSG_BOX_CAP_ERROR,
                        MessageBoxButtons.OK, MessageBoxIcon.Stop);

                    // Flips the box back to its state before the click, since the PDO call failed;
                    // the tree node and parent panel are then left as they were.
                    m_Init = false; checkBox.Checked = !checkBox.Checked; m_Init = true;


                    return;
                }

                // Reached only when the toggle was accepted. The tree node is rebuilt for the new
                // state, and the parent panel is asked to toggle the panel for it.
                m_PDO.InitTreeNode(m_PdoTreeNode);
				m_IOConfig.ToggleSettingPanel(m_PdoTreeNode);		//このダイアログ画面を表示する
            }
         }

        /// <summary>
        /// ここものエントリー数が変更された
        /// </summary>
        private void m_NumOfObjects_ValueChanged(object sender, EventArgs e)
        {
            // Ignored while m_Init is false, that is while p_CurrentNode, UpdateData or a revert
            // in ChangeNumOfObjects is writing the value.
            if (m_Init)
            {
                ChangeNumOfObjects();
            }
        }

        /// <summary>
        /// ここものエントリー数が変更された
        /// </summary>
        private void ChangeNumOfObjects()
        {
            // Only a SemiStaticPDOWrapper has an adjustable object count; for any other PDO
            // nothing happens.
            if (m_PDO is SemiStaticPDOWrapper)
            {
                SemiStaticPDOWrapper semiStaticPDO = m_PDO as SemiStaticPDOWrapper;

                int numObjects = (int)m_NumOfObjects.Value;

                // The new count is checked twice before ChangeMapping runs. First, if assigned
                // variables are affected, the user must confirm. Second, if
                // CheckIfAlreadyMappedObjects reports a conflict, the change is refused. Either
                // stop restores the spinner to p_CurrentNumObject with m_Init cleared, so the
                // revert does not re-enter here.
                if (semiStaticPDO.CheckIfAssignedVariables(numObjects))
                {
                    if (DialogResult.No == MessageBox.Show(
                        this, string.Format(StringTbl.MSG_REMOVE_TERMINAL_WITH_VAR) + Environment.NewLine + string.Format(StringTbl.MSG_CONTINUE_CONFIRM)
                        , StringTbl.MSG_BOX_CAP_QUERY
                        , MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        m_Init = false;     
                        try
                        {
                            m_NumOfObjects.Value = (decimal)semiStaticPDO.p_CurrentNumObject;
                        }
                        catch (ArgumentOutOfRangeException error)
                        {
                            Utility.ArugumentOutOfRangeError(error, m_NumObjectLabel, this);
                        }
                        m_Init = true;

                        return;
                    }
                }
                
                if (semiStaticPDO.CheckIfAlreadyMappedObjects(numObjects))
                {
                    MessageBox.Show(this, StringTbl.SL_DLG_OBJECT_IS_MAPPED, StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Stop);

                    m_Init = false;     
                    try
                    {
                        m_NumOfObjects.Value = (decimal)semiStaticPDO.p_CurrentNumObject;
                    }
                    catch (ArgumentOutOfRangeException error)
                    {
                        Utility.ArugumentOutOfRangeError(error, m_NumObjectLabel, this);
                    }
                    m_Init = true;

                    return;
                }

                // Both checks passed, so the mapping is changed to numObjects objects and the tree
                // node is rebuilt to match.
                semiStaticPDO.ChangeMapping(numObjects);

                semiStaticPDO.InitTreeNode(m_PdoTreeNode);
            }
        }
    }
}
