/*
 * Describes a change to one persistent object: the object, the kind of change and the EventBus key
 * that decides which listener groups receive it. The key is either passed in explicitly or derived
 * from the object's type.
 */
namespace HomeBase.Events
{
    using DataModel.Xpo;

    using DevExpress.Xpo;

    public class DataChangeEvent : BaseEvent
    {
        private XPObject _affectedObject;
        private ChangeStates _changeType;

        public DataChangeEvent(object sender, string key, XPObject affectedObject, ChangeStates changeType)
            : base (sender, key)
        {
            _affectedObject = affectedObject;
            _changeType = changeType;
        }

        /// <summary>
        /// Listing and ListingToLookupItem share the listings key, and ImportStatistics and
        /// ImportLogMessage share the import key. A null object, or one of no listed type, leaves
        /// Key null, so only groups registered with "*" receive the event.
        /// </summary>
        public DataChangeEvent(object sender, XPObject affectedObject, ChangeStates changeType)
            : base(sender, null)
        {
            if ((affectedObject is Listing) || (affectedObject is ListingToLookupItem))
            {
                Key = EventBus.EVENT_KEY_LISTINGS;
            }
            else if (affectedObject is Client)
            {
                Key = EventBus.EVENT_KEY_CLIENTS;
            }
            else if (affectedObject is Want)
            {
                Key = EventBus.EVENT_KEY_WANTS;
            }
            else if (affectedObject is LookupListType)
            {
                Key = EventBus.EVENT_KEY_LISTTYPE;
            }
            else if (affectedObject is LookupListItem)
            {
                Key = EventBus.EVENT_KEY_LISTITEM;
            }
            else if (affectedObject is SessionStatistics)
            {
                Key = EventBus.EVENT_KEY_SESSIONSTATISTICS;
            }
            else if ((affectedObject is ImportStatistics) || (affectedObject is ImportLogMessage))
            {
                Key = EventBus.EVENT_KEY_IMPORTSTATISTICS;
            }
            else if (affectedObject is ExportStatistics)
            {
                Key = EventBus.EVENT_KEY_EXPORTSTATISTICS;
            }
            else if (affectedObject is Invoice)
            {
                Key = EventBus.EVENT_KEY_INVOICES;
            }
            else if (affectedObject is InvoiceListing)
            {
                Key = EventBus.EVENT_KEY_INVOICEITEM;
            }
            else
            {
            }

            _affectedObject = affectedObject;
            _changeType = changeType;
        }

        public XPObject AffectedObject
        {
            get { return _affectedObject; }
        }

        public ChangeStates ChangeType
        {
            get { return _changeType; }
        }

        /// <summary>
        /// Logical delete and undelete are kept separate from physical removal, matching records
        /// that are flagged rather than removed.
        /// </summary>
        public enum ChangeStates
        {
            Added,
            Updated,
            LogicalDelete,
            LogicalUnDelete,
            PhysicalDelete
        }
    }
}
