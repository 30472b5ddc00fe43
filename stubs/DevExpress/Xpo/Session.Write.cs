// Part of the DevExpress XPO stand-in (written from this repo's callers): writing objects (Save, Delete, associations) as data-store statements.
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo
{
    public partial class Session
    {
        /// <summary>A row to add to or remove from the table of a many-to-many association.</summary>
        internal sealed class LinkChange { public XPMemberInfo Member; public PersistentBase Owner; public PersistentBase Other; public bool Add; }

        /// <summary>Writes the object (and the new objects it refers to) at once; in a UnitOfWork on CommitChanges.</summary>
        public virtual void Save(object theObject)
        {
            if (!(theObject is PersistentBase pb) || pb.isDeleted) return;
            lock (Sync) Write(new List<PersistentBase> { pb }, new List<PersistentBase>(), true);
        }

        public virtual void Delete(object theObject)
        {
            if (!(theObject is PersistentBase pb)) return;
            lock (Sync)
            {
                var touched = new List<PersistentBase>();
                var deleted = new List<PersistentBase>();
                DeleteCore(pb, touched, deleted);
                if (!(this is UnitOfWork)) Write(touched.Where(o => !o.isDeleted).ToList(), deleted, false);
            }
        }

        public void Delete(System.Collections.ICollection objects)
        {
            foreach (var o in objects.Cast<object>().ToList()) Delete(o);
        }

        /// <summary>Marks the object deleted: OnDeleting, its associations (aggregated objects deleted, others
        /// no longer point at it, many-to-many rows removed), OnDeleted.</summary>
        void DeleteCore(PersistentBase pb, List<PersistentBase> touched, List<PersistentBase> deleted)
        {
            if (pb.isDeleted) return;
            pb.CallOnDeleting();
            foreach (var m in pb.ClassInfo.Members.Where(x => x.IsAssociationList).ToList())
            {
                if (!(m.GetValue(pb) is XPBaseCollection coll)) continue;
                var items = coll.LoadedObjects().Cast<PersistentBase>().ToList();
                if (m.IsManyToMany)
                    foreach (var other in items) coll.RemoveLink(other);
                else
                {
                    var back = m.GetAssociatedMember();
                    foreach (var child in items)
                        if (m.IsAggregated) DeleteCore(child, touched, deleted);
                        else if (back != null) { back.SetValue(child, null); touched.Add(child); }
                }
            }
            foreach (var m in pb.ClassInfo.PersistentProperties.Where(x => x.ReferenceType != null).ToList())
            {
                var parent = m.GetValue(pb) as PersistentBase;
                if (parent == null) continue;
                if (m.IsAggregated) DeleteCore(parent, touched, deleted);
                else if (m.AssociationName != null) ReferenceChanged(pb, m, parent, null);
            }
            pb.isDeleted = true;
            deleted.Add(pb);
            pb.CallOnDeleted();
            ObjectDeleted(pb);
        }

        internal virtual void ObjectDeleted(PersistentBase obj) { }

        /// <summary>Keeps loaded association collections in step when a reference of an association changes.</summary>
        internal void ReferenceChanged(PersistentBase obj, XPMemberInfo member, PersistentBase oldValue, PersistentBase newValue)
        {
            var collMember = member.GetAssociatedMember();
            if (collMember == null || !collMember.IsAssociationList) return;
            if (oldValue != null) lock (oldValue.collections) if (oldValue.collections.TryGetValue(collMember.Name, out var c)) c.RemoveLoaded(obj);
            // the new owner's collection learns of the object even before it is read (the object may not be saved yet)
            if (newValue != null && collMember.GetValue(newValue) is XPBaseCollection collection) collection.AddLoaded(obj);
        }

        internal void LinkChanged(PersistentBase owner, XPMemberInfo member, PersistentBase other, bool add)
        {
            lock (Sync)
            {
                var opposite = LinkChanges.FirstOrDefault(l => l.Add != add &&
                    (l.Owner == owner && l.Other == other && l.Member == member || l.Owner == other && l.Other == owner && l.Member == member.GetAssociatedMember()));
                if (opposite != null) LinkChanges.Remove(opposite);
                else LinkChanges.Add(new LinkChange { Member = member, Owner = owner, Other = other, Add = add });
                ObjectChanged(owner);
            }
        }

        sealed class Batch
        {
            public readonly List<ModificationStatement> Statements = new List<ModificationStatement>();
            public readonly Dictionary<PersistentBase, int> Tags = new Dictionary<PersistentBase, int>();
            public readonly Dictionary<PersistentBase, int?> NewLocks = new Dictionary<PersistentBase, int?>();
            public int NextTag;
            public object Key(Session s, PersistentBase o)
                => Tags.TryGetValue(o, out int t) ? new IdentityParameter(t) : o.ClassInfo.KeyProperty.ToStore(s.GetKeyValue(o));
        }

        internal static bool NeedsSave(PersistentBase o) => !o.isDeleted && (o.isNew || o.saveRequested || o.ModifiedOldValues.Count > 0
            || o.delayedValues.Values.Any(d => d.Modified));

        /// <summary>
        /// Writes objects in one data-store call: OnSaving for each (also for objects that become due
        /// while it runs), the inserts/updates/deletes and many-to-many rows, then OnSaved.
        /// </summary>
        internal void Write(List<PersistentBase> saves, List<PersistentBase> deletes, bool withReferenced)
        {
            var onSavingDone = new HashSet<PersistentBase>();
            while (true)
            {
                var pending = saves.Where(o => !onSavingDone.Contains(o)).ToList();
                if (pending.Count == 0) break;
                foreach (var o in pending)
                {
                    onSavingDone.Add(o);
                    o.isSaving = true;
                    o.CallOnSaving();
                }
                AddDue(saves, withReferenced);
            }
            saves.RemoveAll(o => o.isDeleted);
            var links = LinkChanges.Where(l => this is UnitOfWork || saves.Contains(l.Owner) || saves.Contains(l.Other)
                || !l.Owner.isNew && !l.Other.isNew).ToList();
            if (saves.Count == 0 && deletes.Count == 0 && links.Count == 0) return;
            var batch = new Batch();
            var ordered = new List<PersistentBase>();
            var visited = new HashSet<PersistentBase>();
            foreach (var o in saves) Order(o, saves, visited, ordered);
            foreach (var o in ordered)
            {
                if (o.isNew) Insert(o, batch); else Update(o, batch);
            }
            foreach (var o in deletes.Where(d => !d.isNew)) DeleteRows(o, batch);
            foreach (var l in links) LinkRows(l, batch);
            try
            {
                if (batch.Statements.Count > 0)
                {
                    var result = Layer.ModifyData(batch.Statements.ToArray());
                    foreach (var t in batch.Tags)
                    {
                        var key = t.Key.ClassInfo.KeyProperty;
                        t.Key.loadingCount++;
                        try { key.SetValue(t.Key, result.Identities[t.Value]); } finally { t.Key.loadingCount--; }
                    }
                }
            }
            catch
            {
                foreach (var o in saves) o.isSaving = false;
                throw;
            }
            foreach (var l in links) LinkChanges.Remove(l);
            foreach (var o in ordered)
            {
                if (batch.NewLocks.TryGetValue(o, out var lk)) o.optimisticLockField = lk;
                Register(o);
                o.saveRequested = false;
                o.ModifiedOldValues.Clear();
                foreach (var d in o.delayedValues.Values) if (d.Modified) { d.Modified = false; d.Loaded = true; }
            }
            foreach (var o in deletes)
            {
                if (batch.NewLocks.TryGetValue(o, out var lk)) o.optimisticLockField = lk;
                if (!o.ClassInfo.DeferredDeletion) MapOf(o.ClassInfo).Remove(NormalizeKey(o.ClassInfo, GetKeyValue(o)) ?? "");
            }
            Saved(ordered);
            foreach (var o in ordered) o.CallOnSaved();
            foreach (var o in ordered) { o.isNew = false; o.isSaving = false; }
        }

        internal virtual void Saved(List<PersistentBase> objects) { }

        /// <summary>Adds the objects that must be written with the given ones: new objects they refer to
        /// (with withReferenced), and in a UnitOfWork everything that became due.</summary>
        internal virtual void AddDue(List<PersistentBase> saves, bool withReferenced)
        {
            if (!withReferenced) return;
            for (int i = 0; i < saves.Count; i++)
            {
                var o = saves[i];
                foreach (var m in o.ClassInfo.PersistentProperties)
                    if (m.ReferenceType != null && m.GetValue(o) is PersistentBase r && r.isNew && !r.isDeleted && r.Session == this && !saves.Contains(r)) saves.Add(r);
                foreach (var l in LinkChanges)
                {
                    if (l.Owner == o && l.Other.isNew && !saves.Contains(l.Other)) saves.Add(l.Other);
                    if (l.Other == o && l.Owner.isNew && !saves.Contains(l.Owner)) saves.Add(l.Owner);
                }
            }
        }

        /// <summary>New objects after the new objects they refer to (their keys must exist first).</summary>
        static void Order(PersistentBase o, List<PersistentBase> saves, HashSet<PersistentBase> visited, List<PersistentBase> ordered)
        {
            if (!visited.Add(o)) return;
            if (o.isNew)
                foreach (var m in o.ClassInfo.PersistentProperties)
                    if (m.ReferenceType != null && m.GetValue(o) is PersistentBase r && r.isNew && saves.Contains(r)) Order(r, saves, visited, ordered);
            ordered.Add(o);
        }

        object ValueOf(PersistentBase o, XPMemberInfo m, Batch batch)
        {
            if (m.ReferenceType != null)
                return m.GetValue(o) is PersistentBase r ? batch.Key(this, r) : null;
            return m.GetStoreValue(o);
        }

        void Insert(PersistentBase o, Batch batch)
        {
            var chain = o.ClassInfo.TableChain;
            var root = chain[0];
            var key = root.KeyProperty;
            bool identity = root.IsIdentityKey;
            // This stub gives an empty Guid key a new Guid.NewGuid() value whether or not its
            // KeyAttribute sets AutoGenerate; XPO fills in a key only when it is marked for
            // auto-generation.
            if (!identity && key.StorageType == typeof(Guid) && Equals(key.GetValue(o), Guid.Empty))
            {
                o.loadingCount++;
                try { key.SetValue(o, Guid.NewGuid()); } finally { o.loadingCount--; }
            }
            for (int i = 0; i < chain.Count; i++)
            {
                var c = chain[i];
                EnsureSchema(c);
                var cols = new List<string>();
                var vals = new List<object>();
                foreach (var m in c.TableMembers)
                {
                    if (m == key)
                    {
                        if (i == 0 && identity) continue;
                        cols.Add(m.MappingField); vals.Add(batch.Key(this, o));
                        continue;
                    }
                    if (m.IsDelayed && !o.IsDelayedModified(m)) continue;
                    cols.Add(m.MappingField);
                    if (m.Name == "OptimisticLockField" && m is ServiceMemberInfo) { vals.Add(0); batch.NewLocks[o] = 0; }
                    else if (m.Name == "GCRecord" && m is ServiceMemberInfo) vals.Add(null);
                    else vals.Add(ValueOf(o, m, batch));
                }
                if (c.HasObjectTypeColumn)
                {
                    cols.Add("ObjectType");
                    vals.Add((Layer as BaseDataLayer)?.GetObjectTypeId(o.ClassInfo));
                }
                var st = new InsertStatement { TableName = c.TableName, Columns = cols.ToArray(), Values = vals.ToArray() };
                if (i == 0 && identity)
                {
                    st.IdentityColumn = key.MappingField;
                    st.IdentityTag = ++batch.NextTag;
                    batch.Tags[o] = st.IdentityTag;
                }
                batch.Statements.Add(st);
            }
        }

        /// <summary>The root table's statement checks and raises OptimisticLockField (with LockingOption.Optimistic).</summary>
        void AddLock(PersistentBase o, UpdateStatement st, List<string> cols, List<object> vals, Batch batch)
        {
            var lockField = o.ClassInfo.OptimisticLockField;
            if (lockField == null) return;
            int? old = o.optimisticLockField;
            cols.Add(lockField.MappingField);
            vals.Add((old ?? 0) + 1);
            batch.NewLocks[o] = (old ?? 0) + 1;
            if (LockingOption == LockingOption.Optimistic)
            {
                st.LockColumn = lockField.MappingField;
                st.LockValue = old;
                st.RecordsAffected = 1;
            }
        }

        void Update(PersistentBase o, Batch batch)
        {
            var chain = o.ClassInfo.TableChain;
            var key = chain[0].KeyProperty;
            for (int i = 0; i < chain.Count; i++)
            {
                var c = chain[i];
                var cols = new List<string>();
                var vals = new List<object>();
                var st = new UpdateStatement { TableName = c.TableName, KeyColumn = key.MappingField, KeyValue = batch.Key(this, o) };
                foreach (var m in c.TableMembers)
                {
                    if (m == key || m is ServiceMemberInfo) continue;
                    if (m.IsDelayed && !o.IsDelayedModified(m)) continue;
                    cols.Add(m.MappingField);
                    vals.Add(ValueOf(o, m, batch));
                }
                if (i == 0) AddLock(o, st, cols, vals, batch);
                st.Columns = cols.ToArray();
                st.Values = vals.ToArray();
                batch.Statements.Add(st);
            }
        }

        void DeleteRows(PersistentBase o, Batch batch)
        {
            var chain = o.ClassInfo.TableChain;
            var root = chain[0];
            var key = root.KeyProperty;
            if (root.DeferredDeletion)
            {
                var st = new UpdateStatement { TableName = root.TableName, KeyColumn = key.MappingField, KeyValue = batch.Key(this, o) };
                var cols = new List<string> { "GCRecord" };
                int gc;
                lock (random) gc = random.Next(1, int.MaxValue);
                var vals = new List<object> { gc };
                o.gcRecord = gc;
                AddLock(o, st, cols, vals, batch);
                st.Columns = cols.ToArray();
                st.Values = vals.ToArray();
                batch.Statements.Add(st);
            }
            else
                for (int i = chain.Count - 1; i >= 0; i--)
                    batch.Statements.Add(new DeleteStatement { TableName = chain[i].TableName, KeyColumn = key.MappingField, KeyValues = new[] { batch.Key(this, o) } });
        }

        void LinkRows(LinkChange l, Batch batch)
        {
            var other = l.Member.GetAssociatedMember();
            var table = IntermediateTable.For(l.Member);
            string ownerCol = table.ColumnOf(l.Member), otherCol = table.ColumnOf(other);
            EnsureSchema(l.Owner.ClassInfo);
            if (l.Add)
            {
                batch.Statements.Add(new InsertStatement
                {
                    TableName = table.TableName, Columns = new[] { ownerCol, otherCol, "OptimisticLockField" },
                    Values = new[] { batch.Key(this, l.Owner), batch.Key(this, l.Other), (object)0 }
                });
                return;
            }
            if (l.Owner.isNew || l.Other.isNew) return;
            var otherKey = NormalizeKey(l.Other.ClassInfo, l.Other);
            var data = Layer.SelectData(new SelectStatement(table.TableName, "OID", otherCol) { KeyColumn = ownerCol, KeyValues = new[] { batch.Key(this, l.Owner) } });
            var oids = data.ResultSet[0].Rows.Where(r => Equals(NormalizeKey(l.Other.ClassInfo, r.Values[1]), otherKey)).Select(r => r.Values[0]).ToArray();
            if (oids.Length > 0) batch.Statements.Add(new DeleteStatement { TableName = table.TableName, KeyColumn = "OID", KeyValues = oids });
        }

        /// <summary>Keys of the objects linked to the owner through the many-to-many member.</summary>
        internal object[] LoadLinkedKeys(PersistentBase owner, XPMemberInfo member)
        {
            var other = member.GetAssociatedMember();
            var table = IntermediateTable.For(member);
            EnsureSchema(owner.ClassInfo);
            EnsureSchema(other.Owner);
            var data = Layer.SelectData(new SelectStatement(table.TableName, table.ColumnOf(other))
            { KeyColumn = table.ColumnOf(member), KeyValues = new[] { owner.ClassInfo.KeyProperty.ToStore(GetKeyValue(owner)) } });
            return data.ResultSet[0].Rows.Select(r => r.Values[0]).Where(v => v != null).ToArray();
        }
    }
}
