/*
 * Holds process-wide lookup tables as static DataTable fields, plus one DataSet, behind plain
 * get/set properties. Nothing here loads or builds the data. Each field stays null until some
 * caller assigns it, and every later reader sees that same instance, so changes to a table's rows
 * are visible everywhere. The accessors add no locking or copying, so concurrent assignment and
 * reading follow ordinary static-field rules.
 */
using System.Data;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Helpers;
using System.Data.SqlClient;
using System.Xml.Serialization;

namespace K3Daten {
    /// <summary>
    /// Acts as a shared cache: a setter replaces the reference for all users at once, and assigning
    /// null empties that slot for everyone.
    /// </summary>
    public class DataTableCollections {
        static DataTable _dtContactDetails;
        static DataTable _dtPLZ;
        static DataTable _dtZielgruppen;
        static DataTable _dtPLZAustria;
        static DataTable _dtPLZSchweiz;
        static DataTable _DtAudience;
        static DataTable _DtRelations;
        static DataTable _DtJobDescription;
        static DataTable _DtAnrede;
        static DataTable _DtAdressart;
        static DataTable _dtAbwesenheitsgruende;
        /// <summary>
        /// Despite the dt prefix this slot is a DataSet, so callers of dtHsclStatus get a set of
        /// tables rather than a single table.
        /// </summary>
        static DataSet _dtHsclStatus;

        /// <summary>
        /// Backs onto _DtAnrede. Some fields use a _Dt prefix and others _dt, so match each
        /// property to its field by its getter, not by spelling.
        /// </summary>
        public static DataTable dtAnrede {
            get {
                return _DtAnrede;
            }
            set {
                _DtAnrede = value;
            }
        }
        public static DataTable dtContactDetails {
            get {
                return _dtContactDetails;
            }
            set {
                _dtContactDetails = value;
            }
        }

        public static DataTable dtJobDescription {
            get {
                return _DtJobDescription;
            }
            set {
                _DtJobDescription = value;
            }
        }

        public static DataTable dtRelations {
            get {
                return _DtRelations;
            }
            set {
                _DtRelations = value;
            }
        }

        public static DataTable dtAudience {
            get {
                return _DtAudience;
            }
            set {
                _DtAudience = value;
            }
        }

        public static DataTable dtPLZSchweiz {
            get {
                return _dtPLZSchweiz;
            }
            set {
                _dtPLZSchweiz = value;
            }
        }

        public static DataTable dtPLZAustria {
            get {
                return _dtPLZAustria;
            }
            set {
                _dtPLZAustria = value;
            }
        }

        public static DataTable dtZielgruppen {
            get {
                return _dtZielgruppen;
            }
            set {
                _dtZielgruppen = value;
            }
        }


        public static DataTable dtPLZ {
            get {
                return _dtPLZ;
            }
            set {
                _dtPLZ = value;
            }
        }
        public static DataTable dtAdressart {
            get {
                return _DtAdressart;
            }
            set {
                _DtAdressart = value;
            }
        }

        public static DataTable dtAbwesenheitsgruende {
            get {
                return _dtAbwesenheitsgruende;
            }
            set {
                _dtAbwesenheitsgruende = value;
            }
        }

        public static DataSet dtHsclStatus {
            get {
                return _dtHsclStatus;
            }
            set {
                _dtHsclStatus = value;
            }
        }

    }
}
