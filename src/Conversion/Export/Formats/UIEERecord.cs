/*
 * Holds one listing as 25 string properties, each tagged with a two-letter field code that is not
 * derived from the property name. The class declares only a RecordEnd marker and no RecordStart,
 * unlike the HomeBase2 records. Two public constants give "1" and "2" as status values, but the
 * Status setter does not check against them, so any string is stored. Accessors only store and
 * return their fields, and unset properties read as null.
 */
namespace HomeBase.Conversion.Export.Formats
{
    using HomeBase.Conversion.Export.Attributes;

    /// <summary>
    /// Only an end marker is declared for this record, and all 25 field codes below are distinct
    /// two-letter codes.
    /// </summary>
    [RecordEnd("")]
    public class UIEERecord : IExportRecord
    {
        /// <summary>
        /// These are C# constants, so their values are compiled into any caller that uses them.
        /// Changing a value means recompiling those callers. Status itself stores any string, not
        /// only these two.
        /// </summary>
        public const string STATUS_FORSALE = "1";
        public const string STATUS_SOLDOUT = "2";

        /// <summary>
        /// The fields are alphabetical except quantity, which comes last. The class declares no
        /// constructor, so each field starts as null.
        /// </summary>
        private string author;
        private string bindingText;
        private string bookCondition;
        private string catalogs;
        private string datePublished;
        private string description;
        private string editionText;
        private string editor;
        private string illustrator;
        private string isbn;
        private string itemId;
        private string jacketCondition;
        private string keywords;
        private string language;
        private string location;
        private string pageCount;
        private string placePublished;
        private string price;
        private string printing;
        private string publisher;
        private string size;
        private string status;
        private string title;
        private string weight;
        private string quantity;

        [FieldName("UR")]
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

        [FieldName("BN")]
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

        [FieldName("TI")]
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

        [FieldName("AA")]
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

        [FieldName("KE")]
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

        [FieldName("PU")]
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

        [FieldName("PR")]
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

        /// <summary>
        /// The codes here do not follow the property names: Description uses NT, Catalogs uses MT
        /// and Status uses XB.
        /// </summary>
        [FieldName("NT")]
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

        [FieldName("MT")]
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

        /// <summary>
        /// Assigning STATUS_SOLDOUT stores "2". Any other string is stored the same way, without
        /// being checked against the two constants.
        /// </summary>
        [FieldName("XB")]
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

        [FieldName("AI")]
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

        [FieldName("AE")]
        public string Editor
        {
            get
            {
                return this.editor;
            }

            set
            {
                this.editor = value;
            }
        }

        [FieldName("CN")]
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

        [FieldName("JK")]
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
        /// This record has only a text field for binding and another for edition, with no matching
        /// flag properties like those in HomeBase2Record.
        /// </summary>
        [FieldName("BD")]
        public string BindingText
        {
            get
            {
                return this.bindingText;
            }

            set
            {
                this.bindingText = value;
            }
        }

        [FieldName("LG")]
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

        [FieldName("ED")]
        public string EditionText
        {
            get
            {
                return this.editionText;
            }

            set
            {
                this.editionText = value;
            }
        }

        [FieldName("PT")]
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

        /// <summary>
        /// The publication date is a string and is not parsed, so a partial value such as "1925" or
        /// any free text is kept as given.
        /// </summary>
        [FieldName("DP")]
        public string DatePublished
        {
            get
            {
                return this.datePublished;
            }

            set
            {
                this.datePublished = value;
            }
        }

        [FieldName("PP")]
        public string PlacePublished
        {
            get
            {
                return this.placePublished;
            }

            set
            {
                this.placePublished = value;
            }
        }

        /// <summary>
        /// Size uses the code TP, another code that is not derived from the property name.
        /// </summary>
        [FieldName("TP")]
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

        [FieldName("WT")]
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

        [FieldName("PG")]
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

        [FieldName("LO")]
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
        /// Quantity uses the code CO and is stored as a string, so "0" or an empty value passes
        /// through unchanged.
        /// </summary>
        [FieldName("CO")]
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
    }
}
