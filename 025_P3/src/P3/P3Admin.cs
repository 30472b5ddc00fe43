/*
 * Serves as an admin hub: a left-hand accordion menu whose item clicks each open an admin module
 * as a new tab in the tabbed document view. Most handlers first read one permission field from the
 * current user's rights singleton and stop with a no-access message if it equals ZugriffAus. The
 * worktimes handler has no such check. After the check, each handler shows the shared wait form if
 * none is visible, builds a fresh module instance, sets its tab caption, adds and activates it,
 * then closes the wait form. A new tab is created on every click, even if the same module is
 * already open.
 */
#region

using System;
using DevExpress.XtraEditors;
using MITETOR.classes;
using MITETOR.Word;
using K3Daten;
using K3Daten.Data;
using static KursOrganizer.UserProperties;
using k3Projects;
#endregion
namespace P3
{
     public partial class P3Admin : DevExpress.XtraEditors.XtraUserControl
    {
 

        #region Constructor
        public P3Admin()
        {
            // The localization pass runs after InitializeComponent, so the designer-built
            // accordion elements and views already exist when it is applied to this control.
            InitializeComponent();
           K3Daten.LocalizeExtension.LocalizeNow(this);
          
        }
        #endregion


        /// <summary>
        /// These are the tab captions set on each new module. TLS_Editorladen and TLS_Datenladen
        /// are used instead as wait-form descriptions. A caption can differ from its menu text: the
        /// tariff element reads "Tarif | Vertragskonfiguration" but its tab gets
        /// TLS_Tarifdefinitionen.
        /// </summary>
        private static string TLS_Arbeitszeitenmanager = "Arbeitszeiten Manager";
        private static string TLS_Tarifdefinitionen = "Tarif | Contract Definitionen";
        private static string TLS_Produktdefinitionen = "Produktdefinitionen";
        private static string TLS_Programmeinstellungen = "Programmeinstellungen";
        private static string TLS_Finanzen = "Finanzen";
        private static string TLS_Contracting = "Contracting";
        private static string TLS_Benutzerverwaltung = "Benutzerverwaltung";
        private static string TLS_Vorlageneditor = "Vorlagen Editor";
        private static string TLS_Dateimanager = "Datei Manager";
        private static string TLS_Grundlagentexte = "Grundlagentexte";
        private static string TLS_Editorladen = "Editor laden";
        private static string TLS_Datenladen = "Daten laden";

        private void accordionControlElementTarifConfig_Click(object sender, EventArgs e)
        {
            // The Mitgliedschaft right gates this handler and the product configuration handler.
            // On denial it returns before any wait form is opened, so nothing has to be closed.
            if (Benutzerrechte.Instance().UserPropertiesFile.Mitgliedschaft == Rechte.ZugriffAus)
            {
                XtraMessageBox.Show(this, TranslationStrings.TLS_KeineZugriffsrechteaufModul);
                return;
            }
            // The visibility guard means a wait form is opened only when none is showing. The
            // close call below runs either way.
            if (!splashScreenManager1.IsSplashFormVisible)
                splashScreenManager1.ShowWaitForm();

            MITETOR.frmMitgliedschaft f = new MITETOR.frmMitgliedschaft();
            f.Text = TLS_Tarifdefinitionen;
            tabbedView1.AddDocument(f);
            tabbedView1.ActivateDocument(f);
            splashScreenManager1.CloseWaitForm();
           
        }

        private void accordionControlElementProductConfig_Click(object sender, EventArgs e)
        {
            if (Benutzerrechte.Instance().UserPropertiesFile.Mitgliedschaft == Rechte.ZugriffAus)
            {
                XtraMessageBox.Show(this, TranslationStrings.TLS_KeineZugriffsrechteaufModul);
                return;
            }
            if (!splashScreenManager1.IsSplashFormVisible)
                splashScreenManager1.ShowWaitForm();

            MITETOR.ProductsAndServicesDefinition f = new MITETOR.ProductsAndServicesDefinition();
            f.Text = TLS_Produktdefinitionen;
            tabbedView1.AddDocument(f);
            tabbedView1.ActivateDocument(f);
            splashScreenManager1.CloseWaitForm();

        }

        private void accordionControlElementFinancials_Click(object sender, EventArgs e)
        {
            // The finance module is gated by BWLOffenePosten rather than by an admin right.
            if (Benutzerrechte.Instance().UserPropertiesFile.BWLOffenePosten == Rechte.ZugriffAus)
            {
                XtraMessageBox.Show(this, TranslationStrings.TLS_KeineZugriffsrechteaufModul);
                return;
            }
            if (!splashScreenManager1.IsSplashFormVisible)
                splashScreenManager1.ShowWaitForm();

            // Both steps change process-wide singleton state before the module is constructed and
            // loadForm is called. Anything those read from these singletons therefore sees an
            // emptied ID list and the PerSignalOpening caller value.
            CashLoaders.Instance().listOffenePostenIDs.Clear();
            globaleWerte.Instance().CallerCashTermine = globaleWerte.cashTermineCaller.PerSignalOpening;


          
            MITETOR.Modules.ctlOffenePostenBuchen f = new MITETOR.Modules.ctlOffenePostenBuchen();
            // loadForm runs before the caption is set and the tab is added. The same order is used
            // for the settings, user and file manager modules; the other modules are added without
            // that call.
            f.loadForm();
            f.Text = TLS_Finanzen;
            tabbedView1.AddDocument(f);
            tabbedView1.ActivateDocument(f);
            splashScreenManager1.CloseWaitForm();

        }

        private void accordionControlElementContracts_Click(object sender, EventArgs e)
        {
          
            // The contract module is gated by BWLVertragsverlaengerung.
            if (Benutzerrechte.Instance().UserPropertiesFile.BWLVertragsverlaengerung == Rechte.ZugriffAus)
            {
                XtraMessageBox.Show(this, TranslationStrings.TLS_KeineZugriffsrechteaufModul);
                return;
            }

            if (!splashScreenManager1.IsSplashFormVisible)
                splashScreenManager1.ShowWaitForm();
            MITETOR.frmVertagsNavigation f = new MITETOR.frmVertagsNavigation();
            f.Text = TLS_Contracting;
            tabbedView1.AddDocument(f);
            tabbedView1.ActivateDocument(f);
            splashScreenManager1.CloseWaitForm();

        }


        private void accordionControlElementProgramSettings_Click(object sender, EventArgs e)
        {
            // Program settings require the AdminEinstellungen right.
            if (Benutzerrechte.Instance().UserPropertiesFile.AdminEinstellungen == Rechte.ZugriffAus)
            {
                XtraMessageBox.Show(this, TranslationStrings.TLS_KeineZugriffsrechteaufModul);
                return;
            }
            if (!splashScreenManager1.IsSplashFormVisible)
                splashScreenManager1.ShowWaitForm();


            MITETOR.propertyKO f = new MITETOR.propertyKO();
            f.loadForm();
            f.Text = TLS_Programmeinstellungen;
            tabbedView1.AddDocument(f);
            tabbedView1.ActivateDocument(f);
            splashScreenManager1.CloseWaitForm();

        }

        private void accordionControlElementUserConfig_Click(object sender, EventArgs e)
        {
            // User administration requires the AdminBenutzer right.
            if (Benutzerrechte.Instance().UserPropertiesFile.AdminBenutzer == Rechte.ZugriffAus)
            {
                XtraMessageBox.Show(this, TranslationStrings.TLS_KeineZugriffsrechteaufModul);
                return;
            }
            if (!splashScreenManager1.IsSplashFormVisible)
                splashScreenManager1.ShowWaitForm();

            MITETOR.frmUserKonten f = new MITETOR.frmUserKonten();
            f.loadForm();
            f.Text = TLS_Benutzerverwaltung;
            tabbedView1.AddDocument(f);
            tabbedView1.ActivateDocument(f);
            splashScreenManager1.CloseWaitForm();

        }

        private void accordionControlElementVorlagen_Click(object sender, EventArgs e)
        {
            // Templates require the AdminVorlagen right.
            if (Benutzerrechte.Instance().UserPropertiesFile.AdminVorlagen == Rechte.ZugriffAus)
            {
                XtraMessageBox.Show(this, TranslationStrings.TLS_KeineZugriffsrechteaufModul);
                return;
            }
        

            // The Word editor singleton is prepared for configuration before the wait form is
            // shown. This call therefore runs with no wait form open, and the wrapper tab is
            // created only after it returns.
            K3WordEdit.Instance().loadFormForKonfiguration();

            if (!splashScreenManager1.IsSplashFormVisible)
                splashScreenManager1.ShowWaitForm();
            // Only the handlers that load an editor or data set a description on the wait form;
            // the rest keep its default text.
            splashScreenManager1.SetWaitFormDescription(TLS_Editorladen);

          
            MITETOR.userControls.K3WordEditorWrapper f = new MITETOR.userControls.K3WordEditorWrapper();
            f.Text = TLS_Vorlageneditor;
            tabbedView1.AddDocument(f);
            tabbedView1.ActivateDocument(f);
            splashScreenManager1.CloseWaitForm();

        }

        private void accordionControlElementFileMAnager_Click(object sender, EventArgs e)
        {

            // The file manager is gated by the DateiManager right. Its wait form shows the same
            // editor-loading text as the template and base-text handlers.
            if (Benutzerrechte.Instance().UserPropertiesFile.DateiManager == Rechte.ZugriffAus)
            {
                XtraMessageBox.Show(this, TranslationStrings.TLS_KeineZugriffsrechteaufModul);
                return;
            }
         
            if (!splashScreenManager1.IsSplashFormVisible)
                splashScreenManager1.ShowWaitForm();
            splashScreenManager1.SetWaitFormDescription(TLS_Editorladen);

            K3FileManager.FileManager f = new K3FileManager.FileManager();
            f.loadForm();
            f.Text = TLS_Dateimanager;
            tabbedView1.AddDocument(f);
            tabbedView1.ActivateDocument(f);
            splashScreenManager1.CloseWaitForm();

        }

        private void accordionControlElementGrundlagentexte_Click(object sender, EventArgs e)
        {
            // The base-texts module requires AdminGrundlagen. DSLegacyWrapper is added without a
            // loadForm call.
            if (Benutzerrechte.Instance().UserPropertiesFile.AdminGrundlagen == Rechte.ZugriffAus)
            {
                XtraMessageBox.Show(this, TranslationStrings.TLS_KeineZugriffsrechteaufModul);
                return;
            }
            if (!splashScreenManager1.IsSplashFormVisible)
                splashScreenManager1.ShowWaitForm();
            splashScreenManager1.SetWaitFormDescription(TLS_Editorladen);

            MITETOR.userControls.DSLegacyWrapper f = new MITETOR.userControls.DSLegacyWrapper();
            f.Text = TLS_Grundlagentexte;
            tabbedView1.AddDocument(f);
            tabbedView1.ActivateDocument(f);
            splashScreenManager1.CloseWaitForm();

        }
        /// <summary>
        /// Click Action Element Arbeitszeiten Manager
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void accordionControlElementWorktimesReport_Click(object sender, EventArgs e)
        {
            // No permission is read here, so any user who can reach this control can open the
            // worktimes module.
            if (!splashScreenManager1.IsSplashFormVisible)
                splashScreenManager1.ShowWaitForm();
            splashScreenManager1.SetWaitFormDescription(TLS_Datenladen);
            // Any exception from building or adding the module is caught and discarded without a
            // message, and no tab appears. The finally block closes the wait form on both the
            // success and the failure path.
            try
            {
                WorkTimesOverview f = new WorkTimesOverview();
                f.Text = TLS_Arbeitszeitenmanager;
                tabbedView1.AddDocument(f);
                tabbedView1.ActivateDocument(f);
            } 
            catch ( Exception )
            {
            }
            finally
            {
                splashScreenManager1.CloseWaitForm();

            }

        }
     }
}
