/*
 * Holds a description, a short description and a color string for one instruction state. ToString
 * returns the full description, so any place that shows the object as text shows that description.
 */
namespace sydaNia.MobileLib.BusinessObjects
{
    public class InstructStateItem
    {
        public InstructStateItem() { }

        public InstructStateItem(string aDescription, string aShortDescription, string aHexRGBColorString)
        {
            this.Description = aDescription;
            this.ShortDescription = aShortDescription;
            this.HexRGBColorString = aHexRGBColorString;
        }

        public string Description;
        public string ShortDescription;
        public string HexRGBColorString;
        public override string ToString()
        {
            return Description;
        }
    }
}
