using System;
using System.Collections.Generic;
using HomeBase.DataModel.MetaData;
using HomeBase.DataModel.Xpo;
using HomeBase.Utilities;

namespace HomeBase.DataModel.FieldValidation
{
    /// <summary>
    /// Passes when at least one of the listed fields has a value.
    /// </summary>
    public class RequiredOneOfFieldRule
    {
        private Dictionary<string, RequiredFieldRule> _requiredFields = new Dictionary<string, RequiredFieldRule>();

        public RequiredOneOfFieldRule(List<string> requiredFields)
        {
            foreach (string fieldName in requiredFields)
            {
                // A duplicate field name in the list makes Dictionary.Add throw an
                // ArgumentException.
                _requiredFields.Add(fieldName, new RequiredFieldRule(ValidationLevel.Error));
            }
        }

        /// <summary>
        /// This function makes sure that at least one of the fields required by this
        /// rule are set.
        /// </summary>
        /// <returns></returns>
        public bool Validate(XPOUploadableBase objectToValidate)
        {
            // Succeeds on the first field that has a value; an empty list of fields always fails.
            foreach (string requiredField in _requiredFields.Keys)
            {
                RequiredFieldRule rule = _requiredFields[requiredField];
                FieldValidationResult result = rule.Validate(objectToValidate.GetMemberValue(requiredField));
                if (result.ErrorLevel == ValidationLevel.NoError)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Validate that at least one of the required fields are filled in.  Create a custom error
        /// message for all fields that are blank.  If there is NOT at least one filled in, make
        /// sure the field passed as an argument has the correct error type.
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="fieldAdapters"></param>
        /// <returns></returns>
        public FieldValidationResult Validate(string fieldName, Dictionary<string, FieldEditorAdapter> fieldAdapters)
        {
            Dictionary<string, FieldValidationResult> results = new Dictionary<string, FieldValidationResult>();
            bool hasAtLeastOne = false;
            // The message lists every adapter passed in that is part of this rule.
            string message = CreateErrorMessage(fieldAdapters);

            foreach (string requiredField in fieldAdapters.Keys)
            {
                RequiredFieldRule rule = null;
                if (_requiredFields.TryGetValue(requiredField, out rule))
                {
                    FieldValidationResult result = rule.Validate(fieldAdapters[requiredField].EditValue);
                    results.Add(requiredField, result);
                    if (result.ErrorLevel == ValidationLevel.NoError)
                    {
                        hasAtLeastOne = true;
                    }
                    else
                    {
                        // Every blank field gets the same combined message naming all the fields.
                        result.ErrorMessage = message;
                    }
                }
            }

            if (hasAtLeastOne)
            {
                return new FieldValidationResult() { ErrorLevel = ValidationLevel.NoError };
            }
            else
            {
                // Throws KeyNotFoundException if fieldName is not in the rule or has no adapter.
                return results[fieldName];
            }
        }

        private string CreateErrorMessage(Dictionary<string, FieldEditorAdapter> fieldAdapters)
        {
            List<string> displayFieldNames = new List<string>();

            foreach (KeyValuePair<string, FieldEditorAdapter> adapter in fieldAdapters)
            {
                if (_requiredFields.ContainsKey(adapter.Key))
                {
                    displayFieldNames.Add(adapter.Value.Field.DisplayName);
                }
            }

            return String.Format(ResourceFiles.ErrorMessages.Validation_AtLeastOneRequired,
                StringUtil.CreateStringFromList(displayFieldNames, ", "));
        }

        public List<string> FieldsInRule
        {
            // Returns a copy, so callers cannot change the rule's fields.
            get { return new List<string>(_requiredFields.Keys); }
        }

        public bool IsFieldInRequiredList(string fieldName)
        {
            return _requiredFields.ContainsKey(fieldName);
        }
    }
}
