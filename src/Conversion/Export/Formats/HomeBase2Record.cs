/*
 * Holds one inventory book as plain string properties, each tagged with a four-letter field code,
 * and wrapped by the BOOS start marker and BOOE end marker declared on the class. Every accessor
 * only stores or returns its backing field, with no parsing, trimming or validation. A value
 * therefore comes out exactly as it went in, and an unset property reads as null. Text details
 * such as binding, signature, edition and jacket condition sit beside separate flag properties
 * whose codes look alike, so the two sets are easy to confuse. Catalogs is the only property that
 * holds a list rather than a single string.
 */
namespace HomeBase.Conversion.Export.Formats
{
    using System.Collections.Generic;

    using HomeBase.Conversion.Export.Attributes;

    /// <summary>
    /// The record markers are kept apart from the field codes: BOOS and BOOE appear only here, and
    /// none of the 32 field codes below repeats either of them.
    /// </summary>
    [RecordStart("BOOS")]
    [RecordEnd("BOOE")]
    public class HomeBase2Record : IExportRecord
    {
        /// <summary>
        /// Backing fields are listed alphabetically, unlike the properties below. The class
        /// declares no constructor, so each field starts as null and stays null until its setter
        /// runs.
        /// </summary>
        private string ableFlag;
        private string author;
        private string binding;
        private string bindingFlag;
        private string bookCondition;
        private string bookType;
        /// <summary>
        /// The field holds the caller's list reference, not a copy, so changes the caller makes to
        /// that list after assignment show through Catalogs.
        /// </summary>
        private List<string> catalogs;
        private string cost;
        private string description;
        private string edition;
        private string editionFlag;
        private string illustrator;
        private string isbn;
        private string itemId;
        private string jacketCondition;
        private string jacketFlag;
        private string keywords;
        private string location;
        private string price;
        private string privateNotes;
        private string publisher;
        private string publisherPlace;
        private string publisherYear;
        private string signature;
        private string signFlag;
        private string size;
        private string status;
        private string title;
        private string transaction;
        private string uniqueBookId;
        private string updateDate;
        private string updateTime;

        /// <summary>
        /// BOOK is the identifier's code and differs by one letter from the BOOS and BOOE markers,
        /// so compare all three when editing tags.
        /// </summary>
        [FieldName("BOOK")]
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

        /// <summary>
        /// The ISBN is kept as given, so no checksum, hyphen or length handling happens here.
        /// </summary>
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

        [FieldName("BTYP")]
        public string BookType
        {
            get
            {
                return this.bookType;
            }

            set
            {
                this.bookType = value;
            }
        }

        [FieldName("TNAM")]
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

        [FieldName("ANAM")]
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

        [FieldName("INAM")]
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

        /// <summary>
        /// Keywords map to SUB1, so this code cannot be derived from the property name.
        /// </summary>
        [FieldName("SUB1")]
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

        /// <summary>
        /// BOOC, JCKC, BNDC, SGNT and EDNT carry descriptive text. The flag properties near the end
        /// use JACK, BIND, SIGN and EDTN, so jacket, binding, signature and edition each have two
        /// codes that differ by a letter or two.
        /// </summary>
        [FieldName("BOOC")]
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

        [FieldName("JCKC")]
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

        [FieldName("BNDC")]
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

        [FieldName("SGNT")]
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

        /// <summary>
        /// EDNT here and EDTN on EditionFlag contain the same letters in a different order.
        /// Swapping them would put edition text under the flag code.
        /// </summary>
        [FieldName("EDNT")]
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

        [FieldName("PBLS")]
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

        /// <summary>
        /// The year is a string, so a value such as "1925" is kept as that exact text and a
        /// non-numeric year is not rejected.
        /// </summary>
        [FieldName("PBYR")]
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

        [FieldName("PBPL")]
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

        [FieldName("SIZE")]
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

        [FieldName("LOCA")]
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
        /// Price (PRIC) and Cost (PPRC) are both strings. A value like "12.50" passes through
        /// untouched, and a non-numeric value is not rejected here.
        /// </summary>
        [FieldName("PRIC")]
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

        [FieldName("PPRC")]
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

        [FieldName("DESC")]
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

        [FieldName("PDSC")]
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
        /// BCAT is the one field whose value is a List&lt;string&gt;. A null list and an empty list
        /// are stored as given and remain different states.
        /// </summary>
        [FieldName("BCAT")]
        public List<string> Catalogs
        {
            get
            {
                return this.catalogs;
            }

            // The setter assigns the reference, so after this call the record and the caller share
            // one list instance.
            set
            {
                this.catalogs = value;
            }
        }

        [FieldName("STAT")]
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

        /// <summary>
        /// TRAN is also the code of TransactionType in HomeBase2WantRecord, even though the
        /// property names differ.
        /// </summary>
        [FieldName("TRAN")]
        public string Transaction
        {
            get
            {
                return this.transaction;
            }

            set
            {
                this.transaction = value;
            }
        }

        /// <summary>
        /// Date and time are kept as two separate strings, UPDT and UPTM, with no format check or
        /// link between them. Setting one leaves the other unchanged.
        /// </summary>
        [FieldName("UPDT")]
        public string UpdateDate
        {
            get
            {
                return this.updateDate;
            }

            set
            {
                this.updateDate = value;
            }
        }

        [FieldName("UPTM")]
        public string UpdateTime
        {
            get
            {
                return this.updateTime;
            }

            set
            {
                this.updateTime = value;
            }
        }

        [FieldName("UBID")]
        public string UniqueBookId
        {
            get
            {
                return this.uniqueBookId;
            }

            set
            {
                this.uniqueBookId = value;
            }
        }

        /// <summary>
        /// From here to the end the properties are flags with the codes ABLE, SIGN, EDTN, JACK and
        /// BIND. HomeBase2WantRecord uses SIGN, EDTN, JACK and BIND for its flags as well.
        /// </summary>
        [FieldName("ABLE")]
        public string AbleFlag
        {
            get
            {
                return this.ableFlag;
            }

            set
            {
                this.ableFlag = value;
            }
        }

        [FieldName("SIGN")]
        public string SignFlag
        {
            get
            {
                return this.signFlag;
            }

            set
            {
                this.signFlag = value;
            }
        }

        [FieldName("EDTN")]
        public string EditionFlag
        {
            get
            {
                return this.editionFlag;
            }

            set
            {
                this.editionFlag = value;
            }
        }

        [FieldName("JACK")]
        public string JacketFlag
        {
            get
            {
                return this.jacketFlag;
            }

            set
            {
                this.jacketFlag = value;
            }
        }

        /// <summary>
        /// BIND is the flag paired with BNDC on Binding. Like every other flag, it is a free
        /// string, so no particular set of values is enforced.
        /// </summary>
        [FieldName("BIND")]
        public string BindingFlag
        {
            get
            {
                return this.bindingFlag;
            }

            set
            {
                this.bindingFlag = value;
            }
        }
    }
}
