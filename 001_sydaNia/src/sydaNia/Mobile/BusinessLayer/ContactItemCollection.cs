using System;
using System.Collections.Generic;

using sydaNia.Mobile.API;
using sydaNia.Mobile.BusinessLayer.BusinessObjects;

namespace sydaNia.Mobile.BusinessLayer
{
    /// <summary>
    /// Holds the project contacts loaded from field records. The lookups catch every exception and
    /// return null, so callers must handle null as well as "not found".
    /// </summary>
    public class ContactItemCollection : BaseItemCollection
    {
        #region Private Fields

        private List<ContactItem> m_contacts = new List<ContactItem>();

        #endregion


        #region Public Properties

        public List<ContactItem> AllContacts
        {
            get
            {
                return m_contacts;
            }
            set
            {
                m_contacts = value;
            }
        }

        /// <summary>
        /// Builds a new list on each read, in the same order as AllContacts. Changing it does not
        /// change the contacts.
        /// </summary>
        public List<string> AllContactNames
        {
            get
            {
                return m_contacts.ConvertAll(
                delegate(ContactItem contact)
                {
                    return contact.ToString();
                }
                    );
            }
        }
        #endregion


        #region Public Methods

        public void Reset()
        {
            m_contacts.Clear();
            // Clear keeps the list's capacity. TrimExcess then releases it after a large load.
            m_contacts.TrimExcess();

            this.DataLoaded = false;
            this.HasChanges = false;
        }

        public void ClearAllProjectFunctionsAndProcesses()
        {
            m_contacts.ForEach(delegate(ContactItem contact)
            {
                contact.ProjectFunction = null;
                contact.ProjectCraft = null;
            });
        }

        /// <summary>
        /// Returns null, not an empty list, if any contact throws during matching.
        /// </summary>
        public List<ContactItem> FilteredContacts(string aSearchText)
        {
            try
            {
                return m_contacts.FindAll(delegate(ContactItem contact)
                 {
                     return contact.ContainsText(aSearchText);
                 });
            }
            catch 
            {
            }
            return null;
        }

        public static List<ContactItem> FilterContacts(List<ContactItem> list, string aSearchText)
        {
            try
            {
                if (string.IsNullOrEmpty(aSearchText))
                {
                    // No copy is made: the caller gets the same list instance it passed in.
                    return list;
                }
                // A null list with a non-empty search text throws here and ends up as null. With
                // an empty search text, that null list is returned as it is.
                return list.FindAll(delegate(ContactItem contact)
                 {
                     return contact.ContainsTextWithoutNullCheck(aSearchText);
                 });
            }
            catch 
            {
            }
            return null;
        }

        public ContactItem GetContactByID(string aID)
        {
            try
            {
                // Case-sensitive and stops at the first match. If it reaches a contact whose ID is
                // null, the exception ends the search and null is returned.
                return m_contacts.Find(delegate(ContactItem contact)
                 {
                     return contact.ID.Equals(aID);
                 });
            }
            catch 
            {
            }
            return null;
        }

        public ContactItem AddContactByFields(string[] aFieldData, out bool result)
        {
            result = false;
            // Columns are read by fixed position, from 0 (ID) to 20 (modify date). The structure
            // length must therefore be at least 21. A null aFieldData throws here and is not
            // caught.
            if (SingleItemFileStruct != null && aFieldData.Length == SingleItemFileStruct.FileStructure.Length)
            {
                ContactItem contactItem = new ContactItem(Utility.CheckNullString(aFieldData[0]));
                contactItem.Company = Utility.CheckNullString(aFieldData[1]);
                contactItem.Craft = Utility.CheckNullString(aFieldData[2]);
                contactItem.Salutation = Utility.CheckNullString(aFieldData[3]);
                contactItem.Title = Utility.CheckNullString(aFieldData[4]);
                contactItem.Position = Utility.CheckNullString(aFieldData[5]);
                contactItem.FirstName = Utility.CheckNullString(aFieldData[6]);
                contactItem.Name1 = Utility.CheckNullString(aFieldData[7]);
                contactItem.Name2 = Utility.CheckNullString(aFieldData[8]);
                contactItem.Street = Utility.CheckNullString(aFieldData[9]);
                contactItem.Country = Utility.CheckNullString(aFieldData[10]);
                contactItem.ZIP = Utility.CheckNullString(aFieldData[11]);
                contactItem.City = Utility.CheckNullString(aFieldData[12]);
                contactItem.Phone = Utility.CheckNullString(aFieldData[13]);
                contactItem.Phone2 = Utility.CheckNullString(aFieldData[14]);
                contactItem.Phone3 = Utility.CheckNullString(aFieldData[15]);
                contactItem.Fax = Utility.CheckNullString(aFieldData[16]);
                contactItem.Mobile = Utility.CheckNullString(aFieldData[17]);
                contactItem.eMail = Utility.CheckNullString(aFieldData[18]);
                contactItem.eMail2 = Utility.CheckNullString(aFieldData[19]);
                contactItem.SetModifyDate(Utility.CheckNullString(aFieldData[20]));

                // The item is only kept and counted if it passes validation. Otherwise result
                // stays false and nothing is added.
                if (BaseItem.IsValid(contactItem))
                {
                    m_contacts.Add(contactItem);
                    result = true;
                    return contactItem;
                }
            }
            return null;
        }
        #endregion
    }
}
