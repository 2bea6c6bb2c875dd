/*
 * Hosts the listings tab: a results grid with a collapsible filter panel above it, joined by a
 * ListingsFilterHelper. Initialize must run after construction, because it sets up the grid and
 * creates the filter helper the other methods use. It also restores saved grid state and then
 * subscribes to events. Most commands are forwarded to the results grid, and the Can methods gate
 * them by how many rows are selected. GetFilteredListings combines the grid's filter with the
 * lookup-list custom filters into one criteria for the model.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraEditors.Filtering.Templates;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;

using HomeBase.UI.MetaModel;
using HomeBase.DomainModel;
using HomeBase.DataModel.Xpo;
using HomeBase.Utilities;
using HomeBase.Events;
using HomeBase.UI.Filter;

using HomeBase.UI.Reports;

namespace HomeBase.UI.Listings {
  public partial class ListingsTabPanel : DevExpress.XtraEditors.XtraUserControl, IMetaTabPanel {

    /// <summary>
    /// Created in Initialize, so methods that use it throw NullReferenceException if called before
    /// then.
    /// </summary>
    private FilterHelper filterHelper;

    public ListingsTabPanel() {
      InitializeComponent();
      // Sets the grid group's title to the unfiltered caption; OnAppliedFiltersChanged later adds
      // the applied filter to it.
      resultsGridLayoutGroup.Text = ResourceFiles.DisplayMessages.Listings_AllListings;
    }

    public void Initialize() {
      resultsGrid1.InitializeGrid(ResultsGrid.ViewableTypes.Listing);
      filterHelper = new ListingsFilterHelper(resultsGrid1, listingsFilterControl1);

      // Start out the grid with previously saved sort order and selection,
      // before registering the grid to receive events (to avoid an initial
      // unintended grid selection event)
      resultsGrid1.RestoreUserState();
      filterHelper.AppliedFiltersChangedEvent += new AppliedFiltersChangedHandler(OnAppliedFiltersChanged);

      // The hide.listingsfilter setting defaults to false, so the filter panel is collapsed only
      // when the setting is stored as true.
      if (HomeBaseApp.Model.Settings.GetBoolValueOrDefault("hide.listingsfilter", false)) {
        SetFilterExpanded(false);
      }

      // we want to receive the 'GridSelectionChangedEvent'
      resultsGrid1.GridSelectionChangedEvent += HomeBaseApp.MainApplicationWindow.OnGridSelectionChangedEvent;
    }

    public void SetFilterExpanded(bool isExpanded) {
      listingsFilterLayoutGroup.Expanded = isExpanded;
    }

    /// <summary>
    /// Rebuilds the title from the plain caption each time, so clearing the filter restores the
    /// unfiltered text.
    /// </summary>
    private void OnAppliedFiltersChanged() {
      string newTitle = ResourceFiles.DisplayMessages.Listings_AllListings;
      string appliedFilter = filterHelper.GetAppliedFilter();

      if (StringEval.HasValue(appliedFilter)) {
        newTitle = string.Format(ResourceFiles.UserInterface.ResultsGrid_Filtered, new object[] { newTitle, appliedFilter });
      }

      resultsGridLayoutGroup.Text = newTitle;
    }

    public void ClearCustomFilterKeys() {
      filterHelper.ClearCustomFilterKeys();
    }

    /// <summary>
    /// Uncategorized rows are included only when showUncategorized is set; both paths pass the list
    /// type's code value and the selected keys.
    /// </summary>
    public void SetCustomFilterKeys(ListItemSet customFilterKeys, bool showUncategorized, LookupListType listType) {
      if (showUncategorized) {
        // ListTypeBelravelCode.Value throws if the code is null.
        filterHelper.SetUncategorizedAndCustomFilter(listType.ListTypeBelravelCode.Value, customFilterKeys);
      } else {
        filterHelper.SetCustomFilter(listType.ListTypeBelravelCode.Value, customFilterKeys);
      }
    }

    /// <summary>
    /// Pair each call with ResumeGridBinding, since the two map to BeginDataUpdate and
    /// EndDataUpdate on the grid.
    /// </summary>
    public void SuspendGridBinding() {
      resultsGrid1.BeginDataUpdate();
    }

    public void ResumeGridBinding() {
      resultsGrid1.EndDataUpdate();
    }

    public DialogResult AddNewItemClicked() {
      return resultsGrid1.CmdForwardNewItem();
    }

    public void SaveUserState() {
      resultsGrid1.SaveUserState();
    }

    public List<XPObject> GetCurrentlySelectedListings() {
      return resultsGrid1.GetCurrentlySelectedItems();
    }

    public int GetCurrentlySelectedItemCount() {
      return resultsGrid1.GetCurrentlySelectedItemCount();
    }

    public DialogResult AddNewItemFromCopy(XPObject objectToCopy) {
      return resultsGrid1.CmdForwardNewItemFromCopy(objectToCopy);
    }

    /// <summary>
    /// The grid's own filter and the custom lookup-list filters are joined with AND; when no custom
    /// filter applies, the grid criteria goes to the model unchanged.
    /// </summary>
    public XPCollection<Listing> GetFilteredListings() {
      CriteriaOperator filterCriteria = resultsGrid1.GetFilterCriteria();
      CriteriaOperator customFilterCriteria = CreateCriteriaOperatorForCustomFilters();

      if (!object.ReferenceEquals(customFilterCriteria, null)) {
        filterCriteria = CriteriaOperator.And(filterCriteria, customFilterCriteria);
      }

      return HomeBaseApp.Model.Listings.GetFilteredList(filterCriteria);
    }

    /// <summary>
    /// Only SpecificValue filters contribute. Each key in their CustomFilterKeys becomes an Oid IN
    /// condition over that item's associated listing ids, and the conditions are combined with OR.
    /// For example, keys 5 and 9 give listings linked to item 5 or to item 9. The method makes one
    /// model lookup per key and returns null when there is no key.
    /// </summary>
    private CriteriaOperator CreateCriteriaOperatorForCustomFilters() {
      CriteriaOperator cfXpo = null;
      foreach (CustomRowFilter cfModel in this.filterHelper.CustomRowFilters) {
        if (cfModel.FilterType == CustomRowFilterType.SpecificValue) {
          // append items from ListItemSet dictionary: {ListItemId -> ListItemName}
          foreach (int listItemId in cfModel.CustomFilterKeys.Keys) {

            List<int> listingIds = HomeBaseApp.Model.Lists.GetListingIdsForAssociations(listItemId);
            CriteriaOperator inOperator = new InOperator("Oid", listingIds);

            cfXpo = CriteriaOperator.Or(cfXpo, inOperator);
          }
        }
      }

      return cfXpo;
    }

    public void RestoreDefaultGridLayout() {
      resultsGrid1.RestoreDefaultGridLayout();
    }

    public void EditItemClicked() {
      resultsGrid1.CmdForwardEditItem();
    }

    public void DeleteItemClicked() {
      resultsGrid1.CmdForwardDeleteItem();
    }

    public void CloneItemClicked() {
      resultsGrid1.CmdForwardCloneItem();
    }

    public void EditListingWithPricePartnerClicked() {
      resultsGrid1.CmdForwardSpecialEditItem();
    }

    public int GetSelectedItemsCount() {
      return this.resultsGrid1.GetCurrentlySelectedItemCount();
    }

    public bool CanEdit() {
      return (resultsGrid1.GetCurrentlySelectedItemCount() > 0);
    }

    public bool CanDelete() {
      return (resultsGrid1.GetCurrentlySelectedItemCount() > 0);
    }

    /// <summary>
    /// Cloning needs exactly one selected row and the special editor needs more than one, while
    /// edit, delete and print need at least one.
    /// </summary>
    public bool CanClone() {
      return (resultsGrid1.GetCurrentlySelectedItemCount() == 1);
    }

    public bool CanPrint() {
      return (resultsGrid1.GetCurrentlySelectedItemCount() > 0);
    }

    public bool CanLaunchSpecialEditor() {
      return (resultsGrid1.GetCurrentlySelectedItemCount() > 1);
    }

    public string GetRecordType() {
      return ResourceFiles.UserInterface.General_Listing;
    }

    /// <summary>
    /// Builds a ListingEditScreenReport from the selected items and shows it in a preview dialog.
    /// </summary>
    public void PrintRecordsClicked() {

      List<XPObject> selectedItems = resultsGrid1.GetCurrentlySelectedItems();

      ListingEditScreenReport report = new ListingEditScreenReport();
      report.InitializeReport(selectedItems);
      report.ShowPreviewDialog();
    }
  }
}
