/*
 * Builds one HomeBase2WantRecord from one Want, copying its text fields, passing the price range
 * through FixDecimalSeperator and turning the requirement flags into strings. The found state
 * drives both the readable status ("Found" or "Pending") and the transaction type, and each call
 * bumps one of two counters. Those counters are never reset in this class, so they total every
 * want converted by the same instance.
 */
using HomeBase.Conversion.Export.Formats;
using HomeBase.DataModel.Xpo;
using HomeBase.DomainModel;

namespace HomeBase.Conversion.Export.Converters
{
    public class HomeBase2WantRecordConverter : AbstractRecordConverter<Want, HomeBase2WantRecord>
    {
        /// <summary>
        /// Cumulative across conversions; read after the export to get the add and delete counts.
        /// </summary>
        private int _totalAdds = 0;
        private int _totalDeletes = 0;

        public int TotalAdds
        {
            get { return _totalAdds; }
        }

        public int TotalDeletes
        {
            get { return _totalDeletes; }
        }

        protected override HomeBase2WantRecord ConvertRecord(Want want)
        {
            HomeBase2WantRecord retWantRecord = new HomeBase2WantRecord();

            retWantRecord.Author = want.PrimaryCreator;
            retWantRecord.ClientId = want.ClientID;
            retWantRecord.Comments = want.PrivateNotes;
            // These flags carry the value's ToString text rather than a single-letter code, unlike
            // the listing record's flags.
            retWantRecord.DustJacketFlag = want.MustHaveCover.ToString();
            retWantRecord.FirstEditionFlag = want.IsFirstEdition.ToString();
            retWantRecord.Keywords = want.Keywords;
            retWantRecord.MaxPrice = FixDecimalSeperator(want.PriceMax.ToString());
            retWantRecord.MinPrice = FixDecimalSeperator(want.PriceMin.ToString());
            retWantRecord.Publisher = want.MfgName;
            retWantRecord.SignedFlag = want.MustHaveSignature.ToString();
            retWantRecord.Status = want.IsWantFound ? "Found" : "Pending";
            retWantRecord.Title = want.PrimaryName;
            retWantRecord.WantId = want.WantId;

            // Called exactly once per want, so the two totals together equal the number of wants
            // converted.
            SetExportStatusTransaction(retWantRecord, want);
            SetExportBindingFlag(retWantRecord, want);

            return retWantRecord;
        }

        /// <summary>
        /// Resolves the binding code like the listing converter: mapped code first, then own code,
        /// else NO_BINDING, which leaves the flag unset.
        /// </summary>
        private static void SetExportBindingFlag(HomeBase2WantRecord oneRecord, Want oneWant)
        {
            BelravelBSACodes code = BelravelBSACodes.NO_BINDING;
            if (oneWant.BindingType != null)
            {
                if (oneWant.BindingType.Mapping != null && oneWant.BindingType.Mapping.ItemBelravelCode.HasValue)
                {
                    code = (BelravelBSACodes)oneWant.BindingType.Mapping.ItemBelravelCode.Value;
                }
                else if (oneWant.BindingType.ItemBelravelCode.HasValue)
                {
                    code = (BelravelBSACodes)oneWant.BindingType.ItemBelravelCode.Value;
                }
            }

            if (BelravelBSACodes.HARDCOVER == code)
            {
                oneRecord.BindingFlag = "H";
            }
            else if (BelravelBSACodes.SOFT_COVER == code)
            {
                oneRecord.BindingFlag = "S";
            }
        }

        private void SetExportStatusTransaction(HomeBase2WantRecord oneRecord, Want oneWant)
        {
            // A found want is sent as a delete ("D") and a pending one as an add ("A"), the
            // reverse sense of the bool.
            if (oneWant.IsWantFound)
            {
                oneRecord.TransactionType = "D";
                _totalDeletes++;
            }
            else
            {
                oneRecord.TransactionType = "A";
                _totalAdds++;
            }
        }


    }
}
