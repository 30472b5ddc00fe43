// Part of the DevExpress XPO stand-in (written from this repo's callers): sessions that write their objects only on CommitChanges.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace DevExpress.Xpo
{
    /// <summary>
    /// Keeps the objects made, changed, saved or deleted in it and writes them in one data-store call
    /// on CommitChanges. A CommitChanges called while one runs (from OnSaving/OnSaved) does nothing:
    /// what it would write is written by the running one.
    /// </summary>
    public class UnitOfWork : Session
    {
        readonly List<PersistentBase> tracked = new List<PersistentBase>();
        readonly HashSet<PersistentBase> trackedSet = new HashSet<PersistentBase>();
        readonly List<PersistentBase> deleted = new List<PersistentBase>();
        bool committing;

        public UnitOfWork() : base((IDataLayer)null) { }
        public UnitOfWork(IContainer container) : base(container) { }
        public UnitOfWork(IDataLayer layer, params IDisposable[] disposeOnDisconnect) : base(layer, disposeOnDisconnect) { }

        void Track(PersistentBase obj)
        {
            lock (Sync) if (trackedSet.Add(obj)) tracked.Add(obj);
        }

        internal override void RegisterNewObject(PersistentBase obj) => Track(obj);
        internal override void ObjectChanged(PersistentBase obj) => Track(obj);
        internal override void ObjectDeleted(PersistentBase obj) { lock (Sync) deleted.Add(obj); }

        public override void Save(object theObject)
        {
            if (theObject is PersistentBase pb && !pb.isDeleted) { pb.saveRequested = true; Track(pb); }
        }

        internal override void AddDue(List<PersistentBase> saves, bool withReferenced)
        {
            foreach (var o in tracked.ToList()) if (NeedsSave(o) && !saves.Contains(o)) saves.Add(o);
        }

        internal override void Saved(List<PersistentBase> objects)
        {
            foreach (var o in objects) if (trackedSet.Remove(o)) tracked.Remove(o);
        }

        public virtual void CommitChanges()
        {
            lock (Sync)
            {
                if (committing) return;
                committing = true;
                try
                {
                    for (int round = 0; round < 20; round++)
                    {
                        var saves = tracked.Where(NeedsSave).ToList();
                        var deletes = deleted.ToList();
                        if (saves.Count == 0 && deletes.Count == 0 && LinkChanges.Count == 0) break;
                        Write(saves, deletes, true);
                        deleted.RemoveAll(deletes.Contains);
                        foreach (var o in deletes) if (trackedSet.Remove(o)) tracked.Remove(o);
                    }
                }
                finally { committing = false; }
            }
        }

        public Task CommitChangesAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            CommitChanges();
            return Task.FromResult(0);
        }
    }

    /// <summary>A UnitOfWork whose writes go to the database in one transaction on CommitChanges.</summary>
    public class ExplicitUnitOfWork : UnitOfWork
    {
        public ExplicitUnitOfWork() { }
        public ExplicitUnitOfWork(IDataLayer layer, params IDisposable[] disposeOnDisconnect) : base(layer, disposeOnDisconnect) { }
    }
}
