/*
 * A query event sent with the global key. The sender fires it, and any listener that has
 * DataObject in an editor calls RespondIsOpenInEditor. Because EventBus dispatch is synchronous,
 * IsOpenInEditorResult can be read as soon as FireEvent returns. The flag starts false and is only
 * ever set true, so one positive reply decides the answer.
 */
namespace HomeBase.Events
{
    using DevExpress.Xpo;

    public class DataItemOpenQueryEvent : BaseEvent
    {
        XPObject _dataObject;
        bool _isOpenInEditor = false;

        public DataItemOpenQueryEvent(object sender, XPObject dataObject)
            : base(sender, EventBus.EVENT_KEY_GLOBAL)
        {
            _dataObject = dataObject;
        }

        public void RespondIsOpenInEditor()
        {
            _isOpenInEditor = true;
        }

        public void RespondNotOpenInEditor()
        {

        }

        public bool IsOpenInEditorResult
        {
            get { return _isOpenInEditor; }
        }

        public XPObject DataObject
        {
            get { return _dataObject; }
        }
    }
}
