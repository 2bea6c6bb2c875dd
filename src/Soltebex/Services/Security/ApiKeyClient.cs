namespace HomeBase.Soltebex.Services.Security {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public partial class ApiKeyClient : System.ServiceModel.ClientBase<ApiKey>, ApiKey {
        
        public ApiKeyClient() {
        }
        
        GetApiKeyResponse1 ApiKey.GetApiKey(GetApiKeyRequest1 request) {
            return base.Channel.GetApiKey(request);
        }
        
        public GetApiKeyResponse GetApiKey(GetApiKeyRequest GetApiKeyRequest) {
            return ((ApiKey)(this)).GetApiKey(new GetApiKeyRequest1(GetApiKeyRequest)).GetApiKeyResponse;
        }
    }
}
