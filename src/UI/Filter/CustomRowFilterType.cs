/*
 * How a custom row filter matches: uncategorized rows or one specific value.
 */
namespace HomeBase.UI.Filter
{
    public enum CustomRowFilterType
    {
        UnCategorized,
        SpecificValue
    }
}
