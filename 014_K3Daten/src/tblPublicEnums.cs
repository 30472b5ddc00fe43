/*
 * Persists a configurable list of values with a description, a usage context, a visibility flag
 * and a value type. The entries are kept as one text that getListValues splits into a list. Saving
 * and deleting are hooked so that every change is recorded for replication. OnSaving first assigns
 * a replication Guid if none exists and then logs the row as new or edited, while OnDeleting logs
 * it as deleted. Both do this before the base handler runs.
 */
using System;
using DevExpress.Xpo;
using System.Collections.Generic;

namespace K3Daten
{
    /// <summary>
    /// Frei definierbare Werteliste (z.B. Arbeitsarten, Projektfelder), mit Datentyp und Einsatzbereich.
    /// </summary>
    public class tblPublicEnums : XPCustomObject
    {
        public tblPublicEnums(Session session) : base(session) { }
        public tblPublicEnums() : base(Session.DefaultSession) { }

        protected override void OnSaving()
        {
            // The Guid must exist before the replication entry is written, because that entry
            // receives repGuid. An existing value is kept, so repeated saves reuse it.
            if (string.IsNullOrEmpty(repGuid))
                repGuid = streamHelper.getGuid();

            // IsNewObject is still true here because the row has not been written yet, and that is
            // what separates a neu entry from a bearbeitet one.
            if (Session.IsNewObject(this))
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblPublicEnums, replikationsStatus.repStatus.neu, repGuid, Session);
            else
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblPublicEnums, replikationsStatus.repStatus.bearbeitet, repGuid, Session);
            base.OnSaving();
        }

        protected override void OnDeleting()
        {
            // repGuid is passed as it stands and is not generated on this path.
            streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblPublicEnums, replikationsStatus.repStatus.geloescht, repGuid, Session);
            base.OnDeleting();
        }

        private int fID;
        [Key(true)]
        public int ID
        {
            get { return fID; }
            set { SetPropertyValue<int>(nameof(ID), ref fID, value); }
        }

        private string frepGuid;
        [Size(38)]
        [Indexed]
        public string repGuid
        {
            get { return frepGuid; }
            set { SetPropertyValue<string>(nameof(repGuid), ref frepGuid, value); }
        }

        private string fDescription;
        [Size(255)]
        public string Description
        {
            get { return fDescription; }
            set { SetPropertyValue<string>(nameof(Description), ref fDescription, value); }
        }

        private UsageContextEnum fUsageContext;
        public UsageContextEnum UsageContext
        {
            get { return fUsageContext; }
            set { SetPropertyValue<UsageContextEnum>(nameof(UsageContext), ref fUsageContext, value); }
        }

        private bool fvisible;
        public bool visible
        {
            get { return fvisible; }
            set { SetPropertyValue<bool>(nameof(visible), ref fvisible, value); }
        }

        private datatypes fvalueType;
        public datatypes valueType
        {
            get { return fvalueType; }
            set { SetPropertyValue<datatypes>(nameof(valueType), ref fvalueType, value); }
        }

        private string flistItems;
        [Size(SizeAttribute.Unlimited)]
        public string listItems
        {
            get { return flistItems; }
            set { SetPropertyValue<string>(nameof(listItems), ref flistItems, value); }
        }


        /// <summary>
        /// Die Einträge von listItems als Liste.
        /// </summary>
        public List<string> getListValues
        {
            // The list is produced from listItems on each read. To change the stored items, set
            // listItems.
            get { return Helpers.convertToList(listItems); }
        }

        /// <summary>
        /// Stored as integers, with WorkType as 0 and Project as 1. Adding members only at the end
        /// keeps stored rows valid.
        /// </summary>
        public enum UsageContextEnum
        {
            WorkType,
            Project
        }

        /// <summary>
        /// valueType stores the ordinal too, from dtNumber at 0 up to rating at 5. Inserting a
        /// member in between shifts the meaning of existing rows.
        /// </summary>
        public enum datatypes
        {
            dtNumber,
            dtList,
            dtBool,
            dtDateTime,
            list,
            rating
        }

        public enum formAndControlUsage
        {
        }
    }
}
