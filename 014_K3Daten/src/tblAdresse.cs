/*
 * Maps the address table through XPO and adds read-only views built from its fields: a street line
 * that puts the number first for some country codes, latitude and longitude parsed to doubles, and
 * several HTML or plain text address blocks. Each persistent setter goes through SetPropertyValue,
 * which raises OnChanged, so edits end up in the audit list kept by the Events and Audit parts of
 * this class.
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
	using System.Globalization;

	public partial class tblAdresse : XPCustomObject
	{
		private string _GeoLatitude;
		private string _GeoLongitude;

		/// <summary>
		/// Reads or writes any persistent member by its mapped name through the class metadata,
		/// e.g. this["Ort"] gives the same value as the Ort property.
		/// </summary>
		public object this[string propertyName] {
			get { return ClassInfo.GetMember(propertyName).GetValue(this); }
			set { ClassInfo.GetMember(propertyName).SetValue(this, value); }
		}

		/// <summary>
		/// Side of the TeilnehmerAdresse association; assigning a tblTeilnehmer ties this address
		/// to it.
		/// </summary>
		tblTeilnehmer fRefToTblTeilnehmerAd;
		[Association(@"TeilnehmerAdresse")]
		public tblTeilnehmer RefToTblTeilnehmerAd
		{
			get { return fRefToTblTeilnehmerAd; }
			set { SetPropertyValue<tblTeilnehmer>("RefToTblTeilnehmerAd", ref fRefToTblTeilnehmerAd, value); }
		}

		string fAdressart;
		[DisplayName("Adressart")]
		[Size(50)]
		public string Adressart
		{
			get { return fAdressart; }
			set { SetPropertyValue<string>("Adressart", ref fAdressart, value); }
		}

		int fAutoIDAdr;
		[DisplayName("Auto ID Adresse")]
		[Key(true)]
		public int AutoIDAdr
		{
			get { return fAutoIDAdr; }
			set { SetPropertyValue<int>("AutoIDAdr", ref fAutoIDAdr, value); }
		}

		string fHausnummer;
		[DisplayName("Hausnummer")]
		[Size(50)]
		public string Hausnummer
		{
			get { return fHausnummer; }
			set { SetPropertyValue<string>("Hausnummer", ref fHausnummer, value); }
		}

		/// <summary>
		/// Size(2) limits the column to two characters; DisplayNameStreetInternational and
		/// htmlAdress read this value.
		/// </summary>
		string fLandeskennzeichen;
		[DisplayName("Landeskennzeichen")]
		[Size(2)]
		public string Landeskennzeichen
		{
			get { return fLandeskennzeichen; }
			set { SetPropertyValue<string>("Landeskennzeichen", ref fLandeskennzeichen, value); }
		}

		string fOrt;
		[DisplayName("Ort")]
		[Size(80)]
		public string Ort
		{
			get { return fOrt; }
			set { SetPropertyValue<string>("Ort", ref fOrt, value); }
		}

		string fPLZ;
		[Size(5)]
		[DisplayName("Postleitzahl")]
		public string PLZ
		{
			get { return fPLZ; }
			set { SetPropertyValue<string>("PLZ", ref fPLZ, value); }
		}

		string fStrasse;
		[Size(50)]
		[DisplayName("Strasse")]
		public string Strasse
		{
			get { return fStrasse; }
			set { SetPropertyValue<string>("Strasse", ref fStrasse, value); }
		}

		string fsonstiges;
		[Size(100)]
		[DisplayName("Zusatzinfo")]
		public string ZusatzInfo
		{
			get { return fsonstiges; }
			set { SetPropertyValue<string>("ZusatzInfo", ref fsonstiges, value); }
		}

		/// <summary>
		/// Filled by OnSaving when empty and passed with every replication entry for this record;
		/// indexed for lookups by this value.
		/// </summary>
		string _RepGuid;
		[Size(38)]
		[Indexed]
		[DisplayName("Replikations-Guid")]
		public string repGuid
		{
			get { return _RepGuid; }
			set { SetPropertyValue("repGuid", ref _RepGuid, value); }
		}

		string cryptoStorage;
		[Size(800)]
		[DisplayName("Verschlüsselte Adressdaten")]
		public string CryptoStorage
		{
			get { return cryptoStorage; }
			set { SetPropertyValue("CryptoStorage", ref cryptoStorage, value); }
		}

		[DisplayName("Längengrad als Text")]
		public string geoLongitude
		{
			get { return _GeoLongitude; }
			set { SetPropertyValue("geoLongitude", ref _GeoLongitude, value); }
		}

		[DisplayName("Internationaler Strassenname")]
		public string DisplayNameStreetInternational
        {
			get
			{
				// A code containing "F" but not "FL" puts the house number first: "F" with 12 and
				// "Rue Verte" gives "12 Rue Verte", while "FL", "DE" or an empty code gives "Rue
				// Verte 12".
				if (!string.IsNullOrEmpty(Landeskennzeichen) && Landeskennzeichen.Contains("F") && !Landeskennzeichen.Contains("FL") )
                {
					return Hausnummer + " " + Strasse;
				}
				else
					return Strasse + " " + Hausnummer;
			}
        }

		[DisplayName("Breitengrad als Text")]
		public string geoLatitude
		{
			get { return _GeoLatitude; }
			set { SetPropertyValue("geoLatitude", ref _GeoLatitude, value); }
		}

		[DisplayName("Breitengrad als Zahl")]
		public double dblgeoLatitude
		{
			get
			{
				if(string.IsNullOrEmpty(geoLatitude) )
					return 0;
				else
				{
					string tempLat = geoLatitude.Replace(",", ".");
					return Convert.ToDouble(tempLat, CultureInfo.InvariantCulture);
				}				
			}
		}

		[DisplayName("Längengrad als Zahl")]
		public double dblgeoLongitude
		{
			get
			{
				if (string.IsNullOrEmpty(geoLongitude))
					return 0;
				else
				{
					// Parsed the same way as dblgeoLatitude, e.g. "11,575" gives 11.575.
					string tempLong = geoLongitude.Replace(",", ".");
					return Convert.ToDouble(tempLong, CultureInfo.InvariantCulture);
				}
			}
		}

		/// <summary>
		/// erstellet die html-Adresse Version
		/// </summary>
		[DisplayName("Html Adresse")]
        public string htmlAdress
		{
			get
		    {
				string strReturn = string.Empty;
				
				// Labels are wrapped in <b> tags but lines are joined with Environment.NewLine,
				// not <br/>; ZusatzInfo ends the block without a trailing newline.
				strReturn += String.Format("<b>{0}</b>{1}", Adressart, Environment.NewLine);
				strReturn += String.Format("{0} {1}{2}",Strasse , Hausnummer, Environment.NewLine);
				strReturn += String.Format("<b>{0}</b> {1} {2}{3}",Landeskennzeichen,PLZ,Ort,Environment.NewLine);
				strReturn += ZusatzInfo;
		        return strReturn;
		    }
		}

		/// <summary>
		/// erstellet die html-Adresse Version ohne xtr-Bezeichnung und mit Zeilenumbrüchen
		/// </summary>
		[DisplayName("Html Adresse Kurzform")]
		public string htmlAdressReduced
		{
			get
			{
				string strReturn = string.Empty;
				// Uses <br/> between lines, while htmlAdressReduced1 builds the same street,
				// postcode and town lines with Environment.NewLine.
				strReturn += String.Format("{0} {1}<br/>", Strasse, Hausnummer);
				strReturn += String.Format("{0} {1}<br/>", PLZ, Ort);
				strReturn += ZusatzInfo;
				return strReturn;
			}
		}

		/// <summary>
		/// erstellet die html-Adresse Version ohne xtr-Bezeichnung
		/// </summary>
		[DisplayName("Html Adresse Kurzform")]
		public string htmlAdressReduced1
		{
			get
			{
				string strReturn = string.Empty;
				strReturn += String.Format("{0} {1}{2}", Strasse, Hausnummer, Environment.NewLine);
				strReturn += String.Format("{0} {1}{2}", PLZ, Ort, Environment.NewLine);
				strReturn += ZusatzInfo;
				return strReturn;
			}
		}

		/// <summary>
		/// erstellet die Adresse ohne Landester Version
		/// </summary>
		[DisplayName("Html Adresse Kurzform")]
		public string htmlAdressReducedWithoutNewLine
		{
			get
			{
				string strReturn = string.Empty;
				strReturn += String.Format("{0} {1}{2}", Strasse, Hausnummer, Environment.NewLine);
				// Only two lines: street and number, then postcode and town, with no ZusatzInfo
				// and no trailing newline.
				strReturn += String.Format("{0} {1}", PLZ, Ort);
				return strReturn;
			}
		}

		public tblAdresse(Session session)
			: base(session)
		{
		}

		/// <summary>
		/// Binds to Session.DefaultSession; the other public constructor takes an explicit session.
		/// </summary>
		public tblAdresse()
			: base(Session.DefaultSession)
		{
		}

		protected tblAdresse(Session session, XPClassInfo classInfo)
			: base(session, classInfo)
		{
		}

		public override void AfterConstruction()
		{
			base.AfterConstruction();
		}
	}

}
#pragma warning restore 1591
