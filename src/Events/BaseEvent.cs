/*
 * Base of every event sent through EventBus. The sender is fixed at construction, while Key stays
 * settable so a subclass can choose it after the base constructor runs, as DataChangeEvent does.
 */
namespace HomeBase.Events
{
    public class BaseEvent
    {
        private object _sender;
        private string _key;

        public BaseEvent(object sender, string key)
        {
            _sender = sender;
            _key = key;
        }

        public object Sender
        {
            get { return _sender; }
        }

        public string Key
        {
            get { return _key; }
            set { _key = value;  }
        }
    }
}
