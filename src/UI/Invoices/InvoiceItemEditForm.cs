/*
 * Loads one invoice line into two NumericUpDown editors through InitData and writes them back only
 * on OK, which Enter also triggers; Cancel or Escape leaves the line untouched. InitData must be
 * called before OK is pressed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using HomeBase.ResourceFiles;

namespace HomeBase.UI.Invoices
{
	/// <summary>
	/// Edits the quantity and unit price of one invoice line; OK writes them to the line.
	/// </summary>
	public class InvoiceItemEditForm : XtraForm
	{
		private readonly Label bookLabel;
		private readonly NumericUpDown quantityEdit;
		private readonly NumericUpDown priceEdit;
		private InvoiceItemWrap _item;

		public InvoiceItemEditForm()
		{
			Text = UserInterface.Invoices_InvoiceItem_EditInvoiceItem;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(380, 150);
			bookLabel = new Label { Name = "bookLabel", Location = new Point(12, 12), Size = new Size(356, 36) };
			Label quantityLabel = new Label { Text = UserInterface.Invoices_InvoiceItem_Quantity, Location = new Point(12, 58), Size = new Size(120, 20) };
			quantityEdit = new NumericUpDown { Name = "quantityEdit", Location = new Point(140, 56), Width = 100, Minimum = 1, Maximum = 100000 };
			Label priceLabel = new Label { Text = UserInterface.Invoices_InvoiceItem_UnitPrice, Location = new Point(12, 86), Size = new Size(120, 20) };
			priceEdit = new NumericUpDown { Name = "priceEdit", Location = new Point(140, 84), Width = 100, DecimalPlaces = 2, Maximum = 100000000 };
			Button ok = new Button { Name = "okButton", Text = UserInterface.General_OK, Location = new Point(212, 115), Size = new Size(75, 25) };
			ok.Click += OnOkClicked;
			Button cancel = new Button { Name = "cancelButton", Text = UserInterface.General_Cancel, DialogResult = DialogResult.Cancel, Location = new Point(293, 115), Size = new Size(75, 25) };
			Controls.AddRange(new Control[] { bookLabel, quantityLabel, quantityEdit, priceLabel, priceEdit, ok, cancel });
			AcceptButton = ok;
			CancelButton = cancel;
		}

		public void InitData(InvoiceItemWrap item)
		{
			_item = item;
			bookLabel.Text = string.Format("{0} - {1} ({2})", item.BookID, item.BookTitle, item.BookAuthor);
			// NumericUpDown rejects values outside Minimum..Maximum, so the quantity is clamped
			// into 1..100000 first: 0 becomes 1 and 250000 becomes 100000.
			quantityEdit.Value = Math.Max(quantityEdit.Minimum, Math.Min(quantityEdit.Maximum, item.Quantity));
			// A negative price is shown as 0.
			priceEdit.Value = (decimal)Math.Max(0, item.PerItemPrice);
		}

		private void OnOkClicked(object sender, EventArgs e)
		{
			// The quantity editor has no decimal places, so the cast keeps its value; the price
			// goes back as a double with at most two decimals.
			_item.Quantity = (int)quantityEdit.Value;
			_item.PerItemPrice = (double)priceEdit.Value;
			DialogResult = DialogResult.OK;
		}
	}
}
