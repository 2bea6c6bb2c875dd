/*
 * Turns one import record into one saved Want. It settles the want ID first, either the supplied
 * one or a newly generated one, and deletes any existing want with that ID. It then fills a new
 * want from the WantFields-keyed values. Text is cut to the length limits, and yes/no style values
 * are read by GetBoolValue. Binding codes are resolved to BindingList entries.
 */
using System;
using HomeBase.DataModel.Xpo;
using HomeBase.DomainModel;
using HomeBase.ResourceFiles;
using HomeBase.Utilities;

namespace HomeBase.Conversion.Import.Converters.Wants
{
    /// <summary>
    /// Imports wants from records keyed by WantFields names. A want whose ID already exists
    /// replaces the old one; a record without an ID gets a generated one.
    /// </summary>
    public class WantConverter : RecordConverter
    {
        /// <summary>
        /// LIMIT_WANTID bounds the ID; LIMIT_TEXT bounds author, title and publisher.
        /// </summary>
        private const int LIMIT_WANTID = 40;
        private const int LIMIT_TEXT = 750;
        private const double LIMIT_PRICE = 99999999.99;

        protected override void DoRecordPurge()
        {
            log.Debug("Purging Wants");
            // Removes every want in the model, not only those from this file.
            HomeBaseApp.Model.Wants.PurgeAllWants();
        }

        protected override void RegisterImportedCount(int count)
        {
            HomeBaseApp.Model.ImportStatistics.RegisterImportedWants(count);
        }

        protected override string GetItemIdFromRecord(ImportRecord oneRecord)
        {
            return oneRecord[WantFields.WantID.ToString()];
        }

        protected override void ConvertOneRow(ImportRecord oneRecord)
        {
            // The ID is limited before it is checked, so the limited value is what gets
            // registered, looked up and stored.
            string wantId = StringUtil.Trim(GetItemIdFromRecord(oneRecord), LIMIT_WANTID);
            if (StringEval.HasValue(wantId))
            {
                // A supplied ID is registered with the want model. Only records without an ID draw
                // the next generated one.
                HomeBaseApp.Model.Wants.RegisterVendorID(wantId);
            }
            else
            {
                wantId = HomeBaseApp.Model.Wants.GetNextAutoIncVendorID().ToString();
                HomeBaseApp.Model.ImportStatistics.RegisterWantLogMessage(wantId, String.Format(DisplayMessages.Import_GeneratedNewWantId, wantId));
            }
            // An existing want is deleted and a new one created rather than updated, so no field
            // of the old want survives the import.
            Want want = HomeBaseApp.Model.Wants.GetWantByWantID(wantId);
            if (want != null)
            {
                want.Delete();
                HomeBaseApp.Model.ImportStatistics.RegisterWantLogMessage(wantId, String.Format(DisplayMessages.Import_ExistingWantIdFound, wantId));
            }
            want = HomeBaseApp.Model.Wants.CreateNew();
            want.WantId = wantId;
            // Every imported want gets BelravelInclude set to true.
            want.BelravelInclude = true;

            // An unmatched or empty product type falls back to the default listing type instead of
            // null.
            want.ListingType = GetLookupListItem(HomeBaseApp.Model.Lists.ListingTypeList, oneRecord[WantFields.ProductType.ToString()]) ?? HomeBaseApp.Model.Lists.DefaultListingType;
            want.PrimaryCreator = StringUtil.Trim(oneRecord[WantFields.Author.ToString()], LIMIT_TEXT);
            want.PrimaryName = StringUtil.Trim(oneRecord[WantFields.Title.ToString()], LIMIT_TEXT);
            // The ISBN is cleaned before the length limit of 15 is applied.
            want.PrimaryIdent = StringUtil.Trim(StringUtil.CleanIsbnString(oneRecord[WantFields.ISBN.ToString()]), 15);
            want.MfgName = StringUtil.Trim(oneRecord[WantFields.Publisher.ToString()], LIMIT_TEXT);
            want.Client = HomeBaseApp.Model.Clients.GetClientByClientID(oneRecord[WantFields.ClientID.ToString()]);
            want.IsWantFound = IsFound(oneRecord[WantFields.Status.ToString()]);
            want.IsFirstEdition = GetBoolValue(oneRecord[WantFields.FirstEdition.ToString()]);
            want.MustHaveSignature = GetBoolValue(oneRecord[WantFields.Signed.ToString()]);
            want.MustHaveCover = GetBoolValue(oneRecord[WantFields.DustJacket.ToString()]);
            // Private notes are the only text field stored without a length limit.
            want.PrivateNotes = oneRecord[WantFields.Comment.ToString()];
            want.Keywords = StringUtil.Trim(oneRecord[WantFields.Keywords.ToString()], 2000);
            // The price limit is passed to GetDoubleValue for both ends of the price range.
            want.PriceMin = GetDoubleValue(oneRecord[WantFields.MinPrice.ToString()], LIMIT_PRICE);
            want.PriceMax = GetDoubleValue(oneRecord[WantFields.MaxPrice.ToString()], LIMIT_PRICE);
            want.MfgYearMin = GetIntegerValue(oneRecord[WantFields.YearMin.ToString()]);
            want.MfgYearMax = GetIntegerValue(oneRecord[WantFields.YearMax.ToString()]);
            want.BindingType = GetBinding(oneRecord[WantFields.Binding.ToString()]);
            // Country is the only field here resolved with GetOrCreateLookupListItem. Binding and
            // listing type use plain lookups.
            want.MfgCountry = GetOrCreateLookupListItem(HomeBaseApp.Model.Lists.CountryList, oneRecord[WantFields.PublisherCountry.ToString()]);
            // A language that GetLanguage cannot match falls back to the default language.
            want.Language = GetLanguage(oneRecord[WantFields.Language.ToString()]) ?? HomeBaseApp.Model.Lists.GetDefaultLanguage();
            want.Save();
        }

        /// <summary>
        /// "Found", "True", "Y", "Yes" or "1" mark a found want; anything else is pending.
        /// </summary>
        private static bool IsFound(string status)
        {
            // "FOUND" matches the first test. "yes" or "1" pass through GetBoolValue. "2" or
            // "pending" give false.
            return StringEval.IsEqualNoCase(status, "Found") || GetBoolValue(status);
        }

        protected static bool GetBoolValue(string value)
        {
            // Null or empty input gives false rather than failing on Trim.
            if (StringEval.IsEmpty(value)) return false;
            string v = value.Trim();
            // After trimming, " Y " is true and "No" is false. "1" must match exactly, so "01" is
            // false.
            return StringEval.IsEqualNoCase(v, "true") || StringEval.IsEqualNoCase(v, "y") || StringEval.IsEqualNoCase(v, "yes") || v == "1";
        }

        /// <summary>
        /// "H"/"Hardcover" and "S"/"Softcover" give the standard bindings; other text matches a
        /// binding label.
        /// </summary>
        private static LookupListItem GetBinding(string binding)
        {
            // Empty input gives no binding at all, not a default one.
            if (StringEval.IsEmpty(binding)) return null;
            if (StringEval.IsEqualNoCase(binding, "H") || StringEval.IsEqualNoCase(binding, "Hardcover"))
                return HomeBaseApp.Model.Lists.GetItemByBelravelCode(HomeBaseApp.Model.Lists.BindingList, (int)BelravelBSACodes.HARDCOVER);
            if (StringEval.IsEqualNoCase(binding, "S") || StringEval.IsEqualNoCase(binding, "Softcover"))
                return HomeBaseApp.Model.Lists.GetItemByBelravelCode(HomeBaseApp.Model.Lists.BindingList, (int)BelravelBSACodes.SOFT_COVER);
            // Any other text is matched against the binding list labels; the result may be null.
            return GetLookupListItem(HomeBaseApp.Model.Lists.BindingList, binding);
        }
    }
}
