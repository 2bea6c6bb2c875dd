/*
 * Handler signature for changes to a grid's selection.
 */
namespace HomeBase.Events
{
    public delegate void GridSelectionChangedEventHandler(object sender, GridSelectionChangedEventArgs args);
}
