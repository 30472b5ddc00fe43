// Part of the DevExpress XPO stand-in (written from this repo's callers): the session (identity map, queries, writes) over a data layer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Helpers;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo
{
    public enum LockingOption { None, Optimistic }
    public enum IdentityMapBehavior { Default, Strong }
    public enum OptimisticLockingReadBehavior { Default, Ignore, ReloadObject, Mixed }

    /// <summary>
    /// Objects of one session: one object per key (identity map). Queries read whole tables (or rows by
    /// key or by one column) through the data layer and evaluate criteria on the objects. Save writes at
    /// once; a UnitOfWork collects its objects and writes them on CommitChanges.
    /// </summary>
    public partial class Session : Component, ISupportInitialize, ISessionProvider
    {
        internal readonly object Sync = new object();
        IDataLayer dataLayer;
        readonly IDisposable[] objectsToDisposeOnDisconnect;
        readonly Dictionary<Type, Dictionary<object, PersistentBase>> identityMap = new Dictionary<Type, Dictionary<object, PersistentBase>>();
        internal readonly List<LinkChange> LinkChanges = new List<LinkChange>();
        static readonly Random random = new Random();

        public Session() : this((IDataLayer)null) { }
        public Session(IContainer container) : this((IDataLayer)null) { container?.Add(this); }
        public Session(IDataLayer layer, params IDisposable[] disposeOnDisconnect)
        {
            dataLayer = layer;
            IsConnected = layer != null;
            objectsToDisposeOnDisconnect = disposeOnDisconnect;
            OptimisticLockingReadBehavior = XpoDefault.OptimisticLockingReadBehavior;
            CaseSensitive = XpoDefault.DefaultCaseSensitive;
        }

        public static Session DefaultSession => XpoDefault.Session;
        Session ISessionProvider.Session => this;

        /// <summary>The data layer given to the constructor or taken at the first data access, else XpoDefault.DataLayer.</summary>
        public IDataLayer DataLayer
        {
            get => dataLayer ?? XpoDefault.DataLayer;
            set => dataLayer = value;
        }

        /// <summary>The data layer for a data access; a session made without one takes XpoDefault.DataLayer now.</summary>
        IDataLayer Layer
        {
            get
            {
                if (dataLayer == null) dataLayer = XpoDefault.DataLayer ?? throw new InvalidOperationException("The session has no data layer (XpoDefault.DataLayer is not set).");
                IsConnected = true;
                return dataLayer;
            }
        }
        public XPDictionary Dictionary => DataLayer?.Dictionary ?? XpoDefault.Dictionary;
        public IDbConnection Connection => DataLayer?.Connection;
        public bool CaseSensitive { get; set; }
        public LockingOption LockingOption { get; set; } = LockingOption.Optimistic;
        public IdentityMapBehavior IdentityMapBehavior { get; set; }
        public OptimisticLockingReadBehavior OptimisticLockingReadBehavior { get; set; }
        public bool TrackPropertiesModifications { get; set; }
        public bool IsConnected { get; private set; }

        public void BeginInit() { }
        public void EndInit() { }

        public void Connect()
        {
            var c = Layer.Connection;
            if (c != null && c.State != ConnectionState.Open) lock (Layer) { if (c.State != ConnectionState.Open) c.Open(); }
            IsConnected = true;
        }

        public void Disconnect()
        {
            IsConnected = false;
            if (objectsToDisposeOnDisconnect != null) foreach (var d in objectsToDisposeOnDisconnect) d?.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Disconnect();
            base.Dispose(disposing);
        }

        public XPClassInfo GetClassInfo(Type classType) => Dictionary.GetClassInfo(classType);
        public XPClassInfo GetClassInfo(object theObject) => Dictionary.GetClassInfo(theObject);
        XPClassInfo ClassInfoOf<T>() => GetClassInfo(typeof(T));

        // ---- identity map ------------------------------------------------------------------
        internal object NormalizeKey(XPClassInfo classInfo, object key)
        {
            if (key is PersistentBase pb) key = GetKeyValue(pb);
            if (key == null || key is DBNull) return null;
            var kp = classInfo.RootClass.KeyProperty;
            return kp == null ? key : XPMemberInfo.ConvertTo(key, kp.StorageType);
        }

        Dictionary<object, PersistentBase> MapOf(XPClassInfo classInfo)
        {
            var t = classInfo.RootClass.ClassType;
            if (!identityMap.TryGetValue(t, out var map)) identityMap[t] = map = new Dictionary<object, PersistentBase>();
            return map;
        }

        PersistentBase Loaded(XPClassInfo classInfo, object key)
        {
            if (key == null) return null;
            MapOf(classInfo).TryGetValue(key, out var o);
            return o;
        }

        void Register(PersistentBase obj)
        {
            var key = NormalizeKey(obj.ClassInfo, GetKeyValue(obj));
            if (key != null) MapOf(obj.ClassInfo)[key] = obj;
        }

        public void DropIdentityMap() { lock (Sync) identityMap.Clear(); }

        public object GetKeyValue(object theObject)
            => theObject is PersistentBase pb ? pb.ClassInfo.KeyProperty?.GetValue(pb) : null;

        public bool IsNewObject(object theObject) => theObject is PersistentBase pb && pb.isNew;

        internal virtual void RegisterNewObject(PersistentBase obj) { }
        internal virtual void ObjectChanged(PersistentBase obj) { }

        // ---- reading -------------------------------------------------------------------------
        internal void EnsureSchema(XPClassInfo classInfo) => (Layer as BaseDataLayer)?.EnsureSchema(classInfo);

        static string[] ColumnsOf(XPClassInfo c)
        {
            var cols = c.TableMembers.Where(m => !m.IsDelayed).Select(m => m.MappingField).ToList();
            if (c.HasObjectTypeColumn) cols.Add("ObjectType");
            return cols.ToArray();
        }

        sealed class PendingRef { public PersistentBase Obj; public XPMemberInfo Member; public object Key; }

        /// <summary>
        /// Objects of the class (with subclasses) whose row in the root table has one of the values in
        /// the column (the key column when null; all rows when values is null). Rows already in the
        /// identity map give the existing object (its values are read again when refresh is set, or when
        /// its OptimisticLockField changed in the database and it has no unsaved changes).
        /// </summary>
        internal List<PersistentBase> Load(XPClassInfo classInfo, string column, object[] values, bool skipDeleted, bool refresh)
        {
            lock (Sync)
            {
                var root = classInfo.RootClass;
                EnsureSchema(classInfo);
                var layer = Layer;
                var key = root.KeyProperty;
                var cols = ColumnsOf(root);
                var data = layer.SelectData(new SelectStatement(root.TableName, cols)
                {
                    KeyColumn = column ?? key.MappingField,
                    KeyValues = values,
                    SkipDeleted = skipDeleted && root.DeferredDeletion,
                    OrderBy = key.MappingField
                });
                var rows = new List<Tuple<object, XPClassInfo, object[]>>();
                foreach (var row in data.ResultSet[0].Rows)
                {
                    var real = root;
                    if (root.HasObjectTypeColumn && row.Values[cols.Length - 1] != null)
                        real = (layer as BaseDataLayer)?.GetClassInfoByObjectType(Convert.ToInt32(row.Values[cols.Length - 1])) ?? root;
                    if (!real.IsAssignableTo(classInfo)) continue;
                    rows.Add(Tuple.Create(NormalizeKey(root, row.Values[0]), real, row.Values));
                }
                // values of the tables below the root, by class and key
                var derived = new Dictionary<XPClassInfo, Dictionary<object, object[]>>();
                foreach (var grp in rows.SelectMany(r => r.Item2.TableChain.Skip(1).Select(c => Tuple.Create(c, r.Item1))).GroupBy(x => x.Item1))
                {
                    EnsureSchema(grp.Key);
                    var d = layer.SelectData(new SelectStatement(grp.Key.TableName, ColumnsOf(grp.Key))
                    { KeyColumn = key.MappingField, KeyValues = grp.Select(x => x.Item2).Distinct().ToArray() });
                    derived[grp.Key] = d.ResultSet[0].Rows.ToDictionary(r => NormalizeKey(root, r.Values[0]), r => r.Values);
                }
                var result = new List<PersistentBase>();
                var created = new List<PersistentBase>();
                var refs = new List<PendingRef>();
                foreach (var r in rows)
                {
                    var obj = Loaded(root, r.Item1);
                    bool assign;
                    if (obj == null)
                    {
                        PersistentBase.ConstructingLoaded = true;
                        try { obj = (PersistentBase)GetClassInfo(r.Item2.ClassType).CreateNewObject(this); }
                        finally { PersistentBase.ConstructingLoaded = false; }
                        obj.loadingCount = 1;
                        MapOf(root)[r.Item1] = obj;
                        assign = true;
                    }
                    else
                    {
                        var lockField = root.OptimisticLockField;
                        assign = refresh || lockField != null && OptimisticLockingReadBehavior != OptimisticLockingReadBehavior.Ignore
                            && obj.ModifiedOldValues.Count == 0 && !obj.isDeleted
                            && !Equals(lockField.GetValue(obj), lockField.FromStore(r.Item3[Array.IndexOf(cols, "OptimisticLockField")]));
                        if (assign)
                        {
                            obj.loadingCount++;
                            obj.ModifiedOldValues.Clear();
                            obj.delayedValues.Clear();
                            if (refresh) lock (obj.collections) foreach (var c in obj.collections.Values) c.ResetLoaded();
                        }
                    }
                    if (assign)
                    {
                        var chain = r.Item2.TableChain;
                        for (int i = 0; i < chain.Count; i++)
                        {
                            object[] vals = i == 0 ? r.Item3 : derived[chain[i]].TryGetValue(r.Item1, out var dv) ? dv : null;
                            if (vals != null) Assign(obj, chain[i], vals, refs);
                        }
                        obj.isDeleted = root.DeferredDeletion && obj.gcRecord != null;
                        created.Add(obj);
                    }
                    if (!(skipDeleted && obj.isDeleted)) result.Add(obj);
                }
                // referenced objects: load the missing ones, then set the references
                foreach (var grp in refs.Where(p => p.Key != null).GroupBy(p => p.Member.ReferenceType.RootClass))
                {
                    var missing = grp.Select(p => NormalizeKey(grp.Key, p.Key)).Where(k => k != null && Loaded(grp.Key, k) == null).Distinct().ToArray();
                    if (missing.Length > 0) Load(grp.First().Member.ReferenceType.RootClass, null, missing, false, false);
                }
                foreach (var p in refs)
                    p.Member.SetValue(p.Obj, Loaded(p.Member.ReferenceType, NormalizeKey(p.Member.ReferenceType, p.Key)));
                foreach (var obj in created)
                {
                    if (--obj.loadingCount < 0) obj.loadingCount = 0;
                    obj.isNew = false;
                    if (obj.loadingCount == 0) obj.CallOnLoaded();
                }
                return result;
            }
        }

        static void Assign(PersistentBase obj, XPClassInfo c, object[] values, List<PendingRef> refs)
        {
            int i = 0;
            foreach (var m in c.TableMembers)
            {
                if (m.IsDelayed) continue;
                object v = values[i++];
                if (m.ReferenceType != null) refs.Add(new PendingRef { Obj = obj, Member = m, Key = v });
                else m.SetValue(obj, m.FromStore(v));
            }
        }

        internal object LoadDelayedValue(PersistentBase obj, XPMemberInfo member)
        {
            lock (Sync)
            {
                var owner = obj.ClassInfo.TableChain.FirstOrDefault(c => c.TableMembers.Contains(member)) ?? obj.ClassInfo;
                var data = Layer.SelectData(new SelectStatement(owner.TableName, member.MappingField)
                { KeyColumn = owner.KeyProperty.MappingField, KeyValues = new[] { GetKeyValue(obj) } });
                var row = data.ResultSet[0].Rows.FirstOrDefault();
                return row == null ? null : member.FromStore(row.Values[0]);
            }
        }

        /// <summary>Objects whose member (a column of any table of the class) holds one of the values.</summary>
        internal List<PersistentBase> LoadWhere(XPClassInfo classInfo, XPMemberInfo member, object[] values)
        {
            lock (Sync)
            {
                var table = classInfo.TableChain.FirstOrDefault(c => c.TableMembers.Contains(member));
                if (table == null) return Load(classInfo, null, null, true, false).Where(o => values.Contains(NormalizeStore(member, member.GetValue(o)))).ToList();
                if (table.BaseClass == null) return Load(classInfo, member.MappingField, values, true, false);
                EnsureSchema(table);
                var data = Layer.SelectData(new SelectStatement(table.TableName, table.KeyProperty.MappingField) { KeyColumn = member.MappingField, KeyValues = values });
                var keys = data.ResultSet[0].Rows.Select(r => r.Values[0]).ToArray();
                return keys.Length == 0 ? new List<PersistentBase>() : Load(classInfo, null, keys, true, false);
            }
        }

        object NormalizeStore(XPMemberInfo member, object v) => v is PersistentBase pb ? NormalizeKey(pb.ClassInfo, pb) : member.ToStore(v);

        /// <summary>Objects of the class that fit the criteria. A criteria "[Member] = value" (also inside AND)
        /// on a column of the root table reads only the rows with that value.</summary>
        internal List<PersistentBase> Select(XPClassInfo classInfo, CriteriaOperator criteria)
        {
            List<PersistentBase> list = null;
            var pre = FindPrefilter(classInfo, criteria);
            // Unlike XPO, which turns the criteria into a WHERE clause that the database runs,
            // this stub reads every row of the class's tables. The exception is a criteria with
            // one usable equality prefilter, where it reads only the rows with that value. It then
            // tests the full criteria on the loaded objects in memory, so each query costs a read
            // of the whole table.
            list = pre != null ? LoadWhere(classInfo, pre.Item1, new[] { pre.Item2 }) : Load(classInfo, null, null, true, false);
            if (ReferenceEquals(criteria, null)) return list;
            var ev = new ExpressionEvaluator(classInfo.GetEvaluatorContextDescriptor(), criteria, CaseSensitive, Dictionary.CustomFunctionOperators);
            return list.Where(o => !o.isDeleted && ev.Fit(o)).ToList();
        }

        Tuple<XPMemberInfo, object> FindPrefilter(XPClassInfo classInfo, CriteriaOperator criteria)
        {
            if (criteria is GroupOperator g && g.OperatorType == GroupOperatorType.And)
                return g.Operands.Select(o => FindPrefilter(classInfo, o)).FirstOrDefault(p => p != null);
            if (!(criteria is BinaryOperator b) || b.OperatorType != BinaryOperatorType.Equal) return null;
            var prop = b.LeftOperand as OperandProperty;
            var val = b.RightOperand as OperandValue;
            if (prop == null) { prop = b.RightOperand as OperandProperty; val = b.LeftOperand as OperandValue; }
            if (prop == null || val == null || val.Value == null || prop.PropertyName.Contains(".") || prop.PropertyName.Contains("^")) return null;
            var m = classInfo.FindMember(prop.PropertyName.Trim('[', ']'));
            if (m == null || !m.IsPersistent || m.IsDelayed || m.Converter != null) return null;
            var st = m.StorageType;
            if (!(st == typeof(string) || st == typeof(Guid) || st == typeof(int) || st == typeof(long) || st == typeof(short) || st == typeof(byte) || st == typeof(bool))) return null;
            object v = val.Value;
            if (v is PersistentBase pb) { if (m.ReferenceType == null) return null; v = GetKeyValue(pb); }
            else if (v is Enum) v = Convert.ChangeType(v, Enum.GetUnderlyingType(v.GetType()));
            if (st == typeof(string) && !(v is string)) return null;
            if (st != typeof(string) && v is string && st != typeof(Guid)) return null;
            try { v = XPMemberInfo.ConvertTo(v, st); } catch (Exception) { return null; }
            return Tuple.Create(m, v);
        }

        // ---- public query API ----------------------------------------------------------------
        public T FindObject<T>(CriteriaOperator criteria) => (T)FindObject(typeof(T), criteria);
        public object FindObject(Type classType, CriteriaOperator criteria) => Select(GetClassInfo(classType), criteria).FirstOrDefault();

        public T GetObjectByKey<T>(object id) => (T)GetObjectByKey(typeof(T), id);
        public T GetObjectByKey<T>(object id, bool alwaysGetFromDb) => (T)GetObjectByKey(GetClassInfo(typeof(T)), id, alwaysGetFromDb);
        public object GetObjectByKey(Type classType, object id) => GetObjectByKey(GetClassInfo(classType), id);
        /// <summary>The object with the key; with alwaysGetFromDb its values are read from the database again.</summary>
        public object GetObjectByKey(XPClassInfo classInfo, object id, bool alwaysGetFromDb = false)
        {
            var key = NormalizeKey(classInfo, id);
            if (key == null) return null;
            lock (Sync)
            {
                var o = alwaysGetFromDb ? null : Loaded(classInfo, key);
                if (o == null) o = Load(classInfo, null, new[] { key }, true, alwaysGetFromDb).FirstOrDefault();
                return o != null && !o.isDeleted && o.ClassInfo.IsAssignableTo(classInfo) ? o : null;
            }
        }

        public T GetLoadedObjectByKey<T>(object id) => (T)GetLoadedObjectByKey(GetClassInfo(typeof(T)), id);
        public object GetLoadedObjectByKey(XPClassInfo classInfo, object id)
        {
            lock (Sync) return Loaded(classInfo, NormalizeKey(classInfo, id));
        }

        /// <summary>Evaluates the expression (an aggregate such as "Count()") over the objects that fit the criteria.</summary>
        public object Evaluate<T>(CriteriaOperator expression, CriteriaOperator criteria) => Evaluate(typeof(T), expression, criteria);
        public object Evaluate(Type objectType, CriteriaOperator expression, CriteriaOperator criteria)
        {
            var ci = GetClassInfo(objectType);
            // XPO can send the aggregate to the database as a query; this stub loads all objects
            // that fit the criteria through Select and evaluates the expression over them in
            // memory.
            return new ExpressionEvaluator(ci.GetEvaluatorContextDescriptor(), expression, CaseSensitive, Dictionary.CustomFunctionOperators)
                .EvaluateOnObjects(Select(ci, criteria));
        }

        /// <summary>Reads the object's values from the database again (unsaved changes are lost).</summary>
        public void Reload(object theObject) => Reload(theObject, false);
        /// <summary>
        /// forceAggregatesReload is ignored here, unlike XPO, where it controls whether aggregated
        /// objects are reloaded too; this stub only reads the object's own rows again with refresh
        /// set.
        /// </summary>
        public void Reload(object theObject, bool forceAggregatesReload)
        {
            if (!(theObject is PersistentBase pb) || pb.isNew) return;
            Load(pb.ClassInfo, null, new[] { NormalizeKey(pb.ClassInfo, GetKeyValue(pb)) }, false, true);
        }

        // ---- SQL passed on -------------------------------------------------------------------
        public SelectedData ExecuteQuery(string sql) => (SelectedData)Layer.Do(CommandChannelHelper.ExecuteQuery, new object[] { sql, null, null });
        public SelectedData ExecuteQuery(string sql, string[] parameterNames, object[] parameterValues)
            => (SelectedData)Layer.Do(CommandChannelHelper.ExecuteQuery, new object[] { sql, parameterNames, parameterValues });
        public int ExecuteNonQuery(string sql) => ExecuteNonQuery(sql, null, null);
        public int ExecuteNonQuery(string sql, string[] parameterNames, object[] parameterValues)
            => (int)Layer.Do(CommandChannelHelper.ExecuteNonQuery, new object[] { sql, parameterNames, parameterValues });
        public SelectedData ExecuteSproc(string sprocName, params OperandValue[] parameters)
            => (SelectedData)Layer.Do(CommandChannelHelper.ExecuteStoredProcedure, new object[] { sprocName, (parameters ?? new OperandValue[0]).Select(p => p?.Value).ToArray() });

        // ---- schema --------------------------------------------------------------------------
        public void UpdateSchema() => UpdateSchema(Dictionary.Classes.Select(c => c.ClassType).ToArray());
        public void UpdateSchema(params Assembly[] assemblies) => Layer.UpdateSchema(false, Dictionary.GetDataStoreSchema(assemblies));
        public void UpdateSchema(params Type[] types) => Layer.UpdateSchema(false, Dictionary.GetDataStoreSchema(types));

        /// <summary>Makes the XPObjectType records of the dictionary's persistent classes.</summary>
        public void CreateObjectTypeRecords()
        {
            if (!(Layer is BaseDataLayer layer)) return;
            foreach (var ci in Dictionary.Classes.Where(c => c.IsPersistent)) layer.GetObjectTypeId(ci);
        }
    }
}
