/*
 * Stores one webinar appointment as an XPO persistent object: a GUID key, a string reference to a
 * webinar, and start and end times. The Id is set once in AfterConstruction, which XPO calls only
 * for newly created objects, not when it loads existing rows.
 */
using DevExpress.Xpo;
using System;
using System.ComponentModel;
using K3Daten;

namespace RalleVia
{
    public class tblWebinarAppointments : XPCustomObject
    {
        private Guid id;
        [Key(true)]
        public Guid Id
        {
            get { return id; }
            set { SetPropertyValue<Guid>(nameof(Id), ref id, value); }
        }

        /// <summary>
        /// Holds the webinar's key as a string, not a Guid or object reference, so the link is not
        /// checked or typed by XPO.
        /// </summary>
        private string repGuidWebinar;
        [DevExpress.Xpo.DisplayName("Webinar Guid")]
        public string RepGuidWebinar
        {
            get { return repGuidWebinar; }
            set { SetPropertyValue<string>(nameof(RepGuidWebinar), ref repGuidWebinar, value); }
        }

        private DateTime startTime;
        [DevExpress.Xpo.DisplayName("Startzeit")]
        public DateTime StartTime
        {
            get { return startTime; }
            set { SetPropertyValue<DateTime>(nameof(StartTime), ref startTime, value); }
        }

        private DateTime endTime;
        [DevExpress.Xpo.DisplayName("Endzeit")]
        public DateTime EndTime
        {
            get { return endTime; }
            set { SetPropertyValue<DateTime>(nameof(EndTime), ref endTime, value); }
        }

        public tblWebinarAppointments(Session session) : base(session) { }
        /// <summary>
        /// Binds the object to Session.DefaultSession, so it is saved through that global session,
        /// not a caller-supplied one.
        /// </summary>
        public tblWebinarAppointments() : base(Session.DefaultSession) { }
        protected tblWebinarAppointments(Session session, DevExpress.Xpo.Metadata.XPClassInfo classInfo) : base(session, classInfo) { }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
            // Parsing throws a FormatException on a malformed value, so construction fails rather
            // than keeping an empty Id.
            Id = Guid.Parse(streamHelper.getGuid());
        }
    }
}
