using System;
using HomeBase.DataModel.Xpo;

namespace HomeBase.DataModel.FieldValidation
{
	public class MappingRequiredRule : FieldValidationRule
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the MappingRequiredRule class.
        /// </summary>
        /// <param name="errorLevel"></param>
        public MappingRequiredRule(ValidationLevel errorLevel)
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
                    return HomeBase.ResourceFiles.ErrorMessages.Validation_ItemNotMapped_Error;

                case ValidationLevel.Warn:
                    return HomeBase.ResourceFiles.ErrorMessages.Validation_ItemNotMapped_Warn;

                case ValidationLevel.Info:
                    return HomeBase.ResourceFiles.ErrorMessages.Validation_ItemNotMapped_Info;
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
            // Null passes; a required value is checked by a separate rule.
            bool result = true;

			if(value != null)
			{
                // A direct cast; a non-null value of any other type throws InvalidCastException.
                LookupListItem itemValue = (LookupListItem)value;
                // Items owned by Belravel pass. Otherwise an item only fails when its list type
                // requires a mapping and the mapping is missing or is not owned by Belravel.
                if (itemValue.IsBelravelOwned)
                {
                    result = true;
                }
                else if (!itemValue.ListType.IsMappingRequired)
                {
                    result = true;
                }
                else if (itemValue.Mapping == null)
                {
                    result = false;
                }
                else
                {
                    result = itemValue.Mapping.IsBelravelOwned;
                }
            }

            return result;
        }

        #endregion
    }
}
