/*
 * Parameterless callback fired when the set of applied filters changes.
 */
namespace HomeBase.UI.Filter
{
    public delegate void AppliedFiltersChangedHandler();
}
