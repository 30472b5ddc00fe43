/*
 * Stores one participant cancellation request (storno request) as an XPO object, keyed by a Guid.
 * It holds the tariff link ID, product type, participant ID and repguid, and the product UID.
 * Unlike tblParticipantCancellation, it has no reason text, processing flags or timestamp.
 * AfterConstruction gives each new object its Id from streamHelper.getGuid.
 */
using DevExpress.Xpo;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace K3Daten
{
    public class tblParticipantStornoRequests : XPCustomObject
    {
        private System.Guid id;

        [DevExpress.Xpo.Key(true)]   // if the mapping accome with more than one column to tables, the Key(autoIncrement) attribute has to mentioned explicit here even when this should be the class used Model in tblOrders.XPO
        public System.Guid Id
        {
            get { return id; }
            set { SetPropertyValue("Id", ref id, value); }
        }

        private int idNMTeilnehmerTarife;

        [System.ComponentModel.DisplayName("TeilnehmerTarife ID")]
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
            set { SetPropertyValue<ChannelSetsData.productTypes>("ProductType", ref productType, value); }
        }

        private int participantID;

        [System.ComponentModel.DisplayName("Teilnehmer ID")]
        public int ParticipantID
        {
            get { return participantID; }
            set { SetPropertyValue("ParticipantID", ref participantID, value); }
        }

        private string participantRepguid;

        [System.ComponentModel.DisplayName("Teilnehmer Guid")]
        public string ParticipantRepguid
        {
            get { return participantRepguid; }
            set { SetPropertyValue("ParticipantRepguid", ref participantRepguid, value); }
        }

        private string uid;

        [System.ComponentModel.DisplayName("Produkt ID")]
        public string UID
        {
            get { return uid; }
            set { SetPropertyValue("UID", ref uid, value); }
        }

        public tblParticipantStornoRequests(Session session) : base(session)
        {

        }
        /// <summary>
        /// Binds new objects to Session.DefaultSession, so they are stored through that session.
        /// </summary>
        public tblParticipantStornoRequests()
            : base(Session.DefaultSession)
        {

        }

        protected tblParticipantStornoRequests(Session session, DevExpress.Xpo.Metadata.XPClassInfo classInfo) : base(session, classInfo)
        {
        }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
            // The key comes from the string returned by streamHelper.getGuid. Guid.Parse throws
            // when that string is not in a GUID format, so construction fails in that case.
            Id = System.Guid.Parse(streamHelper.getGuid());
        }
    }
}
