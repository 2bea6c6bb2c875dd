using System.Collections.Generic;
using DevExpress.Xpo.Metadata;
using DevExpress.Xpo.Metadata.Helpers;
using DevExpress.Xpo.Metadata.Rules;
using HomeBase.Utilities;

namespace HomeBase.DataModel.FieldCalculations
{
    /// <summary>
    /// Takes the field values of a record keyed by field name and returns the computed value for
    /// one field.
    /// </summary>
    public delegate object CalculationDelegate(Dictionary<string, object> fields);

    public class CalculationUtil
    {
        /// <summary>
        /// Return the defined calculation rule (if one exists) for the given table and field.
        /// </summary>
        /// <param name="table">Name of the table.</param>
        /// <param name="field">Name of the field.</param>
        /// <returns>CalculationRule if one was found, or null if none was found.</returns>
        public static CalculationDelegate GetCalculationDelegateForTableField(string table, string field)
        {
            // The table is "Invoice"
            if (StringEval.IsEqual(table, "Invoice"))
            {
                return InvoiceCalculations.GetCalculationDelegateForField(field);
            }

            return null;
        }
    }
}
