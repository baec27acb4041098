/*
 * Sender-plus-arguments callback for context popup events.
 */
namespace sydaNia.MobileLib
{
	public delegate void ContextPopupEventHandler(object sender, ContextPopupEventArgs e);
}
