/*
 * Theme color indexes with explicit, non-contiguous values, three of them defined.
 */
namespace sydaNia.MobileLib
{
	public enum ThemeColors
	{
		CriticalNotificationTitleLeft=25, CriticalNotificationTitleRight=26, CriticalNotificationTitleText=28, 
	}
}
