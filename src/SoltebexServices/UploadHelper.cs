/*
 * Translates the integer status codes returned by the upload web service into the upload state and
 * last-action enums on XPOUploadableBase. Codes 0 to 3 map to Unchanged, Added, Updated and
 * Deleted, and 4 maps to Failed.
 */
using HomeBase.DataModel.Xpo;

namespace HomeBase.SoltebexServices
{
    public class UploadHelper
    {
        public const int MAX_PER_UPLOAD = 100;

        #region BelravelSc returning type

        //this is because the BelravelSc web service returns the HomeBase class BELRAVELActionStatusCode, not enum/strings
        //http://ws.bookcloud.soltebex.com/documentation/default.aspx?document=software/appendices/appendix_a_upload_download.htm
        private const int UNCHANGED = 0;
        /// <summary>
        /// These values must match the service's numbering; changing any of them shifts how every
        /// returned code is mapped.
        /// </summary>
        private const int ADDED = 1;
        private const int UPDATED = 2;
        private const int DELETED = 3;
        private const int UNSUCCESSFUL = 4;

        #endregion

        /// <summary>
        /// Only code 4 yields Failure; 0 (unchanged), the other known codes and any unknown code
        /// such as 7 all yield Success.
        /// </summary>
        public static XPOUploadableBase.BelravelUploadStates GetUploadStatusFromStatusCode(int belravelStatusCode)
        {
            //Unchanged is commonly returned by SolteBex, so just ignore it
            //http://ws.bookcloud.soltebex.com/documentation/default.aspx?document=software/appendices/appendix_a_upload_download.htm
            if (belravelStatusCode == UNSUCCESSFUL)
            {
                return XPOUploadableBase.BelravelUploadStates.Failure;
            }
            
            return XPOUploadableBase.BelravelUploadStates.Success;
        }

        /// <summary>
        /// Each known code maps to its own action; code 4 and every unrecognised code fall through
        /// to Failed.
        /// </summary>
        public static XPOUploadableBase.BelravelUploadLastActions GetUploadActionFromStatusCode(int belravelStatusCode)
        {
            switch (belravelStatusCode)
            {
                case UNCHANGED:
                    return XPOUploadableBase.BelravelUploadLastActions.Unchanged;
                case ADDED:
                    return XPOUploadableBase.BelravelUploadLastActions.Added;
                case UPDATED:
                    return XPOUploadableBase.BelravelUploadLastActions.Updated;
                case DELETED:
                    return XPOUploadableBase.BelravelUploadLastActions.Deleted;
                case UNSUCCESSFUL:
                    return XPOUploadableBase.BelravelUploadLastActions.Failed;
                default:
                    // An unknown code such as 9 is recorded as Failed here, although
                    // GetUploadStatusFromStatusCode reports Success for it.
                    return XPOUploadableBase.BelravelUploadLastActions.Failed;
            }
        }
    }
}
