/*
 * Drives filtering of a DevExpress results grid from a separate filter panel and from the grid's
 * column filter popups. Construction builds one adapter per filterable metadata field, hooks the
 * panel's clear button and the grid's popup and row-filter events, and registers with the event
 * bus. When a panel control changes, its adapter routes through UpdateFilterHelper to a
 * type-specific method. That method writes a criteria string to the column, stores a readable form
 * in a map keyed by column field name, and raises AppliedFiltersChangedEvent. Separately, category
 * or catalog key sets held in customFilters hide rows in the CustomRowFilter handler, and
 * ApplyFilter makes the grid evaluate them again.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using HomeBase.UI.EditControls;
using DevExpress.XtraGrid.Navigation;
using DevExpress.XtraGrid.Regions;
using DevExpress.XtraGrid.Filter;
using DevExpress.XtraGrid.Drawing;
using HomeBase.DataModel.Xpo;
using HomeBase.UI.MetaModel;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using HomeBase.DataModel.MetaData;
using HomeBase.ResourceFiles;
using HomeBase.Utilities;
using HomeBase.Events;

namespace HomeBase.UI.Filter
{
    /// <summary>
    /// Subclasses decide through ShowFilterPopupListBox whether the base class adds relative date
    /// ranges or lookup labels to a column's filter popup.
    /// </summary>
    public abstract class FilterHelper: IDisposable
    {
        /// <summary>
        /// Raised after a panel-driven column filter is set or cleared; GetAppliedFilter called
        /// inside the handler returns the updated summary.
        /// </summary>
        public AppliedFiltersChangedHandler AppliedFiltersChangedEvent;
        /// <summary>
        /// Raised after the clear button has reset every adapter and the grid's active criteria.
        /// </summary>
        public ClearFiltersClickedHandler ClearFiltersClickedEvent;

        private readonly ResultsGrid resultsGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView ResultsGridView { get { return resultsGrid.MainGridView; } }
        private readonly IFilterControl filterControl;
        private IFilterControl FilterControl { get { return filterControl; } }

        /// <summary>
        /// Keyed by MetaField.FieldName and filled once in InitializeFilters; a duplicate field
        /// name makes Dictionary.Add throw during construction.
        /// </summary>
        private readonly Dictionary<string, FilterFieldAdapter> _fieldAdapters = new Dictionary<string, FilterFieldAdapter>();
        

        /// <summary>
        /// Readable text of each active panel filter, keyed by grid column field name, so setting a
        /// column again replaces its entry and clearing it removes the entry.
        /// </summary>
        private readonly Dictionary<string, string> currentlyAppliedFilters = new Dictionary<string, string>();



        /// <summary>
        /// Category or catalog rules checked per row in OnCustomRowFilter; a row stays visible when
        /// any one rule matches, and an empty list leaves rows to the grid's own filter.
        /// </summary>
        private List<CustomRowFilter> customFilters = new List<CustomRowFilter>();
        public List<CustomRowFilter> CustomRowFilters { get { return customFilters; } }


        /// <summary>
        /// OnShowFilterPopupListBox indexes this array by (int)ResultsGrid.ItemTypeEnum, so the
        /// entry order must follow the enum values from itPastHour to itLastYear.
        /// </summary>
        private readonly string[] ItemTypeString = new string[]
            {
                UserInterface.Filter_DateFilters_PastHour,
                UserInterface.Filter_DateFilters_Today,
                UserInterface.Filter_DateFilters_Yesterday,
                UserInterface.Filter_DateFilters_ThisWeek,
                UserInterface.Filter_DateFilters_LastWeek,
                UserInterface.Filter_DateFilters_ThisMonth,
                UserInterface.Filter_DateFilters_LastMonth,
                UserInterface.Filter_DateFilters_ThisYear,
                UserInterface.Filter_DateFilters_LastYear
            };

        /// <summary>
        /// The grid's MainGridView and DataTable and the panel's ClearButton are dereferenced here,
        /// so both arguments must be non-null.
        /// </summary>
        public FilterHelper(ResultsGrid resultsGrid, IFilterControl filterControl)
        {
            this.resultsGrid = resultsGrid;
            this.filterControl = filterControl;

            FilterControl.ClearButton.Click += new EventHandler(this.OnClearFilterClicked);
            ResultsGridView.ShowFilterPopupListBox += new DevExpress.XtraGrid.Views.Grid.FilterPopupListBoxEventHandler(this.OnShowFilterPopupListBox);
            ResultsGridView.CustomRowFilter += new RowFilterEventHandler(this.OnCustomRowFilter);
            // Dispose is the only place this listener is removed again.
            EventBus.AddListener(EventBus.PRIORITY_MEDIUM, EventBus.EVENT_KEY_LISTITEM, NewListItemListener);
            
            
            // Adapters are created after the grid and button handlers are attached, and each one
            // is wired to FilterValueChanged.
            InitializeFilters(resultsGrid.DataTable);
        }

        /// <summary>
        /// Only the event-bus listener is detached; the clear-button and grid handlers added in the
        /// constructor stay attached.
        /// </summary>
        public void Dispose()
        {
            EventBus.RemoveListener(NewListItemListener);
        }

        /// <summary>
        /// Replaces all custom rules with the given key set plus an uncategorized rule for the same
        /// list type, so a row passes if it matches a key or has an empty list, then refreshes the
        /// grid.
        /// </summary>
        public void SetUncategorizedAndCustomFilter(int belravelListType, ListItemSet customFilterKeys)
        {
            ClearExistingCustomFilters();
            AddCustomFilter(customFilterKeys, belravelListType);
            AddUncategorizedFilter(belravelListType);
            ApplyFilter();
        }

        /// <summary>
        /// Works like SetUncategorizedAndCustomFilter without the uncategorized rule; a null or
        /// empty key set leaves customFilters empty, so every row is shown.
        /// </summary>
        public void SetCustomFilter(int belravelListType, ListItemSet customFilterKeys)
        {
            ClearExistingCustomFilters();
            AddCustomFilter(customFilterKeys, belravelListType);
            ApplyFilter();
        }

        /// <summary>
        /// With no custom rules, OnCustomRowFilter returns at once, so every row the column filters
        /// allow becomes visible again.
        /// </summary>
        public void ClearCustomFilterKeys()
        {
            customFilters.Clear();
            ApplyFilter();
        }

        /// <summary>
        /// Joins the summaries in dictionary order, so entries "[Name] like 'Sm%'" and "[Price]
        /// &gt;= 100" give "[Name] like 'Sm%', [Price] &gt;= 100"; with no active panel filters the
        /// result is an empty string.
        /// </summary>
        public string GetAppliedFilter()
        {
            var builder = new System.Text.StringBuilder();
            foreach (var value in currentlyAppliedFilters.Values)
            {
                if (builder.Length > 0)
                {
                    builder.Append(", ");
                }
                builder.Append(value);
            }
            return builder.ToString();
        }

        private void ClearExistingCustomFilters() 
        {
            customFilters.Clear();
        }

        private void AddUncategorizedFilter(int belravelListType)
        {
            customFilters.Add(new CustomRowFilter(belravelListType));
        }

        /// <summary>
        /// Switching ActiveFilterEnabled off and on before RefreshData makes the view evaluate its
        /// filter again, which runs OnCustomRowFilter against the new customFilters.
        /// </summary>
        private void ApplyFilter()
        {
            ResultsGridView.ActiveFilterEnabled = false;
            ResultsGridView.ActiveFilterEnabled = true;
            ResultsGridView.RefreshData();
        }

        /// <summary>
        /// Builds an Oid-keyed map so each row check in DoesLookupListContainFilterKey is a lookup
        /// rather than a scan.
        /// </summary>
        private void AddCustomFilter(ListItemSet customFilterKeys, int belravelListType)
        {
            if (customFilterKeys != null && customFilterKeys.Count > 0)
            {
                var hash = new Dictionary<int, LookupListItem>();
                LookupListItem item;
                foreach (var wrapper in customFilterKeys)
                {
                    item = wrapper.Item;
                    // Finding the LookupListService.FakeUneditedItem marker drops every custom
                    // rule collected so far and adds none for this set.
                    if (item != HomeBase.DomainModel.LookupListService.FakeUneditedItem)
                    {
                        // Dictionary.Add throws if two items in the set share an Oid.
                        hash.Add(item.Oid, item);
                    }
                    else
                    {
                        customFilters.Clear();
                        return;
                    }
                }

                if (hash.Count > 0)
                {
                    customFilters.Add(new CustomRowFilter(belravelListType, hash));
                }
            }
        }

        /// <summary>
        /// Only fields with AllowFilteringBy get an adapter, and the panel supplies the control for
        /// each one by field name.
        /// </summary>
        private void InitializeFilters(MetaTable table)
        {
            foreach (MetaField field in table.Fields)
            {
                if (field.AllowFilteringBy)
                {
                    Control ctrl = FilterControl.GetControlForFilterField(field.FieldName);
                    FilterFieldAdapter fieldAdapter = new FilterFieldAdapter(field, ctrl);
                    fieldAdapter.FilterValueChanged += new FilterValueChangedHandler(FilterValueChanged);
                    _fieldAdapters.Add(field.FieldName, fieldAdapter);
                }
            }
        }

        /// <summary>
        /// Dispatches on the changed control's concrete type: client, date and numeric-range
        /// controls go to their own update methods and return, while the other branches fall
        /// through to the string UpdateFilter.
        /// </summary>
        private void UpdateFilterHelper(FilterFieldAdapter sender, Control whichControl, GridColumn gridCol, Boolean isIncFiltering)
        {
            bool useLike = true;
            // FilterValueChanged always passes isIncFiltering as true, so calls from that handler
            // always pass this check.
            if (isIncFiltering || sender == null)
            {
                string newFilterString = String.Empty;
                // The type tests run in order, so a control matching several types takes the first
                // branch; an unmatched type leaves newFilterString empty, and the column filter is
                // then cleared.
                if (whichControl is TextEdit)
                {
                    newFilterString = (whichControl as TextEdit).Text;
                }
                else if (whichControl is ClientLookupEdit)
                {
                    UpdateClientFilter(sender.Field, gridCol, (whichControl as ClientLookupEdit).EditValue as Client);
                    return;
                }
                else if (whichControl is ListItemDropDownEdit)
                {
                    // Lookup values are matched exactly against the item's display Label, not by
                    // prefix.
                    useLike = false;
                    if ((whichControl as ListItemDropDownEdit).EditValue != null)
                    {
                        newFilterString = (whichControl as ListItemDropDownEdit).EditValue.Label;   // Display value
                    }
                    else
                    {
                        newFilterString = null;
                    }
                }
                else if (whichControl is DateMinMaxEdit)
                {
                    DateMinMaxEdit dateControl = whichControl as DateMinMaxEdit;
                    UpdateDateFilter(sender.Field, gridCol, dateControl.MinValue, dateControl.MaxValue);
                    return;
                }
                else if (whichControl is MinMaxEdit)
                {
                    MinMaxEdit minMaxControl = whichControl as MinMaxEdit;
                    // Each bound is parsed with the current culture, and 0 counts as no bound, so
                    // a range of 0 to 500 filters only by <= 500.
                    double? minControlValue = null;
                    if (minMaxControl.MinValue != null)
                    {
                        minControlValue = double.Parse(minMaxControl.MinValue);
                        if (minControlValue == 0)
                        {
                            minControlValue = null;
                        }
                    }
                    double? maxControlValue = null;
                    if (minMaxControl.MaxValue != null)
                    {
                        maxControlValue = double.Parse(minMaxControl.MaxValue);
                        if (maxControlValue == 0)
                        {
                            maxControlValue = null;
                        }
                    }

                    UpdateFilter(sender.Field, gridCol, minControlValue, maxControlValue);
                    return;
                }
                else if (whichControl is CheckEdit)
                {
                    // A null check value clears the filter; otherwise the value's text goes
                    // through the like branch, so True on a prefix field gives [Col] like 'True%'.
                    if ((whichControl as CheckEdit).EditValue == null)
                    {
                        newFilterString = null;
                    }
                    else
                        newFilterString = (whichControl as CheckEdit).EditValue.ToString();
                }
                else if (whichControl is ListingStatusDropDownEdit)
                {
                    // The status editor's value is used unchanged and matched exactly.
                    newFilterString = (whichControl as ListingStatusDropDownEdit).EditValue;
                    useLike = false;
                }

                UpdateFilter(sender.Field, gridCol, newFilterString, useLike);
            }
        }


        /// <summary>
        /// A null column is ignored without raising the change event; a null or empty value clears
        /// the column and its summary entry.
        /// </summary>
        private void UpdateFilter(MetaField field, GridColumn col, string newValue, bool useLike)
        {
            if (col == null)
            {
                return;
            }

            if (String.IsNullOrEmpty(newValue))
            {
                col.ClearFilter();
                currentlyAppliedFilters.Remove(col.FieldName);
            }
            else
            {
                string displayFilterString;
                ColumnFilterInfo newFilter;
                if (useLike)
                {
                    // Matching is by prefix by default and by substring when FilteringModel is
                    // Contains; "O'Ne" on a Contains field gives the criteria [Name] like
                    // '%O''Ne%', while the summary keeps the single quote.
                    string format = "{0}%";
                    if (field.FilteringModel == FieldFilteringModels.Contains)
                    {
                        format = "%{0}%";
                    }
                    string toInsert = String.Format(format, newValue);
                    // Quotes are doubled so the value cannot end the criteria's string literal
                    // early.
                    newFilter = new ColumnFilterInfo(ColumnFilterType.Custom, null, String.Format("[{0}] like '{1}'", col.FieldName, toInsert.Replace("'", "''")));
                    displayFilterString = String.Format("[{0}] {1} '{2}'", field.DisplayName, UserInterface.Filter_DisplayFilters_Like, toInsert);
                }
                else
                {
                    newFilter = new ColumnFilterInfo(ColumnFilterType.Custom, null, String.Format("[{0}] = '{1}'", col.FieldName, newValue.Replace("'", "''")));
                    displayFilterString = String.Format("[{0}] = '{1}'", field.DisplayName, newValue);
                }
                // Indexer assignment replaces any earlier summary for this column.
                currentlyAppliedFilters[col.FieldName] = displayFilterString;
                col.FilterInfo = newFilter;
            }
            FireAppliedFiltersChanged();
        }

        /// <summary>
        /// Filters by equality on ClientId through the column-and-value ColumnFilterInfo
        /// constructor instead of a criteria string; the summary shows both the id and the name.
        /// </summary>
        private void UpdateClientFilter(MetaField field, GridColumn col, Client newValue)
        {
            if (col == null)
            {
                return;
            }

            if (newValue == null)
            {
                col.ClearFilter();
                currentlyAppliedFilters.Remove(col.FieldName);
            }
            else
            {
                string displayFilterString;
                ColumnFilterInfo newFilter = new ColumnFilterInfo(col, newValue.ClientId);
                displayFilterString = String.Format("[{0}] = '{1}','{2}'", field.DisplayName, newValue.ClientId, newValue.ClientName);
                currentlyAppliedFilters[col.FieldName] = displayFilterString;
                col.FilterInfo = newFilter;
            }

            FireAppliedFiltersChanged();
        }

        /// <summary>
        /// Both bounds are inclusive, so min 100 and max 250 on column Price give [Price] &gt;= 100
        /// AND [Price] &lt;= 250.
        /// </summary>
        private void UpdateFilter(MetaField field, GridColumn col, double? minValue, double? maxValue)
        {
            if (col == null)
            {
                return;
            }

            if (minValue == null && maxValue == null)
            {
                col.ClearFilter();
                currentlyAppliedFilters.Remove(col.FieldName);
            }
            else
            {
                string displayFilterString = null;
                ColumnFilterInfo newFilter = null;

                if ((minValue != null) && (maxValue != null))
                {
                    // Bounds go into the criteria text with the invariant number format; the
                    // display text uses the current culture.
                    newFilter = new ColumnFilterInfo(ColumnFilterType.Custom, null, String.Format(CultureInfo.InvariantCulture, "[{0}] >= {1} AND [{0}] <= {2}", col.FieldName, minValue, maxValue));
                    displayFilterString = String.Format("[{0}] >= {1} {3} [{0}] <= {2}", field.DisplayName, minValue, maxValue, UserInterface.Filter_DisplayFilters_And);
                }
                else if (minValue != null)
                {
                    newFilter = new ColumnFilterInfo(ColumnFilterType.Custom, null, String.Format(CultureInfo.InvariantCulture, "[{0}] >= {1}", col.FieldName, minValue));
                    displayFilterString = String.Format("[{0}] >= {1}", field.DisplayName, minValue);
                }
                else if (maxValue != null)
                {
                    newFilter = new ColumnFilterInfo(ColumnFilterType.Custom, null, String.Format(CultureInfo.InvariantCulture, "[{0}] <= {1}", col.FieldName, maxValue));
                    displayFilterString = String.Format("[{0}] <= {1}", field.DisplayName, maxValue);
                }

                // After the outer null check, one branch always sets both strings, so a summary
                // entry is written whenever a filter is.
                if (StringEval.HasValue(displayFilterString))
                {
                    currentlyAppliedFilters[col.FieldName] = displayFilterString;
                }
                col.FilterInfo = newFilter;
            }

            FireAppliedFiltersChanged();
        }

        /// <summary>
        /// Bounds are inclusive at both ends, unlike the half-open periods built by
        /// getFilterString.
        /// </summary>
        private void UpdateDateFilter(MetaField field, GridColumn col, DateTime? minDate, DateTime? maxDate)
        {
            if (col == null)
            {
                return;
            }

            if (minDate == null && maxDate == null)
            {
                col.ClearFilter();
                currentlyAppliedFilters.Remove(col.FieldName);
            }
            else
            {
                string displayFilterString = null;
                ColumnFilterInfo newFilter = null;
    
                if (minDate != null && maxDate != null)
                {
                    // Criteria dates use an invariant format with seconds; the display text uses
                    // the short "g" format.
                    newFilter = new ColumnFilterInfo(ColumnFilterType.Custom, null, String.Format("[{0}] >= #{1}# AND [{0}] <= #{2}#", col.FieldName, minDate.Value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), maxDate.Value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)));
                    displayFilterString = String.Format("[{0}] >= {1} {3} [{0}] <= {2}", field.DisplayName, minDate.Value.ToString("g"), maxDate.Value.ToString("g"), UserInterface.Filter_DisplayFilters_And);
                }
                else if (minDate != null)
                {
                    // With only a minimum, the criteria is a single lower bound, [Col] >=
                    // #yyyy-MM-dd HH:mm:ss#.
                    newFilter = new ColumnFilterInfo(ColumnFilterType.Custom, null, String.Format("[{0}] >= #{1}#", col.FieldName, minDate.Value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)));
                    displayFilterString = String.Format("[{0}] >= {1}", field.DisplayName, minDate.Value.ToString("g"));
                }
                else if (maxDate != null)
                {
                    newFilter = new ColumnFilterInfo(ColumnFilterType.Custom, null, String.Format("[{0}] <= #{1}#", col.FieldName, maxDate.Value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)));
                    displayFilterString = String.Format("[{0}] <= {1}", field.DisplayName, maxDate.Value.ToString("g"));
                }

                if (StringEval.HasValue(displayFilterString))
                {
                    currentlyAppliedFilters[col.FieldName] = displayFilterString;
                }
                col.FilterInfo = newFilter;
            }

            FireAppliedFiltersChanged();
        }

        private void FireAppliedFiltersChanged()
        {
            if (AppliedFiltersChangedEvent != null)
            {
                AppliedFiltersChangedEvent();
            }
        }

        private void FireClearFiltersClicked()
        {
            if (ClearFiltersClickedEvent != null)
            {
                ClearFiltersClickedEvent();
            }
        }

        private void NewListItemListener(BaseEvent firedEvent)
        {
            if (firedEvent is DataChangeEvent)
            {
                DataChangeEvent changeEvent = firedEvent as DataChangeEvent;
                if (changeEvent.AffectedObject is LookupListItem)
                {
                    LookupListItem item = changeEvent.AffectedObject as LookupListItem;
                    if (item != null && item.ListType != null)
                    {
                        foreach (FilterFieldAdapter adapter in _fieldAdapters.Values)
                        {
                            if (adapter.Field.FieldType == MetaFieldTypes.Lookup)
                            {
                                if (adapter.Field.LookupTypeBelravelCode == item.ListType.ListTypeBelravelCode)
                                {
                                    if (adapter.FilterControl is ListItemDropDownEdit)
                                    {
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a half-open range [lower, upper) for a relative period, with bounds based on
        /// local midnight today or, for the past hour, the current time.
        /// </summary>
        private string getFilterString(string columnName, ResultsGrid.ItemTypeEnum itemType)
        {
            DateTime lowerBound = DateTime.Today;
            DateTime upperBound = lowerBound;

            // An unlisted item keeps both bounds at today's midnight, and ">= x AND < x" then
            // matches no row.
            switch (itemType)
            {
                case ResultsGrid.ItemTypeEnum.itPastHour:
                    // The range runs from one hour ago up to the current time.
                    lowerBound = DateTime.Now.AddHours(-1);
                    upperBound = lowerBound.AddHours(1);
                    break;

                case ResultsGrid.ItemTypeEnum.itToday:
                    upperBound = lowerBound.AddDays(1);
                    break;

                case ResultsGrid.ItemTypeEnum.itYesterday:
                    lowerBound = lowerBound.AddDays(-1);
                    upperBound = lowerBound.AddDays(1);
                    break;

                case ResultsGrid.ItemTypeEnum.itThisWeek:
                    // DayOfWeek counts Sunday as 0, so weeks start on Sunday; on a Wednesday (3),
                    // the lower bound moves back three days and the upper bound is the next
                    // Sunday's midnight.
                    lowerBound = lowerBound.AddDays((-1 * (int)lowerBound.DayOfWeek));
                    upperBound = lowerBound.AddDays(7);
                    break;

                case ResultsGrid.ItemTypeEnum.itLastWeek:
                    lowerBound = lowerBound.AddDays((-1 * (int)lowerBound.DayOfWeek)).AddDays(-7);
                    upperBound = lowerBound.AddDays(7);
                    break;

                case ResultsGrid.ItemTypeEnum.itThisMonth:
                    // Subtracting Day - 1 reaches the first of the month; on the 17th, that means
                    // 16 days back.
                    lowerBound = lowerBound.AddDays((1 - lowerBound.Day));
                    upperBound = lowerBound.AddMonths(1);
                    break;

                case ResultsGrid.ItemTypeEnum.itLastMonth:
                    // Moving to the first of this month before AddMonths(-1) keeps the day valid,
                    // so no month-end clamping occurs.
                    lowerBound = lowerBound.AddDays((1 - lowerBound.Day)).AddMonths(-1);
                    upperBound = lowerBound.AddMonths(1);
                    break;

                case ResultsGrid.ItemTypeEnum.itThisYear:
                    // Subtracting DayOfYear - 1 reaches the first day of the year.
                    lowerBound = lowerBound.AddDays((1 - lowerBound.DayOfYear));
                    upperBound = lowerBound.AddYears(1);
                    break;

                case ResultsGrid.ItemTypeEnum.itLastYear:
                    lowerBound = lowerBound.AddDays((1 - lowerBound.DayOfYear)).AddYears(-1);
                    upperBound = lowerBound.AddYears(1);
                    break;
            }

            string lowerString = "#" + lowerBound.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "#";
            string upperString = "#" + upperBound.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "#";
            // The result has the form ([Col] >= #lower# AND [Col] < #upper#), with
            // invariant-format timestamps that read the same under any culture.
            string retVal = "([" + columnName + "] >= " + lowerString + " AND [" + columnName + "] < " + upperString + ")";
            return retVal;
        }

        /// <summary>
        /// Adds a "-" entry, then one FilterItem per non-root label, sorted with the default
        /// culture-aware string comparison; duplicate labels appear once for each item.
        /// </summary>
        private void ProcessFilterLookupListDropdown(FilterPopupListBoxEventArgs e, LookupListType list)
        {
            e.ComboBox.Items.Add("-");
            var processList = new List<string>();
            foreach (LookupListItem item in list.ListItems)
            {
                if (item.IsRoot)
                {
                }
                else
                {
                    processList.Add(item.Label);
                }
            }

            processList.Sort();

            foreach (string item in processList)
            {
                e.ComboBox.Items.Add(new FilterItem(item, item));
            }
        }

        #region EventHandlers

        /// <summary>
        /// If the column indexer yields null for GridColumnName, the update methods return without
        /// changing anything.
        /// </summary>
        private void FilterValueChanged(FilterFieldAdapter sender)
        {
            GridColumn col = this.ResultsGridView.Columns[sender.Field.GridColumnName];
            this.UpdateFilterHelper(sender, sender.FilterControl, col, true);
        }

        private void OnClearFilterClicked(object sender, System.EventArgs e)
        {
            foreach (FilterFieldAdapter adapter in this._fieldAdapters.Values)
            {
                adapter.ClearFilter();
            }
            // Dropping the whole active criteria also removes filters chosen from the column
            // popups, not only the panel's filters.
            this.ResultsGridView.ActiveFilterCriteria = null;
            FireClearFiltersClicked();
        }

        /// <summary>
        /// The grid calls this for each data row; leaving e.Handled false keeps the grid's own
        /// result, while Handled true with Visible false hides the row.
        /// </summary>
        private void OnCustomRowFilter(object sender, RowFilterEventArgs e)
        {
            if ((customFilters == null) || customFilters.Count == 0)
            {
                return;
            }

            bool shouldFireLogic = false;
            foreach (var item in customFilters)
            {
                // A row that is not a Listing is left to the grid's own filtering.
                Listing listing = GetListingFromSender(sender, e);
                if (listing == null)
                {
                    return;
                }

                ListItemSet checkList = null;
                if (item.FilterField == CustomRowFilterField.Category)
                {
                    checkList = listing.Categories;
                }
                else if (item.FilterField == CustomRowFilterField.Catalog)
                {
                    checkList = listing.Catalogs;
                }

                // The first matching rule keeps the row; with an uncategorized rule and a key
                // rule, a listing with no categories passes on the uncategorized check alone.
                if (item.FilterType == CustomRowFilterType.UnCategorized)
                {
                    if (checkList.Count == 0)
                    {
                        shouldFireLogic = true;
                        break;
                    }
                }
                else if (item.FilterType == CustomRowFilterType.SpecificValue)
                {
                    if (DoesLookupListContainFilterKey(checkList, item.CustomFilterKeys))
                    {
                        shouldFireLogic = true;
                        break;
                    }
                }
            }

            if (!shouldFireLogic)
            {
                e.Handled = true;
                e.Visible = false;
            }
        }

        private Listing GetListingFromSender(object sender, RowFilterEventArgs e)
        {
            var gridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            // The view's DataSource must be a ThreadSafeBindingSource, and e.ListSourceRow indexes
            // the source list, not the visible row order.
            var extendedDataTable = gridView.DataSource as ThreadSafeBindingSource;
            XPObject theObject = extendedDataTable[e.ListSourceRow] as XPObject;
            return theObject as Listing;
        }

        /// <summary>
        /// Returns true as soon as any item's Oid is a filter key; an empty list gives false.
        /// </summary>
        private bool DoesLookupListContainFilterKey(ListItemSet checkList, Dictionary<int, LookupListItem> customFilterKeys)
        {
            foreach (HashableXpoObjectWrapper<LookupListItem> item in checkList)
            {
                if (customFilterKeys.ContainsKey(item.Item.Oid))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Only columns whose Tag holds a MetaField are handled; the subclass hook runs first, and
        /// if it returns true, the popup keeps only the grid's own entries.
        /// </summary>
        private void OnShowFilterPopupListBox(object sender, FilterPopupListBoxEventArgs e)
        {
            if ((e.Column.Tag == null) || !(e.Column.Tag is MetaField))
            {
                return;
            }

            MetaField field = e.Column.Tag as MetaField;

            bool shouldHandleEvent = ShowFilterPopupListBox(sender, e);
            if (shouldHandleEvent)
            {
                return;
            }
            else if (field.FieldType == MetaFieldTypes.DateTime)
            {
                e.ComboBox.Items.Add("-");
                // Each entry carries a ready criteria from getFilterString as its value and takes
                // its caption from ItemTypeString.
                for (ResultsGrid.ItemTypeEnum item = ResultsGrid.ItemTypeEnum.itPastHour; item <= ResultsGrid.ItemTypeEnum.itLastYear; item++)
                {
                    ColumnFilterInfo columnFilterInfo = new ColumnFilterInfo(ColumnFilterType.Custom, null, getFilterString(e.Column.FieldName, item));
                    e.ComboBox.Items.Add(new FilterItem(ItemTypeString[(int)item], columnFilterInfo));
                }
            }
            else if (field.FieldType == MetaFieldTypes.Lookup)
            {
                // The popup list is resolved from the application's lists by the field's lookup
                // type code.
                ProcessFilterLookupListDropdown(e, HomeBaseApp.Model.Lists.getListTypeByBelravelCode(field.LookupTypeBelravelCode));
            }
        }

        /// <summary>
        /// Return true to stop the base class from adding its date or lookup entries to the popup.
        /// </summary>
        protected abstract bool ShowFilterPopupListBox(object sender, FilterPopupListBoxEventArgs e);
        #endregion
    }
}
