/*
 * Pairs a change action with the lookup list item it applies to, both set by the constructor.
 */
namespace HomeBase.Events
{
    using DataModel.Xpo;

    public class LookupListItemChangedEventArgs
    {
        public LookupListItemChangedAction ChangeAction;
        public LookupListItem ItemToUpdate;

        public LookupListItemChangedEventArgs(LookupListItemChangedAction action, LookupListItem itemToUpdate)
        {
            ChangeAction = action;
            ItemToUpdate = itemToUpdate;
        }

    }
}
