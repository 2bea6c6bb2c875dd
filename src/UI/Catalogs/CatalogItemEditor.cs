/*
 * Binds a name text box, a description memo and a save button to one catalog LookupListItem at a
 * time. It tracks whether the editors differ from the item and enables save only when they do and
 * the name is valid. Setting CurrentItem first offers to save pending changes, then loads the item
 * into the editors, or clears and disables them for null. Each edit runs CheckDirtyStateChange,
 * which recomputes dirtiness, raises StateChanged and refreshes the button, while a WarningPanel
 * validation hook reports name errors. SaveCatalog and DeleteCatalog change the model and announce
 * the result through ContentsChanged.
 */
#region

using System;
using System.Windows.Forms;
using Common.Logging;
using DevExpress.XtraEditors;
using HomeBase.DataModel;
using HomeBase.DataModel.Xpo;
using HomeBase.Events;
using HomeBase.ResourceFiles;
using HomeBase.Utilities;
using HomeBase.UI.EditControls;

#endregion

namespace HomeBase.UI.Catalogs
{
    /// <summary>
    /// Presented the edit control of the catalog item.
    /// </summary>
    public class CatalogItemEditor
    {
        #region LOG
        private static readonly ILog log = LogManager.GetLogger(typeof(CatalogItemEditor));
        #endregion

        private TextEdit catalogNameEdit;
        private MemoEdit catalogDescriptionEdit;
        private SimpleButton saveChangesBtn;

        /// <summary>
        /// Item being edited; null means the editors are empty and disabled.
        /// </summary>
        private LookupListItem _currentItem;

        private LookupListItemChangedEventHandler _handleContentsChanged;
        private CatalogEditorStateChangedEventHandler _handleStateChange;
        /// <summary>
        /// Last computed dirty flag; IsDirty hides it whenever no item is loaded.
        /// </summary>
        private bool _isDirty;

        /// <summary>
        /// The three controls are kept for the editor's lifetime; the warning panel is only used to
        /// hook its CustomValidation event.
        /// </summary>
        public CatalogItemEditor(
            TextEdit nameEdit, 
            MemoEdit descEdit, 
            WarningPanel warningPanel1,
            SimpleButton saveButton)
        {
            _isDirty = false;
            CatalogNameEdit = nameEdit;
            CatalogDescriptionEdit = descEdit;
            SaveChangesButton = saveButton;
            CatalogNameEdit.EditValueChanged += OnCatalogNameEditValueChanged;
            CatalogDescriptionEdit.EditValueChanged += OnCatalogDescriptionEditValueChanged;
            warningPanel1.CustomValidation += OnCatalogNameEditCustomValidation;

            // default the editor to fully disabled state
            CurrentItem = null;
            // Assigning null above leaves _currentItem unchanged, so SetCurrentItem loads nothing;
            // this call clears and disables the editors explicitly.
            LoadNewItem();
            CheckButtonStates();
        }

        private TextEdit CatalogNameEdit
        {
            get { return catalogNameEdit; }
            set { catalogNameEdit = value; }
        }

        private MemoEdit CatalogDescriptionEdit
        {
            get { return catalogDescriptionEdit; }
            set { catalogDescriptionEdit = value; }
        }

        private SimpleButton SaveChangesButton
        {
            get { return saveChangesBtn; }
            set { saveChangesBtn = value; }
        }

        public LookupListItem CurrentItem
        {
            get { return _currentItem; }
            set { SetCurrentItem(value, true); }
        }

        private void SetCurrentItem(LookupListItem value, bool saveOnDirty)
        {
            if (saveOnDirty)
            {
                // May save the current item, or clear it if the user declines, before the switch
                // below.
                AskToSaveIfDirty();
            }

            // Reassigning the same item reloads nothing, so the editor text is kept.
            if (_currentItem != value)
            {
                _currentItem = value;
                LoadNewItem();
            }
        }

        public void ClearItem()
        {
            ClearItem(true);
        }

        private void ClearItem(bool saveOnDirty)
        {
            if (saveOnDirty)
            {
                AskToSaveIfDirty();
            }
            // Passes false because the prompt was already offered above.
            SetCurrentItem(null, false);
        }

        public void MakeNewItem()
        {
            MakeNewCatalog();
            CatalogNameEdit.Focus();
        }

        public void MakeNewCatalog()
        {
            log.Debug("CatalogItemEditor.MakeNewItem()");
            // The defaults give an active leaf item in the catalog list with an empty label and
            // summary, no parent or mapping, and the next free user sort sequence.
            LookupListItem modelItem = HomeBaseApp.Model.Lists.CreateLookupListItem();

            modelItem.ListType = HomeBaseApp.Model.Lists.CatalogList;
            modelItem.IsBelravelOwned = false;
            modelItem.IsBelravelActive = true;
            modelItem.IsLeaf = true;
            modelItem.IsRoot = false;
            modelItem.ItemBelravelCode = null;
            modelItem.Label = "";
            modelItem.Summary = "";
            modelItem.Mapping = null;
            modelItem.Parent = null;
            modelItem.ParentItemBelravelCode = null;
            modelItem.BelravelSortSequence = null;
            modelItem.UserSortSequence = DomainModel.LookupListService.GetNextAvailableSeqNumberForListtype(HomeBaseApp.Model.Lists.CatalogList);

            // Going through the property offers to save the previously edited item first.
            CurrentItem = modelItem;
        }

        public bool IsNewItem
        {
            get
            {
                if (CurrentItem == null)
                {
                    return false;
                }
                else if (CurrentItem.Oid == (-1))
                {
                    // An Oid of -1 is what this editor treats as not yet saved; SaveCatalog relies
                    // on it to choose Added over Changed.
                    return true;
                }
                return false;
            }
        }

        public bool IsDirty
        {
            get
            {
                if (CurrentItem == null)
                {
                    return false;
                }
                return _isDirty;
            }
        }

        #region Events

        public event CatalogEditorStateChangedEventHandler StateChanged
        {
            add { _handleStateChange += value; }
            remove { _handleStateChange -= value; }
        }

        public event LookupListItemChangedEventHandler ContentsChanged
        {
            add { _handleContentsChanged += value; }
            remove { _handleContentsChanged -= value; }
        }

        #endregion

        #region Event Handlers

        private void OnCatalogNameEditValueChanged(object sender, EventArgs e)
        {
            CheckDirtyStateChange();
        }

        private void OnCatalogDescriptionEditValueChanged(object sender, EventArgs e)
        {
            CheckDirtyStateChange();
        }

        private bool CalcNewDirty()
        {
            if (CurrentItem == null) // Not editing
            {
                return false; // cant be dirty if there's no item being edited
            }
            else if (IsNewItem)
            {
                // A new item counts as dirty from the start, so it can be saved as soon as its
                // name is valid.
                return true;
            } 
            else
            {
                bool newDirty = false;
                newDirty |= CatalogNameEdit.Text != CurrentItem.Label;
                // A null Summary equals an empty memo, matching how LoadNewItem fills it.
                newDirty |= CatalogDescriptionEdit.Text != (CurrentItem.Summary ?? "");
                return newDirty;
            }
        }

        private void CheckDirtyStateChange()
        {
            bool newDirty = CalcNewDirty();
            if (newDirty != _isDirty)
            {
                _isDirty = newDirty;
            }
            // StateChanged fires on every check, not only when dirtiness flips.
            if (_handleStateChange != null)
            {
                _handleStateChange(this);
            }
            CheckButtonStates();
        }

        #endregion

        #region Loading and Saving Items

        private void LoadNewItem()
        {
            if (_currentItem == null)
            {
                CatalogNameEdit.EditValue = null;
                CatalogNameEdit.Enabled = false;
                CatalogDescriptionEdit.EditValue = null;
                CatalogDescriptionEdit.Enabled = false;
            }
            else
            {
                CatalogNameEdit.EditValue = CurrentItem.Label;
                CatalogDescriptionEdit.EditValue = (CurrentItem.Summary ?? "");
                CatalogNameEdit.Enabled = true;
                CatalogDescriptionEdit.Enabled = true;
                CatalogNameEdit.Focus();
            }
            // The editors' change handlers may have run while only one field was loaded; this call
            // recomputes with both values in place.
            CheckDirtyStateChange();
        }

        private string GetCatalogNameErrors()
        {
            string catalogName = CatalogNameEdit.EditValue as string;
            // An empty name is reported before the model's duplicate-name lookup is made.
            if (StringEval.IsEmpty(catalogName))
            {
                return UserInterface.ManageCatalogs_CatalogNameIsRequired;
            }
            else if (HomeBaseApp.Model.Lists.DoesCatlogNameExistAlready(
                catalogName, CurrentItem))
            {
                return UserInterface.ManageCatalogs_NameMustBeUnique;
            }
            // An empty string means valid; callers test it with StringEval.
            return string.Empty;
        }

        private void OnCatalogNameEditCustomValidation(object sender, WarningPanel.CustomValidationEventArgs args)
        {
            // With no item loaded, the panel gets no error and the button is left as it is.
            if (CurrentItem != null)
            {
                string validationErrors = GetCatalogNameErrors();
                if (StringEval.HasValue(validationErrors))
                {
                    args.ErrorText = validationErrors;
                    args.ErrorLevel = WarningPanel.ErrorLevels.Error;
                    SaveChangesButton.Enabled = false;
                }
                else
                {
                    SaveChangesButton.Enabled = IsDirty;
                }
            }
        }

        private void CheckButtonStates()
        {
            // make sure the item is valid - no warnings and no errors
            string validationErrors = string.Empty;
            // FakeUneditedItem skips validation, so only dirtiness decides the button for it.
            if (CurrentItem != null && CurrentItem != DomainModel.LookupListService.FakeUneditedItem)
            {
                validationErrors = GetCatalogNameErrors();
            }

            // you can save the changes to a new or editted item
            if (IsDirty)
            {
                // Saving needs both a change and a valid name.
                SaveChangesButton.Enabled = StringEval.IsEmpty(validationErrors);
            }
            else
            {
                SaveChangesButton.Enabled = false;
            }
        }

        public void DeleteCatalog()
        {
            if (CurrentItem != null)
            {
                int countOfAssociatedListings = HomeBaseApp.Model.Listings.GetNumberOfAssociationsForLookupListItem(CurrentItem);
                // Deleting a catalog with no associated listings goes ahead without asking;
                // otherwise the message shows the count and a line break.
                if (countOfAssociatedListings > 0)
                {
                    // Ask permission before deleting.
                    string confirmDeleteMessage = string.Format(
                        ErrorMessages.ManageCatalogs_DeleteWithAssociations_Message,
                        countOfAssociatedListings,
                        Environment.NewLine);
                    DialogResult resultConfirmDelete =
                        XtraMessageBox.Show(
                            confirmDeleteMessage,
                            ErrorMessages.ManageCatalogs_DeleteWithAssociations_Title,
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Exclamation);
                    if (resultConfirmDelete != DialogResult.Yes)
                    {
                        return;
                    }
                }

                // CurrentItem still refers to the removed item afterwards; only ContentsChanged
                // subscribers learn of the removal.
                HomeBaseApp.Model.Lists.RemoveCatalog(CurrentItem);

                // with the deleted catalog removed from memory, we must update the
                // local editor state.                   
                if (_handleContentsChanged != null)
                {
                    _handleContentsChanged(this, new LookupListItemChangedEventArgs(
                        LookupListItemChangedAction.Removed, CurrentItem)
                        );
                }
            }
        }

        /// <summary>
        /// CurrentItem must be non-null, or the first assignment below throws
        /// NullReferenceException.
        /// </summary>
        public void SaveCatalog()
        {
            // Read before Save, so the Added or Changed choice below reflects the item as it was
            // before this call.
            bool isItemNew = IsNewItem;

            using (HBTransaction transaction = HomeBaseApp.Model.Lists.StartTransaction())
            {
                CurrentItem.Label = CatalogNameEdit.Text;
                CurrentItem.Summary = CatalogDescriptionEdit.Text;
                CurrentItem.Save();
                if (isItemNew)
                {
                    // Only new items trigger a reload of the catalog list before the commit; edits
                    // to existing items do not.
                    HomeBaseApp.Model.Lists.ReloadList(HomeBaseApp.Model.Lists.CatalogList);
                }
                try
                {
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    // The error is logged and propagated, so the state check and notifications
                    // below are skipped.
                    log.Error(ex.Message, ex);
                    throw ex;
                }
                // After the commit the editors match Label and Summary, so an existing item turns
                // clean and the save button is disabled.
                CheckDirtyStateChange();
                HomeBaseApp.Model.Lists.NotifyCatalogListChanged();

                if (_handleContentsChanged != null)
                {
                    // Subscribers receive Added for a first save and Changed otherwise, along with
                    // the same item instance.
                    LookupListItemChangedAction action =
                        (isItemNew) ? LookupListItemChangedAction.Added : LookupListItemChangedAction.Changed;
                    _handleContentsChanged(this, new LookupListItemChangedEventArgs(
                        action, CurrentItem)
                        );
                }
            }
        }

        public void AskToSaveIfDirty()
        {
            // No prompt appears when nothing is loaded or save is disabled, for example when the
            // item is unchanged or its name fails validation.
            if (CurrentItem == null || !SaveChangesButton.Enabled)
            {
                return;
            }
            if (IsDirty)
            {
                DialogResult result = XtraMessageBox.Show(
                    UserInterface.ManageCatalogs_CatalogChanged,
                    UserInterface.ManageCatalogs_CatalogChanged_Title,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Exclamation);
                if (result != DialogResult.Yes)
                {
                    // Declining discards the edits by clearing the editor, without prompting
                    // again.
                    ClearItem(false);
                    return;
                }
            }
            SaveCatalog();
        }

        #endregion
    }
}
