/*
 * Plain data holder for a user field: name, description, sort position, type and type index.
 */
namespace sydaNia.MobileLib.BusinessObjects
{
    public class UserFieldDefinition
    {
        public string Name;
        public string Description;
        public int SortIndex;
        public UserFieldTypes Type;
        public int TypeIndex;
    }
}
