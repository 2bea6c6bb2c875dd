/*
 * Shows the items of one lookup list as a TreeView and keeps its own selection list, separate from
 * the tree's focused node. Reload rebuilds every node from the list's root items, applying the
 * per-item hide table, the hide-all flag and the owner and activity filters; each setter of those
 * calls Reload, and BeginUpdate/EndUpdate hold the rebuild back until the outermost EndUpdate.
 * Clicks, Ctrl+clicks and Enter change the selection through SetSelection, which recolours nodes
 * and raises SelectionChanged. Nodes and items are linked through each node's Tag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using HomeBase.DataModel.Xpo;
using HomeBase.DomainModel;

namespace HomeBase.UI.EditControls
{
	/// <summary>
	/// Tree of the items of one lookup list. Items can be filtered by owner and activity, hidden
	/// one by one, and picked singly or (with AllowMultiSelect) several at once. With
	/// RespectUnselectable only leaf items count as selectable.
	/// </summary>
	public class LookupListTreeControl : DevExpress.XtraEditors.XtraUserControl
	{
		public delegate void SingleClickEventHandler(object sender);
		public delegate void DoubleClickOrEnterHandler(object sender);
		public delegate void SelectionChangedHandler(object sender, int newSelectionCount, EventArgs e);

		private readonly TreeView tree;
		/// <summary>
		/// Nodes in the control's own selection, marked by back colour; tree.SelectedNode is only
		/// the focused node.
		/// </summary>
		private readonly List<TreeNode> _selected = new List<TreeNode>();
		/// <summary>
		/// Per-item overrides keyed by Oid: true hides the item, false shows it even while _hideAll
		/// is set.
		/// </summary>
		private readonly Dictionary<int, bool> _hidden = new Dictionary<int, bool>();
		private LookupListType _lookupList;
		private bool _showOwned = true, _showCustom = true, _showInactive = true, _showActive = true;
		private bool _hideAll;
		/// <summary>
		/// Nesting depth of BeginUpdate calls; Reload does nothing while it is above zero.
		/// </summary>
		private int _updateCount;

		public LookupListTreeControl()
		{
			tree = new TreeView();
			tree.Dock = DockStyle.Fill;
			tree.HideSelection = false;
			tree.FullRowSelect = true;
			tree.NodeMouseClick += OnNodeMouseClick;
			tree.NodeMouseDoubleClick += OnNodeMouseDoubleClick;
			tree.KeyDown += OnTreeKeyDown;
			Controls.Add(tree);
			BlankItemText = string.Empty;
			IncrementalSearch = true;
		}

		public event SingleClickEventHandler SingleClickOnSelectableItem;
		public event DoubleClickOrEnterHandler DoubleClickOrEnterKeyPressed;
		public event SelectionChangedHandler SelectionChanged;

		#region Properties
		public bool AllowMultiSelect { get; set; }
		public string BlankItemText { get; set; }
		public bool FirstNodeBlank { get; set; }
		public bool IncrementalSearch { get; set; }
		public bool RespectUnselectable { get; set; }
		public bool ShowUneditedNode { get; set; }

		public LookupListType LookupList
		{
			get { return _lookupList; }
			set
			{
				_lookupList = value;
				Reload();
			}
		}

		/// <summary>
		/// Finds the node by Oid anywhere in the tree; an item not shown leaves no node focused.
		/// Only in single-select mode does focusing also replace the selection.
		/// </summary>
		public LookupListItem FocusedItem
		{
			get { return tree.SelectedNode == null ? null : tree.SelectedNode.Tag as LookupListItem; }
			set
			{
				TreeNode node = value == null ? null : FindNode(tree.Nodes, value);
				tree.SelectedNode = node;
				if (node != null && !AllowMultiSelect)
				{
					SetSelection(new[] { node });
				}
			}
		}

		public int SelectedCount
		{
			get { return _selected.Count; }
		}

		public bool IsAnySelected
		{
			get { return _selected.Count > 0; }
		}

		/// <summary>
		/// The blank first node counts here, because its Tag is null and IsSelectable accepts null.
		/// </summary>
		public bool areAnySelectedSelectable
		{
			get { return _selected.Exists(n => IsSelectable(n.Tag as LookupListItem)); }
		}

		public ICollection<LookupListItem> SelectedItems
		{
			get
			{
				List<LookupListItem> items = new List<LookupListItem>();
				foreach (TreeNode node in _selected)
				{
					LookupListItem item = node.Tag as LookupListItem;
					// The blank node, the not-mapped placeholder and, under RespectUnselectable,
					// non-leaf items are left out, so this can hold fewer items than
					// SelectedCount.
					if (item != null && item != LookupListService.FakeUneditedItem && IsSelectable(item))
					{
						items.Add(item);
					}
				}
				return items;
			}
		}

		/// <summary>
		/// The live selection; clearing it unselects every node.
		/// </summary>
		public SelectedNodeList SelectedNodes
		{
			get { return new SelectedNodeList(this); }
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Must pair with EndUpdate; filter and hide changes made in between only set fields, and
		/// one Reload runs when the count returns to zero.
		/// </summary>
		public void BeginUpdate()
		{
			_updateCount++;
			tree.BeginUpdate();
		}

		public void EndUpdate()
		{
			_updateCount--;
			tree.EndUpdate();
			if (_updateCount == 0)
			{
				Reload();
			}
		}

		public void ExpandAll() { tree.ExpandAll(); }
		public void CollapseAll() { tree.CollapseAll(); }

		public void GotoFirst()
		{
			tree.SelectedNode = tree.Nodes.Count > 0 ? tree.Nodes[0] : null;
		}

		public void SetItemFilters(bool showBelravelOwned, bool showCustom, bool showInactive, bool showActive)
		{
			_showOwned = showBelravelOwned;
			_showCustom = showCustom;
			_showInactive = showInactive;
			_showActive = showActive;
			Reload();
		}

		/// <summary>
		/// Clears all overrides, so afterwards an item appears only after ShowItem, and only if its
		/// ancestors are shown too.
		/// </summary>
		public void HideAllItems()
		{
			_hideAll = true;
			_hidden.Clear();
			Reload();
		}

		public void ShowAllItems()
		{
			_hideAll = false;
			_hidden.Clear();
			Reload();
		}

		/// <summary>
		/// The override outlives later filter changes until HideAllItems or ShowAllItems clears the
		/// table; a null item is ignored.
		/// </summary>
		public void HideItem(LookupListItem item, bool hide)
		{
			if (item == null) return;
			_hidden[item.Oid] = hide;
			Reload();
		}

		public void ShowItem(LookupListItem item)
		{
			HideItem(item, false);
		}

		public void RefreshItemData(LookupListItem item)
		{
			TreeNode node = item == null ? null : FindNode(tree.Nodes, item);
			if (node != null)
			{
				node.Text = item.Label;
			}
		}

		/// <summary>
		/// Rebuilds the tree from the list, keeping the focused item when it is still shown.
		/// </summary>
		public void Reload()
		{
			if (_updateCount > 0) return;
			// Read before the nodes are cleared, since clearing drops tree.SelectedNode.
			LookupListItem focused = FocusedItem;
			tree.BeginUpdate();
			try
			{
				tree.Nodes.Clear();
				_selected.Clear();
				// With no list the tree stays empty; finally still ends the tree update, and the
				// focus restore below is not reached.
				if (_lookupList == null) return;
				// The blank node comes first and the not-mapped placeholder second, ahead of the
				// list's items.
				if (FirstNodeBlank)
				{
					tree.Nodes.Add(new TreeNode(BlankItemText));
				}
				if (ShowUneditedNode)
				{
					TreeNode unedited = new TreeNode(ResourceFiles.UserInterface.ListItem_NotMapped);
					unedited.Tag = LookupListService.FakeUneditedItem;
					tree.Nodes.Add(unedited);
				}
				foreach (LookupListItem item in HomeBaseApp.Model.Lists.GetRootLevelItems(_lookupList))
				{
					AddNode(tree.Nodes, item);
				}
			}
			finally
			{
				tree.EndUpdate();
			}
			// The setter also selects the node in single-select mode; in multi-select mode the
			// selection stays empty after a reload.
			if (focused != null) FocusedItem = focused;
		}
		#endregion

		#region Internals
		private void AddNode(TreeNodeCollection nodes, LookupListItem item)
		{
			// Returning before the children are visited leaves out the whole subtree, even a child
			// with a show override.
			if (!IsShown(item)) return;
			TreeNode node = new TreeNode(item.Label);
			node.Tag = item;
			if (RespectUnselectable && !IsSelectable(item))
			{
				node.ForeColor = SystemColors.GrayText;
			}
			nodes.Add(node);
			foreach (LookupListItem child in item.Children)
			{
				AddNode(node.Nodes, child);
			}
		}

		private bool IsShown(LookupListItem item)
		{
			bool hidden;
			// An override decides first; only items without one fall to _hideAll. E.g. after
			// HideAllItems and ShowItem(x), x passes here and then still faces the owner and
			// activity filters.
			if (_hidden.TryGetValue(item.Oid, out hidden))
			{
				if (hidden) return false;
			}
			else if (_hideAll)
			{
				return false;
			}
			bool ownerOk = item.IsBelravelOwned ? _showOwned : _showCustom;
			bool activeOk = item.IsActive ? _showActive : _showInactive;
			return ownerOk && activeOk;
		}

		/// <summary>
		/// Without RespectUnselectable every item, and always the null-tagged blank node, is
		/// selectable.
		/// </summary>
		private bool IsSelectable(LookupListItem item)
		{
			if (item == null) return true;
			return !RespectUnselectable || item.IsLeaf;
		}

		/// <summary>
		/// Depth-first, comparing by Oid, so another instance of the same item still matches;
		/// returns the first match or null.
		/// </summary>
		private static TreeNode FindNode(TreeNodeCollection nodes, LookupListItem item)
		{
			foreach (TreeNode node in nodes)
			{
				LookupListItem nodeItem = node.Tag as LookupListItem;
				if (nodeItem != null && nodeItem.Oid == item.Oid) return node;
				TreeNode found = FindNode(node.Nodes, item);
				if (found != null) return found;
			}
			return null;
		}

		/// <summary>
		/// An empty sequence clears the selection; the event reports the new count either way.
		/// </summary>
		private void SetSelection(IEnumerable<TreeNode> nodes)
		{
			foreach (TreeNode node in _selected) node.BackColor = Color.Empty;
			_selected.Clear();
			foreach (TreeNode node in nodes)
			{
				_selected.Add(node);
				node.BackColor = SystemColors.GradientInactiveCaption;
			}
			if (SelectionChanged != null) SelectionChanged(this, _selected.Count, EventArgs.Empty);
		}

		private void OnNodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			tree.SelectedNode = e.Node;
			// Ctrl+click in multi-select mode toggles the clicked node; any other click makes it
			// the only selected node.
			if (AllowMultiSelect && (ModifierKeys & Keys.Control) == Keys.Control)
			{
				List<TreeNode> nodes = new List<TreeNode>(_selected);
				if (!nodes.Remove(e.Node)) nodes.Add(e.Node);
				SetSelection(nodes);
			}
			else
			{
				SetSelection(new[] { e.Node });
			}
			// Fires after the selection update, for the left button on a selectable node only.
			if (SingleClickOnSelectableItem != null && e.Button == MouseButtons.Left && IsSelectable(e.Node.Tag as LookupListItem))
			{
				SingleClickOnSelectableItem(this);
			}
		}

		private void OnNodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			if (DoubleClickOrEnterKeyPressed != null) DoubleClickOrEnterKeyPressed(this);
		}

		private void OnTreeKeyDown(object sender, KeyEventArgs e)
		{
			// Enter is handled only when this event has a listener, and it replaces the selection
			// with the focused node even in multi-select mode.
			if (e.KeyCode == Keys.Enter && DoubleClickOrEnterKeyPressed != null)
			{
				if (tree.SelectedNode != null) SetSelection(new[] { tree.SelectedNode });
				DoubleClickOrEnterKeyPressed(this);
			}
		}
		#endregion

		/// <summary>
		/// View of the tree's selection that can be cleared.
		/// </summary>
		public class SelectedNodeList
		{
			private readonly LookupListTreeControl _owner;

			internal SelectedNodeList(LookupListTreeControl owner)
			{
				_owner = owner;
			}

			public int Count
			{
				get { return _owner._selected.Count; }
			}

			/// <summary>
			/// Through SetSelection, so back colours are reset and SelectionChanged reports zero.
			/// </summary>
			public void Clear()
			{
				_owner.SetSelection(new TreeNode[0]);
			}
		}
	}
}
