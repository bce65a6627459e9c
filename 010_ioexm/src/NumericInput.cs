using System;
using System.ComponentModel;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;

namespace ioexm
{
	/// <summary>
	/// Raised when the user commits a value; returns true when the model changed.
	/// </summary>
	public delegate bool ChangeData();

	/// <summary>
	/// A NumericUpDown that checks typed text when it is left (empty, not a number, out of its
	/// range, not above Lower or not below Upper), shows its range in RangeDisp while focused,
	/// and raises OnChangeData only for the user's changes (arrows or typed text), not for
	/// values the code sets through ValueText.
	/// </summary>
	public class NumericInput : System.Windows.Forms.NumericUpDown
	{
		private NumericInput m_Lower = null;
		private NumericInput m_Upper = null;
		private Label m_RangeDisp = null;
		// the user is changing the value (arrow keys, buttons, typed text)
		private bool m_bUser = false;

		/// <summary>Raised when the user commits a value.</summary>
		public event ChangeData OnChangeData;

		public NumericInput()
		{}

		/// <summary>The box whose value this one has to stay above (null: none).</summary>
		public NumericInput Lower
		{
			get { return m_Lower; }
			set { m_Lower = value; }
		}

		/// <summary>The box whose value this one has to stay below (null: none).</summary>
		public NumericInput Upper
		{
			get { return m_Upper; }
			set { m_Upper = value; }
		}

		/// <summary>The label that shows the input range while this box has the focus.</summary>
		public Label RangeDisp
		{
			get { return m_RangeDisp; }
			set { m_RangeDisp = value; }
		}

		/// <summary>
		/// The value as text. Setting it is the code's way to fill the box: the value is kept
		/// within Minimum and Maximum and OnChangeData is not raised.
		/// </summary>
		public string ValueText
		{
			get { return this.Text; }
			set
			{
				decimal d;
				if (decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out d))
				{
					this.Value = Math.Max(this.Minimum, Math.Min(this.Maximum, d));
				}
			}
		}

		public override void UpButton()
		{
			m_bUser = true;
			try { base.UpButton(); }
			finally { m_bUser = false; }
		}

		public override void DownButton()
		{
			m_bUser = true;
			try { base.DownButton(); }
			finally { m_bUser = false; }
		}

		protected override void ValidateEditText()
		{
			m_bUser = true;
			try { base.ValidateEditText(); }
			finally { m_bUser = false; }
		}

		protected override void OnValueChanged(EventArgs e)
		{
			base.OnValueChanged(e);
			if (m_bUser && OnChangeData != null)
			{
				OnChangeData();
			}
		}

		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			if (m_RangeDisp != null)
			{
				string fmt = "F" + this.DecimalPlaces.ToString();
				m_RangeDisp.Text = this.Minimum.ToString(fmt) + " - " + this.Maximum.ToString(fmt);
			}
		}

		protected override void OnLeave(EventArgs e)
		{
			if (m_RangeDisp != null)
			{
				m_RangeDisp.Text = string.Empty;
			}
			base.OnLeave(e);
		}

		protected override void OnValidating(CancelEventArgs e)
		{
			string key = null;
			decimal dValue;
			if (base.Text.Trim().Length == 0)
			{
				key = IodManager.ERR_NUM_INPUT;
			}
			else if (!decimal.TryParse(base.Text, out dValue) || dValue < this.Minimum || dValue > this.Maximum)
			{
				key = IodManager.ERR_NUM_INVALID;
			}
			else if ((m_Lower != null && dValue <= m_Lower.Value) || (m_Upper != null && dValue >= m_Upper.Value))
			{
				key = "NumLowHiError";
			}
			if (key != null)
			{
				e.Cancel = true;
				System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
				ResourceManager rm = new ResourceManager(asm.GetName().Name + ".StringTbl", asm);
				MessageBox.Show(this, rm.GetString(key), rm.GetString("InputRange"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				// a rejected entry puts the last accepted value back
				this.Text = this.Value.ToString("F" + this.DecimalPlaces.ToString());
			}
			base.OnValidating(e);
		}
	}
}
