/*
 * Adapts the generic grid helper to Want records. Binding, reloading and deletion go to
 * HomeBaseApp.Model.Wants, while the new, edit and copy commands each open a WantsEditForm modally
 * over the owning form. Each launch method builds the form, initializes it with the binding source
 * and the owning grid's focused view, shows it, disposes it and passes back the dialog result.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.Xpo;

using HomeBase.DataModel.Xpo;
using HomeBase.Events;
using HomeBase.UI.MetaModel;
using HomeBase.Utilities;

namespace HomeBase.UI.Wants
{
    //====================================================================================================
    public class WantsGridHelper : GridHelper
    {
        //================================================================================================
        public override void BindDataSourceToItems(ThreadSafeBindingSource bindingSource1)
        {
            // The binding source is filled by the model's Wants list rather than by this class.
            HomeBaseApp.Model.Wants.BindToList(bindingSource1);
        }


        //================================================================================================
        public override void ReloadAllItems()
        {
            HomeBaseApp.Model.Wants.ReloadList();
        }


        //================================================================================================
        public override void DeleteItems(List<DevExpress.Xpo.XPObject> items)
        {
            // The model's DeleteItems takes a List<Want>, so each XPObject is cast; an entry that
            // is not a Want throws InvalidCastException before anything is deleted.
            List<Want> list = new List<Want>();
            foreach (XPObject entry in items) list.Add((Want)entry);
            HomeBaseApp.Model.Wants.DeleteItems(list);
        }


        //================================================================================================
        public override DialogResult LaunchNewItemDetail(ThreadSafeBindingSource bindingSource1)
        {
            WantsEditForm newItemForm = new WantsEditForm();
            newItemForm.InitEditForm(bindingSource1, _owningGrid.FocusedView, EditMode.New);
            DialogResult result = newItemForm.ShowDialog(_owningForm);
            // ShowDialog does not dispose a form when it closes, so it is disposed here once the
            // result has been read.
            newItemForm.Dispose();
            return result;
        }

        //================================================================================================
        public override DialogResult LaunchEditItemDetail(ThreadSafeBindingSource bindingSource1)
        {
            WantsEditForm newItemForm = new WantsEditForm();
            // Same flow as LaunchNewItemDetail, differing only in passing EditMode.DetectEdit.
            newItemForm.InitEditForm(bindingSource1, _owningGrid.FocusedView, EditMode.DetectEdit);
            DialogResult result = newItemForm.ShowDialog(_owningForm);
            newItemForm.Dispose();
            return result;
        }


        //================================================================================================
        public override DialogResult LaunchNewItemFromCopyDetail(ThreadSafeBindingSource bindingSource1, XPObject objectToCopyFrom)
        {
            WantsEditForm newItemForm = new WantsEditForm();
            // Copy mode uses its own initializer, which takes the source object in place of an
            // EditMode.
            newItemForm.InitNewEditFormFromCopy(bindingSource1, _owningGrid.FocusedView, objectToCopyFrom);
            DialogResult result = newItemForm.ShowDialog(_owningForm);
            newItemForm.Dispose();
            return result;
        }


        //================================================================================================
        public override string GetLocalizedObjectTypeNamePlural()
        {
            return ResourceFiles.UserInterface.General_Wants;
        }
    }
}
