/*
 * Handler signature for clicks on a sticky label.
 */
namespace HomeBase.Events
{
    public delegate void StickyLabelClickedEventHandler(object sender, StickyLabelClickedEventArgs args);
}
