/*
 * Declares shared enums for courses, bookings, tariffs, finance loading, tasks and contracts, plus
 * a pair of observer interfaces, without any logic. Most members carry a LocalizedEnumDescription
 * attribute whose string is a label kept apart from the member name. Numeric values follow
 * declaration order from 0 unless set, so inserting or reordering members shifts the numbers of
 * every later member and changes what an already stored integer means. Two finance enums add alias
 * members that share a value with an earlier member.
 */
using System;

namespace K3Daten
{
    #region enum Action
    /// <summary>
    /// Inside namespace K3Daten this type is found before System.Action brought in by the using
    /// directive, so code in this namespace that means the delegate has to write System.Action.
    /// </summary>
    public enum Action
    {
        Insert,
        Update,
        Delete
    }
    #endregion

    /// <summary>
    /// Präsenz is 0 and therefore the value of an unset KursFormen field; Online is 1 and Hybrid 2.
    /// </summary>
    public enum KursFormen
    {
        // !!! ÄNDERUNGEN: Auch in K3Daten als auch in K3DatenUI ändern!!!
        [LocalizedEnumDescription("Präsenz")]
        Präsenz,
        [LocalizedEnumDescription("Online")]
        Online,
        [LocalizedEnumDescription("Hybrid")]
        Hybrid
    }

    #region enum courseStatus
    /// <summary>
    /// KeinStatus is 0, so a new or default courseStatus means no status rather than a refusal;
    /// KursNichtFreigegeben is 1 and Kursfreigegeben 2.
    /// </summary>
    public enum courseStatus
    {
        [LocalizedEnumDescription("kein Status")]
        KeinStatus,
        [LocalizedEnumDescription("keine Freigabe")]
        KursNichtFreigegeben,
        [LocalizedEnumDescription("Freigabe erteilt")]
        Kursfreigegeben
    }
    #endregion

    #region enum KundenKursleiterAbrechnung
    /// <summary>
    /// Two settings: Normal at 0 as the default and NachTatsaechlichenTagenUndTeilnehmern at 1.
    /// </summary>
    public enum KundenKursleiterAbrechnung
    {
        [LocalizedEnumDescription("Normal")]
        Normal,
        [LocalizedEnumDescription("Nach Tatsaechlichen Tagen Und Teilnehmern")]
        NachTatsaechlichenTagenUndTeilnehmern
    }
    #endregion

    #region enum courseCreditMeasurementUnits
    /// <summary>
    /// Four units numbered 0 to 3 in declared order, with BasedOnHours at 0 as the default.
    /// </summary>
    public enum courseCreditMeasurementUnits
    {
        [LocalizedEnumDescription("Based On Hours")]
        BasedOnHours,
        [LocalizedEnumDescription("based On Three Quarter Hours")]
        basedOnThreeQuarterHours,
        [LocalizedEnumDescription("based On Half Hours")]
        basedOnHalfHours,
        [LocalizedEnumDescription("based On Full Course Unit")]
        basedOnFullCourseUnit
    }
    #endregion

    /// <summary>
    /// Values run Tarif 0, Product 1, Webinar 2, Moodle 3, with Tarif as the default.
    /// </summary>
    public enum validationSource
    {
        [LocalizedEnumDescription("Tarif")]
        Tarif,
        [LocalizedEnumDescription("Product")]
        Product,
        [LocalizedEnumDescription("Webinar")]
        Webinar,
        [LocalizedEnumDescription("Moodle")]
        Moodle
    }

    #region enum Waehrung
    #region Documentation
    /// <summary>
    /// Auszug aus der ISO-Enum der Weltwährungen
    /// </summary>
    #endregion
    public enum Waehrung
    {
        #region Documentation
        /// <summary>
        /// Euro
        /// </summary>
        #endregion
        Euro=1,
        #region Documentation
        /// <summary>
        /// Schweizer Franken
        /// </summary>
        #endregion
        CHF
    }
    #endregion

    #region enum datenStatus
    /// <summary>
    /// Five states numbered 0 to 4, from neuAnlegen through Fehler at 3 to keineAktion at 4; an
    /// unset value is neuAnlegen, not keineAktion.
    /// </summary>
    public enum datenStatus
    {
        [LocalizedEnumDescription("neu Anlegen")]
        neuAnlegen,
        [LocalizedEnumDescription("ueberschreiben")]
        ueberschreiben,
        [LocalizedEnumDescription("behalten")]
        behalten,
        [LocalizedEnumDescription("Fehler")]
        Fehler,
        [LocalizedEnumDescription("keine Aktion")]
        keineAktion
    }
    #endregion

    #region enum ueberBuchung
    /// <summary>
    /// keineUeberbuchung is 0, so an unset value means no overbooking; KursSplitten is 1 and
    /// KursUeberbuchen 2.
    /// </summary>
    public enum ueberBuchung
    {
        [LocalizedEnumDescription("keine Ueberbuchung")]
        keineUeberbuchung,
        [LocalizedEnumDescription("Kurs Splitten")]
        KursSplitten,
        [LocalizedEnumDescription("Kurs Ueberbuchen")]
        KursUeberbuchen
    }
    #endregion

    #region enum buchungsStatus
    /// <summary>
    /// Nine states numbered 0 to 8 purely by declaration order, e.g. gestrichen is 4 and Verfuegbar
    /// 8; geplant at 0 is the default.
    /// </summary>
    public enum buchungsStatus
    {
        #region Documentation
        /// <summary>
        /// geplanter Kurs
        /// </summary>
        #endregion
        [LocalizedEnumDescription("geplant")]
        geplant,
        #region Documentation
        /// <summary>
        /// Im Zustand „Zur Buchung Freigegeben“ sind alle Funktionalitäten verfügbar.
        /// </summary>
        #endregion
        [LocalizedEnumDescription("Zur Buchung Freigegeben")]
        ZurBuchungFreigegeben,
        [LocalizedEnumDescription("wird Stattfinden")]
        wirdStattfinden,
        [LocalizedEnumDescription("Verschoben")]
        Verschoben,
        #region Documentation
        /// <summary>
        /// gestrichener Kurs
        /// </summary>
        #endregion
        [LocalizedEnumDescription("gestrichen")]
        gestrichen,
        [LocalizedEnumDescription("begonnen")]
        begonnen,
        [LocalizedEnumDescription("erledigt")]
        erledigt,
        [LocalizedEnumDescription("Angebot")]
        Angebot,
        [LocalizedEnumDescription("Verfuegbar")]
        Verfuegbar
    }
    #endregion

    #region enum abschlussDerBuchung
    /// <summary>
    /// erfolgt is 0 and nichtErfolgt 1, so an unset value reads as erfolgt; ProductOrders follows
    /// at 2.
    /// </summary>
    public enum abschlussDerBuchung
    {
        #region Documentation
        /// <summary>
        /// fall B
        /// </summary>
        #endregion
        [LocalizedEnumDescription("erfolgt")]
        erfolgt,
        #region Documentation
        /// <summary>
        /// fall A
        /// </summary>
        #endregion
        [LocalizedEnumDescription("nicht Erfolgt")]
        nichtErfolgt,
        [LocalizedEnumDescription("Product Orders")]
        ProductOrders
    }
    #endregion

    #region enum tarifArt
    /// <summary>
    /// Six kinds numbered 0 to 5; Personalabrechnung here is 5, whereas
    /// gutschriftsChooser.Personalabrechnung is 1, so converting between the two enums by number
    /// does not keep the name.
    /// </summary>
    public enum tarifArt
    {
        [LocalizedEnumDescription("Tarif")]
        Tarif,
        [LocalizedEnumDescription("Abrechnung Durch Kursdaten")]
        AbrechnungDurchKursdaten,
        [LocalizedEnumDescription("Rabattkarten Eigenschaften")]
        RabattkartenEigenschaften,
        [LocalizedEnumDescription("Rueckwirkende Vertragsabrechnung")]
        RueckwirkendeVertragsabrechnung,
        [LocalizedEnumDescription("Storno Tarif")]
        StornoTarif,
        [LocalizedEnumDescription("Personalabrechnung")]
        Personalabrechnung
    }
    #endregion

    #region enum gutschriftsChooser
    #region Documentation
    /// <summary>
    /// zusätzliche Funktionalität für den gewählten Tarif
    /// </summary>
    #endregion
    public enum gutschriftsChooser
    {
        #region Documentation
        /// <summary>
        /// keine Funktionalität
        /// </summary>
        #endregion
        [LocalizedEnumDescription("Gutschrift")]
        Gutschrift,
        #region Documentation
        /// <summary>
        /// Personalabrechnung einer Rechnung
        /// </summary>
        #endregion
        [LocalizedEnumDescription("Personalabrechnung")]
        Personalabrechnung
    }
    #endregion

    #region enum finanzdatenEntwertungenLaden
    /// <summary>
    /// Two real values, AlleDatenLaden 0 and EntwertungenPerBedarfLaden 1, plus two aliases below
    /// that reuse them.
    /// </summary>
    public enum finanzdatenEntwertungenLaden
    {
        #region Documentation
        /// <summary>
        /// lade alle Daten
        /// </summary>
        #endregion
        [LocalizedEnumDescription("Alle Daten Laden")]
        AlleDatenLaden,
        #region Documentation
        /// <summary>
        /// Teilnehmer und letzten 8 Wochen
        /// </summary>
        #endregion
        [LocalizedEnumDescription("Entwertungen Per Bedarf Laden")]
        EntwertungenPerBedarfLaden,
        /// <summary>
        /// Aliases equal the member they name, so FinanzdatenEntwertungenAnzeigen == AlleDatenLaden
        /// holds, and Enum.ToString or Enum.GetName on value 0 may return either name.
        /// </summary>
        FinanzdatenEntwertungenAnzeigen = AlleDatenLaden,
        FinanzdatenEntwertungenNichtAnzeigen = EntwertungenPerBedarfLaden
    }
    #endregion

    #region enum finanzdatenLadenMitJahresverhalten
    /// <summary>
    /// Values are AlleDatenLaden 0, AlsJahresDatenLaden 1 and AlsZweiJahresDatenLaden 2; the last
    /// has no alias.
    /// </summary>
    public enum finanzdatenLadenMitJahresverhalten
    {
        #region Documentation
        /// <summary>
        /// lade alle Daten
        /// </summary>
        #endregion
        [LocalizedEnumDescription("Alle Daten Laden")]
        AlleDatenLaden,
        #region Documentation
        /// <summary>
        /// nur Finanzdaten des aktuellen Jahres laden
        /// </summary>
        #endregion
        [LocalizedEnumDescription("Als JahresDaten Laden")]
        AlsJahresDatenLaden,
        #region Documentation
        /// <summary>
        /// Finanzdaten des aktuellen Jahr +letztes Monat im alten Jahr laden
        /// </summary>
        #endregion
        [LocalizedEnumDescription("Als Zwei JahresDaten Laden")]
        AlsZweiJahresDatenLaden,
        /// <summary>
        /// Gesamt equals 0 and ladenNachJahr equals 1, so a switch cannot list an alias next to the
        /// member it copies, because both would be the same case label.
        /// </summary>
        Gesamt = AlleDatenLaden,
        ladenNachJahr = AlsJahresDatenLaden
    }
    #endregion

    #region enum TaskStatus
    /// <summary>
    /// Six states 0 to 5 with NotStarted as the default; a file outside K3Daten that imports both
    /// this namespace and System.Threading.Tasks finds the name TaskStatus ambiguous.
    /// </summary>
    public enum TaskStatus
    {
        [LocalizedEnumDescription("Not Started")]
        NotStarted,
        [LocalizedEnumDescription("In Progress")]
        InProgress,
        [LocalizedEnumDescription("Completed")]
        Completed,
        [LocalizedEnumDescription("Testing")]
        Testing,
        [LocalizedEnumDescription("Deferred")]
        Deferred,
        [LocalizedEnumDescription("Waiting On Someone Else")]
        WaitingOnSomeoneElse
    }
    #endregion

    #region enum TarifStartingCalculation
    #region Documentation
    /// <summary>
    /// einige Festlegungen, wie errechnet werden soll, 
    /// wann ein Abrechungstarif gültig ist.
    /// </summary>
    #endregion
    public enum TarifStartingCalculation
    {
        /// <summary>
        /// BookingDate is 0 and the default, MonthStart 1 and QuarterStart 2; these members carry
        /// no description attribute.
        /// </summary>
        BookingDate,
        MonthStart,
        QuarterStart
    }
    #endregion

    #region enum SplitStatusCourse
    #region Documentation
    /// <summary>
    /// Beschreibt die möglichen Status von Kursen im Zusammenhang mit der Split-Funktion. 
    /// Die verschiedenen Werte dieser Enum definieren, ob ein Kurs geteilt ist,
    /// ob es sich um einen eigenständigen Kurs handelt oder ob der Kursinhalt
    /// ein Teil eines größeren Kurses ist.
    /// </summary>
    #endregion
    public enum SplitStatusCourse
    {
        #region Documentation
        /// <summary>
        /// Dieser Kurs ist kein Split-Kurs und hat keinen Beziehung zu anderen Kursen.
        /// </summary>
        #endregion
        [LocalizedEnumDescription("Kein Split")]
        // Kein Split
        NoSplitCourse,
        #region Documentation
        /// <summary>
        /// Dieser Split-Kurs enthält bestimmte Betriebsdaten eines
        /// anderen verwandten Split-Kurses.
        /// </summary>
        #endregion
        [LocalizedEnumDescription("Master Kurs")]
        // Master Kurs
        SplitMasterCourse,
        #region Documentation
        /// <summary>
        /// Dieser Kurs gehört zu einem geteilten Split-Kurs. 
        /// Der Unterschied zwischen dem „Split-Kurs“ und 
        /// dem „Split-Kurs“ besteht darin, 
        /// dass letzterer die Betriebsdaten des ersteren teilt. 
        /// </summary>
        #endregion
        [LocalizedEnumDescription("Split Kurs")]
        // Split Kurs
        SplitChildCourse
    }
    #endregion

    #region enum TeilnehmerListenStatus
    /// <summary>
    /// nichtBearbeitet at 0 is the default; teilbearbeitet is 1 and komplett 2.
    /// </summary>
    public enum TeilnehmerListenStatus
    {
        [LocalizedEnumDescription("nicht bearbeitet")]
        nichtBearbeitet,
        [LocalizedEnumDescription("teilbearbeitet")]
        teilbearbeitet,
        [LocalizedEnumDescription("komplett")]
        komplett
    }
    #endregion

    #region enum SuperiorApproval
    /// <summary>
    /// none is 0 and the levels follow as 1, 2 and 3, so a level number equals the member's numeric
    /// value, e.g. (int)Superior_Level2 is 2.
    /// </summary>
    public enum SuperiorApproval
    {
        [LocalizedEnumDescription("Von Niemandem genehmigt")]
        none,
        [LocalizedEnumDescription("Vorgesetzter Stufe 1")]
        Superior_Level1,
        [LocalizedEnumDescription("Vorgesetzter Stufe 2")]
        Superior_Level2,
        [LocalizedEnumDescription("Vorgesetzter Stufe 3")]
        Superior_Level3
    }
    #endregion
    #region enum ContractState
    /// <summary>
    /// Six states from Kein 0 to KeineRückmeldung 5; the trailing comma after the last member is
    /// legal C#.
    /// </summary>
    public enum ContractState
    {
        [LocalizedEnumDescription("Kein")]
        Kein,
        [LocalizedEnumDescription("Versandt")]
        Versandt,
        [LocalizedEnumDescription("Abwarten")]
        Abwarten,
        [LocalizedEnumDescription("Bestätigt")]
        Bestätigt,
        [LocalizedEnumDescription("Abgesagt")]
        Abgesagt,
        [LocalizedEnumDescription("Keine Rückmeldung")]
        KeineRückmeldung,
    }
    #endregion

    #region enum UserDataTblTeilnehmerFieldMapper
    /// <summary>
    /// The attribute labels differ from the member names, e.g. MultiplikatorBeschreibung is
    /// labelled Charakteristika and RelationToParent Beziehung, so renaming a member leaves its
    /// label unchanged and vice versa.
    /// </summary>
    public enum UserDataTblTeilnehmerFieldMapper
    {
        [LocalizedEnumDescription("Charakteristika")]
        MultiplikatorBeschreibung,
        [LocalizedEnumDescription("Beziehung")]
        RelationToParent,
        [LocalizedEnumDescription("Qualifikationen")]
        Qualifikationen,
        [LocalizedEnumDescription("Zusatz Qualifikationen")]
        QualifikationenZusatz
    }
    #endregion

    #region enum PrintJobType
    /// <summary>
    /// Single is 0 and the default, Mass is 1.
    /// </summary>
    public enum PrintJobType
    {
        Single,
        Mass
    }
    #endregion

    #region enum predecessorCheckState
    /// <summary>
    /// Four outcomes 0 to 3; FoundPredecessor at 0 is the default, so an unset value matches
    /// FoundPredecessor rather than foundNothing.
    /// </summary>
    public enum predecessorCheckState
    {
        [LocalizedEnumDescription("Found Predecessor")]
        FoundPredecessor,
        [LocalizedEnumDescription("found Nothing")]
        foundNothing,
        [LocalizedEnumDescription("Nothing Defiened")]
        NothingDefiened,
        [LocalizedEnumDescription("visited But No Exam Found")]
        visitedButNoExamFound
    }
    #endregion

    #region enum resultSetFilter
    /// <summary>
    /// A plain enum, not flags: All is 2, not InvoiceReceivers | Participants, which would be 1.
    /// </summary>
    public enum resultSetFilter
    {
        [LocalizedEnumDescription("Invoice Receivers")]
        InvoiceReceivers,
        [LocalizedEnumDescription("Participants")]
        Participants,
        [LocalizedEnumDescription("All")]
        All
    }
    #endregion

    #region interface IObserver
    /// <summary>
    /// UpdateObserver receives the notifying subject, so one observer can serve several subjects
    /// and tell them apart by the argument.
    /// </summary>
    public interface IObserver
    {
        void UpdateObserver(ISubject subject);
    }
    #endregion

    #region interface ISubject
    /// <summary>
    /// Notify takes no arguments and ISubject declares no members for adding or removing observers,
    /// so how an implementing type knows whom to call is left to that type.
    /// </summary>
    public interface ISubject
    {
        void Notify();
    }
    #endregion
}
