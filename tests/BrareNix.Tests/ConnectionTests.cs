/*
 * Tests the profile's connection checks and lookups on the JTL side and the Exchange side, plus
 * loading the mailbox's master category list through the EWS managed API. Each check returns an
 * empty string on success and error text on failure, so the tests compare strings rather than
 * catch exceptions. Every test builds its profile from the shared siStandIns field, whose per-test
 * processes and files are removed in Dispose.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Microsoft.Exchange.WebServices.Data;
using Xunit;

namespace BrareNix.Tests
{
    /// <summary>
    /// The profile's connections to JTL-Wawi and Exchange, and the mailbox's category list
    /// </summary>
    public class ConnectionTests : System.IDisposable
    {
        /// <summary>
        /// xUnit creates a new class instance for every test, so each test gets its own server
        /// process, data copy and settings database.
        /// </summary>
        private readonly StandIns siStandIns = new StandIns();

        public void Dispose()
        {
            siStandIns.Dispose();
        }

        [Fact]
        public void JtlTestClientsSourcesVersionAndCompany()
        {
            BrataVanSyncProfile cspProfile = siStandIns.NewProfile();
            // An empty string from JtlTestConnection means the login and the client both worked.
            Assert.Equal(string.Empty, cspProfile.JtlTestConnection());
            Assert.Equal(new[] { "eazybusiness", "eazybusiness_tm2" }, cspProfile.JtlGetClients());
            Assert.Equal(new[] { "Amazon", "eBay", "Onlineshop" }, cspProfile.JtlGetSources());
            Assert.Equal(new System.Version(1, 6, 46, 2), cspProfile.JtlGetVersion());
            Assert.Equal("BrataVan Demo GmbH", cspProfile.JtlGetCompanyName());

            // An empty client means the main database; the second client has its own data
            cspProfile.JtlClient = "eazybusiness_tm2";
            // Switching JtlClient changes which database the next query reads, so the company name
            // differs.
            Assert.NotEqual("BrataVan Demo GmbH", cspProfile.JtlGetCompanyName());
            cspProfile.JtlClient = string.Empty;
            Assert.Equal("BrataVan Demo GmbH", cspProfile.JtlGetCompanyName());

            cspProfile.JtlPassword = "falsch";
            Assert.Contains("Login failed", cspProfile.JtlTestConnection());
            // After a failed login the client list comes back empty instead of throwing.
            Assert.Empty(cspProfile.JtlGetClients());
            cspProfile.JtlPassword = "JtlWawi2026!";
            cspProfile.JtlClient = "gibtsnicht";
            // The login itself works here, but a client database that doesn't exist still produces
            // error text.
            Assert.NotEqual(string.Empty, cspProfile.JtlTestConnection());
        }

        [Fact]
        public void ExchangeTestAndContactFolders()
        {
            BrataVanSyncProfile cspProfile = siStandIns.NewProfile();
            Assert.Equal(string.Empty, cspProfile.ExchangeTestConnection());
            // The folder order from the server isn't fixed, so the names are sorted before
            // comparing.
            Assert.Equal(new[] { "JTL-Kunden", "Kontakte" }, cspProfile.ExchangeGetContactFolders().Select(f => f.Name).OrderBy(s => s));

            // The login name instead of the e-mail address works too
            cspProfile.ExchangeUserName = "anna";
            Assert.Equal(string.Empty, cspProfile.ExchangeTestConnection());

            cspProfile.ExchangeUserPassword = "falsch";
            // A wrong password surfaces as error text containing the HTTP status 401, and the
            // folder lookup returns an empty list.
            Assert.Contains("401", cspProfile.ExchangeTestConnection());
            Assert.Empty(cspProfile.ExchangeGetContactFolders());

            cspProfile.ExchangeServer = "exchange.nirgendwo.test";
            Assert.NotEqual(string.Empty, cspProfile.ExchangeTestConnection());
        }

        [Fact]
        public void MasterCategoryListReadsNamesAndColours()
        {
            // Goes straight to the EWS endpoint, bypassing the profile, to test MasterCategoryList
            // on its own.
            ExchangeService service = new ExchangeService(ExchangeVersion.Exchange2010_SP2)
            {
                Credentials = new WebCredentials("anna.becker@brarenix.test", "Kontakte2026!", string.Empty),
                Url = new System.Uri("https://localhost/EWS/Exchange.asmx")
            };
            MasterCategoryList mclList = new MasterCategoryList(service, new Mailbox("anna.becker@brarenix.test"));
            mclList.Load();
            // A second load replaces the first
            mclList.Load();
            // ToDictionary throws on a duplicate name, so a count of 3 after two loads shows the
            // second Load didn't append to the first.
            Dictionary<string, Color> dicColours = ((IEnumerable<Category>)mclList).ToDictionary(c => c.Name, c => c.Color);
            Assert.Equal(3, dicColours.Count);
            Assert.Equal(Color.FromArgb(114, 155, 217), dicColours["Händler"]);
            Assert.Equal(Color.FromArgb(228, 99, 106), dicColours["Großkunden"]);
            Assert.Equal(Color.FromArgb(255, 254, 61), dicColours["VIP"]);
            // A name missing from the list returns false instead of throwing.
            Assert.False(mclList.TryGetCategory("Endkunden", out Category _));

            // The constructor rejects an Exchange2007_SP1 service at once, before any load.
            Assert.Throws<System.NotSupportedException>(() => new MasterCategoryList(new ExchangeService(ExchangeVersion.Exchange2007_SP1)));
        }
    }
}
