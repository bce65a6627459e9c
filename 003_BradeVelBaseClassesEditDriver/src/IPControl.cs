/*
 * Edits an IPv4 address in four three-character boxes with dot labels between them, all sharing
 * one keystroke filter. Text joins or splits the fields on dots, and reading it never fails
 * because a field that does not parse counts as 0.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BradeVel.BaseClasses.EditDriver
{
	/// <summary>
	/// IPv4 address box: four fields of 0-255. Text gets and sets the dotted address; an empty
	/// field reads as 0, so an empty box is "0.0.0.0".
	/// </summary>
	public class IPControl : UserControl
	{
		private TextBox[]	m_Parts	= new TextBox[4];

		public IPControl()
		{
			SuspendLayout();
			// Fields sit 36 pixels apart and are 30 wide, so each dot fills the 6-pixel gap to the
			// left of its field.
			for (int i = 0; i < m_Parts.Length; i++)
			{
				TextBox	part	= new TextBox();
				part.Name		= string.Format("tbPart{0}", i + 1);
				part.MaxLength	= 3;
				part.TextAlign	= HorizontalAlignment.Center;
				part.Location	= new Point(i * 36, 0);
				part.Size		= new Size(30, 20);
				part.TabIndex	= i;
				part.KeyPress	+= new KeyPressEventHandler(Part_KeyPress);
				m_Parts[i]		= part;
				Controls.Add(part);
				if (i > 0)
				{
					Label	dot		= new Label();
					dot.Text		= ".";
					dot.Location	= new Point(i * 36 - 6, 2);
					dot.Size		= new Size(6, 18);
					Controls.Add(dot);
				}
			}
			Size	= new Size(4 * 36, 22);
			ResumeLayout(false);
		}

		public override string Text
		{
			get
			{
				string[]	parts	= new string[m_Parts.Length];
				for (int i = 0; i < m_Parts.Length; i++)
				{
					int	nValue;
					// Leading zeros are dropped here: "010" reads as 10.
					int.TryParse(m_Parts[i].Text, out nValue);
					parts[i]	= nValue.ToString();
				}
				return string.Join(".", parts);
			}
			set
			{
				string[]	parts	= (value == null ? "" : value).Split('.');
				for (int i = 0; i < m_Parts.Length; i++)
				{
					// Missing parts leave their fields empty, and parts past the fourth are
					// ignored.
					m_Parts[i].Text	= i < parts.Length ? parts[i].Trim() : "";
				}
			}
		}

		/// <summary>
		/// Digits only; a dot moves to the next field. A field above 255 is cut to 255.
		/// </summary>
		private void Part_KeyPress(object sender, KeyPressEventArgs e)
		{
			TextBox	part	= (TextBox)sender;
			int		nIndex	= Array.IndexOf(m_Parts, part);
			if (e.KeyChar == '.')
			{
				e.Handled	= true;
				// On the last field a dot is swallowed and focus does not move.
				if (nIndex < m_Parts.Length - 1)
				{
					m_Parts[nIndex + 1].Focus();
					m_Parts[nIndex + 1].SelectAll();
				}
			}
			else if (char.IsDigit(e.KeyChar))
			{
				// This is the field as it would read after the key. For example, "25" with '6'
				// typed at the end gives 256, which is over 255, so the field becomes "255" with
				// the caret after it.
				string	strNew	= part.Text.Remove(part.SelectionStart, part.SelectionLength).Insert(part.SelectionStart, e.KeyChar.ToString());
				if (int.Parse(strNew) > 255)
				{
					e.Handled	= true;
					part.Text	= "255";
					part.SelectionStart	= 3;
				}
			}
			else if (!char.IsControl(e.KeyChar))
			{
				e.Handled	= true;
			}
		}
	}
}
