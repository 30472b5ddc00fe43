/*
 * Bundles a course entry, a participant and their booking record into one value. Equality and
 * hashing use the course's GuidKursID, the booking's AutoIDNMTeilnehmerTarife and the
 * participant's TNID, so duplicates collapse in sets and dictionaries.
 */
using DevExpress.Xpo;

namespace K3Daten
{
    /// <summary>
    /// for dealing mutliple array relationship in mailing
    /// </summary>
    public class mailingReceiversWithCourseData
    {
        /// <summary>
        /// Takes the course from GuidIDFromCourse and the participant from RefToTeilnehmer of the
        /// same booking; a null booking throws NullReferenceException.
        /// </summary>
        public static mailingReceiversWithCourseData FromBookingRecord(tblTarifeTeilnehmer bookingRecord)
        {
            return new mailingReceiversWithCourseData(bookingRecord.GuidIDFromCourse, bookingRecord.RefToTeilnehmer, bookingRecord);
        }

        public mailingReceiversWithCourseData(tblKursTimelineMainEntry mainKursEntry, tblTeilnehmer teilnehmer, tblTarifeTeilnehmer teilnehmerTarif)
        {
            Kurs = mainKursEntry;
            Teilnehmer = teilnehmer;
            TeilnehmerTarif = teilnehmerTarif;
            // The hash is computed once, from the course guid and the booking id only. With no
            // course and booking id 12, it is 0 ^ 12 = 12. Objects that Equals treats as equal
            // share both of these keys, so their hashes agree.
            _hashCode = (mainKursEntry != null ? mainKursEntry.GuidKursID.GetHashCode() * 397 : 0)
                ^ (teilnehmerTarif?.AutoIDNMTeilnehmerTarife ?? 0);
        }

        public tblTeilnehmer Teilnehmer { get; }

        public tblTarifeTeilnehmer TeilnehmerTarif { get; }

        public tblKursTimelineMainEntry Kurs { get; }

        private readonly int _hashCode;

        public override int GetHashCode()
        {
            return _hashCode;
        }

        public override bool Equals(object obj)
        {
            var other = obj as mailingReceiversWithCourseData;
            if (other == null) return false;
            return object.Equals(Kurs?.GuidKursID, other.Kurs?.GuidKursID)
                && object.Equals(TeilnehmerTarif?.AutoIDNMTeilnehmerTarife, other.TeilnehmerTarif?.AutoIDNMTeilnehmerTarife)
                && object.Equals(Teilnehmer?.TNID, other.Teilnehmer?.TNID);
        }
    }
}
