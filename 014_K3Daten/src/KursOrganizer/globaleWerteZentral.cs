using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using K3Daten;
using K3Daten.Data;

namespace KursOrganizer
{
    /// <summary>
    /// Central helpers for the values a course type keeps per location (BinaryFormatter blobs on
    /// tblKursPool): differing participant limits and differing fees of trainer and assistant.
    /// </summary>
    public class globaleWerteZentral
    {
        private static globaleWerteZentral _instance;

        public static globaleWerteZentral Instance()
        {
            if (_instance == null)
                _instance = new globaleWerteZentral();
            return _instance;
        }

        /// <summary>
        /// The participant limits per location stored in the blob; an empty list without a blob.
        /// </summary>
        public abweichendeTeilnehmerAnzahlJeLocation AbweichendeMaxTNLocations(byte[] databaseField)
        {
            return Deserialize<abweichendeTeilnehmerAnzahlJeLocation>(databaseField) ?? new abweichendeTeilnehmerAnzahlJeLocation();
        }

        /// <summary>
        /// The fees per location stored in the blob; an empty list without a blob.
        /// </summary>
        public abweichendeAbrechnungJeLocation AbweichenderBetragJeLocation(byte[] databaseField)
        {
            return Deserialize<abweichendeAbrechnungJeLocation>(databaseField) ?? new abweichendeAbrechnungJeLocation();
        }

        private static T Deserialize<T>(byte[] databaseField) where T : class
        {
            if (databaseField == null || databaseField.Length == 0)
                return null;
            using (MemoryStream memoryStream = new MemoryStream(databaseField))
            {
                return new BinaryFormatter().Deserialize(memoryStream) as T;
            }
        }

        /// <summary>
        /// Fills an attendance line from one date booking: the person, the date and its course, the
        /// contract it is billed on, and the participant limit of the course at the date's location
        /// (the course type's differing limit for that location where one is set).
        /// </summary>
        public static void copyAnwesenheitsTermineWrapper(anwesenheitsWrapper wrapper, tblNMKurseTeilnehmer eintrag,
            Dictionary<int, tblTeilnehmer> dictT, Dictionary<Guid, tblKursTimelineMainEntry> mainKursliste,
            Dictionary<int, tblTarifeTeilnehmer> dictTarif, int anzahlAnwesende, tnListAbweichendeLocaitons tnListAbwLoc)
        {
            wrapper.Datensatz = eintrag;
            wrapper.Anwesend = eintrag.Anwesend;
            wrapper.AnzahlAnwesende = anzahlAnwesende;

            tblTeilnehmer teil = null;
            if (eintrag.RefIDtblTeilnehmer != null && !dictT.TryGetValue(eintrag.RefIDtblTeilnehmer.TNID, out teil))
                teil = eintrag.RefIDtblTeilnehmer;
            if (teil != null)
            {
                wrapper.TNID = teil.TNID;
                wrapper.DisplayName = teil.DisplayName;
            }

            tblKursTimeline termin = eintrag.RefIDtblKursTimeline;
            if (termin != null)
                wrapper.Termin = termin.StartTime;

            tblKursTimelineMainEntry main;
            if (mainKursliste.TryGetValue(eintrag.GuidIDKurs, out main))
            {
                wrapper.Kurs = main.DisplayedKursName;
                wrapper.MaxTeilnehmer = main.MaxPlaetze;

                if (main.KursIDReftblKursPool != null && termin != null && termin.KursRaumID != null)
                {
                    abwweichendeTNJeLocation poLimits = tnListAbwLoc.poTNJeLocaitonList.FirstOrDefault(c => c.poID == main.KursIDReftblKursPool.IDKursPool);
                    TeilnehmerAnzahlJeLocation atLocation = poLimits?.classData?.ClientConfiguration.FirstOrDefault(c => c.locID == termin.KursRaumID.IDtblStandortDetails);
                    if (atLocation != null && atLocation.anzahlTeilnehmer > 1)
                        wrapper.MaxTeilnehmer = atLocation.anzahlTeilnehmer;
                }
            }

            tblTarifeTeilnehmer vertrag = null;
            if (eintrag.VerrechnungsID != null && !dictTarif.TryGetValue(eintrag.VerrechnungsID.AutoIDNMTeilnehmerTarife, out vertrag))
                vertrag = eintrag.VerrechnungsID;
            if (vertrag != null && vertrag.RefIDToTarif != null)
                wrapper.Tarif = vertrag.RefIDToTarif.Description;
        }
    }
}
