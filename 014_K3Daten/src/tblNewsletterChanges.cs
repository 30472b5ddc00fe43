/*
 * Persistent entry for a participant's newsletter subscription change. It holds a subscribed flag,
 * a value and a finished flag, and links to the participant through a repGuid string instead of an
 * object reference.
 */
namespace K3Daten
{
	using DevExpress.Xpo;

	public class tblNewsletterChanges : XPCustomObject
	{
		public tblNewsletterChanges(Session session) : base(session) { }
		/// <summary>
		/// The parameterless constructor binds to XPO's default session.
		/// </summary>
		public tblNewsletterChanges() : base(DevExpress.Xpo.Session.DefaultSession) { }
		protected tblNewsletterChanges(DevExpress.Xpo.Session session, DevExpress.Xpo.Metadata.XPClassInfo classInfo) : base(session, classInfo) { }
		public override void AfterConstruction() { base.AfterConstruction(); }

		int fNCID;
		/// <summary>
		/// Key(true) lets XPO generate the integer key.
		/// </summary>
		[Key(true)]
		public int NCID
		{
			get { return fNCID; }
			set { SetPropertyValue("NCID", ref fNCID, value); }
		}
		/// <summary>
		/// A plain string, so no foreign-key constraint ties this entry to the participant row.
		/// </summary>
		string fReferenzRepGuidTeilnehmer;
		public string ReferenzRepGuidTeilnehmer
		{
			get { return fReferenzRepGuidTeilnehmer; }
			set { SetPropertyValue("ReferenzRepGuidTeilnehmer", ref fReferenzRepGuidTeilnehmer, value); }
		}

		public bool Subscribed
		{
			get { return _subscribed; }
			set { SetPropertyValue("Subscribed", ref _subscribed, value); }
		}
		bool _subscribed;

		public bool Finished
		{
			get { return _finished; }
			set { SetPropertyValue("Finished", ref _finished, value); }
		}
		bool _finished;
		public string NewsletterValue
		{
			get { return fNewsletterValue; }
			set { SetPropertyValue("NewsletterValue", ref fNewsletterValue, value); }
		}
		string fNewsletterValue;
	}
}
