/*
 * Reads object 0x1A02 subindex 0 from a node and shows its value in a message box.
 */
using System.Windows.Forms;

namespace norlatia.CoBrickWrappers.CoBrickNode
{
    public static class Checker
    {
        public static void Check(NodeWrapper pNode)
        {
            var canObject = pNode.GetCANObject(0x1A02, 0x0);
            System.Windows.Forms.MessageBox.Show(canObject.p_ObjValui.ToString());
        }
    }
}
