namespace HomeBase.Soltebex.Services.Wants {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public partial class WantsClient : System.ServiceModel.ClientBase<Wants>, Wants {
        
        public WantsClient() {
        }
        
        GetWantIdsForVendorIdsResponse1 Wants.GetWantIdsForVendorIds(GetWantIdsForVendorIdsRequest1 request) {
            return base.Channel.GetWantIdsForVendorIds(request);
        }
        
        public GetWantIdsForVendorIdsResponse GetWantIdsForVendorIds(GetWantIdsForVendorIdsRequest GetWantIdsForVendorIdsRequest) {
            return ((Wants)(this)).GetWantIdsForVendorIds(new GetWantIdsForVendorIdsRequest1(GetWantIdsForVendorIdsRequest)).GetWantIdsForVendorIdsResponse;
        }
        
        UpdateWantsResponse1 Wants.UpdateWants(UpdateWantsRequest1 request) {
            return base.Channel.UpdateWants(request);
        }
        
        public UpdateWantsResponse UpdateWants(UpdateWantsRequest UpdateWantsRequest) {
            return ((Wants)(this)).UpdateWants(new UpdateWantsRequest1(UpdateWantsRequest)).UpdateWantsResponse;
        }
        
        GetWantIdsResponse1 Wants.GetWantIds(GetWantIdsRequest1 request) {
            return base.Channel.GetWantIds(request);
        }
        
        public GetWantIdsResponse GetWantIds(GetWantIdsRequest GetWantIdsRequest) {
            return ((Wants)(this)).GetWantIds(new GetWantIdsRequest1(GetWantIdsRequest)).GetWantIdsResponse;
        }
        
        DeleteWantsResponse1 Wants.DeleteWants(DeleteWantsRequest1 request) {
            return base.Channel.DeleteWants(request);
        }
        
        public DeleteWantsResponse DeleteWants(DeleteWantsRequest DeleteWantsRequest) {
            return ((Wants)(this)).DeleteWants(new DeleteWantsRequest1(DeleteWantsRequest)).DeleteWantsResponse;
        }
    }
}
