/*
 * Hooks XPO lifecycle events of associated course type records into replication and auditing:
 * OnSaving makes sure a replication Guid exists and records a new or edited entry, OnDeleting
 * records a deletion and writes a Delete audit, and OnChanged turns property changes into Change
 * entries for UpdateAudit.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;

using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;
using K3Daten;

namespace K3Daten
{
	public partial class tblAssociatedCourseTypes : XPCustomObject
	{
        protected override void OnSaving()
        {
            if (string.IsNullOrEmpty(repGuid))
                repGuid = streamHelper.getGuid();

            if (this.Session.IsNewObject(this))
            {
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblAssociatedCourseTypes, replikationsStatus.repStatus.neu, repGuid, this.Session);
            }
            else
            {
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblAssociatedCourseTypes, replikationsStatus.repStatus.bearbeitet, repGuid, this.Session);
            }
			base.OnSaving();
        }
	
		
		protected override void OnDeleting()
		{
            // The replication entry is written first, then the key value is logged with
            // "<DELETED>" as the new value, in the same way as in tblAdresse.
            streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblAssociatedCourseTypes, replikationsStatus.repStatus.geloescht, repGuid, this.Session); 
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
			// Compares element by element, so two arrays with the same bytes are equal, and two
			// null arrays are equal too.
			return StructuralComparisons.StructuralEqualityComparer.Equals(a1, a2);
		}


		protected override void OnChanged(string propertyName, object oldValue, object newValue)
		{
			base.OnChanged(propertyName, oldValue, newValue);
			if (this.Session.IsNewObject(this))
				return;
			
			// Version updates from optimistic locking are not audited.
			if (propertyName.Contains("OptimisticLock"))
				return;

			if (propertyName.Contains("languagesInformation"))
			{
				if (oldValue == null)
					return;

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
				// Values are kept as text, with "<NULL>" for null; e.g. IsStandardValue going from
				// false to true logs "False" and "True".
				c.PrevValue = oldValue == null ? "<NULL>" : oldValue.ToString();
				c.Value = newValue == null ? "<NULL>" : newValue.ToString();
				changes.Add(c);
			}
		}

        private byte[] ObjectToByteArray(object obj)
        {
            if (obj == null)
                return null;

            // BinaryFormatter needs a serializable value; a type without [Serializable] makes
            // Serialize throw a SerializationException.
            var bf = new BinaryFormatter();
            using (var ms = new MemoryStream())
            {
                bf.Serialize(ms, obj);
                return ms.ToArray();
            }
        }

    }

}
