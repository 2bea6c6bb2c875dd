/*
 * Manages the tax amounts and the line items of an invoice being edited. The three tax amounts are
 * recomputed from the subtotal, the shipping amount, the price-includes-tax flag and each tax's
 * rate setting, but only for taxes whose checkbox is ticked. Saved amounts decide which boxes
 * start ticked. Line items live in _boundInvoiceItems and are shown through bindingSource1 in
 * gridControl1. Every add, edit or removal refreshes the grid or buttons and then calls
 * CalculateNewBookTotal. Printing copies the bound items onto the invoice as listing links before
 * showing a report preview.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.XtraEditors.Controls;
using HomeBase.DataModel.Xpo;
using HomeBase.UI.EditControls;
using HomeBase.UI.MetaModel;
using HomeBase.UI.Reports;
using HomeBase.Utilities;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using HomeBase.DataModel.MetaData;

namespace HomeBase.UI.Invoices
{
    public partial class InvoicesEditForm : BaseEditForm
    {
        #region Taxes

        private void ReCalculateTaxFields()
        {
            // Skips recalculation while field events are blocked, so tax fields written during
            // loading or programmatic updates don't trigger a recompute. A new invoice's taxes
            // always follow its boxes.
            if (IsEventBlocking() && CurrentMode != EditMode.New) return;

            var subTotalEditAdapter = GetEditorAdapterForField("SubTotal");
            var shippingAmtEditAdapter = GetEditorAdapterForField("ShippingAmt");
            var priceIncludesFlagEditAdapter = GetEditorAdapterForField("PriceIncludesTaxFlag");

            var subTotal = 0.0;
            var shippingTotal = 0.0;
            var priceIncludesTaxFlag = false;

            // Values are converted in order. If one conversion throws InvalidCastException, values
            // already converted are kept, the rest stay at their defaults, and the taxes are still
            // computed from them.
            try
            {
                subTotal = Convert.ToDouble(subTotalEditAdapter.EditValue);
                shippingTotal = Convert.ToDouble(shippingAmtEditAdapter.EditValue);
                priceIncludesTaxFlag = Convert.ToBoolean(priceIncludesFlagEditAdapter.EditValue);
            }
            catch (InvalidCastException)
            {
                // do nothing, won't calculate
            }
            
            // The three taxes follow one pattern. The rate comes from "taxes.taxN.amount" and is 0
            // when the setting is missing. An unticked tax gets 0.0 written, so turning a tax off
            // clears its amount.
            if (tax1IncludedCheck.Checked)
            {
                var amount = TaxUtil.CalculateTaxAmount(subTotal, shippingTotal, 
                    HomeBaseApp.Model.Settings.GetDoubleValueOrDefault("taxes.tax1.amount", 0), priceIncludesTaxFlag);
                tax1Edit.EditValue = amount;
            }
            else
            {
                tax1Edit.EditValue = 0.0;   
            }

            if (tax2IncludedCheck.Checked)
            {
                var amount = TaxUtil.CalculateTaxAmount(subTotal, shippingTotal,
                    HomeBaseApp.Model.Settings.GetDoubleValueOrDefault("taxes.tax2.amount", 0), priceIncludesTaxFlag);
                tax2Edit.EditValue = amount;
            }
            else
            {
                tax2Edit.EditValue = 0.0;
            }

            if (tax3IncludedCheck.Checked)
            {
                var amount = TaxUtil.CalculateTaxAmount(subTotal, shippingTotal,
                    HomeBaseApp.Model.Settings.GetDoubleValueOrDefault("taxes.tax3.amount", 0), priceIncludesTaxFlag);
                tax3Edit.EditValue = amount;
            }
            else
            {
                tax3Edit.EditValue = 0.0;
            }
        }

        /// <summary>
        /// Shared handler for the three tax checkboxes. Ticking a tax makes its exempt field
        /// read-only, and unticking makes it editable. Recalculation runs after any sender, even
        /// one matching none of the boxes.
        /// </summary>
        private void OnTaxIncludedChecked(object sender, EventArgs e)
        {
            if(sender.Equals(tax1IncludedCheck))
            {
                tax1ExemptEdit.SetEditable(!tax1IncludedCheck.Checked);
            }else if(sender.Equals(tax2IncludedCheck))
            {
                tax2ExemptEdit.SetEditable(!tax2IncludedCheck.Checked);
            }else if(sender.Equals(tax3IncludedCheck))
            {
                tax3ExemptEdit.SetEditable(!tax3IncludedCheck.Checked);
            }

            ReCalculateTaxFields();
        }

        #endregion

        private void OnGridDoubleClick(object sender, EventArgs e)
        {
            // MousePosition is in screen coordinates, so it is converted to grid-client
            // coordinates before hit testing. Only a column header or a data cell opens the item
            // editor. Double-clicks elsewhere are ignored.
            GridHitInfo info = gridView1.CalcHitInfo(gridControl1.PointToClient(Control.MousePosition));
            if (info.HitTest == GridHitTest.Column || info.HitTest == GridHitTest.RowCell)
            {
                // edit the double-clicked row
                EditCurrentInvoiceItem();
            }
        }

        private void EditCurrentInvoiceItem()
        {
            // Current is null, or not a wrap, when no row is selected, and then nothing happens.
            var wrap = bindingSource1.Current as InvoiceItemWrap;
            if (wrap != null)
            {
                var editForm = new InvoiceItemEditForm();
                editForm.InitData(wrap);
                // On Cancel the buttons and total are left as they were. The dialog is disposed on
                // either result.
                if (editForm.ShowDialog(this) == DialogResult.OK)
                {
                    FixupButtonStates();
                    CalculateNewBookTotal();
                }
                editForm.Dispose();
            }
        }

        /// <summary>
        /// Applies configured tax names to the labels and sets the tax checkboxes: from a setting
        /// for a new invoice, otherwise from the stored amounts.
        /// </summary>
        private void SetTaxFieldValues()
        {
            var tax1Adapter = GetEditorAdapterForField("Tax1Amount");
            var tax2Adapter = GetEditorAdapterForField("Tax2Amount");
            var tax3Adapter = GetEditorAdapterForField("Tax3Amount");

            // grab the tax amounts
            var tax1Amount = Convert.ToDouble(tax1Adapter.EditValue);
            var tax2Amount = Convert.ToDouble(tax2Adapter.EditValue);
            var tax3Amount = Convert.ToDouble(tax3Adapter.EditValue);

            // parse out the tax names
            if (StringEval.HasValue(HomeBaseApp.Model.Settings.GetStringSetting("taxes.tax1.name")))
            {
                tax1Edit.LabelText = string.Format("{0}:", HomeBaseApp.Model.Settings.GetStringSetting("taxes.tax1.name"));
            }

            if (StringEval.HasValue(HomeBaseApp.Model.Settings.GetStringSetting("taxes.tax2.name")))
            {
                tax2Edit.LabelText = string.Format("{0}:", HomeBaseApp.Model.Settings.GetStringSetting("taxes.tax2.name"));
            }

            if (StringEval.HasValue(HomeBaseApp.Model.Settings.GetStringSetting("taxes.tax3.name")))
            {
                tax3Edit.LabelText = string.Format("{0}:", HomeBaseApp.Model.Settings.GetStringSetting("taxes.tax3.name"));
            }

            // A new invoice takes the tax checkboxes from the setting, and its taxes follow them.
            if (CurrentMode == EditMode.New)
            {
                // If the setting is absent, every tax starts unticked.
                bool taxIncludedByDefault = HomeBaseApp.Model.Settings.GetBoolValueOrDefault("taxes.showtaxoninvoice", false);
                tax1IncludedCheck.Checked = taxIncludedByDefault;
                tax2IncludedCheck.Checked = taxIncludedByDefault;
                tax3IncludedCheck.Checked = taxIncludedByDefault;
                ReCalculateTaxFields();
                return;
            }

            // do the tax checkboxes based on the amounts
            tax1IncludedCheck.Checked = tax1Amount > 0.0;
            tax2IncludedCheck.Checked = tax2Amount > 0.0;
            tax3IncludedCheck.Checked = tax3Amount > 0.0;
        }

        private void OnAddInvoiceItemsClicked(object sender, EventArgs e)
        {
            // Without a current Invoice, no dialog opens.
            var invoice = GetCurrentObject() as Invoice;
            if(invoice != null)
            {
                var dlg = new AddListingsToInvoiceForm();
                // The dialog receives the invoice, the bound item list and the grid. The grid
                // refresh and total recalculation below run however the dialog closes.
                dlg.InitializeForm(invoice, _boundInvoiceItems, gridControl1);
                dlg.ShowDialog();

                gridControl1.RefreshDataSource();
                CalculateNewBookTotal();

                dlg.Dispose();
            }
        }

        private void OnRemoveInvoiceItemsClicked(object sender, EventArgs e)
        {
            // A null Current means no row is selected, and nothing is removed.
            var selectedItem = (InvoiceItemWrap) bindingSource1.Current;
            if(selectedItem != null)
            {
                // The removed item is recorded in _deletedInvoiceItems and dropped from the bound
                // list. The grid must be refreshed because the list was changed directly.
                _deletedInvoiceItems.Add(selectedItem);
                _boundInvoiceItems.Remove(selectedItem);
                gridControl1.RefreshDataSource();

                CalculateNewBookTotal();
            }
        }

        private void OnClearClientClicked(object sender, EventArgs e)
        {
            // Clearing the lookup's value leaves the invoice with no client selected.
            clientLookupEdit.EditValue = null;
        }

        private void OnAddClientClicked(object sender, EventArgs e)
        {
            HomeBaseApp.MainApplicationWindow.NewClient();
        }

        private void OnEditInvoiceItemClicked(object sender, EventArgs e)
        {
            // edit the selected row
            EditCurrentInvoiceItem();
        }

        /// <summary>
        /// The preview uses the grid's current items, including unsaved ones. Each bound item
        /// becomes a listing link added to the invoice.
        /// </summary>
        protected override void PrintCurrentItem(XPObject objectToPrint)
        {
            // print invoice preview
            var invoice = (Invoice) objectToPrint;

            // add listings
            foreach (var item in _boundInvoiceItems)
            {
                var invoiceLineItem = item.CreateInvoiceListingItem(invoice);
                invoice.ListingLinks.Add(invoiceLineItem);
            }

            var report = new InvoiceReport();

            // InitializeReport takes a list, so the single invoice is wrapped in a one-element
            // list.
            var list = new List<Invoice>();
            list.Add(invoice);

            report.InitializeReport(list);
            report.ShowPreviewDialog();
        }

        protected override void Dispose(bool disposing)
        {
            // The designer components are released only on an explicit dispose (disposing is
            // true). The base class is disposed in every case.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
