/*
 * Integration tests run a profile's sync against seeded JTL tables and an Exchange service on
 * localhost, then check the counters in LastSyncResult and the contacts read back through EWS.
 * Each test builds a saved profile with Profile and runs StandIns.Sync. AssertResult then checks
 * that the error is empty and checks the three counts, and Contacts reads the folder keyed by
 * surname. Between runs the tests change JTL rows through Jtl() or edit Exchange contacts
 * directly, to cause updates, write-backs or deletions. All of this relies on the StandIns
 * fixture, which Dispose releases.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.Exchange.WebServices.Data;
using Xunit;

namespace BrareNix.Tests
{
    /// <summary>
    /// The sync run against the seed: creation, matching, updates both ways, deletion and the options
    /// </summary>
    public class SyncTests : System.IDisposable
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so every test gets its own fixture,
        /// and Dispose releases it when the test ends.
        /// </summary>
        private readonly StandIns siStandIns = new StandIns();

        public void Dispose()
        {
            siStandIns.Dispose();
        }

        /// <summary>
        /// A saved profile that syncs into the named contacts folder
        /// </summary>
        private BrataVanSyncProfile Profile(string sFolder)
        {
            BrataVanSyncProfile cspProfile = siStandIns.NewProfile();
            // Single throws unless exactly one contact folder has this name, so the seeded mailbox
            // must hold each named folder once.
            BrataVanSyncProfile.ExchangeContactFolder ecfFolder = cspProfile.ExchangeGetContactFolders().Single(f => f.Name == sFolder);
            cspProfile.ExchangeFolderID = ecfFolder.ID;
            cspProfile.ExchangeFolderName = ecfFolder.Name;
            // Saving assigns the ProfileID that LoadProfile uses later to read a second copy of
            // the same profile.
            cspProfile.SaveProfile();
            return cspProfile;
        }

        /// <summary>
        /// The contacts of the profile's folder by surname
        /// </summary>
        private static Dictionary<string, Contact> Contacts(BrataVanSyncProfile cspProfile)
        {
            ExchangeService service = new ExchangeService(ExchangeVersion.Exchange2010_SP2)
            {
                Credentials = new WebCredentials(cspProfile.ExchangeEmail, cspProfile.ExchangeUserPassword, string.Empty),
                Url = new System.Uri("https://localhost/EWS/Exchange.asmx")
            };
            // ItemView caps the read at 1000 items, and OfType drops items that are not contacts.
            // ToDictionary throws on a repeated surname, so each folder must have unique surnames.
            return service.FindItems(new FolderId(cspProfile.ExchangeFolderID), new ItemView(1000)).Items.OfType<Contact>().ToDictionary(c => c.Surname);
        }

        private static void AssertResult(BrataVanSyncProfile cspProfile, int iNew, int iActualized, int iDeleted)
        {
            Assert.Equal(string.Empty, cspProfile.LastSyncError);
            // Comparing the three counts as one array makes a failure show all of them together.
            Assert.Equal(new[] { iNew, iActualized, iDeleted }, new[] { cspProfile.LastSyncResult.New, cspProfile.LastSyncResult.Actualized, cspProfile.LastSyncResult.Deleted });
        }

        [Fact]
        public void FirstRunCreatesContactsSecondRunChangesNothingJtlChangeIsUpdated()
        {
            BrataVanSyncProfile cspProfile = Profile("JTL-Kunden");
            // This copy is loaded before the first sync, so it still holds the profile's state
            // from before LastSync was set.
            BrataVanSyncProfile cspStale = new BrataVanSyncProfile { Database = siStandIns.clSettings.Database };
            cspStale.LoadProfile(cspProfile.ProfileID);
            StandIns.Sync(cspProfile);
            // All eight seeded customers are new in an empty folder, so nothing is updated or
            // deleted.
            AssertResult(cspProfile, 8, 0, 0);
            Contact contact = Contacts(cspProfile)["Lindemaier"];
            Assert.Equal("Holzwerk Tannbach GmbH", contact.CompanyName);
            Assert.Equal("Jörg", contact.GivenName);
            Assert.Equal("einkauf@holzwerk-tannbach.example.com", contact.EmailAddresses[EmailAddressKey.EmailAddress1].Address);
            // The seed's fax number ends up as the contact's business fax.
            Assert.Equal("08031 555029", contact.PhoneNumbers[PhoneNumberKey.BusinessFax]);
            // The standard address, not the second one
            Assert.Equal("Am Sägewerk 3", contact.PhysicalAddresses[PhysicalAddressKey.Business].Street);

            // LastSync is stored with the profile, and saving a copy loaded before the sync keeps it
            cspStale.SaveProfile();
            BrataVanSyncProfile cspLoaded = new BrataVanSyncProfile { Database = siStandIns.clSettings.Database };
            cspLoaded.LoadProfile(cspProfile.ProfileID);
            // The stale copy was saved after the sync, and the reloaded value still equals the
            // synced one.
            Assert.Equal(cspProfile.LastSync, cspLoaded.LastSync);
            Assert.NotEqual(System.DateTime.MinValue, cspLoaded.LastSync);

            StandIns.Sync(cspProfile);
            // A second run with no source changes must report zero in every counter.
            AssertResult(cspProfile, 0, 0, 0);

            // Only the standard address row of customer 2 changes. Its cTel shows up below as the
            // contact's business phone.
            siStandIns.Jtl().NonQuery("UPDATE dbo.tAdresse SET cTel = @cTel WHERE kKunde = 2 AND nStandard = 1", new Dictionary<string, object> { { "@cTel", "08031 999999" } });
            StandIns.Sync(cspProfile);
            AssertResult(cspProfile, 0, 1, 0);
            Assert.Equal("08031 999999", Contacts(cspProfile)["Lindemaier"].PhoneNumbers[PhoneNumberKey.BusinessPhone]);
        }

        [Fact]
        public void ContactChangedInExchangeGoesBackToJtlWithBothWays()
        {
            BrataVanSyncProfile cspProfile = Profile("JTL-Kunden");
            cspProfile.SyncBothWays = true;
            StandIns.Sync(cspProfile);
            AssertResult(cspProfile, 8, 0, 0);

            // Waits more than one second before editing, so the edit's time stamp falls in a later
            // second than the sync before it.
            System.Threading.Thread.Sleep(1100);
            Contact contact = Contacts(cspProfile)["Kranzfeld"];
            contact.PhoneNumbers[PhoneNumberKey.MobilePhone] = "0170 1234567";
            contact.Update(ConflictResolutionMode.AlwaysOverwrite);

            StandIns.Sync(cspProfile);
            AssertResult(cspProfile, 0, 1, 0);
            // Customer 1 is read across all of its address rows, but the check uses only the
            // standard row.
            DataTable dtAddress = siStandIns.Jtl().Query("SELECT nStandard, cMobil FROM dbo.tAdresse WHERE kKunde = 1").Tables[0];
            Assert.Equal("0170 1234567", dtAddress.Rows.Cast<DataRow>().Single(r => System.Convert.ToInt32(r["nStandard"]) == 1)["cMobil"]);
            Assert.Equal("0170 1234567", Contacts(cspProfile)["Kranzfeld"].PhoneNumbers[PhoneNumberKey.MobilePhone]);

            // After the write-back both sides agree, so a further run changes nothing.
            StandIns.Sync(cspProfile);
            AssertResult(cspProfile, 0, 0, 0);

            // Without the option a change in Exchange is overwritten from JTL
            cspProfile.SyncBothWays = false;
            System.Threading.Thread.Sleep(1100);
            contact = Contacts(cspProfile)["Kranzfeld"];
            contact.PhoneNumbers[PhoneNumberKey.MobilePhone] = "0000";
            contact.Update(ConflictResolutionMode.AlwaysOverwrite);
            // With the option off, the Exchange edit still counts as one update, but JTL's value
            // wins and the earlier mobile number comes back.
            StandIns.Sync(cspProfile);
            AssertResult(cspProfile, 0, 1, 0);
            Assert.Equal("0170 1234567", Contacts(cspProfile)["Kranzfeld"].PhoneNumbers[PhoneNumberKey.MobilePhone]);
        }

        [Fact]
        public void DeletedCustomerIsDeletedButContactsWithoutKeyStay()
        {
            BrataVanSyncProfile cspProfile = Profile("Kontakte");
            cspProfile.SyncDeletion = true;
            StandIns.Sync(cspProfile);
            AssertResult(cspProfile, 8, 0, 0);
            // The folder ends with nine contacts after eight new ones, so it already held one
            // contact that is not tied to a customer.
            Assert.Equal(9, Contacts(cspProfile).Count);

            siStandIns.Jtl().NonQuery("DELETE FROM dbo.tkunde WHERE kKunde = @kKunde", new Dictionary<string, object> { { "@kKunde", 5 } });
            StandIns.Sync(cspProfile);
            // Removing customer 5 from tkunde deletes exactly one contact, and the unlinked
            // contact stays.
            AssertResult(cspProfile, 0, 0, 1);
            Dictionary<string, Contact> dicContacts = Contacts(cspProfile);
            Assert.False(dicContacts.ContainsKey("Brammertz"));
            Assert.Equal(8, dicContacts.Count);

            // Without the option nothing is deleted
            siStandIns.Jtl().NonQuery("DELETE FROM dbo.tkunde WHERE kKunde = @kKunde", new Dictionary<string, object> { { "@kKunde", 3 } });
            cspProfile.SyncDeletion = false;
            // Customer 3 is also gone from JTL, but with SyncDeletion off the count stays at
            // eight.
            StandIns.Sync(cspProfile);
            AssertResult(cspProfile, 0, 0, 0);
            Assert.Equal(8, Contacts(cspProfile).Count);
        }

        [Fact]
        public void LimitOrderModeAndSourcesPickTheCustomers()
        {
            BrataVanSyncProfile cspProfile = Profile("JTL-Kunden");
            cspProfile.SyncLimit = 3;
            cspProfile.SyncLimitMode = BrataVanSyncProfile.LimitMode.OrdersDESC;
            StandIns.Sync(cspProfile);
            AssertResult(cspProfile, 3, 0, 0);
            // Limit 3 by descending order count picks these three customers.
            Assert.Equal(new[] { "Frerich", "Kranzfeld", "Lindemaier" }, Contacts(cspProfile).Keys.OrderBy(s => s));

            BrataVanSyncProfile cspNewest = Profile("Kontakte");
            cspNewest.SyncLimit = 3;
            cspNewest.SyncLimitMode = BrataVanSyncProfile.LimitMode.RegisteredDESC;
            StandIns.Sync(cspNewest);
            AssertResult(cspNewest, 3, 0, 0);
            // Newest-registered picks three customers. Sorted, the keys show four names because
            // the Kontakte folder also holds its earlier contact.
            Assert.Equal(new[] { "Brammertz", "Ostwald", "Oswaldt", "Privat" }, Contacts(cspNewest).Keys.OrderBy(s => s));

            // Only the chosen origins; the limit applies after the filter
            cspProfile.SyncSources = new List<string> { "Amazon", "eBay" };
            cspProfile.SyncLimit = 0;
            // With the limit at zero and only two sources, the run adds three customers to the
            // three already in the folder, giving the six names below.
            StandIns.Sync(cspProfile);
            AssertResult(cspProfile, 3, 0, 0);
            Assert.Equal(new[] { "Frerich", "Kranzfeld", "Lindemaier", "Ostwald", "Oswaldt", "Quendler" }, Contacts(cspProfile).Keys.OrderBy(s => s));
        }

        [Fact]
        public void OrdersGoIntoTheNotesAndGroupsBecomeCategories()
        {
            BrataVanSyncProfile cspProfile = Profile("JTL-Kunden");
            cspProfile.SyncOrders = true;
            cspProfile.SyncCategories = true;
            StandIns.Sync(cspProfile);
            AssertResult(cspProfile, 8, 0, 0);
            Dictionary<string, Contact> dicContacts = Contacts(cspProfile);

            // Splitting on CR and LF with empty entries removed leaves one line per order, with
            // the highest order number first and the lowest last.
            string[] sLines = dicContacts["Wohlfahrt"].Body.Text.Split(new[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(4, sLines.Length);
            Assert.Contains("AU2019-0004", sLines[0]);
            Assert.Contains("AU2019-0001", sLines[3]);
            // A customer without orders gets no note text, and Body may be null, so the check
            // tolerates both.
            Assert.True(string.IsNullOrEmpty(dicContacts["Oswaldt"].Body?.Text));

            // Each contact gets its customer group as its only category, but only when the
            // mailbox's master list knows that name.
            Assert.Equal(new[] { "Händler" }, dicContacts["Lindemaier"].Categories.ToArray());
            Assert.Equal(new[] { "Großkunden" }, dicContacts["Frerich"].Categories.ToArray());
            // Endkunden is not in the mailbox's master category list
            Assert.Empty(dicContacts["Kranzfeld"].Categories ?? new StringList());

            // A rerun reports no changes, so the notes and categories written above compare equal
            // to what the sync produces again.
            StandIns.Sync(cspProfile);
            AssertResult(cspProfile, 0, 0, 0);
        }

        [Fact]
        public void ErrorsAndCancelLeaveLastSyncAlone()
        {
            BrataVanSyncProfile cspProfile = Profile("JTL-Kunden");
            cspProfile.ExchangeUserPassword = "falsch";
            StandIns.Sync(cspProfile);
            // A wrong password makes the run fail with HTTP 401 in LastSyncError, and SyncRunning
            // is false again afterwards.
            Assert.Contains("401", cspProfile.LastSyncError);
            Assert.Equal(System.DateTime.MinValue, cspProfile.LastSync);
            Assert.False(cspProfile.SyncRunning);

            cspProfile.ExchangeUserPassword = "Kontakte2026!";
            bool bFinished = false;
            // The handler is attached before StartSync so the finished signal cannot be missed.
            cspProfile.FinishedSync += (s, e) => bFinished = true;
            cspProfile.StartSync();
            // Cancelling right after starting ends the run early. WaitFor then blocks the test
            // until FinishedSync has fired.
            cspProfile.CancelSync();
            StandIns.WaitFor(() => bFinished);
            Assert.True(cspProfile.SyncCancelled);
            Assert.Equal(string.Empty, cspProfile.LastSyncError);
            // A cancelled run records no error and leaves LastSync at its initial MinValue.
            Assert.Equal(System.DateTime.MinValue, cspProfile.LastSync);
        }
    }
}
