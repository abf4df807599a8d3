// Stand-in for the Exchange server behind the EWS Managed API: mailboxes are JSON files in
// EWS_STANDIN_DIR/<host of ExchangeService.Url>/, one per mailbox, loaded and saved on every call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json;

namespace Microsoft.Exchange.WebServices.Data
{
#pragma warning disable 0649 // filled by the JSON reader

    #region File format

    /// <summary>One mailbox file.</summary>
    internal sealed class MailboxData
    {
        public string Address;
        public string LoginName;
        public string Password;
        public List<FolderData> Folders = new List<FolderData>();
        public List<ItemData> Items = new List<ItemData>();
    }

    /// <summary>A folder of a mailbox.</summary>
    internal sealed class FolderData
    {
        public string Id;
        public string ParentId;
        public string DisplayName;
        public string FolderClass;
        public string WellKnownName;
        public Dictionary<string, UserConfigurationData> UserConfigurations = new Dictionary<string, UserConfigurationData>();
    }

    /// <summary>A user configuration (folder associated item).</summary>
    internal sealed class UserConfigurationData
    {
        public string XmlData;
    }

    /// <summary>An item (contact) of a mailbox with all its properties.</summary>
    internal sealed class ItemData
    {
        public string Id;
        public string FolderId;
        public string ItemClass;
        public string GivenName;
        public string Surname;
        public string CompanyName;
        public string FileAs;
        public string DisplayName;
        public Dictionary<string, string> EmailAddresses = new Dictionary<string, string>();
        public Dictionary<string, string> PhoneNumbers = new Dictionary<string, string>();
        public Dictionary<string, AddressData> PhysicalAddresses = new Dictionary<string, AddressData>();
        public List<string> Categories = new List<string>();
        public string BodyType;
        public string Body;
        public List<ExtendedPropertyData> ExtendedProperties = new List<ExtendedPropertyData>();
        public DateTime LastModifiedTime;
    }

    /// <summary>A postal address of a contact.</summary>
    internal sealed class AddressData
    {
        public string Street, City, PostalCode, State, CountryOrRegion;
    }

    /// <summary>An extended property; the value is kept as invariant text.</summary>
    internal sealed class ExtendedPropertyData
    {
        public Guid? PropertySetId;
        public string Name;
        public string Type;
        public string Value;
    }

    #endregion

#pragma warning restore 0649

    /// <summary>Does the server's work on the mailbox files.</summary>
    internal static class Store
    {
        private static readonly Dictionary<string, object> locks = new Dictionary<string, object>();

        private static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            Formatting = Formatting.Indented,
            NullValueHandling = NullValueHandling.Ignore,
            DateTimeZoneHandling = DateTimeZoneHandling.Utc
        };

        /// <summary>Logs in, picks the addressed mailbox and runs <paramref name="action"/> on it; saves it afterwards when <paramref name="save"/>.</summary>
        public static T Run<T>(ExchangeService service, Mailbox target, bool save, Func<MailboxData, T> action)
        {
            if (service.Url == null)
                throw new ServiceLocalException("The Url property on the ExchangeService object must be set.");
            string root = Environment.GetEnvironmentVariable("EWS_STANDIN_DIR");
            string dir = string.IsNullOrEmpty(root) ? null : Path.Combine(root, service.Url.Host);
            if (dir == null || !Directory.Exists(dir))
                throw new ServiceRequestException("The request failed. Unable to connect to the remote server");
            WebCredentials credentials = service.Credentials as WebCredentials;
            // Only WebCredentials are checked here, so any other kind of credentials ends in the
            // 401 error, while Exchange also accepts other ways of signing in, such as OAuth
            // tokens.
            if (credentials != null)
            {
                foreach (string file in Directory.GetFiles(dir, "*.json"))
                {
                    lock (LockFor(file))
                    {
                        MailboxData box = JsonConvert.DeserializeObject<MailboxData>(File.ReadAllText(file, Encoding.UTF8), settings);
                        if (!Same(credentials.UserName, box.LoginName) && !Same(credentials.UserName, box.Address))
                            continue;
                        // A wrong password gives 401 here, and so does a target mailbox other than
                        // the one logged into, whereas Exchange can open another mailbox for a
                        // user who holds delegate rights to it.
                        if (credentials.Password != box.Password || (target != null && !Same(target.Address, box.Address)))
                            break;
                        T result = action(box);
                        if (save)
                            File.WriteAllText(file, JsonConvert.SerializeObject(box, settings), new UTF8Encoding(false));
                        return result;
                    }
                }
            }
            throw new ServiceRequestException("The request failed. The remote server returned an error: (401) Unauthorized.");
        }

        private static object LockFor(string file)
        {
            lock (locks)
            {
                object o;
                if (!locks.TryGetValue(file, out o))
                    locks[file] = o = new object();
                return o;
            }
        }

        private static bool Same(string a, string b)
        {
            return a != null && b != null && string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The folder a FolderId names.</summary>
        public static FolderData Folder(MailboxData box, FolderId id)
        {
            FolderData folder = id.UniqueId != null
                ? box.Folders.FirstOrDefault(f => f.Id == id.UniqueId)
                : box.Folders.FirstOrDefault(f => f.WellKnownName == id.FolderName.ToString());
            if (folder == null)
                throw new ServiceResponseException("The specified folder could not be found in the store.");
            return folder;
        }

        /// <summary>The item with the given id.</summary>
        public static ItemData Item(MailboxData box, ItemId id)
        {
            ItemData item = box.Items.FirstOrDefault(i => i.Id == id.UniqueId);
            if (item == null)
                throw new ServiceResponseException("The specified object was not found in the store.");
            return item;
        }

        /// <summary>A new opaque id.</summary>
        public static string NewId()
        {
            return Convert.ToBase64String(Guid.NewGuid().ToByteArray());
        }

        /// <summary>Extended property value to stored text.</summary>
        public static string ToText(MapiPropertyType type, object value)
        {
            if (value == null)
                return null;
            switch (type)
            {
                case MapiPropertyType.Integer: return Convert.ToInt32(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
                case MapiPropertyType.Boolean: return Convert.ToBoolean(value, CultureInfo.InvariantCulture) ? "true" : "false";
                case MapiPropertyType.SystemTime: return Convert.ToDateTime(value, CultureInfo.InvariantCulture).ToUniversalTime().ToString("o", CultureInfo.InvariantCulture);
                default: return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>Stored text to an extended property value.</summary>
        public static object FromText(MapiPropertyType type, string text)
        {
            if (text == null)
                return null;
            switch (type)
            {
                case MapiPropertyType.Integer: return int.Parse(text, CultureInfo.InvariantCulture);
                case MapiPropertyType.Boolean: return bool.Parse(text);
                case MapiPropertyType.SystemTime: return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
                default: return text;
            }
        }
    }
}
