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

        /// <summary>Reloads the given items from the store.</summary>
        public ServiceResponseCollection<ServiceResponse> LoadPropertiesForItems(IEnumerable<Item> items, PropertySet propertySet)
        {
            List<Item> list = items.ToList();
            return Store.Run(this, null, false, box =>
            {
                ServiceResponseCollection<ServiceResponse> responses = new ServiceResponseCollection<ServiceResponse>();
                foreach (Item item in list)
                {
                    try
                    {
                        if (item.Id == null)
                            throw new ServiceLocalException("This operation can't be performed because this service object doesn't have an Id.");
                        item.ReadFrom(Store.Item(box, item.Id));
                        responses.Add(new ServiceResponse(ServiceResult.Success, null));
                    }
                    catch (Exception e) when (e is ServiceResponseException || e is ServiceLocalException)
                    {
                        responses.Add(new ServiceResponse(ServiceResult.Error, e.Message));
                    }
                }
                return responses;
            });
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

        /// <summary>The address.</summary>
        public override string ToString()
        {
            return Address;
        }
    }

    /// <summary>Outcome of one response.</summary>
    public enum ServiceResult { Success, Warning, Error }

    /// <summary>The response for one item of a batch call.</summary>
    public class ServiceResponse
    {
        internal ServiceResponse(ServiceResult result, string errorMessage)
        {
            Result = result;
            ErrorMessage = errorMessage;
        }

        /// <summary>Success or error.</summary>
        public ServiceResult Result { get; private set; }

        /// <summary>The error text, when Result is Error.</summary>
        public string ErrorMessage { get; private set; }
    }

    /// <summary>The responses of a batch call.</summary>
    public sealed class ServiceResponseCollection<TResponse> : IEnumerable<TResponse> where TResponse : ServiceResponse
    {
        private readonly List<TResponse> responses = new List<TResponse>();

        internal void Add(TResponse response)
        {
            responses.Add(response);
        }

        /// <summary>Number of responses.</summary>
        public int Count { get { return responses.Count; } }

        /// <summary>Response by index.</summary>
        public TResponse this[int index] { get { return responses[index]; } }

        /// <summary>Error when any response failed, else Success.</summary>
        public ServiceResult OverallResult
        {
            get { return responses.Any(r => r.Result == ServiceResult.Error) ? ServiceResult.Error : ServiceResult.Success; }
        }

        /// <summary>Enumerates the responses.</summary>
        public IEnumerator<TResponse> GetEnumerator() { return responses.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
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
