/*
 * Handler signature raised when the lookup code update worker finishes.
 */
namespace HomeBase.SoltebexServices.UtilityWebService
{
    public delegate void LookupCodeUpdateWorkerCompletedEvent(object sender, LookupCodeUpdateWorkerCompletedEventArgs args);
}
