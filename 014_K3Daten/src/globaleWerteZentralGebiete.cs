/*
 * Lazy singleton that loads GebieteClient from the central storage table and converts
 * GebietKursZuordnung objects to and from bytes. The first stored document whose DocName contains
 * GebietsSettings is deserialized with BinaryFormatter, and an empty list is used when no such
 * document exists. The constructor is public, so each direct construction reloads the list from
 * the database.
 */
using DevExpress.Xpo;
using KursOrganizer;
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;

namespace K3Daten
{
    public class globaleWerteZentralGebiete
    {
        #region data cache
        private static globaleWerteZentralGebiete _instance;
        private BinaryFormatter bformatter;
        public GebieteBindiglist GebieteClient;
        #endregion

        #region constructor
        public static globaleWerteZentralGebiete Instance()
        {
            // The first call runs the constructor, which queries through XpoDefault.Session; later
            // calls return the cached object without reloading.
            if (_instance == null)
            {
               
                _instance = new globaleWerteZentralGebiete ();
            }
            return _instance;
        }
        public globaleWerteZentralGebiete()
        {
            loadGebietsliste();
        }
        #endregion

        #region Loading Data from Storage
        public void loadGebietsliste()
        {
            XPQuery<centralStorageEngine> val = new XPQuery<centralStorageEngine>(XpoDefault.Session);
            var gebieteFound = val.Where(c => c.DocName.Contains("GebietsSettings")).FirstOrDefault();
            
            // Without a stored document GebieteClient is a new empty GebieteBindiglist, so callers
            // get an empty list instead of null.
            if (gebieteFound != null)
            {
                MemoryStream memoryStream = new MemoryStream(gebieteFound.doc);
                memoryStream.Position = 0;
                bformatter = new BinaryFormatter();
                GebieteClient = (GebieteBindiglist)bformatter.Deserialize(memoryStream);
                memoryStream.Close();
            }
            else
            {
                GebieteClient = new GebieteBindiglist();
            }
        }
        #endregion

        #region UI Helpers
        public GebietKursZuordnung StundenlisteMitGebieten(byte[] databaseField)
        {
            GebietKursZuordnung gkz;
            // A null field yields a new GebietKursZuordnung, so rows without stored data still
            // give an object to edit.
            if (databaseField != null)
            {
                MemoryStream memoryStream = new MemoryStream(databaseField);
                memoryStream.Position = 0;
                BinaryFormatter bformatter = new BinaryFormatter();
                gkz = (GebietKursZuordnung)bformatter.Deserialize(memoryStream);
                memoryStream.Close();
            }
            else
            {
                gkz = new GebietKursZuordnung();
            }
            return gkz;
        }

        public byte[] convertGebietsKursZuordnung(GebietKursZuordnung val)
        {
            // Any serialization exception is caught and null is returned, which
            // StundenlisteMitGebieten turns back into an empty GebietKursZuordnung.
            try
            {

                //ungewandelt in arry of byte
                MemoryStream MemStream = new MemoryStream();
                BinaryFormatter binForm = new BinaryFormatter();
                binForm.Serialize(MemStream, val);
                byte[] buffer = MemStream.GetBuffer();
                MemStream.Close();
                return buffer;
            }
            catch
            {
                return null;
            }
        }
        #endregion
    }

   
}
