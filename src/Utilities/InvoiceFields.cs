/*
 * Invoice field positions numbered from zero in declaration order, covering totals, three tax
 * slots, billing and shipping addresses, and timestamps.
 */
namespace HomeBase.Utilities {
    public enum InvoiceFields {
        InvoiceID,
        ClientID,
        ClientName,
        ShipTo,
        SalesPerson,
        ListingQuantity,
        ItemTotal,
        Discount,
        SubTotal,
        TaxTotal,
        Shipping,
        TotalAmt,
        PaymentType,
        Notes,
        /// <summary>
        /// Each of the three tax slots has an amount, an IsExempt field and an Exempt field.
        /// </summary>
        Tax1Amt,
        Tax2Amt,
        Tax3Amt,
        Tax1IsExempt,
        Tax2IsExempt,
        Tax3IsExempt,
        Tax1Exempt,
        Tax2Exempt,
        Tax3Exempt,
        InvoiceDate,
        BillingAddress,
        BillingAddress2,
        BillingAddress3,
        BillingCity,
        BillingPostal,
        BillingProvState,
        BillingCountry,
        ShippingAddress,
        ShippingAddress2,
        ShippingAddress3,
        ShippingCity,
        ShippingPostal,
        ShippingProvState,
        ShippingCountry,
        DateAdded,
        DateUpdated, 
        /// <summary>
        /// PriceIncludesTax is the last member, at 40.
        /// </summary>
        PriceIncludesTax
    }
}
