/*
 * Persistent link between a course pool entry and a membership tariff, with replication and audit
 * handling. OnSaving writes a replication entry, and OnChanged collects edits. OnSaved or
 * OnDeleting then passes those edits to UpdateAudit, which writes the audit rows, commits a unit
 * of work and clears the list. Here an Audit row is saved only when changes were collected, and a
 * failed serialization yields null bytes instead of an exception.
 */
namespace K3Daten
{
	using DevExpress.Xpo;
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using System.Reflection;
	using System.Runtime.Serialization.Formatters.Binary;
	using MITETOR.classes;

	public class tblNMKurseTarife : XPLiteObject
	{
		public object this[string propertyName]
		{
			get { return ClassInfo.GetMember(propertyName).GetValue(this); }
			set { ClassInfo.GetMember(propertyName).SetValue(this, value); }
		}
		/// <summary>
		/// Fills an empty repGuid before the replication entry is written; new rows are tagged neu
		/// and stored rows bearbeitet.
		/// </summary>
		protected override void OnSaving()
		{
			if (string.IsNullOrEmpty(repGuid))
				repGuid = streamHelper.getGuid();

			if (Session.IsNewObject(this))
			{
				streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblNMKurseTarife
						, replikationsStatus.repStatus.neu, repGuid);
			}
			else
			{
				streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblNMKurseTarife
						, replikationsStatus.repStatus.bearbeitet, repGuid);
			}
			base.OnSaving();
		}


		void UpdateAudit(Action act)
		{
			if (act == Action.Update && changes.Count == 0)
				return;

			var audit = new Audit(this.Session);
			audit.Action = act;
			audit.Date = DateTime.Now;
			audit.AuditedRecord = $"{ClassInfo.FullName}({Session.GetKeyValue(this)})";
			audit.AuditedTableName = ClassInfo.TableName;
			audit.AuditedRecordID = Session.GetKeyValue(this).ToString();
			audit.User = $"{Environment.UserName} {login_helper.GetUser}";
			audit.K3Version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
			// OnChanged ignores new objects, so an Insert arrives here with an empty list and no
			// Audit row is saved for it.
			if (changes.Count > 0)
				audit.Save();

			foreach (Change ch in changes)
			{
				var mi = new ModificationInfo(this.Session);
				mi.Audit = audit;
				mi.PropertyName = ch.PropertyName;
				mi.OldValue = ch.PrevValue;
				mi.NewValue = ch.Value;
				mi.OldBytes = ch.OldByte;
				mi.NewBytes = ch.NewByte;
				mi.Save();
			}
			try
			{
				if (Session.GetType().Name.ToLower().Contains("unitofwork"))
				{
					UnitOfWork unit = (UnitOfWork)this.Session;
					unit.CommitChanges();
				}
			}
			catch
			{

			}
			changes.Clear();
		}

		protected override void OnSaved()
		{
			base.OnSaved();
			if (Session.IsNewObject(this))
				UpdateAudit(Action.Insert);
			else
				UpdateAudit(Action.Update);
		}

		struct Change
		{
			public string PropertyName;
			public string PrevValue;
			public string Value;
			public byte[] OldByte;
			public byte[] NewByte;
		}

		List<Change> changes = new List<Change>();


		static bool ByteArrayCompare(byte[] a1, byte[] a2)
		{
			return System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals(a1, a2);
		}
		/// <summary>
		/// Edits made while the object is new, and optimistic-lock changes, are ignored. The listed
		/// properties are logged as serialized bytes; all others are logged as ToString text, with
		/// "&lt;NULL&gt;" for null.
		/// </summary>
		protected override void OnChanged(string propertyName, object oldValue, object newValue)
		{
			base.OnChanged(propertyName, oldValue, newValue);
			if (Session.IsNewObject(this))
				return;
			if (propertyName.Contains("OptimisticLock"))
				return;

			if (propertyName.Contains("paymentMethods")
				|| propertyName.Contains("additionalPriceInformation")
				|| propertyName.Contains("languageItems")
				|| propertyName.Contains("TarifIcon") 
				|| propertyName.Contains("TarifIconForHeader")
				)
			{
				if (oldValue == null)
					return;
				byte[] a = ObjectToByteArray(oldValue);
				byte[] b = ObjectToByteArray(newValue);
				Change c = new Change();
				// Icon properties skip the equality test and are logged on every change
				// notification; the other binary properties are logged only when their bytes
				// differ. If both values fail to serialize, both arrays are null, they compare
				// equal, and nothing is logged.
				if (propertyName.Contains("TarifIcon") || propertyName.Contains("TarifIconForHeader"))
				{
				}
				else
				{
					if (ByteArrayCompare(a, b))
						return;
				}

				c.PropertyName = propertyName;
				c.OldByte = oldValue == null ? null : ObjectToByteArray(oldValue);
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

		/// <summary>
		/// Returns null for null input or when serialization throws, for example for an object
		/// whose type is not serializable.
		/// </summary>
		byte[] ObjectToByteArray(object obj)
		{
			if (obj == null)
				return null;
			try
			{
				BinaryFormatter bf = new BinaryFormatter();
				using (MemoryStream ms = new MemoryStream())
				{
					ms.Position = 0;
					bf.Serialize(ms, obj);
					return ms.ToArray();
				}
			}
			catch
			{
				return null;
			}
		}
		/// <summary>
		/// Writes the deletion replication entry with this session, then logs the key as
		/// "&lt;DELETED&gt;" so the Delete audit has one ModificationInfo row.
		/// </summary>
		protected override void OnDeleting()
		{
			streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblNMKurseTarife
					, replikationsStatus.repStatus.geloescht
					, repGuid, this.Session);
			base.OnDeleting();
			Change c = new Change();
			c.PropertyName = ClassInfo.KeyProperty.Name;
			c.PrevValue = Session.GetKeyValue(this).ToString();
			c.Value = "<DELETED>";

			changes.Add(c);
			UpdateAudit(Action.Delete);
		}
		public tblNMKurseTarife(Session session) : base(session) { }
		public tblNMKurseTarife() : base(DevExpress.Xpo.Session.DefaultSession) { }
		protected tblNMKurseTarife(DevExpress.Xpo.Session session, DevExpress.Xpo.Metadata.XPClassInfo classInfo) : base(session, classInfo) { }
		public override void AfterConstruction() { base.AfterConstruction(); }

		int fAutoIDNMKT;
		/// <summary>
		/// Key(true) has XPO generate the integer key on insert.
		/// </summary>
		[Key(true)]
		public int AutoIDNMKT
		{
			get { return fAutoIDNMKT; }
			set { SetPropertyValue("AutoIDNMKT", ref fAutoIDNMKT, value); }
		}
		/// <summary>
		/// Both this and Description read through RefIDToTarif, so both throw when no tariff is
		/// assigned.
		/// </summary>
		public int idPure => RefIDToTarif.AutoIDMitgliedschaft;

		tblKursPool fRefToKursPool;
		public tblKursPool RefToKursPool
		{
			get { return fRefToKursPool; }
			set { SetPropertyValue("RefToKursPool", ref fRefToKursPool, value); }
		}
		tblMitgliedschaft fRefIDToTarif;
		public tblMitgliedschaft RefIDToTarif
		{
			get { return fRefIDToTarif; }
			set { SetPropertyValue("RefIDToTarif", ref fRefIDToTarif, value); }
		}
		
		public string Description => RefIDToTarif.Description;

		string _RepGuid;
		/// <summary>
		/// Limited to 38 characters and indexed for lookups by replication guid.
		/// </summary>
		[Size(38)]
		[Indexed]
		public string repGuid
		{
			get { return _RepGuid; }
			set { SetPropertyValue("repGuid", ref _RepGuid, value); }
		}
	}
}
