/*
 * Turns the listings in an upload batch into web-service records, either full inventory records
 * for an update or inventory-id strings for a delete. After the service replies, it writes each
 * listing's outcome back in one transaction. The conversion methods trim every text field to a
 * fixed length and pass coded fields through ListingBSAConverter. SetUpdateResults and
 * SetDeleteResults run once per batch after the call. They send each listing down a success or
 * failure path, report progress after each listing, and count outcomes in the inherited
 * UploadStatistics, which the sending code returns as the batch result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DevExpress.Xpo;
using HomeBase.DataModel;
using HomeBase.DataModel.Xpo;
using HomeBase.Utilities;
using HomeBase.Events;
using HomeBase.Soltebex.Services.Inventory;

using Common.Logging;
using System.ComponentModel;
using HomeBase.ResourceFiles;
using Listing = HomeBase.DataModel.Xpo.Listing;
using InventoryListing = HomeBase.Soltebex.Services.Inventory.Listing;

namespace HomeBase.SoltebexServices.ListingsWebService
{
    /// <summary>
    /// One instance is created per batch, so its UploadStatistics holds only that batch's counts.
    /// </summary>
    public class ListingUpdateHelper : AbstractUpdateHelper<Listing>
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(ListingUpdateHelper));

        /// <summary>
        /// The worker, batch total and processedSoFar go straight to the base class. Callers pass
        /// the count of objects in earlier batches as processedSoFar, so progress runs on across
        /// batches rather than restarting at zero.
        /// </summary>
        public ListingUpdateHelper(BackgroundWorkerHB workerThread, int totalToProcess, int processedSoFar)
            : base(workerThread, totalToProcess, processedSoFar)
        { }

        /// <summary>
        /// Builds one InventoryListing for every object in the batch, in the order the dictionary's
        /// Values yield them. The method never returns null, and an empty batch gives an empty
        /// list, which SendUpdatesToSolteBex treats as nothing to send.
        /// </summary>
        public static List<InventoryListing> ConvertListingsToUploadables(UploadBatch listingsBatchToConvert)
        {
            List<InventoryListing> uploadableItems = new List<InventoryListing>();
            foreach (Listing currentListing in listingsBatchToConvert.BatchObjects.Values)
            {
                InventoryListing currentConvertedListing = new InventoryListing();
                currentConvertedListing.vendorListingId = currentListing.InventoryId;
                currentConvertedListing.quantity = currentListing.Quantity.ToString();
                currentConvertedListing.price = currentListing.Price;
                int bsaCode = ListingBSAConverter.GetBSACodeForItem(currentListing.ListingType);
                // A code of 0 from the converter goes out as null rather than the text "0".
                currentConvertedListing.listingTypeCode = bsaCode == 0 ? null : bsaCode.ToString();
                currentConvertedListing.languageIso3 = ConvertToIso3(currentListing.Language);
                currentConvertedListing.isbn = currentListing.PrimaryIdent.GetStringOrNull();
                currentConvertedListing.title = StringUtil.Trim(currentListing.PrimaryName, 750).GetStringOrNull();
                currentConvertedListing.author = StringUtil.Trim(currentListing.PrimaryCreator, 750).GetStringOrNull();
                currentConvertedListing.illustrator = StringUtil.Trim(currentListing.Illustrator, 255).GetStringOrNull();
                currentConvertedListing.publisherName = StringUtil.Trim(currentListing.MfgName, 750).GetStringOrNull();
                currentConvertedListing.publisherLocation = StringUtil.Trim(currentListing.MfgPlace, 750).GetStringOrNull();
                // A missing, zero or negative MfgYear becomes null, so 0 is never sent as a year.
                // The Specified flag on the next line is set to true whether or not a year was
                // found.
                currentConvertedListing.yearOfPublication = currentListing.MfgYear.HasValue && currentListing.MfgYear > 0 ? (short)currentListing.MfgYear.Value : (short?)null;
                currentConvertedListing.yearOfPublicationSpecified = true;
                // GetWeightText joins the number and the units, so weight 2 with units "lb" gives
                // "2 lb", which is then cut to at most 40 characters.
                currentConvertedListing.weight = StringUtil.Trim(GetWeightText(currentListing), 40).GetStringOrNull();
                // Description, subject, volume and synopsis are only trimmed and skip
                // GetStringOrNull, unlike the other text fields around them.
                currentConvertedListing.description = StringUtil.Trim(currentListing.Description, 4000);
                currentConvertedListing.subject = StringUtil.Trim(currentListing.Keywords, 2000);
                currentConvertedListing.categories = CreateListOfCategories(currentListing.Categories);
                // Each coded field below is followed by its Specified flag, which is set to true
                // unconditionally, and then by a free-text companion trimmed to its own limit.
                currentConvertedListing.signatureTypeBsaCode = ListingBSAConverter.GetSignatureTypeCode(currentListing.SignatureType);
                currentConvertedListing.signatureTypeBsaCodeSpecified = true;
                currentConvertedListing.signatureTypeText = StringUtil.Trim(currentListing.SignatureTypeText, 30).GetStringOrNull();
                currentConvertedListing.jacketConditionBsaCode = ListingBSAConverter.GetJacketConditionCode(currentListing.CoverCondition);
                currentConvertedListing.jacketConditionBsaCodeSpecified = true;
                currentConvertedListing.jacketConditionText = StringUtil.Trim(currentListing.CoverConditionText, 30).GetStringOrNull();
                currentConvertedListing.itemConditionBsaCode = ListingBSAConverter.GetItemConditionCode(currentListing.ItemCondition);
                currentConvertedListing.itemConditionBsaCodeSpecified = true;
                currentConvertedListing.itemConditionText = StringUtil.Trim(currentListing.ItemConditionText, 30).GetStringOrNull();
                currentConvertedListing.printingBsaCode = ListingBSAConverter.GetPrintingCode(currentListing.Printing);
                currentConvertedListing.printingBsaCodeSpecified = true;
                currentConvertedListing.printingText = StringUtil.Trim(currentListing.PrintingText, 20).GetStringOrNull();
                currentConvertedListing.editionBsaCode = ListingBSAConverter.GetEditionCode(currentListing.Edition);
                currentConvertedListing.editionBsaCodeSpecified = true;
                currentConvertedListing.editionText = StringUtil.Trim(currentListing.EditionText, 40).GetStringOrNull();
                currentConvertedListing.bindingBsaCode = ListingBSAConverter.GetBindingCode(currentListing.BindingType);
                currentConvertedListing.bindingBsaCodeSpecified = true;
                currentConvertedListing.bindingText = StringUtil.Trim(currentListing.BindingTypeText, 30).GetStringOrNull();
                currentConvertedListing.volume = StringUtil.Trim(currentListing.Volume, 50);
                // A listing with no Size sends null. Otherwise its Label is sent, trimmed to 50
                // characters.
                currentConvertedListing.size = currentListing.Size != null ? StringUtil.Trim(currentListing.Size.Label, 50) : null;
                currentConvertedListing.synopsis = StringUtil.Trim(currentListing.Synopsis, 255);
                currentConvertedListing.vendorCatalogs = CreateListOfLookupItems(currentListing.Catalogs);
                // This runs after every field is set, so it sees the trimmed final values of the
                // whole record.
                StringUtil.RemoveInvalidCharactersFromStrings(currentConvertedListing);
                uploadableItems.Add(currentConvertedListing);
            }

            return uploadableItems;
        }

        /// <summary>
        /// Only listings with an InventoryId make it into the delete request. The rest are logged
        /// and left out, so the list can be shorter than the batch. If no listing has an id, the
        /// list is empty and no request is sent.
        /// </summary>
        public List<string> ConvertListingsToDeleteUploadables(UploadBatch objectBatchToConvert)
        {
            List<string> uploadableItems = new List<string>();
            foreach (Listing currentListing in objectBatchToConvert.BatchObjects.Values)
            {
                if (currentListing.InventoryId.HasValue())
                {
                    uploadableItems.Add(currentListing.InventoryId);
                }
                else
                {
                    LogMissingBelravelIdError(currentListing);
                }
            }

            return uploadableItems;
        }

        /// <summary>
        /// Writes one error entry giving the batch size and every InventoryId in it. Each batch
        /// object is cast to Listing, so the batch must hold only listings.
        /// </summary>
        public static void LogFailedUploadDetails(UploadBatch batch)
        {
            IEnumerable<string> allLocalIds = from p in batch.BatchObjects.Values
                                              select ((Listing) p).InventoryId;
            StringBuilder failedInvenotryLogMessage = new StringBuilder();
            failedInvenotryLogMessage.AppendFormat("The upload of {0} records failed.  The Inventory IDs of the failed records are:", batch.BatchObjects.Count);
            failedInvenotryLogMessage.AppendLine();
            failedInvenotryLogMessage.AppendFormat("[{0}]", StringUtil.CombineValues(allLocalIds.ToArray()));

            Log.Error(failedInvenotryLogMessage.ToString());
        }

        /// <summary>
        /// Builds the weight text from its two parts. Weight 1.5 with no units gives "1.5". Weight
        /// 0 with units "kg" gives "kg", with no leading space. Neither part set gives an empty
        /// string.
        /// </summary>
        private static string GetWeightText(Listing listing)
        {
            StringBuilder weightText = new StringBuilder();
            if (listing.Weight > 0)
            {
                weightText.Append(listing.Weight.ToString());
            }
            if (listing.WeightUnitsText.HasValue())
            {
                if (weightText.Length > 0)
                {
                    weightText.AppendFormat(" {0}", listing.WeightUnitsText);
                }
                else
                {
                    weightText.Append(listing.WeightUnitsText);
                }
            }
            return weightText.ToString();
        }


        /// <summary>
        /// Every listing in the batch is saved in one transaction with one shared timestamp, and
        /// the commit comes only after the loop. This walks every object in the batch, including
        /// any that ConvertListingsToDeleteUploadables left out of the request for lacking an
        /// InventoryId.
        /// </summary>
        public void SetDeleteResults(UploadBatch uploadBatch, ServiceResultStatusCode resultStatus)
        {
            using (HBTransaction listingsTransaction = HomeBaseApp.Model.Listings.StartTransaction())
            {
                DateTime updateDate = DateTime.Now;
                foreach (Listing oneListing in uploadBatch.BatchObjects.Values)
                {
                    // Any status other than succeeded sends the listing down the failure path.
                    if (resultStatus == ServiceResultStatusCode.succeeded)
                    {
                        ProcessSuccesfulDelete(oneListing, updateDate);
                    }
                    else
                    {
                        // The failure path is shared with updates. It sets only the status and
                        // leaves BelravelUploadLastAction and the timestamps as they were.
                        ProcessFailedUpdate(oneListing);
                    }
                    ReportProgress();
                }
                listingsTransaction.Commit();
            }
        }

        /// <summary>
        /// Both branches register the delete in the session statistics and count it as deleted. A
        /// logically deleted listing is removed locally. Any other listing is kept and marked
        /// Deleted with status Success.
        /// </summary>
        private void ProcessSuccesfulDelete(Listing oneListing, DateTime updateDate)
        {
            HomeBaseApp.Model.SessionStatistics.RegisterDeletedListingOnBelravel();
            if (oneListing.LogicalDelete)
            {
                HomeBaseApp.Model.Listings.Delete(oneListing);
            }
            else
            {
                oneListing.BelravelUploadLastAction = XPOUploadableBase.BelravelUploadLastActions.Deleted;
                oneListing.BelravelUploadLastStatus = XPOUploadableBase.BelravelUploadStates.Success;
                // Both timestamps are set here by hand, just before the save call named
                // SaveWithoutDateUpdateAndValidationCheck.
                oneListing.TrackUpdated = updateDate;
                oneListing.BelravelTrackUpdated = updateDate;
                oneListing.SaveWithoutDateUpdateAndValidationCheck();
            }
            UploadStatistics.IncDeletedItems();
        }

        /// <summary>
        /// Follows the same transaction, timestamp and progress pattern as SetDeleteResults, but
        /// takes the update path on success.
        /// </summary>
        public void SetUpdateResults(UploadBatch uploadBatch, ServiceResultStatusCode resultStatus)
        {
            using (HBTransaction listingsTransaction = HomeBaseApp.Model.Listings.StartTransaction())
            {
                DateTime updateDate = DateTime.Now;
                foreach (Listing oneListing in uploadBatch.BatchObjects.Values)
                {
                    if (resultStatus == ServiceResultStatusCode.succeeded)
                    {
                        ProcessSuccessfulUpdate(oneListing, updateDate);
                    }
                    else
                    {
                        ProcessFailedUpdate(oneListing);
                    }
                    ReportProgress();
                }
                listingsTransaction.Commit();
            }
        }

        /// <summary>
        /// The status is set to Failure before the save, and the failure is counted whether or not
        /// the save succeeds.
        /// </summary>
        private void ProcessFailedUpdate(Listing oneListing)
        {
            oneListing.BelravelUploadLastStatus = XPOUploadableBase.BelravelUploadStates.Failure;
            UploadStatistics.IncFailedItems();
            oneListing.SaveWithoutDateUpdateAndValidationCheck();
        }

        /// <summary>
        /// A null last action means the listing has never been sent. It is then recorded as Added,
        /// and BelravelTrackAdded is set. Any other last action, including Deleted, is treated as
        /// an edit.
        /// </summary>
        private void ProcessSuccessfulUpdate(Listing oneListing, DateTime updateDate)
        {
            if (oneListing.BelravelUploadLastAction == null)
            {
                HomeBaseApp.Model.SessionStatistics.RegisterNewListingOnBelravel();
                oneListing.BelravelUploadLastAction = XPOUploadableBase.BelravelUploadLastActions.Added;
                oneListing.BelravelUploadLastStatus = XPOUploadableBase.BelravelUploadStates.Success;
                oneListing.BelravelTrackAdded = updateDate;
                oneListing.BelravelTrackUpdated = updateDate;
                oneListing.TrackUpdated = updateDate;
                oneListing.SaveWithoutDateUpdateAndValidationCheck();
                UploadStatistics.IncNewItems();
            }
            else
            {
                // Edits are registered by Oid, while new listings are only counted.
                HomeBaseApp.Model.SessionStatistics.RegisterEditedListingOnBelravel(oneListing.Oid);
                oneListing.BelravelUploadLastAction = XPOUploadableBase.BelravelUploadLastActions.Updated;
                oneListing.BelravelUploadLastStatus = XPOUploadableBase.BelravelUploadStates.Success;
                oneListing.BelravelTrackUpdated = updateDate;
                oneListing.TrackUpdated = updateDate;
                oneListing.SaveWithoutDateUpdateAndValidationCheck();
                UploadStatistics.IncUpdatedItems();
            }
        }

        /// <summary>
        /// Categories without an BELRAVEL code are skipped; a null set gives an empty array.
        /// </summary>
        private static string[] CreateListOfCategories(ListItemSet lookupItems)
        {
            List<string> listOfBelravelCodes = new List<string>();
            if (lookupItems != null)
            {
                foreach (LookupListItem oneItem in Enumerable.Select(lookupItems, p => p.Item))
                {
                    if (oneItem.ItemBelravelCode != null)
                    {
                        // Each code goes out as its decimal text, in the order the set enumerates.
                        listOfBelravelCodes.Add(oneItem.ItemBelravelCode.ToString());
                    }
                }
            }
            return listOfBelravelCodes.ToArray();
        }

        /// <summary>
        /// Catalogs are sent by Label, not by code. No entry is skipped here, so every item in the
        /// set adds one string, and a null set gives an empty array.
        /// </summary>
        private static string[] CreateListOfLookupItems(ListItemSet lookupItems)
        {
            List<string> listOfText = new List<string>();
            if (lookupItems != null)
            {
                foreach (LookupListItem oneItem in Enumerable.Select(lookupItems, p => p.Item))
                {
                    listOfText.Add(oneItem.Label);
                }
            }
            return listOfText.ToArray();
        }

        /// <summary>
        /// Called from ConvertListingsToDeleteUploadables when a listing has no InventoryId, so the
        /// logged id is that empty or null InventoryId.
        /// </summary>
        protected override void LogMissingBelravelIdError(Listing uploadableObject)
        {
            Log.ErrorFormat("The Listing with vendor id '{0}' does not have an BelravelListingID and cannot be deleted.", uploadableObject.InventoryId);
        }


    }
}
