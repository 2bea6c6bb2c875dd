namespace HomeBase.Soltebex.Services.Catalogue {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://schema.soltebex.com/webservices/catalogue-service.xsd", ConfigurationName="Soltebex.Services.Catalogue.Catalogue")]
        public interface Catalogue {
        
        /// <remarks/>
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticatingWebServiceResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticatingWebServiceRequest))]
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetCatalogueEntriesResponse1 GetCatalogueEntries(GetCatalogueEntriesRequest1 request);
    }
}
