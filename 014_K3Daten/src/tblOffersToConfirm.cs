/*
 * Defines an XPO persistent record for an offer tied to a tblTeilnehmer, with a description, a
 * start and end date, accepted and declined flags, a note, an own order number and attached
 * centralGeneratedDocuments. Every setter goes through SetPropertyValue, so XPO sees each change
 * and can write it back when the session commits. A new instance gets its key in AfterConstruction
 * by parsing a string into a Guid.
 */
using System;

using DevExpress.Xpo;

using DevExpress.Xpo.Metadata;
using System.ComponentModel;
using System.Security.Principal;
using DevExpress.Xpo.Helpers;
using DisplayNameAttribute = DevExpress.Xpo.DisplayNameAttribute;

namespace K3Daten
{
    public class tblOffersToConfirm : XPCustomObject
    {
        Guid id;
        string repTarifeTeilnehmer;
        tblTeilnehmer refTeilnehmer;
        string fDescription;
        DateTime fromDate;
        DateTime toDate;

        bool isAccepted;
        bool isDeclined;

        string fNote;
        string eigeneBestellnummer;

        /// <summary>
        /// Key(true) marks Id as the primary key with automatic generation enabled, while
        /// AfterConstruction already fills it for new objects.
        /// </summary>
        [DevExpress.Xpo.Key(true)]
        public Guid Id
        {
            get { return id; }
            set
            { SetPropertyValue("Id", ref id, value); }
        }

        /// <summary>
        /// The reference is held as plain text rather than as an XPO reference, so no association
        /// or referential check applies to it.
        /// </summary>
        [DisplayName("TarifeTeilnehmer Guid")]
        public string RepGuidTarifeTeilnehmer
        {
            get { return repTarifeTeilnehmer; }
            set
            { SetPropertyValue(nameof(RepGuidTarifeTeilnehmer), ref repTarifeTeilnehmer, value); }
        }

        [DisplayName("Referenz zu Teilnehmer")]
        public tblTeilnehmer RefTeilnehmer
        {
            get { return refTeilnehmer; }
            set
            { SetPropertyValue<tblTeilnehmer>(nameof(RefTeilnehmer), ref refTeilnehmer, value); }
        }
        
        /// <summary>
        /// Size(-1) maps the column to unlimited length instead of XPO's default string size, so
        /// long descriptions are not cut off.
        /// </summary>
        [Size(-1)]
        [DisplayName("Beschreibung")]
        public string Description
        {
            get
            {
                return fDescription;
            }
            set
            {
                SetPropertyValue<string>(nameof(Description), ref fDescription, value);
            }
        }

        /// <summary>
        /// FromDate and ToDate are stored as given, and this class never compares them with each
        /// other.
        /// </summary>
        [DisplayName("Angebotsstart")]
        public DateTime FromDate
        {
            get
            {
                return fromDate;
            }
            set
            {
                SetPropertyValue(nameof(FromDate), ref fromDate, value);
            }
        }

        [DisplayName("Angebotsende")]
        public DateTime ToDate
        {
            get
            {
                return toDate;
            }
            set
            {
                SetPropertyValue(nameof(ToDate), ref toDate, value);
            }
        }

        /// <summary>
        /// This flag is stored independently of IsDeclined, and this class does not check the two
        /// flags against each other.
        /// </summary>
        [DisplayName("Wurde akzeptiert")]
        public bool IsAccepted
        {
            get
            {
                return isAccepted;
            }
            set
            {
                SetPropertyValue<bool>(nameof(IsAccepted), ref isAccepted, value);
            }
        }

        [DisplayName("Vertrat wurde abgelehnt")]
        public bool IsDeclined
        {
            get
            {
                return isDeclined;
            }
            set
            {
                SetPropertyValue<bool>(nameof(IsDeclined), ref isDeclined, value);
            }
        }
        
        [Size(-1)]
        [DisplayName("Notiz")]
        public string Note
        {
            get
            {
                return fNote;
            }
            set
            {
                SetPropertyValue<string>(nameof(Note), ref fNote, value);
            }
        }

        /// <summary>
        /// The association name must match the one on the counterpart property in
        /// centralGeneratedDocuments for XPO to link both sides of the relation.
        /// </summary>
        [Association("AttachedOffersDocs")]
        public XPCollection<centralGeneratedDocuments> AttachedDocs
        {
            get { return GetCollection<centralGeneratedDocuments>(nameof(AttachedDocs)); }
        }

        [DisplayName("Eigene Bestellnummer")]
        public string EigeneBestellnummer
        {
            get
            {
                return eigeneBestellnummer;
            }
            set
            {
                SetPropertyValue<string>(nameof(EigeneBestellnummer), ref eigeneBestellnummer, value);
            }
        }




        public tblOffersToConfirm(Session session) : base(session) { }
        /// <summary>
        /// Objects built this way use the global Session.DefaultSession instead of a session passed
        /// in by the caller.
        /// </summary>
        public tblOffersToConfirm() : base(Session.DefaultSession) { }
        protected tblOffersToConfirm(Session session, XPClassInfo classInfo) : base(session, classInfo) { }

        /// <summary>
        /// XPO calls this only for newly created objects, not for ones loaded from the database, so
        /// a stored Id is not replaced on load.
        /// </summary>
        public override void AfterConstruction()
        {
            base.AfterConstruction();
            // Guid.Parse throws if the returned string is null or not in a valid Guid format, so
            // construction fails instead of storing an unusable key.
            Id = Guid.Parse(streamHelper.getGuid()) ;

        }
    }
}
