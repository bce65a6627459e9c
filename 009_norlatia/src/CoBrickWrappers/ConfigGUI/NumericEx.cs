/*
 * A NumericUpDown that parses the typed text itself during validation. Text that is not a number,
 * or lies outside Minimum..Maximum, is rejected with an error box and the focus change is
 * cancelled.
 */
using System;
using System.Windows.Forms;



namespace norlatia.CoBrickWrappers.ConfigGUI
{
	public class NumericEx : System.Windows.Forms.NumericUpDown
	{
		private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}


		public NumericEx()
		{}

		protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
		{
			decimal dValue = this.Value;
			try
			{
				
				dValue = decimal.Parse(base.Text);
				// For example, with Minimum 50 and text 20, validation is cancelled and the text
				// is reset to the last accepted Value.
				if(dValue < base.Minimum || dValue > base.Maximum )
				{
					e.Cancel = true;
					MessageBox.Show( this, norlatia.Misc.StringTbl.MSG_BOX_OUT_RANGE, norlatia.Misc.StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error );
				}
			}
			catch(System.FormatException)
			{
				e.Cancel = true;
				MessageBox.Show( this, norlatia.Misc.StringTbl.MSG_BOX_FORMAT, norlatia.Misc.StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
			catch(System.OverflowException)
			{
				e.Cancel = true;
				MessageBox.Show( this, norlatia.Misc.StringTbl.MSG_BOX_OUT_RANGE, norlatia.Misc.StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
			finally
			{
				if(e.Cancel)
				{
					// Restores the text to the last accepted Value. base.OnValidating runs in
					// every case, so Validating subscribers still fire.
					this.Text = this.Value.ToString();
				}
				base.OnValidating(e);
			}
		}

	}
}
