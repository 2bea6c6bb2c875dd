/*
 * Computes summary prices for a selection of listings and applies one bulk increase or decrease to
 * all of their prices. Initialize turns the selection into listings and records the lowest,
 * highest and average price. The SetFor and Set PriceChange methods choose the direction, kind and
 * amount, which DetermineNewPrice reads both for the adjusted preview strings and for
 * ApplyPriceChanges. Until these are called, the settings default to Increase, Percentage and an
 * amount of 0, which leaves prices unchanged. ApplyPriceChanges saves each new price in
 * transactions of up to 500 listings and reports progress to a background worker.
 */
using System;
using System.Collections.Generic;
using HomeBase.DataModel;
using HomeBase.DataModel.Xpo;
using DevExpress.Xpo;
using HomeBase.ResourceFiles;
using HomeBase.UI.BackgroundWorkers;
using Common.Logging;

namespace HomeBase.UI.Listings
{
    public class PricePartnerHelper
    {		
        private static readonly ILog log = LogManager.GetLogger(typeof(PricePartnerHelper));
        
        /// <summary>
        /// -1 marks an extreme not yet seen, so the first listing examined sets both lowest and
        /// highest.
        /// </summary>
        private double lowestPrice = -1;
        private double highestPrice = -1;
        private double averagePrice = -1;
        /// <summary>
        /// For Percentage the amount is a fraction of the old price, so 0.1 means 10%; for Absolute
        /// it is a currency amount.
        /// </summary>
        private double priceAlterationAmount = 0;

        private List<Listing> selectedListings;

        private PriceAction currentAction;
        private PriceAlterationType currentAlterationType;

        private enum PriceAction
        {
            Increase,
            Decrease
        }

        private enum PriceAlterationType
        {
            Percentage,
            Absolute
        }

        public void Initialize(List<XPObject> selection)
        {
            selectedListings = new List<Listing>();
            foreach (XPObject xpoObject in selection)
            {
                selectedListings.Add(xpoObject as Listing);
            }
            InitializePriceValuesFromListings();
        }
        
        private void InitializePriceValuesFromListings()
        {
            double runningPrice = 0;
            int count = 0;
            foreach (Listing listing in selectedListings)
            {
                count++;
                // With prices 100, 250 and 175, the first listing sets both extremes to 100; 250
                // then raises the highest, and 175 changes neither.
                if (lowestPrice == -1 || listing.Price < lowestPrice)
                {
                    lowestPrice = listing.Price;
                }

                if (highestPrice == -1 || listing.Price > highestPrice)
                {
                    highestPrice = listing.Price;
                }
                runningPrice = runningPrice + listing.Price;
            }
            // The average is rounded to two decimals, so prices 10, 20 and 20 give 50 / 3 =
            // 16.666…, stored as 16.67.
            averagePrice = Math.Round(runningPrice / count, 2);
        }

        public string LowestPriceString
        {
            // The "c2" format shows the value as currency with two decimals in the current
            // culture.
            get { return lowestPrice.ToString("c2"); }
        }

        public string HighestPriceString
        {
            get { return highestPrice.ToString("c2"); }
        }

        public string AveragePriceString
        {
            get { return averagePrice.ToString("c2"); }
        }

        public string AdjustedLowestPriceString
        {
            get { return AdjustedLowestPrice.ToString("c2"); }
        }

        public string AdjustedHighestPriceString
        {
            get { return AdjustedHighestPrice.ToString("c2"); }
        }

        /// <summary>
        /// The adjusted previews run the current settings over the stored extremes rather than over
        /// every listing, so they follow any later change to the settings.
        /// </summary>
        private double AdjustedLowestPrice
        {
            get { return DetermineNewPrice(lowestPrice); }
        }

        private double AdjustedHighestPrice
        {
            get { return DetermineNewPrice(highestPrice); }
        }

        public void SetForPriceIncrease()
        {
            currentAction = PriceAction.Increase;
        }

        public void SetForPriceDecrease()
        {
            currentAction = PriceAction.Decrease; 
        }

        public void SetPercentagePriceChange(double chageAmount)
        {
            currentAlterationType = PriceAlterationType.Percentage;
            this.priceAlterationAmount = chageAmount;
        }

        public void SetAbsolutePriceChange(double chageAmount)
        {
            currentAlterationType = PriceAlterationType.Absolute;
            this.priceAlterationAmount = chageAmount;
        }

        /// <summary>
        /// Negative results are clamped to 0, so "&lt;= 0" catches prices that would fall below
        /// zero as well as those landing exactly on it. For example, a lowest price of 50 with an
        /// absolute decrease of 60 gives -10, clamped to 0, so this returns true.
        /// </summary>
        public bool WillCausePricesOfZero()
        {
            return this.AdjustedLowestPrice <= 0;
        }

        public bool IsValidPriceChange()
        {
            // The direction comes from SetForPriceIncrease or SetForPriceDecrease, not from the
            // sign, so only positive amounts count as a change.
            return priceAlterationAmount > 0;
        }
        
        public void ApplyPriceChanges(BackgroundProgressWorker workerThread)
        {
            HBTransaction trans = HomeBaseApp.Model.Listings.StartTransaction();
            try
            {
                int completeCount = 0;
                int commitCounter = 0;
                int percentComplete;
                foreach (Listing listing in selectedListings)
                {
                    // The transaction is committed and replaced every 500 saved listings. With
                    // 1200 listings, commits happen before listings 501 and 1001, and the final
                    // commit writes the last 200. A failure rolls back only the batch since the
                    // last commit.
                    if(commitCounter >= 500)
                    {
                        trans.Commit();
                        trans = HomeBaseApp.Model.Listings.StartTransaction();
                        commitCounter = 0;
                    }
            
                    listing.Price = DetermineNewPrice(listing.Price);
                    listing.Save();
                    completeCount++;
                    commitCounter++;
                    // The percentage is used only in the progress message text; the worker also
                    // receives the raw counts.
                    percentComplete = BackgroundProgressWorker.CalculatePercent(selectedListings.Count, completeCount);
                    workerThread.CalculateAndUpdateProgress(selectedListings.Count, completeCount,
                                                            string.Format("{0}... {1}{2}",
                                                                          UserInterface.PricePartner_ApplyingChanges,
                                                                          percentComplete, 
                                                                          UserInterface.PercentComplete));
                }
                // Commits the final batch, which is partial unless the count is a multiple of 500.
                trans.Commit();
            }
            catch (Exception exp)
            {
                // The error is logged and rethrown, so the caller learns that the change
                // failed.
                trans.Rollback();
                log.Error("Error occured applying pricing changes to Listings", exp);
                throw;
            }
        }
            
        /// <summary>
        /// A price of 200 becomes 220 under Increase/Percentage 0.1 and 175 under Decrease/Absolute
        /// 25. Every result passes through EnsurePriceIsValid.
        /// </summary>
        private double DetermineNewPrice(double oldPrice)
        {
            double newPrice = oldPrice;
            if (currentAction == PriceAction.Increase)
            {
                if (currentAlterationType == PriceAlterationType.Absolute)
                {
                    newPrice = oldPrice + priceAlterationAmount;
                }
                else if (currentAlterationType == PriceAlterationType.Percentage)
                {
                    newPrice = oldPrice + (oldPrice * priceAlterationAmount);
                }
            }
            else if (currentAction == PriceAction.Decrease)
            {
                if (currentAlterationType == PriceAlterationType.Absolute)
                {
                    newPrice = oldPrice - priceAlterationAmount;
                }
                else if (currentAlterationType == PriceAlterationType.Percentage)
                {
                    newPrice = oldPrice - (oldPrice * priceAlterationAmount);
                }
            }
            return EnsurePriceIsValid(newPrice);
        }

        /// <summary>
        /// Clamps negatives to 0, so a decrease larger than the price yields 0 rather than a
        /// negative price.
        /// </summary>
        private static double EnsurePriceIsValid(double newPrice)
        {
            return newPrice < 0 ? 0 : newPrice;
        }
    }
}
