/*
 * Records replication and processing state in XPO. The extension method setCashReplikation builds
 * a replikationsStatus record for a tblCashTermine entry inside that entry's own Session and saves
 * it. ProcessedDocumentServerItems stores which document source was handled, when, by whom and
 * under which job.
 */
using DevExpress.Xpo;
using System;

namespace K3Daten
{
    public static class Replication
    {
        public static bool setCashReplikation(this K3Daten.tblCashTermine cash)
        {
            bool bReturn = false;

            // Inside the replication environment the method writes nothing and returns false;
            // otherwise it returns true after saving.
            if (XPOExtensions.IsInReplicationEnviroment) return bReturn;

            {
                // Creating the record in cash.Session makes it persist through the same session,
                // and the same transaction if that is a UnitOfWork.
                replikationsStatus repStatus = new replikationsStatus(cash.Session);

                repStatus.guidToUse = cash.repGuid;
                repStatus.propertyClass = replikationsStatus.propClass.tblCashTermine;
                repStatus.Status = replikationsStatus.repStatus.neu;

                // This is local time, not UTC.
                repStatus.timeStamp = System.DateTime.Now;
                // false leaves the new record marked as not yet processed.
                repStatus.verarbeitet = false;

                repStatus.user = login_helper.GetUser;

                repStatus.Save();
            }

            return true;
        }
    }

    public class ProcessedDocumentServerItems : XPCustomObject
    {
        Guid iD;
        /// <summary>
        /// With a Guid key, Key(true) has XPO generate a new Guid itself.
        /// </summary>
        [Key(true)]
        public Guid ID
        {
            get { return iD; }
            set { SetPropertyValue("ID", ref iD, value); }
        }

        Source sourceOfDocumentation;
        public Source SourceOfDocumentation
        {
            get { return sourceOfDocumentation; }
            set { SetPropertyValue("SourceOfDocumentation", ref sourceOfDocumentation, value); }
        }

        string queriedRepGuidFromSource;
        /// <summary>
        /// Size(-1) maps the column with unlimited length, so long lists of GUIDs are not
        /// truncated.
        /// </summary>
        [Size(-1)]
        public string QueriedRepGuidFromSource
        {
            get { return queriedRepGuidFromSource; }
            set { SetPropertyValue("QueriedRepGuidFromSource", ref queriedRepGuidFromSource, value); }
        }

        DateTime dateOfProcessing;
        public DateTime DateOfProcessing
        {
            get { return dateOfProcessing; }
            set { SetPropertyValue("DateOfProcessing", ref dateOfProcessing, value); }
        }

        string processedBy;
        [Size(100)]
        public string ProcessedBy
        {
            get { return processedBy; }
            set { SetPropertyValue("ProcessedBy", ref processedBy, value); }
        }

        string jobID;
        [Size(100)]
        public string JobID
        {
            get { return jobID; }
            set { SetPropertyValue("JobID", ref jobID, value); }
        }

        public ProcessedDocumentServerItems(Session session) : base(session) { }
        public ProcessedDocumentServerItems() : base(Session.DefaultSession) { }
        public override void AfterConstruction() { base.AfterConstruction(); }
        /// <summary>
        /// Warteliste is 0, so an unset SourceOfDocumentation reads as Warteliste.
        /// </summary>
        public enum Source
		{
            Warteliste = 0,
            Reminder = 1,
            MoodleLoginData = 2
		}
    }
}
