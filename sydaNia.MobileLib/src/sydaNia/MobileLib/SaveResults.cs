/*
 * Outcome of a save, where NoChanges is separate from Success and Error.
 */
namespace sydaNia.MobileLib
{
	public enum SaveResults { Success, NoChanges, Error }
}
