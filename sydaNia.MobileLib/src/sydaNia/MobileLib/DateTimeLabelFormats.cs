/*
 * Date and time label formats with explicit values from 0 to 2.
 */
namespace sydaNia.MobileLib
{
		public enum DateTimeLabelFormats {
		ShortWithDay = 0,
		Time = 1,
		ShortWithDayAndTime = 2,
	}
}
