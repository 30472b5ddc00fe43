using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Datenbank.DBAL;
using Datenbank.MSSQL;
using Datenbank.MySQL;
using DevExpress.Xpo;
using K3Daten;
using XmlFiles;

namespace DbCleanupTool
{
    /// <summary>
    /// Hauptfenster des DbCleanupTools: links die Einstellungen, oben ein Knopf je Bereinigungsschritt,
    /// darunter das Protokoll. Die Schritte laufen im UI-Thread, damit ein Absturz über
    /// Application.ThreadException bei Program.RestartFromLastObject ankommt; der sucht den Schritt am
    /// Methodennamen im Stacktrace und startet das Programm mit "Schritt;Neustartzähler;skipMarker" neu.
    /// Jeder Schritt arbeitet die Objekte nach ihrem Schlüssel aufsteigend ab, ab PropertiesClass.skipMarker,
    /// setzt skipMarker vor jedem Objekt auf dessen Schlüssel und schreibt jede Entfernung sofort fest; so
    /// setzt ein Neustart bei dem Objekt fort, an dem der Absturz war.
    /// </summary>
    public partial class PropertiesDbCleanup : Form
    {
        /// <summary>Das Programm wurde nach einem Absturz mit Argumenten neu gestartet.</summary>
        public bool restartAfterCrash;

        /// <summary>Program.cs startet den Schritt StartMethod, sobald das Fenster gezeigt ist.</summary>
        public bool ProgramCsRestartsMethods;

        public CleanUpMethods StartMethod;

        public int neustartCounter;

        public CDbCleanupProperties PropertiesClass = CDbCleanupProperties.Load();

        private SettingsFile settings;

        /// <summary>Die Rechnungs- und Gutschriftsarten, die eine Rechnung (tblCashTermine) über docID erzeugt.</summary>
        private static readonly List<centralGeneratedDocuments.documentType> RechnungsDokumentArten = new List<centralGeneratedDocuments.documentType>
        {
            centralGeneratedDocuments.documentType.Rechnung,
            centralGeneratedDocuments.documentType.RechnungIntern,
            centralGeneratedDocuments.documentType.Gutschrift,
            centralGeneratedDocuments.documentType.GutschriftIntern
        };

        public PropertiesDbCleanup()
        {
            InitializeComponent();
        }

        private void PropertiesDbCleanup_Load(object sender, EventArgs e)
        {
            PersistentSettingFileReader persistentSettingReader = new PersistentSettingFileReader();
            SettingsFileReader settingsReader = new SettingsFileReader();
            settings = settingsReader.GetSettingsFile(persistentSettingReader.GetProfileName());

            SetDBConnects();
            globaleWerte.EnsureInstance();

            propertyGrid1.SelectedObject = PropertiesClass;
            if (globaleWerte.Instance().dbConnect == null)
            {
                Log($"Keine Datenbankverbindung für den Servertyp {settings.GetServerType()}");
                panelButtons.Enabled = false;
                ProgramCsRestartsMethods = false;
            }
            else if (restartAfterCrash)
            {
                Log($"Neustart Nr.{neustartCounter}: {StartMethod} ab Objekt {PropertiesClass.skipMarker}");
            }
        }

        private void PropertiesDbCleanup_Shown(object sender, EventArgs e)
        {
            if (ProgramCsRestartsMethods)
                RunCleanUpMethod(StartMethod);
        }

        /// <summary>
        /// Verbindet mit der Datenbank des Profils (xml\sttg.xml, xml\&lt;Profil&gt;.sttg.xml) wie der
        /// IndexService und K3DBAdmin; das Ergebnis steht in globaleWerte.Instance().dbConnect. Access fehlt:
        /// CAccess liefert keine UnitOfWork, mit der die Schritte arbeiten.
        /// </summary>
        private void SetDBConnects()
        {
            CDBAL dbconnect = null;
            switch (settings.GetServerType())
            {
                case "WCF":
                    dbconnect = new Datenbank.WCFServices.WCFService(settings.GetServerNameAlternative, "", "", "");
                    break;

                case "MSSQL":
                    dbconnect = new CMSSQL(settings.GetServerNameAlternative, settings.GetDatabase(), settings.GetDbUser(), settings.GetDbPassword(),
                        settings.GetMediaDatabase(), "1433");
                    break;

                case "MySQL":
                    try
                    {
                        if (!string.IsNullOrEmpty(settings.alternateAdress))
                        {
                            Uri uri = new Uri(settings.alternateAdress);
                            IPHostEntry iPHostEntry = Dns.GetHostEntry(uri.Host);
                            settings.GetServerNameAlternative = iPHostEntry.AddressList[0].ToString();
                        }
                        else
                        {
                            settings.GetServerNameAlternative = settings.GetServerName();
                        }

                        if (settings.GetDbPort().StartsWith("33"))
                        {
                            dbconnect = new CMySQL(settings.GetServerNameAlternative, settings.GetDatabase(), settings.GetDbUser(), settings.GetDbPassword(),
                                settings.GetMediaDatabase(), settings.GetDbPort());
                        }
                    }
                    catch (Exception)
                    {
                    }
                    break;

                default:
                    break;
            }

            globaleWerte.Instance().dbConnect = dbconnect;
        }

        private void Log(string text)
        {
            string line = $"{DateTime.Now}: {text}{Environment.NewLine}";
            File.AppendAllText(PropertiesClass.LogPath, line);
            txtLog.AppendText(line);
            txtLog.Refresh();
        }

        /// <summary>
        /// Führt einen Schritt aus. Die Einstellungen werden vorher gespeichert, damit ein Neustart nach
        /// einem Absturz mit denselben Werten arbeitet. Ausnahmen werden nicht abgefangen: sie gehen an
        /// Application.ThreadException (Program.RestartFromLastObject).
        /// </summary>
        private void RunCleanUpMethod(CleanUpMethods method)
        {
            StartMethod = method;
            PropertiesClass.Save();
            panelButtons.Enabled = false;
            try
            {
                switch (method)
                {
                    case CleanUpMethods.CleanUpCashDocuments:
                        CleanUpCashDocuments();
                        break;
                    case CleanUpMethods.CleanUpAnmeldungsDocuments:
                        CleanUpAnmeldungsDocuments();
                        break;
                    case CleanUpMethods.CleanUpDocumentsRemoveDocIfPDFAvailable:
                        CleanUpDocumentsRemoveDocIfPDFAvailable();
                        break;
                    case CleanUpMethods.CleanUpAudits:
                        CleanUpAudits();
                        break;
                }
            }
            finally
            {
                panelButtons.Enabled = true;
                propertyGrid1.Refresh();
            }
        }

        private void btnCashDocuments_Click(object sender, EventArgs e)
        {
            RunCleanUpMethod(CleanUpMethods.CleanUpCashDocuments);
        }

        private void btnAnmeldungsDocuments_Click(object sender, EventArgs e)
        {
            RunCleanUpMethod(CleanUpMethods.CleanUpAnmeldungsDocuments);
        }

        private void btnRemoveDocIfPDFAvailable_Click(object sender, EventArgs e)
        {
            RunCleanUpMethod(CleanUpMethods.CleanUpDocumentsRemoveDocIfPDFAvailable);
        }

        private void btnAudits_Click(object sender, EventArgs e)
        {
            RunCleanUpMethod(CleanUpMethods.CleanUpAudits);
        }

        /// <summary>
        /// Dasselbe Dokument in anderem Format: gleicher Teilnehmer, gleiche Kursbindung, gleicher Name ohne
        /// Endung.
        /// </summary>
        private static string DocumentKey(centralGeneratedDocuments doc)
        {
            int tnid = doc.RefTotblTeilnehmerGD == null ? 0 : doc.RefTotblTeilnehmerGD.TNID;
            string name = doc.DocName ?? string.Empty;
            int extension = name.LastIndexOf('.');
            if (extension > 0)
                name = name.Substring(0, extension);
            return $"{tnid}|{doc.boundToCourse}|{doc.boundToSingleCourseGuid}|{name.ToLower()}";
        }

        private static bool IsPdf(centralGeneratedDocuments doc)
        {
            return (doc.docExt ?? string.Empty).ToLower().Contains("pdf");
        }

        private void Purge<T>(UnitOfWork uow)
        {
            if (uow.PurgeDeletedRecord<T>())
                Log($"Gelöschte Zeilen von {typeof(T).Name} aus der Datenbank entfernt");
        }

        /// <summary>
        /// Schritt 0: entfernt Rechnungs- und Gutschriftsdokumente, auf die keine Rechnung (tblCashTermine.docID
        /// oder receiptDocID) mehr verweist (ihre Rechnung ist gelöscht oder verweist auf ein neueres Dokument).
        /// Ein Dokument, das dasselbe Dokument einer Rechnung in anderem Format ist (z.B. deren PDF), bleibt.
        /// </summary>
        public void CleanUpCashDocuments()
        {
            Log($"Kassendokumente: Start ab Objekt {PropertiesClass.skipMarker}");
            int entfernt = 0;
            using (UnitOfWork uow = globaleWerte.Instance().dbConnect.GetNewUnitOfWork())
            {
                List<tblCashTermine> rechnungen = new XPQuery<tblCashTermine>(uow).Where(c => c.docID > 0 || c.receiptDocID > 0).ToList();
                HashSet<int> gebunden = new HashSet<int>(rechnungen.Select(c => c.docID).Concat(rechnungen.Select(c => c.receiptDocID)));
                List<centralGeneratedDocuments> dokumente = new XPQuery<centralGeneratedDocuments>(uow).ToList();
                HashSet<string> gebundeneNamen = new HashSet<string>(dokumente.Where(d => gebunden.Contains(d.centralStorageID)).Select(DocumentKey));

                foreach (centralGeneratedDocuments doc in dokumente
                    .Where(d => d.centralStorageID >= PropertiesClass.skipMarker && RechnungsDokumentArten.Contains(d.DocumentType))
                    .OrderBy(d => d.centralStorageID))
                {
                    PropertiesClass.skipMarker = doc.centralStorageID;
                    if (gebunden.Contains(doc.centralStorageID) || gebundeneNamen.Contains(DocumentKey(doc)))
                        continue;

                    Log($"Kassendokument {doc.centralStorageID} ({doc.DocName}, {doc.DocumentType}) entfernt: keine Rechnung verweist darauf");
                    doc.Delete();
                    uow.CommitChanges();
                    entfernt++;
                }
                Purge<centralGeneratedDocuments>(uow);
            }
            PropertiesClass.skipMarker = 0;
            Log($"Kassendokumente: fertig, {entfernt} entfernt");
        }

        /// <summary>
        /// Schritt 1: die Dokumente einer Anmeldung legt die Buchung bei jedem gebuchten Teilnehmer als privates
        /// Dokument ab (Thema = Dokumentname), bei jeder Buchung erneut. Entfernt wird ein solches Dokument, das
        /// ein früheres desselben Teilnehmers mit gleichem Namen, gleicher Endung und gleichem Inhalt wiederholt;
        /// das erste bleibt.
        /// </summary>
        public void CleanUpAnmeldungsDocuments()
        {
            Log($"Anmeldungsdokumente: Start ab Objekt {PropertiesClass.skipMarker}");
            int entfernt = 0;
            using (UnitOfWork uow = globaleWerte.Instance().dbConnect.GetNewUnitOfWork())
            {
                List<centralGeneratedDocuments> dokumente = new XPQuery<centralGeneratedDocuments>(uow)
                    .Where(d => d.DocumentType == centralGeneratedDocuments.documentType.privat && d.RefTotblTeilnehmerGD != null && d.topic == d.DocName)
                    .OrderBy(d => d.centralStorageID).ToList();
                HashSet<int> geloescht = new HashSet<int>();

                foreach (centralGeneratedDocuments doc in dokumente.Where(d => d.centralStorageID >= PropertiesClass.skipMarker))
                {
                    PropertiesClass.skipMarker = doc.centralStorageID;
                    centralGeneratedDocuments erstes = dokumente.FirstOrDefault(d => d.centralStorageID < doc.centralStorageID
                        && !geloescht.Contains(d.centralStorageID)
                        && d.RefTotblTeilnehmerGD == doc.RefTotblTeilnehmerGD && d.DocName == doc.DocName && d.docExt == doc.docExt
                        && (d.doc ?? new byte[0]).SequenceEqual(doc.doc ?? new byte[0]));
                    if (erstes == null)
                        continue;

                    Log($"Anmeldungsdokument {doc.centralStorageID} ({doc.DocName}) entfernt: wiederholt Dokument {erstes.centralStorageID}");
                    doc.Delete();
                    uow.CommitChanges();
                    geloescht.Add(doc.centralStorageID);
                    entfernt++;
                }
                Purge<centralGeneratedDocuments>(uow);
            }
            PropertiesClass.skipMarker = 0;
            Log($"Anmeldungsdokumente: fertig, {entfernt} entfernt");
        }

        /// <summary>
        /// Schritt 2: entfernt ein Dokument, das kein PDF ist, wenn dasselbe Dokument als PDF vorliegt (gleicher
        /// Teilnehmer, gleiche Kursbindung, gleicher Name ohne Endung). Eine Rechnung, die auf das entfernte
        /// Dokument verweist, verweist danach auf das PDF.
        /// </summary>
        public void CleanUpDocumentsRemoveDocIfPDFAvailable()
        {
            Log($"Dokumente mit PDF: Start ab Objekt {PropertiesClass.skipMarker}");
            int entfernt = 0;
            using (UnitOfWork uow = globaleWerte.Instance().dbConnect.GetNewUnitOfWork())
            {
                List<centralGeneratedDocuments> dokumente = new XPQuery<centralGeneratedDocuments>(uow).OrderBy(d => d.centralStorageID).ToList();
                Dictionary<string, centralGeneratedDocuments> pdfs = new Dictionary<string, centralGeneratedDocuments>();
                foreach (centralGeneratedDocuments pdf in dokumente.Where(IsPdf))
                {
                    if (!pdfs.ContainsKey(DocumentKey(pdf)))
                        pdfs.Add(DocumentKey(pdf), pdf);
                }

                foreach (centralGeneratedDocuments doc in dokumente.Where(d => d.centralStorageID >= PropertiesClass.skipMarker && !IsPdf(d)))
                {
                    PropertiesClass.skipMarker = doc.centralStorageID;
                    if (!pdfs.TryGetValue(DocumentKey(doc), out centralGeneratedDocuments pdf))
                        continue;

                    int docID = doc.centralStorageID;
                    foreach (tblCashTermine rechnung in new XPQuery<tblCashTermine>(uow).Where(c => c.docID == docID || c.receiptDocID == docID).ToList())
                    {
                        if (rechnung.docID == docID)
                            rechnung.docID = pdf.centralStorageID;
                        if (rechnung.receiptDocID == docID)
                            rechnung.receiptDocID = pdf.centralStorageID;
                        rechnung.Save();
                    }
                    Log($"Dokument {docID} ({doc.DocName}) entfernt: PDF {pdf.centralStorageID} ({pdf.DocName}) vorhanden");
                    doc.Delete();
                    uow.CommitChanges();
                    entfernt++;
                }
                Purge<centralGeneratedDocuments>(uow);
            }
            PropertiesClass.skipMarker = 0;
            Log($"Dokumente mit PDF: fertig, {entfernt} entfernt");
        }

        /// <summary>
        /// Schritt 3: entfernt die Audits (mit ihren ModificationInfo-Zeilen), die älter sind als
        /// PropertiesClass.AuditsAufbewahrenTage.
        /// </summary>
        public void CleanUpAudits()
        {
            DateTime grenze = DateTime.Today.AddDays(-PropertiesClass.AuditsAufbewahrenTage);
            Log($"Audits vor dem {grenze:d}: Start ab Objekt {PropertiesClass.skipMarker}");
            int entfernt = 0;
            using (UnitOfWork uow = globaleWerte.Instance().dbConnect.GetNewUnitOfWork())
            {
                int start = PropertiesClass.skipMarker;
                List<int> audits = new XPQuery<Audit>(uow).Where(a => a.Date < grenze && a.ID >= start).OrderBy(a => a.ID).Select(a => a.ID).ToList();
                foreach (int id in audits)
                {
                    PropertiesClass.skipMarker = id;
                    uow.GetObjectByKey<Audit>(id).Delete();
                    uow.CommitChanges();
                    entfernt++;
                    if (entfernt % 1000 == 0)
                        Log($"Audits: {entfernt} entfernt, bis Audit {id}");
                }
                Purge<ModificationInfo>(uow);
                Purge<Audit>(uow);
            }
            PropertiesClass.skipMarker = 0;
            Log($"Audits: fertig, {entfernt} entfernt");
        }
    }
}
