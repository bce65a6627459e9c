using System;

namespace BradeVel.IODriver.Library
{
	/// <summary>
	/// Variable type of a terminal (IoVar_Type). The parts spell the members differently, so
	/// each value carries every spelling as an alias: none 0, bit 0x1001, word 0x2001.
	/// </summary>
	public enum eIoVarType
	{
		IO_UNKNOWN = 0, eNoData = 0, UnKnown = 0, NON = 0, UNKNOWN = 0, Undefined = 0,
		IO_BOOL = 0x1001, ebBit = 0x1001, IoVar_Bit = 0x1001, ioTypeBits = 0x1001, BIT = 0x1001, BOOL = 0x1001, Bool = 0x1001,
		IO_UINT = 0x2001, ewWord = 0x2001, IoVar_Pad = 0x2001, ioTypeInt = 0x2001, INT = 0x2001, WORD = 0x2001, Int = 0x2001
	}

	/// <summary>
	/// Direction of a terminal (IoInOut_Type), with the spellings of every part as aliases:
	/// none 0, input 1, output 2, input and output 3.
	/// </summary>
	public enum eIoInOutType
	{
		IO_UNKNOWN = 0, UnKnown = 0, NON = 0, NO = 0, NONE = 0, Undefined = 0,
		IO_INPUT = 1, eInput = 1, Input = 1, ioTypeInput = 1, IN = 1, IMG = 1,
		IO_OUTPUT = 2, eOutput = 2, Output = 2, ioTypeOutput = 2, OUT = 2, OMG = 2,
		MOSI = 3
	}
}
