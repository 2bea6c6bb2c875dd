/*
 * Fills a checkbox list with every listing not logically deleted, refilling it on each change of
 * the search text, and on Add appends one InvoiceItemWrap per checked row to the list passed to
 * InitializeForm. InitializeForm has to run before the form is shown, since it supplies the
 * invoice, the item list and the grid to refresh.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using HomeBase.DataModel.Xpo;
using HomeBase.ResourceFiles;

namespace HomeBase.UI.Invoices
{
	/// <summary>
	/// Lets the user pick listings (search by id, title or author) and adds each picked listing
	/// as a line of the invoice, then refreshes the invoice's item grid.
	/// </summary>
	public class AddListingsToInvoiceForm : XtraForm
	{
		private readonly TextBox searchEdit;
		private readonly ListView listingsList;
		private Invoice _invoice;
		/// <summary>
		/// The caller's list of invoice lines, changed in place by OnAddClicked.
		/// </summary>
		private List<InvoiceItemWrap> _items;
		private GridControl _itemsGrid;

		public AddListingsToInvoiceForm()
		{
			Text = UserInterface.Invoices_AddToInvoice_AddListingsToInvoice;
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;
			MinimizeBox = false;
			ClientSize = new Size(640, 440);
			searchEdit = new TextBox { Name = "searchEdit", Dock = DockStyle.Top };
			searchEdit.TextChanged += (s, e) => FillList();
			listingsList = new ListView { Name = "listingsList", Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, CheckBoxes = true };
			listingsList.Columns.Add(UserInterface.Invoices_InvoiceItem_BookID, 90);
			listingsList.Columns.Add(UserInterface.Invoices_InvoiceItem_BookTitle, 280);
			listingsList.Columns.Add(UserInterface.Invoices_InvoiceItem_BookAuthor, 160);
			listingsList.Columns.Add(UserInterface.Invoices_InvoiceItem_Price, 80);
			FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
			Button cancel = new Button { Name = "cancelButton", Text = UserInterface.General_Cancel, DialogResult = DialogResult.Cancel };
			Button add = new Button { Name = "addButton", Text = UserInterface.General_Add };
			add.Click += OnAddClicked;
			buttons.Controls.AddRange(new Control[] { cancel, add });
			Controls.Add(listingsList);
			Controls.Add(searchEdit);
			Controls.Add(buttons);
			CancelButton = cancel;
		}

		public void InitializeForm(Invoice invoice, List<InvoiceItemWrap> items, GridControl itemsGrid)
		{
			_invoice = invoice;
			_items = items;
			_itemsGrid = itemsGrid;
			FillList();
		}

		private void FillList()
		{
			string search = searchEdit.Text.Trim();
			listingsList.BeginUpdate();
			listingsList.Items.Clear();
			foreach (Listing listing in HomeBaseApp.Model.Listings.GetAllItems())
			{
				// && binds tighter than ||, so deleted listings are always skipped, and with a
				// non-empty search a listing stays when its id, title or author contains the text,
				// ignoring case; e.g. "dick" keeps an author containing "Dickens".
				if (listing.LogicalDelete || search.Length > 0 && !Matches(listing.InventoryId, search) && !Matches(listing.PrimaryName, search) && !Matches(listing.PrimaryCreator, search))
				{
					continue;
				}
				// The price column uses the current culture's currency format with two decimals.
				ListViewItem row = new ListViewItem(new[] { listing.InventoryId, listing.PrimaryName, listing.PrimaryCreator, listing.Price.ToString("c2") });
				row.Tag = listing;
				listingsList.Items.Add(row);
			}
			listingsList.EndUpdate();
		}

		private static bool Matches(string value, string search)
		{
			return value != null && value.IndexOf(search, StringComparison.CurrentCultureIgnoreCase) >= 0;
		}

		/// <summary>
		/// Checked rows are read at click time, and a new search refills the list, so rows checked
		/// before it are not added. The grid is refreshed to show the new lines, and setting
		/// DialogResult closes the form.
		/// </summary>
		private void OnAddClicked(object sender, EventArgs e)
		{
			foreach (ListViewItem row in listingsList.CheckedItems)
			{
				_items.Add(new InvoiceItemWrap((Listing)row.Tag, _invoice));
			}
			if (_itemsGrid != null)
			{
				_itemsGrid.RefreshDataSource();
			}
			DialogResult = DialogResult.OK;
		}
	}
}
