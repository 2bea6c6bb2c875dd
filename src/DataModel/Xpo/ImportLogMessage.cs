//DevExpress using
using DevExpress.Xpo;
using HomeBase.Utilities;

namespace HomeBase.DataModel.Xpo
{
    /// <summary>
    /// Optimistic locking is on, and rows are stored in the "ImportLogMessage" table.
    /// </summary>
    [OptimisticLocking(true)]
    [Persistent("ImportLogMessage")]
    public class ImportLogMessage : XPOTrackChangesBase
    {
        #region Private Members
        /// <summary>
        /// The vendor id is stored in the "vendorId" column and is limited to 40 characters.
        /// </summary>
        [Persistent("vendorId")]
        [Size(40)]
        private string _vendorId;
        [Persistent("source")]
        private BusinessObject _source;
        /// <summary>
        /// The message text is limited to 400 characters in the "message" column.
        /// </summary>
        [Size(400)]
        [Persistent("message")]
        private string _message;


        /// <summary>
        /// Links this message to one ImportStatistics; the other side must use the same association
        /// name string.
        /// </summary>
        [Association("ImportStatistics-ImportLogMessage")] 
        public ImportStatistics AssociatedImport;

        #endregion Private Members

        #region Public Variables

        /// <summary>
        /// These constants are the property names passed to OnChanged, so they must match the
        /// property names exactly.
        /// </summary>
        public const string FIELD_VendorId = "VendorId";
        public const string FIELD_Source = "Source";
        public const string FIELD_Message = "Message";

        public const string FIELD_AssociatedImport = "AssociatedImport";

        #endregion Public Variables

        #region Constructors
        public ImportLogMessage() { }
        public ImportLogMessage(Session s) : base(s) { }
        #endregion Constructors

        #region Public Methods

        [PersistentAlias("_vendorId")]
        public string VendorId
        {
            get { return _vendorId; }
            set
            {
                // Assigning an equal string returns early, so no change is reported.
                if (StringEval.IsEqual(value, _vendorId))
                    return;
                string prev = _vendorId;
                _vendorId = value;
                // Changes are not reported while the object is loading, so values read from
                // storage are not counted as edits.
                if (!IsLoading)
                    OnChanged(FIELD_VendorId, prev, value);
            }
        }

        [PersistentAlias("_source")]
        public BusinessObject Source
        {
            get { return _source; }
            set
            {
                // This compares references, so any different instance counts as a change.
                if (value == _source)
                    return;
                BusinessObject prev = _source;
                _source = value;
                if (!IsLoading)
                    OnChanged(FIELD_Source, prev, value);
            }
        }


        [PersistentAlias("_message")]
        public string Message
        {
            get { return _message; }
            set
            {
                if (StringEval.IsEqual(value, _message))
                    return;
                string prev = _message;
                _message = value;
                if (!IsLoading)
                    OnChanged(FIELD_Message, prev, value);
            }
        }
        #endregion Public Methods
    }
}
