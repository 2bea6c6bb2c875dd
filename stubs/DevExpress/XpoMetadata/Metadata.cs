// Stand-in for DevExpress.Xpo.Metadata: class and member descriptions of persistent classes, built by reflection.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DevExpress.Xpo.Metadata
{
    public class XPDictionary
    {
        readonly Dictionary<Type, XPClassInfo> _classes = new Dictionary<Type, XPClassInfo>();

        public XPClassInfo GetClassInfo(Type type)
        {
            if (type == null || !typeof(XPBaseObject).IsAssignableFrom(type)) return null;
            lock (_classes)
            {
                XPClassInfo ci;
                if (!_classes.TryGetValue(type, out ci)) { ci = new XPClassInfo(this, type); _classes[type] = ci; ci.Build(); }
                return ci;
            }
        }
    }

    public class XPClassInfo
    {
        readonly List<XPMemberInfo> _members = new List<XPMemberInfo>();
        internal readonly XPDictionary Dictionary;
        internal readonly Type ClassType;
        internal string TableName;
        internal bool IsPersistent, OptimisticLocking;
        internal List<XPMemberInfo> PersistentMembers = new List<XPMemberInfo>();
        internal List<XPMemberInfo> CollectionMembers = new List<XPMemberInfo>();

        internal XPClassInfo(XPDictionary dictionary, Type type) { Dictionary = dictionary; ClassType = type; }

        internal void Build()
        {
            var pa = (PersistentAttribute)Attribute.GetCustomAttribute(ClassType, typeof(PersistentAttribute), false);
            TableName = pa != null && !string.IsNullOrEmpty(pa.MapTo) ? pa.MapTo : ClassType.Name;
            IsPersistent = !ClassType.IsAbstract && !ClassType.IsDefined(typeof(NonPersistentAttribute), false);
            var ol = (OptimisticLockingAttribute)Attribute.GetCustomAttribute(ClassType, typeof(OptimisticLockingAttribute), true);
            OptimisticLocking = ol == null || ol.Enabled;
            var names = new HashSet<string>();
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = ClassType; t != null && t != typeof(XPBaseObject); t = t.BaseType)
            {
                foreach (PropertyInfo p in t.GetProperties(flags))
                {
                    MethodInfo get = p.GetGetMethod(false);
                    if (get == null || p.GetIndexParameters().Length > 0 || (t == typeof(XPObject) && p.Name != "Oid") || !names.Add(p.Name)) continue;
                    var m = new XPMemberInfo(this, p, p.PropertyType);
                    _members.Add(m);
                    if (m.IsCollection && m.AssociationName != null) CollectionMembers.Add(m);
                }
                foreach (FieldInfo f in t.GetFields(flags))
                {
                    if (f.IsLiteral || f.IsStatic || f.Name.Contains("<") || f.IsDefined(typeof(NonPersistentAttribute), false)) continue;
                    // Unlike XPO, which by default persists public fields and public read-write
                    // properties, this stub makes only fields marked Persistent or Association
                    // into persistent members. Properties are listed in Members, and collection
                    // properties can enter CollectionMembers, but no property ever enters
                    // PersistentMembers.
                    bool marked = f.IsDefined(typeof(PersistentAttribute), false) || f.IsDefined(typeof(AssociationAttribute), false);
                    if (!marked || !names.Add(f.Name)) continue;
                    var m = new XPMemberInfo(this, f, f.FieldType);
                    _members.Add(m);
                    if (m.IsCollection) { if (m.AssociationName != null) CollectionMembers.Add(m); }
                    else { m.IsPersistent = true; PersistentMembers.Add(m); }
                }
            }
        }

        public ICollection<XPMemberInfo> Members { get { return _members; } }

        public XPMemberInfo GetPersistentMember(string name)
        {
            return PersistentMembers.FirstOrDefault(m => m.Name == name);
        }

        internal XPMemberInfo FindMember(string name)
        {
            return _members.FirstOrDefault(m => m.Name == name);
        }

        /// <summary>The member that stores a property: the alias target, or the member itself when it is a field.</summary>
        internal XPMemberInfo StorageMember(string name)
        {
            XPMemberInfo m = FindMember(name);
            if (m == null || m.IsPersistent) return m;
            var alias = (PersistentAliasAttribute)m.Attributes.FirstOrDefault(a => a is PersistentAliasAttribute);
            // An alias is resolved only when its expression is a single bracketed name of a
            // persistent member, as in "[Owner]". Any other expression gives null here, whereas a
            // real PersistentAlias accepts any criteria expression.
            return alias == null ? null : GetPersistentMember(alias.AliasExpression.Trim('[', ']'));
        }

        /// <summary>The reference member on the element class that pairs with an association collection.</summary>
        internal XPMemberInfo GetAssociationPartner(XPMemberInfo collection)
        {
            XPClassInfo other = Dictionary.GetClassInfo(collection.CollectionElementType);
            return other == null ? null : other.PersistentMembers.FirstOrDefault(m => m.AssociationName == collection.AssociationName && m.IsReference);
        }

        public override string ToString() { return ClassType.FullName; }
    }

    public class XPMemberInfo
    {
        readonly MemberInfo _member;
        readonly Attribute[] _attributes;
        internal bool IsPersistent;
        internal readonly string MappingField, AssociationName;
        internal readonly bool IsReference, IsCollection, IsAggregated, IsIndexed;
        internal readonly Type CollectionElementType;

        internal XPMemberInfo(XPClassInfo owner, MemberInfo member, Type type)
        {
            Owner = owner; _member = member; MemberType = type;
            _attributes = Attribute.GetCustomAttributes(member, true);
            var pa = _attributes.OfType<PersistentAttribute>().FirstOrDefault();
            MappingField = pa != null && !string.IsNullOrEmpty(pa.MapTo) ? pa.MapTo : member.Name;
            var assoc = _attributes.OfType<AssociationAttribute>().FirstOrDefault();
            AssociationName = assoc == null ? null : assoc.Name;
            IsReference = typeof(XPBaseObject).IsAssignableFrom(type);
            IsCollection = typeof(XPBaseCollection).IsAssignableFrom(type);
            if (IsCollection)
                CollectionElementType = assoc != null && assoc.ElementType != null ? assoc.ElementType
                    : (type.IsGenericType ? type.GetGenericArguments()[0] : typeof(XPBaseObject));
            IsAggregated = _attributes.OfType<AggregatedAttribute>().Any();
            IsIndexed = _attributes.OfType<IndexedAttribute>().Any();
        }

        public string Name { get { return _member.Name; } }
        public Type MemberType { get; private set; }
        public XPClassInfo Owner { get; private set; }
        public IEnumerable<Attribute> Attributes { get { return _attributes; } }

        public bool IsPublic
        {
            get
            {
                var p = _member as PropertyInfo;
                return p != null ? p.GetGetMethod(false) != null : ((FieldInfo)_member).IsPublic;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                var p = _member as PropertyInfo;
                return p != null ? p.GetSetMethod(false) == null : ((FieldInfo)_member).IsInitOnly;
            }
        }

        public int MappingFieldSize
        {
            get
            {
                var s = _attributes.OfType<SizeAttribute>().FirstOrDefault();
                return s != null ? s.Size : SizeAttribute.DefaultStringMappingFieldSize;
            }
        }

        public object GetValue(object obj)
        {
            var p = _member as PropertyInfo;
            return p != null ? p.GetValue(obj, null) : ((FieldInfo)_member).GetValue(obj);
        }

        public void SetValue(object obj, object value)
        {
            var p = _member as PropertyInfo;
            if (p != null) { if (p.CanWrite) p.SetValue(obj, value, null); } else ((FieldInfo)_member).SetValue(obj, value);
        }

        public override string ToString() { return Name; }
    }
}

namespace DevExpress.Xpo.Metadata.Helpers { internal class Placeholder { } }
namespace DevExpress.Xpo.Metadata.Rules { internal class Placeholder { } }
