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
    public class BookListingInventory {
        
        private BookListing[] bookListingField;
        
        [System.Xml.Serialization.XmlElementAttribute("BookListing")]
        public BookListing[] BookListing {
            get {
                return this.bookListingField;
            }
            set {
                this.bookListingField = value;
            }
        }
    }
}
