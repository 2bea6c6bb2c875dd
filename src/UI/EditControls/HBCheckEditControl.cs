using System;
using HomeBase.DataModel.MetaData;

namespace HomeBase.UI.EditControls
{
    /// <summary>
    /// Labelled check box for Boolean fields; its value is always a bool.
    /// </summary>
    public class HBCheckEditControl : HBEditControl
    {
        private readonly DevExpress.XtraEditors.CheckEdit checkEdit;

        public HBCheckEditControl()
        {
            checkEdit = new DevExpress.XtraEditors.CheckEdit();
            checkEdit.Name = "checkEdit";
            checkEdit.Properties.Caption = "";
            checkEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            CurrentWarningPanelControl = checkEdit;
        }

        public override void InitializeControlProperties(MetaField field, bool mostLikelyMultiEdit)
        {
            base.InitializeControlProperties(field, mostLikelyMultiEdit);
            checkEdit.Enabled = !field.ReadOnlyInUI;
        }

        public override object EditValue
        {
            get { return checkEdit.Checked; }
            set { checkEdit.Checked = value != null && Convert.ToBoolean(value); }
        }

        public override void SetEditable(bool editable)
        {
            checkEdit.Enabled = editable;
        }
    }
}
