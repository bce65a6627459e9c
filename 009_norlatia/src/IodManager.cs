/*
 * Connects a CANopen project to the host's I/O driver framework through a four-level tree:
 * project, node, PDO and terminal. The constructor loads localized level names and tree images and
 * starts the CoBrick thread and error translator. It then tries to build the ProjectWrapper; if
 * that throws, m_CANopenProject stays null, and several entry points then return false or null or
 * show an ErrorPanel. Configuration comes in through SetConfigData: m_LGIOCFG extracts the DCF and
 * the communication parameters, these are pushed into the project, the DCF is uploaded and the
 * tree is reloaded. GetConfigData returns the bytes held by that same m_LGIOCFG. The resource lock
 * taken at the end of the constructor is released in DisposeDriver, which also disposes the
 * project.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using BradeVel.IODriver.Library;
using Ixxat.BrickInterop.CanOpen;
using norlatia.CoBrickWrappers.CoBrickNode;
using norlatia.CoBrickWrappers.ConfigGUI.Overview;
using norlatia.IOWindowItems;
using norlatia.Misc;

namespace norlatia
{
    /// <summary>
    /// I/O driver manager for the CANopen network
    /// </summary>
    public class IodManager : IodManagerBase
    {
        /// <summary>
        /// Sizes DRV_LVL_NAME and is returned by LevelCount, so it must stay equal to the number of
        /// eLevel values (0 to 3).
        /// </summary>
        private const int       LVL_COUNT       = 4;
        /// <summary>
        /// Returned by _GetDriverTypeID and cast to byte for the driver identity, so it has to stay
        /// within 0..255.
        /// </summary>
        private const int       DRV_TYPE        = 133;
        private const string    MAKER_NAME      = "DIGITAL";
        private const string    MAKER_CODE      = "811110";
        private const long      SUPPORT_TYPE    = 3L;
        /// <summary>
        /// GetExtenalIoBoardID returns this value whatever baseboard ID or machine type is passed
        /// in.
        /// </summary>
        private const int       EX_IO_BOARD_ID  = 18;
        private const string    DRV_NAME        = "NORLATIA_DriverName";
        /// <summary>
        /// Child count reported by GetChildrenCount when the entry at the requested level is not an
        /// IODNodeBase.
        /// </summary>
        private const int       DEF_TRM_CHILDS  = 0;

        /// <summary>
        /// Null when the constructor failed to build the project or after DisposeDriver. Most
        /// methods check for null before using it.
        /// </summary>
        private ProjectWrapper  m_CANopenProject;
        /// <summary>
        /// Created in ShowDriverSetup and set back to null in Clear; Clear uses it to tell whether
        /// the setup page is shown.
        /// </summary>
        private OverviewPanel   m_SetupPage;
        private IOTreeNode      rootNode;
        /// <summary>
        /// Host control passed to ShowDriverSetup. It receives either the OverviewPanel or an
        /// ErrorPanel, and Clear removes all of its controls.
        /// </summary>
        private Control         gtabPage;
        /// <summary>
        /// Indexed by position in GetImage: 0 driver, 1 module, 2 plus (output PDO), 3 minus (input
        /// PDO), 4 caution, 5 terminal, 6 to 10 bit, byte, word, dword and long terminals.
        /// </summary>
        private Image[]         images;
        public ResourceManager  m_rm;
        private string          m_ConfigFilename;
        /// <summary>
        /// Filled by the constructor from resource keys Level0Name to Level3Name and returned by
        /// GetLevelName.
        /// </summary>
        private string[]        DRV_LVL_NAME    = new string[LVL_COUNT];
        /// <summary>
        /// Shared with the OverviewPanel through p_LGIOCFG. It builds and parses the configuration
        /// bytes and holds the extracted communication parameters.
        /// </summary>
        private LGIOCFG         m_LGIOCFG       = new LGIOCFG();
        /// <summary>
        /// Locked at the end of the constructor and released in DisposeDriver, so the two calls
        /// form a pair for each manager instance.
        /// </summary>
        public norlatia.CoBrickWrappers.CatalogEditor.ResourceLocker m_ResourceLock =
            new norlatia.CoBrickWrappers.CatalogEditor.ResourceLocker("Peltetro.Europe.CANopen.NORLATIA.Editor.Catalog.Step5");

        /// <summary>
        /// Konstruktor
        /// </summary>
        public IodManager()
        {
            Assembly assembly       = Assembly.GetExecutingAssembly();
            // Builds the resource base name from the assembly name; an assembly named norlatia
            // gives "norlatia.Misc.StringTbl".
            string   strBaseName    = string.Format("{0}.Misc.StringTbl", assembly.GetName().Name);
            m_rm    = new ResourceManager(strBaseName, assembly);
            // Reads "Level0Name" through "Level3Name"; a missing key leaves that entry null.
            for (int i = 0; i < LVL_COUNT; i++) DRV_LVL_NAME[i] = m_rm.GetString("Level" + i + "Name");
            // The order of these images fixes the indices used by GetImage, so inserting or
            // reordering entries changes which picture each tree level shows.
            images  = new Image[]
                {
                    LoadImage("norlatia.Images.driver.bmp"),
                    LoadImage("norlatia.Images.module.bmp"),
                    LoadImage("norlatia.Images.PLUS.BMP"),
                    LoadImage("norlatia.Images.MINUS.BMP"),
                    LoadImage("norlatia.Images.caution.bmp"),
                    LoadImage("norlatia.Images.terminal.bmp"),
                    LoadImage("norlatia.Images.bit_terminal.bmp"),
                    LoadImage("norlatia.Images.byte_terminal.bmp"),
                    LoadImage("norlatia.Images.word_terminal.bmp"),
                    LoadImage("norlatia.Images.dword_terminal.bmp"),
                    LoadImage("norlatia.Images.long_terminal.bmp"),
                };
            // The CoBrick thread and the error translator are initialized before ProjectWrapper is
            // created, because that construction may need them.
            norlatia.CoBrickWrappers.ThreadGuarding.CoBrickThread.InitCoBrickThread();
            norlatia.CoBrickWrappers.Misc.ErrorTranslator.Initialize();
            try
            {
                m_CANopenProject    = new ProjectWrapper(this);
                // The configuration filename keeps only the file name part of the project's DCF
                // path, for example "a.dcf" from a full directory path.
                ConfigFilename      = Path.GetFileName(m_CANopenProject.p_DCF_Path);
            }
            catch (Exception)
            {
                // Failure is swallowed here. A null project makes ShowDriverSetup show an
                // ErrorPanel and makes the data methods return null or false.
                m_CANopenProject    = null;
            }
            norlatia.Exceptions.ExceptionLogger.Initialize();
            // Taken after the project attempt, so the lock is held even when the project could not
            // be built.
            m_ResourceLock.Lock();
        }
        private Image LoadImage(string name)
        {
            // Reads an embedded manifest resource from this type's assembly. The name must match
            // the embedded resource name exactly, including its case.
            Assembly assembly = Assembly.GetAssembly(GetType());
            return Image.FromStream(assembly.GetManifestResourceStream(name));
        }
        /// <summary>
        /// Static so the host can get the localized driver name without an instance. It builds its
        /// own ResourceManager with the same base name as the constructor.
        /// </summary>
        public static string _GetDriverName(CultureInfo ci)
        {
            Assembly        assembly    = Assembly.GetExecutingAssembly();
            string          strBaseName = string.Format("{0}.Misc.StringTbl", assembly.GetName().Name);
            ResourceManager rm          = new ResourceManager(strBaseName, assembly);
            return rm.GetString(DRV_NAME, ci);
        }
        public override string GetDriverName(CultureInfo ci)
        {
            return _GetDriverName(ci);
        }
        public static byte _GetDriverTypeID()
        {
            return DRV_TYPE;
        }
        public static IODriverIdentity _GetDriverIdentity()
        {
            // The flag and support type are passed through unchanged; the type ID is narrowed to
            // byte.
            return new IODriverIdentity((byte)DRV_TYPE, MAKER_NAME, true, MAKER_CODE, SUPPORT_TYPE);
        }
        public override IODriverIdentity GetDriverIdentity()
        {
            return _GetDriverIdentity();
        }
        public override int LevelCount
        {
            get { return LVL_COUNT; }
        }
        public override int GetChildrenCount(int level, IONodeData[] chainOfData)
        {
            // chainOfData holds the data for each level from the root down to the queried level,
            // so index level is the node itself.
            IODNodeBase node = chainOfData[level] as IODNodeBase;
            if (node != null)
            {
                return node.ChildrenCount;
            }
            return DEF_TRM_CHILDS;
        }
        /// <summary>
        /// Creates an empty node of the class that belongs to the level (IODRoot, IODSlave, IODPDO,
        /// IODTerminal) and links it back to this manager.
        /// </summary>
        public override IONodeData CreateNodeData(int level, int index)
        {
            IODNodeBase node;
            switch ((eLevel)level)
            {
                case eLevel.eLvlProject:
                    node = new IODRoot(index);
                    break;
                case eLevel.eLvlNode:
                    node = new IODSlave(index);
                    break;
                case eLevel.eLvlPDO:
                    node = new IODPDO(index);
                    break;
                case eLevel.eLvlNWV:
                    node = new IODTerminal(index);
                    break;
                default:
                    node = null;
                    break;
            }
            node.m_Manager = this;
            return node;
        }
        /// <summary>
        /// Rebuilds a node from stored bytes through the project lookup. Any exception, or a
        /// missing project, gives null instead of a node.
        /// </summary>
        public override IONodeData CreateNodeData(int level, int index, byte[] bytes)
        {
            if (m_CANopenProject == null)
            {
                return null;
            }
            try
            {
                IODNodeBase node = m_CANopenProject.LookupFromBytes(bytes, level, index);
                node.m_Manager = this;
                return node;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// At project level it creates a fresh project and a default CDCF, rebuilds m_LGIOCFG's
        /// config data and binds the root node. Lower levels only look up the node. Failures are
        /// alerted, logged and returned as false.
        /// </summary>
        public override bool SetDefaultToNode(int level, IONodeData[] chainOfData, int index)
        {
            if (m_CANopenProject == null)
            {
                return false;
            }
            bool bResult;
            switch ((eLevel)level)
            {
                case eLevel.eLvlProject:
                    try
                    {
                        IODNodeBase node = chainOfData[level] as IODNodeBase;
                        m_CANopenProject.CreateProject();
                        m_CANopenProject.CreateDefaultCDCF();
                        // Config data is built after the default CDCF exists, so the stored bytes
                        // reflect the newly created project.
                        m_LGIOCFG.MakeConfigData(m_CANopenProject);
                        node.InitByConfigToolNode(m_CANopenProject);
                        m_CANopenProject.Lookup(level, chainOfData, index);
                        bResult = true;
                    }
                    catch (Exception ex)
                    {
                        Utility.Alert(ex);
                        norlatia.Exceptions.ExceptionLogger.Log(ex);
                        bResult = false;
                    }
                    break;
                case eLevel.eLvlNode:
                case eLevel.eLvlPDO:
                case eLevel.eLvlNWV:
                    try
                    {
                        m_CANopenProject.Lookup(level, chainOfData, index);
                        bResult = true;
                    }
                    catch (Exception ex)
                    {
                        Utility.Alert(ex);
                        norlatia.Exceptions.ExceptionLogger.Log(ex);
                        bResult = false;
                    }
                    break;
                default:
                    return false;
            }
            return bResult;
        }
        /// <summary>
        /// A null rootNode throws. The project's tree root is set before the OverviewPanel is
        /// initialized. If the project is missing or initialization throws, an ErrorPanel is shown
        /// and false is returned.
        /// </summary>
        public override bool ShowDriverSetup(Control parentControl, IOTreeNode rootNode)
        {
            if (rootNode == null)
            {
                throw new Exception(StringTbl.NORLATIA_RootNodeNullErr);
            }
            gtabPage        = parentControl;
            this.rootNode   = rootNode;
            if (m_CANopenProject == null)
            {
                gtabPage.Controls.Add(new ErrorPanel());
                return false;
            }
            m_SetupPage             = new OverviewPanel();
            m_SetupPage.Project     = m_CANopenProject;
            m_SetupPage.RootNode    = rootNode;
            m_SetupPage.Manager     = this;
            m_SetupPage.p_LGIOCFG   = m_LGIOCFG;
            try
            {
                m_CANopenProject.SetIOTreeRoot(rootNode);
                m_SetupPage.Initialize();
            }
            catch (Exception)
            {
                gtabPage.Controls.Add(new ErrorPanel());
                return false;
            }
            gtabPage.Controls.Add(m_SetupPage);
            return true;
        }
        /// <summary>
        /// Recreates the project only when the wrapper exists but has lost its project, and rebinds
        /// the driver's tree root node to it.
        /// </summary>
        public override void Reload(int drvid)
        {
            if (m_CANopenProject != null && m_CANopenProject.p_Project == null)
            {
                m_CANopenProject.CreateProject();
                IODNodeBase node = base.NeedToGetIOTree(drvid).Data as IODNodeBase;
                node.InitByConfigToolNode(m_CANopenProject);
            }
        }
        public override bool Clear()
        {
            if (m_SetupPage != null)
            {
                // Removes every control of the host container, not only the setup page.
                gtabPage.Controls.Clear();
                m_SetupPage = null;
            }
            return true;
        }
        public override string GetCaption(int level, IONodeData[] chainOfData, IodManagerBase.CaptionType type)
        {
            switch ((eLevel)level)
            {
                case eLevel.eLvlProject:
                case eLevel.eLvlNode:
                case eLevel.eLvlPDO:
                case eLevel.eLvlNWV:
                    return (chainOfData[level] as IODNodeBase).GetCaption(type);
                default:
                    return string.Empty;
            }
        }
        /// <summary>
        /// Only terminals at level 3 have an address. They are given the root entry's ID,
        /// chainOfData[0].ID. Other levels get an empty string.
        /// </summary>
        public override string GetIECAddress(int level, IONodeData[] chainOfData)
        {
            if (level == 3)
            {
                if (chainOfData.Length < 4)
                {
                    throw new ApplicationException(string.Format(StringTbl.NORLATIA_ArrayRangeErr, level + 1));
                }
                IODTerminal terminal = chainOfData[3] as IODTerminal;
                if (terminal != null)
                {
                    return terminal.GetIECAddress(chainOfData[0].ID);
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// At level 2, an input PDO (bIsInNotOut true) shows images[3] and an output PDO shows
        /// images[2]. A node without a PDOWrapper shows the caution image.
        /// </summary>
        public override Image GetImage(int level, IONodeData[] chainOfData)
        {
            if (level == 2)
            {
                IODNodeBase node = chainOfData[2] as IODNodeBase;
                PDOWrapper  pdo  = node.p_ConfigToolNode as PDOWrapper;
                if (pdo != null)
                {
                    if (pdo.p_PDOInfo.bIsInNotOut)
                    {
                        return images[3];
                    }
                    return images[2];
                }
                return images[4];
            }
            if (level == 3)
            {
                IODTerminal terminal    = chainOfData[3] as IODTerminal;
                CanTerminal canTerminal = terminal.p_ConfigToolNode as CanTerminal;
                if (canTerminal != null)
                {
                    // Picks the image from the terminal's presentation. A presentation not listed
                    // here, or a config node that is not a CanTerminal, falls through to the
                    // caution image.
                    switch (canTerminal.p_Presentation)
                    {
                        case ObjectPresentation.eBit:
                            return images[6];
                        case ObjectPresentation.eByte:
                            return images[7];
                        case ObjectPresentation.eWord:
                            return images[8];
                        case ObjectPresentation.eDWord:
                            return images[9];
                        case ObjectPresentation.eULONG:
                            return images[10];
                    }
                }
                return images[4];
            }
            // Levels 0 and 1 map directly to the driver and module images.
            return images[level];
        }
        /// <summary>
        /// Only level 3 has a terminal type. For other levels both outputs are set to their default
        /// values and false is returned.
        /// </summary>
        public override bool GetTerminalType(int level, IONodeData[] chainOfData, out eIoVarType vartype, out eIoInOutType iotype)
        {
            if (level == 3)
            {
                if (chainOfData.Length < 4)
                {
                    throw new ApplicationException(string.Format(StringTbl.NORLATIA_ArrayRangeErr, level + 1));
                }
                vartype = (chainOfData[level] as IODTerminal).VarType;
                iotype  = (chainOfData[level] as IODTerminal).IoType;
                return true;
            }
            vartype = default(eIoVarType);
            iotype  = default(eIoInOutType);
            return false;
        }
        /// <summary>
        /// Temporarily switches StringTbl.Culture to ci so the instruction descriptions are read in
        /// that language, then restores the previous culture.
        /// </summary>
        public static IODriverInstructionInfo[] GetInstructionInfo(CultureInfo ci)
        {
            IODriverInstructionInfo[] infos = new IODriverInstructionInfo[4];
            CultureInfo oldCulture = StringTbl.Culture;
            StringTbl.Culture = ci;
            infos[0] = new IODriverInstructionInfo("SDOR", StringTbl.Inst_SDOR, 5, 3, 1, 1, 1);
            infos[1] = new IODriverInstructionInfo("SDOW", StringTbl.Inst_SDOW, 5, 3, 1, 1, 2);
            infos[2] = new IODriverInstructionInfo("DGMT", StringTbl.Inst_DGMT, 0, 0, 2, 2, 3);
            infos[3] = new IODriverInstructionInfo("DGSL", StringTbl.Inst_DGSL, 1, 1, 1, 1, 4);
            StringTbl.Culture = oldCulture;
            return infos;
        }
        /// <summary>
        /// Needs both a project and a bound root node. It parses the DCF from data, copies the
        /// baudrate, heartbeat and sync values into the project, then uploads the DCF with the
        /// key-to-node-ID map and reloads the tree with the resulting error info.
        /// </summary>
        public override bool SetConfigData(byte[] data)
        {
            if (m_CANopenProject == null)
            {
                return false;
            }
            if (m_CANopenProject.p_IODNodeData == null)
            {
                return false;
            }
            try
            {
                m_LGIOCFG.ExtractDCF(data, m_CANopenProject);
                ProjectInfoHeartbeat heartbeatPar;
                heartbeatPar.dwHeartbeatInterval    = m_LGIOCFG.p_CommPar.dwHeartbeatInterval;
                ProjectInfoBaudrate baudratePar;
                baudratePar.wBaudrate               = m_LGIOCFG.p_CommPar.wBaudrate;
                ProjectInfoSync syncPar;
                syncPar.dwSyncPeriod                = m_LGIOCFG.p_CommPar.dwSyncPeriod;
                syncPar.dwMinCycletime              = m_LGIOCFG.p_CommPar.dwMinCycletime;
                m_CANopenProject.p_BaudratePar          = baudratePar;
                m_CANopenProject.p_HeartBeatPar         = heartbeatPar;
                m_CANopenProject.p_SyncPar              = syncPar;
                m_CANopenProject.p_OriginalKeyToNodeId  = m_LGIOCFG.p_KeyNodeIDs;
                norlatia.CoBrickWrappers.Misc.ErrorInfoCoBricks errorInfo = m_CANopenProject.UploadDCF(m_LGIOCFG.p_KeyNodeIDs);
                m_CANopenProject.ReloadChildren(NeedToGetIOTree(), errorInfo);
                return true;
            }
            catch (Exception ex)
            {
                Utility.Alert(ex);
                norlatia.Exceptions.ExceptionLogger.Log(ex);
            }
            // Reached only after an exception. The driver is disposed, which drops the project and
            // releases the resource lock.
            DisposeDriver();
            return false;
        }
        public override byte[] GetConfigData()
        {
            return m_LGIOCFG.p_CfgData;
        }
        public override string ConfigFilename
        {
            get { return m_ConfigFilename; }
            set { m_ConfigFilename = value; }
        }
        public override void Validate()
        {
        }
        public override void CancelEditing()
        {
        }
        /// <summary>
        /// Disposes the project and sets it to null, then runs the base disposal and releases the
        /// lock. Errors are alerted and logged rather than thrown.
        /// </summary>
        public override void DisposeDriver()
        {
            try
            {
                if (m_CANopenProject != null)
                {
                    m_CANopenProject.Dispose();
                    m_CANopenProject = null;
                }
                base.DisposeDriver();
                m_ResourceLock.Release();
            }
            catch (Exception ex)
            {
                Utility.Alert(ex);
                norlatia.Exceptions.ExceptionLogger.Log(ex);
            }
        }
        /// <summary>
        /// Returns the host tree node for the project's root data ID, or null when there is no
        /// project or no bound root node.
        /// </summary>
        public IOTreeNode NeedToGetIOTree()
        {
            if (m_CANopenProject == null)
            {
                return null;
            }
            if (m_CANopenProject.p_IODNodeData == null)
            {
                return null;
            }
            return base.NeedToGetIOTree(m_CANopenProject.p_IODNodeData.ID);
        }
        public override string GetLevelName(int level)
        {
            switch ((eLevel)level)
            {
                case eLevel.eLvlProject:
                case eLevel.eLvlNode:
                case eLevel.eLvlPDO:
                case eLevel.eLvlNWV:
                    return DRV_LVL_NAME[level];
                default:
                    return string.Empty;
            }
        }
        /// <summary>
        /// Delegates the check to the node at the given level, which returns an error ID that
        /// GetErrorString can translate.
        /// </summary>
        public override int CheckError(int level, IONodeData[] chainOfData, eIoVarType vartype, eIoInOutType iotype, int numberOfArrayElements)
        {
            IODNodeBase node = chainOfData[level] as IODNodeBase;
            return node.Check(vartype, iotype, numberOfArrayElements);
        }
        public override string GetErrorString(int errorid, CultureInfo ci)
        {
            CultureInfo oldCulture = StringTbl.Culture;
            StringTbl.Culture = ci;
            // Array position is the error ID: 0 means no error, 1 to 5 are the type and direction
            // mismatches.
            string[] astrErrors = new string[]
                {
                    StringTbl.ERR_IO_NO_ERR,
                    StringTbl.ERR_VAR_TYPE_BIT,
                    StringTbl.ERR_VAR_TYPE_INT,
                    StringTbl.ERR_IO_TYPE_IN,
                    StringTbl.ERR_IO_TYPE_OUT,
                    StringTbl.ERR_VAR_TYPE_ARY,
                };
            StringTbl.Culture = oldCulture;
            return astrErrors[errorid];
        }
        public override DialogResult AboutDialog(IWin32Window owner)
        {
            return MessageBox.Show(owner, StringTbl.NORLATIA_ABOUT, StringTbl.NORLATIA_DriverName, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
        }
        /// <summary>
        /// Model changes are always accepted, and ChangeModel returns no new root node.
        /// </summary>
        public override bool SetModel(int baseboardID)
        {
            return true;
        }
        public override bool CanChangeModel(int baseboardID, IONodeData rootNode, IWin32Window owner, CultureInfo ci)
        {
            return true;
        }
        public override bool ChangeModel(int baseboardID, IONodeData oldRootNode, out IONodeData newRootNode)
        {
            newRootNode = null;
            return true;
        }
        public static bool _CheckDriver()
        {
            // Result comes entirely from IntegrityChecker.Check.
            IntegrityChecker checker = new IntegrityChecker();
            return checker.Check();
        }
        public override int GetExtenalIoBoardID(int baseboardID, long supportMachineType)
        {
            return EX_IO_BOARD_ID;
        }
        /// <summary>
        /// The values are the tree depths used as level and as the index into chainOfData
        /// throughout this class.
        /// </summary>
        public enum eLevel : int
        {
            eLvlProject = 0,
            eLvlNode    = 1,
            eLvlPDO     = 2,
            eLvlNWV     = 3,
        }
    }
}
