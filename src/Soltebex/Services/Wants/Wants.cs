namespace HomeBase.Soltebex.Services.Wants {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://schema.soltebex.com/homebase/wants-service.xsd", ConfigurationName="Soltebex.Services.Wants.Wants")]
        public interface Wants {
        
        /// <remarks/>
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticatingWebServiceRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticatingWebServiceResponse))]
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetWantIdsForVendorIdsResponse1 GetWantIdsForVendorIds(GetWantIdsForVendorIdsRequest1 request);
        
        /// <remarks/>
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticatingWebServiceRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticatingWebServiceResponse))]
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        UpdateWantsResponse1 UpdateWants(UpdateWantsRequest1 request);
        
        /// <remarks/>
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticatingWebServiceRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticatingWebServiceResponse))]
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetWantIdsResponse1 GetWantIds(GetWantIdsRequest1 request);
        
        /// <remarks/>
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticatingWebServiceRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticatingWebServiceResponse))]
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        DeleteWantsResponse1 DeleteWants(DeleteWantsRequest1 request);
    }
}
