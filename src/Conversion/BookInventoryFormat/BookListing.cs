namespace HomeBase.Conversion.BookInventoryFormat {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(AnonymousType=true, Namespace="http://www.soltebex.com/BookListingXml")]
    [System.Xml.Serialization.XmlRoot(Namespace="http://www.soltebex.com/BookListingXml", IsNullable=false)]
    public class BookListing {
        
        private string vendorListingidField;
        
        private string titleField;
        
        private string authorField;
        
        private string illustratorField;
        
        private string editorField;
        
        private price priceField;
        
        private quantity quantityField;
        
        private shippingMultiplier shippingMultiplierField;
        
        private publisher publisherField;
        
        private string descriptionField;
        
        private string subjectField;
        
        private string bookConditionField;
        
        private string jacketConditionField;
        
        private string bookTypeField;
        
        private string sizeField;
        
        private edition editionField;
        
        private string inscriptionTypeField;
        
        private string bindingTextField;
        
        private string volumeTextField;
        
        private string printingTextField;
        
        private language languageField;
        
        private string weightTextField;
        
        private string synopsisField;
        
        private universalIdentifier[] universalIdentifierField;
        
        private belravelCategory[] belravelCategoryField;
        
        private buyerSearchAttribute[] buyerSearchAttributeField;
        
        private picture[] pictureField;
        
        private resellerExclusion[] resellerExclusionField;
        
        private vendorCatalog[] vendorCatalogField;
        
        private string[] customFieldField;
        
        private long listingsidField;

        private string typecodeField;
        
        private bool deletestatusField;
        
        private System.DateTime updatedateField;
        
        private bool updatedateFieldSpecified;
        
        public BookListing() {
            this.deletestatusField = false;
        }
        
        public string vendorListingid {
            get {
                return this.vendorListingidField;
            }
            set {
                this.vendorListingidField = value;
            }
        }
        
        public string title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
        
        public string author {
            get {
                return this.authorField;
            }
            set {
                this.authorField = value;
            }
        }
        
        public string illustrator {
            get {
                return this.illustratorField;
            }
            set {
                this.illustratorField = value;
            }
        }
        
        public string editor {
            get {
                return this.editorField;
            }
            set {
                this.editorField = value;
            }
        }
        
        public price price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
            }
        }
        
        public quantity quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
        public shippingMultiplier shippingMultiplier {
            get {
                return this.shippingMultiplierField;
            }
            set {
                this.shippingMultiplierField = value;
            }
        }
        
        public publisher publisher {
            get {
                return this.publisherField;
            }
            set {
                this.publisherField = value;
            }
        }
        
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        public string subject {
            get {
                return this.subjectField;
            }
            set {
                this.subjectField = value;
            }
        }
        
        public string bookCondition {
            get {
                return this.bookConditionField;
            }
            set {
                this.bookConditionField = value;
            }
        }
        
        public string jacketCondition {
            get {
                return this.jacketConditionField;
            }
            set {
                this.jacketConditionField = value;
            }
        }
        
        public string bookType {
            get {
                return this.bookTypeField;
            }
            set {
                this.bookTypeField = value;
            }
        }
        
        public string size {
            get {
                return this.sizeField;
            }
            set {
                this.sizeField = value;
            }
        }
        
        public edition edition {
            get {
                return this.editionField;
            }
            set {
                this.editionField = value;
            }
        }
        
        public string inscriptionType {
            get {
                return this.inscriptionTypeField;
            }
            set {
                this.inscriptionTypeField = value;
            }
        }
        
        public string bindingText {
            get {
                return this.bindingTextField;
            }
            set {
                this.bindingTextField = value;
            }
        }
        
        public string volumeText {
            get {
                return this.volumeTextField;
            }
            set {
                this.volumeTextField = value;
            }
        }
        
        public string printingText {
            get {
                return this.printingTextField;
            }
            set {
                this.printingTextField = value;
            }
        }
        
        public language language {
            get {
                return this.languageField;
            }
            set {
                this.languageField = value;
            }
        }
        
        public string weightText {
            get {
                return this.weightTextField;
            }
            set {
                this.weightTextField = value;
            }
        }
        
        public string synopsis {
            get {
                return this.synopsisField;
            }
            set {
                this.synopsisField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("universalIdentifier")]
        public universalIdentifier[] universalIdentifier {
            get {
                return this.universalIdentifierField;
            }
            set {
                this.universalIdentifierField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("belravelCategory")]
        public belravelCategory[] belravelCategory {
            get {
                return this.belravelCategoryField;
            }
            set {
                this.belravelCategoryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("buyerSearchAttribute")]
        public buyerSearchAttribute[] buyerSearchAttribute {
            get {
                return this.buyerSearchAttributeField;
            }
            set {
                this.buyerSearchAttributeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("picture")]
        public picture[] picture {
            get {
                return this.pictureField;
            }
            set {
                this.pictureField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("resellerExclusion")]
        public resellerExclusion[] resellerExclusion {
            get {
                return this.resellerExclusionField;
            }
            set {
                this.resellerExclusionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("vendorCatalog")]
        public vendorCatalog[] vendorCatalog {
            get {
                return this.vendorCatalogField;
            }
            set {
                this.vendorCatalogField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("customField")]
        public string[] customField {
            get {
                return this.customFieldField;
            }
            set {
                this.customFieldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long listingsid {
            get {
                return this.listingsidField;
            }
            set {
                this.listingsidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string typecode {
            get {
                return this.typecodeField;
            }
            set {
                this.typecodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool deletestatus {
            get {
                return this.deletestatusField;
            }
            set {
                this.deletestatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime updatedate {
            get {
                return this.updatedateField;
            }
            set {
                this.updatedateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool updatedateSpecified {
            get {
                return this.updatedateFieldSpecified;
            }
            set {
                this.updatedateFieldSpecified = value;
            }
        }
    }
}
