using System;
using System.Collections.Generic;
using DevExpress.Xpo.Metadata;
using DevExpress.Xpo.Metadata.Helpers;
using DevExpress.Xpo.Metadata.Rules;
using HomeBase.Utilities;

namespace HomeBase.DataModel.FieldCalculations
{
    class InvoiceCalculations
    {
        /// <summary>
        /// Get the calculation delegate for the specified field.
        /// </summary>
        /// <param name="fieldName">Field to get calculation for.</param>
        /// <returns>CalculationDelegate if the field has a calculation, or null.</returns>
        public static CalculationDelegate GetCalculationDelegateForField(string fieldName)
        {
            // Names are matched through StringEval.IsEqual; an unknown field returns null, meaning
            // it is not calculated.
            if (StringEval.IsEqual(fieldName, "BookTotal"))
            {
                return CalculateBookTotal;
            }
            else if (StringEval.IsEqual(fieldName, "InvoiceTotal"))
            {
                return CalculateInvoiceTotal;
            }
            else if (StringEval.IsEqual(fieldName, "SubTotal"))
            {
                return CalculateSubTotal;
            }
            else if (StringEval.IsEqual(fieldName, "TaxTotal"))
            {
                return CalculateTaxTotal;
            }
            return null;
        }
        
        #region Calculations

        /// <summary>
        /// Calculate the BookTotal field.
        /// </summary>
        /// <param name="fields">Dictionary of fields from the Invoice record.</param>
        /// <returns>The calculated BookTotal value.</returns>
        static object CalculateBookTotal(Dictionary<string, object> fields)
        {
            // Returns the stored BookTotal unchanged, so it can be edited and is only converted to
            // a double (0 if not a double).
            double totalItems = GetDoubleValueFromField(fields, "BookTotal");
            return totalItems;
        }

        /// <summary>
        /// Calculate the SubTotal field.
        /// </summary>
        /// <param name="fields">Dictionary of fields from the Invoice record.</param>
        /// <returns>The calculated SubTotal value.</returns>
        static object CalculateSubTotal(Dictionary<string, object> fields)
        {
            double totalItems = GetDoubleValueFromField(fields, "BookTotal");
            double discountAmount = GetDoubleValueFromField(fields, "DiscountAmt");

            // For example, a BookTotal of 50.0 with a DiscountAmt of 5.0 gives a SubTotal of 45.0.
            return totalItems - discountAmount;
        }

        /// <summary>
        /// Calculate the TaxTotal field.
        /// </summary>
        /// <param name="fields">Dictionary of fields from the Invoice record.</param>
        /// <returns>The calculated TaxTotal value.</returns>
        static object CalculateTaxTotal(Dictionary<string, object> fields)
        {
            double tax1 = GetDoubleValueFromField(fields, "Tax1Amount");
            double tax2 = GetDoubleValueFromField(fields, "Tax2Amount");
            double tax3 = GetDoubleValueFromField(fields, "Tax3Amount");

            return tax1 + tax2 + tax3;
        }

        /// <summary>
        /// Calculate the InvoiceTotal field.
        /// </summary>
        /// <param name="fields">Dictionary of fields from the Invoice record.</param>
        /// <returns>The calculated InvoiceTotal value.</returns>
        static object CalculateInvoiceTotal(Dictionary<string, object> fields)
        {
            double subTotal = GetDoubleValueFromField(fields, "SubTotal");
            double shippingAmount = GetDoubleValueFromField(fields, "ShippingAmt");
            double taxAmount = GetDoubleValueFromField(fields, "TaxTotal");
            bool taxIncluded = GetBooleanValueFromField(fields, "PriceIncludesTaxFlag");

            // When prices already include tax, TaxTotal is not added again; for example, subtotal
            // 45 plus shipping 4 gives 49, or 49 plus tax 3 gives 52 otherwise.
            if (taxIncluded)
            {
                return subTotal + shippingAmount;
            }
            else
            {
                return subTotal + shippingAmount + taxAmount;
            }
        }

        /// <summary>
        /// Helper function to get a double value from a field and return 0 if the value is null.
        /// </summary>
        /// <param name="fields">Dictionary of field data (from an object).</param>
        /// <param name="field">Field to get value for.</param>
        /// <returns>Double value of the field.</returns>
        static double GetDoubleValueFromField(Dictionary<string, object> fields, string field)
        {
            // The indexer throws KeyNotFoundException if the key is missing. Values of other
            // numeric types such as decimal or int are treated as 0, not converted.
            if ((fields[field] != null) && (fields[field] is double))
            {
                return Convert.ToDouble(fields[field]);
            }
            return 0;
        }

        /// <summary>
        /// Helper function to get a boolean value from a field (and return False if the value is null).
        /// </summary>
        /// <param name="fields">Dictionary of field data (from an object).</param>
        /// <param name="field">Field to get value for.</param>
        /// <returns>Boolean value of the field.</returns>
        static bool GetBooleanValueFromField(Dictionary<string, object> fields, string field)
        {
            // Any value that is not a boxed bool counts as false; a missing key throws.
            if ((fields[field] != null) && (fields[field] is bool))
            {
                return Convert.ToBoolean(fields[field]);
            }
            return false;
        }

        #endregion
    }
}
