/*
 * Parameterless callback for clicks on the clear filters control.
 */
namespace HomeBase.UI.Filter
{
    public delegate void ClearFiltersClickedHandler();
}
