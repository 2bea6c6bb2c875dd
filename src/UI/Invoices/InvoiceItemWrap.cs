/*
 * Wraps one invoice line so the UI can edit its quantity and price before anything is written
 * back. Both constructors copy the count and price into fields, and the getters, TotalCost and
 * IsDirty read those fields. SaveChanges is the only path that writes them back to the line. When
 * the setting allows, it also moves the listing's stock by the change in quantity.
 */
using System;
using HomeBase.DataModel.Xpo;

namespace HomeBase.UI.Invoices {
    public class InvoiceItemWrap {

        private readonly InvoiceListing _wrappedInvoiceItem;
        /// <summary>
        /// The quantity as of the last save. SaveChanges uses it to work out how far to move the
        /// listing's stock.
        /// </summary>
        private int _oldQuantity;
        private int _quantity;
        private double _perItemPrice;

        public InvoiceItemWrap(InvoiceListing createFrom) {
            _oldQuantity = createFrom.ListingCount;
            _wrappedInvoiceItem = createFrom;
            InitializeFromWrappedObject();
        }

        private void InitializeFromWrappedObject() {
            _quantity = _wrappedInvoiceItem.ListingCount;
            _perItemPrice = _wrappedInvoiceItem.ListingPrice;
        }

        public InvoiceItemWrap(Listing theListing, Invoice theInvoice) {

            // A brand-new line has no saved quantity, so its first save takes the full quantity
            // out of stock.
            _oldQuantity = 0;
            _wrappedInvoiceItem = new InvoiceListing(HomeBaseApp.Model.CommonSession);
            _wrappedInvoiceItem.Listing = theListing;
            _wrappedInvoiceItem.Invoice = theInvoice;
            _wrappedInvoiceItem.ListingCount = 1;
            _wrappedInvoiceItem.ListingPrice = theListing.Price;
            InitializeFromWrappedObject();
        }

        public int Quantity {
            get { return _quantity; }
            set { _quantity = value; }
        }

        public double PerItemPrice {
            get { return _perItemPrice; }
            set {_perItemPrice = value;}
        }

        public double TotalCost {
            // Built from the edited, unsaved values, so it follows edits at once.
            get { return _quantity * _perItemPrice; }
        }

        public String BookTitle {
            get { return _wrappedInvoiceItem.Listing.PrimaryName; }
        }

        public String BookAuthor {
            get { return _wrappedInvoiceItem.Listing.PrimaryCreator; }
        }

        public String BookID {
            get { return _wrappedInvoiceItem.Listing.InventoryId; }
        }

        public void SaveChanges() {
            // The old quantity is put back and the new one taken off. For example, with stock at
            // 10, an old quantity of 2 and a new one of 5, the stock becomes 10 + 2 - 5 = 7.
            if (HomeBaseApp.Model.Settings.GetBoolValueOrDefault("enable.updatelistingqty", true)) {
                //The quantity has changed
                if (_oldQuantity != _quantity) {
                    //We need to adjust the listing
                    _wrappedInvoiceItem.Listing.Quantity += _oldQuantity;
                    _wrappedInvoiceItem.Listing.Quantity -= _quantity;

                    //Some sanity check...
                    if (_wrappedInvoiceItem.Listing.Quantity < 0) {
                        // If the stock would go below zero, it is held at 0.
                        _wrappedInvoiceItem.Listing.Quantity = 0;
                    }
                    _wrappedInvoiceItem.Listing.Save();
                }
            }
            _wrappedInvoiceItem.ListingCount = _quantity;
            _wrappedInvoiceItem.ListingPrice = _perItemPrice;
            _wrappedInvoiceItem.Save();
            
            // Resetting the baseline stops a second save with no edits from moving the stock
            // again.
            _oldQuantity = _quantity;
        }

        /// <summary>
        /// The copy is built from the line's current count and price, so edits that have not been
        /// saved yet are carried over.
        /// </summary>
        public InvoiceListing CreateInvoiceListingItem(Invoice invoiceCopy) {
            InvoiceListing result = new InvoiceListing(HomeBaseApp.Model.CommonSession) {
                Listing = _wrappedInvoiceItem.Listing,
                Invoice = invoiceCopy,
                ListingCount = _quantity,
                ListingPrice = _perItemPrice,
            };
            return result;
        }

        public void Delete() {
            _wrappedInvoiceItem.Delete();
        }

        /// <summary>
        /// Compares the edits with the values stored on the line, not with _oldQuantity.
        /// </summary>
        public bool IsDirty() {
            if (_wrappedInvoiceItem.ListingCount != _quantity) {
                return true;
            } else if (_wrappedInvoiceItem.ListingPrice != _perItemPrice) {
                return true;
            } else {
                return false;
            }
        }
    }
}
