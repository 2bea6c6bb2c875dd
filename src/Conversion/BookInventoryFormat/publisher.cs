using System;
using System.Xml.Serialization;

namespace HomeBase.Conversion.BookInventoryFormat
{
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.soltebex.com/BookListingXml", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltebex.com/BookListingXml")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class publisher {
        
        private string publisherNameField;
        
        private string publisherPlaceTextField;
        
        private short publishYearField;

        private bool publishYearFieldSpecified;

        private string publishYearTextField;
        
        public string publisherName {
            get {
                return this.publisherNameField;
            }
            set {
                this.publisherNameField = value;
            }
        }
        
        public string publisherPlaceText {
            get {
                return this.publisherPlaceTextField;
            }
            set {
                this.publisherPlaceTextField = value;
            }
        }
        
        public short publishYear {
            get {
                return this.publishYearField;
            }
            set {
                this.publishYearField = value;
            }
        }

        [XmlIgnore]
        public bool publishYearSpecified
        {
            get { return this.publishYearFieldSpecified; }
            set { this.publishYearFieldSpecified = value; }
        }
        
        public string publishYearText {
            get {
                return this.publishYearTextField;
            }
            set {
                this.publishYearTextField = value;
            }
        }
    }
}
