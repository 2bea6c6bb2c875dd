using HomeBase.DataModel.MetaData;
using HomeBase.DataModel.Xpo;

namespace HomeBase.UI.EditControls
{
    /// <summary>
    /// Labelled flat list-item picker wrapping ListItemDropDownEdit; its value is a LookupListItem or null.
    /// </summary>
    public class HBListItemDropDownControl : HBEditControl
    {
        private readonly ListItemDropDownEdit dropDownEdit;

        public HBListItemDropDownControl()
        {
            dropDownEdit = new ListItemDropDownEdit();
            dropDownEdit.Name = "dropDownEdit";
            dropDownEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            CurrentWarningPanelControl = dropDownEdit;
        }

        public override void InitializeControlProperties(MetaField field, bool mostLikelyMultiEdit)
        {
            base.InitializeControlProperties(field, mostLikelyMultiEdit);
            // Which items are offered depends on the list type found from the field's lookup code.
            dropDownEdit.SetInitialListType(HomeBaseApp.Model.Lists.getListTypeByBelravelCode(field.LookupTypeBelravelCode));
            // This uses ReadOnly, while SetEditable toggles Enabled, so both flags can be in
            // effect at once.
            dropDownEdit.ReadOnly = field.ReadOnlyInUI;
        }

        public override object EditValue
        {
            get { return dropDownEdit.EditValue; }
            // Any value that is not a LookupListItem clears the selection.
            set { dropDownEdit.EditValue = value as LookupListItem; }
        }

        public override void SetEditable(bool editable)
        {
            dropDownEdit.Enabled = editable;
        }
    }
}
