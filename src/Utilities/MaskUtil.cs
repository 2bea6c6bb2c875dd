using HomeBase.DataModel.Xpo;

namespace HomeBase.Utilities
{
    /// <summary>
    /// Numeric edit masks and display formats per meta field type.
    /// </summary>
    public static class MaskUtil
    {
        public static bool IsNumericField(MetaFieldTypes fieldType)
        {
            switch (fieldType)
            {
                case MetaFieldTypes.Int32:
                case MetaFieldTypes.Int64:
                case MetaFieldTypes.Currency:
                case MetaFieldTypes.Double:
                case MetaFieldTypes.Decimal:
                case MetaFieldTypes.Percent:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Whole numbers "d" (no group separators, so years stay 1951), money and other decimals "n2", dates "d"; other types have none.
        /// </summary>
        public static string GetMaskForMetaFieldType(MetaFieldTypes fieldType)
        {
            switch (fieldType)
            {
                case MetaFieldTypes.Int32:
                case MetaFieldTypes.Int64:
                    return "d";
                case MetaFieldTypes.Currency:
                case MetaFieldTypes.Double:
                case MetaFieldTypes.Decimal:
                case MetaFieldTypes.Percent:
                    return "n2";
                case MetaFieldTypes.DateTime:
                    return "d";
                default:
                    return string.Empty;
            }
        }
    }
}
