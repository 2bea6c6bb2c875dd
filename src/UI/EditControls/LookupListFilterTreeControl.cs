using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using System.Drawing;
using DevExpress.XtraEditors;
using HomeBase.DataModel.Xpo;
using HomeBase.DomainModel;
using DevExpress.Xpo;
using HomeBase.ResourceFiles;

namespace HomeBase.UI.EditControls
{
    /// <summary>
    /// Provides a tree of lookuplist values that require user to select all appropriate 
    /// values that the application can use to drive the display of available listings for a consumer client.
    /// </summary>
    public partial class LookupListFilterTreeControl : XtraUserControl
    {
        #region Event Notifications

        /// <summary>
        /// Notifies any clients registering for event that the selection within the widget has changed.
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="newSelectionCount">the number of new selected items</param>
        /// <param name="e">the event data</param>
        public delegate void SelectionChangedEventHandler(object sender, int newSelectionCount, EventArgs e);   
        private SelectionChangedEventHandler _handleSelectionChange;

        /// <summary>
        /// Registers with the control to listen to changes in selected items.
        /// </summary>
        public event SelectionChangedEventHandler SelectionChanged
        {
            add
            {
                _handleSelectionChange += value;
            }
            remove
            {
                _handleSelectionChange -= value;
            }
        }

        /// <summary>
        /// Listeners get the selection count, which is zero when the selection is null.
        /// </summary>
        private void treeListItems_SelectionChanged(object sender, EventArgs e)
        {
            if (_handleSelectionChange != null)
            {
                int nodeCount = 0;
                if (treeListItems.Selection != null)
                {
                    nodeCount = treeListItems.Selection.Count;
                }
                _handleSelectionChange(sender, nodeCount, e);
            }
        }
        #endregion

        /// <summary>
        /// This negative id marks the synthetic uncategorized node, whose item column is null.
        /// </summary>
        private const int UN_CATEGORIZED_LISTINGS_ID = -11;
        private LookupListType _treeListType;

        /// <summary>
        /// Initializes a new instance of the <see cref="LookupListFilterTreeControl"/> class.
        /// </summary>
        public LookupListFilterTreeControl()
        {
            InitializeComponent();
            treeListItems.OptionsBehavior.EnableFiltering = true;
            treeListItems.OptionsSelection.MultiSelect = true;
            treeListItems.OptionsBehavior.AllowIncrementalSearch = true;
            treeListItems.NodeCellStyle += treeListItems_NodeCellStyle;
            treeListItems.SelectionChanged += treeListItems_SelectionChanged;
            treeListItems.FilterNode += treeListItems_FilterNode;
        }

        /// <summary>
        /// Gets or sets the lookup list this control is currently showing values for.
        /// </summary>
        public LookupListType LookupList
        {
            get
            {
                return _treeListType;
            }
            set
            {
                // Assigning the same instance again does not reload; call Reload to refresh it.
                if (!ReferenceEquals(_treeListType, value))
                {
                    _treeListType = value;
                    LoadNewTree();
                }
            }
        }

        /// <summary>
        /// Be aware that setting <see cref="LookupList"/> to other than null will load data.  This refreshes data using
        /// current <see cref="LookupList"/> criteria.
        /// </summary>
        public void Reload()
        {
            LoadNewTree();
        }

        /// <summary>
        /// Called when a process has updated an individual value with a lookup list.
        /// </summary>
        /// <param name="changedItem">item that has been updated</param>
        public void RefreshItemData(LookupListItem changedItem)
        {
            TreeListNode node = NodeFromItem(changedItem);
            if (node != null)
            {
                node.SetValue(treeColumnLabel, changedItem.Label);
            }
        }

        private LookupListItem ItemFromNode(TreeListNode node)
        {
            return node != null ? node.GetValue(treeColumnItem) as LookupListItem : null;
        }

        private TreeListNode NodeFromItem(LookupListItem item)
        {
            return treeListItems.FindNodeByFieldValue(treeColumnOID.FieldName, item.Oid);
        }

        /// <summary>
        /// Loads a new tree with values from <see cref="LookupList"/>.
        /// </summary>
        private void LoadNewTree()
        {
            // Nodes are appended in unbound mode; EndUnboundLoad in finally runs even on the early
            // null return, leaving an empty tree.
            treeListItems.BeginUnboundLoad();
            try
            {
                treeListItems.ClearNodes();
                treeListItems.ClearSorting();
                treeListItems.Selection.Clear();
                if (_treeListType == null)
                {
                    return;
                }
                LookupListItem allListings = LookupListService.FakeUneditedItem;
                // The all-listings node carries the sentinel item and its Oid, which is how
                // IsAllListingsSelected finds it.
                treeListItems.AppendNode(new object[] { UserInterface.LookupListFilter_AllListings, allListings, allListings.Oid }, null);
                // The uncategorized node has no item, so ItemFromNode returns null for it and only
                // the OID column identifies it.
                treeListItems.AppendNode(new object[] { UserInterface.LookupListFilter_UnCategorizedListings, null, UN_CATEGORIZED_LISTINGS_ID }, null);

                Int32 maxLevel = processTreeNodes();
                // Root lines show only when some root item has children, so a flat list draws with
                // no expand buttons (e.g. roots only gives depth 1, hidden).
                treeListItems.OptionsView.ShowRoot = maxLevel > 1;
            }
            finally
            {
                treeListItems.EndUnboundLoad();
                treeListItems.MoveFirst();
            }
        }

        private int processTreeNodes()
        {
            Int32 maxDepth = 0;
            ReadOnlyCollection<LookupListItem> rootItems = HomeBaseApp.Model.Lists.GetRootLevelItems(_treeListType);
            foreach (LookupListItem item in rootItems)
            {
                String displayValue = item.Label;
                TreeListNode loadedNode = treeListItems.AppendNode(new object[] {displayValue, item, item.Oid}, null);
                // Root items count as depth 1, and each child level adds one.
                maxDepth = Math.Max(maxDepth, internalProcessTreeNode(item, loadedNode, 1));
            }
            return maxDepth;
        }

        private Int32 internalProcessTreeNode(LookupListItem lastAdded, TreeListNode parent, Int32 depth)
        {        
            Int32 maxDepth = depth;
            ReadOnlyCollection<LookupListItem> children = lastAdded.Children;
            foreach (LookupListItem item in children)
            {
                String displayValue = item.Label;
                TreeListNode loadedNode = treeListItems.AppendNode(new object[] {displayValue, item, item.Oid}, parent);
                maxDepth = Math.Max(maxDepth, internalProcessTreeNode(item, loadedNode, depth + 1));
            }
            return maxDepth;
        }

        /// <summary>
        /// Returns true if the provided list item is allowable to be selected by the user.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private static bool IsSelectable(LookupListItem item)
        {
            // A null item stands for the synthetic uncategorized node, which is always selectable.
            if (item == null)
            {
                return true;
            }
            // Only leaf items are selectable; parent categories only group their children.
            return item.IsLeaf;
        }

        private void treeListItems_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            Font defaultFont = treeListItems.Appearance.Row.Font;
            LookupListItem listItem = ItemFromNode(e.Node);
            if (listItem == null)
            {
                // The uncategorized node keeps the default style.
                return;
            }
            if (!IsSelectable(listItem))
            {
                e.Appearance.Font = defaultFont;
                e.Appearance.ForeColor = Color.DarkGray;
                return;
            }
            Boolean hasKnownInactiveParent = false;
            Boolean changeForeColor = false;
            Boolean isOwned = false;
            if (listItem != null)
            {
                isOwned = !listItem.IsBelravelOwned;
            }
            LookupListItem itemIter = listItem;
            // The walk goes up through every ancestor, so an inactive parent greys out all the
            // items below it.
            while (itemIter != null)
            {
                hasKnownInactiveParent = hasKnownInactiveParent || !itemIter.IsBelravelActive;
                itemIter = itemIter.Parent;
            }
            if (hasKnownInactiveParent)
            {
                //Strickout font
                defaultFont = new Font(defaultFont, FontStyle.Strikeout);
                e.Appearance.Font = defaultFont;
                e.Appearance.ForeColor = Color.DarkGray;
            }
            else if (changeForeColor)
            {
                e.Appearance.ForeColor = Color.DarkGray;
            }
            if (isOwned)
            {
                // Bold is combined with any strikeout already set, so an item can show both.
                e.Appearance.Font = new Font(e.Appearance.Font, e.Appearance.Font.Style | FontStyle.Bold);
            }
        }

        /// <summary>
        /// Returns true if the all listings entry is selected in the tree.
        /// </summary>
        /// <returns></returns>
        public bool IsAllListingsSelected()
        {
            foreach (TreeListNode selected in treeListItems.Selection)
            {
                if (ItemFromNode(selected) == LookupListService.FakeUneditedItem)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true if the UN_CATEGORIZED_LISTINGS_ID id the num id for selected item.
        /// </summary>
        /// <returns></returns>
        public bool IsUnCategorizedSelected()
        {
            foreach (TreeListNode selected in treeListItems.Selection)
            {
                // Every node has an int in the OID column, which this cast needs.
                int customOID = (int)selected.GetValue(treeColumnOID);
                if (customOID == UN_CATEGORIZED_LISTINGS_ID)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// FInd and return any selected items, not including the fake item used to indicate selection of any value in the tree.
        /// </summary>
        public ICollection<LookupListItem> SelectedItems
        {
            get
            {
                List<LookupListItem> rtn = new List<LookupListItem>();
                if (treeListItems.Selection != null)
                {
                    foreach (TreeListNode node in treeListItems.Selection)
                    {
                        LookupListItem listItem = ItemFromNode(node);
                        // Null-item and parent nodes are skipped, so a selected uncategorized node
                        // or category is not returned here.
                        if (listItem != null && IsSelectable(listItem))
                        {
                            rtn.Add(listItem);
                        }
                    }
                }
                return rtn;
            }
        }

        /// <summary>
        /// Determines whether items that can be filtered are visible or not.
        /// </summary>
        /// <param name="item">item that the tree is about to create a node for</param>
        /// <returns></returns>
        private bool CalcFilterVisible(LookupListItem item)
        {
            Boolean result = true;
            if (item == null)
            {
                // Only the uncategorized node has no item, and it is kept visible before this
                // check is reached.
                return false;
            }
            if (!item.IsBelravelActive)
            {
                if (LookupListService.IsCategoryListItem(item))
                {
                    //An inactive category stays visible only while listings are associated with it.
                    Int32 numAssociated = HomeBaseApp.Model.Listings.GetNumberOfAssociationsForLookupListItem(item);
                    // Inactive categories are counted against the listings, a model query run for
                    // each inactive node whenever the tree filters.
                    result = numAssociated != 0;
                }
                else
                {
                    //not a category and inactive, hide it.
                    result = false;                
                }
            }
            return result;
        }

        /// <summary>
        /// Decides the visibility of a node when the tree is filtered.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeListItems_FilterNode(object sender, FilterNodeEventArgs e)
        {
            if (e.Node == null)
            {
                return;
            }
            LookupListItem item = ItemFromNode(e.Node);
            // The uncategorized node is always shown, whatever the filter.
            if (UN_CATEGORIZED_LISTINGS_ID == (int)e.Node.GetValue(treeColumnOID))
            {
                e.Node.Visible = true;
            }
            else
            {
                e.Node.Visible = CalcFilterVisible(item);
            }
            // Handled stops the tree's own filter from overriding this visibility.
            e.Handled = true;
        }
    }
}
