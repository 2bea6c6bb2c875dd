/*
 * Provides shared data access for one persistent type T. It keeps a full collection of every
 * object, including logically deleted ones, and a lazily built view of it filtered to
 * LogicalDelete == false. A listener registered on the EventBus under the key from
 * GetPrimaryEventKey keeps both collections in step with data change events, under ListLock.
 * Subclasses supply the lookup field names and the vendor-id check. The optional auto-increment
 * setting name drives vendor id generation through the settings service.
 */
using System;
using System.Collections.Generic;

using DevExpress.Data.Filtering;
using DevExpress.Xpo;

using HomeBase.DataModel;
using HomeBase.DataModel.MetaData;
using HomeBase.DataModel.Xpo;
using HomeBase.Events;
using HomeBase.Utilities;

namespace HomeBase.DomainModel
{
    public abstract class BaseService<T> : IDisposable where T : XPOLogicalDeleteBase
    {
        protected delegate void DoWorkDelegate();

        private Session _session = null;
        /// <summary>
        /// Every object of T in the session, logically deleted ones included; removing an object
        /// from this collection never deletes it.
        /// </summary>
        private XPCollection<T> _fullItemList = null;
        /// <summary>
        /// Null means stale: the ViewableItemList getter rebuilds it from _fullItemList on the next
        /// access.
        /// </summary>
        private XPCollection<T> _viewableItemList = null;
        private object _lock = new object();
        private string _eventKey = null;
        /// <summary>
        /// Empty when the subclass has no auto-increment id, in which case RegisterVendorID does
        /// nothing.
        /// </summary>
        private readonly string _autoIncSettingName = string.Empty;

        protected abstract string GetPrimaryEventKey();

        #region InitializeService

        /// <summary>
        /// GetPrimaryEventKey is called from the base constructor, before the subclass constructor
        /// body runs, so overrides must not rely on subclass instance state. The full collection is
        /// created here but not loaded until CheckListLoaded runs.
        /// </summary>
        public BaseService(Session attachToSession, string autoIncSettingName)
        {
            _session = attachToSession;
            _eventKey = GetPrimaryEventKey();
            _autoIncSettingName = autoIncSettingName;

            // Dispose removes this listener; until then the service keeps receiving events for its
            // key.
            EventBus.AddListener(EventBus.PRIORITY_HIGHEST, _eventKey, DataEventListener);

            _fullItemList = new XPCollection<T>(Session);
            _fullItemList.BindingBehavior = CollectionBindingBehavior.AllowNone;
            _fullItemList.DeleteObjectOnRemove = false;
        }

        public BaseService(Session attachToSession)
            : this(attachToSession, string.Empty)
        {
        }

        #endregion

        #region TransactionStuff

        protected Session Session
        {
            get { return _session; }
        }

        public HBTransaction StartTransaction()
        {
            return new HBTransaction(Session);
        }

        #endregion

        #region Dispose
        /// <summary>
        /// Disconnects and drops the session; afterwards Session returns null, so the service
        /// cannot be used.
        /// </summary>
        public void Close()
        {
            if (_session != null)
            {
                _session.Disconnect();
            }
            _session = null;
        }

        public void Dispose()
        {
            EventBus.RemoveListener(DataEventListener);
            Close();
        }
        #endregion

        #region DataEventListener implementation

        protected virtual void OnFullItemListLoaded() { }
        protected virtual void OnFullItemListReloaded() { }
        protected virtual void OnUnknownDataEvent(DataChangeEvent firedEvent) { }

        /// <summary>
        /// Events for other types go to OnUnknownDataEvent, and events that are not
        /// DataChangeEvents are ignored. Updated changes neither list, because the object is
        /// already held by both.
        /// </summary>
        private void DataEventListener(BaseEvent firedEvent)
        {
            if (firedEvent is DataChangeEvent)
            {
                DataChangeEvent dataEvent = firedEvent as DataChangeEvent;
                if (dataEvent.AffectedObject is T)
                {
                    switch (dataEvent.ChangeType)
                    {
                        case DataChangeEvent.ChangeStates.Added:
                            lock (ListLock)
                            {
                                _fullItemList.Add(dataEvent.AffectedObject as T);
                                ViewableItemList.Add(dataEvent.AffectedObject as T);
                            }
                            break;
                        case DataChangeEvent.ChangeStates.Updated:
                            // No-op for now.
                            break;
                        // A logical delete only hides the object from the view; the full list
                        // keeps it, so LogicalUnDelete can add it back.
                        case DataChangeEvent.ChangeStates.LogicalDelete:
                            lock (ListLock)
                            {
                                ViewableItemList.Remove(dataEvent.AffectedObject as T);
                            }
                            break;
                        case DataChangeEvent.ChangeStates.LogicalUnDelete:
                            lock (ListLock)
                            {
                                ViewableItemList.Add(dataEvent.AffectedObject as T);
                            }
                            break;
                        // A physical delete removes the object from both lists, the view first.
                        case DataChangeEvent.ChangeStates.PhysicalDelete:
                            lock (ListLock)
                            {
                                ViewableItemList.Remove(dataEvent.AffectedObject as T);
                                _fullItemList.Remove(dataEvent.AffectedObject as T);
                            }
                            break;
                    }
                }
                else
                {
                    OnUnknownDataEvent(dataEvent);
                }
            }
        }

        #endregion

        #region Collection Access

        protected object ListLock
        {
            get {return _lock;}
        }

        protected void CheckListLoaded()
        {
            lock (ListLock)
            {
                // Loads only once; later calls do nothing, so ReloadList is the way to refresh.
                if (!_fullItemList.IsLoaded)
                {
                    _fullItemList.Load();
                    _viewableItemList = null; // this forces a rebuild on the next access.
                    // notify concrete classes.
                    OnFullItemListLoaded();
                }
            }
        }

        public void ReloadList()
        {
            lock (ListLock)
            {
                // The lock is re-entrant, so calling CheckListLoaded while already holding
                // ListLock does not deadlock.
                if (_fullItemList.IsLoaded)
                {
                    _fullItemList.Reload();
                    _viewableItemList = null; // this forces a rebuild on the next access.
                    // notify concrete classes.
                    OnFullItemListReloaded();
                }
                else
                {
                    CheckListLoaded();
                }
            }
        }

        /// <summary>
        /// Builds the view from the full collection with a LogicalDelete == false filter.
        /// LoadingEnabled is false, so the view does not load from the data store on its own.
        /// </summary>
        private void ReloadViewList()
        {
            CriteriaOperator filterDeleted = new BinaryOperator("LogicalDelete", false);
            _viewableItemList = new XPCollection<T>(Session, _fullItemList, filterDeleted);
            ViewableItemList.LoadingEnabled = false;
            ViewableItemList.BindingBehavior = CollectionBindingBehavior.AllowNone;
            ViewableItemList.DeleteObjectOnRemove = false;
        }
        #endregion
    

        #region Binding Datasources
        /// <summary>
        /// Loads the full list first, so the binding source receives the current non-deleted items.
        /// </summary>
        public void BindToList(ThreadSafeBindingSource bindTo)
        {
            CheckListLoaded();
            bindTo.DataSource = ViewableItemList;
        }
        #endregion

        #region Get and Delete
        public T CreateNew()
        {
            return DbManager.CreateObject(typeof(T), Session) as T;
        }
        
        /// <summary>
        /// Returns null when no object has that key or the object is not a T.
        /// </summary>
        public T GetByOid(int oid)
        {
            return Session.GetObjectByKey(typeof(T), oid) as T;
        }

        /// <summary>
        /// Copies the filtered items into a List before deleting, so Delete can change the
        /// collections without breaking the enumeration. Logically deleted items are skipped.
        /// </summary>
        protected void DeleteAll()
        {
            CriteriaOperator filterDeleted = new BinaryOperator("LogicalDelete", false);
            List<T> allItems = new List<T>(new XPCollection<T>(Session, _fullItemList, filterDeleted));
            foreach (T i in allItems)
            {
                Delete(i);
            }
        }

        #endregion

        /// <summary>
        /// Deletes all items in one transaction; if a Delete throws, Commit is never reached before
        /// the transaction is disposed.
        /// </summary>
        public void DeleteItems(List<T> items)
        {
            using (var t = this.StartTransaction())
            {
                foreach (var item in items)
                {
                    Delete(item);
                }

                t.Commit();
            }
        }

        public virtual void Delete(T item)
        {
            Session.Delete(item);
        }

        public void PurgeDeleted()
        {
            Session.PurgeDeletedObjects();
        }

        #region Lookup types support

        protected XPCollection<T> RawItems
        {
            get { return _fullItemList; }
        }

        /// <summary>
        /// Counts, through Session.Evaluate in the data store, the T objects whose lookup field
        /// refers to the item. Returns 0 when the subclass maps no field to the item's list type.
        /// </summary>
        public int GetNumberOfItemsForLookupListItem(LookupListItem lookupItem)
        {
            string fieldName = GetFieldForListType(lookupItem.ListType);
            if (StringEval.HasValue(fieldName))
            {
                int ret = (int) Session.Evaluate(typeof (T),
                                                 CriteriaOperator.Parse("Count()"),
                                                 new BinaryOperator(fieldName, lookupItem));
                return ret;
            }
            return 0;
        }

        /// <summary>
        /// Filters the full collection, so logically deleted objects are included. The field is
        /// cleared and each object is saved one by one.
        /// </summary>
        public void RemoveAttributeFromItems(LookupListItem lookupItem)
        {
            string fieldName = GetFieldForListType(lookupItem.ListType);

            if (StringEval.HasValue(fieldName))
            {
                XPCollection<T> list = new XPCollection<T>(RawItems, new BinaryOperator(fieldName, lookupItem));
                foreach (T obj in list)
                {
                    obj.SetMemberValue(fieldName, null);
                    obj.Save();
                }
            }
        }

        protected virtual string GetFieldForListType(LookupListType lookupListType)
        {
            return string.Empty;
        }
        #endregion

        #region AutoIncID Support

        /// <summary>
        /// Empty, non-numeric or out-of-range ids are ignored so that saving is not held up. A
        /// numeric id is stored only if it is at least the next auto-increment value.
        /// </summary>
        public void RegisterVendorID(string vendorId)
        {
            if (StringEval.HasValue(_autoIncSettingName))
            {
                try
                {
                    int convertedId = Convert.ToInt32(vendorId);
                    RegisterSuccessfulSaveAutoIncValue(convertedId);
                }
                catch (OverflowException)
                {
                    // Ignore.
                    // If we fail, we don't want to hold things up.
                }
                catch (ArgumentException)
                {
                }
                catch (FormatException)
                {
                }
            }
        }

        /// <summary>
        /// Reads the next value and records it at once; since it equals NextAutoInc,
        /// RegisterSuccessfulSaveAutoIncValue always stores it.
        /// </summary>
        public int GetNextAutoIncVendorID()
        {
            int autoincIdToUse = NextAutoInc;
            RegisterSuccessfulSaveAutoIncValue(autoincIdToUse);
            return autoincIdToUse;
        }

        #region Properties

        protected int NextAutoInc
        {
            get
            {
                return HomeBaseApp.Model.Settings.GetNextAutoInc(_autoIncSettingName);
            }
        }

        private XPCollection<T> ViewableItemList
        {
            get
            {
                if (_viewableItemList == null)
                {
                    ReloadViewList();
                }
                return _viewableItemList;
            }
        }
        #endregion

        /// <summary>
        /// Example: with NextAutoInc at 120, a saved id of 150 is stored, while 90 is ignored.
        /// </summary>
        private void RegisterSuccessfulSaveAutoIncValue(int savedValue)
        {
            // ensure that we aren't using a number we've previously seen.
            if (savedValue >= NextAutoInc)
            {
                HomeBaseApp.Model.Settings.SetIntSetting(_autoIncSettingName, savedValue);
            }
        }
        #endregion

        #region VendorId validation & auto-generation

        protected virtual bool IsExistingVendorId(string idToCheck)
        {
            // This base implementation should be overridden if we need
            // any special handling.
            return false;
        }

        /// <summary>
        /// Unlike GetNextAutoIncVendorID, this records nothing. Candidates are zero-padded to six
        /// digits: 42 gives "000042", and if that id exists the loop tries "000043". Values above
        /// 999999 keep all their digits. With the base IsExistingVendorId the first candidate is
        /// always returned.
        /// </summary>
        public string GetNextAvailableAutoIncVendorID()
        {
            int candidateAutoIncId = NextAutoInc;
            string newAutoIncStr = candidateAutoIncId.ToString("000000");
            while (IsExistingVendorId(newAutoIncStr))
            {
                candidateAutoIncId++;
                newAutoIncStr = candidateAutoIncId.ToString("000000");
            }
            return newAutoIncStr;
        }

        #endregion

        /// <summary>
        /// Filters the non-deleted view, so logically deleted items never appear in the result.
        /// </summary>
        public XPCollection<T> GetFilteredList(CriteriaOperator filterOperator)
        {
            return new XPCollection<T>(ViewableItemList, filterOperator);
        }

        /// <summary>
        /// Keeps items whose TrackUpdated is on or after the given date; logically deleted items
        /// are excluded through the view.
        /// </summary>
        public ICollection<T> GetItemsForExport(DateTime changedSinceDate)
        {
            CriteriaOperator lastChangedSince = new BinaryOperator("TrackUpdated", changedSinceDate,
                                                                  BinaryOperatorType.GreaterOrEqual);
            return GetFilteredList(lastChangedSince);
        }

        public ICollection<T> GetItemsForExport()
        {
            return ViewableItemList;
        }

        /// <summary>
        /// Returns the full collection itself, including logically deleted items.
        /// </summary>
        public ICollection<T> GetAllItems()
        {
            return RawItems;
        }

        /// <summary>
        /// Evaluated InTransaction, so uncommitted changes in the session count. The record itself
        /// and logically deleted records are excluded, and any remaining match makes the value
        /// non-unique.
        /// </summary>
        public void OnUniqueFieldChangedEvent(object sender, UniqueFieldChangedEventArgs args)
        {
            CriteriaOperator filter =
                CriteriaOperator.And(new BinaryOperator(args.FieldName, args.NewFieldValue),
                                     new BinaryOperator("Oid", args.RecordOid, BinaryOperatorType.NotEqual),
                                     new BinaryOperator("LogicalDelete", false));
            XPCollection<T> list = new XPCollection<T>(PersistentCriteriaEvaluationBehavior.InTransaction,
                                                       Session, filter);
            args.IsUnique = (list.Count == 0);
        }

        /// <summary>
        /// Returns an empty string when T has no meta table.
        /// </summary>
        public string GetFieldMaskByFieldName(string fieldName)
        {
            MetaTable metaTable = MetaModel.GetMetaTableByType(typeof (T));
            if (metaTable != null)
            {
                return metaTable.GetFieldMaskByFieldName(fieldName);
            }
            return string.Empty;
        }
    }
}
