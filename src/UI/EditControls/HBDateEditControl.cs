using System;
using HomeBase.DataModel.MetaData;

namespace HomeBase.UI.EditControls
{
    /// <summary>
    /// Labelled date editor for DateTime fields; an empty editor gives null.
    /// </summary>
    public class HBDateEditControl : HBEditControl
    {
        private readonly DevExpress.XtraEditors.DateEdit dateEdit;

        public HBDateEditControl()
        {
            dateEdit = new DevExpress.XtraEditors.DateEdit();
            dateEdit.Name = "dateEdit";
            dateEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            CurrentWarningPanelControl = dateEdit;
        }

        public override void InitializeControlProperties(MetaField field, bool mostLikelyMultiEdit)
        {
            base.InitializeControlProperties(field, mostLikelyMultiEdit);
            dateEdit.Enabled = !field.ReadOnlyInUI;
        }

        public override object EditValue
        {
            // Any value that is not a DateTime, including an empty editor, comes back as null.
            get { return dateEdit.EditValue as DateTime?; }
            // A value that is not a DateTime, or is null, clears the editor.
            set { dateEdit.EditValue = value as DateTime?; }
        }

        public override void SetEditable(bool editable)
        {
            dateEdit.Enabled = editable;
        }
    }
}
