using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using iostd;

namespace ioCom {
	/// <summary>reads a number typed into a setting dialog's box, telling the user what is wrong with it</summary>
	internal static class NumCheck {
		private static ResourceManager rm = new ResourceManager(String.Format("{0}.StringTbl", Assembly.GetExecutingAssembly().GetName().Name), Assembly.GetExecutingAssembly());

		/// <summary>false (after a message, with the box focused) when the text is empty, no number or out of min..max</summary>
		public static bool Read(TextBox tb, long min, long max, out long value) {
			string msg = null;
			value = 0;
			if (tb.Text.Trim().Length == 0) {
				msg = rm.GetString(IodManager.ERR_NUM_INPUT);
			} else if (!Int64.TryParse(tb.Text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value)) {
				msg = rm.GetString(IodManager.ERR_NUM_INVALID);
			} else if (value < min || value > max) {
				msg = String.Format(rm.GetString(IodManager.INPUT_RANGE), min, max);
			}
			if (msg == null) {
				return true;
			}
			MessageBox.Show(tb.FindForm(), msg, tb.FindForm().Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			tb.Focus();
			return false;
		}
	}
}
