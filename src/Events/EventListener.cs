/*
 * Callback that receives the BaseEvent instance that was fired.
 */
namespace HomeBase.Events
{
    public delegate void EventListener(BaseEvent firedEvent);
}
