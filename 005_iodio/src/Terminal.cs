/*
 * Models one IO terminal under a driver node: its id, device offset, bit number, variable id,
 * variable type and direction, serialized to a fixed 7-byte record. Initialize sets direction and
 * type from the parent Driver's nInType and nOutType. GetCaption applies the same split to build
 * labels such as I, Q, QW or IW followed by a number. Level 1 places terminals one step below
 * drivers, which report 0.
 */
using System;

using BradeVel.IODriver.Library;

namespace iodio
{
	public class Terminal : IONodeData
	{
		private int id;
		private int devoffset;
		private int bitno;
		private int varid;
		private eIoVarType vartype;
		private eIoInOutType iotype;

		/// <summary>
		/// varid starts at 0xffff, the same value FromBytes uses for short buffers and Initialize
		/// restores.
		/// </summary>
		public Terminal(int nIndex)
			: base(nIndex)
		{
			id = 0;

			this.index = nIndex;
			this.DevOffset = 0;
			this.BitNo = 0;
			this.varid = 0xffff;
		}

		public Terminal(int nIndex, byte[] bytes)
			: base(nIndex, bytes)
		{ }

		public override IONodeData Clone()
		{
			Terminal ret = new Terminal(0);
			ret.id = this.id;
			ret.index = this.Index;
			ret.devoffset = this.devoffset;
			ret.bitno = this.bitno;
			ret.varid = this.varid;
			ret.vartype = this.vartype;
			ret.iotype = this.iotype;

			return ret;
		}

		const int BINARY_LENGTH = 7;

		/// <summary>
		/// Byte 0 is id, bytes 1-2 are DevOffset with the low byte first, and byte 3 is BitNo.
		/// Bytes 4-5 are varid with the low byte first. In byte 6, bit 0x02 means UINT and bit 0x01
		/// means output. For example, bytes 1-2 of 0x34, 0x12 give DevOffset 0x1234. Buffers under
		/// 7 bytes reset every field instead.
		/// </summary>
		protected override void FromBytes(int nIndex, byte[] bytes)
		{
			if (bytes.Length < BINARY_LENGTH)
			{
				id = 0;
				index = 0;
				DevOffset = 0;
				BitNo = 0;
				varid = 0xffff;
				vartype = eIoVarType.IO_UNKNOWN;
				iotype = eIoInOutType.IO_UNKNOWN;
			}
			else
			{
				this.id = (int)bytes[0];
				this.index = nIndex;

				this.DevOffset = ((int)bytes[2] << 8) | (int)bytes[1];
				this.BitNo = (int)bytes[3];
				this.varid = ((int)bytes[5] << 8) | (int)bytes[4];
				this.vartype = (((int)bytes[6] & 0x02) == 0x02) ? eIoVarType.IO_UINT : eIoVarType.IO_BOOL;
				this.iotype = (((int)bytes[6] & 0x01) == 0x01) ? eIoInOutType.IO_OUTPUT : eIoInOutType.IO_INPUT;
			}
		}

		/// <summary>
		/// Writes the layout FromBytes reads. id and BitNo are cut to one byte and DevOffset and
		/// varid to two, so larger values lose their upper bits.
		/// </summary>
		public override byte[] GetBytes()
		{
			byte[] ret = new byte[BINARY_LENGTH];

			ret[0] = (byte)this.id;
			ret[1] = (byte)(this.DevOffset & 0xff);
			ret[2] = (byte)((this.DevOffset & 0xff00) >> 8);
			ret[3] = (byte)this.BitNo;
			ret[4] = (byte)(this.varid & 0xff);
			ret[5] = (byte)((this.varid & 0xff00) >> 8);
			ret[6] = (byte)(((this.vartype == eIoVarType.IO_BOOL) ? 0x00 : 2) | ((this.iotype == eIoInOutType.IO_INPUT) ? 0x00 : 1));

			return ret;
		}

		public override int Level
		{
			get { return 1; }
		}

		const string TRM_IN_NAME = "I";
		const string TRM_OUT_NAME = "Q";
		const string TRM_INT_NAME = "W";

		/// <summary>
		/// driver must be a Driver: the as cast gives null otherwise, and reading nInType then
		/// throws. With a BOOL-input driver, terminals below IodManager.IN_COUNT are BOOL inputs
		/// and the rest are outputs. With a UINT-input driver, only nIndex 0 is an input, of type
		/// UINT. Output terminals take their type from the driver's nOutType.
		/// </summary>
		public void Initialize(IONodeData driver, int nIndex)
		{
			this.id = nIndex;
			this.DevOffset = 0;
			this.BitNo = 0;
			this.varid = 0xffff;

			if ((driver as Driver).nInType == eIoVarType.IO_BOOL)
			{
				// This test uses the index set at construction, not nIndex.
				if (this.index >= IodManager.IN_COUNT)
				{
					if ((driver as Driver).nOutType == eIoVarType.IO_BOOL)
					{
						this.vartype = eIoVarType.IO_BOOL;
					}
					else
					{
						this.vartype = eIoVarType.IO_UINT;
					}

					this.iotype = eIoInOutType.IO_OUTPUT;
				}
				else
				{
					this.vartype = eIoVarType.IO_BOOL;
					this.iotype = eIoInOutType.IO_INPUT;
				}
			}
			else
			{
				if (nIndex >= 1)
				{
					if ((driver as Driver).nOutType == eIoVarType.IO_BOOL)
					{
						this.vartype = eIoVarType.IO_BOOL;
					}
					else
					{
						this.vartype = eIoVarType.IO_UINT;
					}

					this.iotype = eIoInOutType.IO_OUTPUT;
				}
				else
				{
					this.vartype = eIoVarType.IO_UINT;
					this.iotype = eIoInOutType.IO_INPUT;
				}
			}
		}

		/// <summary>
		/// Mirrors the Initialize split but uses id. With a BOOL-input driver, id 2 below IN_COUNT
		/// gives I2, and id equal to IN_COUNT gives Q0, or QW0 for a UINT output. With a UINT-input
		/// driver, id 0 gives IW0, and id 3 gives Q2 or QW2.
		/// </summary>
		public string GetCaption(IodManagerBase.CaptionType type, IONodeData driver)
		{
			switch (type)
			{
				case IodManagerBase.CaptionType.Editor:
				case IodManagerBase.CaptionType.View:
					if ((driver as Driver).nInType == eIoVarType.IO_BOOL)
					{
						if (this.id >= IodManager.IN_COUNT)
						{
							if ((driver as Driver).nOutType == eIoVarType.IO_BOOL)
							{
								return string.Format("{0}{1}", TRM_OUT_NAME, (this.id - IodManager.IN_COUNT));
							}
							else
							{
								return string.Format("{0}{1}{2}", TRM_OUT_NAME, TRM_INT_NAME, (this.id - IodManager.IN_COUNT));
							}
						}
						else
						{
							return string.Format("{0}{1}", TRM_IN_NAME, this.id);
						}
					}
					else
					{
						if (this.id >= 1)
						{
							if ((driver as Driver).nOutType == eIoVarType.IO_BOOL)
							{
								return string.Format("{0}{1}", TRM_OUT_NAME, (this.id - 1));
							}
							else
							{
								return string.Format("{0}{1}{2}", TRM_OUT_NAME, TRM_INT_NAME, (this.id - 1));
							}
						}
						else
						{
							return string.Format("{0}{1}{2}", TRM_IN_NAME, TRM_INT_NAME, this.id);
						}
					}
				default:
					return string.Empty;
			}
		}

		public override int ID
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}

		public override int VarID
		{
			get
			{
				return varid;
			}
			set
			{
				varid = value;
			}
		}

		public override bool IsUseVarID
		{
			get
			{
				return true;
			}
		}

		public override int DevOffset
		{
			get
			{
				return devoffset;
			}
			set
			{
				devoffset = value;
			}
		}

		public override int BitNo
		{
			get
			{
				return bitno;
			}
			set
			{
				bitno = value;
			}
		}

		public eIoVarType VarType
		{
			get { return this.vartype; }
			set { this.vartype = value; }
		}

		public eIoInOutType IoType
		{
			get { return this.iotype; }
			set { this.iotype = value; }
		}
	}
}
