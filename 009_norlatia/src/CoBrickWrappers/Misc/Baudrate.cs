/*
 * An immutable pair of a driver baud-rate code and its numeric rate. ToString returns a display
 * caption, so instances can be placed directly in list controls.
 */
using System;
using System.Windows.Forms;
using norlatia.Misc;

namespace norlatia.CoBrickWrappers.Misc
{
	/// <summary>
	/// Baudrate entry
	/// </summary>
	public class Baudrate
	{
		#region private field
		private string		m_Caption;
		private SByte	m_BaudrateCode;
		private UInt16  m_BaudrateValue;
		#endregion

		#region public method
		public Baudrate(SByte code, UInt16 baudrateVal)
		{
			// A rate of 500 gives the caption "500" followed by the suffix text from the string
			// table.
			m_Caption = String.Format( "{0} {1}", baudrateVal, StringTbl.Baudrate_Surfix );
			m_BaudrateCode = code;
            m_BaudrateValue = baudrateVal;
		}

		public override string ToString()
		{
			return m_Caption;
		}
		
		public SByte Code
		{
			get{ return m_BaudrateCode; }
		}

		public UInt16 Value
		{
			get { return m_BaudrateValue; }
		}
		#endregion
	}

	
}
