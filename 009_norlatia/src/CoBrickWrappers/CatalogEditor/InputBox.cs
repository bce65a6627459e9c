/*
 * Modal text prompt prefilled with the given text; OK or Enter closes it with DialogResult.OK, and
 * Cancel or Esc closes it with Cancel.
 */
using System;
using System.Windows.Forms;

namespace norlatia.CoBrickWrappers.CatalogEditor
{
	/// <summary>
	/// Asks for a new catalog key; the caller reads m_Input.Text after OK.
	/// </summary>
	public class InputBox : Form
	{
		private Label m_Prompt;
		public TextBox m_Input;
		private Button m_OK;
		private Button m_Cancel;

		public InputBox(String pInitialText)
		{
			InitializeComponent();
			// Must follow InitializeComponent, which creates m_Input.
			m_Input.Text = pInitialText;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputBox));
			this.m_Prompt = new System.Windows.Forms.Label();
			this.m_Input = new System.Windows.Forms.TextBox();
			this.m_OK = new System.Windows.Forms.Button();
			this.m_Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			resources.ApplyResources(this.m_Prompt, "m_Prompt");
			this.m_Prompt.Name = "m_Prompt";
			resources.ApplyResources(this.m_Input, "m_Input");
			this.m_Input.Name = "m_Input";
			resources.ApplyResources(this.m_OK, "m_OK");
			this.m_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_OK.Name = "m_OK";
			resources.ApplyResources(this.m_Cancel, "m_Cancel");
			this.m_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_Cancel.Name = "m_Cancel";
			this.AcceptButton = this.m_OK;
			this.CancelButton = this.m_Cancel;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.m_Prompt);
			this.Controls.Add(this.m_Input);
			this.Controls.Add(this.m_OK);
			this.Controls.Add(this.m_Cancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InputBox";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
