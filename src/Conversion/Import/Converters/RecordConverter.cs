using System;
using System.Collections.Generic;
using System.Globalization;
using Common.Logging;
using HomeBase.DataModel;
using HomeBase.DataModel.Xpo;
using HomeBase.DomainModel;
using HomeBase.Utilities;

namespace HomeBase.Conversion.Import.Converters
{
    /// <summary>
    /// Base for the importers that turn read records into stored items: purge, batching,
    /// progress, cancellation and the value helpers the format converters share.
    /// </summary>
    public abstract class RecordConverter
    {
        protected static readonly ILog log = LogManager.GetLogger(typeof(RecordConverter));

        private BackgroundWorkerHB _backgroundWorker;
        private readonly ListingImportHelper _listingHelper = new ListingImportHelper();
        private bool _purgeRecords;
        private int _lastReportedProgress = -1;

        public event StatusChangedHandler ImportStatusChanged;

        public bool PurgeRecords
        {
            get { return _purgeRecords; }
            set { _purgeRecords = value; }
        }

        public ListingImportHelper ListingHelper
        {
            get { return _listingHelper; }
        }

        public void SetBackgroundWorker(BackgroundWorkerHB backgroundWorker)
        {
            _backgroundWorker = backgroundWorker;
        }

        /// <summary>
        /// Converts every record inside transactions of at most 1000 records; a failure rolls back
        /// the open batch only, is logged and rethrown, and counts only the committed records.
        /// </summary>
        public virtual void ConvertRecords(List<ImportRecord> importRecords)
        {
            if (CancellationRequested) return;
            if (PurgeRecords) DoRecordPurge();
            UpdateImportStatus(0);
            int converted = 0, inBatch = 0, committed = 0;
            HBTransaction transaction = HomeBaseApp.Model.StartCommonTransaction();
            try
            {
                foreach (ImportRecord oneRecord in importRecords)
                {
                    if (CancellationRequested) break;
                    if (inBatch >= 1000)
                    {
                        transaction.Commit();
                        committed = converted;
                        transaction = HomeBaseApp.Model.StartCommonTransaction();
                        inBatch = 0;
                    }
                    inBatch++;
                    ConvertOneRow(oneRecord);
                    converted++;
                    CalculateAndUpdateProgress(importRecords.Count, converted);
                }
                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                converted = committed;
                log.Error(String.Format("Error occured importing records with {0}", GetType().Name), ex);
                throw;
            }
            finally
            {
                RegisterImportedCount(converted);
            }
            log.InfoFormat("Imported {0} record(s) with {1}.", converted, GetType().Name);
            UpdateImportStatus(100);
        }

        protected abstract void ConvertOneRow(ImportRecord oneRecord);

        protected abstract string GetItemIdFromRecord(ImportRecord oneRecord);

        protected virtual void DoRecordPurge()
        {
        }

        protected virtual void RegisterImportedCount(int count)
        {
        }

        protected bool CancellationRequested
        {
            get { return _backgroundWorker != null && _backgroundWorker.CancellationPending; }
        }

        protected void UpdateImportStatus(int status)
        {
            if (ImportStatusChanged != null)
                ImportStatusChanged(this, status);
        }

        /// <summary>
        /// Reports a whole percentage only when it rises.
        /// </summary>
        protected void CalculateAndUpdateProgress(int totalRecords, int recordsDone)
        {
            if (totalRecords <= 0) return;
            int progress = Math.Min(100, (int)(recordsDone * 100.0 / totalRecords));
            if (progress > _lastReportedProgress)
            {
                _lastReportedProgress = progress;
                UpdateImportStatus(progress);
            }
        }

        #region Value helpers

        /// <summary>
        /// The item whose label matches the value, exactly first and then ignoring case; null when
        /// the value is blank or unknown.
        /// </summary>
        protected static LookupListItem GetLookupListItem(LookupListType listType, string value)
        {
            if (listType == null || StringEval.IsEmpty(value)) return null;
            string trimmed = value.Trim();
            LookupListItem found = ListingImportHelper.GetLookupListItemForValue(listType, trimmed);
            if (found != null) return found;
            foreach (LookupListItem item in listType.ListItems)
            {
                if (StringEval.IsEqualNoCase(trimmed, item.Label)) return item;
            }
            return null;
        }

        /// <summary>
        /// As GetLookupListItem, but an unknown value becomes a new user item at the end of the list.
        /// </summary>
        protected static LookupListItem GetOrCreateLookupListItem(LookupListType listType, string value)
        {
            LookupListItem item = GetLookupListItem(listType, value);
            if (item != null || listType == null || StringEval.IsEmpty(value)) return item;
            item = HomeBaseApp.Model.Lists.CreateCustomLookupListItem(listType);
            item.Parent = null;
            item.UserSortSequence = ListingImportHelper.GetNextAvailableSeqNumberForListtype(listType);
            listType.ListItems.Add(item);
            item.IsBelravelOwned = false;
            item.Label = StringUtil.Trim(value.Trim(), 200);
            item.Save();
            return item;
        }

        protected static double GetDoubleValue(string value)
        {
            double? parsed = ParseDouble(value);
            return parsed.HasValue ? parsed.Value : 0;
        }

        /// <summary>
        /// Parsed and rounded to two places, capped at the limit; 0 when it does not parse.
        /// </summary>
        protected static double GetDoubleValue(string value, double limit)
        {
            return Math.Min(Math.Round(GetDoubleValue(value), 2), limit);
        }

        /// <summary>
        /// Accepts "12.50", "12,50", "1,234.50", "1.234,50" and leading currency signs.
        /// </summary>
        private static double? ParseDouble(string value)
        {
            if (StringEval.IsEmpty(value)) return null;
            string clean = value.Trim().TrimStart('$', '€', '£', ' ').Replace(" ", "");
            int comma = clean.LastIndexOf(','), dot = clean.LastIndexOf('.');
            if (comma > dot) clean = clean.Replace(".", "").Replace(',', '.');
            else clean = clean.Replace(",", "");
            double result;
            if (double.TryParse(clean, NumberStyles.Float, CultureInfo.InvariantCulture, out result)) return result;
            log.DebugFormat("Could not convert '{0}' to a number", value);
            return null;
        }

        protected static int? GetIntegerValue(string value)
        {
            if (StringEval.IsEmpty(value)) return null;
            int result;
            if (int.TryParse(value.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out result)) return result;
            double? parsed = ParseDouble(value);
            return parsed.HasValue ? (int?)Convert.ToInt32(Math.Truncate(parsed.Value)) : null;
        }

        /// <summary>
        /// Matches a language by ISO code (2 or 3 letters) or by its label.
        /// </summary>
        protected static LookupListItem GetLanguage(string value)
        {
            if (StringEval.IsEmpty(value)) return null;
            LookupListItem language = HomeBaseApp.Model.Lists.GetItemByIsoCode(LookupListService.LOOKUPLIST_ABETYPECODE_LANGUAGE, value.Trim().ToLower());
            return language ?? GetLookupListItem(HomeBaseApp.Model.Lists.LanguageList, value);
        }

        /// <summary>
        /// The values of the fields that have one, joined by a space.
        /// </summary>
        protected static string CombineMultipleFields(ImportRecord oneRecord, params string[] fieldNames)
        {
            List<string> values = new List<string>();
            foreach (string fieldName in fieldNames)
            {
                if (StringEval.HasValue(oneRecord[fieldName])) values.Add(oneRecord[fieldName].Trim());
            }
            return values.Count == 0 ? null : string.Join(" ", values.ToArray());
        }

        /// <summary>
        /// The value of the first listed field that has one.
        /// </summary>
        protected static string GetOneOfFieldValues(ImportRecord oneRecord, string[] fieldNames)
        {
            foreach (string fieldName in fieldNames)
            {
                if (StringEval.HasValue(oneRecord[fieldName])) return oneRecord[fieldName];
            }
            return null;
        }

        #endregion
    }
}
