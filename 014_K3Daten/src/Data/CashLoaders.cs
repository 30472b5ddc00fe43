using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Xpo;
using DevExpress.XtraSplashScreen;

namespace K3Daten.Data
{
    /// <summary>
    /// The finance list (invoices and payments) of the cache. The lists themselves are those of
    /// centralTempDataStore, so both names show the same data.
    /// </summary>
    public class CashLoaders
    {
        private static CashLoaders _instance;

        public static CashLoaders Instance()
        {
            if (_instance == null)
                _instance = new CashLoaders();
            return _instance;
        }

        private static centralTempDataStore Store => centralTempDataStore.Instance();

        /// <summary>
        /// Callers switch the background loading off around their loads; the loads here always
        /// run on the calling thread.
        /// </summary>
        public bool UseWorker { get; set; }

        public XPCollection<tblCashTermine> xpCashTermine => Store.xpCashTermine;
        public BindingList<cashTermineWrapper> cashWrapperList => Store.cashWrapperList;
        public List<int> listOffenePostenIDs => Store.listOffenePostenIDs;
        public List<int> personenDesKursesPublic => Store.personenDesKursesPublic;
        public List<tblTarifeTeilnehmer> tarifeDerKundenVonBuchungsForm => Store.tarifeDerKundenVonBuchungsForm;

        /// <summary>
        /// Loads all invoices and payments of the database into the finance list. The cache of
        /// this model has no partial loads, so every year and every voided entry is loaded,
        /// whatever the year and void options ask for.
        /// </summary>
        public void loadCashTermine(finanzdatenLadenMitJahresverhalten jahresverhalten, finanzdatenEntwertungenLaden entwertungen, int jahr, SplashScreenManager splashScreenManager)
        {
            if (splashScreenManager != null && splashScreenManager.IsSplashFormVisible)
                splashScreenManager.SetWaitFormDescription("Finanzdaten werden geladen");
            Store.loadCashTermine(XpoDefault.Session);
        }

        public static cashTermineWrapper copyCashTerminToWrapper(cashTermineWrapper w, tblCashTermine c)
        {
            return centralTempDataStore.copyCashTerminToWrapper(w, c);
        }

        public static cashTermineWrapper updateCashTerminToWrapper(cashTermineWrapper w, tblCashTermine c)
        {
            return centralTempDataStore.updateCashTerminToWrapper(w, c);
        }
    }
}
