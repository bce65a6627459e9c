using System.Text;
using System.Resources;
using System.Globalization;
using System.ComponentModel;

namespace norlatia.CoBrickWrappers.Misc
{
    /// <summary>
    /// Localized wrapper error messages, looked up by message code
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class ErrorTranslatorTbl
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal ErrorTranslatorTbl()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager temp = new ResourceManager("norlatia.CoBrickWrappers.Misc.ErrorTranslatorTbl", typeof(ErrorTranslatorTbl).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string ADV_CONF_COBID_FORMAT
        {
            get
            {
                return ResourceManager.GetString("ADV_CONF_COBID_FORMAT", resourceCulture);
            }
        }

        internal static string CALC_DUP_OBJECTS
        {
            get
            {
                return ResourceManager.GetString("CALC_DUP_OBJECTS", resourceCulture);
            }
        }

        internal static string CALC_NOMORE_PDO
        {
            get
            {
                return ResourceManager.GetString("CALC_NOMORE_PDO", resourceCulture);
            }
        }

        internal static string CALC_NOMOREIO
        {
            get
            {
                return ResourceManager.GetString("CALC_NOMOREIO", resourceCulture);
            }
        }

        internal static string CALC_NOMORENWV
        {
            get
            {
                return ResourceManager.GetString("CALC_NOMORENWV", resourceCulture);
            }
        }

        internal static string DOC_PATH_GENERATE_DCF
        {
            get
            {
                return ResourceManager.GetString("DOC_PATH_GENERATE_DCF", resourceCulture);
            }
        }

        internal static string GEN_DATATYPE
        {
            get
            {
                return ResourceManager.GetString("GEN_DATATYPE", resourceCulture);
            }
        }

        internal static string GEN_INVALID
        {
            get
            {
                return ResourceManager.GetString("GEN_INVALID", resourceCulture);
            }
        }

        internal static string GEN_READONLY
        {
            get
            {
                return ResourceManager.GetString("GEN_READONLY", resourceCulture);
            }
        }

        internal static string GEN_VALUE_OUTOFRANGE
        {
            get
            {
                return ResourceManager.GetString("GEN_VALUE_OUTOFRANGE", resourceCulture);
            }
        }

        internal static string IMP_CORRUPT_PDO
        {
            get
            {
                return ResourceManager.GetString("IMP_CORRUPT_PDO", resourceCulture);
            }
        }

        internal static string IMP_INCONSISTENT
        {
            get
            {
                return ResourceManager.GetString("IMP_INCONSISTENT", resourceCulture);
            }
        }

        internal static string IMP_INVALID_MAPPING
        {
            get
            {
                return ResourceManager.GetString("IMP_INVALID_MAPPING", resourceCulture);
            }
        }

        internal static string IMP_INVALID_OBJ
        {
            get
            {
                return ResourceManager.GetString("IMP_INVALID_OBJ", resourceCulture);
            }
        }

        internal static string IMP_INVALID_PDO_SETTING
        {
            get
            {
                return ResourceManager.GetString("IMP_INVALID_PDO_SETTING", resourceCulture);
            }
        }

        internal static string IMP_MISSING_MAND_OBJ
        {
            get
            {
                return ResourceManager.GetString("IMP_MISSING_MAND_OBJ", resourceCulture);
            }
        }

        internal static string IMP_PDO_IGNORED
        {
            get
            {
                return ResourceManager.GetString("IMP_PDO_IGNORED", resourceCulture);
            }
        }

        internal static string OBJMAP_ACCESSTYPE
        {
            get
            {
                return ResourceManager.GetString("OBJMAP_ACCESSTYPE", resourceCulture);
            }
        }

        internal static string OBJMAP_BEYOND_RANGE
        {
            get
            {
                return ResourceManager.GetString("OBJMAP_BEYOND_RANGE", resourceCulture);
            }
        }

        internal static string OBJMAP_LEN_EXCEED
        {
            get
            {
                return ResourceManager.GetString("OBJMAP_LEN_EXCEED", resourceCulture);
            }
        }

        internal static string OBJMAP_NOMORE_COBID
        {
            get
            {
                return ResourceManager.GetString("OBJMAP_NOMORE_COBID", resourceCulture);
            }
        }

        internal static string UNKNOWN
        {
            get
            {
                return ResourceManager.GetString("UNKNOWN", resourceCulture);
            }
        }
    }
}
