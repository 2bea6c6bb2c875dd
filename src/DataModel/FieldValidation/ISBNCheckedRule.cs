using System;
using HomeBase.Utilities;

namespace HomeBase.DataModel.FieldValidation
{
	public class ISBNCheckedRule : FieldValidationRule
	{
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the ISBNCheckedRule class.
        /// </summary>
        /// <param name="errorLevel"></param>
        public ISBNCheckedRule(ValidationLevel errorLevel)
			: base(errorLevel)
		{

        }

        #endregion

        #region Overridden Functions

        protected override string GetErrorMessage(ValidationLevel validationLevel)
		{
			switch(validationLevel)
			{
				case ValidationLevel.Error:
				case ValidationLevel.Critical:
					return HomeBase.ResourceFiles.ErrorMessages.Validation_RequireValidISBN;

				case ValidationLevel.Warn:
					return HomeBase.ResourceFiles.ErrorMessages.Validation_DesireValidISBN;

				case ValidationLevel.Info:
					return HomeBase.ResourceFiles.ErrorMessages.Validation_PreferValidISBN;
            }

			return String.Empty;
		}

		/// <summary>
		/// Performs the validation on the passed value.
		/// </summary>
		/// <param name="value">Value to validate. Must be greater or equal to 0.</param>
		/// <returns></returns>
		protected override Boolean DoValidation(Object value)
		{
			String isbn = value as String;
			// Empty or non-string values pass; an ISBN rule does not also require the field to be
			// filled in.
			if(StringEval.IsEmpty(isbn))
			{
				return true;
            }

			return HomeBase.Utilities.ISBN.IsValidISBN(isbn);
        }

        #endregion
    }
}
