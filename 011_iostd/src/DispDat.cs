using System;
using System.Reflection;
using System.Resources;

namespace iostd {
	/// <summary>
	/// The channel-function table ("DispDat") the setup page shows and the tree is built from:
	/// per channel a list of patterns (stPtr), each with sub-patterns (stSub), each with one or
	/// more outputs (stOut) that carry the attributes (stAtter) of one function number.
	/// </summary>
	public class stPtrMain {
		public stPtr[] ptrs;

		public stPtrMain(stPtr[] ptrs) {
			this.ptrs = ptrs;
		}

		/// <summary>each DispDat cell gets its own copy of the whole table</summary>
		public stPtrMain Clone() {
			stPtr[] p = new stPtr[ptrs.Length];
			for (int i = 0; i < ptrs.Length; i++) {
				p[i] = ptrs[i].Clone();
			}
			return new stPtrMain(p);
		}

		// Finds the place of a function number; false when the table does not hold it.
		private bool Find(int funcNo, out int pat, out int sub, out int outIdx) {
			for (pat = 0; pat < ptrs.Length; pat++) {
				for (sub = 0; sub < ptrs[pat].subs.Length; sub++) {
					for (outIdx = 0; outIdx < ptrs[pat].subs[sub].outs.Length; outIdx++) {
						if (ptrs[pat].subs[sub].outs[outIdx].att.funcNo == funcNo) {
							return true;
						}
					}
				}
			}
			pat = sub = outIdx = 0;
			return false;
		}

		/// <summary>pattern index of a function number (an unknown number gives the first pattern)</summary>
		public int FuncNo2Idx(int funcNo) {
			int pat, sub, outIdx;
			Find(funcNo, out pat, out sub, out outIdx);
			return pat;
		}

		/// <summary>sub-pattern index; -1 when the pattern has no choice of sub-patterns</summary>
		public int FuncNo2SubIdx(int funcNo) {
			int pat, sub, outIdx;
			Find(funcNo, out pat, out sub, out outIdx);
			return ptrs[pat].subs.Length > 1 ? sub : -1;
		}

		/// <summary>output index for a selectable output (eSelOut); -1 otherwise</summary>
		public int FuncNo2OutIdx(int funcNo) {
			int pat, sub, outIdx;
			Find(funcNo, out pat, out sub, out outIdx);
			return ptrs[pat].subs[sub].nOutType == (int)eOutTypes.eSelOut ? outIdx : -1;
		}

		/// <summary>true when the function is the sampling output of a standard/sampling pair</summary>
		public bool FuncNo2Sam(int funcNo) {
			int pat, sub, outIdx;
			Find(funcNo, out pat, out sub, out outIdx);
			return ptrs[pat].subs[sub].nOutType == (int)eOutTypes.eMultipleOut && outIdx == (int)eAttrIdx.eSampOut;
		}

		public stAtter FuncNo2Attr(int funcNo) {
			int pat, sub, outIdx;
			Find(funcNo, out pat, out sub, out outIdx);
			return ptrs[pat].subs[sub].outs[outIdx].att;
		}

		/// <summary>function number of a pattern, sub-pattern and output (a negative index counts as 0)</summary>
		public int Idx2FuncNo(int pat, int sub, int outIdx) {
			stSub s = ptrs[pat].subs[sub < 0 ? 0 : sub];
			return s.outs[outIdx < 0 || outIdx >= s.outs.Length ? 0 : outIdx].att.funcNo;
		}
	}

	/// <summary>a pattern of a channel</summary>
	public class stPtr {
		private string m_name;
		public stSub[] subs;

		public stPtr(string name, stSub[] subs) {
			m_name = name;
			this.subs = subs;
		}

		public string name {
			get { return m_name; }
		}

		public stPtr Clone() {
			stSub[] s = new stSub[subs.Length];
			for (int i = 0; i < subs.Length; i++) {
				s[i] = subs[i].Clone();
			}
			return new stPtr(m_name, s);
		}
	}

	/// <summary>a sub-pattern: nOutType 0 a single output, 1 a standard/sampling pair, 2 selectable outputs</summary>
	public class stSub {
		private string m_name;
		public int nOutType;
		public stOut[] outs;

		public stSub(string name, int nOutType, stOut[] outs) {
			m_name = name;
			this.nOutType = nOutType;
			this.outs = outs;
		}

		public string name {
			get { return m_name; }
		}

		public stSub Clone() {
			stOut[] o = new stOut[outs.Length];
			for (int i = 0; i < outs.Length; i++) {
				o[i] = new stOut(outs[i].name, outs[i].att.Clone());
			}
			return new stSub(m_name, nOutType, o);
		}
	}

	/// <summary>an output choice and the attributes of its function</summary>
	public class stOut {
		private string m_name;
		public stAtter att;

		public stOut(string name, stAtter att) {
			m_name = name;
			this.att = att;
		}

		public string name {
			get { return m_name; }
		}
	}

	/// <summary>
	/// What a function number does with the channel: its module kind (nTansi, an
	/// EdriverAttr.EID or 0 for standard I/O), the use of its two inputs and its output
	/// (IodManager.ID_*), and the texts the channel page shows for them.
	/// </summary>
	public class stAtter {
		public uint nTansi;
		public int in1;
		public int in2;
		public int out1;
		public int funcNo;
		public string sTansi;
		public string sIn1;
		public string sIn2;
		public string sOut1;
		public string button;

		private static ResourceManager rm = new ResourceManager(String.Format("{0}.StringTbl", Assembly.GetExecutingAssembly().GetName().Name), Assembly.GetExecutingAssembly());

		// StringTbl keys of IodManager.ID_STD_IN .. ID_PLS_OUT
		private static readonly string[] USE_NAME = { "", "StdIn", "StdOut", "SamOut", "CntSignalInA", "CntSignalInB",
			"CountIn", "PreLoadIn", "PreStIn", "MarkerIn", "PLSIn", "InterruptIn", "InterruptPWM", "InterruptPLS", "PWMOut", "PLSOut" };

		public stAtter(uint nTansi, int in1, int in2, int out1, int funcNo) {
			this.nTansi = nTansi;
			this.in1 = in1;
			this.in2 = in2;
			this.out1 = out1;
			this.funcNo = funcNo;

			sIn1 = UseName(in1);
			sIn2 = UseName(in2);
			sOut1 = UseName(out1);
			switch ((Driver.eTansi)nTansi) {
				case Driver.eTansi.eSanp:
					sTansi = rm.GetString(IodManager.DEF_HISP_CNT);
					button = rm.GetString(IodManager.DEF_HISP_CNT_SET);
					break;
				case Driver.eTansi.eCntA:
					sTansi = rm.GetString(IodManager.DEF_HISP_CNT);
					button = rm.GetString(IodManager.DEF_2SIG_CNT_SET);
					break;
				case Driver.eTansi.ePlsOut:
					sTansi = rm.GetString(IodManager.DEF_PLS);
					button = rm.GetString(IodManager.DEF_PLS_SET);
					break;
				case Driver.eTansi.ePwm:
					sTansi = rm.GetString(IodManager.DEF_PWM);
					button = rm.GetString(IodManager.DEF_PWM_SET);
					break;
				case Driver.eTansi.ePlsCatch:
					sTansi = rm.GetString(IodManager.DEF_PLS_CATCH);
					button = rm.GetString(IodManager.DEF_PLS_CATCH_SET);
					break;
				default:
					sTansi = rm.GetString(IodManager.DEF_STD);
					button = String.Empty;
					break;
			}
		}

		private static string UseName(int id) {
			return id > 0 && id < USE_NAME.Length ? rm.GetString(USE_NAME[id]) : String.Empty;
		}

		public stAtter Clone() {
			return (stAtter)MemberwiseClone();
		}
	}

	public enum eOutTypes : int {
		eSingleOut = 0,
		eMultipleOut = 1,		// 標準/サンプリングの組 (check box)
		eSelOut = 2,			// 選択 (combo box)
	}

	/// <summary>output index of a standard/sampling pair</summary>
	public enum eAttrIdx : int {
		eStdOut = 0,
		eSampOut = 1,
	}

	/// <summary>the module kinds (Module.nTansiAtt)</summary>
	public class EdriverAttr {
		public enum EID : int {
			INFILTER = 1,		// 標準入力
			OUTSTAND = 2,		// 標準出力
			HISPEEDCOUNT = 3,	// 高速カウンタ
			RAWCOUNTER = 4,		// 2相カウンタ
			PLSOUT = 5,			// パルス出力
			PWMOUT = 6,			// PWM出力
			PLSCATCH = 7,		// パルス捕捉
		}
	}

	/// <summary>the tree levels the nodes report</summary>
	public class stateMng {
		public enum ItemType : int {
			ITEM_DRV = 0,
			ITEM_MOD = 1,
			ITEM_TRM = 2,
		}
	}

	/// <summary>modes whose driver bytes carry the version bit</summary>
	public enum EModeID : int {
		MODE_CMP = 2,
		MODE_UDT = 3,
	}
}
