/*
 * Accepts numeric values that fall between an inclusive minimum and maximum, and builds messages
 * from those bounds. While valueCanBeEmpty is true (the default), null and zero pass whatever the
 * range. NonEmptyRangeCheckedRule turns this off through setValueCanBeEmpty in its constructors,
 * so those values then face the range check.
 */
using System;
using HomeBase.Utilities;

namespace HomeBase.DataModel.FieldValidation
{
    public class RangeCheckedRule : FieldValidationRule
    {
        #region Member Variables

        private readonly double rangeMaximum;
        private readonly double rangeMinimum;
        private readonly string formatString = String.Empty;
        /// <summary>
        /// Not readonly, so a derived constructor can change it after the base constructor runs.
        /// </summary>
        private bool valueCanBeEmpty = true;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the RangeCheckedRule class with a number format specification.
        /// </summary>
        /// <param name="rangeMinimum"></param>
        /// <param name="rangeMaximum"></param>
        /// <param name="errorLevel"></param>
        public RangeCheckedRule(double rangeMinimum, double rangeMaximum, ValidationLevel errorLevel, string formatString)
            : base(errorLevel)
        {
            this.rangeMinimum = rangeMinimum;
            this.rangeMaximum = rangeMaximum;
            this.formatString = formatString;
        }

        /// <summary>
        /// Initializes a new instance of the RangeCheckedRule class.
        /// </summary>
        /// <param name="rangeMinimum"></param>
        /// <param name="rangeMaximum"></param>
        /// <param name="errorLevel"></param>
        public RangeCheckedRule(double rangeMinimum, double rangeMaximum, ValidationLevel errorLevel)
            : base(errorLevel)
        {
            this.rangeMinimum = rangeMinimum;
            this.rangeMaximum = rangeMaximum;
        }

        #endregion

        #region General Functions

        /// <summary>
        /// Meant for derived constructors; changing it later alters how any existing instance
        /// treats null and zero.
        /// </summary>
        protected void setValueCanBeEmpty(bool canBeEmpty)
        {
            valueCanBeEmpty = canBeEmpty;
        }

        #endregion

        #region Overridden Functions

        protected override string GetErrorMessage(ValidationLevel validationLevel)
        {
            string minString = rangeMinimum.ToString();
            string maxString = rangeMaximum.ToString();
            // The three-argument constructor leaves formatString empty, so plain ToString is used;
            // for example, the format "0.00" renders 5 as "5.00".
            if (StringEval.HasValue(formatString))
            {
                minString = rangeMinimum.ToString(formatString);
                maxString = rangeMaximum.ToString(formatString);
            }

            string messageString = string.Format(HomeBase.ResourceFiles.ErrorMessages.Validation_RangeRequired_Between, minString, maxString);
            // A maximum equal to the int, long or double maximum is treated as open-ended, so the
            // message names only the minimum.
            if ((rangeMaximum == Int32.MaxValue) || (rangeMaximum == Int64.MaxValue) || (rangeMaximum == Double.MaxValue))
            {
                messageString = string.Format(HomeBase.ResourceFiles.ErrorMessages.Validation_RangeRequired_GreaterThan, minString);
            }

            switch (validationLevel)
            {
                case ValidationLevel.Error:
                case ValidationLevel.Critical:
                    return string.Format(HomeBase.ResourceFiles.ErrorMessages.Validation_RangeRequired_Error, messageString);

                case ValidationLevel.Warn:
                    return string.Format(HomeBase.ResourceFiles.ErrorMessages.Validation_RangeRequired_Warn, messageString);

                case ValidationLevel.Info:
                    return string.Format(HomeBase.ResourceFiles.ErrorMessages.Validation_RangeRequired_Info, messageString);
            }

            // NoError, or any level not listed, gives an empty message.
            return String.Empty;
        }

        /// <summary>
        /// Performs the validation on the passed value.
        /// </summary>
        /// <param name="value">Value to validate. Must be greater or equal to 0.</param>
        /// <returns></returns>
        protected override Boolean DoValidation(Object value)
        {
            if (value != null)
            {
                // Convert value argument from whole number types to double type
                double chackValue = 0.0;

                try
                {
                    // Numeric types and numeric strings convert; anything that throws, such as
                    // "abc", fails the rule.
                    chackValue = Convert.ToDouble(value);
                }
                catch
                {
                    return false;
                }

                // With a range of 1 to 10, zero passes here while empty values are allowed;
                // otherwise zero is below 1 and fails.
                if (valueCanBeEmpty && (chackValue == 0))
                {
                    return true;
                }
                else if (chackValue < rangeMinimum)
                {
                    return false;
                }
                else if (chackValue > rangeMaximum)
                {
                    // Both bounds are inclusive: 10 passes against a maximum of 10, and 10.01
                    // fails.
                    return false;
                }
                return true;
            }
            // Null passes only while empty values are allowed.
            return valueCanBeEmpty;
        }

        #endregion
    }
}
