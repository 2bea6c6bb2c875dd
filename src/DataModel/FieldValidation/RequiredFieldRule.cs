using System;
using HomeBase.DataModel.Xpo;
using HomeBase.Utilities;

namespace HomeBase.DataModel.FieldValidation
{
    /// <summary>
    /// Validation rule for checking non empty strings.
    /// </summary>
    public class RequiredFieldRule : FieldValidationRule
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the RequiredFieldRule class.
        /// </summary>
        /// <param name="errorLevel"></param>
        public RequiredFieldRule(ValidationLevel errorLevel)
            : base(errorLevel)
        {

        }

        #endregion

        #region Overridden Functions

        protected override string GetErrorMessage(ValidationLevel validationLevel)
        {
            switch (validationLevel)
            {
                case ValidationLevel.Error:
                case ValidationLevel.Critical:
                    return HomeBase.ResourceFiles.ErrorMessages.Validation_FieldRequired;

                case ValidationLevel.Warn:
                    return HomeBase.ResourceFiles.ErrorMessages.Validation_FieldDesired;

                case ValidationLevel.Info:
                    return HomeBase.ResourceFiles.ErrorMessages.Validation_FieldPreferred;
            }

            return String.Empty;
        }

        /// <summary>
        /// Performs the validation on the passed value.
        /// </summary>
        /// <param name="value">Value to validate. Must be greater or equal to 0.</param>
        /// <returns></returns>
        protected override bool DoValidation(object value)
        {
            bool result = true;

            if (value != null)
            {
                if (value is ListItemSet)
                {
                    // An empty set means the value is missing; for any other value, its ToString()
                    // text is tested.
                    result = ((value as ListItemSet).Count == 0);
                }
                else
                {
                    string valueString = value.ToString();
                    result = StringEval.IsEmpty(valueString);
                }
            }

            // result holds "is empty", so the return is inverted; null is treated as empty and
            // fails.
            return !result;
        }

        #endregion
    }
}
