/*
 * Builds a modal-style error list for a device import. The constructor first picks the icon and
 * header text from the collection's p_Error flag, then adds one read-only grid row per entry,
 * tinted by severity. The selection handler keeps cells unselected so each row keeps its severity
 * color.
 */
using System.Drawing;
using System.Windows.Forms;
using norlatia.CoBrickWrappers.Misc;
using norlatia.Misc;

namespace norlatia.CoBrickWrappers.CatalogEditor
{
    public partial class EDS_ErrorDialog : Form
    {
        /// <summary>
        /// Shows the errors and warnings that occurred while importing a device.
        /// </summary>
        /// <param name="pErrors">The errors to be displayed.</param>
        /// <param name="key">The key of the imported device.</param>
        public EDS_ErrorDialog(ErrorInfoCoBricks pErrors, string key)
        {
            InitializeComponent();

            // The system icon is drawn onto a 48x48 bitmap; the Graphics is disposed before the
            // bitmap goes to the picture box.
            Bitmap icon = new Bitmap(48, 48);
            using (Graphics graphics = Graphics.FromImage(icon))
            {
                if (pErrors.p_Error)
                {
                    graphics.DrawIcon(SystemIcons.Error, 0, 0);
                    m_MessageText.Text = string.Format(StringTbl.CATA_DEV_IMPORT_ERROR, key);
                }
                else
                {
                    graphics.DrawIcon(SystemIcons.Exclamation, 0, 0);
                    m_MessageText.Text = string.Format(StringTbl.CATA_DEV_IMPORT_WARNING, key);
                }
            }
            m_Icon.Image = icon;

            foreach (ErrorInfoCoBrick error in pErrors)
            {
                // Severities not matched below keep the grid's default cell color.
                Color backColor = m_Errors.DefaultCellStyle.BackColor;
                switch (error.Severity)
                {
                    case ErrorSeverity.eError:
                    case ErrorSeverity.eFatalError:
                        backColor = Color.LightSalmon;
                        break;
                    case ErrorSeverity.eWarning:
                        backColor = Color.LightYellow;
                        break;
                    case ErrorSeverity.eInfo:
                        backColor = Color.LightBlue;
                        break;
                }

                DataGridViewRow row = new DataGridViewRow();
                row.DefaultCellStyle.BackColor = backColor;
                // Cells must be created from the grid before values are set; indices 0 to 3 follow
                // the column order Severity, Position, ErrorCode, Message.
                row.CreateCells(m_Errors);
                row.Cells[0].Value = error.SeverityText;
                row.Cells[1].Value = error.Position;
                // Only the low 12 bits are shown, e.g. 0x2008117A & 0xFFF gives 0x17A (378).
                row.Cells[2].Value = error.m_iErrNo & 0xFFF;
                row.Cells[3].Value = error.Message;
                m_Errors.Rows.Add(row);
            }
        }

        private void m_Errors_CellStateChanged(object sender, DataGridViewCellStateChangedEventArgs e)
        {
            e.Cell.Selected = false;
        }
    }
}
