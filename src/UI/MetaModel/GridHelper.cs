/*
 * Defines the per-entity operations a results grid calls on its helper: binding and reloading
 * items, opening modal dialogs for new, edited or copied items, deleting a selection, and naming
 * the item type. SetupGridHelper stores the grid, its top-level form and the results grid for
 * subclasses, so it must run before any dialog opens. The virtual members default to no special
 * multi-editor, multi-edit allowed and no extra menus.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraGrid;
using System.Windows.Forms;
using HomeBase.Utilities;
using DevExpress.Xpo;
using DevExpress.Utils.Menu;

namespace HomeBase.UI.MetaModel
{
    public abstract class GridHelper
    {
        protected Form _owningForm;
        protected GridControl _owningGrid;
        protected ResultsGrid _resultsGrid;

        public void SetupGridHelper(GridControl assocGridControl, ResultsGrid resultsGrid)
        {
            // The cast uses as, so _owningForm is null when the grid's top-level control is not a
            // Form.
            _owningForm = (assocGridControl.TopLevelControl as Form);
            _owningGrid = assocGridControl;
            _resultsGrid = resultsGrid;
        }

        public abstract void ReloadAllItems();
        public abstract void BindDataSourceToItems(ThreadSafeBindingSource bindingSource1);
        public abstract DialogResult LaunchNewItemDetail(ThreadSafeBindingSource bindingSource1);
        public abstract DialogResult LaunchNewItemFromCopyDetail(ThreadSafeBindingSource bindingSource1, XPObject objectToCopyFrom);
        public abstract DialogResult LaunchEditItemDetail(ThreadSafeBindingSource bindingSource1);
        public abstract void DeleteItems(List<XPObject> items);
        public abstract String GetLocalizedObjectTypeNamePlural();

        public virtual string GetSpecialMultiEditorName()
        {
            return null;
        }

        public virtual void LaunchSpecialMultiEditor(List<XPObject> selection)
        {
            return;
        }

        public virtual bool CanMultiEdit()
        {
            return true;
        }

        public virtual void AddExtraMenus(DXSubMenuItem gridMenu)
        {
        }
    }
}
