/*
 * Feeds the audit trail and the replication entries for address records: OnSaving makes sure a
 * replication Guid exists and records a new or edited entry, OnDeleting records a deletion and
 * writes a Delete audit at once, and OnChanged collects each property change into the changes list
 * that UpdateAudit turns into ModificationInfo rows after the save.
 */
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using K3Daten;

namespace K3Daten {
    public partial class tblAdresse : DevExpress.Xpo.XPCustomObject {

		protected override void OnSaving() {
			// A record saved without a replication Guid gets one here, before the replication
			// entry that uses it is written.
			if (string.IsNullOrEmpty(repGuid))
				repGuid = streamHelper.getGuid();

			if (this.Session.IsNewObject(this)) {
				streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblAdresse, replikationsStatus.repStatus.neu, repGuid, this.Session);
            } else {
				streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblAdresse, replikationsStatus.repStatus.bearbeitet, repGuid, this.Session);
            }
            base.OnSaving();
		}
        /// <summary>
        /// Records the key value as the old value with "&lt;DELETED&gt;" as the new one, then
        /// writes a Delete audit right away through UpdateAudit.
        /// </summary>
        protected override void OnDeleting()
		{
            streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblAdresse, replikationsStatus.repStatus.geloescht, repGuid, this.Session);
			base.OnDeleting();
			// before deleting, log deletion
			Change c = new Change();
			c.PropertyName = ClassInfo.KeyProperty.Name;
			c.PrevValue = (this.Session.GetKeyValue(this)).ToString();
			c.Value = "<DELETED>";
			changes.Add(c);

			// update the audit
			UpdateAudit(Action.Delete);
			
		}

		private static bool ByteArrayCompare(byte[] a1, byte[] a2)
		{
			return StructuralComparisons.StructuralEqualityComparer.Equals(a1, a2);
		}


		protected override void OnChanged(string propertyName, object oldValue, object newValue)
        {
            base.OnChanged(propertyName, oldValue, newValue);
            // Changes on objects not yet stored are not collected, so their first save is audited
            // as an Insert with no ModificationInfo rows.
            if (this.Session.IsNewObject(this))
                return;
			
			if (propertyName.Contains("OptimisticLock"))
				return;

			if (propertyName.Contains("languagesInformation"))
			{
				if (oldValue == null)
					return;

				// languagesInformation values are compared by their serialized bytes, so assigning
				// an equal but distinct object is not logged, and a real change is kept in
				// OldByte/NewByte instead of as text.
				if (ByteArrayCompare(ObjectToByteArray(oldValue), ObjectToByteArray(newValue)))
					return;


				Change c = new Change();
				c.PropertyName = propertyName;
				c.OldByte = oldValue == null ? null: ObjectToByteArray(oldValue);
				c.NewByte = newValue == null ? null : ObjectToByteArray(newValue);
				changes.Add(c);

            }
            else
			{
				Change c = new Change();
				c.PropertyName = propertyName;
				c.PrevValue = oldValue == null ? "<NULL>" : oldValue.ToString();
				c.Value = newValue == null ? "<NULL>" : newValue.ToString();
				changes.Add(c);
			}
		}

        private byte[] ObjectToByteArray(object obj)
        {
            if (obj == null)
                return null;

            var bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            using (var ms = new System.IO.MemoryStream())
            {
                bf.Serialize(ms, obj);
                return ms.ToArray();
            }
        }

    }
}
