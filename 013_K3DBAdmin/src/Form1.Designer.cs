namespace K3DBAdmin
{
    partial class Form1
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.xpCollection1 = new DevExpress.Xpo.XPCollection(this.components);
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.collanguages = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colurl = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colurlHref = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInsuranceName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisplayName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisplayNameNachnameFullTitels = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisplayNameFullTitels = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisplayNameFullTitelsUpperFirstName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisplayNameFullTitelsReverse = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisplayNameFullTitelsReverseUpperSurename = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebitorenNummer1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebitorenNummer2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIBAN = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProjectCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProjectActiveCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisplayNameReverse = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAktuellesAlter = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDrTitel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTitels = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTitelsBehindTheName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAnrede = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBirthday = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBriefAnrede = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNoRole = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCourseLeader = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colinternerMitarbeiter = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colErsterKontakt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGender = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInterested = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNachname = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNotizSonstiges = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNotizExtension = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNewsletterEintraege = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPassbild = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrganisationName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colParticipant = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPayer = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReference = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRelationToParent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGroupIndex = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTNID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVorname = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colZusatzID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMultiplikator = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMultiplikatorBeschreibung = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQualifikationen = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQualifikationenZusatz = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colcreateDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreator = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAssistent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colbirthdayThisYear = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colrepGuid = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colisVeranstalter = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colZusatzIDUebersetzung = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCustomerNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colisFirmenEintrag = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFirmenzusatzText = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colimWebAktiv = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colisKrankenkasse = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVersichertennummer = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStatusVersicherung = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVersicherungGueltigBis = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrivacyConfirmationText = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrivacyConfirmation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUserName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSNUsername = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAuthMethod = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPwd = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colisVisibleOnWebSelection = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCourseUnitCounterXML = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colgetCity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colgetCountryCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colgetPLZ = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colgetStreet = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colgetStreetName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colgetHausnummer = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colgetHausnumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colgetLatitude = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colgetLongitude = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colgetEMail = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colgetPhone = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colgetPhoneBusiness = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colgetMobil = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCustomersChoosenPaymentMethod = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colbirthName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.coltempguidpwd = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colgetLanguages = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCustomerLanguage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAbteilung = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAdditionalCustomID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsMystified = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVideoLink = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUseVideoLink = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOnlineRightsManagement = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPersonsAvailabilityPlan = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGroupIndexRepGuid = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReferenceRepGuid = new DevExpress.XtraGrid.Columns.GridColumn();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.tabbedControlGroup1 = new DevExpress.XtraLayout.TabbedControlGroup();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.gridControl2 = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.xpCollection2 = new DevExpress.Xpo.XPCollection(this.components);
            this.colProjectID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colShortCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHeadline = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreationDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreator1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOptionalStartDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOptionalEndDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colgetCustomFields = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFirstCustomerAttached = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFirstCustomerAttachedRepGuid = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCountProjectTemplateItems = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colClosedProject = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xpCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xpCollection2)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.DataSource = this.xpCollection1;
            this.gridControl1.Location = new System.Drawing.Point(24, 46);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(752, 380);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.UseEmbeddedNavigator = true;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // xpCollection1
            // 
            this.xpCollection1.DeleteObjectOnRemove = true;
            this.xpCollection1.ObjectType = typeof(K3Daten.tblTeilnehmer);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.collanguages,
            this.colurl,
            this.colurlHref,
            this.colInsuranceName,
            this.colDisplayName,
            this.colDisplayNameNachnameFullTitels,
            this.colDisplayNameFullTitels,
            this.colDisplayNameFullTitelsUpperFirstName,
            this.colDisplayNameFullTitelsReverse,
            this.colDisplayNameFullTitelsReverseUpperSurename,
            this.colDebitorenNummer1,
            this.colDebitorenNummer2,
            this.colIBAN,
            this.colProjectCount,
            this.colProjectActiveCount,
            this.colDisplayNameReverse,
            this.colAktuellesAlter,
            this.colDrTitel,
            this.colTitels,
            this.colTitelsBehindTheName,
            this.colAnrede,
            this.colBirthday,
            this.colBriefAnrede,
            this.colNoRole,
            this.colCourseLeader,
            this.colinternerMitarbeiter,
            this.colErsterKontakt,
            this.colGender,
            this.colInterested,
            this.colNachname,
            this.colNotizSonstiges,
            this.colNotizExtension,
            this.colNewsletterEintraege,
            this.colPassbild,
            this.colOrganisationName,
            this.colParticipant,
            this.colPayer,
            this.colReference,
            this.colRelationToParent,
            this.colGroupIndex,
            this.colTNID,
            this.colVorname,
            this.colZusatzID,
            this.colMultiplikator,
            this.colMultiplikatorBeschreibung,
            this.colQualifikationen,
            this.colQualifikationenZusatz,
            this.colcreateDate,
            this.colCreator,
            this.colAssistent,
            this.colbirthdayThisYear,
            this.colrepGuid,
            this.colisVeranstalter,
            this.colZusatzIDUebersetzung,
            this.colCustomerNumber,
            this.colisFirmenEintrag,
            this.colFirmenzusatzText,
            this.colimWebAktiv,
            this.gridColumn1,
            this.gridColumn2,
            this.colisKrankenkasse,
            this.gridColumn3,
            this.gridColumn4,
            this.colVersichertennummer,
            this.colStatusVersicherung,
            this.colVersicherungGueltigBis,
            this.colPrivacyConfirmationText,
            this.colPrivacyConfirmation,
            this.colUserName,
            this.colSNUsername,
            this.colAuthMethod,
            this.colPwd,
            this.colisVisibleOnWebSelection,
            this.colCourseUnitCounterXML,
            this.colgetCity,
            this.colgetCountryCode,
            this.colgetPLZ,
            this.colgetStreet,
            this.colgetStreetName,
            this.colgetHausnummer,
            this.colgetHausnumber,
            this.colgetLatitude,
            this.colgetLongitude,
            this.colgetEMail,
            this.colgetPhone,
            this.colgetPhoneBusiness,
            this.colgetMobil,
            this.colCustomersChoosenPaymentMethod,
            this.colbirthName,
            this.coltempguidpwd,
            this.colgetLanguages,
            this.colCustomerLanguage,
            this.colAbteilung,
            this.gridColumn5,
            this.gridColumn6,
            this.colAdditionalCustomID,
            this.colIsMystified,
            this.colVideoLink,
            this.colUseVideoLink,
            this.colOnlineRightsManagement,
            this.colPersonsAvailabilityPlan,
            this.colGroupIndexRepGuid,
            this.colReferenceRepGuid});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            // 
            // collanguages
            // 
            this.collanguages.FieldName = "languages";
            this.collanguages.Name = "collanguages";
            this.collanguages.Visible = true;
            this.collanguages.VisibleIndex = 1;
            // 
            // colurl
            // 
            this.colurl.FieldName = "url";
            this.colurl.Name = "colurl";
            this.colurl.Visible = true;
            this.colurl.VisibleIndex = 2;
            // 
            // colurlHref
            // 
            this.colurlHref.FieldName = "urlHref";
            this.colurlHref.Name = "colurlHref";
            this.colurlHref.Visible = true;
            this.colurlHref.VisibleIndex = 3;
            // 
            // colInsuranceName
            // 
            this.colInsuranceName.FieldName = "InsuranceName";
            this.colInsuranceName.Name = "colInsuranceName";
            this.colInsuranceName.Visible = true;
            this.colInsuranceName.VisibleIndex = 4;
            // 
            // colDisplayName
            // 
            this.colDisplayName.FieldName = "DisplayName";
            this.colDisplayName.Name = "colDisplayName";
            this.colDisplayName.Visible = true;
            this.colDisplayName.VisibleIndex = 5;
            // 
            // colDisplayNameNachnameFullTitels
            // 
            this.colDisplayNameNachnameFullTitels.FieldName = "DisplayNameNachnameFullTitels";
            this.colDisplayNameNachnameFullTitels.Name = "colDisplayNameNachnameFullTitels";
            this.colDisplayNameNachnameFullTitels.Visible = true;
            this.colDisplayNameNachnameFullTitels.VisibleIndex = 6;
            // 
            // colDisplayNameFullTitels
            // 
            this.colDisplayNameFullTitels.FieldName = "DisplayNameFullTitels";
            this.colDisplayNameFullTitels.Name = "colDisplayNameFullTitels";
            this.colDisplayNameFullTitels.Visible = true;
            this.colDisplayNameFullTitels.VisibleIndex = 7;
            // 
            // colDisplayNameFullTitelsUpperFirstName
            // 
            this.colDisplayNameFullTitelsUpperFirstName.FieldName = "DisplayNameFullTitelsUpperFirstName";
            this.colDisplayNameFullTitelsUpperFirstName.Name = "colDisplayNameFullTitelsUpperFirstName";
            this.colDisplayNameFullTitelsUpperFirstName.Visible = true;
            this.colDisplayNameFullTitelsUpperFirstName.VisibleIndex = 8;
            // 
            // colDisplayNameFullTitelsReverse
            // 
            this.colDisplayNameFullTitelsReverse.FieldName = "DisplayNameFullTitelsReverse";
            this.colDisplayNameFullTitelsReverse.Name = "colDisplayNameFullTitelsReverse";
            this.colDisplayNameFullTitelsReverse.Visible = true;
            this.colDisplayNameFullTitelsReverse.VisibleIndex = 9;
            // 
            // colDisplayNameFullTitelsReverseUpperSurename
            // 
            this.colDisplayNameFullTitelsReverseUpperSurename.FieldName = "DisplayNameFullTitelsReverseUpperSurename";
            this.colDisplayNameFullTitelsReverseUpperSurename.Name = "colDisplayNameFullTitelsReverseUpperSurename";
            this.colDisplayNameFullTitelsReverseUpperSurename.Visible = true;
            this.colDisplayNameFullTitelsReverseUpperSurename.VisibleIndex = 10;
            // 
            // colDebitorenNummer1
            // 
            this.colDebitorenNummer1.FieldName = "DebitorenNummer1";
            this.colDebitorenNummer1.Name = "colDebitorenNummer1";
            this.colDebitorenNummer1.Visible = true;
            this.colDebitorenNummer1.VisibleIndex = 11;
            // 
            // colDebitorenNummer2
            // 
            this.colDebitorenNummer2.FieldName = "DebitorenNummer2";
            this.colDebitorenNummer2.Name = "colDebitorenNummer2";
            this.colDebitorenNummer2.Visible = true;
            this.colDebitorenNummer2.VisibleIndex = 12;
            // 
            // colIBAN
            // 
            this.colIBAN.FieldName = "IBAN";
            this.colIBAN.Name = "colIBAN";
            this.colIBAN.Visible = true;
            this.colIBAN.VisibleIndex = 13;
            // 
            // colProjectCount
            // 
            this.colProjectCount.FieldName = "ProjectCount";
            this.colProjectCount.Name = "colProjectCount";
            this.colProjectCount.Visible = true;
            this.colProjectCount.VisibleIndex = 14;
            // 
            // colProjectActiveCount
            // 
            this.colProjectActiveCount.FieldName = "ProjectActiveCount";
            this.colProjectActiveCount.Name = "colProjectActiveCount";
            this.colProjectActiveCount.Visible = true;
            this.colProjectActiveCount.VisibleIndex = 15;
            // 
            // colDisplayNameReverse
            // 
            this.colDisplayNameReverse.FieldName = "DisplayNameReverse";
            this.colDisplayNameReverse.Name = "colDisplayNameReverse";
            this.colDisplayNameReverse.Visible = true;
            this.colDisplayNameReverse.VisibleIndex = 16;
            // 
            // colAktuellesAlter
            // 
            this.colAktuellesAlter.FieldName = "AktuellesAlter";
            this.colAktuellesAlter.Name = "colAktuellesAlter";
            this.colAktuellesAlter.Visible = true;
            this.colAktuellesAlter.VisibleIndex = 17;
            // 
            // colDrTitel
            // 
            this.colDrTitel.FieldName = "DrTitel";
            this.colDrTitel.Name = "colDrTitel";
            this.colDrTitel.Visible = true;
            this.colDrTitel.VisibleIndex = 18;
            // 
            // colTitels
            // 
            this.colTitels.FieldName = "Titels";
            this.colTitels.Name = "colTitels";
            this.colTitels.Visible = true;
            this.colTitels.VisibleIndex = 19;
            // 
            // colTitelsBehindTheName
            // 
            this.colTitelsBehindTheName.FieldName = "TitelsBehindTheName";
            this.colTitelsBehindTheName.Name = "colTitelsBehindTheName";
            this.colTitelsBehindTheName.Visible = true;
            this.colTitelsBehindTheName.VisibleIndex = 20;
            // 
            // colAnrede
            // 
            this.colAnrede.FieldName = "Anrede";
            this.colAnrede.Name = "colAnrede";
            this.colAnrede.Visible = true;
            this.colAnrede.VisibleIndex = 21;
            // 
            // colBirthday
            // 
            this.colBirthday.FieldName = "Birthday";
            this.colBirthday.Name = "colBirthday";
            this.colBirthday.Visible = true;
            this.colBirthday.VisibleIndex = 22;
            // 
            // colBriefAnrede
            // 
            this.colBriefAnrede.FieldName = "BriefAnrede";
            this.colBriefAnrede.Name = "colBriefAnrede";
            this.colBriefAnrede.Visible = true;
            this.colBriefAnrede.VisibleIndex = 23;
            // 
            // colNoRole
            // 
            this.colNoRole.FieldName = "NoRole";
            this.colNoRole.Name = "colNoRole";
            this.colNoRole.Visible = true;
            this.colNoRole.VisibleIndex = 24;
            // 
            // colCourseLeader
            // 
            this.colCourseLeader.FieldName = "CourseLeader";
            this.colCourseLeader.Name = "colCourseLeader";
            this.colCourseLeader.Visible = true;
            this.colCourseLeader.VisibleIndex = 25;
            // 
            // colinternerMitarbeiter
            // 
            this.colinternerMitarbeiter.FieldName = "internerMitarbeiter";
            this.colinternerMitarbeiter.Name = "colinternerMitarbeiter";
            this.colinternerMitarbeiter.Visible = true;
            this.colinternerMitarbeiter.VisibleIndex = 26;
            // 
            // colErsterKontakt
            // 
            this.colErsterKontakt.FieldName = "ErsterKontakt";
            this.colErsterKontakt.Name = "colErsterKontakt";
            this.colErsterKontakt.Visible = true;
            this.colErsterKontakt.VisibleIndex = 27;
            // 
            // colGender
            // 
            this.colGender.FieldName = "Gender";
            this.colGender.Name = "colGender";
            this.colGender.Visible = true;
            this.colGender.VisibleIndex = 28;
            // 
            // colInterested
            // 
            this.colInterested.FieldName = "Interested";
            this.colInterested.Name = "colInterested";
            this.colInterested.Visible = true;
            this.colInterested.VisibleIndex = 29;
            // 
            // colNachname
            // 
            this.colNachname.FieldName = "Nachname";
            this.colNachname.Name = "colNachname";
            this.colNachname.Visible = true;
            this.colNachname.VisibleIndex = 30;
            // 
            // colNotizSonstiges
            // 
            this.colNotizSonstiges.FieldName = "NotizSonstiges";
            this.colNotizSonstiges.Name = "colNotizSonstiges";
            this.colNotizSonstiges.Visible = true;
            this.colNotizSonstiges.VisibleIndex = 31;
            // 
            // colNotizExtension
            // 
            this.colNotizExtension.FieldName = "NotizExtension";
            this.colNotizExtension.Name = "colNotizExtension";
            this.colNotizExtension.Visible = true;
            this.colNotizExtension.VisibleIndex = 32;
            // 
            // colNewsletterEintraege
            // 
            this.colNewsletterEintraege.FieldName = "NewsletterEintraege";
            this.colNewsletterEintraege.Name = "colNewsletterEintraege";
            this.colNewsletterEintraege.Visible = true;
            this.colNewsletterEintraege.VisibleIndex = 33;
            // 
            // colPassbild
            // 
            this.colPassbild.FieldName = "Passbild";
            this.colPassbild.Name = "colPassbild";
            this.colPassbild.Visible = true;
            this.colPassbild.VisibleIndex = 34;
            // 
            // colOrganisationName
            // 
            this.colOrganisationName.FieldName = "OrganisationName";
            this.colOrganisationName.Name = "colOrganisationName";
            this.colOrganisationName.Visible = true;
            this.colOrganisationName.VisibleIndex = 35;
            // 
            // colParticipant
            // 
            this.colParticipant.FieldName = "Participant";
            this.colParticipant.Name = "colParticipant";
            this.colParticipant.Visible = true;
            this.colParticipant.VisibleIndex = 36;
            // 
            // colPayer
            // 
            this.colPayer.FieldName = "Payer";
            this.colPayer.Name = "colPayer";
            this.colPayer.Visible = true;
            this.colPayer.VisibleIndex = 37;
            // 
            // colReference
            // 
            this.colReference.FieldName = "Reference";
            this.colReference.Name = "colReference";
            this.colReference.Visible = true;
            this.colReference.VisibleIndex = 38;
            // 
            // colRelationToParent
            // 
            this.colRelationToParent.FieldName = "RelationToParent";
            this.colRelationToParent.Name = "colRelationToParent";
            this.colRelationToParent.Visible = true;
            this.colRelationToParent.VisibleIndex = 39;
            // 
            // colGroupIndex
            // 
            this.colGroupIndex.FieldName = "GroupIndex";
            this.colGroupIndex.Name = "colGroupIndex";
            this.colGroupIndex.Visible = true;
            this.colGroupIndex.VisibleIndex = 40;
            // 
            // colTNID
            // 
            this.colTNID.FieldName = "TNID";
            this.colTNID.Name = "colTNID";
            this.colTNID.Visible = true;
            this.colTNID.VisibleIndex = 41;
            // 
            // colVorname
            // 
            this.colVorname.FieldName = "Vorname";
            this.colVorname.Name = "colVorname";
            this.colVorname.Visible = true;
            this.colVorname.VisibleIndex = 42;
            // 
            // colZusatzID
            // 
            this.colZusatzID.FieldName = "ZusatzID";
            this.colZusatzID.Name = "colZusatzID";
            this.colZusatzID.Visible = true;
            this.colZusatzID.VisibleIndex = 43;
            // 
            // colMultiplikator
            // 
            this.colMultiplikator.FieldName = "Multiplikator";
            this.colMultiplikator.Name = "colMultiplikator";
            this.colMultiplikator.Visible = true;
            this.colMultiplikator.VisibleIndex = 44;
            // 
            // colMultiplikatorBeschreibung
            // 
            this.colMultiplikatorBeschreibung.FieldName = "MultiplikatorBeschreibung";
            this.colMultiplikatorBeschreibung.Name = "colMultiplikatorBeschreibung";
            this.colMultiplikatorBeschreibung.Visible = true;
            this.colMultiplikatorBeschreibung.VisibleIndex = 45;
            // 
            // colQualifikationen
            // 
            this.colQualifikationen.FieldName = "Qualifikationen";
            this.colQualifikationen.Name = "colQualifikationen";
            this.colQualifikationen.Visible = true;
            this.colQualifikationen.VisibleIndex = 46;
            // 
            // colQualifikationenZusatz
            // 
            this.colQualifikationenZusatz.FieldName = "QualifikationenZusatz";
            this.colQualifikationenZusatz.Name = "colQualifikationenZusatz";
            this.colQualifikationenZusatz.Visible = true;
            this.colQualifikationenZusatz.VisibleIndex = 47;
            // 
            // colcreateDate
            // 
            this.colcreateDate.FieldName = "createDate";
            this.colcreateDate.Name = "colcreateDate";
            this.colcreateDate.Visible = true;
            this.colcreateDate.VisibleIndex = 48;
            // 
            // colCreator
            // 
            this.colCreator.FieldName = "Creator";
            this.colCreator.Name = "colCreator";
            this.colCreator.Visible = true;
            this.colCreator.VisibleIndex = 49;
            // 
            // colAssistent
            // 
            this.colAssistent.FieldName = "Assistent";
            this.colAssistent.Name = "colAssistent";
            this.colAssistent.Visible = true;
            this.colAssistent.VisibleIndex = 50;
            // 
            // colbirthdayThisYear
            // 
            this.colbirthdayThisYear.FieldName = "birthdayThisYear";
            this.colbirthdayThisYear.Name = "colbirthdayThisYear";
            this.colbirthdayThisYear.Visible = true;
            this.colbirthdayThisYear.VisibleIndex = 51;
            // 
            // colrepGuid
            // 
            this.colrepGuid.FieldName = "repGuid";
            this.colrepGuid.Name = "colrepGuid";
            this.colrepGuid.Visible = true;
            this.colrepGuid.VisibleIndex = 52;
            // 
            // colisVeranstalter
            // 
            this.colisVeranstalter.FieldName = "isVeranstalter";
            this.colisVeranstalter.Name = "colisVeranstalter";
            this.colisVeranstalter.Visible = true;
            this.colisVeranstalter.VisibleIndex = 53;
            // 
            // colZusatzIDUebersetzung
            // 
            this.colZusatzIDUebersetzung.FieldName = "ZusatzIDUebersetzung";
            this.colZusatzIDUebersetzung.Name = "colZusatzIDUebersetzung";
            this.colZusatzIDUebersetzung.Visible = true;
            this.colZusatzIDUebersetzung.VisibleIndex = 54;
            // 
            // colCustomerNumber
            // 
            this.colCustomerNumber.FieldName = "CustomerNumber";
            this.colCustomerNumber.Name = "colCustomerNumber";
            this.colCustomerNumber.Visible = true;
            this.colCustomerNumber.VisibleIndex = 55;
            // 
            // colisFirmenEintrag
            // 
            this.colisFirmenEintrag.FieldName = "isFirmenEintrag";
            this.colisFirmenEintrag.Name = "colisFirmenEintrag";
            this.colisFirmenEintrag.Visible = true;
            this.colisFirmenEintrag.VisibleIndex = 56;
            // 
            // colFirmenzusatzText
            // 
            this.colFirmenzusatzText.FieldName = "FirmenzusatzText";
            this.colFirmenzusatzText.Name = "colFirmenzusatzText";
            this.colFirmenzusatzText.Visible = true;
            this.colFirmenzusatzText.VisibleIndex = 57;
            // 
            // colimWebAktiv
            // 
            this.colimWebAktiv.FieldName = "imWebAktiv";
            this.colimWebAktiv.Name = "colimWebAktiv";
            this.colimWebAktiv.Visible = true;
            this.colimWebAktiv.VisibleIndex = 58;
            // 
            // gridColumn1
            // 
            this.gridColumn1.FieldName = "AnsprechpartnerFirma!";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 59;
            // 
            // gridColumn2
            // 
            this.gridColumn2.FieldName = "AnsprechpartnerFirma!Key";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 60;
            // 
            // colisKrankenkasse
            // 
            this.colisKrankenkasse.FieldName = "isKrankenkasse";
            this.colisKrankenkasse.Name = "colisKrankenkasse";
            this.colisKrankenkasse.Visible = true;
            this.colisKrankenkasse.VisibleIndex = 61;
            // 
            // gridColumn3
            // 
            this.gridColumn3.FieldName = "KrankenkassenAdresse!";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 62;
            // 
            // gridColumn4
            // 
            this.gridColumn4.FieldName = "KrankenkassenAdresse!Key";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 63;
            // 
            // colVersichertennummer
            // 
            this.colVersichertennummer.FieldName = "Versichertennummer";
            this.colVersichertennummer.Name = "colVersichertennummer";
            this.colVersichertennummer.Visible = true;
            this.colVersichertennummer.VisibleIndex = 64;
            // 
            // colStatusVersicherung
            // 
            this.colStatusVersicherung.FieldName = "StatusVersicherung";
            this.colStatusVersicherung.Name = "colStatusVersicherung";
            this.colStatusVersicherung.Visible = true;
            this.colStatusVersicherung.VisibleIndex = 65;
            // 
            // colVersicherungGueltigBis
            // 
            this.colVersicherungGueltigBis.FieldName = "VersicherungGueltigBis";
            this.colVersicherungGueltigBis.Name = "colVersicherungGueltigBis";
            this.colVersicherungGueltigBis.Visible = true;
            this.colVersicherungGueltigBis.VisibleIndex = 66;
            // 
            // colPrivacyConfirmationText
            // 
            this.colPrivacyConfirmationText.FieldName = "PrivacyConfirmationText";
            this.colPrivacyConfirmationText.Name = "colPrivacyConfirmationText";
            this.colPrivacyConfirmationText.Visible = true;
            this.colPrivacyConfirmationText.VisibleIndex = 67;
            // 
            // colPrivacyConfirmation
            // 
            this.colPrivacyConfirmation.FieldName = "PrivacyConfirmation";
            this.colPrivacyConfirmation.Name = "colPrivacyConfirmation";
            this.colPrivacyConfirmation.Visible = true;
            this.colPrivacyConfirmation.VisibleIndex = 68;
            // 
            // colUserName
            // 
            this.colUserName.FieldName = "UserName";
            this.colUserName.Name = "colUserName";
            this.colUserName.Visible = true;
            this.colUserName.VisibleIndex = 69;
            // 
            // colSNUsername
            // 
            this.colSNUsername.FieldName = "SNUsername";
            this.colSNUsername.Name = "colSNUsername";
            this.colSNUsername.Visible = true;
            this.colSNUsername.VisibleIndex = 70;
            // 
            // colAuthMethod
            // 
            this.colAuthMethod.FieldName = "AuthMethod";
            this.colAuthMethod.Name = "colAuthMethod";
            this.colAuthMethod.Visible = true;
            this.colAuthMethod.VisibleIndex = 71;
            // 
            // colPwd
            // 
            this.colPwd.FieldName = "Pwd";
            this.colPwd.Name = "colPwd";
            this.colPwd.Visible = true;
            this.colPwd.VisibleIndex = 72;
            // 
            // colisVisibleOnWebSelection
            // 
            this.colisVisibleOnWebSelection.FieldName = "isVisibleOnWebSelection";
            this.colisVisibleOnWebSelection.Name = "colisVisibleOnWebSelection";
            this.colisVisibleOnWebSelection.Visible = true;
            this.colisVisibleOnWebSelection.VisibleIndex = 73;
            // 
            // colCourseUnitCounterXML
            // 
            this.colCourseUnitCounterXML.FieldName = "CourseUnitCounterXML";
            this.colCourseUnitCounterXML.Name = "colCourseUnitCounterXML";
            this.colCourseUnitCounterXML.Visible = true;
            this.colCourseUnitCounterXML.VisibleIndex = 74;
            // 
            // colgetCity
            // 
            this.colgetCity.FieldName = "getCity";
            this.colgetCity.Name = "colgetCity";
            this.colgetCity.Visible = true;
            this.colgetCity.VisibleIndex = 75;
            // 
            // colgetCountryCode
            // 
            this.colgetCountryCode.FieldName = "getCountryCode";
            this.colgetCountryCode.Name = "colgetCountryCode";
            this.colgetCountryCode.Visible = true;
            this.colgetCountryCode.VisibleIndex = 76;
            // 
            // colgetPLZ
            // 
            this.colgetPLZ.FieldName = "getPLZ";
            this.colgetPLZ.Name = "colgetPLZ";
            this.colgetPLZ.Visible = true;
            this.colgetPLZ.VisibleIndex = 77;
            // 
            // colgetStreet
            // 
            this.colgetStreet.FieldName = "getStreet";
            this.colgetStreet.Name = "colgetStreet";
            this.colgetStreet.Visible = true;
            this.colgetStreet.VisibleIndex = 78;
            // 
            // colgetStreetName
            // 
            this.colgetStreetName.FieldName = "getStreetName";
            this.colgetStreetName.Name = "colgetStreetName";
            this.colgetStreetName.Visible = true;
            this.colgetStreetName.VisibleIndex = 79;
            // 
            // colgetHausnummer
            // 
            this.colgetHausnummer.FieldName = "getHausnummer";
            this.colgetHausnummer.Name = "colgetHausnummer";
            this.colgetHausnummer.Visible = true;
            this.colgetHausnummer.VisibleIndex = 80;
            // 
            // colgetHausnumber
            // 
            this.colgetHausnumber.FieldName = "getHausnumber";
            this.colgetHausnumber.Name = "colgetHausnumber";
            this.colgetHausnumber.Visible = true;
            this.colgetHausnumber.VisibleIndex = 81;
            // 
            // colgetLatitude
            // 
            this.colgetLatitude.FieldName = "getLatitude";
            this.colgetLatitude.Name = "colgetLatitude";
            this.colgetLatitude.Visible = true;
            this.colgetLatitude.VisibleIndex = 82;
            // 
            // colgetLongitude
            // 
            this.colgetLongitude.FieldName = "getLongitude";
            this.colgetLongitude.Name = "colgetLongitude";
            this.colgetLongitude.Visible = true;
            this.colgetLongitude.VisibleIndex = 83;
            // 
            // colgetEMail
            // 
            this.colgetEMail.FieldName = "getEMail";
            this.colgetEMail.Name = "colgetEMail";
            this.colgetEMail.Visible = true;
            this.colgetEMail.VisibleIndex = 84;
            // 
            // colgetPhone
            // 
            this.colgetPhone.FieldName = "getPhone";
            this.colgetPhone.Name = "colgetPhone";
            this.colgetPhone.Visible = true;
            this.colgetPhone.VisibleIndex = 85;
            // 
            // colgetPhoneBusiness
            // 
            this.colgetPhoneBusiness.FieldName = "getPhoneBusiness";
            this.colgetPhoneBusiness.Name = "colgetPhoneBusiness";
            this.colgetPhoneBusiness.Visible = true;
            this.colgetPhoneBusiness.VisibleIndex = 86;
            // 
            // colgetMobil
            // 
            this.colgetMobil.FieldName = "getMobil";
            this.colgetMobil.Name = "colgetMobil";
            this.colgetMobil.Visible = true;
            this.colgetMobil.VisibleIndex = 87;
            // 
            // colCustomersChoosenPaymentMethod
            // 
            this.colCustomersChoosenPaymentMethod.FieldName = "CustomersChoosenPaymentMethod";
            this.colCustomersChoosenPaymentMethod.Name = "colCustomersChoosenPaymentMethod";
            this.colCustomersChoosenPaymentMethod.Visible = true;
            this.colCustomersChoosenPaymentMethod.VisibleIndex = 88;
            // 
            // colbirthName
            // 
            this.colbirthName.FieldName = "birthName";
            this.colbirthName.Name = "colbirthName";
            this.colbirthName.Visible = true;
            this.colbirthName.VisibleIndex = 89;
            // 
            // coltempguidpwd
            // 
            this.coltempguidpwd.FieldName = "tempguidpwd";
            this.coltempguidpwd.Name = "coltempguidpwd";
            this.coltempguidpwd.Visible = true;
            this.coltempguidpwd.VisibleIndex = 90;
            // 
            // colgetLanguages
            // 
            this.colgetLanguages.FieldName = "getLanguages";
            this.colgetLanguages.Name = "colgetLanguages";
            this.colgetLanguages.Visible = true;
            this.colgetLanguages.VisibleIndex = 91;
            // 
            // colCustomerLanguage
            // 
            this.colCustomerLanguage.FieldName = "CustomerLanguage";
            this.colCustomerLanguage.Name = "colCustomerLanguage";
            this.colCustomerLanguage.Visible = true;
            this.colCustomerLanguage.VisibleIndex = 92;
            // 
            // colAbteilung
            // 
            this.colAbteilung.FieldName = "Abteilung";
            this.colAbteilung.Name = "colAbteilung";
            this.colAbteilung.Visible = true;
            this.colAbteilung.VisibleIndex = 93;
            // 
            // gridColumn5
            // 
            this.gridColumn5.FieldName = "ParentInOrganisation!";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 94;
            // 
            // gridColumn6
            // 
            this.gridColumn6.FieldName = "ParentInOrganisation!Key";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 95;
            // 
            // colAdditionalCustomID
            // 
            this.colAdditionalCustomID.FieldName = "AdditionalCustomID";
            this.colAdditionalCustomID.Name = "colAdditionalCustomID";
            this.colAdditionalCustomID.Visible = true;
            this.colAdditionalCustomID.VisibleIndex = 96;
            // 
            // colIsMystified
            // 
            this.colIsMystified.FieldName = "IsMystified";
            this.colIsMystified.Name = "colIsMystified";
            this.colIsMystified.Visible = true;
            this.colIsMystified.VisibleIndex = 97;
            // 
            // colVideoLink
            // 
            this.colVideoLink.FieldName = "VideoLink";
            this.colVideoLink.Name = "colVideoLink";
            this.colVideoLink.Visible = true;
            this.colVideoLink.VisibleIndex = 98;
            // 
            // colUseVideoLink
            // 
            this.colUseVideoLink.FieldName = "UseVideoLink";
            this.colUseVideoLink.Name = "colUseVideoLink";
            this.colUseVideoLink.Visible = true;
            this.colUseVideoLink.VisibleIndex = 99;
            // 
            // colOnlineRightsManagement
            // 
            this.colOnlineRightsManagement.FieldName = "OnlineRightsManagement";
            this.colOnlineRightsManagement.Name = "colOnlineRightsManagement";
            this.colOnlineRightsManagement.Visible = true;
            this.colOnlineRightsManagement.VisibleIndex = 100;
            // 
            // colPersonsAvailabilityPlan
            // 
            this.colPersonsAvailabilityPlan.FieldName = "PersonsAvailabilityPlan";
            this.colPersonsAvailabilityPlan.Name = "colPersonsAvailabilityPlan";
            this.colPersonsAvailabilityPlan.Visible = true;
            this.colPersonsAvailabilityPlan.VisibleIndex = 101;
            // 
            // colGroupIndexRepGuid
            // 
            this.colGroupIndexRepGuid.FieldName = "GroupIndexRepGuid";
            this.colGroupIndexRepGuid.Name = "colGroupIndexRepGuid";
            this.colGroupIndexRepGuid.Visible = true;
            this.colGroupIndexRepGuid.VisibleIndex = 102;
            // 
            // colReferenceRepGuid
            // 
            this.colReferenceRepGuid.FieldName = "ReferenceRepGuid";
            this.colReferenceRepGuid.Name = "colReferenceRepGuid";
            this.colReferenceRepGuid.Visible = true;
            this.colReferenceRepGuid.VisibleIndex = 103;
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.gridControl2);
            this.layoutControl1.Controls.Add(this.gridControl1);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.Root;
            this.layoutControl1.Size = new System.Drawing.Size(800, 450);
            this.layoutControl1.TabIndex = 1;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tabbedControlGroup1});
            this.Root.Name = "Root";
            this.Root.Size = new System.Drawing.Size(800, 450);
            this.Root.TextVisible = false;
            // 
            // tabbedControlGroup1
            // 
            this.tabbedControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.tabbedControlGroup1.Name = "tabbedControlGroup1";
            this.tabbedControlGroup1.SelectedTabPage = this.layoutControlGroup1;
            this.tabbedControlGroup1.Size = new System.Drawing.Size(780, 430);
            this.tabbedControlGroup1.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup1,
            this.layoutControlGroup2});
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(756, 384);
            this.layoutControlGroup1.Text = "CRM";
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.gridControl1;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(756, 384);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(756, 384);
            this.layoutControlGroup2.Text = "Projects";
            // 
            // gridControl2
            // 
            this.gridControl2.DataSource = this.xpCollection2;
            this.gridControl2.Location = new System.Drawing.Point(24, 46);
            this.gridControl2.MainView = this.gridView2;
            this.gridControl2.Name = "gridControl2";
            this.gridControl2.Size = new System.Drawing.Size(752, 380);
            this.gridControl2.TabIndex = 4;
            this.gridControl2.UseEmbeddedNavigator = true;
            this.gridControl2.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2});
            // 
            // gridView2
            // 
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colProjectID,
            this.colShortCode,
            this.colHeadline,
            this.colDescription,
            this.colCreationDate,
            this.colCreator1,
            this.colOptionalStartDate,
            this.colOptionalEndDate,
            this.colgetCustomFields,
            this.colFirstCustomerAttached,
            this.colFirstCustomerAttachedRepGuid,
            this.colCountProjectTemplateItems,
            this.colClosedProject});
            this.gridView2.GridControl = this.gridControl2;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridView2.OptionsSelection.MultiSelect = true;
            this.gridView2.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.gridControl2;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(756, 384);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // xpCollection2
            // 
            this.xpCollection2.DeleteObjectOnRemove = true;
            this.xpCollection2.ObjectType = typeof(K3Daten.Projects);
            // 
            // colProjectID
            // 
            this.colProjectID.FieldName = "ProjectID";
            this.colProjectID.Name = "colProjectID";
            this.colProjectID.Visible = true;
            this.colProjectID.VisibleIndex = 1;
            // 
            // colShortCode
            // 
            this.colShortCode.FieldName = "ShortCode";
            this.colShortCode.Name = "colShortCode";
            this.colShortCode.Visible = true;
            this.colShortCode.VisibleIndex = 2;
            // 
            // colHeadline
            // 
            this.colHeadline.FieldName = "Headline";
            this.colHeadline.Name = "colHeadline";
            this.colHeadline.Visible = true;
            this.colHeadline.VisibleIndex = 3;
            // 
            // colDescription
            // 
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.Visible = true;
            this.colDescription.VisibleIndex = 4;
            // 
            // colCreationDate
            // 
            this.colCreationDate.FieldName = "CreationDate";
            this.colCreationDate.Name = "colCreationDate";
            this.colCreationDate.Visible = true;
            this.colCreationDate.VisibleIndex = 5;
            // 
            // colCreator1
            // 
            this.colCreator1.FieldName = "Creator";
            this.colCreator1.Name = "colCreator1";
            this.colCreator1.Visible = true;
            this.colCreator1.VisibleIndex = 6;
            // 
            // colOptionalStartDate
            // 
            this.colOptionalStartDate.FieldName = "OptionalStartDate";
            this.colOptionalStartDate.Name = "colOptionalStartDate";
            this.colOptionalStartDate.Visible = true;
            this.colOptionalStartDate.VisibleIndex = 7;
            // 
            // colOptionalEndDate
            // 
            this.colOptionalEndDate.FieldName = "OptionalEndDate";
            this.colOptionalEndDate.Name = "colOptionalEndDate";
            this.colOptionalEndDate.Visible = true;
            this.colOptionalEndDate.VisibleIndex = 8;
            // 
            // colgetCustomFields
            // 
            this.colgetCustomFields.FieldName = "getCustomFields";
            this.colgetCustomFields.Name = "colgetCustomFields";
            this.colgetCustomFields.Visible = true;
            this.colgetCustomFields.VisibleIndex = 9;
            // 
            // colFirstCustomerAttached
            // 
            this.colFirstCustomerAttached.FieldName = "FirstCustomerAttached";
            this.colFirstCustomerAttached.Name = "colFirstCustomerAttached";
            this.colFirstCustomerAttached.Visible = true;
            this.colFirstCustomerAttached.VisibleIndex = 10;
            // 
            // colFirstCustomerAttachedRepGuid
            // 
            this.colFirstCustomerAttachedRepGuid.FieldName = "FirstCustomerAttachedRepGuid";
            this.colFirstCustomerAttachedRepGuid.Name = "colFirstCustomerAttachedRepGuid";
            this.colFirstCustomerAttachedRepGuid.Visible = true;
            this.colFirstCustomerAttachedRepGuid.VisibleIndex = 11;
            // 
            // colCountProjectTemplateItems
            // 
            this.colCountProjectTemplateItems.FieldName = "CountProjectTemplateItems";
            this.colCountProjectTemplateItems.Name = "colCountProjectTemplateItems";
            this.colCountProjectTemplateItems.Visible = true;
            this.colCountProjectTemplateItems.VisibleIndex = 12;
            // 
            // colClosedProject
            // 
            this.colClosedProject.FieldName = "ClosedProject";
            this.colClosedProject.Name = "colClosedProject";
            this.colClosedProject.Visible = true;
            this.colClosedProject.VisibleIndex = 13;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.layoutControl1);
            this.Name = "Form1";
            this.Text = "Form1";
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xpCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xpCollection2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.Xpo.XPCollection xpCollection1;
        private DevExpress.XtraGrid.Columns.GridColumn collanguages;
        private DevExpress.XtraGrid.Columns.GridColumn colurl;
        private DevExpress.XtraGrid.Columns.GridColumn colurlHref;
        private DevExpress.XtraGrid.Columns.GridColumn colInsuranceName;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayName;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayNameNachnameFullTitels;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayNameFullTitels;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayNameFullTitelsUpperFirstName;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayNameFullTitelsReverse;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayNameFullTitelsReverseUpperSurename;
        private DevExpress.XtraGrid.Columns.GridColumn colDebitorenNummer1;
        private DevExpress.XtraGrid.Columns.GridColumn colDebitorenNummer2;
        private DevExpress.XtraGrid.Columns.GridColumn colIBAN;
        private DevExpress.XtraGrid.Columns.GridColumn colProjectCount;
        private DevExpress.XtraGrid.Columns.GridColumn colProjectActiveCount;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayNameReverse;
        private DevExpress.XtraGrid.Columns.GridColumn colAktuellesAlter;
        private DevExpress.XtraGrid.Columns.GridColumn colDrTitel;
        private DevExpress.XtraGrid.Columns.GridColumn colTitels;
        private DevExpress.XtraGrid.Columns.GridColumn colTitelsBehindTheName;
        private DevExpress.XtraGrid.Columns.GridColumn colAnrede;
        private DevExpress.XtraGrid.Columns.GridColumn colBirthday;
        private DevExpress.XtraGrid.Columns.GridColumn colBriefAnrede;
        private DevExpress.XtraGrid.Columns.GridColumn colNoRole;
        private DevExpress.XtraGrid.Columns.GridColumn colCourseLeader;
        private DevExpress.XtraGrid.Columns.GridColumn colinternerMitarbeiter;
        private DevExpress.XtraGrid.Columns.GridColumn colErsterKontakt;
        private DevExpress.XtraGrid.Columns.GridColumn colGender;
        private DevExpress.XtraGrid.Columns.GridColumn colInterested;
        private DevExpress.XtraGrid.Columns.GridColumn colNachname;
        private DevExpress.XtraGrid.Columns.GridColumn colNotizSonstiges;
        private DevExpress.XtraGrid.Columns.GridColumn colNotizExtension;
        private DevExpress.XtraGrid.Columns.GridColumn colNewsletterEintraege;
        private DevExpress.XtraGrid.Columns.GridColumn colPassbild;
        private DevExpress.XtraGrid.Columns.GridColumn colOrganisationName;
        private DevExpress.XtraGrid.Columns.GridColumn colParticipant;
        private DevExpress.XtraGrid.Columns.GridColumn colPayer;
        private DevExpress.XtraGrid.Columns.GridColumn colReference;
        private DevExpress.XtraGrid.Columns.GridColumn colRelationToParent;
        private DevExpress.XtraGrid.Columns.GridColumn colGroupIndex;
        private DevExpress.XtraGrid.Columns.GridColumn colTNID;
        private DevExpress.XtraGrid.Columns.GridColumn colVorname;
        private DevExpress.XtraGrid.Columns.GridColumn colZusatzID;
        private DevExpress.XtraGrid.Columns.GridColumn colMultiplikator;
        private DevExpress.XtraGrid.Columns.GridColumn colMultiplikatorBeschreibung;
        private DevExpress.XtraGrid.Columns.GridColumn colQualifikationen;
        private DevExpress.XtraGrid.Columns.GridColumn colQualifikationenZusatz;
        private DevExpress.XtraGrid.Columns.GridColumn colcreateDate;
        private DevExpress.XtraGrid.Columns.GridColumn colCreator;
        private DevExpress.XtraGrid.Columns.GridColumn colAssistent;
        private DevExpress.XtraGrid.Columns.GridColumn colbirthdayThisYear;
        private DevExpress.XtraGrid.Columns.GridColumn colrepGuid;
        private DevExpress.XtraGrid.Columns.GridColumn colisVeranstalter;
        private DevExpress.XtraGrid.Columns.GridColumn colZusatzIDUebersetzung;
        private DevExpress.XtraGrid.Columns.GridColumn colCustomerNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colisFirmenEintrag;
        private DevExpress.XtraGrid.Columns.GridColumn colFirmenzusatzText;
        private DevExpress.XtraGrid.Columns.GridColumn colimWebAktiv;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn colisKrankenkasse;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn colVersichertennummer;
        private DevExpress.XtraGrid.Columns.GridColumn colStatusVersicherung;
        private DevExpress.XtraGrid.Columns.GridColumn colVersicherungGueltigBis;
        private DevExpress.XtraGrid.Columns.GridColumn colPrivacyConfirmationText;
        private DevExpress.XtraGrid.Columns.GridColumn colPrivacyConfirmation;
        private DevExpress.XtraGrid.Columns.GridColumn colUserName;
        private DevExpress.XtraGrid.Columns.GridColumn colSNUsername;
        private DevExpress.XtraGrid.Columns.GridColumn colAuthMethod;
        private DevExpress.XtraGrid.Columns.GridColumn colPwd;
        private DevExpress.XtraGrid.Columns.GridColumn colisVisibleOnWebSelection;
        private DevExpress.XtraGrid.Columns.GridColumn colCourseUnitCounterXML;
        private DevExpress.XtraGrid.Columns.GridColumn colgetCity;
        private DevExpress.XtraGrid.Columns.GridColumn colgetCountryCode;
        private DevExpress.XtraGrid.Columns.GridColumn colgetPLZ;
        private DevExpress.XtraGrid.Columns.GridColumn colgetStreet;
        private DevExpress.XtraGrid.Columns.GridColumn colgetStreetName;
        private DevExpress.XtraGrid.Columns.GridColumn colgetHausnummer;
        private DevExpress.XtraGrid.Columns.GridColumn colgetHausnumber;
        private DevExpress.XtraGrid.Columns.GridColumn colgetLatitude;
        private DevExpress.XtraGrid.Columns.GridColumn colgetLongitude;
        private DevExpress.XtraGrid.Columns.GridColumn colgetEMail;
        private DevExpress.XtraGrid.Columns.GridColumn colgetPhone;
        private DevExpress.XtraGrid.Columns.GridColumn colgetPhoneBusiness;
        private DevExpress.XtraGrid.Columns.GridColumn colgetMobil;
        private DevExpress.XtraGrid.Columns.GridColumn colCustomersChoosenPaymentMethod;
        private DevExpress.XtraGrid.Columns.GridColumn colbirthName;
        private DevExpress.XtraGrid.Columns.GridColumn coltempguidpwd;
        private DevExpress.XtraGrid.Columns.GridColumn colgetLanguages;
        private DevExpress.XtraGrid.Columns.GridColumn colCustomerLanguage;
        private DevExpress.XtraGrid.Columns.GridColumn colAbteilung;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraGrid.Columns.GridColumn colAdditionalCustomID;
        private DevExpress.XtraGrid.Columns.GridColumn colIsMystified;
        private DevExpress.XtraGrid.Columns.GridColumn colVideoLink;
        private DevExpress.XtraGrid.Columns.GridColumn colUseVideoLink;
        private DevExpress.XtraGrid.Columns.GridColumn colOnlineRightsManagement;
        private DevExpress.XtraGrid.Columns.GridColumn colPersonsAvailabilityPlan;
        private DevExpress.XtraGrid.Columns.GridColumn colGroupIndexRepGuid;
        private DevExpress.XtraGrid.Columns.GridColumn colReferenceRepGuid;
        private DevExpress.XtraGrid.GridControl gridControl2;
        private DevExpress.Xpo.XPCollection xpCollection2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.Columns.GridColumn colProjectID;
        private DevExpress.XtraGrid.Columns.GridColumn colShortCode;
        private DevExpress.XtraGrid.Columns.GridColumn colHeadline;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colCreationDate;
        private DevExpress.XtraGrid.Columns.GridColumn colCreator1;
        private DevExpress.XtraGrid.Columns.GridColumn colOptionalStartDate;
        private DevExpress.XtraGrid.Columns.GridColumn colOptionalEndDate;
        private DevExpress.XtraGrid.Columns.GridColumn colgetCustomFields;
        private DevExpress.XtraGrid.Columns.GridColumn colFirstCustomerAttached;
        private DevExpress.XtraGrid.Columns.GridColumn colFirstCustomerAttachedRepGuid;
        private DevExpress.XtraGrid.Columns.GridColumn colCountProjectTemplateItems;
        private DevExpress.XtraGrid.Columns.GridColumn colClosedProject;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
    }
}
