/*
 * Fills the data store with random test records: clients, listings, wants and session statistics.
 * Each public Generate method follows the same pattern. It creates records in batches of up to 50,
 * and each batch runs inside its own transaction from the same service that creates the records.
 * It saves every record, commits once per batch, and calls the optional progress callback before
 * each batch. The private helpers supply the field values: letter strings with word breaks and a
 * random case, ISBN-like digit strings checked against ISBN rules, picks from lookup lists,
 * bounded integers and dates. Each Generate call makes one Random instance and passes it to every
 * helper it uses.
 */
using System;
using System.Text;
using System.Diagnostics;
using HomeBase.DataModel.Xpo;
using HomeBase.DomainModel;
using HomeBase.Utilities;

namespace HomeBase.DataModel
{
    /// <summary>
    /// Holds only static members, and no state persists between calls, since each Generate method
    /// creates its own Random.
    /// </summary>
    public class RandomDataGenerator
    {
        /// <summary>
        /// Progress callback signature: atCount is how many records have been saved so far, and
        /// ofCount is the requested total.
        /// </summary>
        public delegate void GenerateProgressEvent(int atCount, int ofCount);

        /// <summary>
        /// Creates recordCount clients. A count of zero creates nothing, but the outer loop still
        /// runs once: it reports progress(0, 0), then opens and commits one empty transaction.
        /// </summary>
        public static void GenerateClientsData(
            LookupListService _lookupServ,
            ClientsService _clientServ,
            int recordCount,
            GenerateProgressEvent progress)
        {
            Stopwatch stop = new Stopwatch();
            stop.Start();

            int listingTotal = recordCount;
            int totalGenerated = 0;

            Random r = new Random();

            // One pass beyond recordCount / 50 covers the remainder. Example: 120 records gives 3
            // passes of 50, 50 and 20. 100 records also gives 3 passes, and the last one creates
            // nothing but still commits.
            for (int loop = 0; loop < (listingTotal / 50) + 1; loop++)
            {
                // Progress is reported before each batch, so with 120 records the callback sees 0,
                // 50 and 100 but never 120.
                if (progress != null)
                    progress(totalGenerated, listingTotal);

                // Each batch of saves shares one transaction from the clients service, committed
                // after the inner loop. The using block disposes it whenever the block exits,
                // including when a Save throws and Commit is skipped.
                using (HBTransaction t = _clientServ.StartTransaction())
                {
                    // Both bounds are needed: 50 caps the batch size, and the totalGenerated check
                    // stops the last batch at exactly recordCount.
                    for (int i = 0; i < 50 && totalGenerated < recordCount; i++)
                    {
                        Client client = _clientServ.CreateNew();
                        #region Generate Client Data

                        #region Notes
                        // Half of all notes are 40 to 300 characters long, and the other half
                        // range from empty up to 3000.
                        if (r.Next(10) < 5)
                            client.Notes = RandomDataGenerator.MakeRandomString(r, 40, 300);
                        else
                            client.Notes = RandomDataGenerator.MakeRandomString(r, 0, 3000);
                        #endregion

                        #region ClientType
                        // 80% use the default client type and the rest pick from the list. With
                        // allowNull false the odds of 10 are never consulted, so a null here can
                        // only come from the list checks inside MakeRandomItem.
                        if (r.Next(10) < 8)
                            client.ClientType = _lookupServ.DefaultClientType;
                        else
                            client.ClientType = RandomDataGenerator.MakeRandomItem(
                                r, _lookupServ.ClientTypeList, false, 10);
                        #endregion

                        #region other fields
                        // Three random letters plus the batch index i. Because i restarts at 0 in
                        // each batch, the suffix is always 0 to 49, and identifiers can repeat
                        // across batches.
                        client.ClientId = MakeRandomString(r, 3, 3) + i;
                        client.City = MakeRandomString(r, 0, 80);
                        // 20% of clients get a ProvState of up to 25 characters.
                        if (r.Next(10) < 2)
                        {
                            client.ProvState = MakeRandomString(r, 0, 25);
                        }
                        client.Country = RandomDataGenerator.MakeRandomItem(r, _lookupServ.CountryList);

                        if (r.Next(10) < 2)
                            client.CompanyName = MakeRandomString(r, 10, 100);

                        client.ClientName = MakeRandomString(r, 10, 100);
                        client.AddressLine1 = MakeRandomString(r, 30, 100);

                        // AddressLine2 is set for 10% of clients, and AddressLine3 only for 10% of
                        // those, about 1% overall.
                        if (r.Next(100) < 10)
                        {
                            client.AddressLine2 = MakeRandomString(r, 30, 100);
                            if (r.Next(100) < 10)
                            {
                                client.AddressLine3 = MakeRandomString(r, 30, 100);
                            }
                        }

                        client.PostalCode = MakeRandomString(r, 5, 10);

                        // Next(100) <= 2 matches 0, 1 or 2, so 3% of records are logically
                        // deleted; the same test recurs below.
                        if (r.Next(100) <= 2)
                            client.LogicalDelete = true;
                        else
                            client.LogicalDelete = false;
                        #endregion

                        // A random local part of 3 to 20 characters is joined to a fixed domain;
                        // it may contain spaces.
                        client.Email = MakeRandomString(r, 3, 20) + "@noreply.com";
                        #endregion
                        // The counter advances only after Save returns, so an exception here
                        // leaves the current batch uncommitted.
                        client.Save();
                        totalGenerated++;


                    }

                    t.Commit();

                }

            }
            stop.Stop();
        }


        /// <summary>
        /// Uses the same batching, progress and transaction pattern as GenerateClientsData, but for
        /// session statistics, and needs no lookup service.
        /// </summary>
        public static void GenerateSessionStatisticsData(
            SessionStatisticsService _sessionStatsServ,
            int recordCount,
            GenerateProgressEvent progress)
        {
            Stopwatch stop = new Stopwatch();
            stop.Start();

            int listingTotal = recordCount;
            int totalGenerated = 0;

            Random r = new Random();

            for (int loop = 0; loop < (listingTotal / 50) + 1; loop++)
            {
                if (progress != null)
                    progress(totalGenerated, listingTotal);

                using (HBTransaction t = _sessionStatsServ.StartTransaction())
                {
                    for (int i = 0; i < 50 && totalGenerated < recordCount; i++)
                    {
                        SessionStatistics stats = _sessionStatsServ.CreateNew();

                        // Every counter is an independent value from 0 to 1999, because the upper
                        // bound of MakeRandomNumber is exclusive.
                        stats.ListingsAdded = MakeRandomNumber(r, 0, 2000);
                        stats.ListingsAddedBelravel = MakeRandomNumber(r, 0, 2000);
                        stats.ListingsDeleted = MakeRandomNumber(r, 0, 2000);
                        stats.ListingsDeletedBelravel = MakeRandomNumber(r, 0, 2000);
                        stats.ListingsEdited = MakeRandomNumber(r, 0, 2000);
                        stats.ListingsEditedBelravel = MakeRandomNumber(r, 0, 2000);
                        stats.ListingsInvalid = MakeRandomNumber(r, 0, 2000);
                        stats.WantsAdded = MakeRandomNumber(r, 0, 2000);
                        stats.WantsAddedBelravel = MakeRandomNumber(r, 0, 2000);
                        stats.WantsDeleted = MakeRandomNumber(r, 0, 2000);
                        stats.WantsDeletedBelravel = MakeRandomNumber(r, 0, 2000);
                        stats.WantsEdited = MakeRandomNumber(r, 0, 2000);
                        stats.WantsEditedBelravel = MakeRandomNumber(r, 0, 2000);
                        stats.WantsInvalid = MakeRandomNumber(r, 0, 2000);

                        // Start and end come from separate MakeRandomDate calls, so nothing here
                        // orders one before the other.
                        stats.SessionStarted = MakeRandomDate(r);
                        stats.SessionEnded = MakeRandomDate (r);

                        stats.Save();
                        totalGenerated++;
                    }

                    t.Commit();

                }
            }
            stop.Stop();
        }

        /// <summary>
        /// Uses the same batching pattern as GenerateClientsData. Listing fields also draw on
        /// several lookup lists from _lookupServ.
        /// </summary>
        public static void GenerateListingsData(
            LookupListService _lookupServ,
            ListingsService _listingServ,
            int recordCount, 
            GenerateProgressEvent progress)
        {
            Stopwatch stop = new Stopwatch();
            stop.Start();

            int listingTotal = recordCount;
            int totalGenerated = 0;

            Random r = new Random();

            for (int loop = 0; loop < (listingTotal / 50)+1; loop++ )
            {
                if (progress != null)
                    progress(totalGenerated, listingTotal);

                using (HBTransaction t = _listingServ.StartTransaction())
                {
                    for (int i = 0; i < 50 && totalGenerated < recordCount; i++)
                    {
                        
                        Listing l = _listingServ.CreateNew();
                        #region Generate Listing Data
                        // Cost is 0 to 2000 with two decimals, and Price adds up to 20% of it.
                        // Example: Cost 100.00 gives Margin 20.0, and after rounding the Price
                        // falls between 100.00 and 120.00.
                        l.Cost = Math.Round(r.NextDouble() * 2000.0, 2);
                        double Margin = l.Cost.Value * 0.2;
                        l.Price = l.Cost.Value + Math.Round(r.NextDouble() * Margin, 2);
                        #region Description
                        if (r.Next(10) < 5)
                            l.Description = RandomDataGenerator.MakeRandomString(r, 40, 300);
                        else
                            l.Description = RandomDataGenerator.MakeRandomString(r, 0, 3000);
                        #endregion
                        #region ListingType
                        if (r.Next(10) < 8)
                            l.ListingType = _lookupServ.DefaultListingType;
                        else
                            l.ListingType = RandomDataGenerator.MakeRandomItem(r, _lookupServ.ListingTypeList);
                        #endregion
                        #region other fields
                        // Follows the same three-letter plus batch index scheme as ClientId.
                        l.InventoryId = MakeRandomString(r, 3, 3) + i;
                        l.Keywords = MakeRandomString(r, 0, 200);
                        l.MfgPlace = MakeRandomString(r, 0, 80);
                        // 20% of listings get a comma and up to 25 more characters appended to
                        // MfgPlace.
                        if (r.Next(10) < 2)
                        {
                            l.MfgPlace += ", " + MakeRandomString(r, 0, 25);
                        }
                        if (r.Next(10) < 5)
                            l.MfgName = MakeRandomString(r, 10, 50);
                        else
                            l.MfgName = MakeRandomString(r, 0, 300);
                        // 40% get a MfgYear from 1900 to 2005. For the other 60%, a second draw
                        // appends a space and 4 to 20 more characters to MfgPlace 20% of the time.
                        if (r.Next(10) < 4)
                        {
                            l.MfgYear = 1900 + r.Next(0, 106);
                        }
                        else if (r.Next(10) < 2)
                        {
                            l.MfgPlace += " " + MakeRandomString(r, 4, 20);
                        }
                        if (r.Next(10) < 6)
                            l.PrimaryCreator = MakeRandomString(r, 13, 25);
                        else
                            l.PrimaryCreator = MakeRandomString(r, 5, 300);
                        if (r.Next(10) < 6)
                            l.PrimaryName = MakeRandomString(r, 13, 50);
                        else
                            l.PrimaryName = MakeRandomString(r, 5, 300);
                        // Two independent draws, at 5% and then 8%; when both hit, the second
                        // value replaces the first.
                        if (r.Next(100) < 5)
                            l.Illustrator = MakeRandomString(r, 10, 98);
                        if (r.Next(100) < 8)
                            l.Illustrator = MakeRandomString(r, 7, 66);
                        // 4% get a PageCount from 40 to 1039.
                        if (r.Next(100) < 4)
                            l.PageCount = r.Next(1000) + 40;
                        if (r.Next(100) < 2)
                            l.Volume = MakeRandomString(r, 3, 40);
                        // 40% get an ISBN-like identifier. MakeRandomISBN can return null, and
                        // that null is stored as is.
                        if (r.Next(10) < 4)
                            l.PrimaryIdent = MakeRandomISBN(r);
                        if (r.Next(10) < 1)
                            l.PrivateNotes = MakeRandomString(r, 0, 200);
                        // 70% have 0 to 4 copies; the rest add two draws together for 0 to 6.
                        if (r.Next(10) < 7)
                        {
                            l.Quantity = r.Next(5);
                        }
                        else
                        {
                            l.Quantity = r.Next(5) + r.Next(3);
                        }
                        // 10% carry a weight from 0 to 30 with two decimals, and only those also
                        // get a unit from the lookup list.
                        if (r.Next(10) < 1)
                        {
                            l.Weight = Math.Round(r.NextDouble() * 30.0,2);
                            l.WeightUnits = MakeRandomItem(r, _lookupServ.WeightUnitList);
                        }

                        // 90% are marked for Belravel inclusion. The branches below set tracking
                        // and status fields only for included listings and leave the rest as
                        // CreateNew made them.
                        l.BelravelInclude = r.Next(100) < 90;

                        // 30% of included listings look already uploaded. They are added up to 179
                        // days, 23 hours, 59 minutes and 59 seconds before now, updated 0 to 2
                        // hours, 0 to 59 minutes and 0 to 59 seconds after that, and given Success
                        // and Valid.
                        if (l.BelravelInclude == true &&
                            r.Next(10) < 3)
                        {
                            l.BelravelTrackAdded = DateTime.Now.Subtract(new TimeSpan(r.Next(180), r.Next(24), r.Next(60), r.Next(60)));
                            l.BelravelTrackUpdated = l.BelravelTrackAdded.Value.Add(new TimeSpan(r.Next(3), r.Next(60), r.Next(60)));
                            if (r.Next(100) <= 2)
                                l.BelravelForceUpdate = true;
                            else
                                l.BelravelForceUpdate = false;
                            l.BelravelUploadLastStatus = XPOUploadableBase.BelravelUploadStates.Success;
                            l.BelravelValidationStatus = XPOUploadableBase.BelravelValidationStates.Valid;
                        }
                        else if (l.BelravelInclude == true)
                        {
                            // The other included listings get Failure 6% of the time (0 to 5 of
                            // 100) and otherwise keep their upload status as created.
                            if (r.Next(100) <= 5)
                                l.BelravelUploadLastStatus = XPOUploadableBase.BelravelUploadStates.Failure;
                            // Validation is Invalid 11% of the time. Otherwise a second draw gives
                            // Pending 31% of the time and Valid for the rest.
                            if (r.Next(100) <= 10)
                            {
                                l.BelravelValidationStatus = XPOUploadableBase.BelravelValidationStates.Invalid;
                            }
                            else if (r.Next(100) <= 30)
                            {
                                l.BelravelValidationStatus = XPOUploadableBase.BelravelValidationStates.Pending;
                            }
                            else
                            {
                                l.BelravelValidationStatus = XPOUploadableBase.BelravelValidationStates.Valid;
                            }
                        }
                            
                        if (r.Next(100) <= 2)
                            l.LogicalDelete = true;
                        else
                            l.LogicalDelete = false;

                        // ItemCondition uses the overload without null odds. The other lookups are
                        // null with the given chance in ten: 8 makes CoverCondition null 80% of
                        // the time, and 5 makes BindingType null half the time.
                        l.ItemCondition = MakeRandomItem(r, _lookupServ.BookConditionList);
                        l.CoverCondition = MakeRandomItem(r, _lookupServ.JacketConditionList, true, 8);
                        l.BindingType = MakeRandomItem(r, _lookupServ.BindingList, true, 5);
                        l.SignatureType = MakeRandomItem(r, _lookupServ.SignatureList, true, 9);
                        l.Edition = MakeRandomItem(r, _lookupServ.EditionList, true, 8);
                        l.Printing = MakeRandomItem(r, _lookupServ.PrintingList, true, 9);
                        l.InventoryLocation = MakeRandomItem(r, _lookupServ.LocationList, true, 9);
                        l.Size = MakeRandomItem(r, _lookupServ.SizeList, true, 9);
                        // Language is set for 4% of records (0 to 3 of 100) and otherwise left as
                        // created.
                        if (r.Next(100) <= 3)
                            l.Language = MakeRandomItem(r, _lookupServ.LanguageList);

                        #endregion
                        #endregion
                        l.Save();
                        totalGenerated++;


                    }
                    
                    t.Commit();
                    
                }

            }
            stop.Stop();
        }

        /// <summary>
        /// Uses the same batching pattern as the other Generate methods, producing Want records.
        /// </summary>
        public static void GenerateWantsData(
            LookupListService _lookupServ,
            WantsService _wantServ,
            int recordCount,
            GenerateProgressEvent progress)
        {
            Stopwatch stop = new Stopwatch();
            stop.Start();

            int listingTotal = recordCount;
            int totalGenerated = 0;

            Random r = new Random();

            for (int loop = 0; loop < (listingTotal / 50) + 1; loop++)
            {
                if (progress != null)
                    progress(totalGenerated, listingTotal);

                using (HBTransaction t = _wantServ.StartTransaction())
                {
                    for (int i = 0; i < 50 && totalGenerated < recordCount; i++)
                    {

                        Want l = _wantServ.CreateNew();
                        #region Generate Want Data
                        // PriceMin is 0 to 2000 with two decimals. 30% add up to 100, unrounded,
                        // to get PriceMax; the rest use the same value for both.
                        l.PriceMin = Math.Round(r.NextDouble() * 2000.0, 2);
                        if (r.Next(10) < 3)
                            l.PriceMax = l.PriceMin + r.NextDouble() * 100.0;
                        else
                            l.PriceMax = l.PriceMin;
                        #region ListingType
                        if (r.Next(10) < 8)
                            l.ListingType = _lookupServ.DefaultListingType;
                        else
                            l.ListingType = RandomDataGenerator.MakeRandomItem(r, _lookupServ.ListingTypeList);
                        #endregion
                        #region other fields
                        l.WantId = MakeRandomString(r, 3, 3) + i;
                        l.Keywords = MakeRandomString(r, 0, 200);
                        if (r.Next(10) < 5)
                            l.MfgName = MakeRandomString(r, 10, 50);
                        else
                            l.MfgName = MakeRandomString(r, 0, 300);
                        // 40% get a MfgYearMin from 1900 to 2005. MfgYearMax is then drawn
                        // separately: half add 1 to 19 years to MfgYearMin and half copy it,
                        // whether or not MfgYearMin was set.
                        if (r.Next(10) < 4)
                        {
                            l.MfgYearMin = 1900 + r.Next(0, 106);
                        }
                        if (r.Next(10) < 5)
                            l.MfgYearMax = l.MfgYearMin + r.Next(1, 20);
                        else
                            l.MfgYearMax = l.MfgYearMin;
                        
                        if (r.Next(10) < 6)
                            l.PrimaryCreator = MakeRandomString(r, 13, 25);
                        else
                            l.PrimaryCreator = MakeRandomString(r, 5, 300);
                        if (r.Next(10) < 6)
                            l.PrimaryName = MakeRandomString(r, 13, 50);
                        else
                            l.PrimaryName = MakeRandomString(r, 5, 300);
                        if (r.Next(10) < 4)
                            l.PrimaryIdent = MakeRandomISBN(r);
                        
                        if (r.Next(10) < 1)
                            l.PrivateNotes = MakeRandomString(r, 0, 200);
                        
                        l.BelravelInclude = r.Next(100) < 90;

                        // Uses the same tracking split as listings, plus a BelravelWantId from 0
                        // to 9,999,999 for the 30% treated as already uploaded.
                        if (l.BelravelInclude == true &&
                            r.Next(10) < 3)
                        {
                            l.BelravelWantId = r.Next(10000000);
                            l.BelravelTrackAdded = DateTime.Now.Subtract(new TimeSpan(r.Next(180), r.Next(24), r.Next(60), r.Next(60)));
                            l.BelravelTrackUpdated = l.BelravelTrackAdded.Value.Add(new TimeSpan(r.Next(3), r.Next(60), r.Next(60)));
                            if (r.Next(100) <= 2)
                                l.BelravelForceUpdate = true;
                            else
                                l.BelravelForceUpdate = false;
                            l.BelravelUploadLastStatus = XPOUploadableBase.BelravelUploadStates.Success;
                            l.BelravelValidationStatus = XPOUploadableBase.BelravelValidationStates.Valid;
                        }
                        else if (l.BelravelInclude == true)
                        {
                            if (r.Next(100) <= 5)
                                l.BelravelUploadLastStatus = XPOUploadableBase.BelravelUploadStates.Failure;
                            if (r.Next(100) <= 10)
                            {
                                l.BelravelValidationStatus = XPOUploadableBase.BelravelValidationStates.Invalid;
                            }
                            else if (r.Next(100) <= 30)
                            {
                                l.BelravelValidationStatus = XPOUploadableBase.BelravelValidationStates.Pending;
                            }
                            else
                            {
                                l.BelravelValidationStatus = XPOUploadableBase.BelravelValidationStates.Valid;
                            }
                        }

                        if (r.Next(100) <= 2)
                            l.LogicalDelete = true;
                        else
                            l.LogicalDelete = false;

                        l.BindingType = MakeRandomItem(r, _lookupServ.BindingList, true, 5);

                        // Each flag uses one draw of 0 to 9: IsFirstEdition 30% (<= 2),
                        // IsWantFound 10% (== 1), MustHaveCover 50% (<= 4), MustHaveSignature 30%.
                        l.IsFirstEdition = r.Next(10) <= 2;
                        l.IsWantFound = r.Next(10) == 1;
                        l.MustHaveCover = r.Next(10) <= 4;
                        l.MustHaveSignature = r.Next(10) <= 2;
                        if (r.Next(100) <= 3)
                            l.Language = MakeRandomItem(r, _lookupServ.LanguageList);

                        #endregion
                        #endregion
                        l.Save();
                        totalGenerated++;


                    }

                    t.Commit();

                }

            }
            stop.Stop();
        }

        /// <summary>
        /// Builds a 10-digit string 80% of the time and a 13-digit one 20% of the time. All but the
        /// last digit are random, and the last is a check character derived with the ISBN helpers.
        /// Returns null if the result fails ISBN.IsValidISBN.
        /// </summary>
        private static string MakeRandomISBN(Random rnd)
        {
            string toRet = string.Empty;
            int digits = 10;
            if (rnd.Next(10) < 2)
                digits = 13;
            int i = 0;

            for (; i < digits-1; i++)
            {
                toRet += (char)('0' + rnd.Next(10));
            }

            int toCalcCheck = 0;
            int isbnCheck = 0;
            char check = ' ';
            // The sum helpers get the body with a placeholder 0 in the check position, so the
            // input has full length: 9 random digits plus 0 for ten digits, or 12 plus 0 for
            // thirteen.
            if (digits == 10)
            {
                toCalcCheck = ISBN.CalculateISBN10Sum(toRet + "0");
                isbnCheck = ISBN.CalculateCheckValueFromISBN10Sum(toCalcCheck);
                check = ISBN.GetDigitFromISBN10CheckValue(isbnCheck);
                toRet += check;
            }
            else
            {
                toCalcCheck = ISBN.CalculateISBN13Sum(toRet + "0");
                isbnCheck = ISBN.CalculateCheckValueFromISBN13Sum(toCalcCheck);
                check = ISBN.GetDigitFromISBN13CheckValue(isbnCheck);
                toRet += check;
            }

            // The final validity check decides the return value; on failure the caller gets null
            // instead of the built string.
            if (ISBN.IsValidISBN(toRet))
                return toRet;
            else
                return null;
        }

        /// <summary>
        /// Picks a random item from fromList that is neither a root nor a leaf. When allowNull is
        /// true it first returns null with odds of oddsInTen out of 10, so 8 gives 80%. With
        /// allowNull false, oddsInTen is ignored.
        /// </summary>
        private static LookupListItem MakeRandomItem(Random rnd, 
            LookupListType fromList, 
            bool allowNull,
            int oddsInTen)
        {
            if (allowNull)
            {
                if (rnd.Next(10) < oddsInTen)
                    return null;
            }
            #region WorkAround
            // The scan stops at the first item that is not a root or that is a leaf. Null is
            // returned only for an empty list, or for one whose items are all roots with none of
            // them leaves.
            bool HasOnlyRoots = true;
            bool HasNoLeafs = true;

            foreach (LookupListItem li in fromList.ListItems)
            {
                if (!li.IsRoot)
                {
                    HasOnlyRoots = false;
                    break;
                }
                if (li.IsLeaf)
                {
                    HasNoLeafs = false;
                    break;
                }
            }

            if (fromList.ListItems.Count == 0 || (HasOnlyRoots && HasNoLeafs))
                return null;
            #endregion
            LookupListItem toRet = null;
            
            // Draws uniformly, with replacement, and ends only when the drawn item is neither a
            // root nor a leaf.
            while (toRet == null || toRet.IsRoot || toRet.IsLeaf == true)
                toRet = fromList.ListItems[rnd.Next(0,fromList.ListItems.Count)];

            return toRet;
        }

        /// <summary>
        /// This overload never returns null by chance, though null can still come from the list
        /// checks.
        /// </summary>
        private static LookupListItem MakeRandomItem(Random rnd,
            LookupListType fromList)
        {
            return MakeRandomItem(rnd, fromList, false, 0);
        }

        /// <summary>
        /// maxValue is exclusive, as in Random.Next, so (0, 2000) gives 0 to 1999.
        /// </summary>
        private static int MakeRandomNumber(Random rnd, int minValue, int maxValue)
        {
            return rnd.Next(minValue,maxValue);
        }
        /// <summary>
        /// Year is 1950 to 2199 and month 1 to 12. Day is capped at 28 so every month is valid.
        /// Hour is 1 to 23, and minute and second are 1 to 59.
        /// </summary>
        private static DateTime MakeRandomDate(Random rnd)
        {
            return new DateTime(rnd.Next(1950, 2200), rnd.Next(1, 13), rnd.Next(1, 29), rnd.Next(1, 24), rnd.Next(1, 60), rnd.Next(1, 60));
        }


        /// <summary>
        /// Builds a string of minLen to maxLen characters, inclusive, from A to Z and a to z, with
        /// words split by single spaces. It returns the string as is (50%), lowercased (20%) or
        /// uppercased (30%). A minLen of 0 can give an empty string.
        /// </summary>
        private static string MakeRandomString(Random rnd, int minLen, int maxLen)
        {
            int Length = rnd.Next(minLen, maxLen + 1);
            int WordLength = 0;

            System.Text.StringBuilder retStr = new StringBuilder(null, Length);

            while (retStr.Length < Length)
            {
                // Upper case is drawn first, and half the time it is replaced by a lower-case
                // letter.
                char toAdd = (char)rnd.Next(65, 91);
                if (rnd.Next(2) == 1)
                    toAdd = (char)rnd.Next(97, 123);

                retStr.Append(toAdd);
                WordLength++;

                // After each letter a space follows with a 1 in (20 - WordLength) chance, so 1 in
                // 19 after the first letter. From 19 letters on, Math.Max makes this Next(1),
                // which always returns 0, so no word exceeds 19 letters. The length check keeps a
                // space from going past Length, though a space may take the last position.
                if (rnd.Next(Math.Max(1, 20 - WordLength)) <= 0 &&
                    retStr.Length < Length)
                {
                    retStr.Append(" ");
                    WordLength = 0;
                }
            }

            int randomCase = rnd.Next(10);
            if (randomCase < 5)
            {
                // do nothing, its mixed case
                return retStr.ToString();
            }
            else if (randomCase < 7)
            {
                return retStr.ToString().ToLower();
            }
            else
            {
                return retStr.ToString().ToUpper(); ;
            }
        }

    }
}
