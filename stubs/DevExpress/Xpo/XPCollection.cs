// Part of the DevExpress XPO stand-in (written from this repo's callers): collections of persistent objects (queries, associations, grid data sources).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo
{
    /// <summary>
    /// Sorting is applied in memory in this stub, after the objects matching Criteria are read from
    /// the session on first access, unlike XPO, which passes Sorting to the database query.
    /// </summary>
    public class SortProperty
    {
        public SortProperty() { }
        public SortProperty(string propertyName, SortingDirection direction) : this(CriteriaOperator.Parse(propertyName), direction) { PropertyName = propertyName; }
        public SortProperty(CriteriaOperator property, SortingDirection direction) { Property = property; Direction = direction; PropertyName = property?.ToString(); }
        public CriteriaOperator Property { get; set; }
        public string PropertyName { get; set; }
        public SortingDirection Direction { get; set; }
    }

    public class SortingCollection : List<SortProperty>
    {
        public SortingCollection() { }
        public SortingCollection(params SortProperty[] sortProperties) : base(sortProperties) { }
    }

    /// <summary>
    /// The objects of a class in a session that fit Criteria (read on first access), shown through
    /// Filter (in memory) and Sorting. An association collection holds the objects of its owner; adding
    /// and removing set the reference of the added object or the rows of a many-to-many association.
    /// Bindable: a grid shows it through IBindingList/ITypedList.
    /// </summary>
    public abstract class XPBaseCollection : Component, IBindingList, ITypedList, ISupportInitialize
    {
        Session session;
        Type objectType;
        CriteriaOperator criteria, filter;
        readonly List<object> items = new List<object>();
        // objects that came to reference the owner of an association while it was not loaded (not saved yet, perhaps)
        readonly List<object> pendingAdds = new List<object>();
        List<object> visible;
        int suspendCount;
        bool isLoaded;
        internal readonly PersistentBase AssociationOwner;
        internal readonly XPMemberInfo AssociationMember;

        protected XPBaseCollection() { }
        protected XPBaseCollection(Session session, Type objectType, CriteriaOperator criteria)
        {
            this.session = session; this.objectType = objectType; this.criteria = criteria;
        }
        internal XPBaseCollection(Session session, PersistentBase owner, XPMemberInfo member) : this(session, member.CollectionElementType.ClassType, null)
        {
            AssociationOwner = owner;
            AssociationMember = member;
            if (owner.isNew) isLoaded = true;
        }

        public Session Session { get => session ?? Session.DefaultSession; set { session = value; ResetLoaded(); } }
        public Type ObjectType { get => objectType; set { objectType = value; ResetLoaded(); } }
        public XPClassInfo ObjectClassInfo => objectType == null ? null : Session.GetClassInfo(objectType);
        public CriteriaOperator Criteria { get => criteria; set { criteria = value; ResetLoaded(); } }
        public string CriteriaString { get => criteria?.ToString(); set => Criteria = CriteriaOperator.Parse(value); }
        /// <summary>Shown objects are those of the collection that fit the filter (evaluated in memory).</summary>
        public CriteriaOperator Filter { get => filter; set { filter = value; visible = null; OnListChanged(ListChangedType.Reset, -1); } }
        public SortingCollection Sorting { get; set; } = new SortingCollection();
        public bool LoadingEnabled { get; set; } = true;
        public bool DeleteObjectOnRemove { get; set; }
        public string DisplayableProperties { get; set; }
        public bool IsLoaded => isLoaded;

        public void BeginInit() { }
        public void EndInit() { }

        internal void ResetLoaded()
        {
            if (AssociationOwner != null && AssociationOwner.isNew) return;
            isLoaded = false; items.Clear(); visible = null;
        }

        /// <summary>Reads the objects when not read yet (and LoadingEnabled).</summary>
        public void Load()
        {
            if (isLoaded || !LoadingEnabled || objectType == null) return;
            var s = Session;
            lock (s.Sync)
            {
                if (isLoaded) return;
                List<PersistentBase> loaded;
                var ci = ObjectClassInfo;
                if (AssociationMember == null) loaded = s.Select(ci, criteria);
                else if (AssociationMember.IsManyToMany)
                {
                    var keys = s.LoadLinkedKeys(AssociationOwner, AssociationMember);
                    loaded = keys.Length == 0 ? new List<PersistentBase>() : s.Load(ci, null, keys, true, false).Where(o => !o.isDeleted).ToList();
                }
                else
                {
                    var back = AssociationMember.GetAssociatedMember() ?? throw new InvalidOperationException("No other end of association " + AssociationMember.AssociationName);
                    var key = s.NormalizeKey(AssociationOwner.ClassInfo, AssociationOwner);
                    loaded = s.LoadWhere(ci, back, new[] { AssociationOwner.ClassInfo.KeyProperty.ToStore(key) })
                        .Where(o => !o.isDeleted && back.GetValue(o) == AssociationOwner).ToList();
                    foreach (PersistentBase added in pendingAdds.OfType<PersistentBase>())
                        if (!added.isDeleted && back.GetValue(added) == AssociationOwner && !loaded.Contains(added)) loaded.Add(added);
                }
                pendingAdds.Clear();
                items.Clear();
                items.AddRange(loaded);
                isLoaded = true;
                visible = null;
            }
            OnListChanged(ListChangedType.Reset, -1);
        }

        public void Reload() { ResetLoaded(); Load(); }

        internal IEnumerable<object> LoadedObjects() { Load(); return items.ToList(); }

        /// <summary>The shown objects: filtered and sorted.</summary>
        protected List<object> Visible
        {
            get
            {
                Load();
                if (visible != null) return visible;
                IEnumerable<object> list = items;
                var desc = XpoEvaluatorContextDescriptor.Instance;
                if (!ReferenceEquals(filter, null))
                {
                    var ev = new ExpressionEvaluator(desc, filter, Session.CaseSensitive);
                    list = list.Where(o => ev.Fit(o));
                }
                if (Sorting.Count > 0)
                {
                    var comparers = Sorting.Select(sp => Tuple.Create(new ExpressionEvaluator(desc, sp.Property, Session.CaseSensitive), sp.Direction)).ToList();
                    var arr = list.ToList();
                    arr.Sort((a, b) =>
                    {
                        foreach (var c in comparers)
                        {
                            int r = Comparer.Default.Compare(c.Item1.Evaluate(a), c.Item1.Evaluate(b));
                            if (r != 0) return c.Item2 == SortingDirection.Ascending ? r : -r;
                        }
                        return 0;
                    });
                    list = arr;
                }
                return visible = list.ToList();
            }
        }

        public int Count => Visible.Count;
        public object this[int index] { get => Visible[index]; set => throw new NotSupportedException(); }

        // ---- changing the collection -----------------------------------------------------------
        internal void AddLoaded(object obj)
        {
            // A collection that may not load holds just what is added to it.
            if (!isLoaded && LoadingEnabled)
            {
                if (AssociationOwner != null && !pendingAdds.Contains(obj)) pendingAdds.Add(obj);
                return;
            }
            if (items.Contains(obj)) return;
            items.Add(obj); visible = null;
            OnListChanged(ListChangedType.ItemAdded, Visible.IndexOf(obj));
        }

        internal void RemoveLoaded(object obj)
        {
            pendingAdds.Remove(obj);
            if ((!isLoaded && LoadingEnabled) || !items.Remove(obj)) return;
            visible = null;
            OnListChanged(ListChangedType.Reset, -1);
        }

        internal void RemoveLink(PersistentBase other)
        {
            Session.LinkChanged(AssociationOwner, AssociationMember, other, false);
            RemoveLoaded(other);
            var back = AssociationMember.GetAssociatedMember();
            lock (other.collections) if (other.collections.TryGetValue(back.Name, out var c)) c.RemoveLoaded(AssociationOwner);
        }

        public int BaseAdd(object newObject)
        {
            Load();
            if (AssociationMember != null && newObject is PersistentBase pb)
            {
                if (AssociationMember.IsManyToMany)
                {
                    if (items.Contains(pb)) return Visible.IndexOf(pb);
                    Session.LinkChanged(AssociationOwner, AssociationMember, pb, true);
                    var back = AssociationMember.GetAssociatedMember();
                    lock (pb.collections) if (pb.collections.TryGetValue(back.Name, out var c)) c.AddLoaded(AssociationOwner);
                }
                else AssociationMember.GetAssociatedMember()?.SetValue(pb, AssociationOwner);
            }
            AddLoaded(newObject);
            return Visible.IndexOf(newObject);
        }

        public bool BaseRemove(object theObject)
        {
            Load();
            if (!items.Contains(theObject)) return false;
            if (AssociationMember != null && theObject is PersistentBase pb)
            {
                if (AssociationMember.IsManyToMany) RemoveLink(pb);
                else AssociationMember.GetAssociatedMember()?.SetValue(pb, null);
            }
            RemoveLoaded(theObject);
            if (DeleteObjectOnRemove && theObject is PersistentBase d) d.Session.Delete(d);
            return true;
        }

        public void SuspendChangedEvents() => suspendCount++;
        public void ResumeChangedEvents()
        {
            if (suspendCount > 0 && --suspendCount == 0) OnListChanged(ListChangedType.Reset, -1);
        }

        public event ListChangedEventHandler ListChanged;
        void OnListChanged(ListChangedType type, int index)
        {
            if (suspendCount == 0) ListChanged?.Invoke(this, new ListChangedEventArgs(type, index));
        }

        // ---- IList / IBindingList / ITypedList -------------------------------------------------
        public IEnumerator GetEnumerator() => Visible.ToList().GetEnumerator();
        int IList.Add(object value) => BaseAdd(value);
        void IList.Remove(object value) => BaseRemove(value);
        void IList.RemoveAt(int index) => BaseRemove(Visible[index]);
        void IList.Clear() { foreach (var o in Visible.ToList()) BaseRemove(o); }
        bool IList.Contains(object value) => Visible.Contains(value);
        int IList.IndexOf(object value) => Visible.IndexOf(value);
        void IList.Insert(int index, object value) => BaseAdd(value);
        bool IList.IsReadOnly => false;
        bool IList.IsFixedSize => false;
        void ICollection.CopyTo(Array array, int index) => ((ICollection)Visible).CopyTo(array, index);
        bool ICollection.IsSynchronized => false;
        object ICollection.SyncRoot => this;

        object IBindingList.AddNew()
        {
            var o = ObjectClassInfo.CreateNewObject(Session);
            BaseAdd(o);
            return o;
        }
        bool IBindingList.AllowNew => objectType != null && !objectType.IsAbstract;
        bool IBindingList.AllowEdit => true;
        bool IBindingList.AllowRemove => true;
        bool IBindingList.SupportsChangeNotification => true;
        bool IBindingList.SupportsSearching => false;
        bool IBindingList.SupportsSorting => false;
        bool IBindingList.IsSorted => false;
        PropertyDescriptor IBindingList.SortProperty => null;
        ListSortDirection IBindingList.SortDirection => ListSortDirection.Ascending;
        void IBindingList.AddIndex(PropertyDescriptor property) { }
        void IBindingList.ApplySort(PropertyDescriptor property, ListSortDirection direction) { }
        int IBindingList.Find(PropertyDescriptor property, object key) => -1;
        void IBindingList.RemoveIndex(PropertyDescriptor property) { }
        void IBindingList.RemoveSort() { }

        /// <summary>The object type's properties; with DisplayableProperties only those it names.</summary>
        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            if (objectType == null) return new PropertyDescriptorCollection(new PropertyDescriptor[0]);
            var all = TypeDescriptor.GetProperties(objectType);
            if (string.IsNullOrEmpty(DisplayableProperties)) return all;
            // Each name is looked up only among the object type's top-level TypeDescriptor
            // properties, so a dotted path such as Customer.Name is dropped in this stub, unlike
            // XPO, which accepts such paths in DisplayableProperties; when no name matches, every
            // property is returned.
            var named = DisplayableProperties.Split(';').Select(n => all.Find(n.Trim(), false)).Where(p => p != null).ToArray();
            return named.Length == 0 ? all : new PropertyDescriptorCollection(named);
        }
        public string GetListName(PropertyDescriptor[] listAccessors) => objectType?.Name ?? "";
    }

    /// <summary>The non-generic collection; in designers a component with ObjectType and Session.</summary>
    public class XPCollection : XPBaseCollection
    {
        public XPCollection() { }
        public XPCollection(IContainer container) { container?.Add(this); }
        public XPCollection(Session session, Type objectType) : base(session, objectType, null) { }
        public XPCollection(Session session, Type objectType, CriteriaOperator criteria, params SortProperty[] sortProperties)
            : base(session, objectType, criteria) { Sorting.AddRange(sortProperties); }

        public int Add(object newObject) => BaseAdd(newObject);
        public void Remove(object theObject) => BaseRemove(theObject);
    }

    public class XPCollection<T> : XPBaseCollection, IList<T>, ICollection<T>, IEnumerable<T> where T : class
    {
        public XPCollection() : this(Session.DefaultSession) { }
        public XPCollection(Session session) : base(session, typeof(T), null) { }
        public XPCollection(Session session, CriteriaOperator criteria, params SortProperty[] sortProperties)
            : base(session, typeof(T), criteria) { Sorting.AddRange(sortProperties); }
        internal XPCollection(Session session, PersistentBase owner, XPMemberInfo member) : base(session, owner, member) { }

        public new T this[int index] { get => (T)Visible[index]; set => throw new NotSupportedException(); }
        /// <summary>The object at the index, as the callers ask for it by the indexer's accessor name.</summary>
        public T get_Object(int index) => this[index];
        public void Add(T newObject) => BaseAdd(newObject);
        public void AddRange(IEnumerable<T> objects) { foreach (var o in objects.ToList()) BaseAdd(o); }
        public bool Remove(T theObject) => BaseRemove(theObject);
        public bool Contains(T item) => Visible.Contains(item);
        /// <summary>The object of the collection with the key, or null.</summary>
        public T Lookup(object key)
        {
            var k = Session.NormalizeKey(ObjectClassInfo, key);
            return LoadedObjects().Cast<T>().FirstOrDefault(o => Equals(Session.NormalizeKey(ObjectClassInfo, o), k));
        }
        public int IndexOf(T item) => Visible.IndexOf(item);
        public void CopyTo(T[] array, int arrayIndex) { foreach (var o in Visible) array[arrayIndex++] = (T)o; }
        public new IEnumerator<T> GetEnumerator() => Visible.Cast<T>().ToList().GetEnumerator();
        void IList<T>.Insert(int index, T item) => BaseAdd(item);
        void IList<T>.RemoveAt(int index) => BaseRemove(Visible[index]);
        void ICollection<T>.Clear() { foreach (var o in Visible.ToList()) BaseRemove(o); }
        bool ICollection<T>.IsReadOnly => false;
    }
}
