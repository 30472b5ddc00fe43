/*
 * Declares DevExpress XPO persistent classes that map to database tables. Serials holds one
 * customer record with a serial string, a licence count, a validity date, many feature flags and
 * some interface key strings. LoginHistorie, AntiMystiFyCodes and UnMystifyUserDocumentation are
 * lighter records that store timestamps, network strings, user names and keys. Every property
 * writes through SetPropertyValue, so XPO tracks the change and saves it when the owning Session
 * or unit of work commits. The classes have no XPO associations and refer to each other only by
 * matching string values such as serialGuid or KundenSerial.
 */
using DevExpress.Xpo;
using FuzzySharp.SimilarityRatio.Scorer.Composite;
using HtmlAgilityPack;
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Runtime.Remoting.Metadata.W3cXsd2001;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Encryption;
using System.Timers;

namespace K3NewSerialService
{
    /// <summary>
    /// Persistent("Serials") maps this class to a table named Serials. It derives from
    /// XPCustomObject, which in XPO adds optimistic locking and deferred deletion; the XPLiteObject
    /// classes below do without both.
    /// </summary>
    [Persistent("Serials")]
    public class Serials : XPCustomObject
    {
        int _IdK;
        // Kunden-ID
        [Key(autoGenerate: true)]
        public int IdK
        {
            get { return _IdK; }
            set { SetPropertyValue("idK", ref _IdK, value); }
        }
        String _Kundenname;
        public string Kundenname
        {
            get { return _Kundenname; }
            // SetPropertyValue compares the old and new value, stores the new one in the ref field
            // and raises the change notification under the given name. That notification is how
            // XPO knows the object is dirty and must be written on commit.
            set { SetPropertyValue("Kundenname", ref _Kundenname, value); }
        }



        /// <summary>
        /// The serial is a plain string with no Size attribute, so the XPO default column length
        /// applies. AntiMystiFyCodes also carries a KundenSerial string, and any match between
        /// those rows and this one is by equal text only.
        /// </summary>
        String _KundenSerial;
        public string KundenSerial
        {
            get { return _KundenSerial; }
            set { SetPropertyValue("KundenSerial", ref _KundenSerial, value); }
        }

        bool _HatKursleiterModul;
        public bool hatKursleiterModul
        {
            get { return _HatKursleiterModul; }
            set { SetPropertyValue("hatKursleiterModul", ref _HatKursleiterModul, value); }
        }

        /// <summary>
        /// The licence count has no range check here, so zero or negative values are stored as
        /// given.
        /// </summary>
        int _AnzahlLizenzen;

        public int anzahlLizenzen
        {
            get { return _AnzahlLizenzen; }
            set { SetPropertyValue("anzahlLizenzen", ref _AnzahlLizenzen, value); }
        }

        /// <summary>
        /// Stored as a bare int code that defaults to 0 for new objects. Nothing in this class
        /// restricts which values are valid.
        /// </summary>
        int _VertriebDurch = 0;
        public int VertriebDurch
        {
            get { return _VertriebDurch; }
            set { SetPropertyValue("VertriebDurch", ref _VertriebDurch, value); }
        }
        /// <summary>
        /// This field has no initializer, so a new object holds DateTime.MinValue until validUntil
        /// is set. The DateTime is stored as given, with no conversion of its Kind.
        /// </summary>
        DateTime _ValidUntil;
        public DateTime validUntil
        {
            get { return _ValidUntil; }
            set { SetPropertyValue("validUntil", ref _ValidUntil, value); }
        }
        bool _hasWebshop;
        public bool hasWebshop
        {
            get { return _hasWebshop; }
            set { SetPropertyValue("hasWebshop", ref _hasWebshop, value); }
        }
        /// <summary>
        /// The explicit false initializers on this and the following flags match the C# default, so
        /// a freshly created record grants none of these features.
        /// </summary>
        bool _HasUpdateRights = false;

        public bool hasUpdateRights
        {
            get { return _HasUpdateRights; }
            set { SetPropertyValue("hasUpdateRights", ref _HasUpdateRights, value); }
        }

        /// <summary>
        /// This path is null until assigned; callers reading it must treat null as no special path.
        /// </summary>
        String _SpecialUpdatePath;
        public string specialUpdatePath
        {
            get { return _SpecialUpdatePath; }
            set { SetPropertyValue("specialUpdatePath", ref _SpecialUpdatePath, value); }
        }

        bool _OldCustomerVersion = false;
        public bool oldCustomerVersion
        {
            get { return _OldCustomerVersion; }
            set { SetPropertyValue("oldCustomerVersion", ref _OldCustomerVersion, value); }
        }
        bool _HasLightVersion = false;
        public bool hasLightVersion
        {
            get
            {
                return _HasLightVersion;
            }
            set
            {
                SetPropertyValue("hasLightVersion", ref _HasLightVersion, value);
            }
        }
        bool _HasExtendedMembershipAccess = false;
        public bool hasExtendedMembershipAccess
        {
            get
            {
                return _HasExtendedMembershipAccess;
            }
            set
            {
                SetPropertyValue("hasExtendedMembershipAccess", ref _HasExtendedMembershipAccess, value);
            }
        }

        bool _HasCourseleaderAccounting = false;
        public bool hasCourseleaderAccounting
        {
            get
            {
                return _HasCourseleaderAccounting;
            }
            set
            {
                SetPropertyValue("hasCourseleaderAccounting", ref _HasCourseleaderAccounting, value);
            }
        }

        bool _HasClientExtension = false;
        public bool hasClientExtension
        {
            get { return _HasClientExtension; }
            set { SetPropertyValue("hasClientExtension", ref _HasClientExtension, value); }
        }
        bool _HasClientExtensionForDifferentCompanies = false;
        public bool hasClientExtensionForDifferentCompanies
        {
            get { return _HasClientExtensionForDifferentCompanies; }
            set { SetPropertyValue("hasClientExtensionForDifferentCompanies", ref _HasClientExtensionForDifferentCompanies, value); }
        }
        bool _HasCashAccountBook = false;
        public bool hasCashAccountBook
        {
            get { return _HasCashAccountBook; }
            set { SetPropertyValue("hasCashAccountBook", ref _HasCashAccountBook, value); }
        }
        bool _HasSurveyRights = false;
        public bool hasSurveyRights
        {
            get { return _HasSurveyRights; }
            set { SetPropertyValue("hasSurveyRights", ref _HasSurveyRights, value); }
        }
        bool _HasCustomDataExtension = false;
        public bool hasCustomDataExtension
        {
            get { return _HasCustomDataExtension; }
            set { SetPropertyValue("hasCustomDataExtension", ref _HasCustomDataExtension, value); }
        }

        bool _HasEntranceControlInterface = false;

        public bool hasEntranceControlInterface
        {
            get { return _HasEntranceControlInterface; }
            set { SetPropertyValue("hasEntranceControlInterface", ref _HasEntranceControlInterface, value); }
        }


        bool _HasStatisticRights = false;
        public bool hasStatisticRights
        {
            get { return _HasStatisticRights; }
            set { SetPropertyValue("hasStatisticRights", ref _HasStatisticRights, value); }
        }
        bool _HasSEPARights = false;
        public bool hasSEPARights
        {
            get { return _HasSEPARights; }
            set { SetPropertyValue("hasSEPARights", ref _HasSEPARights, value); }
        }
        bool _HasESRRights = false;
        public bool hasESRRights
        {
            get { return _HasESRRights; }
            set { SetPropertyValue("hasESRRights", ref _HasESRRights, value); }
        }
        bool _HasAbacusInterface = false;
        public bool hasAbacusInterface
        {
            get { return _HasAbacusInterface; }
            set { SetPropertyValue("hasAbacusInterface", ref _HasAbacusInterface, value); }
        }
        bool _HasDatevInterface = false;
        public bool hasDatevInterface
        {
            get { return _HasDatevInterface; }
            set { SetPropertyValue("hasDatevInterface", ref _HasDatevInterface, value); }
        }
        bool _HasLexwareInterface = false;
        /// <summary>
        /// DisplayName sets the caption that DevExpress UI components show for this member, so the
        /// label differs from the property name. The stored column still follows the property name.
        /// </summary>
        [DevExpress.Xpo.DisplayName("Marketingtool")]

        public bool hasLexwareInterface
        {
            get { return _HasLexwareInterface; }
            set { SetPropertyValue("hasLexwareInterface", ref _HasLexwareInterface, value); }
        }

        bool _HasMultilinugualInterface = false;
        public bool hasMultilinugualInterface
        {
            get { return _HasMultilinugualInterface; }
            set { SetPropertyValue("hasMultilinugualInterface", ref _HasMultilinugualInterface, value); }
        }
        bool _HasEWVInterface = false;
        /// <summary>
        /// The displayed caption comes from DisplayName, while persistence keeps the member name
        /// hasEWVInterface.
        /// </summary>
        [DevExpress.Xpo.DisplayName("Replikator")]

        public bool hasEWVInterface
        {
            get
            {
                return _HasEWVInterface;
            }
            set
            {
                SetPropertyValue("hasEWVInterface", ref _HasEWVInterface, value);
            }
        }
        bool _HasVoucherModule = false;
        /// <summary>
        /// The displayed caption comes from DisplayName, while persistence keeps the member name
        /// hasVoucherModule.
        /// </summary>
        [DevExpress.Xpo.DisplayName("Dokumentenserver")]

        public bool hasVoucherModule
        {
            get { return _HasVoucherModule; }
            set { SetPropertyValue("hasVoucherModule", ref _HasVoucherModule, value); }
        }
        bool _HasCloudDB = false;
        /// <summary>
        /// The displayed caption comes from DisplayName, while persistence keeps the member name
        /// hasCloudDB.
        /// </summary>
        [DevExpress.Xpo.DisplayName("Buchungsserver")]
        public bool hasCloudDB
        {
            get
            {
                return _HasCloudDB;
            }
            set
            {
                SetPropertyValue("hasCloudDB", ref _HasCloudDB, value);
            }
        }

        bool _HasOneWorkspaceLicence = false;
        [Description("Der Kunde hat eine Einplatzlizenz, so dass auch die SQLite Version angeboten werden kann bei der Installation")]
        public bool hasOneWorkspaceLicence
        {
            get
            {
                return _HasOneWorkspaceLicence;
            }
            set
            {
                SetPropertyValue("hasOneWorkspaceLicence", ref _HasOneWorkspaceLicence, value);
            }
        }

        bool _HasSupportRights = false;
        public bool hasSupportRights
        {
            get { return _HasSupportRights; }
            set { SetPropertyValue("hasSupportRights", ref _HasSupportRights, value); }
        }
        /// <summary>
        /// Size(100) creates the column with a length of 100 characters, so connection data longer
        /// than that will not fit the column.
        /// </summary>
        String _CloudConnetionData;
        [Size(100)]
        public string CloudConnetionData
        {
            get { return _CloudConnetionData; }
            set { SetPropertyValue("CloudConnetionData", ref _CloudConnetionData, value); }
        }

        /// <summary>
        /// The three interface key strings below share the same 100-character column width. Each
        /// one is null until set.
        /// </summary>
        String _AbacusSerialKey;
        [Size(100)]
        public string AbacusSerialKey
        {
            get { return _AbacusSerialKey; }
            set { SetPropertyValue("AbacusSerialKey", ref _AbacusSerialKey, value); }
        }
        String _DatevSerialKey;
        [Size(100)]
        public string DatevSerialKey
        {
            get { return _DatevSerialKey; }
            set { SetPropertyValue("DatevSerialKey", ref _DatevSerialKey, value); }
        }
        String _LexwareSerialKey;
        [Size(100)]
        public string LexwareSerialKey
        {
            get { return _LexwareSerialKey; }
            set { SetPropertyValue("LexwareSerialKey", ref _LexwareSerialKey, value); }
        }

        /// <summary>
        /// XPO uses the Session constructor when it loads or creates objects in a given session.
        /// The parameterless one binds to Session.DefaultSession, so objects built with it belong
        /// to that shared session.
        /// </summary>
        public Serials(Session session) : base(session) { }
        public Serials() : base(DevExpress.Xpo.Session.DefaultSession) { }
        /// <summary>
        /// XPO calls AfterConstruction only for newly created objects, not for ones loaded from the
        /// database. Defaults that must not overwrite stored data belong here.
        /// </summary>
        public override void AfterConstruction() { base.AfterConstruction(); }
    }

    /// <summary>
    /// This class has no Persistent attribute, so XPO derives the table name from the class name.
    /// As an XPLiteObject it has no optimistic locking, so concurrent edits to the same row are not
    /// detected.
    /// </summary>
    public class LoginHistorie : XPLiteObject
    {

        bool _IsKursleiterAccount;
        string _UserName;
        String _MacAdress;
        String _IpAdress;
        DateTime _LoginTime;



        /// <summary>
        /// serialGuid is typed as string rather than Guid, so no format check happens on
        /// assignment.
        /// </summary>
        string _SerialGuid;

        int _Id;


        public LoginHistorie(Session session) : base(session) { }
        public LoginHistorie() : base(DevExpress.Xpo.Session.DefaultSession) { }
        public override void AfterConstruction() { base.AfterConstruction(); }
        /// <summary>
        /// This constructor lets XPO build the object with explicit class metadata instead of
        /// looking it up from the type.
        /// </summary>
        public LoginHistorie(Session session, DevExpress.Xpo.Metadata.XPClassInfo classInfo) : base(session, classInfo) { }
        [Key(true)]
        public int id
        {
            get { return _Id; }
            set { SetPropertyValue("id", ref _Id, value); }
        }

        public string serialGuid
        {
            get { return _SerialGuid; }
            set { SetPropertyValue("serialGuid", ref _SerialGuid, value); }
        }
        public DateTime LoginTime
        {
            get { return _LoginTime; }
            set { SetPropertyValue("LoginTime", ref _LoginTime, value); }
        }
        public string ipAdress
        {
            get { return _IpAdress; }
            set { SetPropertyValue("ipAdress", ref _IpAdress, value); }
        }

        public string macAdress
        {
            get { return _MacAdress; }
            set { SetPropertyValue("macAdress", ref _MacAdress, value); }
        }
        public string UserName
        {
            get { return _UserName; }
            set { SetPropertyValue("UserName", ref _UserName, value); }
        }

        public bool isKursleiterAccount
        {
            get { return _IsKursleiterAccount; }
            set { SetPropertyValue("isKursleiterAccount", ref _IsKursleiterAccount, value); }
        }
    }


    /// <summary>
    /// Each row holds a Key string, a UsedCode flag and the KundenSerial it belongs to. All three
    /// are plain columns with no reference to a Serials object.
    /// </summary>
    public class AntiMystiFyCodes : XPLiteObject
    {
        int iD;
        [Key(autoGenerate: true)]
        public int ID
        {
            get => iD;
            set => SetPropertyValue("ID", ref iD, value);
        }

        string key;
        [Size(100)]
        public string Key
        {
            get => key;
            set => SetPropertyValue("Key", ref key, value);
        }

        /// <summary>
        /// UsedCode starts as false for a new row. Nothing in this class sets it; it changes only
        /// when a caller assigns it.
        /// </summary>
        bool usedCode;
        public bool UsedCode
        {
            get => usedCode;
            set => SetPropertyValue("UsedCode", ref usedCode, value);
        }

        string kundenSerial;
        [Size(100)]
        public string KundenSerial
        {
            get => kundenSerial;
            set => SetPropertyValue("KundenSerial", ref kundenSerial, value);
        }

        public AntiMystiFyCodes(Session session) : base(session) { }
        public AntiMystiFyCodes() : base(DevExpress.Xpo.Session.DefaultSession) { }
        public override void AfterConstruction() { base.AfterConstruction(); }
        public AntiMystiFyCodes(Session session, DevExpress.Xpo.Metadata.XPClassInfo classInfo) : base(session, classInfo) { }
    }


    /// <summary>
    /// This class stores the same user, address, time and serialGuid fields as LoginHistorie but
    /// has no account flag. It adds UsedKey, which holds a key value.
    /// </summary>
    public class UnMystifyUserDocumentation : XPLiteObject
    {
        int iD;
        [Key(autoGenerate: true)]
        public int ID
        {
            get => iD;
            set => SetPropertyValue("ID", ref iD, value);
        }

        /// <summary>
        /// The field is named key but is exposed as UsedKey. Its Size(100) matches
        /// AntiMystiFyCodes.Key, so a key value fits in either table.
        /// </summary>
        string key;
        [Size(100)]
        public string UsedKey
        {
            get => key;
            set => SetPropertyValue("UsedKey", ref key, value);
        }

        string _UserName;
        String _MacAdress;
        String _IpAdress;
        DateTime _LoginTime;

        string _SerialGuid;

        public string serialGuid
        {
            get { return _SerialGuid; }
            set { SetPropertyValue("serialGuid", ref _SerialGuid, value); }
        }
        public DateTime LoginTime
        {
            get { return _LoginTime; }
            set { SetPropertyValue("LoginTime", ref _LoginTime, value); }
        }
        public string ipAdress
        {
            get { return _IpAdress; }
            set { SetPropertyValue("ipAdress", ref _IpAdress, value); }
        }

        public string macAdress
        {
            get { return _MacAdress; }
            set { SetPropertyValue("macAdress", ref _MacAdress, value); }
        }
        public string UserName
        {
            get { return _UserName; }
            set { SetPropertyValue("UserName", ref _UserName, value); }
        }

        public UnMystifyUserDocumentation(Session session) : base(session) { }
        public UnMystifyUserDocumentation() : base(DevExpress.Xpo.Session.DefaultSession) { }
        public override void AfterConstruction() { base.AfterConstruction(); }
        public UnMystifyUserDocumentation(Session session, DevExpress.Xpo.Metadata.XPClassInfo classInfo) : base(session, classInfo) { }
    }


}
