using System;

namespace HomeBase.DataModel.FieldValidation
{
	/// <summary>
	/// Holds the outcome of one rule. It defaults to NoError with no message.
	/// </summary>
	public class FieldValidationResult
	{
		#region Member Variables

		private ValidationLevel validationLevel = ValidationLevel.NoError;
		private string errorMessage;

        #endregion

		#region Properties

		/// <summary>
		/// Gets or sets the validationLevel.
		/// </summary>
		public ValidationLevel ErrorLevel
		{
			get { return validationLevel; }
			set { validationLevel = value; }
		}

		/// <summary>
		/// Gets or sets the errorMessage.
		/// </summary>
		public String ErrorMessage
		{
			get { return errorMessage; }
			set { errorMessage = value; }
		}

        #endregion

    }
}
