/*
 * Describes one column of a table-level metadata record as an XPO persistent object, mapped to the
 * MetaDefField table with optimistic locking. Each private field carries its column name and
 * width. Each public property wraps one field with the same setter: return if the new value equals
 * the stored one, store it, then report old and new values through OnChanged unless the object is
 * loading. The Table reference ties the row to its owning MetaDefTable through the
 * "MetaDefTable-MetaDefField" association, whose other end is that table's Fields collection.
 */
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.Metadata;

using HomeBase.Utilities;

namespace HomeBase.DataModel.Xpo
{
	[Persistent("MetaDefField")]
	[OptimisticLocking(true)]
	public class MetaDefField : XPOBase
	{
		#region FIELD NAMES
		/// <summary>
		/// These constants are the property names passed to OnChanged. Each must match its
		/// property's name exactly, or change notifications will name a member that does not exist.
		/// </summary>
		public const string FIELD_Table = "Table";
		public const string FIELD_FieldName = "FieldName";
		public const string FIELD_DisplayName = "DisplayName";
		public const string FIELD_AllowInGrid = "AllowInGrid";
		public const string FIELD_GridVisibleByDefault = "GridVisibleByDefault";
		public const string FIELD_GridColumnIndex = "GridColumnIndex";
		public const string FIELD_GridAllowIncSearch = "GridAllowIncSearch";
		public const string FIELD_GridAllowFiltering = "GridAllowFiltering";
		public const string FIELD_GridFilterModel = "GridFilterModel";
		public const string FIELD_AllowInDetail = "AllowInDetail";
		public const string FIELD_DetailIsReadOnly = "DetailIsReadOnly";
		public const string FIELD_DetailDisableSticky = "DetailDisableSticky";
		public const string FIELD_FieldType = "FieldType";
		public const string FIELD_LookupType = "LookupType";
		public const string FIELD_Calculation = "Calculation";
		#endregion

		#region Fields
		/// <summary>
		/// This is the reference end of the association. Its name string must match the one on
		/// MetaDefTable._fields so XPO pairs the two ends and stores the owning table's key in the
		/// "table" column.
		/// </summary>
		[Persistent("table"),
		Association("MetaDefTable-MetaDefField")]
		private MetaDefTable _table;

		/// <summary>
		/// Size(80) is the column width XPO uses when it creates or checks the schema.
		/// </summary>
		[Persistent("fieldName"),
		Size(80)]
		private string _fieldName;

		[Persistent("displayName"),
		Size(80)]
		private string _displayName;

		[Persistent("allowInGrid")]
		private bool _allowInGrid;

		[Persistent("gridVisibleByDefault")]
		private bool _gridVisibleByDefault;

		/// <summary>
		/// A plain int with no range check. Zero is both the default for a new object and a value a
		/// caller may assign.
		/// </summary>
		[Persistent("gridColumnIndex")]
		private int _gridColumnIndex;

		[Persistent("gridAllowIncSearch")]
		private bool _gridAllowIncSearch;

		[Persistent("gridAllowFiltering")]
		private bool _gridAllowFiltering;

		[Persistent("gridFilterModel")]
		private FieldFilteringModels _gridFilterModel;

		[Persistent("allowInDetail")]
		private bool _allowInDetail;

		[Persistent("detailIsReadOnly")]
		private bool _detailIsReadOnly;

		[Persistent("detailDisableSticky")]
		private bool _detailDisableSticky;

		[Persistent("fieldType")]
		private MetaFieldTypes _fieldType;

		[Persistent("lookupType")]
		private LookupListType _lookupType;

		[Persistent("calculation")]
		private string _calculation;

		#endregion

		/// <summary>
		/// Passes no session to XPOBase, so whatever session handling applies is decided there.
		/// </summary>
		public MetaDefField()
			: base()
		{
			// default constructor
		}

		public MetaDefField(Session s)
			: base(s)
		{
			// constructor used by XPO
		}

		/// <summary>
		/// PersistentAlias lets criteria and sorting that name Table resolve to the persisted
		/// _table member.
		/// </summary>
		[PersistentAlias("_table")]
		public MetaDefTable Table
		{
			get { return _table; }
			set
			{
				// Reference comparison. Assigning the same MetaDefTable instance records no change
				// and leaves the object unmodified.
				if (value == _table)
					return;

				// The old value is captured before the overwrite so OnChanged can report both
				// sides of the change.
				MetaDefTable old = _table;
				_table = value;
				// IsLoading is true while XPO fills the object from the database. Skipping
				// OnChanged then keeps a freshly loaded object from looking modified.
				if (!IsLoading)
					OnChanged(FIELD_Table, old, value);
			}
		}

		[PersistentAlias("_fieldName")]
		public string FieldName
		{
			get { return _fieldName; }
			set
			{
				// Strings are compared through StringEval.IsEqual rather than ==, so what counts
				// as "unchanged" for text follows that helper.
				if (StringEval.IsEqual(value, _fieldName))
					return;

				string old = _fieldName;
				_fieldName = value;
				if (!IsLoading)
					OnChanged(FIELD_FieldName, old, value);
			}
		}

		[PersistentAlias("_displayName")]
		public string DisplayName
		{
			get { return _displayName; }
			set
			{
				if (StringEval.IsEqual(value, _displayName))
					return;

				string old = _displayName;
				_displayName = value;
				if (!IsLoading)
					OnChanged(FIELD_DisplayName, old, value);
			}
		}

		[PersistentAlias("_allowInGrid")]
		public bool AllowInGrid
		{
			get { return _allowInGrid; }
			set
			{
				if (value == _allowInGrid)
					return;

				bool old = _allowInGrid;
				_allowInGrid = value;
				if (!IsLoading)
					OnChanged(FIELD_AllowInGrid, old, value);
			}
		}

		[PersistentAlias("_gridVisibleByDefault")]
		public bool GridVisibleByDefault
		{
			get { return _gridVisibleByDefault; }
			set
			{
				if (value == _gridVisibleByDefault)
					return;

				bool old = _gridVisibleByDefault;
				_gridVisibleByDefault = value;
				if (!IsLoading)
					OnChanged(FIELD_GridVisibleByDefault, old, value);
			}
		}

		[PersistentAlias("_gridColumnIndex")]
		public int GridColumnIndex
		{
			get { return _gridColumnIndex; }
			set
			{
				// Example: with GridColumnIndex at 3, assigning 3 returns here. Assigning 5 stores
				// 5 and calls OnChanged("GridColumnIndex", 3, 5) unless the object is loading.
				if (value == _gridColumnIndex)
					return;

				int old = _gridColumnIndex;
				_gridColumnIndex = value;
				if (!IsLoading)
					OnChanged(FIELD_GridColumnIndex, old, value);
			}
		}

		[PersistentAlias("_gridAllowIncSearch")]
		public bool GridAllowIncSearch
		{
			get { return _gridAllowIncSearch; }
			set
			{
				if (value == _gridAllowIncSearch)
					return;

				bool old = _gridAllowIncSearch;
				_gridAllowIncSearch = value;
				if (!IsLoading)
					OnChanged(FIELD_GridAllowIncSearch, old, value);
			}
		}

		[PersistentAlias("_gridAllowFiltering")]
		public bool GridAllowFiltering
		{
			get { return _gridAllowFiltering; }
			set
			{
				if (value == _gridAllowFiltering)
					return;

				bool old = _gridAllowFiltering;
				_gridAllowFiltering = value;
				if (!IsLoading)
					OnChanged(FIELD_GridAllowFiltering, old, value);
			}
		}

		[PersistentAlias("_gridFilterModel")]
		public FieldFilteringModels GridFilterModel
		{
			get { return _gridFilterModel; }
			set
			{
				if (value == _gridFilterModel)
					return;

				FieldFilteringModels old = _gridFilterModel;
				_gridFilterModel = value;
				if (!IsLoading)
					OnChanged(FIELD_GridFilterModel, old, value);
			}
		}

		[PersistentAlias("_allowInDetail")]
		public bool AllowInDetail
		{
			get { return _allowInDetail; }
			set
			{
				if (value == _allowInDetail)
					return;

				bool old = _allowInDetail;
				_allowInDetail = value;
				if (!IsLoading)
					OnChanged(FIELD_AllowInDetail, old, value);
			}
		}

		[PersistentAlias("_detailIsReadOnly")]
		public bool DetailIsReadOnly
		{
			get { return _detailIsReadOnly; }
			set
			{
				if (value == _detailIsReadOnly)
					return;

				bool old = _detailIsReadOnly;
				_detailIsReadOnly = value;
				if (!IsLoading)
					OnChanged(FIELD_DetailIsReadOnly, old, value);
			}
		}

		[PersistentAlias("_detailDisableSticky")]
		public bool DetailDisableSticky
		{
			get { return _detailDisableSticky; }
			set
			{
				if (value == _detailDisableSticky)
					return;

				bool old = _detailDisableSticky;
				_detailDisableSticky = value;
				if (!IsLoading)
					OnChanged(FIELD_DetailDisableSticky, old, value);
			}
		}

		[PersistentAlias("_fieldType")]
		public MetaFieldTypes FieldType
		{
			get { return _fieldType; }
			set
			{
				if (value == _fieldType)
					return;

				MetaFieldTypes old = _fieldType;
				_fieldType = value;
				if (!IsLoading)
					OnChanged(FIELD_FieldType, old, value);
			}
		}

		[PersistentAlias("_lookupType")]
		public LookupListType LookupType
		{
			get { return _lookupType; }
			set
			{
				// Unlike the other setters, LookupType compares through the inherited IsSame
				// helper instead of ==, so equality for this property follows that helper.
				if (IsSame(value, _lookupType))
					return;

				LookupListType old = _lookupType;
				_lookupType = value;
				if (!IsLoading)
					OnChanged(FIELD_LookupType, old, value);
			}
		}

		[PersistentAlias("_calculation")]
		[Size(200)]
		public string Calculation
		{
			get { return _calculation; }
			set
			{
				// As with the other text properties, an assignment that StringEval.IsEqual judges
				// equal leaves the object unmodified.
				if (StringEval.IsEqual(value, _calculation))
					return;

				string old = _calculation;
				_calculation = value;
				if (!IsLoading)
					OnChanged(FIELD_Calculation, old, value);
			}
		}
	}
}
