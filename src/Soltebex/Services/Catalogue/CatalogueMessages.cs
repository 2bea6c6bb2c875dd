namespace HomeBase.Soltebex.Services.Catalogue {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.soltebex.com/webservices/authenticating-endpoint.xsd")]
    public partial class AuthenticatingWebServiceRequest {
        
        public string apiKey { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.soltebex.com/webservices/authenticating-endpoint.xsd")]
    public partial class AuthenticatingWebServiceResponse {
        
        public AuthenticationStatusCode authenticationResult { get; set; }
        
        public ServiceResultStatusCode serviceResult { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.soltebex.com/webservices/catalogue-service.xsd")]
    public partial class GetCatalogueEntriesRequest : AuthenticatingWebServiceRequest {
        
        public string isbn { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.soltebex.com/webservices/catalogue-service.xsd")]
    public partial class GetCatalogueEntriesResponse : AuthenticatingWebServiceResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("catalogueEntry", IsNullable=false)]
        public CatalogueEntry[] responseBody { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetCatalogueEntriesRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schema.soltebex.com/webservices/catalogue-service.xsd", Order=0)]
        public GetCatalogueEntriesRequest GetCatalogueEntriesRequest;
        
        public GetCatalogueEntriesRequest1() {
        }
        
        public GetCatalogueEntriesRequest1(GetCatalogueEntriesRequest GetCatalogueEntriesRequest) {
            this.GetCatalogueEntriesRequest = GetCatalogueEntriesRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetCatalogueEntriesResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schema.soltebex.com/webservices/catalogue-service.xsd", Order=0)]
        public GetCatalogueEntriesResponse GetCatalogueEntriesResponse;
    }
}
