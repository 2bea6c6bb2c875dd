/*
 * Holds one invoice as a flat row of 38 text columns for export, so every value arrives already
 * formatted as a string and is returned unchanged, including amounts, dates and flags. The class
 * attribute lists the column identifiers in declaration order. Each property also carries a
 * FieldName attribute with a readable label, so every column has two names that can differ. No
 * logic runs here: each property passes straight through to its own backing field, and an unset
 * column reads back as null. Adding, removing or reordering a column means changing the field, the
 * property, its FieldName and the header array together.
 */
using System;
using HomeBase.Conversion.Export.Attributes;

namespace HomeBase.Conversion.Export.Formats
{
    /// <summary>
    /// The array spells each property's exact identifier, one entry per property and in the same
    /// order as the declarations below, 38 in all. It is not the FieldName text: for BillingPostal
    /// the header entry reads BillingPostal while the label reads Billing Postal/Zip.
    /// </summary>
    [HorizontalHeaderAttribute(new string[]{"InvoiceId",
"InvoiceDate",
"ClientId",
"ClientName",
"BillingAddress",
"BillingAddress2",
"BillingAddress3",
"BillingCity",
"BillingProvState",
"BillingPostal",
"BillingCountry",
"ShippingAddress",
"ShippingAddress2",
"ShippingAddress3",
"ShippingCity",
"ShippingProvState",
"ShippingPostal",
"ShippingCountry",
"PaymentType",
"SalesPerson",
"ListingIds",
"ListingQuantity",
"ItemTotal",
"Discount",
"SubTotal",
"Shipping",
"Tax1Amt",
"Tax1Exempt",
"Tax2Amt",
"Tax2Exempt",
"Tax3Amt",
"Tax3Exempt",
"TaxTotal",
"PriceIncludesTaxFlag",
"TotalAmt",
"PrivateNotes",
"DateAdded",
"DateUpdated"
})]
    public class InvoiceDelimitedRecord : IExportRecord
    {
        // Backing fields, one per column, all strings and all null until a setter runs. None is
        // initialized or validated, so empty strings and nulls are stored exactly as given.
        private string invoiceId;
        private string invoiceDate;
        private string clientId;
        private string clientName;
        private string billingAddress;
        private string billingAddress2;
        private string billingAddress3;
        private string billingCity;
        private string billingProvState;
        private string billingPostal;
        private string billingCountry;
        private string shippingAddress;
        private string shippingAddress2;
        private string shippingAddress3;
        private string shippingCity;
        private string shippingProvState;
        private string shippingPostal;
        private string shippingCountry;
        private string paymentType;
        private string salesPerson;
        // Listing IDs and their quantities are each a single string here. Any joining of several
        // listings into one value, and any pairing of IDs with quantities, must happen before
        // assignment, because nothing in this class splits or checks them.
        private string listingIds;
        private string listingQuantity;
        // Amounts are text, so the class does no arithmetic. subTotal, taxTotal and totalAmt are
        // not computed from the other amounts and hold whatever the caller assigns, even if that
        // disagrees with the parts.
        private string itemTotal;
        private string discount;
        private string subTotal;
        private string shipping;
        // Three fixed tax slots, each an amount paired with its exemption marker. A fourth tax
        // would need a new field pair, property pair and two header entries.
        private string tax1Amt;
        private string tax1Exempt;
        private string tax2Amt;
        private string tax2Exempt;
        private string tax3Amt;
        private string tax3Exempt;
        private string taxTotal;
        // A flag stored as text, so its true/false spelling is whatever the caller assigns.
        private string priceIncludesTaxFlag;
        private string totalAmt;
        private string privateNotes;
        // Timestamps are text as well; their format and time zone are set entirely by whoever
        // assigns them.
        private string dateAdded;
        private string dateUpdated;

        // FieldName gives the readable label for this column, and the properties follow header
        // order, starting with InvoiceId.
        [FieldName("Invoice ID")]
        public string InvoiceId
        {
            get { return invoiceId; }
            set { invoiceId = value; }
        }
        [FieldName("Invoice Date")]
        public string InvoiceDate
        {
            get { return invoiceDate; }
            set { invoiceDate = value; }
        }
        [FieldName("Client ID")]
        public string ClientId
        {
            get { return clientId; }
            set { clientId = value; }
        }
        [FieldName("Client Name")]
        public string ClientName
        {
            get { return clientName; }
            set { clientName = value; }
        }
        [FieldName("Billing Address")]
        public string BillingAddress
        {
            get { return billingAddress; }
            set { billingAddress = value; }
        }
        [FieldName("Billing Address 2")]
        public string BillingAddress2
        {
            get { return billingAddress2; }
            set { billingAddress2 = value; }
        }
        [FieldName("Billing Address 3")]
        public string BillingAddress3
        {
            get { return billingAddress3; }
            set { billingAddress3 = value; }
        }
        [FieldName("Billing City")]
        public string BillingCity
        {
            get { return billingCity; }
            set { billingCity = value; }
        }
        // The label says Province/State while the property and header entry say ProvState.
        // Renaming one of these three names does not rename the others.
        [FieldName("Billing Province/State")]
        public string BillingProvState
        {
            get { return billingProvState; }
            set { billingProvState = value; }
        }
        [FieldName("Billing Postal/Zip")]
        public string BillingPostal
        {
            get { return billingPostal; }
            set { billingPostal = value; }
        }
        [FieldName("Billing Country")]
        public string BillingCountry
        {
            get { return billingCountry; }
            set { billingCountry = value; }
        }

        // The shipping columns mirror the billing block one for one: seven fields each, in the
        // same order.
        [FieldName("Shipping Address")]
        public string ShippingAddress
        {
            get { return shippingAddress; }
            set { shippingAddress = value; }
        }
        [FieldName("Shipping Address 2")]
        public string ShippingAddress2
        {
            get { return shippingAddress2; }
            set { shippingAddress2 = value; }
        }
        [FieldName("Shipping Address 3")]
        public string ShippingAddress3
        {
            get { return shippingAddress3; }
            set { shippingAddress3 = value; }
        }
        [FieldName("Shipping City")]
        public string ShippingCity
        {
            get { return shippingCity; }
            set { shippingCity = value; }
        }
        [FieldName("Shipping Province/State")]
        public string ShippingProvState
        {
            get { return shippingProvState; }
            set { shippingProvState = value; }
        }
        [FieldName("Shipping Postal/Zip")]
        public string ShippingPostal
        {
            get { return shippingPostal; }
            set { shippingPostal = value; }
        }
        [FieldName("Shipping Country")]
        public string ShippingCountry
        {
            get { return shippingCountry; }
            set { shippingCountry = value; }
        }

        [FieldName("Payment Type")]
        public string PaymentType
        {
            get { return paymentType; }
            set { paymentType = value; }
        }
        [FieldName("Sales Person")]
        public string SalesPerson
        {
            get { return salesPerson; }
            set { salesPerson = value; }
        }
        [FieldName("Listing IDs")]
        public string ListingIds
        {
            get { return listingIds; }
            set { listingIds = value; }
        }
        [FieldName("Listing Quantity")]
        public string ListingQuantity
        {
            get { return listingQuantity; }
            set { listingQuantity = value; }
        }
        [FieldName("Item Total")]
        public string ItemTotal
        {
            get { return itemTotal; }
            set { itemTotal = value; }
        }
        [FieldName("Discount")]
        public string Discount
        {
            get { return discount; }
            set { discount = value; }
        }
        [FieldName("Subtotal")]
        public string SubTotal
        {
            get { return subTotal; }
            set { subTotal = value; }
        }
        [FieldName("Shipping")]
        public string Shipping
        {
            get { return shipping; }
            set { shipping = value; }
        }
        [FieldName("Tax 1 Amount")]
        public string Tax1Amt
        {
            get { return tax1Amt; }
            set { tax1Amt = value; }
        }
        [FieldName("Tax 1 Exempt")]
        public string Tax1Exempt
        {
            get { return tax1Exempt; }
            set { tax1Exempt = value; }
        }
        [FieldName("Tax 2 Amount")]
        public string Tax2Amt
        {
            get { return tax2Amt; }
            set { tax2Amt = value; }
        }
        [FieldName("Tax 2 Exempt")]
        public string Tax2Exempt
        {
            get { return tax2Exempt; }
            set { tax2Exempt = value; }
        }
        [FieldName("Tax 3 Amount")]
        public string Tax3Amt
        {
            get { return tax3Amt; }
            set { tax3Amt = value; }
        }
        [FieldName("Tax 3 Exempt")]
        public string Tax3Exempt
        {
            get { return tax3Exempt; }
            set { tax3Exempt = value; }
        }
        [FieldName("Tax Total")]
        public string TaxTotal
        {
            get { return taxTotal; }
            set { taxTotal = value; }
        }
        [FieldName("Price Includes Tax")]
        public string PriceIncludesTaxFlag
        {
            get { return priceIncludesTaxFlag; }
            set { priceIncludesTaxFlag = value; }
        }
        // The label here is just Total, while the header entry and property are TotalAmt.
        [FieldName("Total")]
        public string TotalAmt
        {
            get { return totalAmt; }
            set { totalAmt = value; }
        }

        // Private notes are stored like every other column. No escaping of delimiter characters or
        // line breaks in the text happens in this class.
        [FieldName("Private Notes")]
        public string PrivateNotes
        {
            get { return privateNotes; }
            set { privateNotes = value; }
        }
        [FieldName("Date Added")]
        public string DateAdded
        {
            get { return dateAdded; }
            set { dateAdded = value; }
        }
        // DateUpdated is the last column, closing both the declaration order and the header array.
        [FieldName("Date Updated")]
        public string DateUpdated
        {
            get { return dateUpdated; }
            set { dateUpdated = value; }
        }
    }
}
