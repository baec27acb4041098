/*
 * Supplies a thumbnail image for a photo ID, sized to a cell.
 */
using System.Drawing;

namespace sydaNia.MobileLib.RescoEx
{
	public interface IThumbnail
	{
		Image I_GetThumbnail(string photoID, Size cellSize);
	}
}
