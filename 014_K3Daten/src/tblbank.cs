#pragma warning disable 1591

namespace K3Daten
{
	using System.Drawing;
	using DevExpress.Data.Filtering;
	using DevExpress.Xpo;
	using DevExpress.Xpo.DB;
	using DevExpress.Xpo.Metadata;

	public class tblbank : XPCustomObject
	{
		string _BicCode;

		/// <summary>
		/// Reads or writes any persistent member by its mapped name, e.g. this["BLZ"].
		/// </summary>
		public object this[string propertyName] {
			get { return ClassInfo.GetMember(propertyName).GetValue(this); }
			set { ClassInfo.GetMember(propertyName).SetValue(this, value); }
		}

		/// <summary>
		/// Has no Size attribute, so the column uses XPO's default string length.
		/// </summary>
		[DisplayName("BIC Code")]
		public string bicCode
		{
			get { return _BicCode; }
			set { SetPropertyValue("bicCode", ref _BicCode, value); }
		}

		string fBLZ;
		/// <summary>
		/// Size(8) limits the bank code column to eight characters.
		/// </summary>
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
		[Key(true)]
		[DisplayName("ID")]
		public int ID
		{
			get { return fID; }
			set { SetPropertyValue<int>("ID", ref fID, value); }
		}

		public tblbank(Session session) : base(session) { }
		public tblbank() : base(Session.DefaultSession) { }
		public override void AfterConstruction() {
			base.AfterConstruction();
		}
	}

}

#pragma warning restore 1591
