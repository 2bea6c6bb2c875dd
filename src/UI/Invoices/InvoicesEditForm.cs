/*
 * Provides the edit form for invoice records on top of a shared base edit form, which asks this
 * class for the editor control of each invoice field by name and for the helper, meta table and
 * title it needs. Invoice line items are kept as wrapper objects in one list bound to the grid;
 * that list is rebuilt from the invoice's listing links after fields are populated, and on save
 * each wrapper is saved and each queued removal is deleted. Change handlers attached in
 * CustomFormLoading keep derived values in step. Choosing a client fills the billing address, the
 * discount is clamped between zero and the book total, and a change to the subtotal, shipping
 * amount or tax-inclusion flag recomputes the taxes. When the base form signals a calculated-field
 * update, the book total is re-summed from the item totals before the tax fields are set, and
 * writing that total in turn runs the discount clamp.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Xpo;
using HomeBase.DataModel.MetaData;
using HomeBase.DataModel.Xpo;
using HomeBase.UI.EditControls;
using HomeBase.UI.MetaModel;
using HomeBase.Utilities;
using HomeBase.Events;

namespace HomeBase.UI.Invoices {
	public partial class InvoicesEditForm : BaseEditForm {

		/// <summary>
		/// Line items shown in the grid, one wrapper per invoice listing. The list instance is
		/// never replaced, only cleared and refilled, so the binding source pointed at it in
		/// CustomFormLoading stays attached to the live data.
		/// </summary>
		private readonly List<InvoiceItemWrap> _boundInvoiceItems;
		/// <summary>
		/// Item wrappers queued for deletion; they are deleted only when the record is saved, after
		/// the bound items are saved, and the queue is emptied whenever the items are rebuilt from
		/// the invoice.
		/// </summary>
		private readonly List<InvoiceItemWrap> _deletedInvoiceItems;

		/// <summary>
		/// Designer-created controls and layout items; they exist only after InitializeComponent
		/// has run in the constructor.
		/// </summary>
		private DevExpress.XtraTab.XtraTabControl mainTabControl;
		private DevExpress.XtraTab.XtraTabPage generalTabPage;
		private DevExpress.XtraLayout.LayoutControl generalLayoutControl;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
		private DevExpress.XtraTab.XtraTabPage statisticsTabPage;
		private DevExpress.XtraLayout.LayoutControl statisticsLayoutControl;
		private HBTextEditControl trackAddedEdit;
		private HBTextEditControl trackAddedByUserEdit;
		private HBTextEditControl trackUpdatedEdit;
		private HBTextEditControl trackUpdatedByUserEdit;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
		private System.ComponentModel.IContainer components = null;

		private DevExpress.XtraTab.XtraTabPage privateNotesTabPage;
		private DevExpress.XtraEditors.GroupControl privateNotesGroup;
		private HBMemoEditControl privateNotesMemoEdit;
		private HBDateEditControl invoiceDateEdit;
		private HBTextEditControl invoiceIdEdit;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
		private HBTextEditControl billToPostalEdit;
		private HBTextEditControl billToCityEdit;
		private HBNumericEditControl tax1Edit;
		private HBTextEditControl billToAddress1Edit;
		private HBClientLookupEditControl clientLookupEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
		private HBTextEditControl billToStateEdit;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup5;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup6;
		private DevExpress.XtraEditors.SimpleButton removeInvoiceItemBtn;
		private DevExpress.XtraEditors.SimpleButton addInvoiceItemBtn;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
		private HBCheckEditControl taxesIncludedCheckEdit;
		private HBListItemDropDownControl paymentMethodDropDown;
		private HBNumericEditControl invoiceTotalEdit;
		private HBNumericEditControl taxesTotalEdit;
		private HBNumericEditControl invoiceShippingTotalEdit;
		private HBNumericEditControl invoiceSubTotalEdit;
		private HBNumericEditControl invoiceDiscountEdit;
		private HBNumericEditControl invoiceListingsSubTotalEdit;
		private HBListItemDropDownControl billToCountryDropDown;
		private DevExpress.XtraEditors.SimpleButton clearClientBtn;
		private DevExpress.XtraEditors.SimpleButton addClientButton;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem27;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem28;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
		private HBTextEditControl tax3ExemptEdit;
		private HBTextEditControl tax2ExemptEdit;
		private HBNumericEditControl tax3Edit;
		private HBNumericEditControl tax2Edit;
		private HBTextEditControl tax1ExemptEdit;
		private HBListItemDropDownControl salespersonDropDown;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem33;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup8;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
		private DevExpress.XtraLayout.LayoutControlGroup taxLayoutControlGroup;
		private DevExpress.XtraLayout.LayoutControlItem tax1EditLayoutControl;
		private DevExpress.XtraLayout.LayoutControlItem tax1ExemptLayoutControl;
		private DevExpress.XtraLayout.LayoutControlItem tax2ExemptLayoutControl;
		private DevExpress.XtraLayout.LayoutControlItem tax2EditLayoutControl;
		private DevExpress.XtraLayout.LayoutControlItem tax3EditLayoutControl;
		private DevExpress.XtraLayout.LayoutControlItem tax3ExemptLayoutControl;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
		private DevExpress.XtraEditors.CheckEdit tax1IncludedCheck;
		private DevExpress.XtraLayout.LayoutControlItem tax1CheckLayoutControl;
		private DevExpress.XtraEditors.CheckEdit tax3IncludedCheck;
		private DevExpress.XtraEditors.CheckEdit tax2IncludedCheck;
		private DevExpress.XtraLayout.LayoutControlItem tax2CheckLayoutControl;
		private DevExpress.XtraLayout.LayoutControlItem tax3CheckLayoutControl;
		private ThreadSafeBindingSource bindingSource1;
		private DevExpress.XtraGrid.GridControl gridControl1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraGrid.Columns.GridColumn columnBookNumber;
		private DevExpress.XtraGrid.Columns.GridColumn columnBookAuthor;
		private DevExpress.XtraGrid.Columns.GridColumn columnBookTitle;
		private DevExpress.XtraGrid.Columns.GridColumn columnPricePerListing;
		private DevExpress.XtraGrid.Columns.GridColumn columnListingCount;
		private DevExpress.XtraGrid.Columns.GridColumn columnTotalPrice;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup9;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
		private HBTextEditControl shipToAddress1Edit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup10;
		private HBTextEditControl billToAddress3Edit;
		private HBTextEditControl billToAddress2Edit;
		private HBTextEditControl shipToCityEdit;
		private HBTextEditControl shipToAddress3Edit;
		private HBTextEditControl shipToAddress2Edit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem30;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem31;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem29;
		private HBLookupDropDownControl shipToCountryDropDown;
		private HBTextEditControl shipToStateEdit;
		private HBTextEditControl shipToPostalEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem32;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem34;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem35;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
		private DevExpress.XtraEditors.SimpleButton editInvoiceItemBtn;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem36;
		private DevExpress.XtraEditors.SimpleButton copyBillingAddressBtn;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem7;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem37;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem9;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup11;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem21;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem22;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem23;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem24;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem25;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem26;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup7;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem8;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;



		/// <summary>
		/// The controls are created by InitializeComponent, so hiding the notes label and setting
		/// localized text must come after that call.
		/// </summary>
		public InvoicesEditForm() {
			// This call is required by the Windows Form Designer.
			InitializeComponent();
			privateNotesMemoEdit.SetLabelHidden(true);
			InitializeLocalizedText();
			_boundInvoiceItems = new List<InvoiceItemWrap>();
			_deletedInvoiceItems = new List<InvoiceItemWrap>();
		}


		/// <summary>
		/// Sets every tab, group caption, button text, tooltip and grid column caption from the UI
		/// resource strings, so the designer's own texts are replaced at construction. The three
		/// item buttons and the copy-address button get a SuperTip built from a title and body
		/// string, while the client add and clear buttons get a plain ToolTip.
		/// </summary>
		private void InitializeLocalizedText() {
			generalTabPage.Text = ResourceFiles.UserInterface.Invoices_EditForm_Tab_General;
			copyBillingAddressBtn.SuperTip = TooltipUtil.CreateSuperTip(ResourceFiles.UserInterface.Invoices_EditForm_CopyFromBillingAddress_Title, ResourceFiles.UserInterface.Invoices_EditForm_CopyFromBillingAddress_Text);
			copyBillingAddressBtn.Text = ResourceFiles.UserInterface.Invoices_EditForm_CopyFromBillingAddress_Title;
			editInvoiceItemBtn.SuperTip = TooltipUtil.CreateSuperTip(ResourceFiles.UserInterface.Invoices_EditForm_EditInvoiceItem_Title, ResourceFiles.UserInterface.Invoices_EditForm_EditInvoiceItem_Text);
			editInvoiceItemBtn.Text = ResourceFiles.UserInterface.Invoices_EditForm_Edit;
			addClientButton.Text = ResourceFiles.UserInterface.General_Add;
			addClientButton.ToolTip = ResourceFiles.UserInterface.Invoices_EditForm_AddANewClient;
			clearClientBtn.Text = ResourceFiles.UserInterface.General_Clear;
			clearClientBtn.ToolTip = ResourceFiles.UserInterface.Invoices_EditForm_ClearSelectedClient;
			removeInvoiceItemBtn.SuperTip = TooltipUtil.CreateSuperTip(ResourceFiles.UserInterface.Invoices_EditForm_RemoveInvoiceItem, ResourceFiles.UserInterface.Invoices_EditForm_RemoveListingFromInvoice);
			removeInvoiceItemBtn.Text = ResourceFiles.UserInterface.General_Remove;
			addInvoiceItemBtn.SuperTip = TooltipUtil.CreateSuperTip(ResourceFiles.UserInterface.Invoices_EditForm_AddInvoiceItem, ResourceFiles.UserInterface.Invoices_EditForm_AddAListingToTheInvoice);
			addInvoiceItemBtn.Text = ResourceFiles.UserInterface.General_Add;
			layoutControlGroup3.Text = ResourceFiles.UserInterface.Invoices_EditForm_InvoiceInfo;
			layoutControlGroup5.Text = ResourceFiles.UserInterface.Invoices_EditForm_CustomerInfo;
			layoutControlGroup9.Text = ResourceFiles.UserInterface.Invoices_EditForm_BillingAddress;
			layoutControlGroup10.Text = ResourceFiles.UserInterface.Invoices_EditForm_ShippingAddress;
			layoutControlGroup6.Text = ResourceFiles.UserInterface.Invoices_EditForm_InvoiceItems;
			layoutControlGroup7.Text = ResourceFiles.UserInterface.Invoices_EditForm_InvoiceSummary;
			layoutControlGroup8.Text = ResourceFiles.UserInterface.Invoices_EditForm_PaymentInfo;
			taxLayoutControlGroup.Text = ResourceFiles.UserInterface.Invoices_EditForm_Taxes;
			privateNotesTabPage.Text = ResourceFiles.UserInterface.Invoices_EditForm_Tab_PrivateNotes;
			statisticsTabPage.Text = ResourceFiles.UserInterface.Invoices_EditForm_Tab_Statistics;
			columnBookNumber.Caption = ResourceFiles.UserInterface.Invoices_EditForm_Listings_BookNumber;
			columnBookAuthor.Caption = ResourceFiles.UserInterface.Invoices_EditForm_Listings_Author;
			columnBookTitle.Caption = ResourceFiles.UserInterface.Invoices_EditForm_Listings_Title;
			columnPricePerListing.Caption = ResourceFiles.UserInterface.Invoices_EditForm_Listings_PricePerListing;
			columnListingCount.Caption = ResourceFiles.UserInterface.Invoices_EditForm_Listings_Qty;
			columnTotalPrice.Caption = ResourceFiles.UserInterface.Invoices_EditForm_Listings_Price;
		}



		/// <summary>
		/// A new helper instance is returned on each call rather than a cached one.
		/// </summary>
		protected override DetailEditHelper GetCurrentEditHelper() {
			return new InvoicesDetailEditHelper();
		}


		/// <summary>
		/// Returns the localized display name of the record type the form edits, not a type name.
		/// </summary>
		protected override string GetEditObjectType() {
			return ResourceFiles.UserInterface.General_Invoices;
		}


		/// <summary>
		/// Looks up the meta-model table for the Invoice type; its field names are the keys that
		/// GetEditControlForField and GetEditorAdapterForField expect.
		/// </summary>
		protected override DataModel.MetaData.MetaTable GetMetaTable() {
			return DataModel.MetaData.MetaModel.GetMetaTableByType(typeof(Invoice));
		}


		/// <summary>
		/// Maps each Invoice field name to the control that edits it. The strings must match the
		/// field names exactly, because the handlers below fetch adapters with the same literals.
		/// Any name not listed, such as a misspelled one, falls to the default branch and returns
		/// null.
		/// </summary>
		protected override HBEditControl GetEditControlForField(string fieldName) {
			switch (fieldName) {
				case "InvoiceId":
					return invoiceIdEdit;
				case "InvoiceDate":
					return invoiceDateEdit;
				case "SalesPerson":
					return salespersonDropDown;
				case "Client":
					return clientLookupEdit;
				case "ShippingAddressLine1":
					return shipToAddress1Edit;
				case "ShippingAddressLine2":
					return shipToAddress2Edit;
				case "ShippingAddressLine3":
					return shipToAddress3Edit;
				case "ShippingCity":
					return shipToCityEdit;
				case "ShippingCountry":
					return shipToCountryDropDown;
				case "ShippingProvState":
					return shipToStateEdit;
				case "ShippingPostalCode":
					return shipToPostalEdit;
				case "BillingAddressLine1":
					return billToAddress1Edit;
				case "BillingAddressLine2":
					return billToAddress2Edit;
				case "BillingAddressLine3":
					return billToAddress3Edit;
				case "BillingCity":
					return billToCityEdit;
				case "BillingCountry":
					return billToCountryDropDown;
				case "BillingProvState":
					return billToStateEdit;
				case "BillingPostalCode":
					return billToPostalEdit;
				case "PaymentType":
					return paymentMethodDropDown;
				case "Tax1Amount":
					return tax1Edit;
				case "Tax1ExemptNotes":
					return tax1ExemptEdit;
				case "Tax2Amount":
					return tax2Edit;
				case "Tax2ExemptNotes":
					return tax2ExemptEdit;
				case "Tax3Amount":
					return tax3Edit;
				case "Tax3ExemptNotes":
					return tax3ExemptEdit;
				case "PriceIncludesTaxFlag":
					return taxesIncludedCheckEdit;
				case "BookTotal":
					return invoiceListingsSubTotalEdit;
				case "DiscountAmt":
					return invoiceDiscountEdit;
				case "SubTotal":
					return invoiceSubTotalEdit;
				case "ShippingAmt":
					return invoiceShippingTotalEdit;
				case "TaxTotal":
					return taxesTotalEdit;
				case "InvoiceTotal":
					return invoiceTotalEdit;
				case "TrackAdded":
					return trackAddedEdit;
				case "TrackAddedByUserName":
					return trackAddedByUserEdit;
				case "TrackUpdated":
					return trackUpdatedEdit;
				case "TrackUpdatedByUserName":
					return trackUpdatedByUserEdit;
				case "PrivateNotes":
					return privateNotesMemoEdit;
				default:
					return null;
			}
		}

		/// <summary>
		/// Freezes both layout controls so that layout work done by the base form between this call
		/// and ResumeChildLayoutControls is not redrawn step by step.
		/// </summary>
		protected override void SuspendChildLayoutControls() {
			generalLayoutControl.BeginUpdate();
			statisticsLayoutControl.BeginUpdate();
		}

		/// <summary>
		/// Ends the updates in the reverse order of SuspendChildLayoutControls, so each BeginUpdate
		/// is matched by one EndUpdate.
		/// </summary>
		protected override void ResumeChildLayoutControls() {
			statisticsLayoutControl.EndUpdate();
			generalLayoutControl.EndUpdate();
		}

		/// <summary>
		/// The base loading step runs first, before any adapter is fetched here. "c2" shows the
		/// unit and total prices as currency with two decimals (7.5 becomes 7.50 in the current
		/// culture's currency), and "d" shows the quantity as a whole number.
		/// </summary>
		protected override void CustomFormLoading() {
			base.CustomFormLoading();
			columnPricePerListing.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			columnPricePerListing.DisplayFormat.FormatString = "c2";
			columnTotalPrice.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			columnTotalPrice.DisplayFormat.FormatString = "c2";
			columnListingCount.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			columnListingCount.DisplayFormat.FormatString = "d";
			// The grid reads through bindingSource1, which wraps the shared item list; a plain
			// List raises no change notifications, which is why the grid is refreshed explicitly
			// after the items are rebuilt.
			gridControl1.DataSource = bindingSource1;
			bindingSource1.DataSource = _boundInvoiceItems;
			clientLookupEdit.InitializeClientGrid();
			clientLookupEdit.AddNewClientClicked += OnAddNewClientClickedEvent;	
			FieldEditorAdapter subTotalEdit = GetEditorAdapterForField("SubTotal");
			FieldEditorAdapter shippingTotalEdit = GetEditorAdapterForField("ShippingAmt");
			FieldEditorAdapter priceIncludesTaxFlag = GetEditorAdapterForField("PriceIncludesTaxFlag");
			// The same tax handler is hooked to the subtotal, the shipping amount and the
			// tax-inclusion flag, so a change to any of the three recomputes the taxes.
			subTotalEdit.EditValueChanged += OnTaxDependantValuesChanged;
			shippingTotalEdit.EditValueChanged += OnTaxDependantValuesChanged;
			priceIncludesTaxFlag.EditValueChanged += OnTaxDependantValuesChanged;
			FieldEditorAdapter discountEditor = GetEditorAdapterForField("DiscountAmt");
			FieldEditorAdapter bookTotalEditor = GetEditorAdapterForField("BookTotal");
			// The discount clamp is hooked to both the discount and the book total, so a book
			// total that drops below the current discount (for example after an item is removed)
			// pulls the discount down with it.
			discountEditor.EditValueChanged += OnUpdateDiscountValue;
			bookTotalEditor.EditValueChanged += OnUpdateDiscountValue;
			// Only the client adapter drives the billing address; the shipping address changes
			// only through the copy button.
			FieldEditorAdapter clientEdit = GetEditorAdapterForField("Client");
			clientEdit.EditValueChanged += OnClientValueChanged;
			// A new invoice has its tax checkboxes from the settings (SetTaxFieldValues); a clone's
			// amounts were copied after that and before the handlers were hooked up, so its taxes
			// are computed and its discount clamped here.
			if(CurrentMode == EditMode.New) {
				ReCalculateTaxFields();
				OnUpdateDiscountValue(discountEditor);
			}
		}

		/// <summary>
		/// The sender is ignored; both values are read fresh from their adapters, so the handler
		/// gives the same result whichever editor fired it. A null EditValue converts to 0. If the
		/// book total cannot be cast, both values stay 0 and nothing is clamped; if only the
		/// discount fails, it stays 0 and is left unchanged.
		/// </summary>
		private void OnUpdateDiscountValue(FieldEditorAdapter sender) {
			FieldEditorAdapter discountEditor = GetEditorAdapterForField("DiscountAmt");
			FieldEditorAdapter bookTotalEditor = GetEditorAdapterForField("BookTotal");
			double bookTotal = 0;
			double discount = 0;
			try {
				bookTotal = Convert.ToDouble(bookTotalEditor.EditValue);
				discount = Convert.ToDouble(discountEditor.EditValue);
			} catch (InvalidCastException) {
				// Do nothing at this point.
			}
			// Both checks test the discount read above, not the value just written. Example: book
			// total 50 and discount 80 gives 50; discount -5 gives 0. If setting EditValue fires
			// this handler again, the second pass finds the value in range and changes nothing.
			if (discount > bookTotal) { discountEditor.EditValue = bookTotal; }
			if (discount < 0) { discountEditor.EditValue = 0d; }
		}

		/// <summary>
		/// Runs only for a non-null Client, so clearing the client leaves the billing fields as
		/// they were.
		/// </summary>
		private void OnClientValueChanged(FieldEditorAdapter sender) {
			Client selectedClient = sender.EditValue as Client;
			if (selectedClient != null) {
				FieldEditorAdapter billingAddressLine1Adapter = GetEditorAdapterForField("BillingAddressLine1");
				FieldEditorAdapter billingAddressLine2Adapter = GetEditorAdapterForField("BillingAddressLine2");
				FieldEditorAdapter billingAddressLine3Adapter = GetEditorAdapterForField("BillingAddressLine3");
				FieldEditorAdapter billingCityAdapter = GetEditorAdapterForField("BillingCity");
				FieldEditorAdapter billingCountryAdapter = GetEditorAdapterForField("BillingCountry");
				FieldEditorAdapter billingPostCodeAdapter = GetEditorAdapterForField("BillingPostalCode");
				FieldEditorAdapter billingProvStateAdapter = GetEditorAdapterForField("BillingProvState");
				// Every billing field is overwritten with the client's value, including empty
				// ones, so any hand-typed billing address is replaced when a client is picked.
				billingAddressLine1Adapter.EditValue = selectedClient.AddressLine1;
				billingAddressLine2Adapter.EditValue = selectedClient.AddressLine2;
				billingAddressLine3Adapter.EditValue = selectedClient.AddressLine3;
				billingCityAdapter.EditValue = selectedClient.City;
				billingCountryAdapter.EditValue = selectedClient.Country;
				billingPostCodeAdapter.EditValue = selectedClient.PostalCode;
				billingProvStateAdapter.EditValue = selectedClient.ProvState;	
			}
		}

		/// <summary>
		/// Copies the values currently in the billing editors, not the client's stored address, so
		/// manual edits to the billing fields carry over to shipping.
		/// </summary>
		private void CopyBillingAddressToShippingClicked(object sender, EventArgs e) {
			// Get the editors for the billing address
			FieldEditorAdapter billingAddressLine1Adapter = GetEditorAdapterForField("BillingAddressLine1");
			FieldEditorAdapter billingAddressLine2Adapter = GetEditorAdapterForField("BillingAddressLine2");
			FieldEditorAdapter billingAddressLine3Adapter = GetEditorAdapterForField("BillingAddressLine3");
			FieldEditorAdapter billingCityAdapter = GetEditorAdapterForField("BillingCity");
			FieldEditorAdapter billingCountryAdapter = GetEditorAdapterForField("BillingCountry");
			FieldEditorAdapter billingPostCodeAdapter = GetEditorAdapterForField("BillingPostalCode");
			FieldEditorAdapter billingProvStateAdapter = GetEditorAdapterForField("BillingProvState");
			// Get the editors for the shipping address
			FieldEditorAdapter shippingAddressLine1Adapter = GetEditorAdapterForField("ShippingAddressLine1");
			FieldEditorAdapter shippingAddressLine2Adapter = GetEditorAdapterForField("ShippingAddressLine2");
			FieldEditorAdapter shippingAddressLine3Adapter = GetEditorAdapterForField("ShippingAddressLine3");
			FieldEditorAdapter shippingCityAdapter = GetEditorAdapterForField("ShippingCity");
			FieldEditorAdapter shippingCountryAdapter = GetEditorAdapterForField("ShippingCountry");
			FieldEditorAdapter shippingPostCodeAdapter = GetEditorAdapterForField("ShippingPostalCode");
			FieldEditorAdapter shippingProvStateAdapter = GetEditorAdapterForField("ShippingProvState");
			// Copy values across
			shippingAddressLine1Adapter.EditValue = billingAddressLine1Adapter.EditValue;
			shippingAddressLine2Adapter.EditValue = billingAddressLine2Adapter.EditValue;
			shippingAddressLine3Adapter.EditValue = billingAddressLine3Adapter.EditValue;
			shippingCityAdapter.EditValue = billingCityAdapter.EditValue;
			shippingCountryAdapter.EditValue = billingCountryAdapter.EditValue;
			shippingPostCodeAdapter.EditValue = billingPostCodeAdapter.EditValue;
			shippingProvStateAdapter.EditValue = billingProvStateAdapter.EditValue;
		}

		/// <summary>
		/// The sender is ignored; any one of the three hooked editors triggers a full
		/// recalculation.
		/// </summary>
		private void OnTaxDependantValuesChanged(FieldEditorAdapter sender) {
			ReCalculateTaxFields();
		}

		/// <summary>
		/// Adds the item wrappers to the base form's dirty check and returns true at the first
		/// dirty one. An empty list reports clean, and items queued for deletion are not examined
		/// here.
		/// </summary>
		protected override bool OnAdditonalDirtyCheck() {
			foreach(InvoiceItemWrap itemWrap in _boundInvoiceItems) {
				if(itemWrap.IsDirty()) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Sums each wrapper's TotalCost. Example: items costing 12.50 and 14.50 give 27.00, and no
		/// items give 0. Writing the result to the BookTotal adapter also runs the discount clamp
		/// hooked in CustomFormLoading.
		/// </summary>
		private void CalculateNewBookTotal() {
			double newTotal = 0;
			foreach (InvoiceItemWrap itemWrap in _boundInvoiceItems) {
				newTotal += itemWrap.TotalCost;
			}
			FieldEditorAdapter bookTotalEdit = GetEditorAdapterForField("BookTotal");
			bookTotalEdit.EditValue = newTotal;
		}

		/// <summary>
		/// Bound items are saved before the queued removals are deleted; both loops run on every
		/// save, including when nothing changed.
		/// </summary>
		protected override void OnSaveToCurrentRecord() {
			foreach(InvoiceItemWrap itemWrap in _boundInvoiceItems) {
				itemWrap.SaveChanges();
			}
			foreach(InvoiceItemWrap itemWrap in _deletedInvoiceItems) {
				itemWrap.Delete();
			}
		}

		/// <summary>
		/// The listing links are reloaded before the wrappers are built from them, so the grid
		/// shows the stored items rather than a collection cached from an earlier load. The base
		/// step runs last, after the grid is refreshed. A current object that is not an Invoice
		/// leaves the items untouched.
		/// </summary>
		protected override void AfterPopulatingFields() {
			Invoice invoice = GetCurrentObject() as Invoice;
			if(invoice != null) {
				invoice.ListingLinks.Reload();
				InitializeInvoiceItems(invoice);
				gridControl1.RefreshDataSource();
			}
			base.AfterPopulatingFields();
		}

		/// <summary>
		/// The book total must be recalculated first so that the tax values set afterwards start
		/// from the current item sum.
		/// </summary>
		protected override void NotifyCalculatedFieldUpdate() {
			CalculateNewBookTotal();
			SetTaxFieldValues();
		}

		
		/// <summary>
		/// Clearing the deletion queue drops any removals not yet saved, so it must only run when
		/// the form is reloaded from the invoice. Both lists are cleared in place so the grid
		/// binding keeps its reference.
		/// </summary>
		private void InitializeInvoiceItems(Invoice invoice) {
			_deletedInvoiceItems.Clear();
			_boundInvoiceItems.Clear();
			foreach(InvoiceListing invoiceListing in invoice.ListingLinks) {
				_boundInvoiceItems.Add(new InvoiceItemWrap(invoiceListing));
			}
		}

		/// <summary>
		/// Multi-edit shows a count of the selected objects and never reads the invoice id. For a
		/// single record, a missing InvoiceId adapter yields an empty title. New and single edit
		/// put the current id value into their format strings, and any other mode falls back to the
		/// base title.
		/// </summary>
		protected override string GetFormTitleText() {
			if(CurrentMode == EditMode.MultiEdit) {
				return string.Format(ResourceFiles.UserInterface.Invoices_InvoicesInMultiEdit, GetNumberOfObjects());
			}
			FieldEditorAdapter invoiceIdAdapter = GetEditorAdapterForField("InvoiceId");
			if(invoiceIdAdapter == null) {
				return string.Empty;
			}
			if(CurrentMode == EditMode.New) {
				return string.Format(ResourceFiles.UserInterface.Invoices_AddInvoice, invoiceIdAdapter.EditValue);
			}
			if(CurrentMode == EditMode.SingleEdit) {
				return string.Format(ResourceFiles.UserInterface.Invoices_EditInvoice, invoiceIdAdapter.EditValue);
			}
			return base.GetFormTitleText();
		}

	}
}
