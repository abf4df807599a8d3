/*
 * Tests that ClassSettings and BrataVanSyncProfile round-trip through the settings database, that
 * damaged licence tokens fall back to demo limits, and that ClassCrypto needs the same pass phrase
 * to decrypt. Each test loads a settings file with a unique name in the temporary folder, which
 * Load creates, and Dispose deletes it. Values are always checked through a second object loaded
 * from the same file, so only what reached the database counts.
 */
using System;
using System.IO;
using DevComponents.AdvTree;
using Xunit;

namespace BrareNix.Tests
{
    /// <summary>
    /// Settings database, profile storage and the licence fallback
    /// </summary>
    public class SettingsTests : IDisposable
    {
        /// <summary>
        /// A GUID in the file name keeps each test on its own empty database.
        /// </summary>
        private readonly string sFile = Path.Combine(Path.GetTempPath(), "brarenix-settings-" + Guid.NewGuid().ToString("N") + ".cid");

        public void Dispose()
        {
            File.Delete(sFile);
        }

        [Fact]
        public void SettingsSurviveARestart()
        {
            ClassSettings clSettings = new ClassSettings();
            // Load returns true for a new file and fills in defaults, such as the interval of
            // 300000.
            Assert.True(clSettings.Load(sFile));
            Assert.Equal(300000, clSettings.ServerSyncInterval);
            clSettings.ServerSyncInterval = 120000;
            clSettings.MainWindowLeft = 42;
            clSettings.MainWindowState = System.Windows.Forms.FormWindowState.Maximized;
            clSettings.StatusColumnWidths = new[] { 1, 2, 3, 4, 5, 6 };
            clSettings.StatusColumnDisplayIndexes = new[] { 5, 4, 3, 2, 1, 0 };
            clSettings.StatusColumSortIndex = 3;
            clSettings.StatusColumSortDirection = eSortDirection.Descending;
            // The single quote checks that a text value with a quote is stored and read back
            // unchanged.
            clSettings.LastLicenceToken = "it's quoted";
            clSettings.SaveChanges();
            // A second save updates the rows instead of adding new ones
            clSettings.SaveChanges();

            ClassSettings clLoaded = new ClassSettings();
            clLoaded.Load(sFile);
            Assert.Equal(120000, clLoaded.ServerSyncInterval);
            Assert.Equal(42, clLoaded.MainWindowLeft);
            Assert.Equal(System.Windows.Forms.FormWindowState.Maximized, clLoaded.MainWindowState);
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, clLoaded.StatusColumnWidths);
            Assert.Equal(new[] { 5, 4, 3, 2, 1, 0 }, clLoaded.StatusColumnDisplayIndexes);
            Assert.Equal(3, clLoaded.StatusColumSortIndex);
            Assert.Equal(eSortDirection.Descending, clLoaded.StatusColumSortDirection);
            Assert.Equal("it's quoted", clLoaded.LastLicenceToken);
            // Counts the sync_interval rows to prove the two saves left exactly one.
            Assert.Equal(1, Convert.ToInt32(clLoaded.Database.Query("SELECT COUNT(*) FROM S0200_Settings WHERE setting_name = 'sync_interval'").Tables[0].Rows[0][0]));
        }

        [Fact]
        public void ProfileIsInsertedUpdatedLoadedAndDeleted()
        {
            ClassSettings clSettings = new ClassSettings();
            clSettings.Load(sFile);
            BrataVanSyncProfile cspProfile = new BrataVanSyncProfile
            {
                Database = clSettings.Database,
                Name = "Shop",
                ExchangeServer = "localhost",
                JtlClient = "eazybusiness_tm2",
                SyncOrders = true,
                SyncLimit = 25,
                SyncLimitMode = BrataVanSyncProfile.LimitMode.RegisteredDESC,
                SyncSources = { "Amazon", "eBay" },
                SyncEnabled = false
            };
            cspProfile.SaveProfile();
            // The first save inserts the profile and gives it an ID above zero; the next save with
            // that ID updates the row.
            Assert.True(cspProfile.ProfileID > 0);
            cspProfile.Name = "Shop 2";
            cspProfile.SaveProfile();

            BrataVanSyncProfile cspLoaded = new BrataVanSyncProfile { Database = clSettings.Database };
            cspLoaded.LoadProfile(cspProfile.ProfileID);
            Assert.Equal("Shop 2", cspLoaded.Name);
            Assert.Equal("eazybusiness_tm2", cspLoaded.JtlClient);
            Assert.True(cspLoaded.SyncOrders);
            // Values never set come back as their defaults: both-way sync off and LastSync at
            // DateTime.MinValue.
            Assert.False(cspLoaded.SyncBothWays);
            Assert.False(cspLoaded.SyncEnabled);
            Assert.Equal(25, cspLoaded.SyncLimit);
            Assert.Equal(BrataVanSyncProfile.LimitMode.RegisteredDESC, cspLoaded.SyncLimitMode);
            Assert.Equal(new[] { "Amazon", "eBay" }, cspLoaded.SyncSources);
            Assert.Equal(DateTime.MinValue, cspLoaded.LastSync);
            // One row after the insert and the rename shows the second save updated the row
            // instead of inserting another.
            Assert.Equal(1, clSettings.Database.Query("SELECT id_profile FROM P0100_Profiles").Tables[0].Rows.Count);

            cspLoaded.DeleteProfile();
            Assert.Equal(0, clSettings.Database.Query("SELECT id_profile FROM P0100_Profiles").Tables[0].Rows.Count);
        }

        [Fact]
        public void DamagedLicenceTokenFallsBackToDemo()
        {
            ClassSettings clSettings = new ClassSettings();
            clSettings.Load(sFile);
            // The licence server can't be reached here, so the stored token is checked
            clSettings.AppGuid = Guid.NewGuid().ToString();
            // Encrypted under a different pass phrase, the token doesn't decrypt into a valid
            // licence, so the check falls back to demo.
            clSettings.LastLicenceToken = GarveZa.ClassCrypto.EncryptMessage("01-01-2026 00:00:00~x~x~p~p~3~2~Someone", "another pass phrase");
            ClassBrataVanCheck clCheck = new ClassBrataVanCheck(clSettings);
            clCheck.UpdateLicenseStatus();
            Assert.Equal(ClassBrataVanCheck.StatusType.Demo, clCheck.LicenseStatus);
            // The demo limits are one profile and 1000 records per sync, with no licensee.
            Assert.Equal(1, clCheck.MaxProfiles);
            Assert.Equal(1000, clCheck.MaxSyncAmount);
            Assert.Equal(string.Empty, clCheck.Licensee);

            // Text that isn't Base64 also falls back to demo, without throwing.
            clSettings.LastLicenceToken = "not base64 at all";
            clCheck.UpdateLicenseStatus();
            Assert.Equal(ClassBrataVanCheck.StatusType.Demo, clCheck.LicenseStatus);
        }

        [Fact]
        public void CryptoRoundTripNeedsThePassPhrase()
        {
            string sCipher = GarveZa.ClassCrypto.EncryptMessage("a~b~ä", "phrase one");
            // Encrypting the same text twice gives different cipher text, so tokens can't be
            // compared as cipher text and have to be decrypted.
            Assert.NotEqual(GarveZa.ClassCrypto.EncryptMessage("a~b~ä", "phrase one"), sCipher);
            Assert.Equal("a~b~ä", GarveZa.ClassCrypto.DecryptMessage(sCipher, "phrase one"));
            // With the wrong pass phrase DecryptMessage returns something other than the plain
            // text instead of throwing.
            Assert.NotEqual("a~b~ä", GarveZa.ClassCrypto.DecryptMessage(sCipher, "phrase two"));
        }
    }
}
