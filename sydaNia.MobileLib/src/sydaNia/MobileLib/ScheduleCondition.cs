/*
 * Combinable schedule condition bits, powers of two from 1 to 16.
 */
namespace sydaNia.MobileLib
{
	using System;
	
	[FlagsAttribute()]
		public enum ScheduleCondition {
		_None = 0,
		Place = 1,
		System = 2,
		Company = 4,
		Checked = 8,
		ByThisDeviceID = 16,
	}
}
