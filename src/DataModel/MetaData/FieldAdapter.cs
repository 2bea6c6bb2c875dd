/*
 * Base for the field adapters: wraps one MetaField and holds the type-aware helpers the subclasses
 * build on. FixType coerces a value to the field's declared type. The SafeCompare overloads define
 * when two values count as equal for each type. CheckAllValidationRules runs the field's
 * validation rules and keeps only the failures.
 */
using System;
using System.Collections.Generic;
using HomeBase.DataModel.FieldValidation;
using HomeBase.DataModel.Xpo;
using HomeBase.DomainModel;
using HomeBase.Utilities;

namespace HomeBase.DataModel.MetaData
{
    public class FieldAdapter
    {
        /// <summary>
        /// Pairs a level with a message; a new instance starts as NotChecked with an empty message.
        /// </summary>
        protected class ValidationResponse
        {
            public MetaModelValidationLevel errLevel;
            public string errMsg;

            public ValidationResponse()
            {
                errLevel = MetaModelValidationLevel.NotChecked;
                errMsg = string.Empty;
            }

            public ValidationResponse(MetaModelValidationLevel errLevel, string errMsg)
            {
                this.errLevel = errLevel;
                this.errMsg = errMsg;
            }
        }


        private readonly MetaField _field;

        public FieldAdapter(MetaField field)
        {
            _field = field;
        }

        public MetaField Field
        {
            get { return _field; }
        }

        public override string ToString()
        {
            return _field.DisplayName;
        }

        /// <summary>
        /// Types not listed, such as Lookup or LookupMulti, pass through unchanged. Convert turns
        /// null into 0, false, an empty string or DateTime.MinValue, and throws on text it cannot
        /// parse.
        /// </summary>
        public object FixType(object value)
        {
            switch (Field.FieldType)
            {
                case MetaFieldTypes.Currency:
                case MetaFieldTypes.Double:
                case MetaFieldTypes.Percent:
                    value = Convert.ToDouble(value);
                    break;
                case MetaFieldTypes.String:
                case MetaFieldTypes.ISBN:
                    value = Convert.ToString(value);
                    break;
                case MetaFieldTypes.Int32:
                    value = Convert.ToInt32(value);
                    break;
                case MetaFieldTypes.Int64:
                    value = Convert.ToInt64(value);
                    break;
                case MetaFieldTypes.Decimal:
                    value = Convert.ToDecimal(value);
                    break;
                case MetaFieldTypes.DateTime:
                    value = Convert.ToDateTime(value);
                    break;
                case MetaFieldTypes.Boolean:
                    value = Convert.ToBoolean(value);
                    break;
            }
            return value;
        }

        protected bool SafeCompare(string one, string two)
        {
            return StringEval.IsEqual(one, two);
        }

        /// <summary>
        /// Zero and null are treated alike, so SafeCompare(0, null) is true while SafeCompare(5,
        /// null) is false.
        /// </summary>
        protected bool SafeCompare(long? one, long? two)
        {
            if (one == 0)       {one = null;}
            if (two == 0)       {two = null;}

            return (one == two);
        }

        /// <summary>
        /// After zero is folded into null, both sides are rounded to two places, so 2.001 and 2.004
        /// are equal (both become 2.00); Math.Round here rounds half to even.
        /// </summary>
        protected bool SafeCompare(double? one, double? two)
        {
            if (one == 0)
            {
                one = null;
            }
            if (two == 0)
            {
                two = null;
            }

            if (one == null || two == null)
            {
                return (one == two);
            }

            return Math.Round((double)one, 2) == Math.Round((double)two, 2);
        }

        /// <summary>
        /// Same rule for decimals, where midpoint rounding to even is exact: 2.345 rounds to 2.34
        /// and 2.355 rounds to 2.36.
        /// </summary>
        protected bool SafeCompare(decimal? one, decimal? two)
        {
            if (one == 0)
            {
                one = null;
            }
            if (two == 0)
            {
                two = null;
            }

            if (one == null || two == null)
            {
                return (one == two);
            }

            return Math.Round((decimal)one, 2) == Math.Round((decimal)two, 2);
        }

        /// <summary>
        /// Lookup items match on Oid alone, so two separate instances for the same record are
        /// equal.
        /// </summary>
        protected bool SafeCompare(LookupListItem one, LookupListItem two)
        {
            if (one == null && two == null)
            {
                return true;
            }
            if (one == null || two == null)
            {
                return false;
            }
            return one.Oid == two.Oid;
        }


        /// <summary>
        /// Null equals only null; unlike the numeric overloads, false is not folded into null here.
        /// </summary>
        protected bool SafeCompare(bool? one, bool? two)
        {
            if (one == null && two == null)
            {
                return true;
            }
            if (one == null || two == null)
            {
                return false;
            }

            return one == two;
        }

        /// <summary>
        /// Equal when both are the same reference (including both null) or both sets hold the same
        /// elements in any order.
        /// </summary>
        protected bool SafeCompare(ListItemSet one, ListItemSet two)
        {
            return one == two || (one != null && two != null && one.SetEquals(two));
        }

        

        /// <summary>
        /// Results at NoError, or at any unlisted level, are dropped, so an empty list means every
        /// rule passed.
        /// </summary>
        protected List<FieldValidationResult> CheckAllValidationRules(object value)
        {
            List<FieldValidationRule> rules = _field.GetValidationRules();
            List<FieldValidationResult> results = new List<FieldValidationResult>();

            FieldValidationResult result;
            foreach (var rule in rules)
            {
                result = rule.Validate(value);
                switch (result.ErrorLevel)
                {
                    case ValidationLevel.Error:
                    case ValidationLevel.Critical:
                    case ValidationLevel.Warn:
                    case ValidationLevel.Info:
                        results.Add(result);
                        break;
                }
            }
            return results;
        }

        #region LookupListItemAdapter

        public bool IsLookupListItem
        {
            get
            {
                return Field.FieldType == MetaFieldTypes.Lookup;
            }
        }

        public bool IsLookupListCollection
        {
            get
            {
                return Field.FieldType == MetaFieldTypes.LookupMulti;
            }
        }

        #endregion
    }
}
