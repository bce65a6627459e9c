/*
 * Dialog that asks which devices to export. Each radio button holds its EXPORT_SELECTION value in
 * Tag. A shared CheckedChanged handler copies the raising button's tag into m_UserSelection.
 * Callers read that value through getUserSelection once the dialog closes.
 */
namespace norlatia.CoBrickWrappers.CatalogEditor
{
    using System;
    using System.Windows.Forms;

    public class ExportQuery : Form
    {
        private EXPORT_SELECTION m_UserSelection;
        private System.ComponentModel.IContainer components;
        public RadioButton m_DevInUse;
        private RadioButton m_AllDevices;
        private RadioButton m_SelectedDevices;

        public ExportQuery()
        {
            this.InitializeComponent();
            // This default matches m_AllDevices, which starts checked. Its Checked is set before
            // the handler is attached, so no event supplies this value.
            this.m_UserSelection = EXPORT_SELECTION.SEL_ALL_DEVICES;
            // These tags must be set after InitializeComponent, which stores strings in Tag.
            // ButtonCheckedChanged unboxes the tag directly as EXPORT_SELECTION.
            this.m_DevInUse.Tag = EXPORT_SELECTION.SEL_USED_DEVICES;
            this.m_AllDevices.Tag = EXPORT_SELECTION.SEL_ALL_DEVICES;
            this.m_SelectedDevices.Tag = EXPORT_SELECTION.SEL_SELECTED_DEVICES;
        }

        private void ButtonCheckedChanged(object sender, EventArgs e)
        {
            RadioButton button = sender as RadioButton;
            this.m_UserSelection = (EXPORT_SELECTION) button.Tag;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        public EXPORT_SELECTION getUserSelection()
        {
            return this.m_UserSelection;
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportQuery));
            this.m_AllDevices = new System.Windows.Forms.RadioButton();
            this.m_SelectedDevices = new System.Windows.Forms.RadioButton();
            this.m_DevInUse = new System.Windows.Forms.RadioButton();
            Button button = new Button();
            Button button2 = new Button();
            base.SuspendLayout();
            button.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(button, "m_OK");
            button.Name = "m_OK";
            button.UseVisualStyleBackColor = true;
            button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(button2, "m_Cancel");
            button2.Name = "m_Cancel";
            button2.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.m_AllDevices, "m_AllDevices");
            this.m_AllDevices.Checked = true;
            this.m_AllDevices.Name = "m_AllDevices";
            this.m_AllDevices.TabStop = true;
            this.m_AllDevices.Tag = "1";
            this.m_AllDevices.UseVisualStyleBackColor = true;
            this.m_AllDevices.CheckedChanged += new System.EventHandler(this.ButtonCheckedChanged);
            resources.ApplyResources(this.m_SelectedDevices, "m_SelectedDevices");
            this.m_SelectedDevices.Name = "m_SelectedDevices";
            this.m_SelectedDevices.Tag = "3";
            this.m_SelectedDevices.UseVisualStyleBackColor = true;
            this.m_SelectedDevices.CheckedChanged += new System.EventHandler(this.ButtonCheckedChanged);
            resources.ApplyResources(this.m_DevInUse, "m_DevInUse");
            this.m_DevInUse.Name = "m_DevInUse";
            this.m_DevInUse.Tag = "2";
            this.m_DevInUse.UseVisualStyleBackColor = true;
            this.m_DevInUse.CheckedChanged += new System.EventHandler(this.ButtonCheckedChanged);
            base.AcceptButton = button;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.CancelButton = button2;
            base.Controls.Add(button2);
            base.Controls.Add(button);
            base.Controls.Add(this.m_SelectedDevices);
            base.Controls.Add(this.m_DevInUse);
            base.Controls.Add(this.m_AllDevices);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "ExportQuery";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public enum EXPORT_SELECTION
        {
            SEL_ALL_DEVICES = 0,
            SEL_USED_DEVICES = 1,
            SEL_SELECTED_DEVICES = 2
        }
    }
}
