/*
 * Adds a text message, fixed at construction, to the sender and key of BaseEvent.
 */
namespace HomeBase.Events
{
    public class MessageBaseEvent : BaseEvent
    {
        private string _message;

        public MessageBaseEvent(object sender, string key, string message)
            : base(sender, key)
        {
            _message = message;
        }

        public string Message
        {
            get { return _message; }
        }
    }
}
