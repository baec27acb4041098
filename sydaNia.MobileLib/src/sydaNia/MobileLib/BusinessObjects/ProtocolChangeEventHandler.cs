/*
 * Event callback that takes only ProtocolChangeEventArgs, with no sender argument.
 */
namespace sydaNia.MobileLib.BusinessObjects
{
	public delegate void ProtocolChangeEventHandler(ProtocolChangeEventArgs e);
}
