namespace HomeBase.Soltebex.Services.Inventory {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public partial class InventoryClient : System.ServiceModel.ClientBase<Inventory>, Inventory {
        
        public InventoryClient() {
        }
        
        UpdateListingsResponse1 Inventory.UpdateListings(UpdateListingsRequest1 request) {
            return base.Channel.UpdateListings(request);
        }
        
        public UpdateListingsResponse UpdateListings(UpdateListingsRequest UpdateListingsRequest) {
            return ((Inventory)(this)).UpdateListings(new UpdateListingsRequest1(UpdateListingsRequest)).UpdateListingsResponse;
        }
        
        DeleteListingsResponse1 Inventory.DeleteListings(DeleteListingsRequest1 request) {
            return base.Channel.DeleteListings(request);
        }
        
        public DeleteListingsResponse DeleteListings(DeleteListingsRequest DeleteListingsRequest) {
            return ((Inventory)(this)).DeleteListings(new DeleteListingsRequest1(DeleteListingsRequest)).DeleteListingsResponse;
        }
    }
}
