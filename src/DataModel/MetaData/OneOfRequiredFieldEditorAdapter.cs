using System.Collections.Generic;

using HomeBase.DataModel.FieldValidation;

using HomeBase.UI.EditControls;

namespace HomeBase.DataModel.MetaData
{
    /// <summary>
    /// Adds the table's rule that at least one of several fields must be filled in.
    /// </summary>
    public class OneOfRequiredFieldEditorAdapter : FieldEditorAdapter
    {
        /// <summary>
        /// The validation basically will find 1 of these going which is used to represet the name. All other just requureds are used to 
        /// find the Field EditorAdapters through the Requried field name
        /// </summary>
        Dictionary<string, FieldEditorAdapter> _fieldsInRequiredList = null;
        readonly RequiredOneOfFieldRule _requiredFieldRule = null;

        public OneOfRequiredFieldEditorAdapter(MetaTableWrap table, MetaField field, HBEditControl aControl, bool someFormOfMultiEdit)
            : base(field, aControl, someFormOfMultiEdit)
        {   //HBX1S-2663 all required fields for a create case
            _requiredFieldRule = table.RequiredOneOfFieldsRule;
        }

        /// <summary>
        /// Must be called before validation runs. It throws if a field in the rule has no sibling
        /// adapter, or if a field is listed twice.
        /// </summary>
        public void InitializeAdapter(Dictionary<string, FieldEditorAdapter> siblings)
        {
            //called from detail editor to save us an iteration.
            //breaking abstaction to optimize...but we still own it so i think it will be OK.
            _fieldsInRequiredList = new Dictionary<string, FieldEditorAdapter>();

            List<string> reqFields = _requiredFieldRule.FieldsInRule;

            foreach (string fieldName in reqFields)
            {
                _fieldsInRequiredList.Add(fieldName, siblings[fieldName]);
            }
        }

        /// <summary>
        /// Passes the name of this field and the sibling adapters to the rule.
        /// </summary>
        protected override FieldValidationResult DoAdditionalValidation()
        {
            return _requiredFieldRule.Validate(Field.FieldName, _fieldsInRequiredList);
        }

    }
}
