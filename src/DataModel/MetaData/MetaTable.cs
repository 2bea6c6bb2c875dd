/*
 * Builds the field list of one persistent class by pairing each public XPO member with its
 * configured MetaFieldWrap; members without settings are left out. Fields can be found by exact
 * name, or by grid column name through a scan compared with IsEqualNoCase. GenerateGridColumns
 * produces hidden helper columns followed by one column per grid-allowed field, each carrying its
 * MetaField in Tag. The helper columns are Oid, This and, for the Want table only, "Client!".
 */
using System;
using System.Collections.Generic;

using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;
using DevExpress.XtraGrid.Columns;

using HomeBase.Utilities;
using HomeBase.DataModel;
using HomeBase.DataModel.Xpo;

namespace HomeBase.DataModel.MetaData
{
    public class MetaTable
    {
        private XPClassInfo _classInfo;
        MetaTableWrap _tableSettings;

        /// <summary>
        /// The list and the dictionary below hold the same MetaField objects: the list keeps member
        /// order for column generation, and the dictionary gives exact-name lookup.
        /// </summary>
        List<MetaField> _fields = new List<MetaField>();
        Dictionary<String, MetaField> _fieldsByFieldName = new Dictionary<string, MetaField>();

        internal MetaTable(XPClassInfo anXpoClassInfo, MetaTableWrap tableSettings)
        {
            _classInfo = anXpoClassInfo;
            _tableSettings = tableSettings;


            // Only public members that have settings become fields; Dictionary.Add throws if two
            // fields share a name.
            foreach (XPMemberInfo mi in _classInfo.Members)
            {
                if (!mi.IsPublic)
                    continue;

                MetaFieldWrap fieldSettings = TableSettings.GetFieldByName(mi.Name);

                if (fieldSettings != null)
                {
                    MetaField mf = new MetaField(mi, fieldSettings);
                    _fields.Add(mf);
                    _fieldsByFieldName.Add(mf.FieldName, mf);
                }
            }
        }


        public string DisplayName
        {
            get { return TableSettings.Table.DisplayName; }
        }

        public List<MetaField> Fields
        {
            get { return _fields; }
        }

        public MetaTableWrap TableSettings
        {
            get { return _tableSettings; }
        }

        /// <summary>
        /// Exact-match lookup with the dictionary's default ordinal comparer; returns null for an
        /// unknown name and throws ArgumentNullException for a null one.
        /// </summary>
        public MetaField GetFieldByFieldName(String fieldName)
        {
            MetaField foundField;
            _fieldsByFieldName.TryGetValue(fieldName, out foundField);
            return foundField;
        }

        /// <summary>
        /// Linear scan over GridColumnName, so a Lookup field named Binding is found by
        /// "BindingText" and a Client field named Owner by "OwnerID". The first match in member
        /// order wins, and the result is null when nothing matches.
        /// </summary>
        public MetaField GetFieldByGridColumnName(String gridColName)
        {
            foreach (MetaField mf in _fields)
            {
                if (mf.GridColumnName.IsEqualNoCase(gridColName))
                    return mf;
            }
            return null;
        }

        /// <summary>
        /// Returns an empty string, not null, for an unknown field, so the result can go straight
        /// into a mask or format property.
        /// </summary>
        public string GetFieldMaskByFieldName(string fieldName)
        {
            MetaField field = GetFieldByFieldName(fieldName);

            if (field != null)
                return MaskUtil.GetMaskForMetaFieldType(field.FieldType);
            else
                return string.Empty;
        }
        /// <summary>
        /// Generates list of GridColumn objects to be used with a GridControl
        /// </summary>
        public List<GridColumn> GenerateGridColumns()
        {
            // Column order is Oid, This, "Client!" (Want table only), then one column per
            // grid-allowed field in member order. The helper columns are hidden and kept out of
            // the customization form, so users cannot bring them up.
            List<GridColumn> columns = new List<GridColumn>();

            //have to add OID since not available in mapping...bring to top of col collection
            GridColumn column = new GridColumn();
            // Oid stays filterable and incrementally searchable while it is hidden, read-only and
            // unsortable.
            column.Caption = "OID";
            column.FieldName = "Oid";
            column.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.Value;
            column.Name = "colOid";
            column.OptionsColumn.AllowEdit = false;
            column.OptionsColumn.AllowFocus = false;
            column.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            column.OptionsColumn.AllowIncrementalSearch = true;
            column.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            column.OptionsColumn.AllowMove = false;
            column.OptionsColumn.AllowSize = false;
            column.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            column.OptionsColumn.ReadOnly = true;
            column.OptionsColumn.ShowCaption = true;
            column.OptionsColumn.ShowInCustomizationForm = false;
            column.OptionsFilter.AllowAutoFilter = true;
            column.OptionsFilter.AllowFilter = true;
            column.OptionsFilter.ImmediateUpdateAutoFilter = true;
            column.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            column.UnboundType = DevExpress.Data.UnboundColumnType.Bound;
            column.Visible = false;
            columns.Add(column);

            //have to add This for use by filterring system within NavTableControl
            column = new GridColumn();
            // This has filtering, sorting and incremental search all turned off; it is only a
            // hidden bound column.
            column.Caption = "This";
            column.FieldName = "This";
            column.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.Value;
            column.Name = "colThis";
            column.OptionsColumn.AllowEdit = false;
            column.OptionsColumn.AllowFocus = false;
            column.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            column.OptionsColumn.AllowIncrementalSearch = false;
            column.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            column.OptionsColumn.AllowMove = false;
            column.OptionsColumn.AllowSize = false;
            column.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            column.OptionsColumn.ReadOnly = true;
            column.OptionsColumn.ShowCaption = false;
            column.OptionsColumn.ShowInCustomizationForm = false;
            column.OptionsFilter.AllowAutoFilter = false;
            column.OptionsFilter.AllowFilter = false;
            column.OptionsFilter.ImmediateUpdateAutoFilter = false;
            column.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            column.UnboundType = DevExpress.Data.UnboundColumnType.Bound;
            column.Visible = false;
            columns.Add(column); //have to check for tables where this does not apply

            //for want table we need a Client name, for filtering system...client is not property of Want class
            if (TableSettings.Table.TableName.IsEqualNoCase("Want"))
            {
                column = new GridColumn();
                column.Caption = "Client";
                // The field name is handed to the grid exactly as written here, trailing "!"
                // included.
                column.FieldName = "Client!";
                column.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.Value;
                column.Name = "colClient";
                column.OptionsColumn.AllowEdit = false;
                column.OptionsColumn.AllowFocus = false;
                column.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
                column.OptionsColumn.AllowIncrementalSearch = false;
                column.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                column.OptionsColumn.AllowMove = false;
                column.OptionsColumn.AllowSize = false;
                column.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
                column.OptionsColumn.ReadOnly = true;
                column.OptionsColumn.ShowCaption = false;
                column.OptionsColumn.ShowInCustomizationForm = false;
                column.OptionsFilter.AllowAutoFilter = true;
                column.OptionsFilter.AllowFilter = true;
                column.OptionsFilter.ImmediateUpdateAutoFilter = true;
                column.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
                column.UnboundType = DevExpress.Data.UnboundColumnType.Bound;
                column.Visible = false; //filter sys needs us to add because client not part of want class
                columns.Add(column);
            }
            

            foreach (MetaField mf in Fields)
            {
                // Fields with AllowInGrid false get no column at all, not even a hidden one.
                if (mf.AllowInGrid)
                {
                    column = new GridColumn();
                    column.Caption = mf.DisplayName;
                    column.FieldName = mf.GridColumnName;
                    // Enum, User and Client columns filter, and further down sort, by displayed
                    // text; every other type uses the raw value.
                    column.FilterMode = 
                        (mf.FieldType == MetaFieldTypes.Enum || mf.FieldType == MetaFieldTypes.User || mf.FieldType == MetaFieldTypes.Client )
                        ? DevExpress.XtraGrid.ColumnFilterMode.DisplayText : DevExpress.XtraGrid.ColumnFilterMode.Value;

                    column.Name = "col" + mf.FieldName;
                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.AllowFocus = true;
                    //grouping of fields doesn;t work correctly and we have a filter control unless i hard code these 
                    column.OptionsColumn.AllowGroup =
                        (mf.StringMaxSize >= 1000 || mf.FieldType == MetaFieldTypes.LookupMulti) 
                        ? DevExpress.Utils.DefaultBoolean.False :
                        DevExpress.Utils.DefaultBoolean.True;
                    column.OptionsColumn.AllowIncrementalSearch = mf.AllowIncrementalSearch;
                    column.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.Default;
                    column.OptionsColumn.AllowMove = true;
                    column.OptionsColumn.AllowSize = true;
                    column.OptionsColumn.AllowSort =
                        (mf.StringMaxSize >= 1000 || mf.FieldType == MetaFieldTypes.LookupMulti)
                        ? DevExpress.Utils.DefaultBoolean.False :
                        DevExpress.Utils.DefaultBoolean.True;
                    column.OptionsColumn.ReadOnly = mf.ReadOnlyInUI;
                    column.OptionsColumn.ShowCaption = true;
                    column.OptionsColumn.ShowInCustomizationForm = true;
                    column.OptionsFilter.AllowAutoFilter = mf.AllowFilteringBy;
                    column.OptionsFilter.AllowFilter = mf.AllowFilteringBy;
                    column.OptionsFilter.ImmediateUpdateAutoFilter = true;
                    // The Numeric format type is set for every field; the format string comes from
                    // MaskUtil by field type, as in GetFieldMaskByFieldName.
                    column.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                    column.DisplayFormat.FormatString = MaskUtil.GetMaskForMetaFieldType(mf.FieldType);
                    column.SortMode = 
                        (mf.FieldType == MetaFieldTypes.Enum || mf.FieldType == MetaFieldTypes.User || mf.FieldType == MetaFieldTypes.Client) 
                        ? DevExpress.XtraGrid.ColumnSortMode.DisplayText : DevExpress.XtraGrid.ColumnSortMode.Value;
                    column.UnboundType = DevExpress.Data.UnboundColumnType.Bound;
                    column.Visible = mf.VisibleInGrid;
                    // Hidden columns get VisibleIndex -1. Visible ones use the configured index,
                    // which sets their order on screen rather than their position in this list.
                    column.VisibleIndex = mf.VisibleInGrid ? mf.GridColIndex : -1;
                    // The default minimum width is 40, raised to 80 for String and ISBN columns.
                    column.MinWidth = 40;
                    if (mf.FieldType == MetaFieldTypes.String || mf.FieldType == MetaFieldTypes.ISBN)
                        column.MinWidth = 80;
                    // The MetaField is stored in Tag so that code holding only the column can get
                    // back to the field's settings.
                    column.Tag = mf;
                    columns.Add(column);
                }
            }

            return columns;
        }


    }
}
