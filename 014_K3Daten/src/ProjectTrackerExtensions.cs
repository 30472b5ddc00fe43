/*
 * Defines permission presets for two kinds of users. RightsManagementForCustomers holds
 * per-account booking and administration flags. ProjectTrackerConfig holds project-tracker feature
 * flags plus a WorkTimePages object for adding and deleting work time. In both classes the caller
 * sets the role (AccountType or UserRole) first and then calls SetStandardRights, which overwrites
 * the flags with that role's preset. Flags can still be changed one by one afterwards, and neither
 * class checks or enforces them itself.
 */
using System;
using System.ComponentModel;

/* This file contains extensions for the K3Lite cusomer area
  
 
 * */
namespace K3Daten
{
    /// <summary>
    /// Each flag is a plain property over a backing field; only SetStandardRights ties them
    /// together according to AccountType.
    /// </summary>
    [Serializable]
    public class RightsManagementForCustomers : IDisposable
    {
        /*Rights management for K3Lite users.
         * 
         *                                                              Master Account       MitachterMitAccount     MitarbeiterMitFreigabeBuchung  ReinerLoginOhneBuchung
         * AktuelleProjekte                                                   X                     X                          X                      X
            Projektübersicht                                                   X                     X                          X                      X
            Projektbearbeitung Buchungsbild                                    X                     X                          X
            Abwesenheiten                                                      X                     X                          X
            Zeitkonto                                                          X                     X                                                 X
            EigeneDaten | Allgemein                                            X                                                                       X
            EigeneDaten | Allgemein: Zugänge | Weitere Benutzer erstellen      X
            EigeneDaten | Signatur/Profilbild                                  X
            EigeneDaten | Rechnungsempfänger                                   X                                                                               
         *                                                                          initial                                                         
         * 
         * Definition von Metagroups in der Datenbank:
         * LogginRights: Anzeige aktuellerProjekteCustomers, AktuellesProjekt, Entscheidung OwnPerson.EnableProjectBooking (True for MasterAcc), 
         * Abwesenheiten, Zeiteingabe: AnzeigeRechteSicherheitseinsätzeZugang. CustomerNoneProjecttime 
         * OwnAccountMaster: Allgemein: CustomerAdditionalUsers, OwnData: Signatur/Profilbild, Rechnungsempfänger CompanyManageInvoicing              CompanyManageInvoicing
         * OwnAccountMitTeil: Logging-Rights SowieCompanyBookingWithApproval | CustomerBookingForSelfUserTime 
         * OwnAccountMitGenehmigung:          AnzeigeRechteSicherheitseinsätzeZugang, CompanyBookingWithApproval, CustomerBookingForSelfUserTime
         * OwnAccountMitGenehmigungData:      GenehmigungsMail: CustomerApprovalMail  
         * OwnAccountReinesLogin:             LogginRights sowie CustomerNoneProjecttime  
         * 
         * Attributes: HasModificationRights 
         * */

        public enum CustomerAccounts
        {
            /// <summary>
            /// This is the first member, value 0. An instance whose AccountType was never set
            /// therefore reports MasterAccount, not NotSet, and SetStandardRights then grants full
            /// master rights.
            /// </summary>
            MasterAccount,
            MitarbeiterMitEigenständigeBuchung,
            MitarbeiterMitGenehmigung,
            ReinerLoginKeineBuchungen,
            /// <summary>
            /// Gets the same preset as MasterAccount, except that ManageInvoiceReceiverData is
            /// true.
            /// </summary>
            MasterAccountWithManageInvReceiver,
            /// <summary>
            /// Has no case of its own: SetStandardRights falls to default, which gives the same
            /// flags as MitarbeiterMitEigenständigeBuchung.
            /// </summary>
            NotSet
        }


        /// <summary>
        /// SetStandardRights resets this to empty only for MitarbeiterMitGenehmigung when
        /// ResetApprovalAdress is true; every other path leaves it as it was.
        /// </summary>
        private string bookingApprovalAdress;
        private bool bookingForSelfUsage;
        private bool hasModificationRights;
        /// <summary>
        /// Selects the preset that SetStandardRights applies. Changing it alone changes no flag
        /// until that method is called again.
        /// </summary>
        public CustomerAccounts AccountType { get; set; }
        /// <summary>
        /// Unlike the other flags this is an auto-property; the presets set it true only for
        /// MasterAccountWithManageInvReceiver.
        /// </summary>
        public bool ManageInvoiceReceiverData { get; set; }
        private bool addOnlineAccounts;
        private bool addPersons;
        private bool onlyLogin;
        private bool bookingWithApproval;
        private bool booking;
        /// <summary>
        /// Backs isP3User, which SetStandardRights never touches, so it keeps its value across role
        /// changes.
        /// </summary>
        private bool _isP3User;

        /// <summary>
        /// The Description texts are metadata only and change no behavior.
        /// </summary>
        [Description("Darf Buchungen durchführen. Für sich und für andere")]

        public bool Booking
        {
            get { return booking; }
            set { booking = value; }
        }

        [Description("Darf Buchungen nur für sich selbst durchführen")]

        public bool BookingForSelfUsage
        {
            get { return bookingForSelfUsage; }
            set { bookingForSelfUsage = value; }
        }

        [Description("Darf Buchungen nur nach Genehmigung durchführen")]
        public bool BookingWithApproval
        {
            get { return bookingWithApproval; }
            set { bookingWithApproval = value; }
        }

        [Description("Genehmigungsadresse (eMail)")]
        public string BookingApprovalAdress
        {
            get { return bookingApprovalAdress; }
            set { bookingApprovalAdress = value; }
        }

        [Description("Hat nur Loginrechte - Keine Buchungen! Überschreibt alle anderen Werte")]
        public bool OnlyLogin
        {
            // The setter does not clear the other flags. Only the ReinerLoginKeineBuchungen preset
            // sets OnlyLogin together with every booking flag false.
            get { return onlyLogin; }
            set { onlyLogin = value; }
        }

        [Description("Darf weitere Personen hinzufügen (Adressbuch)")]
        public bool AddPersons
        {
            get { return addPersons; }
            set { addPersons = value; }
        }

        [Description("Darf anderen Teilnehmern des Unternehmens Online Zugänge geben.")]
        public bool AddOnlineAccounts
        {
            get { return addOnlineAccounts; }
            set { addOnlineAccounts = value; }
        }

        [Description("Darf Stammdaten verändern")]
        public bool HasModificationRights
        {
            get { return hasModificationRights; }
            set { hasModificationRights = value; }
        }

        [Description("Flag für p3-Benutzer")]
        public bool isP3User
        {
            get { return _isP3User; }
            set
            { _isP3User = value; }
        }

        /// <summary>
        /// Initialises the rights by default for the different user roles.
        /// </summary>
        /// <param name="ResetApprovalAdress">Indicates if the approval adress should be reset to an empty string.</param>
        public void SetStandardRights(bool ResetApprovalAdress = true)
        {
            // Every case assigns each flag except isP3User, and BookingApprovalAdress is touched
            // in only one case, so calling this again after changing AccountType replaces earlier
            // manual edits. Example: with AccountType = MitarbeiterMitGenehmigung and
            // ResetApprovalAdress false, Booking and BookingWithApproval become true,
            // BookingForSelfUsage becomes false, and the stored approval address is kept.
            switch (AccountType)
            {
                // Gets full rights except ManageInvoiceReceiverData. BookingForSelfUsage is false
                // because Booking already covers booking for others.
                case CustomerAccounts.MasterAccount:
                    Booking = true;
                    BookingForSelfUsage = false;
                    BookingWithApproval = false;
                    OnlyLogin = false;
                    AddPersons = true;
                    AddOnlineAccounts = true;
                    HasModificationRights = true;
                    ManageInvoiceReceiverData = false;
                    break;
                // Self-booking employee: Booking and BookingForSelfUsage are both true, with no
                // administrative rights.
                case CustomerAccounts.MitarbeiterMitEigenständigeBuchung:
                    Booking = true;
                    BookingForSelfUsage = true;
                    BookingWithApproval = false;
                    OnlyLogin = false;
                    AddPersons = false;
                    AddOnlineAccounts = false;
                    HasModificationRights = false;
                    ManageInvoiceReceiverData = false;
                    break;
                // Booking that needs approval. Passing false keeps an address already entered, so
                // the preset can be reapplied without losing it.
                case CustomerAccounts.MitarbeiterMitGenehmigung:
                    Booking = true;
                    BookingForSelfUsage = false;
                    BookingWithApproval = true;
                    if (ResetApprovalAdress)
                        BookingApprovalAdress = string.Empty;
                    OnlyLogin = false;
                    AddPersons = false;
                    AddOnlineAccounts = false;
                    HasModificationRights = false;
                    ManageInvoiceReceiverData = false;
                    break;
                // This is the only preset with Booking false.
                case CustomerAccounts.ReinerLoginKeineBuchungen:
                    Booking = false;
                    BookingForSelfUsage = false;
                    BookingWithApproval = false;
                    OnlyLogin = true;
                    AddPersons = false;
                    AddOnlineAccounts = false;
                    HasModificationRights = false;
                    ManageInvoiceReceiverData = false;
                    break;
                case CustomerAccounts.MasterAccountWithManageInvReceiver:
                    Booking = true;
                    BookingForSelfUsage = false;
                    BookingWithApproval = false;
                    OnlyLogin = false;
                    AddPersons = true;
                    AddOnlineAccounts = true;
                    HasModificationRights = true;
                    ManageInvoiceReceiverData = true;
                    break;
                // Catches NotSet and any value outside the enum, for example (CustomerAccounts)99,
                // and applies the self-booking employee preset.
                default:
                    Booking = true;
                    BookingForSelfUsage = true;
                    BookingWithApproval = false;
                    OnlyLogin = false;
                    AddPersons = false;
                    AddOnlineAccounts = false;
                    HasModificationRights = false;
                    ManageInvoiceReceiverData = false;
                    break;

            }


        }

        /// <summary>
        /// Has no body; the class holds no resources to release.
        /// </summary>
        public void Dispose()
        {
        }
    }
    /// <summary>
    /// Unlike the customer class, this one is not marked Serializable, and its SetStandardRights
    /// has no default branch.
    /// </summary>
    public class ProjectTrackerConfig
    {
        /// <summary>
        /// Admin is value 0, so a new ProjectTrackerConfig reports Admin until UserRole is
        /// assigned.
        /// </summary>
        public enum UserRoles
        {
            Admin,
            InternalMaster,
            InternUser,
            CustomerAdmin,
            CustomerMaster,
            CustomerUser,
        }

  

        public UserRoles UserRole { get; set; }
        public bool HasDokumentApproval { get; set; }
        public bool HasProjectsWorkOverview { get; set; }
        public bool HasWorkTimeOverview { get; set; }
        public bool HasWorkTimePanelInDetails { get; set; }
        public bool HasModificationRights { get; set; }
        public bool HasUserManagementRights { get; set; }
        public bool HasCalendar { get; set; }
        /// <summary>
        /// Null until SetStandardRights runs with a role that has a case. Each such call assigns a
        /// fresh WorkTimePages instance, replacing any object previously handed out.
        /// </summary>
        public WorkTimePages TimePages { get; set; }

        /// <summary>
        /// Initializes rights settings
        /// </summary>
        public void SetStandardRights()
        {
            // There is no default branch: a UserRole outside the six named values leaves every
            // property unchanged, including a null TimePages on a new instance. Customer roles
            // never receive the calendar, the work time overview or the add/delete work time
            // rights.
            switch (UserRole)
            {
                
                // Admin and InternalMaster get identical settings: every flag and both work time
                // actions are true.
                case UserRoles.Admin:
                    HasDokumentApproval = true;
                    HasProjectsWorkOverview = true;
                    HasWorkTimeOverview = true;
                    HasWorkTimePanelInDetails = true;
                    HasModificationRights = true;
                    HasUserManagementRights = true;
                    HasCalendar = true;
                    TimePages = new WorkTimePages()
                    {
                        AddWorkTime = true,
                        DeleteWorkTime = true
                    };
                    break;
                // Differs from CustomerMaster only in HasWorkTimePanelInDetails and
                // HasUserManagementRights, which are true here.
                case UserRoles.CustomerAdmin:
                    HasDokumentApproval = true;
                    HasProjectsWorkOverview = true;
                    HasWorkTimeOverview = false;
                    HasWorkTimePanelInDetails = true;
                    HasModificationRights = true;
                    HasUserManagementRights = true;
                    HasCalendar = false;
                    TimePages = new WorkTimePages()
                    {
                        AddWorkTime = false,
                        DeleteWorkTime = false
                    };
                    break;
                case UserRoles.CustomerMaster:
                    HasDokumentApproval = true;
                    HasProjectsWorkOverview = true;
                    HasWorkTimeOverview = false;
                    HasWorkTimePanelInDetails = false;
                    HasModificationRights = true;
                    HasUserManagementRights = false;
                    HasCalendar = false;
                    TimePages = new WorkTimePages()
                    {
                        AddWorkTime = false,
                        DeleteWorkTime = false
                    };
                    break;
                // Read-only customer: only HasProjectsWorkOverview is true.
                case UserRoles.CustomerUser:
                    HasDokumentApproval = false;
                    HasProjectsWorkOverview = true;
                    HasWorkTimeOverview = false;
                    HasWorkTimePanelInDetails = false;
                    HasModificationRights = false;
                    HasUserManagementRights = false;
                    HasCalendar = false;
                    TimePages = new WorkTimePages()
                    {
                        AddWorkTime = false,
                        DeleteWorkTime = false
                    };
                    break;
                case UserRoles.InternalMaster:
                    HasDokumentApproval = true;
                    HasProjectsWorkOverview = true;
                    HasWorkTimeOverview = true;
                    HasWorkTimePanelInDetails = true;
                    HasModificationRights = true;
                    HasUserManagementRights = true;
                    HasCalendar = true;
                    TimePages = new WorkTimePages()
                    {
                        AddWorkTime = true,
                        DeleteWorkTime = true
                    };
                    break;
                // The internal user can record and delete work time and see the calendar, but has
                // no document approval, modification or user-management rights.
                case UserRoles.InternUser:
                    HasDokumentApproval = false;
                    HasProjectsWorkOverview = true;
                    HasWorkTimeOverview = true;
                    HasWorkTimePanelInDetails = true;
                    HasModificationRights = false;
                    HasUserManagementRights = false;
                    HasCalendar = true;
                    TimePages = new WorkTimePages()
                    {
                        AddWorkTime = true,
                        DeleteWorkTime = true
                    };
                    break;
            }
        }
    }

    /// <summary>
    /// Holds two independent flags for the work time pages. SetStandardRights always sets them to
    /// the same value, either both true or both false.
    /// </summary>
    public  class WorkTimePages
    {
        private bool deleteWorkTime;
        private bool addWorkTime;

        public bool AddWorkTime { get => addWorkTime; set => addWorkTime = value; }

        public bool DeleteWorkTime { get => deleteWorkTime; set => deleteWorkTime = value; }
    }

}
