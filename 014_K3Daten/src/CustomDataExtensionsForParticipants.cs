/*
 * Keeps a course ID and a participant rep GUID as strings and turns them into database rows on
 * demand. CourseData and Person each build a new XPO query against XPOExtensions.SessionToUse on
 * every read and return the first match, so nothing is cached. A null or empty ID returns null
 * without querying.
 */
using DevExpress.Xpo;
using System;
using System.Linq;

namespace K3Daten
{
    [Serializable]
    public class CustomDataExtensionsForParticipants : CustomDataExtensions, IDisposable
    {

        private string _kursID;
        private string _teilnehmerRepGuid;

        public void Dispose()
        {
        }

        public tblKursTimelineMainEntry CourseData
        {
            get
            {
                if (String.IsNullOrEmpty(KursID))
                    return null;

                var _session = new XPQuery<tblKursTimelineMainEntry>(XPOExtensions.SessionToUse);


                // Matching uses the string form of GuidKursID, so KursID must be in the same text
                // format. FirstOrDefault yields null when no row matches.
                var result =

                    (from u in _session
                     where u.GuidKursID.ToString() == KursID
                     select u).FirstOrDefault();

                return result;
            }
        }

        public string KursID
        {
            get
            {
                return _kursID;
            }
            set
            {
                _kursID = value;
            }
        }

        public tblTeilnehmer Person
        {
            get
            {
                if (String.IsNullOrEmpty(TeilnehmerRepGuid))
                    return null;

                var _session = new XPQuery<tblTeilnehmer>(XPOExtensions.SessionToUse);
                // Requires an exact match on repGuid. If several rows share the value, the first
                // returned wins, with no ordering applied; if none does, the result is null.
                var result =

                    (from u in _session
                     where u.repGuid == TeilnehmerRepGuid
                     select u).FirstOrDefault();

                return result;
            }
        }

        public string TeilnehmerRepGuid
        {
            get
            {
                return _teilnehmerRepGuid;
            }
            set
            {
                _teilnehmerRepGuid = value;
            }
        }
    }
}
