using norlatia.Misc;
using System;
using System.Collections.Generic;
using System.Text;
using Ixxat.BrickInterop.CanOpen;
namespace norlatia.CoBrickWrappers.CatalogEditor
{
	public class EDS_Detail : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		#region "Datamember"
		public System.Windows.Forms.DataGridView m_DetailGrid;
		private System.Windows.Forms.DataGridViewTextBoxColumn m_Parameter;
		private System.Windows.Forms.DataGridViewTextBoxColumn m_Value;
		#endregion

		#region "Dispose"
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
		#region "Component Designer generated code"
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EDS_Detail));
			System.Windows.Forms.DataGridViewCellStyle DataGridViewCellStyle35 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle DataGridViewCellStyle34 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle DataGridViewCellStyle36 = new System.Windows.Forms.DataGridViewCellStyle();
			m_DetailGrid = new System.Windows.Forms.DataGridView();
			m_Parameter = new System.Windows.Forms.DataGridViewTextBoxColumn();
			m_Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
			(m_DetailGrid as System.ComponentModel.ISupportInitialize).BeginInit();
			this.SuspendLayout();
			//
			//m_DetailGrid
			//
			this.m_DetailGrid.AllowUserToAddRows = false;
			this.m_DetailGrid.AllowUserToDeleteRows = false;
			resources.ApplyResources(this.m_DetailGrid, "m_DetailGrid");
			this.m_DetailGrid.AutoSizeRowsMode = (System.Windows.Forms.DataGridViewAutoSizeRowsMode)(System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells);
			this.m_DetailGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			DataGridViewCellStyle35.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			DataGridViewCellStyle35.BackColor = System.Drawing.SystemColors.Control;
			DataGridViewCellStyle35.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(128));
			DataGridViewCellStyle35.ForeColor = System.Drawing.SystemColors.WindowText;
			DataGridViewCellStyle35.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			DataGridViewCellStyle35.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			DataGridViewCellStyle35.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.m_DetailGrid.ColumnHeadersDefaultCellStyle = DataGridViewCellStyle35;
			this.m_DetailGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.m_DetailGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				this.m_Parameter,
				this.m_Value
			});
			DataGridViewCellStyle34.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			DataGridViewCellStyle34.BackColor = System.Drawing.SystemColors.Control;
			DataGridViewCellStyle34.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(128));
			DataGridViewCellStyle34.ForeColor = System.Drawing.SystemColors.ControlText;
			DataGridViewCellStyle34.SelectionBackColor = System.Drawing.SystemColors.Control;
			DataGridViewCellStyle34.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			DataGridViewCellStyle34.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.m_DetailGrid.DefaultCellStyle = DataGridViewCellStyle34;
			this.m_DetailGrid.MultiSelect = false;
			this.m_DetailGrid.Name = "m_DetailGrid";
			this.m_DetailGrid.ReadOnly = true;
			this.m_DetailGrid.RowHeadersVisible = false;
			this.m_DetailGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			//
			//m_Parameter
			//
			resources.ApplyResources(this.m_Parameter, "m_Parameter");
			this.m_Parameter.Name = "m_Parameter";
			this.m_Parameter.ReadOnly = true;
			this.m_Parameter.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			//
			//m_Value
			//
			DataGridViewCellStyle36.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.m_Value.DefaultCellStyle = DataGridViewCellStyle36;
			resources.ApplyResources(this.m_Value, "m_Value");
			this.m_Value.Name = "m_Value";
			this.m_Value.ReadOnly = true;
			this.m_Value.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			//
			//$this
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_DetailGrid);
			this.Name = "EDS_Detail";
			(this.m_DetailGrid as System.ComponentModel.ISupportInitialize).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		#region "Constructor"

		public EDS_Detail()
		{
			//Required by the Windows Form Designer
			InitializeComponent();

		}
		#endregion
		public void SetEDS(EDSInformation pEDSInfo)
		{
			m_DetailGrid.Rows.Clear();
			if (pEDSInfo == null)
				return;
			StringBuilder lBaudBuilder = new StringBuilder();
			bool isFirst = true;
			if (pEDSInfo.m_DeviceInfo.bBaudrate_1000) {
				isFirst = false;
				lBaudBuilder.Append("1000");
			}
			if (pEDSInfo.m_DeviceInfo.bBaudrate_800) {
				if (!isFirst)
					lBaudBuilder.Append(", ");
				isFirst = false;
				lBaudBuilder.Append("800");
			}
			if (pEDSInfo.m_DeviceInfo.bBaudrate_500) {
				if (!isFirst)
					lBaudBuilder.Append(", ");
				isFirst = false;
				lBaudBuilder.Append("500");
			}
			if (pEDSInfo.m_DeviceInfo.bBaudrate_250) {
				if (!isFirst)
					lBaudBuilder.Append(", ");
				isFirst = false;
				lBaudBuilder.Append("250");
			}
			if (pEDSInfo.m_DeviceInfo.bBaudrate_125) {
				if (!isFirst)
					lBaudBuilder.Append(", ");
				isFirst = false;
				lBaudBuilder.Append("125");
			}
			if (pEDSInfo.m_DeviceInfo.bBaudrate_100) {
				if (!isFirst)
					lBaudBuilder.Append(", ");
				isFirst = false;
				lBaudBuilder.Append("100");
			}
			if (pEDSInfo.m_DeviceInfo.bBaudrate_50) {
				if (!isFirst)
					lBaudBuilder.Append(", ");
				isFirst = false;
				lBaudBuilder.Append("50");
			}
			if (pEDSInfo.m_DeviceInfo.bBaudrate_20) {
				if (!isFirst)
					lBaudBuilder.Append(", ");
				isFirst = false;
				lBaudBuilder.Append("20");
			}
			if (pEDSInfo.m_DeviceInfo.bBaudrate_10) {
				if (!isFirst)
					lBaudBuilder.Append(", ");
				isFirst = false;
				lBaudBuilder.Append("10");
			}

			m_DetailGrid.Rows.Add(this.CreateRow(StringTbl.CatalogDetail_Key, pEDSInfo.m_DeviceInfo.bstrDeviceCatalogKey));
			m_DetailGrid.Rows.Add(this.CreateRow(StringTbl.CatalogDetail_ProdName, pEDSInfo.m_DeviceInfo.bstrProductName));
			m_DetailGrid.Rows.Add(this.CreateRow(StringTbl.CatalogDetail_ProdCode, pEDSInfo.m_DeviceInfo.dwProductNumber.ToString("X")));
			m_DetailGrid.Rows.Add(this.CreateRow(StringTbl.CatalogDetail_VendName, pEDSInfo.m_DeviceInfo.bstrVendorName));
			m_DetailGrid.Rows.Add(this.CreateRow(StringTbl.CatalogDetail_VendCode, pEDSInfo.m_DeviceInfo.dwVendorNumber.ToString("X")));
			m_DetailGrid.Rows.Add(this.CreateRow(StringTbl.CatalogDetail_RevNum, pEDSInfo.m_DeviceInfo.dwRevisionNumber.ToString("X")));
			m_DetailGrid.Rows.Add(this.CreateRow(StringTbl.CatalogDetail_OrdCode, pEDSInfo.m_DeviceInfo.bstrOrderCode));
			m_DetailGrid.Rows.Add(this.CreateRow(StringTbl.CatalogDetail_Baudrate, lBaudBuilder.ToString()));
			m_DetailGrid.Rows.Add(this.CreateRow(StringTbl.CatalogDetail_EDSVer, pEDSInfo.m_FileInfo.bstrEDSVersion));
			m_DetailGrid.Rows.Add(this.CreateRow(StringTbl.CatalogDetail_EDSDesc, pEDSInfo.m_FileInfo.bstrDescription));
			m_DetailGrid.Rows.Add(this.CreateRow(StringTbl.CatalogDetail_CreBy, pEDSInfo.m_FileInfo.bstrCreatedBy));
			m_DetailGrid.Rows.Add(this.CreateRow(StringTbl.CatalogDetail_CreAt, pEDSInfo.m_FileInfo.dateCreationDateTime.ToString("g")));
			m_DetailGrid.Rows.Add(this.CreateRow(StringTbl.CatalogDetail_ModBy, pEDSInfo.m_FileInfo.bstrModifiedBy));
			m_DetailGrid.Rows.Add(this.CreateRow(StringTbl.CatalogDetail_ModAt, pEDSInfo.m_FileInfo.dateModificationDateTime.ToString("g")));
		}
		private System.Windows.Forms.DataGridViewRow CreateRow(string pKey, string pValue)
		{
			System.Windows.Forms.DataGridViewRow lRow = new System.Windows.Forms.DataGridViewRow();
			lRow.CreateCells(this.m_DetailGrid);
			lRow.Cells[0].Value = pKey;
			lRow.Cells[1].Value = pValue;
			return lRow;
		}

		public class EDSInformation
		{
			public DeviceInfoEDS m_DeviceInfo;
			public FileInfoEDS m_FileInfo;

			public EDSInformation(DeviceInfoEDS pDevEDS, FileInfoEDS pFileEDS)
			{
				m_DeviceInfo = pDevEDS;
				m_FileInfo = pFileEDS;
			}
			public EDSInformation(ImportedDevice pDevice)
			{
				object pManagedType;
				pDevice.GetDeviceInfo(DeviceInfoKind.DEVICEINFOKIND_EDS, out pManagedType);
				this.m_DeviceInfo = (DeviceInfoEDS)pManagedType;
				pDevice.GetFileInfo(FileInfoKind.FILEINFOKIND_EDS, out pManagedType);
				this.m_FileInfo = (FileInfoEDS)pManagedType;
			}
			public override int GetHashCode()
			{
				return StringComparer.OrdinalIgnoreCase.GetHashCode(m_DeviceInfo.bstrDeviceCatalogKey);
			}
			public override bool Equals(object obj)
			{
				return obj is EDSInformation && ((EDSInformation)obj).m_DeviceInfo.bstrDeviceCatalogKey.Equals(this.m_DeviceInfo.bstrDeviceCatalogKey, StringComparison.OrdinalIgnoreCase);
			}
		}
	}
}
