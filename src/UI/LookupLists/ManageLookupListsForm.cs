/*
 * Dialog for editing the items of the lookup lists. The combo selects the list type, the tree
 * shows that list's items, and the item editor edits the focused item. Callers can lock the dialog
 * to one list with ShowOnlyThisList or preselect an item with SelectNewItemOnLoad. Both must be
 * called before the form loads, because the Load handler reads their state. After every selection,
 * edit, move or list change, SetButtonStates derives which buttons are enabled from the editor's
 * current type and item.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using HomeBase.DataModel.Xpo;
using HomeBase.DomainModel;
using HomeBase.Events;
using HomeBase.ResourceFiles;
using HomeBase.UI.EditControls;

namespace HomeBase.UI.LookupLists
{
	/// <summary>
	/// Edits the items of the lookup lists (conditions, bindings, locations, ...): pick a list,
	/// then add, rename, map, move or delete its items; the tree can hide Soltebex's own items.
	/// </summary>
	public class ManageLookupListsForm : XtraForm
	{
		private readonly ComboBox listTypeCombo;
		private readonly LookupListItemEditor itemEditor;
		private readonly LookupListTreeControl itemTree;
		private readonly CheckEdit showOnlyCustomCheck;
		private readonly SimpleButton newButton, deleteButton, upButton, downButton;
		/// <summary>
		/// Item to focus when the form loads. It stays null unless SelectNewItemOnLoad is called.
		/// </summary>
		private LookupListItem _selectOnLoad;

		public ManageLookupListsForm()
		{
			Text = UserInterface.MainForm_Menu_ManageLookupLists;
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;
			MinimizeBox = false;
			ClientSize = new Size(720, 520);
			Label listLabel = new Label { Text = UserInterface.Options_ManageLists_LookupListToEdit, Location = new Point(12, 15), AutoSize = true };
			listTypeCombo = new ComboBox { Name = "listTypeCombo", DropDownStyle = ComboBoxStyle.DropDownList, FormattingEnabled = true, Location = new Point(200, 12), Width = 300 };
			// The combo holds LookupListType objects, and the Format handler replaces their
			// display text with the list's label.
			listTypeCombo.Format += (s, e) => e.Value = LookupListService.GetLabelForLookupListType(e.ListItem as LookupListType);
			listTypeCombo.SelectedIndexChanged += OnListTypeChanged;
			showOnlyCustomCheck = new CheckEdit { Name = "showOnlyCustomCheck", Location = new Point(12, 44), Size = new Size(300, 20) };
			showOnlyCustomCheck.Properties.Caption = UserInterface.Options_ManageLists_ShowOnlyCustomItems;
			// When the box is checked, the first filter flag sent to the tree is false. The other
			// three flags always stay true.
			showOnlyCustomCheck.CheckedChanged += (s, e) => itemTree.SetItemFilters(!showOnlyCustomCheck.Checked, true, true, true);
			itemTree = new LookupListTreeControl { Name = "itemTree", Location = new Point(12, 70), Size = new Size(300, 404), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left };
			// Only a non-null focused item is pushed to the editor, so when focus is cleared the
			// editor keeps its item.
			itemTree.SelectionChanged += (s, count, e) => { if (itemTree.FocusedItem != null) itemEditor.CurrentItem = itemTree.FocusedItem; };
			itemEditor = new LookupListItemEditor { Name = "itemEditor", Location = new Point(324, 70), Size = new Size(384, 200), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
			itemEditor.CurrentItemChanged += (s, oldItem, newItem) => SetButtonStates();
			itemEditor.LookupListItemChanged += OnItemChanged;
			// Buttons are placed 76 pixels apart, which is their 70-pixel width plus a 6-pixel
			// gap.
			newButton = AddButton("newButton", UserInterface.General_NewButton, 12, (s, e) => itemEditor.MakeNewItem());
			deleteButton = AddButton("deleteButton", UserInterface.General_DeleteButton, 88, (s, e) => itemEditor.DeleteCustomAttribute());
			upButton = AddButton("upButton", UserInterface.General_MoveUpButton, 164, (s, e) => MoveCurrentItem(-1));
			downButton = AddButton("downButton", UserInterface.General_MoveDownButton, 240, (s, e) => MoveCurrentItem(1));
			Button close = new Button { Name = "closeButton", Text = UserInterface.General_CloseButton, DialogResult = DialogResult.Cancel, Location = new Point(633, 485), Size = new Size(75, 25), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
			Controls.AddRange(new Control[] { listLabel, listTypeCombo, showOnlyCustomCheck, itemTree, itemEditor, close });
			CancelButton = close;
			foreach (LookupListType type in HomeBaseApp.Model.Lists.ListTypesForOptions)
			{
				listTypeCombo.Items.Add(type);
			}
			Load += OnFormLoad;
			// The editor gets a chance to save unsaved changes on every close. The closing event
			// itself is never cancelled here.
			FormClosing += (s, e) => itemEditor.AskToSaveIfDirty();
		}

		/// <summary>
		/// Restricts the dialog to one list.
		/// </summary>
		public void ShowOnlyThisList(LookupListType listType)
		{
			if (listType == null) return;
			// The type is added when it is missing from the combo, so the dialog can be locked to
			// a list the options do not offer. Selecting it triggers OnListTypeChanged, which
			// loads the tree.
			if (!listTypeCombo.Items.Contains(listType))
			{
				listTypeCombo.Items.Add(listType);
			}
			listTypeCombo.SelectedItem = listType;
			listTypeCombo.Enabled = false;
		}

		public void SelectNewItemOnLoad(LookupListItem item)
		{
			_selectOnLoad = item;
		}

		private void OnFormLoad(object sender, EventArgs e)
		{
			if (_selectOnLoad != null)
			{
				// When the combo is locked to one list, it is not switched to the preselected
				// item's list type.
				if (listTypeCombo.Enabled) listTypeCombo.SelectedItem = _selectOnLoad.ListType;
				itemEditor.CurrentItem = _selectOnLoad;
				itemTree.FocusedItem = _selectOnLoad;
			}
			else if (listTypeCombo.SelectedIndex < 0 && listTypeCombo.Items.Count > 0)
			{
				listTypeCombo.SelectedIndex = 0;
			}
		}

		private void OnListTypeChanged(object sender, EventArgs e)
		{
			LookupListType type = listTypeCombo.SelectedItem as LookupListType;
			// Selecting the type the editor already has does nothing, so the editor's current item
			// is not cleared.
			if (type != null && itemEditor.CurrentType != type)
			{
				itemEditor.CurrentType = type;
				itemEditor.ClearItem();
				itemTree.LookupList = type;
				SetButtonStates();
			}
		}

		private SimpleButton AddButton(string name, string text, int x, EventHandler click)
		{
			SimpleButton button = new SimpleButton { Name = name, Text = text, Location = new Point(x, 485), Size = new Size(70, 25), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
			button.Click += click;
			Controls.Add(button);
			return button;
		}

		private void OnItemChanged(object sender, LookupListItemChangedEventArgs args)
		{
			// The tree is reloaded before focusing, so a newly added or renamed item can be found.
			// After a removal, the editor is cleared instead.
			itemTree.Reload();
			if (args.ChangeAction == LookupListItemChangedAction.Removed)
			{
				itemEditor.ClearItem();
			}
			else
			{
				itemTree.FocusedItem = args.ItemToUpdate;
			}
			SetButtonStates();
		}

		/// <summary>
		/// Swaps the current item with its neighbour among the items under the same parent.
		/// </summary>
		private void MoveCurrentItem(int step)
		{
			// Relies on the move buttons being enabled only for a saved item, which
			// SetButtonStates ensures.
			LookupListItem item = itemEditor.CurrentItem;
			IList<LookupListItem> siblings = Siblings(item);
			int index = siblings.IndexOf(item) + step;
			// A move past either end does nothing. For example, the first item moved up gives
			// index -1 and returns.
			if (index < 0 || index >= siblings.Count) return;
			HomeBaseApp.Model.Lists.SwapPositions(item, siblings[index]);
			itemTree.Reload();
			itemTree.FocusedItem = item;
			SetButtonStates();
		}

		private static IList<LookupListItem> Siblings(LookupListItem item)
		{
			// Top-level items have no parent, so their siblings are the root-level items of their
			// list type.
			return item.Parent != null ? item.Parent.Children : HomeBaseApp.Model.Lists.GetRootLevelItems(item.ListType);
		}

		private void SetButtonStates()
		{
			LookupListType type = itemEditor.CurrentType;
			LookupListItem item = itemEditor.CurrentItem;
			bool saved = item != null && !itemEditor.IsNewItem;
			newButton.Enabled = type != null && type.IsExtendableByUser;
			deleteButton.Enabled = saved && !item.IsBelravelOwned;
			// For an unsaved or missing item, siblings stays null. Both checks below short-circuit
			// on saved before they use it.
			IList<LookupListItem> siblings = saved ? Siblings(item) : null;
			upButton.Enabled = saved && siblings.IndexOf(item) > 0;
			// For example, with three siblings and the item at index 2, Up is enabled and Down is
			// disabled, because 2 is not less than 2.
			downButton.Enabled = saved && siblings.IndexOf(item) < siblings.Count - 1;
		}
	}
}
