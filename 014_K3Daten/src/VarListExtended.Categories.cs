/*
 * Declares, for each instance, a string-to-string dictionary and a bindable list of
 * VarsForDocuments, plus a set of label strings that all instances share. The labels are plain
 * text constants, some carrying a numeric prefix and some not.
 */
namespace K3Daten
#region Using Directives
{
    using DevExpress.Utils;
    using DevExpress.Xpo;
    using DevExpress.Xpo.Metadata;
    using System.Collections.Generic;
    using System.ComponentModel;

#endregion

    public partial class VarListExtended {
        /// <summary>
        /// Created per instance with the default case-sensitive ordinal comparer. Add with an
        /// existing key throws ArgumentException, while the indexer overwrites the old value.
        /// </summary>
        public Dictionary<string, string> varlist = new Dictionary<string, string>();
        /// <summary>
        /// A BindingList raises ListChanged on adds and removes, so controls bound to it refresh
        /// without extra calls.
        /// </summary>
        public BindingList<VarsForDocuments> varListForDocuments = new BindingList<VarsForDocuments>();

        /// <summary>
        /// These labels are private static and not readonly, so one copy is shared by every
        /// instance and any reassignment changes it for all of them. Comparisons against them must
        /// match exactly, including umlauts and the numeric prefixes.
        /// </summary>
        private static string allgemeinePlatzhalter = "10-Allgemein";
        private static string personCategory = "11-Personen";
        private static string personTeilnehmer = "1-Teilnehmer";
        private static string personKontaktUndAdresse = "Kontakt und Adresse";
        private static string personBankData = "Bankdaten";
        private static string personVeranstalter = "5-Veranstalter";
        private static string personOrganisator = "6-Organisator";
        private static string personAngebot = "16-Angebotswesen";
        private static string personEingeloggtePerson = "k3 User";
        private static string personInvoiceReceiver = "3-RE-Empfänger";
        private static string personRelation = "2-Relation";
        private static string personAnsprechpartner = "4-AN in Firma";
        private static string personKrankenkasse = "7-Krankenkasse";
        private static string AnsprechpartnerBestellung = "8-Ansprechpartner Bestellung";
        private static string hauptKurs = "12-Kursdaten";
        private static string allgemeineKursdaten = "1-Basisdaten";
        private static string allgemeineKursdatenZweitKurs = "1-BasisdatenZweitkurs";
        private static string verlaufsdatendesKurses = "2-Verlaufsdaten";
        private static string fromPoolData = "3-Kursgrundlagen";
        private static string kursdatenLinks = "3-Link Generierung";
        private static string teilnehmerSpezifischeKursdaten = "4-Teilnehmer spezifische Daten";
        private static string spezielleKursListen = "Listen des Kurses";
        private static string angebotDetail = "Details des Angebotes";
        private static string personalAbrechnung = "17-Personalabrechnung";
        private static string webEmailVars = "19-EMail Platzhalter";
        private static string productVars = "20-Produkt Platzhalter";
        private static string stornoData = "18-Stornos";
        private static string cashData = "14-Umsätze und Rechnungen";
        private static string mitgliedsData = "13-Tarife + Mitgliedschaften";
        private static string specialPlaceholders = "15-Spezielle Platzhalter";
        /// <summary>
        /// This label and the next have no numeric prefix, unlike most labels above.
        /// </summary>
        private static string mitgliedsDataOnCourse = "gebuchter Vertrag";
        private static string cashListings = "Listen";
    }
}
