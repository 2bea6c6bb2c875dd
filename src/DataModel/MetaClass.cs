/*
 * Describes and maintains metadata for tables and fields, together with the validation rules
 * attached to them. MetaFieldOptions is a settable bag of field properties. MetaTableWrap indexes
 * a MetaDefTable's fields by name in MetaFieldWrap objects, and through EnsureMetaFieldExists it
 * copies an options bag onto a new or existing MetaDefField and saves it. Each MetaFieldWrap keeps
 * its own list of field validation rules. The table wrapper holds at most one required-one-of rule
 * and one unique-field rule, and its validation queries return true when no rule is set.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Linq;

using HomeBase.ResourceFiles;

using DevExpress.Xpo;

using HomeBase.DataModel.Xpo;
using HomeBase.DataModel.MetaData;
using HomeBase.UI.Shell;
using DevExpress.XtraEditors;
using HomeBase.DataModel.FieldValidation;
using HomeBase.Utilities;

// Changes to this class will result in changes to datatypes across HB.
namespace HomeBase.DataModel
{
    public class MetaFieldOptions
    {
        private string fieldName;
        private string displayName;

        private bool allowInGrid;
        private bool gridVisibleByDefault;
        private int gridColIndex;
        private bool gridAllowIncSearch;
        private bool gridAllowFiltering;
        private FieldFilteringModels gridFilterModel;

        private bool allowInDetail;
        private bool detailReadOnly;
        private bool detailNoSticky;

        private MetaFieldTypes? forceType;
        private int? lookupTypeBelravelCode;

        private List<string> calculation = new List<string>();

        /// <summary>
        /// Options left unset keep C# defaults: grid and detail flags are false, the column index
        /// is 0 and Calculation is an empty list. The filter model starts as Contains, and no
        /// forced type or lookup code is set.
        /// </summary>
        public MetaFieldOptions(string fieldName, string displayName)
        {
            FieldName = fieldName;
            DisplayName = displayName;
            DetailReadOnly = false;
            DetailNoSticky = false;
            ForceType = null;
            LookupTypeBelravelCode = null;
            GridFilterModel = FieldFilteringModels.Contains;
        }

        public string FieldName
        {
            get { return fieldName; }
            set { fieldName = value; }
        }

        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }

        public bool AllowInGrid
        {
            get { return allowInGrid; }
            set { allowInGrid = value; }
        }

        public bool GridVisibleByDefault
        {
            get { return gridVisibleByDefault; }
            set { gridVisibleByDefault = value; }
        }

        public int GridColIndex
        {
            get { return gridColIndex; }
            set { gridColIndex = value; }
        }

        public bool GridAllowIncSearch
        {
            get { return gridAllowIncSearch; }
            set { gridAllowIncSearch = value; }
        }

        public bool GridAllowFiltering
        {
            get { return gridAllowFiltering; }
            set { gridAllowFiltering = value; }
        }

        public FieldFilteringModels GridFilterModel
        {
            get { return gridFilterModel; }
            set { gridFilterModel = value; }
        }

        public bool AllowInDetail
        {
            get { return allowInDetail; }
            set { allowInDetail = value; }
        }

        public bool DetailReadOnly
        {
            get { return detailReadOnly; }
            set { detailReadOnly = value; }
        }

        public bool DetailNoSticky
        {
            get { return detailNoSticky; }
            set { detailNoSticky = value; }
        }

        public MetaFieldTypes? ForceType
        {
            get { return forceType; }
            set { forceType = value; }
        }

        public int? LookupTypeBelravelCode
        {
            get { return lookupTypeBelravelCode; }
            set { lookupTypeBelravelCode = value; }
        }

        /// <summary>
        /// The list instance is handed out directly, so callers may add entries to it;
        /// EnsureMetaFieldExists joins the entries with "|".
        /// </summary>
        public List<string> Calculation
        {
            get { return calculation; }
            set { calculation = value; }
        }
    }

    public class MetaFieldWrap
    {
        #region members
        MetaDefField _field = null;
        // List of validation rules to run on this field when it's validated
        List<FieldValidationRule> fieldValidationRules = new List<FieldValidationRule>();
        #endregion

        /// <summary>
        /// Constructor to initialize the metaField Wrapper
        /// </summary>
        /// <param name="field">MetaDefField to wrap</param>
        public MetaFieldWrap(MetaDefField field)
        {
            _field = field;
        }

        /// <summary>
        /// Access to underlying MetaField object
        /// </summary>
        public MetaDefField Field
        {
            get { return _field; }
        }

        /// <summary>
        /// Adds the validation rule to the list of rules associated with this field
        /// </summary>
        /// <param name="validationRule">Rule to associate with this field</param>
        public void AddFieldValidationRule(FieldValidationRule validationRule)
        {
            this.fieldValidationRules.Add(validationRule);
        }

        /// <summary>
        /// Returns the list of field validation rules to run when this field is validated
        /// </summary>
        public List<FieldValidationRule> Validations
        {
            // Returns the live list rather than a copy, so changes made by callers affect the
            // rules run for this field.
            get { return this.fieldValidationRules; }
        }
    }

    public class MetaTableWrap
    {
        MetaDefTable _table = null;
        RequiredOneOfFieldRule _requiredOneOfFieldsRule = null;
        UniqueFieldRule _uniqueFieldRule = null;

        /// <summary>
        /// Keyed by FieldName with the default case-sensitive comparer, whereas HasFieldUniqueRule
        /// compares names ignoring case.
        /// </summary>
        Dictionary<string, MetaFieldWrap> _fieldByFieldName = new Dictionary<string, MetaFieldWrap>();

        internal MetaTableWrap(MetaDefTable table)
        {
            _table = table;
            foreach (MetaDefField curField in _table.MetaFields)
            {
                // Dictionary.Add throws ArgumentException if the table holds two fields with the
                // same name.
                _fieldByFieldName.Add(curField.FieldName, new MetaFieldWrap(curField));
            }
        }

        public MetaDefTable Table
        {
            get { return _table; }
        }

        public MetaFieldWrap[] Fields
        {
            get
            {
                // Builds a new array on each call, in the dictionary's enumeration order, which is
                // not guaranteed to match insertion order or GridColumnIndex.
                List<MetaFieldWrap> fields = new List<MetaFieldWrap>(_fieldByFieldName.Values);
                return fields.ToArray();
            }
        }

        public RequiredOneOfFieldRule RequiredOneOfFieldsRule
        {
            get { return _requiredOneOfFieldsRule; }
        }

        public UniqueFieldRule UniqueFieldRule
        {
            get { return _uniqueFieldRule; }
        }

        public MetaFieldWrap GetFieldByName(string fieldName)
        {
            MetaFieldWrap field;
            // A null fieldName makes TryGetValue throw ArgumentNullException instead of returning
            // null.
            if (!_fieldByFieldName.TryGetValue(fieldName, out field))
            {
                return null;
            }
            return field;
        }

        public MetaFieldWrap EnsureMetaFieldExists(MetaFieldOptions fieldOptions)
        {
            MetaFieldWrap curField = GetFieldByName(fieldOptions.FieldName);
            if (curField == null)
            {
                // A new field is saved once on the table's own session before its properties are
                // set, and saved again at the end.
                MetaDefField newField = new MetaDefField(this.Table.Session);
                newField.Save();

                curField = new MetaFieldWrap(newField);
            }

            // Every option is copied over, so the options bag fully overwrites an existing field's
            // properties.
            curField.Field.Table = _table;
            curField.Field.FieldName = fieldOptions.FieldName;
            curField.Field.DisplayName = fieldOptions.DisplayName;

            curField.Field.AllowInGrid = fieldOptions.AllowInGrid;
            curField.Field.GridVisibleByDefault = fieldOptions.GridVisibleByDefault;
            curField.Field.GridColumnIndex = fieldOptions.GridColIndex;
            curField.Field.GridAllowIncSearch = fieldOptions.GridAllowIncSearch;
            curField.Field.GridAllowFiltering = fieldOptions.GridAllowFiltering;
            curField.Field.GridFilterModel = fieldOptions.GridFilterModel;

            curField.Field.AllowInDetail = fieldOptions.AllowInDetail;
            curField.Field.DetailIsReadOnly = fieldOptions.DetailReadOnly;
            curField.Field.DetailDisableSticky = fieldOptions.DetailNoSticky;

            // A missing ForceType is written back into the caller's options as Unknown, so this
            // call changes the options object.
            if (!fieldOptions.ForceType.HasValue)
            {
                fieldOptions.ForceType = MetaFieldTypes.Unknown;
            }
            curField.Field.FieldType = fieldOptions.ForceType.Value;

            // Without a lookup code, the field's existing LookupType is left unchanged.
            if (fieldOptions.LookupTypeBelravelCode.HasValue)
            {
                curField.Field.LookupType = HomeBaseApp.Model.Lists.getListTypeByBelravelCode(fieldOptions.LookupTypeBelravelCode.Value);
            }

            curField.Field.Calculation = StringUtil.CreateStringFromList(fieldOptions.Calculation, "|");

            curField.Field.Save();

            // The indexer adds a newly created wrapper or replaces the existing entry under the
            // same name.
            _fieldByFieldName[curField.Field.FieldName] = curField;
            return curField;
        }

        /// <summary>
        /// Returns the required-one-of rule's result, or true when the table has no such rule.
        /// </summary>
        public bool ValidateMultiFieldRules(XPOUploadableBase objectToValidate)
        {
            if (RequiredOneOfFieldsRule != null)
            {
                return RequiredOneOfFieldsRule.Validate(objectToValidate);
            }
            return true;
        }

        public bool ValidateUniqueFieldRule(XPOUploadableBase objectToValidate)
        {
            if (UniqueFieldRule != null)
            {
                return UniqueFieldRule.Validate(objectToValidate);
            }
            return true;
        }

        /// <summary>
        /// Replaces any earlier rule, so a table has at most one required-one-of rule.
        /// </summary>
        public void AddMultiFieldValidation(List<string> requiredFields)
        {
            this._requiredOneOfFieldsRule = new RequiredOneOfFieldRule(requiredFields);
        }

        /// <summary>
        /// Replaces any earlier unique rule and subscribes the model's handler to the new rule's
        /// change event.
        /// </summary>
        public void AddUniqueFieldValidation(ValidationLevel errorLevel, string fieldName)
        {
            this._uniqueFieldRule = new UniqueFieldRule(errorLevel, this._table.TableName, fieldName);
            this._uniqueFieldRule.UniqueFieldChangedEvent += new Events.UniqueFieldChangedEventHandler(HomeBaseApp.Model.OnUniqueFieldChangedEvent);
        }

        /// <summary>
        /// The name comparison ignores case; the result is false when no unique rule is set.
        /// </summary>
        public bool HasFieldUniqueRule(string fieldName)
        {
            if (UniqueFieldRule != null)
            {
                return StringEval.IsEqualNoCase(UniqueFieldRule.FieldName, fieldName);
            }
            return false;
        }

        public bool IsFieldInRequiredList(string fieldName)
        {
            if (RequiredOneOfFieldsRule != null)
            {
                return this._requiredOneOfFieldsRule.IsFieldInRequiredList(fieldName);
            }
            return false;
        }
    }
}
