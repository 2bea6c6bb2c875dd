/*
 * Extends the text edit control for numeric fields by adding a numeric input mask when the field
 * type is numeric. In multi-edit mode the EditValue getter and setter map between an empty editor
 * and the field adapter's conflicted placeholder, so writing the placeholder and reading it back
 * returns the same placeholder.
 */
using System;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

using HomeBase.DataModel.MetaData;
using HomeBase.Utilities;
using log4net;

namespace HomeBase.UI.EditControls
{
    public class HBNumericEditControl: HBTextEditControl
    {           
        public override void InitializeControlProperties(MetaField field, bool mostLikelyMultiEdit)
        {
            base.InitializeControlProperties(field, mostLikelyMultiEdit);

            // Null input is allowed only when multi-edit is likely, since an empty editor there
            // stands for the conflicted placeholder rather than a value.
            TextEdit.Properties.AllowNullInput = mostLikelyMultiEdit ? DefaultBoolean.True : DefaultBoolean.False;
            
            // Non-numeric field types keep the plain text editor with no mask.
            if (MaskUtil.IsNumericField(field.FieldType))
            {
                // The mask string depends on the field type; with SaveLiteral false, literal mask
                // characters are not stored in the value, and the mask also acts as the display
                // format.
                TextEdit.Properties.Mask.EditMask = MaskUtil.GetMaskForMetaFieldType(field.FieldType);
                TextEdit.Properties.Mask.MaskType = MaskType.Numeric;
                TextEdit.Properties.Mask.PlaceHolder = '0';
                TextEdit.Properties.Mask.SaveLiteral = false;
                TextEdit.Properties.Mask.ShowPlaceHolders = true;
                TextEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            }     
        }

        public override object EditValue
        {
            get
            {
                // Outside multi-edit a null editor value is returned as null.
                if (MultiEdit && TextEdit.EditValue == null)                
                {
                    return BoundFieldAdapter.GetConflictedPlaceholder(Field);
                }

                return TextEdit.EditValue;
            }
            set
            {
                // The reverse of the getter: writing the placeholder leaves the box empty, and a
                // later read in multi-edit turns that empty box back into the placeholder.
                if (MultiEdit && BoundFieldAdapter.GetConflictedPlaceholder(Field).Equals(value))
                {
                    TextEdit.EditValue = null;
                }
                else
                {
                    TextEdit.EditValue = value;
                }
            }
        }
    }
}
