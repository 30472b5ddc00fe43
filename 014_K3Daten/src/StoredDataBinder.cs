using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace K3Daten
{
    /// <summary>
    /// Used when the binary data that the program stored (settings, user properties, language and
    /// other data columns) is read back. Only the product's own types may be created: the types of
    /// this assembly and of the assemblies of the given stored types, the given framework types
    /// themselves, enums, primitives, string, decimal, DateTime, Guid, TimeSpan, and arrays and
    /// generic collections and nullables of them. Any other type makes deserialization fail instead of creating it.
    /// </summary>
    public sealed class StoredDataBinder : SerializationBinder
    {
        readonly HashSet<Assembly> productAssemblies = new HashSet<Assembly> { typeof(StoredDataBinder).Assembly };
        readonly HashSet<Type> frameworkTypes = new HashSet<Type>
        {
            typeof(string), typeof(decimal), typeof(DateTime), typeof(Guid), typeof(TimeSpan)
        };

        public StoredDataBinder(params Type[] storedTypes)
        {
            foreach (Type type in storedTypes)
            {
                if (type.Assembly == typeof(object).Assembly || type.Assembly.GlobalAssemblyCache)
                    frameworkTypes.Add(type);
                else
                    productAssemblies.Add(type.Assembly);
            }
        }

        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = Type.GetType(typeName + ", " + assemblyName, false);
            if (type == null || !IsAllowed(type))
                throw new SerializationException("Unerwarteter Typ: " + typeName);
            return type;
        }

        bool IsAllowed(Type type)
        {
            if (type.IsArray)
                return IsAllowed(type.GetElementType());
            if (type.IsGenericType && !productAssemblies.Contains(type.Assembly))
                return (type.Namespace == "System.Collections.Generic" || type.Namespace == "System.Collections.ObjectModel"
                        || type.Namespace == "System.ComponentModel" || type.GetGenericTypeDefinition() == typeof(Nullable<>))
                    && type.GetGenericArguments().All(IsAllowed);
            if (type.IsGenericType)
                return type.GetGenericArguments().All(IsAllowed);
            return productAssemblies.Contains(type.Assembly) || type.IsPrimitive || type.IsEnum || frameworkTypes.Contains(type);
        }
    }
}
