/*
 * Runs a listing upload or delete on a background worker and turns the worker's progress and
 * completion into web-service worker events. The abstract base wires up the worker once in its
 * constructor. SendUpdates starts the worker with the collection given at construction, and the
 * DoWork handler hands that collection to the subclass's DoUpdateWork. The completion handler adds
 * the returned statistics to a running total and raises the completed event, and on error lets a
 * handler ask for a rerun. Both subclasses split the collection into batches with
 * ListingsUploadBatchFactory, send each non-empty batch through InventoryClient, and record the
 * outcome through ListingUpdateHelper.
 */
using System;
using System.Collections.Generic;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using HomeBase.DataModel.Xpo;
using HomeBase.DomainModel;
using HomeBase.Utilities;
using HomeBase.Events;
using HomeBase.ResourceFiles;
using HomeBase.Soltebex.Services.Inventory;

using Common.Logging;
using System.ComponentModel;
using Listing = HomeBase.DataModel.Xpo.Listing;
using InventoryListing = HomeBase.Soltebex.Services.Inventory.Listing;

namespace HomeBase.SoltebexServices
{
    /// <summary>
    /// The type parameter ties the helper to one uploadable kind, so the collection, DoUpdateWork
    /// and the worker argument all share it.
    /// </summary>
    public abstract class AbstractSendItemHelper<T> : ISendItemHelper where T : XPOUploadableBase
    {
        /// <summary>
        /// These protected delegates back the public events below, so this class and its subclasses
        /// can raise them directly.
        /// </summary>
        protected WebServiceWorkerCompletedEvent UpdateCompletedEvent;
        protected WebServiceWorkerUpdatedEvent ProgressChangedEvent;
        protected WebServiceWorkerRestartedEvent WorkerRestartedEvent;
        /// <summary>
        /// The worker is protected so subclasses can report progress on it and pass it to
        /// ListingUpdateHelper.
        /// </summary>
        protected BackgroundWorkerHB WorkerThread;

        private readonly XPCollection<T> _updatedItems;
        /// <summary>
        /// Only Inc is ever applied to these totals here, so figures from earlier successful runs
        /// of the same helper carry over into later completion events.
        /// </summary>
        private readonly UploadableStatistics _uploadStatistics;

        protected static readonly CriteriaOperator HasBelravelItemId = new BinaryOperator("HasBelravelItemId", true);

        /// <summary>
        /// The custom accessors store subscribers in the protected fields rather than in a
        /// field-like event.
        /// </summary>
        public event WebServiceWorkerUpdatedEvent WebServiceWorkerUpdated
        {
            add { ProgressChangedEvent += value; }
            remove { ProgressChangedEvent -= value; }
        }

        public event WebServiceWorkerCompletedEvent WebServiceWorkerCompleted
        {
            add { UpdateCompletedEvent += value; }
            remove { UpdateCompletedEvent -= value; }
        }

        public event WebServiceWorkerRestartedEvent WebServiceWorkerRestarted
        {
            add { WorkerRestartedEvent += value; }
            remove { WorkerRestartedEvent -= value; }
        }

        /// <summary>
        /// The handlers are attached here only once, so repeated SendUpdates calls reuse the same
        /// subscriptions without adding duplicates.
        /// </summary>
        protected AbstractSendItemHelper(XPCollection<T> updatedItems)
        {
            _uploadStatistics = new UploadableStatistics();
            _updatedItems = updatedItems;
            WorkerThread = new BackgroundWorkerHB { WorkerReportsProgress = true };
            WorkerThread.DoWork += OnSendListingDoWork;
            WorkerThread.ProgressChanged += OnSendListingProgressChanged;
            WorkerThread.RunWorkerCompleted += OnSendListingCompleted;
        }

        /// <summary>
        /// On error the running totals are left unchanged and the result is ErrorOccured. The
        /// completed event, and any restart, happen only if something has subscribed to it.
        /// </summary>
        private void OnSendListingCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            WebServiceWorkerCompletedEventArgs args;
            if (e.Error != null)
            {
                args = new WebServiceWorkerCompletedEventArgs();
                args.Error = e.Error;
                args.UpdateResult = BelravelServiceResult.ErrorOccured;
                if (UpdateCompletedEvent != null)
                {
                    UpdateCompletedEvent(this, args);
                    // RestartProcess is read after the handler returns, so the subscriber decides
                    // within its own call whether to rerun. The rerun uses the same collection.
                    if (args.RestartProcess)
                    {
                        SendUpdates();
                        // Raised only when something has subscribed to WebServiceWorkerRestarted.
                        if (WorkerRestartedEvent != null)
                        {
                            WorkerRestartedEvent(this, null);
                        }
                    }
                }
            }
            else
            {
                // If the result is not UploadableStatistics, for example null, nothing is added,
                // but NoError is still raised with the current totals.
                UploadableStatistics uploadResults = e.Result as UploadableStatistics;
                if (uploadResults != null)
                {
                    _uploadStatistics.Inc(uploadResults);
                }
                args = new WebServiceWorkerCompletedEventArgs();
                args.UploadableStatistics = _uploadStatistics;
                args.UpdateResult = BelravelServiceResult.NoError;
                if (UpdateCompletedEvent != null)
                {
                    UpdateCompletedEvent(this, args);
                }
            }
        }

        /// <summary>
        /// The percentage comes from the worker. The message comes from GetDisplayMessage on every
        /// report, and the report's user state is not read.
        /// </summary>
        private void OnSendListingProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (ProgressChangedEvent != null)
            {
                WebServiceWorkerUpdatedEventArgs outputArg = new WebServiceWorkerUpdatedEventArgs();
                outputArg.Progress = e.ProgressPercentage;
                outputArg.DisplayMessage = GetDisplayMessage();
                ProgressChangedEvent(this, outputArg);
            }
        }

        /// <summary>
        /// The argument is the collection passed to RunWorkerAsync. An exception thrown from
        /// DoUpdateWork reaches OnSendListingCompleted as e.Error.
        /// </summary>
        private void OnSendListingDoWork(object sender, DoWorkEventArgs e)
        {
            XPCollection<T> listingsToUpdate = (XPCollection<T>)e.Argument;
            e.Result = DoUpdateWork(listingsToUpdate);
        }

        /// <summary>
        /// Starts the worker with the collection captured in the constructor, which is also what a
        /// restart resends.
        /// </summary>
        public void SendUpdates()
        {
            WorkerThread.RunWorkerAsync(_updatedItems);
        }

        protected abstract string GetDisplayMessage();

        protected abstract UploadableStatistics DoUpdateWork(XPCollection<T> updatedItems);
    }
}

namespace HomeBase.SoltebexServices.ListingsWebService
{
    public class SendListingDeletesHelper : AbstractSendItemHelper<Listing>
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(SendListingDeletesHelper));

        public SendListingDeletesHelper(XPCollection<Listing> deletedListings)
            : base(deletedListings)
        { }

        /// <summary>
        /// Empty batches are skipped but still added to currentTotal, so each batch's progress
        /// offset counts every object before it. For batches of 3, 0 and 2 objects, the third batch
        /// starts at 3. Unlike the update helper, this sends no starting progress report.
        /// </summary>
        protected override UploadableStatistics DoUpdateWork(XPCollection<Listing> listingsToUpdate)
        {
            UploadableStatistics updateResults = new UploadableStatistics();
            ListingsUploadBatchFactory factory = new ListingsUploadBatchFactory();
            List<UploadBatch> batchesForUpload = factory.CreateBatchesForUpload(listingsToUpdate);
            int currentTotal = 0;

            foreach (UploadBatch oneBatch in batchesForUpload)
            {
                if (oneBatch.BatchObjects.Count > 0)
                {
                    UploadableStatistics statsForOneUpload =
                        SendDeletedToSolteBex(oneBatch, WorkerThread, currentTotal);
                    updateResults.Inc(statsForOneUpload);
                }
                currentTotal += oneBatch.BatchObjects.Count;
            }

            return updateResults;

        }

        protected override string GetDisplayMessage()
        {
            return DisplayMessages.ListingsUpdate_SendingListingDeletes;
        }

        /// <summary>
        /// Uses one ListingUpdateHelper both to build the id list and to record results, so its
        /// UploadStatistics is what this method returns.
        /// </summary>
        private static UploadableStatistics SendDeletedToSolteBex(UploadBatch allDeletes,
                                                                  BackgroundWorkerHB workerThread,
                                                                  int processedSoFar)
        {
            ListingUpdateHelper deleteConversionHelper = new ListingUpdateHelper(workerThread, allDeletes.TotalNumberOfObjects, processedSoFar);
            List<string> listingsToDelete = deleteConversionHelper.ConvertListingsToDeleteUploadables(allDeletes);

            // When no listing in the batch has an InventoryId, no request is made and no listing
            // is saved.
            if (listingsToDelete == null || listingsToDelete.Count == 0)
            {
                return new UploadableStatistics();
            }

            InventoryClient inventoryClient = new InventoryClient();
            DeleteListingsRequest deleteMsg = new DeleteListingsRequest();
            deleteMsg.apiKey = HomeBaseApp.Model.SecurityService.SecurityToken;
            deleteMsg.listingDeletes = listingsToDelete.ToArray();
            try
            {
                DeleteListingsResponse deleteResponse = inventoryClient.DeleteListings(deleteMsg);
                // A failed service result is still passed on, so SetDeleteResults marks every
                // listing in the batch as failed. An access-denied result throws inside this try
                // block and is handled by the catch below.
                if (deleteResponse.authenticationResult == AuthenticationStatusCode.accessgranted)
                {
                    if (deleteResponse.serviceResult == ServiceResultStatusCode.failed)
                    {
                        Log.Warn("Inventory webservice returned a failure code - the deletes were not applied");
                    }
                    deleteConversionHelper.SetDeleteResults(allDeletes, deleteResponse.serviceResult);
                    return deleteConversionHelper.UploadStatistics;
                }
                else
                {
                    throw new SoltebexServiceException(AuthenticationError.AccessDenied);
                }
            }
            catch (Exception soapEx)
            {
                Log.Error(soapEx.Message, soapEx);
                ListingUpdateHelper.LogFailedUploadDetails(allDeletes);
                deleteConversionHelper.SetDeleteResults(allDeletes, ServiceResultStatusCode.failed);
                return deleteConversionHelper.UploadStatistics;
            }
        }
    }

    /// <summary>
    /// Follows the same per-batch flow as SendListingDeletesHelper, but sends full listing records
    /// instead of ids.
    /// </summary>
    public class SendListingUpdatesHelper : AbstractSendItemHelper<Listing>
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(SendListingUpdatesHelper));

        public SendListingUpdatesHelper(XPCollection<Listing> updatedListings)
            : base(updatedListings)
        { }

        protected override UploadableStatistics DoUpdateWork(XPCollection<Listing> listingsToUpdate)
        {
            // A report at 0% before any batch lets subscribers show the sending message straight
            // away. The message passed here is not read by the progress handler.
            WorkerThread.ReportProgress(0, GetDisplayMessage());

            UploadableStatistics updateResults = new UploadableStatistics();
            ListingsUploadBatchFactory factory = new ListingsUploadBatchFactory();
            List<UploadBatch> batchesForUpload = factory.CreateBatchesForUpload(listingsToUpdate);
            int currentTotal = 0;

            foreach (UploadBatch oneBatch in batchesForUpload)
            {
                if (oneBatch.BatchObjects.Count > 0)
                {
                    UploadableStatistics statsForOneUpload =
                        SendUpdatesToSolteBex(oneBatch, WorkerThread, currentTotal);
                    updateResults.Inc(statsForOneUpload);
                }
                currentTotal += oneBatch.BatchObjects.Count;
            }

            return updateResults;
        }

        /// <summary>
        /// The records are built before the helper exists. The empty check catches only an empty
        /// batch, because conversion yields one record per object.
        /// </summary>
        private static UploadableStatistics SendUpdatesToSolteBex(UploadBatch allUpdates,
            BackgroundWorkerHB workerThread, int processedSoFar)
        {
            List<InventoryListing> allOrderUpdates = ListingUpdateHelper.ConvertListingsToUploadables(allUpdates);
            if (allOrderUpdates == null || allOrderUpdates.Count == 0)
            {
                return new UploadableStatistics();
            }

            InventoryClient inventoryClient = new InventoryClient();
            UpdateListingsRequest updateMsg = new UpdateListingsRequest();
            updateMsg.apiKey = HomeBaseApp.Model.SecurityService.SecurityToken;
            updateMsg.listingUpdates = allOrderUpdates.ToArray();
            ListingUpdateHelper updateConversionHelper =
                new ListingUpdateHelper(workerThread, allUpdates.TotalNumberOfObjects, processedSoFar);
            try
            {
                UpdateListingsResponse updateResponse = inventoryClient.UpdateListings(updateMsg);
                // As with deletes, a failed result marks the whole batch failed, and access denied
                // is turned into an exception that the catch below handles.
                if (updateResponse.authenticationResult == AuthenticationStatusCode.accessgranted)
                {
                    if (updateResponse.serviceResult == ServiceResultStatusCode.failed)
                    {
                        Log.Warn("Inventory webservice returned a failure code - the updates were not applied");
                    }
                    updateConversionHelper.SetUpdateResults(allUpdates, updateResponse.serviceResult);
                    return updateConversionHelper.UploadStatistics;
                }
                else
                {
                    throw new SoltebexServiceException(AuthenticationError.AccessDenied);
                }
            }
            catch (Exception soapEx)
            {
                Log.Error(soapEx.Message, soapEx);
                ListingUpdateHelper.LogFailedUploadDetails(allUpdates);
                updateConversionHelper.SetUpdateResults(allUpdates, ServiceResultStatusCode.failed);
                return updateConversionHelper.UploadStatistics;
            }
        }

        protected override string GetDisplayMessage()
        {
            return DisplayMessages.ListingsUpdate_SendingListingUpdates;
        }
    }
}
