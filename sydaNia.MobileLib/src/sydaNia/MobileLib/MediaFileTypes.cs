/*
 * Media file kinds numbered 0 to 6, with ExtDocs set apart at 90.
 */
namespace sydaNia.MobileLib
{
	public enum MediaFileTypes
	{
		Image,
		Sound,
		PWI_Note,
		RTF_Note,
		INK_Note,
		Video,
		ThumbImage,
		ExtDocs = 90
	}
}
