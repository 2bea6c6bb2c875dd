/*
 * Carries a record's id, table, field name and new value together with a writable uniqueness flag.
 */
namespace HomeBase.Events
{
    public class UniqueFieldChangedEventArgs
    {
        public int RecordOid;
        public string TabkeName;
        public string FieldName;
        public object NewFieldValue;
        public bool IsUnique;
    }
}
