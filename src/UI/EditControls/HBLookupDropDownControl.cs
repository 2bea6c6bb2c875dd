/*
 * Puts a lookup-list drop-down inside the shared edit-control base so a metadata field whose
 * values come from a lookup list can be edited. InitializeControlProperties picks the list, the
 * blank-item text and the read-only state from the field, and EditValue lets only LookupListItem
 * values through to the editor.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

using HomeBase.DataModel.MetaData;
using HomeBase.DataModel.Xpo;
using HomeBase.ResourceFiles;
using HomeBase.Utilities;
using log4net;

namespace HomeBase.UI.EditControls
{
    public partial class HBLookupDropDownControl : HBEditControl
    {
        public HBLookupDropDownControl()
        {
            InitializeComponent();
            // The designer already assigns this same text; InitializeControlProperties later
            // replaces it with the not-specified message, so this text shows only until a field is
            // bound.
            dropDownEdit.BlankItemText = UserInterface.ListItem_NotMapped;  
        }

        public override void SetEditorApppearance(Color backColor)
        {
            dropDownEdit.EditorAppearance.BackColor = backColor;
            dropDownEdit.EditorAppearance.BackColor2 = Color.Empty;
            dropDownEdit.EditorAppearance.Options.UseBackColor = true;
        }

        public override void SetMultiEditMode(bool inMultiEditMode)
        {
            // Unlike InitializeControlProperties, this can also turn the unedited node off again.
            dropDownEdit.ShowUneditedNode = inMultiEditMode;
        }

        public override void InitializeControlProperties(MetaField field, bool mostLikelyMultiEdit)
        {
            base.InitializeControlProperties(field, mostLikelyMultiEdit);

            // Only switches the node on; a false flag leaves whatever SetMultiEditMode set
            // earlier.
            if (mostLikelyMultiEdit)
            {                
                dropDownEdit.ShowUneditedNode = true;                
            }

            dropDownEdit.BlankItemText = DisplayMessages.FieldAdapter_NotSpecified;

            dropDownEdit.FirstItemBlank = true;
            // The list type is looked up in the application model's lists by the field's
            // LookupTypeBelravelCode.
            dropDownEdit.SetInitialListType(HomeBaseApp.Model.Lists.getListTypeByBelravelCode(field.LookupTypeBelravelCode), true);

            dropDownEdit.ReadOnly = field.ReadOnlyInUI;
            dropDownEdit.Enabled = !field.ReadOnlyInUI;
        }

        public override object EditValue
        {
            get { return dropDownEdit.EditValue; }
            set
            {
                // Any value that is not a LookupListItem, such as a plain string or number, is
                // stored as null.
                dropDownEdit.EditValue = value as LookupListItem;
            }
        }

        public override void SetEditable(bool editable)
        {
            // Only Enabled changes here; the ReadOnly flag taken from the field stays as it was.
            dropDownEdit.Enabled = editable;
        }
    }
}
