namespace HomeBase.Conversion.BookInventoryFormat {
    
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltebex.com/BookListingXml")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    public enum resellerExclusionKeyword {
        
        /// <remarks/>
        NOAMZCOM,
        
        /// <remarks/>
        NOBN,
        
        /// <remarks/>
        NOAMZDE,
        
        /// <remarks/>
        NOAMZCOUK,
        
        /// <remarks/>
        NOAMZFR,
        
        /// <remarks/>
        NOAMZCA,
        
        /// <remarks/>
        NOABECOUK,
        
        /// <remarks/>
        NOABECOM,
        
        /// <remarks/>
        NOABECA,
        
        /// <remarks/>
        NOABEDE,
        
        /// <remarks/>
        NOABEFR,
    }
}
