/*
 * Delegate for import status changes, carrying the sender and an integer status.
 */
namespace HomeBase.Conversion.Import
{
    public delegate void StatusChangedHandler(object sender, int status);
}
