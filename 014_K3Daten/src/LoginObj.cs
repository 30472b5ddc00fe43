/*
 * Declares plain data holders around a login. LoginObj gathers identity, contact and session
 * values together with references to a participant record (tblTeilnehmer), a tbl_login record, a
 * contact-details row, LDAP data in theLdap and social-network data in SocialNetworkObject. None
 * of these types does any work: every property only reads or writes its backing field. Values
 * therefore keep their defaults (null strings and references, zero numbers, false flags,
 * DateTime.MinValue) until a caller sets them. LoginProp pairs a gender enum with one property of
 * that type.
 */
using System;

namespace K3Daten
{
    /// <summary>
    /// With no access modifier, LoginProp is internal to its assembly, so its public nested enum is
    /// reachable only where LoginProp itself is visible.
    /// </summary>
    class LoginProp
    {
        /// <summary>
        /// Members carry explicit values 0 to 3, so reordering them does not change their numbers.
        /// A default-initialised gender, such as a new LoginProp's GenderType, is Female because
        /// Female has the value 0.
        /// </summary>
        public enum gender:int
        {
            /// <summary>
            /// Weiblich
            /// </summary>
            [LocalizedEnumDescription("Female")]
            Female=0,
            [LocalizedEnumDescription("Male")]
            Male=1,
            [LocalizedEnumDescription("Company")]
            Company = 2,
            [LocalizedEnumDescription("nonSpecified")]
            nonSpecified=3
        }
        
        private LoginProp.gender genderType;

        public gender GenderType
        {
            get { return genderType; }
            set { genderType = value; }
        }
    }
    /// <summary>
    /// Gender in this class is a plain string, not LoginProp.gender, and nothing in this file
    /// converts between the two.
    /// </summary>
    public class LoginObj
    {
        private string _userName;
        private string _password;
        private DateTime _loginDate;
        /// <summary>
        /// Starts at 0 and changes only through FailureAttempts; nothing in this class increments
        /// or resets it.
        /// </summary>
        private int _failureAttempts;
        private string _machineIp;
        private string _loginMode;
        private string _emailAddress;
        private string _faxNumber;
        /// <summary>
        /// _birthday and _loginDate are non-nullable DateTime values, so they read as
        /// DateTime.MinValue until they are set.
        /// </summary>
        private DateTime _birthday;
        private string _andre;
        private string _briefAnrede;
        private string _gender;
        private string _nachName;
        private string _organizationName;
        private string _vorName;
        private string _zusatzId;
        private int _tnid;
        private string _sessionId;
        private bool _isKursleiter;
        private int _instituteId;
        private string _UserGuid;
        private bool _loginSuccess;
        private tblContactDetails _tblContactDetails;
        private tblTeilnehmer loggedInTN;

        /// <summary>
        /// The property types match what LoginBAL's lookups return: tblTeilnehmer for participants,
        /// tbl_login for admins and course leads, and tblContactDetails for e-mail logins. C#
        /// allows these property names to equal their type names.
        /// </summary>
        public tblTeilnehmer tblTeilnehmer
        {
            get { return loggedInTN; }
            set { loggedInTN = value; }
        }
        private theLdap theldapObj;

        public theLdap ldapObj
        {
            get { return theldapObj; }
            set { theldapObj = value; }
        }
        
        private tbl_login loggedInAdmin;

        public tbl_login tbl_login
        {
            get { return loggedInAdmin; }
            set { loggedInAdmin = value; }
        }
        private SocialNetworkObject _socialNetworkObject;

        public SocialNetworkObject SocialNetworkObject
        {
            get { return _socialNetworkObject; }
            set { _socialNetworkObject = value; }
        }

        /// <summary>
        /// Stays false until it is assigned; nothing in this class derives it from the record
        /// references.
        /// </summary>
        public bool LoginSuccess
        {
            get { return _loginSuccess; }
            set { _loginSuccess = value; }
        }

        public tblContactDetails TblContactDetails
        {
            get { return _tblContactDetails; }
            set { _tblContactDetails = value; }
        }


        public int InstituteId
        {
            get { return _instituteId; }
            set { _instituteId = value; }
        }

        public bool IsKursleiter
        {
            get { return _isKursleiter; }
            set { _isKursleiter = value; }
        }
        public string SessionId
        {
            get { return _sessionId; }
            set { _sessionId = value; }
        }

        public int Tnid
        {
            get { return _tnid; }
            set { _tnid = value; }
        }

        public string ZusatzId
        {
            get { return _zusatzId; }
            set { _zusatzId = value; }
        }

        public string VorName
        {
            get { return _vorName; }
            set { _vorName = value; }
        }

        public string OrganizationName
        {
            get { return _organizationName; }
            set { _organizationName = value; }
        }

        public string NachName
        {
            get { return _nachName; }
            set { _nachName = value; }
        }

        public string Gender
        {
            get { return _gender; }
            set { _gender = value; }
        }

        public string BriefAnrede
        {
            get { return _briefAnrede; }
            set { _briefAnrede = value; }
        }

        public string Andre
        {
            get { return _andre; }
            set { _andre = value; }
        }

        public DateTime Birthday
        {
            get { return _birthday; }
            set { _birthday = value; }
        }

        public string FaxNumber
        {
            get { return _faxNumber; }
            set { _faxNumber = value; }
        }

        public string EmailAddress
        {
            get { return _emailAddress; }
            set { _emailAddress = value; }
        }

        public string LoginMode
        {
            get { return _loginMode; }
            set { _loginMode = value; }
        }

        public string MachineIp
        {
            get { return _machineIp; }
            set { _machineIp = value; }
        }

        public int FailureAttempts
        {
            get { return _failureAttempts; }
            set { _failureAttempts = value; }
        }

        public DateTime LoginDate
        {
            get { return _loginDate; }
            set { _loginDate = value; }
        }

        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        public string UserGuid
        {
            get { return _UserGuid; }
            set { _UserGuid = value; }
        }
        
    }

    /// <summary>
    /// Only stores values; IsAuthenticated is false until it is assigned and is not derived from
    /// the other fields.
    /// </summary>
    public class SocialNetworkObject
    {
        private string _authenticationType;

        private string _email;

        private string _fullName;

        private bool _isAuthenticated;

        private string _snName;

        private string _pictureUrl;

        private string _principal;

        public string Principal
        {
            get { return _principal; }
            set { _principal = value; }
        }

        public string PictureUrl
        {
            get { return _pictureUrl; }
            set { _pictureUrl = value; }
        }
        public string SnName
        {
            get { return _snName; }
            set { _snName = value; }
        }
        public bool IsAuthenticated
        {
            get { return _isAuthenticated; }
            set { _isAuthenticated = value; }
        }

        public string FullName
        {
            get { return _fullName; }
            set { _fullName = value; }
        }

        public string Email
        {
            get { return _email; }
            set { _email = value; }
        }

        public string AuthenticationType
        {
            get { return _authenticationType; }
            set { _authenticationType = value; }
        }
    }

    /// <summary>
    /// Every field is a string, including Guid and SidValue, which are kept as text here without
    /// being parsed or checked.
    /// </summary>
    public class theLdap
    {
        private string _userName;
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        private string _voiceNumber;
        public string VoiceNumber
        {
            get { return _voiceNumber; }
            set { _voiceNumber = value; }
        }

        private string _userPrinicipal;
        public string UserPrinicipal
        {
            get { return _userPrinicipal; }
            set { _userPrinicipal = value; }
        }

        private string _surname;

        public string Surname
        {
            get { return _surname; }
            set { _surname = value; }
        }

        private string _sidValue;
        public string SidValue
        {
            get { return _sidValue; }
            set { _sidValue = value; }
        }

        private string _givenName;

        public string GivenName
        {
            get { return _givenName; }
            set { _givenName = value; }
        }

        private string _emailAddress;

        public string EmailAddress
        {
            get { return _emailAddress; }
            set { _emailAddress = value; }
        }
        
        private string _smAccountName;
        public string SmAccountName
        {
            get { return _smAccountName; }
            set { _smAccountName = value; }
        }

        private string _guid;
        public string Guid
        {
            get { return _guid; }
            set { _guid = value; }
        }

        private string _descripiton;
        public string Descripiton
        {
            get { return _descripiton; }
            set { _descripiton = value; }
        }

        private string _serverName;

        public string ServerName
        {
            get { return _serverName; }
            set { _serverName = value; }
        }

    }
}
