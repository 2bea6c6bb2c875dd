/*
 * Reads listing records keyed by four-letter field codes, collects six attribute fields into value
 * lists, treats BCAT as the catalog field and filters out near-empty records.
 */
using HomeBase.Utilities;

namespace HomeBase.Conversion.Import.Readers.Listings
{
    public class HomeBase2FileReader : VerticalFileReader
    {
        #region Constructors

        public HomeBase2FileReader() : base("BOOS", "BOOE") { }
        #endregion

        protected override void StoreBSAValues(ImportRecord oneRecord)
        {
            AddBSAValue(Editions, oneRecord["EDNT"]);
            AddBSAValue(SignedList, oneRecord["SGNT"]);
            AddBSAValue(JacketConditions, oneRecord["JCKC"]);
            AddBSAValue(BookConditions, oneRecord["BOOC"]);
            AddBSAValue(LocationList, oneRecord["LOCA"]);
            AddBSAValue(Bindings, oneRecord["BNDC"]);
        }

        protected override bool IsCatalogField(string key)
        {
            return StringEval.IsEqual(key, "BCAT");
        }

        protected override bool IsRecordValid(ImportRecord oneRecord)
        {
            // A record is kept if any of BOOK, ANAM or TNAM is non-null, or if ISBN alone is
            // non-null; with all four null it is rejected.
            return !(oneRecord["BOOK"] == null && oneRecord["ANAM"] == null && oneRecord["TNAM"] == null) || oneRecord["ISBN"] != null;
        }
    }
}
