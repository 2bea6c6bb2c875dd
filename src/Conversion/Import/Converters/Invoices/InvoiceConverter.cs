/*
 * Imports invoices from records keyed by InvoiceFields names. For each record it handles the ID
 * and replaces any stored invoice with that ID, in the same way as the client import. It links the
 * client by ClientID and sets the date, lookups, shipping address, amounts and taxes, then saves
 * the invoice. After that it adds invoice lines from InvoiceRelations. Clients and listings are
 * only looked up here, so they must already be stored, or the invoice gets no client and lines are
 * skipped.
 */
using System;
using System.Collections.Generic;
using HomeBase.DataModel.Xpo;
using HomeBase.ResourceFiles;
using HomeBase.Utilities;

namespace HomeBase.Conversion.Import.Converters.Invoices
{
    /// <summary>
    /// Imports invoices from records keyed by InvoiceFields names. Clients and listings must be
    /// imported first: the client is found by its ID, and the invoice lines come from
    /// InvoiceRelations (invoice ID to comma-separated listing IDs).
    /// </summary>
    public class InvoiceConverter : RecordConverter
    {
        private const int LIMIT_INVOICEID = 30;
        private const int LIMIT_TAXEXEMPT = 40;
        /// <summary>
        /// LIMIT_PRICE is the cap on each parsed money amount. Larger values are reduced to it.
        /// </summary>
        private const double LIMIT_PRICE = 99999999.99;

        /// <summary>
        /// The keys are the source invoice IDs as read, before trimming, and the values are
        /// comma-separated inventory IDs. Setting the property to null turns invoice lines off.
        /// </summary>
        private Dictionary<string, string> _invoiceRelations = new Dictionary<string, string>();

        public Dictionary<string, string> InvoiceRelations
        {
            get { return _invoiceRelations; }
            set { _invoiceRelations = value; }
        }

        protected override void DoRecordPurge()
        {
            log.Debug("Purging Invoices");
            HomeBaseApp.Model.Invoices.PurgeAllInvoices();
        }

        protected override void RegisterImportedCount(int count)
        {
            HomeBaseApp.Model.ImportStatistics.RegisterImportedInvoices(count);
        }

        protected override string GetItemIdFromRecord(ImportRecord oneRecord)
        {
            return oneRecord[InvoiceFields.InvoiceID.ToString()];
        }

        protected override void ConvertOneRow(ImportRecord oneRecord)
        {
            // The untrimmed source ID is kept for the relation lookup after saving. The stored ID
            // may be cut to 30 characters or generated, so it could miss the key.
            string sourceId = GetItemIdFromRecord(oneRecord);
            string invoiceId = StringUtil.Trim(sourceId, LIMIT_INVOICEID);
            if (StringEval.HasValue(invoiceId))
            {
                HomeBaseApp.Model.Invoices.RegisterVendorID(invoiceId);
            }
            else
            {
                invoiceId = HomeBaseApp.Model.Invoices.GetNextAutoIncVendorID().ToString();
                HomeBaseApp.Model.ImportStatistics.RegisterInvoiceLogMessage(invoiceId, String.Format(DisplayMessages.Import_GeneratedNewInvoiceId, invoiceId));
            }
            Invoice invoice = HomeBaseApp.Model.Invoices.GetInvoiceByInvoiceID(invoiceId);
            if (invoice != null)
            {
                invoice.Delete();
                HomeBaseApp.Model.ImportStatistics.RegisterInvoiceLogMessage(invoiceId, String.Format(DisplayMessages.Import_ExistingInvoiceIdFound, invoiceId));
            }
            invoice = HomeBaseApp.Model.Invoices.CreateNew();
            invoice.InvoiceId = invoiceId;

            // An unknown client ID leaves the invoice without a client and without a billing
            // address.
            Client client = HomeBaseApp.Model.Clients.GetClientByClientID(oneRecord[InvoiceFields.ClientID.ToString()]);
            if (client != null)
            {
                invoice.Client = client;
                invoice.BillingAddress.CopyFromAddress(client.Address);
            }
            DateTime invoiceDate;
            // The date is parsed with the current culture. A value that does not parse leaves the
            // invoice's default date.
            if (DateTime.TryParse(oneRecord[InvoiceFields.InvoiceDate.ToString()], out invoiceDate))
            {
                invoice.InvoiceDate = invoiceDate;
            }
            string paymentType = oneRecord[InvoiceFields.PaymentType.ToString()];
            // A blank value leaves the field unset, and an unknown value becomes a new user list
            // item.
            if (StringEval.HasValue(paymentType)) invoice.PaymentType = GetOrCreateLookupListItem(HomeBaseApp.Model.Lists.PaymentTypeList, paymentType);
            string salesPerson = oneRecord[InvoiceFields.SalesPerson.ToString()];
            if (StringEval.HasValue(salesPerson)) invoice.SalesPerson = GetOrCreateLookupListItem(HomeBaseApp.Model.Lists.SalesPersonList, salesPerson);
            SetShippingAddress(invoice, oneRecord[InvoiceFields.ShipTo.ToString()]);

            // The value is parsed leniently, rounded to two places and capped. For example,
            // "1.234,50" becomes 1234.5, and text that does not parse becomes 0.
            invoice.DiscountAmt = GetDoubleValue(oneRecord[InvoiceFields.Discount.ToString()], LIMIT_PRICE);
            invoice.ShippingAmt = GetDoubleValue(oneRecord[InvoiceFields.Shipping.ToString()], LIMIT_PRICE);
            // A tax of zero is stored as null (see GetTaxAmount).
            invoice.Tax1Amount = GetTaxAmount(oneRecord[InvoiceFields.Tax1Amt.ToString()]);
            invoice.Tax2Amount = GetTaxAmount(oneRecord[InvoiceFields.Tax2Amt.ToString()]);
            invoice.Tax3Amount = GetTaxAmount(oneRecord[InvoiceFields.Tax3Amt.ToString()]);
            invoice.Tax1ExemptNotes = StringUtil.Trim(oneRecord[InvoiceFields.Tax1Exempt.ToString()], LIMIT_TAXEXEMPT);
            invoice.Tax2ExemptNotes = StringUtil.Trim(oneRecord[InvoiceFields.Tax2Exempt.ToString()], LIMIT_TAXEXEMPT);
            invoice.Tax3ExemptNotes = StringUtil.Trim(oneRecord[InvoiceFields.Tax3Exempt.ToString()], LIMIT_TAXEXEMPT);
            // Only "true", in any case, sets the flag. Every other value, including null, clears
            // it.
            invoice.PriceIncludesTaxFlag = StringEval.IsEqualNoCase(oneRecord[InvoiceFields.PriceIncludesTax.ToString()], "true");
            // Notes are assigned only when the field is present, so a missing field leaves the
            // existing value.
            if (oneRecord[InvoiceFields.Notes.ToString()] != null) invoice.PrivateNotes = oneRecord[InvoiceFields.Notes.ToString()];
            invoice.Save();

            // The invoice is saved before its lines are created, and each line is saved on its
            // own.
            AddInvoiceLines(invoice, sourceId);
        }

        /// <summary>
        /// Each listing named for the invoice becomes one line at the listing's current price.
        /// </summary>
        private void AddInvoiceLines(Invoice invoice, string sourceId)
        {
            string listingIds;
            // There are no lines when the relations map is null, the source ID is null, or the ID
            // has no entry.
            if (InvoiceRelations == null || sourceId == null || !InvoiceRelations.TryGetValue(sourceId, out listingIds)) return;
            // For example, "B1,,B7" tries B1 and B7. Unknown inventory IDs are skipped silently,
            // and a listing named twice gives two lines. Each line has a count of 1 at the
            // listing's current price.
            foreach (string inventoryId in StringUtil.SplitString(listingIds, ","))
            {
                if (StringEval.IsEmpty(inventoryId)) continue;
                Listing listing = HomeBaseApp.Model.Listings.GetListingByInventoryID(inventoryId);
                if (listing == null) continue;
                InvoiceListing line = new InvoiceListing(HomeBaseApp.Model.CommonSession);
                line.Invoice = invoice;
                line.Listing = listing;
                line.ListingPrice = listing.Price;
                line.ListingCount = 1;
                line.Save();
            }
        }

        private static double? GetTaxAmount(string value)
        {
            double amount = GetDoubleValue(value, LIMIT_PRICE);
            // An amount of 0, including one that did not parse, is stored as null, not as zero.
            return amount == 0 ? (double?)null : amount;
        }

        /// <summary>
        /// ShipTo holds the address lines separated by "[*]" (or line breaks); lines after the
        /// second all go to line 3.
        /// </summary>
        private static void SetShippingAddress(Invoice invoice, string shipTo)
        {
            if (StringEval.IsEmpty(shipTo)) return;
            // CRLF is replaced before LF so that one Windows line break gives one separator, not
            // two. For example, "12 Main St[*]Apt 4[*]Springfield[*]USA" gives "12 Main St", "Apt
            // 4" and "Springfield USA".
            string[] lines = shipTo.Replace("\r\n", "[*]").Replace("\n", "[*]").Split(new[] { "[*]" }, StringSplitOptions.None);
            if (lines.Length > 0) invoice.ShippingAddressLine1 = lines[0].Trim();
            if (lines.Length > 1) invoice.ShippingAddressLine2 = lines[1].Trim();
            if (lines.Length > 2) invoice.ShippingAddressLine3 = string.Join(" ", lines, 2, lines.Length - 2).Trim();
        }
    }
}
