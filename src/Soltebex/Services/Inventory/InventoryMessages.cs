namespace HomeBase.Soltebex.Services.Inventory {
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.soltebex.com/webservices/inventory-service.xsd")]
    public partial class UpdateListingsRequest : AuthenticatingWebServiceRequest {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("listing", IsNullable=false)]
        public Listing[] listingUpdates { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.soltebex.com/webservices/inventory-service.xsd")]
    public partial class UpdateListingsResponse : AuthenticatingWebServiceResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.soltebex.com/webservices/inventory-service.xsd")]
    public partial class DeleteListingsRequest : AuthenticatingWebServiceRequest {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("vendorListingId", IsNullable=false)]
        public string[] listingDeletes { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.soltebex.com/webservices/inventory-service.xsd")]
    public partial class DeleteListingsResponse : AuthenticatingWebServiceResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateListingsRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schema.soltebex.com/webservices/inventory-service.xsd", Order=0)]
        public UpdateListingsRequest UpdateListingsRequest;
        
        public UpdateListingsRequest1() {
        }
        
        public UpdateListingsRequest1(UpdateListingsRequest UpdateListingsRequest) {
            this.UpdateListingsRequest = UpdateListingsRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateListingsResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schema.soltebex.com/webservices/inventory-service.xsd", Order=0)]
        public UpdateListingsResponse UpdateListingsResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeleteListingsRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schema.soltebex.com/webservices/inventory-service.xsd", Order=0)]
        public DeleteListingsRequest DeleteListingsRequest;
        
        public DeleteListingsRequest1() {
        }
        
        public DeleteListingsRequest1(DeleteListingsRequest DeleteListingsRequest) {
            this.DeleteListingsRequest = DeleteListingsRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeleteListingsResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schema.soltebex.com/webservices/inventory-service.xsd", Order=0)]
        public DeleteListingsResponse DeleteListingsResponse;
    }
}
