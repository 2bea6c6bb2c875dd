/*
 * Handler signature for changes to a lookup list item.
 */
using HomeBase.DomainModel;
namespace HomeBase.Events
{
    public delegate void LookupListItemChangedEventHandler(object sender, LookupListItemChangedEventArgs args);
}
