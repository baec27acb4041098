namespace sydaNia.MobileLib.Data
{
    /// <summary>
    /// Table name and column names of one tag-file section, in file order.
    /// </summary>
    public class TagFileStructInfo
    {
        public string FileTableName;
        public string[] FileStructure;

        public TagFileStructInfo(string aTableName)
        {
            FileTableName = aTableName;
        }

        public TagFileStructInfo(string aTableName, string[] aFileStructure)
            : this(aTableName)
        {
            FileStructure = aFileStructure;
        }

        /// <summary>
        /// Takes the column names from aDefinition, beginning at aStartIndex.
        /// </summary>
        public void SetFileStructure(string[] aDefinition, int aStartIndex)
        {
            FileStructure = new string[aDefinition.Length - aStartIndex];
            System.Array.Copy(aDefinition, aStartIndex, FileStructure, 0, FileStructure.Length);
        }
    }
}
