/*
 * Holds the metadata for one table: its name, key column, display labels, a set of boolean flags,
 * lookup settings, detail-panel texts and grid visibility. XPO persists it to the MetaDefTable
 * table. Form points up to a MetaDefForm through "MetaDefForm-MetaDefTable", and Fields exposes
 * the MetaDefField rows whose Table references this object. Every scalar setter returns on an
 * unchanged value (StringEval.IsEqual for text, == otherwise), stores the new value and calls
 * OnChanged with old and new values unless loading.
 */
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.Metadata;

using HomeBase.Utilities;

namespace HomeBase.DataModel.Xpo
{
	/// <summary>
	/// No OptimisticLocking attribute is declared on this class, while MetaDefField,
	/// SessionStatistics, Setting and User each declare OptimisticLocking(true). What applies here
	/// follows XPOBase and XPO's defaults.
	/// </summary>
	[Persistent("MetaDefTable")]
	public class MetaDefTable : XPOBase
	{
		#region FIELD NAMES
		/// <summary>
		/// Each constant is passed to OnChanged by the matching setter, so its text must equal the
		/// property name, spelling included. For example, FIELD_DispalyivonPlural matches the
		/// DispalyivonPlural property.
		/// </summary>
		public const string FIELD_Form = "Form";
		public const string FIELD_TableName = "TableName";
		public const string FIELD_VarcharKeyField = "VarcharKeyField";
		public const string FIELD_DisplayivonName = "DisplayivonName";
		public const string FIELD_DispalyivonPlural = "DispalyivonPlural";
		public const string FIELD_IvonName = "IvonName";
		public const string FIELD_IvonPlural = "IvonPlural";
		public const string FIELD_FlagAttic = "FlagAttic";
		public const string FIELD_FlagBasement = "FlagBasement";
		public const string FIELD_FlagChimney = "FlagChimney";
		public const string FIELD_FlagCooling = "FlagCooling";
		public const string FIELD_FlagFireplace = "FlagFireplace";
		public const string FIELD_FlagHeat = "FlagHeat";
		public const string FIELD_FlagLake = "FlagLake";
		public const string FIELD_FlagMainHouse = "FlagMainHouse";
		public const string FIELD_FlagOutBuilding = "FlagOutBuilding";
		public const string FIELD_FlagPool = "FlagPool";
		public const string FIELD_FlagSewer = "FlagSewer";
		public const string FIELD_IsLookup = "IsLookup";
		public const string FIELD_IsPartOfStructure = "IsPartOfStructure";
		public const string FIELD_LookupList = "LookupList";
		public const string FIELD_LookupKeyField = "LookupKeyField";
		public const string FIELD_LookupValueField = "LookupValueField";
		public const string FIELD_DetailInstancePanelDescription = "DetailInstancePanelDescription";
		public const string FIELD_DetailDefaultPanelDescription = "DetailDefaultPanelDescription";
		public const string FIELD_DetailAssociatedPanelDescription = "DetailAssociatedPanelDescription";
		public const string FIELD_DetailFooterText = "DetailFooterText";
		/// <summary>
		/// GridVisibleByDefault exists both here and on MetaDefField. Each is its own column and
		/// setter, and nothing in these classes links the two.
		/// </summary>
		public const string FIELD_GridVisibleByDefault = "GridVisibleByDefault";
		/// <summary>
		/// Fields has no setter, so nothing here passes this constant to OnChanged.
		/// </summary>
		public const string FIELD_Fields = "Fields";
		#endregion

		#region Fields

		/// <summary>
		/// The reference end of the "MetaDefForm-MetaDefTable" association. The owning form's key
		/// is stored in the "form" column.
		/// </summary>
		[Persistent("form"),
		Association("MetaDefForm-MetaDefTable")]
		private MetaDefForm _form;

		[Persistent("tableName"),
		Size(80)]
		private string _tableName;

		/// <summary>
		/// Width 50, narrower than the 80-character name columns around it.
		/// </summary>
		[Persistent("varcharKeyField"),
		Size(50)]
		private string _varcharKeyField;

		/// <summary>
		/// The column spellings "displayivonName" and "dispalyivonPlural" are the persisted names.
		/// Changing them changes the database column XPO maps to.
		/// </summary>
		[Persistent("displayivonName"),
		Size(80)]
		private string _displayivonName;

		[Persistent("dispalyivonPlural"),
		Size(80)]
		private string _dispalyivonPlural;

		[Persistent("ivonName"),
		Size(80)]
		private string _ivonName;

		[Persistent("ivonPlural"),
		Size(80)]
		private string _ivonPlural;

		/// <summary>
		/// Each flag is an independent boolean column, false for a new object. Nothing in this
		/// class ties one flag to another.
		/// </summary>
		[Persistent("flagAttic")]
		private bool _flagAttic;

		[Persistent("flagBasement")]
		private bool _flagBasement;

		[Persistent("flagChimney")]
		private bool _flagChimney;

		[Persistent("flagCooling")]
		private bool _flagCooling;

		[Persistent("flagFireplace")]
		private bool _flagFireplace;

		[Persistent("flagHeat")]
		private bool _flagHeat;

		[Persistent("flagLake")]
		private bool _flagLake;

		[Persistent("flagMainHouse")]
		private bool _flagMainHouse;

		[Persistent("flagOutBuilding")]
		private bool _flagOutBuilding;

		[Persistent("flagPool")]
		private bool _flagPool;

		[Persistent("flagSewer")]
		private bool _flagSewer;

		/// <summary>
		/// IsLookup and the three lookup strings below are stored side by side. This class does not
		/// check that they are filled in together.
		/// </summary>
		[Persistent("isLookup")]
		private bool _isLookup;

		[Persistent("isPartOfStructure")]
		private bool _isPartOfStructure;

		[Persistent("lookupList"),
		Size(80)]
		private string _lookupList;

		[Persistent("lookupKeyField"),
		Size(80)]
		private string _lookupKeyField;

		[Persistent("lookupValueField"),
		Size(80)]
		private string _lookupValueField;

		/// <summary>
		/// The three panel descriptions and the footer text share a column width of 255 characters.
		/// </summary>
		[Persistent("detailInstancePanelDescription"),
		Size(255)]
		private string _detailInstancePanelDescription;

		[Persistent("detailDefaultPanelDescription"),
		Size(255)]
		private string _detailDefaultPanelDescription;

		[Persistent("detailAssociatedPanelDescription"),
		Size(255)]
		private string _detailAssociatedPanelDescription;

		[Persistent("detailFooterText"),
		Size(255)]
		private string _detailFooterText;

		[Persistent("gridVisibleByDefault")]
		private bool _gridVisibleByDefault;

		/// <summary>
		/// The collection end of the association, named the same as MetaDefField._table's. XPO
		/// fills it with the MetaDefField rows whose table column holds this object's key.
		/// </summary>
		[Persistent("fields"),
		Association("MetaDefTable-MetaDefField", typeof(MetaDefField))]
		private XPCollection<MetaDefField> _fields;
		#endregion

		/// <summary>
		/// Passes no session to XPOBase. The Session overload below binds the object to a given
		/// session.
		/// </summary>
		public MetaDefTable()
			: base()
		{
			// default constructor
		}

		public MetaDefTable(Session s)
			: base(s)
		{
			// constructor used by XPO
		}

		/// <summary>
		/// Criteria naming Form resolve to the _form member through PersistentAlias.
		/// </summary>
		[PersistentAlias("_form")]
		public MetaDefForm Form
		{
			get { return _form; }
			set
			{
				// Reference equality: assigning the same MetaDefForm instance again records
				// nothing.
				if (value == _form)
					return;

				MetaDefForm old = _form;
				_form = value;
				// Skipping OnChanged while IsLoading keeps values read from the database from
				// marking the object as changed.
				if (!IsLoading)
					OnChanged(FIELD_Form, old, value);
			}
		}

		[PersistentAlias("_tableName")]
		public string TableName
		{
			get { return _tableName; }
			set
			{
				// Every string property here compares through StringEval.IsEqual, so "unchanged"
				// text follows that helper's rules.
				if (StringEval.IsEqual(value, _tableName))
					return;

				string old = _tableName;
				_tableName = value;
				if (!IsLoading)
					OnChanged(FIELD_TableName, old, value);
			}
		}

		[PersistentAlias("_varcharKeyField")]
		public string VarcharKeyField
		{
			get { return _varcharKeyField; }
			set
			{
				if (StringEval.IsEqual(value, _varcharKeyField))
					return;

				string old = _varcharKeyField;
				_varcharKeyField = value;
				if (!IsLoading)
					OnChanged(FIELD_VarcharKeyField, old, value);
			}
		}

		[PersistentAlias("_displayivonName")]
		public string DisplayivonName
		{
			get { return _displayivonName; }
			set
			{
				if (StringEval.IsEqual(value, _displayivonName))
					return;

				string old = _displayivonName;
				_displayivonName = value;
				if (!IsLoading)
					OnChanged(FIELD_DisplayivonName, old, value);
			}
		}

		[PersistentAlias("_dispalyivonPlural")]
		public string DispalyivonPlural
		{
			get { return _dispalyivonPlural; }
			set
			{
				if (StringEval.IsEqual(value, _dispalyivonPlural))
					return;

				string old = _dispalyivonPlural;
				_dispalyivonPlural = value;
				// The constant passed here is spelled like the property, "DispalyivonPlural", not
				// like its Displayivon sibling.
				if (!IsLoading)
					OnChanged(FIELD_DispalyivonPlural, old, value);
			}
		}

		[PersistentAlias("_ivonName")]
		public string IvonName
		{
			get { return _ivonName; }
			set
			{
				if (StringEval.IsEqual(value, _ivonName))
					return;

				string old = _ivonName;
				_ivonName = value;
				if (!IsLoading)
					OnChanged(FIELD_IvonName, old, value);
			}
		}

		[PersistentAlias("_ivonPlural")]
		public string IvonPlural
		{
			get { return _ivonPlural; }
			set
			{
				if (StringEval.IsEqual(value, _ivonPlural))
					return;

				string old = _ivonPlural;
				_ivonPlural = value;
				if (!IsLoading)
					OnChanged(FIELD_IvonPlural, old, value);
			}
		}

		[PersistentAlias("_flagAttic")]
		public bool FlagAttic
		{
			get { return _flagAttic; }
			set
			{
				// Example: FlagAttic is false and true is assigned. The guard passes, old keeps
				// false, the field becomes true, and OnChanged("FlagAttic", false, true) runs
				// unless loading. Assigning true again returns here.
				if (value == _flagAttic)
					return;

				bool old = _flagAttic;
				_flagAttic = value;
				if (!IsLoading)
					OnChanged(FIELD_FlagAttic, old, value);
			}
		}

		[PersistentAlias("_flagBasement")]
		public bool FlagBasement
		{
			get { return _flagBasement; }
			set
			{
				if (value == _flagBasement)
					return;

				bool old = _flagBasement;
				_flagBasement = value;
				if (!IsLoading)
					OnChanged(FIELD_FlagBasement, old, value);
			}
		}

		[PersistentAlias("_flagChimney")]
		public bool FlagChimney
		{
			get { return _flagChimney; }
			set
			{
				if (value == _flagChimney)
					return;

				bool old = _flagChimney;
				_flagChimney = value;
				if (!IsLoading)
					OnChanged(FIELD_FlagChimney, old, value);
			}
		}

		[PersistentAlias("_flagCooling")]
		public bool FlagCooling
		{
			get { return _flagCooling; }
			set
			{
				if (value == _flagCooling)
					return;

				bool old = _flagCooling;
				_flagCooling = value;
				if (!IsLoading)
					OnChanged(FIELD_FlagCooling, old, value);
			}
		}

		[PersistentAlias("_flagFireplace")]
		public bool FlagFireplace
		{
			get { return _flagFireplace; }
			set
			{
				if (value == _flagFireplace)
					return;

				bool old = _flagFireplace;
				_flagFireplace = value;
				if (!IsLoading)
					OnChanged(FIELD_FlagFireplace, old, value);
			}
		}

		[PersistentAlias("_flagHeat")]
		public bool FlagHeat
		{
			get { return _flagHeat; }
			set
			{
				if (value == _flagHeat)
					return;

				bool old = _flagHeat;
				_flagHeat = value;
				if (!IsLoading)
					OnChanged(FIELD_FlagHeat, old, value);
			}
		}

		[PersistentAlias("_flagLake")]
		public bool FlagLake
		{
			get { return _flagLake; }
			set
			{
				if (value == _flagLake)
					return;

				bool old = _flagLake;
				_flagLake = value;
				if (!IsLoading)
					OnChanged(FIELD_FlagLake, old, value);
			}
		}

		[PersistentAlias("_flagMainHouse")]
		public bool FlagMainHouse
		{
			get { return _flagMainHouse; }
			set
			{
				if (value == _flagMainHouse)
					return;

				bool old = _flagMainHouse;
				_flagMainHouse = value;
				if (!IsLoading)
					OnChanged(FIELD_FlagMainHouse, old, value);
			}
		}

		[PersistentAlias("_flagOutBuilding")]
		public bool FlagOutBuilding
		{
			get { return _flagOutBuilding; }
			set
			{
				if (value == _flagOutBuilding)
					return;

				bool old = _flagOutBuilding;
				_flagOutBuilding = value;
				if (!IsLoading)
					OnChanged(FIELD_FlagOutBuilding, old, value);
			}
		}

		[PersistentAlias("_flagPool")]
		public bool FlagPool
		{
			get { return _flagPool; }
			set
			{
				if (value == _flagPool)
					return;

				bool old = _flagPool;
				_flagPool = value;
				if (!IsLoading)
					OnChanged(FIELD_FlagPool, old, value);
			}
		}

		[PersistentAlias("_flagSewer")]
		public bool FlagSewer
		{
			get { return _flagSewer; }
			set
			{
				if (value == _flagSewer)
					return;

				bool old = _flagSewer;
				_flagSewer = value;
				if (!IsLoading)
					OnChanged(FIELD_FlagSewer, old, value);
			}
		}

		[PersistentAlias("_isLookup")]
		public bool IsLookup
		{
			get { return _isLookup; }
			set
			{
				if (value == _isLookup)
					return;

				bool old = _isLookup;
				_isLookup = value;
				if (!IsLoading)
					OnChanged(FIELD_IsLookup, old, value);
			}
		}

		[PersistentAlias("_isPartOfStructure")]
		public bool IsPartOfStructure
		{
			get { return _isPartOfStructure; }
			set
			{
				if (value == _isPartOfStructure)
					return;

				bool old = _isPartOfStructure;
				_isPartOfStructure = value;
				if (!IsLoading)
					OnChanged(FIELD_IsPartOfStructure, old, value);
			}
		}

		[PersistentAlias("_lookupList")]
		public string LookupList
		{
			get { return _lookupList; }
			set
			{
				if (StringEval.IsEqual(value, _lookupList))
					return;

				string old = _lookupList;
				_lookupList = value;
				if (!IsLoading)
					OnChanged(FIELD_LookupList, old, value);
			}
		}

		[PersistentAlias("_lookupKeyField")]
		public string LookupKeyField
		{
			get { return _lookupKeyField; }
			set
			{
				if (StringEval.IsEqual(value, _lookupKeyField))
					return;

				string old = _lookupKeyField;
				_lookupKeyField = value;
				if (!IsLoading)
					OnChanged(FIELD_LookupKeyField, old, value);
			}
		}

		[PersistentAlias("_lookupValueField")]
		public string LookupValueField
		{
			get { return _lookupValueField; }
			set
			{
				if (StringEval.IsEqual(value, _lookupValueField))
					return;

				string old = _lookupValueField;
				_lookupValueField = value;
				if (!IsLoading)
					OnChanged(FIELD_LookupValueField, old, value);
			}
		}

		[PersistentAlias("_detailInstancePanelDescription")]
		public string DetailInstancePanelDescription
		{
			get { return _detailInstancePanelDescription; }
			set
			{
				if (StringEval.IsEqual(value, _detailInstancePanelDescription))
					return;

				string old = _detailInstancePanelDescription;
				_detailInstancePanelDescription = value;
				if (!IsLoading)
					OnChanged(FIELD_DetailInstancePanelDescription, old, value);
			}
		}

		[PersistentAlias("_detailDefaultPanelDescription")]
		public string DetailDefaultPanelDescription
		{
			get { return _detailDefaultPanelDescription; }
			set
			{
				if (StringEval.IsEqual(value, _detailDefaultPanelDescription))
					return;

				string old = _detailDefaultPanelDescription;
				_detailDefaultPanelDescription = value;
				if (!IsLoading)
					OnChanged(FIELD_DetailDefaultPanelDescription, old, value);
			}
		}

		[PersistentAlias("_detailAssociatedPanelDescription")]
		public string DetailAssociatedPanelDescription
		{
			get { return _detailAssociatedPanelDescription; }
			set
			{
				if (StringEval.IsEqual(value, _detailAssociatedPanelDescription))
					return;

				string old = _detailAssociatedPanelDescription;
				_detailAssociatedPanelDescription = value;
				if (!IsLoading)
					OnChanged(FIELD_DetailAssociatedPanelDescription, old, value);
			}
		}

		[PersistentAlias("_detailFooterText")]
		public string DetailFooterText
		{
			get { return _detailFooterText; }
			set
			{
				if (StringEval.IsEqual(value, _detailFooterText))
					return;

				string old = _detailFooterText;
				_detailFooterText = value;
				if (!IsLoading)
					OnChanged(FIELD_DetailFooterText, old, value);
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

		/// <summary>
		/// PersistentAlias on the collection lets criteria name Fields and reach the associated
		/// MetaDefField rows.
		/// </summary>
		[PersistentAlias("_fields")]
		public XPCollection Fields
		{
			// GetCollection finds the association collection by the member name "_fields", so
			// renaming the field without updating this string breaks the lookup. XPO creates the
			// collection on first access and returns that same instance afterwards. There is no
			// setter, so membership changes go through the collection itself or through each
			// MetaDefField's Table.
			get { return GetCollection("_fields"); }
		}
	}
}
