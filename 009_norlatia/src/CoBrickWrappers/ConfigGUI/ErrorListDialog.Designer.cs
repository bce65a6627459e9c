namespace norlatia.CoBrickWrappers.ConfigGUI 
{
    partial class ErrorListDialog
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf mit dem Code-Editor nicht geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorListDialog));
            this.m_Errors = new System.Windows.Forms.DataGridView();
            this.m_OK = new System.Windows.Forms.Button();
            this.m_Icon = new System.Windows.Forms.PictureBox();
            this.m_MessageText = new System.Windows.Forms.Label();
            this.m_Severity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_NodeID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_Position = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_ErrorCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_Message = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.m_Errors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_Icon)).BeginInit();
            this.SuspendLayout();
            // 
            // m_Errors
            // 
            this.m_Errors.AllowUserToAddRows = false;
            this.m_Errors.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.m_Errors, "m_Errors");
            this.m_Errors.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.m_Errors.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.m_Errors.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.m_Severity,
            this.m_NodeID,
            this.m_Position,
            this.m_ErrorCode,
            this.m_Message});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.m_Errors.DefaultCellStyle = dataGridViewCellStyle2;
            this.m_Errors.Name = "m_Errors";
            this.m_Errors.ReadOnly = true;
            this.m_Errors.RowHeadersVisible = false;
            this.m_Errors.CellStateChanged += new System.Windows.Forms.DataGridViewCellStateChangedEventHandler(this.m_Errors_CellStateChanged);
            // 
            // m_OK
            // 
            resources.ApplyResources(this.m_OK, "m_OK");
            this.m_OK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_OK.Name = "m_OK";
            this.m_OK.UseVisualStyleBackColor = true;
            // 
            // m_Icon
            // 
            resources.ApplyResources(this.m_Icon, "m_Icon");
            this.m_Icon.Name = "m_Icon";
            this.m_Icon.TabStop = false;
            // 
            // m_MessageText
            // 
            resources.ApplyResources(this.m_MessageText, "m_MessageText");
            this.m_MessageText.Name = "m_MessageText";
            // 
            // m_Severity
            // 
            this.m_Severity.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.m_Severity, "m_Severity");
            this.m_Severity.Name = "m_Severity";
            this.m_Severity.ReadOnly = true;
            // 
            // m_NodeID
            // 
            resources.ApplyResources(this.m_NodeID, "m_NodeID");
            this.m_NodeID.Name = "m_NodeID";
            this.m_NodeID.ReadOnly = true;
            // 
            // m_Position
            // 
            this.m_Position.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.m_Position, "m_Position");
            this.m_Position.Name = "m_Position";
            this.m_Position.ReadOnly = true;
            // 
            // m_ErrorCode
            // 
            resources.ApplyResources(this.m_ErrorCode, "m_ErrorCode");
            this.m_ErrorCode.Name = "m_ErrorCode";
            this.m_ErrorCode.ReadOnly = true;
            // 
            // m_Message
            // 
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.m_Message.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.m_Message, "m_Message");
            this.m_Message.Name = "m_Message";
            this.m_Message.ReadOnly = true;
            // 
            // ErrorListDialog
            // 
            this.AcceptButton = this.m_OK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_OK;
            this.Controls.Add(this.m_MessageText);
            this.Controls.Add(this.m_Icon);
            this.Controls.Add(this.m_OK);
            this.Controls.Add(this.m_Errors);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ErrorListDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.m_Errors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_Icon)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView m_Errors;
        private System.Windows.Forms.Button m_OK;
        private System.Windows.Forms.PictureBox m_Icon;
        private System.Windows.Forms.Label m_MessageText;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_Severity;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_NodeID;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_Position;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_ErrorCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_Message;
    }
}
