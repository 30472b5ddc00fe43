#pragma warning disable 1591

namespace K3Daten
{
	using System.Drawing;
	using DevExpress.Data.Filtering;
	using DevExpress.Xpo;
	using DevExpress.Xpo.DB;
	using DevExpress.Xpo.Metadata;

	public class tblbankSchweiz : XPCustomObject
	{
		/// <summary>
		/// Reads or writes any persistent member by its mapped name through the class metadata.
		/// </summary>
		public object this[string propertyName] {
			get { return ClassInfo.GetMember(propertyName).GetValue(this); }
			set { ClassInfo.GetMember(propertyName).SetValue(this, value); }
		}
		string fBLZ;
		[Size(8)]
		[DisplayName("Bankleitzahl")]
		public string BLZ
		{
			get { return fBLZ; }
			set { SetPropertyValue<string>("BLZ", ref fBLZ, value); }
		}
		string fBank;
		[Size(255)]
		[DisplayName("Name der Bank")]
		public string Bank
		{
			get { return fBank; }
			set { SetPropertyValue<string>("Bank", ref fBank, value); }
		}
		int fID;
		/// <summary>
		/// Key(true) lets XPO generate the ID on insert.
		/// </summary>
		[Key(true)]
		[DisplayName("ID")]
		public int ID
		{
			get { return fID; }
			set { SetPropertyValue<int>("ID", ref fID, value); }
		}

		public tblbankSchweiz(Session session) : base(session) { }
		public tblbankSchweiz() : base(Session.DefaultSession) { }
		public override void AfterConstruction() {
			base.AfterConstruction();
		}
	}

}

#pragma warning restore 1591
