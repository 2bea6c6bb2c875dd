using System.ComponentModel;

namespace HomeBase.Utilities
{
    /// <summary>
    /// The program's background worker; it reports progress and can be cancelled by default.
    /// </summary>
    public class BackgroundWorkerHB : BackgroundWorker
    {
        public BackgroundWorkerHB()
        {
            WorkerReportsProgress = true;
            WorkerSupportsCancellation = true;
        }
    }
}
