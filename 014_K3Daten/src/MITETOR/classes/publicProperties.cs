using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using K3Daten;
using KursOrganizer;
using KursOrganizer.classes;

namespace MITETOR.classes
{
    /// <summary>
    /// Holds the program settings (xml\pro.pop), the mapping of contact details to functions
    /// (xml\contactsMapper.pop) and their order (xml\contactsOrdering.pop), all written with
    /// BinaryFormatter beside the program.
    /// </summary>
    public class publicProperties
    {
        private static publicProperties _instance;

        /// <summary>
        /// True once load() has read the files.
        /// </summary>
        public static bool InstanceLoaded { get; private set; }

        public CProperties PropertiesClass { get; set; } = new CProperties();

        public ContactDetailsMapper contactMapper { get; set; } = new ContactDetailsMapper();

        public ContactsOrderingCollection ContactsOrdering { get; set; } = new ContactsOrderingCollection();

        public static publicProperties Instance()
        {
            if (_instance == null)
                _instance = new publicProperties();
            return _instance;
        }

        /// <summary>
        /// Reads xml\pro.pop, xml\contactsMapper.pop and xml\contactsOrdering.pop from the program
        /// folder; a file that is missing or unreadable leaves its settings as they are.
        /// </summary>
        public void load()
        {
            string xmlPath = Path.Combine(streamHelper.AssemblyDirectory, "xml");

            CProperties props = ReadFile<CProperties>(Path.Combine(xmlPath, "pro.pop"));
            if (props != null)
                PropertiesClass = props;

            ContactDetailsMapper mapper = ReadFile<ContactDetailsMapper>(Path.Combine(xmlPath, "contactsMapper.pop"));
            if (mapper != null)
                contactMapper = mapper;

            ContactsOrderingCollection ordering = ReadFile<ContactsOrderingCollection>(Path.Combine(xmlPath, "contactsOrdering.pop"));
            if (ordering != null)
                ContactsOrdering = ordering;

            InstanceLoaded = true;
        }

        private static T ReadFile<T>(string fileName) where T : class
        {
            if (!File.Exists(fileName))
                return null;
            try
            {
                using (Stream stream = File.OpenRead(fileName))
                {
                    return new BinaryFormatter { Binder = new K3Daten.StoredDataBinder(typeof(T)) }.Deserialize(stream) as T;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
