namespace HomeBase.Soltebex.Services.Inventory
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.soltebex.com/webservices/inventory-service.xsd")]
    public class Listing : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string vendorListingIdField;
        
        private string quantityField;
        
        private double priceField;
        
        private string listingTypeCodeField;
        
        private string languageIso3Field;
        
        private string isbnField;
        
        private string titleField;
        
        private string authorField;
        
        private string illustratorField;
        
        private string editorField;
        
        private string publisherNameField;
        
        private string publisherLocationField;
        
        private System.Nullable<short> yearOfPublicationField;
        
        private bool yearOfPublicationFieldSpecified;
        
        private string descriptionField;
        
        private string subjectField;
        
        private string[] categoriesField;
        
        private System.Nullable<SignatureTypeCode> signatureTypeBsaCodeField;
        
        private bool signatureTypeBsaCodeFieldSpecified;
        
        private string signatureTypeTextField;
        
        private System.Nullable<JacketConditionCode> jacketConditionBsaCodeField;
        
        private bool jacketConditionBsaCodeFieldSpecified;
        
        private string jacketConditionTextField;
        
        private System.Nullable<ItemConditionCode> itemConditionBsaCodeField;
        
        private bool itemConditionBsaCodeFieldSpecified;
        
        private string itemConditionTextField;
        
        private System.Nullable<PrintingCode> printingBsaCodeField;
        
        private bool printingBsaCodeFieldSpecified;
        
        private string printingTextField;
        
        private System.Nullable<EditionCode> editionBsaCodeField;
        
        private bool editionBsaCodeFieldSpecified;
        
        private string editionTextField;
        
        private System.Nullable<BindingCode> bindingBsaCodeField;
        
        private bool bindingBsaCodeFieldSpecified;
        
        private string bindingTextField;
        
        private string volumeField;
        
        private string sizeField;
        
        private string synopsisField;
        
        private string[] vendorCatalogsField;
        
        private string weightField;
        
        public string vendorListingId {
            get {
                return this.vendorListingIdField;
            }
            set {
                this.vendorListingIdField = value;
                this.RaisePropertyChanged("vendorListingId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
                this.RaisePropertyChanged("quantity");
            }
        }
        
        public double price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
                this.RaisePropertyChanged("price");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="positiveInteger")]
        public string listingTypeCode {
            get {
                return this.listingTypeCodeField;
            }
            set {
                this.listingTypeCodeField = value;
                this.RaisePropertyChanged("listingTypeCode");
            }
        }
        
        public string languageIso3 {
            get {
                return this.languageIso3Field;
            }
            set {
                this.languageIso3Field = value;
                this.RaisePropertyChanged("languageIso3");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string isbn {
            get {
                return this.isbnField;
            }
            set {
                this.isbnField = value;
                this.RaisePropertyChanged("isbn");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
                this.RaisePropertyChanged("title");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string author {
            get {
                return this.authorField;
            }
            set {
                this.authorField = value;
                this.RaisePropertyChanged("author");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string illustrator {
            get {
                return this.illustratorField;
            }
            set {
                this.illustratorField = value;
                this.RaisePropertyChanged("illustrator");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string editor {
            get {
                return this.editorField;
            }
            set {
                this.editorField = value;
                this.RaisePropertyChanged("editor");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string publisherName {
            get {
                return this.publisherNameField;
            }
            set {
                this.publisherNameField = value;
                this.RaisePropertyChanged("publisherName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string publisherLocation {
            get {
                return this.publisherLocationField;
            }
            set {
                this.publisherLocationField = value;
                this.RaisePropertyChanged("publisherLocation");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<short> yearOfPublication {
            get {
                return this.yearOfPublicationField;
            }
            set {
                this.yearOfPublicationField = value;
                this.RaisePropertyChanged("yearOfPublication");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool yearOfPublicationSpecified {
            get {
                return this.yearOfPublicationFieldSpecified;
            }
            set {
                this.yearOfPublicationFieldSpecified = value;
                this.RaisePropertyChanged("yearOfPublicationSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
                this.RaisePropertyChanged("description");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string subject {
            get {
                return this.subjectField;
            }
            set {
                this.subjectField = value;
                this.RaisePropertyChanged("subject");
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("belravelCategory", DataType="positiveInteger", IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public string[] categories {
            get {
                return this.categoriesField;
            }
            set {
                this.categoriesField = value;
                this.RaisePropertyChanged("categories");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<SignatureTypeCode> signatureTypeBsaCode {
            get {
                return this.signatureTypeBsaCodeField;
            }
            set {
                this.signatureTypeBsaCodeField = value;
                this.RaisePropertyChanged("signatureTypeBsaCode");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool signatureTypeBsaCodeSpecified {
            get {
                return this.signatureTypeBsaCodeFieldSpecified;
            }
            set {
                this.signatureTypeBsaCodeFieldSpecified = value;
                this.RaisePropertyChanged("signatureTypeBsaCodeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string signatureTypeText {
            get {
                return this.signatureTypeTextField;
            }
            set {
                this.signatureTypeTextField = value;
                this.RaisePropertyChanged("signatureTypeText");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<JacketConditionCode> jacketConditionBsaCode {
            get {
                return this.jacketConditionBsaCodeField;
            }
            set {
                this.jacketConditionBsaCodeField = value;
                this.RaisePropertyChanged("jacketConditionBsaCode");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool jacketConditionBsaCodeSpecified {
            get {
                return this.jacketConditionBsaCodeFieldSpecified;
            }
            set {
                this.jacketConditionBsaCodeFieldSpecified = value;
                this.RaisePropertyChanged("jacketConditionBsaCodeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string jacketConditionText {
            get {
                return this.jacketConditionTextField;
            }
            set {
                this.jacketConditionTextField = value;
                this.RaisePropertyChanged("jacketConditionText");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<ItemConditionCode> itemConditionBsaCode {
            get {
                return this.itemConditionBsaCodeField;
            }
            set {
                this.itemConditionBsaCodeField = value;
                this.RaisePropertyChanged("itemConditionBsaCode");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool itemConditionBsaCodeSpecified {
            get {
                return this.itemConditionBsaCodeFieldSpecified;
            }
            set {
                this.itemConditionBsaCodeFieldSpecified = value;
                this.RaisePropertyChanged("itemConditionBsaCodeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string itemConditionText {
            get {
                return this.itemConditionTextField;
            }
            set {
                this.itemConditionTextField = value;
                this.RaisePropertyChanged("itemConditionText");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<PrintingCode> printingBsaCode {
            get {
                return this.printingBsaCodeField;
            }
            set {
                this.printingBsaCodeField = value;
                this.RaisePropertyChanged("printingBsaCode");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool printingBsaCodeSpecified {
            get {
                return this.printingBsaCodeFieldSpecified;
            }
            set {
                this.printingBsaCodeFieldSpecified = value;
                this.RaisePropertyChanged("printingBsaCodeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string printingText {
            get {
                return this.printingTextField;
            }
            set {
                this.printingTextField = value;
                this.RaisePropertyChanged("printingText");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<EditionCode> editionBsaCode {
            get {
                return this.editionBsaCodeField;
            }
            set {
                this.editionBsaCodeField = value;
                this.RaisePropertyChanged("editionBsaCode");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool editionBsaCodeSpecified {
            get {
                return this.editionBsaCodeFieldSpecified;
            }
            set {
                this.editionBsaCodeFieldSpecified = value;
                this.RaisePropertyChanged("editionBsaCodeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string editionText {
            get {
                return this.editionTextField;
            }
            set {
                this.editionTextField = value;
                this.RaisePropertyChanged("editionText");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<BindingCode> bindingBsaCode {
            get {
                return this.bindingBsaCodeField;
            }
            set {
                this.bindingBsaCodeField = value;
                this.RaisePropertyChanged("bindingBsaCode");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool bindingBsaCodeSpecified {
            get {
                return this.bindingBsaCodeFieldSpecified;
            }
            set {
                this.bindingBsaCodeFieldSpecified = value;
                this.RaisePropertyChanged("bindingBsaCodeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string bindingText {
            get {
                return this.bindingTextField;
            }
            set {
                this.bindingTextField = value;
                this.RaisePropertyChanged("bindingText");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string volume {
            get {
                return this.volumeField;
            }
            set {
                this.volumeField = value;
                this.RaisePropertyChanged("volume");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string size {
            get {
                return this.sizeField;
            }
            set {
                this.sizeField = value;
                this.RaisePropertyChanged("size");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string synopsis {
            get {
                return this.synopsisField;
            }
            set {
                this.synopsisField = value;
                this.RaisePropertyChanged("synopsis");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute("vendorCatalog", IsNullable=false)]
        public string[] vendorCatalogs {
            get {
                return this.vendorCatalogsField;
            }
            set {
                this.vendorCatalogsField = value;
                this.RaisePropertyChanged("vendorCatalogs");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string weight {
            get {
                return this.weightField;
            }
            set {
                this.weightField = value;
                this.RaisePropertyChanged("weight");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
