/*
 * Appends one DataGridView row for each CANObjectWrapper passed to Update, filling six columns:
 * object index, parameter name, data type name, access type name, main index and sub index. The
 * row's Tag keeps the wrapper, so code reading a row can get the object back.
 */
using norlatia.CoBrickWrappers.Misc;
using System.Windows.Forms;

namespace norlatia.CoBrickWrappers.ConfigGUI.NodeLevel.NodeSettingGUI
{
    public class MappableObjectViewUpdate : ListViewUpdate
    {
        public MappableObjectViewUpdate(DataGridView pView)
            : base(pView)
        {
        }

        public override void Update(norlatia.CoBrickWrappers.Misc.CANObjectWrapper pCANObject)
        {
            DataGridViewRow row = new DataGridViewRow();
            // CreateCells takes its cell templates from the view's columns, so the view needs at
            // least six columns for the writes below.
            row.CreateCells(m_View);
            row.Cells[0].Value = pCANObject.p_ObjIndex;
            row.Cells[1].Value = pCANObject.p_OBJEDS.bstrParameterName;
            
            row.Cells[2].Value = pCANObject.p_DataTypeName;
            row.Cells[3].Value = pCANObject.p_AccTypeName;
            row.Cells[4].Value = pCANObject.p_OBJEDS.dwMainIndex;
            row.Cells[5].Value = pCANObject.p_OBJEDS.dwSubIndex;
            row.Tag = pCANObject;
            m_View.Rows.Add(row);
        }
    }
}
