/*
 * Reads driver limits from ROC_ETIP.xml, looked for beside the assembly, when the object is
 * constructed, and falls back to built-in defaults. The constructor sets the defaults first, then
 * the loader deserializes the file into the nested settings class and copies each value only if it
 * lies in its allowed range. The three read-only properties expose the results, and the file is
 * not read again after construction.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace BradeVel.Drivers.ROC_ETIP
{
    /// <summary>
    /// Descriptive :
    ///    Used to read XML file information
    /// </summary>
    public class XMLFile
    {
        /// <summary>
        /// Constants
        /// </summary>
        private const UInt32 TAG_COUNT_DEFAULT = 65535;
        private const UInt32 TAG_COUNT_MIN = 1;
        private const UInt32 TAG_COUNT_MAX = 65535;

        private const UInt32 PLC_VERSION_MIN = 13;
        private const UInt32 PLC_VERSION_MAX = 17;
        private const UInt32 DEF_PLC_VERSION = 17;

        private const string XML_FILE_NAME = "ROC_ETIP.xml";

        /// <summary>
        /// Constructor
        /// </summary>
        public XMLFile()
        {
            m_MaxTagCount     = TAG_COUNT_DEFAULT;
            // Default of 524288 bytes is 512 * 1024; the XML value is given in kilobytes and
            // scaled to bytes when loaded.
            m_ulMaxEXTFileSize = 524288;
            m_ulDefPLCVersion  = DEF_PLC_VERSION;

            // Defaults must already be set here, because the loader only overwrites values that
            // pass their range checks; a missing or unreadable file leaves all defaults in place.
            GetEtherNetIPNativeSettings();
        }

        #region EtherNetIP Native Driver XML Settings File Functions 

        /// <summary>
        /// Retrieves the ROC_ETIP.xml file settings file
        /// </summary>
        private void GetEtherNetIPNativeSettings()
        {
            /// Work out the name of the ENIP file 
            System.Reflection.Assembly exe_assembly = System.Reflection.Assembly.GetAssembly(GetType());

            // Uses the folder of the assembly holding this class plus a separator, so the file is
            // found next to the driver rather than in the working directory.
            string file_name = String.Format("{0}{1}",
                Path.GetDirectoryName(exe_assembly.Location),
                Path.DirectorySeparatorChar);

            file_name += XML_FILE_NAME;

            /// does it exist, if so load the setting into the m_EthernNativeSettings to be returned later
            if (File.Exists(file_name))
            {
                FileStream fp;

                XmlSerializer ser = new XmlSerializer(typeof(CEtherNetIPNativeSettings));

                // The stream is opened outside the try block, so an error opening an existing file
                // propagates out of the constructor.
                fp = new FileStream(file_name, FileMode.Open, FileAccess.Read);

                CEtherNetIPNativeSettings EtherNetIPSettings;

                try
                {
                    XmlReaderSettings readerSettings = new XmlReaderSettings();
                    // With DTDs prohibited, a document containing a DTD makes Deserialize throw,
                    // which lands in the catch and keeps the defaults.
                    readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                    readerSettings.XmlResolver = null;
                    XmlReader reader = XmlReader.Create(fp, readerSettings);
                    EtherNetIPSettings = (CEtherNetIPNativeSettings)ser.Deserialize(reader);
                }
                catch
                {
                    // problem loading, means cant convert into native settings, so just exit
                    fp.Close();
                    // Returning here skips all range checks, so every property keeps its
                    // constructor default.
                    return;
                }

                fp.Close();

                // test it is ok
                /// Max Tag Count and EXT File Size
                if (EtherNetIPSettings.MaxTagCount >= TAG_COUNT_MIN && EtherNetIPSettings.MaxTagCount <= TAG_COUNT_MAX )
                {
                    // An element absent from the XML deserializes as 0, which fails the minimum of
                    // 1 and keeps the default 65535.
                    m_MaxTagCount = EtherNetIPSettings.MaxTagCount;
                }

                if (EtherNetIPSettings.MaxEXTFileSize >= 5 && EtherNetIPSettings.MaxEXTFileSize <= 1024 )
                {
                    // Accepted range is 5 to 1024 KB; for example 64 becomes 65536 bytes, and the
                    // maximum 1024 gives 1048576, which fits in UInt32.
                    m_ulMaxEXTFileSize = EtherNetIPSettings.MaxEXTFileSize * 1024;
                }

                // Only versions 13 to 17 are accepted; for example 12 is ignored and the default
                // 17 stays.
                if (EtherNetIPSettings.DefPLCVersion >= PLC_VERSION_MIN && EtherNetIPSettings.DefPLCVersion <= PLC_VERSION_MAX)
                {
                    m_ulDefPLCVersion = EtherNetIPSettings.DefPLCVersion;
                }
            }
        }
        #endregion

        #region Public Methods

        public UInt32 MaxTagCount
        {
            get
            {
                return m_MaxTagCount;
            }
        }

        /// <summary>
        /// Value is in bytes, not the kilobytes written in the XML file.
        /// </summary>
        public UInt32 MaxEXTFileSize
        {
            get
            {
                return (m_ulMaxEXTFileSize);
            }
        }

        public UInt32 DefaultPLCVersion
        {
            get
            {
                return (m_ulDefPLCVersion);
            }
        }

        #endregion

        #region Serialized Classes
        //
        //*******************************
        //
        // the Serialized Classes used to decode the XML
        //
        //*******************************
        [XmlRootAttribute("EtherNetIPNativeSettings")]
        public class CEtherNetIPNativeSettings
        {
            /// <summary>
            /// Element names must match these exactly, under the root element
            /// EtherNetIPNativeSettings, or the field stays 0.
            /// </summary>
            [XmlElement("MaxTagCount")]
            public UInt32 MaxTagCount;

            [XmlElement("MaxEXTFileSize")]
            public UInt32 MaxEXTFileSize;

            [XmlElement("DefaultPLCVersion")]
            public UInt32 DefPLCVersion;

            /// <summary>
            /// Constructor
            /// </summary>
            public CEtherNetIPNativeSettings()
            {
            }
        }
        #endregion

        #region Private Class variables
        //
        //*******************************
        //
        // Private class variables
        //
        //*******************************
        private UInt32        m_MaxTagCount;
        private UInt32        m_ulMaxEXTFileSize;
        private UInt32        m_ulDefPLCVersion;
        #endregion
    }
}
