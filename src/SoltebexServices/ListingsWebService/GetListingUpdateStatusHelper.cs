/*
 * Checks a remote inventory service for the outcome of outstanding listing upload requests and
 * applies the results to local listings, while a modal status window shows progress.
 * CheckListingStatusResults makes sure a security token exists, opens the window and calls
 * StartCheckListingStatusProcess, which starts a BackgroundWorker on every outstanding request id
 * and then blocks in ShowDialog. The worker queries each id and sums the statistics for each
 * request. The completion handler merges them into _uploadStatistics, updates the window and sets
 * _updateResult, which the public method returns once the dialog has closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HomeBase.DomainModel;
using System.Windows.Forms;
using HomeBase.ResourceFiles;
using Listing = HomeBase.DataModel.Xpo.Listing;
using HomeBase.Utilities;
using HomeBase.DataModel.Xpo;
using DevExpress.Xpo;
using System.ComponentModel;
using HomeBase.UI.Shell;

namespace HomeBase.SoltebexServices.ListingsWebService
{
    public class GetListingUpdateStatusHelper
    {
        /// <summary>
        /// Compared against responseBody.status: UNPROCESSED means the request is still pending,
        /// PROCESSED means every listing in it succeeded, and ERROR leads to a second query that
        /// names each listing.
        /// </summary>
        public const short UNPROCESSED = 0;
        public const short PROCESSED = 1;
        public const short ERROR = 2;

        readonly private SecurityService _securityService;
        private StatusWindow _status;
        private readonly BackgroundWorker _getUpdateStatusWorker = new BackgroundWorker();
        /// <summary>
        /// Created once in the constructor and never reset, so a restart after a re-prompt, or a
        /// later call on the same instance, adds to the earlier totals.
        /// </summary>
        private UploadableStatistics _uploadStatistics;
        /// <summary>
        /// Set to NoError before the worker starts and overwritten by the completion handler;
        /// CheckListingStatusResults returns whatever value it holds after the dialog closes.
        /// </summary>
        private BelravelServiceResult _updateResult;

        public GetListingUpdateStatusHelper()
        {
            _securityService = HomeBaseApp.Model.SecurityService;
            _uploadStatistics = new UploadableStatistics();

            _getUpdateStatusWorker.WorkerReportsProgress = true;
            _getUpdateStatusWorker.DoWork += OnGetUpdateStatusDoWork;
            _getUpdateStatusWorker.ProgressChanged += OnGetUpdateStatusProgressChanged;
            _getUpdateStatusWorker.RunWorkerCompleted += OnGetUpdateStatusCompleted;
        }

        private void OnGetUpdateStatusCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A SoltebexServiceException is treated as a rejected access key: the user is asked
            // again and, on success, the whole check restarts with a fresh status window and modal
            // loop.
            if (null != e.Error)
            {
                if (e.Error is SoltebexServiceException)
                {
                    if (_securityService.PromptUserToGetToken())
                    {
                        EnsureStatusFormClosed();
                        // EnsureStatusFormClosed has just swapped in a fresh window, so the
                        // restart re-reads the outstanding ids and shows that new window from
                        // inside this handler.
                        StartCheckListingStatusProcess();
                    }
                    else
                    {
                        EnsureStatusFormClosed();
                        _updateResult = BelravelServiceResult.UserCancelled;
                    }
                }
                else
                {
                    EnsureStatusFormClosed();
                    _updateResult = BelravelServiceResult.ErrorOccured;
                }

                return;
            }

            // e.Result holds the worker's summed statistics; the as-cast leaves the running totals
            // unchanged if no result came back.
            UploadableStatistics returnData = e.Result as UploadableStatistics;
            if (returnData != null)
            {
                _uploadStatistics.Inc(returnData);
            }

            _status.UpdateProgress(100, string.Empty);
            _status.SetStatusComplete();

            // StillProcessing is read from the merged statistics; while it is set, the new,
            // updated, deleted and failed totals are not shown.
            if (_uploadStatistics.StillProcessing)
            {
                _status.SetTitle(DisplayMessages.ListingsUpdate_StillProcessing_Title);
                _status.SetText(DisplayMessages.ListingsUpdate_StillProcessing);
            }
            else
            {
                _status.SetTitle(DisplayMessages.ListingsUpdate_ProcessingComplete_Title);
                _status.SetText(string.Format(DisplayMessages.ListingsUpdate_Completed, _uploadStatistics.TotalNewItems, _uploadStatistics.TotalUpdatedItems, _uploadStatistics.TotalDeletedItems, _uploadStatistics.TotalFailedItems));
            }

            _updateResult = BelravelServiceResult.NoError;
        }

        private void InitializeStatusWindow(string title, string message)
        {
            _status = new StatusWindow();
            _status.SetTitle(title);
            _status.SetText(message);
        }

        /// <summary>
        /// Acts only on a visible window: it closes and hides it, then replaces _status with a new,
        /// unshown instance so that a restart or the finally block works on a fresh window. A
        /// window that is already hidden is left as it is.
        /// </summary>
        private void EnsureStatusFormClosed()
        {
            // may be closed due to bad key, but check to be sure.
            // setting visible to false is a little hokey, but done to ensure
            //   cannot reopen while we are creating a new one.
            if (_status.Visible)
            {
                _status.Close();
                _status.Visible = false;
                InitializeStatusWindow(DisplayMessages.ListingsUpdates_CheckingForUpdates, DisplayMessages.ListingsUpdates_CheckingForUpdatesFromSoltebex);
            }
        }

        private void OnGetUpdateStatusProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            _status.UpdateProgress(e.ProgressPercentage, DisplayMessages.ListingsUpdate_GettingUpdateStatus);
        }

        private void OnGetUpdateStatusDoWork(object sender, DoWorkEventArgs e)
        {
            // The argument is the list of request ids passed to RunWorkerAsync by
            // StartCheckListingStatusProcess.
            List<string> requestIds = (List<string>)e.Argument;

            UploadableStatistics resultData = new UploadableStatistics();

            int processedSoFar = 0;
            foreach (string requestId in requestIds)
            {
                // The progress scale allows 100 units per request id, so 3 ids give 300;
                // processedSoFar carries the items already counted in earlier requests.
                UploadableStatistics results = GetListingBatchStatusesForRequestId(requestId, sender as BackgroundWorker, requestIds.Count * 100, processedSoFar);
                resultData.Inc(results);

                // Recomputed as the sum of all four totals across the requests handled so far; for
                // example, 5 new, 2 updated, 0 deleted and 1 failed give 8.
                processedSoFar = resultData.TotalDeletedItems + resultData.TotalFailedItems + resultData.TotalNewItems + resultData.TotalUpdatedItems;
            }
            
            e.Result = resultData;
        }

        public BelravelServiceResult CheckListingStatusResults()
        {
            if (!_securityService.HasSecurityToken())
            {
                // make sure we have a good security token
                if (!_securityService.PromptUserToGetToken())
                {
                    return BelravelServiceResult.UserCancelled;
                }
            }

            // Also catches a prompt that returned true but left no token behind.
            if (!_securityService.HasSecurityToken())
            {
                return BelravelServiceResult.ErrorOccured;
            }

            InitializeStatusWindow(DisplayMessages.ListingsUpdates_CheckingForUpdates, DisplayMessages.ListingsUpdates_CheckingForUpdatesFromSoltebex);

            _updateResult = BelravelServiceResult.NoError;

            using (NamedSelfStopingTimer timer = new NamedSelfStopingTimer(log, "Getting Listing Statuses from Soltebex"))
            {
                try
                {
                    // Blocks in ShowDialog until the window closes, so by then the completion
                    // handler has normally set _updateResult.
                    StartCheckListingStatusProcess();
                }
                catch (Exception ex)
                {
                    log.Error(ex.Message, ex);
                    // Returning from inside the try still runs the finally block, which closes the
                    // window.
                    return BelravelServiceResult.ErrorOccured;
                }
                finally
                {
                    EnsureStatusFormClosed();
                }
            }

            return _updateResult;
        }

        /// <summary>
        /// NOTE: in a well running system, if there were more than one outstanding
        ///     id, as soon as the first one came back complete, all the rest would
        ///     be too.  So this process handles checking all the results, but it
        ///     would rarely if ever matter.
        /// </summary>
        private void StartCheckListingStatusProcess()
        {
            // The list may be empty; the worker then completes with empty statistics.
            List<string> requestIds = HomeBaseApp.Model.Listings.GetAllOutstandingUploadRequests();

            _getUpdateStatusWorker.RunWorkerAsync(requestIds);
            _status.ShowDialog();
        }

        private UploadableStatistics GetListingBatchStatusesForRequestId(string requestId, BackgroundWorker workerThread, int approximateNumberItems, int processedSoFar)
        {
            UploadableStatistics result = new UploadableStatistics();

            // An empty id produces empty statistics and makes no service call.
            if (StringEval.IsEmpty(requestId))
            {
                return result;
            }

            InventoryService proxy = new InventoryService();

            GetInventoryStatusRequest requestMessage = new GetInventoryStatusRequest();
            // The token is read at call time, so a token obtained during a re-prompt and restart
            // is used by the new requests.
            requestMessage.apiKey = HomeBaseApp.Model.SecurityService.SecurityToken;
            requestMessage.requestId = requestId;
            
            // call webservice
            try
            {
                GetInventoryStatusResponse status = proxy.GetInventoryStatus(requestMessage);

                // check response item for ready
                if (status.responseBody.status == UNPROCESSED)
                {
                    // A pending request contributes no counts; it only raises the StillProcessing
                    // flag.
                    result = new UploadableStatistics() { StillProcessing = true };
                    return result;
                }
                else if (status.responseBody.status == PROCESSED)
                {
                    // Every listing submitted under this request is marked as succeeded, and the
                    // helper's statistics become this request's result.
                    XPCollection<Listing> submittedListings = HomeBaseApp.Model.Listings.GetAllListingsForRequest(requestId);
                    ListingUpdateHelper updateHelper = new ListingUpdateHelper(workerThread, approximateNumberItems, processedSoFar);
                    updateHelper.SetRequestSucceeded(requestId, submittedListings);
                    return updateHelper.UploadStatistics;
                }
                else if (status.responseBody.status == ERROR)
                {
                    // On ERROR the service is queried again, this time with the listing ids, so
                    // that each listing gets its own status.
                    return GetListingStatusesForRequestId(requestId, workerThread, approximateNumberItems, processedSoFar);
                }

            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                // Rethrown so that it reaches e.Error in the completion handler, where a
                // SoltebexServiceException triggers a new prompt for the access key.
                throw;
            }

            // Reached only when the status matches none of the three codes, in which case empty
            // statistics are returned.
            return result;
        }

        private UploadableStatistics GetListingStatusesForRequestId(string requestId, BackgroundWorker workerThread, int numberOfRquestIds, int processedSoFar)
        {
            UploadableStatistics result = new UploadableStatistics();

            if (StringEval.IsEmpty(requestId))
            {
                return result;
            }

            XPCollection<Listing> submittedListings = HomeBaseApp.Model.Listings.GetAllListingsForRequest(requestId);

            InventoryService proxy = new InventoryService();
            GetInventoryStatusRequest requestMessage = new GetInventoryStatusRequest();
            requestMessage.apiKey = HomeBaseApp.Model.SecurityService.SecurityToken;
            requestMessage.requestId = requestId;
            // The ids of the locally stored listings for this request are sent so that the
            // response lists a status for each of them.
            requestMessage.listingIds = ListingUpdateHelper.GetIdsFromListings(submittedListings).ToArray();
            
            // call webservice - we should always get a response
            try
            {
                GetInventoryStatusResponse status = proxy.GetInventoryStatus(requestMessage);

                // check response item
                ListingUpdateHelper updateHelper = new ListingUpdateHelper(workerThread, numberOfRquestIds, processedSoFar);
                // Matches the returned per-listing statuses against the submitted listings and
                // counts the outcomes.
                updateHelper.SetRequestStatus(submittedListings, status.responseBody.listings);
                return updateHelper.UploadStatistics;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                throw;
            }

            return result;
        }

        static private readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(GetListingUpdateStatusHelper));

    }
}
