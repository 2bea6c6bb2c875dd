namespace HomeBase.Soltebex.Services.Wants {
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.soltebex.com/homebase/wants-service.xsd")]
    public partial class GetWantIdsForVendorIdsRequest : AuthenticatingWebServiceRequest {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("vendorWantId", IsNullable=false)]
        public string[] vendorWantIds { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.soltebex.com/homebase/wants-service.xsd")]
    public partial class GetWantIdsForVendorIdsResponse : AuthenticatingWebServiceResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("wantIdEntry", IsNullable=false)]
        public WantIdEntry[] responseBody { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.soltebex.com/homebase/wants-service.xsd")]
    public partial class UpdateWantsRequest : AuthenticatingWebServiceRequest {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("want", IsNullable=false)]
        public Want[] wants { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.soltebex.com/homebase/wants-service.xsd")]
    public partial class UpdateWantsResponse : AuthenticatingWebServiceResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("wantStatus", IsNullable=false)]
        public WantStatus[] responseBody { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.soltebex.com/homebase/wants-service.xsd")]
    public partial class GetWantIdsRequest : AuthenticatingWebServiceRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.soltebex.com/homebase/wants-service.xsd")]
    public partial class GetWantIdsResponse : AuthenticatingWebServiceResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.soltebex.com/homebase/wants-service.xsd")]
    public partial class DeleteWantsRequest : AuthenticatingWebServiceRequest {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("wantId", IsNullable=false)]
        public ulong[] wants { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.soltebex.com/homebase/wants-service.xsd")]
    public partial class DeleteWantsResponse : AuthenticatingWebServiceResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("wantStatus", IsNullable=false)]
        public WantStatus[] responseBody { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.soltebex.com/homebase/wants-service.xsd")]
    public partial class Want {
        
        public ulong wantId { get; set; }
        
        public string vendorWantId { get; set; }
        
        public string title { get; set; }
        
        public string author { get; set; }
        
        public string isbn { get; set; }
        
        public string publisherName { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public short? publisherYearMin { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool publisherYearMinSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public short? publisherYearMax { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool publisherYearMaxSpecified { get; set; }
        
        public string publisherCountryIso { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public double? priceMin { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool priceMinSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public double? priceMax { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool priceMaxSpecified { get; set; }
        
        public string keywords { get; set; }
        
        public string comments { get; set; }
        
        public string bindingBsa { get; set; }
        
        public string editionBsa { get; set; }
        
        public string jacketConditionBsa { get; set; }
        
        public string signatureTypeBsa { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.soltebex.com/homebase/wants-service.xsd")]
    public partial class WantStatus {
        
        public long wantId { get; set; }
        
        public int statusCode { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.soltebex.com/homebase/wants-service.xsd")]
    public partial class WantIdEntry {
        
        public string vendorWantId { get; set; }
        
        public ulong wantId { get; set; }
        
        public WantIdMatchType matchType { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetWantIdsForVendorIdsRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schema.soltebex.com/homebase/wants-service.xsd", Order=0)]
        public GetWantIdsForVendorIdsRequest GetWantIdsForVendorIdsRequest;
        
        public GetWantIdsForVendorIdsRequest1() {
        }
        
        public GetWantIdsForVendorIdsRequest1(GetWantIdsForVendorIdsRequest GetWantIdsForVendorIdsRequest) {
            this.GetWantIdsForVendorIdsRequest = GetWantIdsForVendorIdsRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetWantIdsForVendorIdsResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schema.soltebex.com/homebase/wants-service.xsd", Order=0)]
        public GetWantIdsForVendorIdsResponse GetWantIdsForVendorIdsResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateWantsRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schema.soltebex.com/homebase/wants-service.xsd", Order=0)]
        public UpdateWantsRequest UpdateWantsRequest;
        
        public UpdateWantsRequest1() {
        }
        
        public UpdateWantsRequest1(UpdateWantsRequest UpdateWantsRequest) {
            this.UpdateWantsRequest = UpdateWantsRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateWantsResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schema.soltebex.com/homebase/wants-service.xsd", Order=0)]
        public UpdateWantsResponse UpdateWantsResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetWantIdsRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schema.soltebex.com/homebase/wants-service.xsd", Order=0)]
        public GetWantIdsRequest GetWantIdsRequest;
        
        public GetWantIdsRequest1() {
        }
        
        public GetWantIdsRequest1(GetWantIdsRequest GetWantIdsRequest) {
            this.GetWantIdsRequest = GetWantIdsRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetWantIdsResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schema.soltebex.com/homebase/wants-service.xsd", Order=0)]
        public GetWantIdsResponse GetWantIdsResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeleteWantsRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schema.soltebex.com/homebase/wants-service.xsd", Order=0)]
        public DeleteWantsRequest DeleteWantsRequest;
        
        public DeleteWantsRequest1() {
        }
        
        public DeleteWantsRequest1(DeleteWantsRequest DeleteWantsRequest) {
            this.DeleteWantsRequest = DeleteWantsRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeleteWantsResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schema.soltebex.com/homebase/wants-service.xsd", Order=0)]
        public DeleteWantsResponse DeleteWantsResponse;
    }
}
