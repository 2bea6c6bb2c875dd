/*
 * Wraps one XPO member (XPMemberInfo) together with its configured MetaFieldWrap settings, and
 * passes most properties straight through to those settings. Only three values are derived, once,
 * in the constructor: a MetaFieldTypes value, a nullability flag and a maximum string size.
 * GridColumnName maps the field type to the name of the bound grid column, and FieldsInCalculation
 * splits the calculation text on "|". GetValue and SetValue read and write the member on a given
 * XPObject, so callers can work with any object by field description alone.
 */
using System;

using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;

using HomeBase.Utilities;
using HomeBase.DataModel.Xpo;

namespace HomeBase.DataModel.MetaData
{
    public class MetaField
    {
        /// <summary>
        /// Separator between field names in the Calculation setting; FieldsInCalculation splits on
        /// it.
        /// </summary>
        internal const String CalculatedFieldSeperator = "|";

        XPMemberInfo _memberInfo;
        MetaFieldWrap _fieldSettings;
        MetaFieldTypes _fieldType = MetaFieldTypes.String;
        bool _isNullable = false;

        /// <summary>
        /// Maximum string length, where 0 means unknown; StringMaxSize only exposes it for String
        /// and ISBN types.
        /// </summary>
        int _stringMax = 0;

        /// <summary>
        /// The field size is taken first from a PersistentAlias attribute. Its expression is looked
        /// up as a persistent member name on the owning class, and that member's MappingFieldSize
        /// is used. If the expression does not name such a member the lookup gives null, and the
        /// size stays 0 for the fallback further down.
        /// </summary>
        internal MetaField(XPMemberInfo anXpoMemberInfo, MetaFieldWrap fieldSettings)
        {
            _memberInfo = anXpoMemberInfo;
            _fieldSettings = fieldSettings;

            //because this is a calculated field, we need to get the size off the parent/base 
            //field
            foreach (Attribute attr in _memberInfo.Attributes)
            {
                if (attr is PersistentAliasAttribute)
                {
                    string expression = (attr as PersistentAliasAttribute).AliasExpression;
                    XPMemberInfo parentMember = _memberInfo.Owner.GetPersistentMember(expression);
                    if (parentMember != null)
                    {
                        _stringMax = parentMember.MappingFieldSize;
                    }
                }
            }
              

            _isNullable = false;
            
            // A configured type other than Unknown overrides the CLR type and marks the field not
            // nullable, even when the member is a string or a Nullable<T>. Otherwise the member's
            // CLR type picks the type, and only the string and Nullable<T> branches set nullable;
            // a plain bool, int, long, decimal, double or DateTime stays not nullable. A member
            // type that matches no branch keeps the initial String type.
            if (_fieldSettings.Field.FieldType != MetaFieldTypes.Unknown)
            {
                _fieldType = _fieldSettings.Field.FieldType;
                _isNullable = false;
            }
            else if (_memberInfo.MemberType == typeof(System.String) || _memberInfo.MemberType == typeof(String))
            {
                _fieldType = MetaFieldTypes.String;
                _isNullable = true;
            }

            else if (_memberInfo.MemberType == typeof(System.Boolean) || _memberInfo.MemberType == typeof(Boolean))
            {
                _fieldType = MetaFieldTypes.Boolean;
                //Nullable Booleans not currently supported
            }
            else if (_memberInfo.MemberType == typeof(System.Nullable<Boolean>) || _memberInfo.MemberType == typeof(Boolean?))
            {
                _fieldType = MetaFieldTypes.Boolean;
                _isNullable = true;
            }
            else if (_memberInfo.MemberType == typeof(System.Int32) || _memberInfo.MemberType == typeof(Int32))
            {
                _fieldType = MetaFieldTypes.Int32;
            }
            else if (_memberInfo.MemberType == typeof(System.Nullable<Int32>) || _memberInfo.MemberType == typeof(Int32?))
            {
                _fieldType = MetaFieldTypes.Int32;
                _isNullable = true;
            }
            else if (_memberInfo.MemberType == typeof(System.Int64))
            {
                _fieldType = MetaFieldTypes.Int64;
            }
            else if (_memberInfo.MemberType == typeof(System.Nullable<Int64>))
            {
                _fieldType = MetaFieldTypes.Int64;
                _isNullable = true;
            }
            else if (_memberInfo.MemberType == typeof(System.Decimal) || _memberInfo.MemberType == typeof(Decimal))
            {
                _fieldType = MetaFieldTypes.Decimal;
            }
            else if (_memberInfo.MemberType == typeof(System.Nullable<Decimal>) || _memberInfo.MemberType == typeof(Decimal?))
            {
                _fieldType = MetaFieldTypes.Decimal;
                _isNullable = true;
            }
            else if (_memberInfo.MemberType == typeof(System.Double) || _memberInfo.MemberType == typeof(Double))
            {
                _fieldType = MetaFieldTypes.Double;
            }
            else if (_memberInfo.MemberType == typeof(System.Nullable<Double>) || _memberInfo.MemberType == typeof(Double?))
            {
                _fieldType = MetaFieldTypes.Double;
                _isNullable = true;
            }
            else if (_memberInfo.MemberType == typeof(System.DateTime))
            {
                _fieldType = MetaFieldTypes.DateTime;
            }
            else if (_memberInfo.MemberType == typeof(System.Nullable<DateTime>))
            {
                _fieldType = MetaFieldTypes.DateTime;
                _isNullable = true;
            }
            else if (_memberInfo.MemberType == typeof(LookupListItem))
            {
                // A single lookup item maps to Lookup and a ListItemSet to LookupMulti;
                // GridColumnName binds both to the "Text" companion column.
                _fieldType = MetaFieldTypes.Lookup;
            }
            else if (_memberInfo.MemberType == typeof(ListItemSet))
            {
                _fieldType = MetaFieldTypes.LookupMulti;
            }
            else if (_memberInfo.MemberType == typeof(User))
            {
                _fieldType = MetaFieldTypes.User;
            }
            else if (_memberInfo.MemberType == typeof(Client))
            {
                _fieldType = MetaFieldTypes.Client;
            }
            else
            {
                //assume to be a reference
            }

            // Fallback size from the member's own mapping, used only when the alias gave nothing
            // and the type is textual. ISBN can only arrive here through the configured type.
            // Example: a configured ISBN field with no alias, on a member mapped to size 20, ends
            // with _stringMax 20.
            if (_stringMax == 0)
            {
                if (_fieldType == MetaFieldTypes.String || _fieldType == MetaFieldTypes.ISBN)
                {
                    _stringMax = _memberInfo.MappingFieldSize;
                }
            }

        }

        public bool DisableSticky
        {
            get { return _fieldSettings.Field.DetailDisableSticky; }
        }

        public string FieldName
        {
            get { return _memberInfo.Name; }
        }

        public string TableName
        {
            get { return _fieldSettings.Field.Table.TableName; }
        }

        /// <summary>
        /// Lookup fields and BelravelValidationStatus bind to a "Text" companion property, and Client
        /// and User bind to an "ID" property. For example, a Lookup field named Binding gives the
        /// column BindingText.
        /// </summary>
        public string GridColumnName
        {
            get
            {
                // Lookup types are tested before the BelravelValidationStatus name and Client/User
                // after it, so the first matching rule picks the suffix. A Client field named
                // Owner gives OwnerID, and any other field keeps its plain name.
                if (FieldType == MetaFieldTypes.Lookup || FieldType == MetaFieldTypes.LookupMulti)
                {
                    //do not need to alter eeither of these as these are identified as refs because they are uncommented in the references list
                    return String.Format("{0}Text", FieldName);
                }
                else if (StringEval.IsEqual(FieldName, "BelravelValidationStatus"))
                {
                    return String.Format("{0}Text", FieldName);
                }
                else if (FieldType == MetaFieldTypes.Client || FieldType == MetaFieldTypes.User)
                {
                    return String.Format("{0}ID", FieldName);
                }
                else
                    return FieldName;

            }
        }

        public string DisplayName
        {
            get { return _fieldSettings.Field.DisplayName; }
        }

        public int LookupTypeBelravelCode
        {
            get { return _fieldSettings.Field.LookupType.ListTypeBelravelCode.Value; }
        }


        public System.Collections.Generic.List<HomeBase.DataModel.FieldValidation.FieldValidationRule> GetValidationRules()
        {
            return _fieldSettings.Validations;
        }

        public MetaFieldTypes FieldType
        {
            get { return _fieldType; }
        }

        public bool IsNullable
        {
            get { return _isNullable; }
        }

        public int StringMaxSize
        {
            // MetaTable treats a size of 1000 or more as too large to group or sort on, and
            // FilterFieldAdapter applies this size as MaxLength only when it is above 0.
            get
            {
                //for things like memo fields. 
                if (_fieldType == MetaFieldTypes.String || _fieldType == MetaFieldTypes.ISBN)
                {
                    return _stringMax;
                }
                else
                    //all others have internal size defined, like Int32=4, etc.
                {
                    return 0;
                }
            }
        }

        #region Convenience Props for TiedClasses
        public bool AllowInGrid
        {
            get { return _fieldSettings.Field.AllowInGrid; }
        }

        public bool AllowInDetail
        {
            get { return _fieldSettings.Field.AllowInDetail; }
        }

        public bool VisibleInGrid
        {
            get { return _fieldSettings.Field.GridVisibleByDefault; }
        }

        public bool AllowIncrementalSearch
        {
            get { return _fieldSettings.Field.GridAllowIncSearch; }
        }

        public bool AllowFilteringBy
        {
            get { return _fieldSettings.Field.GridAllowFiltering; }
        }

        public FieldFilteringModels FilteringModel
        {
            get { return _fieldSettings.Field.GridFilterModel; }
        }

        public int GridColIndex
        {
            get { return _fieldSettings.Field.GridColumnIndex; }
        }

        public bool ReadOnlyInUI
        {
            // True when the settings mark the field read-only in the detail view, or when the XPO
            // member itself cannot be written.
            get { return _fieldSettings.Field.DetailIsReadOnly || _memberInfo.IsReadOnly; }
        }

        /// <summary>
        /// If true will parse FIELD_Calculations to get the names of the fields that
        /// impact this calculation
        /// </summary>
        public bool IsCalculatedField
        {
            get
            {
                return StringEval.HasValue(_fieldSettings.Field.Calculation);
            }
        }

        public string[] FieldsInCalculation
        {
            get
            {
                // Splits on "|" and drops empty pieces: "Price|Qty" gives Price and Qty, and
                // "Price||Qty|" gives the same two. A field that is not calculated gets an empty
                // array rather than null, so callers can loop without a null check.
                if (IsCalculatedField)
                    return _fieldSettings.Field.Calculation.Split(new string[] { CalculatedFieldSeperator }, StringSplitOptions.RemoveEmptyEntries);
                else
                    return new string[0];
            }
        }
        #endregion

        /// <summary>
        /// Allows updating the XPObject from an MetaField instance
        /// </summary>
        public void SetValue(XPObject instanceOfObject, object value)
        {
            // Writes through the XPO member info, so the member's own mapping decides how the
            // value is stored; no type conversion is done here.
            _memberInfo.SetValue(instanceOfObject, value);
        }

        /// <summary>
        /// Allows retrieving the value from an XPObject with a MetaField instane
        /// </summary>
        public object GetValue(XPObject instanceOfObject)
        {
            // Reads through the same member info; the value comes back as object and the caller
            // must cast it.
            return _memberInfo.GetValue(instanceOfObject);
        }
    }
}
