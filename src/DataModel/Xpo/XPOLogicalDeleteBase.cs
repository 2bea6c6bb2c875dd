/*
 * Adds a persisted LogicalDelete flag and publishes LogicalDelete or LogicalUnDelete
 * DataChangeEvents when it flips, through the overridable OnLogicalDelete and OnLogicalUndelete
 * hooks.
 */
using DevExpress.Xpo;
using HomeBase.Utilities;

namespace HomeBase.DataModel.Xpo
{
    [NonPersistent]
    public abstract class XPOLogicalDeleteBase : XPOCoreObject
    {
        public XPOLogicalDeleteBase()
            : base()
        {
             
        }

        public XPOLogicalDeleteBase(Session s)
            : base(s)
        {
            
        }

        #region Persistence

        /// <summary>
        /// Stored in the LogicalDelete column; it is false until set, so new objects start
        /// undeleted.
        /// </summary>
        [Persistent("LogicalDelete")]
        private bool _logicalDelete;

        #endregion

        #region Alias Fields
        public const string FIELD_LogicalDelete = "LogicalDelete";
        [PersistentAlias("_logicalDelete")]
        public bool LogicalDelete
        {
            get { return _logicalDelete; }
            set
            {
                if (value != _logicalDelete)
                {
                    bool old = _logicalDelete;
                    _logicalDelete = value;

                    // The setter only gets past the equality check when the bool flips, so exactly
                    // one of the two hooks runs per real change, before OnChanged, and neither
                    // runs while loading. The event fires as soon as the property is set, not when
                    // the object is saved.
                    if (!IsLoading)
                    {
                        if (!old && value)
                            OnLogicalDelete();
                        else if (old && !value)
                            OnLogicalUndelete();

                        OnChanged(FIELD_LogicalDelete, old, value);
                    }
                }
            }
        }
        #endregion

        #region Events

        protected virtual void OnLogicalDelete()
        {
            Events.EventBus.FireEvent(new Events.DataChangeEvent(this, this, Events.DataChangeEvent.ChangeStates.LogicalDelete));
        }

        protected virtual void OnLogicalUndelete()
        {
            Events.EventBus.FireEvent(new Events.DataChangeEvent(this, this, Events.DataChangeEvent.ChangeStates.LogicalUnDelete));
        }
        #endregion
    }
}
