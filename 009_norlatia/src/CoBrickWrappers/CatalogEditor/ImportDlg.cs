/*
 * Shows a device-catalog dialog on the shared catalog form and, when OK is pressed, copies the
 * tags of the selected rows into a case-insensitive key table. After the dialog closes, the caller
 * reads that table through p_Keys.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.ComponentModel;
using norlatia.Misc;
using Ixxat.BrickInterop.CanOpen;

namespace norlatia.CoBrickWrappers.CatalogEditor
{
	/// <summary>
	/// Import Dialog
	/// </summary>
	public class ImportDlg : CatalogManagerForm
	{
		private System.ComponentModel.IContainer components;
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportDlg));
			System.Windows.Forms.Button Cancel;
			System.Windows.Forms.Button OK;
			System.Windows.Forms.Panel panel1;
			panel1 = new System.Windows.Forms.Panel();
			panel1.SuspendLayout();
			this.SuspendLayout();
			//
			// m_CatalogOps
			//
			resources.ApplyResources(this.m_CatalogOps, "m_CatalogOps");
			//
			// m_Close
			//
			resources.ApplyResources(this.m_Close, "m_Close");
			//
			// m_DeviceOps
			//
			resources.ApplyResources(this.m_DeviceOps, "m_DeviceOps");
			//
			// Cancel
			//
			Cancel = new System.Windows.Forms.Button();
			Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(Cancel, "m_Cancel");
			Cancel.Name = "m_Cancel";
			Cancel.UseVisualStyleBackColor = true;
			//
			// OK
			//
			OK = new System.Windows.Forms.Button();
			OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(OK, "m_OK");
			OK.Name = "m_OK";
			OK.UseVisualStyleBackColor = true;
			OK.Click += new EventHandler(m_OK_Click);
			//
			// panel1
			//
			resources.ApplyResources(panel1, "panel1");
			panel1.Controls.Add(OK);
			panel1.Controls.Add(Cancel);
			panel1.Name = "panel1";
			//
			// ImportDlg
			//
			this.AcceptButton = OK;
			resources.ApplyResources(this, "$this");
			this.CancelButton = Cancel;
			this.Controls.Add(panel1);
			this.Name = "ImportDlg";
			this.TopMost = true;
			this.Controls.SetChildIndex(panel1, 0);
			panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		


		#region Privates..
		/// <summary> Device Catalog key collection </summary>
		private Hashtable m_Keys = CollectionsUtil.CreateCaseInsensitiveHashtable();
			
		#endregion

		#region Properties..
		/// <summary> getting device key </summary>
		public Hashtable p_Keys
		{
			get {return m_Keys;}
		}
		#endregion

		#region Contructors..
		/// <summary> Constructor </summary>
		public ImportDlg(string pCataPath, string[] pForbiddenKeys)
		{
			// These base-form fields are set before InitializeComponent, and the dialog is fixed
			// to the device catalog.
			m_ForbiddenKeys = pForbiddenKeys;
			m_CatalogPath = pCataPath;
			m_CataKind = CatalogKind.DeviceCatalog;

			InitializeComponent();
		}
		#endregion

		#region private operations..

		private void m_OK_Click(object sender, EventArgs e)
		{
			// Each OK press rebuilds the table, so only the current selection is kept. Because the
			// Hashtable is case-insensitive, two selected tags that differ only in case make Add
			// throw.
			m_Keys.Clear();

			foreach(DataGridViewRow row in m_RegisteredEDS.SelectedRows)
			{
				m_Keys.Add(row.Tag, row.Tag);
			}
		}


		/// <summary>
		/// Returning false means this dialog marks no catalog entry as forbidden by reference.
		/// </summary>
		protected override bool IsForbiddenDevices(string pReference, Ixxat.BrickInterop.CanOpen.CatalogServer pServer)
		{
			return false;
		}

		#endregion
	}
}
