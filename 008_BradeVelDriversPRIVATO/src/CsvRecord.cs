using System;
using System.Collections;
using System.Text;

namespace EditDriver
{
	/// <summary>
	/// One CSV line split into fields: comma-separated, a field may be quoted ("a,b"), a doubled
	/// quote inside quotes stands for one quote. Fields are never null.
	/// </summary>
	public class CsvRecord
	{
		private string[] m_strFields;

		public CsvRecord(string strLine)
		{
			ArrayList alFields = new ArrayList();
			StringBuilder sb = new StringBuilder();
			bool bQuoted = false;
			for(int i = 0; i < strLine.Length; i++)
			{
				char c = strLine[i];
				if(bQuoted)
				{
					if(c == '"' && i + 1 < strLine.Length && strLine[i + 1] == '"')
					{
						sb.Append('"');
						i++;
					}
					else if(c == '"')
					{
						bQuoted = false;
					}
					else
					{
						sb.Append(c);
					}
				}
				else if(c == '"')
				{
					bQuoted = true;
				}
				else if(c == ',')
				{
					alFields.Add(sb.ToString());
					sb.Length = 0;
				}
				else
				{
					sb.Append(c);
				}
			}
			alFields.Add(sb.ToString());
			m_strFields = (string[]) alFields.ToArray(typeof(string));
		}

		public int GetCols()
		{
			return m_strFields.Length;
		}

		public string this[int iCol]
		{
			get { return (iCol >= 0 && iCol < m_strFields.Length) ? m_strFields[iCol] : ""; }
		}
	}
}
