/*
 * Main application window. It holds the tabbed workspace for listings, wants, clients and
 * invoices, sends each toolbar and menu command to the panel of the active tab, and turns the
 * listings view into a filter tree plus grid when the Categories or Catalogs tab is selected.
 * Startup runs in a fixed order: the constructor shows a splash screen, Initialize builds the
 * controls, Load restores state, initializes the panels and registers event-bus listeners, and
 * Shown removes the splash, runs data upgrades, offers the import wizard and starts an update
 * check on a new thread. The shared _currentTree field decides which lookup tree filters the
 * listings grid; only tab changes assign it, while the filtering, button-state and association
 * code read it. On close, settings flags control whether the user is asked to confirm, to send
 * pending uploads and to make a backup.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Common.Logging;
using DevExpress.Xpo;
using HomeBase.SoltebexServices;
using HomeBase.Conversion.ExportWizard;
using HomeBase.Conversion.ImportWizard;
using HomeBase.DataModel;
using HomeBase.DataModel.DataUpgrades;
using HomeBase.DataModel.Xpo;
using HomeBase.DomainHelper;
using HomeBase.DomainModel;
using HomeBase.Events;
using HomeBase.ResourceFiles;
using HomeBase.UI.BackgroundWorkers;
using HomeBase.UI.Catalogs;
using HomeBase.UI.Clients;
using HomeBase.UI.EditControls;
using HomeBase.UI.HBToday;
using HomeBase.UI.Invoices;
using HomeBase.UI.Listings;
using HomeBase.UI.LookupLists;
using HomeBase.UI.MetaModel;
using HomeBase.UI.Options;
using HomeBase.UI.Reports;
using HomeBase.UI.Statistics;
using HomeBase.UI.Wants;
using HomeBase.Utilities;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Layout;

namespace HomeBase.UI.Shell
	{
	/// <summary>
	/// Construction alone only shows the splash and keeps the window hidden, so the caller must
	/// call Initialize before the form is shown or any control is touched.
	/// </summary>
	public class MainForm : DevExpress.XtraEditors.XtraForm
		{
		/// <summary>
		/// Class-wide logger used for the startup debug traces and for failures that are also
		/// reported to the user in message boxes.
		/// </summary>
		private static readonly ILog Log = LogManager.GetLogger(typeof (MainForm));
		/// <summary>
		/// The catalog tree and the category tree below are created once in
		/// SetupCatalogCategoryTrees during Load. They share splitContainerControl1.Panel1, and
		/// SetActiveCatalogCategoryTab keeps at most one of them visible.
		/// </summary>
		private LookupListFilterTreeControl _catalogTree;
		private LookupListFilterTreeControl _categoryTree;
		/// <summary>
		/// The tree that currently filters the listings grid: the catalog tree on the Catalogs tab,
		/// the category tree on the Categories tab, and null on every other tab. Null means no
		/// lookup filter is applied.
		/// </summary>
		private LookupListFilterTreeControl _currentTree;
		/// <summary>
		/// Panel docked under the listings grid while a tree tab is active. It raises association
		/// requests that this form handles, and SetFilterPanelButtonState toggles its buttons.
		/// </summary>
		private ListingsCatalogCategoryEditPanel _editPanel;
		/// <summary>
		/// Splash shown from the constructor until the form's Shown event, where it is hidden,
		/// disposed and set to null.
		/// </summary>
		private SplashForm _splashWindow;

		private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
		private DevExpress.Utils.DefaultToolTipController defaultToolTipController1;
		private DefaultBarAndDockingController defaultBarAndDockingController1;
		private DevExpress.XtraTab.XtraTabControl tabsetMain;
		private DevExpress.XtraTab.XtraTabPage tabHomeBaseToday;
		private DevExpress.XtraTab.XtraTabPage tabListings;
		private BarManager barManager1;
		private Bar MainToolbar;
		private Bar MainMenu;
		private Bar StatusBar;
		private BarDockControl barDockControlTop;
		private BarDockControl barDockControlBottom;
		private BarDockControl barDockControlLeft;
		private BarDockControl barDockControlRight;
		private BarSubItem menuFile;
		private BarLargeButtonItem cmdImport;
		private BarLargeButtonItem cmdExport;
		private BarLargeButtonItem cmdRestoreDatabase;
		private BarLargeButtonItem cmdExit;
		private BarSubItem menuEdit;
		private BarLargeButtonItem toolbarNewRecordBtn;
		private BarLargeButtonItem toolbarEditRecordBtn;
		private BarLargeButtonItem toolbarCloneRecordBtn;
		private BarLargeButtonItem toolbarDeleteRecordBtn;
		private BarSubItem menuTools;
		private BarLargeButtonItem cmdReports;
		private BarLargeButtonItem toolbarPricePartnerBtn;
		private BarSubItem menuHelp;
		private BarLargeButtonItem cmdAboutHomeBase;
		private BarLargeButtonItem cmdBackupDatabase;
		private BarLargeButtonItem toolbarISBNLookupBtn;
		private HomeBaseTodayControl homeBaseTodayControl1;
		private PanelControl panelControl1;
		private DevExpress.XtraTab.XtraTabPage tabWants;
		private DevExpress.XtraTab.XtraTabPage tabClients;
		private DevExpress.XtraTab.XtraTabPage tabInvoices;
		private DevExpress.XtraTab.XtraTabPage tabCatalogs;
		private DevExpress.XtraTab.XtraTabPage tabCategories;
		private BarLargeButtonItem barLargeButtonItem2;
		private BarLargeButtonItem cmdUpdateLookupCodes;
		private BarLargeButtonItem cmdUploadWantsToSolteBex;
		/// <summary>
		/// Holds the lookup tree in Panel1 and the listings grid in Panel2.
		/// SetActiveCatalogCategoryTab moves it into each newly selected tab page, so the Listings,
		/// Categories and Catalogs tabs all use the one grid.
		/// </summary>
		private SplitContainerControl splitContainerControl1;
		private ListingsTabPanel listingsTabPanel;
		private WantsTabPanel wantsTabPanel;
		private ClientsTabPanel clientsTabPanel;
		private BarLargeButtonItem cmdManageCatalogs;
		private RepositoryItemMarqueeProgressBar repositoryItemMarqueeProgressBar1;
		private BarStaticItem barStaticItem3;
		private BarLargeButtonItem cmdUploadListingsToSolteBex;
		private BarSubItem statisticsMenu;
		private BarLargeButtonItem barLargeButtonItem5;
		private BarLargeButtonItem barLargeButtonItem6;
		private BarLargeButtonItem barLargeButtonItem4;
		private BarLargeButtonItem exportMenuItem;
		private BarSubItem barSubItem1;
		private BarLargeButtonItem exportListingListViewMenuItem;
		private BarLargeButtonItem exportListingDetailViewMenuItem;
		private BarLargeButtonItem exportListingOverviewMenuItem;
		private BarLargeButtonItem exportWantsByClientMenuItem;
		private BarLargeButtonItem barLargeButtonItem7;
		private BarLargeButtonItem exportWantsListViewMenuItem;
		private BarLargeButtonItem toolbarPrintRecordBtn;
		private ImageList smallImageList;
		private BarLargeButtonItem menuNewListingBtn;
		private BarLargeButtonItem menuNewWantBtn;
		private BarLargeButtonItem menuNewClientBtn;
		private BarLargeButtonItem menuNewInvoiceBtn;
		private BarLargeButtonItem menuOptionsClicked;
		private InvoicesTabPanel invoicesTabPanel1;
		private BarLargeButtonItem cmdHomeBaseHelpBtn;
		private BarLargeButtonItem exportInvoicesMenuItem;
		private BarLargeButtonItem exportCatalogListViewMenuItem;
		private BarLargeButtonItem exportCategorieListViewMenuItem;
		private BarLargeButtonItem exportCategoriesDetailViewMenuItem;
		private BarLargeButtonItem exportCatalogsDetailViewMenuItem;
		private BarLargeButtonItem exportCatalogNamesMenuItem;
		private BarLargeButtonItem exportCategoryNamesMenuItem;
		private BarLargeButtonItem exportMappingsMenuItem;
		private BarLargeButtonItem exportTaxTotalsMenuItem;
		private BarLargeButtonItem exportMailingLabelsMenuItem;
		private BarLargeButtonItem exportClientsDetailViewMenuItem;
		private BarSubItem barSubItem2;
		private BarLargeButtonItem cmdManageLookupLists;
		private BarLargeButtonItem cmdCheckForUpdatesBtn;
		private DevExpress.XtraSpellChecker.SharedDictionaryStorage sharedDictionaryStorage1;
		/// <summary>
		/// Designer container for components such as the bar manager and image list; Dispose
		/// releases it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Signature used to send NewListItemListener back onto the UI thread through Invoke when
		/// an event arrives on another thread.
		/// </summary>
		private delegate void NewListItemListenerInvoker(BaseEvent firedEvent);

		public MainForm()
			{
			// The splash is created and painted before InitializeComponent runs, so the user sees
			// it while the heavy control construction happens.
			_splashWindow = new SplashForm();
			_splashWindow.Show();
			// Update paints the splash at once instead of waiting for a later paint message.
			_splashWindow.Update();
			// The window stays hidden until MainForm_Load sets Visible after the panels are
			// initialized.
			Visible = false;
			}

		/// <summary>
		/// InitializeComponent must run first because InitializeLocalizedText writes into the
		/// controls it creates.
		/// </summary>
		public void Initialize()
			{
			InitializeComponent();
			InitializeLocalizedText();
			}

		/// <summary>
		/// Replaces designer captions with resource strings so the text follows the current UI
		/// culture. The record-specific toolbar captions and hints are replaced again at Load by
		/// SetToolbarButtonStates.
		/// </summary>
		private void InitializeLocalizedText()
			{
			tabHomeBaseToday.Text = UserInterface.MainForm_Tab_SoltebexCom;
			tabListings.Text = UserInterface.MainForm_Tab_Listings;
			tabWants.Text = UserInterface.MainForm_Tab_Wants;
			tabClients.Text = UserInterface.MainForm_Tab_Clients;
			tabInvoices.Text = UserInterface.MainForm_Tab_Invoices;
			tabCategories.Text = UserInterface.MainForm_Tab_Categories;
			tabCatalogs.Text = UserInterface.MainForm_Tab_Catalogs;

			toolbarNewRecordBtn.Caption = UserInterface.MainForm_Toolbar_Add;
			toolbarNewRecordBtn.Hint = UserInterface.MainForm_Toolbar_AddRecord;

			toolbarPricePartnerBtn.Caption = UserInterface.MainForm_Toolbar_PricePartner;
			toolbarPricePartnerBtn.Hint = UserInterface.MainForm_Toolbar_PricePartner;

#pragma warning disable 612
			menuFile.Caption = UserInterface.MainForm_Menu_File;
			menuNewListingBtn.Caption = UserInterface.MainForm_Menu_NewListing;
			menuNewWantBtn.Caption = UserInterface.MainForm_Menu_NewWant;
			menuNewClientBtn.Caption = UserInterface.MainForm_Menu_NewClient;
			menuNewInvoiceBtn.Caption = UserInterface.MainForm_Menu_NewInvoice;

			cmdImport.Caption = UserInterface.MainForm_Menu_Import;
			cmdExport.Caption = UserInterface.MainForm_Menu_Export;
			cmdBackupDatabase.Caption = UserInterface.MainForm_Menu_BackupDatabase;
			cmdRestoreDatabase.Caption = UserInterface.MainForm_Menu_RestoreDatabase;
			cmdExit.Caption = UserInterface.MainForm_Menu_Exit;

			menuEdit.Caption = UserInterface.MainForm_Menu_Edit;
			barSubItem1.Caption = UserInterface.MainForm_Menu_Reports;
			exportListingListViewMenuItem.Caption = UserInterface.MainForm_Menu_ExportListingsListView;
			exportListingDetailViewMenuItem.Caption = UserInterface.MainForm_Menu_ExportListingsDetailView;
			exportListingOverviewMenuItem.Caption = UserInterface.MainForm_Menu_ExportListingsOverview;
			exportWantsByClientMenuItem.Caption = UserInterface.MainForm_Menu_ExportWantsByClient;
			exportWantsListViewMenuItem.Caption = UserInterface.MainForm_Menu_ExportWantsDetailView;

			menuTools.Caption = UserInterface.MainForm_Menu_Tools;
			cmdUploadWantsToSolteBex.Caption = UserInterface.MainForm_Menu_UploadWantChanges;
			cmdUploadWantsToSolteBex.Description = UserInterface.MainForm_Menu_UploadWantChanges_Description;
			cmdUploadListingsToSolteBex.Caption = UserInterface.MainForm_Menu_UploadListingChanges;
			cmdUpdateLookupCodes.Caption = UserInterface.MainForm_Menu_UpdateLookupCodes;
			cmdUpdateLookupCodes.Description = UserInterface.MainForm_Menu_UpdateLookupCodes_Description;
			statisticsMenu.Caption = UserInterface.MainForm_Menu_Statistics;
			barLargeButtonItem5.Caption = UserInterface.MainForm_Menu_Session;
			barLargeButtonItem6.Caption = UserInterface.MainForm_Menu_ImportStatistics;
			exportMenuItem.Caption = UserInterface.MainForm_Menu_ExportStatistics;
			cmdManageCatalogs.Caption = UserInterface.MainForm_Menu_ManageCatalogs;
			menuOptionsClicked.Caption = UserInterface.MainForm_Menu_Options;

			menuHelp.Caption = UserInterface.MainForm_Menu_Help;
			cmdAboutHomeBase.Caption = UserInterface.MainForm_Menu_AboutHomeBase;
			cmdHomeBaseHelpBtn.Caption = UserInterface.Menu_HomeBase3Help;

			// The leading ampersand gives the Reports caption a keyboard mnemonic on its first
			// letter.
			cmdReports.Caption = string.Format("&{0}", UserInterface.MainForm_Menu_Reports);
			toolbarISBNLookupBtn.Caption = UserInterface.MainForm_Menu_ISBNLookup;
			toolbarISBNLookupBtn.Hint = UserInterface.MainForm_Menu_ISBNLookup;

			exportInvoicesMenuItem.Caption = UserInterface.MainForm_Menu_Reports_ExportInvoices;
			exportTaxTotalsMenuItem.Caption = UserInterface.MainForm_Menu_Reports_ExportTaxTotals;
			exportCatalogNamesMenuItem.Caption = UserInterface.MainForm_Menu_Reports_ExportCatalogNames;
			exportCatalogListViewMenuItem.Caption = UserInterface.MainForm_Menu_Reports_ExportCatalogsListView;
			exportCatalogsDetailViewMenuItem.Caption = UserInterface.MainForm_Menu_Reports_ExportCatalogsDetailView;
			exportCategoryNamesMenuItem.Caption = UserInterface.MainForm_Menu_Reports_ExportCategoryNames;
			exportCategorieListViewMenuItem.Caption = UserInterface.MainForm_Menu_Reports_ExportCategoriesListView;
			exportCategoriesDetailViewMenuItem.Caption = UserInterface.MainForm_Menu_Reports_ExportCategoriesDetailView;
			exportMappingsMenuItem.Caption = UserInterface.MainForm_Menu_Reports_ExportMappings;
			exportMailingLabelsMenuItem.Caption = UserInterface.MainForm_Menu_Reports_MailingLabels;
			exportClientsDetailViewMenuItem.Caption = UserInterface.MainForm_Menu_Reports_ClientsDetailView;
			cmdManageLookupLists.Caption = UserInterface.MainForm_Menu_ManageLookupLists;
			cmdCheckForUpdatesBtn.Caption = UserInterface.MainForm_Menu_CheckForUpdates;

#pragma warning restore 612
			Text = UserInterface.MainForm_HomeBase3;
			}

		/// <summary>
		/// Offers the import wizard once, tracked by the firstlaunch.showimportwizard setting,
		/// which defaults to true. If listings already exist, the flag is cleared without showing
		/// anything. Otherwise the flag is cleared only when the wizard returns OK, so cancelling
		/// it brings the wizard back on the next launch.
		/// </summary>
		private void ShowImportWindowOnFirstLaunch()
			{
			if (HomeBaseApp.Model.Settings.GetBoolValueOrDefault("firstlaunch.showimportwizard", true))
				{
				// Any existing listing, even one, counts as data already present and switches the
				// offer off for good.
				if (HomeBaseApp.Model.Listings.GetAllItems().Count > 0)
					{
					HomeBaseApp.Model.Settings.SetBoolSetting("firstlaunch.showimportwizard", false);
					return;
					}

				// ShowImportWizard always reloads invoices, associations and both trees in its
				// finally block, whatever the result.
				DialogResult result = ShowImportWizard();
				if (result == DialogResult.OK)
					{
					HomeBaseApp.Model.Settings.SetBoolSetting("firstlaunch.showimportwizard", false);
					}
				}
			}

		/// <summary>
		/// Remove is enabled only when grid rows are selected and the tree selection is neither All
		/// nor Uncategorized. Add association needs only a row selection. For example, with the
		/// tree on All and three rows selected, Remove is disabled and Add is enabled. This needs
		/// _editPanel, which exists only after SetupCatalogCategoryTrees has run in Load.
		/// </summary>
		public void SetFilterPanelButtonState()
			{
			if (IsAllOrUncategorizedFilterSelected ||
				ListingsTabPanel.GetCurrentlySelectedItemCount() == 0)
				{
				_editPanel.DisableRemoveButton();
				}
			else
				{
				_editPanel.EnableRemoveButton();
				}

			if (ListingsTabPanel.GetCurrentlySelectedItemCount() == 0)
				{
				_editPanel.DisableAddAssociation();
				}
			else
				{
				_editPanel.EnableAddAssociation();
				}
			}

		/// <summary>
		/// Sends the removal through the edit panel's event instead of calling
		/// RemoveAssociationFromListings directly; this form handles that event in
		/// OnAssociateListingsToLookupItem.
		/// </summary>
		public void RemoveListingsFromLookupListItem()
			{
			_editPanel.FireRemoveAssociationEvent();
			}

		public bool IsLookupListItemFilterVisible
			{
			get { return (_currentTree != null); }
			}

		/// <summary>
		/// Read from the edit panel, which SetActiveCatalogCategoryTab initializes from the current
		/// tree's list whenever a tree tab becomes active.
		/// </summary>
		public LookupListType LookupListItemFilterType
			{
			get { return _editPanel.CurrentLookupListType; }
			}

		/// <summary>
		/// False when no tree is active. Otherwise true when the active tree has its All node or
		/// its Uncategorized node selected.
		/// </summary>
		public bool IsAllOrUncategorizedFilterSelected
			{
			get
				{
				if (_currentTree != null)
					{
					return _currentTree.IsAllListingsSelected() || _currentTree.IsUnCategorizedSelected();
					}
				return false;
				}
			}

		public ListingsTabPanel ListingsTabPanel
			{
			get { return listingsTabPanel; }
			}

		public WantsTabPanel WantsTabPanel
			{
			get { return wantsTabPanel; }
			}

		public ClientsTabPanel ClientsTabPanel
			{
			get { return clientsTabPanel; }
			}

		public InvoicesTabPanel InvoicesTabPanel
			{
			get { return invoicesTabPanel1; }
			}

		/// <summary>
		/// Builds both trees and the edit panel once, during Load. Both trees go into Panel1 and
		/// start hidden; SetActiveCatalogCategoryTab later chooses which one to show. It also
		/// subscribes to list-item changes on the event bus, to association requests from the panel
		/// and to catalog-list updates from the model, so the trees follow edits made anywhere else
		/// in the application.
		/// </summary>
		private void SetupCatalogCategoryTrees()
			{
			_catalogTree = new LookupListFilterTreeControl();
			_categoryTree = new LookupListFilterTreeControl();
			_editPanel = new ListingsCatalogCategoryEditPanel();

			// Selection handlers are attached before LookupList is assigned.
			_catalogTree.SelectionChanged += _catalogTree_SelectionChanged;
			_categoryTree.SelectionChanged += _categoryTree_SelectionChanged;

			_catalogTree.LookupList = HomeBaseApp.Model.Lists.CatalogList;
			_categoryTree.LookupList = HomeBaseApp.Model.Lists.CategoryList;

			_catalogTree.Parent = splitContainerControl1.Panel1;
			_catalogTree.Visible = false;

			// The edit panel sits in Panel2 next to the listings grid, docked to the bottom so it
			// appears below the grid.
			splitContainerControl1.Panel2.Controls.Add(_editPanel);
			_editPanel.Dock = DockStyle.Bottom;
			_editPanel.Visible = false;
			
			_categoryTree.Parent = splitContainerControl1.Panel1;
			_categoryTree.Visible = false;

			// Medium-priority listener for list-item events. NewListItemListener re-invokes itself
			// on the UI thread when it is called from another thread.
			EventBus.AddListener(EventBus.PRIORITY_MEDIUM, EventBus.EVENT_KEY_LISTITEM, NewListItemListener);
			_editPanel.AssociateListingsToLookupItem += OnAssociateListingsToLookupItem;
			HomeBaseApp.Model.Lists.UpdateCatalogListEvent += OnCatalogListUpdatedEvent;
			}

		/// <summary>
		/// Converts the grid's selected XPObjects with 'as'. A selected object that is not a
		/// Listing becomes a null entry in the returned list instead of being skipped. The list
		/// keeps the grid's selection order.
		/// </summary>
		private List<Listing> GetSelectedListingsFromGrid()
			{
			List<XPObject> selectedObjects = ListingsTabPanel.GetCurrentlySelectedListings();

			var listingsToAssociate = new List<Listing>();
			foreach (XPObject obj in selectedObjects)
				{
				listingsToAssociate.Add(obj as Listing);
				}
			return listingsToAssociate;
			}

		/// <summary>
		/// Detaches the selected listings from every node selected in the current tree, then
		/// re-applies the grid filter so the grid matches the changed associations. It is reached
		/// through the edit panel, which is visible only while _currentTree is set.
		/// </summary>
		private void RemoveAssociationFromListings()
			{
			List<Listing> selectedListings = GetSelectedListingsFromGrid();
			HomeBaseApp.Model.Listings.RemoveListingsFromLookupListItems(_currentTree.SelectedItems, selectedListings);
			UpdateGridFilter();
			}

		/// <summary>
		/// Links the selected listings to the single given item. No grid filter refresh follows
		/// here, unlike RemoveAssociationFromListings.
		/// </summary>
		private void AssociateListingsToLookupitem(LookupListItem lookupListItem)
			{
			List<Listing> listingsToAssociate = GetSelectedListingsFromGrid();
			HomeBaseApp.Model.Listings.AssociateListingsToLookupListItem(lookupListItem, listingsToAssociate);
			}

		/// <summary>
		/// Keeps the trees in step with lookup-item changes. Off the UI thread it calls itself
		/// again through Invoke, which blocks until the UI thread has run it. Events that are not
		/// DataChangeEvents, and affected objects that are not LookupListItems, are ignored.
		/// </summary>
		private void NewListItemListener(BaseEvent firedEvent)
			{
			if (InvokeRequired)
				{
				Invoke(new NewListItemListenerInvoker(NewListItemListener),
				       new object[] {firedEvent});
				}
			else
				{
				var eventAffectingObject = firedEvent as DataChangeEvent;
				if (eventAffectingObject != null)
					{
					var lookupListItem = eventAffectingObject.AffectedObject as LookupListItem;
					if (lookupListItem != null)
						{
						LookupListFilterTreeControl tree;

						// The category test comes first, so an item that counts as both a category
						// item and a catalog item goes to the category tree.
						if (LookupListService.IsCategoryListItem(lookupListItem))
							{
							tree = _categoryTree;
							}
						else if (LookupListService.IsCatalogListItem(lookupListItem))
							{
							tree = _catalogTree;
							}
						else
							{
							return; //do nothing if we can't determine the list from the item added.
							}

						// An Updated change refreshes only that node. Any other change type
						// reloads the whole tree, because the set of nodes may have changed.
						if (eventAffectingObject.ChangeType == DataChangeEvent.ChangeStates.Updated)
							{
							tree.RefreshItemData(lookupListItem);
							}
						else 
							{
							tree.Reload();	
							}

						// The edit panel is reloaded only while the Catalogs tab is showing; on
						// other tabs it keeps its current content.
						if (Equals(tabsetMain.SelectedTabPage, tabCatalogs))
							{
							_editPanel.Reload();
							}
						}
					}
				}
			}

		/// <summary>
		/// Moves the shared split container into tabPage and arranges it for the new _currentTree,
		/// so _currentTree must be assigned before this is called. With a tree, both panels show,
		/// the edit panel is set up for that tree's list, only the matching tree is visible, and
		/// the filter and buttons are refreshed. Without a tree, Panel1 is hidden so the grid fills
		/// the page, and the custom filter is cleared.
		/// </summary>
		private void SetActiveCatalogCategoryTab(Control tabPage)
			{
			if (_currentTree != null)
				{
				// The container is moved into the page before it is laid out, so the tree and grid
				// resize within the new tab.
				splitContainerControl1.Parent = tabPage;
				splitContainerControl1.PanelVisibility = SplitPanelVisibility.Both;
				_editPanel.Visible = true;

				_editPanel.InitializeForLookupListType(_currentTree.LookupList);

				_categoryTree.Visible = Equals(_currentTree, _categoryTree);
				_catalogTree.Visible = Equals(_currentTree, _catalogTree);
				// Fill docking lets the visible tree take all of Panel1.
				_currentTree.Dock = DockStyle.Fill;
				UpdateGridFilter();
				SetFilterPanelButtonState();
				}
			else
				{
				// The edit panel is hidden before the layout changes because it only acts on tree
				// selections.
				_editPanel.Visible = false;
				splitContainerControl1.PanelVisibility = SplitPanelVisibility.Panel2;

				_catalogTree.Visible = false;
				_categoryTree.Visible = false;

				splitContainerControl1.Parent = tabPage;
				UpdateGridFilter();
				}
			}

		/// <summary>
		/// With no tree, the custom filter keys are dropped so all listings show. Otherwise the key
		/// set is the selected nodes plus all their descendants, collected by AddListAndChildren.
		/// For example, selecting node A, whose children are A1 and A2 with A2 holding A21, gives
		/// {A, A1, A2, A21}, so listings filed under any sub-node still match. The Uncategorized
		/// flag and the tree's list are passed along as well.
		/// </summary>
		private void UpdateGridFilter()
			{
			if (_currentTree == null)
				{
				ListingsTabPanel.ClearCustomFilterKeys();
				}
			else
				{
				ICollection<LookupListItem> selectedItems = _currentTree.SelectedItems;
				// The selected count is only the starting capacity; the set grows as descendants
				// are added.
				var itemSetOfAllChildren = new ListItemSet(selectedItems.Count);
				AddListAndChildren(selectedItems, itemSetOfAllChildren);
				ListingsTabPanel.SetCustomFilterKeys(itemSetOfAllChildren, _currentTree.IsUnCategorizedSelected(), _currentTree.LookupList);
				}
			}

		/// <summary>
		/// Depth-first, pre-order recursion: each node is added before its children, and recursion
		/// depth equals the depth of the hierarchy.
		/// </summary>
		private static void AddListAndChildren(IEnumerable<LookupListItem> children, ListItemSet addTo)
			{
			foreach (var child in children)
				{
				addTo.Add(child);
				AddListAndChildren(child.Children, addTo);
				}
			}

		/// <summary>
		/// Shows progress events on the status bar. Start shows the title and the message, Continue
		/// adds a rounded percentage, and End clears the bar. Other event types and other progress
		/// states are ignored.
		/// </summary>
		private void NewEventBusListener(BaseEvent firedEvent)
			{
			if (firedEvent is ProgressEvent)
				{
				var progFired = firedEvent as ProgressEvent;
				if (progFired.ProgressType == ProgressEvent.ProgressStates.Start)
					{
					HomeBaseApp.ShowStatusMessage(string.Format("{0}: {1}", progFired.Title, progFired.Message));
					}
				else if (progFired.ProgressType == ProgressEvent.ProgressStates.Continue)
					{
					// A TotalToProcess of zero is shown as 0% instead of dividing by zero.
					double percentProcessed = 0;
					if (progFired.TotalToProcess != 0)
						{
						// Both counts are converted to double before dividing, so the division is
						// not truncated. Example: 37 processed of 120 gives 30.83, which rounds to
						// 31.
						percentProcessed = Convert.ToDouble(progFired.ProcessedSoFar)/Convert.ToDouble(progFired.TotalToProcess) * 100.0;
						// Math.Round rounds halves to the nearest even number, so 12.5% shows as
						// 12 and 13.5% as 14.
						percentProcessed = Math.Round(percentProcessed, 0);
						}
					var percent = (int) percentProcessed;
					HomeBaseApp.ShowStatusMessage(string.Format("{0}: {1} {2}{3}", progFired.Title, progFired.Message, percent,
					                                            UserInterface.PercentComplete));
					}
				else if (progFired.ProgressType == ProgressEvent.ProgressStates.End)
					{
					HomeBaseApp.ClearStatusMessage();
					}
				}
			}

		/// <summary>
		/// Saves window state under GetType().Name, the same key MainForm_Load reads it back with.
		/// </summary>
		public void SaveApplicationWindowState()
			{
			HomeBaseApp.Model.SaveWindowState(this, GetType().Name);
			}

		/// <summary>
		/// The options dialog is modal and is disposed as soon as it closes.
		/// </summary>
		private void OnCmdOptionsDialogClicked(object sender, ItemClickEventArgs e)
			{
			var optionForm = new OptionsForm();
			optionForm.ShowDialog();
			optionForm.Dispose();
			}

		private void OnCmdAboutHomebaseClicked(object sender, ItemClickEventArgs e)
			{
			var window = new AboutHomeBaseForm();
			window.ShowDialog(this);
			}

		/// <summary>
		/// Selecting the tab first runs tabsetMain_SelectedPageChanged, which rearranges the panels
		/// and toolbar before the new-item dialog opens. The other New-record menu handlers follow
		/// the same order.
		/// </summary>
		private void OnCmdNewListingClicked(object sender, ItemClickEventArgs e)
			{
			tabsetMain.SelectedTabPage = tabListings;
			ListingsTabPanel.AddNewItemClicked();
			}

		private void OnCmdNewClientClicked(object sender, ItemClickEventArgs e)
			{
			tabsetMain.SelectedTabPage = tabClients;
			ClientsTabPanel.AddNewItemClicked();
			}

		private void cmdNewWant_ItemClick(object sender, ItemClickEventArgs e)
			{
			tabsetMain.SelectedTabPage = tabWants;
			WantsTabPanel.AddNewItemClicked();
			}

		private void OnCmdNewInvoiceClicked(object sender, ItemClickEventArgs e)
			{
			tabsetMain.SelectedTabPage = tabInvoices;
			InvoicesTabPanel.AddNewItemClicked();
			}

		/// <summary>
		/// Fetches lookup codes from the Soltebex service on the UI thread. On success, default
		/// types are applied and child elements sorted before the category tree reloads, so the
		/// tree shows the final order; only the category tree is reloaded here. UserCancelled means
		/// no credentials were given (see OnObtainNewToken) and gets an information box, and any
		/// other result gets an error box. Any exception is logged and then reported with the
		/// not-authorized message, whatever its cause.
		/// </summary>
		private void OnCmdDebugUpdateCodesFromSolteBexClicked(object sender, ItemClickEventArgs e)
			{
			try
				{
				BelravelServiceResult result = SoltebexService.UpdateAllLookupCodes();
				if (result == BelravelServiceResult.NoError)
					{
					HomeBaseApp.Model.Lists.SetDefaultTypes();
					HomeBaseApp.Model.Lists.SortChildElements();
					_categoryTree.Reload();
					}
				else if (result == BelravelServiceResult.UserCancelled)
					{
					XtraMessageBox.Show(ErrorMessages.WebServiceCall_NeedSecurityToken,
					                    ErrorMessages.WebServiceCall_NeedSecurityToken_Title,
					                    MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				else
					{
					XtraMessageBox.Show(ErrorMessages.WebServiceCall_Error_UpdatingLookupCodes,
					                    ErrorMessages.WebServiceCall_Error_Title, MessageBoxButtons.OK,
					                    MessageBoxIcon.Error);
					}
				}
			catch(Exception ex)
				{
				Log.Error("Lookup Code Update from Soltebex failed due to exception: " + ex.Message, ex);
				XtraMessageBox.Show(ErrorMessages.WebServices_NotAuthorized);
				}
			}

		private void OnCmdDebugUploadToSolteBexClicked(object sender, ItemClickEventArgs e)
			{
			SendWantUpdatesToSolteBex();
			}

		/// <summary>
		/// Grid binding for all four panels is suspended for the whole upload and resumed in
		/// finally, so even a throwing upload leaves the grids bound again. When the settings
		/// require it, want validation is forced before sending. A NoError result shows nothing.
		/// Exceptions are not caught here and pass to the caller.
		/// </summary>
		private void SendWantUpdatesToSolteBex()
			{
			try
				{
				SuspendGridBinding();
				if (HomeBaseApp.Model.Settings.RequiresWantsValidation())
					{
					var validator = new WantsValidationHelper();
					validator.ForceReValidation();
					}
				BelravelServiceResult result = SoltebexService.SendWantUpdatesToSolteBex();
				if (result == BelravelServiceResult.UserCancelled)
					{
					XtraMessageBox.Show(ErrorMessages.WebServiceCall_NeedSecurityToken,
					                    ErrorMessages.WebServiceCall_NeedSecurityToken_Title,
					                    MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				else if (result == BelravelServiceResult.ErrorOccured)
					{
					XtraMessageBox.Show(ErrorMessages.WebServiceCall_Error_UpdatingWants,
							ErrorMessages.WebServiceCall_Error_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			finally
				{
				ResumeGridBinding();
				}
			}

		/// <summary>
		/// Close goes through MainForm_FormClosing, so Exit gets the same prompts as the window's
		/// close box.
		/// </summary>
		private void OnExitCmdClicked(object sender, ItemClickEventArgs e)
			{
			Close();
			}

		/// <summary>
		/// The dialog needs InitializeForm before ShowDialog; it is owned by this form and disposed
		/// after it closes.
		/// </summary>
		private void OnCmdManageCatalogsClicked(object sender, ItemClickEventArgs e)
			{
			var form = new ManageCatalogsForm();
			form.InitializeForm();
			form.ShowDialog(this);
			form.Dispose();
			}

		/// <summary>
		/// Handles the security service's request for a new token. When called off the UI thread,
		/// Invoke runs the login dialog on the UI thread and blocks the caller until it closes, so
		/// WasCancelled is set before the service reads args. Any dialog result other than OK
		/// counts as cancelled.
		/// </summary>
		private void OnObtainNewToken(object sender, PromptUserForCredentialsEventArgs args)
			{
			if (InvokeRequired)
				{
				MethodInvoker obtainNewToken = () => OnObtainNewToken(sender, args);
				Invoke(obtainNewToken);
				}
			else
				{
				var loginWindow = new SoltebexLoginForm();
				args.WasCancelled = loginWindow.ShowDialog(this) != DialogResult.OK;
				loginWindow.Dispose();
				}
			}

		/// <summary>
		/// The order matters. Window state is restored and the four tab panels are initialized
		/// before the start page loads, and a failure to load the start page is only logged. The
		/// form becomes visible partway through. Event-bus and tree setup come after the panels
		/// exist, then report menus, toolbar states and spell-check dictionaries are set.
		/// </summary>
		private void MainForm_Load(object sender, EventArgs e)
			{
			Log.Debug("MainForm.MainForm_Load() - start");
			HomeBaseApp.Model.LoadWindowState(this, GetType().Name);
			ListingsTabPanel.Initialize();
			ClientsTabPanel.Initialize();
			WantsTabPanel.Initialize();
			InvoicesTabPanel.Initialize();

			// The start page path comes from the model. LoadFile exceptions are caught so a
			// missing page cannot stop startup.
			string startPage = HomeBaseApp.Model.StartupHtmlPage;
			try
				{
				homeBaseTodayControl1.LoadFile(startPage);
				}
			catch (Exception ex)
				{
				Log.Error("Problem loading HomeBase Today start page: " + startPage, ex);
				}

			// The designer already selects this tab, so the report menus and toolbar below are set
			// by direct calls rather than through the page-changed handler.
			tabsetMain.SelectedTabPage = tabHomeBaseToday;

			Visible = true;

			// Subscribes to every event key at the lowest priority; only progress events are acted
			// on.
			EventBus.AddListener(EventBus.PRIORITY_LOWEST, EventBus.KEY_ALL, NewEventBusListener);
			SetupCatalogCategoryTrees();
			HomeBaseApp.Model.SecurityService.ObtainNewToken += OnObtainNewToken;

			// All report groups start hidden because the HomeBase Today tab has no reports.
			SetListingReportMenuVisibility(false);
			SetWantReportMenuVisibility(false);
			SetInvoiceReportMenuVisibility(false);
			SetClientsReportMenuVisibility(false);

			SetToolbarButtonStates();
			LoadSpellCheckDictionaries();
			Log.Debug("MainForm.MainForm_Load() - end");
			}


		/// <summary>
		/// Clears any earlier dictionaries, then maps the UI culture's two-letter language to a
		/// dictionary code. Example: a de-AT UI culture gives "de", which maps to "de-DE"; an
		/// unsupported "nl" falls back to "en-US".
		/// </summary>
		private void LoadSpellCheckDictionaries()
			{
			sharedDictionaryStorage1.Dictionaries.Clear();

			string appIsoCode = GetLanguageCodeForIso(Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName.ToLower());
			LoadDictionariesForLanguage(appIsoCode);
			}

		/// <summary>
		/// Spell checking is enabled only when the main .dic/.aff pair loads. The custom dictionary
		/// is optional and is added only next to a main one.
		/// </summary>
		private void LoadDictionariesForLanguage(string languageCode)
			{
			var dictionary = CreateDictionaryForIsoLanguage(languageCode);

			if (dictionary != null)
				{
				HomeBaseApp.Model.SpellCheckEnabled = true;
				sharedDictionaryStorage1.Dictionaries.Add(dictionary);
				var customDictionary = CreateCustomDictionaryForIsoLanguage(languageCode);
				if (customDictionary != null)
					{
					sharedDictionaryStorage1.Dictionaries.Add(customDictionary);
					}
				}
			else
				{
				HomeBaseApp.Model.SpellCheckEnabled = false;
				Log.Info("Disabling SpellCheck feature as no Dictionaries were loaded.");
				}
			}

		/// <summary>
		/// Only five languages are mapped; any other code, including an empty one, gives "en-US".
		/// </summary>
		private static string GetLanguageCodeForIso(string twoLetterIso)
			{
			switch (twoLetterIso)
				{
				case "en":
					return "en-US";
				case "de":
					return "de-DE";
				case "fr":
					return "fr-FR";
				case "es":
					return "es-ES";
				case "it":
					return "it-IT";
				default:
					{
					return "en-US";
					}
				}
			}

		/// <summary>
		/// Looks in the installed dictionaries folder for &lt;code&gt;.dic and &lt;code&gt;.aff,
		/// and both must exist for an OpenOffice-format dictionary to be built with the matching
		/// culture. Example: "fr-FR" needs dictionaries/fr-FR.dic and dictionaries/fr-FR.aff. If
		/// either is missing, a warning is logged and null is returned, which turns spell checking
		/// off.
		/// </summary>
		private static DevExpress.XtraSpellChecker.SpellCheckerISpellDictionary CreateDictionaryForIsoLanguage(string languageCode)
			{
			string dictionaryFileName = ApplicationUtil.GetInstalledFilePath(string.Format("dictionaries{0}{1}.dic", Path.DirectorySeparatorChar, languageCode));
			string affixFileName = ApplicationUtil.GetInstalledFilePath(string.Format("dictionaries{0}{1}.aff", Path.DirectorySeparatorChar, languageCode));

			if (File.Exists(dictionaryFileName) && File.Exists(affixFileName))
				{
				var dictionary = new DevExpress.XtraSpellChecker.SpellCheckerOpenOfficeDictionary(dictionaryFileName,
																								  affixFileName,
																								  new System.Globalization.CultureInfo(languageCode));
				return dictionary;
				}
			Log.WarnFormat("Did not load SpellCheck feature - could not find Dictionary file at path: {0} or Aiff file at path: {1}.  "+
				"Both of these files are required in order to enable the Spell Check feature for the application language {2}.", 
				dictionaryFileName, affixFileName, languageCode);
			return null;
			}

		/// <summary>
		/// The custom dictionary is custom_&lt;code&gt;.dic under the path from GetFilePath, not
		/// the installed path. If it is missing, the folder and an empty file are created and
		/// opened to all users; errors during creation are logged and swallowed. The second
		/// existence check decides the result, so a failed creation returns null instead of
		/// throwing.
		/// </summary>
		private static DevExpress.XtraSpellChecker.SpellCheckerCustomDictionary CreateCustomDictionaryForIsoLanguage(string languageCode)
			{
			string dictionaryFileName = ApplicationUtil.GetFilePath(string.Format("dictionaries{0}custom_{1}.dic", Path.DirectorySeparatorChar, languageCode));
			if (!File.Exists(dictionaryFileName))
				{
				try
					{
					string folder = ApplicationUtil.GetFilePath(string.Format("dictionaries"));
					Directory.CreateDirectory(folder);
					// CreateText followed by Close leaves an empty file, which is enough for the
					// custom dictionary to open.
					TextWriter writer = File.CreateText(dictionaryFileName);
					writer.Close();
					ApplicationUtil.SetFilePermissionsForAllUsers(dictionaryFileName);
					}
				catch (Exception e)
					{
					Log.Error(string.Format("Error occured trying to create the Custom Dictionary file: {0}", dictionaryFileName), e);
					}
				}
			if (File.Exists(dictionaryFileName))
				{
				return new DevExpress.XtraSpellChecker.SpellCheckerCustomDictionary(dictionaryFileName, new System.Globalization.CultureInfo(languageCode));
				}
			return null;
			}


		/// <summary>
		/// Reloads the catalog tree and the edit panel when the model reports a catalog list
		/// update; the category tree is left alone.
		/// </summary>
		private void OnCatalogListUpdatedEvent(object sender, EventArgs args)
			{
			_catalogTree.Reload();
			_editPanel.Reload();
			}

		/// <summary>
		/// Dispatches the edit panel's request; action values other than add and remove are
		/// ignored.
		/// </summary>
		private void OnAssociateListingsToLookupItem(object sender, AssociateListingsToLookupItemEventArgs args)
			{
			switch (args.ActionToPerform)
				{
				case AssociationAction.AddAssociation:
					AssociateListingsToLookupitem(args.SelectedLookupItem);
					break;
				case AssociationAction.RemoveAssociation:
					RemoveAssociationFromListings();
					break;
				}
			}

		/// <summary>
		/// Assigns _currentTree before SetActiveCatalogCategoryTab, which reads it. Listing reports
		/// show on the Listings, Categories and Catalogs tabs because all three show the listings
		/// grid; each other report group shows only on its own tab. Toolbar states are recalculated
		/// last because they depend on the selected page.
		/// </summary>
		private void tabsetMain_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
			{
			if (Equals(e.Page, tabCatalogs))
				{
				_currentTree = _catalogTree;
				SetActiveCatalogCategoryTab(e.Page);
				}
			else if (Equals(e.Page, tabCategories))
				{
				_currentTree = _categoryTree;
				SetActiveCatalogCategoryTab(e.Page);
				}
			else
				{
				_currentTree = null;
				SetActiveCatalogCategoryTab(e.Page);
				}


			SetListingReportMenuVisibility((Equals(e.Page, tabListings))
			                               || (Equals(e.Page, tabCategories))
			                               || (Equals(e.Page, tabCatalogs)));
			SetWantReportMenuVisibility(Equals(e.Page, tabWants));
			SetInvoiceReportMenuVisibility(Equals(e.Page, tabInvoices));
			SetClientsReportMenuVisibility(Equals(e.Page, tabClients));
			SetToolbarButtonStates();
			}

		/// <summary>
		/// Shows or hides the listing, catalog and category report items as one group. Never
		/// removes them from the menu entirely, not just greys them out.
		/// </summary>
		private void SetListingReportMenuVisibility(bool visible)
			{
			exportListingOverviewMenuItem.Visibility = visible ? BarItemVisibility.Always : BarItemVisibility.Never;
			exportListingListViewMenuItem.Visibility = visible ? BarItemVisibility.Always : BarItemVisibility.Never;
			exportListingDetailViewMenuItem.Visibility = visible ? BarItemVisibility.Always : BarItemVisibility.Never;

			exportCatalogNamesMenuItem.Visibility = visible ? BarItemVisibility.Always : BarItemVisibility.Never;
			exportCatalogListViewMenuItem.Visibility = visible ? BarItemVisibility.Always : BarItemVisibility.Never;
			exportCatalogsDetailViewMenuItem.Visibility = visible ? BarItemVisibility.Always : BarItemVisibility.Never;

			exportCategoryNamesMenuItem.Visibility = visible ? BarItemVisibility.Always : BarItemVisibility.Never;
			exportCategorieListViewMenuItem.Visibility = visible ? BarItemVisibility.Always : BarItemVisibility.Never;
			exportCategoriesDetailViewMenuItem.Visibility = visible ? BarItemVisibility.Always : BarItemVisibility.Never;
			}

		private void SetWantReportMenuVisibility(bool visible)
			{
			exportWantsByClientMenuItem.Visibility = visible ? BarItemVisibility.Always : BarItemVisibility.Never;
			exportWantsListViewMenuItem.Visibility = visible ? BarItemVisibility.Always : BarItemVisibility.Never;
			}

		private void SetInvoiceReportMenuVisibility(bool visible)
			{
			exportInvoicesMenuItem.Visibility = visible ? BarItemVisibility.Always : BarItemVisibility.Never;
			exportTaxTotalsMenuItem.Visibility = visible ? BarItemVisibility.Always : BarItemVisibility.Never;
			}

		private void SetClientsReportMenuVisibility(bool visible)
			{
			exportMailingLabelsMenuItem.Visibility = visible ? BarItemVisibility.Always : BarItemVisibility.Never;
			exportClientsDetailViewMenuItem.Visibility = visible ? BarItemVisibility.Always : BarItemVisibility.Never;
			}

		/// <summary>
		/// Re-filters first so that the edit panel's buttons reflect the new tree selection. The
		/// catalog tree handler below does the same.
		/// </summary>
		private void _categoryTree_SelectionChanged(object sender, int newSelectionCount, EventArgs e)
			{
			UpdateGridFilter();
			SetFilterPanelButtonState();
			}

		private void _catalogTree_SelectionChanged(object sender, int newSelectionCount, EventArgs e)
			{
			UpdateGridFilter();
			SetFilterPanelButtonState();
			}

		/// <summary>
		/// Runs once, after the form is first displayed. The splash is disposed and released,
		/// startup completion is signalled, then pending data upgrades run, the first-launch import
		/// wizard is offered, and a separate thread starts the update check.
		/// </summary>
		private void MainForm_Shown(object sender, EventArgs e)
			{
			_splashWindow.Hide();
			_splashWindow.Dispose();
			_splashWindow = null;
			HomeBaseApp.NotifyStartupComplete();
			UpgradeData();
			ShowImportWindowOnFirstLaunch();
			CheckForApplicationUpdates();
			}

		/// <summary>
		/// Looks up the upgrades needed from the stored data.version, which is 0 when never set.
		/// Only when there is at least one upgrade is the list handed to the progress worker, and
		/// the stored version is moved to current once the DoWorkInBackground call returns.
		/// </summary>
		private void UpgradeData()
			{
			var dataUpgrades = DataUpgradeFactory.GetDataUpgradesForVersion(HomeBaseApp.Model.Settings.GetIntValueOrDefault("data.version", 0));
			if (dataUpgrades.Count > 0)
				{
				var backgroundWorker = new BackgroundProgressWorker(DisplayMessages.Status_Upgrading_PreviousVersion, DisplayMessages.Status_Upgrading, UpgradeDataInBackground);
				backgroundWorker.DoWorkInBackground(dataUpgrades);
				HomeBaseApp.Model.Settings.UpdateDataChangeVersionToCurrent();
				}
			}

		/// <summary>
		/// Runs each upgrade in list order on the same progress worker and resets progress between
		/// upgrades, so each one reports its progress from a fresh start. A param that is not a
		/// List&lt;IDataUpgrade&gt; does nothing.
		/// </summary>
		private void UpgradeDataInBackground(IBackgroundWorker worker, object param)
			{
			var backgroundWorker = (BackgroundProgressWorker) worker;
			var dataUpgrades = param as List<IDataUpgrade>;
			if (dataUpgrades != null)
				{
				foreach (IDataUpgrade upgrade in dataUpgrades)
					{
					upgrade.UpgradeData(backgroundWorker);
					backgroundWorker.ResetProgress();
					}
				}
			}

		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
			{
			// Nothing is done when the application is already exiting. Otherwise a Task Manager
			// close skips the prompts but still saves the listing panel's state, while any other
			// close reason runs the confirmations first.
			if (!HomeBaseApp.IsApplicationExiting)
				{
				//Since we are shutting down normally, we need to prompt the user to make sure the wish to shut down.
				if (e.CloseReason != CloseReason.TaskManagerClosing)
					{
					PerformClosingDialogConfirmations(e);
					}
				//If we not cancelling the shutdown, save the window state.
				if (!e.Cancel)
					{
					// Reached only when no prompt cancelled the close, so a cancelled exit does
					// not save user state.
					ListingsTabPanel.SaveUserState();
					}
				}

			}

		/// <summary>
		/// Runs three steps, each controlled by a disable.message.* setting that defaults to false,
		/// meaning the prompt is shown: exit confirmation, offer to send pending uploads, and offer
		/// to back up. Answering No to the first sets Cancel, and the later steps check Cancel, so
		/// nothing more is asked.
		/// </summary>
		private void PerformClosingDialogConfirmations(FormClosingEventArgs e)
			{
			if (!HomeBaseApp.Model.Settings.GetBoolValueOrDefault("disable.message.closeconfirmation", false))
				{
				DialogResult result = XtraMessageBox.Show(UserInterface.MainForm_Exit_ExitHomeBase,
				                                          UserInterface.MainForm_Exit_ExitHomebaseTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (result == DialogResult.No)
					{
					e.Cancel = true;
					}
				}

			//If we are not cancelling and the user has not opted out, prompt them to send any pending updates.
			if (!e.Cancel && !HomeBaseApp.Model.Settings.GetBoolValueOrDefault("disable.message.sendupdates", false))
				{
				PropmptSendUpdatesOnExit();
				}

			//If we are not cancelling and the user has not opted out, prompt them to do a backup now.
			if (!e.Cancel && !HomeBaseApp.Model.Settings.GetBoolValueOrDefault("disable.message.backuponexit", false))
				{
				PropmptPerformBackupOnExit();
				}
			}

		/// <summary>
		/// Yes opens the backup folder picker; No lets shutdown go on without a backup.
		/// </summary>
		private static void PropmptPerformBackupOnExit()
			{
			DialogResult backupDlgResult = XtraMessageBox.Show(UserInterface.MainForm_Exit_BackupBeforeExit,
			                                                   UserInterface.MainForm_Exit_BackupDatabase, MessageBoxButtons.YesNo,
			                                                   MessageBoxIcon.Question);
			if (backupDlgResult == DialogResult.Yes)
				{
				BackupDatabase();
				}
			}

		/// <summary>
		/// Listings and wants are asked about separately, each only if it has pending uploads. Each
		/// Yes runs the upload at once, before shutdown goes on.
		/// </summary>
		private void PropmptSendUpdatesOnExit()
			{
			DialogResult updateDlgResult;
			if (HomeBaseApp.Model.Listings.HasListingsPendingUpload())
				{
				updateDlgResult = XtraMessageBox.Show(UserInterface.MainForm_Exit_SendListingUpdatesToSoltebex,
				                                      UserInterface.MainForm_Exit_SendUpdates, MessageBoxButtons.YesNo,
				                                      MessageBoxIcon.Question);
				if (updateDlgResult == DialogResult.Yes)
					{
					SendListingUpdatesToSolteBex();
					}
				}

			if (HomeBaseApp.Model.Wants.HasWantsPendingUpload())
				{
				updateDlgResult = XtraMessageBox.Show(UserInterface.MainForm_Exit_SendWantUpdatesToSoltebex,
				                                      UserInterface.MainForm_Exit_SendUpdates, MessageBoxButtons.YesNo,
				                                      MessageBoxIcon.Question);
				if (updateDlgResult == DialogResult.Yes)
					{
					SendWantUpdatesToSolteBex();
					}
				}
			}

		/// <summary>
		/// Maps the selected page to its panel. Categories and Catalogs count as listings and
		/// return the listings panel; the HomeBase Today tab gives null.
		/// </summary>
		private IMetaTabPanel CurrentTabPanel
			{
			get
				{
				if (IsListingsTabActive())
					{
					return ListingsTabPanel;
					}
				if (IsClientsTabActive())
					{
					return ClientsTabPanel;
					}
				if (IsWantsTabActive())
					{
					return WantsTabPanel;
					}
				if (IsInvoicesTabActive())
					{
					return InvoicesTabPanel;
					}
				return null;
				}
			}

		private void OnImportMenuClicked(object sender, ItemClickEventArgs e)
			{
			ShowImportWizard();
			}

		/// <summary>
		/// Grid binding is suspended while the modal wizard runs. The finally block reloads invoice
		/// items before resuming the grids, then reloads listing associations and both trees,
		/// whether the wizard finished, was cancelled or threw. The wizard's DialogResult is
		/// returned to the caller.
		/// </summary>
		private DialogResult ShowImportWizard()
			{
			try
				{
				SuspendGridBinding();
				var importWizard = new ImportWizardForm();
				DialogResult result = importWizard.ShowDialog();
				importWizard.Dispose();
				return result;
				}
			finally
				{
				HomeBaseApp.Model.Invoices.ReloadInvoiceItems();
				ResumeGridBinding();
				HomeBaseApp.Model.Listings.ReloadAssociations();
				_categoryTree.Reload();
				_catalogTree.Reload();
				}
			}

		/// <summary>
		/// Suspends binding for listings, clients, wants and invoices in that order, and
		/// ResumeGridBinding uses the same order. Callers pair the two in try/finally.
		/// </summary>
		private void SuspendGridBinding()
			{
			ListingsTabPanel.SuspendGridBinding();
			ClientsTabPanel.SuspendGridBinding();
			WantsTabPanel.SuspendGridBinding();
			InvoicesTabPanel.SuspendGridBinding();
			}

		private void ResumeGridBinding()
			{
			ListingsTabPanel.ResumeGridBinding();
			ClientsTabPanel.ResumeGridBinding();
			WantsTabPanel.ResumeGridBinding();
			InvoicesTabPanel.ResumeGridBinding();
			}

		private void OnExportMenuClicked(object sender, ItemClickEventArgs e)
			{
			var exportWizard = new ExportWizardForm();
			exportWizard.ShowDialog();
			exportWizard.Dispose();
			}

		/// <summary>
		/// Lets other windows create records through the matching tab panel. These methods do not
		/// switch tabs and return the editor's DialogResult.
		/// </summary>
		internal DialogResult NewClient()
			{
			return ClientsTabPanel.AddNewItemClicked();
			}

		internal DialogResult NewClientFromCopy(Client tempClient)
			{
			return ClientsTabPanel.AddNewItemFromCopy(tempClient);
			}

		internal DialogResult NewListingFromCopy(Listing tempListing)
			{
			return ListingsTabPanel.AddNewItemFromCopy(tempListing);
			}

		internal DialogResult NewWantFromCopy(Want tempWant)
			{
			return WantsTabPanel.AddNewItemFromCopy(tempWant);
			}

		/// <summary>
		/// Shows the status item and repaints at once with Refresh, so the text appears even while
		/// the UI thread stays busy in a long operation.
		/// </summary>
		internal void SetStatusMessage(string description)
			{
			barStaticItem3.Visibility = BarItemVisibility.Always;
			barStaticItem3.Caption = description;
			Refresh();
			}

		/// <summary>
		/// Hides the status item again after emptying its caption; this pairs with
		/// SetStatusMessage.
		/// </summary>
		public void ClearStatusMessage()
			{
			barStaticItem3.Caption = string.Empty;
			barStaticItem3.Visibility = BarItemVisibility.Never;
			Refresh();
			}

		private void OnUploadListingChangesClicked(object sender, ItemClickEventArgs e)
			{
			SendListingUpdatesToSolteBex();
			}

		/// <summary>
		/// Mirrors SendWantUpdatesToSolteBex for listings. A NoError result shows nothing.
		/// </summary>
		private void SendListingUpdatesToSolteBex()
			{
			try
				{
				SuspendGridBinding();
				// Forced re-validation happens while binding is suspended and before the upload
				// call.
				if (HomeBaseApp.Model.Settings.RequiresListingsValidation())
					{
					var validator = new ListingsValidationHelper();
					validator.ForceReValidation();
					}
				// Unlike the wants upload, the result boxes here are owned by this form.
				BelravelServiceResult result = SoltebexService.SendListingUpdatesToSolteBex();
				if (result == BelravelServiceResult.UserCancelled)
					{
					XtraMessageBox.Show(this, ErrorMessages.WebServiceCall_NeedSecurityToken,
					                    ErrorMessages.WebServiceCall_NeedSecurityToken_Title, MessageBoxButtons.OK,
					                    MessageBoxIcon.Information);
					}
				else if (result == BelravelServiceResult.ErrorOccured)
					{
					XtraMessageBox.Show(this, ErrorMessages.WebServiceCall_Error_UpdatingListings,
					                    ErrorMessages.WebServiceCall_Error_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			finally
				{
				ResumeGridBinding();
				}
			}

		/// <summary>
		/// Statistics forms need InitializeForm before ShowDialog; each is disposed after it
		/// closes.
		/// </summary>
		private void OnSessionStatisticsMenuClicked(object sender, ItemClickEventArgs e)
			{
			var form = new SessionStatisticsForm();
			form.InitializeForm();
			form.ShowDialog();
			form.Dispose();
			}

		private void OnImportStatisticsMenuClicked(object sender, ItemClickEventArgs e)
			{
			var form = new ImportStatisticsForm();
			form.InitializeForm();
			form.ShowDialog();
			form.Dispose();
			}

		private void OnExportMenuItemClicked(object sender, ItemClickEventArgs e)
			{
			var form = new ExportStatisticsForm();
			form.InitializeForm();
			form.ShowDialog();
			form.Dispose();
			}

		/// <summary>
		/// Listing reports use only the listings the grid currently shows after filtering, tree
		/// filter included. Any failure while building or generating is logged and shown as a
		/// report-specific export-failed message.
		/// </summary>
		private void OnExportListViewMenuItemClicked(object sender, ItemClickEventArgs e)
			{
			try
				{
				var report = new ListingListViewReport();
				report.InitializeReport(ListingsTabPanel.GetFilteredListings());
				GenerateReport(report);
				}
			catch (Exception ex)
				{
				Log.Error("Export of Listings List View Report failed.", ex);
				XtraMessageBox.Show(UserInterface.Reports_ExportReportFailed_ListingsListViewReport,
				                    UserInterface.Reports_ExportReportFailed_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

		/// <summary>
		/// Builds the report document through the background worker first, then opens the preview
		/// after the DoWorkInBackground call returns.
		/// </summary>
		private static void GenerateReport(DevExpress.XtraReports.UI.XtraReport report)
			{
			var worker = new GenerateReportBackgroundWorker();
			worker.DoWorkInBackground(report);
			report.ShowPreviewDialog();
			}

		private void OnExportDetailViewMenuItemClicked(object sender, ItemClickEventArgs e)
			{
			try
				{
				var report = new ListingDetailViewReport();
				report.InitializeReport(ListingsTabPanel.GetFilteredListings());
				GenerateReport(report);
				}
			catch (Exception ex)
				{
				Log.Error("Export of Listings Detail View Report failed.", ex);
				XtraMessageBox.Show(UserInterface.Reports_ExportReportFailed_ListingsDetailViewReport,
				                    UserInterface.Reports_ExportReportFailed_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

		private void OnExportListingOverviewMenuItemClicked(object sender, ItemClickEventArgs e)
			{
			try
				{
				var report = new ListingOverviewReport();
				report.InitializeReport(ListingsTabPanel.GetFilteredListings());
				GenerateReport(report);
				}
			catch (Exception ex)
				{
				Log.Error("Export of Listings Overview Report failed.", ex);
				XtraMessageBox.Show(UserInterface.Reports_ExportReportFailed_ListingsOverviewReport,
				                    UserInterface.Reports_ExportReportFailed_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}


		/// <summary>
		/// Wants reports use the wants the wants grid currently shows after filtering.
		/// </summary>
		private void OnExportWantsbyClientMenuClicked(object sender, ItemClickEventArgs e)
			{
			try
				{
				var report = new WantsByClientReport();
				report.InitializeReport(WantsTabPanel.GetFilteredWants());
				GenerateReport(report);
				}
			catch (Exception ex)
				{
				Log.Error("Export of Wants by Client Report failed.", ex);
				XtraMessageBox.Show(UserInterface.Reports_ExportReportFailed_WantsByClientReport,
				                    UserInterface.Reports_ExportReportFailed_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

		private void onExportWantsDetailViewMenuClicked(object sender, ItemClickEventArgs e)
			{
			try
				{
				var report = new WantsDetailViewReport();
				report.InitializeReport(WantsTabPanel.GetFilteredWants());
				GenerateReport(report);
				}
			catch (Exception ex)
				{
				Log.Error("Export of Wants Defail View Report failed.", ex);
				XtraMessageBox.Show(UserInterface.Reports_ExportReportFailed_WantsDetailReport,
				                    UserInterface.Reports_ExportReportFailed_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

		private void OnBackupDatabaseClicked(object sender, ItemClickEventArgs e)
			{
			BackupDatabase();
			}

		/// <summary>
		/// Opens the folder picker at &lt;local storage&gt;/backups, creating that folder if
		/// missing, but the user may choose any folder. The backup runs only on OK, and the dialog
		/// is disposed either way.
		/// </summary>
		private static void BackupDatabase()
			{
			var folderBrowser = new FolderBrowserDialog();
			string backupDirectory = Path.Combine(ApplicationUtil.GetLocalFileStorage(), "backups");

			if (!Directory.Exists(backupDirectory))
				{
				Directory.CreateDirectory(backupDirectory);
				}

			folderBrowser.SelectedPath = backupDirectory;

			DialogResult dlgResult = folderBrowser.ShowDialog();
			if (dlgResult == DialogResult.OK)
				{
				DbManager.BackupDatabase(folderBrowser.SelectedPath);
				}
			folderBrowser.Dispose();
			}

		/// <summary>
		/// Restoring replaces the current database, so a warning must be answered Yes first. The
		/// message's {0} placeholder receives a line break.
		/// </summary>
		private void OnRestoreDatabaseClicked(object sender, ItemClickEventArgs e)
			{
			DialogResult restoreDlgResult = XtraMessageBox.Show(string.Format(UserInterface.Restore_WarningScreen, Environment.NewLine),
			                                                    UserInterface.Restore_WarningTitle, MessageBoxButtons.YesNo,
			                                                    MessageBoxIcon.Warning);

			if (restoreDlgResult == DialogResult.Yes)
				{
				DisplayRestoreFileDialog();
				}
			}

		/// <summary>
		/// Opens in the backups folder. Even after the dialog's own existence check, the path is
		/// checked again and must end in .bkp, compared case-insensitively: "data.BKP" passes,
		/// while "data.zip" is rejected with a message. A valid file is restored and the
		/// application restarted.
		/// </summary>
		private void DisplayRestoreFileDialog()
			{
			var opfDlg = new OpenFileDialog();
			string backupDirectory = Path.Combine(ApplicationUtil.GetLocalFileStorage(), "backups");

			opfDlg.CheckFileExists = true;
			opfDlg.Multiselect = false;
			opfDlg.InitialDirectory = backupDirectory;
			opfDlg.Filter = UserInterface.MainForm_HomeBase3BackupFilter;

			DialogResult dlgResult = opfDlg.ShowDialog();
			if (dlgResult == DialogResult.OK)
				{
				string backupFile = opfDlg.FileName;
				// The extension is read before the existence check; FileInfo works from the path
				// string alone.
				string fileExtension = new FileInfo(backupFile).Extension;
				if (StringEval.IsEmpty(backupFile) || !File.Exists(backupFile))
					{
					XtraMessageBox.Show(UserInterface.Restore_NoBackupFile);
					}
				else if (!StringEval.IsEqualNoCase(fileExtension, ".bkp"))
					{
					XtraMessageBox.Show(UserInterface.Restore_NotValidFormat);
					}
				else
					{
					DbManager.RestoreDatabase(backupFile);
					// Restart follows the restore directly, so the application runs on the
					// restored database.
					HomeBaseApp.Restart();
					}
				}
			opfDlg.Dispose();
			}

		/// <summary>
		/// The guard also ensures CurrentTabPanel is non-null, since both test the same four tab
		/// groups. The Edit, Clone, Delete and Print handlers below use the same guard.
		/// </summary>
		private void OnToolbarAddRecordClicked(object sender, ItemClickEventArgs e)
			{
			if (IsValidEditRecordTabActive())
				{
				CurrentTabPanel.AddNewItemClicked();
				}
			}

		private void OnToolbarEditRecordClicked(object sender, ItemClickEventArgs e)
			{
			if (IsValidEditRecordTabActive())
				{
				CurrentTabPanel.EditItemClicked();
				}
			}

		private void OnToolbarCloneRecordClicked(object sender, ItemClickEventArgs e)
			{
			if (IsValidEditRecordTabActive())
				{
				CurrentTabPanel.CloneItemClicked();
				}
			}

		private void OnToolbarDeleteRecordClicked(object sender, ItemClickEventArgs e)
			{
			if (IsValidEditRecordTabActive())
				{
				CurrentTabPanel.DeleteItemClicked();
				}
			}

		private void OnToolbarPrintRecordClicked(object sender, ItemClickEventArgs e)
			{
			if (IsValidEditRecordTabActive())
				{
				CurrentTabPanel.PrintRecordsClicked();
				}
			}

		/// <summary>
		/// Price partner editing applies only to listings, including on the Categories and Catalogs
		/// tabs.
		/// </summary>
		private void OnToolbarPricePartnerRecordClicked(object sender, ItemClickEventArgs e)
			{
			if (IsListingsTabActive())
				{
				ListingsTabPanel.EditListingWithPricePartnerClicked();
				}
			}


		/// <summary>
		/// The Categories and Catalogs tabs show the listings grid, so they count as the listings
		/// tab.
		/// </summary>
		private bool IsListingsTabActive()
			{
			return Equals(tabsetMain.SelectedTabPage, tabListings)
			       || Equals(tabsetMain.SelectedTabPage, tabCategories)
			       || Equals(tabsetMain.SelectedTabPage, tabCatalogs);
			}

		private bool IsClientsTabActive()
			{
			return Equals(tabsetMain.SelectedTabPage, tabClients);
			}

		private bool IsWantsTabActive()
			{
			return Equals(tabsetMain.SelectedTabPage, tabWants);
			}

		private bool IsInvoicesTabActive()
			{
			return Equals(tabsetMain.SelectedTabPage, tabInvoices);
			}

		private bool IsValidEditRecordTabActive()
			{
			return IsListingsTabActive() || IsClientsTabActive() || IsWantsTabActive() || IsInvoicesTabActive();
			}

		/// <summary>
		/// Works in two passes. First buttons are enabled by tab, then
		/// SetToolbarStatesBasedOnSelectedRows narrows them using the panel's selection rules; the
		/// New button is not narrowed. Captions and hints are rebuilt from format strings with the
		/// panel's record type, or the generic Record text on a tab without a panel.
		/// </summary>
		private void SetToolbarButtonStates()
			{
			toolbarNewRecordBtn.Enabled = IsValidEditRecordTabActive();
			toolbarEditRecordBtn.Enabled = IsValidEditRecordTabActive();
			toolbarCloneRecordBtn.Enabled = IsValidEditRecordTabActive();
			toolbarDeleteRecordBtn.Enabled = IsValidEditRecordTabActive();
			toolbarPricePartnerBtn.Enabled = IsListingsTabActive();
			toolbarPricePartnerBtn.Visibility = (IsListingsTabActive() ? BarItemVisibility.Always : BarItemVisibility.Never);
			toolbarPrintRecordBtn.Enabled = IsValidEditRecordTabActive();
			// ISBN lookup is shown only on the listing and wants tabs; only its visibility is
			// changed here.
			toolbarISBNLookupBtn.Visibility = (IsListingsTabActive() || IsWantsTabActive() ? BarItemVisibility.Always : BarItemVisibility.Never);

			string dataTypeText = UserInterface.MainForm_Record;
			if (IsValidEditRecordTabActive())
				{
				dataTypeText = CurrentTabPanel.GetRecordType();
				}

			toolbarNewRecordBtn.Caption = string.Format(UserInterface.MainForm_NewRecord, dataTypeText);
			toolbarNewRecordBtn.Hint = string.Format(UserInterface.MainForm_NewRecord_Hint, dataTypeText);

			toolbarEditRecordBtn.Caption = string.Format(UserInterface.MainForm_EditRecord, dataTypeText);
			toolbarEditRecordBtn.Hint = string.Format(UserInterface.MainForm_EditRecord_Hint, dataTypeText);

			toolbarCloneRecordBtn.Caption = string.Format(UserInterface.MainForm_CloneRecord, dataTypeText);
			toolbarCloneRecordBtn.Hint = string.Format(UserInterface.MainForm_CloneRecord_Hint, dataTypeText);

			toolbarDeleteRecordBtn.Caption = string.Format(UserInterface.MainForm_DeleteRecord, dataTypeText);
			toolbarDeleteRecordBtn.Hint = string.Format(UserInterface.MainForm_DeleteRecord_Hint, dataTypeText);

			toolbarPrintRecordBtn.Caption = string.Format(UserInterface.MainForm_PrintRecord, dataTypeText);
			toolbarPrintRecordBtn.Hint = string.Format(UserInterface.MainForm_PrintRecord_Hint, dataTypeText);


			SetToolbarStatesBasedOnSelectedRows();
			}

		/// <summary>
		/// Public so tab panels can subscribe. A grid selection change refreshes the toolbar and
		/// the tree edit panel together.
		/// </summary>
		public void OnGridSelectionChangedEvent(object sender, GridSelectionChangedEventArgs args)
			{
			SetToolbarButtonStates();
			SetFilterPanelButtonState();
			}

		/// <summary>
		/// Combines each button's tab-based state with the panel's permission using AND, so a
		/// button stays disabled if either says no. With no active panel, all five buttons end up
		/// disabled.
		/// </summary>
		private void SetToolbarStatesBasedOnSelectedRows()
			{
			toolbarEditRecordBtn.Enabled = toolbarEditRecordBtn.Enabled && (CurrentTabPanel != null ? CurrentTabPanel.CanEdit() : false);
			toolbarCloneRecordBtn.Enabled = toolbarCloneRecordBtn.Enabled && (CurrentTabPanel != null ? CurrentTabPanel.CanClone() : false);
			toolbarDeleteRecordBtn.Enabled = toolbarDeleteRecordBtn.Enabled && (CurrentTabPanel != null ? CurrentTabPanel.CanDelete() : false);
			toolbarPricePartnerBtn.Enabled = toolbarPricePartnerBtn.Enabled && (CurrentTabPanel != null ? CurrentTabPanel.CanLaunchSpecialEditor() : false);
			toolbarPrintRecordBtn.Enabled = toolbarPrintRecordBtn.Enabled && (CurrentTabPanel != null ? CurrentTabPanel.CanPrint() : false);
			}

		/// <summary>
		/// Opens the localized help link with the system's default handler for it.
		/// </summary>
		private void OnHomeBaseHelpClicked(object sender, ItemClickEventArgs e)
			{
			System.Diagnostics.Process.Start(HomeBase.ResourceFiles.UserInterface.HomeBase_HelpLink);
			}

		private void OnExportInvoicesMenuClicked(object sender, ItemClickEventArgs e)
			{
			try
				{
				var report = new InvoiceReport();
				report.InitializeReport(InvoicesTabPanel.GetFilteredInvoices());
				GenerateReport(report);
				}
			catch (Exception ex)
				{
				Log.Error("Export of Invoices Report failed.", ex);
				XtraMessageBox.Show(UserInterface.Reports_ExportReportFailed_InvoicesReport, UserInterface.Reports_ExportReportFailed_Title,
				                    MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

		/// <summary>
		/// Catalog reports get the catalog list and all its items, while category reports get only
		/// the categories returned by GetCategoriesWithBooks.
		/// </summary>
		private void OnExportCatalogsListViewClicked(object sender, ItemClickEventArgs e)
			{
			try
				{
				var report = new CatalogListViewReport();
				report.InitializeReport(HomeBaseApp.Model.Lists.CatalogList, HomeBaseApp.Model.Lists.CatalogList.ListItems);
				GenerateReport(report);
				}
			catch (Exception ex)
				{
				Log.Error("Export of Catalog List View Report failed.", ex);
				XtraMessageBox.Show(UserInterface.Reports_ExportReportFailed_CatalogListReport, UserInterface.Reports_ExportReportFailed_Title,
				                    MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

		private void OnExportCategoriesListViewClicked(object sender, ItemClickEventArgs e)
			{
			try
				{
				var report = new CatalogListViewReport();
				report.InitializeReport(HomeBaseApp.Model.Lists.CategoryList, HomeBaseApp.Model.Lists.GetCategoriesWithBooks());
				GenerateReport(report);
				}
			catch (Exception ex)
				{
				Log.Error("Export of Category List View Report failed.", ex);
				XtraMessageBox.Show(UserInterface.Reports_ExportReportFailed_CategoryListReport,
				                    UserInterface.Reports_ExportReportFailed_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

		private void OnExportCategoriesDetailViewClicked(object sender, ItemClickEventArgs e)
			{
			try
				{
				var report = new CatalogDetailViewReport();
				report.InitializeReport(HomeBaseApp.Model.Lists.CategoryList, HomeBaseApp.Model.Lists.GetCategoriesWithBooks());
				GenerateReport(report);
				}
			catch (Exception ex)
				{
				Log.Error("Export of Category Detail View Report failed.", ex);
				XtraMessageBox.Show(UserInterface.Reports_ExportReportFailed_CategoryDetailReport,
				                    UserInterface.Reports_ExportReportFailed_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

		private void OnExportCatalogsDetailViewClicked(object sender, ItemClickEventArgs e)
			{
			try
				{
				var report = new CatalogDetailViewReport();
				report.InitializeReport(HomeBaseApp.Model.Lists.CatalogList, HomeBaseApp.Model.Lists.CatalogList.ListItems);
				GenerateReport(report);
				}
			catch (Exception ex)
				{
				Log.Error("Export of Catalog Detail View Report failed.", ex);
				XtraMessageBox.Show(UserInterface.Reports_ExportReportFailed_CatalogDetailReport,
				                    UserInterface.Reports_ExportReportFailed_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

		private void OnExportCatalogNamesClicked(object sender, ItemClickEventArgs e)
			{
			try
				{
				var report = new CatalogNamesReport();
				report.InitializeReport(HomeBaseApp.Model.Lists.CatalogList, HomeBaseApp.Model.Lists.CatalogList.ListItems);
				GenerateReport(report);
				}
			catch (Exception ex)
				{
				Log.Error("Export of Catalog Names Report failed.", ex);
				XtraMessageBox.Show(UserInterface.Reports_ExportReportFailed_CatalogNames,
				                    UserInterface.Reports_ExportReportFailed_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

		private void OnExportCategoryNamesClicked(object sender, ItemClickEventArgs e)
			{
			try
				{
				var report = new CatalogNamesReport();
				report.InitializeReport(HomeBaseApp.Model.Lists.CategoryList, HomeBaseApp.Model.Lists.GetCategoriesWithBooks());
				GenerateReport(report);
				}
			catch (Exception ex)
				{
				Log.Error("Export of Category Names Report failed.", ex);
				XtraMessageBox.Show(UserInterface.Reports_ExportReportFailed_CategoryNames,
				                    UserInterface.Reports_ExportReportFailed_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

		private void OnExportMappingsClicked(object sender, ItemClickEventArgs e)
			{
			try
				{
				var report = new MappingsReport();
				// The mappings report gets its items from the model, not from any grid or tree
				// selection.
				report.InitializeReport(HomeBaseApp.Model.Lists.GetAllLookupListItemsForMappingReport());
				GenerateReport(report);
				}
			catch (Exception ex)
				{
				Log.Error("Export of Mappings Report failed.", ex);
				XtraMessageBox.Show(UserInterface.Reports_ExportReportFailed_MappingsReport, UserInterface.Reports_ExportReportFailed_Title,
				                    MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

		private void OnExportTaxTotalsClicked(object sender, ItemClickEventArgs e)
			{
			try
				{
				var report = new TaxTotalsReport();
				report.InitializeReport(InvoicesTabPanel.GetFilteredInvoices());
				GenerateReport(report);
				}
			catch (Exception ex)
				{
				Log.Error("Export of Tax Totals Report failed.", ex);
				XtraMessageBox.Show(UserInterface.Reports_ExportReportFailed_TaxTotalsReport,
				                    UserInterface.Reports_ExportReportFailed_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

		/// <summary>
		/// Labels are built from the filtered client list. The modal dialog is owned by this form
		/// and disposed after it closes.
		/// </summary>
		private void OnExportMailingLabelsClicked(object sender, ItemClickEventArgs e)
			{
			var form = new MailingLabelForm();
			form.InitializeDialog(ClientsTabPanel.GetFilteredClients());
			form.ShowDialog(this);
			form.Dispose();
			}

		private void OnExportClientsDetailViewClicked(object sender, ItemClickEventArgs e)
			{
			try
				{
				var report = new ClientsReport();
				report.InitializeReport(ClientsTabPanel.GetFilteredClients());
				GenerateReport(report);
				}
			catch (Exception ex)
				{
				Log.Error("Export of Clients Report failed.", ex);
				XtraMessageBox.Show(UserInterface.Reports_ExportReportFailed_ClientsReport, UserInterface.Reports_ExportReportFailed_Title,
				                    MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

		private void OnCmdManageLookupListsClicked(object sender, ItemClickEventArgs e)
			{
			var form = new ManageLookupListsForm();
			form.ShowDialog(this);
			}

		/// <summary>
		/// Runs the silent check on a new, non-background thread so the UI keeps responding.
		/// </summary>
		private void CheckForApplicationUpdates()
			{
			Thread checkForUpdates = new Thread(StartSilent);
			checkForUpdates.Start();
			}

		/// <summary>
		/// Sets this thread's UI culture from the HomeBase_Language setting, waits five seconds,
		/// runs the updater with the "silent" option, and restores the original culture in finally.
		/// </summary>
		private static void StartSilent()
			{
			CultureInfo originalCulture = Thread.CurrentThread.CurrentUICulture;
			try
				{
				Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture(HomeBase.Properties.Settings.Default.HomeBase_Language);
				Thread.Sleep(5000);
				CheckForUpdates("silent");
				}
			finally
				{
				Thread.CurrentThread.CurrentUICulture = originalCulture;
				}
			}

		/// <summary>
		/// Same as StartSilent but without the delay, and with the "checknow" option.
		/// </summary>
		private static void StartForceCheckNow()
			{
			CultureInfo originalCulture = Thread.CurrentThread.CurrentUICulture;
			try
				{
				Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture(HomeBase.Properties.Settings.Default.HomeBase_Language);
				CheckForUpdates("checknow");
				}
			finally
				{
				Thread.CurrentThread.CurrentUICulture = originalCulture;
				}
			}

		/// <summary>
		/// Runs only when both the updater path and the update URL have values. The arguments take
		/// the form "/&lt;option&gt; -url &lt;url&gt;", for example "/silent -url &lt;url&gt;". The
		/// process handle is closed at once without waiting, so the updater runs on its own, and
		/// start failures are only logged.
		/// </summary>
		private static void CheckForUpdates(string updateOption)
			{
			string updateCommand = ApplicationUtil.GetApplicationUpdaterPath();
			string updateUrl = ApplicationUtil.GetApplicationUpdateUrl();

			if (StringEval.HasValue(updateCommand) && StringEval.HasValue(updateUrl))
				{
				try
					{
					var process = Process.Start(updateCommand, string.Format("/{0} -url {1}", updateOption, updateUrl));
					if (process != null)
						{
						process.Close();
						}
					}
				catch (Exception ex)
					{
					Log.Error(string.Format("Error occured checking for application updates with the following command: {0} /{1} -url {2}", updateCommand, updateOption, updateUrl), ex);
					}
				}
			}

		/// <summary>
		/// The manual check also runs on its own thread, so the UI does not wait for the updater to
		/// start.
		/// </summary>
		private void OnCheckForUpdatesClicked(object sender, ItemClickEventArgs e)
			{
			Thread checkForUpdates = new Thread(StartForceCheckNow);
			checkForUpdates.Start();
			}

		/// <summary>
		/// Disposes the designer's component container before the base form disposes its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
			{
			if (disposing && (components != null))
				{
				components.Dispose();
				}
			base.Dispose(disposing);
			}

		/// <summary>
		/// Designer layout code. It builds every control, registers the menu and toolbar click
		/// handlers plus the Load, Shown, FormClosing and tab-change events, and sets default
		/// captions that InitializeLocalizedText later replaces. The split container starts inside
		/// the Listings tab showing only Panel2, and layout stays suspended until the end.
		/// </summary>
		private void InitializeComponent()
			{
			components = new System.ComponentModel.Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof (MainForm));
			splitContainerControl1 = new SplitContainerControl();
			listingsTabPanel = new ListingsTabPanel();
			defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(components);
			defaultToolTipController1 = new DevExpress.Utils.DefaultToolTipController(components);
			defaultBarAndDockingController1 = new DefaultBarAndDockingController(components);
			tabsetMain = new DevExpress.XtraTab.XtraTabControl();
			tabHomeBaseToday = new DevExpress.XtraTab.XtraTabPage();
			homeBaseTodayControl1 = new HomeBaseTodayControl();
			tabListings = new DevExpress.XtraTab.XtraTabPage();
			tabWants = new DevExpress.XtraTab.XtraTabPage();
			wantsTabPanel = new WantsTabPanel();
			tabClients = new DevExpress.XtraTab.XtraTabPage();
			clientsTabPanel = new ClientsTabPanel();
			tabInvoices = new DevExpress.XtraTab.XtraTabPage();
			invoicesTabPanel1 = new InvoicesTabPanel();
			tabCategories = new DevExpress.XtraTab.XtraTabPage();
			tabCatalogs = new DevExpress.XtraTab.XtraTabPage();
			barManager1 = new BarManager(components);
			MainToolbar = new Bar();
			toolbarNewRecordBtn = new BarLargeButtonItem();
			toolbarEditRecordBtn = new BarLargeButtonItem();
			toolbarCloneRecordBtn = new BarLargeButtonItem();
			toolbarDeleteRecordBtn = new BarLargeButtonItem();
			toolbarPrintRecordBtn = new BarLargeButtonItem();
			toolbarPricePartnerBtn = new BarLargeButtonItem();
			MainMenu = new Bar();
			menuFile = new BarSubItem();
			menuNewListingBtn = new BarLargeButtonItem();
			menuNewWantBtn = new BarLargeButtonItem();
			menuNewClientBtn = new BarLargeButtonItem();
			menuNewInvoiceBtn = new BarLargeButtonItem();
			cmdImport = new BarLargeButtonItem();
			cmdExport = new BarLargeButtonItem();
			cmdBackupDatabase = new BarLargeButtonItem();
			cmdRestoreDatabase = new BarLargeButtonItem();
			cmdExit = new BarLargeButtonItem();
			menuEdit = new BarSubItem();
			barSubItem1 = new BarSubItem();
			exportListingListViewMenuItem = new BarLargeButtonItem();
			exportListingDetailViewMenuItem = new BarLargeButtonItem();
			exportListingOverviewMenuItem = new BarLargeButtonItem();
			exportWantsByClientMenuItem = new BarLargeButtonItem();
			exportWantsListViewMenuItem = new BarLargeButtonItem();
			exportInvoicesMenuItem = new BarLargeButtonItem();
			exportTaxTotalsMenuItem = new BarLargeButtonItem();
			exportClientsDetailViewMenuItem = new BarLargeButtonItem();
			exportMailingLabelsMenuItem = new BarLargeButtonItem();
			exportCatalogNamesMenuItem = new BarLargeButtonItem();
			exportCatalogListViewMenuItem = new BarLargeButtonItem();
			exportCatalogsDetailViewMenuItem = new BarLargeButtonItem();
			exportCategoryNamesMenuItem = new BarLargeButtonItem();
			exportCategorieListViewMenuItem = new BarLargeButtonItem();
			exportCategoriesDetailViewMenuItem = new BarLargeButtonItem();
			exportMappingsMenuItem = new BarLargeButtonItem();
			menuTools = new BarSubItem();
			cmdUploadWantsToSolteBex = new BarLargeButtonItem();
			cmdUploadListingsToSolteBex = new BarLargeButtonItem();
			cmdUpdateLookupCodes = new BarLargeButtonItem();
			statisticsMenu = new BarSubItem();
			barLargeButtonItem5 = new BarLargeButtonItem();
			barLargeButtonItem6 = new BarLargeButtonItem();
			exportMenuItem = new BarLargeButtonItem();
			cmdManageCatalogs = new BarLargeButtonItem();
			cmdManageLookupLists = new BarLargeButtonItem();
			menuOptionsClicked = new BarLargeButtonItem();
			menuHelp = new BarSubItem();
			cmdHomeBaseHelpBtn = new BarLargeButtonItem();
			cmdAboutHomeBase = new BarLargeButtonItem();
			cmdCheckForUpdatesBtn = new BarLargeButtonItem();
			StatusBar = new Bar();
			barStaticItem3 = new BarStaticItem();
			barDockControlTop = new BarDockControl();
			barDockControlBottom = new BarDockControl();
			barDockControlLeft = new BarDockControl();
			barDockControlRight = new BarDockControl();
			smallImageList = new ImageList(components);
			cmdReports = new BarLargeButtonItem();
			toolbarISBNLookupBtn = new BarLargeButtonItem();
			barLargeButtonItem2 = new BarLargeButtonItem();
			barLargeButtonItem4 = new BarLargeButtonItem();
			barLargeButtonItem7 = new BarLargeButtonItem();
			barSubItem2 = new BarSubItem();
			repositoryItemMarqueeProgressBar1 = new RepositoryItemMarqueeProgressBar();
			panelControl1 = new PanelControl();
			sharedDictionaryStorage1 = new DevExpress.XtraSpellChecker.SharedDictionaryStorage(components);
			((ISupportInitialize) splitContainerControl1).BeginInit();
			splitContainerControl1.SuspendLayout();
			((ISupportInitialize) defaultBarAndDockingController1.Controller).BeginInit();
			((ISupportInitialize) tabsetMain).BeginInit();
			tabsetMain.SuspendLayout();
			tabHomeBaseToday.SuspendLayout();
			tabListings.SuspendLayout();
			tabWants.SuspendLayout();
			tabClients.SuspendLayout();
			tabInvoices.SuspendLayout();
			((ISupportInitialize) barManager1).BeginInit();
			((ISupportInitialize) repositoryItemMarqueeProgressBar1).BeginInit();
			((ISupportInitialize) panelControl1).BeginInit();
			panelControl1.SuspendLayout();
			SuspendLayout();
			// 
			// splitContainerControl1
			// 
			splitContainerControl1.CaptionLocation = DevExpress.Utils.Locations.Left;
			splitContainerControl1.Dock = DockStyle.Fill;
			splitContainerControl1.Location = new Point(0, 0);
			splitContainerControl1.Name = "splitContainerControl1";
			splitContainerControl1.Panel1.AppearanceCaption.Options.UseTextOptions = true;
			splitContainerControl1.Panel1.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			splitContainerControl1.Panel1.BorderStyle = BorderStyles.NoBorder;
			splitContainerControl1.Panel1.CaptionLocation = DevExpress.Utils.Locations.Left;
			splitContainerControl1.Panel1.Text = "Categories / Catalogs";
			splitContainerControl1.Panel2.BorderStyle = BorderStyles.NoBorder;
			splitContainerControl1.Panel2.Controls.Add(listingsTabPanel);
			splitContainerControl1.Panel2.Text = "All Listings";
			splitContainerControl1.PanelVisibility = SplitPanelVisibility.Panel2;
			splitContainerControl1.Size = new Size(779, 423);
			splitContainerControl1.SplitterPosition = 175;
			splitContainerControl1.TabIndex = 0;
			// 
			// listingsTabPanel
			// 
			listingsTabPanel.Appearance.BackColor = Color.Transparent;
			listingsTabPanel.Appearance.Options.UseBackColor = true;
			listingsTabPanel.Dock = DockStyle.Fill;
			listingsTabPanel.Location = new Point(0, 0);
			listingsTabPanel.Name = "listingsTabPanel";
			listingsTabPanel.Size = new Size(779, 423);
			listingsTabPanel.TabIndex = 1;
			// 
			// defaultLookAndFeel1
			// 
			defaultLookAndFeel1.LookAndFeel.SkinName = "iMaginary";
			// 
			// defaultToolTipController1
			// 
			defaultToolTipController1.DefaultController.AutoPopDelay = 10000;
			// 
			// tabsetMain
			// 
			tabsetMain.Dock = DockStyle.Fill;
			tabsetMain.HeaderButtonsShowMode = DevExpress.XtraTab.TabButtonShowMode.Never;
			tabsetMain.Location = new Point(2, 4);
			tabsetMain.Name = "tabsetMain";
			tabsetMain.SelectedTabPage = tabHomeBaseToday;
			tabsetMain.Size = new Size(788, 453);
			tabsetMain.TabIndex = 4;
			tabsetMain.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[]
				{
				tabHomeBaseToday, tabListings, tabWants, tabClients, tabInvoices, tabCategories, tabCatalogs
				});
			tabsetMain.SelectedPageChanged += tabsetMain_SelectedPageChanged;
			// 
			// tabHomeBaseToday
			// 
			tabHomeBaseToday.Controls.Add(homeBaseTodayControl1);
			tabHomeBaseToday.Name = "tabHomeBaseToday";
			tabHomeBaseToday.Size = new Size(779, 423);
			tabHomeBaseToday.Text = "soltebex.com";
			// 
			// homeBaseTodayControl1
			// 
			homeBaseTodayControl1.Appearance.BackColor = SystemColors.Window;
			homeBaseTodayControl1.Appearance.Options.UseBackColor = true;
			homeBaseTodayControl1.Dock = DockStyle.Fill;
			homeBaseTodayControl1.Location = new Point(0, 0);
			homeBaseTodayControl1.Name = "homeBaseTodayControl1";
			homeBaseTodayControl1.Size = new Size(779, 423);
			homeBaseTodayControl1.TabIndex = 0;
			// 
			// tabListings
			// 
			tabListings.Controls.Add(splitContainerControl1);
			tabListings.Name = "tabListings";
			tabListings.Size = new Size(779, 423);
			tabListings.Text = "Listings";
			// 
			// tabWants
			// 
			tabWants.Controls.Add(wantsTabPanel);
			tabWants.Name = "tabWants";
			tabWants.Size = new Size(779, 423);
			tabWants.Text = "Wants";
			// 
			// wantsTabPanel
			// 
			wantsTabPanel.Dock = DockStyle.Fill;
			wantsTabPanel.Location = new Point(0, 0);
			wantsTabPanel.Name = "wantsTabPanel";
			wantsTabPanel.Size = new Size(779, 423);
			wantsTabPanel.TabIndex = 0;
			// 
			// tabClients
			// 
			tabClients.Controls.Add(clientsTabPanel);
			tabClients.Name = "tabClients";
			tabClients.Size = new Size(779, 423);
			tabClients.Text = "Clients";
			// 
			// clientsTabPanel
			// 
			clientsTabPanel.Dock = DockStyle.Fill;
			clientsTabPanel.Location = new Point(0, 0);
			clientsTabPanel.Name = "clientsTabPanel";
			clientsTabPanel.Size = new Size(779, 423);
			clientsTabPanel.TabIndex = 0;
			// 
			// tabInvoices
			// 
			tabInvoices.Controls.Add(invoicesTabPanel1);
			tabInvoices.Name = "tabInvoices";
			tabInvoices.Size = new Size(779, 423);
			tabInvoices.Text = "Invoices";
			// 
			// invoicesTabPanel1
			// 
			invoicesTabPanel1.Dock = DockStyle.Fill;
			invoicesTabPanel1.Location = new Point(0, 0);
			invoicesTabPanel1.Name = "invoicesTabPanel1";
			invoicesTabPanel1.Size = new Size(779, 423);
			invoicesTabPanel1.TabIndex = 0;
			// 
			// tabCategories
			// 
			tabCategories.Name = "tabCategories";
			tabCategories.Size = new Size(779, 423);
			tabCategories.Text = UserInterface.MainForm_Tab_Categories;
			// 
			// tabCatalogs
			// 
			tabCatalogs.Name = "tabCatalogs";
			tabCatalogs.Size = new Size(779, 423);
			tabCatalogs.Text = UserInterface.MainForm_Tab_Catalogs;
			// 
			// barManager1
			// 
			barManager1.AllowCustomization = false;
			barManager1.AllowMoveBarOnToolbar = false;
			barManager1.AllowQuickCustomization = false;
			barManager1.Bars.AddRange(new Bar[] {MainToolbar, MainMenu, StatusBar});
			barManager1.DockControls.Add(barDockControlTop);
			barManager1.DockControls.Add(barDockControlBottom);
			barManager1.DockControls.Add(barDockControlLeft);
			barManager1.DockControls.Add(barDockControlRight);
			barManager1.Form = this;
			barManager1.Images = smallImageList;
			barManager1.Items.AddRange(new BarItem[]
				{
				menuFile, menuEdit, menuTools, menuHelp, cmdAboutHomeBase, cmdReports, toolbarPricePartnerBtn,
				toolbarNewRecordBtn, toolbarEditRecordBtn, toolbarCloneRecordBtn, toolbarDeleteRecordBtn, cmdImport,
				cmdExport, cmdRestoreDatabase, cmdExit, cmdBackupDatabase, toolbarISBNLookupBtn, barLargeButtonItem2,
				cmdUpdateLookupCodes, cmdUploadWantsToSolteBex, cmdManageCatalogs, barStaticItem3,
				cmdUploadListingsToSolteBex, barLargeButtonItem4, statisticsMenu, barLargeButtonItem5,
				barLargeButtonItem6, exportMenuItem, barSubItem1, exportListingListViewMenuItem,
				exportListingDetailViewMenuItem, exportListingOverviewMenuItem, exportWantsByClientMenuItem,
				barLargeButtonItem7, exportWantsListViewMenuItem, toolbarPrintRecordBtn, menuNewListingBtn,
				menuNewWantBtn, menuNewClientBtn, menuNewInvoiceBtn, menuOptionsClicked, cmdHomeBaseHelpBtn,
				exportInvoicesMenuItem, exportCatalogListViewMenuItem, exportCategorieListViewMenuItem,
				exportCategoriesDetailViewMenuItem, exportCatalogsDetailViewMenuItem, exportCatalogNamesMenuItem,
				exportCategoryNamesMenuItem, exportMappingsMenuItem, exportTaxTotalsMenuItem,
				exportMailingLabelsMenuItem, barSubItem2, exportClientsDetailViewMenuItem, cmdManageLookupLists,
				cmdCheckForUpdatesBtn
				});
			barManager1.MainMenu = MainMenu;
			barManager1.MaxItemId = 126;
			barManager1.RepositoryItems.AddRange(new RepositoryItem[] {repositoryItemMarqueeProgressBar1});
			barManager1.StatusBar = StatusBar;
			barManager1.ToolTipController = defaultToolTipController1.DefaultController;
			// 
			// MainToolbar
			// 
			MainToolbar.BarName = "MainToolbar";
			MainToolbar.DockCol = 0;
			MainToolbar.DockRow = 1;
			MainToolbar.DockStyle = BarDockStyle.Top;
			MainToolbar.LinksPersistInfo.AddRange(new LinkPersistInfo[]
				{
				new LinkPersistInfo(BarLinkUserDefines.PaintStyle, toolbarNewRecordBtn, BarItemPaintStyle.CaptionGlyph),
				new LinkPersistInfo(BarLinkUserDefines.PaintStyle, toolbarEditRecordBtn, BarItemPaintStyle.CaptionGlyph),
				new LinkPersistInfo(BarLinkUserDefines.PaintStyle, toolbarCloneRecordBtn, BarItemPaintStyle.CaptionGlyph),
				new LinkPersistInfo(BarLinkUserDefines.PaintStyle, toolbarDeleteRecordBtn, BarItemPaintStyle.CaptionGlyph),
				new LinkPersistInfo(BarLinkUserDefines.PaintStyle, toolbarPrintRecordBtn, BarItemPaintStyle.CaptionGlyph),
				new LinkPersistInfo(BarLinkUserDefines.PaintStyle, toolbarPricePartnerBtn, BarItemPaintStyle.CaptionGlyph)
				});
			MainToolbar.OptionsBar.AllowQuickCustomization = false;
			MainToolbar.OptionsBar.DisableClose = true;
			MainToolbar.OptionsBar.DisableCustomization = true;
			MainToolbar.OptionsBar.DrawDragBorder = false;
			MainToolbar.OptionsBar.UseWholeRow = true;
			MainToolbar.Text = "Main Toolbar";
			// 
			// toolbarNewRecordBtn
			// 
			toolbarNewRecordBtn.Caption = UserInterface.MainForm_Toolbar_Add;
			toolbarNewRecordBtn.Hint = UserInterface.MainForm_Toolbar_AddRecord;
			toolbarNewRecordBtn.Id = 38;
			toolbarNewRecordBtn.ImageIndex = 1;
			toolbarNewRecordBtn.ItemShortcut = new BarShortcut(Keys.Control | Keys.N);
			toolbarNewRecordBtn.Name = "toolbarNewRecordBtn";
			toolbarNewRecordBtn.ShowCaptionOnBar = false;
			toolbarNewRecordBtn.ItemClick += OnToolbarAddRecordClicked;
			// 
			// toolbarEditRecordBtn
			// 
			toolbarEditRecordBtn.Caption = "Edit";
			toolbarEditRecordBtn.Hint = "Edit Record";
			toolbarEditRecordBtn.Id = 39;
			toolbarEditRecordBtn.ImageIndex = 4;
			toolbarEditRecordBtn.ItemShortcut = new BarShortcut(Keys.Control | Keys.E);
			toolbarEditRecordBtn.Name = "toolbarEditRecordBtn";
			toolbarEditRecordBtn.ShowCaptionOnBar = false;
			toolbarEditRecordBtn.ItemClick += OnToolbarEditRecordClicked;
			// 
			// toolbarCloneRecordBtn
			// 
			toolbarCloneRecordBtn.Caption = "Clone";
			toolbarCloneRecordBtn.Hint = "Clone Record";
			toolbarCloneRecordBtn.Id = 40;
			toolbarCloneRecordBtn.ImageIndex = 2;
			toolbarCloneRecordBtn.Name = "toolbarCloneRecordBtn";
			toolbarCloneRecordBtn.ShowCaptionOnBar = false;
			toolbarCloneRecordBtn.ItemClick += OnToolbarCloneRecordClicked;
			// 
			// toolbarDeleteRecordBtn
			// 
			toolbarDeleteRecordBtn.Caption = "Delete";
			toolbarDeleteRecordBtn.Hint = "Delete Record";
			toolbarDeleteRecordBtn.Id = 41;
			toolbarDeleteRecordBtn.ImageIndex = 3;
			toolbarDeleteRecordBtn.ItemShortcut = new BarShortcut(Keys.Control | Keys.D);
			toolbarDeleteRecordBtn.Name = "toolbarDeleteRecordBtn";
			toolbarDeleteRecordBtn.ShowCaptionOnBar = false;
			toolbarDeleteRecordBtn.ItemClick += OnToolbarDeleteRecordClicked;
			// 
			// toolbarPrintRecordBtn
			// 
			toolbarPrintRecordBtn.Caption = "Print";
			toolbarPrintRecordBtn.Id = 103;
			toolbarPrintRecordBtn.ImageIndex = 7;
			toolbarPrintRecordBtn.ItemShortcut = new BarShortcut(Keys.Control | Keys.P);
			toolbarPrintRecordBtn.Name = "toolbarPrintRecordBtn";
			toolbarPrintRecordBtn.ItemClick += OnToolbarPrintRecordClicked;
			// 
			// toolbarPricePartnerBtn
			// 
			toolbarPricePartnerBtn.Caption = UserInterface.MainForm_Toolbar_PricePartner;
			toolbarPricePartnerBtn.Hint = UserInterface.MainForm_Toolbar_PricePartner;
			toolbarPricePartnerBtn.Id = 37;
			toolbarPricePartnerBtn.ImageIndex = 6;
			toolbarPricePartnerBtn.Name = "toolbarPricePartnerBtn";
			toolbarPricePartnerBtn.ShowCaptionOnBar = false;
			toolbarPricePartnerBtn.ItemClick += OnToolbarPricePartnerRecordClicked;
			// 
			// MainMenu
			// 
			MainMenu.BarName = "ManuMenu";
			MainMenu.DockCol = 0;
			MainMenu.DockRow = 0;
			MainMenu.DockStyle = BarDockStyle.Top;
			MainMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[]
				{
				new LinkPersistInfo(menuFile),
				new LinkPersistInfo(menuEdit),
				new LinkPersistInfo(barSubItem1),
				new LinkPersistInfo(menuTools),
				new LinkPersistInfo(menuHelp)
				});
			MainMenu.OptionsBar.AllowQuickCustomization = false;
			MainMenu.OptionsBar.DisableClose = true;
			MainMenu.OptionsBar.DisableCustomization = true;
			MainMenu.OptionsBar.DrawDragBorder = false;
			MainMenu.OptionsBar.MultiLine = true;
			MainMenu.OptionsBar.UseWholeRow = true;
			MainMenu.Text = "Main Menu";
			// 
			// menuFile
			// 
			menuFile.Caption = UserInterface.MainForm_Menu_File;
			menuFile.Id = 26;
			menuFile.LinksPersistInfo.AddRange(new LinkPersistInfo[]
				{
				new LinkPersistInfo(menuNewListingBtn),
				new LinkPersistInfo(menuNewWantBtn),
				new LinkPersistInfo(menuNewClientBtn),
				new LinkPersistInfo(menuNewInvoiceBtn),
				new LinkPersistInfo(cmdImport, true),
				new LinkPersistInfo(cmdExport),
				new LinkPersistInfo(cmdBackupDatabase, true),
				new LinkPersistInfo(cmdRestoreDatabase),
				new LinkPersistInfo(BarLinkUserDefines.PaintStyle, toolbarPrintRecordBtn, BarItemPaintStyle.CaptionInMenu),
				new LinkPersistInfo(cmdExit, true)
				});
			menuFile.Name = "menuFile";
			// 
			// menuNewListingBtn
			// 
			menuNewListingBtn.Caption = UserInterface.MainForm_Menu_NewListing;
			menuNewListingBtn.Id = 104;
			menuNewListingBtn.Name = "menuNewListingBtn";
			menuNewListingBtn.ItemClick += OnCmdNewListingClicked;
			// 
			// menuNewWantBtn
			// 
			menuNewWantBtn.Caption = UserInterface.MainForm_Menu_NewWant;
			menuNewWantBtn.Id = 105;
			menuNewWantBtn.Name = "menuNewWantBtn";
			menuNewWantBtn.ItemClick += cmdNewWant_ItemClick;
			// 
			// menuNewClientBtn
			// 
			menuNewClientBtn.Caption = UserInterface.MainForm_Menu_NewClient;
			menuNewClientBtn.Id = 106;
			menuNewClientBtn.Name = "menuNewClientBtn";
			menuNewClientBtn.ItemClick += OnCmdNewClientClicked;
			// 
			// menuNewInvoiceBtn
			// 
			menuNewInvoiceBtn.Caption = UserInterface.MainForm_Menu_NewInvoice;
			menuNewInvoiceBtn.Id = 107;
			menuNewInvoiceBtn.Name = "menuNewInvoiceBtn";
			menuNewInvoiceBtn.ItemClick += OnCmdNewInvoiceClicked;
			// 
			// cmdImport
			// 
			cmdImport.Caption = UserInterface.MainForm_Menu_Import;
			cmdImport.Id = 45;
			cmdImport.Name = "cmdImport";
			cmdImport.ItemClick += OnImportMenuClicked;
			// 
			// cmdExport
			// 
			cmdExport.Caption = UserInterface.MainForm_Menu_Export;
			cmdExport.Id = 46;
			cmdExport.Name = "cmdExport";
			cmdExport.ItemClick += OnExportMenuClicked;
			// 
			// cmdBackupDatabase
			// 
			cmdBackupDatabase.Caption = UserInterface.MainForm_Menu_BackupDatabase;
			cmdBackupDatabase.Id = 51;
			cmdBackupDatabase.Name = "cmdBackupDatabase";
			cmdBackupDatabase.ItemClick += OnBackupDatabaseClicked;
			// 
			// cmdRestoreDatabase
			// 
			cmdRestoreDatabase.Caption = UserInterface.MainForm_Menu_RestoreDatabase;
			cmdRestoreDatabase.Id = 48;
			cmdRestoreDatabase.Name = "cmdRestoreDatabase";
			cmdRestoreDatabase.ItemClick += OnRestoreDatabaseClicked;
			// 
			// cmdExit
			// 
			cmdExit.Caption = UserInterface.MainForm_Menu_Exit;
			cmdExit.Id = 50;
			cmdExit.ItemShortcut = new BarShortcut(Keys.Alt | Keys.F4);
			cmdExit.Name = "cmdExit";
			cmdExit.ItemClick += OnExitCmdClicked;
			// 
			// menuEdit
			// 
			menuEdit.Caption = UserInterface.MainForm_Menu_Edit;
			menuEdit.Id = 28;
			menuEdit.LinksPersistInfo.AddRange(new LinkPersistInfo[]
				{
				new LinkPersistInfo(BarLinkUserDefines.PaintStyle, toolbarNewRecordBtn, BarItemPaintStyle.CaptionInMenu),
				new LinkPersistInfo(BarLinkUserDefines.PaintStyle, toolbarEditRecordBtn, BarItemPaintStyle.CaptionInMenu),
				new LinkPersistInfo(BarLinkUserDefines.PaintStyle, toolbarCloneRecordBtn, BarItemPaintStyle.CaptionInMenu),
				new LinkPersistInfo(BarLinkUserDefines.PaintStyle, toolbarDeleteRecordBtn, BarItemPaintStyle.CaptionInMenu),
				new LinkPersistInfo(BarLinkUserDefines.PaintStyle, toolbarPricePartnerBtn, BarItemPaintStyle.CaptionInMenu)
				});
			menuEdit.Name = "menuEdit";
			// 
			// barSubItem1
			// 
			barSubItem1.Caption = UserInterface.MainForm_Menu_Reports;
			barSubItem1.Id = 96;
			barSubItem1.LinksPersistInfo.AddRange(new LinkPersistInfo[]
				{
				new LinkPersistInfo(exportListingListViewMenuItem),
				new LinkPersistInfo(exportListingDetailViewMenuItem),
				new LinkPersistInfo(exportListingOverviewMenuItem),
				new LinkPersistInfo(exportWantsByClientMenuItem),
				new LinkPersistInfo(exportWantsListViewMenuItem),
				new LinkPersistInfo(exportInvoicesMenuItem),
				new LinkPersistInfo(exportTaxTotalsMenuItem),
				new LinkPersistInfo(exportClientsDetailViewMenuItem),
				new LinkPersistInfo(exportMailingLabelsMenuItem),
				new LinkPersistInfo(exportCatalogNamesMenuItem, true),
				new LinkPersistInfo(exportCatalogListViewMenuItem),
				new LinkPersistInfo(exportCatalogsDetailViewMenuItem),
				new LinkPersistInfo(exportCategoryNamesMenuItem, true),
				new LinkPersistInfo(exportCategorieListViewMenuItem),
				new LinkPersistInfo(exportCategoriesDetailViewMenuItem),
				new LinkPersistInfo(exportMappingsMenuItem, true)
				});
			barSubItem1.Name = "barSubItem1";
			// 
			// exportListingListViewMenuItem
			// 
			exportListingListViewMenuItem.Caption = UserInterface.MainForm_Menu_ExportListingsListView;
			exportListingListViewMenuItem.Id = 97;
			exportListingListViewMenuItem.Name = "exportListingListViewMenuItem";
			exportListingListViewMenuItem.ItemClick += OnExportListViewMenuItemClicked;
			// 
			// exportListingDetailViewMenuItem
			// 
			exportListingDetailViewMenuItem.Caption = UserInterface.MainForm_Menu_ExportListingsDetailView;
			exportListingDetailViewMenuItem.Id = 98;
			exportListingDetailViewMenuItem.Name = "exportListingDetailViewMenuItem";
			exportListingDetailViewMenuItem.ItemClick += OnExportDetailViewMenuItemClicked;
			// 
			// exportListingOverviewMenuItem
			// 
			exportListingOverviewMenuItem.Caption = UserInterface.MainForm_Menu_ExportListingsOverview;
			exportListingOverviewMenuItem.Id = 99;
			exportListingOverviewMenuItem.Name = "exportListingOverviewMenuItem";
			exportListingOverviewMenuItem.ItemClick += OnExportListingOverviewMenuItemClicked;
			// 
			// exportWantsByClientMenuItem
			// 
			exportWantsByClientMenuItem.Caption = UserInterface.MainForm_Menu_ExportWantsByClient;
			exportWantsByClientMenuItem.Id = 100;
			exportWantsByClientMenuItem.Name = "exportWantsByClientMenuItem";
			exportWantsByClientMenuItem.ItemClick += OnExportWantsbyClientMenuClicked;
			// 
			// exportWantsListViewMenuItem
			// 
			exportWantsListViewMenuItem.Caption = UserInterface.MainForm_Menu_ExportWantsDetailView;
			exportWantsListViewMenuItem.Id = 102;
			exportWantsListViewMenuItem.Name = "exportWantsListViewMenuItem";
			exportWantsListViewMenuItem.ItemClick += onExportWantsDetailViewMenuClicked;
			// 
			// exportInvoicesMenuItem
			// 
			exportInvoicesMenuItem.Caption = "Export Invoices";
			exportInvoicesMenuItem.Id = 111;
			exportInvoicesMenuItem.Name = "exportInvoicesMenuItem";
			exportInvoicesMenuItem.ItemClick += OnExportInvoicesMenuClicked;
			// 
			// exportTaxTotalsMenuItem
			// 
			exportTaxTotalsMenuItem.Caption = "Export Tax Totals";
			exportTaxTotalsMenuItem.Id = 119;
			exportTaxTotalsMenuItem.Name = "exportTaxTotalsMenuItem";
			exportTaxTotalsMenuItem.ItemClick += OnExportTaxTotalsClicked;
			// 
			// exportClientsDetailViewMenuItem
			// 
			exportClientsDetailViewMenuItem.Caption = "Export Clients Detail View";
			exportClientsDetailViewMenuItem.Id = 122;
			exportClientsDetailViewMenuItem.Name = "exportClientsDetailViewMenuItem";
			exportClientsDetailViewMenuItem.ItemClick += OnExportClientsDetailViewClicked;
			// 
			// exportMailingLabelsMenuItem
			// 
			exportMailingLabelsMenuItem.Caption = "Mailing Labels";
			exportMailingLabelsMenuItem.Id = 120;
			exportMailingLabelsMenuItem.Name = "exportMailingLabelsMenuItem";
			exportMailingLabelsMenuItem.ItemClick += OnExportMailingLabelsClicked;
			// 
			// exportCatalogNamesMenuItem
			// 
			exportCatalogNamesMenuItem.Caption = "Export Catalog Names";
			exportCatalogNamesMenuItem.Id = 116;
			exportCatalogNamesMenuItem.Name = "exportCatalogNamesMenuItem";
			exportCatalogNamesMenuItem.ItemClick += OnExportCatalogNamesClicked;
			// 
			// exportCatalogListViewMenuItem
			// 
			exportCatalogListViewMenuItem.Caption = "Export Catalogs List View";
			exportCatalogListViewMenuItem.Id = 112;
			exportCatalogListViewMenuItem.Name = "exportCatalogListViewMenuItem";
			exportCatalogListViewMenuItem.ItemClick += OnExportCatalogsListViewClicked;
			// 
			// exportCatalogsDetailViewMenuItem
			// 
			exportCatalogsDetailViewMenuItem.Caption = "Export Catalogs Detail View";
			exportCatalogsDetailViewMenuItem.Id = 115;
			exportCatalogsDetailViewMenuItem.Name = "exportCatalogsDetailViewMenuItem";
			exportCatalogsDetailViewMenuItem.ItemClick += OnExportCatalogsDetailViewClicked;
			// 
			// exportCategoryNamesMenuItem
			// 
			exportCategoryNamesMenuItem.Caption = "Export Category Names";
			exportCategoryNamesMenuItem.Id = 117;
			exportCategoryNamesMenuItem.Name = "exportCategoryNamesMenuItem";
			exportCategoryNamesMenuItem.ItemClick += OnExportCategoryNamesClicked;
			// 
			// exportCategorieListViewMenuItem
			// 
			exportCategorieListViewMenuItem.Caption = "Export Categories List View";
			exportCategorieListViewMenuItem.Id = 113;
			exportCategorieListViewMenuItem.Name = "exportCategorieListViewMenuItem";
			exportCategorieListViewMenuItem.ItemClick += OnExportCategoriesListViewClicked;
			// 
			// exportCategoriesDetailViewMenuItem
			// 
			exportCategoriesDetailViewMenuItem.Caption = "Export Categories Detail View";
			exportCategoriesDetailViewMenuItem.Id = 114;
			exportCategoriesDetailViewMenuItem.Name = "exportCategoriesDetailViewMenuItem";
			exportCategoriesDetailViewMenuItem.ItemClick += OnExportCategoriesDetailViewClicked;
			// 
			// exportMappingsMenuItem
			// 
			exportMappingsMenuItem.Caption = "Export Mappings";
			exportMappingsMenuItem.Id = 118;
			exportMappingsMenuItem.Name = "exportMappingsMenuItem";
			exportMappingsMenuItem.ItemClick += OnExportMappingsClicked;
			// 
			// menuTools
			// 
			menuTools.Caption = UserInterface.MainForm_Menu_Tools;
			menuTools.Id = 29;
			menuTools.LinksPersistInfo.AddRange(new LinkPersistInfo[]
				{
				new LinkPersistInfo(cmdUploadWantsToSolteBex, true),
				new LinkPersistInfo(cmdUploadListingsToSolteBex),
				new LinkPersistInfo(cmdUpdateLookupCodes),
				new LinkPersistInfo(statisticsMenu, true),
				new LinkPersistInfo(cmdManageCatalogs, true),
				new LinkPersistInfo(cmdManageLookupLists),
				new LinkPersistInfo(menuOptionsClicked)
				});
			menuTools.Name = "menuTools";
			// 
			// cmdUploadWantsToSolteBex
			// 
			cmdUploadWantsToSolteBex.Caption = UserInterface.MainForm_Menu_UploadWantChanges;
			cmdUploadWantsToSolteBex.Description = UserInterface.MainForm_Menu_UploadWantChanges_Description;
			cmdUploadWantsToSolteBex.Id = 80;
			cmdUploadWantsToSolteBex.Name = "cmdUploadWantsToSolteBex";
			cmdUploadWantsToSolteBex.ItemClick += OnCmdDebugUploadToSolteBexClicked;
			// 
			// cmdUploadListingsToSolteBex
			// 
			cmdUploadListingsToSolteBex.Caption = UserInterface.MainForm_Menu_UploadListingChanges;
			cmdUploadListingsToSolteBex.Id = 89;
			cmdUploadListingsToSolteBex.Name = "cmdUploadListingsToSolteBex";
			cmdUploadListingsToSolteBex.ItemClick += OnUploadListingChangesClicked;
			// 
			// cmdUpdateLookupCodes
			// 
			cmdUpdateLookupCodes.Caption = UserInterface.MainForm_Menu_UpdateLookupCodes;
			cmdUpdateLookupCodes.Description = UserInterface.MainForm_Menu_UpdateLookupCodes_Description;
			cmdUpdateLookupCodes.Id = 78;
			cmdUpdateLookupCodes.Name = "cmdUpdateLookupCodes";
			cmdUpdateLookupCodes.ItemClick += OnCmdDebugUpdateCodesFromSolteBexClicked;
			// 
			// statisticsMenu
			// 
			statisticsMenu.Caption = UserInterface.MainForm_Menu_Statistics;
			statisticsMenu.Id = 92;
			statisticsMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[]
				{
				new LinkPersistInfo(barLargeButtonItem5),
				new LinkPersistInfo(barLargeButtonItem6),
				new LinkPersistInfo(exportMenuItem)
				});
			statisticsMenu.Name = "statisticsMenu";
			// 
			// barLargeButtonItem5
			// 
			barLargeButtonItem5.Caption = UserInterface.MainForm_Menu_Session;
			barLargeButtonItem5.Id = 93;
			barLargeButtonItem5.Name = "barLargeButtonItem5";
			barLargeButtonItem5.ItemClick += OnSessionStatisticsMenuClicked;
			// 
			// barLargeButtonItem6
			// 
			barLargeButtonItem6.Caption = UserInterface.MainForm_Menu_ImportStatistics;
			barLargeButtonItem6.Id = 94;
			barLargeButtonItem6.Name = "barLargeButtonItem6";
			barLargeButtonItem6.ItemClick += OnImportStatisticsMenuClicked;
			// 
			// exportMenuItem
			// 
			exportMenuItem.Caption = UserInterface.MainForm_Menu_ExportStatistics;
			exportMenuItem.Id = 95;
			exportMenuItem.Name = "exportMenuItem";
			exportMenuItem.ItemClick += OnExportMenuItemClicked;
			// 
			// cmdManageCatalogs
			// 
			cmdManageCatalogs.Caption = UserInterface.MainForm_Menu_ManageCatalogs;
			cmdManageCatalogs.Id = 83;
			cmdManageCatalogs.Name = "cmdManageCatalogs";
			cmdManageCatalogs.ItemClick += OnCmdManageCatalogsClicked;
			// 
			// cmdManageLookupLists
			// 
			cmdManageLookupLists.Caption = "Manage Lookup Lists";
			cmdManageLookupLists.Id = 124;
			cmdManageLookupLists.Name = "cmdManageLookupLists";
			cmdManageLookupLists.ItemClick += OnCmdManageLookupListsClicked;
			// 
			// menuOptionsClicked
			// 
			menuOptionsClicked.Caption = UserInterface.MainForm_Menu_Options;
			menuOptionsClicked.Id = 108;
			menuOptionsClicked.Name = "menuOptionsClicked";
			menuOptionsClicked.ItemClick += OnCmdOptionsDialogClicked;
			// 
			// menuHelp
			// 
			menuHelp.Caption = UserInterface.MainForm_Menu_Help;
			menuHelp.Id = 30;
			menuHelp.LinksPersistInfo.AddRange(new LinkPersistInfo[]
				{
				new LinkPersistInfo(cmdHomeBaseHelpBtn),
				new LinkPersistInfo(cmdAboutHomeBase, true),
				new LinkPersistInfo(cmdCheckForUpdatesBtn)
				});
			menuHelp.Name = "menuHelp";
			// 
			// cmdHomeBaseHelpBtn
			// 
			cmdHomeBaseHelpBtn.Caption = "HomeBase 3 &Help";
			cmdHomeBaseHelpBtn.Id = 110;
			cmdHomeBaseHelpBtn.ItemShortcut = new BarShortcut(Keys.F1);
			cmdHomeBaseHelpBtn.Name = "cmdHomeBaseHelpBtn";
			cmdHomeBaseHelpBtn.ItemClick += OnHomeBaseHelpClicked;
			// 
			// cmdAboutHomeBase
			// 
			cmdAboutHomeBase.Caption = UserInterface.MainForm_Menu_AboutHomeBase;
			cmdAboutHomeBase.Id = 31;
			cmdAboutHomeBase.Name = "cmdAboutHomeBase";
			cmdAboutHomeBase.ItemClick += OnCmdAboutHomebaseClicked;
			// 
			// cmdCheckForUpdatesBtn
			// 
			cmdCheckForUpdatesBtn.Caption = "Check for Updates";
			cmdCheckForUpdatesBtn.Id = 125;
			cmdCheckForUpdatesBtn.Name = "cmdCheckForUpdatesBtn";
			cmdCheckForUpdatesBtn.ItemClick += OnCheckForUpdatesClicked;
			// 
			// StatusBar
			// 
			StatusBar.BarName = "StatusBar";
			StatusBar.CanDockStyle = BarCanDockStyle.Bottom;
			StatusBar.DockCol = 0;
			StatusBar.DockRow = 0;
			StatusBar.DockStyle = BarDockStyle.Bottom;
			StatusBar.LinksPersistInfo.AddRange(new LinkPersistInfo[]
				{
				new LinkPersistInfo(barStaticItem3)
				});
			StatusBar.OptionsBar.AllowQuickCustomization = false;
			StatusBar.OptionsBar.DisableClose = true;
			StatusBar.OptionsBar.DisableCustomization = true;
			StatusBar.OptionsBar.DrawDragBorder = false;
			StatusBar.OptionsBar.UseWholeRow = true;
			StatusBar.Text = "Status Bar";
			// 
			// barStaticItem3
			// 
			barStaticItem3.Alignment = BarItemLinkAlignment.Right;
			barStaticItem3.Id = 88;
			barStaticItem3.Name = "barStaticItem3";
			barStaticItem3.TextAlignment = StringAlignment.Near;
			barStaticItem3.Visibility = BarItemVisibility.Never;
			// 
			// smallImageList
			// 
			smallImageList.ImageStream = ((ImageListStreamer) (resources.GetObject("smallImageList.ImageStream")));
			smallImageList.TransparentColor = Color.Transparent;
			smallImageList.Images.SetKeyName(0, "sync.png");
			smallImageList.Images.SetKeyName(1, "add.png");
			smallImageList.Images.SetKeyName(2, "clone.png");
			smallImageList.Images.SetKeyName(3, "delete.png");
			smallImageList.Images.SetKeyName(4, "edit.png");
			smallImageList.Images.SetKeyName(5, "help.png");
			smallImageList.Images.SetKeyName(6, "price.png");
			smallImageList.Images.SetKeyName(7, "print.png");
			smallImageList.Images.SetKeyName(8, "sticky.png");
			// 
			// cmdReports
			// 
			cmdReports.Caption = "&Reports";
			cmdReports.Id = 36;
			cmdReports.Name = "cmdReports";
			// 
			// toolbarISBNLookupBtn
			// 
			toolbarISBNLookupBtn.Caption = UserInterface.MainForm_Menu_ISBNLookup;
			toolbarISBNLookupBtn.Hint = UserInterface.MainForm_Menu_ISBNLookup;
			toolbarISBNLookupBtn.Id = 60;
			toolbarISBNLookupBtn.Name = "toolbarISBNLookupBtn";
			toolbarISBNLookupBtn.ShowCaptionOnBar = false;
			// 
			// barLargeButtonItem2
			// 
			barLargeButtonItem2.Id = 109;
			barLargeButtonItem2.Name = "barLargeButtonItem2";
			// 
			// barLargeButtonItem4
			// 
			barLargeButtonItem4.Id = 91;
			barLargeButtonItem4.Name = "barLargeButtonItem4";
			// 
			// barLargeButtonItem7
			// 
			barLargeButtonItem7.Caption = "barLargeButtonItem7";
			barLargeButtonItem7.Id = 101;
			barLargeButtonItem7.Name = "barLargeButtonItem7";
			// 
			// barSubItem2
			// 
			barSubItem2.Caption = "barSubItem2";
			barSubItem2.Id = 121;
			barSubItem2.Name = "barSubItem2";
			// 
			// repositoryItemMarqueeProgressBar1
			// 
			repositoryItemMarqueeProgressBar1.Name = "repositoryItemMarqueeProgressBar1";
			repositoryItemMarqueeProgressBar1.ShowTitle = true;
			// 
			// panelControl1
			// 
			panelControl1.Appearance.BackColor = SystemColors.Control;
			panelControl1.Appearance.Options.UseBackColor = true;
			panelControl1.Controls.Add(tabsetMain);
			panelControl1.Dock = DockStyle.Fill;
			panelControl1.Location = new Point(0, 83);
			panelControl1.Name = "panelControl1";
			panelControl1.Padding = new System.Windows.Forms.Padding(1, 4, 1, 1);
			panelControl1.Size = new Size(792, 459);
			panelControl1.TabIndex = 5;
			// 
			// MainForm
			// 
			ClientSize = new Size(792, 566);
			Controls.Add(panelControl1);
			Controls.Add(barDockControlLeft);
			Controls.Add(barDockControlRight);
			Controls.Add(barDockControlBottom);
			Controls.Add(barDockControlTop);
			Icon = ((Icon) (resources.GetObject("$this.Icon")));
			Name = "MainForm";
			StartPosition = FormStartPosition.CenterScreen;
			Text = "HomeBase 3";
			Load += MainForm_Load;
			Shown += MainForm_Shown;
			FormClosing += MainForm_FormClosing;
			((ISupportInitialize) splitContainerControl1).EndInit();
			splitContainerControl1.ResumeLayout(false);
			((ISupportInitialize) defaultBarAndDockingController1.Controller).EndInit();
			((ISupportInitialize) tabsetMain).EndInit();
			tabsetMain.ResumeLayout(false);
			tabHomeBaseToday.ResumeLayout(false);
			tabListings.ResumeLayout(false);
			tabWants.ResumeLayout(false);
			tabClients.ResumeLayout(false);
			tabInvoices.ResumeLayout(false);
			((ISupportInitialize) barManager1).EndInit();
			((ISupportInitialize) repositoryItemMarqueeProgressBar1).EndInit();
			((ISupportInitialize) panelControl1).EndInit();
			panelControl1.ResumeLayout(false);
			ResumeLayout(false);
			}
		}
	}
