/*
 * A small fixed dialog that asks for an item type and a count. Generate closes it with OK, Cancel
 * closes it with Cancel, and the caller reads the two choices through the properties after it
 * closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using HomeBase.UI;

namespace HomeBase.UI.Shell
{
	public class DataGeneratorForm : DevExpress.XtraEditors.XtraForm
	{
		private DevExpress.XtraEditors.TextEdit numberOfItemsText;
        private DevExpress.XtraEditors.SimpleButton generateButton;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.ComboBoxEdit itemTypeCombo;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private System.ComponentModel.IContainer components = null;

		public DataGeneratorForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Turning off text editing limits the item type to the combo's listed entries.
			this.itemTypeCombo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
		}

		/// <summary>
		/// Returns the raw text of the numeric-masked box; callers must parse it and handle an
		/// empty value.
		/// </summary>
		public string NumberOfItems
		{
			get
			{
				return numberOfItemsText.Text;
			}
		}

		/// <summary>
		/// Returns an empty string when nothing is selected, so callers never receive null.
		/// </summary>
		public string ItemType
		{
			get
			{
				if (this.itemTypeCombo.EditValue != null)
					return this.itemTypeCombo.EditValue.ToString();
				else
					return "";
			}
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.numberOfItemsText = new DevExpress.XtraEditors.TextEdit();
            this.generateButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.itemTypeCombo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.numberOfItemsText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemTypeCombo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // numberOfItemsText
            // 
            this.numberOfItemsText.Location = new System.Drawing.Point(97, 81);
            this.numberOfItemsText.Name = "numberOfItemsText";
            this.numberOfItemsText.Properties.Mask.EditMask = "n0";
            this.numberOfItemsText.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.numberOfItemsText.Size = new System.Drawing.Size(142, 20);
            this.numberOfItemsText.TabIndex = 0;
            // 
            // generateButton
            // 
            this.generateButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.generateButton.Location = new System.Drawing.Point(175, 120);
            this.generateButton.Name = "generateButton";
            this.generateButton.Size = new System.Drawing.Size(75, 23);
            this.generateButton.TabIndex = 1;
            this.generateButton.Text = "Generate";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(94, 120);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            // 
            // itemTypeCombo
            // 
            this.itemTypeCombo.EditValue = "";
            this.itemTypeCombo.Location = new System.Drawing.Point(97, 55);
            this.itemTypeCombo.Name = "itemTypeCombo";
            this.itemTypeCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.itemTypeCombo.Properties.Items.AddRange(new object[] {
            "Listings",
            "Wants",
            "Clients",
            "Invoices",
            "SessionStatistics"});
            this.itemTypeCombo.Size = new System.Drawing.Size(142, 20);
            this.itemTypeCombo.TabIndex = 3;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(9, 58);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(53, 13);
            this.labelControl1.TabIndex = 4;
            this.labelControl1.Text = "Item Type:";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(9, 84);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(82, 13);
            this.labelControl2.TabIndex = 5;
            this.labelControl2.Text = "Number of items:";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 15F);
            this.labelControl3.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Appearance.Options.UseForeColor = true;
            this.labelControl3.Appearance.Options.UseImage = true;
            this.labelControl3.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.labelControl3.LineColor = System.Drawing.Color.Gray;
            this.labelControl3.Location = new System.Drawing.Point(11, 12);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(217, 24);
            this.labelControl3.TabIndex = 7;
            this.labelControl3.Text = "Random Data Generator";
            this.labelControl3.UseWaitCursor = true;
            // 
            // DataGeneratorForm
            // 
            this.AcceptButton = this.generateButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(262, 155);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.itemTypeCombo);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.generateButton);
            this.Controls.Add(this.numberOfItemsText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DataGeneratorForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Data Generation Form";
            ((System.ComponentModel.ISupportInitialize)(this.numberOfItemsText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemTypeCombo.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
    }
}
