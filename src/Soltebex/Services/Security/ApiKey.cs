namespace HomeBase.Soltebex.Services.Security {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://schema.soltebex.com/homebase/api-key-service.xsd", ConfigurationName="Soltebex.Services.Security.ApiKey")]
        public interface ApiKey {
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetApiKeyResponse1 GetApiKey(GetApiKeyRequest1 request);
    }
}
