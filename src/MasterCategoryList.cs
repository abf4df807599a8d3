using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml;

using Microsoft.Exchange.WebServices.Data;

namespace BrareNix {
    /// <summary>
    /// Provides programmatic access to the set of categories defined in a mailbox.
    /// </summary>
    public sealed class MasterCategoryList : IEnumerable<Category>
    {
        // The service instance that is bound to this Master Categories List.
        private ExchangeService service;

        // The e-mail address of the mailbox to connect to.
        // Note: When this property is set to null, the list connects to the mailbox of the authenticated user of the service.
        private Mailbox mailbox;

        // A dictionary that contains the categories in this list.
        private Dictionary<string, Category> categories = new Dictionary<string, Category>();

        // Gets an associative array of the available category colors.
        // The colors these index into are: None, Red, Orange, Brown, Yellow, Green, Teal, Olive, Blue, Purple, Cranberry, 
        // Steel, DarkSteel, Gray, DarkGray, Black, DarkRed, DarkOrange, DarkBrown, DarkYellow, DarkGreen, DarkTeal, 
        // DarkOlive, DarkBlue, DarkPurple, and DarkCranberry.
        private static Color[] CategoryColors =
        {
            System.Drawing.Color.FromArgb(255, 255, 255), System.Drawing.Color.FromArgb(228, 99, 106),   
            System.Drawing.Color.FromArgb(244, 148, 84),  System.Drawing.Color.FromArgb(255, 202, 76),   
            System.Drawing.Color.FromArgb(255, 254, 61),  System.Drawing.Color.FromArgb(131, 209, 122),  
            System.Drawing.Color.FromArgb(123, 210, 181), System.Drawing.Color.FromArgb(176, 193, 138),  
            System.Drawing.Color.FromArgb(114, 155, 217), System.Drawing.Color.FromArgb(146, 120, 209),  
            System.Drawing.Color.FromArgb(195, 130, 162), System.Drawing.Color.FromArgb(196, 204, 221),  
            System.Drawing.Color.FromArgb(75, 89, 120),   System.Drawing.Color.FromArgb(168, 168, 168),   
            System.Drawing.Color.FromArgb(82, 82, 82),    System.Drawing.Color.FromArgb(0, 0, 0),         
            System.Drawing.Color.FromArgb(171, 29, 36),   System.Drawing.Color.FromArgb(177, 79, 13),    
            System.Drawing.Color.FromArgb(171, 123, 5),   System.Drawing.Color.FromArgb(153, 148, 0),    
            System.Drawing.Color.FromArgb(53, 121, 43),   System.Drawing.Color.FromArgb(46, 125, 100),   
            System.Drawing.Color.FromArgb(95, 108, 58),   System.Drawing.Color.FromArgb(42, 81, 145),    
            System.Drawing.Color.FromArgb(80, 50, 143),   System.Drawing.Color.FromArgb(130, 55, 95)     
        };
    
        /// <summary>
        /// Initializes a new instance of the MasterCategoriesList class.
        /// </summary>
        /// <param name="service">The service instance.</param>
        /// <param name="mailbox">The e-mail address of the mailbox to connect to. Specify null to connect to the mailbox of
        /// the authenticated user of the service.</param>
        public MasterCategoryList(ExchangeService service, Mailbox mailbox)
        {
            // The version is checked before any field is set, so an older service never yields a
            // usable instance; a null service throws here on member access.
            if (service.RequestedServerVersion < ExchangeVersion.Exchange2010)
            {
                throw new NotSupportedException("The Master Category List can only be accessed on an Exchange 2010 server or later.");
            }

            this.service = service;
            this.mailbox = mailbox;
        }

    /// <summary>
        /// Initializes a new instance of the MasterCategoriesList class.
        /// </summary>
        /// <remarks>
        /// Connects to the mailbox of the authenticated user of the service.
        /// </remarks>
        /// <param name="service">The service instance.</param>
        public MasterCategoryList(ExchangeService service) : this(service, null)
        {
        }

        /// <summary>
        /// Loads the set of categories from the server.
        /// </summary>
        public void Load()
        {
            // Bind to the Categories list in the calendar folder of the mailbox.
            FolderId folder = this.mailbox == null ? new FolderId(WellKnownFolderName.Calendar) : new FolderId(WellKnownFolderName.Calendar, this.mailbox);
            // The category list is stored as a user configuration object named "CategoryList" in
            // the Calendar folder, which is why the folder, not the mailbox root, is bound.
            UserConfiguration configuration = UserConfiguration.Bind(
                this.service, "CategoryList", folder, UserConfigurationProperties.All);

            // Load XmlData property from the server.
            configuration.Load(UserConfigurationProperties.XmlData);
            // The reader walks the whole XML payload and only reacts to category elements; other
            // elements and attributes are skipped.
            XmlTextReader reader = new XmlTextReader(new MemoryStream(configuration.XmlData));
            // A new load replaces the categories of an earlier one.
            categories.Clear();
            while (reader.Read())
            {
                // Elements without attributes are skipped, so a bare category element never
                // reaches the name lookup below.
                if (reader.NodeType == XmlNodeType.Element && reader.Name == CustomSettings.DefaultCategoryElementName && reader.HasAttributes)
                {
                    // Color is an index into CategoryColors; it must end in 0..Length-1 on every
                    // path before the array lookup.
                    int color;
                    // A missing color attribute converts to 0, giving index 1 (Red), not None;
                    // only unparsable text reaches the catch.
                    try
                    {
                        // Color is an Int32, whose values correspond to the enumeration
                        // defined in CategoryColor. None = -1, Red = 0, Orange = 1, Brown = 2, Yellow = 3, Green = 4, Teal = 5, 
                        // Olive = 6, Blue = 7, Purple = 8, Cranberry = 9, Steel = 10, DarkSteel = 11, Gray = 12, DarkGray = 13, Black = 14,
                        // DarkRed = 15, DarkOrange = 16, DarkBrown = 17, DarkYellow = 18, DarkGreen = 19, DarkTeal = 20, DarkOlive = 21,
                        // DarkBlue = 22, DarkPurple = 23, DarkCranberry = 24.
                        // The offset of 1 maps None to the first entry of the color table.
                        color = Convert.ToInt32(reader.GetAttribute(CustomSettings.DefaultColorElementName)) + 1;

                        // Values for most users are expected to fall within the range none...preset24.
                        if (color < 0 || color >= MasterCategoryList.CategoryColors.Length)
                        {
                            // Out-of-range values fall back to the first table entry, so an
                            // unknown color shows as None rather than throwing. Example: a stored
                            // 30 gives 31, which is past the 26 entries.
                            color = 0;
                        }
                    }
                    catch
                    {
                        // Any conversion failure, such as non-numeric text or overflow, also falls
                        // back to the first entry.
                        color = 0;
                    }
                    string name = reader.GetAttribute(CustomSettings.DefaultNameElementName);

                    // Dictionary.Add throws on a duplicate or null name, which aborts the rest of
                    // the load.
                    categories.Add(name, new Category(name, MasterCategoryList.CategoryColors[color]));
                }
            }
        }

        /// <summary>
        /// Attempts to get the category with the specified name.
        /// </summary>
        /// <param name="categoryName">The name of the category to find.</param>
        /// <param name="category">The category, if found. When this method returns, contains null if there is no
        /// category with the specified name.</param>
        /// <returns>True if a category was found; otherwise, false.</returns>
        public bool TryGetCategory(string categoryName, out Category category)
        {
            // Lookup is case-sensitive because the dictionary uses the default string comparer,
            // and a null name throws.
            return this.categories.TryGetValue(categoryName, out category);
        }

        /// <summary>
        /// Returns an enumerator that iterates through the collection of categories in the list.
        /// </summary>
        /// <returns>An enumerator that iterates through the collection of categories in the list.</returns>
        IEnumerator<Category> IEnumerable<Category>.GetEnumerator()
        {
            // Enumeration follows the dictionary's value order, which is not guaranteed to match
            // the order in the XML.
            return this.categories.Values.GetEnumerator();
        }

        /// <summary>
        /// Returns an enumerator that iterates through the collection of categories in the list.
        /// </summary>
        /// <returns>An enumerator that iterates through the collection of categories in the list.</returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.categories.Values.GetEnumerator();
        }

        /// <summary>
        /// Constants that define the XML schema for a category, the name and color-related elements and attributes.
        /// </summary>
        private static class CustomSettings
        {
            public const string DefaultCategoryElementName = "category";
            public const string DefaultColorElementName = "color";
            public const string DefaultNameElementName = "name";
        }
    }
}
