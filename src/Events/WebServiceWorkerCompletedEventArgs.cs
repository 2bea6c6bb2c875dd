/*
 * Result of a web service worker run. Building it with statistics marks the run as NoError.
 * Building it without arguments marks ErrorOccured and leaves the statistics null.
 */
using System;

namespace HomeBase.Events
{
    using HomeBase.SoltebexServices;

    public class WebServiceWorkerCompletedEventArgs : EventArgs
    {
        public UploadableStatistics UploadableStatistics;
        public BelravelServiceResult UpdateResult;
        public bool RestartProcess = false;
        public Exception Error = null;
        
        public WebServiceWorkerCompletedEventArgs(UploadableStatistics updateStatistics)
        {
            UploadableStatistics = updateStatistics;
            UpdateResult = BelravelServiceResult.NoError;
        }

        public WebServiceWorkerCompletedEventArgs()
        {
            UpdateResult = BelravelServiceResult.ErrorOccured;
        }
    }
}
