/*
 * Maps a link between a tblTeilnehmer and a tblKursPool entry through XPO; the pool entry is
 * referenced by its replication Guid string, and KursPoolData resolves it again on each read.
 */
#pragma warning disable 1591

namespace K3Daten
{
	using System;
	using System.Drawing;
	using DevExpress.Data.Filtering;
	using DevExpress.Xpo;
	using DevExpress.Xpo.DB;
	using DevExpress.Xpo.Metadata;

	public partial class tblAssociatedCourseTypes : XPCustomObject
	{
		Guid id;
		SourceOfConnection connectionForAssociation;
		string repGuidFromtblKursPool;
		tblTeilnehmer fRefTotblAssociatedTeilnehmer;
		bool isStandardValue;
		string note;
		string _RepGuid;

		/// <summary>
		/// Reads or writes any persistent member by name through the class metadata.
		/// </summary>
		public object this[string propertyName] {
			get { return ClassInfo.GetMember(propertyName).GetValue(this); }
			set { ClassInfo.GetMember(propertyName).SetValue(this, value); }
		}

		/// <summary>
		/// Key(true) lets XPO generate the Guid for new records.
		/// </summary>
		[Key(true)]
		public Guid Id
		{
			get { return id; }
			set { SetPropertyValue("Id", ref id, value); }
		}

		/// <summary>
		/// Other side of the AssociatedTeilnehmerToCourseTypes association, pointing at the
		/// participant this link belongs to.
		/// </summary>
		[Association(@"AssociatedTeilnehmerToCourseTypes")]
		public tblTeilnehmer RefTotblAssociatedTeilnehmer
		{
			get { return fRefTotblAssociatedTeilnehmer; }
			set { SetPropertyValue<tblTeilnehmer>("RefTotblAssociatedTeilnehmer", ref fRefTotblAssociatedTeilnehmer, value); }
		}

		[Size(100)]
		[DisplayName("Kurspool Guid")]
		public string RepGuidFromtblKursPool
		{
			get { return repGuidFromtblKursPool; }
			set { SetPropertyValue("RepGuidFromtblKursPool", ref repGuidFromtblKursPool, value); }
		}

		/// <summary>
		/// Looked up anew on every read through dbLookUp in this object's session; returns null
		/// without a lookup when RepGuidFromtblKursPool is empty.
		/// </summary>
		[DisplayName("Kurspool Objekt")]
		public tblKursPool KursPoolData {
			get
			{
				if (string.IsNullOrEmpty(RepGuidFromtblKursPool))
					return null;
				else
					return dbLookUp.getKursPoolByRepID(RepGuidFromtblKursPool, this.Session);
			}
		}

		[DisplayName("Ist Standardwert")]
		public Boolean IsStandardValue
		{
			get { return isStandardValue; }
			set { SetPropertyValue("IsStandardValue", ref isStandardValue, value); }
		}

		[Size(500)]
		[DisplayName("Notiz")]
		public string Note
		{
			get { return note; }
			set { SetPropertyValue("Note", ref note, value); }
		}

		[DisplayName("Verknüpfungsart")]
		public SourceOfConnection ConnectionForAssociation
		{
			get { return connectionForAssociation; }
			set { SetPropertyValue<SourceOfConnection>("ConnectionForAssociation", ref connectionForAssociation, value); }
		}


		/// <summary>
		/// Set by OnSaving when empty; indexed for lookups by this value.
		/// </summary>
		[Size(38)]
		[Indexed]
		[DisplayName("Guid")]
		public string repGuid
		{
			get { return _RepGuid; }
			set { SetPropertyValue("repGuid", ref _RepGuid, value); }
		}

		

		public tblAssociatedCourseTypes(Session session) : base(session) { }
		/// <summary>
		/// The parameterless constructor binds to Session.DefaultSession.
		/// </summary>
		public tblAssociatedCourseTypes() : base(Session.DefaultSession) { }
		protected tblAssociatedCourseTypes(Session session, XPClassInfo classInfo) : base(session, classInfo) { }
		public override void AfterConstruction() {
			base.AfterConstruction();
		}

		/// <summary>
		/// Values are fixed at 0, 1 and 2, so reordering the members keeps the number each one maps
		/// to.
		/// </summary>
		public enum SourceOfConnection
		{
			Courseleader = 0,
			Participant = 1,
			Others = 2
		}
	}
}

#pragma warning restore 1591
