/*
 * Lets a caller get the InstructStateItem for any data object.
 */
using sydaNia.MobileLib.BusinessObjects;

namespace sydaNia.MobileLib.RescoEx
{
	public interface IInstructState
	{
		InstructStateItem I_GetInstructStateItem(object oData);
	}
}
