// Stand-in for InTheHand.WindowsMobile.PocketOutlook: the device's Pocket Outlook store.
//
// Contacts live in a plain UTF-8 text file: environment variable SYDANIA_PIM_CONTACTS, else
// <temp>/sydania-pim/contacts.txt (a missing file is an empty store). One block of
// "Field=Value" lines per contact, blocks separated by an empty line, lines starting with '#'
// ignored. Field names are the Contact property names (ItemId, FileAs, FirstName, LastName,
// CompanyName, JobTitle, ..., Email2Address). In values "\n" stands for a line break and "\\" for
// a backslash. ItemId is a positive number; a contact written without one gets the next free
// number and the file is written back with it, so the id stays the same on the next read.
//
// E-mail accounts: the names in SYDANIA_PIM_ACCOUNTS separated by ';' (the first one is the
// default account), else one account "Outlook E-Mail". The SMS account is "SMS".
// Composed messages go to the outbox (see Outbox.cs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace InTheHand.WindowsMobile.PocketOutlook
{
    public class PocketOutlookException : Exception
    {
        public PocketOutlookException(string message) : base(message)
        {
        }
    }

    public class ItemId
    {
        private readonly int value;

        internal ItemId(int value)
        {
            this.value = value;
        }

        public int Value
        {
            get { return value; }
        }
    }

    /// <summary>
    /// Every property of this Contact is read-only and there is no Update, whereas a Pocket Outlook
    /// contact can be changed and saved back to the store; here the data changes only through the
    /// contact file.
    /// </summary>
    public class Contact
    {
        // Store fields in the order they are written back.
        internal static readonly string[] FieldNames =
        {
            "ItemId", "FileAs", "FirstName", "LastName", "CompanyName", "JobTitle", "Categories", "Title", "Suffix",
            "BusinessAddressStreet", "BusinessAddressPostalCode", "BusinessAddressCity", "BusinessAddressCountry",
            "HomeAddressStreet", "HomeAddressPostalCode", "HomeAddressCity", "HomeAddressCountry",
            "BusinessTelephoneNumber", "Business2TelephoneNumber", "HomeTelephoneNumber", "BusinessFaxNumber",
            "MobileTelephoneNumber", "Email1Address", "Email2Address"
        };

        internal readonly Dictionary<string, string> Fields = new Dictionary<string, string>();
        internal int listIndex = -1;

        private string Get(string name)
        {
            string value;
            return Fields.TryGetValue(name, out value) ? value : string.Empty;
        }

        public ItemId ItemId
        {
            get
            {
                int id;
                int.TryParse(Get("ItemId"), NumberStyles.Integer, CultureInfo.InvariantCulture, out id);
                return new ItemId(id);
            }
        }

        public int ListIndex
        {
            get { return listIndex; }
        }

        /// <summary>
        /// The stored "file as" name, else "LastName, FirstName", else the company.
        /// </summary>
        public string FileAs
        {
            get
            {
                if (Get("FileAs").Length > 0)
                    return Get("FileAs");
                string last = Get("LastName"), first = Get("FirstName");
                if (last.Length > 0 && first.Length > 0)
                    return last + ", " + first;
                if (last.Length + first.Length > 0)
                    return last + first;
                return CompanyName;
            }
        }

        /// <summary>
        /// A new, unsaved contact with the same data (no item id).
        /// </summary>
        public Contact Copy()
        {
            Contact copy = new Contact();
            foreach (KeyValuePair<string, string> field in Fields)
                if (field.Key != "ItemId")
                    copy.Fields.Add(field.Key, field.Value);
            return copy;
        }

        public string CompanyName { get { return Get("CompanyName"); } }
        public string FirstName { get { return Get("FirstName"); } }
        public string LastName { get { return Get("LastName"); } }
        public string JobTitle { get { return Get("JobTitle"); } }
        public string Categories { get { return Get("Categories"); } }
        public string Title { get { return Get("Title"); } }
        public string Suffix { get { return Get("Suffix"); } }
        public string BusinessAddressStreet { get { return Get("BusinessAddressStreet"); } }
        public string BusinessAddressPostalCode { get { return Get("BusinessAddressPostalCode"); } }
        public string BusinessAddressCity { get { return Get("BusinessAddressCity"); } }
        public string BusinessAddressCountry { get { return Get("BusinessAddressCountry"); } }
        public string HomeAddressStreet { get { return Get("HomeAddressStreet"); } }
        public string HomeAddressPostalCode { get { return Get("HomeAddressPostalCode"); } }
        public string HomeAddressCity { get { return Get("HomeAddressCity"); } }
        public string HomeAddressCountry { get { return Get("HomeAddressCountry"); } }
        public string BusinessTelephoneNumber { get { return Get("BusinessTelephoneNumber"); } }
        public string Business2TelephoneNumber { get { return Get("Business2TelephoneNumber"); } }
        public string HomeTelephoneNumber { get { return Get("HomeTelephoneNumber"); } }
        public string BusinessFaxNumber { get { return Get("BusinessFaxNumber"); } }
        public string MobileTelephoneNumber { get { return Get("MobileTelephoneNumber"); } }
        public string Email1Address { get { return Get("Email1Address"); } }
        public string Email2Address { get { return Get("Email2Address"); } }
    }

    /// <summary>
    /// This collection can only count, index and look up contacts; unlike the Pocket Outlook
    /// contact collection, it has no way to add or remove a contact.
    /// </summary>
    public class ContactCollection
    {
        private readonly List<Contact> contacts;

        internal ContactCollection(List<Contact> contacts)
        {
            this.contacts = contacts;
        }

        public int Count
        {
            get { return contacts.Count; }
        }

        public Contact this[int index]
        {
            get { return contacts[index]; }
        }

        public int IndexOf(Contact contact)
        {
            return contacts.IndexOf(contact);
        }
    }

    public class ContactFolder
    {
        private readonly ContactCollection items;

        internal ContactFolder(List<Contact> contacts)
        {
            items = new ContactCollection(contacts);
        }

        public ContactCollection Items
        {
            get { return items; }
        }
    }

    public class EmailAccount
    {
        private readonly string name;

        internal EmailAccount(string name)
        {
            this.name = name;
        }

        public string Name
        {
            get { return name; }
        }
    }

    public class SmsAccount
    {
        internal const string AccountName = "SMS";

        public string Name
        {
            get { return AccountName; }
        }
    }

    public enum MessageProperty
    {
        /// <summary>Name of the account (transport) the message belongs to.</summary>
        ServiceName = 0x3D09001F
    }

    /// <summary>
    /// A new message in the default e-mail account; it is not stored anywhere.
    /// </summary>
    public class EmailMessage
    {
        private readonly Dictionary<MessageProperty, object> properties = new Dictionary<MessageProperty, object>();

        /// <summary>
        /// Unlike Pocket Outlook's EmailMessage, this one has no subject, recipients, body or Send;
        /// it holds only its property table, with ServiceName set to the first account name.
        /// </summary>
        public EmailMessage()
        {
            properties[MessageProperty.ServiceName] = OutlookSession.AccountNames()[0];
        }

        public Dictionary<MessageProperty, object> Properties
        {
            get { return properties; }
        }

        public void Delete()
        {
            properties.Clear();
        }
    }

    public static class MessagingApplication
    {
        public static void DisplayComposeForm(string accountName, string recipients, string body)
        {
            DisplayComposeForm(accountName, recipients, null, body, null);
        }

        public static void DisplayComposeForm(string accountName, string recipients, string subject, string body, string[] attachments)
        {
            Outbox.Write(accountName == SmsAccount.AccountName ? "sms" : "mail",
                accountName, recipients, subject, body, attachments);
        }
    }

    public class OutlookSession : IDisposable
    {
        private ContactFolder contacts;

        public ContactFolder Contacts
        {
            get
            {
                // The contact file is read on the first access and then cached for the session, so
                // later edits to the file are seen only after Dispose or in a new session; with
                // Pocket Outlook the folder reflects the live store.
                if (contacts == null)
                    contacts = new ContactFolder(ContactStore.Load());
                return contacts;
            }
        }

        public EmailAccount[] EmailAccounts
        {
            get { return Array.ConvertAll(AccountNames(), name => new EmailAccount(name)); }
        }

        public SmsAccount SmsAccount
        {
            get { return new SmsAccount(); }
        }

        /// <summary>
        /// Dispose only drops the cached contacts, so the session stays usable and reloads the file
        /// on the next access to Contacts; a disposed Pocket Outlook session is closed.
        /// </summary>
        public void Dispose()
        {
            contacts = null;
        }

        internal static string[] AccountNames()
        {
            string names = Environment.GetEnvironmentVariable("SYDANIA_PIM_ACCOUNTS");
            string[] list = string.IsNullOrEmpty(names)
                ? new string[0] : names.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            return list.Length > 0 ? list : new[] { "Outlook E-Mail" };
        }
    }

    /// <summary>
    /// Reads and writes the contact file (format at the top of this file).
    /// </summary>
    internal static class ContactStore
    {
        internal static string FilePath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("SYDANIA_PIM_CONTACTS");
                return string.IsNullOrEmpty(path)
                    ? Path.Combine(Path.Combine(Path.GetTempPath(), "sydania-pim"), "contacts.txt") : path;
            }
        }

        internal static List<Contact> Load()
        {
            List<Contact> contacts = new List<Contact>();
            string path = FilePath;
            if (!File.Exists(path))
                return contacts;

            string[] lines;
            try
            {
                lines = File.ReadAllLines(path, Encoding.UTF8);
            }
            catch (IOException e)
            {
                throw new PocketOutlookException("Contact store unreadable: " + e.Message);
            }

            Contact current = null;
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].TrimEnd('\r');
                if (line.StartsWith("#"))
                    continue;
                if (line.Trim().Length == 0)
                {
                    current = null;
                    continue;
                }
                int eq = line.IndexOf('=');
                string name = eq > 0 ? line.Substring(0, eq).Trim() : null;
                if (name == null || Array.IndexOf(Contact.FieldNames, name) < 0)
                    throw new PocketOutlookException(string.Format("{0}({1}): not a contact field line", path, i + 1));
                if (current == null)
                {
                    current = new Contact();
                    current.listIndex = contacts.Count;
                    contacts.Add(current);
                }
                current.Fields[name] = Unescape(line.Substring(eq + 1));
            }

            // Contacts without an id get the next free one, written back at once.
            int maxId = 0;
            foreach (Contact c in contacts)
                maxId = Math.Max(maxId, c.ItemId.Value);
            bool assigned = false;
            foreach (Contact c in contacts)
            {
                if (c.ItemId.Value <= 0)
                {
                    c.Fields["ItemId"] = (++maxId).ToString(CultureInfo.InvariantCulture);
                    assigned = true;
                }
            }
            if (assigned)
                Save(path, contacts);
            return contacts;
        }

        private static void Save(string path, List<Contact> contacts)
        {
            StringBuilder text = new StringBuilder("# Pocket Outlook contacts (Field=Value, one block per contact)\n");
            foreach (Contact c in contacts)
            {
                text.Append('\n');
                foreach (string name in Contact.FieldNames)
                {
                    string value;
                    if (c.Fields.TryGetValue(name, out value) && value.Length > 0)
                        text.Append(name).Append('=').Append(Escape(value)).Append('\n');
                }
            }
            string temp = path + ".tmp";
            File.WriteAllText(temp, text.ToString(), new UTF8Encoding(false));
            File.Copy(temp, path, true);
            File.Delete(temp);
        }

        private static string Escape(string value)
        {
            return value.Replace("\\", "\\\\").Replace("\r\n", "\n").Replace("\n", "\\n");
        }

        private static string Unescape(string value)
        {
            StringBuilder result = new StringBuilder(value.Length);
            for (int i = 0; i < value.Length; i++)
            {
                if (value[i] == '\\' && i + 1 < value.Length && (value[i + 1] == 'n' || value[i + 1] == '\\'))
                {
                    result.Append(value[i + 1] == 'n' ? '\n' : '\\');
                    i++;
                }
                else
                {
                    result.Append(value[i]);
                }
            }
            return result.ToString();
        }
    }
}
