/*
 * Handler signature for linking listings to a lookup item.
 */
namespace HomeBase.Events
{
    public delegate void AssociateListingsToLookupItemEvent(object sender, AssociateListingsToLookupItemEventArgs args);
}
