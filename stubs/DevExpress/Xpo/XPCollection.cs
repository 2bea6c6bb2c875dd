// Stand-in for DevExpress.Xpo: XPCollection / XPCollection<T> (database queries, in-memory filters of another collection, association collections) with WinForms binding support.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo
{
    public abstract class XPBaseCollection : IList, IBindingList, ITypedList
    {
        List<object> _items = new List<object>();
        bool _loaded;
        SortingCollection _sorting;
        internal Session _session;
        internal Type _elementType;
        CriteriaOperator _criteria;
        XPBaseCollection _source;
        bool _inTransaction;
        XPBaseObject _owner;
        XPMemberInfo _partner;

        protected XPBaseCollection() { LoadingEnabled = true; BindingBehavior = CollectionBindingBehavior.AllowNewAndRemove; }

        internal void InitQuery(Session session, Type type, CriteriaOperator criteria, bool inTransaction)
        {
            _session = session; _elementType = type; _criteria = criteria; _inTransaction = inTransaction;
        }

        internal void InitCopy(Session session, Type type, XPBaseCollection source, CriteriaOperator criteria)
        {
            _session = session ?? source._session; _elementType = type; _source = source; _criteria = criteria;
            CopyFromSource();
        }

        internal void InitAssociation(XPBaseObject owner, XPMemberInfo member, XPMemberInfo partner)
        {
            _owner = owner; _session = owner.Session; _elementType = member.CollectionElementType; _partner = partner;
        }

        void CopyFromSource()
        {
            _items = _source.Snapshot().Where(o => ExpressionEvaluator.Evaluate(_criteria, o)).ToList();
            _loaded = true;
            ApplySorting();
        }

        public bool LoadingEnabled { get; set; }
        public bool IsLoaded { get { return _loaded; } }
        public bool DeleteObjectOnRemove { get; set; }
        public CollectionBindingBehavior BindingBehavior { get; set; }

        public SortingCollection Sorting
        {
            get { return _sorting ?? (_sorting = new SortingCollection()); }
            set { _sorting = value; if (_loaded) { ApplySorting(); OnReset(); } }
        }

        public void Load() { if (!_loaded) Reload(); }

        public void Reload()
        {
            if (_source != null) CopyFromSource();
            else if (!LoadingEnabled) _loaded = true;
            else if (_owner != null) LoadAssociation();
            else
            {
                if (_session == null) throw new InvalidOperationException("The collection has no Session.");
                // The criteria are tested in memory, one object at a time, through
                // ExpressionEvaluator against what Session.Query returns. DevExpress XPO, under
                // its default evaluation behavior, instead turns the criteria into a query that
                // the data store runs.
                _items = _session.Query(_elementType, o => ExpressionEvaluator.Evaluate(_criteria, o), _inTransaction);
                _loaded = true;
                ApplySorting();
            }
            OnReset();
        }

        void LoadAssociation()
        {
            var owner = _owner as XPObject;
            _items = new List<object>();
            if (_partner != null && _session != null)
            {
                Func<object, bool> mine = o => ReferenceEquals(_partner.GetValue(o), _owner);
                if (owner == null || owner.Oid != -1) _items = _session.Query(_elementType, mine, false);
                foreach (var o in _session.PendingNewObjects.Where(o => _elementType.IsInstanceOfType(o) && mine(o) && !_items.Contains(o))) _items.Add(o);
            }
            _loaded = true;
            ApplySorting();
        }

        void ApplySorting()
        {
            if (_sorting == null || _sorting.Count == 0) return;
            IOrderedEnumerable<object> ordered = null;
            foreach (SortProperty sp in _sorting)
            {
                SortProperty p = sp;
                Func<object, object> key = o => ExpressionEvaluator.GetValue(o, p.PropertyName);
                bool desc = p.Direction == SortingDirection.Descending;
                ordered = ordered == null
                    ? (desc ? _items.OrderByDescending(key, SortComparer.Instance) : _items.OrderBy(key, SortComparer.Instance))
                    : (desc ? ordered.ThenByDescending(key, SortComparer.Instance) : ordered.ThenBy(key, SortComparer.Instance));
            }
            _items = ordered.ToList();
        }

        sealed class SortComparer : IComparer<object>
        {
            public static readonly SortComparer Instance = new SortComparer();
            public int Compare(object x, object y)
            {
                if (x is string && y is string) return string.Compare((string)x, (string)y, StringComparison.CurrentCultureIgnoreCase);
                return ExpressionEvaluator.Compare(x, y);
            }
        }

        internal List<object> Items
        {
            get
            {
                if (!_loaded && LoadingEnabled) Reload();
                return _items;
            }
        }

        internal object[] Snapshot() { lock (SyncRoot) return Items.ToArray(); }

        internal void AddSilently(object o)
        {
            if (_loaded && !_items.Contains(o)) { _items.Add(o); OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, _items.Count - 1)); }
        }

        internal void RemoveSilently(object o)
        {
            int i = _loaded ? _items.IndexOf(o) : -1;
            if (i >= 0) { _items.RemoveAt(i); OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, i)); }
        }

        protected int BaseAdd(object o)
        {
            var list = Items;
            int i = list.IndexOf(o);
            if (i >= 0) return i;
            if (_owner != null && _partner != null && !ReferenceEquals(_partner.GetValue(o), _owner)) _partner.SetValue(o, _owner);
            list.Add(o);
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, list.Count - 1));
            return list.Count - 1;
        }

        protected bool BaseRemove(object o)
        {
            var list = Items;
            int i = list.IndexOf(o);
            if (i < 0) return false;
            list.RemoveAt(i);
            if (_owner != null && _partner != null && ReferenceEquals(_partner.GetValue(o), _owner)) _partner.SetValue(o, null);
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, i));
            if (DeleteObjectOnRemove && _session != null) _session.Delete(o);
            return true;
        }

        public int Count { get { return Items.Count; } }
        public bool IsReadOnly { get { return false; } }
        public bool IsFixedSize { get { return false; } }
        public bool IsSynchronized { get { return false; } }
        public object SyncRoot { get { return this; } }

        public void Clear()
        {
            foreach (object o in Snapshot()) BaseRemove(o);
            OnReset();
        }

        public void RemoveAt(int index) { BaseRemove(Items[index]); }

        object IList.this[int index] { get { return Items[index]; } set { throw new NotSupportedException(); } }
        int IList.Add(object value) { return BaseAdd(value); }
        bool IList.Contains(object value) { return Items.Contains(value); }
        int IList.IndexOf(object value) { return Items.IndexOf(value); }
        void IList.Insert(int index, object value) { BaseAdd(value); }
        void IList.Remove(object value) { BaseRemove(value); }
        void ICollection.CopyTo(Array array, int index) { ((ICollection)Items).CopyTo(array, index); }
        IEnumerator IEnumerable.GetEnumerator() { return Snapshot().GetEnumerator(); }

        #region IBindingList, ITypedList
        public event ListChangedEventHandler ListChanged;
        protected void OnListChanged(ListChangedEventArgs e) { var h = ListChanged; if (h != null) h(this, e); }
        void OnReset() { OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1)); }

        bool IBindingList.AllowNew { get { return (BindingBehavior & CollectionBindingBehavior.AllowNew) != 0; } }
        bool IBindingList.AllowEdit { get { return true; } }
        bool IBindingList.AllowRemove { get { return (BindingBehavior & CollectionBindingBehavior.AllowRemove) != 0; } }
        bool IBindingList.SupportsChangeNotification { get { return true; } }
        bool IBindingList.SupportsSearching { get { return false; } }
        bool IBindingList.SupportsSorting { get { return false; } }
        bool IBindingList.IsSorted { get { return false; } }
        PropertyDescriptor IBindingList.SortProperty { get { return null; } }
        ListSortDirection IBindingList.SortDirection { get { return ListSortDirection.Ascending; } }
        object IBindingList.AddNew()
        {
            object o = Activator.CreateInstance(_elementType, _session);
            BaseAdd(o);
            return o;
        }
        void IBindingList.AddIndex(PropertyDescriptor property) { }
        void IBindingList.RemoveIndex(PropertyDescriptor property) { }
        void IBindingList.ApplySort(PropertyDescriptor property, ListSortDirection direction) { throw new NotSupportedException(); }
        void IBindingList.RemoveSort() { }
        int IBindingList.Find(PropertyDescriptor property, object key)
        {
            var list = Items;
            for (int i = 0; i < list.Count; i++) if (Equals(property.GetValue(list[i]), key)) return i;
            return -1;
        }

        public string GetListName(PropertyDescriptor[] listAccessors) { return _elementType == null ? "" : _elementType.Name; }

        /// <summary>The element class's properties (via TypeDescriptor), including "This", which returns the row object itself.</summary>
        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            Type t = _elementType ?? typeof(object);
            if (listAccessors != null && listAccessors.Length > 0)
            {
                Type p = listAccessors[listAccessors.Length - 1].PropertyType;
                t = typeof(XPBaseCollection).IsAssignableFrom(p) && p.IsGenericType ? p.GetGenericArguments()[0] : p;
            }
            return TypeDescriptor.GetProperties(t);
        }
        #endregion
    }

    public class XPCollection : XPBaseCollection
    {
        internal XPCollection() { }
        public XPCollection(Session session, Type objType) { InitQuery(session, objType, null, false); }
    }

    public class XPCollection<T> : XPBaseCollection, IList<T> where T : class
    {
        internal XPCollection() { }
        public XPCollection(Session session) { InitQuery(session, typeof(T), null, false); }
        public XPCollection(Session session, CriteriaOperator criteria) { InitQuery(session, typeof(T), criteria, false); }
        public XPCollection(PersistentCriteriaEvaluationBehavior behavior, Session session, CriteriaOperator criteria)
        { InitQuery(session, typeof(T), criteria, behavior == PersistentCriteriaEvaluationBehavior.InTransaction); }
        public XPCollection(Session session, XPBaseCollection originalCollection, CriteriaOperator copyFilter) { InitCopy(session, typeof(T), originalCollection, copyFilter); }
        public XPCollection(XPBaseCollection originalCollection, CriteriaOperator copyFilter) { InitCopy(null, typeof(T), originalCollection, copyFilter); }

        public T this[int index] { get { return (T)Items[index]; } set { throw new NotSupportedException(); } }
        public void Add(T item) { BaseAdd(item); }
        public bool Remove(T item) { return BaseRemove(item); }
        public bool Contains(T item) { return Items.Contains(item); }
        public int IndexOf(T item) { return Items.IndexOf(item); }
        public void Insert(int index, T item) { BaseAdd(item); }
        public void CopyTo(T[] array, int arrayIndex) { foreach (object o in Snapshot()) array[arrayIndex++] = (T)o; }
        public IEnumerator<T> GetEnumerator() { return Snapshot().Cast<T>().GetEnumerator(); }
    }
}
