/*
 * Two ways a file's structure is described: TableStruct or FileTag.
 */
namespace sydaNia.MobileLib
{
	public enum FileLoadStructure
	{
		TableStruct,
		FileTag
	}
}
