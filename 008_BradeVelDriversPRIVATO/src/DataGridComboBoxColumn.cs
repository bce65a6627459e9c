/*
 * Shows a drop-down list over a grid cell while it is edited and stores the chosen item's text in
 * the column. Edit records the row and source, places the box over the cell and preselects the
 * matching item. Picking an item tells the grid that editing began. Commit writes the text only
 * for the row Edit recorded, then hides the box, and Abort just hides it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BradeVel.Drivers.PRIVATO
{
	/// <summary>
	/// DataGrid column whose cells are edited with the hosted comboBox. The chosen item's text is
	/// written into the column (DataType's "Data Type" string column).
	/// </summary>
	public class DataGridComboBoxColumn : DataGridTextBoxColumn
	{
		public ComboBox comboBox;
		private CurrencyManager m_Source = null;
		private int m_iRow = -1;

		public DataGridComboBoxColumn()
		{
			comboBox = new ComboBox();
			comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox.Visible = false;
			comboBox.SelectionChangeCommitted += new EventHandler(comboBox_SelectionChangeCommitted);
		}

		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
		{
			m_Source = source;
			m_iRow = rowNum;
			// The row and source are already recorded here, but the box stays hidden, so Commit
			// writes nothing for this row.
			if(readOnly || !cellIsVisible || !comboBox.Enabled || DataGridTableStyle == null || DataGridTableStyle.DataGrid == null)
			{
				comboBox.Visible = false;
				return;
			}
			object oValue = null;
			try
			{
				oValue = GetColumnValueAtRow(source, rowNum);
			}
			catch(Exception)
			{
			}
			comboBox.Parent = DataGridTableStyle.DataGrid;
			comboBox.Bounds = bounds;
			// Typed text wins over the stored value; with no exact match, the previous selection
			// stays.
			int iItem = comboBox.FindStringExact(instantText != null ? instantText : (oValue == null ? "" : oValue.ToString()));
			if(iItem >= 0)
			{
				comboBox.SelectedIndex = iItem;
			}
			comboBox.Visible = true;
			comboBox.BringToFront();
			comboBox.Focus();
		}

		protected override bool Commit(CurrencyManager dataSource, int rowNum)
		{
			if(comboBox.Visible && m_Source != null && m_iRow == rowNum && comboBox.SelectedIndex >= 0)
			{
				try
				{
					SetColumnValueAtRow(dataSource, rowNum, comboBox.Text);
				}
				catch(Exception)
				{
				}
			}
			comboBox.Visible = false;
			return true;
		}

		protected override void Abort(int rowNum)
		{
			comboBox.Visible = false;
		}

		private void comboBox_SelectionChangeCommitted(object sender, EventArgs e)
		{
			if(m_Source != null && m_iRow >= 0)
			{
				// Marks the cell as being edited, so the grid later calls Commit.
				ColumnStartedEditing(comboBox);
			}
		}
	}
}
