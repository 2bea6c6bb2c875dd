/*
 * Checks that a record's field value is unique in its table without querying anything itself.
 * Whoever subscribes to UniqueFieldChangedEvent receives the record's Oid, the table, the field
 * and the candidate value, and answers through IsUnique. The answer becomes a
 * FieldValidationResult whose level is either NoError or the level fixed at construction, with a
 * message that matches that level.
 */
using HomeBase.DataModel.Xpo;
using HomeBase.Events;
using HomeBase.ResourceFiles;
using HomeBase.Utilities;

namespace HomeBase.DataModel.FieldValidation
{
    public class UniqueFieldRule
    {
        private readonly ValidationLevel _errorLevel;
        private readonly string _table;
        private readonly string _field;
        /// <summary>
        /// Backing delegate for the event; while no handler is attached, every value passes.
        /// </summary>
        private UniqueFieldChangedEventHandler _uniqueFieldChangedEvent;

        public UniqueFieldRule(ValidationLevel errorLevel, string table, string field)
        {
            _errorLevel = errorLevel;
            _table = table;
            _field = field;
        }

        public event UniqueFieldChangedEventHandler UniqueFieldChangedEvent
        {
            add { _uniqueFieldChangedEvent += value; }
            remove { _uniqueFieldChangedEvent -= value; }
        }

        public string FieldName
        {
            get { return _field; }
        }
        

        /// <summary>
        /// Reads the configured field from the object by name and uses its Oid as the record key;
        /// only a NoError result returns true.
        /// </summary>
        public bool Validate(XPOUploadableBase objectToValidate)
        {
            FieldValidationResult result = Validate(objectToValidate.GetMemberValue(_field), objectToValidate.Oid);
            return (result.ErrorLevel == ValidationLevel.NoError);
        }

        public FieldValidationResult Validate(object objectToValidate, int pkValueForObject)
        {
            FieldValidationResult result = new FieldValidationResult();
            bool bIsValid = DoValidation(pkValueForObject, objectToValidate);
            // A failure always reports the constructor's level, so a rule built with Warn yields
            // Warn and the Validation_FieldUnique_Warn message.
            result.ErrorLevel = (bIsValid ? ValidationLevel.NoError : _errorLevel);
            result.ErrorMessage = GetErrorMessage(result.ErrorLevel);
            return result;
        }

        private static string GetErrorMessage(ValidationLevel validationLevel)
        {
            switch (validationLevel)
            {
                case ValidationLevel.Error:
                case ValidationLevel.Critical:
                    return ErrorMessages.Validation_FieldUnique_Error;

                case ValidationLevel.Warn:
                    return ErrorMessages.Validation_FieldUnique_Warn;

                case ValidationLevel.Info:
                    return ErrorMessages.Validation_FieldUnique_Info;

                case ValidationLevel.NoError:
                    return string.Empty;
            }
            return string.Empty;
        }

        /// <summary>
        /// Null and empty strings pass without raising the event. When several handlers are
        /// attached they all share one args object, so the answer is whatever IsUnique holds after
        /// the last handler runs.
        /// </summary>
        private bool DoValidation(int oid, object value)
        {
            if (value == null)
            {
                return true;                            
            }
            if (value is string && StringEval.IsEmpty(value as string))
            {
                return true;                            
            }

            if (_uniqueFieldChangedEvent != null)
            {
                var args = new UniqueFieldChangedEventArgs
                    {
                        RecordOid = oid,
                        TabkeName = _table,
                        FieldName = _field,
                        NewFieldValue = value
                    };
                _uniqueFieldChangedEvent.Invoke(this, args);
                return args.IsUnique;
            }

            return true;
        }
    }
}
