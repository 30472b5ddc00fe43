using DevExpress.Xpo;
using DevExpress.Data.Filtering;

namespace K3Daten {
    public class Categories : Base {

		int fCategoryID;
		/// <summary>
		/// XPO generates the integer key on first save.
		/// </summary>
		[Key(true)]
		public int CategoryID { 
			get {
				return fCategoryID;
			}
			set {
				SetPropertyValue("CategoryID", ref fCategoryID, value);
			}
		}
		string fCategoryName;
		/// <summary>
		/// The column holds at most 15 characters.
		/// </summary>
		[Size(15)]
		public string CategoryName { 
			get {
				return fCategoryName;
			}
			set {
				SetPropertyValue("CategoryName", ref fCategoryName, value);
			}
		}
		string fDescription;
		[Size(1073741823)]
		public string Description { 
			get {
				return fDescription;
			}
			set {
				SetPropertyValue("Description", ref fDescription, value);
			}
		}

		public Categories(Session session) : base(session) { }
		/// <summary>
		/// Binds to Session.DefaultSession.
		/// </summary>
		public Categories() : base(Session.DefaultSession) { }
		public override void AfterConstruction() {
			base.AfterConstruction();
			
		}
	}

}
