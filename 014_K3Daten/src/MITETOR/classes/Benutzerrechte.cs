using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using KursOrganizer;

namespace MITETOR.classes
{
    /// <summary>
    /// The rights of the logged-in user, read from tbl_login.PropertiesFile at login.
    /// </summary>
    public class Benutzerrechte
    {
        private static Benutzerrechte _instance;

        public UserProperties UserPropertiesFile { get; set; } = new UserProperties();

        public static Benutzerrechte Instance()
        {
            if (_instance == null)
                _instance = new Benutzerrechte();
            return _instance;
        }

        /// <summary>
        /// Reads the user's rights from the stored bytes; without readable bytes the user gets a new, empty set.
        /// </summary>
        public void load(byte[] propertiesFile)
        {
            UserProperties loaded = null;
            if (propertiesFile != null && propertiesFile.Length > 0)
            {
                try
                {
                    using (MemoryStream stream = new MemoryStream(propertiesFile))
                    {
                        loaded = new BinaryFormatter { Binder = new K3Daten.StoredDataBinder(typeof(UserProperties)) }.Deserialize(stream) as UserProperties;
                    }
                }
                catch (Exception)
                {
                    loaded = null;
                }
            }
            UserPropertiesFile = loaded ?? new UserProperties();
        }
    }
}
