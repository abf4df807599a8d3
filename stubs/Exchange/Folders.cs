// Stand-in for the EWS Managed API: folder ids, folders, folder search and user configurations.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;

namespace Microsoft.Exchange.WebServices.Data
{
    /// <summary>Folders every mailbox has.</summary>
    public enum WellKnownFolderName { Calendar, Contacts, MsgFolderRoot, Root }

    /// <summary>Names a folder by unique id or as a well-known folder of a mailbox.</summary>
    public sealed class FolderId
    {
        /// <summary>A well-known folder of the logged-in user's mailbox.</summary>
        public FolderId(WellKnownFolderName folderName) : this(folderName, null) { }

        /// <summary>A well-known folder of the given mailbox.</summary>
        public FolderId(WellKnownFolderName folderName, Mailbox mailbox)
        {
            FolderName = folderName;
            Mailbox = mailbox;
        }

        /// <summary>A folder by unique id.</summary>
        public FolderId(string uniqueId)
        {
            UniqueId = uniqueId;
        }

        /// <summary>The unique id, or null for a well-known folder.</summary>
        public string UniqueId { get; private set; }

        internal WellKnownFolderName? FolderName { get; private set; }

        internal Mailbox Mailbox { get; private set; }
    }

    /// <summary>A folder as loaded from the store.</summary>
    public class Folder
    {
        internal Folder(FolderData data)
        {
            Id = new FolderId(data.Id);
            DisplayName = data.DisplayName;
            FolderClass = data.FolderClass;
        }

        /// <summary>Loads a folder.</summary>
        public static Folder Bind(ExchangeService service, FolderId id)
        {
            return Store.Run(service, id.Mailbox, false, box => new Folder(Store.Folder(box, id)));
        }

        /// <summary>The folder's id.</summary>
        public FolderId Id { get; private set; }

        /// <summary>The folder's name.</summary>
        public string DisplayName { get; private set; }

        /// <summary>The folder class, e.g. IPF.Contact.</summary>
        public string FolderClass { get; private set; }
    }

    /// <summary>How deep FindFolders searches.</summary>
    public enum FolderTraversal { Shallow, Deep, SoftDeleted }

    /// <summary>Paging and traversal of FindFolders.</summary>
    public sealed class FolderView
    {
        /// <summary>Pages of pageSize from the start.</summary>
        public FolderView(int pageSize) : this(pageSize, 0) { }

        /// <summary>Pages of pageSize from offset.</summary>
        public FolderView(int pageSize, int offset)
        {
            PageSize = pageSize;
            Offset = offset;
        }

        /// <summary>Folders per page.</summary>
        public int PageSize { get; set; }

        /// <summary>Index of the first folder returned.</summary>
        public int Offset { get; set; }

        /// <summary>Shallow (children) or Deep (all descendants).</summary>
        public FolderTraversal Traversal { get; set; }

        /// <summary>Properties to load (all are loaded here).</summary>
        public PropertySet PropertySet { get; set; }
    }

    /// <summary>One page of FindFolders.</summary>
    public sealed class FindFoldersResults : PagedResults, IEnumerable<Folder>
    {
        /// <summary>The folders of this page.</summary>
        public Collection<Folder> Folders { get; } = new Collection<Folder>();

        /// <summary>Enumerates the folders.</summary>
        public IEnumerator<Folder> GetEnumerator() { return Folders.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>Properties of folders.</summary>
    public static class FolderSchema
    {
        /// <summary>The folder's name.</summary>
        public static readonly PropertyDefinition DisplayName = new PropertyDefinition("DisplayName");

        /// <summary>The folder class.</summary>
        public static readonly PropertyDefinition FolderClass = new PropertyDefinition("FolderClass");
    }

    /// <summary>A restriction for FindFolders.</summary>
    public abstract class SearchFilter
    {
        internal abstract bool Matches(FolderData folder);

        /// <summary>Matches when the property equals the value (text: case-insensitive).</summary>
        public sealed class IsEqualTo : SearchFilter
        {
            private readonly PropertyDefinitionBase property;
            private readonly object value;

            /// <summary>Creates the filter.</summary>
            public IsEqualTo(PropertyDefinitionBase propertyDefinition, object value)
            {
                property = propertyDefinition;
                this.value = value;
            }

            internal override bool Matches(FolderData folder)
            {
                string actual = property == FolderSchema.DisplayName ? folder.DisplayName
                    : property == FolderSchema.FolderClass ? folder.FolderClass
                    : throw new ServiceResponseException("The property can't be used in a restriction here.");
                return string.Equals(actual, Convert.ToString(value), StringComparison.OrdinalIgnoreCase);
            }
        }
    }

    /// <summary>Parts of a user configuration.</summary>
    [Flags]
    public enum UserConfigurationProperties { Id = 1, Dictionary = 2, XmlData = 4, BinaryData = 8, All = 15 }

    /// <summary>A named configuration stored in a folder (e.g. the Calendar's "CategoryList").</summary>
    public sealed class UserConfiguration
    {
        private readonly ExchangeService service;
        private readonly string name;
        private readonly FolderId parentFolderId;

        private UserConfiguration(ExchangeService service, string name, FolderId parentFolderId)
        {
            this.service = service;
            this.name = name;
            this.parentFolderId = parentFolderId;
        }

        /// <summary>Loads the named configuration of a folder.</summary>
        public static UserConfiguration Bind(ExchangeService service, string name, FolderId parentFolderId, UserConfigurationProperties properties)
        {
            UserConfiguration configuration = new UserConfiguration(service, name, parentFolderId);
            configuration.Load(properties);
            return configuration;
        }

        /// <summary>Reloads the configuration from the store.</summary>
        public void Load(UserConfigurationProperties properties)
        {
            XmlData = Store.Run(service, parentFolderId.Mailbox, false, box =>
            {
                UserConfigurationData data;
                if (!Store.Folder(box, parentFolderId).UserConfigurations.TryGetValue(name, out data))
                    throw new ServiceResponseException("The specified object was not found in the store.");
                return data.XmlData == null ? null : Encoding.UTF8.GetBytes(data.XmlData);
            });
        }

        /// <summary>The XML data (UTF-8).</summary>
        public byte[] XmlData { get; set; }
    }
}
