/*
 * Stores one participant cancellation as an XPO object. It records the tariff link ID, product
 * type, participant ID and repguid, product UID, the reason text, and the participant–course link
 * by repguid. Two separate flags mark whether the record has been processed in general and whether
 * the document server has processed it. A new object gets its Id from streamHelper.getGuid and its
 * creation time in AfterConstruction. The class has no save or delete hooks, so nothing else is
 * written when it is stored.
 */
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace K3Daten
{
    public class tblParticipantCancellation : XPCustomObject
    {
        private System.DateTime timeStamp;

        /// <summary>
        /// The Guid key is set in AfterConstruction, so it is known before the object is first
        /// saved.
        /// </summary>
        [DevExpress.Xpo.Key(true)]   
        public System.Guid Id
        {
            get { return id; }
            set { SetPropertyValue("Id", ref id, value); }
        }

        private int idNMTeilnehmerTarife;

        [System.ComponentModel.DisplayName("Referenz ID TeilnehmerTarife")]
        public int IDNMTeilnehmerTarife
        {
            get { return idNMTeilnehmerTarife; }
            set { SetPropertyValue("IDNMTeilnehmerTarife", ref idNMTeilnehmerTarife, value); }
        }

        private ChannelSetsData.productTypes productType;

        [System.ComponentModel.DisplayName("Produkttyp")]
        public ChannelSetsData.productTypes ProductType
        {
            get { return productType; }
            set {SetPropertyValue<ChannelSetsData.productTypes>("ProductType", ref productType, value); }
        }

        private int participantID;

        [System.ComponentModel.DisplayName("Teilnehmer ID")]
        public int ParticipantID
        {
            get { return participantID; }
            set { SetPropertyValue("ParticipantID", ref participantID, value); }
        }

        private string uid;

        [System.ComponentModel.DisplayName("Produkt ID")]
        public string UID
        {
            get { return uid; }
            set { SetPropertyValue("UID", ref uid, value); }
        }

        private string participantRepguid;

        [System.ComponentModel.DisplayName("Teilnehmer Repguid")]
        public string ParticipantRepguid
        {
            get { return participantRepguid; }
            set { SetPropertyValue("ParticipantRepguid", ref participantRepguid, value); }
        }

        private string strReason;

        [System.ComponentModel.DisplayName("Grund der Absage")]
        public string ReasonForCancellation
        {
            get { return strReason; }
            set { SetPropertyValue("ReasonForCancellation", ref strReason, value); }
        }

        private bool isProcessed;

        /// <summary>
        /// This flag and IsDocServerProcessed are independent: setting one leaves the other
        /// unchanged.
        /// </summary>
        [System.ComponentModel.DisplayName("Wurde verarbeitet")]
        public bool IsProcessed
        {
            get { return isProcessed; }
            set { SetPropertyValue("IsProcessed", ref isProcessed, value); }
        }

        private string repGuidNMKurseTeilnehmer;

        [System.ComponentModel.DisplayName("Referenz ID NMKurseTeilnehmer")]
        public string RepGuidNMKurseTeilnehmer
        {
            get { return repGuidNMKurseTeilnehmer; }
            set { SetPropertyValue("RepGuidNMKurseTeilnehmer", ref repGuidNMKurseTeilnehmer, value); }
        }

        private bool isDocServerProcessed;

        [System.ComponentModel.DisplayName("Wurde vom Dokumentenserver verarbeitet")]
        public bool IsDocServerProcessed
        {
            get { return isDocServerProcessed; }
            set { SetPropertyValue("IsDocServerProcessed", ref isDocServerProcessed, value); }
        }

        private System.Guid id;

        /// <summary>
        /// Records local time from DateTime.Now, taken when the object is constructed rather than
        /// when it is saved.
        /// </summary>
        public System.DateTime TimeStamp { get => timeStamp; set => SetPropertyValue(nameof(TimeStamp), ref timeStamp, value); }

        public tblParticipantCancellation(Session session)
            : base(session)
        {

        }

        /// <summary>
        /// A parameterless constructor that binds the object to Session.DefaultSession, so the
        /// record is stored through that session.
        /// </summary>
        public tblParticipantCancellation()
            : base(Session.DefaultSession)
        {

        }

        protected tblParticipantCancellation(Session session, DevExpress.Xpo.Metadata.XPClassInfo classInfo)
            : base(session, classInfo)
        {
        }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
            // Guid.Parse throws if streamHelper.getGuid returns a string that is not in a GUID
            // format. In that case TimeStamp is not set.
            Id = System.Guid.Parse(streamHelper.getGuid());
            TimeStamp = DateTime.Now;
        }
    }
}
