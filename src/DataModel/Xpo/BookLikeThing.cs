using DevExpress.Xpo;
using HomeBase.ResourceFiles;

namespace HomeBase.DataModel.Xpo {
	[NonPersistent]
	public abstract class BookLikeThing : XPOUploadableBase {
		#region Constants
		public const string FIELD_ListingType = "ListingType";
		public const string FIELD_ListingTypeText = "ListingTypeText";
		#endregion
		#region Variables
		/// <summary>
		/// Do not store these defaults. Instead, these static variables are set and changed
		/// via Settings handling system. Each time a setting that affects the default LookupListItem
		/// is changed / loaded, a static method - below - sets the value of this variable.
		/// It's a performance hack to save a load query each time we show one of these.
		/// </summary>
		[NonPersistent]
		static LookupListItem _defaultListingType;

		/// <summary>
		/// Indexed so that queries filtering records by listing type can use the index.
		/// </summary>
		[IndexedAttribute]
		[PersistentAttribute("listingType")]
		LookupListItem _listingType;
		#endregion

		public BookLikeThing() { }
		public BookLikeThing(Session s) : base(s) { }

		#region Properties
		[PersistentAlias("_listingType")]
		public LookupListItem ListingType {
			get { return _listingType; }
			set {
				// Uses IsSame rather than == so that two references to the same persistent item
				// count as unchanged and raise no change.
				if (IsSame(value, _listingType))
					return;
				LookupListItem oldValue = _listingType;
				_listingType = value;
				if (IsLoading) return;
				OnChanged(FIELD_ListingType, oldValue, value);
          }
      }

		[NonPersistent]
		public string ListingTypeText {
			get { return ListingType != null ? ListingType.Label : string.Empty; }
      }
		#endregion

		/// <summary>
		/// AfterConstruction runs only for newly created objects, not ones loaded from the
		/// database, so existing records keep their stored values.
		/// </summary>
		public override void AfterConstruction() {
			base.AfterConstruction();
			// take on the default, which is static.
			// this static value is updated when the setting is changed in the Settings UI.
			ListingType = _defaultListingType;
			// New items are included in uploads by default.
			BelravelInclude = true;
		}

		/// <summary>
		/// Allows the defaults system to set the default listing type
		/// used when a new one of these objects is created.
		/// </summary>
		/// <param name="defaultType">The default listing type</param>
		internal static void SetDefaultListingType(LookupListItem defaultType) {
			// The value is shared by every instance; it affects only objects created after this
			// call, and existing records keep their own value.
			_defaultListingType = defaultType;
		}
	}
}
