namespace HomeBase.Soltebex.Services.Utility {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://schema.soltebex.com/homebase/utility-service.xsd", ConfigurationName="Soltebex.Services.Utility.Utility")]
        public interface Utility {
        
        /// <remarks/>
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticatingWebServiceResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticatingWebServiceRequest))]
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetPrintingListResponse1 GetPrintingList(GetPrintingListRequest1 request);
        
        /// <remarks/>
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticatingWebServiceResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticatingWebServiceRequest))]
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetItemConditionListResponse1 GetItemConditionList(GetItemConditionListRequest1 request);
        
        /// <remarks/>
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticatingWebServiceResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticatingWebServiceRequest))]
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetEditionListResponse1 GetEditionList(GetEditionListRequest1 request);
        
        /// <remarks/>
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticatingWebServiceResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticatingWebServiceRequest))]
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetCountriesListResponse1 GetCountriesList(GetCountriesListRequest1 request);
        
        /// <remarks/>
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticatingWebServiceResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticatingWebServiceRequest))]
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetCategoriesListResponse1 GetCategoriesList(GetCategoriesListRequest1 request);
        
        /// <remarks/>
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticatingWebServiceResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticatingWebServiceRequest))]
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetBindingListResponse1 GetBindingList(GetBindingListRequest1 request);
        
        /// <remarks/>
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticatingWebServiceResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticatingWebServiceRequest))]
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetSignatureTypeListResponse1 GetSignatureTypeList(GetSignatureTypeListRequest1 request);
        
        /// <remarks/>
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticatingWebServiceResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticatingWebServiceRequest))]
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetListingTypeListResponse1 GetListingTypeList(GetListingTypeListRequest1 request);
        
        /// <remarks/>
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticatingWebServiceResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticatingWebServiceRequest))]
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetLanguagesListResponse1 GetLanguagesList(GetLanguagesListRequest1 request);
        
        /// <remarks/>
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticatingWebServiceResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthenticatingWebServiceRequest))]
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetJacketConditionListResponse1 GetJacketConditionList(GetJacketConditionListRequest1 request);
    }
}
