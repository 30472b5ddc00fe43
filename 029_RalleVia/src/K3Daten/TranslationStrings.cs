/*
 * Holds the program's German user-facing texts as static strings: message-box titles, questions,
 * warnings, progress notes and error messages. Fourteen of them are static properties that read
 * and write private static fields declared at the end of the class; all the others are public
 * static fields given their text where declared. None is readonly, so any code may assign a new
 * text at runtime, and every later reader in the same process then sees the new value. Instance()
 * lazily creates one shared object, though every text is static and reachable without it;
 * TranslateTLSStringsNow is the only instance member.
 */
using DevExpress.Xpo;
using System;
using System.Threading.Tasks;

namespace K3Daten
{
    /// <summary>
    /// Not a static class, so it can be constructed, but it carries no instance data. Every text
    /// lives in a static member shared by all code that reads it.
    /// </summary>
    public class TranslationStrings
    {
        /// <summary>
        /// Holds the object handed out by Instance(). It stays null until the first call, and
        /// nothing in this class resets it afterwards.
        /// </summary>
        private static TranslationStrings _instance;


        /// <summary>
        /// Public and empty: creating an object sets nothing up, and other code may make further
        /// objects beside the one that Instance() keeps in _instance.
        /// </summary>
        public TranslationStrings()
        {
           
        }

        /// <summary>
        /// Returns the shared object, creating it on the first call. For example, two successive
        /// calls return references for which ReferenceEquals is true.
        /// </summary>
        public static TranslationStrings Instance()
        {
            // Only the first call finds the field null; later calls skip the creation and return
            // the stored object.
            if (_instance == null)
            {
                _instance = new TranslationStrings();
            }
            return _instance;
        }
        #region Translation



        public void TranslateTLSStringsNow()
        {
        }
        

        /// <summary>
        /// Question title for message boxes. Both accessors pass straight through to
        /// _TLS_MessageBoxTitleQ, so a value set here replaces the text for every caller in the
        /// process.
        /// </summary>
        public static string TLS_MessageBoxTitleQ { get { return _TLS_MessageBoxTitleQ; } set { _TLS_MessageBoxTitleQ = value; } }


        /// <summary>
        /// Confirmation title, backed by _TLS_MessageBoxTitleC. There is no check in the setter, so
        /// null or an empty string is stored and returned unchanged.
        /// </summary>
        public static string TLS_MessageBoxTitleC { get { return _TLS_MessageBoxTitleC; } set { _TLS_MessageBoxTitleC = value; } }


        /// <summary>
        /// um weiter fortzufahren ist ein Hinweis zu beachten
        /// </summary>
        public static string TLS_MessageBoxTitleH { get { return _TLS_MessageBoxTitleH; } set { _TLS_MessageBoxTitleH = value; } }


        /// <summary>
        /// um weiter fortzufahren ist etwas zu beachten
        /// </summary>
        public static string TLS_MessageBoxTitleA { get { return _TLS_MessageBoxTitleA; } set { _TLS_MessageBoxTitleA = value; } }


        /// <summary>
        /// Möchten Sie die Datensätze wirklich löschen
        /// </summary>
        public static string TLS_MessageBoxTitleD { get { return _TLS_MessageBoxTitleD; } set { _TLS_MessageBoxTitleD = value; } }


        /// <summary>
        /// Error title, backed by _TLS_MessageBoxTitleE with the initial text FEHLER.
        /// </summary>
        public static string TLS_MessageBoxTitleE { get { return _TLS_MessageBoxTitleE; } set { _TLS_MessageBoxTitleE = value; } }
        

        /// <summary>
        /// The remaining properties carry message texts rather than titles. Each one reads and
        /// writes the private field with the same name and a leading underscore, e.g. this one uses
        /// _TLS_KeineTeilnehmer.
        /// </summary>
        public static string TLS_KeineTeilnehmer { get { return _TLS_KeineTeilnehmer; } set { _TLS_KeineTeilnehmer = value; } }

        /// <summary>
        /// Backed by _TLS_Basisdatenexistierennicht, the longest of the property texts.
        /// </summary>
        public static string TLS_Basisdatenexistierennicht { get { return _TLS_Basisdatenexistierennicht; } set { _TLS_Basisdatenexistierennicht = value; } }

        /// <summary>
        /// Backed by _TLS_NeueVorlageerstellen. The text asks whether to start a new template and
        /// warns that unsaved changes to the current document are lost.
        /// </summary>
        public static string TLS_NeueVorlageerstellen { get { return _TLS_NeueVorlageerstellen; } set { _TLS_NeueVorlageerstellen = value; } }

        /// <summary>
        /// Backed by _TLS_ErstellungVorlagebeginnen; it follows on from the question in
        /// TLS_NeueVorlageerstellen.
        /// </summary>
        public static string TLS_ErstellungVorlagebeginnen { get { return _TLS_ErstellungVorlagebeginnen; } set { _TLS_ErstellungVorlagebeginnen = value; } }

        /// <summary>
        /// Backed by _TLS_AcrobatReaderinstallieren.
        /// </summary>
        public static string TLS_AcrobatReaderinstallieren { get { return _TLS_AcrobatReaderinstallieren; } set { _TLS_AcrobatReaderinstallieren = value; } }

        /// <summary>
        /// Backed by _TLS_KeineZugriffsrechteaufModul. It names the module, while
        /// TLS_SiehabenKeineRechte below is the shorter, general form.
        /// </summary>
        public static string TLS_KeineZugriffsrechteaufModul { get { return _TLS_KeineZugriffsrechteaufModul; } set { _TLS_KeineZugriffsrechteaufModul = value; } }

        /// <summary>
        /// Backed by _TLS_SiehabenKeineRechte.
        /// </summary>
        public static string TLS_SiehabenKeineRechte { get { return _TLS_SiehabenKeineRechte; } set { _TLS_SiehabenKeineRechte = value; } }

        /// <summary>
        /// Last of the fourteen properties, backed by _TLS_DatenbankInitialisierung.
        /// </summary>
        public static string TLS_DatenbankInitialisierung { get { return _TLS_DatenbankInitialisierung; } set { _TLS_DatenbankInitialisierung = value; } }


        /// <summary>
        /// From here on the texts are public static fields, not properties. They are assigned
        /// directly, and reflection over properties or property-based data binding does not see
        /// them. This one ends in a colon and a space so that a caller can append the name.
        /// </summary>
        public static string TLS_Namekuerzen= "Der Name muss gekürzt werden: ";


        /// <summary>
        /// Plain message with no placeholders, so it can be shown as it stands.
        /// </summary>
        public static string TLS_KannFunktionnichtabbrechen = "Sie können diese Funktion nicht abbrechen";
        /// <summary>
        /// Holds exactly the same words as TLS_Kontodatenpruefen further down. The two are separate
        /// fields, so editing one does not change the other.
        /// </summary>
        public static string TLS_Kontodatenueberpruefen = "Bitte überprüfen sie nochmal die Kontodaten des Rechungsempfängers";
        /// <summary>
        /// Same words as TLS_Rabattkarteerstellen; the two fields are independent.
        /// </summary>
        public static string TLS_RabattkarteRestguthabenerstellen = "Möchten Sie eine Rabattkarte über das Restguthaben erstellen lassen?";
        /// <summary>
        /// Has three slots, {0}, {1} and {2}. When passed to string.Format it needs at least three
        /// arguments, and fewer throw a FormatException. For example, with "R1", 5 and 8 the
        /// message reads "Für die Rabattkarte: R1 können nur 5 statt 8 angerechnet werden".
        /// </summary>
        public static string TLS_Rabattkarteanrechnen = "Für die Rabattkarte: {0} können nur {1} statt {2} angerechnet werden";
        /// <summary>
        /// Differs from TLS_AnzahlZahlungsterminepruefen only by one extra word at the end, so both
        /// must be kept in step by hand.
        /// </summary>
        public static string TLS_Zahlungsterminepruefen = "Bitte überprüfen Sie die Anzahl Zahlungstermine mit der Anzahl möglicher Abbuchungstermine innerhalb";

        /// <summary>
        /// Same words as TLS_KundehatSperrvermerk, a separate field whose name has no trailing t.
        /// </summary>
        public static string TLS_KundehatSperrvermerkt = "Dieser Kunde hat einen Sperrvermerk, der vor einer weiteren Buchung enfernt oder verarbeitet werden muss. Die Buchung wird abgebrochen";

        /// <summary>
        /// Identical text to TLS_bitteKurswaehlen.
        /// </summary>
        public static string TLS_Kurswaehlen= "Bitte wählen Sie erst einen Kurs";
        /// <summary>
        /// Identical text to TLS_KannkeinePersonhinzubuchen.
        /// </summary>
        public static string TLS_PersonhinzubuchenFehler= "Sie können bei geplanten oder gestrichenen Kursen keine Person hinzubuchen";
        /// <summary>
        /// The same sentence also sits in TLS_KeineTermineuebergeben and
        /// TLS_TermineanBuchungsfunktionFehler, making three independent copies.
        /// </summary>
        public static string TLS_TermineuebergebenFehler= "Es konnten keine Termine an die Buchungsfunktion übergeben werden. Bitte versuchen Sie die Buchung erneut.";
        /// <summary>
        /// Identical to TLS_ZweiverschiedeneKurseimSpeicher.
        /// </summary>
        public static string TLS_ZweiKurseimArbeitsspeicher= "Sie haben zwei verschiedene Kurse im Arbeitsspeicher. Bitte bestätigen Sie durch einen Klick auf den richtigen Kurs die Auswahl. Die Buchung wird solange abgebrochen";
        /// <summary>
        /// The \r\n splits the text into two lines in a dialog. Identical to
        /// TLS_Kurseigentlichbeendet.
        /// </summary>
        public static string TLS_Kursistbeendet=  "Dieser Kurs ist eigentlich beendet - Nur wegen der Nachbereitung der Anwesenheitslisten ist der Kurs noch nicht auf erledigt umgestellt worden\r\nSie können nach Erreichen des letzten Kurstages keinen Teilnehmer mehr buchen";
        /// <summary>
        /// Also held by TLS_AuswahltreffenweninwelchenKurs and TLS_AuswahltreffenweninKursBuchen.
        /// </summary>
        public static string TLS_Auswahltreffen="Bitte treffen Sie erst eine Auswahl, wen Sie in welchen Kurs buchen möchten";
        /// <summary>
        /// Identical to TLS_DoppelteEintraege.
        /// </summary>
        public static string TLS_DoppelteEintraegeunzulaessig= "Doppelte Einträge im Kurs sind nicht zulässig";

        /// <summary>
        /// Progress text without a value. The variant below adds ": " so a count or name can be
        /// appended.
        /// </summary>
        public static string TLS_Terminewerdengeschrieben= "Termine werden geschrieben";
        /// <summary>
        /// Ends in a colon and a space, for appending a value by string concatenation.
        /// </summary>
        public static string TLS_Terminewerdengeschrieben2= "Termine werden geschrieben: ";

        /// <summary>
        /// The method name addPersonToCourse is part of the displayed text, so renaming a method
        /// does not change it. Identical to TLS_AnSupportwendenkeineKurstermine.
        /// </summary>
        public static string TLS_AndenSupportwenden= "Achtung - bitte wenden Sie sich an den Support mit: addPersonToCourse hat keine Kurstermine nach der Buchung";

        /// <summary>
        /// Same words as TLS_PersonhinzubuchenFehler.
        /// </summary>
        public static string TLS_KannkeinePersonhinzubuchen="Sie können bei geplanten oder gestrichenen Kursen keine Person hinzubuchen";

        /// <summary>
        /// Identical to TLS_TeilnehmerinbeendetenKursbuchen.
        /// </summary>
        public static string TLS_WirklichTeilnehmerinbeendetenKurs="Möchten Sie wirklich in einen bereits beendeten Kurs den Teilnehmer buchen?";

        /// <summary>
        /// One of three copies of the same sentence, alongside TLS_TermineuebergebenFehler.
        /// </summary>
        public static string TLS_KeineTermineuebergeben="Es konnten keine Termine an die Buchungsfunktion übergeben werden. Bitte versuchen Sie die Buchung erneut.";

        /// <summary>
        /// Same words as TLS_ZweiKurseimArbeitsspeicher.
        /// </summary>
        public static string TLS_ZweiverschiedeneKurseimSpeicher= "Sie haben zwei verschiedene Kurse im Arbeitsspeicher. Bitte bestätigen Sie durch einen Klick auf den richtigen Kurs die Auswahl. Die Buchung wird solange abgebrochen";
        /// <summary>
        /// Same two-line text as TLS_Kursistbeendet.
        /// </summary>
        public static string TLS_Kurseigentlichbeendet="Dieser Kurs ist eigentlich beendet - Nur wegen der Nachbereitung der Anwesenheitslisten ist der Kurs noch nicht auf erledigt umgestellt worden\r\nSie können nach Erreichen des letzten Kurstages keinen Teilnehmer mehr buchen";

        /// <summary>
        /// Unlike TLS_Kurseigentlichbeendet, this is a question, asking whether to book a person
        /// after all. Identical to TLS_Kursistbeendet2.
        /// </summary>
        public static string TLS_Kurseigentlichbeendet2="Dieser Kurs ist eigentlich beendet - Möchten Sie wirklich noch eine Person nachträglich buchen?";

        /// <summary>
        /// Same words as TLS_Auswahltreffen.
        /// </summary>
        public static string TLS_AuswahltreffenweninwelchenKurs= "Bitte treffen Sie erst eine Auswahl, wen Sie in welchen Kurs buchen möchten";

        /// <summary>
        /// Identical to TLS_AnmeldeschlussinVergangenheit.
        /// </summary>
        public static string TLS_AnmeldeschlussliegtinVergangenheit="Dies ist ein Hinweis: Der Anmeldeschluss liegt in der Vergangenheit";

       /// <summary>
       /// Two slots. For example, string.Format with "01.03." and "30.06." inserts them as "{0} -
       /// {1}" inside the question.
       /// </summary>
       public static string TLS_InlaufendenKursnochTeilnehmerbuchen="Sind Sie sicher, dass Sie in einen laufenden Kurs {0} - {1} noch Teilnehmer buchen möchten?";

        /// <summary>
        /// Plain error text with no slot for the underlying exception, so any details have to be
        /// shown separately.
        /// </summary>
        public static string TLS_SchwerwiegenderDatenbankfehler= "Schwerwiegender Datenbankfehler beim Laden des letzen Vertrages";

        /// <summary>
        /// Identical to TLS_TeilnehmerhatEintraegeaufWarteliste.
        /// </summary>
        public static string TLS_EintraegeaufglobalenWarteliste= "Der Teilnehmer hat Einträge auf der globalen Warteliste. Möchten Sie diese jetzt als erledigt kennzeichnen?";

        /// <summary>
        /// Long instruction that names the course definition as the place where at least one tariff
        /// must be chosen.
        /// </summary>
        public static string TLS_TarifausListewaehlen= "Sie müssen einen Tarif aus der Liste auswählen! Wenn kein Tarif aufgelistet ist, müssen Sie in der grundlegenden Kursdefinition mind einen Tarif auswählen";

        /// <summary>
        /// Same words as TLS_KursliegtinVergangenheithistorischeDaten.
        /// </summary>
        public static string TLS_KursliegtinVergangenheit=  "Der Kurs liegt in der Vergangenheit. Sollen alle historischen Daten geladen werden? Evtl. Stornierungen werden ebenfalls berechnet";

       /// <summary>
       /// One slot, placed after "Ab dem: ". Identical to TLS_TeilnehmerinfreienPlatzbuchen.
       /// </summary>
       public static string TLS_MoechtenSiebuchen="Ab dem: {0} könnte es wieder einen freien Platz geben. Möchten Sie den Teilnehmer buchen?";

       /// <summary>
       /// Ends with a trailing space. Identical to TLS_Kurstistvoll.
       /// </summary>
       public static string TLS_Kursistvoll= "Der Kurs ist voll und darf nicht überbucht werden. Interessentenstatus und Wartelistenstatus ist erlaubt. ";
        /// <summary>
        /// Starts with \r\n, so when it is appended to another message it begins on a new line.
        /// Identical to TLS_FuerKursliegenInternetbuchungenvor.
        /// </summary>
        public static string TLS_ErstInternetbuchungenbearbeiten="\r\nFür diesen Kurs liegen Internetbuchungen vor, die erst berarbeitet werden müssen.";

        /// <summary>
        /// Identical to TLS_Kursistzumsplittenhinterlegt.
        /// </summary>
        public static string TLS_MaxTeilnehmerzahlerreicht= "Im Aufgabencontainer in der Kursplanung ist der Kurs zum Splitten hinterlegt, weil die max Teilnehmerzahl erreicht ist. Bitte nutzen Sie den Interessenten- oder Wartelistenstatus. Wenn Sie eine Person aus dem Kurs ausgebucht haben entsteht kein weiterer Eintrag";

        /// <summary>
        /// Close to TLS_Kursmaximalbelegt; only the closing sentence differs, so the two cannot be
        /// swapped without changing what the user reads.
        /// </summary>
        public static string TLS_DarfKursUeberbuchen= "Der Kurs ist eigentlich mit der maximalen Teilnehmeranzahl belegt. Sie dürfen den Kurs überbuchen. Wenn Sie den Kurs nicht überbuchen möchten - oder sich nicht sicher sind, dann brechen Sie die Buchung im nächsten Schritt ab.";


        /// <summary>
        /// Shorter form of TLS_Zahlungsterminepruefen, lacking its last word.
        /// </summary>
        public static string TLS_AnzahlZahlungsterminepruefen="Bitte überprüfen Sie die Anzahl Zahlungstermine mit der Anzahl möglicher Abbuchungstermine";


        /// <summary>
        /// Same words as TLS_Kontodatenueberpruefen.
        /// </summary>
        public static string TLS_Kontodatenpruefen="Bitte überprüfen sie nochmal die Kontodaten des Rechungsempfängers";


        /// <summary>
        /// Same words as TLS_RabattkarteRestguthabenerstellen.
        /// </summary>
        public static string TLS_Rabattkarteerstellen="Möchten Sie eine Rabattkarte über das Restguthaben erstellen lassen?";

        /// <summary>
        /// Identical to TLS_ESRCodeFehler.
        /// </summary>
        public static string TLS_SpeichernESRCodesFehler="Das Speichern der ESR Codes hat leider nicht geklappt. Am wahrscheinlichsten ist es, dass die Kundennummer alphanummerisch ist. Dies ist nicht erlaubt!";

       /// <summary>
       /// One slot, e.g. string.Format with "12.05." gives "Termin: 12.05. wird erstellt".
       /// </summary>
       public static string TLS_Terminwirderstellt= "Termin: {0} wird erstellt";
        public static string TLS_Terminewerdengeloescht= "Termine werden gelöscht";

        /// <summary>
        /// Progress text with no slot.
        /// </summary>
        public static string TLS_Auslastungsliste= "Auslastungsliste wird aktualisiert";

        //Abrechnung
        public static string TLS_Abrechnungsdaten= "Abrechnungsdaten initialisieren...";

       /// <summary>
       /// The \r\n places the note about the time needed on its own line.
       /// </summary>
       public static string TLS_InitialesLadenbrauchtZeit= "Initiales Laden der Nicht-Abrechnungsfähigen Termine - \r\nDies kann einige Minuten in Anspruch nehmen und wird nur bei der ersten Abrechnung benötigt";
        /// <summary>
        /// Ends with a period, unlike the ellipsis in TLS_Abrechnungsdaten above it.
        /// </summary>
        public static string TLS_Abrechnungsdatenaufbereitet= "Abrechnungsdaten werden aufbereitet.";


        /// <summary>
        /// Explains that the last assigned course leader cannot be removed directly and that
        /// another must be chosen first.
        /// </summary>
        public static string TLS_KannKursleiternichtloeschen= "Sie können aus Sicherheitsgründen den letzten zugeordneten Kursleiter nicht direkt löschen. Bitte wählen Sie erst einen anderen und löschen Sie Ihre Auswahl dann";

        /// <summary>
        /// Yes/no question about booking the course leader for every appointment, including earlier
        /// ones.
        /// </summary>
        public static string TLS_Kursleitereinbuchen="Möchten Sie den Kursleiter für alle (auch bisherigen) Termine einbuchen?";


        /// <summary>
        /// One slot for the list of days the person is unavailable, followed by \r\n and a question
        /// about booking every appointment anyway.
        /// </summary>
        public static string TLS_PersonstehtnichtzurVerfuegung= "Die ausgewählte Person steht an folgenden Tagen nicht zur Verfügung: {0}. \r\nMöchten Sie dennoch alle Termine buchen? ACHTUNG: DAMIT ERZEUGEN SIE EINE GEWOLLTE DOPPELBELEGUNG!";

        /// <summary>
        /// Same lead sentence and slot as TLS_PersonstehtnichtzurVerfuegung, but the question
        /// covers only the remaining days.
        /// </summary>
        public static string TLS_Dennochbuchen="Die ausgewählte Person steht an folgenden Tagen nicht zur Verfügung: {0}. \r\nMöchten Sie die übrigen Tage dennoch buchen?";



        //Buchungsmaske
        public static string TLS_LadenderKursliste="Initiales Laden der Kursliste";

        //DokumentVOrlagen
        public static string TLS_DatenDokumentevorladen="Belegdaten (Datum Dokumente) vorladen";
        /// <summary>
        /// Plain progress step; it pairs with the slotted texts that follow.
        /// </summary>
        public static string TLS_Adressenvorladen="Belegdaten (Adressen) vorladen";
        /// <summary>
        /// Plain progress step, like the two before it.
        /// </summary>
        public static string TLS_Filterungvorladen="Belegdaten (Filterung) vorladen";
        /// <summary>
        /// Two slots in the order current, total. For example, Format with 3 and 10 gives
        /// "Belegdaten: 3 von 10".
        /// </summary>
        public static string TLS_Belegdaten="Belegdaten: {0} von {1}";
        /// <summary>
        /// Also current, then total. For example, 3 and 10 give "3 von: 10 geladen".
        /// </summary>
        public static string TLS_geladen="{0} von: {1} geladen";

        //Einzeltermine
        public static string TLS_Terminereorganisieren="Aktuelle Termine im Arbeitsspeicher reorganisieren: ";
        /// <summary>
        /// Slotted form of the text above it. For example, 4 and 20 give "...reorganisieren: 4 von:
        /// 20".
        /// </summary>
        public static string TLS_Terminereorganisieren2="Aktuelle Termine im Arbeitsspeicher reorganisieren: {0} von: {1}";


        /// <summary>
        /// Yes/no question, with the list of address book entries to check shown separately from
        /// this text.
        /// </summary>
        public static string TLS_Emailkontrollieren="Bitte kontrollieren Sie bei folgenden Adressbucheinträgen die eMail Adresse - möchten Sie die Ergebnisse speichern?";
        /// <summary>
        /// Names the documents folder of the application as the place where the file was saved.
        /// </summary>
        public static string TLS_Dateigespeichert="Die Datei wurde im documents Ordner Ihrer Anwendung gespeichert";

        /// <summary>
        /// Ends in a space so that an address can be appended.
        /// </summary>
        public static string TLS_BestellerAdresse="Besteller Adress ";

        // email versenden
        public static string TLS_Gutschrift="gutschrift";

        /// <summary>
        /// The only English text in the class.
        /// </summary>
        public static string TLS_AppointmentsError= "Error: could not export appointments";

        //Hilfsmittel
        public static string TLS_StandardlisteAdressbezeichner="Bitte pflegen Sie in den Programm-Einstellungen die Einstellung '{0}' in der Kategorie 'Buchungsmasken'\\num eine passgenaue Identifikation Ihrer Email-Adresstypen und damit eine möglichst effektive Vorauwahl der Teilnehmer-Emailadressen zu ermöglichen.\\n\\nEs wird nun die Standardliste für Email-Adress-Bezeichner verwendet.";
        /// <summary>
        /// The slot comes first, so for "Kurs" the result is "Kurs - Hinweis".
        /// </summary>
        public static string TLS_Hinweis="{0} - Hinweis";

        /// <summary>
        /// Uses \n rather than \r\n. Yes answers mean one document per booking and No means one per
        /// participant, so the caller's handling of the buttons must follow that mapping.
        /// </summary>
        public static string TLS_DokumentfuerBuchungsenden="Einige der ausgewählten Teilnehmer haben mehrere Kurse gebucht.\nWollen Sie für JEDE BUCHUNG ein Dokument versenden? [JA]\n Oder aber nur ein Dokument JE TEILNEHMER? [NEIN]";

        /// <summary>
        /// Yes/no question about adjusting times after dates have changed.
        /// </summary>
        public static string TLS_Datumsangabenveraendert="Die Datumsangaben haben sich verändert, so dass evtl. vorhandene Buchungen davon betroffen sein können. Möchten Sie die Zeiten anpassen?";

        //hilfsmittel

        public static string TLS_IMAPDatenhinterlegen="Bitte hinterlegen Sie IMAP Daten in den Programmeinstellungen";
        public static string TLS_GUIDhinterlegen="Bitte hinterlegen Sie eine Guid ID in den Programmeinstellungen. Eine mögliche ID wäre: '7b485d9a-b6d8-40f8-a245-9379043e0095'";

        //Kundenverträge
        public static string TLS_KeineweiterenBesuchezulaessig="Nach dieser Buchung sind für: {0} keine weiteren Besuche des Kurses zulässig. Möchten Sie das jetzt buchen?";
        /// <summary>
        /// One slot for the name whose tariff has been voided.
        /// </summary>
        public static string TLS_Tarifistentwertet="Der Tarif für: {0} ist entwertet und kann nicht wieder hergestellt werden.";

        //Kurskalender
        public static string TLS_Auswaehlen="Bitte wählen Sie:";
        /// <summary>
        /// One of four location-opening texts; this one covers a break time.
        /// </summary>
        public static string TLS_Pausenzeit="Die Location ist zu dieser Zeit geschlossen (Pausenzeit)";
        /// <summary>
        /// Short form; TLS_Locationistnichtgeoeffnet is the longer version that adds advice.
        /// </summary>
        public static string TLS_Locationnichtgeoeffnet="Die Location ist zu dieser Zeit nicht geöffnet.";
        /// <summary>
        /// Refers to the lunch break, unlike TLS_Pausenzeit, which refers to general break times.
        /// </summary>
        public static string TLS_Mittagspauseberuecksichtigen="Die Planungszeiten müssen die Mittagspause berücksichtigen";
        /// <summary>
        /// Longer form of TLS_Locationnichtgeoeffnet, adding advice to choose another time.
        /// </summary>
        public static string TLS_Locationistnichtgeoeffnet="Die Location ist zu dieser Planungszeit nicht geöffnet. Bitte versuchen Sie den Kurs neu anzulegen und berücksichtigen Sie eine andere Uhrzeit bei Ihrer Planung.";

        //Web Control
        public static string TLS_Internetverbindungpruefen="Bitte überprüfen Sie Ihre Internetverbindung";
        /// <summary>
        /// Short companion to TLS_Internetverbindungpruefen.
        /// </summary>
        public static string TLS_KeineInternetverbindung="Keine Internetverbindung gefunden";

        //Stammdaten

        public static string TLS_FehlerHausnummer="Bitte überprüfen Sie die Originaladresse - dort ist ein Fehler bei der Hausnummer aufgetreten";
        /// <summary>
        /// Same lead sentence as the house-number text, differing only in the field named; the same
        /// holds for the two that follow.
        /// </summary>
        public static string TLS_FehlerKennzeichen="Bitte überprüfen Sie die Originaladresse - dort ist ein Fehler beim Landeskennzeichen aufgetreten";
        /// <summary>
        /// Names the town field.
        /// </summary>
        public static string TLS_FehlerOrt="Bitte überprüfen Sie die Originaladresse - dort ist ein Fehler beim Ort aufgetreten";
        /// <summary>
        /// Names the street field.
        /// </summary>
        public static string TLS_FehlerStrasse="Bitte überprüfen Sie die Originaladresse - dort ist ein Fehler bei der Strasse aufgetreten";



        /// <summary>
        /// Each text ending in ueberarbeiten repeats the matching short text above, then adds,
        /// after \r\n, the instruction to open the master-data module from the duplicate list's
        /// context menu.
        /// </summary>
        public static string TLS_FehlerHausnummerueberarbeiten=  "Bitte überprüfen Sie die Originaladresse - dort ist ein Fehler bei der Hausnummer aufgetreten \r\nBitte öffnen Sie das Stammdatenmodul (im Kontextmenü der Doublettenliste) und überarbeiten Sie den Eintrag";
        public static string TLS_FehlerKennzeichenueberarbeiten= "Bitte überprüfen Sie die Originaladresse - dort ist ein Fehler beim Landeskennzeichen aufgetreten \r\nBitte öffnen Sie das Stammdatenmodul (im Kontextmenü der Doublettenliste) und überarbeiten Sie den Eintrag";
        public static string TLS_FehlerOrtueberarbeiten= "Bitte überprüfen Sie die Originaladresse - dort ist ein Fehler beim Ort aufgetreten \r\nBitte öffnen Sie das Stammdatenmodul (im Kontextmenü der Doublettenliste) und überarbeiten Sie den Eintrag";
        public static string TLS_FehlerStrasseueberarbeiten= "Bitte überprüfen Sie die Originaladresse - dort ist ein Fehler bei der Strasse aufgetreten \r\nBitte öffnen Sie das Stammdatenmodul (im Kontextmenü der Doublettenliste) und überarbeiten Sie den Eintrag";

        /// <summary>
        /// The bank texts exist only in this long form. They share the same closing instruction and
        /// differ in the field named: account number, bank code, IBAN or BIC.
        /// </summary>
        public static string TLS_FehlerKontonummer= "Bitte überprüfen Sie die Original Bankverbindung - dort ist ein Fehler bei der Kontonummer aufgetreten \r\nBitte öffnen Sie das Stammdatenmodul (im Kontextmenü der Doublettenliste) und überarbeiten Sie den Eintrag";
        public static string TLS_FehlerBLZ= "Bitte überprüfen Sie die Original Bankverbindung - dort ist ein Fehler bei der Bankleitzahl aufgetreten \r\nBitte öffnen Sie das Stammdatenmodul (im Kontextmenü der Doublettenliste) und überarbeiten Sie den Eintrag";
        public static string TLS_FehlerIBAN= "Bitte überprüfen Sie die Original Bankverbindung - dort ist ein Fehler bei der IBAN aufgetreten \r\nBitte öffnen Sie das Stammdatenmodul (im Kontextmenü der Doublettenliste) und überarbeiten Sie den Eintrag";
        public static string TLS_FehlerBIC= "Bitte überprüfen Sie die Original Bankverbindung - dort ist ein Fehler beim BIC Code aufgetreten \r\nBitte öffnen Sie das Stammdatenmodul (im Kontextmenü der Doublettenliste) und überarbeiten Sie den Eintrag";

       

 


        /// <summary>
        /// Warns that placeholders were filled into address details.
        /// </summary>
        public static string TLS_Adresseeventuellunvollstaendig= "Bei einigen Adressdetails wurden Platzhalter eingesetzt. Die Adresse kann unter Umständen nicht vollständig sein.";

        /// <summary>
        /// Two slots, new value first. For example, Format with "111" and "222" ends in "\r\nNeu:
        /// 111 Alt: 222". The three texts that follow use the same order.
        /// </summary>
        public static string TLS_Telefongeaendert="Die Telefonnummer hat sich geändert. Soll die Nummer aus der Webanmeldung übernommen werden? \r\nNeu: {0} Alt: {1}";
        /// <summary>
        /// New and old business number, in the same slot order as above.
        /// </summary>
        public static string TLS_Geschaeftstelgeaendert="Die geschäftliche Telefonnummer hat sich geändert. Soll die Nummer aus der Webanmeldung übernommen werden? \r\nNeu: {0} Alt: {1}";
        /// <summary>
        /// New and old mobile number, in the same slot order.
        /// </summary>
        public static string TLS_Handynummergeaendert="Die Handynummer hat sich geändert. Soll die Nummer aus der Webanmeldung übernommen werden? \r\nNeu: {0} Alt: {1}";
        /// <summary>
        /// New and old email, in the same slot order.
        /// </summary>
        public static string TLS_Emailgeaendert="Die eMail hat sich geändert. Soll die eMail Adresse aus der Webanmeldung übernommen werden? \r\nNeu: {0} Alt: {1}";
        /// <summary>
        /// Ends in a space so that a table entry can be appended.
        /// </summary>
        public static string TLS_EintragTabelle="Eintrag Tabelle ";

        //Datenabgleich
        public static string TLS_Webdatenwerdenuebertragen="Webdaten werden übertragen. Verarbeite: {0} von: {1} Einträgen";

        /// <summary>
        /// Progress text that warns the check may take a while.
        /// </summary>
        public static string TLS_UeberpruefengeloeschteKurse="Überprüfen von Gelöschten Kursen - dies kann mitunter eine Zeit in Anspruch nehmen.";

        /// <summary>
        /// One slot for the number of entries to process.
        /// </summary>
        public static string TLS_GeloeschteKursegefunden= "Im Internet wurden Kurse gefunden, die scheinbar in der Kursplanung gelöscht wurden. Bitte bestimmen Sie für jeden Kurs, der jetzt angezeigt wird, ob dieser aus dem Internet entfernt werden soll. Es sind insgesamt: {0} Einträge zu verarbeiten";
        /// <summary>
        /// Two slots inserted as "{0} - {1}" into a yes/no deletion question.
        /// </summary>
        public static string TLS_Kursloeschen="Möchten Sie den Kurs: {0} - {1} wirklich aus dem Netz löschen? ";

        /// <summary>
        /// Three slots in the order old price, new price, item. For example, 10, 12 and "Kurs A"
        /// give "...von: 10 auf 12 für: Kurs A anpassen."
        /// </summary>
        public static string TLS_Preisanpassen="Möchten Sie den Preis von: {0} auf {1} für: {2} anpassen.";

        /// <summary>
        /// One slot for the name of the entry being processed.
        /// </summary>
        public static string TLS_Eintragwirdverarbeitet="Der Eintrag für {0} wird verarbeitet";

        //Buchungen

        public static string TLS_Rechnungsendenan="Senden der Rechnung an: ";
        /// <summary>
        /// Ends in a colon and space for appending the recipient, like TLS_Rechnungsendenan.
        /// </summary>
        public static string TLS_Gutschriftsendenan="Senden der Gutschrift an: ";

        //dokumentverarbeitung
        public static string TLS_Mahnungsformular= "Dies ist eine Mahnung. Bitte nutzen Sie das Mahnungsformular";
        /// <summary>
        /// Identical to TLS_Eintragentwertet.
        /// </summary>
        public static string TLS_Kursannulierung="Dieser Eintrag wurde entwertet. Wahrscheinlich durch eine Kursannulierung. Ein Dokument kann nicht erstellt werden.";
        /// <summary>
        /// Identical to TLS_Vorlageuberpruefen.
        /// </summary>
        public static string TLS_Dokumentkannnichterstelltwerden="Bitte überprüfen Sie, ob Sie eine Vorlage eingerichtet haben. Das Dokument kann nicht erstellt werden";


        /// <summary>
        /// Tells the user that the process is aborted.
        /// </summary>
        public static string TLS_BriefbenoetigtAdresse="Dieser Brief benötigt eine Adresse. Der ausgewählte Eintrag aus dem Adressbuch verfügt nicht über diese Information. Der Vorgang wird abgebrochen";
        /// <summary>
        /// The texts from here to TLS_DatenausTeilnahmeueberwachung share the closing advice to
        /// check whether the right template is used; only the required data source differs.
        /// </summary>
        public static string TLS_ZusammenfassungKurs="Dieses Formular benötigt Daten aus der Zusammenfassung eines Kurses - Bitte überprüfen Sie, ob Sie die richtige Vorlage verwenden.";
        public static string TLS_DatenzweiterKurs="Dieses Formular benötigt Daten für einen zweiten Kurs - Bitte überprüfen Sie, ob Sie die richtige Vorlage verwenden.";
        /// <summary>
        /// One slot for the orderer's name.
        /// </summary>
        public static string TLS_Krankenkassenadresse="Der Besteller: {0} verfügt wahrscheinlich nicht über eine Krankenkassenadresse, die aber für dieses Formular benötigt wird";
        public static string TLS_DatenausGrundlagen="Dieses Formular benötigt Daten aus den Grundlagen eines - Bitte überprüfen Sie, ob Sie die richtige Vorlage verwenden.";
        public static string TLS_DatenTarifMitgliedschaftAbo="Dieses Formular benötigt Daten eines Tarifs, einer Mitgliedschaft oder eines Abos.  - Bitte überprüfen Sie, ob Sie die richtige Vorlage verwenden.";
        public static string TLS_DatenausRechnungslegung="Dieses Formular benötigt Daten aus der Rechnungslegung /(RECHNUNG) - Bitte überprüfen Sie, ob Sie die richtige Vorlage verwenden.";
        public static string TLS_DatenausKontobewegung="Dieses Formular benötigt Daten aus der Kontobewegung /(Cash) - Bitte überprüfen Sie, ob Sie die richtige Vorlage verwenden.";
        public static string TLS_DatenausDetaildatenKurs="Dieses Formular benötigt Daten aus den Detaildaten eines Kurses - Bitte überprüfen Sie, ob Sie die richtige Vorlage verwenden.";
        public static string TLS_DatenKursverschiebung="Dieses Formular benötigt Daten zu einer Kursverschiebung - Bitte überprüfen Sie, ob Sie die richtige Vorlage verwenden.";
        public static string TLS_DatenausTeilnahmeueberwachung="Dieses Formular benötigt Daten aus der Teilnahmeüberwachung - Bitte überprüfen Sie, ob Sie die richtige Vorlage verwenden.";

        /// <summary>
        /// States that the course number is missing.
        /// </summary>
        public static string TLS_FehlerKursrechnung="Fehler bei der Erstellung der Kursrechnung. Es liegt keine Kursnummer vor.";
        /// <summary>
        /// States that the course number for the cancellation reason is missing.
        /// </summary>
        public static string TLS_FehlerStronorechnung="Fehler bei der Erstellung der Stornorechnung. Es liegt keine Kursnummer für den Stornogrund vor.";
        /// <summary>
        /// Explains why the ESR code cannot be updated.
        /// </summary>
        public static string TLS_VeralteteDatensaetze=  "Achtung: es könnte sich hier um veraltete Datensätze handeln, die noch keine Veranstalter ID enhalten. Der ESR Code kann nicht upgedatet werden.";

        /// <summary>
        /// Same words as TLS_SpeichernESRCodesFehler.
        /// </summary>
        public static string TLS_ESRCodeFehler="Das Speichern der ESR Codes hat leider nicht geklappt. Am wahrscheinlichsten ist es, dass die Kundennummer alphanummerisch ist. Dies ist nicht erlaubt!";

       /// <summary>
       /// Asks the user to assign the email to a contact.
       /// </summary>
       public static string TLS_Emailzuordnen="Bitte ordnen Sie diese Email einem Kontakt zu. Im Adresbuch ist keine Verknüpfung zu finden";
        public static string TLS_KeinKontakthinterlegt="Es wurde noch kein Kontakt zu dieser eMail hinterlegt.";
        public static string TLS_KeineZuordnung="Keine Zuordnung verfügbar";
        /// <summary>
        /// Refers to the chosen project, unlike the general TLS_KeineZuordnung above it.
        /// </summary>
        public static string TLS_KeineZuordnungProjekt="Keine Zuordnung zum gewählten Project verfügbar";
        public static string TLS_KeinEintrag="Es ist kein Eintrag innerhalb des Projektes gewählt";
        public static string TLS_MoechtenSiespeichern="Möchten Sie speichern?";
        public static string TLS_Bearbeitungdeaktivieren="Möchten Sie die Bearbeitung deaktivieren?";
        public static string TLS_Emailnichtzugeordnet="Diese eMail wurde noch keinem Kunden zugeordnet.";

        /// <summary>
        /// Ends in a space after "Der Name ist:" so the name can be appended. The 50-character
        /// limit is only stated in the text; nothing here enforces it.
        /// </summary>
        public static string TLS_Namezulang="Der Name des Unternehmens hat mehr als 50 Zeichen und muss für den Export gekürzt werden. Der Name ist: ";

        /// <summary>
        /// Asks the user to pick the course from the list again.
        /// </summary>
        public static string TLS_Datenanzeigerverrutscht2="Bitte wählen Sie nochmals den Kurs aus der Liste. Der Datenzeiger scheint verrutscht zu sein.";
        /// <summary>
        /// Asks the user to choose a person and check the quick-menu configuration.
        /// </summary>
        public static string TLS_QuickmenueKonfiguration="Bitte wählen Sie links eine Person und überprüfen Sie die Quickmenue Konfiguration";


        /// <summary>
        /// The texts from here to TLS_BereinigungKursgrundlagen are one-off cleanup and preparation
        /// notes. Several of them warn that the step may take minutes.
        /// </summary>
        public static string TLS_DatenbereinigungOeffnungszeiten="Einmalige Datenbereinigung im Bereich der Öffnungszeiten der Location";
        /// <summary>
        /// Ends in "Datensatznummer: " so a record number can be appended.
        /// </summary>
        public static string TLS_ReorganisierenTeilnehmertermine="Einmaliges Reorganisieren der Teilnehmertermine Datensatznummer: ";

        /// <summary>
        /// The \r\n puts the record-number prefix on a second line.
        /// </summary>
        public static string TLS_ReorganisierenAdressbuch="Einmaliges Reorganisieren der Beziehungen im Adressbuch \r\nDatensatznummer: ";

        public static string TLS_ReorganisierenKursdokumente="Einmaliges Reorganisieren der Kursdokumente";

        /// <summary>
        /// Ends in "Datensatznummer: " like TLS_ReorganisierenTeilnehmertermine.
        /// </summary>
        public static string TLS_ReorganisierenSchattenkopie="Einmaliges Reorganisieren der Schattenkopie Definitionen Datensatznummer: ";

        public static string TLS_DatenbereinigungTeilnehmerbuchungen="Einmalige Datenbereinigung im Bereich der Teilnehmerbuchungen (Einzeltermine) wird durchgeführt. Dies kann einige Minuten in Anspruch nehmen";

        public static string TLS_DatenbereinigungVerrechnungsstunden="Einmalige Datenbereinigung im Bereich der Verrechnungsstunden";

        public static string TLS_DatenbereinigungKontaktdeteils="Einmalige Datenbereinigung im Bereich der Kontaktdetails wird durchgeführt. Dies kann einige Minuten in Anspruch nehmen";
        public static string TLS_DatenbereinigungMitgliedschaften="Einmalige Datenbereinigung im Bereich der Mitgliedschaften und Tarife wird durchgeführt. Dies kann einige Minuten in Anspruch nehmen";
        public static string TLS_DatenbereinigungfalschgecancelteBuchungen="Einmalige Datenbereinigung im Bereich der falsch gecancelten Buchungen. Dies kann einige Minuten in Anspruch nehmen";

        public static string TLS_DatenbereinigungDebitoren="Einmalige Datenbereinigung im Bereich des Debitoren und Kreditoren Managements. Dies kann einige Minuten in Anspruch nehmen";

        public static string TLS_DatenbereinigungWarteliste="Einmalige Datenbereinigung im Bereich der Warteliste. Dies kann einige Minuten in Anspruch nehmen";

        public static string TLS_DatenbereinigungBezahlverfahren="Einmalige Datenbereinigung im Bereich der Bezahlverfahren. Dies kann einige Minuten in Anspruch nehmen";

        public static string TLS_DatenbereinigungKursgrundlagen="Einmalige Datenbereinigung im Bereich der Kursgrundlagen. Dies kann einige Minuten in Anspruch nehmen";

        public static string TLS_ProjektUebersetzungen="Projekt Übersetzungen";

        public static string TLS_AnlegendesGutscheinmoduls="Anlegen des Gutscheinmoduls";

        public static string TLS_KurstimelineMaintable="Kurstimeline Maintable Sync";

        public static string TLS_DatenbereinigungKursleiterzuordnung= "Einmalige Datenbereinigung im Bereich der Kursleiterzuordnung. Dies kann einige Minuten in Anspruch nehmen";

        /// <summary>
        /// Close to TLS_DatenbereinigungDebitoren, but a separate field with slightly different
        /// wording.
        /// </summary>
        public static string TLS_DatenbereinigungKreditorenmanagement="Einmalige Datenbereinigung im Bereich des Debitoren Kreditorenmanagements. Dies kann einige Minuten in Anspruch nehmen";

        public static string TLS_DatenaufbereitungNamenstitel="Einmalige Datenaufbereitung für Namestitel, wie Dr. oder Prof.";

        public static string TLS_DatenaufbereitungCharakteristika="Einmalige Datenaufbereitung zusätzliche Charakteristika";
        public static string TLS_BereinigungKursgrundlagen="Einmalige Bereinigung in den Kursgrundlagen";

        /// <summary>
        /// Two slots inserted as "{0} - {1}". The plain form, without slots, is
        /// TLS_Bankentabellevorbereiten.
        /// </summary>
        public static string TLS_VorbereitenBankentabelle="Vorbereiten der Bankentabelle - {0} - {1}";
        /// <summary>
        /// Two slots. For example, 7 and "Kurs A" give "Datensatz: 7 Verarbeite: Kurs A".
        /// </summary>
        public static string TLS_DatensatzVerarbeite="Datensatz: {0} Verarbeite: {1}";
        /// <summary>
        /// Two slots in the order date, entry.
        /// </summary>
        public static string TLS_Teilnehmerkopieren= "Teilnehmer kopieren: Datum - {0} Eintrag: {1}";
        public static string TLS_Stammdatenwerdenvorbereitet="Stammdaten werden vorbereitet";
        /// <summary>
        /// The \r\n places the second step on its own line.
        /// </summary>
        public static string TLS_Vertragsverwaltungwirdgeladen="Vertragsverwaltung wird geladen - \r\nTarif- und Mitgliedschaftsdaten werden aufbereitet";
        /// <summary>
        /// Same words as TLS_AndenSupportwenden.
        /// </summary>
        public static string TLS_AnSupportwendenkeineKurstermine="Achtung - bitte wenden Sie sich an den Support mit: addPersonToCourse hat keine Kurstermine nach der Buchung";
        public static string TLS_TeilnehmerhatEintraegeaufWarteliste="Der Teilnehmer hat Einträge auf der globalen Warteliste. Möchten Sie diese jetzt als erledigt kennzeichnen?";
        public static string TLS_WeitereDatenkoennenerhobenwerden= "Zu diesem Kurs können weitere Daten erhoben werden. Möchten Sie das jetzt tun?";
        /// <summary>
        /// Ends in a space so a date or name can be appended.
        /// </summary>
        public static string TLS_Produktaktuell= "Dieses Produkt ist noch aktuell für: ";
        /// <summary>
        /// Yes/no question about booking a second contract.
        /// </summary>
        public static string TLS_EsbestehtVertrag= "Es besteht ein aktueller Vertrag - möchten Sie einen zweiten buchen?";

        public static string TLS_KursliegtinVergangenheithistorischeDaten= "Der Kurs liegt in der Vergangenheit. Sollen alle historischen Daten geladen werden? Evtl. Stornierungen werden ebenfalls berechnet";

        public static string TLS_TeilnehmerinfreienPlatzbuchen="Ab dem: {0} könnte es wieder einen freien Platz geben. Möchten Sie den Teilnehmer buchen?";

        public static string TLS_Kursistzumsplittenhinterlegt= "Im Aufgabencontainer in der Kursplanung ist der Kurs zum Splitten hinterlegt, weil die max Teilnehmerzahl erreicht ist. Bitte nutzen Sie den Interessenten- oder Wartelistenstatus. Wenn Sie eine Person aus dem Kurs ausgebucht haben entsteht kein weiterer Eintrag";

        /// <summary>
        /// Ends by telling the user to click Cancel, while TLS_DarfKursUeberbuchen ends
        /// differently.
        /// </summary>
        public static string TLS_Kursmaximalbelegt=  "Der Kurs ist eigentlich mit der maximalen Teilnehmeranzahl belegt. Sie dürfen den Kurs überbuchen. Wenn Sie den Kurs nicht überbuchen möchten Klicken Sie Abbrechen (Cancel).";
        /// <summary>
        /// The two slots sit back to back with no separator, so any spacing or line break must come
        /// with the arguments.
        /// </summary>
        public static string TLS_Zuordnungenkoennenhergestelltwerden2="Folgende Zuordnungen können wieder hergestellt werden: {0}{1}";

        /// <summary>
        /// The limit appears only in this text; this class checks nothing.
        /// </summary>
        public static string TLS_AnzahlKurseinheitenbeschraenkt="Die Anzahl der Kurseinheiten ist beschränkt auf 360 - unendliche Kurse werden derzeit nicht unterstützt.";

        /// <summary>
        /// Points the user to the count function for planning.
        /// </summary>
        public static string TLS_Methodewirdnochimplementiert="In einer der nächsten Versionen werden wir eine Methode implementieren, um ein Enddatum bei der Planung zu unterstützen. Solange nutzen Sie bitte die Anzahl Funktion";

        /// <summary>
        /// Same words and trailing space as TLS_Kursistvoll.
        /// </summary>
        public static string TLS_Kurstistvoll="Der Kurs ist voll und darf nicht überbucht werden. Interessentenstatus und Wartelistenstatus ist erlaubt. ";
        public static string TLS_Rechnungsempfaengerauswaehlen="Bitte wählen Sie den Rechnungsempfänger | Besteller aus";
        public static string TLS_Bestellerauswaehlen="Bitte wählen Sie den Besteller aus";
        /// <summary>
        /// Short label.
        /// </summary>
        public static string TLS_Streichungsgrundwaehlen="Streichungsgrund wählen";



        /// <summary>
        /// BIC step of the SEPA conversion, made of several lines joined with \r\n. It ends by
        /// saying No postpones the step. Its error-file text is TLS_Fehlerdateiangelegt, which
        /// names the phase-2 file.
        /// </summary>
        public static string TLS_UmstellungaufSEPA=   "SEPA\r\nWir möchten die Umstellung auf SEPA vorbereiten.\r\nIn diesem Schritt werden die vorhandenen Kundenbankdaten nochmals analysiert \r\nund alle eindeutigen BIC Formate als konvertiert gekennzeichnet. Bei den BIC Nummern die nicht eindeutig zu identifizieren sind, müssen Sie nacharbeiten.\r\nMöchten Sie die Konvertierung nun starten?\r\n\r\nSie können diesen Schritt auch später durchführen, dann klicken Sie NEIN.";

        /// <summary>
        /// The file name written into the text has to match the file that is actually created,
        /// because nothing ties the two together.
        /// </summary>
        public static string TLS_Fehlerdateiangelegt="Im Xml Verzeichnis wurde unter dem Namen: sepaPhase2KonvertierungsFehler.txt eine Fehlerdatei angelegt. Bitte schicken Sie uns diese per eMail zu, damit wir die Konvertierungsfehler verbessern können.";

        /// <summary>
        /// Plain form of TLS_VorbereitenBankentabelle, with no slots.
        /// </summary>
        public static string TLS_Bankentabellevorbereiten="Vorbereiten der Bankentabelle";

        /// <summary>
        /// IBAN step of the SEPA conversion. Its error-file text is TLS_Fehlerdateiangelegt2, which
        /// names the phase-1 file.
        /// </summary>
        public static string TLS_UmstellungaufSEPA2=   "SEPA\r\nWir möchten die Umstellung auf SEPA vorbereiten.\r\nIm ersten Schritt werden die vorhandenen Kundenbankdaten analysiert \r\nund in das IBAN Format konvertiert.\r\nMöchten Sie die Konvertierung nun starten?\r\n\r\nSie können diesen Schritt auch später durchführen.";

        /// <summary>
        /// Like TLS_Fehlerdateiangelegt, the file name is fixed in the text.
        /// </summary>
        public static string TLS_Fehlerdateiangelegt2="Im Xml Verzeichnis wurde unter dem Namen: sepaPhase1KonvertierungsFehler.txt eine Fehlerdatei angelegt. Bitte schicken Sie uns diese per eMail zu, damit wir die Konvertierungsfehler verbessern können.";


        /// <summary>
        /// One slot directly followed by the letter s, so the argument is inserted without a space.
        /// The text spans several lines joined with \r\n.
        /// </summary>
        public static string TLS_Replikationsmodusaktiviert= "Sie haben den Replikationsmodus des {0}s aktiviert. \r\nHierfür sind einige Veränderungen an der Datenbasis vorzunehmen. \r\nDieser Vorgang kann einige Minuten in Anspruch nehmen. \r\nSie erhalten Nachricht, wenn die Aktion beendet ist.";

        /// <summary>
        /// Confirms that loading continues after the data was adapted.
        /// </summary>
        public static string TLS_Datenbasisangepasst="Die Datenbasis wurde angepasst. Der Ladevorgang wird jetzt fortgesetzt.";


        /// <summary>
        /// Requires that a main responsible orderer be named.
        /// </summary>
        public static string TLS_Hauptverantwortlichenbenennen="Sie müssen einen Hauptverantwortlichen Besteller dieses Vorgangs benennen";

        /// <summary>
        /// Same words as TLS_KundehatSperrvermerkt.
        /// </summary>
        public static string TLS_KundehatSperrvermerk="Dieser Kunde hat einen Sperrvermerk, der vor einer weiteren Buchung enfernt oder verarbeitet werden muss. Die Buchung wird abgebrochen";

        /// <summary>
        /// Same words as TLS_Kurswaehlen.
        /// </summary>
        public static string TLS_bitteKurswaehlen="Bitte wählen Sie erst einen Kurs";
        public static string TLS_TeilnehmerinbeendetenKursbuchen="Möchten Sie wirklich in einen bereits beendeten Kurs den Teilnehmer buchen?";
        public static string TLS_TermineanBuchungsfunktionFehler="Es konnten keine Termine an die Buchungsfunktion übergeben werden. Bitte versuchen Sie die Buchung erneut.";
        /// <summary>
        /// Says that companies cannot yet be booked as a whole.
        /// </summary>
        public static string TLS_Firmenkoennenichtgebuchtwerden="Firmen können derzeit nicht komplett gebucht werden";
        public static string TLS_Kursistbeendet2="Dieser Kurs ist eigentlich beendet - Möchten Sie wirklich noch eine Person nachträglich buchen?";
        public static string TLS_DoppelteEintraege="Doppelte Einträge im Kurs sind nicht zulässig";
        public static string TLS_AuswahltreffenweninKursBuchen="Bitte treffen Sie erst eine Auswahl, wen Sie in welchen Kurs buchen möchten";
        /// <summary>
        /// Yes/no question for a participant who is already booked as course leader.
        /// </summary>
        public static string TLS_TeilnehmeristbereitsKursleiter="Der Teilnehmer ist bereits als Kursleiter gebucht. Möchten Sie fortfahren?";
        /// <summary>
        /// Ends with the same sentence as TLS_DoppelteEintraege.
        /// </summary>
        public static string TLS_Teilbuchungsoptionnutzen="Bitte nutzen Sie die Teilbuchungsoption die Buchung wird sonst zu inkonsistenten Buchungen führen - Doppelte Einträge im Kurs sind nicht zulässig";

        /// <summary>
        /// Same words as TLS_AnmeldeschlussliegtinVergangenheit.
        /// </summary>
        public static string TLS_AnmeldeschlussinVergangenheit="Dies ist ein Hinweis: Der Anmeldeschluss liegt in der Vergangenheit";

        /// <summary>
        /// Starts with \r\n like TLS_ErstInternetbuchungenbearbeiten, which holds the same text.
        /// </summary>
        public static string TLS_FuerKursliegenInternetbuchungenvor="\r\nFür diesen Kurs liegen Internetbuchungen vor, die erst berarbeitet werden müssen.";

        /// <summary>
        /// Error text for recurrence info.
        /// </summary>
        public static string TLS_RecurrenceInfoFehler="Es ist ein RecurrencInfo Fehler aufgetreten";
        public static string TLS_RecurrenceChangeFehler="Es ist ein Recurrence Change Fehler aufgetreten";
        /// <summary>
        /// Two slots in the order date, label. For example, "24.12." and "Feiertag" are inserted
        /// into the question.
        /// </summary>
        public static string TLS_FerienoderFeiertagstermin="Der: {0} ist als: {1} bezeichnet - und damit ein Ferien oder Feiertagstermin. Möchten Sie den Kurs an diesem Tag stattfinden lassen?";
        /// <summary>
        /// Ends in a space after the colon so that the list can be appended.
        /// </summary>
        public static string TLS_Zuordnungenkoennenhergestelltwerden="Folgende Zuordnungen können wieder hergestellt werden, wenn die Wochentage nicht verändert werden: ";
        /// <summary>
        /// Forbids double booking of a location.
        /// </summary>
        public static string TLS_DoppelteLocationnichterlaubt= "Doppelte Buchung der Location ist nicht erlaubt! Zu der angegebenen Zeit findet mindestens eine Paralellveranstaltung statt.";
        /// <summary>
        /// Yes/no question about adjusting extra costs to the planned number of days.
        /// </summary>
        public static string TLS_AnzahlstimmtnichtmitVorlageueberein= "Die Anzahl der geplanten Tage stimmt nicht mit der Vorlage überein. Sollen die Extrakosten an die geplante Anzahl Tage angepasst werden?";
        /// <summary>
        /// Warns that a preselection of extra costs was overwritten.
        /// </summary>
        public static string TLS_VorselektionderExtrakosten= "Achtung, die vorselektion der Extrakosten, die Sie möglicherweise getroffen haben wurde überschrieben";

        /// <summary>
        /// Yes/no question about loading the appointment into the central calendar.
        /// </summary>
        public static string TLS_TerminimKalenerladen="Möchten Sie den Termin im zentralen Kalender laden?";

        public static string TLS_Finanzverwaltungwirdvorbereitet="Die Finanzverwaltung wird vorbereitet";

        /// <summary>
        /// Yes/no question about creating a discount card for each participant.
        /// </summary>
        public static string TLS_Rabattkartekannangelegtwerden="Falls dieser Termin schon in der Abrechnung einbezogen wurde, können Sie nun eine Rabattkarte im Wert der Kurseinheit für jeden Teilnehmer anlegen. Möchten Sie das tun?";

        public static string TLS_Bearbeitungabgebrochen="Die Bearbeitung wurde abgebrochen";

        /// <summary>
        /// Asks the user to configure the chart of accounts first.
        /// </summary>
        public static string TLS_ErstKontenrahmenkonfigurieren="Bitte konfigurieren Sie erst den Kontenrahmen in den Programmeinstellungen";

        /// <summary>
        /// Yes means replace the placeholder persons by hand, and No means store them as
        /// placeholders, so the caller's button handling must follow that mapping.
        /// </summary>
        public static string TLS_PlatzhalterPersonenaufListe="Es sind Platzhalter Personen auf der Liste. Möchten Sie diese vor der Bestätigung manuel ersetzen = JA oder als Platzhalter in die Datenbank eintragen lassen = NEIN?";

        public static string TLS_Vorgangabgebrochen="Der Vorgang wurde abgebrochen";
        /// <summary>
        /// Ends in a space for appending the recipient.
        /// </summary>
        public static string TLS_SendenBestaetigung="Senden der Bestätigung an: ";

        public static string TLS_DruckendesDokuments="Drucken des Dokumentes für: ";
        /// <summary>
        /// Like TLS_DruckendesDokuments, it ends in a space for appending a name.
        /// </summary>
        public static string TLS_Dokumentsendenan="Senden des Dokumentes an: ";


        /// <summary>
        /// One slot for the document name. The text tells the user that sending will likely go on
        /// after the message is closed.
        /// </summary>
        public static string TLS_DokumentFehler="Das Dokument: {0} kann nicht gelöscht werden. Bitte bereinigen Sie den documents Ordner manuell. Der Versand wird wahrscheinlich weiter durchgeführt nach dem Schließen dieser Meldung";
        /// <summary>
        /// Upper-case label.
        /// </summary>
        public static string TLS_Abbruch="ABBRUCH";

        /// <summary>
        /// One slot for the point at which sending was aborted.
        /// </summary>
        public static string TLS_VersandPDFFehler="Beim Versand ist ein PDF Wandlungsproblem aufgetreten. Der Vorgang wird bei: {0} abgebrochen";

        public static string TLS_Vorlageuberpruefen="Bitte überprüfen Sie, ob Sie eine Vorlage eingerichtet haben. Das Dokument kann nicht erstellt werden";
        public static string TLS_Drucken="Möchten Sie jetzt Drucken";
        public static string TLS_Eintragentwertet="Dieser Eintrag wurde entwertet. Wahrscheinlich durch eine Kursannulierung. Ein Dokument kann nicht erstellt werden.";
        public static string TLS_BenutzerEmailnichtvalide="Die hinterlegte Benutzer eMail Daten sind nicht valide. Bitte prüfen Sie die Benutzerkonten Einstellungen";
        /// <summary>
        /// Two slots in the order invalid value, then whose address. The \r\n starts a second line
        /// about the remaining emails in the queue.
        /// </summary>
        public static string TLS_EmpfaengerEmailnichtvalide="Die hinterlegte Empfänger eMail ist nicht valide. Der Wert ist: {0}. Der Vorgang wird abgebrochen. Bitte überprüfen Sie die eMail Adress für: {1} \r\n es wird versucht evtl. weitere eMails zu versenden, die in der Warteschlange liegen.";
        public static string TLS_KeineDateninProzessliste="In der Prozessliste sind keine Daten vorhanden, die noch verarbeitet werden können. Der Vorgang wird abgebrochen.";
        /// <summary>
        /// Reports that creating the DTA file failed.
        /// </summary>
        public static string TLS_Kontodatenhinterlegen="Bitte hinterlegen Sie erst Kontodaten bei dem gewählten Veranstalter. Die Erstellung der DTA Datei ist Fehlgeschlagen";
        public static string TLS_Kontoinformationenfehlen="Wahrscheinlich fehlen die Kontoinformationen des Unternehmens. Bitte tragen Sie diese in die Programm Einstellungen ein";

        /// <summary>
        /// Points the user to the program settings for SEPA data.
        /// </summary>
        public static string TLS_SEPADatennichtvalide="Ihre SEPA Daten sind nicht valide. Bitte überprüfen Sie die Angaben in den Programmeinstellungen";
        /// <summary>
        /// Two back-to-back slots after "lautet:". The same pattern appears in
        /// TLS_DateischreibenFehler and TLS_PreInitDateiFehler.
        /// </summary>
        public static string TLS_ValidierenFehler="Fehler beim validieren der verarbeiteten Daten. Der Fehlercode lautet:{0}{1}";
        public static string TLS_DateischreibenFehler="Fehler beim Datei schreiben. Der Fehlercode lautet:{0}{1}";
        /// <summary>
        /// Ends in a space so that the error message can be appended.
        /// </summary>
        public static string TLS_SpeichernFehler="Das Speichern einer Datei ist fehlgeschlagen. Die Fehlermeldung ist: ";

        /// <summary>
        /// Two back-to-back slots after "lautet:", like TLS_ValidierenFehler.
        /// </summary>
        public static string TLS_PreInitDateiFehler="Fehler beim schreiben der PreInitDatei. Es wird versucht die Endgültige Datei zu produzieren. Der Fehlercode lautet:{0}{1}";

        /// <summary>
        /// Asks the user to contact support about the serial number.
        /// </summary>
        public static string TLS_Seriennummernichtgueltig="Ihre Seriennummer scheint nicht mehr gültig zu sein. Bitte kontaktieren Sie den Support, falls Sie denken, dass dies falsch ist.";

        public static string TLS_Supportkontaktieren="Bitte kontaktieren Sie unseren Support - Ihre Lizenz scheint nicht mehr gültig zu sein oder Sie besitzen keine.";

        /// <summary>
        /// Ends in a space for appending the invoice number.
        /// </summary>
        public static string TLS_RechnungunterNummer="Die neue Rechnung finden Sie unter der Rechnungsnummer: ";

        /// <summary>
        /// Confirmation before a cancellation that cannot be undone.
        /// </summary>
        public static string TLS_Eintragstornieren="Möchten Sie den ausgewählten Eintrag wirklich stornieren? Dieser Vorgang läßt sich nicht rückgängig machen!";
        public static string TLS_Mahnungenloeschen="Es liegen Mahnungen vor. Sollen diese gelöscht werden?";
        public static string TLS_MahnungenimSystemlassen="Möchten Sie die Mahnungen im System lassen und nur die Rechnung stornieren?";
        public static string TLS_Rechnungschonstorniert="Diese Rechnung wurde schon storniert!";
        public static string TLS_StornoFehler="Dieses Storno läßt sich nicht mehr durchführen, da bezahlt oder Sepa erzeugt oder in Buchhaltung übertragen. Legen Sie ggf. bitte eine Teilgutschrift an.";
        /// <summary>
        /// One slot. The \r\n starts a second line explaining that No keeps the amount and creates
        /// no credit note.
        /// </summary>
        public static string TLS_Betragschongebucht="Der Betrag - oder einer der Beträge - wurde schon in der Kasse eingebucht. Soll der {0} eine Auszahlungsanweisung veranlassen? \r\nWenn Sie nein wählen bleibt der Betrag bestehen und es wird KEINE GUTSCHRIFT ERSTELLT..";
        /// <summary>
        /// The \r\n puts the print instruction on its own line.
        /// </summary>
        public static string TLS_Dokumentschonerzeugt="Es wurde schon ein Dokument zu dieser Buchung erzeugt. Bitte beachten Sie dass jetzt eine Gutschrift angelegt wird.\r\nDiese Gutschrift muss gedruckt werden.";

        public static string TLS_Mahnungengeloescht="Die Mahnungen zu dieser Rechnung werden gelöscht.";

        /// <summary>
        /// Yes/no question about making vacation visible in course planning.
        /// </summary>
        public static string TLS_Urlaubverfuegbarmachen="Möchten Sie den Urlaub auch in der Kursplanung verfügbar machen? An den entsprechenden Terminen wird der Kursleiter nicht buchbar sein.";

        public static string TLS_UnendlicheTerminserien="Unendliche Terminserien sind nicht zulässig";

        /// <summary>
        /// States that a timetable already sent to the database cannot be processed again.
        /// </summary>
        public static string TLS_Stundenplanbereitsuebermittelt="Dieser Stundenplan ist bereits an die Datenbank übermittelt worden und kann nicht nochmals verarbeitet werden.";

        public static string TLS_Konfigurationnichtvalide="Die Konfiguration ist nicht valide - es fehlen Daten. Der Vorgang wird nicht fortgesetzt.";

        public static string TLS_Beispieldatenanlegen="Möchten Sie Beispieldaten anlegen?";

        /// <summary>
        /// The field name contains the letter ö, which C# allows in identifiers; code that looks it
        /// up by name must spell it the same way.
        /// </summary>
        public static string TLS_TASK_Direkt_öffnen="Möchten Sie den angelegten Task direkt öffnen?";


        /// <summary>
        /// Backing fields for the fourteen properties. C# runs these initializers before any static
        /// field of the class is first read, so declaring them after the properties does not leave
        /// a property returning null on first use.
        /// </summary>
        private static string _TLS_MessageBoxTitleQ = "FRAGE";
        private static string _TLS_MessageBoxTitleC = "BESTÄTIGUNG";
        private static string _TLS_MessageBoxTitleH = "HINWEIS";
        private static string _TLS_MessageBoxTitleA = "ACHTUNG";
        private static string _TLS_MessageBoxTitleD = "LÖSCHEN";
        private static string _TLS_MessageBoxTitleE = "FEHLER";
        /// <summary>
        /// From here on the fields back the message properties rather than the titles. Each is
        /// reachable from outside only through the property with the same name minus the
        /// underscore.
        /// </summary>
        private static string _TLS_KeineTeilnehmer = "Es sind keine Teilnehmer vorhanden";
        private static string _TLS_Basisdatenexistierennicht = "Die Basisdaten dieses Kurses existieren nicht - wahrscheinlich wurde kein Kursleiter benannt oder der Kursleiter wurde entfernt";
        private static string _TLS_NeueVorlageerstellen = "Möchten Sie eine neue Vorlage erstellen? Nicht gespeicherte Änderungen am aktuellen Dokument gehen dabei verloren";
        private static string _TLS_ErstellungVorlagebeginnen = "Sie können jetzt mit der Erstellung einer neuen Vorlage beginnen";
        private static string _TLS_AcrobatReaderinstallieren = "Bitte installieren Sie den kostenlosen Acrobat Reader";
        private static string _TLS_KeineZugriffsrechteaufModul = "Sie haben keine Zugriffsrechte auf dieses Modul";
        private static string _TLS_SiehabenKeineRechte = "Sie haben keine Rechte";
        private static string _TLS_DatenbankInitialisierung = "Datenbank Inititialisierung";

        #endregion
    }
}
