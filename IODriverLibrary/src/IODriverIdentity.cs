using System;

namespace BradeVel.IODriver.Library
{
	/// <summary>
	/// What a driver tells the editor about itself before any instance exists
	/// (IodManager._GetDriverIdentity).
	/// </summary>
	public class IODriverIdentity
	{
		private byte driverType;
		private string makerName;
		private bool hasConfigData;
		private string makerCode;
		private long supportMachineType;

		/// <param name="driverType">1 for a DIO driver, 2 for an analog driver, higher codes for the others</param>
		/// <param name="makerName">vendor name</param>
		/// <param name="hasConfigData">set only by a driver that keeps its own configuration data</param>
		/// <param name="makerCode">six digits, padded with 0</param>
		/// <param name="supportMachineType">flags: 1 operation machine, 2 control machine</param>
		public IODriverIdentity(byte driverType, string makerName, bool hasConfigData, string makerCode, long supportMachineType)
		{
			this.driverType = driverType;
			this.makerName = makerName;
			this.hasConfigData = hasConfigData;
			this.makerCode = makerCode;
			this.supportMachineType = supportMachineType;
		}

		public byte DriverType { get { return driverType; } }
		public string MakerName { get { return makerName; } }
		public bool HasConfigData { get { return hasConfigData; } }
		public string MakerCode { get { return makerCode; } }
		public long SupportMachineType { get { return supportMachineType; } }

		public override string ToString()
		{
			return string.Format("type {0}, maker {1} ({2}), machines {3}{4}", driverType, makerName, makerCode,
				supportMachineType, hasConfigData ? ", own config data" : "");
		}
	}

	/// <summary>
	/// One instruction a driver adds to the programming software (IodManager.GetInstructionInfo).
	/// The four numbers are passed to the editor as the driver gives them.
	/// </summary>
	public class IODriverInstructionInfo
	{
		private string mnemonic;
		private string description;
		private int[] operands;
		private int code;

		public IODriverInstructionInfo(string mnemonic, string description, int operand1, int operand2, int operand3, int operand4, int code)
		{
			this.mnemonic = mnemonic;
			this.description = description;
			this.operands = new int[] { operand1, operand2, operand3, operand4 };
			this.code = code;
		}

		public string Mnemonic { get { return mnemonic; } }
		public string Description { get { return description; } }
		public int[] Operands { get { return operands; } }
		public int Code { get { return code; } }
	}
}
