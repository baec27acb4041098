/*
 * Callback that lets a list cell choose its back and fore colors for each row and data item.
 */
using System.Drawing;
using Resco.Controls.AdvancedList;

namespace sydaNia.MobileLib.RescoEx
{
	public interface IDynamicCell
	{
		void I_GetCellColors(DynamicTextCell aCell, object aCurrentData, Row aCurrentRow, out Color backColor, out Color foreColor);
	}
}
