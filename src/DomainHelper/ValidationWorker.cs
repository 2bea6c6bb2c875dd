/*
 * Re-validates every stored listing or want in the background and reports percentage progress to a
 * BackgroundWorkerHB. WantsValidationHelper owns the worker and a StatusWindow. ForceReValidation
 * starts the worker, whose DoWork handler wraps that same worker in a WantsValidationWorker and
 * runs ValidateWants, while progress and completion events update the modal window. Each
 * validation worker walks all items in transactions committed every 1000 items, saves only items
 * whose validation state changed, and records the new rules version in the final transaction.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Common.Logging;

using HomeBase.DataModel.Xpo;
using HomeBase.DomainModel;
using HomeBase.ResourceFiles;
using HomeBase.UI.Shell;
using HomeBase.Utilities;

namespace HomeBase.DomainHelper
{
    public class ListingsValidationWorker
    {
        private readonly BackgroundWorkerHB _worker;
        /// <summary>
        /// Counters shared between ValidateListings and ReportProgress; they are reset at the start
        /// of each run, so one instance can run it again.
        /// </summary>
        private int _totalNumberOfListings = 0;
        private int _lastReportedProgress = 0;
        private int _processedSoFar = 0;

        #region LOGGING
        private static readonly ILog log = LogManager.GetLogger(typeof(ListingsValidationWorker));
        #endregion

        public ListingsValidationWorker(BackgroundWorkerHB worker)
        {
            _worker = worker; 
        }

        public void ValidateListings()
        {
            // The first transaction is opened outside the try block so that the catch can roll
            // back whichever transaction is current when a failure happens.
            var t = HomeBaseApp.Model.Listings.StartTransaction();
            try
            {
                // GetAllItems returns the service's full collection, so logically deleted listings
                // are re-validated too.
                var listings = HomeBaseApp.Model.Listings.GetAllItems();
                _totalNumberOfListings = listings.Count;
                _lastReportedProgress = 0;
                _processedSoFar = 0;
                int batchCount = 0;
                foreach (var l in listings)
                {
                    // Commits every 1000 listings and opens a fresh transaction. With 2500
                    // listings there are commits after items 1000 and 2000, and the last 500 are
                    // committed after the loop.
                    if (batchCount >= 1000)
                    {
                        t.Commit();
                        t = HomeBaseApp.Model.Listings.StartTransaction();
                        batchCount = 0;
                    }

                    // The state is captured before validation so that only listings whose state
                    // actually changes get written.
                    XPOUploadableBase.BelravelValidationStates? currentValidationState = l.BelravelValidationStatus;
                    ListingsService.ValidateListingWithoutUniqueCheck(l);
                    if (currentValidationState != l.BelravelValidationStatus)
                    {
                        // If the state changed, we want to explicitly save.
                        l.SaveWithoutValidationCheck();
                    }
                    // Progress is reported before _processedSoFar is incremented, so the first
                    // call computes 0, which is suppressed, and the last computes (n-1)/n. With an
                    // empty list no progress is ever reported.
                    ReportProgress();
                    ++_processedSoFar;
                    ++batchCount;
                }

                // Recording the rules version in the last transaction means it is stored only if
                // the final batch commits.
                HomeBaseApp.Model.Settings.UpdateListingsValidationRulesVersion();
                t.Commit();
            }
            catch (Exception ex)
            {
                // Only the current batch is rolled back and earlier batches stay committed. The
                // exception is logged, not rethrown, so the caller returns normally.
                t.Rollback();
                log.Error("Error occured doing a forced re-validation of the Listings.", ex);
            }
        }

        protected void ReportProgress()
        {
            double processed = _processedSoFar;
            double totalT = _totalNumberOfListings;

            // Example: 37 of 250 processed gives 0.148, truncated to 14 percent.
            double dfrac = processed / totalT;
            int pct = (int)(dfrac * 100.0);
            if (pct > 100) _worker.ReportProgress(100);

            // Only increases are forwarded, so at most about 100 progress events are raised
            // however many listings there are.
            if (pct > _lastReportedProgress)
            {
                _worker.ReportProgress(pct);
                _lastReportedProgress = pct;
            }
        }
    }

    #region WANTS
    public class WantsValidationHelper
    {
        BackgroundWorkerHB _worker;
        StatusWindow _status;

        public WantsValidationHelper()
        {
            _worker = new BackgroundWorkerHB();
            _worker.WorkerReportsProgress = true;
            _worker.DoWork += new DoWorkEventHandler(OnForceReValidationDoWork);
            _worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnForceReValidationCompleted);
            _worker.ProgressChanged += new ProgressChangedEventHandler(OnForceReValidationProgessChanged);
            _status = new StatusWindow();
        }

        public void ForceReValidation()
        {
            // The worker is started before the modal dialog is shown. ShowDialog blocks here while
            // progress and completion events update the window, and the window is disposed once it
            // closes.
            _worker.RunWorkerAsync();
            _status.SetText(DisplayMessages.ForceValidation_Wants_Message);
            _status.SetTitle(DisplayMessages.ForceValidation_Wants_Title);
            _status.ShowDialog();
            _status.Dispose();
        }

        /// <summary>
        /// The sender is the BackgroundWorkerHB that raised DoWork, so progress reports go back
        /// through the same worker and reach the status window.
        /// </summary>
        private static void OnForceReValidationDoWork(object sender, DoWorkEventArgs e)
        {
            WantsValidationWorker worker = new WantsValidationWorker((BackgroundWorkerHB)sender);
            worker.ValidateWants();
        }

        /// <summary>
        /// Also runs after a failed validation, because ValidateWants catches and logs its
        /// exceptions; the window still shows 100 percent and complete.
        /// </summary>
        private void OnForceReValidationCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _status.UpdateProgress(100, DisplayMessages.ForceValidation_Wants_Complete);
            _status.SetStatusComplete();
        }

        private void OnForceReValidationProgessChanged(object sender, ProgressChangedEventArgs e)
        {
            // Produces the wants message, then "... ", then the PercentComplete resource formatted
            // with the percentage as its only argument.
            _status.UpdateProgress(e.ProgressPercentage,
                string.Format("{0}... {1}", DisplayMessages.ForceValidation_Wants_Message,
                string.Format(UserInterface.PercentComplete, e.ProgressPercentage)));
        }
    }

    public class WantsValidationWorker
    {
        private readonly BackgroundWorkerHB _worker;
        private int _totalNumberOfWants = 0;
        private int _lastReportedProgress = 0;
        private int _processedSoFar = 0;

        #region LOGGING
        private static readonly ILog log = LogManager.GetLogger(typeof(WantsValidationWorker));
        #endregion

        public WantsValidationWorker(BackgroundWorkerHB worker)
        {
            _worker = worker;
        }

        public void ValidateWants()
        {
            var t = HomeBaseApp.Model.Wants.StartTransaction();
            try
            {
                var wants = HomeBaseApp.Model.Wants.GetAllItems();
                _totalNumberOfWants = wants.Count;
                _lastReportedProgress = 0;
                _processedSoFar = 0;
                int batchCount = 0;
                foreach (var w in wants)
                {
                    // Same batching as ValidateListings: a commit and a fresh transaction every
                    // 1000 wants, so a failure rolls back only the batch in progress.
                    if (batchCount >= 1000)
                    {
                        t.Commit();
                        t = HomeBaseApp.Model.Wants.StartTransaction();
                        batchCount = 0;
                    }

                    XPOUploadableBase.BelravelValidationStates? previousState = w.BelravelValidationStatus;
                    WantsService.ValidateWantWithoutUniqueCheck(w);
                    if (previousState != w.BelravelValidationStatus)
                    {
                        // Only a changed state is saved explicitly.
                        w.SaveWithoutValidationCheck();
                    }
                    ReportProgress();
                    ++_processedSoFar;
                    ++batchCount;
                }

                // Stored in the final transaction, so the wants rules version is recorded only
                // when every batch has committed.
                HomeBaseApp.Model.Settings.UpdateWantsValidationRulesVersion();
                t.Commit();
            }
            catch (Exception ex)
            {
                t.Rollback();
                log.Error("Error occured doing a forced re-validation of the Wants.", ex);
            }
        }

        protected void ReportProgress()
        {
            double done = _processedSoFar;
            double total = _totalNumberOfWants;

            // Example: 499 of 1000 processed gives 49.9, truncated to 49; a repeated 49 is not
            // reported again.
            int percent = (int)((done / total) * 100.0);
            if (percent > 100) _worker.ReportProgress(100);

            if (percent > _lastReportedProgress)
            {
                _worker.ReportProgress(percent);
                _lastReportedProgress = percent;
            }
        }
    }

    #endregion
}
