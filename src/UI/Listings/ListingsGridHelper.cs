/*
 * Supplies the listings grid's item actions to the GridHelper base. Binding and reloading go to
 * HomeBaseApp.Model.Listings; new, edit and copy open a modal ListingsEditForm; selected rows can
 * be passed to the PricePartner form. AddExtraMenus adds context-menu items for removing the
 * selection from the current lookup list item and for marking listings as sold. Marking as sold
 * zeroes Quantity on each selected listing inside one transaction and reloads the objects if
 * anything fails. The owning form, grid and results grid come from base-class fields.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.DB.Exceptions;
using DevExpress.Data.Filtering;
using DevExpress.Utils.Menu;
using Common.Logging;

using HomeBase.DataModel;
using HomeBase.DataModel.Xpo;
using HomeBase.Utilities;
using HomeBase.DomainModel;
using HomeBase.UI.MetaModel;

namespace HomeBase.UI.Listings {
  public class ListingsGridHelper : GridHelper {

    private static readonly ILog log = LogManager.GetLogger(typeof(ListingsGridHelper));

    public ListingsGridHelper() { }

    public override void BindDataSourceToItems(ThreadSafeBindingSource bindingSource1) {
      HomeBaseApp.Model.Listings.BindToList(bindingSource1);
    }

    public override void ReloadAllItems() {
      HomeBaseApp.Model.Listings.ReloadList();
    }

    /// <summary>
    /// Casts every object to Listing before handing the whole list to the model in one call, so an
    /// object of another type makes the cast throw before anything is deleted.
    /// </summary>
    public override void DeleteItems(List<XPObject> items) {

      List<Listing> deleteItems = new List<Listing>();
      foreach (XPObject obj in items) {
        deleteItems.Add((Listing)obj);
      }

      HomeBaseApp.Model.Listings.DeleteItems(deleteItems);
    }

    /// <summary>
    /// The three launch methods share one pattern: create the form and initialize it against the
    /// binding source and the grid's focused view. Each then shows it modally over the owning form,
    /// disposes it and returns the dialog result. New uses EditMode.New, edit uses
    /// EditMode.DetectEdit, and copy calls InitNewEditFormFromCopy with the source object.
    /// </summary>
    public override DialogResult LaunchNewItemDetail(ThreadSafeBindingSource bindingSource1) {
      ListingsEditForm frmNewListing = new ListingsEditForm();
      frmNewListing.InitEditForm(bindingSource1, this._owningGrid.FocusedView, EditMode.New);

      DialogResult dialogResult = frmNewListing.ShowDialog(this._owningForm);
      frmNewListing.Dispose();
      return dialogResult;
    }

    public override DialogResult LaunchEditItemDetail(ThreadSafeBindingSource bindingSource1) {
      ListingsEditForm frmListingsEdit = new ListingsEditForm();
      frmListingsEdit.InitEditForm(bindingSource1, this._owningGrid.FocusedView, EditMode.DetectEdit);

      DialogResult dialogResult = frmListingsEdit.ShowDialog(this._owningForm);
      frmListingsEdit.Dispose();
      return dialogResult;
    }

    /// <summary>
    /// Caption for the special multi-editor, which LaunchSpecialMultiEditor opens as the
    /// PricePartner form with the selected objects.
    /// </summary>
    public override string GetSpecialMultiEditorName() {
      return ResourceFiles.UserInterface.PricePartner_Title;
    }

    public override void LaunchSpecialMultiEditor(List<XPObject> selection) {
      PricePartner frmPricePartner = new PricePartner();
      frmPricePartner.ShowPricePartner(this._owningForm, selection);
    }

    public override string GetLocalizedObjectTypeNamePlural() {
      return ResourceFiles.UserInterface.General_Listings;
    }


    public override DialogResult LaunchNewItemFromCopyDetail(ThreadSafeBindingSource bindingSource1, XPObject objectToCopyFrom) {
      ListingsEditForm frmNewListing = new ListingsEditForm();
      frmNewListing.InitNewEditFormFromCopy(bindingSource1, this._owningGrid.FocusedView, objectToCopyFrom);

      DialogResult dialogResult = frmNewListing.ShowDialog(this._owningForm);
      frmNewListing.Dispose();
      return dialogResult;
    }

    /// <summary>
    /// The lookup-list removal item is added first, using the current selection count, and Mark as
    /// Sold follows it.
    /// </summary>
    public override void AddExtraMenus(DXSubMenuItem menu) {
      this.AddLookupListItemMenus(menu, _resultsGrid.GetCurrentlySelectedItemCount());

      DXMenuItem markSoldMenu = new DXMenuItem(ResourceFiles.UserInterface.ItemGrid_Menu_MarkAsSold);
      markSoldMenu.Click += new EventHandler(OnMarkAsSold);
      menu.Items.Add(markSoldMenu);
    }

    /// <summary>
    /// Sets Quantity to 0 on every selected listing and saves each one, committing once at the end
    /// so all changes go through the single transaction started by the model.
    /// </summary>
    void OnMarkAsSold(object sender, EventArgs e) {
      List<XPObject> selectedListings = _resultsGrid.GetCurrentlySelectedItems();

      try {
        using (HBTransaction tx = HomeBaseApp.Model.Listings.StartTransaction()) {
          foreach (XPObject obj in selectedListings) {
            Listing selectedListing = (Listing)obj;
            selectedListing.Quantity = 0;
            selectedListing.Save();
          }
          tx.Commit();
        }
      } catch (Exception ex) {
        // Any failure, including a selected object that is not a Listing, lands here before Commit
        // is reached; it is logged and then reported to the user.
        log.Error("Error occured marking the listings as sold.", ex);
        HomeBaseApp.ReportErrorToUser(ex);
        // Discard the unsaved quantity changes so the grid shows the stored values again.
        foreach (XPObject obj in selectedListings) {
          obj.Reload();
        }
      }
    }

    /// <summary>
    /// Adds a remove item only while the lookup-list filter is visible. Its text depends on whether
    /// the filter's list type is a catalog or category type, and on the count. One row uses the
    /// singular text, and otherwise the count is formatted in, so 3 selected rows give the plural
    /// text with 3.
    /// </summary>
    private void AddLookupListItemMenus(DXSubMenuItem menu, int selectedRowCount) {

      if (HomeBaseApp.MainApplicationWindow.IsLookupListItemFilterVisible) {

        // Stays empty if the list type is neither a catalog nor a category type; if both checks
        // pass, the category text wins because it is assigned second.
        string removeText = "";

        if (LookupListService.IsCatalogListType(HomeBaseApp.MainApplicationWindow.LookupListItemFilterType)) {
          if (selectedRowCount == 1) {
            removeText = ResourceFiles.UserInterface.ItemGrid_Menu_RemoveListingCatalog;
          } else {
            removeText = String.Format(ResourceFiles.UserInterface.ItemGrid_Menu_RemoveListingsCatalog, selectedRowCount);
          }
        }

        if (LookupListService.IsCategoryListType(HomeBaseApp.MainApplicationWindow.LookupListItemFilterType)) {
          if (selectedRowCount == 1) {
            removeText = ResourceFiles.UserInterface.ItemGrid_Menu_RemoveListingCategory;
          } else {
            removeText = String.Format(ResourceFiles.UserInterface.ItemGrid_Menu_RemoveListingsCategory, selectedRowCount);
          }
        }

        DXMenuItem removeMenu = new DXMenuItem(removeText);
        removeMenu.BeginGroup = true;
        // The item is disabled while the all or uncategorized filter is selected.
        removeMenu.Enabled = !HomeBaseApp.MainApplicationWindow.IsAllOrUncategorizedFilterSelected;
        removeMenu.Click += new System.EventHandler(OnRemoveAssociationClicked);

        menu.Items.Add(removeMenu);
      }
    }

    /// <summary>
    /// The main window performs the removal itself, and this handler passes nothing about the
    /// selection.
    /// </summary>
    private static void OnRemoveAssociationClicked(object sender, EventArgs e) {
      HomeBaseApp.MainApplicationWindow.RemoveListingsFromLookupListItem();
    }
  }
}
