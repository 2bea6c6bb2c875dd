using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using HomeBase.DataModel.Xpo;
using HomeBase.DomainModel;
using HomeBase.ResourceFiles;
using HomeBase.UI.EditControls;

namespace HomeBase.UI.LookupLists
{
	/// <summary>
	/// Edits the items of the lookup lists (conditions, bindings, locations, ...): pick a list,
	/// then add, rename, map or delete its items in LookupListItemEditor.
	/// </summary>
	public class ManageLookupListsForm : XtraForm
	{
		private readonly ComboBox listTypeCombo;
		private readonly LookupListItemEditor itemEditor;
		private LookupListItem _selectOnLoad;

		public ManageLookupListsForm()
		{
			Text = UserInterface.MainForm_Menu_ManageLookupLists;
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;
			MinimizeBox = false;
			ClientSize = new Size(720, 520);
			Label listLabel = new Label { Text = UserInterface.Options_ManageLists_LookupListToEdit, Location = new Point(12, 15), AutoSize = true };
			listTypeCombo = new ComboBox { Name = "listTypeCombo", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(200, 12), Width = 300 };
			listTypeCombo.Format += (s, e) => e.Value = LookupListService.GetLabelForLookupListType(e.ListItem as LookupListType);
			listTypeCombo.SelectedIndexChanged += OnListTypeChanged;
			itemEditor = new LookupListItemEditor { Name = "itemEditor", Location = new Point(12, 44), Size = new Size(696, 430), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right };
			Button close = new Button { Name = "closeButton", Text = UserInterface.General_CloseButton, DialogResult = DialogResult.Cancel, Location = new Point(633, 485), Size = new Size(75, 25), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
			Controls.AddRange(new Control[] { listLabel, listTypeCombo, itemEditor, close });
			CancelButton = close;
			foreach (LookupListType type in HomeBaseApp.Model.Lists.ListTypesForOptions)
			{
				listTypeCombo.Items.Add(type);
			}
			Load += OnFormLoad;
			FormClosing += (s, e) => itemEditor.AskToSaveIfDirty();
		}

		/// <summary>
		/// Restricts the dialog to one list.
		/// </summary>
		public void ShowOnlyThisList(LookupListType listType)
		{
			if (listType == null) return;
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
				if (listTypeCombo.Enabled) listTypeCombo.SelectedItem = _selectOnLoad.ListType;
				itemEditor.CurrentItem = _selectOnLoad;
			}
			else if (listTypeCombo.SelectedIndex < 0 && listTypeCombo.Items.Count > 0)
			{
				listTypeCombo.SelectedIndex = 0;
			}
		}

		private void OnListTypeChanged(object sender, EventArgs e)
		{
			LookupListType type = listTypeCombo.SelectedItem as LookupListType;
			if (type != null && itemEditor.CurrentType != type)
			{
				itemEditor.CurrentType = type;
			}
		}
	}
}
