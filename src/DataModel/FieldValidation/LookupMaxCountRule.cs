/*
 * Fails a value that is a ListItemSet holding more items than a fixed maximum. DoValidation
 * records the count it saw, and GetErrorMessage reads it and then clears it. This depends on the
 * base Validate calling those two methods in that order.
 */
using HomeBase.ResourceFiles;
using HomeBase.DataModel.Xpo;

namespace HomeBase.DataModel.FieldValidation
{
    public class LookupMaxCountRule : FieldValidationRule
    {
        #region Member Variables

        private readonly int maxLookupCount;
        /// <summary>
        /// State shared between the two overrides, so one instance carries a count from one
        /// Validate call into its message.
        /// </summary>
        private int actualItemCount = 0;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the LookupMaxCountRule class.
        /// </summary>
        public LookupMaxCountRule(int maxLookupCount, ValidationLevel errorLevel)
            : base(errorLevel)
        {
            this.maxLookupCount = maxLookupCount;
        }

        #endregion

        #region Overridden Functions

        protected override string GetErrorMessage(ValidationLevel validationLevel)
        {
            // The count is copied and then reset to 0. A later value that is not a ListItemSet
            // then reports 0 instead of a stale count.
            int actualCountForMessage = actualItemCount;
            actualItemCount = 0;

            switch (validationLevel)
            {
                case ValidationLevel.Error:
                case ValidationLevel.Critical:
                    // For example, with a maximum of 3 and a set of 5 items, the message is
                    // formatted with 5 and 3.
                    return string.Format(ErrorMessages.Validation_ExceedsMaximum_Error,
                        actualCountForMessage, maxLookupCount);
                case ValidationLevel.Warn:
                    return string.Format(ErrorMessages.Validation_ExceedsMaximum_Warn,
                        actualCountForMessage, maxLookupCount);
                case ValidationLevel.Info:
                    return string.Format(ErrorMessages.Validation_ExceedsMaximum_Info,
                        actualCountForMessage, maxLookupCount);
            }
            return string.Empty;
        }

        /// <summary>
        /// Performs the validation on teh passed value.
        /// </summary>
        /// <param name="value">Value to validate. Must be greater or equal to 0.</param>
        /// <returns></returns>
        protected override bool DoValidation(object value)
        {
            ListItemSet itemSet = value as ListItemSet;
            if (itemSet != null)
            {
                actualItemCount = itemSet.Count;
                // The limit is inclusive: 3 items against a maximum of 3 passes.
                return (actualItemCount <= maxLookupCount);
            }
            // Null and any value that is not a ListItemSet pass without touching the stored count.
            return true;
        }

        #endregion
    }
}
