namespace sydaNia.MobileLib
{
    /// <summary>
    /// plain info data to forward specific row data
    /// useful for messages or events
    /// </summary>
    public class RowDataAction
    {
        /// <summary>
        /// CellIndex identifies the cell; CellData may be null when there is nothing to pass on.
        /// </summary>
        public RowDataAction(int aCellIndex, object aCellData)
        {
            CellIndex = aCellIndex;
            CellData = aCellData;
        }

        /// <summary>
        /// index of the cell the data belongs to
        /// </summary>
        public int CellIndex { get; set; }

        /// <summary>
        /// data to forward
        /// null if nothing is to be forwarded
        /// </summary>
        public object CellData { get; set; }
    }
}
