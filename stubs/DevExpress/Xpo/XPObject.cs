// Stand-in for DevExpress.Xpo: the persistent object base classes (state, hooks, member access, association collections).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo
{
    public abstract class XPBaseObject : IEditableObject, INotifyPropertyChanged
    {
        [ThreadStatic] internal static bool ConstructingForLoad;
        Session _session;
        internal int LockVersion;
        internal readonly Dictionary<string, XPBaseCollection> Collections = new Dictionary<string, XPBaseCollection>();

        /// <summary>
        /// Unlike XPO, whose parameterless constructor puts the object in the default session, this
        /// stub leaves Session null. Save, Delete and Reload then throw InvalidOperationException,
        /// and OnChanged skips association syncing.
        /// </summary>
        protected XPBaseObject() { IsLoading = ConstructingForLoad; }

        protected XPBaseObject(Session session)
        {
            _session = session;
            IsLoading = ConstructingForLoad;
            if (!IsLoading && session != null) AfterConstruction();
        }

        [Browsable(false)] public Session Session { get { return _session; } internal set { _session = value; } }
        [Browsable(false)] public bool IsLoading { get; internal set; }
        [Browsable(false)] public bool IsDeleted { get; internal set; }
        /// <summary>The object itself, so grids and lookups can bind a column or value to "This".</summary>
        [Browsable(false)] public XPBaseObject This { get { return this; } }

        public event PropertyChangedEventHandler PropertyChanged;

        internal XPClassInfo ClassInfo
        {
            get { return (_session != null ? _session.Dictionary : (XpoDefault.Dictionary ?? Session.SharedDictionary)).GetClassInfo(GetType()); }
        }

        public virtual void AfterConstruction() { }
        protected virtual void OnSaving() { }
        protected virtual void OnSaved() { }
        protected virtual void OnDeleting() { }
        protected virtual void OnLoaded() { }
        protected virtual void BeginEdit() { }
        protected virtual void EndEdit() { }
        protected virtual void CancelEdit() { }
        void IEditableObject.BeginEdit() { BeginEdit(); }
        void IEditableObject.EndEdit() { EndEdit(); }
        void IEditableObject.CancelEdit() { CancelEdit(); }

        internal void CallOnSaving() { OnSaving(); }
        internal void CallOnSaved() { OnSaved(); }
        internal void CallOnDeleting() { OnDeleting(); }
        internal void CallOnLoaded() { OnLoaded(); }

        protected virtual void OnChanged(string propertyName, object oldValue, object newValue)
        {
            XPMemberInfo m = _session == null ? null : ClassInfo.StorageMember(propertyName);
            if (_session != null && m != null && m.IsReference && m.AssociationName != null && !ReferenceEquals(oldValue, newValue))
            {
                Session.SyncAssociation(this, m, oldValue as XPBaseObject, newValue as XPBaseObject);
            }
            var h = PropertyChanged;
            if (h != null) h(this, new PropertyChangedEventArgs(propertyName));
        }

        public void Save() { RequireSession().Save(this); }
        public void Delete() { RequireSession().Delete(this); }
        public void Reload() { RequireSession().ReloadObject(this); }

        Session RequireSession()
        {
            if (_session == null) throw new InvalidOperationException("The object has no Session.");
            return _session;
        }

        public object GetMemberValue(string propertyName)
        {
            XPMemberInfo m = ClassInfo.FindMember(propertyName);
            return m != null ? m.GetValue(this) : DevExpress.Data.Filtering.ExpressionEvaluator.GetValue(this, propertyName);
        }

        public void SetMemberValue(string propertyName, object value)
        {
            XPMemberInfo m = ClassInfo.FindMember(propertyName);
            if (m == null) throw new ArgumentException("Unknown member " + propertyName + " on " + GetType().Name);
            m.SetValue(this, value);
        }

        protected XPCollection<T> GetCollection<T>(string propertyName) where T : class
        {
            return (XPCollection<T>)GetAssociationCollection(propertyName, () => new XPCollection<T>());
        }

        protected XPCollection GetCollection(string propertyName)
        {
            return (XPCollection)GetAssociationCollection(propertyName, () => new XPCollection());
        }

        XPBaseCollection GetAssociationCollection(string name, Func<XPBaseCollection> create)
        {
            lock (Collections)
            {
                XPBaseCollection c;
                if (Collections.TryGetValue(name, out c)) return c;
                XPMemberInfo member = ClassInfo.FindMember(name);
                if (member == null || !member.IsCollection) throw new ArgumentException("No association collection " + name + " on " + GetType().Name);
                c = create();
                c.InitAssociation(this, member, ClassInfo.GetAssociationPartner(member));
                Collections[name] = c;
                return c;
            }
        }

        internal XPBaseCollection FindAssociationCollection(string associationName)
        {
            XPMemberInfo m = ClassInfo.CollectionMembers.FirstOrDefault(x => x.AssociationName == associationName);
            XPBaseCollection c = null;
            if (m != null) lock (Collections) Collections.TryGetValue(m.Name, out c);
            return c;
        }

        internal IEnumerable<XPBaseObject> GetAssociationItems(XPMemberInfo collectionMember)
        {
            var c = collectionMember.GetValue(this) as XPBaseCollection;
            return c == null ? Enumerable.Empty<XPBaseObject>() : c.Cast<XPBaseObject>().ToList();
        }
    }

    public abstract class XPObject : XPBaseObject
    {
        int _oid = -1;
        protected XPObject() { }
        protected XPObject(Session session) : base(session) { }

        public int Oid { get { return _oid; } set { _oid = value; } }
    }
}
