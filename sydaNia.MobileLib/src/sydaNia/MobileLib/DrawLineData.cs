namespace sydaNia.MobileLib
{
    /// <summary>
    /// One wrapped line: Length characters of the text from Index on.
    /// </summary>
    public class DrawLineData
    {
        public DrawLineData(int aIndex, int aLength)
        {
            Index = aIndex;
            Length = aLength;
        }

        public int Index { get; private set; }

        public int Length { get; private set; }
    }
}
