/*
 * Stores a special time period as a DevExpress XPO persistent object: a reason, an optional own
 * description of up to 100 characters, and start and end times. New objects get their Id in
 * AfterConstruction, which XPO runs only when an object is first created, so loaded rows keep
 * their stored key. CalculatedEndTime is worked out from EndTime each time it is read.
 */
using DevExpress.Xpo;
using System;
using System.ComponentModel;
using K3Daten;

namespace RalleVia
{
    public class tblSpecialTimePeriods : XPCustomObject
    {
        public tblSpecialTimePeriods(Session session) : base(session)
        {
        }

        public tblSpecialTimePeriods() : base(Session.DefaultSession)
        {
        }

        protected tblSpecialTimePeriods(Session session, DevExpress.Xpo.Metadata.XPClassInfo classInfo) : base(session, classInfo)
        {
        }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
            // Guid.Parse throws a FormatException if streamHelper.getGuid() returns text that is
            // not a valid GUID, so the new object would not be built.
            Id = Guid.Parse(streamHelper.getGuid());
        }

        private Guid id;
        [Key(true)]
        public Guid Id
        {
            get { return id; }
            set { SetPropertyValue<Guid>(nameof(Id), ref id, value); }
        }

        private string ownDescription;
        [DevExpress.Xpo.DisplayName("Eigener Grund")]
        [Size(100)]
        public string OwnDescription { get => ownDescription; set => SetPropertyValue(nameof(OwnDescription), ref ownDescription, value); }

        private SpecialTimePeriodReason reason;
        [DevExpress.Xpo.DisplayName("Grund des Zeitraums")]
        public SpecialTimePeriodReason Reason
        {
            get { return reason; }
            set { SetPropertyValue<SpecialTimePeriodReason>(nameof(Reason), ref reason, value); }
        }

        private DateTime startTime;
        [DevExpress.Xpo.DisplayName("Startzeit")]
        public DateTime StartTime
        {
            get { return startTime; }
            set { SetPropertyValue<DateTime>("StartTime", ref startTime, value); }
        }

        private DateTime endTime;
        [DevExpress.Xpo.DisplayName("Endzeit")]
        public DateTime EndTime
        {
            get { return endTime; }
            set { SetPropertyValue<DateTime>("EndTime", ref endTime, value); }
        }

        /// <summary>
        /// Stretches EndTime to 23:59 by adding 23 h 59 min, so a date stored at midnight covers
        /// that whole day. If EndTime has a time part, 10:00 becomes 09:59 on the next day. Near
        /// DateTime.MaxValue the additions throw ArgumentOutOfRangeException.
        /// </summary>
        public DateTime CalculatedEndTime
        {
            get
            {
                return EndTime.AddHours(23).AddMinutes(59);
            }
        }
    }
}
