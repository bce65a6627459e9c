/*
 * User control holding a single resource-configured label; the constructor only builds it.
 */
using System.Windows.Forms;

namespace norlatia.CoBrickWrappers.ConfigGUI.Overview
{
    public partial class ErrorPanel : UserControl
    {
        public ErrorPanel()
        {
            InitializeComponent();
        }
    }
}
