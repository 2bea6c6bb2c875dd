using System;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;


namespace HomeBase.DataModel.Xpo {
    /// <summary>
    /// Base for persistent classes in this application. It replaces the edit hooks with no-ops and
    /// adds saving hooks that tell new records from updated ones.
    /// </summary>
    [NonPersistent]
    public abstract class XPOBase : XPObject {
        public const String FIELD_Oid = "Oid";

        private bool _wasNew = false;

        /// <summary>
        /// Use this when working with IDataSource invocations with no Session available
        /// </summary>
        public XPOBase()
            : base()
        {
            InitializeOwnedItems();
        }
        
        /// <summary>
        /// Normally used with Session for normal work
        /// </summary>
        /// <param name="s"></param>
        public XPOBase(Session s)
            : base(s) {
            InitializeOwnedItems();
        }

        public override void AfterConstruction() {
            base.AfterConstruction();
        }

        ///<summary>
        ///Python style for C#
        ///</summary>
        protected virtual void InitializeOwnedItems() 
        {
        }

        /// <summary>
        /// Left empty, so IEditableObject calls do nothing for these objects.
        /// </summary>
        protected override void BeginEdit()
        {
        }

        protected override void EndEdit()
        {
        }

        protected override void CancelEdit()
        {
        }

        
        /// <summary>
        /// Conmparisn operation is fixed to accomodate cases where Session is different, but is the same object
        /// </summary>
        protected bool IsSame(XPObject value1, XPObject value2)
        {
            // Two non-null references match when they are the same instance, or when they are
            // saved records of the same type with the same Oid, whatever their Session. If either
            // is null, they match only when both are null.
            if (value1 != null && value2 != null)
            {
                if (value1 == value2 || (value1.GetType() == value2.GetType() && value1.Oid != -1 && value1.Oid == value2.Oid))
                    return true;
                else
                    return false;
            }
            else
            {
                return value1 == value2;
            }
        }

        /// <summary>
        /// In Xpo, overriding a function in base may not behave like you think it would.
        /// These do not seqeuence within the calling context, but are called at different times
        /// You will signal sessions or collections to chage only when you explicitly indicate changed()
        /// base.OnSaving is where things are sent to the UnitOfWork and are called iteratively like this, 
        /// in the last base implemnentation first
        /// 
        /// XPObject OnSaving()
        ///     XPBaseObject OnSaving()
        ///         PersistentBase OnSaving()
        ///             XPOBase OnSaving(_wasNew)
        /// </summary>
        protected override void OnSaving()
        {
            base.OnSaving();
            // New is decided by Oid being -1 at the point of saving. The value is kept so OnSaved
            // can see it, and it is cleared afterwards.
            _wasNew = Oid == -1;
            OnSaving(_wasNew);
        }

        protected override void OnSaved()
        {
            base.OnSaved();
            OnSaved(_wasNew);   //new or update mode flag
            _wasNew = false;    //rset just for safety.
        }

        /// <summary>
        /// alternative implementation of OnSaved to provide better encapsualtion for classes
        /// Confirmed working for client who had transactional requirements after record was saved to DB.
        /// </summary>
        /// <param name="isNew"></param>
        protected virtual void OnSaving(bool isNew)
        {   //visibility increased to help scoping in subclasses

        }

        /// <summary>
        /// While this can be used for client logic, alll the services for executing logic post
        /// save are NOT ACTIVE.
        /// </summary>
        /// <param name="wasNew"></param>
        protected virtual void OnSaved(bool wasNew)
        {   //visibility increased to help scoping in subclasses
        }
        
    }

}
