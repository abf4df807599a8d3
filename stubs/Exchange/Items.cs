// Stand-in for the EWS Managed API: items and contacts with their properties, item search,
// property sets and extended properties. Save/Update/Delete act on the mailbox files (Store.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;

namespace Microsoft.Exchange.WebServices.Data
{
    #region Ids, views, property definitions

    /// <summary>Names an item by unique id.</summary>
    public sealed class ItemId
    {
        /// <summary>Creates the id.</summary>
        public ItemId(string uniqueId)
        {
            UniqueId = uniqueId;
        }

        /// <summary>The unique id.</summary>
        public string UniqueId { get; private set; }
    }

    /// <summary>Paging of FindItems.</summary>
    public sealed class ItemView
    {
        /// <summary>Pages of pageSize from the start.</summary>
        public ItemView(int pageSize) : this(pageSize, 0) { }

        /// <summary>Pages of pageSize from offset.</summary>
        public ItemView(int pageSize, int offset)
        {
            PageSize = pageSize;
            Offset = offset;
        }

        /// <summary>Items per page.</summary>
        public int PageSize { get; set; }

        /// <summary>Index of the first item returned.</summary>
        public int Offset { get; set; }

        /// <summary>Properties to load (all are loaded here).</summary>
        public PropertySet PropertySet { get; set; }
    }

    /// <summary>One page of FindItems.</summary>
    public sealed class FindItemsResults<TItem> : PagedResults, IEnumerable<TItem> where TItem : Item
    {
        /// <summary>The items of this page.</summary>
        public Collection<TItem> Items { get; } = new Collection<TItem>();

        /// <summary>Enumerates the items.</summary>
        public IEnumerator<TItem> GetEnumerator() { return Items.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>Base sets of properties.</summary>
    public enum BasePropertySet { IdOnly, FirstClassProperties }

    /// <summary>Properties to load (the stand-in always loads all).</summary>
    public sealed class PropertySet
    {
        /// <summary>Creates the set.</summary>
        public PropertySet(BasePropertySet basePropertySet, params PropertyDefinitionBase[] additionalProperties)
        {
            BasePropertySet = basePropertySet;
            AdditionalProperties = additionalProperties ?? new PropertyDefinitionBase[0];
        }

        internal BasePropertySet BasePropertySet { get; private set; }

        internal PropertyDefinitionBase[] AdditionalProperties { get; private set; }
    }

    /// <summary>Base of all property definitions.</summary>
    public abstract class PropertyDefinitionBase
    {
        internal PropertyDefinitionBase() { }
    }

    /// <summary>A first-class property (see FolderSchema).</summary>
    public class PropertyDefinition : PropertyDefinitionBase
    {
        internal PropertyDefinition(string name) { Name = name; }

        internal string Name { get; private set; }
    }

    /// <summary>MAPI types of extended properties.</summary>
    public enum MapiPropertyType { String, Integer, SystemTime, Boolean }

    /// <summary>A named extended property, matched by property set and name.</summary>
    public sealed class ExtendedPropertyDefinition : PropertyDefinitionBase
    {
        /// <summary>Creates the definition.</summary>
        public ExtendedPropertyDefinition(Guid propertySetId, string name, MapiPropertyType mapiType)
        {
            PropertySetId = propertySetId;
            Name = name;
            MapiType = mapiType;
        }

        /// <summary>The property set.</summary>
        public Guid? PropertySetId { get; private set; }

        /// <summary>The property name.</summary>
        public string Name { get; private set; }

        /// <summary>The MAPI type.</summary>
        public MapiPropertyType MapiType { get; private set; }

        internal bool Matches(Guid? setId, string name)
        {
            return PropertySetId == setId && Name == name;
        }
    }

    /// <summary>An extended property value of an item.</summary>
    public sealed class ExtendedProperty
    {
        internal ExtendedProperty(ExtendedPropertyDefinition definition, object value)
        {
            PropertyDefinition = definition;
            Value = value;
        }

        /// <summary>The definition.</summary>
        public ExtendedPropertyDefinition PropertyDefinition { get; private set; }

        /// <summary>The value.</summary>
        public object Value { get; set; }
    }

    /// <summary>The extended properties of an item.</summary>
    public sealed class ExtendedPropertyCollection : IEnumerable<ExtendedProperty>
    {
        internal readonly List<ExtendedProperty> List = new List<ExtendedProperty>();

        /// <summary>Number of properties.</summary>
        public int Count { get { return List.Count; } }

        internal ExtendedProperty Find(ExtendedPropertyDefinition d)
        {
            return List.FirstOrDefault(p => p.PropertyDefinition.Matches(d.PropertySetId, d.Name));
        }

        /// <summary>Enumerates the properties.</summary>
        public IEnumerator<ExtendedProperty> GetEnumerator() { return List.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    #endregion

    #region Values

    /// <summary>Body formats.</summary>
    public enum BodyType { HTML, Text }

    /// <summary>The body (for contacts: the notes) of an item.</summary>
    public sealed class MessageBody
    {
        /// <summary>An HTML body.</summary>
        public MessageBody(string text) : this(BodyType.HTML, text) { }

        /// <summary>A body of the given type.</summary>
        public MessageBody(BodyType bodyType, string text)
        {
            BodyType = bodyType;
            Text = text;
        }

        /// <summary>The text.</summary>
        public string Text { get; set; }

        /// <summary>HTML or Text.</summary>
        public BodyType BodyType { get; set; }

        /// <summary>An HTML body with the text.</summary>
        public static implicit operator MessageBody(string textBody) { return new MessageBody(textBody); }

        /// <summary>The text (null for no body).</summary>
        public static implicit operator string(MessageBody messageBody) { return messageBody == null ? null : messageBody.Text; }
    }

    /// <summary>A list of strings (categories).</summary>
    public sealed class StringList : IEnumerable<string>
    {
        private readonly List<string> list = new List<string>();

        /// <summary>An empty list.</summary>
        public StringList() { }

        /// <summary>A list with the given strings.</summary>
        public StringList(IEnumerable<string> strings) { list.AddRange(strings); }

        /// <summary>Enumerates the strings.</summary>
        public IEnumerator<string> GetEnumerator() { return list.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>An e-mail address.</summary>
    public sealed class EmailAddress
    {
        /// <summary>Creates the address.</summary>
        public EmailAddress(string smtpAddress) { Address = smtpAddress; }

        /// <summary>The SMTP address.</summary>
        public string Address { get; set; }

        /// <summary>An address from text.</summary>
        public static implicit operator EmailAddress(string smtpAddress) { return new EmailAddress(smtpAddress); }
    }

    /// <summary>A postal address of a contact.</summary>
    public sealed class PhysicalAddressEntry
    {
        /// <summary>Street.</summary>
        public string Street { get; set; }
        /// <summary>City.</summary>
        public string City { get; set; }
        /// <summary>Postal code.</summary>
        public string PostalCode { get; set; }
        /// <summary>State.</summary>
        public string State { get; set; }
        /// <summary>Country or region.</summary>
        public string CountryOrRegion { get; set; }
    }

    /// <summary>Keys of a contact's e-mail addresses.</summary>
    public enum EmailAddressKey { EmailAddress1, EmailAddress2, EmailAddress3 }

    /// <summary>Keys of a contact's phone numbers.</summary>
    public enum PhoneNumberKey { BusinessPhone, HomePhone, MobilePhone, BusinessFax }

    /// <summary>Keys of a contact's postal addresses.</summary>
    public enum PhysicalAddressKey { Business, Home, Other }

    /// <summary>Base of the contact's keyed properties; setting null (or empty) removes an entry.</summary>
    public abstract class DictionaryProperty<TKey, TEntry>
    {
        internal readonly Dictionary<TKey, TEntry> Entries = new Dictionary<TKey, TEntry>();

        internal DictionaryProperty() { }

        /// <summary>The entry for the key (KeyNotFoundException when absent).</summary>
        public TEntry this[TKey key]
        {
            get { return Entries[key]; }
            set
            {
                if (value == null || (value as string) == string.Empty || (value is EmailAddress e && string.IsNullOrEmpty(e.Address)))
                    Entries.Remove(key);
                else
                    Entries[key] = value;
            }
        }

        /// <summary>Gets the entry for the key, if any.</summary>
        public bool TryGetValue(TKey key, out TEntry value) { return Entries.TryGetValue(key, out value); }
    }

    /// <summary>A contact's e-mail addresses.</summary>
    public sealed class EmailAddressDictionary : DictionaryProperty<EmailAddressKey, EmailAddress> { }

    /// <summary>A contact's phone numbers.</summary>
    public sealed class PhoneNumberDictionary : DictionaryProperty<PhoneNumberKey, string> { }

    /// <summary>A contact's postal addresses.</summary>
    public sealed class PhysicalAddressDictionary : DictionaryProperty<PhysicalAddressKey, PhysicalAddressEntry> { }

    /// <summary>How Update treats conflicts (the stand-in always overwrites).</summary>
    public enum ConflictResolutionMode { NeverOverwrite, AutoResolve, AlwaysOverwrite }

    /// <summary>How Delete removes (the stand-in always removes the item).</summary>
    public enum DeleteMode { HardDelete, SoftDelete, MoveToDeletedItems }

    #endregion

    #region Items

    /// <summary>An item of a mailbox.</summary>
    public class Item
    {
        internal readonly ExchangeService Service;
        private DateTime? lastModifiedUtc;

        internal Item(ExchangeService service)
        {
            Service = service;
            Categories = new StringList();
            ExtendedProperties = new ExtendedPropertyCollection();
        }

        internal static Item Create(ExchangeService service, ItemData data)
        {
            Item item = data.ItemClass != null && data.ItemClass.StartsWith("IPM.Contact", StringComparison.OrdinalIgnoreCase)
                ? new Contact(service) : new Item(service);
            item.ReadFrom(data);
            return item;
        }

        /// <summary>The id; null until saved.</summary>
        public ItemId Id { get; private set; }

        /// <summary>Time of the last change in the store (local time).</summary>
        public DateTime LastModifiedTime
        {
            get
            {
                if (lastModifiedUtc == null)
                    throw new ServiceLocalException("You must load or assign this property before you can read its value.");
                return lastModifiedUtc.Value.ToLocalTime();
            }
        }

        /// <summary>The body (notes).</summary>
        public MessageBody Body { get; set; }

        /// <summary>The categories.</summary>
        public StringList Categories { get; set; }

        /// <summary>The extended properties.</summary>
        public ExtendedPropertyCollection ExtendedProperties { get; private set; }

        /// <summary>Sets (adds or replaces) an extended property.</summary>
        public void SetExtendedProperty(ExtendedPropertyDefinition extendedPropertyDefinition, object value)
        {
            ExtendedProperty p = ExtendedProperties.Find(extendedPropertyDefinition);
            if (p == null)
                ExtendedProperties.List.Add(new ExtendedProperty(extendedPropertyDefinition, value));
            else
                p.Value = value;
        }

        /// <summary>Gets an extended property's value, if the item has it.</summary>
        public bool TryGetProperty<T>(PropertyDefinitionBase propertyDefinition, out T value)
        {
            ExtendedPropertyDefinition d = propertyDefinition as ExtendedPropertyDefinition;
            ExtendedProperty p = d == null ? null : ExtendedProperties.Find(d);
            if (p == null || p.Value == null)
            {
                value = default(T);
                return false;
            }
            value = p.Value is T ? (T)p.Value : (T)Convert.ChangeType(p.Value, typeof(T), CultureInfo.InvariantCulture);
            return true;
        }

        /// <summary>Writes the item (all its properties) to the store.</summary>
        public void Update(ConflictResolutionMode conflictResolutionMode)
        {
            ItemId id = RequireId();
            ItemData data = Store.Run(Service, null, true, box =>
            {
                ItemData d = Store.Item(box, id);
                WriteTo(d);
                d.LastModifiedTime = DateTime.UtcNow;
                return d;
            });
            ReadFrom(data);
        }

        /// <summary>Removes the item from the store.</summary>
        public void Delete(DeleteMode deleteMode)
        {
            ItemId id = RequireId();
            Store.Run(Service, null, true, box => box.Items.Remove(Store.Item(box, id)));
        }

        internal ItemId RequireId()
        {
            if (Id == null)
                throw new ServiceLocalException("This operation can't be performed because this service object doesn't have an Id.");
            return Id;
        }

        /// <summary>Takes all properties from the stored item.</summary>
        internal virtual void ReadFrom(ItemData d)
        {
            Id = new ItemId(d.Id);
            lastModifiedUtc = DateTime.SpecifyKind(d.LastModifiedTime, DateTimeKind.Utc);
            Body = new MessageBody(d.BodyType == "HTML" ? BodyType.HTML : BodyType.Text, d.Body ?? string.Empty);
            Categories = new StringList(d.Categories);
            ExtendedProperties.List.Clear();
            foreach (ExtendedPropertyData p in d.ExtendedProperties)
            {
                MapiPropertyType type = (MapiPropertyType)Enum.Parse(typeof(MapiPropertyType), p.Type);
                ExtendedProperties.List.Add(new ExtendedProperty(
                    new ExtendedPropertyDefinition(p.PropertySetId ?? Guid.Empty, p.Name, type), Store.FromText(type, p.Value)));
            }
        }

        /// <summary>Puts all properties into the stored item.</summary>
        internal virtual void WriteTo(ItemData d)
        {
            d.BodyType = Body == null ? null : Body.BodyType.ToString();
            d.Body = Body == null ? null : Body.Text;
            d.Categories = Categories == null ? new List<string>() : Categories.ToList();
            d.ExtendedProperties = ExtendedProperties.Select(p => new ExtendedPropertyData
            {
                PropertySetId = p.PropertyDefinition.PropertySetId,
                Name = p.PropertyDefinition.Name,
                Type = p.PropertyDefinition.MapiType.ToString(),
                Value = Store.ToText(p.PropertyDefinition.MapiType, p.Value)
            }).ToList();
        }
    }

    /// <summary>A contact.</summary>
    public class Contact : Item
    {
        /// <summary>A new contact, not yet saved.</summary>
        public Contact(ExchangeService service) : base(service)
        {
            EmailAddresses = new EmailAddressDictionary();
            PhoneNumbers = new PhoneNumberDictionary();
            PhysicalAddresses = new PhysicalAddressDictionary();
        }

        /// <summary>First name.</summary>
        public string GivenName { get; set; }

        /// <summary>Last name.</summary>
        public string Surname { get; set; }

        /// <summary>Company.</summary>
        public string CompanyName { get; set; }

        /// <summary>File-as text.</summary>
        public string FileAs { get; set; }

        /// <summary>Display name; the store makes one from the names when it is empty.</summary>
        public string DisplayName { get; set; }

        /// <summary>E-mail addresses.</summary>
        public EmailAddressDictionary EmailAddresses { get; private set; }

        /// <summary>Phone numbers.</summary>
        public PhoneNumberDictionary PhoneNumbers { get; private set; }

        /// <summary>Postal addresses.</summary>
        public PhysicalAddressDictionary PhysicalAddresses { get; private set; }

        /// <summary>Creates the contact in the folder.</summary>
        public void Save(FolderId parentFolderId)
        {
            if (Id != null)
                throw new ServiceLocalException("This operation can't be performed because this service object already has an ID. To update this service object, use the Update() method instead.");
            ItemData data = Store.Run(Service, parentFolderId.Mailbox, true, box =>
            {
                ItemData d = new ItemData { Id = Store.NewId(), FolderId = Store.Folder(box, parentFolderId).Id, ItemClass = "IPM.Contact" };
                WriteTo(d);
                d.LastModifiedTime = DateTime.UtcNow;
                box.Items.Add(d);
                return d;
            });
            ReadFrom(data);
        }

        internal override void ReadFrom(ItemData d)
        {
            base.ReadFrom(d);
            GivenName = d.GivenName;
            Surname = d.Surname;
            CompanyName = d.CompanyName;
            FileAs = d.FileAs;
            DisplayName = d.DisplayName;
            EmailAddresses.Entries.Clear();
            foreach (var e in d.EmailAddresses)
                EmailAddresses.Entries[(EmailAddressKey)Enum.Parse(typeof(EmailAddressKey), e.Key)] = new EmailAddress(e.Value);
            PhoneNumbers.Entries.Clear();
            foreach (var e in d.PhoneNumbers)
                PhoneNumbers.Entries[(PhoneNumberKey)Enum.Parse(typeof(PhoneNumberKey), e.Key)] = e.Value;
            PhysicalAddresses.Entries.Clear();
            foreach (var e in d.PhysicalAddresses)
                PhysicalAddresses.Entries[(PhysicalAddressKey)Enum.Parse(typeof(PhysicalAddressKey), e.Key)] = new PhysicalAddressEntry
                {
                    Street = e.Value.Street, City = e.Value.City, PostalCode = e.Value.PostalCode, State = e.Value.State, CountryOrRegion = e.Value.CountryOrRegion
                };
        }

        internal override void WriteTo(ItemData d)
        {
            base.WriteTo(d);
            d.GivenName = GivenName;
            d.Surname = Surname;
            d.CompanyName = CompanyName;
            d.FileAs = FileAs;
            d.DisplayName = !string.IsNullOrEmpty(DisplayName) ? DisplayName
                : string.Join(" ", new[] { GivenName, Surname }.Where(s => !string.IsNullOrEmpty(s))) is string n && n.Length > 0 ? n
                : !string.IsNullOrEmpty(CompanyName) ? CompanyName
                : EmailAddresses.Entries.Values.Select(e => e.Address).FirstOrDefault();
            d.EmailAddresses = EmailAddresses.Entries.ToDictionary(e => e.Key.ToString(), e => e.Value.Address);
            d.PhoneNumbers = PhoneNumbers.Entries.ToDictionary(e => e.Key.ToString(), e => e.Value);
            d.PhysicalAddresses = PhysicalAddresses.Entries.ToDictionary(e => e.Key.ToString(), e => new AddressData
            {
                Street = e.Value.Street, City = e.Value.City, PostalCode = e.Value.PostalCode, State = e.Value.State, CountryOrRegion = e.Value.CountryOrRegion
            });
        }
    }

    #endregion
}
