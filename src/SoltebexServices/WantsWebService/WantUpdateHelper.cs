/*
 * Converts local Want records into the wants service's wire objects and writes the service's
 * replies back into the local store. Uploads are built by ConvertWantsToUploadables and deletions
 * by ConvertWantsToDeleteUploadables. The results arrive as WantStatus or WantIdEntry arrays,
 * which are matched back to the batch by id. Each Process and SetBelravelIds method opens one
 * transaction, saves every matched want inside it, commits once at the end and reports progress
 * per want. Outcome counts go into the inherited UploadStatistics, and session-wide counts go into
 * HomeBaseApp.Model.SessionStatistics.
 */
using System;
using HomeBase.Soltebex.Services.Wants;
using HomeBase.DataModel;
using HomeBase.DataModel.Xpo;
using HomeBase.Utilities;
using System.Collections.Generic;
using DevExpress.Xpo;
using Want = HomeBase.DataModel.Xpo.Want;

namespace HomeBase.SoltebexServices.WantsWebService
{
	public class WantUpdateHelper : AbstractUpdateHelper<Want>
	{		
		private static readonly Common.Logging.ILog log = Common.Logging.LogManager.GetLogger(typeof (WantUpdateHelper));

		#region Constructors
		/// <summary>
		/// All three arguments go straight to the base class; this class keeps no instance state of
		/// its own.
		/// </summary>
		public WantUpdateHelper(BackgroundWorkerHB workerThread, int totalToProcess, int processedSoFar) : base(workerThread, totalToProcess, processedSoFar )
		{
		}
		#endregion

		#region Convert objects from XPO objects to SOAP objects
		/// <summary>
		/// Wants without a server id are logged and left out, so the returned list can be shorter
		/// than the batch.
		/// </summary>
		public static List<Soltebex.Services.Wants.Want> ConvertWantsToUploadables(UploadBatch wantsBatchToConvert)
		{
			List<Soltebex.Services.Wants.Want> wantsBatch = new List<Soltebex.Services.Wants.Want>();

			Soltebex.Services.Wants.Want newWant;

			foreach (Want nextWant in wantsBatchToConvert.BatchObjects.Values)
			{
				newWant = new Soltebex.Services.Wants.Want();

				if (nextWant.HasBelravelItemId == false)
				{
					log.ErrorFormat("The Want with vendor id '{0}' does not have an BelravelWantId and cannot be uploaded.", nextWant.WantId);
				}
				else
				{
					newWant.wantId = (ulong)nextWant.BelravelWantId.Value;
					// The vendor id is cut to 15 characters and author, title and publisher to 750
					// before GetStringOrNull is applied; isbn, keywords and comments are not
					// trimmed.
					newWant.vendorWantId = StringUtil.Trim(nextWant.WantId, 15);
					newWant.author = StringUtil.GetStringOrNull(StringUtil.Trim(nextWant.PrimaryCreator, 750));
					newWant.title = StringUtil.GetStringOrNull(StringUtil.Trim(nextWant.PrimaryName,750));
					newWant.isbn = StringUtil.GetStringOrNull(nextWant.PrimaryIdent);
					newWant.publisherName = StringUtil.GetStringOrNull( StringUtil.Trim(nextWant.MfgName, 750));

					// Only positive years are sent, and zero, negative or missing years become
					// null. Example: a MfgYearMax of 1950 sends 1950, while 0 sends null.
					if (nextWant.MfgYearMax.HasValue && nextWant.MfgYearMax.Value > 0)
					{
						newWant.publisherYearMax = (short)nextWant.MfgYearMax.Value;
					}
					else
					{
						newWant.publisherYearMax = null;
					}
					// The Specified flag is set true in both branches, so the field is marked
					// specified even when its value is null.
					newWant.publisherYearMaxSpecified = true;

					if (nextWant.MfgYearMin.HasValue && nextWant.MfgYearMin.Value > 0)
					{
						newWant.publisherYearMin = (short)nextWant.MfgYearMin.Value;
					}
					else
					{
						newWant.publisherYearMin = null;
					}
					newWant.publisherYearMinSpecified = true;

					// Prices follow the same rule as years: only values above zero are sent, and
					// anything else becomes null.
					if (nextWant.PriceMax > 0)
					{
						newWant.priceMax = nextWant.PriceMax;
					}
					else
					{
						newWant.priceMax = null;
					}
					newWant.priceMaxSpecified = true;

					newWant.publisherCountryIso = ConvertToIso3(nextWant.MfgCountry);

					if (nextWant.PriceMin > 0)
					{
						newWant.priceMin = nextWant.PriceMin;
					}
					else
					{
						newWant.priceMin = null;
					}
					newWant.priceMinSpecified = true;

					newWant.keywords = StringUtil.GetStringOrNull(nextWant.Keywords);

					// Both true and false produce a jacket code, unlike edition and signature
					// below, which send null when their flag is false.
					newWant.jacketConditionBsa = ConvertDustJacketToBSACode(nextWant.MustHaveCover);
					// GetBSACodeForItem returns 0 when no code resolves, and 0 becomes null rather
					// than the string "0"; for example, code 40 is sent as "40".
					int bsaCode = ListingBSAConverter.GetBSACodeForItem(nextWant.BindingType);
					newWant.bindingBsa = bsaCode != 0 ? bsaCode.ToString() : null;
					newWant.editionBsa = ConvertFirstEditionToBSACode(nextWant.IsFirstEdition);
					newWant.signatureTypeBsa = ConvertSignedToBSACode(nextWant.MustHaveSignature);

					newWant.comments = StringUtil.GetStringOrNull(nextWant.PrivateNotes);

					// Runs after every field is set, so it sees the final string values.
					StringUtil.RemoveInvalidCharactersFromStrings(newWant);

					wantsBatch.Add(newWant);
				}
			}

			return wantsBatch;
		}
		#endregion
		#region Vendor & Belravel Id vendor <--> belravel id
		/// <summary>
		/// Wants whose WantId fails StringEval.HasValue are left out, and two wants with the same
		/// WantId make Dictionary.Add throw ArgumentException.
		/// </summary>
		public static Dictionary<string, Want> GetVendorIdsFromWants(UploadBatch oneBatch)
		{
			Dictionary<string, Want> ids = new Dictionary<string, Want>();

			foreach (Want nextWant in oneBatch.BatchObjects.Values)
			{
				if ( StringEval.HasValue( nextWant.WantId ) )
				{
					ids.Add(nextWant.WantId, nextWant);
				}
			}

			return ids;
		}
		#endregion

		#region Store updated data
		public void ProcessWantDeletes(UploadBatch deleteBatch, WantStatus[] deleteResults)
		{
			// A null or empty result array skips the transaction entirely, so nothing is committed
			// or purged.
			if ( (deleteResults != null) && (deleteResults.Length > 0 ))
			{
				using (HBTransaction transaction = HomeBaseApp.Model.Wants.StartTransaction())
				{
					DateTime updateTime = DateTime.Now;
					foreach (WantStatus nextWantStatus in deleteResults)
					{
						// Results are matched to batch objects by the server's wantId; a match
						// that is not a Want gives null and is skipped without a progress report.
						Want deletedWant = deleteBatch.BatchObjects[nextWantStatus.wantId] as Want;

						if (deletedWant != null)
						{
							int dbStatus = Convert.ToInt32( nextWantStatus.statusCode );

							XPOUploadableBase.BelravelUploadLastActions action = UploadHelper.GetUploadActionFromStatusCode(dbStatus);

							// Only a Deleted action counts toward the statistics; for any other
							// status the want is left untouched, but progress is still reported.
							if (action == XPOUploadableBase.BelravelUploadLastActions.Deleted)
							{
								HomeBaseApp.Model.SessionStatistics.RegisterDeletedWantOnBelravel();
								// A logically deleted want is removed from the store. Otherwise
								// the record is kept but unlinked from the server by clearing
								// BelravelWantId and stamping both update times with the same
								// updateTime.
								if (deletedWant.LogicalDelete == true)
								{
									HomeBaseApp.Model.Wants.Delete(deletedWant);
								}
								else
								{
									deletedWant.BelravelUploadLastAction = XPOUploadableBase.BelravelUploadLastActions.Deleted;
									deletedWant.BelravelUploadLastStatus = UploadHelper.GetUploadStatusFromStatusCode(dbStatus);
									deletedWant.BelravelWantId = null;
									deletedWant.TrackUpdated = updateTime;
									deletedWant.BelravelTrackUpdated = updateTime;
									deletedWant.SaveWithoutDateUpdateAndValidationCheck();
								}
								UploadStatistics.IncDeletedItems();
							}
							ReportProgress();
						}
					}

					transaction.Commit();

					HomeBaseApp.Model.Wants.PurgeDeleted();
				}
			}
		}

		/// <summary>
		/// Marks every object in the batch as a failure whatever the cause; the cast throws
		/// InvalidCastException if any batch object is not a Want.
		/// </summary>
		public void ProcessWantUpdateFailures(UploadBatch uploadBatch )
		{
			using (HBTransaction transaction = HomeBaseApp.Model.Wants.StartTransaction())
			{
				foreach (XPObject nextX in uploadBatch.BatchObjects.Values)
				{
					Want nextWant = (Want)nextX;

					nextWant.BelravelUploadLastStatus = XPOUploadableBase.BelravelUploadStates.Failure;
					UploadStatistics.IncFailedItems();
					nextWant.SaveWithoutDateUpdateAndValidationCheck();
					ReportProgress();
				}
				transaction.Commit();
			}
		}

		/// <summary>
		/// Any action other than Added, including whatever the status mapping returns for
		/// unexpected codes, is counted as an update.
		/// </summary>
		public void ProcessWantUpdates(UploadBatch updateBatch, WantStatus[] updateResults)
		{
			if ( updateResults != null )
			{
				using (HBTransaction transaction = HomeBaseApp.Model.Wants.StartTransaction())
				{
					DateTime updateTime = DateTime.Now;
					foreach (WantStatus nextWantStatus in updateResults)
					{
						Want updatedWant = updateBatch.BatchObjects[nextWantStatus.wantId] as Want;

						if (updatedWant != null)
						{
							int dbStatus = Convert.ToInt32(nextWantStatus.statusCode);

							updatedWant.BelravelUploadLastAction = UploadHelper.GetUploadActionFromStatusCode(dbStatus);
							updatedWant.BelravelUploadLastStatus = UploadHelper.GetUploadStatusFromStatusCode(dbStatus);
							updatedWant.TrackUpdated = updateTime;
							updatedWant.BelravelTrackUpdated = updateTime;

							if ( updatedWant.BelravelUploadLastAction == XPOUploadableBase.BelravelUploadLastActions.Added )
							{
								updatedWant.BelravelTrackAdded = updateTime;
								UploadStatistics.IncNewItems();
								HomeBaseApp.Model.SessionStatistics.RegisterNewWantOnBelravel();
							}
							else
							{
								UploadStatistics.IncUpdatedItems();
								HomeBaseApp.Model.SessionStatistics.RegisterEditedWantOnBelravel(updatedWant.Oid);
							}

							updatedWant.SaveWithoutDateUpdateAndValidationCheck();
							ReportProgress();
						}
					}
					transaction.Commit();
				}

				// Objects that got no result are counted as failed after the commit, and
				// SetFailedItems replaces the failed count instead of adding to it. Example: 10
				// objects and 8 results set the failed count to 2.
				if (updateBatch.BatchObjects.Count != updateResults.Length)
				{
					UploadStatistics.SetFailedItems(updateBatch.BatchObjects.Count - updateResults.Length);
				}
			}
		}

		/// <summary>
		/// Each returned id is written to its want whatever the match type, so duplicate and error
		/// entries also overwrite BelravelItemId.
		/// </summary>
		public void SetBelravelIdsForVendorIds(Dictionary<string, Want> wantIdsBatch, WantIdEntry[] belravelIdsForVendorIds)
		{
			using (HBTransaction transaction = HomeBaseApp.Model.Wants.StartTransaction())
			{
				foreach (WantIdEntry entry in belravelIdsForVendorIds)
				{
					// The Dictionary indexer throws KeyNotFoundException for a vendor id that is
					// not in the batch, so want is null only if a null was stored.
					Want want = wantIdsBatch[entry.vendorWantId];

					if (want != null)
					{
						switch (entry.matchType)
						{
							case WantIdMatchType.Item0:
								// new item
								want.BelravelUploadLastAction = XPOUploadableBase.BelravelUploadLastActions.Added;
								break;

							case WantIdMatchType.Item1:
								// previously uploaded
								want.BelravelUploadLastAction = null;

								break;

							case WantIdMatchType.Item2:
								// duplicate vendor ids!
								LogDuplicateVendorIdError(entry.vendorWantId);
								break;

							default:
								// actual error from the server
								LogFailedToGetWantIdError(entry.vendorWantId);
								break;
						}
						want.BelravelItemId = Convert.ToInt64(entry.wantId);
						// Unlike the other saves in this class, this save does not use the
						// AndValidationCheck variant.
						want.SaveWithoutDateUpdate();
						
						ReportProgress();
					}
				}
				transaction.Commit();
			}
			
		}

		public void SetBelravelIdsForVendorIdsForDeletion(Dictionary<string, Want> wantIdsBatch, WantIdEntry[] belravelIdsForVendorIds )
		{
			using (HBTransaction transaction = HomeBaseApp.Model.Wants.StartTransaction())
			{
				foreach (WantIdEntry entry in belravelIdsForVendorIds)
				{
					// Same lookup rule as above: an unknown vendor id throws instead of being
					// skipped.
					Want want = wantIdsBatch[entry.vendorWantId];
					if (want != null)
					{
						switch (entry.matchType)
						{
							case WantIdMatchType.Item0:
								// new item
								want.BelravelItemId = Convert.ToInt64(entry.wantId);
								want.SaveWithoutDateUpdateAndValidationCheck();
								break;

							case WantIdMatchType.Item1:
								// previously delete!!!
								wantIdsBatch.Remove(entry.vendorWantId);

								// if we try to delete an item that is not on the site and it is not a logical delete, clean it up!!!
								if (want.LogicalDelete == false)
								{
									DateTime trackingTime = DateTime.Now;
									want.BelravelWantId = null;
									want.BelravelUploadLastAction = null;
									want.BelravelTrackUpdated = trackingTime;
									want.TrackUpdated = trackingTime;
									want.SaveWithoutDateUpdateAndValidationCheck();
								}

								// Counted as ignored whether or not the local record was cleaned.
								// Because of the earlier Remove, callers that reuse wantIdsBatch
								// no longer see this want.
								UploadStatistics.IncIgnoredItems();
								break;

							case WantIdMatchType.Item2:
								// duplicate vendor ids!
								LogDuplicateVendorIdError(entry.vendorWantId);
								break;

							default:
								LogFailedToGetWantIdError(entry.vendorWantId);
								break;
						}
						ReportProgress();

					}
				}
				transaction.Commit();
			}
		}

		#endregion

		#region Convert objects to deletables
		/// <summary>
		/// Wants without a BelravelItemId are passed to LogMissingBelravelIdError and left out, so
		/// the id list can be shorter than the batch; each long id is cast to ulong.
		/// </summary>
		public List<ulong> ConvertWantsToDeleteUploadables(UploadBatch objectBatchToConvert)
		{
			List<ulong> wantsToUpload = new List<ulong>();
			foreach (Want nextWant in objectBatchToConvert.BatchObjects.Values)
			{
				if ( nextWant.HasBelravelItemId )
				{
					wantsToUpload.Add((ulong)nextWant.BelravelItemId.Value);
				}
				else
				{
					LogMissingBelravelIdError(nextWant);
				}
			}

			return wantsToUpload;
		}
		#endregion

		#region Log Update & Failure to Get Ids Errors
		private void LogDuplicateVendorIdError(string wantId)
		{
			log.ErrorFormat("More than 1 Want exists on the server with the same vendor want ID ({0}).  Could not obtain an BelravelWantID for this Want.", wantId);
		}

		private void LogFailedToGetWantIdError(string wantId)
		{
			log.ErrorFormat("Error occured on the server getting an BelravelWantID for the Want with vendor want ID ({0}).", wantId);
		}
		#endregion
		#region Convert attribute values to SolteBex BSA attribute values
		/// <summary>
		/// Overrides the base hook and is called here from ConvertWantsToDeleteUploadables.
		/// </summary>
		protected override void LogMissingBelravelIdError(Want uploadableObject)
		{
			log.ErrorFormat("The Want with vendor id '{0}' does not have an BelravelWantID and cannot be deleted.", uploadableObject.WantId);
		}

		private static string ConvertDustJacketToBSACode(bool dustJacket)
		{
			return dustJacket ? Convert.ToString(38) : Convert.ToString(21);
		}

		private static string ConvertFirstEditionToBSACode(bool firstEdition)
		{
			// Returns "22" when true and null otherwise; the signature converter below follows the
			// same pattern with "1".
			return firstEdition ? Convert.ToString(22) : null;
		}

		private static string ConvertSignedToBSACode(bool signed)
		{
			return signed ? Convert.ToString(1) : null;
		}

		#endregion

	}
}
