/*
 * Supplies the driver's editing controls and descriptive strings to the base property framework.
 * NewGUI maps a GUI group name to a new control and wires it to the driver's API set and group.
 * GetPropertySummary reuses NewGUI to build a temporary control and returns its summary. Name and
 * maker strings come from an embedded resource table named after this namespace.
 */
#region Using
using System;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;

using BradeVel.BaseClasses.EditDriver;
#endregion

namespace BradeVel.Drivers.PELTETIX_MODT
{
	/// <summary>
	/// DriverProperty guidrv の概要の説明です。
	/// </summary>
	public class DriverProperty : BradeVel.BaseClasses.EditDriver.DriverProperty
	{
		#region ctor 
		
		/// <summary>
		/// コンストラクタ.
		/// </summary>
		public DriverProperty()
		{
		}
		
		#endregion

		#region IDriverProperty Member 

		/// <summary>
		/// Group names match exactly and case-sensitively; the three device groups all share
		/// DeviceControl.
		/// </summary>
		public override IDriverControl NewGUI(uint DriverID, string Group)
		{
			IDriverControl idc = null;

            if (Group == "guiportlan")
            {
                idc = new PortLANControl();
            }
            else if (Group == "guimachinelan")
            {
                idc = new MachineLANControl();
            }
            else if (Group == "guibitdevice")
            {
                idc = new DeviceControl();
            }
            else if (Group == "guiworddevice")
            {
                idc = new DeviceControl();
            }
            else if (Group == "guidsystemdevice")
            {
                idc = new DeviceControl();
            }
						
			// Unknown groups return null before the casts below, which require every created
			// control to derive from DriverControl.
			if (idc == null)
			{
				return null;
			}

			((DriverControl)idc).DriverAPIs = this.DriverAPIs(DriverID);
			((DriverControl)idc).Group = Group;

			return idc;
		}

		/// <summary>
		/// Every key is answered by the base class.
		/// </summary>
		public override uint InQuiry(uint DriverID, string Key)
		{
			return base.InQuiry(DriverID, Key);
		}

		
		/// <summary>
		/// プロパティの概略を返す
		/// </summary>
		/// <param name="DriverID">ドライバＩＤ</param>
		/// <param name="strKey">GUIグループ</param>
		/// <returns>プロパティの概略 (文字列)</returns>
		public override object GetPropertySummary(uint DriverID, string strKey)
		{
			DriverControl dc = null;

			// Any key other than these two leaves dc null and yields null.
			switch (strKey)
			{
				case "[node,summary]":
					dc = this.NewGUI(DriverID, "guimachinelan") as DriverControl;
					break;
				case "[lan,summary]":
					dc = this.NewGUI(DriverID, "guiportlan") as DriverControl;
					break;
			}
			
			if (dc == null)
			{
				return null;
			}
			
			// The control exists only to produce this text and is not kept here.
			return dc.GetSummary();
		}

		/// <summary>
		/// ドライバの名称を返す
		/// </summary>
		/// <param name="DriverID">ドライバＩＤ</param>
		/// <returns>ドライバの名称 (文字列)</returns>
		public override object GetPropertyName(uint DriverID)
		{
			// The base name becomes "BradeVel.Drivers.PELTETIX_MODT.String" in this assembly;
			// DriverID is unused, so every ID gets the same name.
			string ResourceFile = String.Format("{0}.String", GetType().Namespace);
			ResourceManager rm = new ResourceManager(ResourceFile, Assembly.GetExecutingAssembly());

			return rm.GetString("Name");
		}
		
		/// <summary>
		/// ドライバのメーカ名称を返す
		/// </summary>
		/// <param name="DriverID">ドライバＩＤ</param>
		/// <returns>ドライバのメーカ名称 (文字列)</returns>
		public override object GetPropertyMakerName(uint DriverID)
		{
			string ResourceFile = String.Format("{0}.String", GetType().Namespace);
			ResourceManager rm = new ResourceManager(ResourceFile, Assembly.GetExecutingAssembly());

			return rm.GetString("MakerName");
		}
		#endregion

	}
}
