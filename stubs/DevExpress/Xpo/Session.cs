// Stand-in for DevExpress.Xpo: the Session, which maps persistent objects to a SQLite file (identity map, transactions, deferred deletion).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo
{
    public class Session : Component
    {
        internal static readonly XPDictionary SharedDictionary = new XPDictionary();
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        const string DateFormat = "yyyy-MM-dd HH:mm:ss.fffffff";

        readonly IDataLayer _layer;
        readonly object _sync = new object();
        /// <summary>
        /// Objects are held by strong references keyed by type and int Oid, so once loaded they
        /// stay in memory for the session's life. PurgeDeletedObjects drops only deleted ones.
        /// DevExpress keeps a weak identity map by default.
        /// </summary>
        readonly Dictionary<Type, Dictionary<int, XPBaseObject>> _identity = new Dictionary<Type, Dictionary<int, XPBaseObject>>();
        readonly HashSet<string> _ensuredTables = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        readonly List<XPBaseObject> _saveQueue = new List<XPBaseObject>();
        readonly List<XPBaseObject> _deleteQueue = new List<XPBaseObject>();
        readonly List<XPBaseObject> _deletedInTransaction = new List<XPBaseObject>();
        readonly HashSet<XPBaseObject> _processing = new HashSet<XPBaseObject>();
        readonly Dictionary<XPBaseObject, int> _processCount = new Dictionary<XPBaseObject, int>();
        readonly List<XPObject> _insertedInBatch = new List<XPObject>();
        SQLiteConnection _connection;
        int _transactionDepth;
        bool _inBatch, _disconnected;

        public Session(IDataLayer layer)
        {
            _layer = layer;
        }

        public event SessionManipulationEventHandler BeforeConnect;

        public XPDictionary Dictionary { get { return _layer != null ? _layer.Dictionary : SharedDictionary; } }
        public bool IsConnected { get { return !_disconnected; } }
        public bool InTransaction { get { return _transactionDepth > 0; } }

        #region connection and schema
        SQLiteConnection Connection
        {
            get
            {
                if (_connection != null) return _connection;
                if (_disconnected)
                {
                    _disconnected = false;
                    var h = BeforeConnect;
                    if (h != null) h(this, new SessionManipulationEventArgs(this));
                }
                var store = _layer == null ? null : _layer.DataStore as ConnectionStringDataStore;
                if (store == null) throw new InvalidOperationException("The session has no data store.");
                string provider = store.Get("XpoProvider");
                // Only SQLite can be opened: any other XpoProvider value throws
                // NotSupportedException, unlike DevExpress, which supports many database
                // providers.
                if (provider != null && !provider.Equals("SQLite", StringComparison.OrdinalIgnoreCase))
                    throw new NotSupportedException("Only the SQLite provider is available (" + provider + ").");
                string path = store.Get("Data Source") ?? store.Get("DataSource");
                if (string.IsNullOrEmpty(path)) throw new InvalidOperationException("No Data Source in connection string " + store.ConnectionString);
                if (Path.DirectorySeparatorChar == '/') path = path.Replace('\\', '/');
                var conn = new SQLiteConnection("Data Source=" + path + ";Pooling=False;Flags=GetAllAsText");
                conn.Open();
                _connection = conn;
                return conn;
            }
        }

        SQLiteCommand Command(string sql, params object[] args)
        {
            var cmd = Connection.CreateCommand();
            cmd.CommandText = sql;
            for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
            return cmd;
        }

        int Execute(string sql, params object[] args)
        {
            using (var cmd = Command(sql, args)) return cmd.ExecuteNonQuery();
        }

        List<Dictionary<string, object>> Read(string sql, params object[] args)
        {
            var rows = new List<Dictionary<string, object>>();
            using (var cmd = Command(sql, args))
            using (var r = cmd.ExecuteReader())
                while (r.Read())
                {
                    var row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                    for (int i = 0; i < r.FieldCount; i++) row[r.GetName(i)] = r.IsDBNull(i) ? null : r.GetValue(i);
                    rows.Add(row);
                }
            return rows;
        }

        static string Q(string name) { return "\"" + name.Replace("\"", "\"\"") + "\""; }

        static string SqlType(Type t)
        {
            t = Nullable.GetUnderlyingType(t) ?? t;
            if (t == typeof(string) || t == typeof(char) || t == typeof(Guid)) return "TEXT";
            if (t == typeof(double) || t == typeof(float)) return "REAL";
            if (t == typeof(decimal)) return "NUMERIC";
            if (t == typeof(DateTime)) return "DATETIME";
            if (t == typeof(byte[])) return "BLOB";
            // System.Data.SQLite reads INT as Int32, BIT as Boolean and INTEGER as Int64; references hold an int OID.
            if (t == typeof(int) || t.IsEnum || typeof(XPBaseObject).IsAssignableFrom(t)) return "INT";
            if (t == typeof(bool)) return "BIT";
            return "INTEGER";
        }

        public void CreateObjectTypeRecords()
        {
            lock (_sync) Execute("CREATE TABLE IF NOT EXISTS \"XPObjectType\" (OID INTEGER PRIMARY KEY AUTOINCREMENT, TypeName TEXT UNIQUE, AssemblyName TEXT)");
        }

        public void UpdateSchema(params Type[] types)
        {
            if (types == null) return;
            lock (_sync)
                foreach (Type t in types)
                {
                    XPClassInfo ci = Dictionary.GetClassInfo(t);
                    if (ci != null && ci.IsPersistent) EnsureTable(ci);
                }
        }

        void EnsureTable(XPClassInfo ci)
        {
            if (!ci.IsPersistent) throw new InvalidOperationException(ci.ClassType.Name + " is not a persistent class.");
            if (_ensuredTables.Contains(ci.TableName)) return;
            var store = _layer == null ? null : _layer.DataStore;
            bool mayCreate = store == null || (store.AutoCreateOption != AutoCreateOption.None && store.AutoCreateOption != AutoCreateOption.SchemaAlreadyExists);
            var existing = new HashSet<string>(Read("PRAGMA table_info(" + Q(ci.TableName) + ")").Select(r => Convert.ToString(r["name"], Inv)), StringComparer.OrdinalIgnoreCase);
            if (mayCreate)
            {
                if (existing.Count == 0)
                {
                    Execute("CREATE TABLE IF NOT EXISTS " + Q(ci.TableName) + " (OID INTEGER PRIMARY KEY AUTOINCREMENT, " +
                        string.Join("", ci.PersistentMembers.Select(m => Q(m.MappingField) + " " + SqlType(m.MemberType) + ", ")) +
                        "OptimisticLockField INTEGER, GCRecord INTEGER)");
                }
                else
                {
                    foreach (XPMemberInfo m in ci.PersistentMembers.Where(m => !existing.Contains(m.MappingField)))
                        Execute("ALTER TABLE " + Q(ci.TableName) + " ADD COLUMN " + Q(m.MappingField) + " " + SqlType(m.MemberType));
                    foreach (string extra in new[] { "OptimisticLockField", "GCRecord" }.Where(c => !existing.Contains(c)))
                        Execute("ALTER TABLE " + Q(ci.TableName) + " ADD COLUMN " + extra + " INTEGER");
                }
                foreach (XPMemberInfo m in ci.PersistentMembers.Where(m => m.IsIndexed || m.IsReference))
                    Execute("CREATE INDEX IF NOT EXISTS " + Q("i" + m.MappingField + "_" + ci.TableName) + " ON " + Q(ci.TableName) + " (" + Q(m.MappingField) + ")");
                Execute("CREATE INDEX IF NOT EXISTS " + Q("iGCRecord_" + ci.TableName) + " ON " + Q(ci.TableName) + " (GCRecord)");
                if (Read("SELECT name FROM sqlite_master WHERE type='table' AND name='XPObjectType'").Count > 0)
                    Execute("INSERT OR IGNORE INTO \"XPObjectType\" (TypeName, AssemblyName) VALUES (@p0, @p1)", ci.ClassType.FullName, ci.ClassType.Assembly.GetName().Name);
            }
            _ensuredTables.Add(ci.TableName);
        }
        #endregion

        #region loading
        Dictionary<int, XPBaseObject> IdentityFor(Type t)
        {
            Dictionary<int, XPBaseObject> map;
            if (!_identity.TryGetValue(t, out map)) _identity[t] = map = new Dictionary<int, XPBaseObject>();
            return map;
        }

        XPClassInfo ClassInfoOf(Type t)
        {
            XPClassInfo ci = Dictionary.GetClassInfo(t);
            if (ci == null) throw new ArgumentException(t + " is not a persistent class.");
            return ci;
        }

        static object FromDb(object v, Type t)
        {
            Type u = Nullable.GetUnderlyingType(t);
            if (v == null || (v is string && ((string)v).Length == 0 && t != typeof(string)))
                return (u != null || !t.IsValueType) ? null : Activator.CreateInstance(t);
            t = u ?? t;
            string s = v as string;
            if (t == typeof(string)) return s ?? Convert.ToString(v, Inv);
            if (t.IsEnum) return Enum.ToObject(t, s != null ? long.Parse(s, Inv) : Convert.ToInt64(v, Inv));
            if (t == typeof(bool))
            {
                if (s == null) return Convert.ToInt64(v, Inv) != 0;
                long n; return long.TryParse(s, NumberStyles.Any, Inv, out n) ? n != 0 : bool.Parse(s);
            }
            if (t == typeof(DateTime))
            {
                if (v is DateTime) return v;
                DateTime d;
                if (DateTime.TryParseExact(s, new[] { DateFormat, "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss.FFFFFFFK" }, Inv, DateTimeStyles.None, out d)) return d;
                return DateTime.Parse(s, Inv);
            }
            if (t == typeof(Guid)) return new Guid(s ?? v.ToString());
            if (t == typeof(char)) return (s ?? v.ToString())[0];
            if (t == typeof(TimeSpan)) return TimeSpan.FromTicks(Convert.ToInt64(v, Inv));
            if (t == typeof(byte[])) return v as byte[] ?? System.Text.Encoding.UTF8.GetBytes(s);
            if (s != null && (t == typeof(int) || t == typeof(long) || t == typeof(short) || t == typeof(byte)) && s.IndexOfAny(new[] { '.', 'e', 'E' }) >= 0)
                return Convert.ChangeType(double.Parse(s, Inv), t, Inv);
            return Convert.ChangeType(v, t, Inv);
        }

        static object ToDb(object v)
        {
            if (v == null) return DBNull.Value;
            var xp = v as XPObject;
            if (xp != null) return xp.Oid == -1 ? (object)DBNull.Value : xp.Oid;
            if (v is XPBaseObject) return DBNull.Value;
            if (v is Enum) return Convert.ToInt64(v, Inv);
            if (v is bool) return (bool)v ? 1L : 0L;
            if (v is DateTime) return ((DateTime)v).ToString(DateFormat, Inv);
            if (v is decimal) return (double)(decimal)v;
            if (v is char || v is Guid) return v.ToString();
            if (v is TimeSpan) return ((TimeSpan)v).Ticks;
            return v;
        }

        /// <summary>Turns rows into objects, reusing objects this session already holds.</summary>
        List<XPBaseObject> Materialize(XPClassInfo ci, List<Dictionary<string, object>> rows, bool refresh)
        {
            var map = IdentityFor(ci.ClassType);
            var result = new List<XPBaseObject>();
            var fresh = new List<KeyValuePair<XPBaseObject, Dictionary<string, object>>>();
            foreach (var row in rows)
            {
                int oid = Convert.ToInt32(row["OID"], Inv);
                XPBaseObject obj;
                if (!map.TryGetValue(oid, out obj))
                {
                    obj = Create(ci.ClassType);
                    ((XPObject)obj).Oid = oid;
                    map[oid] = obj;
                    fresh.Add(new KeyValuePair<XPBaseObject, Dictionary<string, object>>(obj, row));
                }
                else if (refresh)
                {
                    obj.IsLoading = true;
                    fresh.Add(new KeyValuePair<XPBaseObject, Dictionary<string, object>>(obj, row));
                }
                result.Add(obj);
            }
            foreach (var p in fresh)
            {
                object lockValue;
                p.Key.LockVersion = p.Value.TryGetValue("OptimisticLockField", out lockValue) && lockValue != null ? Convert.ToInt32(lockValue, Inv) : 0;
                foreach (XPMemberInfo m in ci.PersistentMembers)
                {
                    object v;
                    if (!p.Value.TryGetValue(m.MappingField, out v)) continue;
                    if (m.IsReference) m.SetValue(p.Key, v == null ? null : LoadReference(m.MemberType, Convert.ToInt32(v, Inv)));
                    else m.SetValue(p.Key, FromDb(v, m.MemberType));
                }
            }
            foreach (var p in fresh)
            {
                p.Key.IsLoading = false;
                p.Key.CallOnLoaded();
            }
            return result;
        }

        XPBaseObject Create(Type t)
        {
            bool old = XPBaseObject.ConstructingForLoad;
            XPBaseObject.ConstructingForLoad = true;
            try
            {
                ConstructorInfo withSession = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(Session) }, null);
                if (withSession != null) return (XPBaseObject)withSession.Invoke(new object[] { this });
                var obj = (XPBaseObject)Activator.CreateInstance(t, true);
                obj.Session = this;
                return obj;
            }
            finally { XPBaseObject.ConstructingForLoad = old; }
        }

        XPBaseObject LoadReference(Type t, int oid)
        {
            XPClassInfo ci = Dictionary.GetClassInfo(t);
            if (ci == null || !ci.IsPersistent) return null;
            XPBaseObject obj;
            if (IdentityFor(t).TryGetValue(oid, out obj)) return obj;
            EnsureTable(ci);
            return Materialize(ci, Read("SELECT * FROM " + Q(ci.TableName) + " WHERE OID = @p0", oid), false).FirstOrDefault();
        }

        public object GetObjectByKey(Type classType, object id)
        {
            lock (_sync)
            {
                XPClassInfo ci = ClassInfoOf(classType);
                // Keys are always converted to int, so a Guid or non-numeric string key throws
                // here; DevExpress accepts any key type that matches the class.
                int oid = Convert.ToInt32(id, Inv);
                XPBaseObject obj;
                if (!IdentityFor(classType).TryGetValue(oid, out obj))
                {
                    EnsureTable(ci);
                    obj = Materialize(ci, Read("SELECT * FROM " + Q(ci.TableName) + " WHERE OID = @p0 AND GCRecord IS NULL", oid), false).FirstOrDefault();
                }
                return obj == null || obj.IsDeleted ? null : obj;
            }
        }

        internal void ReloadObject(XPBaseObject obj)
        {
            lock (_sync)
            {
                var xp = obj as XPObject;
                if (xp == null || xp.Oid == -1) return;
                XPClassInfo ci = ClassInfoOf(obj.GetType());
                EnsureTable(ci);
                Materialize(ci, Read("SELECT * FROM " + Q(ci.TableName) + " WHERE OID = @p0", xp.Oid), true);
            }
        }

        /// <summary>All stored, not deleted objects of a class that meet the filter; with inTransaction also the objects saved but not yet committed.</summary>
        internal List<object> Query(Type classType, Func<object, bool> filter, bool inTransaction)
        {
            lock (_sync)
            {
                XPClassInfo ci = ClassInfoOf(classType);
                if (!ci.IsPersistent) return new List<object>();
                EnsureTable(ci);
                var result = Materialize(ci, Read("SELECT * FROM " + Q(ci.TableName) + " WHERE GCRecord IS NULL ORDER BY OID"), false)
                    .Where(o => !o.IsDeleted).Cast<object>().ToList();
                if (inTransaction || _inBatch)
                    result.AddRange(_saveQueue.Where(o => classType.IsInstanceOfType(o) && !o.IsDeleted && ((XPObject)o).Oid == -1));
                return filter == null ? result : result.Where(filter).ToList();
            }
        }

        public object Evaluate(Type objType, CriteriaOperator expression, CriteriaOperator criteria)
        {
            // Only Count() is supported; DevExpress evaluates other aggregates and expressions as
            // well.
            if (!(expression is AggregateCount)) throw new NotSupportedException("Only Count() can be evaluated: " + expression);
            // The count is taken in memory by loading every live row of the class and filtering it
            // with ExpressionEvaluator, not by a SQL aggregate as DevExpress does. Objects saved
            // but not yet committed in an open transaction are not counted, since inTransaction is
            // false.
            return Query(objType, o => ExpressionEvaluator.Evaluate(criteria, o), false).Count;
        }
        #endregion

        #region saving and deleting
        public void BeginTransaction()
        {
            lock (_sync) _transactionDepth++;
        }

        public void CommitTransaction()
        {
            lock (_sync)
            {
                if (_transactionDepth > 0 && --_transactionDepth == 0)
                {
                    _deletedInTransaction.Clear();
                    RunBatch(null);
                }
            }
        }

        public void RollbackTransaction()
        {
            lock (_sync)
            {
                _transactionDepth = 0;
                _saveQueue.Clear();
                _deleteQueue.Clear();
                foreach (var o in _deletedInTransaction) o.IsDeleted = false;
                _deletedInTransaction.Clear();
            }
        }

        public void Save(object theObject)
        {
            var obj = theObject as XPBaseObject;
            if (obj == null) throw new ArgumentException("Not a persistent object.");
            lock (_sync)
            {
                if (obj.Session == null) obj.Session = this;
                if (!_saveQueue.Contains(obj) && !_processing.Contains(obj)) _saveQueue.Add(obj);
                if (!InTransaction && !_inBatch) RunBatch(null);
            }
        }

        public void Delete(object theObject)
        {
            lock (_sync)
            {
                if (InTransaction || _inBatch) DeleteCore((XPBaseObject)theObject);
                else RunBatch(() => DeleteCore((XPBaseObject)theObject));
            }
        }

        public void Delete(ICollection objects)
        {
            lock (_sync)
            {
                var list = objects.Cast<XPBaseObject>().ToList();
                if (InTransaction || _inBatch) list.ForEach(DeleteCore);
                else RunBatch(() => list.ForEach(DeleteCore));
            }
        }

        void DeleteCore(XPBaseObject obj)
        {
            if (obj == null || obj.IsDeleted) return;
            obj.CallOnDeleting();
            obj.IsDeleted = true;
            if (InTransaction) _deletedInTransaction.Add(obj);
            _saveQueue.Remove(obj);
            XPClassInfo ci = ClassInfoOf(obj.GetType());
            foreach (XPMemberInfo m in ci.PersistentMembers.Where(m => m.IsReference && m.AssociationName != null))
            {
                var owner = m.GetValue(obj) as XPBaseObject;
                XPBaseCollection c = owner == null ? null : owner.FindAssociationCollection(m.AssociationName);
                if (c != null) c.RemoveSilently(obj);
            }
            foreach (XPMemberInfo cm in ci.CollectionMembers)
            {
                XPMemberInfo partner = ci.GetAssociationPartner(cm);
                foreach (XPBaseObject child in obj.GetAssociationItems(cm))
                {
                    if (cm.IsAggregated) DeleteCore(child);
                    else if (partner != null && !child.IsDeleted) { partner.SetValue(child, null); if (!_saveQueue.Contains(child)) _saveQueue.Add(child); }
                }
            }
            if (obj is XPObject && ((XPObject)obj).Oid != -1) _deleteQueue.Add(obj);
        }

        void RunBatch(Action work)
        {
            bool outer = !_inBatch;
            _inBatch = true;
            SQLiteTransaction tx = outer ? Connection.BeginTransaction() : null;
            try
            {
                if (work != null) work();
                while (_saveQueue.Count > 0 || _deleteQueue.Count > 0)
                {
                    while (_saveQueue.Count > 0)
                    {
                        XPBaseObject o = _saveQueue[0];
                        _saveQueue.RemoveAt(0);
                        if (!o.IsDeleted) ProcessSave(o);
                    }
                    while (_deleteQueue.Count > 0)
                    {
                        XPBaseObject o = _deleteQueue[0];
                        _deleteQueue.RemoveAt(0);
                        XPClassInfo ci = ClassInfoOf(o.GetType());
                        EnsureTable(ci);
                        Execute("UPDATE " + Q(ci.TableName) + " SET GCRecord = @p0, OptimisticLockField = COALESCE(OptimisticLockField, 0) + 1 WHERE OID = @p1",
                            new Random().Next(1, int.MaxValue), ((XPObject)o).Oid);
                    }
                }
                if (tx != null) tx.Commit();
            }
            catch
            {
                if (tx != null)
                {
                    tx.Rollback();
                    foreach (XPObject o in _insertedInBatch) { IdentityFor(o.GetType()).Remove(o.Oid); o.Oid = -1; }
                }
                _saveQueue.Clear();
                _deleteQueue.Clear();
                throw;
            }
            finally
            {
                if (outer)
                {
                    _inBatch = false;
                    _insertedInBatch.Clear();
                    _processCount.Clear();
                    if (tx != null) tx.Dispose();
                }
            }
        }

        void ProcessSave(XPBaseObject obj)
        {
            int count;
            _processCount.TryGetValue(obj, out count);
            if (count >= 3 || !_processing.Add(obj)) return;
            _processCount[obj] = count + 1;
            try
            {
                obj.CallOnSaving();
                XPClassInfo ci = ClassInfoOf(obj.GetType());
                foreach (XPMemberInfo m in ci.PersistentMembers.Where(m => m.IsReference))
                {
                    var r = m.GetValue(obj) as XPObject;
                    if (r != null && r.Oid == -1 && !r.IsDeleted && !_processing.Contains(r) && (r.Session == this || r.Session == null))
                    {
                        _saveQueue.Remove(r);
                        ProcessSave(r);
                    }
                }
                Write(obj, ci);
                obj.CallOnSaved();
            }
            finally { _processing.Remove(obj); }
        }

        void Write(XPBaseObject obj, XPClassInfo ci)
        {
            EnsureTable(ci);
            var xp = (XPObject)obj;
            var members = ci.PersistentMembers;
            var values = members.Select(m => ToDb(m.GetValue(obj))).ToList();
            if (xp.Oid == -1)
            {
                string cols = string.Join("", members.Select(m => Q(m.MappingField) + ", "));
                string pars = string.Join("", members.Select((m, i) => "@p" + i + ", "));
                Execute("INSERT INTO " + Q(ci.TableName) + " (" + cols + "OptimisticLockField, GCRecord) VALUES (" + pars + "0, NULL)", values.ToArray());
                using (var cmd = Command("SELECT last_insert_rowid()")) xp.Oid = Convert.ToInt32(cmd.ExecuteScalar(), Inv);
                obj.LockVersion = 0;
                IdentityFor(obj.GetType())[xp.Oid] = obj;
                _insertedInBatch.Add(xp);
            }
            else
            {
                int n = members.Count;
                string sets = string.Join("", members.Select((m, i) => Q(m.MappingField) + " = @p" + i + ", "));
                values.Add(obj.LockVersion + 1);
                values.Add(xp.Oid);
                values.Add(obj.LockVersion);
                string check = ci.OptimisticLocking ? " AND COALESCE(OptimisticLockField, 0) = @p" + (n + 2) : "";
                int rows = Execute("UPDATE " + Q(ci.TableName) + " SET " + sets + "OptimisticLockField = @p" + n + " WHERE OID = @p" + (n + 1) + check, values.ToArray());
                if (rows == 0)
                    throw new InvalidOperationException("Cannot persist the " + ci.ClassType.Name + " object with Oid " + xp.Oid + ": it was modified or deleted by another session.");
                obj.LockVersion++;
                IdentityFor(obj.GetType())[xp.Oid] = obj;
            }
            foreach (XPMemberInfo m in members.Where(m => m.IsReference && m.AssociationName != null))
            {
                var owner = m.GetValue(obj) as XPBaseObject;
                XPBaseCollection c = owner == null ? null : owner.FindAssociationCollection(m.AssociationName);
                if (c != null) c.AddSilently(obj);
            }
        }

        internal void SyncAssociation(XPBaseObject child, XPMemberInfo member, XPBaseObject oldOwner, XPBaseObject newOwner)
        {
            XPBaseCollection c = oldOwner == null ? null : oldOwner.FindAssociationCollection(member.AssociationName);
            if (c != null) c.RemoveSilently(child);
            c = newOwner == null ? null : newOwner.FindAssociationCollection(member.AssociationName);
            if (c != null) c.AddSilently(child);
        }

        internal IEnumerable<XPBaseObject> PendingNewObjects { get { return _saveQueue.Where(o => o is XPObject && ((XPObject)o).Oid == -1); } }

        /// <summary>
        /// Returns nothing and deletes every GCRecord-marked row in each table that has that
        /// column, even rows still referenced by live objects. DevExpress returns a PurgeResult and
        /// leaves referenced objects in place.
        /// </summary>
        public void PurgeDeletedObjects()
        {
            lock (_sync)
            {
                var tables = Read("SELECT name FROM sqlite_master WHERE type='table'").Select(r => Convert.ToString(r["name"], Inv)).ToList();
                foreach (string table in tables)
                    if (Read("PRAGMA table_info(" + Q(table) + ")").Any(r => string.Equals(Convert.ToString(r["name"], Inv), "GCRecord", StringComparison.OrdinalIgnoreCase)))
                        Execute("DELETE FROM " + Q(table) + " WHERE GCRecord IS NOT NULL");
                foreach (var map in _identity.Values)
                    foreach (var key in map.Where(p => p.Value.IsDeleted && !_deletedInTransaction.Contains(p.Value)).Select(p => p.Key).ToList())
                        map.Remove(key);
            }
        }
        #endregion

        public void Disconnect()
        {
            lock (_sync)
            {
                _disconnected = true;
                if (_connection == null) return;
                _connection.Close();
                _connection.Dispose();
                _connection = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Disconnect();
            base.Dispose(disposing);
        }
    }
}
