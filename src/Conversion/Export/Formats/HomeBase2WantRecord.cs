/*
 * Holds one want record: identifiers, descriptive search fields, flags and a price range, each a
 * string tagged with a four-letter code and wrapped by the WANS and WANE markers. The accessors
 * only store and return their fields, so nothing is checked or converted, and an unset property
 * reads as null. Many codes match those of HomeBase2Record, including TRAN, ANAM, TNAM, PBLS,
 * SUB1, STAT, SIGN, EDTN, BIND and JACK. Each shared code therefore labels the same kind of value
 * in both records, even where the property names differ.
 */
namespace HomeBase.Conversion.Export.Formats
{
    using HomeBase.Conversion.Export.Attributes;

    [RecordStart("WANS")]
    [RecordEnd("WANE")]
    public class HomeBase2WantRecord : IExportRecord
    {
        /// <summary>
        /// The class declares no constructor, so every field starts as null and stays null until
        /// its setter runs.
        /// </summary>
        private string wantId;
        private string transactionType;
        private string clientId;
        private string author;
        private string title;
        private string publisher;
        private string keywords;
        private string comments;
        private string firstEditionFlag;
        private string signedFlag;
        private string bindingFlag;
        private string status;
        private string dustJacketFlag;
        private string minPrice;
        private string maxPrice;

        /// <summary>
        /// WANT is the code for this record's identifier and is distinct from the WANS and WANE
        /// markers on the class.
        /// </summary>
        [FieldName("WANT")]
        public string WantId
        {
            get
            {
                return this.wantId;
            }

            set
            {
                this.wantId = value;
            }
        }

        /// <summary>
        /// The property is named TransactionType here but uses the same TRAN code as Transaction in
        /// HomeBase2Record.
        /// </summary>
        [FieldName("TRAN")]
        public string TransactionType
        {
            get
            {
                return this.transactionType;
            }

            set
            {
                this.transactionType = value;
            }
        }

        /// <summary>
        /// The client identifier is a free string, and nothing here links it to any other record.
        /// </summary>
        [FieldName("CLNT")]
        public string ClientId
        {
            get
            {
                return this.clientId;
            }

            set
            {
                this.clientId = value;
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
        /// WCOM is used only by this record. The book record's notes use DESC and PDSC instead.
        /// </summary>
        [FieldName("WCOM")]
        public string Comments
        {
            get
            {
                return this.comments;
            }

            set
            {
                this.comments = value;
            }
        }

        /// <summary>
        /// This property is named FirstEditionFlag but uses EDTN, the same code as EditionFlag in
        /// HomeBase2Record.
        /// </summary>
        [FieldName("EDTN")]
        public string FirstEditionFlag
        {
            get
            {
                return this.firstEditionFlag;
            }

            set
            {
                this.firstEditionFlag = value;
            }
        }

        [FieldName("SIGN")]
        public string SignedFlag
        {
            get
            {
                return this.signedFlag;
            }

            set
            {
                this.signedFlag = value;
            }
        }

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
        /// JACK is shared with JacketFlag in HomeBase2Record, although here the property is named
        /// DustJacketFlag.
        /// </summary>
        [FieldName("JACK")]
        public string DustJacketFlag
        {
            get
            {
                return this.dustJacketFlag;
            }

            set
            {
                this.dustJacketFlag = value;
            }
        }

        /// <summary>
        /// MinPrice (PRCA) and MaxPrice (PRCZ) are independent strings, and nothing compares them.
        /// A range such as "50" to "20", or a non-numeric bound, is stored as given.
        /// </summary>
        [FieldName("PRCA")]
        public string MinPrice
        {
            get
            {
                return this.minPrice;
            }

            set
            {
                this.minPrice = value;
            }
        }

        [FieldName("PRCZ")]
        public string MaxPrice
        {
            get
            {
                return this.maxPrice;
            }

            set
            {
                this.maxPrice = value;
            }
        }
    }
}
