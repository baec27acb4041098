/*
 * Editable, or one of two locked states, with _Unknown at 0 as the default.
 */
namespace sydaNia.MobileLib
{
	public enum ProtocolEditStates
	{
		_Unknown,
		Editable,
		Locked_NotLast,
		Locked_WaitingForResponse
	}
}
