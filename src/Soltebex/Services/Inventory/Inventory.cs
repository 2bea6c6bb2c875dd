namespace HomeBase.Soltebex.Services.Inventory {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://schema.soltebex.com/webservices/inventory-service.xsd", ConfigurationName="Soltebex.Services.Inventory.Inventory")]
        public interface Inventory {
        
        /// <remarks/>
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticatingWebServiceResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticatingWebServiceRequest))]
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        UpdateListingsResponse1 UpdateListings(UpdateListingsRequest1 request);
        
        
        /// <remarks/>
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticatingWebServiceResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticatingWebServiceRequest))]
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        DeleteListingsResponse1 DeleteListings(DeleteListingsRequest1 request);
    }
}
