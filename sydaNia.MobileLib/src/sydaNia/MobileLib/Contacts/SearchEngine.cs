/*
 * Filters a contact list shown in an AdvancedListEx by keeping its full set of rows in
 * m_contactsRows and rebuilding the list's DataRows from that store. The first search fills the
 * store, and later searches and RestoreContacts reuse it until Clear or UpdateEngine empties it.
 */
using System;
using System.Collections.Generic;
using sydaNia.MobileLib.BusinessObjects;
using sydaNia.MobileLib.RescoEx;
using Resco.Controls.AdvancedList;

namespace sydaNia.MobileLib.Contacts
{
  internal class SearchEngine
  {
    readonly List<Row> m_contactsRows = new List<Row>(); 

    public Int32 Count
    {
      get { return m_contactsRows.Count; }
    }

    public void Clear()
    {
      m_contactsRows.Clear();
    }

    public void UpdateEngine()
    {
      Clear();
    }

    public Int32 SearchString(String filterText, AdvancedListEx advList, List<ContactItem> listSource, Int32 curRowTemplate, Int32 curSelRowTemplate)
    {

      List<ContactItem> filtered = ContactItemCollection.FilterContacts(listSource, filterText);
      // A null filter result leaves the list unchanged and returns 0.
      if (filtered == null) return 0;
      advList.BeginUpdate();
      if (m_contactsRows.Count == 0)
      {
        StoreContacts(advList);
      }
      advList.DataRows.Clear();
      Row r;
      foreach (ContactItem item in filtered)
      {
        // The stored row is found by the item's index in listSource, so the stored rows must be in
        // the same order as listSource.
        r = m_contactsRows[listSource.IndexOf(item)];
        if (r != null)
        {
          if(r.TemplateIndex!=curRowTemplate)
          {
            r.TemplateIndex = curRowTemplate;
            r.SelectedTemplateIndex = curSelRowTemplate;
          }
          advList.DataRows.Add(r);
        }
      }
      advList.EndUpdate();
      return filtered.Count;
    }

    public void StoreContacts(AdvancedListEx advList)
    {
      m_contactsRows.Clear();
      m_contactsRows.TrimExcess();
      foreach(Row r in advList.DataRows)
      {
        // New Row objects built from the list's rows are stored, not the rows themselves.
        m_contactsRows.Add(new Row(r));
      }
    }

    public void RestoreContacts(AdvancedListEx advList, Int32 curRowTemplate, Int32 curSelRowTemplate)
    {
      advList.BeginUpdate();
      advList.DataRows.Clear();
      foreach(Row r in m_contactsRows)
      {
          if (r.TemplateIndex != curRowTemplate)
        {
          r.TemplateIndex = curRowTemplate;
          r.SelectedTemplateIndex = curSelRowTemplate;
        }
        advList.DataRows.Add(r);
      }
      advList.EndUpdate();
    }
  }
}
