namespace HomeBase.Soltebex.Services.Utility {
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.soltebex.com/homebase/utility-service.xsd")]
    public partial class GetPrintingListRequest : AuthenticatingWebServiceRequest {
        
        public string languageIso2Code { get; set; }
        
        public string sequenceNumber { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.soltebex.com/homebase/utility-service.xsd")]
    public partial class GetPrintingListResponse : AuthenticatingWebServiceResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("listItem", IsNullable=false)]
        public ListItem[] responseBody { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.soltebex.com/homebase/utility-service.xsd")]
    public partial class GetItemConditionListRequest : AuthenticatingWebServiceRequest {
        
        public string languageIso2Code { get; set; }
        
        public string sequenceNumber { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.soltebex.com/homebase/utility-service.xsd")]
    public partial class GetItemConditionListResponse : AuthenticatingWebServiceResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("listItem", IsNullable=false)]
        public ListItem[] responseBody { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.soltebex.com/homebase/utility-service.xsd")]
    public partial class GetEditionListRequest : AuthenticatingWebServiceRequest {
        
        public string languageIso2Code { get; set; }
        
        public string sequenceNumber { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.soltebex.com/homebase/utility-service.xsd")]
    public partial class GetEditionListResponse : AuthenticatingWebServiceResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("listItem", IsNullable=false)]
        public ListItem[] responseBody { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.soltebex.com/homebase/utility-service.xsd")]
    public partial class GetCountriesListRequest : AuthenticatingWebServiceRequest {
        
        public string languageIso2Code { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.soltebex.com/homebase/utility-service.xsd")]
    public partial class GetCountriesListResponse : AuthenticatingWebServiceResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("countryLabel", IsNullable=false)]
        public CountryLabel[] responseBody { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.soltebex.com/homebase/utility-service.xsd")]
    public partial class GetCategoriesListRequest : AuthenticatingWebServiceRequest {
        
        public string languageIso2Code { get; set; }
        
        public string countryIso2Code { get; set; }
        
        public string sequenceNumber { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.soltebex.com/homebase/utility-service.xsd")]
    public partial class GetCategoriesListResponse : AuthenticatingWebServiceResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("category", IsNullable=false)]
        public Category[] responseBody { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.soltebex.com/homebase/utility-service.xsd")]
    public partial class GetBindingListRequest : AuthenticatingWebServiceRequest {
        
        public string languageIso2Code { get; set; }
        
        public string sequenceNumber { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.soltebex.com/homebase/utility-service.xsd")]
    public partial class GetBindingListResponse : AuthenticatingWebServiceResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("listItem", IsNullable=false)]
        public ListItem[] responseBody { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.soltebex.com/homebase/utility-service.xsd")]
    public partial class GetSignatureTypeListRequest : AuthenticatingWebServiceRequest {
        
        public string languageIso2Code { get; set; }
        
        public string sequenceNumber { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.soltebex.com/homebase/utility-service.xsd")]
    public partial class GetSignatureTypeListResponse : AuthenticatingWebServiceResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("listItem", IsNullable=false)]
        public ListItem[] responseBody { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.soltebex.com/homebase/utility-service.xsd")]
    public partial class GetListingTypeListRequest : AuthenticatingWebServiceRequest {
        
        public string languageIso2Code { get; set; }
        
        public string sequenceNumber { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.soltebex.com/homebase/utility-service.xsd")]
    public partial class GetListingTypeListResponse : AuthenticatingWebServiceResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("listingType", IsNullable=false)]
        public ListingType[] responseBody { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.soltebex.com/homebase/utility-service.xsd")]
    public partial class GetLanguagesListRequest : AuthenticatingWebServiceRequest {
        
        public string languageIso2Code { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.soltebex.com/homebase/utility-service.xsd")]
    public partial class GetLanguagesListResponse : AuthenticatingWebServiceResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("languageLabel", IsNullable=false)]
        public LanguageLabel[] responseBody { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.soltebex.com/homebase/utility-service.xsd")]
    public partial class GetJacketConditionListRequest : AuthenticatingWebServiceRequest {
        
        public string languageIso2Code { get; set; }
        
        public string sequenceNumber { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.soltebex.com/homebase/utility-service.xsd")]
    public partial class GetJacketConditionListResponse : AuthenticatingWebServiceResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("listItem", IsNullable=false)]
        public ListItem[] responseBody { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.soltebex.com/homebase/utility-service.xsd")]
    public partial class ListItem {
        
        public string bsaCode { get; set; }
        
        public string label { get; set; }
        
        public string description { get; set; }
        
        public string sortOrder { get; set; }
        
        public string sequenceNumber { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public bool? isActive { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.soltebex.com/homebase/utility-service.xsd")]
    public partial class Category {
        
        public string belravelCategoriesGroupID { get; set; }
        
        public string parentID { get; set; }
        
        public string label { get; set; }
        
        public string sequenceNumber { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public bool? isActive { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.soltebex.com/homebase/utility-service.xsd")]
    public partial class CountryLabel {
        
        public string countryISOCode { get; set; }
        
        public string label { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.soltebex.com/homebase/utility-service.xsd")]
    public partial class LanguageLabel {
        
        public string ISOCode2 { get; set; }
        
        public string ISOCode3 { get; set; }
        
        public string translatedLabel { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.soltebex.com/homebase/utility-service.xsd")]
    public partial class ListingType {
        
        public string belravelListItemID { get; set; }
        
        public string parentID { get; set; }
        
        public string label { get; set; }
        
        public string description { get; set; }
        
        public string sortOrder { get; set; }
        
        public string sequenceNumber { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public bool? isActive { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPrintingListRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schema.soltebex.com/homebase/utility-service.xsd", Order=0)]
        public GetPrintingListRequest GetPrintingListRequest;
        
        public GetPrintingListRequest1() {
        }
        
        public GetPrintingListRequest1(GetPrintingListRequest GetPrintingListRequest) {
            this.GetPrintingListRequest = GetPrintingListRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPrintingListResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schema.soltebex.com/homebase/utility-service.xsd", Order=0)]
        public GetPrintingListResponse GetPrintingListResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetItemConditionListRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schema.soltebex.com/homebase/utility-service.xsd", Order=0)]
        public GetItemConditionListRequest GetItemConditionListRequest;
        
        public GetItemConditionListRequest1() {
        }
        
        public GetItemConditionListRequest1(GetItemConditionListRequest GetItemConditionListRequest) {
            this.GetItemConditionListRequest = GetItemConditionListRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetItemConditionListResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schema.soltebex.com/homebase/utility-service.xsd", Order=0)]
        public GetItemConditionListResponse GetItemConditionListResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetEditionListRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schema.soltebex.com/homebase/utility-service.xsd", Order=0)]
        public GetEditionListRequest GetEditionListRequest;
        
        public GetEditionListRequest1() {
        }
        
        public GetEditionListRequest1(GetEditionListRequest GetEditionListRequest) {
            this.GetEditionListRequest = GetEditionListRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetEditionListResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schema.soltebex.com/homebase/utility-service.xsd", Order=0)]
        public GetEditionListResponse GetEditionListResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetCountriesListRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schema.soltebex.com/homebase/utility-service.xsd", Order=0)]
        public GetCountriesListRequest GetCountriesListRequest;
        
        public GetCountriesListRequest1() {
        }
        
        public GetCountriesListRequest1(GetCountriesListRequest GetCountriesListRequest) {
            this.GetCountriesListRequest = GetCountriesListRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetCountriesListResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schema.soltebex.com/homebase/utility-service.xsd", Order=0)]
        public GetCountriesListResponse GetCountriesListResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetCategoriesListRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schema.soltebex.com/homebase/utility-service.xsd", Order=0)]
        public GetCategoriesListRequest GetCategoriesListRequest;
        
        public GetCategoriesListRequest1() {
        }
        
        public GetCategoriesListRequest1(GetCategoriesListRequest GetCategoriesListRequest) {
            this.GetCategoriesListRequest = GetCategoriesListRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetCategoriesListResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schema.soltebex.com/homebase/utility-service.xsd", Order=0)]
        public GetCategoriesListResponse GetCategoriesListResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetBindingListRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schema.soltebex.com/homebase/utility-service.xsd", Order=0)]
        public GetBindingListRequest GetBindingListRequest;
        
        public GetBindingListRequest1() {
        }
        
        public GetBindingListRequest1(GetBindingListRequest GetBindingListRequest) {
            this.GetBindingListRequest = GetBindingListRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetBindingListResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schema.soltebex.com/homebase/utility-service.xsd", Order=0)]
        public GetBindingListResponse GetBindingListResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetSignatureTypeListRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schema.soltebex.com/homebase/utility-service.xsd", Order=0)]
        public GetSignatureTypeListRequest GetSignatureTypeListRequest;
        
        public GetSignatureTypeListRequest1() {
        }
        
        public GetSignatureTypeListRequest1(GetSignatureTypeListRequest GetSignatureTypeListRequest) {
            this.GetSignatureTypeListRequest = GetSignatureTypeListRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetSignatureTypeListResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schema.soltebex.com/homebase/utility-service.xsd", Order=0)]
        public GetSignatureTypeListResponse GetSignatureTypeListResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetListingTypeListRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schema.soltebex.com/homebase/utility-service.xsd", Order=0)]
        public GetListingTypeListRequest GetListingTypeListRequest;
        
        public GetListingTypeListRequest1() {
        }
        
        public GetListingTypeListRequest1(GetListingTypeListRequest GetListingTypeListRequest) {
            this.GetListingTypeListRequest = GetListingTypeListRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetListingTypeListResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schema.soltebex.com/homebase/utility-service.xsd", Order=0)]
        public GetListingTypeListResponse GetListingTypeListResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetLanguagesListRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schema.soltebex.com/homebase/utility-service.xsd", Order=0)]
        public GetLanguagesListRequest GetLanguagesListRequest;
        
        public GetLanguagesListRequest1() {
        }
        
        public GetLanguagesListRequest1(GetLanguagesListRequest GetLanguagesListRequest) {
            this.GetLanguagesListRequest = GetLanguagesListRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetLanguagesListResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schema.soltebex.com/homebase/utility-service.xsd", Order=0)]
        public GetLanguagesListResponse GetLanguagesListResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetJacketConditionListRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schema.soltebex.com/homebase/utility-service.xsd", Order=0)]
        public GetJacketConditionListRequest GetJacketConditionListRequest;
        
        public GetJacketConditionListRequest1() {
        }
        
        public GetJacketConditionListRequest1(GetJacketConditionListRequest GetJacketConditionListRequest) {
            this.GetJacketConditionListRequest = GetJacketConditionListRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetJacketConditionListResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schema.soltebex.com/homebase/utility-service.xsd", Order=0)]
        public GetJacketConditionListResponse GetJacketConditionListResponse;
    }
}
