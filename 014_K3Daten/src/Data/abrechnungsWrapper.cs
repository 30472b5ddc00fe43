/*
 * Holds one row of a course billing list: who took part in a course date, in which role, whether
 * present or sick, and the hourly rates, shares, surcharges and amounts for that row. The class
 * only stores values. No property derives, checks or rounds anything, so each value is exactly
 * what the caller assigned, and unassigned ones stay at 0, false, null or DateTime.MinValue.
 * Datensatz carries the underlying participant record next to the copied fields.
 */
using K3Daten.Data;
using System;

namespace K3Daten.Data
{
    public class abrechnungsWrapper
    {
        public decimal Umsatzsteuer { get; set; }
        public string GuidIDKurs
        {
            get; set;
        }
        public tblNMKurseTeilnehmer Datensatz
        {
            get;set;
        }
        /// <summary>
        /// Selects which rate table feeds a billing row. The member order fixes the numeric values
        /// 0 to 3, so inserting a member in between changes the number of every later member.
        /// </summary>
        public enum AbrechungsBetrag
        {
             /// <summary>
            /// Honorartabelle Akte
            /// </summary>
            [LocalizedEnumDescription("Kursleiter Akte")]
            KursleiterAkte,
            /// <summary>
            /// Honorartabelle Kurs
            /// </summary>
            [LocalizedEnumDescription("Kursleiter Kurs")]
            KursleiterKurs,
            /// <summary>
            /// Assistent Akte geht direkt für die Abrechnung
            /// </summary>
            [LocalizedEnumDescription("Assistent Akte")]
            AssistentAkte,
            /// <summary>
            /// dieser muss verteilt werden
            /// </summary>
            [LocalizedEnumDescription("Assistent Kurs")]
            AssistentKurs,
        }

        /// <summary>
        /// Without an assignment this stays at KursleiterAkte, the member with value 0.
        /// </summary>
        public AbrechungsBetrag Abrechungssatz
        {
            get; set;
        }
        public string Vorname
        {
            get; set;
        }
        public string Nachname
        {
            get; set;
        }
        public string DisplayName
        {
            get; set;
        }
        public int TNIDTeilnehmer
        {
            get; set;
        }
        /// <summary>
        /// Defaults to false, so a row reads as not present until a caller sets it.
        /// </summary>
        public bool Anwesend
        {
            get; set;
        }
        public string Kursnummer
        {
            get; set;
        }
        public string Kursname
        {
            get; set;
        }
        public DateTime StartTime
        {
            get;  set;
        }
        public bool isTeamleiter
        {
            get; set;
        }
        public bool isAssistent
        {
            get; set;
        }
       
        public bool inAbrechnungEingetragen
        {
            get;set;
        }
        public int DatensatzNMKursTeilnehmer
        {
            get; set;
        }
        public decimal StundensatzTeamleiter
        {
            get;  set;
        }
        public decimal prozentAnzteilVorgesetzter
        {
            get; set;
        }
        public decimal prozentAnteil
        {
            get; set;
        }
        public decimal StundensatzAssistent
        {
            get;  set;
        }
        public decimal StundensatzTeamleiterVonKrusGrundlagen
        {
            get; set;
        }
        public decimal StundensatzAssistentVonKursGrundlagen
        {
            get; set;
        }
        /// <summary>
        /// isKrankheitstag and KrankheitsText are independent: setting the flag neither fills nor
        /// clears the text.
        /// </summary>
        public bool isKrankheitstag
        {
            get;set;
        }
        public string KrankheitsText
        {
            get;set;
        }
        public decimal Zuschlag
        {
            get;set;
        }
        public int Abrechnungsnummer
        {
            get;set;
        }
        public decimal genutzerBetrag
        {
            get;set;
        }
        public decimal genutzerGesamtBetrag
        {
            get; set;
        }
        public decimal provisionsBetrag
        {
            get; set;
        }
        public buchungsStatus kursStatus
        {
            get; set;
        }
        public decimal EinzelpreisJeKurseinheitUndKunde
        {
            get; set;
        }
        public decimal AnzahlValiderTeilnehmer
        {
            get; set;
        }
        public decimal AnzahlNichtBezahlterTeilnehmer
        {
            get; set;
        }
        /// <summary>
        /// Separate from provisionsBetrag above: the two names differ only in case, and each keeps
        /// its own value.
        /// </summary>
        public decimal Provisionsbetrag
        {
            get; set;
        }
        public bool isSonderNachberechnung
        {
            get;set;
        }
        public int AbrechnungsnummerGebietsleiter
        {
            get; set;
        }
        /// <summary>
        /// Uhrzeiten, DauerInStunden, CostCentre and Note use explicit backing fields but behave
        /// like the auto-properties above, with no check on assignment.
        /// </summary>
        string uhrzeiten;
        public string Uhrzeiten
        {
            get { return uhrzeiten; }
            set { uhrzeiten = value; }
        }
        decimal dauerInStunden;
        public decimal DauerInStunden
        {
            get { return dauerInStunden; }
            set { dauerInStunden = value; }
        }
        int costCentre;
        public int CostCentre
        {
            get { return costCentre; }
            set { costCentre = value; }
        }
        string note;
        /// <summary>
        /// LocalizedDisplayName attaches the label text Notiz to this property.
        /// </summary>
        [LocalizedDisplayName("Notiz")]
        public string Note
        {
            get {return note;   }
            set { note = value; }
        }
    }
}
