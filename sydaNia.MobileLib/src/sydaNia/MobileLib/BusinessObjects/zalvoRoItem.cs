/*
 * Holds a dealer contact and a list of product entries, plus a DataLoaded flag that nothing here
 * sets or reads. The two nested classes do the work: mlbContactInfo stores address, mail, name,
 * phone and URL strings, and mlbProductInfo stores texts and a flag for one product together with
 * its own creator contact. Products starts as an empty list, so it is non-null until a caller
 * assigns something else.
 */
using System.Collections.Generic;

namespace sydaNia.MobileLib.BusinessObjects {

  public class zalvoRoItem {
    private bool m_dataLoaded;
    private mlbContactInfo m_Dealer;
    /// <summary>
    /// eine Liste von mlbProductInfo
    /// </summary>

    private List<mlbProductInfo> m_Products = new List<mlbProductInfo>();

    public bool DataLoaded {
      get { return m_dataLoaded; }
      set { m_dataLoaded = value; }
    }

    public mlbContactInfo Dealer {
      get { return m_Dealer; }
      set { m_Dealer = value; }
    }

    public class mlbContactInfo {
      private string m_Address;
      private string m_eMail;
      private string m_Name;
      private string m_Phone;
      private string m_URL;

      public string Name {
        get { return m_Name; }
        set {
          // Null and empty input both store null, so Name never returns an empty string. Any other
          // value has each '&' doubled, so "A & B" is kept as "A && B", which Windows Forms text
          // shows as a single ampersand. Reading Name and assigning it back doubles them again.
          if (string.IsNullOrEmpty(value))
            m_Name = null;
          else
            m_Name = value.Replace("&", "&&");
        }
      }

      public string Address {
        get { return m_Address; }
        set { m_Address = value; }
      }

      public string URL {
        get { return m_URL; }
        set { m_URL = value; }
      }

      public string Phone {
        get { return m_Phone; }
        set { m_Phone = value; }
      }

      public string eMail {
        get { return m_eMail; }
        set { m_eMail = value; }
      }
    }

    /// <summary>
    /// Creator is a separate contact instance with no link to the enclosing item's Dealer, and it
    /// stays null until a caller sets it.
    /// </summary>
    public class mlbProductInfo {
      private mlbContactInfo m_Creator;
      private bool m_Distribute;
      private string m_MenuCaption;
      private string m_ProductLongDescription;
      private string m_ProductName;
      private string m_ProductShortDescription;
      private string m_RegPath;


      public string MenuCaption {
        get { return m_MenuCaption; }
        set { m_MenuCaption = value; }
      }

      public string ProductName {
        get { return m_ProductName; }
        set { m_ProductName = value; }
      }

      public string ProductShortDescription {
        get { return m_ProductShortDescription; }
        set { m_ProductShortDescription = value; }
      }

      public string ProductLongDescription {
        get { return m_ProductLongDescription; }
        set { m_ProductLongDescription = value; }
      }

      public string RegPath {
        get { return m_RegPath; }
        set { m_RegPath = value; }
      }

      public bool Distribute {
        get { return m_Distribute; }
        set { m_Distribute = value; }
      }

      public mlbContactInfo Creator {
        get { return m_Creator; }
        set { m_Creator = value; }
      }
    }

    /// <summary>
    /// eine Liste von Produktinformationen
    /// </summary>
    public List<mlbProductInfo> Products {
      get { return m_Products; }
      // Replaces the initial list, and null is accepted here, so readers can no longer count on a
      // non-null list once this setter has run.
      set { m_Products = value; }
    }
  }
}
