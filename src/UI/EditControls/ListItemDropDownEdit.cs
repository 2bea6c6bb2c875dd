using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using HomeBase.DataModel.Xpo;
using HomeBase.DomainModel;
using HomeBase.Properties;
using HomeBase.ResourceFiles;
using HomeBase.UI.LookupLists;

namespace HomeBase.UI.EditControls
{
	/// <summary>
	/// A user control for showing a looking up edit control of list items of a type.
	/// </summary>
	public partial class ListItemDropDownEdit : XtraUserControl
	{
		/// <summary>
		/// LookupList type association with this list control.  This value is static for the lifetime of this edit control and
		/// can only be initialized once.
		/// </summary>
		private LookupListType _currentType;

        /// <summary>
        /// List Type that this control is assigned to.
        /// </summary>
        public LookupListType ListType
        {
            get { return _currentType; }
        }

        #region Child Controls

        /// <summary>
        /// Gets or sets the current edit value.
        /// <para>
        /// Setting null selects the not specified entry.
        /// </para>
        /// </summary>
        /// <value>The edit value.</value>
        public LookupListItem EditValue
        {
            get
            {
                // The list always holds the sentinel item as its first row, so a stored sentinel
                // is reported to callers as null rather than as a real list item.
                if (lookUpEdit1.EditValue == LookupListService.FakeUneditedItem)
                {
                    return null;
                }
                return lookUpEdit1.EditValue as LookupListItem;
            }
            set
            {
                if (value == null)
                {
                    // Null is mapped to the sentinel row so the editor shows that entry instead of
                    // an empty value.
                    lookUpEdit1.EditValue = LookupListService.FakeUneditedItem;
                }
                else
                {
                    lookUpEdit1.EditValue = value;
                }
            }
        }

        /// <summary>
        /// Populated when <see cref="EditValue"/> has been modified.
        /// </summary>
        public event EventHandler EditValueChanged
        {
            add
            {
                // The event is forwarded straight to the inner editor, so handlers see the inner
                // LookUpEdit as sender and fire on every change, including the sentinel being set.
                lookUpEdit1.EditValueChanged += value;
            }
            remove
            {
                lookUpEdit1.EditValueChanged -= value;				
            }
        }

        /// <summary>
        /// Gets or sets the read <see cref="ReadOnly"/>.
        /// </summary>
        /// <value>The read only.</value>
        public Boolean ReadOnly
        {
            get
            {
                return lookUpEdit1.Properties.ReadOnly;
            }
            set
            {
                lookUpEdit1.Properties.ReadOnly = value;
            }
        }

        /// <summary>
        /// Returns true if a list type is user editable.
        /// </summary>
        /// <param name="newListType">The new list type.</param>
        /// <returns></returns>
        private static Boolean IsListTypeEditable(LookupListType newListType)
        {
            // Types are matched by code rather than by reference, so a type instance loaded
            // separately from the options list still counts as editable.
            foreach (LookupListType type in HomeBaseApp.Model.Lists.ListTypesForOptions)
            {
                if (type.ListTypeBelravelCode.Equals(newListType.ListTypeBelravelCode))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Gets the edit appearance.
        /// </summary>
        /// <value>The editor appearance.</value>
        public AppearanceObject EditorAppearance
        {
            get
            {
                return lookUpEdit1.Properties.Appearance;
            }
        }

        #endregion

        #region Initializers And Event Handlers

        /// <summary>
        /// Initializes a new instance of the <see cref="ListItemDropDownEdit"/> class.
        /// </summary>
		public ListItemDropDownEdit()
		{
			InitializeComponent();
		    dropdownButton = new EditorButton();
		    editListValuesButton = new EditorButton();
		    dropdownButton.Kind = ButtonPredefines.Combo;
		    editListValuesButton.Kind = ButtonPredefines.Glyph;
		    editListValuesButton.Image = Resources.edit_list_icon;
		    editListValuesButton.ImageLocation = ImageLocation.MiddleLeft;
            editListValuesButton.ToolTip = UserInterface.ListItem_AddNewItemToList;
            // The designer's default buttons are cleared so only the combo button and the
            // edit-list glyph remain, in that order.
            lookUpEdit1.Properties.Buttons.Clear();
            lookUpEdit1.Properties.Buttons.Add(dropdownButton);
            lookUpEdit1.Properties.Buttons.Add(editListValuesButton);
            lookUpEdit1.Properties.NullText = DisplayMessages.FieldAdapter_NotSpecified;
            // Without this handler, text typed into the standard text box that matches no item
            // would not be turned into a new list item.
            lookUpEdit1.Properties.ProcessNewValue += OnProcessNewValue;
		}

	    private EditorButton dropdownButton;
	    private EditorButton editListValuesButton;
        /// <summary>
        /// Instantiates the control with the provided initial type.
        /// </summary>
        /// <param name="ofType"></param>
        public void SetInitialListType(LookupListType ofType)
        {
            // Calling this more than once runs LoadNewType again, which adds another label column
            // to the existing column collection.
            _currentType = ofType;
            LoadNewType();
        }

        private void LoadNewType()
        {
            // The glyph button is hidden for types not offered in the list options, so users
            // cannot open the manager for them.
            editListValuesButton.Visible = IsListTypeEditable(_currentType);            
            SetDataSource(_currentType);
            lookUpEdit1.Properties.DisplayMember = "Label";
            // The value member is the item itself, so EditValue holds a LookupListItem and not a
            // key.
            lookUpEdit1.Properties.ValueMember = "This";             
            lookUpEdit1.Properties.ShowHeader = false;
            LookUpColumnInfoCollection collection = lookUpEdit1.Properties.Columns;
            //Add Label Column
            collection.Add(new LookUpColumnInfo("LabelWithMapping"));
        }

        private void SetDataSource(LookupListType listType)
        {
            // A fresh list is built on each call so the sentinel insert never touches the type's
            // own item collection.
            List<LookupListItem> sourceList = new List<LookupListItem>(listType.ListItems);
            // Index 0 keeps the sentinel first, above every real item.
            sourceList.Insert(0, LookupListService.FakeUneditedItem);
            lookUpEdit1.Properties.DataSource = sourceList;
      }

	    /// <summary>
		/// LookUpEdit in cell mode uses a extra button that allows users to modify the List types used by the application.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnEditorButtonClicked(object sender, ButtonPressedEventArgs e)
		{
			// Only the edit-list button is a Glyph, so the combo button falls through to the
			// default drop-down behaviour.
			if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)
			{
                ManageLookupListsForm editForm = new ManageLookupListsForm();
                editForm.ShowOnlyThisList(_currentType);
                editForm.ShowDialog(this);
                // The manager dialog may have added or removed items, so the source is rebuilt
                // once the dialog closes.
                SetDataSource(_currentType);
				if (EditValue != null)
				{
				    List<LookupListItem> sourceList = (List<LookupListItem>) lookUpEdit1.Properties.DataSource;
                    // A selection whose item no longer exists in the rebuilt source is reset to
                    // the sentinel.
                    if (!sourceList.Contains(EditValue))
                    {
                        EditValue = null;
                    }
				}
			}
		}

        /// <summary>
        /// Adds a value typed by the user as a new item of the current list.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnProcessNewValue(object sender, ProcessNewValueEventArgs e)
        {
            String newValue = e.DisplayValue.ToString();
            // For this one list the user confirms before a typed value is saved; every other list
            // saves without asking.
            if (HomeBaseApp.Model.Lists.BindingList.Equals(_currentType))
            {
                DialogResult rtn =
                    XtraMessageBox.Show(DisplayMessages.ListItem_Add_NotExists_Description,
                                                    DisplayMessages.ListItem_Add_NotExists_Title,
                                                    MessageBoxButtons.YesNo);
                if (rtn == DialogResult.Yes)
                {
                    LookupListItem newItem = HomeBaseApp.Model.Lists.CreateCustomLookupListItem(_currentType);
                    newItem.Label = newValue;
                    newItem.Save();
                    // The model's cached list is reloaded after saving so later SetDataSource
                    // calls include the new item.
                    HomeBaseApp.Model.Lists.ReloadList(_currentType);
                    ManageLookupListsForm editForm = new ManageLookupListsForm();
                    editForm.ShowOnlyThisList(_currentType);
                    editForm.SelectNewItemOnLoad(newItem);
                    editForm.ShowDialog(this);
                    List<LookupListItem> sourceList = (List<LookupListItem>)lookUpEdit1.Properties.DataSource;
                    // The item is appended to the current source, so the sentinel stays first and
                    // the new item lands at the end.
                    sourceList.Add(newItem);
                    // Handled tells the editor that the typed text now matches a data-source item
                    // it may select.
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                    // Declining resets the editor to the sentinel rather than keeping the
                    // unmatched text.
                    EditValue = null;                  
                }
            }
            else
            {
                LookupListItem newItem = HomeBaseApp.Model.Lists.CreateCustomLookupListItem(_currentType);
                newItem.Label = newValue;
                newItem.Save();
                HomeBaseApp.Model.Lists.ReloadList(_currentType);
                List<LookupListItem> sourceList = (List<LookupListItem>)lookUpEdit1.Properties.DataSource;
                sourceList.Add(newItem);
                e.Handled = true;
            }
        }

        #endregion
    }
}
