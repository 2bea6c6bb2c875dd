using System;
using HomeBase.DataModel.Xpo;
using DevExpress.Xpo;

namespace HomeBase.DataModel.FieldValidation
{
    /// <summary>
    /// Sets BelravelValidationStatus from the field rules, then the multi-field rules, then optionally
    /// the unique rule; the first failure wins.
    /// </summary>
    class ObjectValidator
    {
        /// <summary>
        /// Validate the given object against the validation rules defined in the metadata table.
        /// </summary>
        /// <param name="metaTable">Metadata table (wrapped).</param>
        /// <param name="objectToValidate">Object to validate.</param>
        public static void Validate(MetaTableWrap metaTable, XPOUploadableBase objectToValidate)
        {
            // Defaults to running the unique check as well.
            Validate(metaTable, objectToValidate, true);
        }

        /// <summary>
        /// Validate the given object against the validation rules defined in the metadata table.
        /// </summary>
        /// <param name="metaTable">Metadata table (wrapped).</param>
        /// <param name="objectToValidate">Object to validate.</param>
        public static void Validate(MetaTableWrap metaTable, XPOUploadableBase objectToValidate, bool includeUniqueCheck)
        {
            // Validate object based on the mapping field rules
            foreach (MetaFieldWrap metaField in metaTable.Fields)
            {
                if (!ValidateField(metaField, objectToValidate))
                {
                    objectToValidate.BelravelValidationStatus = XPOUploadableBase.BelravelValidationStates.Invalid;
                    // Stops at the first bad field, so the multi-field and unique rules run only
                    // when every field passes.
                    return;
                }
            }

            // Validate object based on the mapping object rules
            if (!metaTable.ValidateMultiFieldRules(objectToValidate))
            {
                objectToValidate.BelravelValidationStatus = XPOUploadableBase.BelravelValidationStates.Invalid;
            }
            else if (includeUniqueCheck)
            {
                if (!metaTable.ValidateUniqueFieldRule(objectToValidate))
                {
                    objectToValidate.BelravelValidationStatus = XPOUploadableBase.BelravelValidationStates.Invalid;
                }
                else
                {
                    objectToValidate.BelravelValidationStatus = XPOUploadableBase.BelravelValidationStates.Valid;
                }
            }
            else
            {
                objectToValidate.BelravelValidationStatus = XPOUploadableBase.BelravelValidationStates.Valid;
            }
        }

        /// <summary>
        /// Validate the given object field against the validation rules defined in the metadata table.
        /// </summary>
        /// <param name="field">Field to validate (wrapped).</param>
        /// <param name="objectToValidate">Object holding the field value.</param>
        private static bool ValidateField(MetaFieldWrap field, XPOUploadableBase objectToValidate)
        {
            // Validate field based on the defined validation rules
            foreach (FieldValidationRule rule in field.Validations)
            {
                FieldValidationResult result = rule.Validate(objectToValidate.GetMemberValue(field.Field.FieldName));
                // Only Error and Critical invalidate the object; Warn and Info are informational
                // only.
                if (result.ErrorLevel >= ValidationLevel.Error) return false;
            }

            return true;
        }
    }
}
