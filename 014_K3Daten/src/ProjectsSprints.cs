/*
 * Persists a sprint with a name, start, end and creation dates, a done flag and a creator number.
 * AfterConstruction gives each new object a Guid ID from streamHelper.getGuid.
 */
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.DB.Helpers;
using System;

namespace K3Daten
{
    public class ProjectsSprints : XPCustomObject
    {

        [Key(true)]
        public Guid ID
        {
            get { return iD; }
            set { SetPropertyValue("ID", ref iD, value); }
        }

        public bool SprintDone
        {
            get { return sprintDone; }
            set { SetPropertyValue(nameof(SprintDone), ref sprintDone, value); }
        }

        [Size(100)]
        public string SprintName
        {
            get { return sprintName; }
            set { SetPropertyValue(nameof(SprintName), ref sprintName, value); }
        }

        public DateTime StartDate
        {
            get { return startDate; }
            set { SetPropertyValue(nameof(StartDate), ref startDate, value); }
        }
        public DateTime EndDate
        {
            get { return endDate; }
            set { SetPropertyValue(nameof(EndDate), ref endDate, value); }
        }
        public DateTime CreatedDate
        {
            get { return createdDate; }
            set { SetPropertyValue(nameof(CreatedDate), ref createdDate, value); }
        }

        public int Creator
        {
            get { return creator; }
            set { SetPropertyValue(nameof(Creator), ref creator, value); }
        }

        bool sprintDone;
        DateTime endDate;
        DateTime startDate;
        string sprintName;
        DateTime createdDate;
        int creator;
        Guid iD;
        public ProjectsSprints(Session session) : base(session) { }
        /// <summary>
        /// Binds the object to Session.DefaultSession when no session is passed.
        /// </summary>
        public ProjectsSprints() : base(Session.DefaultSession) { }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
            // Guid.Parse throws FormatException if streamHelper.getGuid returns a string that is
            // not a Guid.
            ID = Guid.Parse(streamHelper.getGuid());
        }


    }
}
