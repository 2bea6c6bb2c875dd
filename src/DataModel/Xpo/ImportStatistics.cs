/*
 * Records the outcome of one import run as a persistent row with change tracking: its date, counts
 * of catalogs, clients, invoices, listings and wants, and an owned collection of ImportLogMessage
 * entries. The counts and date are plain alias properties that report changes through OnChanged
 * unless loading. The log messages are reached through an XPO association rather than a stored
 * column.
 */
using System;
using DevExpress.Xpo;
using HomeBase.Utilities;

namespace HomeBase.DataModel.Xpo
{
    /// <summary>
    /// Maps to the ImportStatistics table with optimistic locking, so XPO detects conflicting
    /// concurrent updates.
    /// </summary>
    [Persistent("ImportStatistics")]
    [OptimisticLocking(true)]
    public class ImportStatistics : XPOTrackChangesBase
    {
        #region Persistence

        /// <summary>
        /// Every count starts at 0 and the date at DateTime.MinValue, so an unset statistic reads
        /// as zero rather than missing.
        /// </summary>
        [Persistent("catalogs")]
        private int _catalogs = 0;

        [Persistent("clients")]
        private int _clients = 0;

        [Persistent("date")]
        private DateTime _date = DateTime.MinValue;

        [Persistent("invoices")]
        private int _invoices = 0;

        [Persistent("listings")]
        private int _listings = 0;

        [Persistent("wants")]
        private int _wants = 0;

        #endregion

        #region Constructors

        public ImportStatistics()
        {

        }

        public ImportStatistics(Session s)
            : base(s) 
        {
            
        }

        #endregion

        #region Alias Fields

        public const string FIELD_Listings = "Listings";
        [PersistentAlias("_listings")]
        public int Listings
        {
            get { return _listings; }
            set
            {
                // A changed count is reported with old and new values through OnChanged. Writing
                // the same number raises nothing, and nothing is reported while IsLoading is true.
                if (value != _listings)
                {
                    int old = _listings;
                    _listings = value;

                    if (!IsLoading)
                        OnChanged(FIELD_Listings, old, value);
                }
            }
        }

        public const string FIELD_Wants = "Wants";
        [PersistentAlias("_wants")]
        public int Wants
        {
            get { return _wants; }
            set
            {
                if (value != _wants)
                {
                    int old = _wants;
                    _wants = value;

                    if (!IsLoading)
                        OnChanged(FIELD_Wants, old, value);
                }
            }
        }

        public const string FIELD_Invoices = "Invoices";
        [PersistentAlias("_invoices")]
        public int Invoices
        {
            get { return _invoices; }
            set
            {
                if (value != _invoices)
                {
                    int old = _invoices;
                    _invoices = value;

                    if (!IsLoading)
                        OnChanged(FIELD_Invoices, old, value);
                }
            }
        }

        public const string FIELD_Clients = "Clients";
        [PersistentAlias("_clients")]
        public int Clients
        {
            get { return _clients; }
            set
            {
                if (value != _clients)
                {
                    int old = _clients;
                    _clients = value;

                    if (!IsLoading)
                        OnChanged(FIELD_Clients, old, value);
                }
            }
        }

        public const string FIELD_Catalogs = "Catalogs";
        [PersistentAlias("_catalogs")]
        public int Catalogs
        {
            get { return _catalogs; }
            set
            {
                if (value != _catalogs)
                {
                    int old = _catalogs;
                    _catalogs = value;

                    if (!IsLoading)
                        OnChanged(FIELD_Catalogs, old, value);
                }
            }
        }
        
        public const string FIELD_Date = "Date";
        [PersistentAlias("_date")]
        public DateTime Date
        {
            get { return _date; }
            set
            {
                if (value != _date)
                {
                    DateTime old = _date;
                    _date = value;

                    if (!IsLoading)
                        OnChanged(FIELD_Date, old, value);
                }
            }
        }
        #endregion
        #region Associations
        public const string FIELD_LogMessages = "LogMessages";
        /// <summary>
        /// The association name must match the one declared on the ImportLogMessage side so XPO can
        /// pair the two ends. Aggregated makes the messages part of this object, so deleting the
        /// statistics deletes its messages too.
        /// </summary>
        [Association("ImportStatistics-ImportLogMessage", typeof(ImportLogMessage)), Aggregated]
        public XPCollection<ImportLogMessage> LogMessages
        {
            // GetCollection looks the collection up by property name, so FIELD_LogMessages must
            // stay equal to this property's name. There is no setter; messages are added to or
            // removed from the returned collection.
            get { return GetCollection<ImportLogMessage>(FIELD_LogMessages); }
        }
        #endregion
    }
}
