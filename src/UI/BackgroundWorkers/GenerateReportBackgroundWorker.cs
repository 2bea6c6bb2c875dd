#region

using DevExpress.XtraReports.UI;
using HomeBase.ResourceFiles;

#endregion

namespace HomeBase.UI.BackgroundWorkers
{
    /// <summary>
    /// Background worker specific to generating and presenting a report from the background.
    /// </summary>
    public class GenerateReportBackgroundWorker : BackgroundMarqueeWorker
    {
        /// <summary>
        /// Pass the XtraReport to DoWorkInBackground. The caller stays blocked behind the marquee
        /// dialog until the document is built.
        /// </summary>
        public GenerateReportBackgroundWorker()
            : base(
                DisplayMessages.Status_GeneratingReport,
                DisplayMessages.Status_Loading_PleaseWait,
                GenerateReportInBackground)
        {
        }

        /// <summary>
        /// Background generate report.
        /// </summary>
        /// <param name="worker">The background worker.</param>
        /// <param name="param">The xtra report used for generating the report</param>
        private static void GenerateReportInBackground(IBackgroundWorker worker, object param)
        {
            // A param that is not an XtraReport throws an InvalidCastException here; null is
            // passed through and skipped.
            var report = (XtraReport) param;

            if (report != null)
            {
                //generate the document
                report.CreateDocument();
            }
        }
    }
}
