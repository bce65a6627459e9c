namespace norlatia.CoBrickWrappers.CatalogEditor
{
    partial class EDS_ErrorDialog
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EDS_ErrorDialog));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            m_Errors = new System.Windows.Forms.DataGridView();
            m_Severity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            m_Position = new System.Windows.Forms.DataGridViewTextBoxColumn();
            m_ErrorCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            m_Message = new System.Windows.Forms.DataGridViewTextBoxColumn();
            m_OK = new System.Windows.Forms.Button();
            m_Icon = new System.Windows.Forms.PictureBox();
            m_MessageText = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(m_Errors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(m_Icon)).BeginInit();
            this.SuspendLayout();
            // 
            // m_Errors
            // 
            m_Errors.AllowUserToAddRows = false;
            m_Errors.AllowUserToDeleteRows = false;
            resources.ApplyResources(m_Errors, "m_Errors");
            m_Errors.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            m_Errors.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            m_Errors.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            m_Errors.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            m_Severity,
            m_Position,
            m_ErrorCode,
            m_Message});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            m_Errors.DefaultCellStyle = dataGridViewCellStyle2;
            m_Errors.Name = "m_Errors";
            m_Errors.ReadOnly = true;
            m_Errors.RowHeadersVisible = false;
            m_Errors.CellStateChanged += new System.Windows.Forms.DataGridViewCellStateChangedEventHandler(this.m_Errors_CellStateChanged);
            // 
            // m_Severity
            // 
            m_Severity.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(m_Severity, "m_Severity");
            m_Severity.Name = "m_Severity";
            m_Severity.ReadOnly = true;
            // 
            // m_Position
            // 
            m_Position.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(m_Position, "m_Position");
            m_Position.Name = "m_Position";
            m_Position.ReadOnly = true;
            // 
            // m_ErrorCode
            // 
            resources.ApplyResources(m_ErrorCode, "m_ErrorCode");
            m_ErrorCode.Name = "m_ErrorCode";
            m_ErrorCode.ReadOnly = true;
            // 
            // m_Message
            // 
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            m_Message.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(m_Message, "m_Message");
            m_Message.Name = "m_Message";
            m_Message.ReadOnly = true;
            // 
            // m_OK
            // 
            resources.ApplyResources(m_OK, "m_OK");
            m_OK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            m_OK.Name = "m_OK";
            m_OK.UseVisualStyleBackColor = true;
            // 
            // m_Icon
            // 
            resources.ApplyResources(m_Icon, "m_Icon");
            m_Icon.Name = "m_Icon";
            m_Icon.TabStop = false;
            // 
            // m_MessageText
            // 
            resources.ApplyResources(m_MessageText, "m_MessageText");
            m_MessageText.Name = "m_MessageText";
            // 
            // EDS_ErrorDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(m_MessageText);
            this.Controls.Add(m_Icon);
            this.Controls.Add(m_OK);
            this.Controls.Add(m_Errors);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EDS_ErrorDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(m_Errors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(m_Icon)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView m_Errors;
        private System.Windows.Forms.Button m_OK;
        private System.Windows.Forms.PictureBox m_Icon;
        private System.Windows.Forms.Label m_MessageText;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_Severity;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_Position;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_ErrorCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_Message;
    }
}
