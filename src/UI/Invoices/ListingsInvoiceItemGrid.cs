/*
 * Shows listings in a results grid and turns two user actions into one AddListingsToInvoiceClicked
 * event: choosing the add-to-invoice item on a row's context menu, or double-clicking a row. Both
 * paths raise the same private delegate with the grid itself as sender, so subscribers cannot tell
 * which action was used.
 */
using System;
using DevExpress.XtraGrid.Views.Grid;
using HomeBase.UI.MetaModel;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;
using System.Windows.Forms;
using HomeBase.DataModel.Xpo;
using DevExpress.Xpo;

namespace HomeBase.UI.Invoices
{
    public class ListingsInvoiceItemGrid : ResultsGrid
    {
        /// <summary>
        /// Backing delegate for AddListingsToInvoiceClicked. It stays null until a handler
        /// subscribes, which is why each raise checks it first.
        /// </summary>
        private EventHandler _addListingsToInvoiceClicked;

        public void Initialize()
        {
            InitializeGrid(ResultsGrid.ViewableTypes.Listing);
        }

        
        public event EventHandler AddListingsToInvoiceClicked
        {
            add { _addListingsToInvoiceClicked += value; }
            remove { _addListingsToInvoiceClicked -= value; }
        }


        /// <summary>
        /// Row menus get a fresh add-to-invoice item each time they open. Column menus keep the
        /// base behaviour, and any other menu type is allowed without changes.
        /// </summary>
        protected override void OnShowGridMenu(object sender, DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs e) 
        {
            if (e.MenuType == GridMenuType.Row)
            {
                DevExpress.Utils.Menu.DXMenuItem menuItem = new DevExpress.Utils.Menu.DXMenuItem(ResourceFiles.UserInterface.Invoices_AddToInvoiceGrid_AddToInvoice);
                menuItem.Click+=new EventHandler(OnAddListingToInvoiceClicked);

                e.Menu.Items.Add(menuItem);

                e.Allow = true;
            }
            else if(e.MenuType == GridMenuType.Column)
            {
                base.OnShowGridMenu (sender, e);
            }
            else 
            {
                e.Allow = true;
            }
        }

        private void OnAddListingToInvoiceClicked(object sender, EventArgs e)
        {
            if (_addListingsToInvoiceClicked != null)
            {
                _addListingsToInvoiceClicked(this, e);
            }
        }

        protected override void OnGridDoubleClick(object sender, EventArgs e)
        {
            // Hit-tests the cursor position at the time of handling, converted to grid
            // coordinates. Double-clicks on headers, footers or empty space therefore raise
            // nothing.
            GridHitInfo hitInfo = MainGridView.CalcHitInfo(MainGridView.GridControl.PointToClient(Control.MousePosition));
            if (hitInfo.HitTest == GridHitTest.RowIndicator || hitInfo.HitTest == GridHitTest.Row || hitInfo.HitTest == GridHitTest.RowCell)
            {
                if (_addListingsToInvoiceClicked != null)
                {
                    _addListingsToInvoiceClicked(this, e);
                }
            }
        }
    }
}
