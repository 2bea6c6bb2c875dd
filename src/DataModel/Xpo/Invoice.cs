/*
 * Persists an invoice for a client through XPO. It stores the totals, three optional tax amounts
 * with exemption notes, the tax-included flag, and references to separate billing and shipping
 * Address objects. Each persistent field has a public alias property that ignores unchanged values
 * and raises OnChanged with the old and new value, except while the object is loading.
 * Non-persistent properties expose the client, lookup items and address parts as text or as
 * pass-through setters for display and editing. The invoice lines come from the aggregated
 * ListingLinks collection, which both the book count and the id list walk.
 */
using System;
using System.Collections.Generic;
using DevExpress.Xpo;
using HomeBase.DomainModel;
using HomeBase.Utilities;

namespace HomeBase.DataModel.Xpo
{
    /// <summary>
    /// An invoice to a client: its lines are InvoiceListing rows (ListingLinks); billing and
    /// shipping addresses live in the Address table like a client's. The totals are stored; the
    /// edit form works them out (InvoiceCalculations) before saving.
    /// </summary>
    [OptimisticLocking(true)]
    [Persistent("Invoice")]
    public class Invoice : XPOTrackChangesBase
    {
        #region Persistence
        /// <summary>
        /// The invoice id is text rather than a number, indexed, with a column of up to 40
        /// characters.
        /// </summary>
        [Indexed]
        [Size(40)]
        [Persistent("invoiceId")]
        private string _invoiceId;
        [Persistent("invoiceDate")]
        private DateTime _invoiceDate;
        /// <summary>
        /// Indexed reference to the client; ClientID and ClientName read through it.
        /// </summary>
        [Indexed]
        [Persistent("client")]
        private Client _client;
        /// <summary>
        /// Sales person and payment type are LookupListItem references, and their Label feeds
        /// SalesPersonText and PaymentTypeText.
        /// </summary>
        [Persistent("salesPerson")]
        private LookupListItem _salesPerson;
        [Persistent("paymentType")]
        private LookupListItem _paymentType;
        /// <summary>
        /// The amounts and totals below are stored values; nothing in this class recomputes them
        /// from the lines.
        /// </summary>
        [Persistent("discountAmt")]
        private double _discountAmt;
        [Persistent("shippingAmt")]
        private double _shippingAmt;
        [Persistent("bookTotal")]
        private double _bookTotal;
        [Persistent("subTotal")]
        private double _subTotal;
        [Persistent("taxTotal")]
        private double _taxTotal;
        [Persistent("invoiceTotal")]
        private double _invoiceTotal;
        /// <summary>
        /// Tax amounts are nullable, so a tax can be stored as null as distinct from 0.
        /// </summary>
        [Persistent("tax1Amount")]
        private double? _tax1Amount;
        [Persistent("tax2Amount")]
        private double? _tax2Amount;
        [Persistent("tax3Amount")]
        private double? _tax3Amount;
        /// <summary>
        /// Free-text exemption notes for each of the three taxes, up to 255 characters each.
        /// </summary>
        [Size(255)]
        [Persistent("tax1ExemptNotes")]
        private string _tax1ExemptNotes;
        [Size(255)]
        [Persistent("tax2ExemptNotes")]
        private string _tax2ExemptNotes;
        [Size(255)]
        [Persistent("tax3ExemptNotes")]
        private string _tax3ExemptNotes;
        /// <summary>
        /// Records whether line prices already include tax; new invoices take the value from the
        /// settings in AfterConstruction.
        /// </summary>
        [Persistent("priceIncludesTaxFlag")]
        private bool _priceIncludesTaxFlag;
        /// <summary>
        /// Up to 4000 characters of notes.
        /// </summary>
        [Size(4000)]
        [Persistent("privateNotes")]
        private string _privateNotes;
        /// <summary>
        /// Both addresses are separate Address objects, created for every new invoice and saved
        /// after it in OnSaved.
        /// </summary>
        [Persistent("billingAddress")]
        private Address _billingAddress;

        [Persistent("shippingAddress")]
        private Address _shippingAddress;
        #endregion

        #region Constructors
        public Invoice() { }

        public Invoice(Session s) : base(s) { }
        #endregion

        #region Core Overrides
        /// <summary>
        /// A new invoice is dated today and takes the tax-included default from the settings.
        /// </summary>
        public override void AfterConstruction()
        {
            // Base setup runs first, then each new invoice gets its own empty billing and shipping
            // Address in the same session.
            base.AfterConstruction();
            _billingAddress = new Address(Session);
            _shippingAddress = new Address(Session);
            // DateTime.Today carries no time of day.
            _invoiceDate = DateTime.Today;
            SettingsService settings = HomeBaseApp.Model.Settings;
            // Without a settings service the flag stays false, the same as the setting's default.
            if (settings != null)
                _priceIncludesTaxFlag = settings.GetBoolValueOrDefault(SettingConstants.SETTING_TAXES_PRICESINCLUDETAX, false);
        }

        /// <summary>
        /// The addresses are saved with the invoice.
        /// </summary>
        protected override void OnSaved(bool isNew)
        {
            // The addresses are saved after the invoice itself; because the getters create an
            // Address when none is set, both calls always have an object to save.
            base.OnSaved(isNew);
            BillingAddress.Save();
            ShippingAddress.Save();
        }
        #endregion

        #region Alias Fields
        public const string FIELD_InvoiceId = "InvoiceId";
        [PersistentAlias("_invoiceId")]
        public string InvoiceId
        {
            get { return _invoiceId; }
            set
            {
                // An equal value returns early so that no change is recorded; every alias setter
                // below follows the same pattern.
                if (value == _invoiceId) return;
                string old = _invoiceId;
                _invoiceId = value;
                // While XPO loads the object, the field is set without raising a change.
                if (!IsLoading) OnChanged(FIELD_InvoiceId, old, value);
            }
        }

        public const string FIELD_InvoiceDate = "InvoiceDate";
        [PersistentAlias("_invoiceDate")]
        public DateTime InvoiceDate
        {
            get { return _invoiceDate; }
            set
            {
                // DateTime equality compares down to the tick, so the same day at a different time
                // counts as a change.
                if (value == _invoiceDate) return;
                DateTime old = _invoiceDate;
                _invoiceDate = value;
                if (!IsLoading) OnChanged(FIELD_InvoiceDate, old, value);
            }
        }

        public const string FIELD_Client = "Client";
        [PersistentAlias("_client")]
        public Client Client
        {
            get { return _client; }
            set
            {
                // Reference properties are compared with IsSame before a change is recorded.
                if (IsSame(value, _client)) return;
                Client old = _client;
                _client = value;
                if (!IsLoading) OnChanged(FIELD_Client, old, value);
            }
        }

        public const string FIELD_SalesPerson = "SalesPerson";
        [PersistentAlias("_salesPerson")]
        public LookupListItem SalesPerson
        {
            get { return _salesPerson; }
            set
            {
                if (IsSame(value, _salesPerson)) return;
                LookupListItem old = _salesPerson;
                _salesPerson = value;
                if (!IsLoading) OnChanged(FIELD_SalesPerson, old, value);
            }
        }

        public const string FIELD_PaymentType = "PaymentType";
        [PersistentAlias("_paymentType")]
        public LookupListItem PaymentType
        {
            get { return _paymentType; }
            set
            {
                if (IsSame(value, _paymentType)) return;
                LookupListItem old = _paymentType;
                _paymentType = value;
                if (!IsLoading) OnChanged(FIELD_PaymentType, old, value);
            }
        }

        public const string FIELD_DiscountAmt = "DiscountAmt";
        [PersistentAlias("_discountAmt")]
        public double DiscountAmt
        {
            get { return _discountAmt; }
            set
            {
                if (value == _discountAmt) return;
                double old = _discountAmt;
                _discountAmt = value;
                if (!IsLoading) OnChanged(FIELD_DiscountAmt, old, value);
            }
        }

        public const string FIELD_ShippingAmt = "ShippingAmt";
        [PersistentAlias("_shippingAmt")]
        public double ShippingAmt
        {
            get { return _shippingAmt; }
            set
            {
                if (value == _shippingAmt) return;
                double old = _shippingAmt;
                _shippingAmt = value;
                if (!IsLoading) OnChanged(FIELD_ShippingAmt, old, value);
            }
        }

        /// <summary>
        /// Setting one total does not update the others.
        /// </summary>
        public const string FIELD_BookTotal = "BookTotal";
        [PersistentAlias("_bookTotal")]
        public double BookTotal
        {
            get { return _bookTotal; }
            set
            {
                if (value == _bookTotal) return;
                double old = _bookTotal;
                _bookTotal = value;
                if (!IsLoading) OnChanged(FIELD_BookTotal, old, value);
            }
        }

        public const string FIELD_SubTotal = "SubTotal";
        [PersistentAlias("_subTotal")]
        public double SubTotal
        {
            get { return _subTotal; }
            set
            {
                if (value == _subTotal) return;
                double old = _subTotal;
                _subTotal = value;
                if (!IsLoading) OnChanged(FIELD_SubTotal, old, value);
            }
        }

        public const string FIELD_TaxTotal = "TaxTotal";
        [PersistentAlias("_taxTotal")]
        public double TaxTotal
        {
            get { return _taxTotal; }
            set
            {
                if (value == _taxTotal) return;
                double old = _taxTotal;
                _taxTotal = value;
                if (!IsLoading) OnChanged(FIELD_TaxTotal, old, value);
            }
        }

        public const string FIELD_InvoiceTotal = "InvoiceTotal";
        [PersistentAlias("_invoiceTotal")]
        public double InvoiceTotal
        {
            get { return _invoiceTotal; }
            set
            {
                if (value == _invoiceTotal) return;
                double old = _invoiceTotal;
                _invoiceTotal = value;
                if (!IsLoading) OnChanged(FIELD_InvoiceTotal, old, value);
            }
        }

        public const string FIELD_Tax1Amount = "Tax1Amount";
        [PersistentAlias("_tax1Amount")]
        public double? Tax1Amount
        {
            get { return _tax1Amount; }
            set
            {
                // For nullable doubles, == is true when both are null or both hold the same
                // number, so setting null over null records no change.
                if (value == _tax1Amount) return;
                double? old = _tax1Amount;
                _tax1Amount = value;
                if (!IsLoading) OnChanged(FIELD_Tax1Amount, old, value);
            }
        }

        public const string FIELD_Tax2Amount = "Tax2Amount";
        [PersistentAlias("_tax2Amount")]
        public double? Tax2Amount
        {
            get { return _tax2Amount; }
            set
            {
                if (value == _tax2Amount) return;
                double? old = _tax2Amount;
                _tax2Amount = value;
                if (!IsLoading) OnChanged(FIELD_Tax2Amount, old, value);
            }
        }

        public const string FIELD_Tax3Amount = "Tax3Amount";
        [PersistentAlias("_tax3Amount")]
        public double? Tax3Amount
        {
            get { return _tax3Amount; }
            set
            {
                if (value == _tax3Amount) return;
                double? old = _tax3Amount;
                _tax3Amount = value;
                if (!IsLoading) OnChanged(FIELD_Tax3Amount, old, value);
            }
        }

        public const string FIELD_Tax1ExemptNotes = "Tax1ExemptNotes";
        [PersistentAlias("_tax1ExemptNotes")]
        public string Tax1ExemptNotes
        {
            get { return _tax1ExemptNotes; }
            set
            {
                // String == compares text, so assigning an equal string from elsewhere records
                // nothing.
                if (value == _tax1ExemptNotes) return;
                string old = _tax1ExemptNotes;
                _tax1ExemptNotes = value;
                if (!IsLoading) OnChanged(FIELD_Tax1ExemptNotes, old, value);
            }
        }

        public const string FIELD_Tax2ExemptNotes = "Tax2ExemptNotes";
        [PersistentAlias("_tax2ExemptNotes")]
        public string Tax2ExemptNotes
        {
            get { return _tax2ExemptNotes; }
            set
            {
                if (value == _tax2ExemptNotes) return;
                string old = _tax2ExemptNotes;
                _tax2ExemptNotes = value;
                if (!IsLoading) OnChanged(FIELD_Tax2ExemptNotes, old, value);
            }
        }

        public const string FIELD_Tax3ExemptNotes = "Tax3ExemptNotes";
        [PersistentAlias("_tax3ExemptNotes")]
        public string Tax3ExemptNotes
        {
            get { return _tax3ExemptNotes; }
            set
            {
                if (value == _tax3ExemptNotes) return;
                string old = _tax3ExemptNotes;
                _tax3ExemptNotes = value;
                if (!IsLoading) OnChanged(FIELD_Tax3ExemptNotes, old, value);
            }
        }

        public const string FIELD_PriceIncludesTaxFlag = "PriceIncludesTaxFlag";
        [PersistentAlias("_priceIncludesTaxFlag")]
        public bool PriceIncludesTaxFlag
        {
            get { return _priceIncludesTaxFlag; }
            set
            {
                if (value == _priceIncludesTaxFlag) return;
                bool old = _priceIncludesTaxFlag;
                _priceIncludesTaxFlag = value;
                if (!IsLoading) OnChanged(FIELD_PriceIncludesTaxFlag, old, value);
            }
        }

        public const string FIELD_PrivateNotes = "PrivateNotes";
        [PersistentAlias("_privateNotes")]
        public string PrivateNotes
        {
            get { return _privateNotes; }
            set
            {
                if (value == _privateNotes) return;
                string old = _privateNotes;
                _privateNotes = value;
                if (!IsLoading) OnChanged(FIELD_PrivateNotes, old, value);
            }
        }

        public const string FIELD_BillingAddress = "BillingAddress";
        [PersistentAlias("_billingAddress")]
        public Address BillingAddress
        {
            // A missing address is created on first read, so callers and the Billing properties
            // never see null. The setter assigns directly without raising a change.
            get { return _billingAddress ?? (_billingAddress = new Address(Session)); }
            set { _billingAddress = value; }
        }

        public const string FIELD_ShippingAddress = "ShippingAddress";
        [PersistentAlias("_shippingAddress")]
        public Address ShippingAddress
        {
            get { return _shippingAddress ?? (_shippingAddress = new Address(Session)); }
            // Assigning null is allowed here; the next read then creates a fresh, empty Address.
            set { _shippingAddress = value; }
        }
        #endregion

        #region Dependent Data
        /// <summary>
        /// Non-persistent values are worked out on each read and never stored.
        /// </summary>
        [NonPersistent]
        public string ClientID
        {
            // With no client, the ID and name read as an empty string, not null.
            get { return Client != null ? Client.ClientId : string.Empty; }
        }

        [NonPersistent]
        public string ClientName
        {
            get { return Client != null ? Client.ClientName : string.Empty; }
        }

        [NonPersistent]
        public string SalesPersonText
        {
            // Lookup texts use the item's Label and fall back to an empty string.
            get { return SalesPerson != null ? SalesPerson.Label : string.Empty; }
        }

        [NonPersistent]
        public string PaymentTypeText
        {
            get { return PaymentType != null ? PaymentType.Label : string.Empty; }
        }

        /// <summary>
        /// The number of books over all lines.
        /// </summary>
        [NonPersistent]
        public int BookQuantityTotal
        {
            get
            {
                int total = 0;
                // Adds up each line's ListingCount, so a line with three copies counts as three;
                // an invoice with no lines totals 0.
                foreach (InvoiceListing link in ListingLinks)
                    total += link.ListingCount;
                return total;
            }
        }

        [NonPersistent]
        public string BillingAddressLine1
        {
            // Billing properties read and write straight through to the billing Address, creating
            // it if needed. Changes land on the Address object, not on this invoice's fields.
            get { return BillingAddress.AddressLine1; }
            set { BillingAddress.AddressLine1 = value; }
        }

        [NonPersistent]
        public string BillingAddressLine2
        {
            get { return BillingAddress.AddressLine2; }
            set { BillingAddress.AddressLine2 = value; }
        }

        [NonPersistent]
        public string BillingAddressLine3
        {
            get { return BillingAddress.AddressLine3; }
            set { BillingAddress.AddressLine3 = value; }
        }

        [NonPersistent]
        public string BillingCity
        {
            get { return BillingAddress.City; }
            set { BillingAddress.City = value; }
        }

        [NonPersistent]
        public string BillingProvState
        {
            get { return BillingAddress.ProvState; }
            set { BillingAddress.ProvState = value; }
        }

        [NonPersistent]
        public string BillingPostalCode
        {
            get { return BillingAddress.PostalCode; }
            set { BillingAddress.PostalCode = value; }
        }

        [NonPersistent]
        public LookupListItem BillingCountry
        {
            // The country is a lookup item, not text; BillingCountryText shows its label.
            get { return BillingAddress.Country; }
            set { BillingAddress.Country = value; }
        }

        [NonPersistent]
        public string BillingCountryText
        {
            // Empty text when no country is set.
            get { return BillingCountry != null ? BillingCountry.Label : string.Empty; }
        }

        [NonPersistent]
        public string ShippingAddressLine1
        {
            // Shipping properties mirror the billing ones against the shipping Address.
            get { return ShippingAddress.AddressLine1; }
            set { ShippingAddress.AddressLine1 = value; }
        }

        [NonPersistent]
        public string ShippingAddressLine2
        {
            get { return ShippingAddress.AddressLine2; }
            set { ShippingAddress.AddressLine2 = value; }
        }

        [NonPersistent]
        public string ShippingAddressLine3
        {
            get { return ShippingAddress.AddressLine3; }
            set { ShippingAddress.AddressLine3 = value; }
        }

        [NonPersistent]
        public string ShippingCity
        {
            get { return ShippingAddress.City; }
            set { ShippingAddress.City = value; }
        }

        [NonPersistent]
        public string ShippingProvState
        {
            get { return ShippingAddress.ProvState; }
            set { ShippingAddress.ProvState = value; }
        }

        [NonPersistent]
        public string ShippingPostalCode
        {
            get { return ShippingAddress.PostalCode; }
            set { ShippingAddress.PostalCode = value; }
        }

        [NonPersistent]
        public LookupListItem ShippingCountry
        {
            get { return ShippingAddress.Country; }
            set { ShippingAddress.Country = value; }
        }

        [NonPersistent]
        public string ShippingCountryText
        {
            get { return ShippingCountry != null ? ShippingCountry.Label : string.Empty; }
        }

        /// <summary>
        /// The inventory ids of the listings on this invoice, comma separated.
        /// </summary>
        public string GetInvoiceListingIds()
        {
            // Lines without a listing are skipped, and the ids are joined with a comma and a
            // space, for example "A12, B7".
            List<string> ids = new List<string>();
            foreach (InvoiceListing link in ListingLinks)
            {
                if (link.Listing != null)
                    ids.Add(link.Listing.InventoryId);
            }
            return StringUtil.CreateStringFromList(ids, ", ");
        }
        #endregion

        #region Associations
        public const string FIELD_ListingLinks = "ListingLinks";
        /// <summary>
        /// Aggregated, so the lines belong to the invoice and XPO deletes them along with it.
        /// </summary>
        [Association("Invoice-InvoiceListing", typeof(InvoiceListing)), Aggregated]
        public XPCollection<InvoiceListing> ListingLinks
        {
            // GetCollection returns the collection of this association for the invoice, loaded by
            // XPO.
            get { return GetCollection<InvoiceListing>(FIELD_ListingLinks); }
        }
        #endregion
    }
}
