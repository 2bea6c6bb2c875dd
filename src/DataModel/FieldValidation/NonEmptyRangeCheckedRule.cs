namespace HomeBase.DataModel.FieldValidation
{
    /// <summary>
    /// Validation rule for checking non empty (ie no null OR zero) values are between a range inclusive.
    /// </summary>
    public class NonEmptyRangeCheckedRule : RangeCheckedRule
    {
        /// <summary>
        /// Initializes a new instance of the NonEmptyRangeCheckedRule class.
        /// </summary>
        /// <param name="rangeMinimum">Minimum value of the range (inclusive)</param>
        /// <param name="rangeMaximum">Maximum value of the range (inclusive)</param>
        /// <param name="errorLevel"></param>
        public NonEmptyRangeCheckedRule(double rangeMinimum, double rangeMaximum, ValidationLevel errorLevel)
            : base(rangeMinimum, rangeMaximum, errorLevel)
        {
            // Both zero and null now fail, so a value must fall inside the range.
            this.setValueCanBeEmpty(false);
        }

        /// <summary>
        /// Initializes a new instance of the NonEmptyRangeCheckedRule class with a number format specification.
        /// </summary>
        /// <param name="rangeMinimum">Minimum value of the range (inclusive)</param>
        /// <param name="rangeMaximum">Maximum value of the range (inclusive)</param>
        /// <param name="errorLevel"></param>
        /// <param name="formatString">Number formatting specification for converting the values to string</param>
        public NonEmptyRangeCheckedRule(double rangeMinimum, double rangeMaximum, ValidationLevel errorLevel, string formatString)
            : base(rangeMinimum, rangeMaximum, errorLevel, formatString)
        {
            this.setValueCanBeEmpty(false);
        }
    }
}
