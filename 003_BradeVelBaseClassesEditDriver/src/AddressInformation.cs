using System;

namespace BradeVel.BaseClasses.EditDriver
{
	/// <summary>
	/// An address in use in the project, as the editor hands it to NotifyUsingAddressName: the
	/// model of its node and its full address text.
	/// </summary>
	public class AddressInformation
	{
		public ushort	Model;
		public string	Name;

		public AddressInformation()
		{
		}

		public AddressInformation(ushort usModel, string strName)
		{
			Model	= usModel;
			Name	= strName;
		}
	}
}
