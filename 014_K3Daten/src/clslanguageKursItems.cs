/*
 * Serializable plain data holders, one set for a membership's per-language texts and one for price
 * lines attached to tariffs or products. tblMitgliedschaftLanguages wraps a list of
 * tblMitgliedschaftLanguageItems, one item per language. AdditionalPricesPerProducts wraps a
 * bindable list of PreisDetailsOnTarifsAndProducts and builds a summary of the selected lines. The
 * list properties create their list on first read, so callers can add items without a null check.
 * Gross prices are not stored; they are computed on each read from net price and VAT using the
 * shared properties instance.
 */
using System.Collections.Generic;

namespace K3Daten
{
	#region tblMitgliedschaftLanguages
	/// <summary>
	/// Marked serializable so that the whole language set can be written with binary serialization.
	/// </summary>
	[System.Serializable()]
	public class tblMitgliedschaftLanguages
	{
		List<tblMitgliedschaftLanguageItems> _Data;
		public List<tblMitgliedschaftLanguageItems> data
		{
			// Creates the list lazily; setting null is allowed, and the next read replaces it with
			// an empty list.
			get
			{
				if (_Data == null)
				{
					_Data = new List<tblMitgliedschaftLanguageItems>();
					return _Data;
				}
				else
					return _Data;
			}
			set { _Data = value; }
		}
	}
	#endregion
	#region tblMitgliedschaftLanguagesItems
	/// <summary>
	/// Each item's properties are plain field wrappers that raise no change notification.
	/// </summary>
	[System.Serializable()]
	public class tblMitgliedschaftLanguageItems : System.IDisposable
	{
		#region Property
		#region _Description
		string _Description;
		public string Description
		{
			get {return _Description; }
			set { _Description = value; }
		}
		#endregion
		#region _MultiSelectableItemsTertiary
		/// <summary>
		/// These fields, and the ones below, are exposed by properties declared further down the
		/// class, several of them under different names.
		/// </summary>
		string _MultiSelectableItemsTertiary;
		#endregion
		#region _MultiSelectableItemsQuaternary
		string _MultiSelectableItemsQuaternary;
		#endregion
		#region _MultiSelectableItemsPrimary
		string _MultiSelectableItemsPrimary;
		#endregion
		#region _MultiSelectableItemsSecondary
		string _MultiSelectableItemsSecondary;
		#endregion
		#region _UnderTitel
		string _UnderTitel;
		#endregion
		#region _ExtraKostenTabelle
		string _ExtraKostenTabelle;
		public string ExtraKostenTabelle
		{
			get {return _ExtraKostenTabelle; }
			set { _ExtraKostenTabelle = value; }
		}
		#endregion
		#region _Zulassungsvoraussetzung
		string _Zulassungsvoraussetzung;
		#endregion

		#region _DifferentCourseUnits
		string _DifferentCourseUnits;
		#endregion

		#region _CreditPoints
		string _CreditPoints;
		#endregion
		#region _MetaDescription
		string _MetaDescription;
		#endregion
		#region _Keywords
		string _Keywords;
		#endregion
		#region _CourseGroupingDetail
		string _CourseGroupingDetail;
		#endregion
		#region _CourseCategory
		string _CourseCategory;
		#endregion
		#region _Kursgruppe
		string _Kursgruppe;
		#endregion
		#region _ReportTextBaustein
		string _ReportTextBaustein;
		#endregion
		#region _Language
		languageChoise.languages _Language;
		public languageChoise.languages language
		{
			get {return _Language; }
			set { _Language = value; }
		}
		#endregion
		#region _Kursbezeichung
		string _Kursbezeichung;
		#endregion
		#region _Inhalt
		string _Inhalt;
		#endregion
		#region _Textbaustein4
		string _Textbaustein4;
		public string Textbaustein4
		{
			get { return _Textbaustein4; }
			set { _Textbaustein4 = value; }
		}
		#endregion
		#region _Textbaustein3
		string _Textbaustein3;
		public string Textbaustein3
		{
			get { return _Textbaustein3; }
			set { _Textbaustein3 = value; }
		}
		#endregion
		#region _Textbaustein2
		string _Textbaustein2;
		public string Textbaustein2
		{
			get { return _Textbaustein2; }
			set { _Textbaustein2 = value; }
		}
		#endregion
		#region _Textbaustein1
		string _Textbaustein1;
		public string Textbaustein1
		{
			get { return _Textbaustein1; }
			set { _Textbaustein1 = value; }
		}
		#endregion


		/// <summary>
		/// Bemerkung is stored in _Inhalt, and Tarifbezeichung, TarifGruppe and TarifCategory are
		/// stored in _Kursbezeichung, _Kursgruppe and _CourseCategory, so each property name
		/// differs from the field it backs.
		/// </summary>
		public string Bemerkung
		{
			get { return _Inhalt; }
			set { _Inhalt = value; }
		}
		public string Tarifbezeichung
		{
			get { return _Kursbezeichung; }
			set { _Kursbezeichung = value; }
		}
		public string ReportTextBaustein
		{
			get { return _ReportTextBaustein; }
			set { _ReportTextBaustein = value; }
		}
		public string TarifGruppe
		{
			get { return _Kursgruppe; }
			set { _Kursgruppe = value; }
		}
		public string TarifCategory
		{
			get { return _CourseCategory; }
			set { _CourseCategory = value; }
		}
		public string CourseGroupingDetail
		{
			get { return _CourseGroupingDetail; }
			set { _CourseGroupingDetail = value; }
		}
        public string underTitel
        {
            get { return _UnderTitel; }
            set { _UnderTitel = value; }
        }
        public string Keywords
        {
            get { return _Keywords; }
            set { _Keywords = value; }
        }
        public string MetaDescription
        {
            get { return _MetaDescription; }
            set { _MetaDescription = value; }
        }
        public string creditPoints
        {
            get { return _CreditPoints; }
            set { _CreditPoints = value; }
        }
        public string DifferentCourseUnits
        {
            get { return _DifferentCourseUnits; }
            set { _DifferentCourseUnits = value; }
        }
        public string Zulassungsvoraussetzung
        {
            get { return _Zulassungsvoraussetzung; }
            set { _Zulassungsvoraussetzung = value; }
        }
        public string multiSelectableItemsPrimary
        {
            get { return _MultiSelectableItemsPrimary; }
            set { _MultiSelectableItemsPrimary = value; }
        }
        public string multiSelectableItemsSecondary
        {
            get { return _MultiSelectableItemsSecondary; }
            set { _MultiSelectableItemsSecondary = value; }
        }
        public string multiSelectableItemsTertiary
        {
            get { return _MultiSelectableItemsTertiary; }
            set { _MultiSelectableItemsTertiary = value; }
        }
        public string multiSelectableItemsQuaternary
        {
            get { return _MultiSelectableItemsQuaternary; }
            set { _MultiSelectableItemsQuaternary = value; }
        }
        #endregion

        /// <summary>
        /// Dispose has an empty body, so disposing an item releases nothing and its values stay
        /// readable.
        /// </summary>
        public void Dispose()
		{
		}
	}
	#endregion

	#region tblKundenMitgliedchaftRepeatedPrices
	[System.Serializable()]
	public class AdditionalPricesPerProducts
	{
		System.ComponentModel.BindingList<PreisDetailsOnTarifsAndProducts> pricesPerLocationsList;
		/// <summary>
		/// Never returns null: the getter creates the list on first read, and the setter turns null
		/// into a new empty list. BindingList raises list-change events for bound controls.
		/// </summary>
		public System.ComponentModel.BindingList<PreisDetailsOnTarifsAndProducts> PricesList
		{
			get => pricesPerLocationsList ?? (pricesPerLocationsList = new System.ComponentModel.BindingList<PreisDetailsOnTarifsAndProducts>());
			set => pricesPerLocationsList = value ?? new System.ComponentModel.BindingList<PreisDetailsOnTarifsAndProducts>();
		}

		/// <summary>
		/// Joins the descriptions of the selected lines, each prefixed with " | ". For example,
		/// selected lines A and B give " | A | B", and no selection gives an empty string.
		/// </summary>
		public string GetTarifDescriptions()
		{
			string descr = string.Empty;

			foreach (PreisDetailsOnTarifsAndProducts item in PricesList)
			{
				if(item.Selected)
					descr = string.Format("{0} | {1}", descr, item.Description);
			}
			return descr;
		}
	}
	#endregion

	#region PreisDetailsOnTarifsAndProducts
	/// <summary>
	/// One price line. Only net price, VAT, units, accounts and selection are stored; gross, totals
	/// and display text are derived on each read.
	/// </summary>
	[System.Serializable()]
	public class PreisDetailsOnTarifsAndProducts : System.IDisposable
	{
		decimal priceNettoTotalWithUnits;
		decimal priceTotalWithUnits;
		string display;

		/// <summary>
		/// string to describe the availability
		/// </summary>
		string description;
		public string Description
		{
			get => description;

			set => description = value;
		}

		decimal preisNetto;
		public decimal PreisNetto
		{
			get => preisNetto;
			set => preisNetto = value;
		}

		decimal preisBrutto;
		/// <summary>
		/// Read-only and recomputed on every access from the shared settings, so changing a setting
		/// changes the result for existing lines.
		/// </summary>
		public decimal PreisBrutto
		{
			get
			{
				// In the always-net mode, a VAT above 1 is read as a percentage and any other
				// value as a factor. For example, net 100 with VAT 19 gives 100 + 100 * 0.19 =
				// 119, and VAT 0.19 gives the same result.
				if (MITETOR.classes.publicProperties.Instance().PropertiesClass.NutzePauschaleVersteuerungsberechnung == KursOrganizer.CProperties.pauschalVersteuerung.AlwaysNetto)
				{
					var t = KursOrganizer.classes.BruttoNetto.getCalculatedBruttoValue(PreisNetto, VAT, MITETOR.classes.publicProperties.Instance().PropertiesClass);
					var vat = VAT > 1 ? VAT / 100 : VAT;
					return PreisNetto + PreisNetto * vat; 
				}
				else
				{
					// Every other mode leaves the gross calculation to BruttoNetto, passing the
					// settings object.
					return KursOrganizer.classes.BruttoNetto.getCalculatedBruttoValue(PreisNetto, VAT, MITETOR.classes.publicProperties.Instance().PropertiesClass);
				}
			}
		}

		/// <summary>
		/// Defaults to 1, so a line with no unit count set counts once in the totals.
		/// </summary>
		int unitsInItem = 1;
		public int UnitsInItem
		{
			get => unitsInItem;
			set => unitsInItem = value;
		}

		/// <summary>
		/// Totals multiply the price by the unit count; for example, 3 units at net 10 give a net
		/// total of 30.
		/// </summary>
		public decimal PriceBruttoTotalWithUnits => UnitsInItem * PreisBrutto;

		public decimal PriceNettoTotalWithUnits => UnitsInItem * PreisNetto;

		decimal vAT;
		public decimal VAT
		{
			get => vAT;
			set => vAT = value;
		}

		int erlöskonto;
		public int Erlöskonto
		{
			get => erlöskonto;
			set => erlöskonto = value;
		}

		int kostenstelle;
		public int Kostenstelle
		{
			get => kostenstelle;
			set => kostenstelle = value;
		}

		bool selected;
		public bool Selected
		{
			get => selected;
			set => selected = value;
		}

		/// <summary>
		/// Shows the description, then the gross price formatted through streamHelper.getCurVal,
		/// separated by " - ".
		/// </summary>
		public string Display => $"{Description} - {streamHelper.getCurVal(PreisBrutto)}";

		public void Dispose()
		{
		}

	}
	#endregion
}
