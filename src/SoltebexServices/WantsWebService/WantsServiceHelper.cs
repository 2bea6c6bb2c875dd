/*
 * Supplies the want-specific parts of the generic service helper: the wants to sync, the title,
 * message and log texts, the result summary and the helpers for each set. CreateDeleteCriteria
 * selects wants that are logically deleted or found. CreateUpdateHelper and CreateDeleteHelper
 * return SendWantUpdatesHelper and SendWantDeletesHelper for the collections they are given.
 */
using System.Windows.Forms;
using Common.Logging;
using HomeBase.DataModel.Xpo;
using HomeBase.ResourceFiles;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;

namespace HomeBase.SoltebexServices.WantsWebService
{
    public class WantsServiceHelper : AbstractServiceHelper<Want>
	{
		public WantsServiceHelper()
			: base(HomeBaseApp.Model.Wants.GetAllWantUpdates())
		{
            // log is a static field of the base type, so this assignment replaces the logger for
            // every AbstractServiceHelper<Want> instance.
            AbstractServiceHelper<Want>.log = LogManager.GetLogger(typeof(WantsServiceHelper));
		}

		protected override string GetMessageTitle()
		{
            return DisplayMessages.WantUpdate_Title;
		}

		protected override string GetMessageText()
		{
            return DisplayMessages.WantUpdate_SendingToSolteBex;
		}

        protected override string GetLogTimerText()
        {
            return "Updating wants with Soltebex";
        }

		protected override string GetUploadResultMessage(UploadableStatistics uploadStatistics)
		{
			// The arguments fill the format in the order new, updated, deleted, failed.
			return string.Format(DisplayMessages.ListingsUpdate_Completed, uploadStatistics.TotalNewItems, uploadStatistics.TotalUpdatedItems, uploadStatistics.TotalDeletedItems, uploadStatistics.TotalFailedItems);
		}

        protected override ISendItemHelper CreateUpdateHelper(XPCollection<Want> updates)
		{
			return new SendWantUpdatesHelper(updates);
		}

        protected override ISendItemHelper CreateDeleteHelper(XPCollection<Want> deletes)
		{
			return new SendWantDeletesHelper(deletes);
		}
#region Criteria

		protected override CriteriaOperator CreateDeleteCriteria()
		{
			return CriteriaOperator.Or(
				new BinaryOperator("LogicalDelete", true, BinaryOperatorType.Equal),
                new BinaryOperator("IsWantFound", true, BinaryOperatorType.Equal));
		}
#endregion
	}
}
