/*
 * Owner kinds, where Unknown is 0 and the rest follow as 1 to 7.
 */
namespace sydaNia.MobileLib
{
	public enum MediaOwnerTypes
	{
		Unknown,
		mad_,
		mpj_,
		mpt_,
		mpm_,
		mpc_,
		mpp_,
		mrp_,
	}
}
