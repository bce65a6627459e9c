/*
 * Maps a numeric data-type code to a range checker and checks text entered by the user against it.
 * GetConstraint picks either a subclass or a Constraint with signed or unsigned bounds and a bit
 * width. Callers then pass text to IsAcceptable, which parses decimal or 0x hex, checks the range
 * and keeps the accepted value in p_NewVal. The MinValue and MaxValue getters print hex only when
 * the last checked input was hex, so their output depends on an earlier IsAcceptable call.
 * Unsigned 64-bit, 32-bit float and visible-string types get their own subclasses, with their own
 * storage and parsing.
 */
using System;
using System.Collections;

namespace norlatia.CoBrickWrappers.Misc
{
    public class Constraint
    {	
        /// <summary>
        /// Returns null for any code the switch does not list, so callers must check the result
        /// before use. The 24- to 56-bit bounds come from powers of two: for example, INTEGER24
        /// gives -8388608 to 8388607.
        /// </summary>
        public static Constraint GetConstraint(uint type)
        {
            switch ((eDATATYPE)type)
            {
                case eDATATYPE.DT_BOOLEAN:
                    return new Constraint(0, 1, 1, false);
                case eDATATYPE.DT_INTEGER16:
                    return new Constraint(Int16.MinValue,Int16.MaxValue,16,true);
                case eDATATYPE.DT_INTEGER24:
                    return new Constraint(-1 * (long) Math.Pow(2,23), (long) Math.Pow(2,23) - 1, 24,true);
                case eDATATYPE.DT_INTEGER32:
                    return new Constraint(Int32.MinValue,Int32.MaxValue,32,true);
                case eDATATYPE.DT_INTEGER40:
                    return new Constraint(-1 * (long) Math.Pow(2, 39), (long) Math.Pow(2, 39) - 1, 40,true);
                case eDATATYPE.DT_INTEGER48:
                    return new Constraint(-1 * (long) Math.Pow(2, 47), (long) Math.Pow(2, 47)-1, 48, true);
                case eDATATYPE.DT_INTEGER56:
                    return new Constraint(-1 * (long) Math.Pow(2, 55), (long) Math.Pow(2, 55) - 1, 56,true);
                case eDATATYPE.DT_INTEGER64:
                    return new Constraint(Int64.MinValue,Int64.MaxValue,64,true);
                case eDATATYPE.DT_INTEGER8:
                    return new Constraint(SByte.MinValue,SByte.MaxValue,8,true);
                case eDATATYPE.DT_REAL32:
                    return new FloatConstraint();
                case eDATATYPE.DT_UNSIGNED16:
                    return new Constraint(UInt16.MinValue,UInt16.MaxValue,16,false);
                case eDATATYPE.DT_UNSIGNED24:
                    return new Constraint((int) UInt32.MinValue,(long) Math.Pow(2,24) - 1, 24,false);
                case eDATATYPE.DT_UNSIGNED32:
                    return new Constraint(UInt32.MinValue,UInt32.MaxValue,32,false);
                case eDATATYPE.DT_UNSIGNED40:
                    return new Constraint((int) UInt32.MinValue,(long) Math.Pow(2, 40) - 1, 40,false);
                case eDATATYPE.DT_UNSIGNED48:
                    return new Constraint((int) UInt32.MinValue,(long) Math.Pow(2,48) - 1, 48,false);
                case eDATATYPE.DT_UNSIGNED56:
                    return new Constraint((int) UInt32.MinValue,(long) Math.Pow(2, 56) - 1, 56,false);
                case eDATATYPE.DT_UNSIGNED64:
                    return new UINT64Constraint();
                case eDATATYPE.DT_UNSIGNED8:
                    return new Constraint((int) UInt32.MinValue,(int) Byte.MaxValue,8,false);
                case eDATATYPE.DT_VISIBLESTRING:
                    return new NoConstraint();
                default:
                    return null;
            }
        }

        #region Helper fucntion
        /// <summary>
        /// Empty or blank text yields 0 rather than throwing, while other non-numeric text throws
        /// from Parse or Convert. Hex for a signed type is read as unsigned and then reinterpreted
        /// as two's complement at m_BitSize, so for INTEGER8 "0xff" becomes -1; "-5" is read as
        /// decimal.
        /// </summary>
        long ToInt64(string pString)
        {
            pString = pString.Trim().ToLower();
            long val = 0;
            if (pString.Length == 0)
            {
                return 0;
            }

            if (pString.StartsWith("-"))
            {
                val = Int64.Parse(pString);
            }
            else if (pString.StartsWith("0x"))
            {
                if(m_Signed)
                {
                    val = ConvertSignedValue(Convert.ToInt64(pString,16));
                }
                else
                {
                    val = Convert.ToInt64(pString,16);
                }
            }
            else
            {
                val = Int64.Parse(pString);
            }

            return val;
        }

        /// <summary>
        /// Keeps the low m_BitSize/8 bytes and, if their top bit is set, returns minus (inverted
        /// bits + 1). Example at 16 bits: 0xFFFE gives bytes FE FF, bit 15 is set, inverting gives
        /// 1, and the result is -2. With the top bit clear, the input comes back unchanged.
        /// </summary>
        private long ConvertSignedValue(long pVal)
        {
            byte[] buff = System.BitConverter.GetBytes(pVal);
            System.Array.Resize(ref buff,(int) m_BitSize / 8);
            System.Collections.BitArray bits = new BitArray(buff);
            // Starts as eight zero bytes, so only the inverted low bytes count when read back as
            // an Int64.
            byte[] val = new byte[8];
            if(bits[m_BitSize - 1])
            {
                bits.Not();
                bits.CopyTo(val,0);
                return (-1 * (BitConverter.ToInt64(val, 0) + 1));
            }
            else
            {
                return pVal;
            }
        }
        #endregion

        #region Properties
        public virtual string MinValue
        {
            set
            {
                // Uses the same parsing as input values, so a hex bound on a signed type is
                // sign-converted.
                min = ToInt64(value.Trim());
            }
            get
            {
                // Shows hex only when the last string passed to IsAcceptable started with 0x and
                // the bound is not negative; setting a bound does not change this flag.
                if(!m_HexEntered || min < 0)
                {
                    return min.ToString();
                }
                else
                {
                    return ("0x" + System.Convert.ToInt64(min).ToString("x"));
                }
            }
        }

        public virtual string MaxValue
        {
            set
            {
                max = ToInt64(value.Trim());
            }
            get
            {
                if(!m_HexEntered || min < 0)
                {
                    return max.ToString();
                }
                else
                {
                    return ("0x" + System.Convert.ToInt64(max).ToString("x"));
                }
            }
        }

        public long MaxInSigned64
        {
            get { return max;}
        }

        public long MinInSigned64
        {
            get { return min;}
        }

        #endregion

        #region Member variables
        /// <summary>
        /// Holds the last value that passed the range check; a rejected value leaves it unchanged.
        /// </summary>
        long newVal;
        long min;
        long max;
        /// <summary>
        /// Set by each IsAcceptable(string) call and read by the bound getters to choose decimal or
        /// hex output.
        /// </summary>
        protected bool m_HexEntered;
        bool m_Signed;
        sbyte m_BitSize;
        #endregion

        #region API

        protected Constraint()
        {
            
        }

        public Constraint(long pMin, long pMax, sbyte pBitSize, bool bSigned)
        {
            m_Signed = bSigned;
            m_BitSize = pBitSize;
            min = pMin;
            max = pMax;
        }

        public virtual bool IsAcceptable(string val)
        {
            val = val.Trim();
            m_HexEntered = val.ToLower().StartsWith("0x");
            // Rejects hex wider than the type before sign conversion: at 8 bits "0x100" is 256,
            // which is at least 2^8, so it fails. 64-bit types skip this test because 2^64 does
            // not fit in a ulong.
            if(m_HexEntered &&
               m_BitSize != 64 &&
               (ulong)(Math.Pow(2, m_BitSize)) <= Convert.ToUInt64(val, 16))
                return false;
            return IsAcceptable(ToInt64(val));
        }

        /// <summary>
        /// The range check is inclusive at both ends, and only a passing value is stored in newVal.
        /// </summary>
        public bool IsAcceptable(long pNewVal)
        {
            if(pNewVal >= min && pNewVal <= max)
            {
                newVal = pNewVal;
                return true;
            }
            return false;
        }

        public long p_NewVal
        {
            get{ return newVal;}
        }
        #endregion
    }

    /// <summary>
    /// Covers the full unsigned 64-bit range with its own UInt64 min, max and newVal, since these
    /// values do not fit the base class's signed long fields.
    /// </summary>
    public class UINT64Constraint : Constraint
    {
        public UINT64Constraint():base()
        {
            min = UInt64.MinValue;
            max = UInt64.MaxValue;
        }
        
        /// <summary>
        /// Besides returning the radix, records whether the text was hex so the bound getters
        /// format to match; setting a bound therefore also changes the display format.
        /// </summary>
        protected int GetBase(string str)
        {
            if (str.ToLower().StartsWith("0x"))
            {
                m_HexEntered = true;
                return 16;
            }
            m_HexEntered = false;
            return 10;
        }

        #region Helper fucntion
        UInt64 ToUInt64(string pString)
        {
            pString = pString.Trim().ToLower();
            UInt64 val = 0;
            if (pString.Length == 0)
            {
                return 0;
            }

            if (pString.StartsWith("0x"))
            {
                val = Convert.ToUInt64(pString,16);
            }
            else
            {
                val = UInt64.Parse(pString);
            }

            return val;
        }
        #endregion

        #region Properties
        public override string MinValue
        {
            set
            {
                // Throws if the text is not a valid number in the detected base, leaving the bound
                // unchanged.
                min = Convert.ToUInt64(value.Trim(),GetBase(value.Trim()));
            }
            get
            {
                if(!m_HexEntered || min < 0)
                {
                    return min.ToString();
                }
                else
                {
                    return ("0x" + System.Convert.ToUInt64(min).ToString("x"));
                }
            }
        }

        public override string MaxValue
        {
            set
            {
                max = Convert.ToUInt64(value.Trim(),GetBase(value.Trim()));
            }
            get
            {
                if(!m_HexEntered || min < 0)
                {
                    return max.ToString();
                }
                else
                {
                    return ("0x" + System.Convert.ToUInt64(max).ToString("x"));
                }
            }
        }

        #endregion

        #region Member variables
        UInt64 min;
        UInt64 max;
        UInt64 newVal;
        #endregion

        #region API
        /// <summary>
        /// Stores the parsed value before the range check, so p_NewVal holds it even when false is
        /// returned. Text that cannot be parsed throws instead of returning false.
        /// </summary>
        public override bool IsAcceptable(string val)
        {
            val = val.Trim();
            m_HexEntered = val.ToLower().StartsWith("0x");
            newVal = ToUInt64(val);
            if(newVal >= min && newVal <= max)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Hides rather than overrides the base property, so code holding this object as a
        /// Constraint reads the base field, which this class's IsAcceptable never sets.
        /// </summary>
        public new UInt64 p_NewVal
        {
            get{ return newVal;}
        }
        #endregion

    }
    
    /// <summary>
    /// Accepts every string, as GetConstraint uses it for visible strings; its inherited bounds are
    /// never consulted.
    /// </summary>
    public class  NoConstraint : Constraint
    {
        public override bool IsAcceptable(string val)
        {
            return true;
        }
    }

    /// <summary>
    /// Checks 32-bit float text against a float range, which by default spans every finite float.
    /// </summary>
    public class FloatConstraint : Constraint
    {
        private float min;
        private float max;
        public FloatConstraint():base()
        {
            min = float.MinValue;
            max = float.MaxValue;
        }

        #region Properties
        public override string MinValue
        {
            set
            {
                try
                {
                    // A lone NUL character leaves the bound unchanged, and so does text that fails
                    // to parse, because the exception is swallowed.
                    if (value == ("\0"))
                        return;
                    min = float.Parse(value.Trim());
                }
                catch (Exception)
                {}
            }
            get
            {
                return min.ToString();

            }
        }

        public override string MaxValue
        {
            set
            {
                try
                {
                    if (value == ("\0"))
                        return;
                    max = float.Parse(value.Trim());
                }
                catch (Exception)
                {}
            }
            get
            {
                return max.ToString();

            }
        }

        #endregion

        /// <summary>
        /// Unlike the integer checks, empty or unparseable text returns false instead of throwing,
        /// and no accepted value is kept. Parsing follows the current culture.
        /// </summary>
        public override bool IsAcceptable(string val)
        {
            val = val.Trim();
            try
            {
                if (val.Length < 1)
                    return false;

                float tmp = float.Parse(val);
                if (tmp >= min  && tmp <= max)
                {
                    return true;
                }
                return false;
            }
            catch(Exception)
            {
                return false;
            }
        }
    }
}
