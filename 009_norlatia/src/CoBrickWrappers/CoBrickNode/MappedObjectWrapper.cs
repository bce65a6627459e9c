/*
 * Declares ObjectPresentation, a numbered set of presentation kinds, and IObjectMapping, a single
 * yes/no query about a MappedObjectWrapper.
 */
using System.Windows.Forms;

using System.Resources;

using Ixxat.BrickInterop.CanOpen;
using norlatia.CoBrickWrappers.Misc;
using norlatia.Misc;

/// <summary>
/// マップオブジェクトを管理するための階層です。
/// </summary>
namespace norlatia.CoBrickWrappers.CoBrickNode
{
	#region enum ObjectPresentation
	/// <summary>
	/// ObjectPresentation を表す列挙型です。
	/// </summary>
	public enum ObjectPresentation
	{
		/// <summary>
		/// Numbering starts at 1. A default-initialized ObjectPresentation therefore holds 0, which
		/// matches no member.
		/// </summary>
		eByte						= 1,
		eWord						= 2,
		eDWord						= 3,
		eULONG						= 4,
		eBit						= 5,
		eUnAssigned					= 6,
	}
	#endregion
	
	#region interface IObjectMapping
	/// <summary>
	/// IObjectMapping の概要の説明です。
	/// </summary>
	public interface IObjectMapping
	{
		bool IfObjectAlreadyMapped(MappedObjectWrapper pMappedObject);
	}
	#endregion
}
