/*
 * Supplies a driver's editor pages and descriptive properties. NewGUI turns a group string into a
 * control, then attaches the driver's APIs and the group to it. GetPropertySummary builds a
 * throwaway control through NewGUI and asks it for its summary. The name and maker name are read
 * from a string resource named after this namespace.
 */
namespace BradeVel.Drivers.MITFXCPU {
  using System;
  using System.Windows.Forms;
  using System.Reflection;
  using System.Resources;

  public class DriverProperty : BradeVel.BaseClasses.EditDriver.DriverProperty {
    public DriverProperty() {
    }
    /// <summary>
    /// The three device groups all get a DeviceControl. The port group gets the local PortControl,
    /// and the machine group uses the base implementation. Any other group returns null before the
    /// casts, which assume every result derives from DriverControl.
    /// </summary>
    override public BradeVel.BaseClasses.EditDriver.IDriverControl NewGUI(uint DriverID, string Group) {
      BradeVel.BaseClasses.EditDriver.IDriverControl control = null;
      if (Group == "guiportsio") {
	control = new PortControl();
      } else if (Group == "guimachinesio") {
	control = base.NewGUI(DriverID, Group);
      } else if  (Group == "guibitdevice") {
	control = new DeviceControl();
      } else if  (Group == "guiworddevice") {
	control = new DeviceControl();
      } else if  (Group == "guidsystemdevice") {
	control = new DeviceControl();
      }
      if (control == null) return null;
      ((BradeVel.BaseClasses.EditDriver.DriverControl)control).DriverAPIs = DriverAPIs(DriverID);
      ((BradeVel.BaseClasses.EditDriver.DriverControl)control).Group = Group;
      return control;
    }
    override public uint InQuiry(uint DriverID, string Key) {
      return  base.InQuiry(DriverID,Key);
    }
    /// <summary>
    /// Only the node and serial summary keys produce a value; every other key, or a control that is
    /// not a DriverControl, returns null.
    /// </summary>
    override public object GetPropertySummary(uint DriverID,string strKey) {
      BradeVel.BaseClasses.EditDriver.DriverControl control = null;
      switch( strKey)  {
      case "[node,summary]":
	control = NewGUI(DriverID,"guimachinesio") as BradeVel.BaseClasses.EditDriver.DriverControl;
	break;
      case "[sio,summary]":
	control = NewGUI(DriverID,"guiportsio") as BradeVel.BaseClasses.EditDriver.DriverControl;
	break;
      default:
	break;
      }
      if (control == null) return null;
      return control.GetSummary();
    }
    override public object GetPropertyName(uint DriverID) {
      // The resource base name is the namespace plus ".String", e.g.
      // BradeVel.Drivers.MITFXCPU.String, looked up in this assembly.
      string name = String.Format("{0}.String",this.GetType().Namespace);
      ResourceManager manager = new ResourceManager(name, Assembly.GetExecutingAssembly());
      return manager.GetString("Name");
    }
    override public object GetPropertyMakerName(uint DriverID) {
      String name = String.Format("{0}.String",this.GetType().Namespace);
      ResourceManager manager = new ResourceManager(name, Assembly.GetExecutingAssembly());
      // This uses the same resource base name as GetPropertyName, but with the key "MakerName".
      return manager.GetString("MakerName");
    }
  }
}
