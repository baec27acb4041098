/*
 * Result record of a tag file check, where OK and ErrorInfo report the outcome.
 */
namespace sydaNia.MobileLib.Data
{
	public struct TagFileCheckResult
	{
		public BusinessItemTypes BusinessItemType;
		public bool OK;
		public string ErrorInfo;
		public string[] FieldStructure;
		public bool RequestedItemFound;
		public string TableName;
	}
}
