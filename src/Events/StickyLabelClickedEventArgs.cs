/*
 * Names a field and carries its sticky state, a public flag that is writable.
 */
namespace HomeBase.Events
{
    public class StickyLabelClickedEventArgs
    {
        public string FieldName;
        public bool IsFieldSticky;
    }
}
