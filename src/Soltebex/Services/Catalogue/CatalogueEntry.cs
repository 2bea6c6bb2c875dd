namespace HomeBase.Soltebex.Services.Catalogue
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.soltebex.com/webservices/catalogue-service.xsd")]
    public class CatalogueEntry : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string isbnField;
        
        private string titleField;
        
        private string authorField;
        
        private string publisherNameField;
        
        private string publisherCityField;
        
        private string publisherProvStateField;
        
        private string publisherCountryField;
        
        private short publicationYearField;
        
        private bool publicationYearFieldSpecified;
        
        private string editorField;
        
        private string illustratorField;
        
        private string pageCountField;
        
        private string keywordsField;
        
        private string bindingBsaCodeField;
        
        private string editionField;
        
        private string languageField;
        
        private string volumeField;

        public string isbn
        {
            get
            {
                return this.isbnField;
            }
            set
            {
                this.isbnField = value;
                this.RaisePropertyChanged("isbn");
            }
        }
        
        public string title
        {
            get
            {
                return this.titleField;
            }
            set
            {
                this.titleField = value;
                this.RaisePropertyChanged("title");
            }
        }
        
        public string author
        {
            get
            {
                return this.authorField;
            }
            set
            {
                this.authorField = value;
                this.RaisePropertyChanged("author");
            }
        }
        
        public string publisherName
        {
            get
            {
                return this.publisherNameField;
            }
            set
            {
                this.publisherNameField = value;
                this.RaisePropertyChanged("publisherName");
            }
        }
        
        public string publisherCity
        {
            get
            {
                return this.publisherCityField;
            }
            set
            {
                this.publisherCityField = value;
                this.RaisePropertyChanged("publisherCity");
            }
        }
        
        public string publisherProvState
        {
            get
            {
                return this.publisherProvStateField;
            }
            set
            {
                this.publisherProvStateField = value;
                this.RaisePropertyChanged("publisherProvState");
            }
        }
        
        public string publisherCountry
        {
            get
            {
                return this.publisherCountryField;
            }
            set
            {
                this.publisherCountryField = value;
                this.RaisePropertyChanged("publisherCountry");
            }
        }
        
        public short publicationYear
        {
            get
            {
                return this.publicationYearField;
            }
            set
            {
                this.publicationYearField = value;
                this.RaisePropertyChanged("publicationYear");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool publicationYearSpecified
        {
            get
            {
                return this.publicationYearFieldSpecified;
            }
            set
            {
                this.publicationYearFieldSpecified = value;
                this.RaisePropertyChanged("publicationYearSpecified");
            }
        }
        
        public string editor
        {
            get
            {
                return this.editorField;
            }
            set
            {
                this.editorField = value;
                this.RaisePropertyChanged("editor");
            }
        }
        
        public string illustrator
        {
            get
            {
                return this.illustratorField;
            }
            set
            {
                this.illustratorField = value;
                this.RaisePropertyChanged("illustrator");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string pageCount
        {
            get
            {
                return this.pageCountField;
            }
            set
            {
                this.pageCountField = value;
                this.RaisePropertyChanged("pageCount");
            }
        }
        
        public string keywords
        {
            get
            {
                return this.keywordsField;
            }
            set
            {
                this.keywordsField = value;
                this.RaisePropertyChanged("keywords");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string bindingBsaCode
        {
            get
            {
                return this.bindingBsaCodeField;
            }
            set
            {
                this.bindingBsaCodeField = value;
                this.RaisePropertyChanged("bindingBsaCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string edition
        {
            get
            {
                return this.editionField;
            }
            set
            {
                this.editionField = value;
                this.RaisePropertyChanged("edition");
            }
        }
        
        public string language
        {
            get
            {
                return this.languageField;
            }
            set
            {
                this.languageField = value;
                this.RaisePropertyChanged("language");
            }
        }
        
        public string volume
        {
            get
            {
                return this.volumeField;
            }
            set
            {
                this.volumeField = value;
                this.RaisePropertyChanged("volume");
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
