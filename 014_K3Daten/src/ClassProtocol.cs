using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace K3Daten
{
    public class ClassProtocol
    {
        /// <summary>
        /// Reads only public static string fields of the runtime type, and obj supplies nothing but
        /// that type. Inherited static fields are left out because FlattenHierarchy is not set.
        /// </summary>
        public static Dictionary<string, string> GetFieldValues(object obj)
        {
            return obj.GetType()
                    .GetFields(BindingFlags.Public | BindingFlags.Static)
                    .Where(f => f.FieldType == typeof(string))
                    .ToDictionary(f => f.Name,
                    f => (string)f.GetValue(null));
        }
        /// <summary>
        /// This method will take an object as a parameter and loop through the properties of the
        /// object. The property name and values are stored and returned as a generic list. 
        /// </summary>
        /// <param name="ClassToInvestigate"></param>
        /// <returns>A generic list containing the object property name and value.</returns>
        public static List<PropertyValue> GetValuesOfClass(object ClassToInvestigate)
        {
            //The return list
            List<PropertyValue> myPropertyValues = new List<PropertyValue>();

            //Get the type of the parameter object
            Type ObjectType = ClassToInvestigate.GetType();

            //Get a list of property into geneic list
            IList<PropertyInfo> myPropertyInfo = new List<PropertyInfo>(ObjectType.GetProperties());

            //Loop through and get the properties of the object
            foreach (PropertyInfo info in myPropertyInfo)
            {
                //Indexers cannot be read without index arguments
                if (info.GetIndexParameters().Length > 0)
                    continue;

                //Get the property value of the class
                object value = info.GetValue(ClassToInvestigate, null);

                //Store away property name and value
                myPropertyValues.Add(new PropertyValue() 
                                                { PropertyName = info.Name, 
                                                  ValueOfProperty = value?.ToString() });
            }
                
           return myPropertyValues;
        }
    }

    /// <summary>
    /// One name/value pair from GetValuesOfClass, with the value already turned to a string.
    /// </summary>
    public class PropertyValue
    {
        private string valueOfProperty;
        private string propertyName;

        //Name of property variable
        public string PropertyName
        {
            get { return propertyName; }
            set { propertyName = value; }
        }

        //Property value
        public string ValueOfProperty
        {
            get { return valueOfProperty; }
            set { valueOfProperty = value; }
        }
    }
}
