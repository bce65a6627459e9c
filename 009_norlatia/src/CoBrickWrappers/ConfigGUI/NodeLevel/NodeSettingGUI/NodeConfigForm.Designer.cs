using norlatia.CoBrickWrappers.ConfigGUI.NodeLevel.MasterSettingGUI; using System;

namespace norlatia.CoBrickWrappers.ConfigGUI.NodeLevel.NodeSettingGUI
{
    partial class NodeConfigForm
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NodeConfigForm));
            this.m_HeaderPanel = new norlatia.CoBrickWrappers.ConfigGUI.MainWindow.NodeInfoPanel();
            this.m_OK = new System.Windows.Forms.Button();
            this.m_PropPages = new System.Windows.Forms.TabControl();
            this.m_IOConfig = new System.Windows.Forms.TabPage();
            this.m_IOConfPanel = new ParametersPanel();
            this.m_ErrorConfig = new System.Windows.Forms.TabPage();
            this.m_ErrorPanel = new ErrorControlsPanel();
            this.m_ObjectConfig = new System.Windows.Forms.TabPage();
            this.m_ObListPanel = new ObjectListPanel();
            System.Windows.Forms.GroupBox _dummygb = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.Button _dummybt = new System.Windows.Forms.Button();
            _dummygb.SuspendLayout();
            this.m_PropPages.SuspendLayout();
            this.m_IOConfig.SuspendLayout();
            this.m_ErrorConfig.SuspendLayout();
            this.m_ObjectConfig.SuspendLayout();
            this.SuspendLayout();
            // 
            // _dummygb
            // 
            _dummygb.Controls.Add(this.m_HeaderPanel);
            resources.ApplyResources(_dummygb, "groupBox1");
            _dummygb.Name = "groupBox1";
            _dummygb.TabStop = false;
            // 
            // m_HeaderPanel
            // 
            resources.ApplyResources(this.m_HeaderPanel, "m_HeaderPanel");
            this.m_HeaderPanel.Name = "m_HeaderPanel";
            // 
            // _dummybt
            // 
            resources.ApplyResources(_dummybt, "m_Cancel");
            _dummybt.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            _dummybt.Name = "m_Cancel";
            // 
            // m_OK
            // 
            resources.ApplyResources(this.m_OK, "m_OK");
            this.m_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_OK.Name = "m_OK";
            this.m_OK.Click += new System.EventHandler(this.m_OK_Click);
            // 
            // m_PropPages
            // 
            resources.ApplyResources(this.m_PropPages, "m_PropPages");
            this.m_PropPages.Controls.Add(this.m_IOConfig);
            this.m_PropPages.Controls.Add(this.m_ErrorConfig);
            this.m_PropPages.Controls.Add(this.m_ObjectConfig);
            this.m_PropPages.Name = "m_PropPages";
            this.m_PropPages.SelectedIndex = 0;
            this.m_PropPages.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.m_PropPages_Selecting);
            this.m_PropPages.Selected += new System.Windows.Forms.TabControlEventHandler(this.m_PropPages_Selected);
            // 
            // m_IOConfig
            // 
            this.m_IOConfig.Controls.Add(this.m_IOConfPanel);
            resources.ApplyResources(this.m_IOConfig, "m_IOConfig");
            this.m_IOConfig.Name = "m_IOConfig";
            this.m_IOConfig.UseVisualStyleBackColor = true;
            // 
            // m_IOConfPanel
            // 
            this.m_IOConfPanel.AllowDrop = true;
            resources.ApplyResources(this.m_IOConfPanel, "m_IOConfPanel");
            this.m_IOConfPanel.Name = "m_IOConfPanel";
            // 
            // m_ErrorConfig
            // 
            this.m_ErrorConfig.Controls.Add(this.m_ErrorPanel);
            resources.ApplyResources(this.m_ErrorConfig, "m_ErrorConfig");
            this.m_ErrorConfig.Name = "m_ErrorConfig";
            this.m_ErrorConfig.UseVisualStyleBackColor = true;
            // 
            // m_ErrorPanel
            // 
            resources.ApplyResources(this.m_ErrorPanel, "m_ErrorPanel");
            this.m_ErrorPanel.Name = "m_ErrorPanel";
            // 
            // m_ObjectConfig
            // 
            resources.ApplyResources(this.m_ObjectConfig, "m_ObjectConfig");
            this.m_ObjectConfig.Controls.Add(this.m_ObListPanel);
            this.m_ObjectConfig.Name = "m_ObjectConfig";
            this.m_ObjectConfig.UseVisualStyleBackColor = true;
            // 
            // m_ObListPanel
            // 
            resources.ApplyResources(this.m_ObListPanel, "m_ObListPanel");
            this.m_ObListPanel.Name = "m_ObListPanel";
            // 
            // NodeConfigForm
            // 
            this.AcceptButton = this.m_OK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = _dummybt;
            this.Controls.Add(_dummybt);
            this.Controls.Add(this.m_OK);
            this.Controls.Add(this.m_PropPages);
            this.Controls.Add(_dummygb);
            this.Name = "NodeConfigForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NodeConfig_FormClosing);
            _dummygb.ResumeLayout(false);
            this.m_PropPages.ResumeLayout(false);
            this.m_IOConfig.ResumeLayout(false);
            this.m_ErrorConfig.ResumeLayout(false);
            this.m_ObjectConfig.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl m_PropPages;
        private System.Windows.Forms.TabPage m_IOConfig;
        private System.Windows.Forms.TabPage m_ErrorConfig;
        private System.Windows.Forms.TabPage m_ObjectConfig;
        private INodeConfigPanel[] m_Panels;
        private ParametersPanel m_IOConfPanel;
        private ObjectListPanel m_ObListPanel;
        private ErrorControlsPanel m_ErrorPanel;
        private CoBrickNode.NodeWrapper m_Owner;
        private INodeConfigPanel m_PrevPanel;
        private MainWindow.NodeInfoPanel m_HeaderPanel;
        private System.Windows.Forms.Button m_OK;
        private System.ComponentModel.Container components;
    }
}
