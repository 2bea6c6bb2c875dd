/*
 * Gives invoice grids the base filter behaviour and turns off the filter popup list box by always
 * answering false when the base asks whether to show it.
 */
using HomeBase.UI.Filter;
using HomeBase.UI.MetaModel;
using DevExpress.XtraGrid.Views.Grid;

namespace HomeBase.UI.Invoices
{
    /// <summary>
    /// Invoice grids use only the base popup items.
    /// </summary>
    public class InvoicesFilterHelper : FilterHelper
    {
        public InvoicesFilterHelper(ResultsGrid resultsGrid, IFilterControl filterControl)
            : base(resultsGrid, filterControl)
        {
        }

        protected override bool ShowFilterPopupListBox(
	        object sender,
	        FilterPopupListBoxEventArgs e)
        {
            return false;
        }
    }
}
