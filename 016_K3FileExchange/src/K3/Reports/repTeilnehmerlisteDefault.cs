using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Datenbank.DBAL;
using DevExpress.Xpo;
using K3Daten;
using KursOrganizer;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Writer;

namespace K3.Reports
{
    /// <summary>
    /// Participant list of a course in the default layout: course, period and one line per participant.
    /// loadReport or loadForm reads the list, ExportToPdf writes it as PDF.
    /// </summary>
    public class repTeilnehmerlisteDefault
    {
        private string kursTitel = string.Empty;
        private string zeitraum = string.Empty;
        private string kunde = string.Empty;
        private List<DataRepresentationParticipantslist> teilnehmer = new List<DataRepresentationParticipantslist>();

        /// <summary>
        /// Reads the participants of the course through the database connection; with abGewaehltemDatum only
        /// those of the dates from datum on.
        /// </summary>
        public void loadReport(CDBAL dbconnect, Guid kursGuid, DateTime datum, string kunde, CProperties.Teilnehmerlistensortierung sortierung,
            bool abGewaehltemDatum, bool assistentenInDerListe)
        {
            this.kunde = kunde ?? string.Empty;
            zeitraum = abGewaehltemDatum ? "ab " + datum.ToString("dd.MM.yyyy") : string.Empty;
            load(dbconnect.GetNewSession(), kursGuid, abGewaehltemDatum ? datum : DateTime.MinValue, DateTime.MaxValue, sortierung, assistentenInDerListe);
        }

        /// <summary>
        /// Reads the participants of one course date (tblKursTimeline.AutoIDKursDates), sorted as the program's settings say.
        /// </summary>
        public void loadForm(int autoIDKursDates)
        {
            tblKursTimeline termin = XpoDefault.Session.GetObjectByKey<tblKursTimeline>(autoIDKursDates);
            if (termin == null) return;
            zeitraum = "am " + termin.StartTime.ToString("dd.MM.yyyy");
            CProperties props = MITETOR.classes.publicProperties.Instance().PropertiesClass;
            load(XpoDefault.Session, termin.GuidKursID.GuidKursID, termin.StartTime, termin.StartTime, props.TeilnehmerListenSortierung, props.TeilnehmerlistenAssitentenInDerListe);
        }

        /// <summary>
        /// Reads the participants of all dates of the course, sorted as the program's settings say.
        /// </summary>
        public void loadForm(Guid kursGuid)
        {
            CProperties props = MITETOR.classes.publicProperties.Instance().PropertiesClass;
            load(XpoDefault.Session, kursGuid, DateTime.MinValue, DateTime.MaxValue, props.TeilnehmerListenSortierung, props.TeilnehmerlistenAssitentenInDerListe);
        }

        private void load(Session session, Guid kursGuid, DateTime von, DateTime bis, CProperties.Teilnehmerlistensortierung sortierung, bool assistentenInDerListe)
        {
            tblKursTimelineMainEntry kurs = dbLookUp.getMaintimelineByGuid(kursGuid.ToString(), session);
            kursTitel = kurs == null ? string.Empty : kurs.Kursnummer + " - " + kurs.DisplayedKursName;

            // participants and catch-up participants (as procHelper's list without team leaders), assistants if asked for
            List<DataRepresentationParticipantslist> liste = procHelper.dtMapDistinctTeilnehmerDatumBookingMaske(kursGuid, von, bis, session)
                .Where(t => t.Assistent ? assistentenInDerListe : (t.Teilnehmer || t.Nachholer)).ToList();

            // sort numbers as the booking form's participant list sets them; by name within the same number
            foreach (DataRepresentationParticipantslist t in liste)
            {
                if (sortierung == CProperties.Teilnehmerlistensortierung.FirmenKursgruppe)
                    t.SortNR = t.Kursgruppenbildung;
                if (sortierung == CProperties.Teilnehmerlistensortierung.Participantslist_id)
                    t.SortNR = t.WarteListe ? t.IDNMTable : t.AutoIDNMTeilnehmerTarife;
                if (sortierung == CProperties.Teilnehmerlistensortierung.contractTable_id)
                    t.SortNR = t.AutoIDNMTeilnehmerTarife;
            }
            teilnehmer = liste.OrderBy(t => t.SortNR).ThenBy(t => t.Nachname).ThenBy(t => t.Vorname).ToList();
        }

        /// <summary>
        /// Writes the list as PDF (A4, as many pages as it needs).
        /// </summary>
        public void ExportToPdf(string path)
        {
            var builder = new PdfDocumentBuilder();
            PdfDocumentBuilder.AddedFont font = builder.AddTrueTypeFont(File.ReadAllBytes(FontFile()));
            PdfPageBuilder page = null;
            double y = 0;
            void neueSeite()
            {
                page = builder.AddPage(PageSize.A4);
                y = 790;
                page.AddText("Teilnehmerliste", 16, new PdfPoint(50, y), font);
                foreach (string zeile in new[] { kursTitel, zeitraum, kunde, "Stand " + DateTime.Today.ToString("dd.MM.yyyy") }.Where(z => !string.IsNullOrEmpty(z)))
                    page.AddText(zeile, 10, new PdfPoint(50, y -= 16), font);
                y -= 28;
                Zeile(page, font, y, "Nr.", "Anrede", "Nachname", "Vorname", "Bemerkung");
                y -= 18;
            }

            neueSeite();
            int nr = 0;
            foreach (DataRepresentationParticipantslist t in teilnehmer)
            {
                if (y < 50) neueSeite();
                Zeile(page, font, y, (++nr).ToString(), t.Anrede, t.Nachname, t.Vorname, t.Assistent ? "Assistent" : t.Nachholer ? "Nachholer" : string.Empty);
                y -= 16;
            }
            File.WriteAllBytes(path, builder.Build());
        }

        private static void Zeile(PdfPageBuilder page, PdfDocumentBuilder.AddedFont font, double y, params string[] spalten)
        {
            double[] x = { 50, 80, 150, 300, 450 };
            for (int i = 0; i < spalten.Length; i++)
                if (!string.IsNullOrEmpty(spalten[i])) page.AddText(spalten[i], 10, new PdfPoint(x[i], y), font);
        }

        /// <summary>
        /// A TrueType font of the system: Arial (Windows) or DejaVu Sans (Linux).
        /// </summary>
        private static string FontFile()
        {
            foreach (string ordner in new[] { Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "/usr/share/fonts" })
                foreach (string name in new[] { "arial.ttf", "DejaVuSans.ttf" })
                    if (!string.IsNullOrEmpty(ordner) && Directory.Exists(ordner))
                    {
                        string datei = Directory.GetFiles(ordner, name, SearchOption.AllDirectories).FirstOrDefault();
                        if (datei != null) return datei;
                    }
            throw new FileNotFoundException("Keine Schrift für die Teilnehmerliste gefunden (arial.ttf, DejaVuSans.ttf).");
        }
    }
}
