/*
 * Defines Want, an XPO persistent object stored in the Want table with optimistic locking. It
 * holds a client reference, names and identifiers, a manufacture year range, a price range, lookup
 * values for country, binding and language, flags, notes and an external item id. Every stored
 * property follows one setter pattern: it returns early when the new value equals the current one,
 * assigns the backing field, and raises OnChanged with the old and new values unless the object is
 * loading. Saving reports new and edited wants to the session statistics, and validation is handed
 * to WantsService. A generic wrapper at the end makes XPObjects compare and hash by Oid.
 */
using System;
using System.Collections.Generic;
using DevExpress.Xpo;
using HomeBase.DomainModel;
using HomeBase.Utilities;

namespace HomeBase.DataModel.Xpo
{
    [
    OptimisticLocking(true),
    Persistent("Want")]
    public class Want : BookLikeThing
    {
        #region Field names
			/// <summary>
			/// Member names passed to OnChanged; each one matches its public property name, not the
			/// lowercase column name.
			/// </summary>
			public const string FIELD_Client = "Client";
			public const string FIELD_ClientID = "ClientID";
			public const string FIELD_ClientName = "ClientName";
			public const string FIELD_PrimaryName = "PrimaryName";
			public const string FIELD_PrimaryCreator = "PrimaryCreator";
			public const string FIELD_PrimaryIdent = "PrimaryIdent";
			public const string FIELD_WantId = "WantId";
			public const string FIELD_MfgYearMin = "MfgYearMin";
			public const string FIELD_MfgYearMax = "MfgYearMax";
			public const string FIELD_MfgName = "MfgName";
			public const string FIELD_MfgCountry = "MfgCountry";
			public const string FIELD_MfgCountryText = "MfgCountryText";
			public const string FIELD_PrivateNotes = "PrivateNotes";
			public const string FIELD_Keywords = "Keywords";
			public const string FIELD_PriceMin = "PriceMin";
			public const string FIELD_PriceMax = "PriceMax";
			public const string FIELD_MustHaveCover = "MustHaveCover";
			public const string FIELD_BindingType = "BindingType";
			public const string FIELD_MustHaveSignature = "MustHaveSignature";
			public const string FIELD_IsFirstEdition = "IsFirstEdition";
			public const string FIELD_Language = "Language";
			public const string FIELD_LanguageText = "LanguageText";
			public const string FIELD_BelravelWantId = "BelravelWantId";
			public const string FIELD_IsWantFound = "IsWantFound";
			public const string FIELD_PublisherText = "PublisherText";
			public const string FIELD_BindingTypeText = "BindingTypeText";
			public const string FIELD_BelravelItemId = "BelravelItemId";
        #endregion

        #region Constructors and initializers
        /// <summary>
        /// Constructor with no session; the Session overload below is the one that hands a session
        /// to the base class.
        /// </summary>
        public Want()
		{
		}

		public Want(Session s)
			: base(s)
		{
		}

		/// <summary>
		/// The base initialization runs first, then all four boolean flags are set to false
		/// explicitly.
		/// </summary>
		protected override void InitializeOwnedItems()
		{
			base.InitializeOwnedItems();
			MustHaveCover = false;
			MustHaveSignature = false;
			IsFirstEdition = false;
			IsWantFound = false;
		}
        #endregion


        /// <summary>
        /// The base handling runs before statistics are recorded. A new object counts as a new
        /// want. An existing one counts as edited, by Oid, only when it is neither deleted nor
        /// marked by LogicalDelete, so saving a deletion is not reported as an edit.
        /// </summary>
        protected override void OnSaving(bool isNew)
        {
            base.OnSaving(isNew);

            if (isNew) {
                HomeBaseApp.Model.SessionStatistics.RegisterNewWant();
            } else if (! ( IsDeleted ) && ! ( LogicalDelete )) {
                    HomeBaseApp.Model.SessionStatistics.RegisterEditedWant(Oid);
            }
        }


        #region Persistent properties

        /// <summary>
        /// Backing fields mapped to lowercase column names. Size sets the string column length, for
        /// example 17 for primaryIdent and 15 for wantId. Indexed marks the client, wantId,
        /// mfgCountry and language columns.
        /// </summary>
        [Persistent("client"), Indexed] private Client _client;
        [Persistent("primaryName"), Size(750)] private string _primaryName;
        [Persistent("primaryCreator"), Size(750)] private string _primaryCreator;
        [Persistent("primaryIdent"), Size(17)] private string _primaryIdent;
        [Persistent("wantId"), Size(15), Indexed] private string _wantId;
        [Persistent("mfgYearMin")] private Nullable<int> _mfgYearMin;
        [Persistent("mfgYearMax")] private Nullable<int> _mfgYearMax;
        [Persistent("mfgName"), Size(750)] private string _mfgName;
        [Persistent("mfgCountry"), Indexed] private LookupListItem _mfgCountry;
        [Persistent("privateNotes"), Size(4000)] private string _privateNotes;
        [Persistent("keywords"), Size(2000)] private string _keywords;
        [Persistent("priceMin")] private double _priceMin;
        [Persistent("priceMax")] private double _priceMax;
        [Persistent("mustHaveCover")] private bool _mustHaveCover;
        [Persistent("bindingType")] private LookupListItem _bindingType;
        [Persistent("mustHaveSignature")] private bool _mustHaveSignature;
        [Persistent("isFirstEdition")] private bool _isFirstEdition;
        [Persistent("language"), Indexed] private LookupListItem _language;
        [Persistent("isWantFound")] private bool _isWantFound;
        [Persistent("belravelItemId")] private Nullable<long> _belravelItemId;
        #endregion


        #region Public properties
        [PersistentAlias("_client")]
        public Client Client {
            get { return _client; }
            set {
				#region Equality check
				// The client is compared by reference, unlike the lookup properties, which go
				// through IsSame.
				if (value == _client)
				{
					return;
				}
				#endregion

				Client oldValue = _client;

                _client = value;

				// While the object is being loaded, assignments set the field without raising
				// OnChanged, so loading does not count as a change; every setter below has the
				// same guard.
				if (!IsLoading)
					OnChanged(FIELD_Client, oldValue, value);
            }
        }


		[NonPersistent]
	    public string ClientID {
	        // Gives an empty string, never null, when no client is assigned; ClientName below does
	        // the same.
	        get { return Client != null ? Client.ClientId : string.Empty; }
	    }


		[NonPersistent]
	    public string ClientName {
	        get { return Client != null ? Client.ClientName : string.Empty; }
	    }


        [PersistentAlias("_primaryName")]
        public string PrimaryName {
            get { return _primaryName; }
            set {
				#region Equality check
				// Strings are compared through StringEval.IsEqual rather than ==; every other
				// string setter uses the same helper.
				if (StringEval.IsEqual(value, _primaryName))
				{
					return;
				}
				#endregion

                string oldValue = _primaryName;

                _primaryName = value;

				if (!IsLoading)
					OnChanged(FIELD_PrimaryName, oldValue, value);
			}
        }


        [PersistentAlias("_primaryCreator")]
        public string PrimaryCreator {
            get { return _primaryCreator; }
            set {
				#region Equality check
				if (StringEval.IsEqual(value, _primaryCreator))
				{
					return;
				}
				#endregion

                string oldValue = _primaryCreator;

                _primaryCreator = value;

				if (!IsLoading)
					OnChanged(FIELD_PrimaryCreator, oldValue, value);
			}
        }


        [PersistentAlias("_primaryIdent")]
        public string PrimaryIdent {
            get { return _primaryIdent; }
            set {
				#region Equality check
				if (StringEval.IsEqual(value, _primaryIdent))
				{
					return;
				}
				#endregion

                string oldValue = _primaryIdent;

                _primaryIdent = value;

				if (!IsLoading)
					OnChanged(FIELD_PrimaryIdent, oldValue, value);
			}
        }


        [PersistentAlias("_wantId")]
        public string WantId {
            get { return _wantId; }
            set {
				#region Equality check
				if (StringEval.IsEqual(value, _wantId))
				{
					return;
				}
				#endregion

                string oldValue = _wantId;

                _wantId = value;

				if (!IsLoading)
					OnChanged(FIELD_WantId, oldValue, value);
			}
        }


        [PersistentAlias("_mfgYearMin")]
        public Nullable<int> MfgYearMin {
            get { return _mfgYearMin; }
            set {
				#region Equality check
				// Lifted nullable equality: null equals null, while null against a value such as
				// 1950 is unequal, so clearing a set year raises a change.
				if (value == _mfgYearMin)
				{
					return;
				}
				#endregion

				 Nullable<int> oldValue = _mfgYearMin;

                _mfgYearMin = value;

				if (!IsLoading)
					OnChanged(FIELD_MfgYearMin, oldValue, value);
			}
        }


        [PersistentAlias("_mfgYearMax")]
        public Nullable<int> MfgYearMax {
            get { return _mfgYearMax; }
            set {
				#region Equality check
				if (value == _mfgYearMax)
				{
					return;
				}
				#endregion

				 Nullable<int> oldValue = _mfgYearMax;

                _mfgYearMax = value;

				if (!IsLoading)
					OnChanged(FIELD_MfgYearMax, oldValue, value);
			}
        }


        [PersistentAlias("_mfgName")]
        public string MfgName {
            get { return _mfgName; }
            set {
				#region Equality check
				if (StringEval.IsEqual(value, _mfgName))
				{
					return;
				}
				#endregion

                string oldValue = _mfgName;

                _mfgName = value;

				if (!IsLoading)
					OnChanged(FIELD_MfgName, oldValue, value);
			}
        }


        [PersistentAlias("_mfgCountry")]
        public LookupListItem MfgCountry {
            get { return _mfgCountry; }
            set {
				#region Equality check
				// Lookup items are compared with the inherited IsSame, so that method decides
				// whether two distinct instances count as the same item.
				if (IsSame(value, _mfgCountry))
				{
					return;
				}
				#endregion

                LookupListItem oldValue = _mfgCountry;

                _mfgCountry = value;

				if (!IsLoading)
					OnChanged(FIELD_MfgCountry, oldValue, value);
            }
        }


		[NonPersistent]
	    public string MfgCountryText {
            // Label of the country lookup, or an empty string when none is set; LanguageText and
            // BindingTypeText work the same way.
            get { return MfgCountry != null ? MfgCountry.Label : string.Empty; }
	    }


        [PersistentAlias("_privateNotes")]
        public string PrivateNotes {
            get { return _privateNotes; }
            set {
				#region Equality check
				if (StringEval.IsEqual(value, _privateNotes))
				{
					return;
				}
				#endregion

                string oldValue = _privateNotes;

                _privateNotes = value;

				if (!IsLoading)
					OnChanged(FIELD_PrivateNotes, oldValue, value);
			}
        }


        [PersistentAlias("_keywords")]
        public string Keywords {
            get { return _keywords; }
            set {
				#region Equality check
				if (StringEval.IsEqual(value, _keywords))
				{
					return;
				}
				#endregion

                string oldValue = _keywords;

                _keywords = value;

				if (!IsLoading)
					OnChanged(FIELD_Keywords, oldValue, value);
			}
        }


        [PersistentAlias("_priceMin")]
        public double PriceMin {
            get { return _priceMin; }
            set {
				#region Equality check
				// Exact double comparison: any difference in value, however small, counts as a
				// change.
				if (value == _priceMin)
				{
					return;
				}
				#endregion

                double oldValue = _priceMin;

                _priceMin = value;

				if (!IsLoading)
					OnChanged(FIELD_PriceMin, oldValue, value);
			}
        }


        [PersistentAlias("_priceMax")]
        public double PriceMax {
            get { return _priceMax; }
            set {
				#region Equality check
				if (value == _priceMax)
				{
					return;
				}
				#endregion

                double oldValue = _priceMax;

                _priceMax = value;

				if (!IsLoading)
					OnChanged(FIELD_PriceMax, oldValue, value);
			}
        }


        [PersistentAlias("_mustHaveCover")]
        public bool MustHaveCover {

            get { return _mustHaveCover; }
            set {
				#region Equality check
				if (value == _mustHaveCover)
				{
					return;
				}
				#endregion

                bool oldValue = _mustHaveCover;

                _mustHaveCover = value;

				if (!IsLoading)
					OnChanged(FIELD_MustHaveCover, oldValue, value);
			}
        }


        [PersistentAlias("_bindingType")]
        public LookupListItem BindingType {
            get { return _bindingType; }
            set {
				#region Equality check
				if (IsSame(value, _bindingType))
				{
					return;
				}
				#endregion

                LookupListItem oldValue = _bindingType;

                _bindingType = value;

				if (!IsLoading)
					OnChanged(FIELD_BindingType, oldValue, value);
			}
        }


        [PersistentAlias("_mustHaveSignature")]
        public bool MustHaveSignature {
            get { return _mustHaveSignature; }
            set {
				#region Equality check
				if (value == _mustHaveSignature)
				{
					return;
				}
				#endregion

                bool oldValue = _mustHaveSignature;

                _mustHaveSignature = value;

				if (!IsLoading)
					OnChanged(FIELD_MustHaveSignature, oldValue, value);
			}
        }


        [PersistentAlias("_isFirstEdition")]
        public bool IsFirstEdition {
            get { return _isFirstEdition; }
            set {
				#region Equality check
				if (value == _isFirstEdition)
				{
					return;
				}
				#endregion

                bool oldValue = _isFirstEdition;

                _isFirstEdition = value;

				if (!IsLoading)
					OnChanged(FIELD_IsFirstEdition, oldValue, value);
			}
        }


        [PersistentAlias("_language")]
        public LookupListItem Language {
            get { return _language; }
            set {
				#region Equality check
				if (IsSame(value, _language))
				{
					return;
				}
				#endregion

                LookupListItem oldValue = _language;

                _language = value;

				if (!IsLoading)
					OnChanged(FIELD_Language, oldValue, value);
			}
        }


		[NonPersistent]
	    public string LanguageText {
            get { return Language != null ? Language.Label : string.Empty; }
	    }


		/// <summary>
		/// Second name for BelravelItemId with no storage of its own; reads and writes go straight
		/// through to BelravelItemId, so both names always agree.
		/// </summary>
		[NonPersistent]
	    public Nullable<long> BelravelWantId {
            get { return BelravelItemId; }
            set { BelravelItemId = value; }
        }


        [PersistentAlias("_isWantFound")]
        public bool IsWantFound {
            get { return _isWantFound; }
            set {
				#region Equality check
				if (value == _isWantFound)
				{
					return;
				}
				#endregion

                bool oldValue = _isWantFound;

                _isWantFound = value;

				if (!IsLoading)
					OnChanged(FIELD_IsWantFound, oldValue, value);
			}
        }


		/// <summary>
		/// Validation is handed entirely to WantsService.ValidateWant, which receives this object.
		/// </summary>
		protected override void ValidateObject()
		{
			WantsService.ValidateWant(this);
		}
        #endregion


        [NonPersistent]
        public string PublisherText {
			get {
				// Collects up to three parts in a fixed order (manufacturer name, country label,
				// year range) and joins them with a comma and a space. For example, name Alpha,
				// country France and years 1950 to 1960 give the list Alpha, France, 1950 - 1960.
				List<string> bits = new List<string>();
				if (StringEval.HasValue(MfgName))
				{
					bits.Add(MfgName);
				}
                if (MfgCountry != null)
				{
                    bits.Add(MfgCountry.Label);
				}
				// The year range is added only when both ends are present and positive: a minimum
				// of 1950 with a maximum that is null or 0 adds nothing. Invariant culture keeps
				// the formatting independent of the current locale.
				if (MfgYearMin.HasValue && MfgYearMin.Value > 0 && MfgYearMax.HasValue && MfgYearMax.Value > 0)
				{
					bits.Add(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} - {1}", MfgYearMin, MfgYearMax));
				}

				return StringUtil.CreateStringFromList(bits, ", ");
			}
		}



        [NonPersistent]
        public string BindingTypeText {
            get { return BindingType != null ? BindingType.Label : string.Empty; }
        }


		#region Soltebex
        /// <summary>
        /// BelravelWantId reads and writes through this property, so setting either one raises the
        /// change under FIELD_BelravelItemId.
        /// </summary>
        [PersistentAlias("_belravelItemId")]
        public Nullable<long> BelravelItemId {
			get { return _belravelItemId; }
            set {
				#region Equality check
				if (value == _belravelItemId)
				{
					return;
				}
				#endregion

                Nullable<long> oldValue = _belravelItemId;

                _belravelItemId = value;

				if (!IsLoading)
					OnChanged(FIELD_BelravelItemId, oldValue, value);
			}
        }


        [NonPersistent]
        public bool HasBelravelItemId {
            // True only for a value above zero; null, 0 and negative ids all count as having no
            // id.
            get { return BelravelItemId.HasValue ? BelravelItemId.Value > 0 : false; }
        }
		#endregion
    }

	/// <summary>
	/// Wraps an XPObject so that wrapped objects compare and hash by their Oid.
	/// </summary>
	public class HashableXpoObjectWrapper<T> where T : XPObject {
		private readonly T _item;
		public HashableXpoObjectWrapper(T item) {
			_item = item;
		}

		public T Item {
			get { return _item; }
		}

		/// <summary>
		/// Wraps each element in enumeration order, one wrapper per element, duplicates included.
		/// </summary>
		public static List<HashableXpoObjectWrapper<T>> WrapAsList(IEnumerable<T> oldList) {
			List<HashableXpoObjectWrapper<T>> wrappers = new List<HashableXpoObjectWrapper<T>>();
			foreach (var client in oldList) {
				wrappers.Add(new HashableXpoObjectWrapper<T>(client));
			}
			return wrappers;
		}
		/// <summary>
		/// Same wrapping as WrapAsList, but the wrappers are added to a Set.
		/// </summary>
		public static Set<HashableXpoObjectWrapper<T>> WrapAsSet(IEnumerable<T> oldList) {
			Set<HashableXpoObjectWrapper<T>> wrappers = new Set<HashableXpoObjectWrapper<T>>();
			foreach (var client in oldList) {
				wrappers.Add(new HashableXpoObjectWrapper<T>(client));
			}
			return wrappers;
		}


		/// <summary>
		/// The hash is the Oid itself, which agrees with Equals: wrappers around objects with the
		/// same Oid hash alike.
		/// </summary>
		public override int GetHashCode() { return _item.Oid; }
		public override bool Equals(object obj) {
			// Accepts either a bare T or another wrapper and compares Oids; null or any other type
			// gives false. For example, a wrapper around Oid 7 equals both another wrapper around
			// Oid 7 and the raw object with Oid 7.
			if (typeof(T).IsInstanceOfType(obj)) { return Equals(obj as T); }
			else if (obj is HashableXpoObjectWrapper<T>) { return Equals(obj as HashableXpoObjectWrapper<T>); }
			else {
				return false;
			}
		}
		public virtual bool Equals(T obj) { return _item.Oid == obj.Oid; }
		public virtual bool Equals(HashableXpoObjectWrapper<T> obj) { return _item.Oid == obj.Item.Oid; }

	}
}
