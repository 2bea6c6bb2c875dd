using System;

namespace HomeBase.Conversion.BookInventoryFormat
{
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.soltebex.com/BookListingXml", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltebex.com/BookListingXml")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class edition {
        
        private string editionNumberField;
        
        private string editionTextField;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="positiveInteger")]
        public string editionNumber {
            get {
                return this.editionNumberField;
            }
            set {
                this.editionNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string editionText {
            get {
                return this.editionTextField;
            }
            set {
                this.editionTextField = value;
            }
        }
    }
}
