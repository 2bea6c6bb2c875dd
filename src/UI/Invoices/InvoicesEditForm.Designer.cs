using System.Windows.Forms;
using DevExpress.XtraLayout;
using HomeBase.UI.EditControls;

namespace HomeBase.UI.Invoices
{
	partial class InvoicesEditForm
	{
		/// <summary>
		/// Builds the three tabs: General (invoice, client, addresses, items grid, summary, payment
		/// and taxes in layout groups), Private Notes and Statistics.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mainTabControl = new DevExpress.XtraTab.XtraTabControl();
			this.generalTabPage = new DevExpress.XtraTab.XtraTabPage();
			this.privateNotesTabPage = new DevExpress.XtraTab.XtraTabPage();
			this.statisticsTabPage = new DevExpress.XtraTab.XtraTabPage();
			this.generalLayoutControl = new LayoutControl();
			this.statisticsLayoutControl = new LayoutControl();
			this.privateNotesGroup = new DevExpress.XtraEditors.GroupControl();
			this.privateNotesMemoEdit = new HBMemoEditControl();
			this.bindingSource1 = new HomeBase.Utilities.ThreadSafeBindingSource(this.components);
			this.gridControl1 = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.columnBookNumber = Column("BookID", 0);
			this.columnBookAuthor = Column("BookAuthor", 1);
			this.columnBookTitle = Column("BookTitle", 2);
			this.columnPricePerListing = Column("PerItemPrice", 3);
			this.columnListingCount = Column("Quantity", 4);
			this.columnTotalPrice = Column("TotalCost", 5);

			// editors
			this.invoiceIdEdit = new HBTextEditControl();
			this.invoiceDateEdit = new HBDateEditControl();
			this.salespersonDropDown = new HBListItemDropDownControl();
			this.clientLookupEdit = new HBClientLookupEditControl();
			this.billToAddress1Edit = new HBTextEditControl();
			this.billToAddress2Edit = new HBTextEditControl();
			this.billToAddress3Edit = new HBTextEditControl();
			this.billToCityEdit = new HBTextEditControl();
			this.billToStateEdit = new HBTextEditControl();
			this.billToPostalEdit = new HBTextEditControl();
			this.billToCountryDropDown = new HBListItemDropDownControl();
			this.shipToAddress1Edit = new HBTextEditControl();
			this.shipToAddress2Edit = new HBTextEditControl();
			this.shipToAddress3Edit = new HBTextEditControl();
			this.shipToCityEdit = new HBTextEditControl();
			this.shipToStateEdit = new HBTextEditControl();
			this.shipToPostalEdit = new HBTextEditControl();
			this.shipToCountryDropDown = new HBLookupDropDownControl();
			this.invoiceListingsSubTotalEdit = new HBNumericEditControl();
			this.invoiceDiscountEdit = new HBNumericEditControl();
			this.invoiceSubTotalEdit = new HBNumericEditControl();
			this.invoiceShippingTotalEdit = new HBNumericEditControl();
			this.taxesTotalEdit = new HBNumericEditControl();
			this.invoiceTotalEdit = new HBNumericEditControl();
			this.paymentMethodDropDown = new HBListItemDropDownControl();
			this.taxesIncludedCheckEdit = new HBCheckEditControl();
			this.tax1Edit = new HBNumericEditControl();
			this.tax2Edit = new HBNumericEditControl();
			this.tax3Edit = new HBNumericEditControl();
			this.tax1ExemptEdit = new HBTextEditControl();
			this.tax2ExemptEdit = new HBTextEditControl();
			this.tax3ExemptEdit = new HBTextEditControl();
			this.tax1IncludedCheck = new DevExpress.XtraEditors.CheckEdit();
			this.tax2IncludedCheck = new DevExpress.XtraEditors.CheckEdit();
			this.tax3IncludedCheck = new DevExpress.XtraEditors.CheckEdit();
			this.trackAddedEdit = new HBTextEditControl();
			this.trackAddedByUserEdit = new HBTextEditControl();
			this.trackUpdatedEdit = new HBTextEditControl();
			this.trackUpdatedByUserEdit = new HBTextEditControl();
			this.addClientButton = Button("addClientButton", this.OnAddClientClicked);
			this.clearClientBtn = Button("clearClientBtn", this.OnClearClientClicked);
			this.copyBillingAddressBtn = Button("copyBillingAddressBtn", this.CopyBillingAddressToShippingClicked);
			this.addInvoiceItemBtn = Button("addInvoiceItemBtn", this.OnAddInvoiceItemsClicked);
			this.editInvoiceItemBtn = Button("editInvoiceItemBtn", this.OnEditInvoiceItemClicked);
			this.removeInvoiceItemBtn = Button("removeInvoiceItemBtn", this.OnRemoveInvoiceItemsClicked);

			// general tab layout
			this.layoutControlItem5 = Item("layoutControlItem5", this.invoiceIdEdit, this.generalLayoutControl);
			this.layoutControlItem6 = Item("layoutControlItem6", this.invoiceDateEdit, this.generalLayoutControl);
			this.layoutControlItem33 = Item("layoutControlItem33", this.salespersonDropDown, this.generalLayoutControl);
			this.layoutControlItem8 = Item("layoutControlItem8", this.clientLookupEdit, this.generalLayoutControl);
			this.layoutControlItem27 = Item("layoutControlItem27", this.addClientButton, this.generalLayoutControl);
			this.layoutControlItem28 = Item("layoutControlItem28", this.clearClientBtn, this.generalLayoutControl);
			this.layoutControlItem9 = Item("layoutControlItem9", this.billToAddress1Edit, this.generalLayoutControl);
			this.layoutControlItem11 = Item("layoutControlItem11", this.billToAddress2Edit, this.generalLayoutControl);
			this.layoutControlItem12 = Item("layoutControlItem12", this.billToAddress3Edit, this.generalLayoutControl);
			this.layoutControlItem14 = Item("layoutControlItem14", this.billToCityEdit, this.generalLayoutControl);
			this.layoutControlItem13 = Item("layoutControlItem13", this.billToStateEdit, this.generalLayoutControl);
			this.layoutControlItem7 = Item("layoutControlItem7", this.billToPostalEdit, this.generalLayoutControl);
			this.layoutControlItem18 = Item("layoutControlItem18", this.billToCountryDropDown, this.generalLayoutControl);
			this.layoutControlItem37 = Item("layoutControlItem37", this.copyBillingAddressBtn, this.generalLayoutControl);
			this.layoutControlItem30 = Item("layoutControlItem30", this.shipToAddress1Edit, this.generalLayoutControl);
			this.layoutControlItem31 = Item("layoutControlItem31", this.shipToAddress2Edit, this.generalLayoutControl);
			this.layoutControlItem10 = Item("layoutControlItem10", this.shipToAddress3Edit, this.generalLayoutControl);
			this.layoutControlItem20 = Item("layoutControlItem20", this.shipToCityEdit, this.generalLayoutControl);
			this.layoutControlItem29 = Item("layoutControlItem29", this.shipToStateEdit, this.generalLayoutControl);
			this.layoutControlItem32 = Item("layoutControlItem32", this.shipToPostalEdit, this.generalLayoutControl);
			this.layoutControlItem34 = Item("layoutControlItem34", this.shipToCountryDropDown, this.generalLayoutControl);
			this.layoutControlItem15 = Item("layoutControlItem15", this.gridControl1, this.generalLayoutControl);
			this.layoutControlItem16 = Item("layoutControlItem16", this.addInvoiceItemBtn, this.generalLayoutControl);
			this.layoutControlItem36 = Item("layoutControlItem36", this.editInvoiceItemBtn, this.generalLayoutControl);
			this.layoutControlItem17 = Item("layoutControlItem17", this.removeInvoiceItemBtn, this.generalLayoutControl);
			this.layoutControlItem21 = Item("layoutControlItem21", this.invoiceListingsSubTotalEdit, this.generalLayoutControl);
			this.layoutControlItem22 = Item("layoutControlItem22", this.invoiceDiscountEdit, this.generalLayoutControl);
			this.layoutControlItem23 = Item("layoutControlItem23", this.invoiceSubTotalEdit, this.generalLayoutControl);
			this.layoutControlItem24 = Item("layoutControlItem24", this.invoiceShippingTotalEdit, this.generalLayoutControl);
			this.layoutControlItem25 = Item("layoutControlItem25", this.taxesTotalEdit, this.generalLayoutControl);
			this.layoutControlItem26 = Item("layoutControlItem26", this.invoiceTotalEdit, this.generalLayoutControl);
			this.layoutControlItem19 = Item("layoutControlItem19", this.paymentMethodDropDown, this.generalLayoutControl);
			this.layoutControlItem35 = Item("layoutControlItem35", this.taxesIncludedCheckEdit, this.generalLayoutControl);
			this.tax1CheckLayoutControl = Item("tax1CheckLayoutControl", this.tax1IncludedCheck, this.generalLayoutControl);
			this.tax1EditLayoutControl = Item("tax1EditLayoutControl", this.tax1Edit, this.generalLayoutControl);
			this.tax1ExemptLayoutControl = Item("tax1ExemptLayoutControl", this.tax1ExemptEdit, this.generalLayoutControl);
			this.tax2CheckLayoutControl = Item("tax2CheckLayoutControl", this.tax2IncludedCheck, this.generalLayoutControl);
			this.tax2EditLayoutControl = Item("tax2EditLayoutControl", this.tax2Edit, this.generalLayoutControl);
			this.tax2ExemptLayoutControl = Item("tax2ExemptLayoutControl", this.tax2ExemptEdit, this.generalLayoutControl);
			this.tax3CheckLayoutControl = Item("tax3CheckLayoutControl", this.tax3IncludedCheck, this.generalLayoutControl);
			this.tax3EditLayoutControl = Item("tax3EditLayoutControl", this.tax3Edit, this.generalLayoutControl);
			this.tax3ExemptLayoutControl = Item("tax3ExemptLayoutControl", this.tax3ExemptEdit, this.generalLayoutControl);
			this.emptySpaceItem1 = Space("emptySpaceItem1");
			this.emptySpaceItem2 = Space("emptySpaceItem2");
			this.emptySpaceItem3 = Space("emptySpaceItem3");
			this.emptySpaceItem4 = Space("emptySpaceItem4");
			this.emptySpaceItem5 = Space("emptySpaceItem5");
			this.emptySpaceItem6 = Space("emptySpaceItem6");
			this.emptySpaceItem7 = Space("emptySpaceItem7");
			this.emptySpaceItem8 = Space("emptySpaceItem8");
			this.emptySpaceItem9 = Space("emptySpaceItem9");
			this.layoutControlGroup3 = Group("layoutControlGroup3", "Invoice", this.layoutControlItem5, this.layoutControlItem6, this.layoutControlItem33);
			this.layoutControlGroup5 = Group("layoutControlGroup5", "Customer", this.layoutControlItem8, this.layoutControlItem27, this.layoutControlItem28, this.emptySpaceItem6);
			this.layoutControlGroup9 = Group("layoutControlGroup9", "Billing Address", this.layoutControlItem9, this.layoutControlItem11, this.layoutControlItem12,
				this.layoutControlItem14, this.layoutControlItem13, this.layoutControlItem7, this.layoutControlItem18);
			this.layoutControlGroup10 = Group("layoutControlGroup10", "Shipping Address", this.layoutControlItem37, this.emptySpaceItem7, this.layoutControlItem30,
				this.layoutControlItem31, this.layoutControlItem10, this.layoutControlItem20, this.layoutControlItem29, this.layoutControlItem32, this.layoutControlItem34, this.emptySpaceItem9);
			this.layoutControlGroup6 = Group("layoutControlGroup6", "Invoice Items", this.layoutControlItem15, this.layoutControlItem16, this.layoutControlItem36,
				this.layoutControlItem17, this.emptySpaceItem1, this.emptySpaceItem5);
			this.layoutControlGroup7 = Group("layoutControlGroup7", "Summary", this.layoutControlItem21, this.layoutControlItem22, this.layoutControlItem23,
				this.layoutControlItem24, this.layoutControlItem25, this.layoutControlItem26, this.emptySpaceItem2, this.emptySpaceItem3);
			this.layoutControlGroup8 = Group("layoutControlGroup8", "Payment", this.layoutControlItem19, this.layoutControlItem35, this.emptySpaceItem8);
			this.taxLayoutControlGroup = Group("taxLayoutControlGroup", "Taxes", this.tax1CheckLayoutControl, this.tax1EditLayoutControl, this.tax1ExemptLayoutControl,
				this.tax2CheckLayoutControl, this.tax2EditLayoutControl, this.tax2ExemptLayoutControl, this.tax3CheckLayoutControl, this.tax3EditLayoutControl,
				this.tax3ExemptLayoutControl, this.emptySpaceItem4);
			this.layoutControlGroup4 = Group("layoutControlGroup4", "", this.layoutControlGroup3, this.layoutControlGroup5, this.layoutControlGroup9, this.layoutControlGroup10);
			this.layoutControlGroup11 = Group("layoutControlGroup11", "", this.layoutControlGroup7, this.layoutControlGroup8, this.taxLayoutControlGroup);
			this.layoutControlGroup4.GroupBordersVisible = false;
			this.layoutControlGroup11.GroupBordersVisible = false;
			this.layoutControlGroup2 = Group("layoutControlGroup2", "Root", this.layoutControlGroup4, this.layoutControlGroup6, this.layoutControlGroup11);
			this.layoutControlGroup2.TextVisible = false;
			this.layoutControlGroup2.GroupBordersVisible = false;

			// statistics tab layout
			this.layoutControlItem1 = Item("layoutControlItem1", this.trackAddedEdit, this.statisticsLayoutControl);
			this.layoutControlItem2 = Item("layoutControlItem2", this.trackAddedByUserEdit, this.statisticsLayoutControl);
			this.layoutControlItem3 = Item("layoutControlItem3", this.trackUpdatedEdit, this.statisticsLayoutControl);
			this.layoutControlItem4 = Item("layoutControlItem4", this.trackUpdatedByUserEdit, this.statisticsLayoutControl);
			this.layoutControlGroup1 = Group("layoutControlGroup1", "Root", this.layoutControlItem1, this.layoutControlItem2, this.layoutControlItem3, this.layoutControlItem4);
			this.layoutControlGroup1.TextVisible = false;
			this.layoutControlGroup1.GroupBordersVisible = false;

			this.mainTabControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// gridControl1
			// 
			this.gridControl1.MainView = this.gridView1;
			this.gridControl1.Name = "gridControl1";
			this.gridControl1.Size = new System.Drawing.Size(600, 160);
			this.gridControl1.DoubleClick += new System.EventHandler(this.OnGridDoubleClick);
			this.gridView1.GridControl = this.gridControl1;
			this.gridView1.Name = "gridView1";
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
				this.columnBookNumber, this.columnBookAuthor, this.columnBookTitle, this.columnPricePerListing, this.columnListingCount, this.columnTotalPrice});
			// 
			// tax check boxes
			// 
			this.tax1IncludedCheck.Name = "tax1IncludedCheck";
			this.tax1IncludedCheck.Properties.Caption = "Tax 1";
			this.tax1IncludedCheck.CheckedChanged += new System.EventHandler(this.OnTaxIncludedChecked);
			this.tax2IncludedCheck.Name = "tax2IncludedCheck";
			this.tax2IncludedCheck.Properties.Caption = "Tax 2";
			this.tax2IncludedCheck.CheckedChanged += new System.EventHandler(this.OnTaxIncludedChecked);
			this.tax3IncludedCheck.Name = "tax3IncludedCheck";
			this.tax3IncludedCheck.Properties.Caption = "Tax 3";
			this.tax3IncludedCheck.CheckedChanged += new System.EventHandler(this.OnTaxIncludedChecked);
			// 
			// generalLayoutControl
			// 
			this.generalLayoutControl.Name = "generalLayoutControl";
			this.generalLayoutControl.Dock = DockStyle.Fill;
			this.generalLayoutControl.AllowCustomizationMenu = false;
			this.generalLayoutControl.Root = this.layoutControlGroup2;
			// 
			// statisticsLayoutControl
			// 
			this.statisticsLayoutControl.Name = "statisticsLayoutControl";
			this.statisticsLayoutControl.Dock = DockStyle.Fill;
			this.statisticsLayoutControl.AllowCustomizationMenu = false;
			this.statisticsLayoutControl.Root = this.layoutControlGroup1;
			// 
			// privateNotes
			// 
			this.privateNotesMemoEdit.Name = "privateNotesMemoEdit";
			this.privateNotesMemoEdit.Dock = DockStyle.Fill;
			this.privateNotesGroup.Name = "privateNotesGroup";
			this.privateNotesGroup.Dock = DockStyle.Fill;
			this.privateNotesGroup.Controls.Add(this.privateNotesMemoEdit);
			// 
			// tabs
			// 
			this.generalTabPage.Name = "generalTabPage";
			this.generalTabPage.Controls.Add(this.generalLayoutControl);
			this.privateNotesTabPage.Name = "privateNotesTabPage";
			this.privateNotesTabPage.Controls.Add(this.privateNotesGroup);
			this.statisticsTabPage.Name = "statisticsTabPage";
			this.statisticsTabPage.Controls.Add(this.statisticsLayoutControl);
			this.mainTabControl.Name = "mainTabControl";
			this.mainTabControl.TabIndex = 0;
			this.mainTabControl.Dock = DockStyle.Fill;
			this.mainTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { this.generalTabPage, this.privateNotesTabPage, this.statisticsTabPage });
			this.mainTabControl.SelectedTabPage = this.generalTabPage;
			// 
			// InvoicesEditForm
			// 
			this.ClientSize = new System.Drawing.Size(900, 720);
			this.Name = "InvoicesEditForm";
			this.Controls.Add(this.mainTabControl);
			this.mainTabControl.BringToFront();
			this.mainTabControl.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Places the control on the layout control and wraps it in a caption-less layout item.
		/// </summary>
		private static LayoutControlItem Item(string name, Control control, LayoutControl owner)
		{
			owner.Controls.Add(control);
			LayoutControlItem item = new LayoutControlItem();
			item.Name = name;
			item.Control = control;
			item.TextVisible = false;
			return item;
		}

		private static EmptySpaceItem Space(string name)
		{
			EmptySpaceItem item = new EmptySpaceItem();
			item.Name = name;
			return item;
		}

		private static LayoutControlGroup Group(string name, string text, params BaseLayoutItem[] items)
		{
			LayoutControlGroup group = new LayoutControlGroup();
			group.Name = name;
			group.Text = text;
			group.Items.AddRange(items);
			return group;
		}

		private static DevExpress.XtraGrid.Columns.GridColumn Column(string fieldName, int index)
		{
			DevExpress.XtraGrid.Columns.GridColumn column = new DevExpress.XtraGrid.Columns.GridColumn();
			column.Name = "column" + fieldName;
			column.FieldName = fieldName;
			column.Visible = true;
			column.VisibleIndex = index;
			column.OptionsColumn.AllowEdit = false;
			return column;
		}

		private DevExpress.XtraEditors.SimpleButton Button(string name, System.EventHandler onClick)
		{
			DevExpress.XtraEditors.SimpleButton button = new DevExpress.XtraEditors.SimpleButton();
			button.Name = name;
			button.Click += onClick;
			return button;
		}
	}
}
