/*
 * Connects one metadata field to a persistent object, and reads and writes that field on whichever
 * object is currently attached. Writes pass through FixType so the stored value matches the
 * field's declared type. Comparisons send each field type to the SafeCompare overload written for
 * it. The object can be supplied at construction, swapped with AttachObject or dropped with
 * ClearObject, and every read and write uses the latest one. GetConflictedPlaceholder supplies the
 * marker value for each field type that represents the conflicted state.
 */
using System;
using DevExpress.Xpo;
using HomeBase.DataModel.Xpo;
using HomeBase.Utilities;

namespace HomeBase.DataModel.MetaData
{
    public class BoundFieldAdapter : FieldAdapter
    {
        private XPObject _boundObject;

        public BoundFieldAdapter(MetaField field)
            : base(field)
        {
            _boundObject = null;
        }

        public BoundFieldAdapter(MetaField field, XPObject boundObject)
            : base(field)
        {
            _boundObject = boundObject;
        }

        public void AttachObject(XPObject bindTo)
        {
            _boundObject = bindTo;
        }

        public void ClearObject()
        {
            _boundObject = null;
        }

        /// <summary>
        /// Int32 and Int64 get -1, and Currency, Double, Decimal and Percent get -1.0 (a double,
        /// even for Decimal). Lookups get the lookup service's fake conflicted item, and every
        /// other type, such as String or Boolean, gets null.
        /// </summary>
        public static object GetConflictedPlaceholder(MetaField field)
        {
            switch (field.FieldType)
            {
                case MetaFieldTypes.Int32:
                case MetaFieldTypes.Int64:
                    return ConflictedIntegerPlaceholder;

                case MetaFieldTypes.Currency:
                case MetaFieldTypes.Double:
                case MetaFieldTypes.Decimal:
                case MetaFieldTypes.Percent:
                    return ConflictedDoublePlaceholder;

                case MetaFieldTypes.Lookup:
                    return ConflictedLookupPlaceholder;
            }
            return null;
        }

        protected static LookupListItem ConflictedLookupPlaceholder
        {
            get {return DomainModel.LookupListService.FakeConflictedItem;}
        }

        static private int ConflictedIntegerPlaceholder
        {
            get {return -1;}
        }

        private static double ConflictedDoublePlaceholder
        {
            get { return -1.0; }
        }
        public object GetObjectValue()
        {
            return Field.GetValue(_boundObject);
        }

        public void SetObjectValue(object value)
        {
            SetObjectValue(_boundObject, value);
        }

        /// <summary>
        /// Coercion comes first, so a string "12" written to an Int32 field is stored as the int
        /// 12; a value that Convert cannot handle throws before anything is written.
        /// </summary>
        protected void SetObjectValue(XPObject objectToSet, object value)
        {
            value = FixType(value);
            Field.SetValue(objectToSet, value);
        }

        /// <summary>
        /// Numbers go through Convert and then SafeCompare, so a null old value becomes 0, which
        /// counts as empty and therefore equals a current 0; doubles also match within two
        /// decimals. Lookups compare by Oid, and Boolean treats null as false. Other types compare
        /// as strings when both values are strings, then fall back to null checks, then to Equals.
        /// </summary>
        public bool IsObjectValueSameAs(object compareTo, bool isMultiEditMode)
        {
            if (Field.FieldType == MetaFieldTypes.Double
                || Field.FieldType == MetaFieldTypes.Currency
                || Field.FieldType == MetaFieldTypes.Percent)
            {
                double oldValue = Convert.ToDouble(compareTo);
                double currentValue = Convert.ToDouble(GetObjectValue());

                return SafeCompare(oldValue, currentValue);
            }

            if (Field.FieldType == MetaFieldTypes.Decimal)
            {
                decimal oldValue = Convert.ToDecimal(compareTo);
                decimal currentValue = Convert.ToDecimal(GetObjectValue());

                return SafeCompare(oldValue, currentValue);
            }

            if (Field.FieldType == MetaFieldTypes.Int32
                || Field.FieldType == MetaFieldTypes.Int64)
            {
                return (SafeCompare(Convert.ToInt64(compareTo), Convert.ToInt64(GetObjectValue())));
            }

            if (Field.FieldType == MetaFieldTypes.Lookup)
            {
                return SafeCompare(compareTo as LookupListItem, GetObjectValue() as LookupListItem);
            }

            if (Field.FieldType == MetaFieldTypes.LookupMulti)
            {
                return SafeCompare(compareTo as ListItemSet, GetObjectValue() as ListItemSet);
            }

            if (Field.FieldType == MetaFieldTypes.Boolean)
            {
                return SafeCompare(Convert.ToBoolean(compareTo), Convert.ToBoolean(GetObjectValue()));
            }

            object one = compareTo;
            object two = GetObjectValue();

            if (one is string && two is string)
            {
                return SafeCompare(one as string, two as string);
            }

            if (one == null && two == null)
            {
                return true;
            }
            if (one == null || two == null)
            {
                return false;
            }

            return one.Equals(two);
        }

        /// <summary>
        /// Empty means null, a blank string for String and ISBN fields, or a numeric zero when the
        /// stored value is a long or a double; any other non-null value is not empty.
        /// </summary>
        public bool IsValueEmpty()
        {
            object currentValue = GetObjectValue();

            if (currentValue == null)
            {
                return true;
            }
            if (Field.FieldType == MetaFieldTypes.String || Field.FieldType == MetaFieldTypes.ISBN)
            {
                return StringEval.IsEmpty(currentValue as string);
            }
            if (Field.FieldType == MetaFieldTypes.Int32
                || Field.FieldType == MetaFieldTypes.Int64)
            {
                if (currentValue is long)
                {
                    long val = (long)currentValue;
                    return (val == 0);
                }
                return (currentValue == null);
            }
            if (Field.FieldType == MetaFieldTypes.Currency
                || Field.FieldType == MetaFieldTypes.Double
                || Field.FieldType == MetaFieldTypes.Decimal
                || Field.FieldType == MetaFieldTypes.Percent)
            {
                if (currentValue is double)
                {
                    double val = (double)currentValue;
                    return val == 0;
                }
                return (currentValue == null);
            }

            return false;
        }

        /// <summary>
        /// Gives subclasses the attached object, which may be null.
        /// </summary>
        protected XPObject GetBoundObject()
        {
            return _boundObject;
        }

    }
}
