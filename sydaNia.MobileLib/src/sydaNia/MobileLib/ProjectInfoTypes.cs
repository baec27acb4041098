/*
 * Project detail categories, from CostInfo at 0 to Documents at 3.
 */
namespace sydaNia.MobileLib
{
	public enum ProjectInfoTypes
	{
		CostInfo,
		ContractInfo,
		TechInfo,
		Documents,
	}
}
