/*
 * Records one export run as a persistent row with change tracking: when it ran, the file format
 * and name, how many items were written, and a BusinessObject reference named ObjectsExported.
 * Each field is reached through an alias property that reports changes through OnChanged unless
 * the object is loading.
 */
using System;
using DevExpress.Xpo;
using HomeBase.Utilities;

namespace HomeBase.DataModel.Xpo
{
    /// <summary>
    /// Stored in the ExportStatistics table; OptimisticLocking(true) lets XPO detect conflicting
    /// concurrent updates of a row.
    /// </summary>
    [Persistent("ExportStatistics")]
    [OptimisticLocking(true)]
    public class ExportStatistics : XPOTrackChangesBase
    {
        #region Persistence

        /// <summary>
        /// Starts at DateTime.MinValue, so a row whose Date was never set can be recognised by
        /// comparing with MinValue.
        /// </summary>
        [Persistent("date")]
        private DateTime _date = DateTime.MinValue;

        [Persistent("fileFormat")]
        private ExportFileFormat _fileFormat;

        [Persistent("fileName")]
        [Size(400)]
        private string _fileName;

        [Persistent("numberExported")]
        private int _numberExported = 0;

        /// <summary>
        /// Holds one BusinessObject reference; its setter compares with != rather than the IsSame
        /// used for references in Client and Address.
        /// </summary>
        [Persistent("objectsExported")]
        private BusinessObject _objectsExported;

        #endregion

        #region Constructors

        public ExportStatistics()
        {

        }

        public ExportStatistics(Session s)
            : base(s)
        {

        }

        #endregion

        #region Alias Fields

        public const string FIELD_NumberExported = "NumberExported";
        [PersistentAlias("_numberExported")]
        public int NumberExported
        {
            get { return _numberExported; }
            set
            {
                // Assigning the current count raises nothing; a changed count is reported with old
                // and new values unless IsLoading is true.
                if (value != _numberExported)
                {
                    int old = _numberExported;
                    _numberExported = value;

                    if (!IsLoading)
                        OnChanged(FIELD_NumberExported, old, value);
                }
            }
        }

        public const string FIELD_ObjectsExported = "ObjectsExported";
        [PersistentAlias("_objectsExported")]
        public BusinessObject ObjectsExported
        {
            get { return _objectsExported; }
            set
            {
                if (value != _objectsExported)
                {
                    BusinessObject old = _objectsExported;
                    _objectsExported = value;

                    if (!IsLoading)
                        OnChanged(FIELD_ObjectsExported, old, value);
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

        public const string FIELD_FileName = "FileName";
        [PersistentAlias("_fileName")]
        public string FileName
        {
            get { return _fileName; }
            set
            {
                // Compared with StringEval.IsEqual rather than !=, so whether two names count as
                // the same follows that helper's rules, and only a difference by those rules
                // raises OnChanged.
                if (!StringEval.IsEqual(value, _fileName))
                {
                    string old = _fileName;
                    _fileName = value;

                    if (!IsLoading)
                        OnChanged(FIELD_FileName, old, value);
                }
            }
        }

        public const string FIELD_FileFormat = "FileFormat";
        [PersistentAlias("_fileFormat")]
        public ExportFileFormat FileFormat
        {
            get { return _fileFormat; }
            set
            {
                if (value != _fileFormat)
                {
                    ExportFileFormat old = _fileFormat;
                    _fileFormat = value;

                    if (!IsLoading)
                        OnChanged(FIELD_FileFormat, old, value);
                }
            }
        }
        #endregion
    }
}
