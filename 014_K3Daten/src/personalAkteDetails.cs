/*
 * Persistent XPO record for one detail entry of a Personalakte, tagged by a detailTypes value and
 * holding free text, start and end dates, Ort and Unternehmen. Each entry belongs to one
 * Personalakte through the PersonalakteDetails association. Saving and deleting pass neu,
 * bearbeitet or geloescht with the entry's ID to streamHelper.setReplikationsEintraege. The class
 * keeps no audit list of its own.
 */
using System;
using DevExpress.Xpo;

namespace K3Daten
{
    public class personalAkteDetails : XPCustomObject
    {

        /// <summary>
        /// Holds the owning Personalakte behind the PersonalakteDetails property.
        /// </summary>
        Personalakte fRefToTeilnehmer;
        /// <summary>
        /// Name-based access to any persistent member through XPO metadata, e.g. this["Ort"].
        /// </summary>
        public object this[string propertyName]
        {
            get
            {
                return ClassInfo.GetMember(propertyName).GetValue(this);
            }

            set
            {
                ClassInfo.GetMember(propertyName).SetValue(this, value);
            }
        }

        /// <summary>
        /// Child side of the PersonalakteDetails association. Setting it adds this entry to the
        /// owner's PersonalakteDetails collection, and changing it moves the entry to the new
        /// owner's collection.
        /// </summary>
        [Association("PersonalakteDetails")]
        public Personalakte PersonalakteDetails
        {
            get
            {
                return fRefToTeilnehmer;
            }
            set
            {
                SetPropertyValue<Personalakte>("PersonalakteDetails", ref fRefToTeilnehmer, value);
            }
        }

        Guid iD;
        [Key(true)]
        public Guid ID
        {
            get { return iD; }
            set { SetPropertyValue("ID", ref iD, value); }
        }



        public enum detailTypes
        {
            [LocalizedEnumDescriptionAttribute("Berufserfahrung")]
            Berufserfahrung,
            [LocalizedEnumDescriptionAttribute("Ausbildung")]
            Ausbildung,
            [LocalizedEnumDescriptionAttribute("Weiterbildung")]
            Weiterbildung,
            [LocalizedEnumDescriptionAttribute("Qualifikationen")]
            Qualifikationen,
            [LocalizedEnumDescriptionAttribute("Zusätzliches")]
            Zusätzliches,
            [LocalizedEnumDescriptionAttribute("ITKenntnisse")]
            ITKenntnisse,
            [LocalizedEnumDescriptionAttribute("Sprachen")]
            Sprachen
        };

        /// <summary>
        /// Starts as Berufserfahrung, the zero member, until Detailtyp is set.
        /// </summary>
        private detailTypes detailtyp;
        public detailTypes Detailtyp
        {
            get
            {
                return detailtyp;
            }
            set
            {
                SetPropertyValue<detailTypes>("Detailtyp", ref detailtyp, value);
            }
        }

        private string freitext;
        /// <summary>
        /// StartDatum and EndDatum are stored independently, and unset values are
        /// DateTime.MinValue.
        /// </summary>
        private DateTime startDatum;
        private DateTime endDatum;
        private string ort;
        private string unternehmen;

        [Size(SizeAttribute.Unlimited)]
        public string Freitext
        {
            get
            {
                return freitext;
            }
            set
            {
                SetPropertyValue("Freitext", ref freitext, value);
            }
        }
        public DateTime StartDatum
        {
            get
            {
                return startDatum;
            }
            set
            {
                SetPropertyValue("StartDatum", ref startDatum, value);
            }
        }
        public DateTime EndDatum
        {
            get
            {
                return endDatum;
            }
            set
            {
                SetPropertyValue("EndDatum", ref endDatum, value);
            }
        }
        public string Ort
        {
            get
            {
                return ort;
            }
            set
            {
                SetPropertyValue("Ort", ref ort, value);
            }
        }
        public string Unternehmen
        {
            get
            {
                return unternehmen;
            }
            set
            {
                SetPropertyValue("Unternehmen", ref unternehmen, value);
            }
        }

        /// <summary>
        /// The replication entry is written before base.OnSaved, with neu or bearbeitet depending
        /// on whether the session still counts the object as new.
        /// </summary>
        protected override void OnSaved()
        {
            if (Session.IsNewObject(this))
            {
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.personalAkteDetails, replikationsStatus.repStatus.neu, ID.ToString(), null);
            }
            else
            {
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.personalAkteDetails, replikationsStatus.repStatus.bearbeitet, ID.ToString(), null);
            }
            base.OnSaved();
        }

        /// <summary>
        /// Writes a geloescht replication entry for this ID when the entry is deleted.
        /// </summary>
        protected override void OnDeleting()
        {
            streamHelper.setReplikationsEintraege(replikationsStatus.propClass.personalAkteDetails, replikationsStatus.repStatus.geloescht, ID.ToString(), this.Session);
        }

        public personalAkteDetails(Session session) : base(session) { }
        public personalAkteDetails() : base(Session.DefaultSession) { }
        protected personalAkteDetails(Session session, DevExpress.Xpo.Metadata.XPClassInfo classInfo) : base(session, classInfo) { }

        /// <summary>
        /// Runs only for newly created objects, so stored IDs are kept. A non-GUID string from
        /// getGuid makes Guid.Parse throw.
        /// </summary>
        public override void AfterConstruction()
        {
            base.AfterConstruction();
            ID = Guid.Parse(streamHelper.getGuid());
        }


    }
}
