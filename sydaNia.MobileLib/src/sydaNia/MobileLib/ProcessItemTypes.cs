/*
 * Process kinds use negative values from -1 to -7, and 0 is _Unknown, the default.
 */
namespace sydaNia.MobileLib
{
	public enum ProcessItemTypes
	{
		_Unknown = 0,
		NormalProcess			=	-1,
		CollectiveProcess	=	-2,
		Milestone					=	-3,
		MultiProcess			=	-4,
		CoordinationBar		=	-5,
		Caption				=	-6,
		SegmentedProcess	=	-7,
	}
}
