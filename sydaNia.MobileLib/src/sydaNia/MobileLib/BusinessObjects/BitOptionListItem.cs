/*
 * Check item that carries an OptionBitField.BitOption next to the id passed to its base.
 */
namespace sydaNia.MobileLib.BusinessObjects
{
	/// <summary>
	/// Zusammenfassung für BitOptionListItem.
	/// </summary>
	public class BitOptionListItem : BaseCheckItem
	{
		public OptionBitField.BitOption BitOption;

		public BitOptionListItem(object id)
			: base (id)
		{
		}

	}
}
