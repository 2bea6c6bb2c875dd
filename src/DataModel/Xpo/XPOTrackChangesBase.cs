/*
 * Stamps persistent objects with who added and last updated them and when, on top of logical
 * delete and event firing. OnSaving fills the added fields for new objects. On every save it also
 * calls OnStandardSave, which fills the updated fields, unless SaveWithoutDateUpdate has set a
 * one-shot flag. Login names of both users are exposed as read-only text.
 */
using System;
using DevExpress.Xpo;
using HomeBase.Utilities;

namespace HomeBase.DataModel.Xpo
{
    [NonPersistent]
    public abstract class XPOTrackChangesBase : XPOLogicalDeleteBase
    {
        public XPOTrackChangesBase()
            : base()
        {

        }

        public XPOTrackChangesBase(Session s)
            : base(s)
        {

        }

        #region Persistence

        /// <summary>
        /// One-shot flag with no Persistent attribute: set by SaveWithoutDateUpdate and cleared at
        /// the end of every OnSaving.
        /// </summary>
        private bool _doNotUpdateDateNextSave = false;

        [Persistent("trackAdded")]
        private DateTime _trackAdded;

        [Persistent("trackAddedByUser")]
        private User _trackAddedByUser;

        /// <summary>
        /// Nullable, and stays null only if the object's first save went through
        /// SaveWithoutDateUpdate. TrackAdded is not nullable and holds default(DateTime) until the
        /// first save.
        /// </summary>
        [Persistent("trackUpdated")]
        private DateTime? _trackUpdated;

        [Persistent("trackUpdatedByUser")]
        private User _trackUpdatedByUser;

        #endregion

        #region Alias Fields
        public const string FIELD_TrackAdded = "TrackAdded";
        [PersistentAlias("_trackAdded")]
        public DateTime TrackAdded
        {
            get { return _trackAdded; }
            set
            {
                if (value != _trackAdded)
                {
                    DateTime old = _trackAdded;
                    _trackAdded = value;

                    if (!IsLoading)
                        OnChanged(FIELD_TrackAdded, old, value);
                }
            }
        }

        public const string FIELD_TrackAddedByUser = "TrackAddedByUser";
        [PersistentAlias("_trackAddedByUser")]
        public User TrackAddedByUser
        {
            get { return _trackAddedByUser; }
            set
            {
                if (value != _trackAddedByUser)
                {
                    User old = _trackAddedByUser;
                    _trackAddedByUser = value;

                    if (!IsLoading)
                        OnChanged(FIELD_TrackAddedByUser, old, value);
                }
            }
        }

        [NonPersistent]
        public const string FIELD_TrackAddedByUserName = "TrackAddedByUserName";
        [NonPersistent]
        public string TrackAddedByUserName
        {
            get 
            {
                // Empty string rather than null when no user was recorded, for example if
                // CurrentUser was null at save time.
                if(TrackAddedByUser != null)
                    return TrackAddedByUser.LoginName;
                
                return string.Empty;
            }
        }

        public const string FIELD_TrackUpdated = "TrackUpdated";
        [PersistentAlias("_trackUpdated")]
        public DateTime? TrackUpdated
        {
            get { return _trackUpdated; }
            set
            {
                if (value != _trackUpdated)
                {
                    DateTime? old = _trackUpdated;
                    _trackUpdated = value;

                    if (!IsLoading)
                        OnChanged(FIELD_TrackUpdated, old, value);
                }
            }
        }

        public const string FIELD_TrackUpdatedByUser = "TrackUpdatedByUser";
        [PersistentAlias("_trackUpdatedByUser")]
        public User TrackUpdatedByUser
        {
            get { return _trackUpdatedByUser; }
            set
            {
                if (value != _trackUpdatedByUser)
                {
                    User old = _trackUpdatedByUser;
                    _trackUpdatedByUser = value;

                    if (!IsLoading)
                        OnChanged(FIELD_TrackUpdatedByUser, old, value);
                }
            }
        }

        [NonPersistent]
        public const string FIELD_TrackUpdatedByUserName = "TrackUpdatedByUserName";
        [NonPersistent]
        public string TrackUpdatedByUserName
        {
            get
            {
                if(TrackUpdatedByUser != null)
                    return TrackUpdatedByUser.LoginName;

                return string.Empty;
            }
        }
        #endregion

        #region OnSave and SaveWitoutDateUpdate

        /// <summary>
        /// Sets the flag before Save so OnSaving skips OnStandardSave for this one save; the added
        /// stamps on a new object are still written. If Save does not reach OnSaving, the flag
        /// stays set until the next OnSaving consumes it.
        /// </summary>
        public virtual void SaveWithoutDateUpdate()
        {
            _doNotUpdateDateNextSave = true;
            Save();
        }

        protected override void OnSaving(bool isNew)
        {
            base.OnSaving(isNew);

            // The stamps are written to the fields directly, bypassing the setters, so no
            // OnChanged is raised for them.
            if (isNew)
            {
                _trackAdded = DateTime.Now;
                _trackAddedByUser = HomeBaseApp.Model.SecurityService.CurrentUser;
            }

            // For a new object both stamps are set, from two separate DateTime.Now reads, so
            // TrackUpdated can be slightly later than TrackAdded.
            if (!_doNotUpdateDateNextSave)
            {
                OnStandardSave(isNew);
            }

            // Cleared on every save, whichever branch ran, so the skip applies to exactly one
            // save.
            _doNotUpdateDateNextSave = false;
        }

        /// <summary>
        /// Virtual, so subclasses can change what a standard save records; an override that does
        /// not call the base leaves TrackUpdated and TrackUpdatedByUser untouched.
        /// </summary>
        protected virtual void OnStandardSave(bool isNew)
        {
            _trackUpdated = DateTime.Now;
            _trackUpdatedByUser = HomeBaseApp.Model.SecurityService.CurrentUser;
        }
        #endregion
    }
}
