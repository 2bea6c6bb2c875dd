/*
 * Builds a two-sided picker: the left tree (treeListSource) lists the available items of one
 * lookup list, and the right tree (treeListAssociated) holds the chosen ones. Adding an item hides
 * it on the left, appends a node for it on the right and records it in _selectedItems. Removing an
 * item reverses those three steps. _selectedItems and the right-hand nodes must stay in step. Each
 * bulk change runs between BeginUpdate and EndUpdate, which ends by recomputing which buttons are
 * enabled, and SelectionChanged fires only after EndUpdate. A host can veto an add through
 * AddAssociationClickedEvent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using HomeBase.DataModel.Xpo;
using HomeBase.DomainModel;
using HomeBase.Events;
using HomeBase.ResourceFiles;

namespace HomeBase.UI.EditControls
{
	public class LookupListItemCollectionEditor : XtraUserControl
	{
		private LookupListType _listType;
		/// <summary>
		/// Enumerating this set yields HashableXpoObjectWrapper&lt;LookupListItem&gt; entries,
		/// while Add and Remove take a LookupListItem directly; its contents must mirror the nodes
		/// in treeListAssociated.
		/// </summary>
		private ListItemSet _selectedItems = new ListItemSet();
		/// <summary>
		/// When true, the double-click and Enter handlers return early and FixupButtonStates
		/// disables Add, Remove and Remove All.
		/// </summary>
		private bool _readOnly = false;
		
		/// <summary>
		/// Notifies subscribers that the list selections have changed. This event extends the 
		/// functionality of the System.Windows.Forms.ListBox.SelectedIndexChanged event to
		/// firing when items are added via button to the "selected items" list
		/// </summary>
		private EventHandler _selectionChanged;
		private EventHandler _manageCatalogsClickedEvent;
		/// <summary>
		/// Raised before an add so a subscriber can refuse it; with no subscriber, every add goes
		/// ahead.
		/// </summary>
		private AddAssociationClickedEventHandler _addAssociationClickedEvent;
		
		// Designer Windows Forms Fields.
		private LookupListTreeControl treeListSource;
		private DevExpress.XtraTreeList.TreeList treeListAssociated;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeColumnLabel;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeColumnItem;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeColumnOID;
		private DevExpress.XtraEditors.SimpleButton btnRemoveAll;
		private DevExpress.XtraEditors.SimpleButton btnAdd;
		private DevExpress.XtraEditors.SimpleButton btnRemove;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private DevExpress.XtraEditors.LabelControl availableItemsLbl;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.SimpleButton btnManageCatalogs;
		private System.ComponentModel.IContainer components = null;

		public LookupListItemCollectionEditor()
		{				
			//Required for Windows.Forms Designer support.
			InitializeComponent();

			// LookupListTreeControl Initialization.
			InitializeLocalizedText();
			treeListSource.SetItemFilters(true, true, false, true);
			treeListSource.RespectUnselectable = true;
			// Must run after InitializeComponent, which sets AllowMultiSelect to false; this line
			// overrides it.
			treeListSource.AllowMultiSelect = true;
			treeListSource.SelectionChanged += treeListSource_SelectionChanged;

			treeListAssociated.SelectionChanged += treeListAssociated_SelectionChanged;
			
			treeListSource.DoubleClickOrEnterKeyPressed += TreeListSource_OnDoubleClickOrEnterKeyPressed;
			treeListAssociated.DoubleClick += TreeListAssociated_OnDoubleClick;			
		}

		private void InitializeLocalizedText()
		{
			btnRemoveAll.Text = ResourceFiles.UserInterface.General_RemoveAll;
			btnAdd.Text = ResourceFiles.UserInterface.General_Add;
			btnRemove.Text = ResourceFiles.UserInterface.General_Remove;
			treeListSource.BlankItemText = ResourceFiles.UserInterface.ListItem_NotMapped;
			btnManageCatalogs.Text = ResourceFiles.UserInterface.ManageCatalogs_Title;
			availableItemsLbl.Text = ResourceFiles.UserInterface.LookupList_AvailableItems;
			labelControl2.Text = ResourceFiles.UserInterface.LookupList_AssociatedItems;
		}

		public event EventHandler ManageCatalogsClickedEvent
		{
			add { _manageCatalogsClickedEvent += value; }
			remove { _manageCatalogsClickedEvent -= value; }
		}

		public event AddAssociationClickedEventHandler AddAssociationClickedEvent
		{
			add { _addAssociationClickedEvent += value; }
			remove { _addAssociationClickedEvent -= value; }
		}

		private void TreeListSource_OnDoubleClick(object sender, EventArgs e)
		{
			btnAdd_Click(sender, null);
		}

		/// <summary>
		/// Double-clicking the right-hand tree removes every selected node there, not only the one
		/// clicked.
		/// </summary>
		private void TreeListAssociated_OnDoubleClick(object sender, EventArgs e)
		{
			if (_readOnly)
			{
				return;
			}
			btnRemove_Click(sender, e);
		}

		private void TreeListSource_OnDoubleClickOrEnterKeyPressed(object sender)
		{
			if (_readOnly)
			{
				return;
			}
			btnAdd_Click(sender, null);
		}

		void treeListAssociated_SelectionChanged(object sender, EventArgs e)
		{
			FixupButtonStates();
		}

		void treeListSource_SelectionChanged(object sender, int newSelectionCount, EventArgs e)
		{
			FixupButtonStates();
		}

		/// <summary>
		/// Gets/Sets whether selection is restricted to items marked as 'selectable'
		/// exposed as public property for Datasource Binding support
		/// </summary>
		public bool EnforceValidSelections
		{
			get { return treeListSource.RespectUnselectable; }
			set { treeListSource.RespectUnselectable = value; }
		}

		/// <summary>
		/// Gets/Sets type of list to display for selection.
		/// </summary>
		public LookupListType ListType
		{
			get { return _listType; }
			
			set
			{
				// Skipping an unchanged value avoids reassigning LookupList on the source tree and
				// toggling the catalog button again.
				if (_listType == value)
				{
					return;
				}

				_listType = value;
				InitListType();
			}
		}

		/// <summary>
		/// Gets/Sets currently selected items as an list of items
		/// </summary>
		public ListItemSet SelectedItems
		{
			get
			{
				// Defensive copying to prevent accidental corruption of internal data structures.
				ListItemSet newCollection = new ListItemSet(_selectedItems);
				return newCollection;
			}
			set
			{
				// Clears the old selection first: existing nodes are removed and their items shown
				// again on the left. Because RemoveSelected always fires SelectionChanged, even
				// when the tree is empty, setting this property raises that event once.
				// InitNewSelection then raises nothing.
				RemoveAll();

				// Defensive copying to prevent accidental corruption of internal data structures.
				_selectedItems = new ListItemSet(value);
				InitNewSelection();
			}
		}

		/// <summary>
		/// Internal logic to load the initial list items and fireup the control
		/// </summary>
		protected void InitListType()
		{
			treeListSource.LookupList = _listType;

			// The Manage Catalogs button appears only for the catalog list; its click just
			// forwards to ManageCatalogsClickedEvent.
			if(_listType == HomeBaseApp.Model.Lists.CatalogList)
			{
				btnManageCatalogs.Visible = true;
			}
			else
			{
				btnManageCatalogs.Visible = false;
			}
		}

		private LookupListItem ItemFromNode(TreeListNode node)
		{
			// The item object lives in the hidden treeColumnItem column; a null node yields null,
			// and so does a value that is not a LookupListItem.
			return node != null ? node.GetValue(treeColumnItem) as LookupListItem : null;
		}

		private TreeListNode NodeFromItem(LookupListItem item)
		{
			// Matches on the Oid stored in treeColumnOID, the third value in each node
			// AddNewNodeToAssocSide creates.
			return treeListAssociated.FindNodeByFieldValue(treeColumnOID.FieldName, item.Oid);
		}

		/// <summary>
		/// Appends a given list item to the selected items list control
		/// </summary>
		private void AddNewNodeToAssocSide(LookupListItem item)
		{
			// The array order must match the column order Label, Item, OID set in
			// InitializeComponent; a null parent makes the node a root node.
			treeListAssociated.AppendNode(new object[] {item.FullPathLabel, item, item.Oid}, null);
		}

		/// <summary>
		/// Internal logic to load the initial selection and then fire an update event to subscribers
		/// </summary>		
		protected void InitNewSelection()
		{
			// The set already holds these items (the setter assigned it), so this only hides them
			// on the left and builds their right-hand nodes.
			foreach (HashableXpoObjectWrapper<LookupListItem> item in _selectedItems)
			{
				LookupListItem innerItem = item.Item;
				HideItem(innerItem);
				AddNewNodeToAssocSide(innerItem);
			}
			FixupButtonStates();
		}

		public event EventHandler SelectionChanged
		{
			add { _selectionChanged += value; }
			remove { _selectionChanged -= value; }
		}

		public void SetEditorApppearance(Color backColor)
		{
			treeListAssociated.Appearance.Empty.BackColor = backColor;
		}

		public DevExpress.Utils.AppearanceObject EditorAppearance
		{
			get { return treeListAssociated.Appearance.Empty; }
		}

		public bool ReadOnly
		{
			get { return _readOnly; }
			set
			{
				if (_readOnly == value)
				{
					return;
				}

				_readOnly = value;
				FixupButtonStates();
			}
		}

		#region private methods

		protected void FireSelectionChanged()
		{
			if (_selectionChanged != null)
			{
				_selectionChanged(this, new EventArgs());
			}
		}

		private void FixupButtonStates()
		{
			// Add needs a selection on the left with at least one selectable item; for example,
			// selecting only unselectable nodes leaves Add disabled.
			bool canAdd = !_readOnly && treeListSource.IsAnySelected && treeListSource.areAnySelectedSelectable;
			btnAdd.Enabled = canAdd;
			// Selection is checked for null before Count, so an uninitialized selection counts as
			// nothing selected.
			btnRemove.Enabled = !_readOnly && treeListAssociated.Selection != null && treeListAssociated.Selection.Count > 0;
			btnRemoveAll.Enabled = !_readOnly && treeListAssociated.Nodes.Count > 0;
			
		}
		#endregion

		#region nested functionality (BeginUpdate/EndUpdate/Expand/Collapse etc)
		public void BeginUpdate()
		{
			treeListSource.BeginUpdate();
			treeListAssociated.BeginUpdate();
		}

		/// <summary>
		/// Callers pair this with BeginUpdate in try/finally; if the pairing breaks, both trees
		/// stay suspended and the buttons go stale.
		/// </summary>
		public void EndUpdate()
		{
			treeListSource.EndUpdate();
			treeListAssociated.EndUpdate();
			FixupButtonStates();
		}

		public void ExpandAll()
		{
			treeListSource.ExpandAll();
		}

		public void CollapseAll()
		{
			treeListSource.CollapseAll();
		}

		public void HideAllItems()
		{
			treeListSource.HideAllItems();
		}

		public void ShowAllItems()
		{
			treeListSource.ShowAllItems();
		}

		public void HideItem(LookupListItem itemToHide)
		{
			treeListSource.HideItem(itemToHide, true);
		}

		public void ShowItem(LookupListItem itemToShow)
		{
			treeListSource.ShowItem(itemToShow);
		}
		#endregion

		#region button handlers
		private void btnAdd_Click(object sender, EventArgs e)
		{

			// The subscriber receives the count of items selected on the left and sets
			// CanPerformAdd. If it refuses, nothing is added and a message may be shown.
			if (_addAssociationClickedEvent != null)
			{
				AddAssociationClickedEventArgs args = new AddAssociationClickedEventArgs();
				args.SelectedItemsToAdd = treeListSource.SelectedCount;
				_addAssociationClickedEvent(this, args);

				if (args.CanPerformAdd)
				{
					PerformAddAssociation();
				}
				else
				{
					ShowMessageBoxForTooManyItems();
				}
			}
			else
			{
				PerformAddAssociation();
			}
		}

		private void ShowMessageBoxForTooManyItems()
		{
			// The two checks are independent; if ListType matches neither, a refused add produces
			// no message.
			if (LookupListService.IsCatalogListType(ListType))
			{
				ShowDialogForTooManyCatalogs();
			}

			if(LookupListService.IsCategoryListType(ListType))
			{
				ShowDialogForTooManyCategories();
			}
		}
		
		private static void ShowDialogForTooManyCategories()
		{
			// The number is fixed here for the message text; it does not take part in the refusal
			// itself, which comes from the event subscriber.
			String txtTooManyCategories = String.Format(ErrorMessages.EditListing_TooManyCategories,
			                                            10);

			DevExpress.XtraEditors.XtraMessageBox.Show(
				txtTooManyCategories,
				ErrorMessages.EditListing_CannotAddListingToCategory,
				System.Windows.Forms.MessageBoxButtons.OK,
				System.Windows.Forms.MessageBoxIcon.Asterisk);
		}

		private static void ShowDialogForTooManyCatalogs()
		{
			String txtTooManyCatalogs = String.Format(ErrorMessages.EditListing_TooManyCatalogs,
			                                          3);

			DevExpress.XtraEditors.XtraMessageBox.Show(
				txtTooManyCatalogs,
				ErrorMessages.EditListing_CannotAddListingToCatalog,
				System.Windows.Forms.MessageBoxButtons.OK,
				System.Windows.Forms.MessageBoxIcon.Asterisk);
		}

		private void PerformAddAssociation()
		{
			BeginUpdate();
			try
			{
				// The selection on the left is taken before the loop hides those items.
				ICollection<LookupListItem> toAdd = treeListSource.SelectedItems;

				//add to both the control and our internal data structure
				foreach (LookupListItem item in toAdd)
				{
					HideItem(item);
					AddNewNodeToAssocSide(item);
					_selectedItems.Add(item);
				}

				// Clearing the left selection keeps hidden items from staying selected, so
				// EndUpdate then disables Add.
				treeListSource.SelectedNodes.Clear();
			}
			finally
			{
				EndUpdate();
			}
			// Fired after EndUpdate so subscribers see both trees and the set in their final
			// state.
			FireSelectionChanged();
		}

		private void btnRemove_Click(object sender, EventArgs e)
		{
			RemoveSelected();
		}

		private void RemoveSelected()
		{
			BeginUpdate();
			try
			{
				// Items and nodes are collected first and removed afterwards, because removing
				// nodes while enumerating Selection would change the collection being walked.
				List<LookupListItem> nodesToRemove = new List<LookupListItem>();
				List<TreeListNode> toRemove = new List<TreeListNode>();

				foreach (TreeListNode node in treeListAssociated.Selection)
				{
					LookupListItem item = ItemFromNode(node);
					// A node without an item is still removed from the tree, but there is nothing
					// to remove from _selectedItems or show on the left for it.
					if (item != null)
					{
						nodesToRemove.Add(item);
					}
					toRemove.Add(node);
				}

				//remove the nodes/items from both the control and our internal data structure
				foreach (LookupListItem item in nodesToRemove)
				{
					_selectedItems.Remove(item);
					ShowItem(item);
				}
				foreach (TreeListNode node in toRemove)
				{
					treeListAssociated.Nodes.Remove(node);
				}
				
				// Selection doesn't actually clear out. Got to call the 
				// "Clear" method. The removal of the nodes doesn't actually clear out the
				// selection object itself. Once the nodes are removed, need to clear out the
				// list, otherwise FixupButtonStates() will still think removal is a valid option
				if (treeListAssociated.Selection != null)
				{
					treeListAssociated.Selection.Clear();
				}
			}
			finally
			{
				EndUpdate();
			}
			FireSelectionChanged();
		}

		private void btnRemoveAll_Click(object sender, EventArgs e)
		{
			RemoveAll();
		}

		private void RemoveAll()
		{
			// Selects every root node, then reuses RemoveSelected; with no nodes this still fires
			// SelectionChanged.
			treeListAssociated.Selection.Clear();
			treeListAssociated.Selection.Add(treeListAssociated.Nodes);
			RemoveSelected();
		}

		private void OnManageCatalogsBtnClicked(object sender, EventArgs e)
		{
			if (_manageCatalogsClickedEvent != null)
			{
				_manageCatalogsClickedEvent(this, EventArgs.Empty);
			}
		}
	
		#endregion

		/// <summary>
		/// Reload the list of available and selected items, removing any select items
		/// that no longer exist
		/// </summary>
		public void ReloadList()
		{
			// The steps run in order: reload the left tree, purge deleted items from the right,
			// then hide every remaining selected item again on the freshly loaded left side.
			// SelectionChanged is not fired, even when deleted items were dropped.
			treeListSource.Reload();

			RemoveDeletedItems();

			foreach (HashableXpoObjectWrapper<LookupListItem> item in _selectedItems)
			{
				LookupListItem innerItem = item.Item;
				HideItem(innerItem);
			}

			FixupButtonStates();
		}

		private void RemoveDeletedItems()
		{
			// Deleted items are gathered first, because removing from _selectedItems while
			// enumerating it would break the loop.
			List<LookupListItem> deletedItems = new List<LookupListItem>();

			foreach (HashableXpoObjectWrapper<LookupListItem> item in _selectedItems)
			{
				LookupListItem innerItem = item.Item;
				if (innerItem.IsDeleted)
				{
					deletedItems.Add(innerItem);
				}
			}

			foreach (LookupListItem item in deletedItems)
			{
				// The node is found by Oid so the tree and the set lose the same item.
				TreeListNode node = NodeFromItem(item);
				treeListAssociated.Nodes.Remove(node);
				_selectedItems.Remove(item);
			}
		}

		protected override void Dispose(bool disposing)
		{
			// components owns imageList1, so disposing it releases the button images.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Builds a three-column table: available items on the left, a fixed 110-pixel button
		/// column in the middle, and the associated tree on the right with the columns Label, Item
		/// and OID, whose order AddNewNodeToAssocSide depends on.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LookupListItemCollectionEditor));
			this.btnRemoveAll = new DevExpress.XtraEditors.SimpleButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
			this.btnRemove = new DevExpress.XtraEditors.SimpleButton();
			this.treeListAssociated = new DevExpress.XtraTreeList.TreeList();
			this.treeColumnLabel = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeColumnItem = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeColumnOID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListSource = new LookupListTreeControl();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.btnManageCatalogs = new DevExpress.XtraEditors.SimpleButton();
			this.availableItemsLbl = new DevExpress.XtraEditors.LabelControl();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.treeListAssociated)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnRemoveAll
			// 
			this.btnRemoveAll.Appearance.Options.UseTextOptions = true;
			this.btnRemoveAll.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.btnRemoveAll.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnRemoveAll.ImageIndex = 0;
			this.btnRemoveAll.ImageList = this.imageList1;
			this.btnRemoveAll.Location = new System.Drawing.Point(3, 161);
			this.btnRemoveAll.Name = "btnRemoveAll";
			this.btnRemoveAll.Size = new System.Drawing.Size(98, 24);
			this.btnRemoveAll.TabIndex = 8;
			this.btnRemoveAll.Text = ResourceFiles.UserInterface.General_RemoveAll;
			this.btnRemoveAll.Click += new System.EventHandler(this.btnRemoveAll_Click);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "navigate_left2.png");
			this.imageList1.Images.SetKeyName(1, "navigate_left.png");
			this.imageList1.Images.SetKeyName(2, "navigate_right.png");
			// 
			// btnAdd
			// 
			this.btnAdd.Appearance.Options.UseTextOptions = true;
			this.btnAdd.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.btnAdd.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnAdd.ImageIndex = 2;
			this.btnAdd.ImageList = this.imageList1;
			this.btnAdd.Location = new System.Drawing.Point(3, 101);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(98, 24);
			this.btnAdd.TabIndex = 7;
			this.btnAdd.Text = ResourceFiles.UserInterface.General_Add;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnRemove
			// 
			this.btnRemove.Appearance.Options.UseTextOptions = true;
			this.btnRemove.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.btnRemove.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnRemove.ImageIndex = 1;
			this.btnRemove.ImageList = this.imageList1;
			this.btnRemove.Location = new System.Drawing.Point(3, 131);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(98, 24);
			this.btnRemove.TabIndex = 6;
			this.btnRemove.Text = ResourceFiles.UserInterface.General_Remove;
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// treeListAssociated
			// 
			this.treeListAssociated.BestFitVisibleOnly = true;
			this.treeListAssociated.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
				this.treeColumnLabel,
				this.treeColumnItem,
				this.treeColumnOID});
			this.treeListAssociated.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeListAssociated.Location = new System.Drawing.Point(272, 38);
			this.treeListAssociated.Name = "treeListAssociated";
			this.treeListAssociated.OptionsBehavior.AllowIncrementalSearch = true;
			this.treeListAssociated.OptionsBehavior.AutoFocusNewNode = true;
			this.treeListAssociated.OptionsBehavior.Editable = false;
			this.treeListAssociated.OptionsBehavior.ImmediateEditor = false;
			this.treeListAssociated.OptionsBehavior.ResizeNodes = false;
			this.treeListAssociated.OptionsMenu.EnableColumnMenu = false;
			this.treeListAssociated.OptionsMenu.EnableFooterMenu = false;
			this.treeListAssociated.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.treeListAssociated.OptionsSelection.MultiSelect = true;
			this.treeListAssociated.OptionsView.ShowColumns = false;
			this.treeListAssociated.OptionsView.ShowHorzLines = false;
			this.treeListAssociated.OptionsView.ShowIndicator = false;
			this.treeListAssociated.OptionsView.ShowRoot = false;
			this.treeListAssociated.OptionsView.ShowVertLines = false;
			this.treeListAssociated.Size = new System.Drawing.Size(154, 252);
			this.treeListAssociated.TabIndex = 5;
			// 
			// treeColumnLabel
			// 
			this.treeColumnLabel.Caption = "Label";
			this.treeColumnLabel.FieldName = "Label";
			this.treeColumnLabel.Name = "treeColumnLabel";
			this.treeColumnLabel.OptionsColumn.AllowEdit = false;
			this.treeColumnLabel.OptionsColumn.AllowMove = false;
			this.treeColumnLabel.OptionsColumn.AllowSort = false;
			this.treeColumnLabel.OptionsColumn.ReadOnly = true;
			this.treeColumnLabel.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
			this.treeColumnLabel.Visible = true;
			this.treeColumnLabel.VisibleIndex = 0;
			// 
			// treeColumnItem
			// 
			this.treeColumnItem.Caption = "Item";
			this.treeColumnItem.FieldName = "Item Reference";
			this.treeColumnItem.Name = "treeColumnItem";
			this.treeColumnItem.OptionsColumn.AllowEdit = false;
			this.treeColumnItem.OptionsColumn.AllowMove = false;
			this.treeColumnItem.OptionsColumn.AllowSort = false;
			this.treeColumnItem.OptionsColumn.ReadOnly = true;
			this.treeColumnItem.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// treeColumnOID
			// 
			this.treeColumnOID.Caption = "OID";
			this.treeColumnOID.FieldName = "OID";
			this.treeColumnOID.Name = "treeColumnOID";
			this.treeColumnOID.OptionsColumn.AllowEdit = false;
			this.treeColumnOID.OptionsColumn.AllowMove = false;
			this.treeColumnOID.OptionsColumn.AllowSort = false;
			this.treeColumnOID.OptionsColumn.ReadOnly = true;
			this.treeColumnOID.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// treeListSource
			// 
			this.treeListSource.AllowMultiSelect = false;
			this.treeListSource.BlankItemText = ResourceFiles.UserInterface.ListItem_NotMapped;
			this.treeListSource.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeListSource.FirstNodeBlank = false;
			this.treeListSource.FocusedItem = null;
			this.treeListSource.IncrementalSearch = true;
			this.treeListSource.Location = new System.Drawing.Point(3, 38);
			this.treeListSource.LookupList = null;
			this.treeListSource.Name = "treeListSource";
			this.treeListSource.RespectUnselectable = false;
			this.treeListSource.ShowUneditedNode = false;
			this.treeListSource.Size = new System.Drawing.Size(153, 252);
			this.treeListSource.TabIndex = 4;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 3;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.availableItemsLbl, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.labelControl2, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.treeListSource, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.treeListAssociated, 2, 1);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(429, 293);
			this.tableLayoutPanel1.TabIndex = 1;
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.ColumnCount = 1;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel2.Controls.Add(this.btnAdd, 0, 1);
			this.tableLayoutPanel2.Controls.Add(this.btnRemove, 0, 2);
			this.tableLayoutPanel2.Controls.Add(this.btnRemoveAll, 0, 3);
			this.tableLayoutPanel2.Controls.Add(this.btnManageCatalogs, 0, 4);
			this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel2.Location = new System.Drawing.Point(162, 3);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 5;
			this.tableLayoutPanel1.SetRowSpan(this.tableLayoutPanel2, 2);
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel2.Size = new System.Drawing.Size(104, 287);
			this.tableLayoutPanel2.TabIndex = 2;
			// 
			// btnManageCatalogs
			// 
			this.btnManageCatalogs.Dock = System.Windows.Forms.DockStyle.Top;
			this.btnManageCatalogs.Location = new System.Drawing.Point(3, 191);
			this.btnManageCatalogs.Name = "btnManageCatalogs";
			this.btnManageCatalogs.Size = new System.Drawing.Size(98, 24);
			this.btnManageCatalogs.TabIndex = 9;
			this.btnManageCatalogs.Text = ResourceFiles.UserInterface.ManageCatalogs_Title;
			this.btnManageCatalogs.Click += new System.EventHandler(this.OnManageCatalogsBtnClicked);
			// 
			// availableItemsLbl
			// 
			this.availableItemsLbl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.availableItemsLbl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.availableItemsLbl.Location = new System.Drawing.Point(15, 3);
			this.availableItemsLbl.Margin = new System.Windows.Forms.Padding(15, 3, 3, 3);
			this.availableItemsLbl.Name = "availableItemsLbl";
			this.availableItemsLbl.Size = new System.Drawing.Size(141, 29);
			this.availableItemsLbl.TabIndex = 3;
			this.availableItemsLbl.Text = ResourceFiles.UserInterface.LookupList_AvailableItems;
			// 
			// labelControl2
			// 
			this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelControl2.Location = new System.Drawing.Point(284, 3);
			this.labelControl2.Margin = new System.Windows.Forms.Padding(15, 3, 3, 3);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(142, 29);
			this.labelControl2.TabIndex = 4;
			this.labelControl2.Text = ResourceFiles.UserInterface.LookupList_AssociatedItems;
			// 
			// LookupListItemCollectionEditor
			// 
			this.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.Appearance.Options.UseBackColor = true;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "LookupListItemCollectionEditor";
			this.Size = new System.Drawing.Size(429, 293);
			((System.ComponentModel.ISupportInitialize)(this.treeListAssociated)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
