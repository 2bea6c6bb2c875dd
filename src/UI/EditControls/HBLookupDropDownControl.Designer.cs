namespace HomeBase.UI.EditControls
{
    partial class HBLookupDropDownControl
    {
        private System.ComponentModel.IContainer components = null;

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
            this.dropDownEdit = new LookupListItemDropDownEdit();
            this.SuspendLayout();
            // 
            // dropDownEdit
            // 
            this.dropDownEdit.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.dropDownEdit.BlankItemText = HomeBase.ResourceFiles.UserInterface.ListItem_NotMapped;
            this.dropDownEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dropDownEdit.EditValue = null;
            this.dropDownEdit.FirstItemBlank = false;
            this.dropDownEdit.Location = new System.Drawing.Point(0, 0);
            this.dropDownEdit.Name = "dropDownEdit";
            this.dropDownEdit.ReadOnly = false;
            this.dropDownEdit.ShowUneditedNode = false;
            this.dropDownEdit.Size = new System.Drawing.Size(642, 24);
            this.dropDownEdit.TabIndex = 2;
            // 
            // HBLookupDropDownControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.CurrentWarningPanelControl = this.dropDownEdit;
            this.Name = "HBLookupDropDownControl";
            this.ResumeLayout(false);
        }

        private LookupListItemDropDownEdit dropDownEdit;
    }
}
