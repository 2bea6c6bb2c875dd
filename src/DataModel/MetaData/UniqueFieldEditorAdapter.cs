/*
 * Editor adapter whose extra validation step checks the current edit value against the table's
 * UniqueFieldRule, passing the bound object's Oid with it.
 */
using HomeBase.DataModel.FieldValidation;

using HomeBase.UI.EditControls;

namespace HomeBase.DataModel.MetaData
{
    /// <summary>
    /// Essentially grabs the extra work to do in the BaseAdapter 
    /// </summary>
    class UniqueFieldEditorAdapter : FieldEditorAdapter
    {
        readonly UniqueFieldRule _uniqueFieldRule = null;

        public UniqueFieldEditorAdapter(MetaTableWrap table, MetaField field, HBEditControl aControl, bool someFormOfMultiEdit)
            : base(field, aControl, someFormOfMultiEdit)
        {           
            _uniqueFieldRule = table.UniqueFieldRule;
        }

        protected override FieldValidationResult DoAdditionalValidation()
        {
            return _uniqueFieldRule.Validate(EditValue, GetBoundObject().Oid); 
        }
    }
}
