/*
 * Sends new and changed wants to the marketplace service. DoUpdateWork reports progress, then
 * looks up marketplace ids, in batches and by vendor id, only for wants that lack one. After that
 * it batches the whole collection again and sends each batch as an UpdateWants request. Each
 * batch's results are merged into one UploadableStatistics, and a running total is passed to
 * WantUpdateHelper as its progress offset. An authentication failure becomes a
 * SoltebexServiceException, and any exception is logged and rethrown, which stops the remaining
 * batches.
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
    public class SendWantUpdatesHelper : AbstractSendItemHelper<Want>
	{
        private static readonly ILog Log = LogManager.GetLogger(typeof(SendWantUpdatesHelper));
        
        public SendWantUpdatesHelper(XPCollection<Want> updatedWants)
            : base(updatedWants)
		{
		}

		protected override string GetDisplayMessage()
		{
            return DisplayMessages.WantUpdate_SendingWantAddsAndUpdates;
		}

        protected override UploadableStatistics DoUpdateWork(XPCollection<Want> updatedWants)
		{
			// Progress starts at zero with the sending message, before the id lookup begins.
			WorkerThread.ReportProgress(0, GetDisplayMessage());
			// The lookup must finish first: the batch factory keys a want by its marketplace id
			// when it has one, and the upload below is built from this same collection.
			GetExistingBelravelIdsForAllWants(updatedWants);
			return SendAllUpdatesToSolteBex(updatedWants);
		}

        /// <summary>
        /// Batches the full collection, including wants that got an id in the lookup, and sums each
        /// batch's statistics; a null batch result is skipped instead of merged.
        /// </summary>
        private UploadableStatistics SendAllUpdatesToSolteBex(XPCollection<Want> updatedWants)
		{
            WantsUploadBatchFactory factory = new WantsUploadBatchFactory();
			List<UploadBatch> uploadBatches = factory.CreateBatchesForUpload(updatedWants);
			UploadableStatistics uploadableStatistics = new UploadableStatistics();
			int numAttempts = 0;
			foreach (UploadBatch batch in uploadBatches)
			{
				if (batch.BatchObjects.Count > 0)
				{
					UploadableStatistics results = SendUpdatesToSolteBex(batch, WorkerThread, numAttempts);
					if(results != null)
					{
						uploadableStatistics.Inc(results);
					}
				}
				// The offset is deleted + failed + new + updated so far; for example, 5 new and 3
				// updated after the first batch make the second batch start at 8.
				numAttempts = uploadableStatistics.TotalDeletedItems + uploadableStatistics.TotalFailedItems + uploadableStatistics.TotalNewItems + uploadableStatistics.TotalUpdatedItems;
			}
			return uploadableStatistics;
		}


        ///<summary>
        /// We need the ids for all that we want to update.
        ///</summary>
		private void GetExistingBelravelIdsForAllWants(XPCollection<Want> wantsToUpdate)
		{
			// Only wants failing HasBelravelItemId are looked up, so wants that already hold an id
			// cost no extra service call.
			XPCollection<Want> wantsRequiringBelravelIds= new XPCollection<Want>(wantsToUpdate ,new UnaryOperator(UnaryOperatorType.Not, HasBelravelItemId));
            
            WantsUploadBatchFactory factory = new WantsUploadBatchFactory();
            List<UploadBatch> uploadBatches = factory.CreateBatchesForUpload(wantsRequiringBelravelIds);
			int numAttempts = 0;
			foreach (UploadBatch batch in uploadBatches)
			{
				if (batch.BatchObjects.Count > 0)
				{
					GetWantIdsForVendorIds(batch, WorkerThread, numAttempts);
				}
				// The lookup offset counts batch sizes, so batches of 100 and 40 start at 0 and
				// 100.
				numAttempts += batch.BatchObjects.Count;
			}
        }

        /// <summary>
        /// Looks up ids for one batch by vendor id and hands the vendor-id map and the response
        /// body to SetBelravelIdsForVendorIds; a null or empty batch returns first.
        /// </summary>
        private static void GetWantIdsForVendorIds(UploadBatch wantsRequiringIds, BackgroundWorkerHB workerThread, int processedSoFar)
        {
            if (wantsRequiringIds == null || wantsRequiringIds.BatchObjects.Count == 0)
            {
                return;
            }

            Dictionary<string, Want> vendorIdsForWant = WantUpdateHelper.GetVendorIdsFromWants(wantsRequiringIds);

            WantsClient client = new WantsClient();
            GetWantIdsForVendorIdsRequest request = new GetWantIdsForVendorIdsRequest
                {
                    apiKey = HomeBaseApp.Model.SecurityService.SecurityToken, 
                    vendorWantIds = new List<string>(vendorIdsForWant.Keys).ToArray()
                };
            GetWantIdsForVendorIdsResponse response;
            try
            {
                response = client.GetWantIdsForVendorIds(request);

                // Access denied becomes a SoltebexServiceException, which the catch below logs and
                // rethrows.
                if (response.authenticationResult != AuthenticationStatusCode.accessgranted)
                {
                    throw new SoltebexServiceException(DomainModel.AuthenticationError.AccessDenied);
                }

                WantUpdateHelper updateHelper = new WantUpdateHelper(workerThread, wantsRequiringIds.TotalNumberOfObjects, processedSoFar);
                updateHelper.SetBelravelIdsForVendorIds(vendorIdsForWant, response.responseBody);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message, ex);
                throw;
            }
        }

        /// <summary>
        /// Converts the batch to service wants, sends one UpdateWants call and returns the helper's
        /// statistics; if nothing converts, it returns zeroed statistics without contacting the
        /// service.
        /// </summary>
        private static UploadableStatistics SendUpdatesToSolteBex(UploadBatch allUpdates, BackgroundWorkerHB workerThread, int processedSoFar)
        {
            List<Soltebex.Services.Wants.Want> changedWants = WantUpdateHelper.ConvertWantsToUploadables(allUpdates);

            if (changedWants == null || changedWants.Count == 0)
            {
                return new UploadableStatistics();
            }

            WantsClient client = new WantsClient();
            UpdateWantsRequest request = new UpdateWantsRequest
                {
                    apiKey = HomeBaseApp.Model.SecurityService.SecurityToken,
                    wants = changedWants.ToArray()
                };
            UpdateWantsResponse response;
            
            // The helper is created before the call with the worker thread, the batch total and
            // the offset from earlier batches.
            WantUpdateHelper updateHelper = new WantUpdateHelper(workerThread, allUpdates.TotalNumberOfObjects, processedSoFar);
            try
            {
                response = client.UpdateWants(request);

                if (response.authenticationResult != AuthenticationStatusCode.accessgranted)
                {
                    throw new SoltebexServiceException(DomainModel.AuthenticationError.AccessDenied);
                }
                // Only a succeeded result is matched want by want; any other result hands the
                // whole batch to ProcessWantUpdateFailures.
                if (response.serviceResult == ServiceResultStatusCode.succeeded)
                {
                    WantStatus[] results = response.responseBody;
                    updateHelper.ProcessWantUpdates(allUpdates, results);
                }
                else
                {
                    updateHelper.ProcessWantUpdateFailures(allUpdates);
                }
                return updateHelper.UploadStatistics;
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message, ex);
                throw;
            }
        }
    }
}
