/*
 * Tracks per-item progress and upload statistics for a worker that processes uploadable records,
 * and gives subclasses an ISO-code lookup helper. Progress starts from an offset passed in and is
 * sent to the background worker only when the whole percentage rises.
 */
using HomeBase.DataModel.Xpo;
using HomeBase.Utilities;

namespace HomeBase.SoltebexServices
{
    public abstract class AbstractUpdateHelper<T> where T: XPOUploadableBase
    {
        private readonly UploadableStatistics _uploadStatistics;
        private int _lastReportedProgress = 0;
        private int _processedSoFar = 0;
        private readonly int _totalToProcess;

        private readonly BackgroundWorkerHB _workerThread;

        protected abstract void LogMissingBelravelIdError(T uploadableObject);

        protected AbstractUpdateHelper(BackgroundWorkerHB workerThread, int totalToProcess, int processedSoFar)
        {
            _workerThread = workerThread;
            _totalToProcess = totalToProcess;
            _processedSoFar = processedSoFar;
            _uploadStatistics = new UploadableStatistics();
        }

        internal UploadableStatistics UploadStatistics
        {
            get { return _uploadStatistics; }
        }


        /// <summary>
        /// A mapped item's code wins over the item's own code, and a null item yields null.
        /// </summary>
        protected static string ConvertToIso3(LookupListItem lookupListItem)
        {
            if (lookupListItem != null)
            {
                if (lookupListItem.Mapping != null)
                {
                    return lookupListItem.Mapping.ItemIsoCode3.GetStringOrNull();
                }
                return lookupListItem.ItemIsoCode3.GetStringOrNull();
            }
            return null;
        }

        protected void ReportProgress()
        {
            // The percentage is computed from the count before this item is added, so with 200 in
            // total and 50 done it reports 25 and then counts 51.
            double progressSoFar = _processedSoFar;
            double totalToBeProcessed = _totalToProcess;
            double progressPercentage = progressSoFar/totalToBeProcessed;

            int progressPercentageInt = (int) (progressPercentage*100.0);

            // A percentage above 100 sends 100 first, and the raw value is still sent below if it
            // exceeds the last one reported.
            if (progressPercentageInt > 100)
            {
                _workerThread.ReportProgress(100);
            }

            // Only rising whole percentages are reported, so repeated calls that stay at the same
            // integer value send nothing.
            if (progressPercentageInt > _lastReportedProgress)
            {
                _workerThread.ReportProgress(progressPercentageInt);
                _lastReportedProgress = progressPercentageInt;
            }
            _processedSoFar++;
        }
    }
}
