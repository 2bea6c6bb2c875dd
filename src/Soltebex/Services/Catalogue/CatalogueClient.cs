namespace HomeBase.Soltebex.Services.Catalogue {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public partial class CatalogueClient : System.ServiceModel.ClientBase<Catalogue>, Catalogue {
        
        public CatalogueClient() {
        }
        
        GetCatalogueEntriesResponse1 Catalogue.GetCatalogueEntries(GetCatalogueEntriesRequest1 request) {
            return base.Channel.GetCatalogueEntries(request);
        }
        
        public GetCatalogueEntriesResponse GetCatalogueEntries(GetCatalogueEntriesRequest GetCatalogueEntriesRequest) {
            return ((Catalogue)(this)).GetCatalogueEntries(new GetCatalogueEntriesRequest1(GetCatalogueEntriesRequest)).GetCatalogueEntriesResponse;
        }
    }
}
