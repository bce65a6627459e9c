using System;
using System.Reflection;
using System.Resources;
using BradeVel.BaseClasses.EditDriver;

namespace BradeVel.Drivers.ROC_ETIP
{
	/// <summary>
	/// The driver's entry point for the editor: its pages, summaries and names, and the release of
	/// a deleted node's tag file.
	/// </summary>
	public class DriverProperty : BradeVel.BaseClasses.EditDriver.DriverProperty
	{
		public DriverProperty()
		{
		}

		/// <summary>
		/// guimachinelan is this driver's node page; guiportlan is the base LAN page. Any other
		/// group returns null.
		/// </summary>
		public override IDriverControl NewGUI(uint DriverID, string Group)
		{
			if( Group == "guiportlan" )
			{
				return base.NewGUI(DriverID, Group);
			}
			if( Group != "guimachinelan" )
			{
				return null;
			}
			DriverControl ctrl = new MachineLANControl();
			// DriverAPIs first: the Group setter loads the file list through it.
			ctrl.DriverAPIs = DriverAPIs(DriverID);
			ctrl.Group = Group;
			return ctrl;
		}

		public override object GetPropertySummary(uint DriverID, string strKey)
		{
			DriverControl ctrl = null;
			switch( strKey )
			{
				case "[node,summary]":
					ctrl = NewGUI(DriverID, "guimachinelan") as DriverControl;
					break;
				case "[lan,summary]":
					ctrl = NewGUI(DriverID, "guiportlan") as DriverControl;
					break;
			}
			if( ctrl == null )
			{
				return null;
			}
			return ctrl.GetSummary();
		}

		public override object GetPropertyName(uint DriverID)
		{
			return GetString("Name");
		}

		public override object GetPropertyMakerName(uint DriverID)
		{
			return GetString("MakerName");
		}

		/// <summary>
		/// A deleted node gives up its use of its tag file (models 4 to 35). A file no node uses
		/// any more stays until a node page offers to delete it on save.
		/// </summary>
		public override uint NodeDeleted(uint DriverID, ushort Model)
		{
			if( Model >= EXTFile.FIRST_MODEL )
			{
				EXTFile extFile = new EXTFile();
				if( extFile.LoadEXTFile(DriverAPIs(DriverID), EXTFile.LAST_MODEL) && extFile.IsValidModel(Model) )
				{
					extFile.ReleaseModel(Model);
					extFile.SaveEXTFile();
				}
			}
			return 0;
		}

		/// <summary>
		/// The project's "@bool@editextfile"; a missing or unparsable value means editable.
		/// </summary>
		public static bool IsEditableExtFile(IDriverAPIs api)
		{
			try
			{
				return Convert.ToBoolean(api["@bool@editextfile"].ToString());
			}
			catch( Exception )
			{
				return true;
			}
		}

		private string GetString(string strKey)
		{
			ResourceManager rm = new ResourceManager(string.Format("{0}.String", GetType().Namespace), Assembly.GetExecutingAssembly());
			return rm.GetString(strKey);
		}
	}
}
