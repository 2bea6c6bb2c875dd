/*
 * Flags one specific value: when the checked value equals the value given at construction, the
 * rule fails at its configured level and reports the supplied message inside that level's resource
 * text.
 */
using HomeBase.ResourceFiles;

namespace HomeBase.DataModel.FieldValidation
{
    public class SpecificFieldValueRule : FieldValidationRule
    {
        private readonly object _valueToShowMessageFor;
        private readonly string _messageToShow;

        public SpecificFieldValueRule(object valueToShowMessageFor, string messageToShow, ValidationLevel errorLevel)
            : base(errorLevel)
        {
            _valueToShowMessageFor = valueToShowMessageFor;
            _messageToShow = messageToShow;
        }

        /// <summary>
        /// Picks the resource format for the level and inserts the supplied message into it; Error
        /// and Critical share one format, and NoError or any other level yields an empty string.
        /// </summary>
        protected override string GetErrorMessage(ValidationLevel validationLevel)
        {
            switch (validationLevel)
            {
                case ValidationLevel.Error:
                case ValidationLevel.Critical:
                    return string.Format(ErrorMessages.Validation_Error, _messageToShow);

                case ValidationLevel.Warn:
                    return string.Format(ErrorMessages.Validation_Warning, _messageToShow);

                case ValidationLevel.Info:
                    return string.Format(ErrorMessages.Validation_Info, _messageToShow);

                case ValidationLevel.NoError:
                    return string.Empty;
            }
            return string.Empty;
        }

        /// <summary>
        /// False means the value fails the rule. The test is the configured value's Equals, so type
        /// matters: a rule built with an int 0 matches a boxed int 0 but not a long 0.
        /// </summary>
        protected override bool DoValidation(object value)
        {
            if (_valueToShowMessageFor.Equals(value))
            {
                return false;
            }

            return true;
        }
    }
}
