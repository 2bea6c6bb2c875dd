/*
 * Supplies derived-field calculations by field name: the lookup returns a delegate for
 * "TotalQuantity" and null for any other field.
 */
using System.Collections.Generic;
using HomeBase.Utilities;

namespace HomeBase.DataModel.FieldCalculations
{
    public class ListingCalculations
    {
        public static CalculationDelegate GetCalculationDelegateForField(string fieldName)
        {
            if (StringEval.IsEqual(fieldName, "TotalQuantity"))
            {
                return CalculateTotalQuantity;
            }

            return null;
        }

        /// <summary>
        /// Sums the available, sold and held quantities; a null or non-int value counts as 0, so 3
        /// available, 2 sold and a null held give 5. A missing key throws from the dictionary
        /// indexer.
        /// </summary>
        private static object CalculateTotalQuantity(Dictionary<string, object> fields)
        {
            int available = 0;
            int sold = 0;
            int held = 0;

            if (fields["QuantityAvailable"] != null && fields["QuantityAvailable"] is int)
            {
                available = (int)fields["QuantityAvailable"];
            }

            if (fields["QuantityHeld"] != null && fields["QuantityHeld"] is int)
            {
                held = (int)fields["QuantityHeld"];
            }

            if (fields["QuantitySold"] != null && fields["QuantitySold"] is int)
            {
                sold = (int)fields["QuantitySold"];
            }

            return available + sold + held;
        }
    }
}
