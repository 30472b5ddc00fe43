// Part of the DevExpress XPO stand-in (written from this repo's callers): a member of a persistent class and how it maps to a column.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DevExpress.Xpo.Metadata
{
    /// <summary>
    /// A member of a class: a CLR property (ReflectionMemberInfo), a service field that has no property
    /// (OptimisticLockField, GCRecord, ObjectType) or a member added at run time (XPAliasedMemberInfo).
    /// </summary>
    public abstract class XPMemberInfo
    {
        readonly Dictionary<Type, Attribute> attributes = new Dictionary<Type, Attribute>();
        readonly bool nonPersistent;

        protected XPMemberInfo(XPClassInfo owner, bool nonPersistent)
        {
            Owner = owner;
            this.nonPersistent = nonPersistent;
        }

        public XPClassInfo Owner { get; }
        public abstract string Name { get; }
        public abstract Type MemberType { get; }
        public virtual bool IsPublic => true;
        protected virtual bool CanPersist => false;

        public abstract object GetValue(object theObject);
        public abstract void SetValue(object theObject, object theValue);

        public void AddAttribute(Attribute attribute) { attributes[attribute.GetType()] = attribute; ResetCache(); }
        public Attribute GetAttributeInfo(Type attributeType)
        {
            attributes.TryGetValue(attributeType, out var a);
            return a ?? attributes.Values.FirstOrDefault(attributeType.IsInstanceOfType);
        }
        public bool HasAttribute(Type attributeType) => GetAttributeInfo(attributeType) != null;
        public IEnumerable<Attribute> Attributes => attributes.Values;
        internal virtual void ResetCache() { }

        public override string ToString() => Name;

        // ---- mapping --------------------------------------------------------------------------
        public bool IsPersistent => !nonPersistent && CanPersist && !HasAttribute(typeof(NonPersistentAttribute))
            && !HasAttribute(typeof(PersistentAliasAttribute)) && !IsAssociationList;
        public bool IsDelayed => HasAttribute(typeof(DelayedAttribute));
        public bool IsKey => HasAttribute(typeof(KeyAttribute));
        public bool IsAutoGenerate => ((KeyAttribute)GetAttributeInfo(typeof(KeyAttribute)))?.AutoGenerate == true;
        public bool IsAggregated => HasAttribute(typeof(AggregatedAttribute));
        public bool IsIndexed => HasAttribute(typeof(IndexedAttribute));
        public ValueConverter Converter => ((ValueConverterAttribute)GetAttributeInfo(typeof(ValueConverterAttribute)))?.Converter;
        public string AssociationName => ((AssociationAttribute)GetAttributeInfo(typeof(AssociationAttribute)))?.Name;

        /// <summary>The column name: the member name or the name given by [Persistent("...")].</summary>
        public string MappingField => ((PersistentAttribute)GetAttributeInfo(typeof(PersistentAttribute)))?.MapTo ?? Name;
        public int MappingFieldSize => ((SizeAttribute)GetAttributeInfo(typeof(SizeAttribute)))?.Size ?? SizeAttribute.DefaultStringMappingFieldSize;

        /// <summary>The class of a referenced persistent object, or null for a plain value.</summary>
        public XPClassInfo ReferenceType => !IsAssociationList && typeof(PersistentBase).IsAssignableFrom(MemberType)
            ? Owner.Dictionary.GetClassInfo(MemberType) : null;

        /// <summary>True for an association collection (XPCollection property with [Association]).</summary>
        public bool IsAssociationList => typeof(XPBaseCollection).IsAssignableFrom(MemberType) && HasAttribute(typeof(AssociationAttribute));
        public bool IsCollection => typeof(XPBaseCollection).IsAssignableFrom(MemberType);

        /// <summary>Element class of an association collection.</summary>
        public XPClassInfo CollectionElementType
        {
            get
            {
                if (!IsCollection) return null;
                var t = ((AssociationAttribute)GetAttributeInfo(typeof(AssociationAttribute)))?.ElementType;
                if (t == null && MemberType.IsGenericType) t = MemberType.GetGenericArguments()[0];
                return t == null ? null : Owner.Dictionary.GetClassInfo(t);
            }
        }

        /// <summary>The member at the other end of the association (same association name).</summary>
        public XPMemberInfo GetAssociatedMember()
        {
            string name = AssociationName;
            if (name == null) return null;
            XPClassInfo other = IsAssociationList ? CollectionElementType : ReferenceType;
            if (other == null) return null;
            return other.Members.FirstOrDefault(m => m != this && m.AssociationName == name);
        }

        public bool IsManyToMany => IsAssociationList && GetAssociatedMember()?.IsAssociationList == true;

        /// <summary>The type written to the column: the converter's storage type, the key type of a
        /// referenced class, the underlying type of an enum or nullable.</summary>
        public Type StorageType
        {
            get
            {
                var conv = Converter;
                if (conv != null) return conv.StorageType;
                var rt = ReferenceType;
                if (rt != null) return rt.KeyProperty.StorageType;
                var t = Nullable.GetUnderlyingType(MemberType) ?? MemberType;
                return t.IsEnum ? Enum.GetUnderlyingType(t) : t;
            }
        }

        // ---- modification tracking (old values kept per object) -------------------------------
        public virtual bool GetModified(object theObject) => (theObject as PersistentBase)?.ModifiedOldValues.ContainsKey(Name) == true;
        public virtual object GetOldValue(object theObject)
        {
            if (theObject is PersistentBase pb && pb.ModifiedOldValues.TryGetValue(Name, out var old)) return old;
            return GetValue(theObject);
        }
        public virtual void ResetModified(object theObject) => (theObject as PersistentBase)?.ModifiedOldValues.Remove(Name);
        public virtual void SetModified(object theObject, object oldValue)
        {
            if (theObject is PersistentBase pb && !pb.ModifiedOldValues.ContainsKey(Name)) pb.ModifiedOldValues[Name] = oldValue;
        }

        // ---- values as stored --------------------------------------------------------------------
        /// <summary>The value as written to the column: converted, a reference as its key, an enum as number.</summary>
        internal object GetStoreValue(PersistentBase obj)
        {
            object v = IsDelayed ? obj.GetDelayedStoreValue(this) : GetValue(obj);
            return ToStore(v);
        }

        internal object ToStore(object v)
        {
            var conv = Converter;
            if (conv != null) return conv.ConvertToStorageType(v);
            if (v is PersistentBase pb) return pb.Session.GetKeyValue(pb);
            if (v is Enum) return Convert.ChangeType(v, Enum.GetUnderlyingType(v.GetType()));
            return v;
        }

        /// <summary>Converts a column value to the member's type (references are resolved by the loader).</summary>
        internal object FromStore(object v)
        {
            if (v is DBNull) v = null;
            var conv = Converter;
            if (conv != null) return conv.ConvertFromStorageType(v);
            return ConvertTo(v, MemberType);
        }

        internal static object ConvertTo(object v, Type type)
        {
            var t = Nullable.GetUnderlyingType(type) ?? type;
            if (v == null || v is DBNull) return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
            if (t.IsInstanceOfType(v)) return v;
            if (t.IsEnum) return Enum.ToObject(t, v is string s ? Enum.Parse(t, s) : Convert.ChangeType(v, Enum.GetUnderlyingType(t)));
            if (t == typeof(Guid)) return v is byte[] b ? new Guid(b) : new Guid(v.ToString());
            if (t == typeof(bool)) return v is string bs ? bs == "1" || bs.Equals("true", StringComparison.OrdinalIgnoreCase) : Convert.ToInt64(v) != 0;
            if (t == typeof(TimeSpan)) return TimeSpan.FromSeconds(Convert.ToDouble(v));
            if (t == typeof(string)) return v is Guid g ? g.ToString() : Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture);
            if (t == typeof(char)) return v is string cs ? (cs.Length > 0 ? cs[0] : '\0') : Convert.ToChar(v);
            if (t == typeof(byte[])) return v as byte[];
            if (v is IConvertible) return Convert.ChangeType(v, t, System.Globalization.CultureInfo.InvariantCulture);
            return v;
        }
    }

    /// <summary>A member backed by a CLR property of the class.</summary>
    public class ReflectionMemberInfo : XPMemberInfo
    {
        readonly PropertyInfo property;

        public ReflectionMemberInfo(XPClassInfo owner, PropertyInfo property) : base(owner, false)
        {
            this.property = property;
            foreach (Attribute a in property.GetCustomAttributes(true)) AddAttribute(a);
        }

        public PropertyInfo Property => property;
        public override string Name => property.Name;
        public override Type MemberType => property.PropertyType;
        public override bool IsPublic => property.GetGetMethod() != null;
        protected override bool CanPersist =>
            (property.CanWrite || HasAttribute(typeof(PersistentAttribute)) || IsDelayed) && property.GetIndexParameters().Length == 0
            && XPClassInfo.IsStorable(property.PropertyType, Converter != null);

        public override object GetValue(object theObject) => property.GetValue(theObject, null);
        public override void SetValue(object theObject, object theValue)
        {
            if (!property.CanWrite) return;
            property.SetValue(theObject, ConvertTo(theValue, MemberType), null);
        }
    }

    /// <summary>A column of the table that no property shows: OptimisticLockField, GCRecord, ObjectType.</summary>
    public class ServiceMemberInfo : XPMemberInfo
    {
        readonly string name;
        readonly Func<PersistentBase, object> get;
        readonly Action<PersistentBase, object> set;

        internal ServiceMemberInfo(XPClassInfo owner, string name, Func<PersistentBase, object> get, Action<PersistentBase, object> set)
            : base(owner, false)
        {
            this.name = name; this.get = get; this.set = set;
        }
        public override string Name => name;
        /// <summary>
        /// Every service member here is typed int?, so SetValue turns any value into an int through
        /// Convert.ToInt32; in XPO the ObjectType service member instead holds a reference to an
        /// XPObjectType object.
        /// </summary>
        public override Type MemberType => typeof(int?);
        public override bool IsPublic => false;
        protected override bool CanPersist => true;
        public override object GetValue(object theObject) => theObject is PersistentBase pb ? get(pb) : null;
        public override void SetValue(object theObject, object theValue)
        {
            if (theObject is PersistentBase pb) set(pb, theValue == null || theValue is DBNull ? null : (object)Convert.ToInt32(theValue));
        }
    }
}
