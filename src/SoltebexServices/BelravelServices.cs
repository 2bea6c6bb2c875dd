/*
 * Result kinds for service operations, and the contract for a helper that sends updates and
 * reports progress, completion and restarts through three events.
 */
using HomeBase.Events;

namespace HomeBase.SoltebexServices
{
    public enum BelravelServiceResult
    {
        ErrorOccured,
        UserCancelled,
        NoError
    }
    public interface ISendItemHelper
    {
        event WebServiceWorkerUpdatedEvent WebServiceWorkerUpdated;
        event WebServiceWorkerCompletedEvent WebServiceWorkerCompleted;
        event WebServiceWorkerRestartedEvent WebServiceWorkerRestarted;
        void SendUpdates();
    }
}
