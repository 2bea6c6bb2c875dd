/*
 * Maps one row of a column-named export with German-market fields onto a Listing, using "Product
 * Number" as the item id. Yes/no columns accept "1", "yes" or "y" through IsValueEqualToYes, and
 * they pick fixed list items by code for jacket, signature and first edition. A combined column is
 * split on "/" into place, publisher and year. Weight units are set to grams only for a positive
 * weight, and binding is set only for the two known cover codes. Catalogs carried on the record
 * are processed last.
 */
using System.Collections.Generic;

using HomeBase.DataModel.Xpo;
using HomeBase.ResourceFiles;
using HomeBase.Utilities;

using DevExpress.Data.Filtering;
using DevExpress.Xpo;


namespace HomeBase.Conversion.Import.Converters.Listings
{
  public class ZVABConverter : ListingConverter
	{
    #region Protected and Private Methods
    /*****************************************************************************/
    protected override void PopulateListing(ImportRecord oneRecord, Listing listing)
    {
      listing.PrimaryIdent = CleanAndTrimIsbn(oneRecord["ISBN"]);
      listing.PrimaryName = StringUtil.Trim(oneRecord["Title"], 750);
      listing.PrimaryCreator = StringUtil.Trim(oneRecord["Author"], 750);
      listing.Keywords = StringUtil.Trim(oneRecord["Key Words"], LIMIT_KEYWORDS);
      listing.ItemCondition = RecordConverter.GetLookupListItem(HomeBaseApp.Model.Lists.BookConditionList, oneRecord["Condition"]);

      // String may be: 0 or No
      if (StringEval.IsEqual(oneRecord["Dust Jacket"], "0") || StringEval.IsEqualNoCase(oneRecord["Dust Jacket"], "no"))
      {
        // "0" or any casing of "no" selects the item for the first jacket enum value. A yes value
        // selects the second one, and any other text leaves CoverCondition unset.
        listing.CoverCondition = HomeBaseApp.Model.Lists.GetItemByBelravelCode(HomeBaseApp.Model.Lists.JacketConditionList, (int) JACKET_CONDITION_ZVAB_TEST.NODUSTJACCONDITTION);
      }
      else if (IsValueEqualToYes(oneRecord["Dust Jacket"]))
      {
        listing.CoverCondition = HomeBaseApp.Model.Lists.GetItemByBelravelCode(HomeBaseApp.Model.Lists.JacketConditionList, (int) JACKET_CONDITION_ZVAB_TEST.DUSTJACKETNOCONDITTION);
      }

      if (StringEval.HasValue(oneRecord["Language"]))
      {
        // Language is looked up by ISO code and is left untouched when the column is empty.
        listing.Language = HomeBaseApp.Model.Lists.GetItemByIsoCode(HomeBaseApp.Model.Lists.LanguageList.ListTypeBelravelCode.Value, oneRecord["Language"]);
      }

      // String may be: 1, Yes or Y
      if (IsValueEqualToYes(oneRecord["Autographed"]))
      {
        // Only a yes value sets a signature; any other value leaves SignatureType unset.
        listing.SignatureType = HomeBaseApp.Model.Lists.GetItemByBelravelCode(HomeBaseApp.Model.Lists.SignatureList, (int) SIGNATURE_TYPE_ZVABURL.SIGNEDCOPY);
      }

      listing.Volume = oneRecord["Volume Number"];
      string scratch = oneRecord["Place of Publication/publishing press/year of publication"];
      // Splits by position: "Berlin/Verlag/1999" gives place "Berlin", publisher "Verlag" and year
      // "1999". Missing parts stay null, so "Berlin" alone sets only the place.
      List<string> pubStuff = StringUtil.SplitString(scratch, "/");
      string mfgPlace = null;
      if (pubStuff.Count > 0)
      {
        mfgPlace = pubStuff[0];
      }
      string mfgName = null;
      if (pubStuff.Count > 1)
      {
        mfgName = pubStuff[1];
      }
      string year = null;
      if (pubStuff.Count > 2)
      {
        year = pubStuff[2];
      }
      listing.MfgName = mfgName;
      listing.MfgPlace = mfgPlace;
      listing.Weight = RecordConverter.GetDoubleValue(oneRecord["Weight (in grams)"]);
      // Units are set only for a positive weight, so an empty or zero weight leaves WeightUnits
      // unset.
      if (listing.Weight > 0)
      {
        listing.WeightUnits = HomeBaseApp.Model.Lists.GetItemByBelravelCode((int)LISTTYPE.LISTTYPE_WEIGHT_UNITS, (int)BOOK_UNITS_TYPE.GRAMS);
      }
      listing.Price = RecordConverter.GetDoubleValue(oneRecord["Price1"], LIMIT_PRICE);
      listing.Description = StringUtil.Trim(RecordConverter.CombineMultipleFields(oneRecord, "Description", "Comments"), LIMIT_DESCRIPTION);
      listing.Quantity = GetQuantityForStatus(oneRecord["Availability"]);
      // A yes value in "1st Edition" takes precedence over the "Edition" column, which is
      // consulted only otherwise.
      if (IsValueEqualToYes(oneRecord["1st Edition"]))
      {
        listing.Edition = HomeBaseApp.Model.Lists.GetItemByBelravelCode(HomeBaseApp.Model.Lists.EditionList, (int) EDITION_ZVAB_TEST.FIRSTEDITION);
      }
      else
      {
        listing.Edition = RecordConverter.GetLookupListItem(HomeBaseApp.Model.Lists.EditionList, oneRecord["Edition"]);
      }

      // "0000" is for "Hardcover"
      // "5000" is for "Paperback"
      if (StringEval.IsEqual(oneRecord["Book Cover"], "0000"))
      {
        listing.BindingType = HomeBaseApp.Model.Lists.GetItemByBelravelCode(HomeBaseApp.Model.Lists.BindingList, (int) BINDING_TYPE_ZVABURL.CLOTH_HARDCOVER);
      }
      else if (StringEval.IsEqual(oneRecord["Book Cover"], "5000"))
      {
        listing.BindingType = HomeBaseApp.Model.Lists.GetItemByBelravelCode(HomeBaseApp.Model.Lists.BindingList, (int) BINDING_TYPE_ZVABURL.PAPERBACK);
      }

      // The year comes from the third "/" part; a null year is passed through when that part is
      // absent.
      SetPublisherYearFromString(listing, year);

      ListingImportHelper.ProcessBookCatalogs(listing, oneRecord.Catalogs);
    }

    /*****************************************************************************/
    protected override string GetItemIdFromRecord(ImportRecord oneRecord)
    {
      // The "Product Number" column identifies the item for the base converter.
      return oneRecord["Product Number"];
    }

    /*****************************************************************************/
    private static bool IsValueEqualToYes(string value)
    {
      // Accepts exactly "1", or "yes" or "y" in any casing; "true" or "ja" count as no.
      return StringEval.IsEqual(value, "1") || StringEval.IsEqualNoCase(value, "yes") ||
             StringEval.IsEqualNoCase(value, "y");
    }
    #endregion Protected and Private Methods
  }
}
