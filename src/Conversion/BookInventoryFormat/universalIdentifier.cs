using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace HomeBase.Conversion.BookInventoryFormat
{
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.soltebex.com/BookListingXml", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltebex.com/BookListingXml")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class universalIdentifier {
        
        private universalIdentifierNumberType numberTypeField;

        private string numberField;

        private bool isvalidField;

        private bool isvalidFieldSpecified;
        
        public universalIdentifier() {
            this.numberTypeField = universalIdentifierNumberType.isbn;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(universalIdentifierNumberType.isbn)]
        public universalIdentifierNumberType numberType {
            get {
                return this.numberTypeField;
            }
            set {
                this.numberTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string number {
            get {
                return this.numberField;
            }
            set {
                this.numberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool isvalid {
            get {
                return this.isvalidField;
            }
            set {
                this.isvalidField = value;
            }
        }

        [XmlIgnore]
        public bool isvalidSpecified
        {
            get { return this.isvalidFieldSpecified; }
            set { this.isvalidFieldSpecified = value; }
        }
    }
}
