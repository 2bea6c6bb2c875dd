/*
 * Base for the import file readers. LoadDataFromFile resets all state and then calls the
 * subclass's ReadFile. ReadFile builds records with AddFieldValue and hands each one to AddRecord.
 * AddRecord keeps a record only if it passes IsRecordValid and then collects its attribute values
 * through StoreBSAValues into the distinct-value mapping lists. Progress goes through
 * UpdateStatus, which raises ImportStatusChanged only when the value rises.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Common.Logging;
using HomeBase.DomainModel;
using HomeBase.Utilities;
using HomeBase.Utilities.FileEncoding;

namespace HomeBase.Conversion.Import.Readers
{
    /// <summary>
    /// Shared part of the text file readers: the records read, the distinct attribute values
    /// found for mapping, and progress reporting.
    /// </summary>
    public abstract class AbstractFileReader : IFileReader
    {
        /// <summary>
        /// The logger is shared and named after this base type, so every reader logs under one
        /// name.
        /// </summary>
        protected static readonly ILog log = LogManager.GetLogger(typeof(AbstractFileReader));

        /// <summary>
        /// Each mapping list holds one entry per distinct trimmed value found in the kept records.
        /// </summary>
        private readonly List<LookupListItemMapping> _bindings = new List<LookupListItemMapping>();
        private readonly List<LookupListItemMapping> _bookConditions = new List<LookupListItemMapping>();
        private readonly List<LookupListItemMapping> _jacketConditions = new List<LookupListItemMapping>();
        private readonly List<LookupListItemMapping> _editions = new List<LookupListItemMapping>();
        private readonly List<LookupListItemMapping> _signedList = new List<LookupListItemMapping>();
        private readonly List<LookupListItemMapping> _printingList = new List<LookupListItemMapping>();
        private readonly List<LookupListItemMapping> _locationList = new List<LookupListItemMapping>();
        private readonly List<ImportRecord> _fileData = new List<ImportRecord>();
        /// <summary>
        /// Starting at -1 lets the first UpdateStatus(0) get through.
        /// </summary>
        private int _lastReportedProgress = -1;

        public event StatusChangedHandler ImportStatusChanged;

        public List<LookupListItemMapping> Bindings { get { return _bindings; } }
        public List<LookupListItemMapping> BookConditions { get { return _bookConditions; } }
        public List<LookupListItemMapping> JacketConditions { get { return _jacketConditions; } }
        public List<LookupListItemMapping> Editions { get { return _editions; } }
        public List<LookupListItemMapping> SignedList { get { return _signedList; } }
        public List<LookupListItemMapping> PrintingList { get { return _printingList; } }
        public List<LookupListItemMapping> LocationList { get { return _locationList; } }
        public List<ImportRecord> FileData { get { return _fileData; } }

        /// <summary>
        /// Clears what an earlier read left, reads the file and reports 0 to 100.
        /// </summary>
        public void LoadDataFromFile(string file)
        {
            // Clearing first keeps a second load on the same reader from mixing in the first
            // file's data.
            foreach (List<LookupListItemMapping> list in new[] { _bindings, _bookConditions, _jacketConditions, _editions, _signedList, _printingList, _locationList })
                list.Clear();
            _fileData.Clear();
            // Resetting the high-water mark lets progress report from 0 again on each load.
            _lastReportedProgress = -1;
            UpdateStatus(0);
            ReadFile(file);
            log.InfoFormat("Read {0} record(s) from {1}", _fileData.Count, file);
            // ReportProgress caps at 99, so 100 is reported only once ReadFile has returned.
            UpdateStatus(100);
        }

        public virtual bool IsLoadedDataValid()
        {
            // Data counts as valid once at least one record passed IsRecordValid.
            return _fileData.Count > 0;
        }

        protected abstract void ReadFile(string file);

        /// <summary>
        /// Keeps a record that passes IsRecordValid and collects its attribute values.
        /// </summary>
        protected void AddRecord(ImportRecord oneRecord)
        {
            if (oneRecord == null) return;
            if (IsRecordValid(oneRecord))
            {
                // Attribute values are collected only from kept records, so skipped records add
                // nothing to the mapping lists.
                StoreBSAValues(oneRecord);
                _fileData.Add(oneRecord);
            }
            else
            {
                log.Debug("Skipped a record that has none of the identifying fields");
            }
        }

        protected abstract void StoreBSAValues(ImportRecord oneRecord);

        protected abstract bool IsRecordValid(ImportRecord oneRecord);

        protected abstract bool IsCatalogField(string key);

        /// <summary>
        /// Adds the value to the list once, so each distinct file value is mapped once.
        /// </summary>
        protected void AddBSAValue(List<LookupListItemMapping> list, string value)
        {
            if (StringEval.IsEmpty(value)) return;
            string text = value.Trim();
            // A value that trims to one already in the list adds nothing, so "Fine" appearing on
            // 500 rows gives one mapping.
            if (list.Exists(m => StringEval.IsEqual(m.CustomText, text))) return;
            LookupListItemMapping mapping = new LookupListItemMapping();
            mapping.CustomText = text;
            list.Add(mapping);
        }

        /// <summary>
        /// Stores a field value; catalog fields also fill the record's catalog list (comma
        /// separated), and a field seen again is appended with a space.
        /// </summary>
        protected void AddFieldValue(ImportRecord oneRecord, string key, string value)
        {
            // Empty keys and values are dropped, so a blank cell never adds to or changes a field.
            if (StringEval.IsEmpty(key) || StringEval.IsEmpty(value)) return;
            value = value.Trim();
            if (IsCatalogField(key))
            {
                // A catalog value of "Art,Maps" adds Art and Maps to the catalog list once each.
                // The full text is still stored as the field value below.
                foreach (string catalog in StringUtil.SplitString(value, ","))
                {
                    if (StringEval.HasValue(catalog) && !oneRecord.Catalogs.Contains(catalog)) oneRecord.Catalogs.Add(catalog);
                }
            }
            string existing = oneRecord[key];
            // A key seen twice, such as "First" then "Edition", ends up as "First Edition".
            oneRecord[key] = StringEval.HasValue(existing) ? existing + " " + value : value;
        }

        /// <summary>
        /// The file is opened in the encoding guessed from its contents.
        /// </summary>
        protected static StreamReader OpenFile(string file)
        {
            // Encoding.Default is used when the guess throws or returns null.
            Encoding encoding = Encoding.Default;
            try
            {
                Encoding guessed = FileEncodingUtil.GetMostProbableCharSet(file);
                if (guessed != null) encoding = guessed;
            }
            catch (Exception ex)
            {
                log.Debug(String.Format("Could not determine the encoding of {0}", file), ex);
            }
            // Passing true lets a byte order mark in the file override the chosen encoding.
            return new StreamReader(file, encoding, true);
        }

        protected void ReportProgress(StreamReader reader)
        {
            long length = reader.BaseStream.Length;
            // Position 512 of a 1024-byte stream gives 50, and the end of the file gives 100,
            // capped to 99. An empty stream reports nothing. The underlying stream's position runs
            // ahead of the parsed lines because StreamReader buffers.
            if (length > 0) UpdateStatus((int)Math.Min(99, reader.BaseStream.Position * 100 / length));
        }

        protected void UpdateStatus(int status)
        {
            // Repeated or lower values are dropped, so 40 arriving after 50 raises no event.
            if (status <= _lastReportedProgress) return;
            _lastReportedProgress = status;
            // Without subscribers the event is null, so the call is skipped.
            if (ImportStatusChanged != null)
                ImportStatusChanged(this, status);
        }
    }
}
