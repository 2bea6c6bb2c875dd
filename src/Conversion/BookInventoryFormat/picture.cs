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
    public class picture {
        
        private string urlField;

        private int rankField;

        private bool rankFieldSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="anyURI")]
        public string url {
            get {
                return this.urlField;
            }
            set {
                this.urlField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int rank {
            get {
                return this.rankField;
            }
            set {
                this.rankField = value;
            }
        }

        [XmlIgnore]
        public bool rankSpecified
        {
            get { return this.rankFieldSpecified; }
            set { this.rankFieldSpecified = value; }
        }
    }
}
