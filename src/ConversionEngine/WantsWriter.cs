/*
 * Imports book wants from parsed records into the data model, and a want whose ID already exists
 * is replaced. writeRecords walks the records in order. For each one it resolves or generates the
 * ID, creates a fresh want, fills it through the parsing and lookup-list helpers, and saves it.
 * Saves run inside a transaction that is committed every 1000 records. The recordsWritten field
 * carries the running count between the loop, the error handler and the statistics call in
 * finally. DoRecordPurge removes every existing want, and header and trailer writing both report
 * false.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using HomeBase.DataModel;
using HomeBase.DataModel.Xpo;
using HomeBase.ResourceFiles;
using HomeBase.Utilities;
using log4net;

namespace HomeBase.ConversionEngine
{
    public class WantsWriter : Writer
    {
        /// <summary>
        /// Length limits passed to StringUtil.Trim for the want ID, author, title and publisher
        /// text.
        /// </summary>
        private const int wantIDLimit = 15;
        private const int authorLimit = 750;
        private const int titleLimit = 750;
        private const int publisherLimit = 750;
        private const int bindingLimit = 30;

        private static readonly ILog log = LogManager.GetLogger(typeof(WantsWriter));

        /// <summary>
        /// Count of wants saved in the current writeRecords call; it is reset at the start and
        /// wound back to the committed count on failure.
        /// </summary>
        private int recordsWritten = 0;

        /// <summary>
        /// Write Header Record
        /// </summary>
        /// <returns>True if Successful</returns>
        protected override bool writeHeader()
        {
            return false;
        }

        /// <summary>
        /// Write Trailer Record
        /// </summary>
        /// <returns>True if Successful</returns>
        protected override bool writeTrailer()
        {
            return false;
        }

        /// <summary>
        /// Purge the wants
        /// </summary>
        protected override void DoRecordPurge()
        {
            log.Info("Purging Wants");
            HomeBaseApp.Model.Wants.PurgeAllWants();
        }

        /// <summary>
        /// Write all of the Details
        /// </summary>
        protected override void writeRecords(List<BookRecord> records)
        {
            // A cancel before the first record leaves the import status and statistics untouched.
            if (CancellationRequested)
            {
                return;
            }

            UpdateImportStatus(0);
            log.InfoFormat("Writing {0} Wants.", records.Count);
            int commitCount = 0;
            // Read once per import, so every price in the run is parsed with the same separator.
            string decimalSeperator = NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator;
            recordsWritten = 0;
            // Holds how many saves are already committed, so the catch block can report only
            // those.
            int recordsCommitted = 0;

            HBTransaction trans = HomeBaseApp.Model.Listings.StartTransaction();

            try
            {
                foreach (BookRecord record in records)
                {
                    // On cancel the partly filled batch is still committed, so records saved so
                    // far stay. The finally block records the count, but the status is never set
                    // to 100.
                    if (CancellationRequested)
                    {
                        trans.Commit();
                        return;
                    }

                    // Batch boundary: after 1000 saves commitCount is 1000, so record 1001 first
                    // registers 1000, commits and opens a new transaction; records 1001 to 2000
                    // then form the next batch.
                    if (commitCount >= 1000)
                    {
                        HomeBaseApp.Model.ImportStatistics.RegisterImportedWants(recordsWritten);
                        trans.Commit();
                        recordsCommitted = recordsWritten;
                        commitCount = 0;
                        trans = HomeBaseApp.Model.Listings.StartTransaction();
                    }

                    commitCount += 1;

                    //
                    // wantid
                    //
                    string wantid = StringUtil.Trim(record.getValue(WantFields.WantID.ToString()), wantIDLimit);

                    // A supplied ID is registered with the model; a missing one is replaced by the
                    // next auto-increment value, and that is logged for the user.
                    if (StringEval.HasValue(wantid))
                    {
                        HomeBaseApp.Model.Wants.RegisterVendorID(wantid);
                    }
                    else
                    {
                        wantid = GetNextWantID();
                        log.Info(string.Format("A unique id was automatically generated for the want with wantid: {0}", wantid));
                        HomeBaseApp.Model.ImportStatistics.RegisterListingLogMessage(wantid, string.Format(DisplayMessages.Import_GeneratedNewWantId, wantid));
                    }

                    var want = HomeBaseApp.Model.Wants.GetWantByWantID(wantid);

                    // An existing want is deleted rather than updated, so none of its old values
                    // survive; the new want holds only what this record supplies.
                    if (want != null)
                    {
                        want.Delete();
                        want = HomeBaseApp.Model.Wants.CreateNew();
                        log.Info(string.Format("A Want with id: {0} already existed. The old want was replaced by the new one.", wantid));
                        HomeBaseApp.Model.ImportStatistics.RegisterWantLogMessage(wantid, string.Format(DisplayMessages.Import_ExistingWantIdFound, wantid));
                    }
                    else
                    {
                        want = HomeBaseApp.Model.Wants.CreateNew();
                    }

                    // Type
                    want.ListingType = this.GetLookupListItemForValue(HomeBaseApp.Model.Lists.ListingTypeList, record.getValue(BookFields.ProductType.ToString()));

                    // An empty or unmatched product type falls back to the default listing type.
                    if (want.ListingType == null)
                    {
                        want.ListingType = HomeBaseApp.Model.Lists.DefaultListingType;
                    }

                    // vendorWantID
                    want.WantId = wantid;

                    // BelravelWantStatus = ACTIVE - All wants will be set to ACTIVE
                    want.BelravelInclude = true;

                    // Author
                    want.PrimaryCreator = StringUtil.Trim(record.getValue(WantFields.Author.ToString()), authorLimit);

                    // Title
                    want.PrimaryName = StringUtil.Trim(record.getValue(WantFields.Title.ToString()), titleLimit);

                    // Published by
                    want.MfgName = StringUtil.Trim(record.getValue(WantFields.Publisher.ToString()), publisherLimit);

                    // The client lookup result is stored as returned, with no fallback.
                    want.Client = HomeBaseApp.Model.Clients.GetClientByClientID(record.getValue(WantFields.ClientID.ToString()));

                    want.IsWantFound = GetWantStatus(record);

                    // First edition
                    want.IsFirstEdition = GetBoolValue(record.getValue(WantFields.FirstEdition.ToString()));

                    // signed
                    want.MustHaveSignature = GetBoolValue(record.getValue(WantFields.Signed.ToString()));

                    // dust jacket
                    want.MustHaveCover = GetBoolValue(record.getValue(WantFields.DustJacket.ToString()));

                    // PrivateNotes
                    want.PrivateNotes = record.getValue(WantFields.Comment.ToString());

                    // PriceMax
                    want.PriceMax = GetPriceFromString(record.getValue(WantFields.MaxPrice.ToString()), decimalSeperator);

                    // PriceMin
                    want.PriceMin = GetPriceFromString(record.getValue(WantFields.MinPrice.ToString()), decimalSeperator);

                    // Publication years
                    want.MfgYearMin = GetYearFromString(record.getValue(WantFields.YearMin.ToString()));
                    want.MfgYearMax = GetYearFromString(record.getValue(WantFields.YearMax.ToString()));

                    want.Keywords = record.getValue(WantFields.Keywords.ToString());

                    // binding
                    want.BindingType = GetBindingFromString(record.getValue(WantFields.Binding.ToString()));

                    // isbn
                    want.PrimaryIdent = record.getValue(WantFields.ISBN.ToString());

                    // Country
                    want.MfgCountry = GetCountryForWant(record);

                    // Language
                    want.Language = GetLookupListItemForValue(HomeBaseApp.Model.Lists.LanguageList, record.getValue(WantFields.Language.ToString()));

                    // Same fallback rule as the listing type: an empty or unmatched language gets
                    // the default language.
                    if (want.Language == null)
                    {
                        want.Language = HomeBaseApp.Model.Lists.GetDefaultLanguage();
                    }

                    // Saved inside the current batch transaction, so it stays uncommitted until
                    // the next batch boundary or the end of the loop.
                    want.Save();

                    recordsWritten++;

                    CalculateAndUpdateProgress(records.Count, recordsWritten);

                }

                trans.Commit();
            }
            catch (Exception e)
            {
                // One failing record rolls back only the current batch; batches already committed
                // stay saved, and the error is passed on so the caller sees the import failed.
                trans.Rollback();
                recordsWritten = recordsCommitted;
                log.Error("Error occured while importing Wants", e);
                throw;
            }
            finally
            {
                // Runs even after an error, and then counts only the committed records.
                HomeBaseApp.Model.ImportStatistics.RegisterImportedWants(recordsWritten);
            }

            // Reached only on normal completion; cancellation returns earlier and errors rethrow.
            log.InfoFormat("Imported {0} Wants(s).", recordsWritten);

            UpdateImportStatus(100);
        }

        /// <summary>
        /// Maps the Status column to the want's found flag. "Found" gives true and "Pending" gives
        /// false, both in any case. Any other text goes through Convert.ToBoolean, so "true" gives
        /// true, and text such as "open" falls to false.
        /// </summary>
        private static bool GetWantStatus(BookRecord want)
        {
            string status = want.getValue(WantFields.Status.ToString());
            bool isPending;
            
            if (StringEval.IsEqualNoCase(status, "Found"))
            {
                isPending = true;
            }
            else if (StringEval.IsEqualNoCase(status, "Pending"))
            {
                isPending = false;
            }
            else
            {
                try
                {
                    isPending = Convert.ToBoolean(status);
                }
                catch (InvalidCastException)
                {
                    isPending = false;
                }
                catch (FormatException)
                {
                    isPending = false;
                }
            }

            return isPending;
        }

        /// <summary>
        /// Accepts H or Hardcover and S or Softcover in any case and returns the binding list item
        /// with the matching code; anything else, including empty text, gives null.
        /// </summary>
        private static LookupListItem GetBindingFromString(string binding)
        {
            if (StringEval.HasValue(binding))
            {
                if (StringEval.IsEqualNoCase("H", binding) || StringEval.IsEqualNoCase("Hardcover", binding))
                {
                    return HomeBaseApp.Model.Lists.GetItemByBelravelCode(ListTypes.Binding, (int)BindingType.Hardcover);
                }
                else if (StringEval.IsEqualNoCase("S", binding) || StringEval.IsEqualNoCase("Softcover", binding))
                {
                    return HomeBaseApp.Model.Lists.GetItemByBelravelCode(ListTypes.Binding, (int)BindingType.Softcover);
                }
            }

            return null;
        }

        /// <summary>
        /// Empty text and anything Convert.ToBoolean rejects, such as "yes", give false, and the
        /// failure is logged only at debug level.
        /// </summary>
        private static bool GetBoolValue(string stringValue)
        {
            bool boolValue = false;

            if (StringEval.HasValue(stringValue))
            {
                try
                {
                    boolValue = Convert.ToBoolean(stringValue);
                }
                catch (Exception e)
                {
                    log.Debug(string.Format("Exception occured converting the value ({0}) to a bool", stringValue), e);
                }
            }

            return boolValue;
        }

        /// <summary>
        /// Dollar signs are removed and the result is rounded to two places, so "$7.5" gives 7.5.
        /// Empty or unparsable text gives 0, and the caller stores that 0 as the price.
        /// </summary>
        private static double GetPriceFromString(string priceString, string decimalSeperator)
        {
            double price = 0;

            if (StringEval.HasValue(priceString))
            {
                try
                {
                    string temp = priceString.Replace("$", "");
                    // With a comma currency separator, "12,50" becomes "12.50" before double.Parse
                    // reads it with the invariant culture; otherwise the current culture is used.
                    bool commaSeparator = StringEval.IsEqualNoCase(decimalSeperator, ",");
                    if (commaSeparator)
                    {
                        temp = temp.Replace(",", ".");
                    }

                    price = Math.Round(commaSeparator ? double.Parse(temp, CultureInfo.InvariantCulture) : double.Parse(temp), 2);
                }
                catch (Exception e)
                {
                    log.Debug("Exception occured converting Price to a number", e);
                }
            }

            return price;
        }

        /// <summary>
        /// Returns null rather than 0 for empty or non-numeric text, so an unset year stays apart
        /// from a parsed one; "1984" gives 1984.
        /// </summary>
        private static int? GetYearFromString(string yearString)
        {
            int? year = null;

            if (StringEval.HasValue(yearString))
            {
                try
                {
                    year = Convert.ToInt32(yearString);
                }
                catch (Exception e)
                {
                    log.Debug("Exception occured converting publisher year to a number", e);
                }
            }

            return year;
        }

        private string GetNextWantID()
        {
            return HomeBaseApp.Model.Wants.GetNextAutoIncVendorID().ToString();
        }

        /// <summary>
        /// Looks the country up by label. If text was given but no label matches, it adds a new
        /// item to the country list that is not owned by the platform, labelled with the text
        /// trimmed to 200 and sorted after the last item. Empty text gives null.
        /// </summary>
        private LookupListItem GetCountryForWant(BookRecord b)
        {
            string country = b.getValue(WantFields.PublisherCountry.ToString());

            LookupListItem countryListItem = GetLookupListItemForValue(HomeBaseApp.Model.Lists.CountryList, country);

            if (countryListItem == null && StringEval.HasValue(country))
            {
                //create new list item
                countryListItem = HomeBaseApp.Model.Lists.CreateCustomLookupListItem(HomeBaseApp.Model.Lists.CountryList);
                countryListItem.Parent = null;
                countryListItem.UserSortSequence = GetNextAvailableSeqNumberForListtype(HomeBaseApp.Model.Lists.CountryList);
                HomeBaseApp.Model.Lists.CountryList.ListItems.Add(countryListItem);

                countryListItem.IsBelravelOwned = false;
                countryListItem.Label = StringUtil.Trim(country, 200);
                countryListItem.Save();
            }

            return countryListItem;
        }

        /// <summary>
        /// Linear scan that returns the first item whose label equals the text; empty text or no
        /// match gives null, which callers turn into a default or a new item.
        /// </summary>
        private LookupListItem GetLookupListItemForValue(LookupListType lookupListType, string valueToFind)
        {
            if (StringEval.HasValue(valueToFind))
            {
                foreach (LookupListItem li in lookupListType.ListItems)
                {
                    if (StringEval.IsEqual(valueToFind, li.Label))
                    {
                        return li;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Takes the SortSequence of the last item in list order, not the largest, and adds 1000:
        /// sequences 10, 2000, 500 give 1500, and an empty list gives 1000.
        /// </summary>
        private int GetNextAvailableSeqNumberForListtype(LookupListType listType)
        {
            int nextNum = 0;

            foreach (LookupListItem li in listType.ListItems)
            {
                nextNum = li.SortSequence;
            }

            nextNum += 1000;
            return nextNum;
        }
    }
}
