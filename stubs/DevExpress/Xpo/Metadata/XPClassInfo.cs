// Part of the DevExpress XPO stand-in (written from this repo's callers): the metadata of a class and its table.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.Xpo.DB;

namespace DevExpress.Xpo.Metadata
{
    /// <summary>
    /// A class known to a dictionary. A persistent class has its own table holding the key and the
    /// members it declares; the first persistent class of a hierarchy also holds OptimisticLockField,
    /// GCRecord and, when the hierarchy has more than one persistent class, ObjectType.
    /// </summary>
    public class XPClassInfo
    {
        static readonly Type[] xpoBaseTypes = { typeof(PersistentBase), typeof(XPBaseObject), typeof(XPCustomObject), typeof(XPObject), typeof(XPLiteObject) };
        readonly object sync = new object();
        List<XPMemberInfo> ownMembers;
        readonly List<XPMemberInfo> addedMembers = new List<XPMemberInfo>();
        XPMemberInfo keyProperty;
        internal bool HasDescendants;

        internal XPClassInfo(XPDictionary dictionary, Type classType)
        {
            Dictionary = dictionary;
            ClassType = classType;
            IsPersistent = typeof(PersistentBase).IsAssignableFrom(classType) && !xpoBaseTypes.Contains(classType)
                && !classType.IsDefined(typeof(NonPersistentAttribute), false) && !classType.IsInterface;
            for (Type t = classType.BaseType; t != null && t != typeof(object); t = t.BaseType)
            {
                if (xpoBaseTypes.Contains(t)) break;
                var ci = dictionary.GetClassInfo(t);
                if (ci.IsPersistent) { BaseClass = ci; break; }
            }
            TableName = ((PersistentAttribute)Attribute.GetCustomAttribute(classType, typeof(PersistentAttribute), false))?.MapTo ?? classType.Name;
            bool lite = typeof(XPLiteObject).IsAssignableFrom(classType);
            OptimisticLocking = ((OptimisticLockingAttribute)Attribute.GetCustomAttribute(classType, typeof(OptimisticLockingAttribute), true))?.Enabled ?? !lite;
            DeferredDeletion = ((DeferredDeletionAttribute)Attribute.GetCustomAttribute(classType, typeof(DeferredDeletionAttribute), true))?.Enabled ?? !lite;
        }

        public XPDictionary Dictionary { get; }
        public Type ClassType { get; }
        public string FullName => ClassType.FullName;
        public string TableName { get; }
        public bool IsPersistent { get; }
        /// <summary>The nearest persistent base class, or null for the first persistent class of a hierarchy.</summary>
        public XPClassInfo BaseClass { get; }
        public XPClassInfo RootClass => BaseClass == null ? this : BaseClass.RootClass;
        public bool OptimisticLocking { get; }
        public bool DeferredDeletion { get; }
        public bool IsInHierarchy => BaseClass != null || HasDescendants;
        public override string ToString() => FullName;

        public bool IsAssignableTo(XPClassInfo other) => other.ClassType.IsAssignableFrom(ClassType);

        /// <summary>Members declared by this class (and by non-persistent classes between it and its persistent base).</summary>
        internal List<XPMemberInfo> OwnMembers
        {
            get
            {
                if (ownMembers != null) return ownMembers;
                lock (sync)
                {
                    if (ownMembers != null) return ownMembers;
                    var list = new List<XPMemberInfo>();
                    var seen = new HashSet<string>();
                    for (Type t = ClassType; t != null && t != typeof(object); t = t.BaseType)
                    {
                        if (BaseClass != null && t == BaseClass.ClassType || Array.IndexOf(xpoBaseTypes, t) >= 0 && t != typeof(XPObject)) break;
                        foreach (var p in t.GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                        {
                            if (p.GetIndexParameters().Length > 0 || !seen.Add(p.Name)) continue;
                            var getter = p.GetGetMethod(true);
                            if (getter == null || !getter.IsPublic && !p.IsDefined(typeof(PersistentAttribute), true)) continue;
                            if (getter.GetBaseDefinition() != getter) continue;
                            list.Add(new ReflectionMemberInfo(this, p));
                        }
                    }
                    if (BaseClass == null && IsPersistent)
                    {
                        if (OptimisticLocking)
                            list.Add(new ServiceMemberInfo(this, "OptimisticLockField", o => o.optimisticLockField, (o, v) => o.optimisticLockField = (int?)v));
                        if (DeferredDeletion)
                            list.Add(new ServiceMemberInfo(this, "GCRecord", o => o.gcRecord, (o, v) => o.gcRecord = (int?)v));
                    }
                    ownMembers = list;
                    return list;
                }
            }
        }

        /// <summary>All members, inherited ones first, then the ones added at run time.</summary>
        public IList<XPMemberInfo> Members
        {
            get
            {
                var list = new List<XPMemberInfo>();
                if (BaseClass != null) list.AddRange(BaseClass.Members);
                list.AddRange(OwnMembers);
                lock (addedMembers) list.AddRange(addedMembers);
                return list;
            }
        }

        public IEnumerable<XPMemberInfo> PersistentProperties => Members.Where(m => m.IsPersistent);

        public void AddMember(XPMemberInfo member) { lock (addedMembers) addedMembers.Add(member); }

        /// <summary>The member of that name (exact, then ignoring case), or null.</summary>
        public XPMemberInfo GetMember(string memberName) => FindMember(memberName);
        /// <summary>
        /// GetMember above goes through this lookup, so in this stub an unknown name gives null,
        /// unlike XPO, whose GetMember throws PropertyMissingException; only FindMember returns
        /// null there.
        /// </summary>
        public XPMemberInfo FindMember(string memberName)
        {
            var members = Members;
            for (int i = members.Count - 1; i >= 0; i--) if (members[i].Name == memberName) return members[i];
            return members.FirstOrDefault(m => string.Equals(m.Name, memberName, StringComparison.OrdinalIgnoreCase));
        }

        public XPMemberInfo KeyProperty
        {
            get
            {
                if (keyProperty != null) return keyProperty;
                if (BaseClass != null) return keyProperty = BaseClass.KeyProperty;
                return keyProperty = OwnMembers.FirstOrDefault(m => m.IsKey) ?? OwnMembers.FirstOrDefault(m => m.Name == "Oid");
            }
        }

        public XPMemberInfo OptimisticLockField => RootClass.OwnMembers.FirstOrDefault(m => m.Name == "OptimisticLockField");

        /// <summary>True when the database generates the key (an integer key marked AutoGenerate, or Oid).</summary>
        public bool IsIdentityKey
        {
            get
            {
                var k = RootClass.KeyProperty;
                if (k == null) return false;
                var t = k.StorageType;
                return (t == typeof(int) || t == typeof(long)) && (k.IsAutoGenerate || k.Name == "Oid" && !k.IsKey);
            }
        }

        public EvaluatorContextDescriptor GetEvaluatorContextDescriptor() => XpoEvaluatorContextDescriptor.Instance;

        /// <summary>Makes an object of this class in the session (through its (Session) constructor).</summary>
        public object CreateNewObject(Session session)
        {
            var ctor = ClassType.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(Session) }, null);
            if (ctor == null) throw new InvalidOperationException("No constructor (Session) in " + FullName);
            try { return ctor.Invoke(new object[] { session }); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        // ---- schema ----------------------------------------------------------------------------
        internal static bool IsStorable(Type type, bool hasConverter)
        {
            if (hasConverter) return true;
            var t = Nullable.GetUnderlyingType(type) ?? type;
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime) || t == typeof(Guid)
                || t == typeof(TimeSpan) || t == typeof(byte[]) || typeof(PersistentBase).IsAssignableFrom(t) && !t.IsInterface || t == typeof(Image);
        }

        /// <summary>Persistent members stored in this class's own table (the key is repeated in every table of a hierarchy).</summary>
        List<XPMemberInfo> tableMembers;
        internal List<XPMemberInfo> TableMembers
        {
            get
            {
                if (tableMembers != null) return tableMembers;
                var list = new List<XPMemberInfo>();
                var key = KeyProperty;
                if (key != null) list.Add(key);
                list.AddRange(OwnMembers.Where(m => m.IsPersistent && m != key));
                return tableMembers = list;
            }
        }

        internal bool HasObjectTypeColumn => BaseClass == null && HasDescendants;

        /// <summary>The persistent classes from the root of the hierarchy down to this one.</summary>
        internal List<XPClassInfo> TableChain
        {
            get
            {
                var chain = new List<XPClassInfo>();
                for (var c = this; c != null; c = c.BaseClass) chain.Insert(0, c);
                return chain;
            }
        }

        internal DBTable GetTable()
        {
            var table = new DBTable(TableName);
            var key = KeyProperty;
            foreach (var m in TableMembers)
            {
                var col = new DBColumn(m.MappingField, m == key, DBColumn.GetColumnType(m.StorageType), m.StorageType == typeof(string) ? m.MappingFieldSize : 0);
                col.IsIdentity = m == key && BaseClass == null && IsIdentityKey;
                table.Columns.Add(col);
                if (m.IsIndexed || m.ReferenceType != null) table.Indexes.Add(m.MappingField);
            }
            if (HasObjectTypeColumn) table.Columns.Add(new DBColumn("ObjectType", false, DBColumnType.Int32, 0));
            if (key != null) table.PrimaryKey = key.MappingField;
            return table;
        }

        /// <summary>Tables of the many-to-many associations this class takes part in.</summary>
        internal IEnumerable<DBTable> GetIntermediateTables()
        {
            foreach (var m in OwnMembers.Where(x => x.IsManyToMany))
            {
                var link = IntermediateTable.For(m);
                var t = new DBTable(link.TableName);
                t.Columns.Add(new DBColumn("OID", true, DBColumnType.Int32, 0) { IsIdentity = true });
                t.Columns.Add(new DBColumn(link.ColumnOf(m), false, DBColumn.GetColumnType(KeyProperty.StorageType), 100));
                var other = m.GetAssociatedMember();
                t.Columns.Add(new DBColumn(link.ColumnOf(other), false, DBColumn.GetColumnType(other.Owner.KeyProperty.StorageType), 100));
                t.Columns.Add(new DBColumn("OptimisticLockField", false, DBColumnType.Int32, 0));
                t.PrimaryKey = "OID";
                t.Indexes.Add(link.ColumnOf(m));
                t.Indexes.Add(link.ColumnOf(other));
                yield return t;
            }
        }
    }

    /// <summary>
    /// The table of a many-to-many association: named after the association, one column per collection
    /// member (named after it) holding the key of the object that owns that collection.
    /// </summary>
    internal sealed class IntermediateTable
    {
        public string TableName;
        public static IntermediateTable For(XPMemberInfo member)
        {
            var name = new string(member.AssociationName.Select(c => char.IsLetterOrDigit(c) ? c : '_').ToArray());
            return new IntermediateTable { TableName = name };
        }
        public string ColumnOf(XPMemberInfo collectionMember) => collectionMember.Name;
    }
}
