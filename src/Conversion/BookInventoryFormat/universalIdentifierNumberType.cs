using System.Xml.Serialization;

namespace HomeBase.Conversion.BookInventoryFormat {
    
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltebex.com/BookListingXml")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    public enum universalIdentifierNumberType {
        
        /// <remarks/>
        isbn,
        
        /// <remarks/>
        lccn,
        
        /// <remarks/>
        asin,
        
        /// <remarks/>
        aben,
        
        /// <remarks/>
        other,
    }
}
