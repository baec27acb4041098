/*
 * Option list entry that adds a settable OptionBitField.BitOption to the ID held by
 * BaseOptionItem; the constructor only forwards the ID, so BitOption stays at its default until
 * assigned.
 */
using sydaNia.Mobile.API;


namespace sydaNia.Mobile
{
    public class BitOptionListItem : BaseOptionItem
    {
        #region Private Deklarationen

        private OptionBitField.BitOption _bitOption;

        #endregion

        #region Konstruktoren

        public BitOptionListItem(object id) : base(id) { }

        #endregion

        #region Properties

        public OptionBitField.BitOption BitOption
        {
            get { return _bitOption; }
            set { _bitOption = value; }
        }

        #endregion
    }
}
