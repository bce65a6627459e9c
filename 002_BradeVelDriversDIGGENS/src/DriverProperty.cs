using System;
using System.Text;
using BradeVel.BaseClasses.EditDriver;

namespace BradeVel.Drivers.DIG_GENS
{
	/// <summary>
	/// uoNC30 Salf C4ڕҏWuDriverPropertyɊւ̐錾Ǝ
	/// </summary>
	public class DriverProperty : BradeVel.BaseClasses.EditDriver.DriverProperty
	{
		/// <summary>
		/// RXgN^
		/// </summary>
		public DriverProperty()
		{
			
		}

		/// <summary>
		/// O[vɑΉIubNXǂݍ
		/// </summary>
		/// <param name="DriverID">Driverʎq</param>
		/// <param name="Group">O[v˜_ʖ</param>
		/// <returns></returns>
		public override IDriverControl NewGUI(uint DriverID, string Group)
		{

			// Three device groups share one control class, and the machine group comes from the
			// base class. Any other group leaves this null.
			IDriverControl ctlObj = null;

			switch (Group) {
                case "guiportsio":
				    ctlObj = new PortSIOControl_DIG_GENS();
                    break;
				case "guibitdevice":
					ctlObj = new DeviceControl_DIG_GENS();
					break;
				case "guiworddevice":
					ctlObj = new DeviceControl_DIG_GENS();
					break;
				case "guidsystemdevice":
					ctlObj = new DeviceControl_DIG_GENS();
					break;
				case "guimachinesio":
					ctlObj = base.NewGUI(DriverID, Group);				// fƂ
					break;
				default:
					break;
			}

			// Return here, before the casts below. The casts would throw if the base returned
			// something that is not a DriverControl.
			if (ctlObj == null) return null;							// Ȃꍇ

			((DriverControl)ctlObj).DriverAPIs = this.DriverAPIs(DriverID);					// AvP[V@\I傢
			((DriverControl)ctlObj).Group = Group;											// O[v
			
			return ctlObj;
		}

        /// <summary>
        /// foCXƃAhXɑΉeitqԎ
        /// </summary>
        public override uint InQuiry(uint DriverID, string Key)
        {
            return base.InQuiry(DriverID, Key);
        }

		/// <summary>
		/// Վvp̃eLXgIuWFNg
		/// </summary>
		/// <param name="DriverID">ʎq</param>
		/// <param name="strKey">LimrW[gCxXgAbNXΉj</param>
		/// <returns>ݒŃeLXgID</returns>
		public override object GetPropertySummary(uint DriverID, string strKey)
		{
			
			DriverControl ctlObj = null;

			// Only the port summary builds a control, a fresh one on each call. The node key and
			// any other key return null.
			switch (strKey) {
				case "[sio,summary]":
					ctlObj = this.NewGUI(DriverID, "guiportsio") as DriverControl;
					break;
				case "[node,summary]":
					break;
				default:
					break;
			}

			if (ctlObj == null) return null;
			
			return ctlObj.GetSummary();
		}

		/// <summary>
		/// Ã^Cgr
		/// </summary>
		/// <param name="DriverID"></param>
		/// <returns></returns>
		public override object GetPropertyName(uint DriverID)
		{
			// The resource base name is the namespace plus ".String", e.g.
			// "BradeVel.Drivers.DIG_GENS.String", looked up in this assembly. A missing "Name" key
			// returns null.
			string strPath = string.Format("{0}.String", this.GetType().Namespace);
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager(strPath, System.Reflection.Assembly.GetExecutingAssembly());
			return rm.GetString("Name");
		}

		/// <summary>
		/// CvrgNID
		/// </summary>
		/// <param name="DriverID"></param>
		/// <returns></returns>
		public override object GetPropertyMakerName(uint DriverID)
		{
			// This uses the same resource set as the driver name; only the key differs.
			string strPath = string.Format("{0}.String", this.GetType().Namespace);
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager(strPath, System.Reflection.Assembly.GetExecutingAssembly());
			return rm.GetString("MakerName");
		}
	}
}
