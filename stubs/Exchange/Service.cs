// Stand-in for the EWS Managed API: the service, credentials, mailbox, responses and exceptions.
// The server side is done on local files, see Store.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Exchange.WebServices.Data
{
    /// <summary>Exchange versions a service can ask for.</summary>
    public enum ExchangeVersion { Exchange2007_SP1, Exchange2010, Exchange2010_SP1, Exchange2010_SP2, Exchange2013, Exchange2013_SP1 }

    /// <summary>A binding to an Exchange server (here: a folder of mailbox files).</summary>
    public class ExchangeService
    {
        /// <summary>Creates a service asking for the given version.</summary>
        public ExchangeService(ExchangeVersion requestedServerVersion)
        {
            RequestedServerVersion = requestedServerVersion;
        }

        /// <summary>The credentials used to log in.</summary>
        public ExchangeCredentials Credentials { get; set; }

        /// <summary>The EWS URL; its host names the server.</summary>
        public Uri Url { get; set; }

        /// <summary>The version asked for.</summary>
        public ExchangeVersion RequestedServerVersion { get; private set; }

        /// <summary>Finds folders below a folder.</summary>
        public FindFoldersResults FindFolders(FolderId parentFolderId, SearchFilter searchFilter, FolderView view)
        {
            return Store.Run(this, parentFolderId.Mailbox, false, box =>
            {
                FolderData parent = Store.Folder(box, parentFolderId);
                List<FolderData> found = new List<FolderData>();
                if (view.Traversal != FolderTraversal.SoftDeleted)
                    Collect(box, parent.Id, view.Traversal == FolderTraversal.Deep, found);
                if (searchFilter != null)
                    found = found.Where(searchFilter.Matches).ToList();
                FindFoldersResults results = new FindFoldersResults();
                foreach (FolderData f in found.Skip(view.Offset).Take(view.PageSize))
                    results.Folders.Add(new Folder(f));
                results.SetPage(found.Count, view.Offset, results.Folders.Count);
                return results;
            });
        }

        private static void Collect(MailboxData box, string parentId, bool deep, List<FolderData> found)
        {
            foreach (FolderData f in box.Folders.Where(x => x.ParentId == parentId))
            {
                found.Add(f);
                if (deep)
                    Collect(box, f.Id, true, found);
            }
        }

        /// <summary>Finds the items of a folder (all properties are loaded).</summary>
        public FindItemsResults<Item> FindItems(FolderId parentFolderId, ItemView view)
        {
            return Store.Run(this, parentFolderId.Mailbox, false, box =>
            {
                FolderData parent = Store.Folder(box, parentFolderId);
                List<ItemData> found = box.Items.Where(i => i.FolderId == parent.Id).ToList();
                FindItemsResults<Item> results = new FindItemsResults<Item>();
                foreach (ItemData d in found.Skip(view.Offset).Take(view.PageSize))
                    results.Items.Add(Item.Create(this, d));
                results.SetPage(found.Count, view.Offset, results.Items.Count);
                return results;
            });
        }
    }

    /// <summary>Paging of one page of FindFolders or FindItems.</summary>
    public abstract class PagedResults
    {
        /// <summary>True when more results follow this page.</summary>
        public bool MoreAvailable { get; private set; }

        /// <summary>Offset of the next page, when MoreAvailable.</summary>
        public int? NextPageOffset { get; private set; }

        internal void SetPage(int total, int offset, int count)
        {
            MoreAvailable = offset + count < total;
            NextPageOffset = MoreAvailable ? offset + count : (int?)null;
        }
    }

    /// <summary>Base of all credentials.</summary>
    public abstract class ExchangeCredentials
    {
    }

    /// <summary>User name and password credentials.</summary>
    public sealed class WebCredentials : ExchangeCredentials
    {
        internal readonly string UserName, Password;

        /// <summary>Creates credentials; the domain is not checked here.</summary>
        public WebCredentials(string username, string password, string domain)
        {
            UserName = username;
            Password = password;
        }
    }

    /// <summary>A mailbox by its SMTP address.</summary>
    public sealed class Mailbox
    {
        /// <summary>Creates a mailbox reference.</summary>
        public Mailbox(string smtpAddress)
        {
            Address = smtpAddress;
        }

        /// <summary>The SMTP address.</summary>
        public string Address { get; set; }
    }

    /// <summary>The request could not be sent or was refused (connection, 401).</summary>
    public class ServiceRequestException : Exception
    {
        /// <summary>Creates the exception.</summary>
        public ServiceRequestException(string message) : base(message) { }
    }

    /// <summary>The server answered the request with an error.</summary>
    public class ServiceResponseException : Exception
    {
        /// <summary>Creates the exception.</summary>
        public ServiceResponseException(string message) : base(message) { }
    }

    /// <summary>The call is wrong on the client side (e.g. an item never saved).</summary>
    public class ServiceLocalException : Exception
    {
        /// <summary>Creates the exception.</summary>
        public ServiceLocalException(string message) : base(message) { }
    }
}
