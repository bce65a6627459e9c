/*
 * Lists compile messages in a read-only grid, one colored row per ErrorInfoCoBrick. The header
 * icon and text depend on the collection's p_Error flag. Any cell that becomes selected is
 * deselected again, so the grid stays a plain list.
 */
using System.Drawing;
using System.Windows.Forms;
using norlatia.Misc;
using norlatia.CoBrickWrappers.Misc;


namespace norlatia.CoBrickWrappers.ConfigGUI 
{
    public partial class ErrorListDialog : Form
    {
        public ErrorListDialog(ErrorInfoCoBricks pErrors)
        {
            InitializeComponent();
            // The system icon is drawn at the top-left of a 48x48 bitmap. The Graphics is disposed
            // after drawing, while the bitmap is kept by m_Icon.
            Bitmap b = new Bitmap(48, 48);
            Graphics g = Graphics.FromImage(b);
            if (pErrors.p_Error)
            {
                g.DrawIcon(SystemIcons.Error, 0, 0);
                m_MessageText.Text = StringTbl.NET_CFG_COMPILE_ERROR;
            }
            else
            {
                g.DrawIcon(SystemIcons.Exclamation, 0, 0);
                m_MessageText.Text = StringTbl.NET_CFG_COMPILE_WARNING;
            }
            g.Dispose();
            m_Icon.Image = b;
            foreach (ErrorInfoCoBrick iInfo in pErrors)
            {
                // Each row starts from the grid's default background, so any unlisted severity
                // keeps the normal color. Errors and fatal errors share the same color.
                Color clrBackColor = m_Errors.DefaultCellStyle.BackColor;
                switch (iInfo.Severity)
                {
                    case ErrorSeverity.eError:
                    case ErrorSeverity.eFatalError:
                        clrBackColor = Color.LightSalmon;
                        break;
                    case ErrorSeverity.eWarning:
                        clrBackColor = Color.LightYellow;
                        break;
                    case ErrorSeverity.eInfo:
                        clrBackColor = Color.LightBlue;
                        break;
                    default:
                        break;
                }
                DataGridViewRow iNewRow = new DataGridViewRow();
                iNewRow.DefaultCellStyle.BackColor = clrBackColor;
                // CreateCells makes one cell per grid column, so indexes 0 to 4 follow the column
                // order Severity, NodeID, Position, ErrorCode, Message.
                iNewRow.CreateCells(m_Errors);
                iNewRow.Cells[0].Value = iInfo.SeverityText;
                iNewRow.Cells[1].Value = iInfo.p_NodeID;
                iNewRow.Cells[2].Value = iInfo.Position;
                // Only the low 12 bits of the error number are shown, so 0x2005 displays as 5.
                iNewRow.Cells[3].Value = iInfo.m_iErrNo & 0xFFF;
                iNewRow.Cells[4].Value = iInfo.Message;
                m_Errors.Rows.Add(iNewRow);
            }
        }

        private void m_Errors_CellStateChanged(object sender, DataGridViewCellStateChangedEventArgs e)
        {
            // Reset on every state change, so no cell stays highlighted.
            e.Cell.Selected = false;
        }
    }
}
