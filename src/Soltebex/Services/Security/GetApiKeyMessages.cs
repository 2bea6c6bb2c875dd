namespace HomeBase.Soltebex.Services.Security {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.soltebex.com/homebase/api-key-service.xsd")]
    public partial class GetApiKeyRequest {
        
        public string username { get; set; }
        
        public string password { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.soltebex.com/homebase/api-key-service.xsd")]
    public partial class GetApiKeyResponse {
        
        public StatusCode statusCode { get; set; }
        
        public string responseBody { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetApiKeyRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schema.soltebex.com/homebase/api-key-service.xsd", Order=0)]
        public GetApiKeyRequest GetApiKeyRequest;
        
        public GetApiKeyRequest1() {
        }
        
        public GetApiKeyRequest1(GetApiKeyRequest GetApiKeyRequest) {
            this.GetApiKeyRequest = GetApiKeyRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetApiKeyResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schema.soltebex.com/homebase/api-key-service.xsd", Order=0)]
        public GetApiKeyResponse GetApiKeyResponse;
    }
}
