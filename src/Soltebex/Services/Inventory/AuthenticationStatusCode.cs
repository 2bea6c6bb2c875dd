namespace HomeBase.Soltebex.Services.Inventory {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.soltebex.com/webservices/authenticating-endpoint.xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    public enum AuthenticationStatusCode {
        
        /// <remarks/>
        accessgranted,
        
        /// <remarks/>
        accessdenied,
    }
}
