/*
 * A one-row toolbar that lets the user add the selected listings to a chosen lookup list item, or
 * remove their association. It does this by raising the AssociateListingsToLookupItem event for
 * outside handlers to act on. The host calls InitializeForLookupListType to set the list type,
 * which shows the manage-catalogs button only for the catalog list and resets the drop-down. The
 * Enable/Disable methods and the drop-down's value-change handler set whether Go is enabled from
 * whether the selected item is a leaf.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using HomeBase.DataModel.Xpo;
using HomeBase.Events;
using HomeBase.UI.Catalogs;
using HomeBase.UI.EditControls;

namespace HomeBase.UI.Shell
{
	public class ListingsCatalogCategoryEditPanel : DevExpress.XtraEditors.XtraUserControl
	{
		#region MemberVariables

		/// <summary>
		/// Backing delegate for the custom event accessors. It is null while nobody is subscribed,
		/// which is why both raise sites check it first.
		/// </summary>
		AssociateListingsToLookupItemEvent _associateItemsEvent = null;
		LookupListType _currentType;

		private TableLayoutPanel tableLayoutPanel1;
		private DevExpress.XtraEditors.SimpleButton removeAssociationButton;
		private DevExpress.XtraEditors.SimpleButton goButton;
		private LookupListItemDropDownEdit lookupListItemDropDownEdit1;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private TableLayoutPanel tableLayoutPanel2;
		private DevExpress.XtraEditors.SimpleButton manageCatalogsBtn;
		private System.ComponentModel.IContainer components = null;
		
		#endregion // MemberVariables

		#region Construction

		public ListingsCatalogCategoryEditPanel()
		{
			InitializeComponent();
			InitializeLocalizedText();

			// Set after InitializeComponent so it overrides the designer's false, giving the list
			// a leading blank entry labelled by BlankItemText.
			this.lookupListItemDropDownEdit1.FirstItemBlank = true;
			this.lookupListItemDropDownEdit1.EditValueChanged += new EventHandler(OnDropDownEditValueChanged);
		}

		void InitializeLocalizedText()
		{
			removeAssociationButton.Text = ResourceFiles.UserInterface.CatalogCategory_RemoveSelectedListings;
			goButton.Text = ResourceFiles.UserInterface.CatalogCategory_Go;
			lookupListItemDropDownEdit1.BlankItemText = ResourceFiles.UserInterface.ListItem_NotMapped;
			labelControl1.Text = ResourceFiles.UserInterface.CatalogCategory_AddSelectedListignsTo;
			manageCatalogsBtn.Text = ResourceFiles.UserInterface.ManageCatalogs_Title;
		}

		#endregion // Construction

		#region Properties

		/// <summary>
		/// Gets current lookuplist type
		/// </summary>
		public LookupListType CurrentLookupListType
		{
			get { return _currentType; }
		}

		#endregion //Properties

		#region Events

		public event AssociateListingsToLookupItemEvent AssociateListingsToLookupItem
		{
			add {_associateItemsEvent += value; }
			remove {_associateItemsEvent -= value; }
		}

		#endregion // Events

		#region Methods

		/// <summary>
		/// Initializes the panel for a particular lookup list type
		/// </summary>
		/// <param name="lookupListType">Lookup list type</param>
		public void InitializeForLookupListType(LookupListType lookupListType)
		{
			_currentType = lookupListType;
			// The object casts make this a reference comparison. The button shows only when the
			// passed type is the very same instance as the model's catalog list, whatever equality
			// operators LookupListType may define.
			this.manageCatalogsBtn.Visible = ((object)_currentType == (object)HomeBaseApp.Model.Lists.CatalogList);
			InitializeDropDownEdit();
		}

		public void FireRemoveAssociationEvent()
		{
			if (_associateItemsEvent != null)
			{
				// Removal sends null as the target item. The list type is read from the drop-down
				// rather than from _currentType.
				_associateItemsEvent(this, new AssociateListingsToLookupItemEventArgs(
					lookupListItemDropDownEdit1.ListType, null, AssociationAction.RemoveAssociation));
			}
		}

		/// <summary>
		/// Disables add association
		/// </summary>
		public void DisableAddAssociation()
		{
			goButton.Enabled = false;
			lookupListItemDropDownEdit1.Enabled = false;
		}

		/// <summary>
		/// Enables add association if current lookup list item is a leaf
		/// </summary>
		public void EnableAddAssociation()
		{
			// The drop-down is always re-enabled, but Go only when a leaf item is already
			// selected; with no selection it stays disabled.
			goButton.Enabled = IsCurrentLookupListItemValid();
			lookupListItemDropDownEdit1.Enabled = true;
		}

		/// <summary>
		/// Disables the remove button
		/// </summary>
		public void DisableRemoveButton()
		{
			removeAssociationButton.Enabled = false;
		}

		/// <summary>
		/// Enables the remove button
		/// </summary>
		public void EnableRemoveButton()
		{
			removeAssociationButton.Enabled = true;
		}

		public void Reload()
		{
			lookupListItemDropDownEdit1.Reload();
		}

		#endregion // Methods

		#region UIEventHandlers

		void OnManageCatalogsClicked(object sender, EventArgs e)
		{
			ManageCatalogsForm frm = new ManageCatalogsForm();
			frm.InitializeForm();
			frm.ShowDialog(this);
			// Disposed explicitly because closing a form shown with ShowDialog does not dispose
			// it.
			frm.Dispose();
		}

		void OnAddAssociationClicked(object sender, EventArgs e)
		{
			if (_associateItemsEvent != null)
			{
				_associateItemsEvent(this, new AssociateListingsToLookupItemEventArgs(
					lookupListItemDropDownEdit1.ListType, lookupListItemDropDownEdit1.EditValue, AssociationAction.AddAssociation));
			}
		}

		void OnRemoveAssociationClicked(object sender, EventArgs e)
		{
			this.FireRemoveAssociationEvent();
		}

		void OnDropDownEditValueChanged(object sender, EventArgs e)
		{
			// Value changes that happen while the drop-down is disabled, such as after
			// DisableAddAssociation, must not re-enable Go.
			if (this.lookupListItemDropDownEdit1.Enabled)
			{
				goButton.Enabled = IsCurrentLookupListItemValid();
			}
			else
			{
				goButton.Enabled = false;
			}
		}

		#endregion // UIEventHandlers

		#region Privates

		void InitializeDropDownEdit()
		{
			// Clears the previous selection so an item from an earlier list type is not carried
			// into the new one.
			lookupListItemDropDownEdit1.EditValue = null;
			lookupListItemDropDownEdit1.SetInitialListType(_currentType, true);
		}

		bool IsCurrentLookupListItemValid()
		{
			// No selection counts as invalid. Otherwise only leaf items are accepted as
			// association targets.
			if (lookupListItemDropDownEdit1.EditValue == null)
				return false;

			return lookupListItemDropDownEdit1.EditValue.IsLeaf;
		}

		#endregion // Privates

		#region Component Designer generated code

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this.removeAssociationButton = new DevExpress.XtraEditors.SimpleButton();
			this.goButton = new DevExpress.XtraEditors.SimpleButton();
			this.lookupListItemDropDownEdit1 = new LookupListItemDropDownEdit();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.tableLayoutPanel2 = new TableLayoutPanel();
			this.manageCatalogsBtn = new DevExpress.XtraEditors.SimpleButton();
			this.tableLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 5;
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
			this.tableLayoutPanel1.Controls.Add(this.removeAssociationButton, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.goButton, 4, 0);
			this.tableLayoutPanel1.Controls.Add(this.lookupListItemDropDownEdit1, 3, 0);
			this.tableLayoutPanel1.Controls.Add(this.labelControl1, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 1, 0);
			this.tableLayoutPanel1.Dock = DockStyle.Fill;
			this.tableLayoutPanel1.Location = new Point(0, 0);
			this.tableLayoutPanel1.Margin = new Padding(0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new Size(1060, 28);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// removeAssociationButton
			// 
			this.removeAssociationButton.Dock = DockStyle.Fill;
			this.removeAssociationButton.Location = new Point(3, 3);
			this.removeAssociationButton.Name = "removeAssociationButton";
			this.removeAssociationButton.Size = new Size(144, 22);
			this.removeAssociationButton.TabIndex = 1;
			this.removeAssociationButton.Text = ResourceFiles.UserInterface.CatalogCategory_RemoveSelectedListings;
			this.removeAssociationButton.Click += new EventHandler(this.OnRemoveAssociationClicked);
			// 
			// goButton
			// 
			this.goButton.Dock = DockStyle.Fill;
			this.goButton.Location = new Point(1011, 3);
			this.goButton.Name = "goButton";
			this.goButton.Size = new Size(46, 22);
			this.goButton.TabIndex = 2;
			this.goButton.Text = ResourceFiles.UserInterface.CatalogCategory_Go;
			this.goButton.Click += new EventHandler(this.OnAddAssociationClicked);
			// 
			// lookupListItemDropDownEdit1
			// 
			this.lookupListItemDropDownEdit1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.lookupListItemDropDownEdit1.BlankItemText = ResourceFiles.UserInterface.ListItem_NotMapped;
			this.lookupListItemDropDownEdit1.Dock = DockStyle.Fill;
			this.lookupListItemDropDownEdit1.EditValue = null;
			this.lookupListItemDropDownEdit1.FirstItemBlank = false;
			this.lookupListItemDropDownEdit1.Location = new Point(725, 3);
			this.lookupListItemDropDownEdit1.Name = "lookupListItemDropDownEdit1";
			this.lookupListItemDropDownEdit1.ReadOnly = false;
			this.lookupListItemDropDownEdit1.ShowUneditedNode = false;
			this.lookupListItemDropDownEdit1.Size = new Size(280, 22);
			this.lookupListItemDropDownEdit1.TabIndex = 3;
			// 
			// labelControl1
			// 
			this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this.labelControl1.Dock = DockStyle.Right;
			this.labelControl1.Location = new Point(601, 3);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new Size(118, 22);
			this.labelControl1.TabIndex = 4;
			this.labelControl1.Text = ResourceFiles.UserInterface.CatalogCategory_AddSelectedListignsTo;
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.ColumnCount = 3;
			this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
			this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tableLayoutPanel2.Controls.Add(this.manageCatalogsBtn, 1, 0);
			this.tableLayoutPanel2.Dock = DockStyle.Fill;
			this.tableLayoutPanel2.Location = new Point(150, 0);
			this.tableLayoutPanel2.Margin = new Padding(0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 1;
			this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel2.Size = new Size(286, 28);
			this.tableLayoutPanel2.TabIndex = 5;
			// 
			// manageCatalogsBtn
			// 
			this.manageCatalogsBtn.Dock = DockStyle.Fill;
			this.manageCatalogsBtn.Location = new Point(91, 3);
			this.manageCatalogsBtn.Name = "manageCatalogsBtn";
			this.manageCatalogsBtn.Size = new Size(104, 22);
			this.manageCatalogsBtn.TabIndex = 6;
			this.manageCatalogsBtn.Text = ResourceFiles.UserInterface.ManageCatalogs_Title;
			this.manageCatalogsBtn.Click += new EventHandler(this.OnManageCatalogsClicked);
			// 
			// ListingsCatalogCategoryEditPanel
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "ListingsCatalogCategoryEditPanel";
			this.Size = new Size(1060, 28);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
