/*
 * Turns one Invoice into an InvoiceDelimitedRecord in a single object initializer, one property
 * per column. Identifiers, client and address fields are copied as they are, while every money
 * amount (item total, discount, subtotal, shipping, the three taxes, tax total and invoice total)
 * goes through FixDecimalSeperator after ToString. Dates and counts use plain ToString, so their
 * text follows the current culture's defaults. Only PrivateNotes passes through
 * StringUtil.RemoveLineBreaks; the address lines and exemption notes are copied unchanged. Unlike
 * the HomeBase2 converters, it keeps no state between calls.
 */
using HomeBase.Conversion.Export.Formats;
using HomeBase.Conversion.Export.Attributes;
using HomeBase.DataModel.Xpo;
using HomeBase.DomainModel;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using HomeBase.Utilities;


namespace HomeBase.Conversion.Export.Converters
{
    public class InvoiceDelimitedRecordConverter : AbstractRecordConverter<Invoice, InvoiceDelimitedRecord>
    {
        /// <summary>
        /// Produces a new record on each call and reads the invoice without changing it.
        /// </summary>
        protected override InvoiceDelimitedRecord ConvertRecord(Invoice exportableItem)
        {
            // ListingIds comes from the invoice's own GetInvoiceListingIds, so how the IDs are
            // joined is decided there, not here.
            return new InvoiceDelimitedRecord()
            {
                InvoiceId = exportableItem.InvoiceId,
                InvoiceDate = exportableItem.InvoiceDate.ToString()
                ,ClientId = exportableItem.ClientID
                ,ClientName = exportableItem.ClientName

                ,BillingAddress = exportableItem.BillingAddressLine1
                ,BillingAddress2 = exportableItem.BillingAddressLine2
                ,BillingAddress3 = exportableItem.BillingAddressLine3
                ,BillingCity = exportableItem.BillingCity
                ,BillingProvState = exportableItem.BillingProvState
                ,BillingPostal = exportableItem.BillingPostalCode
                ,BillingCountry =  exportableItem.BillingCountryText

                ,ShippingAddress = exportableItem.ShippingAddressLine1
                ,ShippingAddress2 = exportableItem.ShippingAddressLine2
                ,ShippingAddress3 = exportableItem.ShippingAddressLine3
                ,ShippingCity = exportableItem.ShippingCity
                ,ShippingProvState = exportableItem.ShippingProvState
                ,ShippingPostal = exportableItem.ShippingPostalCode
                ,ShippingCountry = exportableItem.ShippingCountryText
                ,PaymentType = exportableItem.PaymentTypeText

                ,SalesPerson = exportableItem.SalesPersonText
                ,ListingIds = exportableItem.GetInvoiceListingIds()
                ,ListingQuantity = exportableItem.BookQuantityTotal.ToString()
                ,ItemTotal = FixDecimalSeperator(exportableItem.BookTotal.ToString())

                ,Discount = FixDecimalSeperator(exportableItem.DiscountAmt.ToString())
                ,SubTotal = FixDecimalSeperator(exportableItem.SubTotal.ToString())

                ,Shipping = FixDecimalSeperator(exportableItem.ShippingAmt.ToString())

                ,Tax1Amt = FixDecimalSeperator(exportableItem.Tax1Amount.ToString())
                ,Tax1Exempt = exportableItem.Tax1ExemptNotes

                ,Tax2Amt = FixDecimalSeperator(exportableItem.Tax2Amount.ToString())
                ,Tax2Exempt = exportableItem.Tax2ExemptNotes

                ,Tax3Amt = FixDecimalSeperator(exportableItem.Tax3Amount.ToString())
                ,Tax3Exempt = exportableItem.Tax3ExemptNotes

                ,TaxTotal = FixDecimalSeperator(exportableItem.TaxTotal.ToString())


                ,PriceIncludesTaxFlag = exportableItem.PriceIncludesTaxFlag.ToString()
                ,TotalAmt = FixDecimalSeperator(exportableItem.InvoiceTotal.ToString())

                ,PrivateNotes = StringUtil.RemoveLineBreaks(exportableItem.PrivateNotes)
                ,DateAdded = exportableItem.TrackAdded.ToString()
                ,DateUpdated = exportableItem.TrackUpdated.ToString()
            };

        }
    }
}
