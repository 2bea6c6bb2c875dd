using System;

namespace HomeBase.Conversion.Export.Formats
{
    /// <summary>
    /// This header names the same 20 columns, in the same order, as the properties below. Adding,
    /// removing or reordering a property means editing this array to match. The header text
    /// ("WantId") differs from each property's FieldName ("Want ID"), so the two sets of names are
    /// kept separately.
    /// </summary>
    [HomeBase.Conversion.Export.Attributes.HorizontalHeader(new [] {
        "WantId", "Title", "Author", "Isbn", "BindingType", "ClientId", "ClientName",
        "FirstEditionFlag", "WantFoundFlag", "MustHaveCoverFlag", "MustHaveSignatureFlag", "Keywords",
        "Language", "PriceMin", "PriceMax", "Publisher", "PublisherCountry", "PublisherYearMin",
        "PublisherYearMax", "PrivateNotes"
    })]
    public class WantDelimitedRecord : IExportRecord
    {
        // Every backing field is a string, including flags, prices and years. Values are held
        // exactly as set, and null or empty is accepted. No field here is parsed, trimmed or
        // checked.
        private string wantId;
        private string title;
        private string author;
        private string isbn;
        private string bindingType;
        private string clientId;
        private string clientName;
        private string firstEditionFlag;
        private string wantFoundFlag;
        private string mustHaveCoverFlag;
        private string mustHaveSignatureFlag;
        private string keywords;
        private string language;
        private string priceMin;
        private string priceMax;
        private string publisher;
        private string publisherCountry;
        private string publisherYearMin;
        private string publisherYearMax;
        private string privateNotes;

        /// <summary>
        /// Field value for want identifier.
        /// </summary>
        [HomeBase.Conversion.Export.Attributes.FieldName("Want ID")]
        public string WantId
        {
            get { return wantId; }
            set { wantId = value; }
        }

        /// <summary>
        /// Field value for title
        /// </summary>
        [HomeBase.Conversion.Export.Attributes.FieldName("Title")]
        public string Title
        {
            get { return title; }
            set { title = value; }
        }
        
        /// <summary>
        /// Field value for author
        /// </summary>
        [HomeBase.Conversion.Export.Attributes.FieldName("Author")]
        public string Author
        {
            get { return author; }
            set { author = value; }
        }

        /// <summary>
        /// Field value for ISBN
        /// </summary>
        [HomeBase.Conversion.Export.Attributes.FieldName("ISBN")]
        public string Isbn
        {
            get { return isbn; }
            set { isbn = value; }
        }

        /// <summary>
        /// Field value for binding type.
        /// </summary>
        [HomeBase.Conversion.Export.Attributes.FieldName("Binding Type")]
        public string BindingType
        {
            get { return bindingType; }
            set { bindingType = value; }
        }

        /// <summary>
        /// Field value for client identifier
        /// </summary>
        [HomeBase.Conversion.Export.Attributes.FieldName("Client ID")]
        public string ClientId
        {
            get { return clientId; }
            set { clientId = value; }
        }

        /// <summary>
        /// Field value for client name
        /// </summary>
        [HomeBase.Conversion.Export.Attributes.FieldName("Client Name")]
        public string ClientName
        {
            get { return clientName; }
            set { clientName = value; }
        }

        /// <summary>
        /// Field value for whether or not this is the first edition
        /// </summary>
        [HomeBase.Conversion.Export.Attributes.FieldName("Is First Edition")]
        public string FirstEditionFlag
        {
            // The flag is text rather than a bool, so whatever form the caller sets ("Y", "true",
            // "1") is what the record carries. Keep the form consistent across all four flag
            // properties.
            get { return firstEditionFlag; }
            set { firstEditionFlag = value; }
        }

        /// <summary>
        /// Field value for whether or not the want has been found.
        /// </summary>
        [HomeBase.Conversion.Export.Attributes.FieldName("Want Found")]
        public string WantFoundFlag
        {
            get { return wantFoundFlag; }
            set { wantFoundFlag = value; }
        }

        /// <summary>
        /// Field value for whether or not cover must be present.
        /// </summary>
        [HomeBase.Conversion.Export.Attributes.FieldName("Must Have Cover")]
        public string MustHaveCoverFlag
        {
            get { return mustHaveCoverFlag; }
            set { mustHaveCoverFlag = value; }
        }

        /// <summary>
        /// Field value for whether or not a signature must be present.
        /// </summary>
        [HomeBase.Conversion.Export.Attributes.FieldName("Must Have Signature")]
        public string MustHaveSignatureFlag
        {
            get { return mustHaveSignatureFlag; }
            set { mustHaveSignatureFlag = value; }
        }

        /// <summary>
        /// Field value for keywords
        /// </summary>
        [HomeBase.Conversion.Export.Attributes.FieldName("Keywords")]
        public string Keywords
        {
            get { return keywords; }
            set { keywords = value; }
        }

        /// <summary>
        /// Field value for language.
        /// </summary>
        [HomeBase.Conversion.Export.Attributes.FieldName("Language")]
        public string Language
        {
            get { return language; }
            set { language = value; }
        }

        /// <summary>
        /// Field value of minimum price
        /// </summary>
        [HomeBase.Conversion.Export.Attributes.FieldName("Price Min")]
        public string PriceMin
        {
            // The price range is two independent strings. Nothing here requires PriceMin to be no
            // greater than PriceMax, or either to be numeric. A row may hold "10.00" and "5.00" as
            // given.
            get { return priceMin; }
            set { priceMin = value; }
        }

        /// <summary>
        /// Field value of maximum price
        /// </summary>
        [HomeBase.Conversion.Export.Attributes.FieldName("Price Max")]
        public string PriceMax
        {
            get { return priceMax; }
            set { priceMax = value; }
        }

        /// <summary>
        /// Field value of publisher
        /// </summary>
        [HomeBase.Conversion.Export.Attributes.FieldName("Publisher")]
        public string Publisher
        {
            get { return publisher; }
            set { publisher = value; }
        }

        /// <summary>
        /// Field value of publisher country
        /// </summary>
        [HomeBase.Conversion.Export.Attributes.FieldName("Publisher Country")]
        public string PublisherCountry
        {
            get { return publisherCountry; }
            set { publisherCountry = value; }
        }

        /// <summary>
        /// Field value of publisher year minimum
        /// </summary>
        [HomeBase.Conversion.Export.Attributes.FieldName("Publisher Year Min")]
        public string PublisherYearMin
        {
            // Like the price range, the year bounds are unrelated text. PublisherYearMin "1990"
            // and PublisherYearMax "1985" are both stored without complaint.
            get { return publisherYearMin; }
            set { publisherYearMin = value; }
        }

        /// <summary>
        /// Field value of publisher year maximum
        /// </summary>
        [HomeBase.Conversion.Export.Attributes.FieldName("Publisher Year Max")]
        public string PublisherYearMax
        {
            get { return publisherYearMax; }
            set { publisherYearMax = value; }
        }

        /// <summary>
        /// Field value for private notes
        /// </summary>
        [HomeBase.Conversion.Export.Attributes.FieldName("Private Notes")]
        public string PrivateNotes
        {
            // Private notes are an ordinary column of this row. Whatever is set here appears in
            // the record alongside the public fields.
            get { return privateNotes; }
            set { privateNotes = value; }
        }
    }
}
