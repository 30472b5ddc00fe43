/*
 * Keeps static lists of collector objects that are shared across the whole process. Each collector
 * pairs a collection name with a dictionary mapping tblTeilnehmer entries to strings.
 * GlobalEMailCollector and GlobalContactDetailsCollector have the same shape, and each has its own
 * list.
 */
using System.Collections.Generic;
using DevExpress.Xpo.DB;

using System.Windows.Forms;

namespace K3Daten.Data
{
    public class GlobalContactDetailsCollectorList
    {
        
        /// <summary>
        /// Static and mutable, so all code reads and writes one list for the process lifetime.
        /// </summary>
        public static List<GlobalContactDetailsCollector> internalList = new List<GlobalContactDetailsCollector>();

    }

    public class GlobalEMailCollectorList
    {
        public static List<GlobalEMailCollector> allEMailsList = new List<GlobalEMailCollector>();
    }

    public class GlobalEMailCollector
    {
        private string collectionNameOfEmailIdentifier;

        public string CollectionNameOfEmailIdentifier
        {
            get { return collectionNameOfEmailIdentifier; }
            set { collectionNameOfEmailIdentifier = value; }
        }

        /// <summary>
        /// Dictionary keys use the equality of tblTeilnehmer. Add throws on a repeated key, while
        /// indexer assignment overwrites the earlier string.
        /// </summary>
        public Dictionary<tblTeilnehmer, string> mailingList = new Dictionary<tblTeilnehmer, string>();
    }

    public class GlobalContactDetailsCollector
    {
        private string collectionNameOfEmailIdentifier;

        public string CollectionNameOfEmailIdentifier
        {
            get { return collectionNameOfEmailIdentifier; }
            set { collectionNameOfEmailIdentifier = value; }
        }

        public Dictionary<tblTeilnehmer, string> mailingList = new Dictionary<tblTeilnehmer, string>();
    }
}
