/*
 * Stores one invoice line as an XPO object that links an Invoice and a Listing and holds a
 * quantity and a unit price. Each public property wraps a private persistent field. When the value
 * really changes and the object is not being loaded from the database, the setter reports the old
 * and new values through OnChanged under its FIELD_ name. Optimistic locking makes two concurrent
 * saves of the same row conflict instead of one silently overwriting the other.
 */
using DevExpress.Xpo;

namespace HomeBase.DataModel.Xpo
{
    /// <summary>
    /// One line of an invoice: a listing, how many were sold and at what price each.
    /// </summary>
    [OptimisticLocking(true)]
    [Persistent("InvoiceListing")]
    public class InvoiceListing : XPOCoreObject
    {
        /// <summary>
        /// XPO pairs this reference with the collection that carries the same association name, and
        /// the index speeds finding lines by invoice.
        /// </summary>
        [Persistent("invoice")]
        [Association("Invoice-InvoiceListing")]
        [Indexed]
        private Invoice _invoice;

        [Persistent("listing")]
        [Association("Listing-InvoiceListing")]
        [Indexed]
        private Listing _listing;

        [Persistent("listingCount")]
        private int _listingCount;

        [Persistent("listingPrice")]
        private double _listingPrice;

        public InvoiceListing() { }

        public InvoiceListing(Session s) : base(s) { }

        /// <summary>
        /// The FIELD_ constants hold the property names as strings, so OnChanged reports changes
        /// under the public property name rather than the field name.
        /// </summary>
        public const string FIELD_Invoice = "Invoice";
        [PersistentAlias("_invoice")]
        public Invoice Invoice
        {
            get { return _invoice; }
            set
            {
                // The equality check stops a no-op assignment from marking the object as modified.
                if (value == _invoice) return;
                Invoice old = _invoice;
                _invoice = value;
                // IsLoading is true while XPO fills the fields from a stored row, so loading
                // raises no change notification.
                if (!IsLoading) OnChanged(FIELD_Invoice, old, value);
            }
        }

        public const string FIELD_Listing = "Listing";
        [PersistentAlias("_listing")]
        public Listing Listing
        {
            get { return _listing; }
            set
            {
                if (value == _listing) return;
                Listing old = _listing;
                _listing = value;
                if (!IsLoading) OnChanged(FIELD_Listing, old, value);
            }
        }

        public const string FIELD_ListingCount = "ListingCount";
        [PersistentAlias("_listingCount")]
        public int ListingCount
        {
            get { return _listingCount; }
            set
            {
                if (value == _listingCount) return;
                int old = _listingCount;
                _listingCount = value;
                if (!IsLoading) OnChanged(FIELD_ListingCount, old, value);
            }
        }

        public const string FIELD_ListingPrice = "ListingPrice";
        [PersistentAlias("_listingPrice")]
        public double ListingPrice
        {
            get { return _listingPrice; }
            set
            {
                // Doubles are compared exactly, so a price that differs only in its last rounding
                // digit still counts as a change.
                if (value == _listingPrice) return;
                double old = _listingPrice;
                _listingPrice = value;
                if (!IsLoading) OnChanged(FIELD_ListingPrice, old, value);
            }
        }
    }
}
