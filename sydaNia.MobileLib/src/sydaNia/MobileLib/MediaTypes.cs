/*
 * Broad media categories, from Unknown at 0 to Video at 4.
 */
namespace sydaNia.MobileLib
{
	public enum MediaTypes
	{
		Unknown, Image, Note, Sound, Video
	}
}
