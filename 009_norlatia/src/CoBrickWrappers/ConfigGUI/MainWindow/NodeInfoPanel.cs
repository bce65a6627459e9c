/*
 * A user control whose four designer-built labels show the vendor, node ID, revision number and
 * product name of one node. Assigning p_Node copies those values into the labels at once; the
 * property is write-only and keeps no reference to the node, so the labels change only on the next
 * assignment.
 */
using System.ComponentModel;
using System.Windows.Forms;
using norlatia.CoBrickWrappers.CoBrickNode;
using norlatia.Misc;

namespace norlatia.CoBrickWrappers.ConfigGUI.MainWindow
{
	/// <summary>
	/// Summary description for NodeInfoPanel.
	/// </summary>
	public class NodeInfoPanel : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label m_Vendor;
		private System.Windows.Forms.Label m_Version;
		private System.Windows.Forms.Label m_NodeID;
		private System.Windows.Forms.Label m_NodeName;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public NodeInfoPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Vendor, node ID and revision number go through StringTbl header format strings, and the
		/// product name is shown as it is. A null node throws NullReferenceException at the first
		/// member access.
		/// </summary>
		public NodeWrapper p_Node
		{
			set
			{
				NodeWrapper node = value;
				m_Vendor.Text = string.Format(StringTbl.HEADER_Vendor, node.pEDS.bstrVendorName);
				m_NodeID.Text = string.Format(StringTbl.HEADER_NodeID, node.p_NodeID);
				m_Version.Text = string.Format(StringTbl.HEADER_RevNo, node.pEDS.dwRevisionNumber);
				m_NodeName.Text = node.pEDS.bstrProductName;
			}
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NodeInfoPanel));
			this.m_Vendor = new System.Windows.Forms.Label();
			this.m_Version = new System.Windows.Forms.Label();
			this.m_NodeID = new System.Windows.Forms.Label();
			this.m_NodeName = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_Vendor
			// 
			resources.ApplyResources(this.m_Vendor, "m_Vendor");
			this.m_Vendor.Name = "m_Vendor";
			// 
			// m_Version
			// 
			resources.ApplyResources(this.m_Version, "m_Version");
			this.m_Version.Name = "m_Version";
			// 
			// m_NodeID
			// 
			resources.ApplyResources(this.m_NodeID, "m_NodeID");
			this.m_NodeID.Name = "m_NodeID";
			// 
			// m_NodeName
			// 
			resources.ApplyResources(this.m_NodeName, "m_NodeName");
			this.m_NodeName.Name = "m_NodeName";
			// 
			// NodeInfoPanel
			// 
			this.Controls.Add(this.m_Vendor);
			this.Controls.Add(this.m_Version);
			this.Controls.Add(this.m_NodeID);
			this.Controls.Add(this.m_NodeName);
			this.Name = "NodeInfoPanel";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
}
