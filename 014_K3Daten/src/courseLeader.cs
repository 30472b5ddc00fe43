/*
 * Holds one course leader's selection and display data in memory. The full tblTeilnehmer record is
 * kept in Datensatz next to copied fields such as DisplayName, Ort and TNID, and nothing here
 * keeps those copies in step with the record.
 */
using System;

namespace K3Daten
{
   public class courseLeader : IDisposable
    {
        public bool Selected { get; set; }
        public string DisplayName { get; set; }
        public string Ort { get; set; }
        public string PLZ { get; set; }
        public int TNID { get; set; }

        public tblTeilnehmer Datensatz { get; set; }

        public string Qualifikationen { get; set; }

        public string ZusatzQualifikationen { get; set; }

        bool imWebAktivKursleiter;



        public bool ImWebAktivKursleiter
        {
            get { return imWebAktivKursleiter; }
            set { imWebAktivKursleiter = value; }
        }
        bool angefragt;
        public bool Angefragt

        {
            get { return angefragt; }
            set { angefragt = value; }
        }
        /// <summary>
        /// Empty body, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {
           
        }
    }
}
