/*
 * Sets up the two-phase upload for listings: it loads every listing awaiting upload, supplies the
 * messages and timer text, and creates listing-specific send helpers. It also defines which
 * listings are sent as deletions instead of updates.
 */
using Common.Logging;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using HomeBase.DataModel.Xpo;
using HomeBase.DomainModel;
using HomeBase.ResourceFiles;

namespace HomeBase.SoltebexServices.ListingsWebService
{
    public class ListingServiceHelper: AbstractServiceHelper<Listing>
    {
        public ListingServiceHelper()
            : base(HomeBaseApp.Model.Listings.GetAllListingUpdates())
        {
            // Assigns the logger shared by the base class for listings, which the base uses to log
            // a failed upload.
            log = LogManager.GetLogger(typeof (ListingServiceHelper));
        }


        protected override string GetMessageTitle()
        {
            return DisplayMessages.ListingsUpdate_UpdatingListings;
        }

        protected override string GetMessageText()
        {
            return DisplayMessages.ListingsUpdate_SendingUpdatesToBelravel;
        }

        protected override string GetLogTimerText()
        {
            return "Updating Listings with Soltebex";
        }

        protected override string GetUploadResultMessage(UploadableStatistics uploadStatistics)
        {
            // The no-listings message appears only when nothing was queued and nothing was sent;
            // otherwise the counts of new, updated, deleted and failed items are shown.
            if (_numberToSendForProcessing == uploadStatistics.TotalSentForProcessing
                && uploadStatistics.TotalSentForProcessing == 0)
            {
                return DisplayMessages.ListingsUpdate_NoListingsSent;
            }
            return string.Format(DisplayMessages.ListingsUpdate_Completed,
                                 uploadStatistics.TotalNewItems,
                                 uploadStatistics.TotalUpdatedItems,
                                 uploadStatistics.TotalDeletedItems,
                                 uploadStatistics.TotalFailedItems);
        }

        protected override ISendItemHelper CreateUpdateHelper(XPCollection<Listing> updates)
        {
            return new SendListingUpdatesHelper(updates);
        }

        protected override ISendItemHelper CreateDeleteHelper(XPCollection<Listing> deletes)
        {
            return new SendListingDeletesHelper(deletes);
        }

        protected override CriteriaOperator CreateDeleteCriteria()
        {
            // A listing marked as logically deleted or with a quantity of zero or less, such as
            // quantity 0, goes to the delete phase; all others are sent as updates.
            return CriteriaOperator.Or(new BinaryOperator("LogicalDelete", true),
                                       new BinaryOperator("Quantity", 0, BinaryOperatorType.LessOrEqual));
        }
    }
}
