using System;
using HomeBase.DataModel.MetaData;
using System.Windows.Forms;


namespace HomeBase.UI.EditControls
{
  /// <summary>
  /// Base class for labelled edit controls.
  /// </summary>
  public class HBEditControl : DevExpress.XtraEditors.XtraUserControl
  {
    /// <summary>
    /// Stays null until InitializeControlProperties is called, so Field and MultiEdit are
    /// meaningful only after that.
    /// </summary>
    private MetaField _field;
		private bool _multiEdit;
		private System.Windows.Forms.TableLayoutPanel tableLayout;
		private StickyLabel label;
		private WarningPanel warningPanel1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

    public HBEditControl()
    {
      InitializeComponent();

			// Set again after designer setup so the message comes from the resources at run time.
			warningPanel1.DataTypeErrorMsg = ResourceFiles.ErrorMessages.WarningPanel_DoesNotMatchType;
    }

		#region Protected Properties
		/// <summary>
		/// Gets the associated MetaField of the edit control.
		/// </summary>
		protected MetaField Field
		{
			get { return _field; }
		}
		protected bool MultiEdit
		{
			get { return _multiEdit; }
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// Gets/sets the LabelText text for the control
		/// </summary>
		[System.ComponentModel.Category("Custom")]
		[System.ComponentModel.Description("Label Text")]
		public string LabelText
		{
			get { return label.Text; }
			set { label.Text = value; }
		}

		/// <summary>
		/// Width of the absolute-sized caption column, in pixels; the editor column takes the
		/// remaining percentage.
		/// </summary>
		[System.ComponentModel.Category("Custom")]
		[System.ComponentModel.Description("Label Column Width")]
		public float LabelWidth
		{
			get { return tableLayout.ColumnStyles[0].Width; }
			set { tableLayout.ColumnStyles[0].Width = value; }
		}
		#endregion

		/// <summary>
		/// This allows forcing a label to be sticky or not regardless of the control's edit value.
		/// </summary>
		/// <param name="shouldBeSticky"></param>
		public void ForceLabelSticky(bool shouldBeSticky)
		{
			label.MakeItemStickyLooking(shouldBeSticky);
		}

    /// <summary>
    /// Initializes the control with the given MetaField.  MostLikelyMultiEdit is used to set up
    /// the look of the EditControl UI if it will be used in multi-edit mode.
    /// </summary>
    /// <param name="field"></param>
		/// <param name="mostLikelyMultiEdit"></param>
    public virtual void InitializeControlProperties (MetaField field, bool mostLikelyMultiEdit)
    {
      _field = field;
			_multiEdit = mostLikelyMultiEdit;

			// Fields flagged DisableSticky get a caption that cannot toggle sticky state.
			label.StickyEnabled = !field.DisableSticky;
      label.FieldName = field.FieldName;

			// make sure the label ends in a colon
			string labelText = field.DisplayName;
			// Example: "Name" becomes "Name:", while "Name:" is left alone, so the colon is never
			// doubled.
			if (!labelText.EndsWith(":"))
				labelText = string.Format("{0}:", labelText);

			LabelText = labelText;
    }

    /// <summary>
    /// Sets the edit control to be editable
    /// </summary>
    /// <param name="editable"></param>
		public virtual void SetEditable (bool editable)
    {
    }

		/// <summary>
		/// Sets the UI to be in multi-edit mode (i.e. more than one data item has been selected for edit).
		/// Subclasses can implement this method to see this mode and respond appropriately
		/// </summary>
		/// <param name="inMultiEditMode"></param>
		public virtual void SetMultiEditMode(bool inMultiEditMode)
		{
		}

		/// <summary>
		/// Sets the background color of the editor.  Generally this is only used when merging two controls into one
		/// </summary>
		/// <param name="backColor"></param>
		public virtual void SetEditorApppearance(System.Drawing.Color backColor)
		{
		}

    /// <summary>
    /// Returns the value of the edit control
    /// </summary>
		public virtual object EditValue
    {
      // Base controls hold no value; subclasses override this to expose their editor's value.
      get { return null; }
      set {}
    }

		/// <summary>
		/// Sets the visibility of the label.
		/// </summary>
		/// <param name="newVisibility"></param>
		protected void SetLabelVisibility(bool newVisibility)
		{
			label.Visible = newVisibility;
		}

		/// <summary>
		/// Gets/sets the control shown in the warning panel
		/// </summary>
		public System.Windows.Forms.Control CurrentWarningPanelControl
		{
			get { return warningPanel1.CurrentControl; }
			set { warningPanel1.CurrentControl = value; }
		}
		public WarningPanel WarningPanel
		{
			get { return warningPanel1; }
		}

		public bool IsLabelVisible
		{
			get { return label.Visible; }
		}

		/// <summary>
		/// Forwards subscriptions directly to the caption, so handlers receive the label's own
		/// sender.
		/// </summary>
		public event HomeBase.Events.StickyLabelClickedEventHandler StickyLabelClicked
		{
			add { label.StickyLabelClicked += value; }
			remove { label.StickyLabelClicked -= value; }
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
			this.tableLayout = new System.Windows.Forms.TableLayoutPanel();
			this.label = new StickyLabel();
			this.warningPanel1 = new WarningPanel();
			this.tableLayout.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayout
			// 
			this.tableLayout.ColumnCount = 2;
			this.tableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 95F));
			this.tableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayout.Controls.Add(this.label, 0, 0);
			this.tableLayout.Controls.Add(this.warningPanel1, 1, 0);
			this.tableLayout.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayout.Location = new System.Drawing.Point(0, 0);
			this.tableLayout.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayout.Name = "tableLayout";
			this.tableLayout.RowCount = 1;
			this.tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
			this.tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
			this.tableLayout.Size = new System.Drawing.Size(743, 31);
			this.tableLayout.TabIndex = 1;
			// 
			// label
			// 
			this.label.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.label.Appearance.Options.UseBackColor = true;
			this.label.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.label.Dock = System.Windows.Forms.DockStyle.Top;
			this.label.FieldName = null;
			this.label.Location = new System.Drawing.Point(3, 3);
			this.label.Name = "label";
			this.label.Size = new System.Drawing.Size(89, 24);
			this.label.StickyEnabled = false;
			this.label.TabIndex = 1;
			this.label.Text = "Some Field:";
			// 
			// warningPanel1
			// 
			this.warningPanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.warningPanel1.Appearance.Options.UseBackColor = true;
			this.warningPanel1.AutoSize = true;
			this.warningPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.warningPanel1.CurrentControl = null;
			this.warningPanel1.CurrentErrorLevel = HomeBase.UI.EditControls.WarningPanel.ErrorLevels.NoError;
			this.warningPanel1.CurrentImage = HomeBase.UI.EditControls.WarningPanel.PanelImages.None;
			this.warningPanel1.DataTypeAllowed = HomeBase.UI.EditControls.WarningPanel.DataTypes.Any;
			this.warningPanel1.DataTypeCheckErrorLevel = HomeBase.UI.EditControls.WarningPanel.ErrorLevels.Error;
			this.warningPanel1.DataTypeErrorMsg = ResourceFiles.ErrorMessages.WarningPanel_DoesNotMatchType;
			this.warningPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.warningPanel1.FieldName = "";
			this.warningPanel1.IgnoreValidationCheckUntilEdit = false;
			this.warningPanel1.Location = new System.Drawing.Point(98, 3);
			this.warningPanel1.MinimumSize = new System.Drawing.Size(20, 40);
			this.warningPanel1.Name = "warningPanel1";
			this.warningPanel1.Size = new System.Drawing.Size(642, 40);
			this.warningPanel1.TabIndex = 2;
			// 
			// HBEditControl
			// 
			this.DoubleBuffered = true;
			this.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.Appearance.Options.UseBackColor = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayout);
			this.Name = "HBEditControl";
			this.Size = new System.Drawing.Size(743, 31);
			this.tableLayout.ResumeLayout(false);
			this.tableLayout.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion


  }

}
