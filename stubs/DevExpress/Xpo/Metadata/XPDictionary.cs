// Part of the DevExpress XPO stand-in (written from this repo's callers): the dictionary of classes and the schema it gives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.Xpo.DB;

namespace DevExpress.Xpo.Metadata
{
    public abstract class XPDictionary
    {
        readonly Dictionary<Type, XPClassInfo> classes = new Dictionary<Type, XPClassInfo>();

        /// <summary>Functions the criteria evaluator may call besides its own; none are registered here.</summary>
        public ICollection CustomFunctionOperators { get; } = new ArrayList();

        public ICollection<XPClassInfo> Classes { get { lock (classes) return classes.Values.ToList(); } }

        public XPClassInfo GetClassInfo(object theObject) => theObject as XPClassInfo ?? GetClassInfo(theObject is Type t ? t : theObject.GetType());

        public XPClassInfo GetClassInfo(Type classType)
        {
            lock (classes)
            {
                if (classes.TryGetValue(classType, out var ci)) return ci;
                ci = new XPClassInfo(this, classType);
                classes[classType] = ci;
                for (var b = ci.BaseClass; b != null; b = b.BaseClass) b.HasDescendants = true;
                return ci;
            }
        }

        /// <summary>Registers the persistent classes of the assemblies and returns their tables.</summary>
        public DBTable[] GetDataStoreSchema(params Assembly[] assemblies)
        {
            var types = new List<Type>();
            foreach (var a in assemblies)
            {
                Type[] all;
                try { all = a.GetTypes(); }
                catch (ReflectionTypeLoadException e) { all = e.Types.Where(t => t != null).ToArray(); }
                types.AddRange(all.Where(t => t.IsClass && !t.IsGenericTypeDefinition && typeof(PersistentBase).IsAssignableFrom(t)));
            }
            return GetDataStoreSchema(types.ToArray());
        }

        /// <summary>Registers the classes and returns the tables they need: each class's own table, the
        /// tables of its persistent base classes and of its many-to-many associations.</summary>
        public DBTable[] GetDataStoreSchema(params Type[] types)
        {
            var infos = types.Select(GetClassInfo).ToList();
            var tables = new Dictionary<string, DBTable>(StringComparer.OrdinalIgnoreCase);
            foreach (var ci in infos.Where(c => c.IsPersistent))
                foreach (var c in ci.TableChain)
                {
                    if (!tables.ContainsKey(c.TableName)) tables[c.TableName] = c.GetTable();
                    foreach (var link in c.GetIntermediateTables())
                        if (!tables.ContainsKey(link.Name)) tables[link.Name] = link;
                }
            if (infos.Any(c => c.IsPersistent && c.IsInHierarchy)) tables["XPObjectType"] = XPObjectTypeTable;
            return tables.Values.ToArray();
        }

        internal static DBTable XPObjectTypeTable
        {
            get
            {
                var t = new DBTable("XPObjectType") { PrimaryKey = "OID" };
                t.Columns.Add(new DBColumn("OID", true, DBColumnType.Int32, 0) { IsIdentity = true });
                t.Columns.Add(new DBColumn("TypeName", false, DBColumnType.String, 254));
                t.Columns.Add(new DBColumn("AssemblyName", false, DBColumnType.String, 254));
                return t;
            }
        }
    }

    /// <summary>A dictionary that reads the classes' metadata by reflection.</summary>
    public class ReflectionDictionary : XPDictionary
    {
    }

    /// <summary>
    /// Lets the criteria evaluator read persistent objects through their class metadata: members added
    /// at run time, association collections, and a referenced object compared by its key.
    /// </summary>
    public class XpoEvaluatorContextDescriptor : EvaluatorContextDescriptorDefault
    {
        public static readonly XpoEvaluatorContextDescriptor Instance = new XpoEvaluatorContextDescriptor();

        public override object GetPropertyValue(object source, string memberName)
        {
            if (source is PersistentBase pb)
            {
                var m = pb.ClassInfo.FindMember(memberName);
                if (m != null) return m.GetValue(pb);
            }
            return base.GetPropertyValue(source, memberName);
        }

        public override object GetKeyValue(object value) => value is PersistentBase pb ? pb.Session.GetKeyValue(pb) : value;
    }
}
