/*
 * Abstract non-persistent base that publishes a DataChangeEvent on the EventBus after each save.
 * The event is Added for new objects, Updated otherwise, and PhysicalDelete when deletion starts.
 */
using DevExpress.Xpo;
using HomeBase.Utilities;
using DevExpress.Xpo.Metadata;

namespace HomeBase.DataModel.Xpo
{
    [NonPersistent]
    public abstract class XPOEventFiringBase : XPOBase
    {
        public XPOEventFiringBase() : base() { }
        public XPOEventFiringBase(Session s) : base(s) { }

        protected override void OnSaved(bool isNew)
        {
            base.OnSaved(isNew);

            if (isNew)
                Events.EventBus.FireEvent(new Events.DataChangeEvent(this, this, Events.DataChangeEvent.ChangeStates.Added));
            else
                Events.EventBus.FireEvent(new Events.DataChangeEvent(this, this, Events.DataChangeEvent.ChangeStates.Updated));

        }

        /// <summary>
        /// Fires from OnDeleting, after the base hook, so listeners hear of the delete before it
        /// completes.
        /// </summary>
        protected override void OnDeleting()
        {
            base.OnDeleting();

            Events.EventBus.FireEvent(new Events.DataChangeEvent(this, this, Events.DataChangeEvent.ChangeStates.PhysicalDelete));
        }
    }



}
