using System;

namespace HomeBase.DataModel.FieldValidation
{
	/// <summary>
	/// Base for field rules. A failed check reports the level given at construction; a passing
	/// check reports NoError.
	/// </summary>
	public abstract class FieldValidationRule
	{
		#region Member Variables

		private readonly ValidationLevel ruleErrorLevel;

        #endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the FieldValidationRule class.
		/// </summary>
		/// <param name="errorLevel">Validation level reported when validation fails.</param>
		public FieldValidationRule(ValidationLevel errorLevel)
		{
			this.ruleErrorLevel = errorLevel;
        }

        #endregion

		#region Functions

		/// <summary>
		/// Gets the error message for the result of validation.
		/// </summary>
		/// <param name="validationLevel"></param>
		/// <returns></returns>
		protected abstract string GetErrorMessage(ValidationLevel validationLevel);

		/// <summary>
		/// Performs the validation on teh passed value.
		/// </summary>
		/// <param name="value">Value to validate. Must be greater or equal to 0.</param>
		/// <returns></returns>
		protected abstract Boolean DoValidation(Object value);

		/// <summary>
		/// Validates the passed value and returns a FieldValidationResult.
		/// </summary>
		public FieldValidationResult Validate(Object value)
		{
			FieldValidationResult result = new FieldValidationResult();
			if(!DoValidation(value))
			{
				// Failed validation!
				result.ErrorLevel = ruleErrorLevel;
			}
			else
			{
				result.ErrorLevel = ValidationLevel.NoError;
			}
			// A message is requested even when validation passes; subclasses return an empty
			// string for NoError.
			result.ErrorMessage = GetErrorMessage(result.ErrorLevel);

			return result;
        }

        #endregion

    }
}
