namespace HomeBase.Soltebex.WebServices.Listings {
    using System.Xml.Serialization;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Diagnostics;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.soltebex.com/homebase/inventory-service.xsd")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Listing {
        
        private System.UInt64 listingIdField;
        
        private string vendorListingIdField;
        
        private string quantityField;
        
        private QuantityLimit quantityLimitField;
        
        private double priceField;
        
        private string listingTypeCodeField;
        
        private string languageIso3Field;
        
        private string isbnField;
        
        private string titleField;
        
        private string authorField;
        
        private string illustratorField;
        
        private string editorField;
        
        private string publisherNameField;
        
        private string publisherCityField;
        
        private string publisherProvStateField;
        
        private string publisherCountryIso3Field;
        
        private System.Nullable<short> yearOfPublicationField;
        
        private bool yearOfPublicationFieldSpecified;
        
        private string publicationDateLabelField;
        
        private string descriptionField;
        
        private string subjectField;
        
        private string[] categoriesField;
        
        private System.Nullable<SignatureTypeCode> signatureTypeBsaCodeField;
        
        private bool signatureTypeBsaCodeFieldSpecified;
        
        private System.Nullable<JacketConditionCode> jacketConditionBsaCodeField;
        
        private bool jacketConditionBsaCodeFieldSpecified;
        
        private System.Nullable<ItemConditionCode> itemConditionBsaCodeField;
        
        private bool itemConditionBsaCodeFieldSpecified;
        
        private System.Nullable<PrintingCode> printingBsaCodeField;
        
        private bool printingBsaCodeFieldSpecified;
        
        private System.Nullable<EditionCode> editionBsaCodeField;
        
        private bool editionBsaCodeFieldSpecified;
        
        private System.Nullable<BindingCode> bindingBsaCodeField;
        
        private bool bindingBsaCodeFieldSpecified;
        
        private string volumeField;
        
        private string sizeField;
        
        private string synopsisField;
        
        private string[] vendorCatalogsField;
        
        /// <remarks/>
        public System.UInt64 listingId {
            get {
                return this.listingIdField;
            }
            set {
                this.listingIdField = value;
            }
        }
        
        /// <remarks/>
        public string vendorListingId {
            get {
                return this.vendorListingIdField;
            }
            set {
                this.vendorListingIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
        /// <remarks/>
        public QuantityLimit quantityLimit {
            get {
                return this.quantityLimitField;
            }
            set {
                this.quantityLimitField = value;
            }
        }
        
        /// <remarks/>
        public double price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="positiveInteger")]
        public string listingTypeCode {
            get {
                return this.listingTypeCodeField;
            }
            set {
                this.listingTypeCodeField = value;
            }
        }
        
        /// <remarks/>
        public string languageIso3 {
            get {
                return this.languageIso3Field;
            }
            set {
                this.languageIso3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string isbn {
            get {
                return this.isbnField;
            }
            set {
                this.isbnField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string author {
            get {
                return this.authorField;
            }
            set {
                this.authorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string illustrator {
            get {
                return this.illustratorField;
            }
            set {
                this.illustratorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string editor {
            get {
                return this.editorField;
            }
            set {
                this.editorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string publisherName {
            get {
                return this.publisherNameField;
            }
            set {
                this.publisherNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string publisherCity {
            get {
                return this.publisherCityField;
            }
            set {
                this.publisherCityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string publisherProvState {
            get {
                return this.publisherProvStateField;
            }
            set {
                this.publisherProvStateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string publisherCountryIso3 {
            get {
                return this.publisherCountryIso3Field;
            }
            set {
                this.publisherCountryIso3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<short> yearOfPublication {
            get {
                return this.yearOfPublicationField;
            }
            set {
                this.yearOfPublicationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool yearOfPublicationSpecified {
            get {
                return this.yearOfPublicationFieldSpecified;
            }
            set {
                this.yearOfPublicationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string publicationDateLabel {
            get {
                return this.publicationDateLabelField;
            }
            set {
                this.publicationDateLabelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string subject {
            get {
                return this.subjectField;
            }
            set {
                this.subjectField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("belravelCategory", DataType="positiveInteger", IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public string[] categories {
            get {
                return this.categoriesField;
            }
            set {
                this.categoriesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<SignatureTypeCode> signatureTypeBsaCode {
            get {
                return this.signatureTypeBsaCodeField;
            }
            set {
                this.signatureTypeBsaCodeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool signatureTypeBsaCodeSpecified {
            get {
                return this.signatureTypeBsaCodeFieldSpecified;
            }
            set {
                this.signatureTypeBsaCodeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<JacketConditionCode> jacketConditionBsaCode {
            get {
                return this.jacketConditionBsaCodeField;
            }
            set {
                this.jacketConditionBsaCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool jacketConditionBsaCodeSpecified {
            get {
                return this.jacketConditionBsaCodeFieldSpecified;
            }
            set {
                this.jacketConditionBsaCodeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<ItemConditionCode> itemConditionBsaCode {
            get {
                return this.itemConditionBsaCodeField;
            }
            set {
                this.itemConditionBsaCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool itemConditionBsaCodeSpecified {
            get {
                return this.itemConditionBsaCodeFieldSpecified;
            }
            set {
                this.itemConditionBsaCodeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<PrintingCode> printingBsaCode {
            get {
                return this.printingBsaCodeField;
            }
            set {
                this.printingBsaCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool printingBsaCodeSpecified {
            get {
                return this.printingBsaCodeFieldSpecified;
            }
            set {
                this.printingBsaCodeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<EditionCode> editionBsaCode {
            get {
                return this.editionBsaCodeField;
            }
            set {
                this.editionBsaCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool editionBsaCodeSpecified {
            get {
                return this.editionBsaCodeFieldSpecified;
            }
            set {
                this.editionBsaCodeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<BindingCode> bindingBsaCode {
            get {
                return this.bindingBsaCodeField;
            }
            set {
                this.bindingBsaCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool bindingBsaCodeSpecified {
            get {
                return this.bindingBsaCodeFieldSpecified;
            }
            set {
                this.bindingBsaCodeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string volume {
            get {
                return this.volumeField;
            }
            set {
                this.volumeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string size {
            get {
                return this.sizeField;
            }
            set {
                this.sizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string synopsis {
            get {
                return this.synopsisField;
            }
            set {
                this.synopsisField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("vendorCatalog", IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public string[] vendorCatalogs {
            get {
                return this.vendorCatalogsField;
            }
            set {
                this.vendorCatalogsField = value;
            }
        }
    }
}
