/*
 * Lets the user choose the files to attach to an outgoing course e-mail. It lists documents stored
 * for the course in the database, accepts extra files from disk, can generate a participant-list
 * PDF, and holds a calendar-attachment choice, a mail priority and a read-receipt flag.
 * loadDocsFormStorage is run by the Guid constructor or called directly. It looks up the course
 * entry, unpacks each matching stored document to a file and fills the course list. When the user
 * confirms, btnProcess_Click copies the checked paths into the public dictionaries under one
 * running index and sets DialogResult to OK. The CreateVCalendarData overloads write one .ics file
 * per call and record its path for the participant.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using K3Daten;
using K3.Reports;
using MITETOR.Reports;
using KursOrganizer;
using Datenbank.DBAL;
using DevExpress.Xpo;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System.Net.Mail;

namespace K3FileExchange
{
    /// <summary>
    /// File Selector
    /// </summary>
    [ToolboxItem(true)]
    [DesignTimeVisible(true)]
    public class FileSelector : XtraForm
    {
        #region Variables & Constructors
        /// <summary>
        /// Created lazily by Instance() with the parameterless constructor, so that instance starts
        /// with empty document lists until loadDocsFormStorage is called on it.
        /// </summary>
        private static FileSelector _instance = null;
        BinaryFormatter bformatter = null;
        /// <summary>
        /// Checked course documents plus the optional participant-list PDF, filled by
        /// btnProcess_Click. Keys continue the same running index as dictPdfDocsAdHocAttachments,
        /// so no key appears in both dictionaries.
        /// </summary>
        public Dictionary<int, string> dictPdfDocsKursPoolDefinedDocs = new Dictionary<int, string>();
        /// <summary>
        /// Checked ad hoc files, filled first by btnProcess_Click with keys counting up from 0.
        /// </summary>
        public Dictionary<int, string> dictPdfDocsAdHocAttachments  = new Dictionary<int, string>();
        /// <summary>
        /// Maps a participant to the .ics path written for them. Each CreateVCalendarData call
        /// clears it first, and btnProcess_Click clears it too, so it holds at most one entry.
        /// </summary>
        public Dictionary<K3Daten.tblTeilnehmer, string> dictVCalenderAttachment = new Dictionary<K3Daten.tblTeilnehmer, string>();
        /// <summary>
        /// Course entry found by loadDocsFormStorage. It stays null when the lookup fails, and
        /// btnProcess_Click then skips the participant list even if its box is checked.
        /// </summary>
        private K3Daten.tblKursTimelineMainEntry m = null;
        private K3Daten.globaleWerte GlobaleWerte = K3Daten.globaleWerte.Instance();
        private K3Daten.Data.centralTempDataStore data = K3Daten.Data.centralTempDataStore.Instance();
        private KursOrganizer.CProperties PropertiesClass = MITETOR.classes.publicProperties.Instance().PropertiesClass;
        private CDBAL dbconnect = K3Daten.globaleWerte.Instance().dbConnect;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Values in declaration order, 0, 1 and 2, match the short values of the three radio items
        /// that SetAttachmentUsage and btnProcess_Click translate.
        /// </summary>
        public enum vCardAttachment { noAttachment, PersonAttachment, CourseAttachment  }

        /// <summary>
        /// gewählte Verwendung des vCalendar Anhangs
        /// </summary>
        public vCardAttachment AttachmentUsage { get; set; }

        /// <summary>
        /// initializes the singleton
        /// </summary>
        /// <returns>the instance object</returns>
        public static FileSelector Instance()
        {
            // Later calls return the same form whatever state earlier use left in it, including
            // its lists and checkbox values.
            if (_instance == null)
            {
                _instance = new FileSelector();
            }

            return _instance;
        }


        /// <summary>
        /// Designer Construtor
        /// </summary>
        public FileSelector()
        {
            // Controls must exist before the lines below set their values, and localization runs
            // before the defaults are applied.
            InitializeComponent();
           
            K3Daten.LocalizeExtension.LocalizeNow(this);
            // Read-receipt and priority start from the stored properties. The combo offers every
            // MailPriority value, so the stored default can be selected from the list.
            chkLesebestätigung.Checked = MITETOR.classes.publicProperties.Instance().PropertiesClass.NutzeImmerAnforderungEinerEmailBestätigung;
            cbMailPriority.Properties.Items.AddRange(Enum.GetValues(typeof(MailPriority)));
            cbMailPriority.SelectedItem = MITETOR.classes.publicProperties.Instance().PropertiesClass.EMailPrioritätStandard;

        }

        /// <summary>
        /// Standard Konstruktor, lädt Verfügbare Dokumente aus dem Centralen Dokument Cache in der Sitzungsdatenbank
        /// </summary>
        public FileSelector(Guid kursGuid)
        {
            // Same setup as the parameterless constructor, followed by loading the course's stored
            // documents right away.
            InitializeComponent();
          
           
            K3Daten.LocalizeExtension.LocalizeNow(this);
            chkLesebestätigung.Checked = MITETOR.classes.publicProperties.Instance().PropertiesClass.NutzeImmerAnforderungEinerEmailBestätigung;
            cbMailPriority.Properties.Items.AddRange(Enum.GetValues(typeof(MailPriority)));
            cbMailPriority.SelectedItem = MITETOR.classes.publicProperties.Instance().PropertiesClass.EMailPrioritätStandard;

            //Lade die Verfügbaren Dokumente
            this.loadDocsFormStorage(kursGuid);



        }
        #endregion


        /// <summary>
        /// lädt die für einen Kurs gebundene Dokumente aus dem Speicher und stellt sie zur Auswahl zur Verfügung
        /// </summary>
        public void loadDocsFormStorage(Guid kursGuid)
        {
            //Ermittle welche Dokumente bezüglich des aktuellen Kurses verfügbar sind:

            GuidToStore = kursGuid;
            // Always reset to 0 here; this class assigns no other value to it.
            KursPoolIDToStore = 0;

            // Both result dictionaries and the ad hoc list are emptied, so reloading for another
            // course drops all earlier choices.
            dictPdfDocsKursPoolDefinedDocs.Clear();
            dictPdfDocsAdHocAttachments.Clear();
            listBoxSpontaniousDocuments.Items.Clear();

          
            // The course-pool ID of the found entry is what the query below matches for pool-wide
            // documents. Without an entry, no query runs.
            m = dbLookUp.getMaintimelineByGuid(GuidToStore);
            string idKP;
            if (m != null) idKP = m.KursIDReftblKursPool.IDKursPool.ToString();
            else idKP = string.Empty;


            // On a failed lookup only the message appears. The course list keeps whatever it
            // showed before, because it is cleared only inside the else branch.
            if (m == null)
            {
                XtraMessageBox.Show(TLS_FehlerbeimKursladen);
            }
            else
            {
                // Reads through the default XPO session, so the results reflect whatever that
                // session currently sees.
                XPQuery<centralGeneratedDocuments> xtc = new XPQuery<centralGeneratedDocuments>(DevExpress.Xpo.XpoDefault.Session);


                // A stored document qualifies when it is bound to a course and either its
                // single-course GUID equals this course's GUID or its pool field equals idKP. For
                // example, a document stored for pool 12 appears for every course whose entry
                // points at pool 12.
                var doctc = from c in xtc
                            where (c.boundToSingleCourseGuid == GuidToStore.ToString()
                                   && c.isBoundToCourse == true)
                                     | (c.boundToCourse == idKP && c.isBoundToCourse == true ) 
                          
                            select c;


                this.listBoxCourseDocuments.Items.Clear();
                foreach (var item in doctc)
                {
                    // Each record holds compressed bytes. They are decompressed, deserialized back
                    // into a MemoryStream and then written to disk under the document's name.
                    IFormatter formatter = new BinaryFormatter();
                    // The binder turns any serialized type other than MemoryStream into a
                    // SerializationException. That exception is not caught here, so loading stops
                    // at such a record.
                    formatter.Binder = new MemoryStreamBinder();
                    using (MemoryStream stream = new MemoryStream(item.doc))
                    {
                        using (MemoryStream ms = (MemoryStream)formatter.Deserialize(new MemoryStream(streamHelper.Decompress(stream))))
                        {
                            // The file goes into a documents folder beside the assembly under the
                            // stored DocName. Two records with the same name write the same path,
                            // and the later one replaces the earlier file, yet both still get list
                            // entries.
                            string tempfilename = Path.Combine(Path.Combine(streamHelper.AssemblyDirectory, "documents"), item.DocName);

                            streamHelper.ConvertMemoryStreamToFileStream_1(ms, tempfilename);

                            // The send rule decides the default check state: with the NachKursID
                            // setting the documents start unchecked, otherwise they start checked.
                            if (MITETOR.classes.publicProperties.Instance().PropertiesClass.VersandRegelDateiAnhaengeAusKursPool == CProperties.DateiAnhaengeAusKursPool.NachKursID)
                                this.listBoxCourseDocuments.Items.Add(tempfilename, tempfilename, CheckState.Unchecked, true);
                            else
                                this.listBoxCourseDocuments.Items.Add(tempfilename, tempfilename, CheckState.Checked, true);
               

                        }
                    }
                }
                this.listBoxCourseDocuments.Refresh();

            }

        }

        /// <summary>
        /// fügt spontane Anhänge hinzu
        /// </summary>
        private void btnAddAttachment_Click(object sender, EventArgs e)
        {
            
            // If the dialog is cancelled, nothing is added. Picking the same file twice adds it
            // twice.
            using (OpenFileDialog fdlg = new OpenFileDialog())
            {
                if (fdlg.ShowDialog() == DialogResult.OK)
                {
                    FileInfo fi = new FileInfo(fdlg.FileName);
                    // The full path serves as both value and description, and btnProcess_Click
                    // later reads it back as the attachment path.
                    this.listBoxSpontaniousDocuments.Items.Add(fi.FullName, fi.FullName, CheckState.Checked, true);
                }

            }
            this.listBoxSpontaniousDocuments.Refresh();
        }


        /// <summary>
        /// Stellt für vCalendar.cs den Anhang bereit
        /// </summary>
        public void SetAttachmentUsage()
        {
            // The radio group's EditValue is a short 0, 1 or 2 from its items, so its ToString
            // yields "0", "1" or "2". For example, selecting "Kursdaten" gives "2" and
            // CourseAttachment.
            switch (this.radioGroupvCalenerAnhang.EditValue.ToString())
            {
                case "0":
                    this.AttachmentUsage = vCardAttachment.noAttachment;
                    break;
                case "1":
                    this.AttachmentUsage = vCardAttachment.PersonAttachment;
                    break;
                case "2":
                    this.AttachmentUsage = vCardAttachment.CourseAttachment;
                    break;

                // Any other value leaves AttachmentUsage as it was.
                default:
                    break;
            }

            

        }


        /// <summary>
        /// Erstellt den dynamischen vCalendar Anhang für die Page
        /// </summary>
        /// <param name="teil"></param>
        public void CreateVCalendarData(K3Daten.tblTeilnehmer teil)
        {
            // Clearing first keeps the map at a single participant per call. Calling this for a
            // second participant drops the first one's path, though the first .ics file stays on
            // disk.
            dictVCalenderAttachment.Clear();

            // Ensures the vCalendar folder exists. The .ics path below combines the assembly
            // directory with a file name that begins with "vCalendar", so the file is written
            // beside that folder.
            bool vCalendar = System.IO.Directory.Exists(Path.Combine(K3Daten.streamHelper.AssemblyDirectory, "vCalendar")); ;
            if (!vCalendar) System.IO.Directory.CreateDirectory(Path.Combine(K3Daten.streamHelper.AssemblyDirectory, "vCalendar"));

            // Separators are stripped to build a name part from the current culture's short date
            // and time. For a dd.MM.yyyy date and an HH:mm time this gives eight and four digits.
            // Calls within the same minute for one participant therefore produce the same name.
            string pdat = DateTime.Today.ToShortDateString();
            pdat = pdat.Replace(".", "");
            string ptime = DateTime.Now.ToShortTimeString();
            ptime = ptime.Replace(":", "");

            K3Daten.Data.TextDatei txt = new K3Daten.Data.TextDatei();

            // The name is participant ID, date digits and time digits. The same expression is
            // rebuilt below, so both places must change together or the recorded path will not
            // match the written file.
            txt.WriteFile(Path.Combine(K3Daten.streamHelper.AssemblyDirectory, "vCalendar" + teil.TNID.ToString() + pdat + ptime + ".ics"), 
                K3Daten.Data.SchedulerInitialzer.VKalenderExporter(teil));

            // Add throws if the key exists, but the Clear at the top prevents that within one
            // call.
            this.dictVCalenderAttachment.Add(teil, Path.Combine(K3Daten.streamHelper.AssemblyDirectory, "vCalendar" + teil.TNID.ToString() + pdat + ptime + ".ics"));

        }


        /// <summary>
        /// Erstellt den dynamischen vCalendar Anhang für die Kurs Page
        /// </summary>
        /// <param name="teil"></param>
        public void CreateVCalendarData(K3Daten.tblKursTimelineMainEntry main, K3Daten.tblTeilnehmer teil)
        {
            // Same steps as the single-participant overload, except that the exporter also
            // receives the course entry.
            dictVCalenderAttachment.Clear();

            bool vCalendar = System.IO.Directory.Exists(Path.Combine(K3Daten.streamHelper.AssemblyDirectory, "vCalendar")); ;
            if (!vCalendar) System.IO.Directory.CreateDirectory(Path.Combine(K3Daten.streamHelper.AssemblyDirectory, "vCalendar"));

            string pdat = DateTime.Today.ToShortDateString();
            pdat = pdat.Replace(".", "");
            string ptime = DateTime.Now.ToShortTimeString();
            ptime = ptime.Replace(":", "");

            K3Daten.Data.TextDatei txt = new K3Daten.Data.TextDatei();

            // The same file-name scheme as the other overload, so both overloads called for one
            // participant in the same minute write to one path.
            txt.WriteFile(Path.Combine(K3Daten.streamHelper.AssemblyDirectory, "vCalendar" + teil.TNID.ToString() + pdat + ptime + ".ics"),
                K3Daten.Data.SchedulerInitialzer.VKalenderExporter(teil, main));

            this.dictVCalenderAttachment.Add(teil, Path.Combine(K3Daten.streamHelper.AssemblyDirectory, "vCalendar" + teil.TNID.ToString() + pdat + ptime + ".ics"));

        }


        /// <summary>
        /// speichert die Anhänge
        /// </summary>

        private void btnProcess_Click(object sender, EventArgs e)
        {

            // One counter runs across all three sources, so keys stay unique across both
            // dictionaries. For example, with two ad hoc files and one course document checked,
            // the keys are 0 and 1, then 2, and the participant list gets 3.
            int i = 0;

            this.dictPdfDocsKursPoolDefinedDocs.Clear();
            this.dictPdfDocsAdHocAttachments.Clear();

            /// Prüfe ob eine Teilnehmerliste aktiv ist, dann erstelle sie

            //ad hoc Anhänge
            for (int k = 0; k < this.listBoxSpontaniousDocuments.Items.Count; k++)
            {
                // Only checked items are used. Unchecked course documents stay on disk but are not
                // passed on.
                if (listBoxSpontaniousDocuments.GetItemCheckState(k) == CheckState.Checked)
                {
                    string val = (string)this.listBoxSpontaniousDocuments.GetItemValue(k);
                    this.dictPdfDocsAdHocAttachments.Add(i, val);
                    i++;
                }
            }

            //Kursdokumente, global aus Sitzung
            for (int k = 0; k < this.listBoxCourseDocuments.Items.Count; k++)
            {
                if (listBoxCourseDocuments.GetItemCheckState(k) == CheckState.Checked)
                {
                    string val = (string)this.listBoxCourseDocuments.GetItemValue(k);
                    // The same i continues from the ad hoc loop, so course-document keys start
                    // after the last ad hoc key.
                    this.dictPdfDocsKursPoolDefinedDocs.Add(i, val);
                    i++;
                }
            }

            // Requires both the checkbox and a course entry loaded earlier by loadDocsFormStorage.
            if (this.chkSendTeilnehmerliste.Checked && m != null)
            {
                var date = m.getRealFirstDate;

                // The PDF is built from the course's first real date and GUID. If loadeReport
                // cannot find the course, it returns an empty string, and that empty string is
                // stored as the entry.
                this.dictPdfDocsKursPoolDefinedDocs.Add(i, this.loadeReport(date, m.GuidKursID));
                i++;

            }


            // Same mapping as SetAttachmentUsage, so the choice is recorded even if that method is
            // never called.
            switch (this.radioGroupvCalenerAnhang.EditValue.ToString())
            {
                case "0":
                    this.AttachmentUsage = vCardAttachment.noAttachment;
                    break;
                case "1":
                    this.AttachmentUsage = vCardAttachment.PersonAttachment;
                    break;
                case "2":
                    this.AttachmentUsage = vCardAttachment.CourseAttachment;
                    break;

                default:
                    break;
            }
            // The calendar map is emptied on confirm, so after the dialog returns OK it holds
            // entries only if CreateVCalendarData runs afterwards.
            dictVCalenderAttachment.Clear();
            ///Ergebnis liefern
            this.DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Stores the parameter for reports (will be returned public)
        /// </summary>
        public Guid GuidToStore { get; set; }

        /// <summary>
        /// Set to 0 by loadDocsFormStorage.
        /// </summary>
        public int KursPoolIDToStore { get; set; }
        
        /// <summary>
        /// lösche ad hoc Anhänge
        /// </summary>
        private void btnDeleteAttachment_Click(object sender, EventArgs e)
        {
            // Only the ad hoc list supports removal. Course documents can only be unchecked.
            this.listBoxSpontaniousDocuments.Items.Remove(this.listBoxSpontaniousDocuments.SelectedItem);
            this.listBoxSpontaniousDocuments.Refresh();

        }

        /// <summary>
        /// Builds the participant-list PDF for the course with the given GUID and returns its path.
        /// The date selects which course day the day-based reports cover. Each report class is
        /// chosen by whether the customer name contains a fixed marker string. When no branch
        /// matches, the default report is used.
        /// </summary>
        private string loadeReport(DateTime date, Guid guid)
        {
            string customerString = string.Empty;
            //suche die entsprechedne Reportklasse zum Kunden
            K3Daten.tblKursTimelineMainEntry main = dbLookUp.getMaintimelineByGuid(guid);

            // Without a course entry, no file is written and the empty string goes back to the
            // caller.
            if (main == null) return string.Empty;

            // The stand date in the file name is always today, whatever date is passed. For
            // example, a dd.MM.yyyy value loses its dots and becomes eight digits.
            var hdate = System.DateTime.Today.ToString("dd.MM.yyyy");

            hdate = hdate.Replace(".", "");

            // The result is documents/Teilnehmerliste <Kursnummer> - <DisplayedKursName> Stand
            // <digits>.pdf under the assembly directory. The same course on the same day therefore
            // reuses one file name.
            string docPath = Path.Combine("documents", "Teilnehmerliste " + main.Kursnummer + " - " + main.DisplayedKursName + " Stand " + hdate);
            string pdfPath = Path.Combine(streamHelper.AssemblyDirectory, docPath + ".pdf");


            // A null customer name stays as the empty string, and the empty-name branches below
            // then match.
            if (PropertiesClass.NameDesKunden != null)
                customerString = PropertiesClass.NameDesKunden.ToString();

            // Records whether any branch has exported. The "uni" branch and the default branch at
            // the end test it.
            bool report_is_built = false;
            

            // Every branch below writes to the same pdfPath, and they are not exclusive. When
            // several match, the last one to export decides the content of the file. With an empty
            // customer name, for example, this branch and the "quabetec" branch both run.
            if ((customerString == string.Empty))
            {

               
                    // Default-layout list for an empty customer name. It sets the flag, so the
                    // final default branch does not run again.
                    repTeilnehmerlisteDefault xtl = new repTeilnehmerlisteDefault();
                    xtl.loadReport(dbconnect, guid, date.Date, customerString, PropertiesClass.TeilnehmerListenSortierung,
                        PropertiesClass.TeilnehmerlistenAbGewaehltemDatumErstellen, PropertiesClass.TeilnehmerlistenAssitentenInDerListe);
                    xtl.ExportToPdf(pdfPath);
                    report_is_built = true;
                

            }

            if (customerString.ToLower().Contains("alsavia"))
            {

           
                    // Picks one timeline entry of the course: the one whose start date equals the
                    // requested date. If several match, the loop keeps the last match. If none
                    // matches, or the date is DateTime.MinValue, it takes the first entry.
                    XPQuery<K3Daten.tblKursTimeline> xpg = new XPQuery<K3Daten.tblKursTimeline>(DevExpress.Xpo.XpoDefault.Session);
                    var kdtgt = from c in xpg
                                where c.GuidKursID.GuidKursID == guid
                                select c;
                    K3Daten.tblKursTimeline kdropti = null;

                    if (date == DateTime.MinValue)
                    {
                        // DateTime.MinValue is treated as "no date chosen", so the first entry is
                        // used.
                        if (kdtgt.Count() > 0) kdropti = kdtgt.FirstOrDefault();
                    }
                    else
                    {
                        if (kdtgt.Count() > 0)
                        {
                            bool found = false;
                            // There is no break, so a later entry on the same day replaces an
                            // earlier one.
                            foreach (var item in kdtgt)
                            {
                                if (item.StartTime.Date == date.Date)
                                {
                                    kdropti = item;
                                    found = true;
                                }

                            }
                            if (!found)
                            {
                                // No entry starts on the requested day, so the first entry of the
                                // course is used instead.
                                if (kdtgt.Count() > 0) kdropti = kdtgt.FirstOrDefault();
                            }
                        }
                    }


                    repAlsaviaBild xtl = new repAlsaviaBild();
                    // With no timeline entry at all, the report falls back to the globally stored
                    // KursTerminID.
                    if (kdropti != null) xtl.loadForm(kdropti.AutoIDKursDates, true);
                    else xtl.loadForm(K3Daten.globaleWerte.Instance().KursTerminID, true);
                    xtl.ExportToPdf(pdfPath);

                    report_is_built = true;
               
            }

            if (customerString.ToLower().Contains("quanoto"))
            {
             
                    XPQuery<K3Daten.tblKursTimeline> xpg = new XPQuery<K3Daten.tblKursTimeline>(DevExpress.Xpo.XpoDefault.Session);
                    // Same entry selection as in the earlier branch, followed by a report loaded
                    // from the chosen entry or the global KursTerminID.
                    var kdtgt = from c in xpg
                                where c.GuidKursID.GuidKursID == guid
                                select c;
                    K3Daten.tblKursTimeline kdropti = null;

                    if (date == DateTime.MinValue)
                    {
                        if (kdtgt.Count() > 0) kdropti = kdtgt.FirstOrDefault();
                    }
                    else
                    {
                        if (kdtgt.Count() > 0)
                        {
                            bool found = false;
                            foreach (var item in kdtgt)
                            {
                                if (item.StartTime.Date == date.Date)
                                {
                                    kdropti = item;
                                    found = true;
                                }

                            }
                            if (!found)
                            {
                                if (kdtgt.Count() > 0) kdropti = kdtgt.FirstOrDefault();
                            }
                        }
                    }
                    // This report takes only the date ID, without the extra true argument the
                    // earlier form-based report receives.
                    repTeilnehmerListeBelravia xtl = new repTeilnehmerListeBelravia();
                    if (kdropti != null) xtl.loadForm(kdropti.AutoIDKursDates);
                    else xtl.loadForm(K3Daten.globaleWerte.Instance().KursTerminID);
                    xtl.ExportToPdf(pdfPath);
                    report_is_built = true;
                
            }

            if (customerString.ToLower().Contains("fenvitec"))
            {
                
                
                    // Loaded by course GUID alone, so the requested date and the list settings do
                    // not reach this report.
                    repFenvitecBasic xtl = new repFenvitecBasic();
                    xtl.loadForm(guid);
                    xtl.ExportToPdf(pdfPath);
                    report_is_built = true;
              
            }
            if (customerString.ToLower().Contains("stminedexakademie"))
            {
               
                    repMinedexStiftung xtl = new repMinedexStiftung();
                    xtl.loadForm(guid);
                    xtl.ExportToPdf(pdfPath);
                    report_is_built = true;
               
            }

            if (customerString.ToLower().Contains("mitevan"))
            {
            
                    // Same date-matching entry selection as above, then the report loads from the
                    // chosen entry's date ID.
                    XPQuery<K3Daten.tblKursTimeline> xpg = new XPQuery<K3Daten.tblKursTimeline>(DevExpress.Xpo.XpoDefault.Session);
                    var kdtgt = from c in xpg
                                where c.GuidKursID.GuidKursID == guid
                                select c;
                    K3Daten.tblKursTimeline kdropti = null;

                    if (date == DateTime.MinValue)
                    {
                        if (kdtgt.Count() > 0) kdropti = kdtgt.FirstOrDefault();
                    }
                    else
                    {
                        if (kdtgt.Count() > 0)
                        {
                            bool found = false;
                            foreach (var item in kdtgt)
                            {
                                if (item.StartTime.Date == date.Date)
                                {
                                    kdropti = item;
                                    found = true;
                                }

                            }
                            if (!found)
                            {
                                if (kdtgt.Count() > 0) kdropti = kdtgt.FirstOrDefault();
                            }
                        }
                    }
                    repTORLARA xtl = new repTORLARA();
                    if (kdropti != null) xtl.loadForm(kdropti.AutoIDKursDates);
                    else xtl.loadForm(K3Daten.globaleWerte.Instance().KursTerminID);
                    xtl.ExportToPdf(pdfPath);
                    report_is_built = true;
               
            }

            if (customerString.ToLower().Contains("kunstschule"))
            {
            
                    repTeilnehmerlisteKuLi xtl = new repTeilnehmerlisteKuLi();
                    // Like every loadReport call here, it passes the connection, course GUID,
                    // requested date and customer name, plus the sorting, start-from-selected-date
                    // and assistants settings.
                    xtl.loadReport(dbconnect, guid, date.Date, customerString, PropertiesClass.TeilnehmerListenSortierung,
                         PropertiesClass.TeilnehmerlistenAbGewaehltemDatumErstellen, PropertiesClass.TeilnehmerlistenAssitentenInDerListe);
                    xtl.ExportToPdf(pdfPath);
                    report_is_built = true;
               
            }

            if (customerString.ToLower().Contains("galsalia"))
            {
               
                    repGALSALIAErwachsene xtl = new repGALSALIAErwachsene();
                    xtl.loadReport(dbconnect, guid, date.Date, customerString, PropertiesClass.TeilnehmerListenSortierung, 
                        PropertiesClass.TeilnehmerlistenAbGewaehltemDatumErstellen, PropertiesClass.TeilnehmerlistenAssitentenInDerListe);
                    xtl.ExportToPdf(pdfPath);

                    report_is_built = true;
               
            }

            if (customerString.ToLower().Contains("obnelia"))
            {
          
                    repTeilnemerListeObnelia xtl = new repTeilnemerListeObnelia();
                    xtl.loadReport(dbconnect, guid, date.Date, customerString, PropertiesClass.TeilnehmerListenSortierung,
                             PropertiesClass.TeilnehmerlistenAbGewaehltemDatumErstellen, PropertiesClass.TeilnehmerlistenAssitentenInDerListe);
                    xtl.ExportToPdf(pdfPath);
                    report_is_built = true;
               
            }

            if ((customerString == string.Empty | customerString.ToLower().Contains("quabetec")))
            {

                repTeilnehmerliste xtl = new repTeilnehmerliste();
                xtl.loadReport(dbconnect, guid, date.Date, customerString, PropertiesClass.TeilnehmerListenSortierung, 
                    PropertiesClass.TeilnehmerlistenAbGewaehltemDatumErstellen, PropertiesClass.TeilnehmerlistenAssitentenInDerListe);
                xtl.ExportToPdf(pdfPath);
                    report_is_built = true;
                

            }

            // "uni lorvevio" also contains "uni". The "uni" branch below is skipped only because
            // this branch has already set report_is_built.
            if (customerString.ToLower().Contains("uni lorvevio"))
            {
                    repTeilnehmerlisteMehrKontaktDetails xtl = new repTeilnehmerlisteMehrKontaktDetails();
                    xtl.loadReport(dbconnect, guid, date.Date, customerString, PropertiesClass.TeilnehmerListenSortierung,
                        PropertiesClass.TeilnehmerlistenAbGewaehltemDatumErstellen, PropertiesClass.TeilnehmerlistenAssitentenInDerListe);
                    xtl.ExportToPdf(pdfPath);
                    report_is_built = true;
              
            }

            if (customerString.ToLower().Contains("alreno"))
            {
          
                    repTNListALRENO xtl = new repTNListALRENO();
                    xtl.loadReport(dbconnect, guid, date.Date, customerString, PropertiesClass.TeilnehmerListenSortierung, 
                        PropertiesClass.TeilnehmerlistenAbGewaehltemDatumErstellen, PropertiesClass.TeilnehmerlistenAssitentenInDerListe);
                    xtl.ExportToPdf(pdfPath);
                    report_is_built = true;
                
            }

            if (customerString.ToLower().Contains("obravio"))
            {
             
                    repTNDel xtl = new repTNDel();
                    xtl.loadReport(dbconnect, guid, date.Date, customerString, PropertiesClass.TeilnehmerListenSortierung,
                        PropertiesClass.TeilnehmerlistenAbGewaehltemDatumErstellen, PropertiesClass.TeilnehmerlistenAssitentenInDerListe);
                    xtl.ExportToPdf(pdfPath);
                    report_is_built = true;
                
            }

            if (customerString.ToLower().Contains("meltezo"))
            {
                 
             
                    XPQuery<K3Daten.tblKursTimeline> xpg = new XPQuery<K3Daten.tblKursTimeline>(DevExpress.Xpo.XpoDefault.Session);
                    var kdtgt = from c in xpg
                                where c.GuidKursID.GuidKursID == guid
                                select c;
                    K3Daten.tblKursTimeline kdropti = null;

                    if (date == DateTime.MinValue)
                    {
                        if (kdtgt.Count() > 0) kdropti = kdtgt.FirstOrDefault();
                    }
                    else
                    {
                        if (kdtgt.Count() > 0)
                        {
                            bool found = false;
                            foreach (var item in kdtgt)
                            {
                                if (item.StartTime.Date == date.Date)
                                {
                                    kdropti = item;
                                    found = true;
                                }

                            }
                            if (!found)
                            {
                                if (kdtgt.Count() > 0) kdropti = kdtgt.FirstOrDefault();
                            }
                        }
                    }
                    repMeltezo xtl = new repMeltezo();
                    if (kdropti != null) xtl.loadForm(kdropti.AutoIDKursDates);
                    else xtl.loadForm(K3Daten.globaleWerte.Instance().KursTerminID);
                    xtl.ExportToPdf(pdfPath);
                    report_is_built = true;
                
            }

            if (customerString.ToLower().Contains("torrador"))
            {
              
                    XPQuery<K3Daten.tblKursTimeline> xpg = new XPQuery<K3Daten.tblKursTimeline>(DevExpress.Xpo.XpoDefault.Session);
                    var kdtgt = from c in xpg
                                where c.GuidKursID.GuidKursID == guid
                                select c;
                    K3Daten.tblKursTimeline kdropti = null;

                    repTorrador xtl = new repTorrador();
                    if (kdropti != null) xtl.loadForm(kdropti.AutoIDKursDates);
                    else xtl.loadForm(K3Daten.globaleWerte.Instance().KursTerminID);
                    xtl.ExportToPdf(pdfPath);
                    report_is_built = true;
               
            }

            if (customerString.ToLower().Contains("solsafen"))
            {
              
                    repTeilnehmerlisteSolsafen xtl = new repTeilnehmerlisteSolsafen();
                    xtl.loadReport(dbconnect, guid, date.Date, customerString, PropertiesClass.TeilnehmerListenSortierung,
                        PropertiesClass.TeilnehmerlistenAbGewaehltemDatumErstellen, PropertiesClass.TeilnehmerlistenAssitentenInDerListe);
                    xtl.ExportToPdf(pdfPath);
                    report_is_built = true;
                
            }
            if (customerString.ToLower().Contains("cyvezo"))
            {
             
                    repTeilnehmerlisteCyvezo xtl = new repTeilnehmerlisteCyvezo();
                    xtl.loadReport(dbconnect, guid, date.Date, customerString, PropertiesClass.TeilnehmerListenSortierung, 
                        PropertiesClass.TeilnehmerlistenAbGewaehltemDatumErstellen, PropertiesClass.TeilnehmerlistenAssitentenInDerListe);
                    xtl.ExportToPdf(pdfPath);
                    report_is_built = true;
                
            }

            if (customerString.ToLower().Contains("circ"))
            {
               
                    repTeilnehmerlisteRalbeTia xtl = new repTeilnehmerlisteRalbeTia();
                    xtl.loadReport(dbconnect, guid, date.Date, customerString, PropertiesClass.TeilnehmerListenSortierung,
                        PropertiesClass.TeilnehmerlistenAbGewaehltemDatumErstellen, PropertiesClass.TeilnehmerlistenAssitentenInDerListe);
                    xtl.ExportToPdf(pdfPath);
                    report_is_built = true;
               
            }

            // Runs only if no earlier branch has exported, whichever marker caused it. Branches
            // after this one still run and overwrite the file if they match.
            if (customerString.ToLower().Contains("uni") && !report_is_built)
            {
               
                    repTeilnehmerlisteUHd xtl = new repTeilnehmerlisteUHd();
                    xtl.loadReport(dbconnect, guid, date.Date, customerString, PropertiesClass.TeilnehmerListenSortierung, 
                        PropertiesClass.TeilnehmerlistenAbGewaehltemDatumErstellen, PropertiesClass.TeilnehmerlistenAssitentenInDerListe);
                    xtl.ExportToPdf(pdfPath);
                    report_is_built = true;
               
            }


            if (customerString.ToLower().Contains("braun"))
            {
              
                    // The customer name is read again in its original case. It is the same value
                    // as customerString.
                    MITETOR.Report.repAquaStadtbad xtl = new MITETOR.Report.repAquaStadtbad();
                    string c = string.Empty;
                    if (PropertiesClass.NameDesKunden != null) c = PropertiesClass.NameDesKunden.ToString();

                    // This report's loadReport takes two extra boolean arguments, true after the
                    // date and false before the assistants setting, so its argument order differs
                    // from the other calls.
                    xtl.loadReport(dbconnect, guid, date.Date, true, c, PropertiesClass.TeilnehmerListenSortierung, 
                        PropertiesClass.TeilnehmerlistenAbGewaehltemDatumErstellen, false, PropertiesClass.TeilnehmerlistenAssitentenInDerListe);
                    xtl.ExportToPdf(pdfPath);
                    report_is_built = true;
                
            }

            if (customerString.ToLower().Contains("galdara"))
            {
              
                    XPQuery<K3Daten.tblKursTimeline> xpg = new XPQuery<K3Daten.tblKursTimeline>(DevExpress.Xpo.XpoDefault.Session);
                    var kdtgt = from c in xpg
                                where c.GuidKursID.GuidKursID == guid
                                select c;
                    K3Daten.tblKursTimeline kdropti = null;

                    if (date == DateTime.MinValue)
                    {
                        if (kdtgt.Count() > 0) kdropti = kdtgt.FirstOrDefault();
                    }
                    else
                    {
                        if (kdtgt.Count() > 0)
                        {
                            bool found = false;
                            foreach (var item in kdtgt)
                            {
                                if (item.StartTime.Date == date.Date)
                                {
                                    kdropti = item;
                                    found = true;
                                }

                            }
                            if (!found)
                            {
                                if (kdtgt.Count() > 0) kdropti = kdtgt.FirstOrDefault();
                            }
                        }
                    }
                    repGALDARAFirmaStadt xtl = new repGALDARAFirmaStadt();
                    if (kdropti != null) xtl.loadForm(kdropti.AutoIDKursDates);
                    else xtl.loadForm(K3Daten.globaleWerte.Instance().KursTerminID);
                    xtl.ExportToPdf(pdfPath);
                    report_is_built = true;
                
            }


            //Standard
            if (!report_is_built)
            {

                // Fallback for a non-empty customer name that matched no branch, so some list is
                // always exported once a course entry exists.
                repTeilnehmerlisteDefault xtl = new repTeilnehmerlisteDefault();
                xtl.loadReport(dbconnect, guid, date.Date, customerString, PropertiesClass.TeilnehmerListenSortierung,
                    PropertiesClass.TeilnehmerlistenAbGewaehltemDatumErstellen, PropertiesClass.TeilnehmerlistenAssitentenInDerListe);
                xtl.ExportToPdf(pdfPath);
                report_is_built = true;


            }

            // The path is returned even when a report class wrote nothing. Callers receive the
            // path, not a check that the file exists.
            return pdfPath;
        }

        private static string TLS_FehlerbeimKursladen = "Fehler beim laden des Kurses";

        /// <summary>
        /// lässt beim Laden gespeicherter Dokumente nur MemoryStream zu
        /// </summary>
        private sealed class MemoryStreamBinder : SerializationBinder
        {
            /// <summary>
            /// Called by the formatter for each type found in the stored data.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Only the exact full name of MemoryStream binds, and the assembly name is
                // ignored.
                if (typeName == typeof(MemoryStream).FullName)
                    return typeof(MemoryStream);
                // Any other type name aborts deserialization of that stored document.
                throw new SerializationException("Unerwarteter Typ: " + typeName);
            }
        }

        #region Designer

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.SimpleButton btnProcess;
        private DevExpress.XtraEditors.SimpleButton btnDeleteAttachment;
        private DevExpress.XtraEditors.SimpleButton btnAddAttachment;
        private DevExpress.XtraEditors.CheckedListBoxControl listBoxSpontaniousDocuments;
        private DevExpress.XtraEditors.CheckedListBoxControl listBoxCourseDocuments;
        private DevExpress.XtraEditors.CheckEdit chkSendTeilnehmerliste;
        private DevExpress.XtraLayout.LayoutControlItem lcichkSendTeilnehmerliste;
        private DevExpress.XtraLayout.LayoutControlGroup lcgdefinierteKursdokumente;
        private DevExpress.XtraLayout.LayoutControlItem lcilistBoxCourseDocuments;
        private DevExpress.XtraLayout.LayoutControlGroup lcgAdHocAnhänge;
        private DevExpress.XtraLayout.LayoutControlItem lcilistBoxSpontaniousDocuments;
        private DevExpress.XtraLayout.LayoutControlItem lcibtnAddAttachment;
        private DevExpress.XtraLayout.LayoutControlItem lcibtnDeleteAttachment;
        private DevExpress.XtraLayout.LayoutControlItem lcibtnProcess;
        /// <summary>
        /// Holds short values 0, 1 and 2 for no attachment, person data and course data. It starts
        /// at 0.
        /// </summary>
        private DevExpress.XtraEditors.RadioGroup radioGroupvCalenerAnhang;
        private DevExpress.XtraLayout.LayoutControlItem lciradioGroupvCalenerAnhang;
        private DevExpress.XtraLayout.LayoutControlItem lcicbMailPriority;
        /// <summary>
        /// Public, so a caller can read the chosen MailPriority. Its items are the enum values
        /// added in the constructors.
        /// </summary>
        public DevExpress.XtraEditors.ComboBoxEdit cbMailPriority;
        public DevExpress.XtraEditors.CheckEdit chkLesebestätigung;
        private DevExpress.XtraLayout.LayoutControlItem lcichkLesebestätigung;

        /// <summary>
        /// Disposes the designer container's components, then the base form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places every control in one layout control that fills the form: participant-list
        /// checkbox, calendar radio group, priority combo, read-receipt box, course documents
        /// group, ad hoc group with its two buttons, and the confirm button. It wires the three
        /// click handlers and sets the radio group to 0 at start.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileSelector));
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.chkLesebestätigung = new DevExpress.XtraEditors.CheckEdit();
            this.cbMailPriority = new DevExpress.XtraEditors.ComboBoxEdit();
            this.radioGroupvCalenerAnhang = new DevExpress.XtraEditors.RadioGroup();
            this.btnProcess = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteAttachment = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddAttachment = new DevExpress.XtraEditors.SimpleButton();
            this.listBoxSpontaniousDocuments = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.listBoxCourseDocuments = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.chkSendTeilnehmerliste = new DevExpress.XtraEditors.CheckEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcichkSendTeilnehmerliste = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcgdefinierteKursdokumente = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcilistBoxCourseDocuments = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcgAdHocAnhänge = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcilistBoxSpontaniousDocuments = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcibtnAddAttachment = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcibtnDeleteAttachment = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcibtnProcess = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciradioGroupvCalenerAnhang = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcicbMailPriority = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcichkLesebestätigung = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkLesebestätigung.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbMailPriority.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupvCalenerAnhang.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxSpontaniousDocuments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxCourseDocuments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSendTeilnehmerliste.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcichkSendTeilnehmerliste)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgdefinierteKursdokumente)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcilistBoxCourseDocuments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgAdHocAnhänge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcilistBoxSpontaniousDocuments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcibtnAddAttachment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcibtnDeleteAttachment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcibtnProcess)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciradioGroupvCalenerAnhang)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcicbMailPriority)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcichkLesebestätigung)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.chkLesebestätigung);
            this.layoutControl1.Controls.Add(this.cbMailPriority);
            this.layoutControl1.Controls.Add(this.radioGroupvCalenerAnhang);
            this.layoutControl1.Controls.Add(this.btnProcess);
            this.layoutControl1.Controls.Add(this.btnDeleteAttachment);
            this.layoutControl1.Controls.Add(this.btnAddAttachment);
            this.layoutControl1.Controls.Add(this.listBoxSpontaniousDocuments);
            this.layoutControl1.Controls.Add(this.listBoxCourseDocuments);
            this.layoutControl1.Controls.Add(this.chkSendTeilnehmerliste);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(336, 461);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // chkLesebestätigung
            // 
            this.chkLesebestätigung.Location = new System.Drawing.Point(12, 114);
            this.chkLesebestätigung.Name = "chkLesebestätigung";
            this.chkLesebestätigung.Properties.Caption = "Lesebestätigung Anfordern";
            this.chkLesebestätigung.Size = new System.Drawing.Size(312, 20);
            this.chkLesebestätigung.StyleController = this.layoutControl1;
            this.chkLesebestätigung.TabIndex = 14;
            // 
            // cbMailPriority
            // 
            this.cbMailPriority.Location = new System.Drawing.Point(107, 90);
            this.cbMailPriority.Name = "cbMailPriority";
            this.cbMailPriority.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbMailPriority.Size = new System.Drawing.Size(217, 20);
            this.cbMailPriority.StyleController = this.layoutControl1;
            this.cbMailPriority.TabIndex = 13;
            // 
            // radioGroupvCalenerAnhang
            // 
            this.radioGroupvCalenerAnhang.EditValue = ((short)(0));
            this.radioGroupvCalenerAnhang.Location = new System.Drawing.Point(12, 52);
            this.radioGroupvCalenerAnhang.Name = "radioGroupvCalenerAnhang";
            this.radioGroupvCalenerAnhang.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((short)(0)), "kein Anhang"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((short)(1)), "Personendaten"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((short)(2)), "Kursdaten")});
            this.radioGroupvCalenerAnhang.Size = new System.Drawing.Size(312, 34);
            this.radioGroupvCalenerAnhang.StyleController = this.layoutControl1;
            this.radioGroupvCalenerAnhang.TabIndex = 12;
            // 
            // btnProcess
            // 
            this.btnProcess.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnProcess.ImageOptions.SvgImage")));
            this.btnProcess.Location = new System.Drawing.Point(12, 413);
            this.btnProcess.Name = "btnProcess";
            this.btnProcess.Size = new System.Drawing.Size(312, 36);
            this.btnProcess.StyleController = this.layoutControl1;
            this.btnProcess.TabIndex = 9;
            this.btnProcess.Text = "Anwenden auf eMail";
            this.btnProcess.Click += new System.EventHandler(this.btnProcess_Click);
            // 
            // btnDeleteAttachment
            // 
            this.btnDeleteAttachment.Location = new System.Drawing.Point(24, 375);
            this.btnDeleteAttachment.Name = "btnDeleteAttachment";
            this.btnDeleteAttachment.Size = new System.Drawing.Size(53, 22);
            this.btnDeleteAttachment.StyleController = this.layoutControl1;
            this.btnDeleteAttachment.TabIndex = 8;
            this.btnDeleteAttachment.Text = "LÖSCHEN";
            this.btnDeleteAttachment.Click += new System.EventHandler(this.btnDeleteAttachment_Click);
            // 
            // btnAddAttachment
            // 
            this.btnAddAttachment.Location = new System.Drawing.Point(81, 375);
            this.btnAddAttachment.Name = "btnAddAttachment";
            this.btnAddAttachment.Size = new System.Drawing.Size(231, 22);
            this.btnAddAttachment.StyleController = this.layoutControl1;
            this.btnAddAttachment.TabIndex = 7;
            this.btnAddAttachment.Text = "Anhang hinzufügen";
            this.btnAddAttachment.Click += new System.EventHandler(this.btnAddAttachment_Click);
            // 
            // listBoxSpontaniousDocuments
            // 
            this.listBoxSpontaniousDocuments.Cursor = System.Windows.Forms.Cursors.Default;
            this.listBoxSpontaniousDocuments.Location = new System.Drawing.Point(24, 266);
            this.listBoxSpontaniousDocuments.Name = "listBoxSpontaniousDocuments";
            this.listBoxSpontaniousDocuments.Size = new System.Drawing.Size(288, 105);
            this.listBoxSpontaniousDocuments.StyleController = this.layoutControl1;
            this.listBoxSpontaniousDocuments.TabIndex = 6;
            // 
            // listBoxCourseDocuments
            // 
            this.listBoxCourseDocuments.Cursor = System.Windows.Forms.Cursors.Default;
            this.listBoxCourseDocuments.Location = new System.Drawing.Point(24, 171);
            this.listBoxCourseDocuments.Name = "listBoxCourseDocuments";
            this.listBoxCourseDocuments.Size = new System.Drawing.Size(288, 46);
            this.listBoxCourseDocuments.StyleController = this.layoutControl1;
            this.listBoxCourseDocuments.TabIndex = 5;
            // 
            // chkSendTeilnehmerliste
            // 
            this.chkSendTeilnehmerliste.Location = new System.Drawing.Point(12, 12);
            this.chkSendTeilnehmerliste.Name = "chkSendTeilnehmerliste";
            this.chkSendTeilnehmerliste.Properties.Caption = "Teilnehmerliste Anhängen";
            this.chkSendTeilnehmerliste.Size = new System.Drawing.Size(312, 20);
            this.chkSendTeilnehmerliste.StyleController = this.layoutControl1;
            this.chkSendTeilnehmerliste.TabIndex = 4;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcichkSendTeilnehmerliste,
            this.lcgdefinierteKursdokumente,
            this.lcgAdHocAnhänge,
            this.lcibtnProcess,
            this.lciradioGroupvCalenerAnhang,
            this.lcicbMailPriority,
            this.lcichkLesebestätigung});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(336, 461);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lcichkSendTeilnehmerliste
            // 
            this.lcichkSendTeilnehmerliste.Control = this.chkSendTeilnehmerliste;
            this.lcichkSendTeilnehmerliste.Location = new System.Drawing.Point(0, 0);
            this.lcichkSendTeilnehmerliste.Name = "lcichkSendTeilnehmerliste";
            this.lcichkSendTeilnehmerliste.Size = new System.Drawing.Size(316, 24);
            this.lcichkSendTeilnehmerliste.TextSize = new System.Drawing.Size(0, 0);
            this.lcichkSendTeilnehmerliste.TextVisible = false;
            // 
            // lcgdefinierteKursdokumente
            // 
            this.lcgdefinierteKursdokumente.ExpandButtonVisible = true;
            this.lcgdefinierteKursdokumente.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcilistBoxCourseDocuments});
            this.lcgdefinierteKursdokumente.Location = new System.Drawing.Point(0, 126);
            this.lcgdefinierteKursdokumente.Name = "lcgdefinierteKursdokumente";
            this.lcgdefinierteKursdokumente.Size = new System.Drawing.Size(316, 95);
            this.lcgdefinierteKursdokumente.Text = "definierte Kursdokumente";
            // 
            // lcilistBoxCourseDocuments
            // 
            this.lcilistBoxCourseDocuments.Control = this.listBoxCourseDocuments;
            this.lcilistBoxCourseDocuments.Location = new System.Drawing.Point(0, 0);
            this.lcilistBoxCourseDocuments.Name = "lcilistBoxCourseDocuments";
            this.lcilistBoxCourseDocuments.Size = new System.Drawing.Size(292, 50);
            this.lcilistBoxCourseDocuments.TextSize = new System.Drawing.Size(0, 0);
            this.lcilistBoxCourseDocuments.TextVisible = false;
            // 
            // lcgAdHocAnhänge
            // 
            this.lcgAdHocAnhänge.ExpandButtonVisible = true;
            this.lcgAdHocAnhänge.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcilistBoxSpontaniousDocuments,
            this.lcibtnAddAttachment,
            this.lcibtnDeleteAttachment});
            this.lcgAdHocAnhänge.Location = new System.Drawing.Point(0, 221);
            this.lcgAdHocAnhänge.Name = "lcgAdHocAnhänge";
            this.lcgAdHocAnhänge.Size = new System.Drawing.Size(316, 180);
            this.lcgAdHocAnhänge.Text = "Ad Hoc Anhänge";
            // 
            // lcilistBoxSpontaniousDocuments
            // 
            this.lcilistBoxSpontaniousDocuments.Control = this.listBoxSpontaniousDocuments;
            this.lcilistBoxSpontaniousDocuments.Location = new System.Drawing.Point(0, 0);
            this.lcilistBoxSpontaniousDocuments.Name = "lcilistBoxSpontaniousDocuments";
            this.lcilistBoxSpontaniousDocuments.Size = new System.Drawing.Size(292, 109);
            this.lcilistBoxSpontaniousDocuments.TextSize = new System.Drawing.Size(0, 0);
            this.lcilistBoxSpontaniousDocuments.TextVisible = false;
            // 
            // lcibtnAddAttachment
            // 
            this.lcibtnAddAttachment.Control = this.btnAddAttachment;
            this.lcibtnAddAttachment.Location = new System.Drawing.Point(57, 109);
            this.lcibtnAddAttachment.Name = "lcibtnAddAttachment";
            this.lcibtnAddAttachment.Size = new System.Drawing.Size(235, 26);
            this.lcibtnAddAttachment.TextSize = new System.Drawing.Size(0, 0);
            this.lcibtnAddAttachment.TextVisible = false;
            // 
            // lcibtnDeleteAttachment
            // 
            this.lcibtnDeleteAttachment.Control = this.btnDeleteAttachment;
            this.lcibtnDeleteAttachment.Location = new System.Drawing.Point(0, 109);
            this.lcibtnDeleteAttachment.Name = "lcibtnDeleteAttachment";
            this.lcibtnDeleteAttachment.Size = new System.Drawing.Size(57, 26);
            this.lcibtnDeleteAttachment.TextSize = new System.Drawing.Size(0, 0);
            this.lcibtnDeleteAttachment.TextVisible = false;
            // 
            // lcibtnProcess
            // 
            this.lcibtnProcess.Control = this.btnProcess;
            this.lcibtnProcess.Location = new System.Drawing.Point(0, 401);
            this.lcibtnProcess.Name = "lcibtnProcess";
            this.lcibtnProcess.Size = new System.Drawing.Size(316, 40);
            this.lcibtnProcess.TextSize = new System.Drawing.Size(0, 0);
            this.lcibtnProcess.TextVisible = false;
            // 
            // lciradioGroupvCalenerAnhang
            // 
            this.lciradioGroupvCalenerAnhang.Control = this.radioGroupvCalenerAnhang;
            this.lciradioGroupvCalenerAnhang.Location = new System.Drawing.Point(0, 24);
            this.lciradioGroupvCalenerAnhang.Name = "lciradioGroupvCalenerAnhang";
            this.lciradioGroupvCalenerAnhang.Size = new System.Drawing.Size(316, 54);
            this.lciradioGroupvCalenerAnhang.Text = "vCalener Anhang";
            this.lciradioGroupvCalenerAnhang.TextLocation = DevExpress.Utils.Locations.Top;
            this.lciradioGroupvCalenerAnhang.TextSize = new System.Drawing.Size(83, 13);
            // 
            // lcicbMailPriority
            // 
            this.lcicbMailPriority.Control = this.cbMailPriority;
            this.lcicbMailPriority.Location = new System.Drawing.Point(0, 78);
            this.lcicbMailPriority.Name = "lcicbMailPriority";
            this.lcicbMailPriority.Size = new System.Drawing.Size(316, 24);
            this.lcicbMailPriority.Text = "eMail Priorität";
            this.lcicbMailPriority.TextSize = new System.Drawing.Size(83, 13);
            // 
            // lcichkLesebestätigung
            // 
            this.lcichkLesebestätigung.Control = this.chkLesebestätigung;
            this.lcichkLesebestätigung.Location = new System.Drawing.Point(0, 102);
            this.lcichkLesebestätigung.Name = "lcichkLesebestätigung";
            this.lcichkLesebestätigung.Size = new System.Drawing.Size(316, 24);
            this.lcichkLesebestätigung.TextSize = new System.Drawing.Size(0, 0);
            this.lcichkLesebestätigung.TextVisible = false;
            // 
            // FileSelector
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(336, 461);
            this.Controls.Add(this.layoutControl1);
            this.Name = "FileSelector";
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkLesebestätigung.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbMailPriority.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupvCalenerAnhang.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxSpontaniousDocuments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxCourseDocuments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSendTeilnehmerliste.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcichkSendTeilnehmerliste)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgdefinierteKursdokumente)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcilistBoxCourseDocuments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgAdHocAnhänge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcilistBoxSpontaniousDocuments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcibtnAddAttachment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcibtnDeleteAttachment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcibtnProcess)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciradioGroupvCalenerAnhang)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcicbMailPriority)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcichkLesebestätigung)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
