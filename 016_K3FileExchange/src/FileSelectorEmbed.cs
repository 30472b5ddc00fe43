/*
 * A WinForms user control for choosing the files that go with an outgoing e-mail about a course.
 * It unpacks the documents stored for a course from the database into a local documents folder and
 * lists them. The user can add more files from disk, and a participant-list PDF can be generated
 * on request. loadDocsFormStorage, called directly or through the Guid constructor, sets the
 * course entry m, which must be set before the participant list can be attached. getResultsDone
 * and btnProcess_Click turn the checked list entries into the two public path dictionaries, and
 * CreateVCalendarData writes an .ics file for one participant.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraEditors;
using System.IO;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using K3Daten;

using K3.Reports;
using KursOrganizer;
using System.Net.Mail;

namespace K3FileExchange
{
    /// <summary>
    /// Makes the control show up in the designer toolbox so it can be dropped onto host forms at
    /// design time.
    /// </summary>
    [ToolboxItem(true)]
    [DesignTimeVisible(true)]

    public class FileSelectorEmbed : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Paths of checked course documents plus the optional participant list. Keys continue the
        /// running counter that starts in dictPdfDocsAdHocAttachments, so they do not start at 0
        /// when ad hoc files were checked.
        /// </summary>
        public Dictionary<int, string> dictPdfDocs1 = new Dictionary<int, string>();


        /// <summary>
        /// Paths of checked ad hoc files, keyed 0, 1, 2… in list order. They are rebuilt from the
        /// list box each time the results are collected.
        /// </summary>
        public Dictionary<int, string> dictPdfDocsAdHocAttachments = new Dictionary<int, string>();

        BinaryFormatter bformatter;

        /// <summary>
        /// Course entry found by the last successful loadDocsFormStorage. The participant list is
        /// only produced while this is non-null.
        /// </summary>
        tblKursTimelineMainEntry m = null;
        /// <summary>
        /// Selection from the vCalendar radio group; its order matches the radio values 0, 1 and 2
        /// mapped in SetAttachmentUsage and btnProcess_Click.
        /// </summary>
        public enum vCardAttachment
        {
            noAttachment,
            PersonAttachment,
            CourseAttachment,
        }
        /// <summary>
        /// Set only by SetAttachmentUsage or btnProcess_Click. If the radio value is none of "0",
        /// "1" or "2", it keeps its previous value.
        /// </summary>
        public FileSelectorEmbed.vCardAttachment AttachmentUsage { get; set; }


        /// <summary>
        /// Holds at most one participant and the .ics path written for them, because both
        /// CreateVCalendarData overloads clear it before adding.
        /// </summary>
        public Dictionary<tblTeilnehmer, string> dictVCalenderAttachment = new Dictionary<tblTeilnehmer, string>();
        /// <summary>
        /// Adds the chosen file's full path as both value and display text, pre-checked so it is
        /// collected by default. Cancelling the dialog adds nothing.
        /// </summary>
        private void btnAddAttachment_Click(object sender, EventArgs e)
        {

            using (OpenFileDialog dlg = new OpenFileDialog())
            {

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    FileInfo fi = new FileInfo(dlg.FileName);
                    listBoxSpontaniousDocuments.Items.Add(fi.FullName, fi.FullName, CheckState.Checked, true);
                }
            }
            // Repaints the list even when the dialog was cancelled.
            listBoxSpontaniousDocuments.Refresh();

        }
        K3Daten.globaleWerte GlobaleWerte = K3Daten.globaleWerte.Instance();

        /// <summary>
        /// Writes a calendar file for one participant without course context and records it as the
        /// only vCalendar attachment. The text comes from VKalenderExporter(teil).
        /// </summary>
        public void CreateVCalendarData(K3Daten.tblTeilnehmer teil)
        {
            // Clearing first means a repeated call for the same participant cannot throw on a
            // duplicate key.
            dictVCalenderAttachment.Clear();
            
            // The vCalendar folder is created under the assembly directory if it is missing; the
            // .ics itself is written to the assembly directory with the folder name used as a file
            // prefix.
            bool exists = Directory.Exists(Path.Combine(K3Daten.streamHelper.AssemblyDirectory, "vCalendar"));
            if (!exists) Directory.CreateDirectory(Path.Combine(K3Daten.streamHelper.AssemblyDirectory, "vCalendar"));
            // Dots are stripped from the culture's short date and colons from the short time (for
            // example 14:30 becomes 1430), giving a name such as vCalendar + TNID + date digits +
            // time digits + .ics.
            string datum = DateTime.Today.ToShortDateString();
            datum = datum.Replace(".", "");
            string timestring = DateTime.Now.ToShortTimeString();
            timestring = timestring.Replace(":", "");
            K3Daten.Data.TextDatei textWriter = new K3Daten.Data.TextDatei();
            // The path is recomputed for the dictionary below from the same datum and timestring,
            // so both lines name the same file.
            textWriter.WriteFile(Path.Combine(K3Daten.streamHelper.AssemblyDirectory, "vCalendar" + teil.TNID.ToString() + datum + timestring + ".ics"), K3Daten.Data.SchedulerInitialzer.VKalenderExporter(teil));
            dictVCalenderAttachment.Add(teil, Path.Combine(K3Daten.streamHelper.AssemblyDirectory, "vCalendar" + teil.TNID.ToString() + datum + timestring + ".ics"));
        }
        /// <summary>
        /// Same as the participant-only overload, but the calendar text is built from both the
        /// participant and the given course entry.
        /// </summary>
        public void CreateVCalendarData(K3Daten.tblKursTimelineMainEntry main, K3Daten.tblTeilnehmer teil)
        {
            dictVCalenderAttachment.Clear();
            bool exists = Directory.Exists(Path.Combine(K3Daten.streamHelper.AssemblyDirectory,"vCalendar"));
            if (!exists) Directory.CreateDirectory(Path.Combine(K3Daten.streamHelper.AssemblyDirectory, "vCalendar"));
            string datum = DateTime.Today.ToShortDateString();
            datum = datum.Replace(".", "");
            string timestring = DateTime.Now.ToShortTimeString();
            timestring = timestring.Replace(":", "");
            K3Daten.Data.TextDatei textWriter = new K3Daten.Data.TextDatei();
            // A second call within the same minute for the same participant gives the same file
            // name and overwrites the earlier file.
            textWriter.WriteFile(Path.Combine(K3Daten.streamHelper.AssemblyDirectory, "vCalendar" + teil.TNID.ToString() +  datum + timestring +  ".ics"), K3Daten.Data.SchedulerInitialzer.VKalenderExporter(teil, main));

            dictVCalenderAttachment.Add(teil , Path.Combine(K3Daten.streamHelper.AssemblyDirectory, "vCalendar" + teil.TNID.ToString() + datum + timestring + ".ics"));
        }

        /// <summary>
        /// Constructor used when no course is known yet. Both list boxes stay empty until
        /// loadDocsFormStorage is called.
        /// </summary>
        public FileSelectorEmbed()
        {
            InitializeComponent();
            K3Daten.LocalizeExtension.LocalizeNow(this);
            // Loads the shared properties once if they are not loaded yet, so the defaults read
            // below are available.
            if (!MITETOR.classes.publicProperties.InstanceLoaded) MITETOR.classes.publicProperties.Instance().load();
            // Pre-sets the read-receipt box from the stored default; the host reads
            // chkLesebestätigung directly because it is public.
            chkLesebestätigung.Checked = MITETOR.classes.publicProperties.Instance().PropertiesClass.NutzeImmerAnforderungEinerEmailBestätigung;
            // Fills the priority combo with the MailPriority enum values themselves, so
            // SelectedItem holds a MailPriority and not a string.
            cbMailPriority.Properties.Items.AddRange(Enum.GetValues(typeof(MailPriority)));
            cbMailPriority.SelectedItem = MITETOR.classes.publicProperties.Instance().PropertiesClass.EMailPrioritätStandard;
        }

   
        /// <summary>
        /// Read by a field initializer, so it is captured when the control is created, ahead of the
        /// constructor bodies. loadeReport takes its customer name and list settings from here.
        /// </summary>
        KursOrganizer.CProperties PropertiesClass = MITETOR.classes.publicProperties.Instance().PropertiesClass;
        /// <summary>
        /// Same setup as the parameterless constructor, then loads the course's stored documents
        /// straight away.
        /// </summary>
        public FileSelectorEmbed(Guid kursGuid)
        {
            InitializeComponent();
            K3Daten.LocalizeExtension.LocalizeNow(this);
            if (!MITETOR.classes.publicProperties.InstanceLoaded) MITETOR.classes.publicProperties.Instance().load();
            chkLesebestätigung.Checked = MITETOR.classes.publicProperties.Instance().PropertiesClass.NutzeImmerAnforderungEinerEmailBestätigung;
            cbMailPriority.Properties.Items.AddRange(Enum.GetValues(typeof(MailPriority)));
            cbMailPriority.SelectedItem = MITETOR.classes.publicProperties.Instance().PropertiesClass.EMailPrioritätStandard;
            loadDocsFormStorage(kursGuid);
        }

        K3Daten.Data.centralTempDataStore data = K3Daten.Data.centralTempDataStore.Instance();
        /// <summary>
        /// Rebuilds the course document list for a course main-entry Guid. Guid.Empty only clears
        /// the lists and dictionaries. An unknown Guid clears them and returns with m set to null.
        /// Otherwise each stored document is unpacked to disk and listed.
        /// </summary>
        public void loadDocsFormStorage(Guid kursGuid)
        {
            string idKP;
            // The empty-Guid branch leaves m and GuidToStore as they were, so a course loaded
            // earlier can still drive the participant list.
            if (kursGuid == Guid.Empty)
            {
                this.dictPdfDocs1.Clear();
                this.dictPdfDocsAdHocAttachments.Clear();

                listBoxCourseDocuments.Items.Clear();

            }
            else
            {


                GuidToStore = kursGuid;
                // The pool ID is reset on each course load.
                KursPoolIDToStore = 0;
                dictPdfDocs1.Clear();
                dictPdfDocsAdHocAttachments.Clear();
                listBoxCourseDocuments.Items.Clear();
                // m is stored in the field because getResultsDone and btnProcess_Click later use
                // it for the participant list.
                m = dbLookUp.getMaintimelineByGuid(GuidToStore);
                if (m != null) { idKP = m.KursIDReftblKursPool.IDKursPool.ToString(); }
                else idKP = string.Empty;
                if (m == null)
                {
                    return;
                }

                // Matches documents bound to a course either by this course's Guid string or by
                // its pool ID string. Both sides also require isBoundToCourse, so unbound
                // documents never appear.
                var result = from c in new DevExpress.Xpo.XPQuery<K3Daten.centralGeneratedDocuments>(DevExpress.Xpo.XpoDefault.Session) where (c.boundToSingleCourseGuid == GuidToStore.ToString() && c.isBoundToCourse== true) | (c.boundToCourse == idKP && c.isBoundToCourse == true) select c;

                // BeginUpdate suppresses repaints while items are added; EndUpdate at the end of
                // the loop resumes them.
                listBoxCourseDocuments.BeginUpdate();
                listBoxCourseDocuments.Items.Clear();
                foreach (centralGeneratedDocuments doc in result)
                {
                    // A new formatter per document, restricted by MemoryStreamBinder to the
                    // MemoryStream type.
                    IFormatter formatter = new BinaryFormatter();
                    formatter.Binder = new MemoryStreamBinder();
                    using (MemoryStream s = new MemoryStream(doc.doc))
                    {


                        // Stored bytes are first decompressed, then deserialized into the
                        // MemoryStream that holds the file content.
                        using (MemoryStream s2 = (MemoryStream)formatter.Deserialize(new MemoryStream(streamHelper.Decompress(s))))
                        {
                            // Each document is written to the documents folder under its DocName,
                            // so two documents with the same name share one path and the later
                            // write wins.
                            string path = Path.Combine (Path.Combine (streamHelper.AssemblyDirectory, "documents"), doc.DocName);
                            try
                            {
                                streamHelper.ConvertMemoryStreamToFileStream_1(s2, path);
                            }
                            catch { }

                            // When the pool attachment rule is keine_Anhnge_immer_auswhlen_mglich,
                            // entries start unchecked and the user opts in. Under every other rule
                            // they start checked.
                            if(MITETOR.classes.publicProperties.Instance().PropertiesClass.VersandRegelDateiAnhaengeAusKursPool == KursOrganizer.CProperties.DateiAnhaengeAusKursPool.keine_Anhnge_immer_auswhlen_mglich) listBoxCourseDocuments.Items.Add(path, path, CheckState.Unchecked, true);
                            else listBoxCourseDocuments.Items.Add(path, path, CheckState.Checked, true);



                        }
                    }

                }
                this.listBoxCourseDocuments.Refresh();
                this.listBoxCourseDocuments.EndUpdate();


            }


        }

        /// <summary>
        /// Limits deserialization of stored documents to MemoryStream. Any other type name in the
        /// stream ends in a SerializationException instead of a type being loaded.
        /// </summary>
        private sealed class MemoryStreamBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(MemoryStream).FullName) return typeof(MemoryStream);
                throw new SerializationException("Unerwarteter Typ: " + typeName);
            }
        }

        /// <summary>
        /// Empties both lists and both path dictionaries. It leaves m, GuidToStore and the
        /// vCalendar dictionary untouched.
        /// </summary>
        public void ResetData()
        {
            listBoxCourseDocuments.Items.Clear();
            listBoxSpontaniousDocuments.Items.Clear();
            dictPdfDocs1.Clear();
            dictPdfDocsAdHocAttachments.Clear();
        }

        /// <summary>
        /// Collects the current selection into the path dictionaries without touching
        /// AttachmentUsage or the vCalendar dictionary.
        /// </summary>
        public void getResultsDone()
        {
            // One counter runs across both loops. For example, two checked ad hoc files get keys 0
            // and 1, three checked course documents get 2, 3 and 4, and the participant list gets
            // 5.
            int v = 0;
            dictPdfDocs1.Clear();
            dictPdfDocsAdHocAttachments.Clear();
            for (int i = 0; i < listBoxSpontaniousDocuments.Items.Count; i++)
            {
                if (this.listBoxSpontaniousDocuments.GetItemCheckState(i) == CheckState.Checked)
                {

                    string ValueMember = (string)this.listBoxSpontaniousDocuments.GetItemValue(i);

                    this.dictPdfDocsAdHocAttachments.Add(v, ValueMember);
                    v++;

                }
            }
            // Course documents continue the key sequence instead of restarting at 0.
            for (int i = 0; i < listBoxCourseDocuments.Items.Count; i++)
            {
                if (this.listBoxCourseDocuments.GetItemCheckState(i) == CheckState.Checked)
                {

                    string ValueMember = (string)this.listBoxCourseDocuments.GetItemValue(i);

                    this.dictPdfDocs1.Add(v, ValueMember);
                    v++;

                }
            }
            // Without a loaded course the participant list is left out. The returned path may be an
            // empty string when the course is no longer found.
            if (chkSendTeilnehmerliste.Checked == true && this.m != null)
            {
                // The course's first date chooses which dated timeline loadeReport prints.
                var firstEntry = this.m.getRealFirstDate;

                this.dictPdfDocs1.Add(v, loadeReport(firstEntry, this.m.GuidKursID));
                v++;
            }
        }


      
        /// <summary>
        /// Maps the radio value to AttachmentUsage without collecting any files.
        /// </summary>
        public void SetAttachmentUsage()
        {
            // The designer stores the values as shorts 0 to 2, so ToString yields "0", "1" or "2".
            // The initial value is 0.
            switch (radioGroup1.EditValue.ToString())
            {
                case "0":
                    AttachmentUsage = vCardAttachment.noAttachment;
                    break;
                case "1":
                    AttachmentUsage = vCardAttachment.PersonAttachment;
                    break;
                case "2":
                    AttachmentUsage = vCardAttachment.CourseAttachment;
                    break;
            }
        }
        /// <summary>
        /// Apply button. It performs the collection done in getResultsDone and the mapping done in
        /// SetAttachmentUsage, then empties the vCalendar dictionary. CreateVCalendarData therefore
        /// has to be called after this click for a calendar file to remain recorded.
        /// </summary>
        private void btnProcess_Click(object sender, EventArgs e)
        {
            int v = 0;
            dictPdfDocs1.Clear();
            dictPdfDocsAdHocAttachments.Clear();
            for (int i = 0; i < listBoxSpontaniousDocuments.Items.Count; i++)
            {
                if (this.listBoxSpontaniousDocuments.GetItemCheckState(i) == CheckState.Checked)
                {
                 
                        string ValueMember = (string)this.listBoxSpontaniousDocuments.GetItemValue(i);
                       
                            this.dictPdfDocsAdHocAttachments.Add(v, ValueMember);
                        v++;
                    
                }
            }
            for (int i = 0; i < listBoxCourseDocuments.Items.Count; i++)
            {
                if (this.listBoxCourseDocuments.GetItemCheckState(i) == CheckState.Checked)
                {

                    string ValueMember = (string)this.listBoxCourseDocuments.GetItemValue(i);

                    this.dictPdfDocs1.Add(v, ValueMember);
                    v++;

                }
            }
                // Same condition as in getResultsDone: the participant list is added only when the
                // box is checked and a course was loaded.
                if (chkSendTeilnehmerliste.Checked == true && this.m != null)
                {
                    var firstEntry = this.m.getRealFirstDate;

                    this.dictPdfDocs1.Add(v, loadeReport(firstEntry, this.m.GuidKursID));
                    v++;
                }
            switch (radioGroup1.EditValue.ToString())
            {
                case "0":
                    AttachmentUsage = vCardAttachment.noAttachment;
                    break;
                case "1":
                    AttachmentUsage = vCardAttachment.PersonAttachment;
                    break;
                case "2":
                    AttachmentUsage = vCardAttachment.CourseAttachment;
                    break;
            }
            // Any .ics recorded before Apply is dropped here.
            dictVCalenderAttachment.Clear();
        }
            

      /// <summary>
      /// Set from the Guid passed to loadDocsFormStorage. It is the key used for the timeline
      /// lookup and the document query.
      /// </summary>
      public  Guid GuidToStore { get; set;}
        public int KursPoolIDToStore { get; set; }
        /// <summary>
        /// Removes the highlighted ad hoc entry from the list; the dictionaries only change when
        /// the results are collected again.
        /// </summary>
        private void btnDeleteAttachment_Click(object sender, EventArgs e)
        {   
            this.listBoxSpontaniousDocuments.Items.Remove(this.listBoxSpontaniousDocuments.SelectedItem);
            listBoxSpontaniousDocuments.Refresh();
        }
        /// <summary>
        /// Exports a participant list PDF for the course with the given Guid and returns its path.
        /// The report layout is chosen by substrings of the configured customer name. An unknown
        /// course gives an empty string and no file.
        /// </summary>
        private string loadeReport(DateTime date, Guid guid)
        {
            string sampleMark = string.Empty;
            // This local m is looked up again from the Guid and hides the field of the same name.
            tblKursTimelineMainEntry m = dbLookUp.getMaintimelineByGuid(guid);
            if (m == null) { return string.Empty; }
            // Today's date formatted as dd.MM.yyyy with the dots removed leaves eight digits,
            // day-month-year, which go into the file name after "Stand".
            var tag = DateTime.Today.ToString("dd.MM.yyyy");
            tag = tag.Replace(".", "");
            // Gives documents/Teilnehmerliste <Kursnummer> - <DisplayedKursName> Stand
            // <digits>.pdf under the assembly directory.
            string report = Path.Combine ("documents", "Teilnehmerliste " + m.Kursnummer + " - " + m.DisplayedKursName + " Stand " + tag);
            string path2 = Path.Combine(K3Daten.streamHelper.AssemblyDirectory, report + ".pdf");
            // A missing customer name leaves sampleMark empty, which selects the default layouts
            // below.
            if (PropertiesClass.NameDesKunden != null) sampleMark = PropertiesClass.NameDesKunden.ToString();

            // Records whether any branch exported a report, so the fallback at the end runs only
            // when none matched.
            bool xyz = false;
            // The checks that follow are separate ifs, not else-ifs. A name that matches several
            // of them exports several reports to the same path2, and the last export wins.
            if (sampleMark == string.Empty)
            {
                repTeilnehmerlisteDefault rep = new repTeilnehmerlisteDefault();
                rep.loadReport(dbconnect, guid, date.Date, sampleMark, PropertiesClass.TeilnehmerListenSortierung, PropertiesClass.TeilnehmerlistenAbGewaehltemDatumErstellen, PropertiesClass.TeilnehmerlistenAssitentenInDerListe);
                rep.ExportToPdf(path2);
                xyz = true;
            }
            // Matching is case-insensitive because sampleMark is lowered before each Contains.
            if (sampleMark.ToLower().Contains("beispielkunde a"))
            {
                // Collects all timeline rows of the course to pick the dated session the report
                // prints.
                var limit = from c in new DevExpress.Xpo.XPQuery<tblKursTimeline>(DevExpress.Xpo.XpoDefault.Session) where c.GuidKursID.GuidKursID == guid select c;
                tblKursTimeline ktl2 = null;
                // With no date given, the first timeline row is used.
                if (date == DateTime.MinValue)
                {
                    if (limit.Count() > 0)
                        ktl2 = limit.FirstOrDefault();
                }
                else
                {
                    if (limit.Count() > 0)
                    {
                        bool found = false;
                        // The loop does not stop at a match, so when several sessions fall on the
                        // date, the last one found is used.
                        foreach (tblKursTimeline x in limit)
                        {

                            if (x.StartTime.Date == date.Date)
                            {
                                ktl2 = x;
                                found = true;
                            }
                        }
                        // With a date that has no session, the first timeline row is used instead.
                        if (!found)
                        {
                            if (limit.Count() > 0)
                                ktl2 = limit.FirstOrDefault();
                        }
                    }
                }
                MITETOR.Reports.repLanmetor rep = new MITETOR.Reports.repLanmetor();
                // With no timeline rows at all, the report falls back to the globally selected
                // course date ID.
                if (ktl2 != null)
                    rep.loadForm(ktl2.AutoIDKursDates);
                else rep.loadForm(K3Daten.globaleWerte.Instance().KursTerminID);
                rep.ExportToPdf(path2);
                xyz = true;
            }
            // Same timeline selection as the previous branch, feeding a different form report.
            if (sampleMark.ToLower().Contains("quanoto"))
            {
                var limit = from c in new DevExpress.Xpo.XPQuery<tblKursTimeline>(DevExpress.Xpo.XpoDefault.Session) where c.GuidKursID.GuidKursID == guid select c;
                tblKursTimeline ktl2 = null;
                if (date == DateTime.MinValue)
                {
                    if (limit.Count() > 0)
                        ktl2 = limit.FirstOrDefault();
                }
                else
                {
                    if (limit.Count() > 0)
                    {
                        bool found = false;
                        foreach (tblKursTimeline x in limit)
                        {

                            if (x.StartTime.Date == date.Date)
                            {
                                ktl2 = x;
                                found = true;
                            }
                        }
                        if (!found)
                        {
                            if (limit.Count() > 0)
                                ktl2 = limit.FirstOrDefault();
                        }
                    }
                }
                MITETOR.Reports.repTeilnehmerListeBelravia rep = new MITETOR.Reports.repTeilnehmerListeBelravia();
                if (ktl2 != null)
                    rep.loadForm(ktl2.AutoIDKursDates);
                else rep.loadForm(K3Daten.globaleWerte.Instance().KursTerminID);
                rep.ExportToPdf(path2);
                xyz = true;
            }
            // Same timeline selection; this report's loadForm also receives true as a second
            // argument.
            if (sampleMark.ToLower().Contains("alsavia"))
            {
                var limit = from c in new DevExpress.Xpo.XPQuery<tblKursTimeline>(DevExpress.Xpo.XpoDefault.Session) where c.GuidKursID.GuidKursID == guid select c;
                tblKursTimeline ktl2 = null;
                if (date == DateTime.MinValue)
                {
                    if (limit.Count() > 0)
                        ktl2 = limit.FirstOrDefault();
                }
                else
                {
                    if (limit.Count() > 0)
                    {
                        bool found = false;
                        foreach (tblKursTimeline x in limit)
                        {

                            if (x.StartTime.Date == date.Date)
                            {
                                ktl2 = x;
                                found = true;
                            }
                        }
                        if (!found)
                        {
                            if (limit.Count() > 0)
                                ktl2 = limit.FirstOrDefault();
                        }
                    }
                }

                MITETOR.Reports.repAlsaviaBild rep = new MITETOR.Reports.repAlsaviaBild();
                if (ktl2 != null)
                    rep.loadForm(ktl2.AutoIDKursDates, true);
                else rep.loadForm(K3Daten.globaleWerte.Instance().KursTerminID, true);
                rep.ExportToPdf(path2);
                xyz = true;

            }
            // Same timeline selection, feeding another form report.
            if (sampleMark.ToLower().Contains("wiener bildungsakademie"))
            {
                var limit = from c in new DevExpress.Xpo.XPQuery<tblKursTimeline>(DevExpress.Xpo.XpoDefault.Session) where c.GuidKursID.GuidKursID == guid select c;
                tblKursTimeline ktl2 = null;
                if (date == DateTime.MinValue)
                {
                    if (limit.Count() > 0)
                        ktl2 = limit.FirstOrDefault();
                }
                else
                {
                    if (limit.Count() > 0)
                    {
                        bool found = false;
                        foreach (tblKursTimeline x in limit)
                        {

                            if (x.StartTime.Date == date.Date)
                            {
                                ktl2 = x;
                                found = true;
                            }
                        }
                        if (!found)
                        {
                            if (limit.Count() > 0)
                                ktl2 = limit.FirstOrDefault();
                        }
                    }
                }
                MITETOR.Reports.repWBA rep = new MITETOR.Reports.repWBA();
                if (ktl2 != null)
                    rep.loadForm(ktl2.AutoIDKursDates);
                else rep.loadForm(K3Daten.globaleWerte.Instance().KursTerminID);
                rep.ExportToPdf(path2);
                xyz = true;
            }

            // This and the similar branches below pass the connection, course Guid, date and list
            // settings to loadReport instead of choosing a timeline row.
            if (sampleMark.ToLower().Contains("kunstschule"))
            {
                repTeilnehmerlisteKuLi rep = new repTeilnehmerlisteKuLi();
                rep.loadReport(dbconnect, guid, date.Date, sampleMark, PropertiesClass.TeilnehmerListenSortierung, PropertiesClass.TeilnehmerlistenAbGewaehltemDatumErstellen, PropertiesClass.TeilnehmerlistenAssitentenInDerListe);
                rep.ExportToPdf(path2);
                xyz = true;

            }
            if (sampleMark.ToLower().Contains("galsalia"))
            {
                repGALSALIAErwachsene rep = new repGALSALIAErwachsene();
                rep.loadReport(dbconnect, guid, date.Date,sampleMark, PropertiesClass.TeilnehmerListenSortierung, PropertiesClass.TeilnehmerlistenAbGewaehltemDatumErstellen, PropertiesClass.TeilnehmerlistenAssitentenInDerListe);
                rep.ExportToPdf(path2);
                xyz = true;
            }
            if (sampleMark.ToLower().Contains("beispielkunde b"))
            {
                repTeilnemerListeObnelia rep = new repTeilnemerListeObnelia();
                rep.loadReport(dbconnect, guid, date.Date, sampleMark, PropertiesClass.TeilnehmerListenSortierung, PropertiesClass.TeilnehmerlistenAbGewaehltemDatumErstellen, PropertiesClass.TeilnehmerlistenAssitentenInDerListe);
                rep.ExportToPdf(path2);
                xyz = true;
            }
            // An empty sampleMark also matches here. The default list exported earlier for an
            // empty name is then overwritten at the same path by this report.
            if (sampleMark == string.Empty | sampleMark.ToLower().Contains("beispielkunde c"))
            {


                repTeilnehmerliste rep = new repTeilnehmerliste();
                rep.loadReport(dbconnect, guid, date.Date, sampleMark, PropertiesClass.TeilnehmerListenSortierung, PropertiesClass.TeilnehmerlistenAbGewaehltemDatumErstellen, PropertiesClass.TeilnehmerlistenAssitentenInDerListe);
                rep.ExportToPdf(path2);
                xyz = true;
            }
            if (sampleMark.ToLower().Contains("uni luzern"))
            {
                repTeilnehmerlisteMehrKontaktDetails rep = new repTeilnehmerlisteMehrKontaktDetails();
                rep.loadReport(dbconnect, guid, date.Date, sampleMark, PropertiesClass.TeilnehmerListenSortierung, PropertiesClass.TeilnehmerlistenAbGewaehltemDatumErstellen, PropertiesClass.TeilnehmerlistenAssitentenInDerListe);
                rep.ExportToPdf(path2);
                xyz = true;

            }
            if (sampleMark.ToLower().Contains("alreno"))
            {
                repTNListALRENO rep = new repTNListALRENO();
                rep.loadReport(dbconnect, guid, date.Date, sampleMark, PropertiesClass.TeilnehmerListenSortierung, PropertiesClass.TeilnehmerlistenAbGewaehltemDatumErstellen, PropertiesClass.TeilnehmerlistenAssitentenInDerListe);
                rep.ExportToPdf(path2);
                xyz = true;
            }
            if (sampleMark.ToLower().Contains("obravio"))
            {
                repTNDel rep = new repTNDel();
                rep.loadReport(dbconnect, guid, date.Date, sampleMark, PropertiesClass.TeilnehmerListenSortierung, PropertiesClass.TeilnehmerlistenAbGewaehltemDatumErstellen, PropertiesClass.TeilnehmerlistenAssitentenInDerListe);
                rep.ExportToPdf(path2);
                xyz = true;
            }
            if (sampleMark.ToLower().Contains("meltezo"))
            {
                var limit = from c in new DevExpress.Xpo.XPQuery<tblKursTimeline>(DevExpress.Xpo.XpoDefault.Session) where c.GuidKursID.GuidKursID == guid select c;
                tblKursTimeline ktl2 = null;
                if (date == DateTime.MinValue)
                {
                    if (limit.Count() > 0)
                        ktl2 = limit.FirstOrDefault();
                }
                else
                {
                    if (limit.Count() > 0)
                    {
                        bool found = false;
                        foreach (tblKursTimeline x in limit)
                        {

                            if (x.StartTime.Date == date.Date)
                            {
                                ktl2 = x;
                                found = true;
                            }
                        }
                        if (!found)
                        {
                            if (limit.Count() > 0)
                                ktl2 = limit.FirstOrDefault();
                        }
                    }
                }
                MITETOR.Reports.repMeltezo rep = new MITETOR.Reports.repMeltezo();
                if (ktl2 != null)
                    rep.loadForm(ktl2.AutoIDKursDates);
                else rep.loadForm(K3Daten.globaleWerte.Instance().KursTerminID);
                rep.ExportToPdf(path2);
                xyz = true;
            }
            if (sampleMark.ToLower().Contains("torrador"))
            {
                var limit = from c in new DevExpress.Xpo.XPQuery<tblKursTimeline>(DevExpress.Xpo.XpoDefault.Session) where c.GuidKursID.GuidKursID == guid select c;
                // A compact form of the timeline selection used above: with no date the first row;
                // otherwise the last row on that date, or the first row if none matches.
                tblKursTimeline ktl2 = date == DateTime.MinValue ? limit.FirstOrDefault() : (limit.ToList().LastOrDefault(x => x.StartTime.Date == date.Date) ?? limit.FirstOrDefault());
                MITETOR.Reports.repTorrador rep = new MITETOR.Reports.repTorrador();
                if (ktl2 != null)
                    rep.loadForm(ktl2.AutoIDKursDates);
                else rep.loadForm(K3Daten.globaleWerte.Instance().KursTerminID);
                rep.ExportToPdf(path2);
                xyz = true;


            }
            
            if (sampleMark.ToLower().Contains("solsafen"))
            {
                repTeilnehmerlisteSolsafen rep = new repTeilnehmerlisteSolsafen();
                rep.loadReport(dbconnect, guid, date.Date, sampleMark, PropertiesClass.TeilnehmerListenSortierung, PropertiesClass.TeilnehmerlistenAbGewaehltemDatumErstellen, PropertiesClass.TeilnehmerlistenAssitentenInDerListe);
                rep.ExportToPdf(path2);
                xyz = true;
            }
            if (sampleMark.ToLower().Contains("cyvezo"))
            {
                repTeilnehmerlisteCyvezo rep = new repTeilnehmerlisteCyvezo();
                rep.loadReport(dbconnect, guid, date.Date, sampleMark, PropertiesClass.TeilnehmerListenSortierung, PropertiesClass.TeilnehmerlistenAbGewaehltemDatumErstellen, PropertiesClass.TeilnehmerlistenAssitentenInDerListe);
                rep.ExportToPdf(path2);
                xyz = true;
            }
            if (sampleMark.ToLower().Contains("circ"))
            {
                repTeilnehmerlisteRalbeTia rep = new repTeilnehmerlisteRalbeTia();
                rep.loadReport(dbconnect, guid, date.Date, sampleMark, PropertiesClass.TeilnehmerListenSortierung, PropertiesClass.TeilnehmerlistenAbGewaehltemDatumErstellen, PropertiesClass.TeilnehmerlistenAssitentenInDerListe);
                rep.ExportToPdf(path2);
                xyz = true;

            }
            // Runs only if no earlier branch exported. A name containing "uni" that already
            // matched a more specific branch above keeps that report.
            if (sampleMark.ToLower().Contains("uni")&&!xyz)
            {
                repTeilnehmerlisteUHd rep = new repTeilnehmerlisteUHd();
                rep.loadReport(dbconnect, guid, date.Date, sampleMark, PropertiesClass.TeilnehmerListenSortierung, PropertiesClass.TeilnehmerlistenAbGewaehltemDatumErstellen, PropertiesClass.TeilnehmerlistenAssitentenInDerListe);
                rep.ExportToPdf(path2);
                xyz = true;
            }

            // Checked even when an earlier branch already exported, so a match here replaces the
            // file at path2.
            if (sampleMark.ToLower().Contains("beispielkunde d"))
            {
                var rep = new MITETOR.Report.repAquaStadtbad();
                string clientname = string.Empty;
                if (PropertiesClass.NameDesKunden != null) clientname = PropertiesClass.NameDesKunden.ToString();
                // This report takes the customer name and two extra boolean flags in addition to
                // the usual list settings.
                rep.loadReport(dbconnect,guid, date.Date,true,clientname, PropertiesClass.TeilnehmerListenSortierung, PropertiesClass.TeilnehmerlistenAbGewaehltemDatumErstellen, false, PropertiesClass.TeilnehmerlistenAssitentenInDerListe);
                
                rep.ExportToPdf(path2);
                                xyz = true;

            }
            // Same timeline selection as the other form-based branches, feeding another form
            // report.
            if (sampleMark.ToLower().Contains("galdara"))
            {
                var limit = from c in new DevExpress.Xpo.XPQuery<tblKursTimeline>(DevExpress.Xpo.XpoDefault.Session) where c.GuidKursID.GuidKursID == guid select c;
                tblKursTimeline ktl2 = null;
                if (date == DateTime.MinValue)
                {
                    if (limit.Count() > 0)
                        ktl2 = limit.FirstOrDefault();
                }
                else
                {
                    if (limit.Count() > 0)
                    {
                        bool found = false;
                        foreach (tblKursTimeline x in limit)
                        {

                            if (x.StartTime.Date == date.Date)
                            {
                                ktl2 = x;
                                found = true;
                            }
                        }
                        if (!found)
                        {
                            if (limit.Count() > 0)
                                ktl2 = limit.FirstOrDefault();
                        }
                    }
                }
                MITETOR.Reports.repGALDARAFirmaStadt rep = new MITETOR.Reports.repGALDARAFirmaStadt();
                if (ktl2 != null)
                    rep.loadForm(ktl2.AutoIDKursDates);
                else rep.loadForm(K3Daten.globaleWerte.Instance().KursTerminID);
                rep.ExportToPdf(path2);
                xyz = true;

            }
            // Fallback when the customer name matched none of the substrings: the default
            // participant list is exported.
            if (xyz == false)
            {
                repTeilnehmerlisteDefault rep = new repTeilnehmerlisteDefault();
                rep.loadReport(dbconnect, guid, date.Date, sampleMark, PropertiesClass.TeilnehmerListenSortierung, PropertiesClass.TeilnehmerlistenAbGewaehltemDatumErstellen, PropertiesClass.TeilnehmerlistenAssitentenInDerListe);
                rep.ExportToPdf(path2);
                xyz = true;
            }
            // The path is returned whether or not a branch exported; every path through the checks
            // above leads to at least one export.
            return path2;
        }

        /// <summary>
        /// Database connection taken from the global values when the control is created and passed
        /// to each loadReport call.
        /// </summary>
        Datenbank.DBAL.CDBAL dbconnect = K3Daten.globaleWerte.Instance().dbConnect;

        /// <summary>
        /// Never assigned in this class, so Dispose skips the components block and only
        /// base.Dispose runs.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.radioGroup1 = new DevExpress.XtraEditors.RadioGroup();
            this.btnProcess = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteAttachment = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddAttachment = new DevExpress.XtraEditors.SimpleButton();
            this.listBoxSpontaniousDocuments = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.listBoxCourseDocuments = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.chkSendTeilnehmerliste = new DevExpress.XtraEditors.CheckEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.cbMailPriority = new DevExpress.XtraEditors.ComboBoxEdit();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.chkLesebestätigung = new DevExpress.XtraEditors.CheckEdit();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxSpontaniousDocuments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxCourseDocuments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSendTeilnehmerliste.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbMailPriority.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLesebestätigung.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.chkLesebestätigung);
            this.layoutControl1.Controls.Add(this.cbMailPriority);
            this.layoutControl1.Controls.Add(this.radioGroup1);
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
            // radioGroup1
            // 
            this.radioGroup1.EditValue = ((short)(0));
            this.radioGroup1.Location = new System.Drawing.Point(12, 51);
            this.radioGroup1.Name = "radioGroup1";
            this.radioGroup1.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((short)(0)), "kein Anhang"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((short)(1)), "Personendaten"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((short)(2)), "Kursdaten")});
            this.radioGroup1.Size = new System.Drawing.Size(312, 33);
            this.radioGroup1.StyleController = this.layoutControl1;
            this.radioGroup1.TabIndex = 11;
            // 
            // btnProcess
            // 
            this.btnProcess.Location = new System.Drawing.Point(12, 427);
            this.btnProcess.Name = "btnProcess";
            this.btnProcess.Size = new System.Drawing.Size(312, 22);
            this.btnProcess.StyleController = this.layoutControl1;
            this.btnProcess.TabIndex = 9;
            this.btnProcess.Text = "Anwenden";
            this.btnProcess.Click += new System.EventHandler(this.btnProcess_Click);
            // 
            // btnDeleteAttachment
            // 
            this.btnDeleteAttachment.Location = new System.Drawing.Point(24, 389);
            this.btnDeleteAttachment.Name = "btnDeleteAttachment";
            this.btnDeleteAttachment.Size = new System.Drawing.Size(48, 22);
            this.btnDeleteAttachment.StyleController = this.layoutControl1;
            this.btnDeleteAttachment.TabIndex = 8;
            this.btnDeleteAttachment.Text = TranslationStrings.TLS_MessageBoxTitleD;
            this.btnDeleteAttachment.Click += new System.EventHandler(this.btnDeleteAttachment_Click);
            // 
            // btnAddAttachment
            // 
            this.btnAddAttachment.Location = new System.Drawing.Point(76, 389);
            this.btnAddAttachment.Name = "btnAddAttachment";
            this.btnAddAttachment.Size = new System.Drawing.Size(236, 22);
            this.btnAddAttachment.StyleController = this.layoutControl1;
            this.btnAddAttachment.TabIndex = 7;
            this.btnAddAttachment.Text = "Anhang hinzufügen";
            this.btnAddAttachment.Click += new System.EventHandler(this.btnAddAttachment_Click);
            // 
            // listBoxSpontaniousDocuments
            // 
            this.listBoxSpontaniousDocuments.Cursor = System.Windows.Forms.Cursors.Default;
            this.listBoxSpontaniousDocuments.Location = new System.Drawing.Point(24, 269);
            this.listBoxSpontaniousDocuments.Name = "listBoxSpontaniousDocuments";
            this.listBoxSpontaniousDocuments.Size = new System.Drawing.Size(288, 116);
            this.listBoxSpontaniousDocuments.StyleController = this.layoutControl1;
            this.listBoxSpontaniousDocuments.TabIndex = 6;
            // 
            // listBoxCourseDocuments
            // 
            this.listBoxCourseDocuments.Cursor = System.Windows.Forms.Cursors.Default;
            this.listBoxCourseDocuments.Location = new System.Drawing.Point(24, 165);
            this.listBoxCourseDocuments.Name = "listBoxCourseDocuments";
            this.listBoxCourseDocuments.Size = new System.Drawing.Size(288, 58);
            this.listBoxCourseDocuments.StyleController = this.layoutControl1;
            this.listBoxCourseDocuments.TabIndex = 5;
            // 
            // chkSendTeilnehmerliste
            // 
            this.chkSendTeilnehmerliste.Location = new System.Drawing.Point(12, 12);
            this.chkSendTeilnehmerliste.Name = "chkSendTeilnehmerliste";
            this.chkSendTeilnehmerliste.Properties.Caption = "Teilnehmerliste Anhängen";
            this.chkSendTeilnehmerliste.Size = new System.Drawing.Size(312, 19);
            this.chkSendTeilnehmerliste.StyleController = this.layoutControl1;
            this.chkSendTeilnehmerliste.TabIndex = 4;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlGroup2,
            this.layoutControlGroup3,
            this.layoutControlItem6,
            this.layoutControlItem8,
            this.layoutControlItem7,
            this.layoutControlItem9});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(336, 461);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.chkSendTeilnehmerliste;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(316, 23);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.ExpandButtonVisible = true;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 123);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(316, 104);
            this.layoutControlGroup2.Text = "definierte Kursdokumente";
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.listBoxCourseDocuments;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(292, 62);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.ExpandButtonVisible = true;
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.layoutControlItem5});
            this.layoutControlGroup3.Location = new System.Drawing.Point(0, 227);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Size = new System.Drawing.Size(316, 188);
            this.layoutControlGroup3.Text = "Ad Hoc Anhänge";
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.listBoxSpontaniousDocuments;
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(292, 120);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.btnAddAttachment;
            this.layoutControlItem4.Location = new System.Drawing.Point(52, 120);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(240, 26);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.btnDeleteAttachment;
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 120);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(52, 26);
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.btnProcess;
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 415);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(316, 26);
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextVisible = false;
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.radioGroup1;
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 23);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(316, 53);
            this.layoutControlItem8.Text = "vCalender Versand";
            this.layoutControlItem8.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem8.TextSize = new System.Drawing.Size(91, 13);
            // 
            // cbMailPriority
            // 
            this.cbMailPriority.Location = new System.Drawing.Point(106, 88);
            this.cbMailPriority.Name = "cbMailPriority";
            this.cbMailPriority.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbMailPriority.Size = new System.Drawing.Size(218, 20);
            this.cbMailPriority.StyleController = this.layoutControl1;
            this.cbMailPriority.TabIndex = 12;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.cbMailPriority;
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 76);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(316, 24);
            this.layoutControlItem7.Text = "eMail Priorität";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(91, 13);
            // 
            // chkLesebestätigung
            // 
            this.chkLesebestätigung.Location = new System.Drawing.Point(12, 112);
            this.chkLesebestätigung.Name = "chkLesebestätigung";
            this.chkLesebestätigung.Properties.Caption = "Lesebestätigung Anfordern";
            this.chkLesebestätigung.Size = new System.Drawing.Size(312, 19);
            this.chkLesebestätigung.StyleController = this.layoutControl1;
            this.chkLesebestätigung.TabIndex = 13;
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.chkLesebestätigung;
            this.layoutControlItem9.Location = new System.Drawing.Point(0, 100);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(316, 23);
            this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem9.TextVisible = false;
            // 
            // FileSelectorEmbed
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.layoutControl1);
            this.Name = "FileSelectorEmbed";
            this.Size = new System.Drawing.Size(336, 461);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxSpontaniousDocuments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxCourseDocuments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSendTeilnehmerliste.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbMailPriority.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLesebestätigung.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private SimpleButton btnProcess;
        private SimpleButton btnDeleteAttachment;
        private SimpleButton btnAddAttachment;
        /// <summary>
        /// Ad hoc files chosen from disk; each item's value and text are the full path.
        /// </summary>
        private CheckedListBoxControl listBoxSpontaniousDocuments;
        /// <summary>
        /// Course documents unpacked by loadDocsFormStorage; each item's value is the local file
        /// path.
        /// </summary>
        private CheckedListBoxControl listBoxCourseDocuments;
        /// <summary>
        /// When checked, the results also include a participant list PDF generated by loadeReport,
        /// provided a course is loaded.
        /// </summary>
        private CheckEdit chkSendTeilnehmerliste;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        /// <summary>
        /// vCalendar choice with values 0 = no attachment, 1 = participant data, 2 = course data.
        /// </summary>
        private RadioGroup radioGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        /// <summary>
        /// Public so the host can read whether a read receipt is requested; it is preset from the
        /// stored default in both constructors.
        /// </summary>
        public CheckEdit chkLesebestätigung;
        /// <summary>
        /// Public so the host can read the chosen MailPriority; it is filled with the enum values
        /// and preset from the stored default.
        /// </summary>
        public ComboBoxEdit cbMailPriority;
    }
}
