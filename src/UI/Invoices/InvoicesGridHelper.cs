/*
 * Connects the invoices grid to the invoice list held in the application model, so binding,
 * reloading and deleting all go through that shared list. The new, edit and copy actions each open
 * an invoice edit form as a modal dialog owned by the grid's form, then dispose it and hand the
 * dialog result back to the caller. The three launch methods differ only in how the form is
 * initialised: as a new item, in detected edit mode, or as a copy of an existing object.
 */
using System.Collections.Generic;
using HomeBase.UI.MetaModel;
using HomeBase.Utilities;
using DevExpress.Xpo;
using System.Windows.Forms;
using HomeBase.DataModel.Xpo;
using HomeBase.ResourceFiles;

namespace HomeBase.UI.Invoices
{
    /// <summary>
    /// Grid actions for invoices, backed by the invoice list in the app model.
    /// </summary>
    public class InvoicesGridHelper : GridHelper
    {
        public override void BindDataSourceToItems(ThreadSafeBindingSource bindingSource1)
        {
            HomeBaseApp.Model.Invoices.BindToList(bindingSource1);
        }

        public override void ReloadAllItems()
        {
            HomeBaseApp.Model.Invoices.ReloadList();
        }

        /// <summary>
        /// The model's delete call expects a typed list, so the grid's XPObject selection is copied
        /// into a new List of Invoice first.
        /// </summary>
        public override void DeleteItems(List<XPObject> items)
        {
            List<Invoice> castItems = new List<Invoice>();
            foreach (var item in items)
            {
                // The cast throws if the selection holds anything other than an Invoice.
                castItems.Add(((Invoice)item));
            }

            HomeBaseApp.Model.Invoices.DeleteItems(castItems);
        }

        public override DialogResult LaunchNewItemDetail(ThreadSafeBindingSource bindingSource1)
        {
            var detailForm = new InvoicesEditForm();
            detailForm.InitEditForm(bindingSource1, _owningGrid.FocusedView, EditMode.New);
            DialogResult toRet = detailForm.ShowDialog(_owningForm);
            // A form shown with ShowDialog is hidden rather than disposed when it closes, so it is
            // disposed here by hand. The result has already been captured, so it can still be
            // returned.
            detailForm.Dispose();

            return toRet;
        }

        public override DialogResult LaunchEditItemDetail(ThreadSafeBindingSource bindingSource1)
        {
            var detailForm = new InvoicesEditForm();
            detailForm.InitEditForm(bindingSource1, _owningGrid.FocusedView, EditMode.DetectEdit);
            DialogResult toRet = detailForm.ShowDialog(_owningForm);
            detailForm.Dispose();

            return toRet;
        }

        public override DialogResult LaunchNewItemFromCopyDetail(ThreadSafeBindingSource bindingSource1, XPObject objectToCopyFrom)
        {
            var detailForm = new InvoicesEditForm();
            // Copy mode initialises the form from the source object and takes no EditMode value.
            detailForm.InitNewEditFormFromCopy(bindingSource1, _owningGrid.FocusedView, objectToCopyFrom);
            DialogResult toRet = detailForm.ShowDialog(_owningForm);
            detailForm.Dispose();

            return toRet;
        }

        public override string GetLocalizedObjectTypeNamePlural()
        {
            return UserInterface.General_Invoices;
        }
    }
}
