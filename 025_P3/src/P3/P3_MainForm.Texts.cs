/*
 * Keeps the German user-facing texts of the main form as private static strings: loading-status
 * labels, error and licence messages, and confirmation prompts. Some are format strings with
 * placeholders or fragments meant to be joined to other text. The same partial class also holds a
 * public static LegacyData instance and two public delegate types whose parameters are a
 * tblTeilnehmer and a tblAnrufProtokoll.
 */
using System;
using DevExpress.XtraBars.FluentDesignSystem;
using MITETOR;
using MITETOR.classes;
using K3Daten;
using k3Projects;

namespace P3
{
    /// <summary>
    /// Hauptform der Anwendung
    /// </summary>
    public partial class P3_MainForm : FluentDesignForm, ISubject, Ip3ProjectConnector
    {
        #region [TEXTE]

        /// <summary>
        /// The \r\n splits the text, so a multi-line display shows the loading notice and the
        /// library preload step on separate lines.
        /// </summary>
        private static String TLS_Systemwirdgeladen = "Das System wird geladen \r\nPreload Programmbibliotheken";

        private static String TLS_KeineProgrammeinstellungengeladen =
            "Achtung es wurden keine Programmeinstellungen geladen. Bitte starten Sie nochmals. Dieser Fehler kann durch mangelnde Ordner Berechtigungen oder durch zeitgleiches Laden der Datei durch mehrere Benutzer erzeugt werden.";
        private static String TLS_KeineProgrammeinstellungengefunden =
            "Achtung es wurden keine Programmeinstellungen gefunden. Bitte starten Sie gleich nocheinmal. Wenn dieser Fehler zweimal hintereinander angezeigt wird, melden Sie sich bitte beim Support";
        /// <summary>
        /// Ends with ": " so an error text can be appended directly; the variant with placeholders
        /// is TLS_FolgenderInstanzierungsFehler.
        /// </summary>
        private static String TLS_Instanzierungsfehler =
            "Bei der Instanzierung der Datenbankklasse ist folgender Fehler aufgetreten: ";
        private static String TLS_UngueltigeLizenz =
            "Bitte kontaktieren Sie unseren Support - Ihre Lizenz scheint nicht mehr gültig zu sein oder Sie besitzen keine.";
        /// <summary>
        /// Starts with a space because it is a fragment that reads as a continuation when appended
        /// to another message.
        /// </summary>
        private static String TLS_Fehlerwirdbehoben =
            " Es wird versucht den Fehler zu beheben. Wenn Sie diese Meldung mehr als einmal lesen, dann wenden Sie sich bitte direkt an den Support";
        private static String TLS_LoginDatenFalsch =
            "Die von Ihnen genutzten Logindaten sind falsch. Bitte versuchen Sie es erneut";
        /// <summary>
        /// {0} takes the error text and {1} follows "Der" with no space, so the value must bring
        /// its own leading space; e.g. {0}="Timeout" and {1}=" P3" give "...aufgetreten: Timeout"
        /// plus a line break plus "Der P3 wird geschlossen".
        /// </summary>
        private static String TLS_FolgenderInstanzierungsFehler =
            "Bei der Instanzierung der Datenbankklasse ist folgender Fehler aufgetreten: {0}\r\nDer{1} wird geschlossen";
        private static String TLS_EMailssynchronisiert =
            "Einen kleinen Moment Geduld. Die eMails sind bald syncronisiert";
        private static String TLS_Terminanlegen = "Möchten Sie einen allgemeinen Termin anlegen?";
        /// <summary>
        /// {0} takes the name shown in the close confirmation.
        /// </summary>
        private static String TLS_P3schließen = "Möchten Sie den {0} wirklich schliessen?";
        /// <summary>
        /// Short step labels for startup stages: serial number check, properties, person data,
        /// contact details and mail synchronisation.
        /// </summary>
        private static String TLS_Seriennummerpruefen = "Seriennummer überprüfen";
        private static String TLS_Propertiesladen = "Properties laden";
        private static String TLS_Personendatenuebernehmen = "Personendaten in den Speicher übernehmen";
        private static String TLS_Kontaktdetailsladen = "Laden der Kontaktdetails";
        private static String TLS_Emailswerdensynchronisiert = "eMails werden synchronisiert";

        /// <summary>
        /// The label text says "Vorbereitung Controls" whatever the field name suggests.
        /// </summary>
        private static String TLS_VorbereitungDocumentManager = "Vorbereitung Controls";

        #endregion [TEXTE]


        #region [########## Anfang DataProvider ##########]

        /// <summary>
        /// Die DataProvider werden als statische Privatefields im Formular hinterlegt - von da aus kann die erforderliche Instanz an die VIews verteilt werden.
        /// </summary>
        public static LegacyData dsLegacy = new LegacyData();
        #endregion [########## Ende DataProvider-Deklarationen-Section ##########]

        #region [########## Anfang Waehler ##########]
        /// <summary>
        /// Handler signature that receives the tblTeilnehmer of a call; as a public nested type it
        /// can be used outside the form.
        /// </summary>
        public delegate void sipcallincomingDelegate(tblTeilnehmer Teilnehmer);
        /// <summary>
        /// Handler signature that receives a tblAnrufProtokoll record.
        /// </summary>
        public delegate void popupDelegate(tblAnrufProtokoll anrufprotokoll);
        #endregion [########## Ende Waehler ##########]
    }
}
