/*
 * Bit flags where DataCorrect needs both DBInfoReady and DBDataReady, and Error is zero.
 */
using System;

namespace sydaNia.MobileLib
{
	[Flags]
		public enum CheckDataResults
	{
		Error = 0,
		DBInfoInit = 1,
		DBInfoReady = 2,
		DBDataReady = 4,
		DataCorrect = DBInfoReady | DBDataReady,
	}
}
