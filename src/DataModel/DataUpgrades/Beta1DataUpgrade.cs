using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Globalization;
using DevExpress.Data.Filtering;
using HomeBase.DataModel.Xpo;
using HomeBase.DomainModel;
using HomeBase.ResourceFiles;
using HomeBase.UI.BackgroundWorkers;
using HomeBase.Utilities;
using Common.Logging;

namespace HomeBase.DataModel.DataUpgrades
{
    /// <summary>
    /// Moves list item labels and listing quantity and place data from the Beta 1 schema into the
    /// current model, reading the raw SQLite tables directly.
    /// </summary>
    public class Beta1DataUpgrade : IDataUpgrade
    {
        #region Member Variables

        private static readonly ILog Log = LogManager.GetLogger(typeof(Beta1DataUpgrade));

        #endregion

        #region Public Functions

        public void UpgradeData(BackgroundProgressWorker worker)
        {
            AppSettingsReader settings = new AppSettingsReader();
            string defaultDBFilename = DbManager.GetLocalDatabaseFilename(settings);

            // Reads the database file through plain SQLite so columns no longer mapped by the
            // object model can still be read.
            SQLiteConnection conn = new SQLiteConnection("Data Source=" + defaultDBFilename);
            // A failure is logged and rethrown, so the stored data version stays and the upgrade
            // runs again on the next start.
            try
            {
                SQLiteDataAdapter adapter = new SQLiteDataAdapter("select listitem, label, summary, language from ListItemLabel", conn);
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);

                UpgradeListItems(worker, dataSet);

                // Progress is reset so the listings pass reports its own 0 to 100 percent.
                worker.ResetProgress();

                adapter = new SQLiteDataAdapter("select oid, quantityAvailable, mfgCity, mfgProvState, mfgCountry from Listing", conn);
                dataSet = new DataSet();
                adapter.Fill(dataSet);

                UpgradeListings(worker, dataSet);
            }
            catch (Exception ex)
            {
                Log.Error("Error upgrading data from Beta 1 release of HomeBase 3", ex);
                throw;
            }
            finally
            {
                conn.Close();
            }
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Load label data from from DataSet.
        /// </summary>
        /// <param name="worker">Background progress worker.</param>
        /// <param name="dataSet">DataSet containing list item label data.</param>
        private static void UpgradeListItems(BackgroundProgressWorker worker, DataSet dataSet)
        {
            DataTable table = dataSet.Tables[0];
            if (table != null)
            {
                int maxCount = table.Rows.Count;

                HBTransaction t = HomeBaseApp.Model.Lists.StartTransaction();
                // A row that fails rolls back the open transaction before the error is passed on.
                try
                {
                    int counter = 0;
                    int transCounter = 0;
                    foreach (DataRow row in table.Rows)
                    {
                        // Committing every 500 rows keeps each transaction small; for example, 1200
                        // rows give commits after rows 500, 1000 and the final 200.
                        if (transCounter >= 500)
                        {
                            t.Commit();
                            t = HomeBaseApp.Model.Lists.StartTransaction();
                            transCounter = 0;
                        }

                        // Get column data
                        int listItemOid = (int)row["listitem"];
                        string label = row["label"] as string;
                        string language = row["language"] as string;
                        string summary = row["summary"] as string;

                        // Update label in language
                        LookupListItem listItem = HomeBaseApp.Model.Lists.GetByOid(listItemOid);
                        if (listItem != null)
                        {
                            LookupListService.SetLabelForLanguage(listItem, label, language);

                            // Need to update the summary if the summary data was from the current culture or if the language is the current culture two-letter ISO
                            // language name or the full culture name.
                            if (StringEval.IsEqualNoCase(language, CultureInfo.CurrentUICulture.TwoLetterISOLanguageName) ||
                                StringEval.IsEqualNoCase(language, CultureInfo.CurrentUICulture.Name))
                            {
                                listItem.Summary = summary;
                            }

                            // Saves without updating the modified date, so the upgrade does not make
                            // records look edited by the user.
                            listItem.SaveWithoutDateUpdate();
                        }

                        // The counter is read before it is incremented, so the last reported value is
                        // maxCount-1, not 100 percent.
                        worker.CalculateAndUpdateProgress(maxCount, counter, String.Format("{0}...{1}{2}",
                            DisplayMessages.Status_Upgrading_ListItems,
                            BackgroundProgressWorker.CalculatePercent(maxCount, counter),
                            UserInterface.PercentComplete
                            ));
                        counter++;
                        transCounter++;
                    }

                    t.Commit();
                }
                finally
                {
                    t.Dispose();
                }
            }
        }

        /// <summary>
        /// Upgrade listings with new publisher place and quantity data from Beta 1.
        /// </summary>
        /// <param name="worker">BackgroundProgressWorker.</param>
        /// <param name="dataSet">DataSet with listings to update.</param>
        private static void UpgradeListings(BackgroundProgressWorker worker, DataSet dataSet)
        {
            DataTable table = dataSet.Tables[0];
            if (table != null)
            {
                int maxCount = table.Rows.Count;

                HBTransaction t = HomeBaseApp.Model.Listings.StartTransaction();
                // A row that fails rolls back the open transaction before the error is passed on.
                try
                {
                    int counter = 0;
                    int transCounter = 0;
                    foreach (DataRow row in table.Rows)
                    {
                        if (transCounter >= 500)
                        {
                            t.Commit();
                            t = HomeBaseApp.Model.Listings.StartTransaction();
                            transCounter = 0;
                        }

                        // Get the oid and load the listing
                        Int64 oid = (Int64)row["Oid"];
                        Listing listing = HomeBaseApp.Model.Listings.GetByOid((int)oid);
                        if (listing != null)
                        {
                            SetListingQuantity(listing, row);
                            SetPublisherPlace(listing, row);

                            listing.SaveWithoutDateUpdate();
                        }

                        worker.CalculateAndUpdateProgress(maxCount, counter, String.Format("{0}...{1}{2}",
                            DisplayMessages.Status_Upgrading_Listings,
                            BackgroundProgressWorker.CalculatePercent(maxCount, counter),
                            UserInterface.PercentComplete
                            ));
                        counter++;
                        transCounter++;
                    }

                    t.Commit();
                }
                finally
                {
                    t.Dispose();
                }
            }
        }

        /// <summary>
        /// Set the quantity in the new Quantity field.
        /// </summary>
        /// <param name="oneListing">Listing to set quantity on.</param>
        /// <param name="oneListingRow">DataRow with quantity data.</param>
        private static void SetListingQuantity(Listing oneListing, DataRow oneListingRow)
        {
            // A null column comes back as DBNull.Value; in that case the existing Quantity is left
            // unchanged.
            if ((oneListingRow["quantityAvailable"] != null) && (oneListingRow["quantityAvailable"] != DBNull.Value))
            {
                // This unbox expects an Int32 in the column.
                int quantity = (int)oneListingRow["quantityAvailable"];
                oneListing.Quantity = quantity;
            }
        }

        /// <summary>
        /// Set the new MfgPlace field from the mfgCity, mfgProvState, and mfgCountry (lookup) fields.
        /// </summary>
        /// <param name="oneListing">Listing to edit.</param>
        /// <param name="oneListingRow">DataRow with mfg place data.</param>
        private static void SetPublisherPlace(Listing oneListing, DataRow oneListingRow)
        {
            string mfgCity = oneListingRow["mfgCity"] as string;
            string mfgProvState = oneListingRow["mfgProvState"] as string;
            // "as int?" yields null for DBNull or for any boxed type other than int, so the
            // country is then left out.
            int? mfgCountryOid = oneListingRow["mfgCountry"] as int?;

            // Create a string for publisher place from text data and lookup data
            List<string> parts = new List<string>();
            if (StringEval.HasValue(mfgCity))
            {
                parts.Add(mfgCity);
            }
            if (StringEval.HasValue(mfgProvState))
            {
                parts.Add(mfgProvState);
            }
            if (mfgCountryOid.HasValue)
            {
                LookupListItem mfgCountry = HomeBaseApp.Model.Lists.GetByOid(mfgCountryOid.Value);
                if ((mfgCountry != null) && (StringEval.HasValue(mfgCountry.Label)))
                {
                    parts.Add(mfgCountry.Label);
                }
            }

            // Empty parts are left out, so there are no doubled separators; for example, city
            // "Boston" and country "USA" give "Boston, USA".
            oneListing.MfgPlace = StringUtil.CreateStringFromList(parts, ", ");
        }

        #endregion

    }
}
