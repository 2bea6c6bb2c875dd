namespace HomeBase.Soltebex.Services.Utility {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public partial class UtilityClient : System.ServiceModel.ClientBase<Utility>, Utility {
        
        public UtilityClient() {
        }
        
        GetPrintingListResponse1 Utility.GetPrintingList(GetPrintingListRequest1 request) {
            return base.Channel.GetPrintingList(request);
        }
        
        public GetPrintingListResponse GetPrintingList(GetPrintingListRequest GetPrintingListRequest) {
            return ((Utility)(this)).GetPrintingList(new GetPrintingListRequest1(GetPrintingListRequest)).GetPrintingListResponse;
        }
        
        GetItemConditionListResponse1 Utility.GetItemConditionList(GetItemConditionListRequest1 request) {
            return base.Channel.GetItemConditionList(request);
        }
        
        public GetItemConditionListResponse GetItemConditionList(GetItemConditionListRequest GetItemConditionListRequest) {
            return ((Utility)(this)).GetItemConditionList(new GetItemConditionListRequest1(GetItemConditionListRequest)).GetItemConditionListResponse;
        }
        
        GetEditionListResponse1 Utility.GetEditionList(GetEditionListRequest1 request) {
            return base.Channel.GetEditionList(request);
        }
        
        public GetEditionListResponse GetEditionList(GetEditionListRequest GetEditionListRequest) {
            return ((Utility)(this)).GetEditionList(new GetEditionListRequest1(GetEditionListRequest)).GetEditionListResponse;
        }
        
        GetCountriesListResponse1 Utility.GetCountriesList(GetCountriesListRequest1 request) {
            return base.Channel.GetCountriesList(request);
        }
        
        public GetCountriesListResponse GetCountriesList(GetCountriesListRequest GetCountriesListRequest) {
            return ((Utility)(this)).GetCountriesList(new GetCountriesListRequest1(GetCountriesListRequest)).GetCountriesListResponse;
        }
        
        GetCategoriesListResponse1 Utility.GetCategoriesList(GetCategoriesListRequest1 request) {
            return base.Channel.GetCategoriesList(request);
        }
        
        public GetCategoriesListResponse GetCategoriesList(GetCategoriesListRequest GetCategoriesListRequest) {
            return ((Utility)(this)).GetCategoriesList(new GetCategoriesListRequest1(GetCategoriesListRequest)).GetCategoriesListResponse;
        }
        
        GetBindingListResponse1 Utility.GetBindingList(GetBindingListRequest1 request) {
            return base.Channel.GetBindingList(request);
        }
        
        public GetBindingListResponse GetBindingList(GetBindingListRequest GetBindingListRequest) {
            return ((Utility)(this)).GetBindingList(new GetBindingListRequest1(GetBindingListRequest)).GetBindingListResponse;
        }
        
        GetSignatureTypeListResponse1 Utility.GetSignatureTypeList(GetSignatureTypeListRequest1 request) {
            return base.Channel.GetSignatureTypeList(request);
        }
        
        public GetSignatureTypeListResponse GetSignatureTypeList(GetSignatureTypeListRequest GetSignatureTypeListRequest) {
            return ((Utility)(this)).GetSignatureTypeList(new GetSignatureTypeListRequest1(GetSignatureTypeListRequest)).GetSignatureTypeListResponse;
        }
        
        GetListingTypeListResponse1 Utility.GetListingTypeList(GetListingTypeListRequest1 request) {
            return base.Channel.GetListingTypeList(request);
        }
        
        public GetListingTypeListResponse GetListingTypeList(GetListingTypeListRequest GetListingTypeListRequest) {
            return ((Utility)(this)).GetListingTypeList(new GetListingTypeListRequest1(GetListingTypeListRequest)).GetListingTypeListResponse;
        }
        
        GetLanguagesListResponse1 Utility.GetLanguagesList(GetLanguagesListRequest1 request) {
            return base.Channel.GetLanguagesList(request);
        }
        
        public GetLanguagesListResponse GetLanguagesList(GetLanguagesListRequest GetLanguagesListRequest) {
            return ((Utility)(this)).GetLanguagesList(new GetLanguagesListRequest1(GetLanguagesListRequest)).GetLanguagesListResponse;
        }
        
        GetJacketConditionListResponse1 Utility.GetJacketConditionList(GetJacketConditionListRequest1 request) {
            return base.Channel.GetJacketConditionList(request);
        }
        
        public GetJacketConditionListResponse GetJacketConditionList(GetJacketConditionListRequest GetJacketConditionListRequest) {
            return ((Utility)(this)).GetJacketConditionList(new GetJacketConditionListRequest1(GetJacketConditionListRequest)).GetJacketConditionListResponse;
        }
    }
}
