/*
 * Holds one listing as 32 string properties for a delimited export, each with a readable column
 * label such as "Book ID" or "Inventory Location" in its FieldName. The HorizontalHeader on the
 * class names every property by its C# name, once each, in exactly the order the properties are
 * declared. Unlike the tagged records, this class has no record start or end markers and keeps
 * Catalogs as a single string. Accessors only store and return their fields, so values keep any
 * separators or quotes they arrived with, and unset values read as null.
 */
namespace HomeBase.Conversion.Export.Formats
{
    using HomeBase.Conversion.Export.Attributes;

    /// <summary>
    /// These entries are property names, not the FieldName labels: "ItemId" appears here, while
    /// "Book ID" is its label. Renaming a property without editing this list leaves the list naming
    /// a property that no longer exists, and a new property is absent from the list until it is
    /// added.
    /// </summary>
    [HorizontalHeader("ItemId", "Isbn", "ListingType", "Title", "Author", "Illustrator", "Keywords", "BookCondition", "JacketCondition", "Binding", "Language", "Signature", "Edition", "Printing", "Volume", "Publisher", "PublisherYear", "PublisherPlace", "Size", "Weight", "WeightUnits", "PageCount", "Location", "Quantity", "Status", "Price", "Cost", "Description", "Synopsis", "PrivateNotes", "Categories", "Catalogs")]
    public class ListingDelimitedRecord : IExportRecord
    {
        /// <summary>
        /// Fields are listed alphabetically, not in header order. The class declares no
        /// constructor, so each field starts as null.
        /// </summary>
        private string author;

        private string binding;

        private string bookCondition;

        /// <summary>
        /// Catalogs is a single string here but a List&lt;string&gt; in HomeBase2Record. Moving
        /// data between the two needs a join or split, and nothing in this class does either.
        /// </summary>
        private string catalogs;

        private string categories;

        private string cost;

        private string description;

        private string edition;

        private string illustrator;

        private string isbn;

        private string itemId;

        private string jacketCondition;

        private string keywords;

        private string language;

        private string listingType;

        private string location;

        private string pageCount;

        private string price;

        private string printing;

        private string privateNotes;

        private string publisher;

        private string publisherPlace;

        private string publisherYear;

        private string quantity;

        private string signature;

        private string size;

        private string status;

        private string synopsis;

        private string title;

        private string volume;

        private string weight;

        private string weightUnits;

        /// <summary>
        /// Labels can contain spaces and differ from property names, as with "Book ID" for ItemId.
        /// </summary>
        [FieldName("Book ID")]
        public string ItemId
        {
            get
            {
                return this.itemId;
            }

            set
            {
                this.itemId = value;
            }
        }

        [FieldName("ISBN")]
        public string Isbn
        {
            get
            {
                return this.isbn;
            }

            set
            {
                this.isbn = value;
            }
        }

        /// <summary>
        /// ListingType has no counterpart in HomeBase2Record and sits third in the header.
        /// </summary>
        [FieldName("Listing Type")]
        public string ListingType
        {
            get
            {
                return this.listingType;
            }

            set
            {
                this.listingType = value;
            }
        }

        [FieldName("Title")]
        public string Title
        {
            get
            {
                return this.title;
            }

            set
            {
                this.title = value;
            }
        }

        [FieldName("Author")]
        public string Author
        {
            get
            {
                return this.author;
            }

            set
            {
                this.author = value;
            }
        }

        [FieldName("Illustrator")]
        public string Illustrator
        {
            get
            {
                return this.illustrator;
            }

            set
            {
                this.illustrator = value;
            }
        }

        [FieldName("Keywords")]
        public string Keywords
        {
            get
            {
                return this.keywords;
            }

            set
            {
                this.keywords = value;
            }
        }

        [FieldName("Book Condition")]
        public string BookCondition
        {
            get
            {
                return this.bookCondition;
            }

            set
            {
                this.bookCondition = value;
            }
        }

        [FieldName("Jacket Condition")]
        public string JacketCondition
        {
            get
            {
                return this.jacketCondition;
            }

            set
            {
                this.jacketCondition = value;
            }
        }

        /// <summary>
        /// The labels here add words that are not in the property names, such as "Binding Type" for
        /// Binding and "Signature Type" for Signature.
        /// </summary>
        [FieldName("Binding Type")]
        public string Binding
        {
            get
            {
                return this.binding;
            }

            set
            {
                this.binding = value;
            }
        }

        [FieldName("Language")]
        public string Language
        {
            get
            {
                return this.language;
            }

            set
            {
                this.language = value;
            }
        }

        [FieldName("Signature Type")]
        public string Signature
        {
            get
            {
                return this.signature;
            }

            set
            {
                this.signature = value;
            }
        }

        [FieldName("Edition")]
        public string Edition
        {
            get
            {
                return this.edition;
            }

            set
            {
                this.edition = value;
            }
        }

        /// <summary>
        /// Printing and Volume, like Language, have no counterpart in HomeBase2Record, so any value
        /// set here has no matching field in that record.
        /// </summary>
        [FieldName("Printing")]
        public string Printing
        {
            get
            {
                return this.printing;
            }

            set
            {
                this.printing = value;
            }
        }

        [FieldName("Volume")]
        public string Volume
        {
            get
            {
                return this.volume;
            }

            set
            {
                this.volume = value;
            }
        }

        [FieldName("Publisher")]
        public string Publisher
        {
            get
            {
                return this.publisher;
            }

            set
            {
                this.publisher = value;
            }
        }

        [FieldName("Publisher Year")]
        public string PublisherYear
        {
            get
            {
                return this.publisherYear;
            }

            set
            {
                this.publisherYear = value;
            }
        }

        [FieldName("Publisher Place")]
        public string PublisherPlace
        {
            get
            {
                return this.publisherPlace;
            }

            set
            {
                this.publisherPlace = value;
            }
        }

        [FieldName("Size")]
        public string Size
        {
            get
            {
                return this.size;
            }

            set
            {
                this.size = value;
            }
        }

        /// <summary>
        /// Weight and WeightUnits are separate strings with no link between them. For example,
        /// "1.2" and "kg" are stored independently, and neither is checked against the other.
        /// </summary>
        [FieldName("Weight")]
        public string Weight
        {
            get
            {
                return this.weight;
            }

            set
            {
                this.weight = value;
            }
        }

        [FieldName("Weight Units")]
        public string WeightUnits
        {
            get
            {
                return this.weightUnits;
            }

            set
            {
                this.weightUnits = value;
            }
        }

        /// <summary>
        /// The page count is a string and is not parsed, so "0", "" and "xii" are all stored as
        /// given.
        /// </summary>
        [FieldName("Page Count")]
        public string PageCount
        {
            get
            {
                return this.pageCount;
            }

            set
            {
                this.pageCount = value;
            }
        }

        /// <summary>
        /// The Location property carries the label "Inventory Location", one of several labels that
        /// do not repeat the property name.
        /// </summary>
        [FieldName("Inventory Location")]
        public string Location
        {
            get
            {
                return this.location;
            }

            set
            {
                this.location = value;
            }
        }

        /// <summary>
        /// Quantity is a string, so a value such as "3" is not parsed or range-checked, and a
        /// negative or empty value is accepted.
        /// </summary>
        [FieldName("Quantity")]
        public string Quantity
        {
            get
            {
                return this.quantity;
            }

            set
            {
                this.quantity = value;
            }
        }

        [FieldName("Status")]
        public string Status
        {
            get
            {
                return this.status;
            }

            set
            {
                this.status = value;
            }
        }

        [FieldName("Price")]
        public string Price
        {
            get
            {
                return this.price;
            }

            set
            {
                this.price = value;
            }
        }

        [FieldName("Cost")]
        public string Cost
        {
            get
            {
                return this.cost;
            }

            set
            {
                this.cost = value;
            }
        }

        [FieldName("Description")]
        public string Description
        {
            get
            {
                return this.description;
            }

            set
            {
                this.description = value;
            }
        }

        /// <summary>
        /// Synopsis is a field separate from Description. Both are free text, and setting one never
        /// changes the other.
        /// </summary>
        [FieldName("Synopsis")]
        public string Synopsis
        {
            get
            {
                return this.synopsis;
            }

            set
            {
                this.synopsis = value;
            }
        }

        [FieldName("Private Notes")]
        public string PrivateNotes
        {
            get
            {
                return this.privateNotes;
            }

            set
            {
                this.privateNotes = value;
            }
        }

        /// <summary>
        /// Categories and Catalogs close both the property list and the header, and both are plain
        /// strings.
        /// </summary>
        [FieldName("Categories")]
        public string Categories
        {
            get
            {
                return this.categories;
            }

            set
            {
                this.categories = value;
            }
        }

        [FieldName("Catalogs")]
        public string Catalogs
        {
            get
            {
                return this.catalogs;
            }

            set
            {
                this.catalogs = value;
            }
        }
    }
}
