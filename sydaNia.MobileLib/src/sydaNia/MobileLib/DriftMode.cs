/*
 * Navigation target relative to the current item: first, previous, next or last.
 */
namespace sydaNia.MobileLib
{
	public enum DriftMode { First, Previous, Next, Last }
}
