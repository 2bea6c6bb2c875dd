/*
 * A drop-down editor that lets the user pick one LookupListItem from a tree shown in a popup. The
 * inner PopupContainerEdit holds the chosen item as its EditValue. Opening the popup focuses that
 * item, or the first node, in the hosted LookupListTreeControl. When the popup closes, the editor
 * takes the tree's focused item as its new value. Call SetInitialListType to give the tree a list
 * to show; incremental search is turned on only while the popup is open.
 */
#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using HomeBase.DataModel.Xpo;

#endregion

namespace HomeBase.UI.EditControls
{
    public class LookupListItemDropDownEdit : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// The list type shown in the tree. It stays null until the first SetInitialListType call,
        /// which uses that null to apply item filters only once.
        /// </summary>
        private LookupListType _currentType;

        private PopupContainerControl popupContainerControl1;
        private LookupListTreeControl lookupListTreeControl1;
        private PopupContainerEdit popeditListItemMapping;

        private System.ComponentModel.IContainer components = null;

        public LookupListItemDropDownEdit()
        {
            InitializeComponent();

            // These run after InitializeComponent, so they replace the designer's literal blank
            // text and its IncrementalSearch = true.
            lookupListTreeControl1.BlankItemText = ResourceFiles.UserInterface.ListItem_NotMapped;
            popeditListItemMapping.EditValue = ResourceFiles.UserInterface.ListItem_NotMapped;
            popeditListItemMapping.Properties.NullText = ResourceFiles.UserInterface.ListItem_NotMapped;
            lookupListTreeControl1.IncrementalSearch = false;
        }

        public LookupListType ListType
        {
            get { return _currentType; }
        }

        public void SetInitialListType( LookupListType ofType, bool showCustomValues )
        {
            // Filters are set only on the first call, so showCustomValues has no effect on later
            // calls.
            if( _currentType == null )
            {
                lookupListTreeControl1.SetItemFilters( true, showCustomValues, false, true );
            }
            lookupListTreeControl1.RespectUnselectable = true;

            _currentType = ofType;
            LoadNewType();
        }

        /// <summary>
        /// Reset the ItemList
        /// </summary>
        public void Reload()
        {
            // The selection is captured before the tree reloads. It is then set to null and back,
            // so the reassignment is a real change rather than the same reference set again;
            // EditValueChanged subscribers can see both changes.
            LookupListItem selectedItem = EditValue;
            // Reload the LookupList
            lookupListTreeControl1.Reload();

            // Select the item in the Reloaded LookupList
            EditValue = null;
            EditValue = selectedItem;
        }

        /// <summary>
        /// Refreshes the data of the Item passed as parameter.
        /// </summary>
        public void RefreshItemData( LookupListItem item )
        {
            // Store a reference to the current EditValue to select the item after refreshing the xpo collection
            LookupListItem selectedItem = EditValue;

            lookupListTreeControl1.RefreshItemData( item );

            // Select the item in the Reloaded LookupList
            if( selectedItem != null && selectedItem.Oid == item.Oid )
            {
                EditValue = null;
                EditValue = selectedItem;
            }            
        }
        
        public bool ShowUneditedNode
        {
            get { return lookupListTreeControl1.ShowUneditedNode; }
            set { lookupListTreeControl1.ShowUneditedNode = value; }
        }

        public bool FirstItemBlank
        {
            get { return lookupListTreeControl1.FirstNodeBlank; }
            set { lookupListTreeControl1.FirstNodeBlank = value; }
        }

        public string BlankItemText
        {
            get { return popeditListItemMapping.Properties.NullText; }
            set
            {
                popeditListItemMapping.Properties.NullText = value;
                lookupListTreeControl1.BlankItemText = value;
            }
        }

        /// <summary>
        /// Returns null whenever the inner editor holds anything other than a LookupListItem, such
        /// as the not-mapped text string that the constructor assigns.
        /// </summary>
        public LookupListItem EditValue
        {
            get
            {
                if( IsListItemMappingNull() )
                {
                    return null;
                }
                else
                {
                    return popeditListItemMapping.EditValue as LookupListItem;
                }
            }
            set { popeditListItemMapping.EditValue = value; }
        }

        /// <summary>
        /// Handlers are attached to the inner editor, so their sender is the PopupContainerEdit,
        /// not this control.
        /// </summary>
        public event EventHandler EditValueChanged
        {
            add{ popeditListItemMapping.EditValueChanged += value; }
            remove{ popeditListItemMapping.EditValueChanged -= value; }
        }

        public bool ReadOnly
        {
            get { return popeditListItemMapping.Properties.ReadOnly; }
            set { popeditListItemMapping.Properties.ReadOnly = value; }
        }
        
        private void LoadNewType()
        {
            lookupListTreeControl1.LookupList = _currentType;
        }
        
        public DevExpress.Utils.AppearanceObject EditorAppearance
        {
            get { return popeditListItemMapping.Properties.Appearance; }
        }

        /// <summary>
        /// Treats null and any non-item value the same, so the initial not-mapped string counts as
        /// no selection.
        /// </summary>
        private bool IsListItemMappingNull()
        {
            if( popeditListItemMapping.EditValue == null )
            {
                return true;
            }
            else if( popeditListItemMapping.EditValue is LookupListItem )
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        private void popeditListItemMapping_QueryPopUp( object sender, System.ComponentModel.CancelEventArgs e )
        {
            // Each time before opening, the popup width is matched to the editor's current width.
            popeditListItemMapping.Properties.PopupFormWidth = popeditListItemMapping.Width;

            // With no item selected, the tree moves to its first node; otherwise it focuses the
            // current item so the user starts there.
            LookupListItem item = IsListItemMappingNull() ? null : popeditListItemMapping.EditValue as LookupListItem;

            if( item == null )
            {
                lookupListTreeControl1.GotoFirst();
            }
            else
            {
                lookupListTreeControl1.FocusedItem = item; 
            }
        }

        private void popeditListItemMapping_QueryDisplayText( object sender, QueryDisplayTextEventArgs e )
        {
            // Items show their Label. Anything else, including the initial not-mapped string,
            // shows the null text instead, so the label reflects BlankItemText after it changes.
            if( e.EditValue != null && e.EditValue is LookupListItem )
            {
                e.DisplayText = ( (LookupListItem)e.EditValue ).Label;
            }
            else
            {
                e.DisplayText = this.popeditListItemMapping.Properties.NullText;
            }
        }

        private void popeditListItemMapping_QueryResultValue( object sender, DevExpress.XtraEditors.Controls.QueryResultValueEventArgs e )
        {
            // The value the editor takes from the popup is the tree's focused item, or null when
            // nothing is focused. Moving focus in the tree therefore decides the result.
            if( lookupListTreeControl1.FocusedItem != null )
            {
                LookupListItem item = lookupListTreeControl1.FocusedItem;
                if( item != null )
                {
                    e.Value = item;
                }
                else
                {
                    e.Value = null;
                }
            }
            else
            {
                e.Value = null;
            }
        }

        /// <summary>
        /// Closing the popup here makes the editor take the tree's focused item through
        /// QueryResultValue.
        /// </summary>
        private void lookupListTreeControl1_DoubleClickOrEnterKeyPressed( object sender )
        {
            popeditListItemMapping.ClosePopup();
        }

        private void popeditListItemMapping_Closed( object sender, ClosedEventArgs e )
        {
            // Search is turned off while closed, so typing in the editor is not routed to the
            // tree.
            lookupListTreeControl1.IncrementalSearch = false;            
        }
        
        private void popeditListItemMapping_Popup( object sender, System.EventArgs e )
        {
            // Search is turned on only for the open popup, pairing with the Closed handler above.
            lookupListTreeControl1.IncrementalSearch = true;
        }

        /// <summary>
        /// A single click on a selectable item also closes the popup and commits that item, the
        /// same as a double-click or Enter.
        /// </summary>
        private void lookupListTreeControl1_SingleClickOnSelectableItem( object sender )
        {
            popeditListItemMapping.ClosePopup();
        }
        
        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only components registered in the container are disposed here. Child controls in
            // Controls are disposed by the base call.
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        
        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.popupContainerControl1 = new DevExpress.XtraEditors.PopupContainerControl();
            this.lookupListTreeControl1 = new LookupListTreeControl();
            this.popeditListItemMapping = new DevExpress.XtraEditors.PopupContainerEdit();
            ( (System.ComponentModel.ISupportInitialize)( this.popupContainerControl1 ) ).BeginInit();
            this.popupContainerControl1.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.popeditListItemMapping.Properties ) ).BeginInit();
            this.SuspendLayout();
            // 
            // popupContainerControl1
            // 
            this.popupContainerControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.popupContainerControl1.Controls.Add( this.lookupListTreeControl1 );
            this.popupContainerControl1.Location = new System.Drawing.Point( 269, 222 );
            this.popupContainerControl1.Name = "popupContainerControl1";
            this.popupContainerControl1.Size = new System.Drawing.Size( 200, 250 );
            this.popupContainerControl1.TabIndex = 2;
            // 
            // lookupListTreeControl1
            // 
            this.lookupListTreeControl1.AllowMultiSelect = false;
            this.lookupListTreeControl1.BlankItemText = "<not mapped>";
            this.lookupListTreeControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lookupListTreeControl1.FirstNodeBlank = false;
            this.lookupListTreeControl1.FocusedItem = null;
            this.lookupListTreeControl1.IncrementalSearch = true;
            this.lookupListTreeControl1.Location = new System.Drawing.Point( 0, 0 );
            this.lookupListTreeControl1.LookupList = null;
            this.lookupListTreeControl1.Name = "lookupListTreeControl1";
            this.lookupListTreeControl1.RespectUnselectable = false;
            this.lookupListTreeControl1.ShowUneditedNode = false;
            this.lookupListTreeControl1.Size = new System.Drawing.Size( 200, 250 );
            this.lookupListTreeControl1.TabIndex = 0;
            this.lookupListTreeControl1.SingleClickOnSelectableItem += new LookupListTreeControl.SingleClickEventHandler( this.lookupListTreeControl1_SingleClickOnSelectableItem );
            this.lookupListTreeControl1.DoubleClickOrEnterKeyPressed += new LookupListTreeControl.DoubleClickOrEnterHandler( this.lookupListTreeControl1_DoubleClickOrEnterKeyPressed );
            // 
            // popeditListItemMapping
            // 
            this.popeditListItemMapping.Dock = System.Windows.Forms.DockStyle.Fill;
            this.popeditListItemMapping.EditValue = ResourceFiles.UserInterface.ListItem_NotMapped;
            this.popeditListItemMapping.Location = new System.Drawing.Point( 0, 0 );
            this.popeditListItemMapping.Name = "popeditListItemMapping";
            this.popeditListItemMapping.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.popeditListItemMapping.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton( DevExpress.XtraEditors.Controls.ButtonPredefines.Combo ),
            new DevExpress.XtraEditors.Controls.EditorButton( DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "", -1, true, false, false, DevExpress.Utils.HorzAlignment.Center, null, new DevExpress.Utils.KeyShortcut( System.Windows.Forms.Keys.None ), "Add new lookup list item" )} );
            this.popeditListItemMapping.Properties.NullText = ResourceFiles.UserInterface.ListItem_NotMapped;
            this.popeditListItemMapping.Properties.PopupControl = this.popupContainerControl1;
            this.popeditListItemMapping.Properties.ShowPopupCloseButton = false;
            this.popeditListItemMapping.Size = new System.Drawing.Size( 364, 20 );
            this.popeditListItemMapping.TabIndex = 19;
            this.popeditListItemMapping.QueryResultValue += new DevExpress.XtraEditors.Controls.QueryResultValueEventHandler( this.popeditListItemMapping_QueryResultValue );
            this.popeditListItemMapping.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler( this.popeditListItemMapping_Closed );
            this.popeditListItemMapping.QueryDisplayText += new DevExpress.XtraEditors.Controls.QueryDisplayTextEventHandler( this.popeditListItemMapping_QueryDisplayText );
            this.popeditListItemMapping.QueryPopUp += new System.ComponentModel.CancelEventHandler( this.popeditListItemMapping_QueryPopUp );
            this.popeditListItemMapping.Popup += new System.EventHandler( this.popeditListItemMapping_Popup );
            // 
            // LookupListItemDropDownEdit
            // 
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add( this.popeditListItemMapping );
            this.Controls.Add( this.popupContainerControl1 );
            this.Name = "LookupListItemDropDownEdit";
            this.Size = new System.Drawing.Size( 364, 26 );
            ( (System.ComponentModel.ISupportInitialize)( this.popupContainerControl1 ) ).EndInit();
            this.popupContainerControl1.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)( this.popeditListItemMapping.Properties ) ).EndInit();
            this.ResumeLayout( false );

        }
        #endregion
        #endregion
    }
}
