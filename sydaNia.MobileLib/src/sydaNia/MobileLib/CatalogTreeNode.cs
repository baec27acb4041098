/*
 * A DBTreeNode that also carries a catalog type and an address ID as public fields. Only the
 * catalog type can be set through a constructor.
 */
namespace sydaNia.MobileLib {

  public class CatalogTreeNode : DBTreeNode {
    public string Address_ID;
    public string CatalogType;

    public CatalogTreeNode(string aID, string aText, DBTreeNode aParentNode)
      : base(aID, aText, aParentNode) {

    }

    public CatalogTreeNode(string aID, string aText, DBTreeNode aParentNode, string aCatalogType)
      : this(aID, aText, aParentNode) {
      CatalogType = aCatalogType;
    }
  }
}
