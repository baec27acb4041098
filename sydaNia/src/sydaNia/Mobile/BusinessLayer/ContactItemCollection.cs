/*
 * Keeps an in-memory list of contacts that is filled from a tag-CSV address file and written back
 * to one. LoadFromFile clears the list and parses the file. It then passes each row, with the
 * table's field header, to AddContactByFields, which maps the columns by name onto a ContactItem
 * and adds it only if it validates. The first invalid row stops the load. The header can be stored
 * as SingleItemFileStruct, and SaveToFile and GetContactFields use it to write the fields back in
 * the same column order. HasChanges and AcceptChanges track edits across all contacts, and static
 * and instance helpers search a list by text, ID, type or source ID.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using sydaNia.MobileLib.Data;

namespace sydaNia.MobileLib.BusinessObjects
{
    /// <summary>
    /// Holds the project contacts loaded from field records. The lookups catch every exception and
    /// return null, so callers must handle null as well as "not found".
    /// </summary>
    public class ContactItemCollection : BaseItemCollection
    {
        #region Private Fields

        /// <summary>
        /// Items returns and replaces this same list instance, so a caller that changes Items
        /// changes the collection directly.
        /// </summary>
        private List<ContactItem> m_contacts = new List<ContactItem>();

        #endregion


        #region Public Properties

        public List<ContactItem> Items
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
                // ConvertAll calls ToString on each contact, so a name's index matches its
                // contact's index in Items at the moment of reading.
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

            // LoadFromFile calls Reset first, so a load that fails early leaves the collection
            // empty and marked as not loaded.
            this.DataLoaded = false;
        }

        public void ClearAllProjectFunctionsAndProcesses()
        {
            // Only the two references on each contact are set to null. The contacts themselves
            // stay in the list.
            m_contacts.ForEach(delegate(ContactItem contact)
            {
                contact.ProjectFunctions = null;
                contact.ProjectCrafts = null;
            });
        }

        /// <summary>
        /// Returns null, not an empty list, if any contact throws during matching.
        /// </summary>
        public List<ContactItem> FilteredContacts(string aSearchText)
        {
            try
            {
                // FindAll keeps the list order and returns an empty list, not null, when nothing
                // matches.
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
            // The instance overload runs the static search on the collection's own list.
            return GetContactByID(m_contacts, aID);
        }

        public static ContactItem GetContactByID(List<ContactItem> list, string aID)
        {
            try
            {
                // Case-sensitive and stops at the first match. If it reaches a contact whose ID is
                // null, the exception ends the search and null is returned.
                return list.Find(delegate(ContactItem contact)
                 {
                     return contact.ID.Equals(aID);
                 });
            }
            catch 
            {
            }
            return null;
        }

        /// <summary>
        /// Contacts of one kind; a pool contact taken over from the PIM store keeps its Source "PIM".
        /// </summary>
        public List<ContactItem> GetContactsByType(ContactItem.ContactTypes aContactType)
        {
            // Unlike the lookups above, this has no try/catch, so any exception reaches the
            // caller. When no contact has the type, the result is an empty list.
            return m_contacts.FindAll(delegate(ContactItem contact) { return contact.ContactType == aContactType; });
        }

        public static ContactItem GetContactBySourceID(List<ContactItem> list, string aSourceID)
        {
            // The string == operator means a null aSourceID matches the first contact whose
            // SourceID is null. Find returns null when nothing matches, and a null list throws to
            // the caller.
            return list.Find(delegate(ContactItem contact) { return contact.SourceID == aSourceID; });
        }

        public ContactItem AddContactByFields(string[] aFieldStructure, string[] aFieldData, out bool result)
        {
            result = false;
            // Columns are read by name as the other collections do; a row with another column
            // count than its header is refused. A null aFieldData throws here and is not caught.
            if (aFieldStructure != null && aFieldData.Length == aFieldStructure.Length)
            {
                ContactItem contactItem = new ContactItem(null);
                for (int i = 0; i < aFieldStructure.Length; i++)
                {
                    string value = Utility.CheckNullString(aFieldData[i], null);
                    // Header names that are not listed in this switch are skipped, so extra
                    // columns do not reject a row. If a column name appears twice, the later value
                    // overwrites the earlier one.
                    switch (aFieldStructure[i])
                    {
                        case Const.ContactField._01ID: contactItem.ID = value; break;
                        case Const.ContactField._02Company: contactItem.Company = value; break;
                        case Const.ContactField._03Craft: contactItem.Craft = value; break;
                        case Const.ContactField._04Salutation: contactItem.Salutation = value; break;
                        case Const.ContactField._05Title: contactItem.Title = value; break;
                        case Const.ContactField._06Position: contactItem.Position = value; break;
                        case Const.ContactField._07FirstName: contactItem.FirstName = value; break;
                        case Const.ContactField._08Name1: contactItem.Name1 = value; break;
                        case Const.ContactField._09Name2: contactItem.Name2 = value; break;
                        case Const.ContactField._10Street: contactItem.Street = value; break;
                        case Const.ContactField._11Country: contactItem.Country = value; break;
                        case Const.ContactField._12ZIP: contactItem.ZIP = value; break;
                        case Const.ContactField._13City: contactItem.City = value; break;
                        case Const.ContactField._14Phone: contactItem.Phone = value; break;
                        case Const.ContactField._15Phone2: contactItem.Phone2 = value; break;
                        case Const.ContactField._16Phone3: contactItem.Phone3 = value; break;
                        case Const.ContactField._17Fax: contactItem.Fax = value; break;
                        case Const.ContactField._18Mobile: contactItem.Mobile = value; break;
                        case Const.ContactField._19eMail: contactItem.eMail = value; break;
                        case Const.ContactField._20eMail2: contactItem.eMail2 = value; break;
                        case Const.ContactField._21Source: contactItem.Source = value; break;
                        case Const.ContactField._22SourceID: contactItem.SourceID = value; break;
                        // The modify date is passed to SetModifyDate instead of being assigned
                        // directly.
                        case Const.GlobalField.ModifyDate: contactItem.SetModifyDate(value); break;
                    }
                }
                // The comparison is exact and case-sensitive, so a source such as "pim" leaves
                // ContactType at the value the new ContactItem already had.
                if (contactItem.Source == "PIM")
                    contactItem.ContactType = ContactItem.ContactTypes.PIMContact;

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

        /// <summary>
        /// Takes a filled contact (e.g. from the PIM store) into the pool as a new item.
        /// </summary>
        public bool AddNewPreFilledContact(ContactItem aContactItem)
        {
            if (!BaseItem.IsValid(aContactItem))
                return false;
            // New is called only after validation passes, so a rejected contact is neither changed
            // nor added.
            aContactItem.New(DateTime.Now);
            m_contacts.Add(aContactItem);
            return true;
        }

        public string[] GetContactFields(ContactItem aCI, TagFileStructInfo aFileStruct)
        {
            // A null aFileStruct falls back to the structure stored at load time. If both are
            // null, reading FileStructure throws.
            string[] fieldNames = (aFileStruct ?? SingleItemFileStruct).FileStructure;
            // A header column that the switch does not know leaves its slot null, and string.Join
            // writes null as an empty field. For example, the header [ID, Extra, City] gives [ID
            // value, null, City value].
            string[] values = new string[fieldNames.Length];
            for (int i = 0; i < fieldNames.Length; i++)
            {
                switch (fieldNames[i])
                {
                    case Const.ContactField._01ID: values[i] = aCI.ID; break;
                    case Const.ContactField._02Company: values[i] = aCI.Company; break;
                    case Const.ContactField._03Craft: values[i] = aCI.Craft; break;
                    case Const.ContactField._04Salutation: values[i] = aCI.Salutation; break;
                    case Const.ContactField._05Title: values[i] = aCI.Title; break;
                    case Const.ContactField._06Position: values[i] = aCI.Position; break;
                    case Const.ContactField._07FirstName: values[i] = aCI.FirstName; break;
                    case Const.ContactField._08Name1: values[i] = aCI.Name1; break;
                    case Const.ContactField._09Name2: values[i] = aCI.Name2; break;
                    case Const.ContactField._10Street: values[i] = aCI.Street; break;
                    case Const.ContactField._11Country: values[i] = aCI.Country; break;
                    case Const.ContactField._12ZIP: values[i] = aCI.ZIP; break;
                    case Const.ContactField._13City: values[i] = aCI.City; break;
                    case Const.ContactField._14Phone: values[i] = aCI.Phone; break;
                    case Const.ContactField._15Phone2: values[i] = aCI.Phone2; break;
                    case Const.ContactField._16Phone3: values[i] = aCI.Phone3; break;
                    case Const.ContactField._17Fax: values[i] = aCI.Fax; break;
                    case Const.ContactField._18Mobile: values[i] = aCI.Mobile; break;
                    case Const.ContactField._19eMail: values[i] = aCI.eMail; break;
                    case Const.ContactField._20eMail2: values[i] = aCI.eMail2; break;
                    case Const.ContactField._21Source: values[i] = aCI.Source; break;
                    case Const.ContactField._22SourceID: values[i] = aCI.SourceID; break;
                    case Const.GlobalField.ModifyDate: values[i] = aCI.ModifyDateString; break;
                }
            }
            return values;
        }

        /// <summary>
        /// Loads address.ads like the catalog collection loads catalog.cag.
        /// </summary>
        public bool LoadFromFile(string aFilePath, string aDB_ID, bool aSetFileStructure, out string errorInfo)
        {
            errorInfo = null;
            bool success = false;
            // Reset runs before the file check, so even a missing file discards the contacts
            // loaded earlier.
            Reset();
            try
            {
                if (!File.Exists(aFilePath))
                {
                    errorInfo = string.Format("Adressdaten können nicht geladen werden!\r\nHinweis: Datei '{0}'\r\nnicht gefunden!", aFilePath);
                    return false;
                }
                TagCSVParseData parsedData = CSVFile.ParseDataFromTagCSV(aFilePath, FileDataTypes.Address, BusinessItemTypes._Unknown, LoadTypes._Unknown, FileLoadStructure.FileTag);
                // Only the Contact table is taken from the parsed file; any other table in it is
                // ignored.
                TagCSVParseDataTable dTable = (parsedData != null && parsedData.HasLoadedTables) ? parsedData.GetTableData(BusinessItemTypes.Contact) : null;
                if (dTable == null)
                {
                    errorInfo = string.Format("Adressdaten aus\r\n{0}\r\nkönnen nicht geladen werden!", aFilePath);
                    return false;
                }
                if (aSetFileStructure)
                {
                    // Without aSetFileStructure the structure from an earlier load stays in place,
                    // because Reset does not clear it.
                    this.SingleItemFileStruct = new TagFileStructInfo(dTable.TableCheck.TableName, dTable.TableCheck.FieldStructure);
                }
                foreach (string[] itemData in dTable.TableData)
                {
                    // The same success variable receives each row's result. On the normal path it
                    // is set to true only after every row has been added.
                    AddContactByFields(dTable.TableCheck.FieldStructure, itemData, out success);
                    if (!success)
                    {
                        errorInfo = string.Format("Die Daten aus\r\n{0}\r\nkönnen nicht geladen werden!\r\nHinweis: Datensatz [{1}]\r\nungültig?", aFilePath, string.Join(";", itemData));
                        // Rows added before the bad row stay in the list, but DB_ID and DataLoaded
                        // are not updated.
                        return false;
                    }
                }
                // DB_ID and DataLoaded change only after all rows have been added.
                DB_ID = aDB_ID;
                DataLoaded = true;
                success = true;
            }
            catch (Exception ex)
            {
                // The method then returns false, with the exception message in errorInfo.
                errorInfo = "Schwerer Fehler beim Laden der Adressdaten:\r\n" + ex.Message;
            }
            return success;
        }

        /// <summary>
        /// Writes all contacts to address.ads; latestModifiedItem is the newest changed contact.
        /// </summary>
        public bool SaveToFile(string aFilePath, out BaseItem latestModifiedItem, out string errorInfo)
        {
            latestModifiedItem = null;
            errorInfo = null;
            // The structure comes from LoadFromFile with aSetFileStructure true, or from an
            // assignment made elsewhere. Without it there is no column order to write.
            if (SingleItemFileStruct == null)
            {
                errorInfo = "Fehler beim Speichern der Adressdaten! Feldstruktur unbekannt";
                return false;
            }
            try
            {
                StringBuilder sBuilder = new StringBuilder();
                CSVFile.FillTagFile_BeginSection(SingleItemFileStruct, ref sBuilder);
                sBuilder.Append("\r\n");
                foreach (ContactItem ci in m_contacts)
                {
                    // Only dirty contacts count. Their ModifyDateString values are compared as
                    // case-insensitive text, and on equal strings the strict < 0 keeps the contact
                    // found first. If no contact is dirty, latestModifiedItem stays null.
                    if (ci.IsDirty && (latestModifiedItem == null || string.Compare(latestModifiedItem.ModifyDateString, ci.ModifyDateString, true) < 0))
                    {
                        latestModifiedItem = ci;
                    }
                    // Each contact becomes one line, with its fields joined by the 'þ' character
                    // in the stored header order.
                    sBuilder.Append(string.Join('þ'.ToString(), GetContactFields(ci, SingleItemFileStruct)));
                    sBuilder.Append("\r\n");
                }
                CSVFile.FillTagFile_EndSection(SingleItemFileStruct, ref sBuilder);
                // The whole text is built before the file is opened, so an exception while
                // building leaves the existing file as it was. The false argument overwrites the
                // file, and Encoding.Default writes it in the system's default encoding.
                using (StreamWriter sw = new StreamWriter(aFilePath, false, Encoding.Default))
                {
                    sw.Write(sBuilder.ToString());
                }
                return true;
            }
            catch (Exception ex)
            {
                errorInfo = "Schwerer Fehler beim Speichern der Adressdaten:\r\n" + ex.Message;
            }
            return false;
        }

        public override void AcceptChanges()
        {
            // Every contact is marked Unchanged here. Nothing is written to disk.
            m_contacts.ForEach(delegate(ContactItem contact) { contact.DirtyState = DirtyStates.Unchanged; });
        }

        public override bool HasChanges()
        {
            // Returns true as soon as one contact is dirty. An empty list gives false.
            return !m_contacts.TrueForAll(delegate(ContactItem contact) { return !contact.IsDirty; });
        }
        #endregion
    }
}
