/*
 * Checks that the item collections read and write the pipe-separated tag files of a data folder.
 * Each test writes files through a disposable TagFileFolder and hands the path Write returns to a
 * collection's LoadFromFile. It then asserts on lookups, rendered strings and parsed fields. The
 * section header line names the columns, and each following row must have the same number of
 * fields. The round-trip test saves a changed collection and loads the result into a new
 * collection, so writing and reading are checked against each other.
 */
using System.Collections.Generic;
using sydaNia.MobileLib;
using sydaNia.MobileLib.BusinessObjects;
using Xunit;

namespace sydaNia.Tests
{
    public class DataCoreTests
    {
        /// <summary>
        /// Used both as the project folder name and as the Project_GUID of the protocol and report
        /// rows, so the protocol file is found under its project.
        /// </summary>
        const string P = "AAAAAAAAAAAAAAAAAAAAAAAAAAAAAA01";
        /// <summary>
        /// Forms the protocol file name (pt_ prefix) and is the key that the member and report rows
        /// point to through Protocol_GUID.
        /// </summary>
        const string PT = "BBBBBBBBBBBBBBBBBBBBBBBBBBBBBB01";
        /// <summary>
        /// Twenty-two columns; each Address row below must carry exactly that many fields, or the
        /// load fails as the second test shows.
        /// </summary>
        const string AdrHeader = "<Address|GUID_ID|Company|Craft|Salutation|Title|Position|FirstName|Name1|Name2|Street|Country|ZIP|City|Phone|Phone2|Phone3|Fax|Mobile|eMail|eMail2|Source|SourceID>";

        [Fact]
        public void CollectionsLoadTheFilesOfAProjectFolder()
        {
            using (var dir = new TagFileFolder())
            {
                var master = new MasterDataItemCollection();
                string err;
                Assert.True(master.LoadFromFile(dir.Write("db_1/masterd.mda",
                    "<InstructState|GUID_ID|Description|StringValue|Color>", "I1|Angewiesen|A|FF0000", "</InstructState>",
                    "<Weather|GUID_ID|Description>", "W1|sonnig", "W2|Regen", "</Weather>"), "1", out err), err);
                // The loaded Weather list starts with an entry rendered as "-" ahead of the two
                // rows, so three items come back for two rows in the file.
                Assert.Equal(new[] { "-", "sonnig", "Regen" }, master.Weather.ConvertAll(k => k.ToString()));
                Assert.Equal("Angewiesen", master.GetInstructStateByID("I1").Value.Description);

                var contacts = new ContactItemCollection();
                Assert.True(contacts.LoadFromFile(dir.Write("db_1/address.ads", AdrHeader,
                    "C1|Bau GmbH|Rohbau||||Anna|Meier||Weg 1|D|80331|München|089 1||||||||",
                    "C2||||||Otto|Pim|||||||||||||PIM|77", "</Address>"), "1", true, out err), err);
                // ToString joins Name1 and FirstName with a comma, then the company after a pipe.
                Assert.Equal("Meier, Anna|Bau GmbH", contacts.GetContactByID("C1").ToString());
                // A row whose Source is PIM is typed as PIMContact, and looking up SourceID 77
                // among those contacts yields the same instance as the ID lookup.
                Assert.Same(contacts.GetContactByID("C2"), ContactItemCollection.GetContactBySourceID(contacts.GetContactsByType(ContactItem.ContactTypes.PIMContact), "77"));

                var catalogs = new CatalogItemCollection();
                Assert.True(catalogs.LoadFromFile(dir.Write("db_1/catalog.cag", "<Catalog|GUID_ID|GUID_Parent|Description|RowPos>",
                    "K1||Rohbau|1", "K2|K1|Riss in Wand|1", "</Catalog>"), "1", true, out err), err);
                Assert.Equal("K1", catalogs.GetCatalogByID("K2").ID_Parent);

                var protocols = new ProtocolItemCollection();
                string ptl = dir.Write(P + "/pt_" + PT + ".ptl",
                    "<Protocol|GUID_ID|Protocol_ID|Project_GUID|ProtocolDate|Description|Phase|Weather|Wind|TempMin|TempMax|Humidy|InfoText|CreateDate>",
                    PT + "|P01-0001|" + P + "|2026-12-01|Begehung||W1|||||Info|2026-12-01T08:00:00", "</Protocol>",
                    "<ProjectMember|GUID_ID|ProjectMember_GUID|Protocol_GUID|Address_GUID|AddressName|AddressPerson|ContactName|OnSite|ChangeState>",
                    "M1|PM1|" + PT + "|C1|Bau GmbH|Meier|Anna|True|0", "</ProjectMember>",
                    "<Report|GUID_ID|Report_ID|Project_GUID|Protocol_GUID|Place_GUID|System_GUID|Catalog_GUID|Catalog_Type|Address_GUID|ContactName|Date_ToDoFrom|Date_ToDo|Date_Done|ObjType|State|ReportPriority|ReportInfo|CreateDate>",
                    "R1|P01-000001|" + P + "|" + PT + "|||K2|CAG|C1||2026-12-02|2026-12-09||1||||2026-12-01T09:00:00", "</Report>");
                // Main data holds only the Protocol section; member and report rows are read by
                // the separate detail load below from the same file.
                Assert.True(protocols.LoadMainDataFromFile(ptl, true, out err), err);
                Assert.Equal("P01-0001", protocols.Items[0].Protocol_ID);
                // The two detail kinds are combined as flags so one call reads both sections.
                Assert.True(protocols.LoadDetailDataFromFile(ptl, BusinessItemTypes.ProtocolMember | BusinessItemTypes.ProtocolReport, true, out err), err);
                Assert.True(protocols.CurrentProtocolMembers[0].OnSite);
                ProtocolReportItem report = protocols.CurrentProtocolReports[0];
                Assert.Equal("P01-000001", report.Report_ID);
                // Date_ToDo is the second date column of the report row, parsed into a DateTime.
                Assert.Equal(new System.DateTime(2026, 12, 9), report.Date_ToDo);
            }
        }

        [Fact]
        public void ARowWithAnotherFieldCountIsRefused()
        {
            using (var dir = new TagFileFolder())
            {
                string err;
                var catalogs = new CatalogItemCollection();
                // The second row has five fields against four header columns, so the whole load
                // returns false even though the first row is valid.
                Assert.False(catalogs.LoadFromFile(dir.Write("catalog.cag", "<Catalog|GUID_ID|GUID_Parent|Description|RowPos>",
                    "K1||Rohbau|1", "K2|K1|Riss|1|zuviel", "</Catalog>"), "1", true, out err));
                Assert.Contains("ungültig", err);
                // A refused load leaves the collection marked as not loaded.
                Assert.False(catalogs.DataLoaded);

                var contacts = new ContactItemCollection();
                // A row with two fields against twenty-two columns is refused the same way.
                Assert.False(contacts.LoadFromFile(dir.Write("address.ads", AdrHeader, "C1|Bau GmbH", "</Address>"), "1", true, out err));
            }
        }

        [Fact]
        public void WhatTheCollectionsSaveReadsBackEqual()
        {
            using (var dir = new TagFileFolder())
            {
                string err;
                BaseItem latest;
                var contacts = new ContactItemCollection();
                Assert.True(contacts.LoadFromFile(dir.Write("address.ads", AdrHeader, "C1|Bau GmbH|Rohbau||||Anna|Meier||Weg 1|D|80331|München|089 1||||||||", "</Address>"), "1", true, out err), err);
                var pim = new ContactItem("C9") { Name1 = "Neu", FirstName = "Nina", Source = "PIM", SourceID = "5", ContactType = ContactItem.ContactTypes.PIMContact };
                // Adding the prefilled contact makes the collection report changes, which the save
                // below needs something to write.
                Assert.True(contacts.AddNewPreFilledContact(pim));
                Assert.True(contacts.HasChanges());
                Assert.True(contacts.SaveToFile(dir.Path + "/address2.ads", out latest, out err), err);
                // The out value of SaveToFile is the item just added.
                Assert.Same(pim, latest);

                var reread = new ContactItemCollection();
                Assert.True(reread.LoadFromFile(dir.Path + "/address2.ads", "1", true, out err), err);
                // Items are compared through a string of name, company, city and source fields,
                // since the reread items are new instances.
                Assert.Equal(contacts.Items.ConvertAll(c => c.ToString() + c.City + c.Source + c.SourceID), reread.Items.ConvertAll(c => c.ToString() + c.City + c.Source + c.SourceID));
                Assert.Equal(ContactItem.ContactTypes.PIMContact, reread.GetContactByID("C9").ContactType);

                var catalogs = new CatalogItemCollection();
                Assert.True(catalogs.LoadFromFile(dir.Write("catalog.cag", "<Catalog|GUID_ID|GUID_Parent|Description|RowPos>", "K1||Rohbau|1", "</Catalog>"), "1", true, out err), err);
                bool ok;
                // The new item goes under K1 and gets a generated ID, which is read back through
                // added.ID.
                CatalogItem added = catalogs.AddNewCatalogItem("K1", "Fenster undicht", out ok);
                Assert.True(catalogs.SaveToFile(dir.Path + "/catalog2.cag", out latest, out err), err);
                var cat2 = new CatalogItemCollection();
                Assert.True(cat2.LoadFromFile(dir.Path + "/catalog2.cag", "1", true, out err), err);
                Assert.Equal("Fenster undicht", cat2.GetCatalogByID(added.ID).Description);
                // One row from the file plus the added item gives two.
                Assert.Equal(2, cat2.ItemCount);
            }
        }
    }
}
