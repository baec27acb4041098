/*
 * Combinable media flags, where All joins Image, Sound and Text, and _None is 0.
 */
namespace sydaNia.MobileLib
{
	using System;
	
	[FlagsAttribute]
	public enum MediaFilter
	{
		_None = 0,
		Image = 0x0001,
		Sound = 0x0002,
		Text =	0x0004,
		All = Image | Sound | Text,
	}
}
