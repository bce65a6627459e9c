/*
 * Describes a driver node in an IO tree: its id, input and output variable types and a maintenance
 * flag, with the flags packed into one byte. FromBytes and GetBytes convert to and from that byte,
 * and Clone copies every field. Terminal.Initialize and Terminal.GetCaption read nInType and
 * nOutType to lay out and name the driver's terminals.
 */
using System.Text;

using BradeVel.IODriver.Library;

namespace iodio
{
	public class Driver : IONodeData
	{
		public int id;
		public eIoVarType nInType;
		public eIoVarType nOutType;
		public int nMaintenance;

		public override int ID
		{
			get
			{
				return  id;
			}
			set
			{
				id = value;
			}
		}
		/// <summary>
		/// Both variable types default to IO_BOOL, so a new driver starts with boolean input and
		/// output terminals.
		/// </summary>
		public Driver(int nIndex)
			: base(nIndex)
		{
			id = 0;

			index = nIndex;
			nInType = eIoVarType.IO_BOOL;
			nOutType = eIoVarType.IO_BOOL;
			nMaintenance = 0;
		}

		public Driver(int nIndex, byte[] bytes)
			: base(nIndex, bytes)
		{ }

		public override IONodeData Clone()
		{
			Driver ret = new Driver(0);
			ret.id = this.id;
			ret.index = this.index;
			ret.nInType = this.nInType;
			ret.nOutType = this.nOutType;
			ret.nMaintenance = this.nMaintenance;

			return ret;
		}

		const int BINARY_LENGTH = 1;

		/// <summary>
		/// Reads only bytes[0]. Bit 0x80 is kept as is in id, giving 0 or 128. Any bit of 0x18
		/// makes the input UINT, any bit of 0x06 makes the output UINT, and bit 0x01 is the
		/// maintenance flag. An empty buffer resets the fields and marks both types IO_UNKNOWN.
		/// </summary>
		protected override void FromBytes(int nIndex, byte[] bytes)
		{
			if (bytes.Length < BINARY_LENGTH)
			{
				id = 0;
				index = 0;
				nInType = eIoVarType.IO_UNKNOWN;
				nOutType = eIoVarType.IO_UNKNOWN;
				nMaintenance = 0;
			}
			else
			{
				id = (int)bytes[0] & 0x80;
				index = nIndex;
				nInType = ((int)bytes[0] & 0x18) == 0 ? eIoVarType.IO_BOOL : eIoVarType.IO_UINT;
				nOutType = ((int)bytes[0] & 0x06) == 0 ? eIoVarType.IO_BOOL : eIoVarType.IO_UINT;
				nMaintenance = (int)bytes[0] & 0x01;
			}
		}

		public override byte[] GetBytes()
		{
			byte[] ret = new byte[BINARY_LENGTH];

			// Bit 0x80 is set only for an id of 2 or 3.
			if (this.id == 2 || this.id == 3)
			{
				ret[0] = 0x80;
			}

			ret[0] |= (byte)((nInType == eIoVarType.IO_BOOL) ? 0x00 : 0x08);
			ret[0] |= (byte)((nOutType == eIoVarType.IO_BOOL) ? 0x00 : 0x02);
			ret[0] |= (byte)(nMaintenance & 0x01);

			return ret;
		}

		public override int Level
		{
			get { return 0; }
		}

		public void Initialize(int nIndex)
		{
			this.id = nIndex;
		}

		const string DRV_NAME = "DrvNodeName";

		/// <summary>
		/// Looks up DrvNodeName in the assembly's StringTbl resources and inserts id at its {0}
		/// placeholder. Other caption types give an empty string.
		/// </summary>
		public string GetCaption(IodManagerBase.CaptionType type)
		{
			switch (type)
			{
				case IodManagerBase.CaptionType.Editor:
				case IodManagerBase.CaptionType.View:
				case IodManagerBase.CaptionType.eGcDrvModel:
					System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
					string resName = string.Format("{0}.StringTbl", assembly.GetName().Name);

					System.Resources.ResourceManager rm = new System.Resources.ResourceManager(resName, assembly);
					return string.Format(rm.GetString(DRV_NAME), id);
				default:
					return string.Empty;
			}
		}
	}
}
