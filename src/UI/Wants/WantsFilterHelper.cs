/*
 * Supplies extra entries for the column filter dropdowns of the wants grid, adding presets for two
 * kinds of column to the generic filter helper. ShowFilterPopupListBox receives the popup's combo
 * box and column in its event args. It appends items for the BelravelInclude column or for the
 * MfgYearMin and MfgYearMax columns, and returns whether it handled the column. Each year preset
 * is a ColumnFilterInfo built from an inclusive range expression on the column's own field name,
 * so the same list serves both year columns.
 */
using System;
using System.Windows.Forms;

using Common.Logging;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Xpo;

using HomeBase.UI.Filter;
using HomeBase.UI.MetaModel;
using HomeBase.Utilities;  // must be last to avoid conflict on "File"

//////////////////////////////////////////////////////////////////////////////////////

namespace HomeBase.UI.Wants
{
    /// <summary>
    /// Adds no state of its own; the grid and filter control given to the constructor go straight
    /// to the base class.
    /// </summary>
    public class WantsFilterHelper : FilterHelper
    {
        //==================================================================================================
        public WantsFilterHelper(ResultsGrid resultsGrid, IFilterControl filterControl)
            :
            base(resultsGrid, filterControl)
        {
        }
        //==================================================================================================

        #region Filter popup

        //==================================================================================================
        protected override bool ShowFilterPopupListBox(object sender, FilterPopupListBoxEventArgs e)
        {
            // Assumes the column is one this method handles; only the final else branch clears
            // this.
            bool handled = true;

            // This match ignores case, while the year-column matches below use StringEval.IsEqual,
            // so field-name casing matters there but not here.
            if (StringEval.IsEqualNoCase(e.Column.FieldName, "BelravelInclude"))
            {
                // A plain "-" string entry goes ahead of the custom items; the year list uses the
                // same marker again further down.
                e.ComboBox.Items.Add("-");
                // The filter values are 1 for include and 0 for exclude, so the BelravelInclude column
                // has to hold values that compare to those numbers.
                e.ComboBox.Items.Add(new DevExpress.XtraGrid.Views.Grid.FilterItem(ResourceFiles.UserInterface.WantFilter_FilterMenu_IncludeOnSoltebex, 1));
                e.ComboBox.Items.Add(new DevExpress.XtraGrid.Views.Grid.FilterItem(ResourceFiles.UserInterface.WantFilter_FilterMenu_ExcludeFromSoltebex, 0));
            }
            else if (StringEval.IsEqual(e.Column.FieldName, "MfgYearMin") || StringEval.IsEqual(e.Column.FieldName, "MfgYearMax"))
            {
                e.ComboBox.Items.Add("-");
                // One variable is reused for every preset, but each assignment creates a new
                // ColumnFilterInfo before it is wrapped, so no two items share one.
                ColumnFilterInfo cfi;

                // The upper bound is read from DateTime.Today each time the popup opens, so this
                // preset widens as the calendar year changes. Bounds are inclusive on both ends;
                // for MfgYearMin the next preset produces the text [MfgYearMin] >= 1990 AND
                // [MfgYearMin] <= 1999.
                cfi = new ColumnFilterInfo(ColumnFilterType.Value, null, String.Format("[{0}] >= {1} AND [{0}] <= {2}", e.Column.FieldName, 2000, DateTime.Today.Year));
                e.ComboBox.Items.Add(new FilterItem(ResourceFiles.UserInterface.WantFilter_FilterMenu_2000ToCurrent, cfi));

                cfi = new ColumnFilterInfo(ColumnFilterType.Value, null, String.Format("[{0}] >= {1} AND [{0}] <= {2}", e.Column.FieldName, 1990, 1999));
                e.ComboBox.Items.Add(new FilterItem(ResourceFiles.UserInterface.WantFilter_FilterMenu_1990To1999, cfi));

                cfi = new ColumnFilterInfo(ColumnFilterType.Value, null, String.Format("[{0}] >= {1} AND [{0}] <= {2}", e.Column.FieldName, 1980, 1989));
                e.ComboBox.Items.Add(new FilterItem(ResourceFiles.UserInterface.WantFilter_FilterMenu_1980To1989, cfi));

                cfi = new ColumnFilterInfo(ColumnFilterType.Value, null, String.Format("[{0}] >= {1} AND [{0}] <= {2}", e.Column.FieldName, 1970, 1979));
                e.ComboBox.Items.Add(new FilterItem(ResourceFiles.UserInterface.WantFilter_FilterMenu_1970To1979, cfi));

                cfi = new ColumnFilterInfo(ColumnFilterType.Value, null, String.Format("[{0}] >= {1} AND [{0}] <= {2}", e.Column.FieldName, 1960, 1969));
                e.ComboBox.Items.Add(new FilterItem(ResourceFiles.UserInterface.WantFilter_FilterMenu_1960To1969, cfi));

                cfi = new ColumnFilterInfo(ColumnFilterType.Value, null, String.Format("[{0}] >= {1} AND [{0}] <= {2}", e.Column.FieldName, 1950, 1959));
                e.ComboBox.Items.Add(new FilterItem(ResourceFiles.UserInterface.WantFilter_FilterMenu_1950To1959, cfi));

                cfi = new ColumnFilterInfo(ColumnFilterType.Value, null, String.Format("[{0}] >= {1} AND [{0}] <= {2}", e.Column.FieldName, 1940, 1949));
                e.ComboBox.Items.Add(new FilterItem(ResourceFiles.UserInterface.WantFilter_FilterMenu_1940To1949, cfi));

                cfi = new ColumnFilterInfo(ColumnFilterType.Value, null, String.Format("[{0}] >= {1} AND [{0}] <= {2}", e.Column.FieldName, 1930, 1939));
                e.ComboBox.Items.Add(new FilterItem(ResourceFiles.UserInterface.WantFilter_FilterMenu_1930To1939, cfi));

                cfi = new ColumnFilterInfo(ColumnFilterType.Value, null, String.Format("[{0}] >= {1} AND [{0}] <= {2}", e.Column.FieldName, 1920, 1929));
                e.ComboBox.Items.Add(new FilterItem(ResourceFiles.UserInterface.WantFilter_FilterMenu_1920To1929, cfi));

                // Unlike the ten-year presets above it, this one covers twenty years.
                cfi = new ColumnFilterInfo(ColumnFilterType.Value, null, String.Format("[{0}] >= {1} AND [{0}] <= {2}", e.Column.FieldName, 1900, 1919));
                e.ComboBox.Items.Add(new FilterItem(ResourceFiles.UserInterface.WantFilter_FilterMenu_1900To1919, cfi));

                // A second "-" entry, dividing the twentieth-century presets from the century-long
                // ones that follow.
                e.ComboBox.Items.Add("-");

                cfi = new ColumnFilterInfo(ColumnFilterType.Value, null, String.Format("[{0}] >= {1} AND [{0}] <= {2}", e.Column.FieldName, 1800, 1899));
                e.ComboBox.Items.Add(new FilterItem(ResourceFiles.UserInterface.WantFilter_FilterMenu_1800To1899, cfi));

                cfi = new ColumnFilterInfo(ColumnFilterType.Value, null, String.Format("[{0}] >= {1} AND [{0}] <= {2}", e.Column.FieldName, 1700, 1799));
                e.ComboBox.Items.Add(new FilterItem(ResourceFiles.UserInterface.WantFilter_FilterMenu_1700To1799, cfi));

                // A lower bound of 0 makes this the catch-all for every non-negative year up to
                // 1699.
                cfi = new ColumnFilterInfo(ColumnFilterType.Value, null, String.Format("[{0}] >= {1} AND [{0}] <= {2}", e.Column.FieldName, 0, 1699));
                e.ComboBox.Items.Add(new FilterItem(ResourceFiles.UserInterface.WantFilter_FilterMenu_1699AndEarlier, cfi));
            }
            else
            {
                // Any other column gets no items here, and the method reports false.
                handled = false;
            }

            return handled;
        }
        //==================================================================================================

        #endregion Filter popup
    }
}
