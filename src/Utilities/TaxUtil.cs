using System;

namespace HomeBase.Utilities
{
    public static class TaxUtil
    {
        /// <summary>
        /// Tax on subtotal plus shipping at a fractional rate (0.05 = 5%), rounded to cents. When
        /// prices include tax, the result is the tax part already inside the amount: 105 at 0.05
        /// gives 5.
        /// </summary>
        public static double CalculateTaxAmount(double subTotal, double shippingTotal, double rate, bool priceIncludesTax)
        {
            double taxable = subTotal + shippingTotal;
            double tax = priceIncludesTax ? taxable - taxable / (1 + rate) : taxable * rate;
            return Math.Round(tax, 2, MidpointRounding.AwayFromZero);
        }
    }
}
