using System;

using System.Windows.Forms;

using Common.Logging;

using DevExpress.XtraEditors;
using DevExpress.Utils;

using HomeBase.DataModel;
using HomeBase.DataModel.Xpo;
using HomeBase.Utilities;
using HomeBase.DomainModel;
using HomeBase.Events;

namespace HomeBase.UI.EditControls
{
    public partial class LookupListItemEditor : DevExpress.XtraEditors.XtraUserControl
    {
        private static readonly ILog log = LogManager.GetLogger( typeof( LookupListItemEditor ) );

        /// <summary>
        /// Null means nothing is loaded; the label and mapping editors are then disabled and
        /// IsDirty is always false.
        /// </summary>
        private LookupListItem _currentItem = null;
        private bool _isDirty = false;
        private LookupListType _currentType = null;

        public delegate void CurrentItemChangedEventHandler( object sender, LookupListItem oldItem, LookupListItem newItem );

        public delegate void CurrentTypeChangeEventHandler( object sender, LookupListType oldType, LookupListType newType );

        public delegate void DirtyStateChangedEventHandler( object sender, bool oldDirty, bool newDirty, LookupListItem forItem);

        private DirtyStateChangedEventHandler _handleDirtyStateChange = null;
        private CurrentItemChangedEventHandler _handleCurrentItemChange = null;
        private CurrentTypeChangeEventHandler _handleCurrentTypeChange = null;
        private LookupListItemChangedEventHandler _lookupListItemChanged = null;

        // temporarily halt our dirty state checks because we're populating the forum control, etc.
        // can't use a boolean because the dirty checks are triggered asynchronously upon editValueChanged events
        // being cleared, since they are working directly as a response to a set edit value.
        private int _blockDirtyEvent = 0;

        public LookupListItemEditor()
        {
            InitializeComponent();

            InitializeLocalizedText();

            layoutControl1.Dock = DockStyle.Fill;

            HideLabelWarning();
            HideMappingWarning();

            _currentItem = null;

            // don't let the following trigger the dirty part of our stuff
            this.BeginBlockDirty();
            // The finally block releases the block even if loading throws, so later edits are
            // still tracked.
            try
            {
                LoadNewItem();
            }
            finally
            {
                this.EndBlockDirty();
            }

            CheckButtonStates();

            this.warningPanelMapping.ImageToolTip = ResourceFiles.UserInterface.LookupList_MappingIsRequired;
            this.warnPanelLabel.ImageToolTip = ResourceFiles.UserInterface.LookupList_LabelIsRequiredForLookupListItems;
            
            // Stays at 200 until a type is set; LoadNewType then replaces it with 50 for the size
            // list.
            this.editListItemLabel.Properties.MaxLength = LookupListService.MAX_LENGTH_LOOKUPITEM_LABEL;
        }

        private void InitializeLocalizedText()
        {
            this.warnPanelLabel.DataTypeErrorMsg = ResourceFiles.ErrorMessages.WarningPanel_DoesNotMatchType;
            this.warningPanelMapping.DataTypeErrorMsg = ResourceFiles.ErrorMessages.WarningPanel_DoesNotMatchType;
            this.lookupListItemEdit1.BlankItemText = ResourceFiles.UserInterface.ListItem_NotMapped;
            this.btnListItemRevert.Text = ResourceFiles.UserInterface.General_Cancel;
            this.btnListItemApply.Text = ResourceFiles.UserInterface.General_Apply;
            this.layoutControlItem4.Text = ResourceFiles.UserInterface.ListItem_Mapping;
            this.layoutControlItem6.Text = ResourceFiles.UserInterface.ListItem_Label;
        }

        public LookupListItem CurrentItem
        {
            set
            {
                SetCurrentItem( value, true );
            }
            get { return _currentItem; }
        }
        
        /// <summary>
        /// saveOnDirty is false when the caller has already dealt with unsaved edits, so the user
        /// is not asked twice.
        /// </summary>
        private void SetCurrentItem( LookupListItem value, bool saveOnDirty )
        {
            if ( saveOnDirty ) // i.e., if the user hasn't taken some ownership actions on what to do since the edit state changed
                // i'm assuming that if they switch to another type, they shouldn't know where we're going, so we should ask
                // before navigating away
                AskToSaveIfDirty();

            // Setting the same instance again neither reloads it nor raises CurrentItemChanged, so
            // any edits still in the controls stay in place.
            if ( !object.ReferenceEquals( _currentItem, value ) )
            {
                LookupListItem oldItem = _currentItem;
                _currentItem = value;
                LoadNewItem();

                if ( this._handleCurrentItemChange != null )
                    _handleCurrentItemChange( this, oldItem, _currentItem );
            }
        }
        
        
        private void HideLabelWarning()
        {
           this.warnPanelLabel.CurrentImage = WarningPanel.PanelImages.None;
        }

        private void ShowLabelWarning( string errorMessage )
        {
            this.warnPanelLabel.CurrentImage = WarningPanel.PanelImages.Error;
            this.warnPanelLabel.ImageToolTip = errorMessage;
            
        }

        private void HideMappingWarning()
        {
            this.warningPanelMapping.CurrentImage = WarningPanel.PanelImages.None;
        }

        private void ShowMappingWarning()
        {
            this.warningPanelMapping.CurrentImage = WarningPanel.PanelImages.Error;
        }

        public LookupListType CurrentType
        {
            set
            {
                // i'm assuming that if they switch to another type, they shouldn't know where we're going, so we should ask
                // before navigating away
                AskToSaveIfDirty();
                
                // Assigning the same type asks about unsaved edits but does not reload anything.
                if( !object.ReferenceEquals( _currentType, value ) )
                {
                    LookupListType oldType = _currentType;
                    _currentType = value;                    
                    LoadNewType();

                    if( this._handleCurrentTypeChange != null )
                        _handleCurrentTypeChange( this, oldType, _currentType );                    
                }
            }
            get { return _currentType; }
        }


        public void ClearItem()
        {
            ClearItem( true );
        }


        private void ClearItem( bool saveOnDirty )
        {
            if ( saveOnDirty ) // i.e., if the user hasn't taken some ownership actions on what to do since the edit state changed
                // i'm assuming that if they switch to another type, they shouldn't know where we're going, so we should ask
                // before navigating away
                AskToSaveIfDirty();
            
            SetCurrentItem( null, false );
        }

                
        /// <summary>
        /// Remember, it's up to the client to call AskToSaveIfDirty() if this is to happen from a higher level
        /// of user interaction, to warn them that they have to save their changes or they'll be lost.
        /// </summary>
        public void MakeNewItem( string text )
        {
            MakeNewItem( _currentType, text );
            
            // select the label text box so they can simply type in a name and navigate away if they want to
            this.editListItemLabel.Focus();            
        }


        public void MakeNewItem()
        {
            // adding "new Item."
            MakeNewItem( string.Empty );
        }

        /// <summary>
        /// A counter rather than a flag lets blocks nest, as when the constructor's block wraps the
        /// one inside LoadNewItem.
        /// </summary>
        private void BeginBlockDirty()
        {
            ++this._blockDirtyEvent;
        }


        private void EndBlockDirty()
        {
            // Clamped at zero so an unmatched End cannot leave the counter negative, which would
            // let a later Begin fail to block.
            --this._blockDirtyEvent;
            this._blockDirtyEvent = Math.Max( 0, this._blockDirtyEvent );
        }


        private bool IsBlockingDirty()
        {
            return this._blockDirtyEvent > 0;
        }

        /// <summary>
        /// Remember, it's up to the client to call AskToSaveIfDirty() if this is to happen from a higher level
        /// of user interaction, to warn them that they have to save their changes or they'll be lost.
        /// </summary>
        public void MakeNewItem( LookupListType forWhatList, string newItemName )
        {
            log.Debug( "LookupListITemEditor.MakeNewItem()" );

            LookupListItem newItem = HomeBaseApp.Model.Lists.CreateCustomLookupListItem( forWhatList );
            newItem.Label = newItemName;

            // Goes through the CurrentItem setter, which prompts about the previous item before
            // this one is loaded.
            this.CurrentItem = newItem;
        }

        public bool IsNewItem
        {
            get
            {
                if ( _currentItem == null )
                    return false;

                // An Oid of -1 marks an item not yet stored; CalcNewDirty treats such an item as
                // always dirty.
                if ( _currentItem.Oid == -1 )
                    return true;

                return false;
            }
        }

        public bool IsDirty
        {
            get
            {
                if ( _currentItem == null )
                    return false;

                return _isDirty;  // yeah i know we eventually may have queried dirtiness, but that's convenient to have on hand locally
            }
        }

        public event DirtyStateChangedEventHandler DirtyStateChanged
        {
            add { this._handleDirtyStateChange += value; }
            remove { this._handleDirtyStateChange -= value; }
        }

        public event CurrentItemChangedEventHandler CurrentItemChanged
        {
            add { this._handleCurrentItemChange += value; }
            remove { this._handleCurrentItemChange -= value; }
        }
        
        public event CurrentTypeChangeEventHandler CurrentTypeChanged
        {
            add { this._handleCurrentTypeChange += value; }
            remove { this._handleCurrentTypeChange -= value; }
        }
        
        public event LookupListItemChangedEventHandler LookupListItemChanged
        {
            add { this._lookupListItemChanged += value; }
            remove { this._lookupListItemChanged -= value; }
        }
        
        #region Dirty Handling

        /// <summary>
        /// Type dirty check handling
        /// </summary>
        private void editListItemLabel_EditValueChanged(object sender, EventArgs e)
        {
            CheckDirtyStateChange();
        }

        private void popeditListItemMapping_EditValueChanged(object sender, EventArgs e)
        {
            CheckDirtyStateChange();
        }

        #endregion




        #region Dirty Handling


        private bool CalcNewDirty()
        {
            if ( this._currentItem == null )
                // nothing to say about us being dirty if we don't have something in the editor.
                return false;

            // New items count as dirty even with unchanged fields, so Apply is offered as soon as
            // the label is valid.
            if ( this.IsNewItem )
                // in that scenario we already know we're dirty. this is somewhat of a chicken or the egg question as to which to check first.
                return true;

            // for storing up the various states we have do dirty testing on.
            bool dirty = false;

            // if we're not creating a new item, let's see if the edit values are anything that
            // may be different from what we already have on record
            dirty |= this.editListItemLabel.Text != this._currentItem.Label;

            // EditValue and Mapping are compared as object references, so an equal but distinct
            // mapping instance still counts as a change.
            dirty |= this.lookupListItemEdit1.EditValue != this._currentItem.Mapping;

            return dirty;
        }

        private void CheckDirtyStateChange()
        {
            // Events raised while loading are skipped; LoadNewItem does one full check after its
            // block ends.
            if ( IsBlockingDirty() )
                return;

            bool newDirty = this.CalcNewDirty();
            // Listeners hear only about real transitions, but the buttons are refreshed on every
            // call because label validity can change while the dirty flag stays the same.
            if ( newDirty != this._isDirty )
            {
                bool oldDirty = this._isDirty;
                this._isDirty = newDirty;
                if ( _handleDirtyStateChange != null )
                    this._handleDirtyStateChange( this, oldDirty, newDirty, this._currentItem );
            }

            CheckButtonStates();
        }


        #endregion

        private void LoadNewType()
        {
            lookupListItemEdit1.ShowUneditedNode = false;

            lookupListItemEdit1.SetInitialListType( _currentType, false );

            // Use the label size for the list type
            if (HomeBaseApp.Model.Lists.SizeList.Equals(_currentType))
                editListItemLabel.Properties.MaxLength = LookupListService.MAX_LENGTH_SIZE_LABEL;
            else
                editListItemLabel.Properties.MaxLength = LookupListService.MAX_LENGTH_LOOKUPITEM_LABEL;
        }

        private void LoadNewItem()
        {            
            // Loading sets both editors, and each raises EditValueChanged; the block keeps those
            // events from recording a half-loaded state as dirty, and the dirty state is computed
            // once afterwards.
            this.BeginBlockDirty();
            try
            {
                if ( this._currentItem == null )
                {
                    this.editListItemLabel.Text = "";
                    this.editListItemLabel.Enabled = false;

                    this.lookupListItemEdit1.EditValue = null;
                    this.lookupListItemEdit1.Enabled = false;
                }
                else
                {
                    this.editListItemLabel.Text = _currentItem.Label;
                    this.editListItemLabel.Enabled = !_currentItem.IsBelravelOwned;
                    this.editListItemLabel.Properties.ReadOnly = _currentItem.IsBelravelOwned;

                    // don't let the following trigger the dirty part of our stuff
                    this.lookupListItemEdit1.EditValue = _currentItem.Mapping;
                    this.lookupListItemEdit1.Enabled = !_currentItem.IsBelravelOwned;
                    lookupListItemEdit1.ReadOnly = _currentItem.IsBelravelOwned;
                    
                }
            }
            finally
            {
                this.EndBlockDirty();
            }
            
            // Runs outside the block so the dirty flag and the buttons reflect the item just
            // loaded; a new item (Oid of -1) comes out dirty right away.
            CheckDirtyStateChange();
        }
       
        private void CheckButtonStates()
        {
            // The shared placeholder item from LookupListService is treated like no item, so it is
            // never checked for blank or duplicate labels.
            bool inDefaultState = (
                ( this._currentItem == null ) ||
                ( this._currentItem == LookupListService.FakeUneditedItem )
            );

            bool blankText = false;
            bool existingNameConflict = false;
            bool missingMapping = false;

            if ( !inDefaultState )
            {
                blankText = StringEval.IsEmpty( this.editListItemLabel.Text );
                // The item itself is passed, presumably so its own label is not reported as a
                // duplicate of itself.
                existingNameConflict = LookupListService.DoesListItemNameExistAlready( _currentType, _currentItem, editListItemLabel.Text );

                // Now check the mapping field.
                if (_currentItem.ListType.IsMappingRequired)
                {
                    // Items with the IsBelravelOwned flag are never flagged for a missing mapping,
                    // because their mapping cannot be edited here.
                    missingMapping = !this.CurrentItem.IsBelravelOwned && this.lookupListItemEdit1.EditValue == null;
                }

            }

            // Apply and Cancel both stay disabled while nothing differs from the stored item,
            // whatever the validation state is.
            if ( this.IsDirty )
            {
                this.btnListItemApply.Enabled = !blankText && !existingNameConflict && !missingMapping;
                this.btnListItemRevert.Enabled = true;
            }
            else
            {
                this.btnListItemApply.Enabled = false;
                this.btnListItemRevert.Enabled = false;
            }

            // Show the mapping warning.
            if (missingMapping)
                ShowMappingWarning();
            else
                HideMappingWarning();

            if ( blankText )
                this.ShowLabelWarning(ResourceFiles.UserInterface.LookupList_LabelIsRequiredForLookupListItems);
            else if ( existingNameConflict )
                this.ShowLabelWarning(ResourceFiles.UserInterface.LookupList_LabelMustBeUnique);
            else                
                this.HideLabelWarning();
        }

        private void btnListItemApply_Click(object sender, EventArgs e)
        {
            SaveItem();
        }

        private void SaveItem()
        {
            // Captured before saving, because storing the item can change its Oid so that
            // IsNewItem no longer reports it as new.
            bool saveIsNewItem = IsNewItem;
            bool mappingChanged = false;
            bool labelChanged = false;

            using ( HBTransaction transaction = HomeBaseApp.Model.Lists.StartTransaction() )
            {
                // For items with IsBelravelOwned set, the label and mapping are left untouched and both
                // change flags stay false, but Save and Commit still run.
                if ( !_currentItem.IsBelravelOwned ) // can't change the label on one of belravel's items
                {
                    labelChanged = !StringEval.IsEqual( _currentItem.Label , editListItemLabel.Text );
                    
                    _currentItem.Label = editListItemLabel.Text;
                    
                    // Reference comparison, as in CalcNewDirty; this flag decides whether wants
                    // and listings get their validation rechecked below.
                    mappingChanged = (_currentItem.Mapping != lookupListItemEdit1.EditValue);
                    _currentItem.Mapping = this.lookupListItemEdit1.EditValue;
                }

                // We need to manually Save() or we won't see our items in the label editor.
                _currentItem.Save();
                // New items are added to the cached list so they show up in the other list views.
                if( saveIsNewItem )
                    HomeBaseApp.Model.Lists.ReloadList( _currentType );

                try
                {
                    transaction.Commit();
                }
                catch ( Exception ex )
                {
                    log.Error( ex.Message, ex );
                    // The exception is logged and rethrown, so the dirty refresh and the change
                    // event are skipped and the using block disposes the transaction.
                    throw ex;
                }
                
                // Refreshes the dirty state after committing, so the buttons disable once the
                // fields match the saved values.
                CheckDirtyStateChange();

                if ( this._lookupListItemChanged != null )
                {
                    LookupListItemChangedAction kind = saveIsNewItem ? LookupListItemChangedAction.Added : LookupListItemChangedAction.Edited;
                               
                    LookupListItemChangedEventArgs args = new LookupListItemChangedEventArgs( kind , this._currentItem );
            
                    this._lookupListItemChanged( this, args );
                }
            }

            // The label and mapping changes the 'name' and attribute make up of any wants or listings that use this item.
            if (_currentType == HomeBaseApp.Model.Lists.SizeList)
            {
                // For the size list the label is what matters to listings, so only a label change
                // triggers a recheck; for other lists only a mapping change does, and wants are
                // rechecked as well.
                if (labelChanged)
                    HomeBaseApp.Model.Listings.ReCheckValidationForMappingChange(_currentItem);
            }
            else
            {
                if (mappingChanged)
                {
                    HomeBaseApp.Model.Wants.ReCheckValidationForMappingChange( _currentItem );
                    HomeBaseApp.Model.Listings.ReCheckValidationForMappingChange( _currentItem );
                }
            }
        }

        public void AskToSaveIfDirty()
        {
            // An item whose Apply button is disabled (blank label, duplicate name or missing
            // mapping) is left as is with no prompt and no save, so the caller navigates on with
            // the edits still in the controls.
            if ( this._currentItem == null || !this.btnListItemApply.Enabled )
                return;
            
            if ( this.IsDirty )
            {
                DialogResult result = XtraMessageBox.Show( this, ResourceFiles.UserInterface.LookupListItemEditor_Save_Message, ResourceFiles.UserInterface.LookupListItemEditor_NavigateToNewItem, MessageBoxButtons.YesNo, MessageBoxIcon.Warning );

                // Answering No discards the edits by clearing the editor without a second prompt;
                // the false argument stops ClearItem and SetCurrentItem from asking again.
                if(result != DialogResult.Yes)
                {
                    ClearItem( false );
                    return;
                }
            }

            // Reached both after a Yes and when the item is not dirty, so a clean item with Apply
            // enabled is still saved.
            SaveItem();
        }

        private void btnListItemRevert_Click(object sender, EventArgs e)
        {
            if( IsDirty )
            {
                DialogResult result = XtraMessageBox.Show( this, ResourceFiles.UserInterface.LookupListItemEditor_Revert_Message, ResourceFiles.UserInterface.LookupListItemEditor_Revert_Title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning );
                if(result != DialogResult.Yes)
                    return;
            }

            // Reloading from the stored item throws away the edits; the confirmation is only shown
            // while the item is dirty.
            LoadNewItem();
        }
        
        private bool ShouldDeleteCustomAttribute()
        {
            // Items that are not loaded or have IsBelravelOwned set are never deleted.
            if (this.CurrentItem == null || CurrentItem.IsBelravelOwned)
                return false;
            
            // An unused custom attribute can be deleted
            int iListings = HomeBaseApp.Model.Listings.GetNumberOfItemsForLookupListItem(CurrentItem);
            int iClients = HomeBaseApp.Model.Clients.GetNumberOfItemsForLookupListItem(CurrentItem);
            int iWants = HomeBaseApp.Model.Wants.GetNumberOfItemsForLookupListItem(CurrentItem);
            // The count covers listings, clients and wants together; with zero uses the item is
            // deleted without asking.
            int iItems = iListings + iClients + iWants;

            if (iItems > 0)
            {
                string msg = string.Format(ResourceFiles.UserInterface.LookupList_DeleteAnAttributeMessage, iItems, Environment.NewLine);

                if (XtraMessageBox.Show(msg, ResourceFiles.UserInterface.LookupList_DeleteAnAttributeTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                    return false;
            }

            return true;
        }

        /// <summary>  Deletes the current item </summary>
        public void DeleteCustomAttribute()
        { 
            if (ShouldDeleteCustomAttribute())
            {
                HomeBaseApp.Model.Lists.DeleteAttribute(CurrentItem);
               
                if (this._lookupListItemChanged != null)
                {
                    // Raised after the delete, with the removed item still held as the current
                    // item.
                    LookupListItemChangedEventArgs args = new LookupListItemChangedEventArgs(LookupListItemChangedAction.Removed, this._currentItem);
                    this._lookupListItemChanged(this, args);
                }
            }
        }        
    }
}
