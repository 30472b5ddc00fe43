// Part of the DevExpress XPO stand-in (written from this repo's callers): the persistent base classes and their property plumbing.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.Xpo.Helpers;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo
{
    public interface IXPObject : ISessionProvider
    {
        XPClassInfo ClassInfo { get; }
    }

    /// <summary>
    /// An object of a session: made new (AfterConstruction runs) or loaded from a row (IsLoading while its
    /// values are set, no AfterConstruction). Property setters go through SetPropertyValue, which calls
    /// OnChanged and lets a UnitOfWork know the object must be written.
    /// </summary>
    public abstract class PersistentBase : IXPObject, INotifyPropertyChanged
    {
        [ThreadStatic] internal static bool ConstructingLoaded;

        readonly Session session;
        readonly XPClassInfo classInfo;
        internal int? optimisticLockField;
        internal int? gcRecord;
        internal int loadingCount;
        internal bool isSaving;
        internal bool isDeleted;
        internal bool isNew;
        internal bool saveRequested;
        internal readonly Dictionary<string, object> ModifiedOldValues = new Dictionary<string, object>();
        internal readonly Dictionary<string, DelayedValue> delayedValues = new Dictionary<string, DelayedValue>();
        internal readonly Dictionary<string, XPBaseCollection> collections = new Dictionary<string, XPBaseCollection>();

        internal sealed class DelayedValue { public object Value; public bool Loaded; public bool Modified; }

        /// <summary>Makes the object in Session.DefaultSession.</summary>
        protected PersistentBase() : this(null, null) { }
        protected PersistentBase(Session session) : this(session, null) { }

        protected PersistentBase(Session session, XPClassInfo classInfo)
        {
            this.session = session ?? Session.DefaultSession;
            this.classInfo = classInfo ?? this.session.GetClassInfo(GetType());
            if (ConstructingLoaded)
            {
                ConstructingLoaded = false;
                loadingCount = 1;
            }
            else
            {
                isNew = true;
                this.session.RegisterNewObject(this);
                AfterConstruction();
            }
        }

        public Session Session => session;
        public XPClassInfo ClassInfo => classInfo;
        [Browsable(false)] public bool IsLoading => loadingCount > 0;
        [Browsable(false)] public bool IsSaving => isSaving;
        [Browsable(false)] public bool IsDeleted => isDeleted;

        public event PropertyChangedEventHandler PropertyChanged;

        public virtual void AfterConstruction() { }
        protected virtual void OnSaving() { }
        protected virtual void OnSaved() { }
        protected virtual void OnDeleting() { }
        protected virtual void OnDeleted() { }
        protected virtual void OnLoaded() { }

        internal void CallOnSaving() => OnSaving();
        internal void CallOnSaved() => OnSaved();
        internal void CallOnDeleting() => OnDeleting();
        internal void CallOnDeleted() => OnDeleted();
        internal void CallOnLoaded() => OnLoaded();

        protected virtual void OnChanged(string propertyName, object oldValue, object newValue)
        {
            if (IsLoading) return;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>Assigns the field when the value differs, records the old value and calls OnChanged.</summary>
        protected bool SetPropertyValue<T>(string propertyName, ref T propertyValueHolder, T newValue)
        {
            T oldValue = propertyValueHolder;
            if (typeof(T) == typeof(byte[]) ? ReferenceEquals(oldValue, newValue) : EqualityComparer<T>.Default.Equals(oldValue, newValue)) return false;
            propertyValueHolder = newValue;
            if (IsLoading) return true;
            // recorded under the name given, which some setters write differently from the property:
            // a changed object writes all its persistent members anyway
            if (!ModifiedOldValues.ContainsKey(propertyName)) ModifiedOldValues[propertyName] = oldValue;
            session.ObjectChanged(this);
            var member = classInfo.FindMember(propertyName);
            if (member != null && member.ReferenceType != null && member.AssociationName != null && member.MemberType.IsAssignableFrom(typeof(T)))
                session.ReferenceChanged(this, member, oldValue as PersistentBase, newValue as PersistentBase);
            OnChanged(propertyName, oldValue, newValue);
            return true;
        }

        // ---- delayed members: the column is read when the value is first asked for ------------
        DelayedValue GetDelayed(string propertyName, bool load)
        {
            if (!delayedValues.TryGetValue(propertyName, out var dv)) delayedValues[propertyName] = dv = new DelayedValue();
            if (load && !dv.Loaded && !dv.Modified)
            {
                dv.Loaded = true;
                var member = classInfo.FindMember(propertyName);
                if (!isNew && member != null && member.IsPersistent) dv.Value = session.LoadDelayedValue(this, member);
            }
            return dv;
        }

        protected T GetDelayedPropertyValue<T>(string propertyName)
        {
            var v = GetDelayed(propertyName, true).Value;
            return v == null ? default(T) : (T)XPMemberInfo.ConvertTo(v, typeof(T));
        }

        protected bool SetDelayedPropertyValue<T>(string propertyName, T value)
        {
            var dv = GetDelayed(propertyName, !IsLoading);
            object old = dv.Value;
            if (Equals(old, value) && (dv.Loaded || dv.Modified)) return false;
            dv.Value = value;
            if (IsLoading) { dv.Loaded = true; return true; }
            dv.Modified = true;
            session.ObjectChanged(this);
            OnChanged(propertyName, old, value);
            return true;
        }

        internal object GetDelayedStoreValue(XPMemberInfo member)
            => delayedValues.TryGetValue(member.Name, out var dv) ? dv.Value : null;

        internal bool IsDelayedModified(XPMemberInfo member)
            => delayedValues.TryGetValue(member.Name, out var dv) && dv.Modified;

        // ---- associations ------------------------------------------------------------------
        /// <summary>The association collection of the member (loaded on first access).</summary>
        protected XPCollection<T> GetCollection<T>(string propertyName) where T : class
        {
            lock (collections)
            {
                if (!collections.TryGetValue(propertyName, out var c))
                {
                    var member = classInfo.GetMember(propertyName) ?? throw new ArgumentException("No member " + propertyName + " in " + classInfo.FullName);
                    collections[propertyName] = c = new XPCollection<T>(session, this, member);
                }
                return (XPCollection<T>)c;
            }
        }

        // ---- PersistentAlias --------------------------------------------------------------
        static readonly ConcurrentDictionary<string, CriteriaOperator> parsedAliases = new ConcurrentDictionary<string, CriteriaOperator>();

        /// <summary>Evaluates the member's [PersistentAlias] expression on this object, converted to the member's type.</summary>
        protected object EvaluateAlias(string memberName)
        {
            var member = classInfo.FindMember(memberName) ?? throw new ArgumentException("No member " + memberName + " in " + classInfo.FullName);
            var alias = (PersistentAliasAttribute)member.GetAttributeInfo(typeof(PersistentAliasAttribute))
                ?? throw new ArgumentException(memberName + " has no PersistentAlias");
            var criteria = parsedAliases.GetOrAdd(alias.AliasExpression, e => CriteriaOperator.Parse(e));
            var descriptor = classInfo.GetEvaluatorContextDescriptor();
            object value = new ExpressionEvaluator(descriptor, criteria, session.CaseSensitive, classInfo.Dictionary.CustomFunctionOperators).Evaluate(this);
            if (value is PersistentBase && !member.MemberType.IsInstanceOfType(value)) value = descriptor.GetKeyValue(value);
            if (value == null || (value is string && member.MemberType != typeof(string))) return value;
            return XPMemberInfo.ConvertTo(value, member.MemberType);
        }
    }

    /// <summary>A persistent object with Save, Delete and Reload and member access by name.</summary>
    public abstract class XPBaseObject : PersistentBase
    {
        protected XPBaseObject() { }
        protected XPBaseObject(Session session) : base(session) { }
        protected XPBaseObject(Session session, XPClassInfo classInfo) : base(session, classInfo) { }

        public virtual void Save() => Session.Save(this);
        public virtual void Delete() => Session.Delete(this);
        public void Reload() => Session.Reload(this);
        /// <summary>
        /// GetMember gives null for an unknown name here, so both of these members fail with a
        /// NullReferenceException, where XPO throws PropertyMissingException.
        /// </summary>
        public object GetMemberValue(string propertyName) => ClassInfo.GetMember(propertyName).GetValue(this);
        public void SetMemberValue(string propertyName, object newValue) => ClassInfo.GetMember(propertyName).SetValue(this, newValue);
    }

    /// <summary>With OptimisticLockField and GCRecord (Delete marks the row, queries skip it).</summary>
    public abstract class XPCustomObject : XPBaseObject
    {
        protected XPCustomObject() { }
        protected XPCustomObject(Session session) : base(session) { }
        protected XPCustomObject(Session session, XPClassInfo classInfo) : base(session, classInfo) { }
    }

    /// <summary>An XPCustomObject with an integer key Oid that the database makes.</summary>
    public abstract class XPObject : XPCustomObject
    {
        int oid = -1;
        protected XPObject() { }
        protected XPObject(Session session) : base(session) { }
        protected XPObject(Session session, XPClassInfo classInfo) : base(session, classInfo) { }

        public int Oid
        {
            get => oid;
            set => SetPropertyValue(nameof(Oid), ref oid, value);
        }
    }

    /// <summary>Without OptimisticLockField and GCRecord: Delete removes the row.</summary>
    [OptimisticLocking(false), DeferredDeletion(false)]
    public abstract class XPLiteObject : XPBaseObject
    {
        protected XPLiteObject() { }
        protected XPLiteObject(Session session) : base(session) { }
        protected XPLiteObject(Session session, XPClassInfo classInfo) : base(session, classInfo) { }
    }

    /// <summary>Kept by classes that hold a delayed value themselves; the stand-in keeps delayed values per object.</summary>
    public sealed class XPDelayedProperty
    {
        /// <summary>
        /// Value is a plain stored property in this stub: reading it loads nothing from the data
        /// store, unlike XPO's XPDelayedProperty, which fetches the column the first time the value
        /// is read.
        /// </summary>
        public object Value { get; set; }
        public bool IsLoaded { get; set; }
    }
}
