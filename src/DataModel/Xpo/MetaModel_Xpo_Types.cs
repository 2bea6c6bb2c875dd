/*
 * Declares a list of metadata types and a persisted table-description object that holds a name, a
 * display name and an owned collection of field descriptions. Its setters follow the same pattern:
 * skip equal values, write the field, and notify through OnChanged unless loading.
 */
using System;
using DevExpress.Xpo;

namespace HomeBase.DataModel.Xpo
{
    /// <summary>
    /// class to hold all of the transient XPO type info, which we don't need in c#
    /// </summary>
    public class MetaModel_Xpo_Types
    {
        public MetaModel_Xpo_Types()
        {
        }

        /// <summary>
        /// A static, mutable array that lists the two metadata types. Callers can read or replace
        /// it without creating an instance.
        /// </summary>
        public static Type[] typeList = new Type[] {
            typeof( MetaDefTable ),
            typeof( MetaDefField ) 
        };
    }

    [OptimisticLocking(true),
    Persistent("MetaDefTable")]
    public class MetaDefTable : XPOBase
    {
        public MetaDefTable() { }
        public MetaDefTable(Session s) : base(s) { }

        #region generated xpo field initialization
        [PersistentAlias("_tableName")]
        public string TableName
        {
            get { return _tableName; }
            set
            {
                // Strings are compared here with ==, which is an ordinal comparison, unlike the
                // StringEval comparison used by the lookup items.
                if (value == _tableName)
                    return;

                string oldValue = _tableName;
                _tableName = value;

                if (!IsLoading) { OnChanged(FIELD_TableName, oldValue, value); }
            }
        }

        [PersistentAlias("_displayName")]
        public string DisplayName
        {
            get { return _displayName; }
            set
            {
                if (value == _displayName)
                    return;

                string oldValue = _displayName;
                _displayName = value;

                if (!IsLoading) { OnChanged(FIELD_DisplayName, oldValue, value); }
            }
        }

        /// <summary>
        /// Aggregated means XPO treats these field descriptions as owned by the table, so deleting
        /// the table deletes them too.
        /// </summary>
        [Aggregated, Association("MetaDefTable-MetaDefField", typeof(MetaDefField))]
        public XPCollection<MetaDefField> MetaFields
        {
            get { return GetCollection<MetaDefField>(FIELD_Fields); }
        }
        #endregion
        #region Fields...
        /// <summary>
        /// This key is passed to GetCollection and must match the MetaFields property name.
        /// </summary>
        public const string FIELD_Fields = "MetaFields";
        public const string FIELD_TableName = "TableName";
        public const string FIELD_DisplayName = "DisplayName";

        /// <summary>
        /// Both name columns are limited to 80 characters.
        /// </summary>
        [Persistent("tableName"),
        Size(80)]
        private string _tableName;

        [Persistent("displayName"),
        Size(80)]
        private string _displayName;
        #endregion
    }
}
