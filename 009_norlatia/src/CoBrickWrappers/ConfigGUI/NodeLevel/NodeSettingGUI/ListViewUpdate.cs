using System.Windows.Forms;
using norlatia.CoBrickWrappers.Misc;

namespace norlatia.CoBrickWrappers.ConfigGUI.NodeLevel.NodeSettingGUI
{
    /// <summary>
    /// Fills a DataGridView with one row per CAN object; subclasses decide the cells of a row.
    /// The list counterpart of TreeViewUpdate.
    /// </summary>
    public abstract class ListViewUpdate
    {
        protected DataGridView m_View;

        public ListViewUpdate(DataGridView pView)
        {
            m_View = pView;
        }

        public abstract void Update(CANObjectWrapper pCANObject);

        /// <summary>
        /// Replaces the grid's rows with one row per object, in the order given.
        /// </summary>
        public void BatchUpdate(CANObjectWrapper[] pCANObjects)
        {
            m_View.Rows.Clear();
            if (pCANObjects == null)
                return;
            foreach (CANObjectWrapper obj in pCANObjects)
            {
                if (obj != null)
                    Update(obj);
            }
        }
    }
}
