/*
 * Kinds of change to a lookup list item; Updated is zero, the default.
 */
namespace HomeBase.Events
{
    public enum LookupListItemChangedAction {
        Updated,
        Added,
        Removed,
        Edited,
        Changed
    }
}
