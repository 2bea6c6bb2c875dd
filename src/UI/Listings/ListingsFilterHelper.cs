/*
 * Adds listing-specific entries to a grid column's filter popup list. For four known field names
 * it appends fixed choices whose values are plain numbers, localized strings or custom range
 * conditions written as filter text. ShowFilterPopupListBox picks the branch from the column's
 * field name. It then hands the popup's combo box to a static helper, or fills it inline for
 * Quantity. Every branch adds a "-" item before its filter entries, and the returned flag is true
 * only when one of those four columns matched.
 */
using System;
using System.Windows.Forms;

using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.DB.Exceptions;
using DevExpress.Data.Filtering;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using HomeBase.UI.Filter;
using HomeBase.DataModel.Xpo;
using HomeBase.UI.MetaModel;
using HomeBase.Utilities;

namespace HomeBase.UI.Listings
{
    /// <summary>
    /// Specializes FilterHelper for the listings grid; the constructor only passes the grid and
    /// filter control on to the base class.
    /// </summary>
    public class ListingsFilterHelper : FilterHelper
    {
        public ListingsFilterHelper(ResultsGrid resultsGrid, IFilterControl filterControl)
            : base(resultsGrid, filterControl)
        {
        }

        /// <summary>
        /// Picks a branch by e.Column.FieldName: only BelravelInclude is compared with the NoCase
        /// variant, and the other three names use StringEval.IsEqual.
        /// </summary>
        protected override bool ShowFilterPopupListBox(object sender, FilterPopupListBoxEventArgs e)
        {
            bool explicitlyHandled = true;

            if (StringEval.IsEqualNoCase(e.Column.FieldName, "BelravelInclude")) {
                AddBelravelIncludeExcludeFilters(e);
            }
            else if (StringEval.IsEqual(e.Column.FieldName, "MfgYear")) {
                AddManufactoringYearFilters(e);
            }
            else if (StringEval.IsEqual(e.Column.FieldName, "Quantity")) {
                // Quantity offers three choices: the plain values 0 and 1, and a custom condition
                // for anything above one. For the field Quantity, the text built below is
                // "[Quantity] > 1".
                e.ComboBox.Items.Add("-");
                e.ComboBox.Items.Add(new FilterItem(ResourceFiles.UserInterface.Listings_Filter_None, 0));
                e.ComboBox.Items.Add(new FilterItem(ResourceFiles.UserInterface.Listings_Filter_One, 1));

                ColumnFilterInfo cfi = new ColumnFilterInfo(DevExpress.XtraGrid.Columns.ColumnFilterType.Custom, null,
                    String.Format("[{0}] > {1}",
                        new object[] { e.Column.FieldName, 1 }));

                e.ComboBox.Items.Add(new FilterItem(ResourceFiles.UserInterface.Listings_Filter_MoreThanOne, cfi));
            }
            else if (StringEval.IsEqual(e.Column.FieldName, "QuantityStatus")) {
                AddQuantityFilters(e);
            }
            else
            {
                // No entries are added for any other column, and false is returned.
                explicitlyHandled = false;
            }

            return explicitlyHandled;
        }
        
        /// <summary>
        /// Builds a range condition on one field that includes both ends; {0} appears twice so the
        /// field name is repeated. For example, (1990, 1999, "MfgYear") gives "[MfgYear] &gt;= 1990
        /// AND [MfgYear] &lt;= 1999".
        /// </summary>
        private static ColumnFilterInfo CreateYearRangeFilter(int startYear, int endYear, string fieldName) {
            string filter = string.Format("[{0}] >= {1} AND [{0}] <= {2}", new object[] { fieldName, startYear, endYear });
            return new ColumnFilterInfo(ColumnFilterType.Custom, null, filter);
        }

        /// <summary>
        /// Include maps to the value 1 and exclude maps to 0.
        /// </summary>
        private static void AddBelravelIncludeExcludeFilters(FilterPopupListBoxEventArgs e) {
            e.ComboBox.Items.Add("-");
            e.ComboBox.Items.Add(new FilterItem(ResourceFiles.UserInterface.WantFilter_FilterMenu_IncludeOnSoltebex, 1));
            e.ComboBox.Items.Add(new FilterItem(ResourceFiles.UserInterface.WantFilter_FilterMenu_ExcludeFromSoltebex, 0));
        }

        /// <summary>
        /// Lists year ranges newest first: decades from the 2000s-to-now entry down to the 1920s,
        /// then 1900 to 1919 as one twenty-year span. A second "-" item follows, then whole
        /// centuries, then everything up to 1699.
        /// </summary>
        private static void AddManufactoringYearFilters(FilterPopupListBoxEventArgs e) {
            e.ComboBox.Items.Add("-");

            // The upper bound is read from DateTime.Today each time the popup is built, so a
            // current year Y gives the range 2000 to Y, and any year after Y falls outside every
            // entry.
            ColumnFilterInfo cfi = CreateYearRangeFilter(2000, DateTime.Today.Year, e.Column.FieldName);
            e.ComboBox.Items.Add(new FilterItem(ResourceFiles.UserInterface.WantFilter_FilterMenu_2000ToCurrent, cfi));

            cfi = CreateYearRangeFilter(1990, 1999, e.Column.FieldName);
            e.ComboBox.Items.Add(new FilterItem(ResourceFiles.UserInterface.WantFilter_FilterMenu_1990To1999, cfi));

            cfi = CreateYearRangeFilter(1980, 1989, e.Column.FieldName);
            e.ComboBox.Items.Add(new FilterItem(ResourceFiles.UserInterface.WantFilter_FilterMenu_1980To1989, cfi));

            cfi = CreateYearRangeFilter(1970, 1979, e.Column.FieldName);
            e.ComboBox.Items.Add(new FilterItem(ResourceFiles.UserInterface.WantFilter_FilterMenu_1970To1979, cfi));

            cfi = CreateYearRangeFilter(1960, 1969, e.Column.FieldName);
            e.ComboBox.Items.Add(new FilterItem(ResourceFiles.UserInterface.WantFilter_FilterMenu_1960To1969, cfi));

            cfi = CreateYearRangeFilter(1950, 1959, e.Column.FieldName);
            e.ComboBox.Items.Add(new FilterItem(ResourceFiles.UserInterface.WantFilter_FilterMenu_1950To1959, cfi));

            cfi = CreateYearRangeFilter(1940, 1949, e.Column.FieldName);
            e.ComboBox.Items.Add(new FilterItem(ResourceFiles.UserInterface.WantFilter_FilterMenu_1940To1949, cfi));

            cfi = CreateYearRangeFilter(1930, 1939, e.Column.FieldName);
            e.ComboBox.Items.Add(new FilterItem(ResourceFiles.UserInterface.WantFilter_FilterMenu_1930To1939, cfi));

            cfi = CreateYearRangeFilter(1920, 1929, e.Column.FieldName);
            e.ComboBox.Items.Add(new FilterItem(ResourceFiles.UserInterface.WantFilter_FilterMenu_1920To1929, cfi));

            cfi = CreateYearRangeFilter(1900, 1919, e.Column.FieldName);
            e.ComboBox.Items.Add(new FilterItem(ResourceFiles.UserInterface.WantFilter_FilterMenu_1900To1919, cfi));

            e.ComboBox.Items.Add("-");

            cfi = CreateYearRangeFilter(1800, 1899, e.Column.FieldName);
            e.ComboBox.Items.Add(new FilterItem(ResourceFiles.UserInterface.WantFilter_FilterMenu_1800To1899, cfi));

            cfi = CreateYearRangeFilter(1700, 1799, e.Column.FieldName);
            e.ComboBox.Items.Add(new FilterItem(ResourceFiles.UserInterface.WantFilter_FilterMenu_1700To1799, cfi));

            // Starting at 0, the last range covers years 0 to 1699, so negative years match no
            // entry.
            cfi = CreateYearRangeFilter(0, 1699, e.Column.FieldName);
            e.ComboBox.Items.Add(new FilterItem(ResourceFiles.UserInterface.WantFilter_FilterMenu_1699AndEarlier, cfi));
        }

        /// <summary>
        /// Entries for the QuantityStatus column, where each FilterItem's value is the same
        /// localized text as its caption, so a match depends on the column holding exactly those
        /// localized strings.
        /// </summary>
        private static void AddQuantityFilters(FilterPopupListBoxEventArgs e) {
            e.ComboBox.Items.Add("-");
            e.ComboBox.Items.Add(new FilterItem(ResourceFiles.UserInterface.Listings_ForSale, ResourceFiles.UserInterface.Listings_ForSale));
            e.ComboBox.Items.Add(new FilterItem(ResourceFiles.UserInterface.Listings_SoldOut, ResourceFiles.UserInterface.Listings_SoldOut));
        }
  }
}
