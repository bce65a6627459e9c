/*
 * Turns COMException error codes into user messages. Initialize must run before any COMException
 * overload is used, because those overloads fall back to the resource lookup and m_rm stays null
 * until then. Translate(COMException) first tries the fixed table in Translate(uint). For a listed
 * set of codes it then uses the resource text, and for any other code it wraps the code and text
 * in the UNKNOWN format. ObjectMappingErrorTranslate overrides four range codes before delegating.
 */
using System.Windows.Forms;
using System.Runtime.InteropServices;

using System.Reflection;
using System.Resources;

namespace norlatia.CoBrickWrappers.Misc
{
	/// <summary>
	/// DESC: エラーコードをエラーメッセージに翻訳するクラス
	/// </summary>
	public static class ErrorTranslator
	{
		#region MEMBER VARIABLE

		/// <summary>
		/// Created once by Initialize and read by every resource lookup.
		/// </summary>
		private static ResourceManager	m_rm;

		#endregion

		#region new ,dtor

		static ErrorTranslator()
		{
		}

		#endregion

		#region public method
		
		/// <summary>
		/// エラーメッセージ翻訳クラスの初期化
		/// </summary>
		public static void Initialize()
		{
			Assembly	myAssembly = Assembly.GetExecutingAssembly();

			// The base name is the executing assembly's name followed by
			// CoBrickWrappers.Misc.CoBrickMessages, so the embedded resource must sit under that
			// name.
			string		resource = string.Format("{0}.CoBrickWrappers.Misc.CoBrickMessages"
				, myAssembly.GetName().Name);

			m_rm = new ResourceManager(resource, myAssembly);
		}

		private static string GetCoBrickErrorString(COMException e)
		{
			// ErrorCode is a signed int, and "X" formats negative values in two's complement. For
			// example, 0xA0080002 becomes "A0080002", giving the key "ERR_A0080002".
			string	strCode = e.ErrorCode.ToString("X");
	
			string ret	= null;

			ret	= m_rm.GetString("ERR_"+strCode);

			// GetString returns null for a missing key, so the exception's own Message is used
			// instead.
			if (ret == null)
			{
				ret	= e.Message;
			}

			return ret;
		}

		/// <summary>
		/// オブジェクトマップのエラー処理
		/// </summary>
		/// <param name="e">エラー情報</param>
		/// <returns>エラーメッセージ</returns>
		public static string ObjectMappingErrorTranslate(COMException e)
		{
			uint	errCode	= (uint)e.ErrorCode;

			// These four codes get the mapping-specific range text here, whereas Translate(uint)
			// would return the general out-of-range text for them.
			switch(errCode)
			{
			case 0xA008000B:
			case 0xA008000C:
			case 0xA008000D:
			case 0xA008000E:
				return	ErrorTranslatorTbl.OBJMAP_BEYOND_RANGE;

			default:
				return	Translate(e);
			}
		}

		/// <summary>
		/// エラーメッセージの翻訳
		/// </summary>
		/// <param name="e">エラー情報</param>
		/// <returns>エラーメッセージ</returns>
		public static string Translate(System.Runtime.InteropServices.COMException e)
		{
			uint errCode	= (uint)e.ErrorCode;
			
			// Codes listed in both switches, such as 0xA0080002, resolve to the table text because
			// this lookup runs first.
			string	ret		= Translate(errCode);

			if (ret != null)
			{
				return	ret;
			}

			switch(errCode)
			{
			case 0x20088191:
			case 0x20088192:
			case 0x20088193:
			case 0x20088194:
			case 0x2008F34A:
			case 0x60088195:
			case 0x60088196:
			case 0x6008832C:
			case 0x6008F020:
			case 0x6008F021:
			case 0x6008F029:
			case 0x6008F137:
			case 0x6008F349:
			case 0xA0080002:
			case 0xA00800C9:
			case 0xA00800CA:
			case 0xA008012D:
			case 0xA008012E:
			case 0xA008012F:
			case 0xA0080130:
			case 0xA0080133:
			case 0xA0080136:
			case 0xA0084388:
			case 0xA0084389:
			case 0xA008438F:
			case 0xA0084390:
			case 0xA0084391:
			case 0xA0084392:
			case 0xA008F001:
			case 0xA008F00B:
			case 0xA008F028:
			case 0xA008F0D3:
			case 0xA008F137:
			case 0xA008F2C8:
			case 0xA008F2C9:
			case 0xA008F32B:
			case 0xA008F32C:
			case 0xA008F32D:
			case 0xA008F32E:
			case 0xA008F7D0:
			case 0xA008F7DA:
			case 0xE0082385:
			case 0xE0082386:
			case 0xE0084386:
			case 0xE0084387:
			case 0xE0088385:
			case 0xE008F00A:
			case 0xE008F335:
			case 0xE008F336:
			case 0xE008F33F:
			case 0xE008F340:
			{
				// For these codes, the resource text (or the exception Message if no resource
				// exists) is shown unchanged.
				ret	= GetCoBrickErrorString(e);
				break;
			}
			default:
			{
				// Any other code is shown as its hex form plus the resource text or Message,
				// filled into the UNKNOWN template.
				ret	= string.Format(ErrorTranslatorTbl.UNKNOWN, e.ErrorCode.ToString("X"), GetCoBrickErrorString(e));
			}
				break;
			}
			
			return ret;
		}
		
		/// <summary>
		/// エラーコードをエラーメッセージに翻訳する
		/// </summary>
		/// <param name="pCode"></param>
		/// <returns></returns>
		public static string Translate(uint pCode)
		{
			// Needs no resources, so it works before Initialize. It returns null for every
			// unlisted code, which Translate(COMException) uses as its signal to fall back.
			// Several codes share one message; for example, 0xA00880C9 and 0xA00880CA both give
			// IMP_INVALID_PDO_SETTING.
			string			ret	= null;
				
			switch(pCode)
			{
			case 0xA0080065:
				ret	= ErrorTranslatorTbl.ADV_CONF_COBID_FORMAT;
				break;

			case 0xA0080131:
				ret	= ErrorTranslatorTbl.OBJMAP_ACCESSTYPE;
				break;

			case 0xA0080132:
				ret	= ErrorTranslatorTbl.OBJMAP_LEN_EXCEED;
				break;

			case 0xA008F321:
				ret	= ErrorTranslatorTbl.OBJMAP_NOMORE_COBID;
				break;
			
			case 0xA008F003:
				ret	= ErrorTranslatorTbl.GEN_DATATYPE;
				break;
			
			case 0xA0080005:
				ret	= ErrorTranslatorTbl.GEN_READONLY;
				break;
			
			case 0xA008000B:
			case 0xA008000C:
			case 0xA008000D:
			case 0xA008000E:
				ret	= ErrorTranslatorTbl.GEN_VALUE_OUTOFRANGE;
				break;
			
			case 0xA0080002:
				ret	= ErrorTranslatorTbl.GEN_INVALID;
				break;
			
			case 0xE0084385:
				ret	= ErrorTranslatorTbl.DOC_PATH_GENERATE_DCF;
				break;

			case 0xA0088065:
				ret	= ErrorTranslatorTbl.IMP_INCONSISTENT;
				break;

			case 0xA00880C9:
			case 0xA00880CA:
				ret	= ErrorTranslatorTbl.IMP_INVALID_PDO_SETTING;
				break;

			case 0xA008812D:
			case 0xA008812E:
			case 0xA008812F:
			case 0xA0088130:
			case 0xA0088131:
			case 0xA0088132:
			case 0xA0088133:
				ret = ErrorTranslatorTbl.IMP_INVALID_MAPPING;
				break;

			case 0xA00883E8:
				ret = ErrorTranslatorTbl.IMP_MISSING_MAND_OBJ;
				break;

			case 0xA00883E9:
				ret = ErrorTranslatorTbl.IMP_INVALID_OBJ;
				break;

			case 0xA00883EE:
			case 0xA00883EF:
				ret = ErrorTranslatorTbl.IMP_INCONSISTENT;
				break;

			case 0x600883FC:
			case 0x600883FD:
				ret = ErrorTranslatorTbl.IMP_PDO_IGNORED;
				break;

			case 0xA00883FE:
				ret = ErrorTranslatorTbl.IMP_CORRUPT_PDO;
				break;
				
			case 0x2008117A:
			case 0x2008117B:
			case 0xA0081179:
				ret = ErrorTranslatorTbl.CALC_DUP_OBJECTS;
				break;

			case 0xA0081322:
				ret = ErrorTranslatorTbl.CALC_NOMORE_PDO;
				break;

			case 0xA0081323:
				ret = ErrorTranslatorTbl.CALC_NOMOREIO;
				break;

			case 0xA0081324:
				ret = ErrorTranslatorTbl.CALC_NOMORENWV;
				break;

			default:				
				return	null;
			}
			return ret;
		}
	}

	#endregion
}
