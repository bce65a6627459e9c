using System;
using Ixxat.BrickInterop.CanOpen;
using System.Windows.Forms;

namespace norlatia.CoBrickWrappers.CoBrickNode
{
    /// <summary>
    /// Mapped object from a static PDO mapping. A disabled object is drawn gray and never queries
    /// its layout.
    /// </summary>
    public class StaticMappingObjectWrapper : MappedObjectWrapper
    {
        protected bool m_IsEnabled = false;
        public StaticMappingObjectWrapper(Misc.CANObjectWrapper canObj, PDOWrapper pParentPDO, int cnt)
            : base(canObj, pParentPDO, cnt)
        {
        }

        public override void InitTreeNode(TreeNode pTreeNode)
        {
            base.InitTreeNode(pTreeNode);
            // Black means enabled and gray means disabled. The colour is set only when the tree
            // node is initialised, so changing p_IsEnabled later does not recolour it.
            pTreeNode.ForeColor = m_IsEnabled ? System.Drawing.Color.Black : System.Drawing.Color.Gray;
        }

        /// <summary>
        /// When disabled, m_OBJLayout keeps its earlier value, possibly null.
        /// </summary>
        protected override void GetObjectLayout()
        {                 
            // create the object layout
            if (m_IsEnabled)
            {
                object variant;
                // always from device
                m_OwnerNode.p_ComObj.GetObjectLayout(m_This_COM_Obj, out variant);
                m_OBJLayout = (ObjectLayout)variant;
            }
        }

        public bool p_IsEnabled
        {
            get
            {
                return m_IsEnabled;
            }
            set
            {
                m_IsEnabled = value;
            }
        }
    }
}
namespace norlatia.CoBrickWrappers.ThreadGuarding
{
    /// <summary>
    /// Wrapper around one native CANopen Node. Every call into it runs inside
    /// CoBrickThread.ExecuteWithLock, so access from different threads is serialized.
    /// </summary>
    public class GuardedNode : GuardedProcess
    {
        /// <summary>
        /// ref to the mapped co-bric object
        /// </summary>
        private Node m_Node = null;

        /// <summary>
        /// an enum class - represent what kind of event it is first beginning so it can be reseted upon the real entiy established.
        /// </summary>
        private eEventKind m_EventKind;

        /// <summary>
        /// a hook to the surface obect for event monitoring
        /// </summary>
        public event System.EventHandler<Ixxat.BrickInterop.CanOpen.ProgressEventArgs> GetObjectListProgress;

        /// <summary>
        /// provide event kind
        /// </summary>
        public eEventKind EventKind
        {
            get
            {
                return m_EventKind;
            }
        }

        /// <summary>
        /// constructor for the guarded class
        /// </summary>
        /// <param name="pNode">the mapped CoBric object</param>
        public GuardedNode(Node pNode)
        {
            //
            // Save the co-bric node for the next operation
            //
            m_Node = pNode;
            //
            // hook to the system events for retreive/anchoring event kinds
            m_Node.GetObjectListProgress += new System.EventHandler<ProgressEventArgs>(OnGetObjectListProgress);
        }

        /// <summary>
        /// anchor the event kind and pass the progress on to the surface object
        /// </summary>
        private void OnGetObjectListProgress(object sender, ProgressEventArgs e)
        {
            // The first progress callback marks the event kind as ObjectList. Before any callback,
            // EventKind holds the enum's default value.
            m_EventKind = eEventKind.ObjectList;
            // Raising with no subscribers would throw, hence the null check.
            if (GetObjectListProgress != null)
            {
                GetObjectListProgress(this, e);
            }
        }

        //
        // Dispose(ptr) the device
        public void Dispose()
        {
            // m_Node is cleared after the locked dispose, so a second call does nothing. Any other
            // method called after Dispose dereferences null.
            if (m_Node != null)
            {
                ProcessFunc func = null;
                if (func == null)
                {
                    func = (() =>
                    {
                        m_Node.Dispose();
                    });
                }
                CoBrickThread.ExecuteWithLock(func);
                m_Node = null;
            }
        }

        /// <summary>
        /// Queries information about a device.
        ///  </summary>
        /// <param name="aDevInfoKind">Specifies the kind of information that the method returns. For more information about the available kinds of information, see the DeviceInfoKind type description.</param>
        /// <param name="aInfo">Returns the device information that is specified by <paramref name="aDevInfoKind"/>.</param>
        public void GetDeviceInfo(Ixxat.BrickInterop.CanOpen.DeviceInfoKind aDevInfoKind, out object aInfo)
        {
            // The lambda cannot capture an out parameter, so the result goes through the local
            // variant. The finally block copies it out even when the locked call throws, in which
            // case the caller still sees null.
            ProcessFunc func = null;
            object variant = null;
            try
            {
                if (func == null)
                {
                    func = (() =>
                    {
                        m_Node.GetDeviceInfo(aDevInfoKind, out variant);
                    });
                }
                CoBrickThread.ExecuteWithLock(func);
            }
            finally
            {
                aInfo = variant;
            }
        }
        /// <summary>
        /// Queries specific information about a CANopen object.
        /// </summary>
        /// <param name="aObject">Specifies the index and the subindex of the queried CANopen object.</param>
        /// <param name="aObjInfoKind">Specifies the kind of information that the method returns. For more information about the available kinds of information, see the <see cref="ObjectInfoKind"/> type description.</param>
        /// <param name="aInfo">Returns the object information that is specified by <paramref name="aObjInfoKind"/>.</param>
        public void GetObjectInfo(Ixxat.BrickInterop.CanOpen.ObjectIndex aObject, Ixxat.BrickInterop.CanOpen.ObjectInfoKind aObjInfoKind, out object aInfo)
        {
            // Same pattern as GetDeviceInfo: the local captures the result, and the finally block
            // copies it out.
            ProcessFunc func = null;
            object variant = null;
            try
            {
                if (func == null)
                {
                    func = (() =>
                    {
                        m_Node.GetObjectInfo(aObject, aObjInfoKind, out variant);
                    });
                }
                CoBrickThread.ExecuteWithLock(func);
            }
            finally
            {
                aInfo = variant;
            }
        }
        /// <summary>
        /// Queries the layout of a CANopen object.
        /// </summary>
        /// <param name="aObject">Specifies the index and the subindex of the queried CANopen object.</param>
        /// <param name="aLayout">Returns the object layout that describes the data layout within a CANopen object.</param>
        public void GetObjectLayout(Ixxat.BrickInterop.CanOpen.ObjectIndex aObject, out object aLayout)
        {
            // Same pattern: the result is null if the native call fails.
            ProcessFunc func = null;
            object variant = null;
            try
            {
                if (func == null)
                {
                    func = (() =>
                    {
                        m_Node.GetObjectLayout(aObject, out variant);
                    });
                }
                CoBrickThread.ExecuteWithLock(func);
            }
            finally
            {
                aLayout = variant;
            }
        }
        /// <summary>
        /// Queries a list of all supported objects of a CANopen device.
        /// </summary>
        /// <param name="aObjectKindFilter">Specifies that only the objects of the specified kinds are returned.</param>
        /// <param name="aAttributeFilter">Specifies that only the objects with the specified attributes are returned.</param>
        /// <param name="pavObjects">Returns a list of the queried CANopen objects. Each array element is a data structure that describes the index and the subindex of the CANopen object. To access an array element, iterate through the array. The Array class provides a number of methods to iterate through arrays.</param>
        public void GetObjectList(Ixxat.BrickInterop.CanOpen.ObjectKind aObjectKindFilter, Ixxat.BrickInterop.CanOpen.AttributeKind aAttributeFilter, out object pavObjects)
        {
            // Same pattern. The returned object is the native array of object indexes and is not
            // converted here.
            ProcessFunc func = null;
            object variant = null;
            try
            {
                if (func == null)
                {
                    func = (() =>
                    {
                        m_Node.GetObjectList(aObjectKindFilter, aAttributeFilter, out variant);
                    });
                }
                CoBrickThread.ExecuteWithLock(func);
            }
            finally
            {
                pavObjects = variant;
            }
        }
        /// <summary>
        /// Queries the value of a CANopen object.
        /// </summary>
        /// <param name="aObject">Specifies the index and the subindex of the queried object.</param>
        /// <param name="aValue">Returns the object value that is stored in the CANopen device.</param>
        public void GetObjectValue(Ixxat.BrickInterop.CanOpen.ObjectIndex aObject, out string aValue)
        {
            // Same pattern, with a string result.
            ProcessFunc func = null;
            string variant = null;
            try
            {
                if (func == null)
                {
                    func = (() =>
                    {
                        m_Node.GetObjectValue(aObject, out variant);
                    });
                }
                CoBrickThread.ExecuteWithLock(func);
            }
            finally
            {
                aValue = variant;
            }
        }
        /// <summary>
        /// Queries the communication parameters of a PDO for a PDO service channel (PSC).
        /// </summary>
        /// <param name="aPDO">Specifies the index and subindex values of the PDO for which the communication parameters are queried.</param>
        public void GetPdo(ref object aPDO)
        {
            // A ref parameter cannot be captured either, so a local copy goes in and out. Unlike
            // the other getters, nothing is copied back if the call throws, so aPDO keeps its
            // input value.
            object variant = aPDO;
            CoBrickThread.ExecuteWithLock(() => m_Node.GetPdo(ref variant));
            aPDO = variant;
        }
        /// <summary>
        /// Queries the layout of a process data object (PDO).
        /// </summary>
        /// <param name="aPDO">Specifies a PDO that is managed by a PDO service channel (PSC).</param>
        /// <param name="aLayout">Returns the PDO layout that describes the data layout within a PDO.</param>
        public void GetPdoLayout(Ixxat.BrickInterop.CanOpen.PdoInfo aPDO, out object aLayout)
        {
            // Same out-through-local pattern as the other getters.
            ProcessFunc func = null;
            object variant = null;
            try
            {
                if (func == null)
                {
                    func = (() =>
                    {
                        m_Node.GetPdoLayout(aPDO, out variant);
                    });
                }
                CoBrickThread.ExecuteWithLock(func);
            }
            finally
            {
                aLayout = variant;
            }
        }
        /// <summary>
        /// Queries the list of PDOs that are managed by a PDO service channel (PSC).
        /// </summary>
        /// <param name="pavPdoList">Returns a list of PDOs that are managed by the PDO service channel. Each array element is a data structure that describes the index and the subindex of a PDO. To access an array element, iterate through the array. The Array class provides a number of methods to iterate through arrays.</param>
        public void GetPdoList(out object pavPdoList)
        {
            // Same pattern; the result is the native PDO list.
            ProcessFunc func = null;
            object variant = null;
            try
            {
                if (func == null)
                {
                    func = (() =>
                    {
                        m_Node.GetPdoList(out variant);
                    });
                }
                CoBrickThread.ExecuteWithLock(func);
            }
            finally
            {
                pavPdoList = variant;
            }
        }
        /// <summary>
        /// Queries the object mapping of a process data object (PDO).
        /// </summary>
        /// <param name="aPDO">Specifies the index and subindex of the PDO for which the object mapping is queried.</param>
        /// <param name="pavMapping">Returns the objects that are specified in the object mapping. Each array element is a data structure that describes the index and the subindex of an object. To access an array element, iterate through the array. The Array class provides a number of methods to iterate through arrays.</param>
        public void GetPdoMapping(Ixxat.BrickInterop.CanOpen.PdoInfo aPDO, out object pavMapping)
        {
            // Same pattern; the result is the native mapping array.
            ProcessFunc func = null;
            object variant = null;
            try
            {
                if (func == null)
                {
                    func = (() =>
                    {
                        m_Node.GetPdoMapping(aPDO, out variant);
                    });
                }
                CoBrickThread.ExecuteWithLock(func);
            }
            finally
            {
                pavMapping = variant;
            }
        }
        /// <summary>
        /// Imports a DCF file into the native CANopen object dictionary of the device.
        /// </summary>
        /// <param name="aDCFFilenamePath">Specifies the name of the DCF file.</param>
        /// <param name="aErrors">Returns the errors that were encountered filtering or converting the DCF file.</param>
        public void ImportDCF(string aDCFFilenamePath, out Ixxat.BrickInterop.CanOpen.ErrorList aErrors)
        {
            // Same pattern. The error list is null if the import throws before returning it.
            ProcessFunc func = null;
            Ixxat.BrickInterop.CanOpen.ErrorList variant = null;
            try
            {
                if (func == null)
                {
                    func = (() =>
                    {
                        m_Node.ImportDCF(aDCFFilenamePath, out variant);
                    });
                }
                CoBrickThread.ExecuteWithLock(func);
            }
            finally
            {
                aErrors = variant;
            }
        }
        /// <summary>
        /// Frees the CANopen object memory of a device.
        /// </summary>
        ///<param name="aObject">Specifies the index and the subindex of the CANopen object.</param>
        public void ResetObjectValue(Ixxat.BrickInterop.CanOpen.ObjectIndex aObject)
        {
            // Setters and resets need no result, so the call runs directly under the lock. Native
            // exceptions pass straight to the caller.
            CoBrickThread.ExecuteWithLock(() => m_Node.ResetObjectValue(aObject));
        }
        /// <summary>
        /// Resets the communication parameters that are specified in a PDO instance.
        /// </summary>
        /// <param name="aPDO">Specifies the index and the subindex of the PDO that is managed by a PDO service channel (PSC).</param>
        public void ResetPdo(Ixxat.BrickInterop.CanOpen.PdoCommPar aPDO)
        {
            CoBrickThread.ExecuteWithLock(() => m_Node.ResetPdo(aPDO));
        }
        /// <summary>
        /// Resets a PDO mapping.
        /// </summary>
        /// <param name="aPDO">Specifies the index and the subindex of the PDO that is managed by a PDO service channel (PSC).</param>
        public void ResetPdoMapping(Ixxat.BrickInterop.CanOpen.PdoCommPar aPDO)
        {
            CoBrickThread.ExecuteWithLock(() => m_Node.ResetPdoMapping(aPDO));
        }
        /// <summary>
        /// Sets device information.
        /// </summary>
        /// <param name="aDevInfoKind">Specifies the kind of information that the method returns. For more information about the available kinds of information, see the <see cref="DeviceInfoKind"/> type description.</param>
        /// <param name="aInfo"> Returns the device information that is specified by <paramref name="aDevInfoKind"/>.</param>
        public void SetDeviceInfo(Ixxat.BrickInterop.CanOpen.DeviceInfoKind aDevInfoKind, object aInfo)
        {
            CoBrickThread.ExecuteWithLock(() => m_Node.SetDeviceInfo(aDevInfoKind, aInfo));
        }
        /// <summary>
        /// Sets object information.
        /// </summary>
        /// <param name="aObject">Specifies the index and the subindex of the queried CANopen object.</param>
        /// <param name="aObjInfoKind">Specifies the kind of information that the method sets. For more information about the available kinds of information, see the <see cref="ObjectInfoKind"/> type description.</param>
        /// <param name="aInfo">Specifies the value of the <paramref name="aObjInfoKind"/>.</param>
        public void SetObjectInfo(Ixxat.BrickInterop.CanOpen.ObjectIndex aObject, Ixxat.BrickInterop.CanOpen.ObjectInfoKind aObjInfoKind, object aInfo)
        {
            CoBrickThread.ExecuteWithLock(() => m_Node.SetObjectInfo(aObject, aObjInfoKind, aInfo));
        }
        /// <summary>
        /// Sets the value of a standard CANopen object.
        /// </summary>
        /// <param name="aObject">Specifies the index and the subindex of the standard CANopen object.</param>
        /// <param name="aValue">Specifies the new value of the object as a formatted string.</param>
        public void SetObjectValue(Ixxat.BrickInterop.CanOpen.ObjectIndex aObject, string aValue)
        {
            CoBrickThread.ExecuteWithLock(() => m_Node.SetObjectValue(aObject, aValue));
        }
        /// <summary>
        /// Sets the value of a standard CANopen object as an UNSIGNED32 value.
        /// </summary>
        /// <param name="aObject">Specifies the index and subindex of the standard CANopen object.</param>
        /// <param name="aValue">Specifies the new value of the object.</param>
        public void SetObjectValui(Ixxat.BrickInterop.CanOpen.ObjectIndex aObject, uint aValue)
        {
            CoBrickThread.ExecuteWithLock(() => m_Node.SetObjectValui(aObject, aValue));
        }
        /// <summary>
        /// Sets the communication parameters of a PDO for a PDO service channel (PSC).
        /// </summary>
        /// <param name="aPDO">Specifies the index and subindex of the PDO for which the communication parameters are set.</param>
        public void SetPdo(Ixxat.BrickInterop.CanOpen.PdoCommPar aPDO)
        {
            CoBrickThread.ExecuteWithLock(() => m_Node.SetPdo(aPDO));
        }
        /// <summary>
        /// Sets the object mapping of a PDO.
        /// </summary>
        /// <param name="aPDO">Specifies the index of the PDO for which the object mapping is set.</param>
        /// <param name="pavMapping">Specifies an array of map objects. Each array element is a data structure that describes the index and the subindex of an object. To access an array element, iterate through the array. The Array class provides a number of methods to iterate through arrays.</param>
        public void SetPdoMapping(Ixxat.BrickInterop.CanOpen.PdoInfo aPDO, ObjectIndex[] pavMapping)
        {
            // The array is passed by reference into the locked call, so the caller must not change
            // it while the call is running.
            CoBrickThread.ExecuteWithLock(() => m_Node.SetPdoMapping(aPDO, pavMapping));
        }
    }
}
