/*
 * Abstract XPO base that adds persisted upload-tracking fields to an object: an include flag,
 * added and updated timestamps, a force-update flag, a validation status, and the last upload
 * action and status. Every settable property stores the new value, returns early when it is
 * unchanged, and reports the change through OnChanged only outside loading. Each save runs the
 * subclass's ValidateObject first unless one of the two save-without-validation methods has set a
 * one-shot flag, which OnSaving then clears.
 */
using System;
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;
using HomeBase.ResourceFiles;

namespace HomeBase.DataModel.Xpo {
	[NonPersistent]
    public abstract class XPOUploadableBase : XPOTrackChangesBase {
		#region Constants
        public const string FIELD_BelravelForceUpdate = "BelravelForceUpdate";
        public const string FIELD_BelravelInclude = "BelravelInclude";
        public const string FIELD_BelravelTrackAdded = "BelravelTrackAdded";
        public const string FIELD_BelravelTrackUpdated = "BelravelTrackUpdated";
        public const string FIELD_BelravelUploadLastAction = "BelravelUploadLastAction";
        public const string FIELD_BelravelUploadStatus = "BelravelUploadLastStatus";
        public const string FIELD_BelravelValidationStatus = "BelravelValidationStatus";
        [NonPersistent]
        public const string FIELD_HasBelravelItemId = "HasBelravelItemId";
        [NonPersistent]
        public const string FIELD_BelravelValidationStatusText = "BelravelValidationStatusText";
		#endregion

		#region Variables
		[PersistentAttribute("belravelForceUpdate")]
        bool? _belravelForceUpdate;
        
        [PersistentAttribute("belravelInclude")]
		bool _belravelInclude;

        [PersistentAttribute("belravelTrackAdded")]
        DateTime? _belravelTrackAdded;

        [PersistentAttribute("belravelTrackUpdated")]
        DateTime? _belravelTrackUpdated;

        [PersistentAttribute("belravelUploadLastAction")]
        BelravelUploadLastActions? _belravelUploadLastAction;

        [PersistentAttribute("belravelUploadLastStatus")]
        BelravelUploadStates? _belravelUploadLastStatus;

        [PersistentAttribute("belravelValidationStatus")]
        BelravelValidationStates? _belravelValidationStatus;

		/// <summary>
		/// One-shot switch that skips ValidateObject. The two save-without-validation methods set
		/// it, and OnSaving clears it after the base save logic runs.
		/// </summary>
		bool _doNotValidateOnNextSave = false;
		#endregion

		public XPOUploadableBase() { }
		public XPOUploadableBase(Session s) : base(s) { }

		#region Properties

		[PersistentAlias("_belravelInclude")]
		public bool BelravelInclude {
            get { return _belravelInclude; }
            set {
				// An equal value returns at once, so it raises no change. While IsLoading is true
				// the field is still assigned but OnChanged is skipped, so values read from the
				// database are not treated as edits. The other setters below follow the same
				// pattern.
				if (value == _belravelInclude) return;
				bool oldValue = _belravelInclude;
				_belravelInclude = value;
				if (IsLoading) return;
				OnChanged(FIELD_BelravelInclude, oldValue, value);
			}
		}

		[PersistentAlias("_belravelTrackAdded")]
		public DateTime? BelravelTrackAdded {
            get { return _belravelTrackAdded; }
            set {
				if (value == _belravelTrackAdded) return;
				DateTime? oldValue = _belravelTrackAdded;
				_belravelTrackAdded = value;
				if (IsLoading) return;
				OnChanged(FIELD_BelravelTrackAdded, oldValue, value);
			}
		}

		[PersistentAlias("_belravelTrackUpdated")]
		public DateTime? BelravelTrackUpdated {
            get { return _belravelTrackUpdated; }
            set {
				if (value == _belravelTrackUpdated) return;
				DateTime? oldValue = _belravelTrackUpdated;
				_belravelTrackUpdated = value;
				if (IsLoading) return;
				OnChanged(FIELD_BelravelTrackUpdated, oldValue, value);
			}
		}

		[PersistentAlias("_belravelForceUpdate")]
		public bool? BelravelForceUpdate {
            get { return _belravelForceUpdate; }
            set {
				if (value == _belravelForceUpdate) return;
				bool? oldValue = _belravelForceUpdate;
				_belravelForceUpdate = value;
				if (IsLoading) return;
				OnChanged(FIELD_BelravelForceUpdate, oldValue, value);
			}
		}

		[PersistentAlias("_belravelValidationStatus")]
		public BelravelValidationStates? BelravelValidationStatus {
            get { return _belravelValidationStatus; }
            set {
				if (value == _belravelValidationStatus) return;
				BelravelValidationStates? oldValue = _belravelValidationStatus;
				_belravelValidationStatus = value;
				if (IsLoading) return;
				OnChanged(FIELD_BelravelValidationStatus, oldValue, value);
			}
        }

		[NonPersistent]
        public string BelravelValidationStatusText {
            // A null status gives an empty string rather than the text of any state.
            get { return BelravelValidationStatus.HasValue ? GetDisplayTextForValidationStatus(BelravelValidationStatus.Value) : string.Empty; }
        }

		[PersistentAlias("_belravelUploadLastAction")]
		public BelravelUploadLastActions? BelravelUploadLastAction {
            get { return _belravelUploadLastAction; }
            set {
				if (value == _belravelUploadLastAction) return;
				BelravelUploadLastActions? oldValue = _belravelUploadLastAction;
				_belravelUploadLastAction = value;
				if (IsLoading) return;
				OnChanged(FIELD_BelravelUploadLastAction, oldValue, value);
			}
		}

		[PersistentAlias("_belravelUploadLastStatus")]
		public BelravelUploadStates? BelravelUploadLastStatus {
            get { return _belravelUploadLastStatus; }
            set {
				if (value == _belravelUploadLastStatus) return;
				BelravelUploadStates? oldValue = _belravelUploadLastStatus;
				_belravelUploadLastStatus = value;
				if (IsLoading) return;
				OnChanged(FIELD_BelravelUploadStatus, oldValue, value);
			}
		}

		#endregion

		/// <summary>
		/// ValidateObject runs before base.OnSaving. The flag is cleared afterwards whether or not
		/// validation ran, so a skip covers only the current save.
		/// </summary>
		protected override void OnSaving(bool isNew) {
            if (!_doNotValidateOnNextSave)
                ValidateObject();
            base.OnSaving(isNew);
            _doNotValidateOnNextSave = false;
        }

        /// <summary>
        /// The flag is set before SaveWithoutDateUpdate is called, so the OnSaving it reaches sees
        /// the skip.
        /// </summary>
        public virtual void SaveWithoutDateUpdateAndValidationCheck() {
            _doNotValidateOnNextSave = true;
            SaveWithoutDateUpdate();
        }

        /// <summary>
        /// base.Save calls the inherited implementation directly, bypassing any Save override
        /// declared in subclasses.
        /// </summary>
        public virtual void SaveWithoutValidationCheck() {
            _doNotValidateOnNextSave = true;
            base.Save();
        }

		#region BELRAVEL
		/// <summary>
		/// Only Invalid maps to the invalid text. Valid, Pending and any other value reach the
		/// final return and get the valid text.
		/// </summary>
		private static string GetDisplayTextForValidationStatus(BelravelValidationStates validationStates) {
			switch (validationStates) {
				case BelravelValidationStates.Invalid:
					return FieldNames.Validation_Invalid;
				case BelravelValidationStates.Valid:
					return FieldNames.Validation_Valid;
			}
			return FieldNames.Validation_Valid;
		}

		/// <summary>
		/// Implemented by each concrete subclass and called from OnSaving unless the skip flag is
		/// set.
		/// </summary>
		protected abstract void ValidateObject();
		#endregion BELRAVEL

		#region Enums
		/// <summary>
		/// Only None is given an explicit value, so the rest count up from it: Added is 1, Updated
		/// 2, Unchanged 3, Deleted 4 and Failed 5.
		/// </summary>
		public enum BelravelUploadLastActions {
			None = 0,
			Added,
			Updated,
			Unchanged,
			Deleted,
			Failed
		}
		/// <summary>
		/// Success has the default value 0. Because the backing field is nullable, an unset status
		/// stays distinct from Success.
		/// </summary>
		public enum BelravelUploadStates {
			Success,
			Failure
		}
		/// <summary>
		/// Pending is 0, Valid 1 and Invalid 2, and the backing field is nullable, so null is
		/// separate from Pending.
		/// </summary>
		public enum BelravelValidationStates {
			Pending,
			Valid,
			Invalid
		}
		#endregion
    }
}
