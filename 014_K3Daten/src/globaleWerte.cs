using System;
using System.Collections.Generic;
using System.Reflection;
using KursOrganizer;
using MITETOR.classes;

namespace K3Daten
{
    /// <summary>
    /// Process-wide state of the running program: database connections, licence data, mail account,
    /// lookup data and the selections handed from one screen to the next.
    /// </summary>
    public class globaleWerte
    {
        private static globaleWerte _instance;
        private static readonly object _lock = new object();

        /// <summary>
        /// Who sells the licence; it decides the caption of the main window.
        /// </summary>
        public enum vertrieb { k3, crisos, DigiCircle, partner, FENVEVIA, Professional1 }

        /// <summary>
        /// Where the finance list was opened from.
        /// </summary>
        public enum cashTermineCaller { PerMenue, PerSignalOpening }

        public static globaleWerte Instance()
        {
            if (_instance == null)
            {
                lock (_lock)
                {
                    if (_instance == null)
                        _instance = new globaleWerte();
                }
            }
            return _instance;
        }

        public static void EnsureInstance()
        {
            Instance();
        }

        #region Datenbank
        public Datenbank.DBAL.CDBAL dbConnect { get; set; }
        public Datenbank.DBAL.CDBAL WebConnect { get; set; }
        public bool NutzeWebShop { get; set; }
        public bool nutzeReplikation { get; set; }
        public LegacyData dsLegacy { get; set; } = new LegacyData();
        #endregion

        #region Lizenz und Programm
        /// <summary>
        /// Name shown in captions; the entry program's name unless set.
        /// </summary>
        public string Produktname { get; set; } = Assembly.GetEntryAssembly()?.GetName().Name ?? string.Empty;
        public vertrieb VertriebDurch { get; set; }
        public int anzahlLizenzen { get; set; }
        public bool hatKursleiterModul { get; set; }
        public string SerialKeyK3Internal { get; set; }
        public string loggedInUser { get; set; }
        public bool SuperMailerIsActive { get; set; }
        #endregion

        #region E-Mail
        public eMailAccountData MailAccount { get; set; } = new eMailAccountData();
        public bool nutzeSSLBeiEmail { get; set; }

        /// <summary>
        /// Contact method names that hold an e-mail address.
        /// </summary>
        public List<string> vergleichsListeEmails { get; set; } = new List<string> { "E-Mail", "eMail", "EMail", "Email", "EMailAdresse" };

        /// <summary>
        /// Parts of contact method names that mark an e-mail address.
        /// </summary>
        public List<string> vergleichsListeEmailsGlobal { get; set; } = new List<string> { "mail", "Mail" };

        public List<string> vergleichsListenTelefon { get; set; } = new List<string> { "Telefon", "Telefon privat", "Telefon Privat", "Telefonnummer", "Telefon2", "Telefonnummer 2" };
        public List<string> vergleichsListenTelefonBusiness { get; set; } = new List<string> { "Telefon geschäftlich", "Telefon Geschäftlich", "Telefon Zentrale", "TelefonZentrale" };
        public List<string> vergleichsListenMobilTelefon { get; set; } = new List<string> { "Mobil", "Handy", "Handynummer", "Mobilnummer" };
        #endregion

        #region Einstellungen
        public int rueckblickendeTageTermine { get; set; }
        public int ZahlungseingangInTagenErwartetNachAusfuehrungstermin { get; set; }
        #endregion

        #region Auswahl und Buchung
        public int KursTerminID { get; set; }
        public Guid kursGuidID { get; set; }
        public tblKursTimelineMainEntry MainTimelineAuswahl { get; set; }
        public tblTarifeTeilnehmer tarifForOrders { get; set; }
        public tblTeilnehmer lastTeilnehmerAdressbuch { get; set; }
        public cashTermineCaller CallerCashTermine { get; set; }
        public bool echteKursbuchung { get; set; }
        public bool setPaymentStatusFromWebBooking { get; set; }
        public paymentItem paymentItemFromWebBooking { get; set; }
        #endregion
    }

    /// <summary>
    /// The SMTP account that mails are sent with.
    /// </summary>
    public class eMailAccountData
    {
        public string DisplayName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Smtp { get; set; }
        public int Port { get; set; } = 25;
        public bool useNetWorkCredentials { get; set; }
        public string abweichenerLoginName { get; set; }
    }
}
