/*
 * Holds a serializable, bindable list of course-type entries. Each entry stores only a rep GUID
 * string and looks up the matching tblKursPool row through dbLookUp whenever KursPoolReference is
 * read.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace K3Daten
{
    [Serializable]
    public class CourseleadersCoursTypesCollection : IDisposable
    {
        private BindingList<CourseleadersCourseTypes> typeCollection;


        public void Dispose()
        {
          
        }

        /// <summary>
        /// The getter creates an empty list on first read, and again after null has been assigned,
        /// so callers and bindings never receive null.
        /// </summary>
        public BindingList<CourseleadersCourseTypes> TypeCollection
        {
            get
            {
                if (typeCollection == null)
                    typeCollection = new BindingList<CourseleadersCourseTypes>();

                return typeCollection;
            }
            set
            {
                typeCollection = value;
            }
        }
    }

    [Serializable]
    public class CourseleadersCourseTypes : IDisposable
    {
        private string repGuidFromKursPool;

        public void Dispose()
        {
          
        }

        public string RepGuidFromKursPool {
            get {
                return repGuidFromKursPool;
            } set {
                repGuidFromKursPool = value;
            }
        }

        /// <summary>
        /// The result is not stored: every read calls dbLookUp again with the current GUID, so
        /// changing RepGuidFromKursPool changes what comes back.
        /// </summary>
        public tblKursPool KursPoolReference
        {
            get
            {
                return dbLookUp.getKursPoolByRepID(RepGuidFromKursPool);
              
            }
        }
    }
}
