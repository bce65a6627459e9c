using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace BradeVel.BaseClasses.EditDriver
{
	/// <summary>
	/// Builds the base pages in code: each control gets its name, place and size here and its
	/// text from the page's .resx ("name.Text").
	/// </summary>
	internal static class PageLayout
	{
		/// <summary>
		/// Width of the title column; inputs start at INPUT_X.
		/// </summary>
		public const int	TITLE_WIDTH	= 100;
		public const int	INPUT_X		= 110;
		public const int	ROW_HEIGHT	= 28;

		public static T Add<T>(Control parent, ResourceManager rm, string strName, int x, int y, int w, int h) where T : Control, new()
		{
			T	ctl	= new T();
			ctl.Name		= strName;
			ctl.Location	= new Point(x, y);
			ctl.Size		= new Size(w, h);
			ctl.TabIndex	= parent.Controls.Count;
			string	strText	= rm.GetString(strName + ".Text");
			if (strText != null)
			{
				ctl.Text	= strText;
			}
			parent.Controls.Add(ctl);
			return ctl;
		}

		/// <summary>
		/// A title label at the left of row y.
		/// </summary>
		public static Label Title(Control parent, ResourceManager rm, string strName, int y)
		{
			return Add<Label>(parent, rm, strName, 8, y + 3, TITLE_WIDTH, 20);
		}

		public static NumericUpDown Spin(Control parent, ResourceManager rm, string strName, int y, int nMin, int nMax)
		{
			NumericUpDown	ud	= Add<NumericUpDown>(parent, rm, strName, INPUT_X, y, 64, 20);
			ud.Minimum	= nMin;
			ud.Maximum	= nMax;
			ud.Value	= nMin;
			return ud;
		}

		/// <summary>
		/// A panel in the input column of row y holding radio buttons of the given names, each
		/// w wide.
		/// </summary>
		public static Panel Radios(Control parent, ResourceManager rm, string strPanel, int y, int w, params string[] strNames)
		{
			Panel	panel	= Add<Panel>(parent, rm, strPanel, INPUT_X, y, (w + 4) * strNames.Length, 24);
			for (int i = 0; i < strNames.Length; i++)
			{
				Add<RadioButton>(panel, rm, strNames[i], i * (w + 4), 2, w, 20);
			}
			return panel;
		}

		/// <summary>
		/// The "Default" button at the bottom right of the page.
		/// </summary>
		public static Button DefaultButton(DriverControl page, ResourceManager rm, EventHandler click)
		{
			Button	bn	= Add<Button>(page, rm, "bnDefault", page.Width - 80, page.Height - 28, 75, 23);
			bn.Click	+= click;
			return bn;
		}
	}
}
