/*
 * Records one ExportStatistics entry per export session and removes old entries.
 * StartExportSession must run first: it creates and saves the current record.
 * RegisterExportedObjects then overwrites that record's count and object type, and does nothing if
 * no session has started.
 */
using System;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;

using HomeBase.DataModel.Xpo;

namespace HomeBase.DomainModel
{
    public class ExportStatisticsService : BaseService<ExportStatistics>
    {
        private ExportStatistics _currentExportStatistics;

        public ExportStatisticsService(Session attachToSession) 
            : base(attachToSession)
        {
        }

        protected override string GetPrimaryEventKey()
        {
            return "EXPORTSTATISTICS";
        }

        /// <summary>
        /// Deletes entries added strictly before the given date, taken from the full collection, so
        /// logically deleted ones are included.
        /// </summary>
        public void RemoveOldLogEntries(DateTime dateToClearOlderThan)
        {
            XPCollection<ExportStatistics> oldItems = new XPCollection<ExportStatistics>(RawItems, new BinaryOperator("TrackAdded", dateToClearOlderThan, BinaryOperatorType.Less));
            Session.Delete(oldItems);
        }

        public void StartExportSession(ExportFileFormat fileFormat, string fileName)
        {
            _currentExportStatistics = CreateNew();
            _currentExportStatistics.Date = DateTime.Now;
            _currentExportStatistics.FileName = fileName;
            _currentExportStatistics.FileFormat = fileFormat;
            _currentExportStatistics.Save();
        }

        /// <summary>
        /// Each call replaces the previous count and type on the same record rather than adding a
        /// new entry.
        /// </summary>
        public void RegisterExportedObjects(BusinessObject objectTypeToExport, int numExported)
        {
            if (_currentExportStatistics != null)
            {
                _currentExportStatistics.NumberExported = numExported;
                _currentExportStatistics.ObjectsExported = objectTypeToExport;
                _currentExportStatistics.Save();
            }
        }
    }
}
