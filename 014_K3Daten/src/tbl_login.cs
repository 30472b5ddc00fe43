/*
 * Persists a user login as an XPO object: login name, password, role flags, rights strings and
 * files, institute data, UI skin settings, workspace data and a JSON copy of the user rights. Each
 * save first makes sure a replication GUID exists. It then records a replication entry through
 * streamHelper, marked new for an unsaved object and edited otherwise; deleting records a deleted
 * entry. Area assignments are kept as one semicolon-separated string, which getGebietsList splits
 * into a list. User rights round-trip through System.Text.Json between UserProperties and the
 * UserRightsClassJson text column.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Binary;
using DevExpress.Xpo;
using System.Reflection;
using System.Data.SqlClient;
using System.Drawing;
using System.Data;
using KursOrganizer;
using Microsoft.Extensions.Configuration;

namespace K3Daten
{
    /* tbl_login */
    public class tbl_login : XPCustomObject
    {
        /// <summary>
        /// The GUID is set before the replication entry is written, so the entry carries this row's
        /// GUID even on the row's first save.
        /// </summary>
        protected override void OnSaving()
        {
            /* Replikationsdaten */
            if (string.IsNullOrEmpty(repGuid)) repGuid = streamHelper.getGuid();
            // Checked before base.OnSaving, while the session still reports an unsaved row as new,
            // which selects the neu status.
            if (Session.IsNewObject(this))
            {
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tbl_login, replikationsStatus.repStatus.neu, this.repGuid, null);
            }
            else
            {
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tbl_login, replikationsStatus.repStatus.bearbeitet, this.repGuid, null);

            }
            base.OnSaving();
        }

        protected override void OnDeleting()
        {
            // Only the delete path passes this object's Session to streamHelper; both save paths
            // pass null.
            streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tbl_login, replikationsStatus.repStatus.geloescht, this.repGuid, this.Session);
            base.OnDeleting();
        }

        /// <summary>
        /// Reads or writes any persistent member by its XPO member name through class metadata, so
        /// the string must match a member that ClassInfo knows.
        /// </summary>
        public object this[string propertyName]
        {
            get { return ClassInfo.GetMember(propertyName).GetValue(this); }
            set { ClassInfo.GetMember(propertyName).SetValue(this, value); }
        }

        String fConfigurationRights;
        [Size(255)]
        public String ConfigurationRights
        {
            get { return fConfigurationRights; }
            set { SetPropertyValue<String>("ConfigurationRights", ref fConfigurationRights, value); }
        }



        String fFAQRights;
        [Size(255)]
        public String FAQRights
        {
            get { return fFAQRights; }
            set { SetPropertyValue<String>("FAQRights", ref fFAQRights, value); }
        }
        int fID_Institut;
        public int ID_Institut
        {
            get { return fID_Institut; }
            set { SetPropertyValue<int>("ID_Institut", ref fID_Institut, value); }
        }
        int fid_user;
        /// <summary>
        /// Key(true) lets XPO generate id_user when the row is first saved.
        /// </summary>
        [DisplayName("Benutzer ID")]
        [Key(true)]
        public int id_user
        {
            get { return fid_user; }
            set { SetPropertyValue<int>("id_user", ref fid_user, value); }
        }
        string fInstitutKuerzel = null;
        [Size(50)]
        public string InstitutKuerzel
        {
            get { return fInstitutKuerzel; }
            set { SetPropertyValue<string>("InstitutKuerzel", ref fInstitutKuerzel, value); }
        }
        string groupAssociation;
        [DisplayName("Gruppen Zuordnung")]
        [Size(600)]
        public string GroupAssociation { get => groupAssociation; set => SetPropertyValue(nameof(GroupAssociation), ref groupAssociation, value); }

        String fOtherRights;
        [Size(255)]
        public String OtherRights
        {
            get { return fOtherRights; }
            set { SetPropertyValue<String>("OtherRights", ref fOtherRights, value); }
        }
        Boolean fisUserEditor;
        [DisplayName("User ist Admin")]
        public bool isUserEditor
        {
            get { return fisUserEditor; }
            set { SetPropertyValue<Boolean>("isUserEditor", ref fisUserEditor, value); }
        }

        Boolean fisUserGroupEditor;
        [DisplayName("User ist Gruppeneditor")]
        public bool isUserGroupEditor
        {
            get { return fisUserGroupEditor; }
            set { SetPropertyValue<Boolean>("isUserGroupEditor", ref fisUserGroupEditor, value); }
        }

        String fLoginname;
        [DisplayName("Login Name")]
        [Size(100)]
        public String Loginname
        {
            get { return fLoginname; }
            set { SetPropertyValue<String>("Loginname", ref fLoginname, value); }
        }
        Byte[] fpropFile;
        [DisplayName("Datei Benutzerrechte")]
        public Byte[] PropertiesFile
        {
            get { return fpropFile; }
            set { SetPropertyValue<Byte[]>("PropertiesFile", ref fpropFile, value); }
        }
        Byte[] workSpacesP3;
        [DisplayName("P3 Workspaces")]
        public byte[] WorkSpacesP3 { get => workSpacesP3; set => SetPropertyValue<Byte[]>(nameof(WorkSpacesP3), ref workSpacesP3, value); }


        string workSpacesP3JsonText;
        /// <summary>
        /// SizeAttribute.Unlimited maps this property to an unbounded text column, so long
        /// workspace JSON is not cut to XPO's default string length.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string WorkSpacesP3JsonText { get => workSpacesP3JsonText; set => SetPropertyValue(nameof(workSpacesP3JsonText), ref workSpacesP3JsonText, value); }




        Byte[] _DBVerbindung;
        [DisplayName("Datenbankverbindung")]
        public Byte[] DBVerbindung
        {
            get { return _DBVerbindung; }
            set { SetPropertyValue<Byte[]>("DBVerbindung", ref _DBVerbindung, value); }
        }

        Boolean fisKursleiter;
        [DisplayName("Ist Kursleiter")]
        public bool isKursleiter
        {
            get { return fisKursleiter; }
            set { SetPropertyValue<Boolean>("isKursleiter", ref fisKursleiter, value); }
        }
        Boolean fisAssi;
        [DisplayName("Ist Assistent")]
        public bool isAssi
        {
            get { return fisAssi; }
            set { SetPropertyValue<Boolean>("isAssi", ref fisAssi, value); }
        }

        string fPasswort = null;
        [DisplayName("Passwort")]
        [Size(50)]
        public string Passwort
        {
            get { return fPasswort; }
            set { SetPropertyValue<string>("Passwort", ref fPasswort, value); }
        }
        int fUserGroup_id;
        [DisplayName("Benutzergruppen ID")]
        public int UserGroup_id
        {
            get { return fUserGroup_id; }
            set { SetPropertyValue<int>("UserGroup_id", ref fUserGroup_id, value); }
        }
        /// <summary>
        /// A reference to a tblTeilnehmer object, which XPO stores in this row as that object's
        /// key.
        /// </summary>
        tblTeilnehmer fLinkToAdresses;
        [DisplayName("Referenz zum Kursleiter")]
        public tblTeilnehmer LinkToAdresses
        {
            get { return fLinkToAdresses; }
            set { SetPropertyValue<tblTeilnehmer>("LinkToAdresses", ref fLinkToAdresses, value); }
        }

        Boolean _IsVeranstalter;
        public Boolean isVeranstalter
        {
            get { return _IsVeranstalter; }
            set { SetPropertyValue("isVeranstalter", ref _IsVeranstalter, value); }
        }

        string _RepGuid;
        /// <summary>
        /// Indexed so rows can be looked up by replication GUID, as the replication entries written
        /// in OnSaving and OnDeleting identify rows by this value.
        /// </summary>
        [Size(38), Indexed()]
        public string repGuid
        {
            get { return _RepGuid; }
            set { SetPropertyValue("repGuid", ref _RepGuid, value); }
        }

        Boolean _BuchhaltungsSchnittstelle = false;
        [DisplayName("Buchhaltungs-Schnittstelle")]
        public Boolean BuchhaltungsSchnittstelle
        {
            get
            {
                return _BuchhaltungsSchnittstelle;
            }
            set
            {
                SetPropertyValue("BuchhaltungsSchnittstelle", ref _BuchhaltungsSchnittstelle, value);
            }
        }


        Boolean _Gebietsleiter;
        [DisplayName("Ist Gebietsleiter")]
        public Boolean Gebietsleiter
        {
            get
            {
                return _Gebietsleiter;
            }
            set
            {
                SetPropertyValue("Gebietsleiter", ref _Gebietsleiter, value);
            }
        }

        string _GebietsleiterFachgebiet;
        [DisplayName("Gebietsleiter Fachgebiet")]
        public string GebietsleiterFachgebiet
        {
            get
            {
                return _GebietsleiterFachgebiet;
            }
            set
            {
                SetPropertyValue("GebietsleiterFachgebiet", ref _GebietsleiterFachgebiet, value);
            }
        }
        /// hier liegen die in der Datenbank gespeicherten Gebiete, die mit ; getrennt sind
        /// <summary>
        /// gibt eine Liste zurück
        /// </summary>
        /// <returns></returns>
        public List<string> getGebietsList()
        {
            // Splits on ';' only and keeps empty segments, so "a;;b" gives a, an empty entry and
            // b, and an empty string gives one empty entry. A null GebietsleiterFachgebiet makes
            // Split throw, and the catch turns that into a list holding one empty string, so
            // callers never receive an empty list.
            char[] delimiterChars = { ';' };
            List<string> list = new List<string>();
            try
            {
                foreach (String item in GebietsleiterFachgebiet.Split(delimiterChars))
                {
                    list.Add(item);
                }
            }
            catch
            {
                list.Add(string.Empty);
            }
            return list;
        }


        string skinName;
        [DisplayName("Design Skin Name")]
        [Size(120)]
        public string SkinName { get => skinName; set => SetPropertyValue(nameof(SkinName), ref skinName, value); }

        string sVGPalette;
        [DisplayName("Farbpalette")]
        [Size(120)]
        public string SVGPalette { get => sVGPalette; set => SetPropertyValue(nameof(SVGPalette), ref sVGPalette, value); }


        Boolean fisP3User;
        [DisplayName("Ist P3 User")]
        public bool isP3User
        {
            get { return fisP3User; }
            set { SetPropertyValue<Boolean>("isP3User", ref fisP3User, value); }
        }
        int cryptPasswordLength = 0;
        /// <summary>
        /// enthält den Wert, wie Tiefe das Passwort beim Login zu entschlüsseln ist
        /// default = 0 = 12345, 5 würde für Codierung 12345(aa12345) 
        /// </summary>
        [System.ComponentModel.DisplayName("Crypt Password Length")]
        public int CryptPasswordLength { get => cryptPasswordLength; set => SetPropertyValue(nameof(CryptPasswordLength), ref cryptPasswordLength, value); }

        string benutzerRechteJson;
        /// <summary>
        /// enthält Benutzerechte die bisher noch im XML stehen
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string UserRightsClassJson { get => benutzerRechteJson; set => SetPropertyValue(nameof(UserRightsClassJson), ref benutzerRechteJson, value); }

        /// <summary>
        /// Übernahme in JsonFormat
        /// </summary>
        /// <param name="detailsList"></param>
        public void SetUserPropertiesJson(UserProperties detailsList)
        {
            // Serializes with indentation. Any serialization exception sets UserRightsClassJson to
            // null and writes only the message to the console, so the caller sees no error.
            try
            {
                UserRightsClassJson = System.Text.Json.JsonSerializer.Serialize<KursOrganizer.UserProperties>(detailsList, new System.Text.Json.JsonSerializerOptions()
                { WriteIndented = true });

            }
            catch (Exception ex)
            {
                UserRightsClassJson = null;
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// gibt die Benutzerrechte als UserProperties zurück
        /// </summary>
        public UserProperties GetUserPropertiesJson()
        {
            // Null or empty text and text that fails to parse both fall back to a new default
            // UserProperties. Null is returned only when the stored text is the JSON literal null.
            if (!string.IsNullOrEmpty(UserRightsClassJson))
            {
                try
                {
                    return System.Text.Json.JsonSerializer.Deserialize<UserProperties>(UserRightsClassJson);
                }
                catch (Exception ex)
                {
                    // The parse error is only written to the console and execution falls through
                    // to the default object.
                    Console.WriteLine(ex.Message);
                }
            }
            return new UserProperties();
        }



        public tbl_login(Session session) : base(session) { }
        public tbl_login() : base(Session.DefaultSession) { }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }



    }
}
