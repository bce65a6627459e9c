/*
 * A fixed table of six Baudrate entries, from 50 to 1000, with lookups by code or by numeric
 * value. Any lookup that finds no match falls back to the default entry.
 */
using System;
using norlatia.Misc;

namespace norlatia.CoBrickWrappers.Misc
{
	public static class Baudrates
	{
		#region Public methods
		public static readonly object[] m_Baudrates = new object[]{
			new Baudrate((SByte)BaudRateCode.e_50k, 50),
			new Baudrate((SByte)BaudRateCode.e_125k, 125),
			new Baudrate((SByte)BaudRateCode.e_250k, 250),
			new Baudrate((SByte)BaudRateCode.e_500k, 500),
			new Baudrate((SByte)BaudRateCode.e_800k, 800),
			new Baudrate((SByte)BaudRateCode.e_1M, 1000)
		};

		public static Baudrate GetDefaultBaud()
		{
			// Indexes the table by the integer value of e_500k. The table order must therefore
			// line up with the enum values for this to pick the 500 entry.
			return m_Baudrates[(int)BaudRateCode.e_500k] as Baudrate;
		}

		public static Baudrate GetBaudrateOfCode( SByte bCode )
		{
			// A linear search returns the first entry with this code. An unknown code gets the
			// same fallback as GetDefaultBaud.
			foreach( Baudrate temp in m_Baudrates )
			{
				if( temp.Code == bCode ){
					return temp;
				}
			}
			return m_Baudrates[(int)BaudRateCode.e_500k] as Baudrate;
		}

        public static Baudrate GetBaudrateOfValue(UInt16 usValue)
        {
            foreach (Baudrate temp in m_Baudrates)
            {
                // Matches the numeric rate. For example, 1000 finds the e_1M entry, and 300 falls
                // back to the default.
                if (temp.Value == usValue)
                {
                    return temp;
                }
            }
            return m_Baudrates[(int)BaudRateCode.e_500k] as Baudrate;
        }
		#endregion
	}
}
