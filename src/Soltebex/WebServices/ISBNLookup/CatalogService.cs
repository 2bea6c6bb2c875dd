namespace HomeBase.Soltebex.WebServices.ISBNLookup {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using HomeBase.Utilities;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="CatalogBinding", Namespace="http://schema.soltebex.com/homebase/catalog-service.xsd")]
    public class CatalogService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetCatalogEntriesOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public CatalogService() {
            this.Url = HomeBase.Properties.Settings.Default.HomeBase_Soltebex_WebServices_ISBNLookup_CatalogService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event GetCatalogEntriesCompletedEventHandler GetCatalogEntriesCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetCatalogEntriesResponse", Namespace="http://schema.soltebex.com/homebase/catalog-service.xsd")]
        public GetCatalogEntriesResponse GetCatalogEntries([System.Xml.Serialization.XmlElementAttribute(Namespace="http://schema.soltebex.com/homebase/catalog-service.xsd")] GetCatalogEntriesRequest GetCatalogEntriesRequest) {
            object[] results = this.Invoke("GetCatalogEntries", new object[] {
                        GetCatalogEntriesRequest});
            return ((GetCatalogEntriesResponse)(results[0]));
        }
        
        public void GetCatalogEntriesAsync(GetCatalogEntriesRequest GetCatalogEntriesRequest) {
            this.GetCatalogEntriesAsync(GetCatalogEntriesRequest, null);
        }
        
        public void GetCatalogEntriesAsync(GetCatalogEntriesRequest GetCatalogEntriesRequest, object userState) {
            if ((this.GetCatalogEntriesOperationCompleted == null)) {
                this.GetCatalogEntriesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCatalogEntriesOperationCompleted);
            }
            this.InvokeAsync("GetCatalogEntries", new object[] {
                        GetCatalogEntriesRequest}, this.GetCatalogEntriesOperationCompleted, userState);
        }
        
        private void OnGetCatalogEntriesOperationCompleted(object arg) {
            if ((this.GetCatalogEntriesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCatalogEntriesCompleted(this, new GetCatalogEntriesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schema.soltebex.com/homebase/catalog-service.xsd")]
    public class GetCatalogEntriesRequest {
        
        private string apiKeyField;
        
        private string isbnField;
        
        public string apiKey {
            get {
                return this.apiKeyField;
            }
            set {
                this.apiKeyField = value;
            }
        }
        
        public string isbn {
            get {
                return this.isbnField;
            }
            set {
                this.isbnField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schema.soltebex.com/homebase/catalog-service.xsd")]
    public class GetCatalogEntriesResponse {
        
        private StatusCode statusCodeField;
        
        private CatalogEntry[] responseBodyField;
        
        public StatusCode statusCode {
            get {
                return this.statusCodeField;
            }
            set {
                this.statusCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public CatalogEntry[] responseBody {
            get {
                return this.responseBodyField;
            }
            set {
                this.responseBodyField = value;
            }
        }
    }
}
