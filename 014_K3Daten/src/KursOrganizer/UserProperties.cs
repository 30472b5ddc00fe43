using System;

namespace KursOrganizer
{
    /// <summary>
    /// The rights and the mail account of one user, kept with BinaryFormatter in tbl_login.PropertiesFile
    /// (and as JSON in tbl_login.UserRightsClassJson).
    /// </summary>
    [Serializable]
    public class UserProperties
    {
        /// <summary>
        /// Access to a module; keiner and ZugriffAus both mean no access.
        /// </summary>
        public enum Rechte { keiner, ZugriffAn, ZugriffAus = keiner }

        /// <summary>
        /// A right that is given unless it is locked.
        /// </summary>
        public enum RechteInvers { erlaubt, gesperrt }

        /// <summary>
        /// Yes/no of further menu rights and options (WordDokumente stands for ja).
        /// </summary>
        public enum andereMenueRechte { nein, ja, WordDokumente = ja }

        #region Rechte
        public Rechte Adressbuch { get; set; }
        public Rechte AdminAllgemein { get; set; }
        public Rechte AdminBenutzer { get; set; }
        public Rechte AdminEinstellungen { get; set; }
        public Rechte AdminGrundlagen { get; set; }
        public Rechte AdminVorlagen { get; set; }
        public Rechte BWLOffenePosten { get; set; }
        public Rechte BWLVertragsverlaengerung { get; set; }
        public Rechte DateiManager { get; set; }
        public Rechte Mitgliedschaft { get; set; }
        public RechteInvers NachtraeglichesBuchenVonKursen { get; set; }
        public bool SonderrechtBuchhaltungMitUeberschriebDesRechtAufVergessens { get; set; }
        public bool ProjectsAdmin { get; set; }
        public bool ProjectsAngebote { get; set; }
        public bool ProjectsCalender { get; set; }
        public bool ProjectsEmail { get; set; }
        public bool ProjectsFaktura { get; set; }
        #endregion

        /// <summary>
        /// The person (tblTeilnehmer.TNID) that belongs to this user.
        /// </summary>
        public int UserIDAdressbuch { get; set; }

        #region Telefonie
        public bool AnrufInfoAktiv { get; set; }
        public string SIPclientUserName { get; set; }
        public string SIPserverIP { get; set; }
        public string SIPclientPwd { get; set; }
        #endregion

        #region E-Mail
        public string EMailAnzeigeName { get; set; }
        public string EMailAccount { get; set; }
        public string EMailPasswort { get; set; }
        public string EMailSMTP { get; set; }
        public int EMailSMTPPort { get; set; } = 25;
        public bool EMailNutzeWindowsAnmeldename { get; set; }
        public string EMailAbweichenderLoginName { get; set; }
        public andereMenueRechte EMailSSL { get; set; }
        #endregion
    }
}
