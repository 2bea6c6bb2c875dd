/*
 * Sends wants chosen for deletion to the marketplace service. DoUpdateWork first batches every
 * want and asks the service for marketplace ids that match their vendor ids. It then splits the
 * collection on HasBelravelItemId. Wants without an id are counted as ignored and, if flagged
 * LogicalDelete, removed locally; the others are batched again and sent as DeleteWants requests.
 * Each batch's results are merged into one UploadableStatistics, and a running total is passed to
 * each WantUpdateHelper as its progress offset. Any exception, including an authentication
 * failure, is logged and rethrown, which stops the remaining batches.
 */
using System;
using System.Collections.Generic;
using Common.Logging;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using HomeBase.Soltebex.Services.Wants;
using HomeBase.DataModel.Xpo;
using HomeBase.ResourceFiles;
using HomeBase.Utilities;
using Want = HomeBase.DataModel.Xpo.Want;

namespace HomeBase.SoltebexServices.WantsWebService
{
	/// <summary>
	/// Sends removed wants to the marketplace in batches; wants that never got a marketplace id are
	/// counted as ignored instead of being sent, and those logically deleted are deleted locally.
	/// </summary>
	public class SendWantDeletesHelper : AbstractSendItemHelper<Want>
	{
        private static readonly ILog Log = LogManager.GetLogger(typeof(SendWantDeletesHelper));

        public SendWantDeletesHelper(XPCollection<Want> deletedWants)
            : base(deletedWants)
		{
		}

		protected override string GetDisplayMessage()
		{
            return DisplayMessages.WantUpdate_SendingWantDeletes;
		}

        protected override UploadableStatistics DoUpdateWork(XPCollection<Want> deletedWants)
		{
			UploadableStatistics uploadableStatistics = new UploadableStatistics();

			// Ids must be fetched before filtering on HasBelravelItemId, otherwise wants already online
			// but lacking a local id would be treated as never sent and deleted only locally.
			GetExistingBelravelIdsForAllWants(deletedWants);
			// Both filtered collections split the same source on one criterion and its negation,
			// so each want lands in exactly one of them.
			XPCollection<Want> itemsThatCanBeUploaded= new XPCollection<Want>(deletedWants ,HasBelravelItemId);
            XPCollection<Want> ignoredWants = new XPCollection<Want>(deletedWants, new UnaryOperator(UnaryOperatorType.Not,HasBelravelItemId));

			// Ignored wants are counted here and never enter the upload batches built below.
			uploadableStatistics.SetIgnoredItems(ignoredWants.Count);

            //Delete from the local DB all the wants that have not yet been sent to belravel (no belravel id) and has been deleted
			DeleteLogicalDeletedWantsNotOnline(ignoredWants);

			
			// Batches are rebuilt from the filtered collection instead of reusing the lookup
			// batches, so only wants holding an id are sent.
			WantsUploadBatchFactory factory = new WantsUploadBatchFactory();
            List<UploadBatch> uploadBatches = factory.CreateBatchesForUpload(itemsThatCanBeUploaded);
			int numAttempts = 0;
			foreach (UploadBatch batch in uploadBatches)
			{
				// Empty batches are skipped, but the progress offset below is still recomputed for
				// them.
				if(batch.BatchObjects.Count > 0)
				{
					UploadableStatistics results = SendDeletedToSolteBex(batch, WorkerThread, numAttempts);
					uploadableStatistics.Inc(results);
				}
				// The offset is the sum of the deleted, failed, new and updated totals so far; for
				// example, 8 deleted and 2 failed after the first batch make the second batch
				// start at 10.
				numAttempts = uploadableStatistics.TotalDeletedItems + uploadableStatistics.TotalFailedItems + uploadableStatistics.TotalNewItems + uploadableStatistics.TotalUpdatedItems;
			}
			return uploadableStatistics;
		}

        /// <summary>
        /// Deletes only the subset flagged LogicalDelete; found wants stay.
        /// </summary>
        private static void DeleteLogicalDeletedWantsNotOnline(XPCollection<Want> ignoredWants)
		{
            XPCollection<Want> deletedWants = new XPCollection<Want>(ignoredWants, new BinaryOperator("LogicalDelete", true));
			HomeBaseApp.Model.Wants.DeleteItems(new List<Want>(deletedWants));
		}


        ///<summary>
        /// We need the ids for all that we want to update.
        ///</summary>
		private void GetExistingBelravelIdsForAllWants(XPCollection<Want> wantsToUpdate)
		{
			// Unlike the update helper, every want is looked up here, not only those lacking an
			// id.
			WantsUploadBatchFactory factory = new WantsUploadBatchFactory();
			List<UploadBatch> uploadBatches = factory.CreateBatchesForUpload(wantsToUpdate);
			int numAttempts = 0;
			foreach (UploadBatch batch in uploadBatches)
			{
				if (batch.BatchObjects.Count > 0)
				{
					GetWantIdsForVendorIds(batch, WorkerThread, numAttempts);
				}
				// The lookup offset counts batch sizes rather than statistics, so batches of 50
				// and 30 start at 0 and 50.
				numAttempts += batch.BatchObjects.Count;
			}
		}
        /// <summary>
        /// Converts the batch to a list of ids through WantUpdateHelper, sends one DeleteWants
        /// request and returns that helper's statistics; a null or empty conversion returns zeroed
        /// statistics without any service call.
        /// </summary>
        private static UploadableStatistics SendDeletedToSolteBex(UploadBatch allDeletes, BackgroundWorkerHB workerThread, int processedSoFar)
		{
            WantUpdateHelper updateHelper = new WantUpdateHelper(workerThread,allDeletes.TotalNumberOfObjects, processedSoFar);
			List<ulong> changedWants = updateHelper.ConvertWantsToDeleteUploadables(allDeletes);

			if(changedWants == null || changedWants.Count == 0)
			{
				return new UploadableStatistics();
			}
			
			WantsClient client = new WantsClient();
			DeleteWantsRequest request = new DeleteWantsRequest
				{
					apiKey = HomeBaseApp.Model.SecurityService.SecurityToken,
					wants = changedWants.ToArray()
				};
            DeleteWantsResponse response;
			try
			{
				response = client.DeleteWants(request);

				// A denied key becomes a SoltebexServiceException, which the catch below logs and
				// rethrows, so the caller's loop stops at this batch.
				if (response.authenticationResult != AuthenticationStatusCode.accessgranted)
				{
					throw new SoltebexServiceException(DomainModel.AuthenticationError.AccessDenied);
				}
				// Only a succeeded result is matched want by want; any other service result hands
				// the whole batch to ProcessWantUpdateFailures.
				if (response.serviceResult == ServiceResultStatusCode.succeeded)
				{
					WantStatus[] results = response.responseBody;
					updateHelper.ProcessWantDeletes(allDeletes, results);
				}
				else
				{
					updateHelper.ProcessWantUpdateFailures(allDeletes);
				}
				return updateHelper.UploadStatistics;
			}
			catch (Exception ex)
			{
				Log.Error(ex.Message, ex);
				throw;
			}
		}
        /// <summary>
        /// Maps each want's vendor id to the want, asks the service for the matching ids and passes
        /// the response to SetBelravelIdsForVendorIdsForDeletion; the result is applied by
        /// WantUpdateHelper, not returned.
        /// </summary>
        private static void GetWantIdsForVendorIds(UploadBatch wantsRequiringIds, BackgroundWorkerHB workerThread, int processedSoFar)
		{
			// A null or empty batch returns before any request is built.
			if (wantsRequiringIds == null || wantsRequiringIds.BatchObjects.Count == 0)
			{
				return;
			}

            Dictionary<string, Want> vendorIdsForWant = WantUpdateHelper.GetVendorIdsFromWants(wantsRequiringIds);

			WantsClient client = new WantsClient();
			GetWantIdsForVendorIdsRequest request = new GetWantIdsForVendorIdsRequest();
			request.apiKey = HomeBaseApp.Model.SecurityService.SecurityToken;
			request.vendorWantIds = new List<string>(vendorIdsForWant.Keys).ToArray();
            GetWantIdsForVendorIdsResponse response;
			try
			{
				response = client.GetWantIdsForVendorIds(request);

				if (response.authenticationResult != AuthenticationStatusCode.accessgranted)
				{
					throw new SoltebexServiceException(DomainModel.AuthenticationError.AccessDenied);
				}
				WantUpdateHelper updateHelper = new WantUpdateHelper(workerThread, wantsRequiringIds.TotalNumberOfObjects, processedSoFar);
				updateHelper.SetBelravelIdsForVendorIdsForDeletion(vendorIdsForWant, response.responseBody);
			}
			catch (Exception ex)
			{
				Log.Error(ex.Message, ex);
				throw;
			}
		}
    }
}
