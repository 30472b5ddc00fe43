/*
 * Prepares a course booking for one participant and saves it as a contract bound to that course.
 * loadForm resets and fills the static state of BookingMethods: the non-struck course dates, the
 * orderer, the course pool's active tariffs, the participant's running contracts and discount
 * cards, the extra-cost table and the price flags. It ends by calling handlePreis,
 * handleRabattkarten and calculatePreis. bookPersonMembership later reads that state
 * (ersterKursTag, BestellerID, VerrechnungsID, Rabatt, dtExtraKosten, selectedZahlart) to build
 * and save a tblTarifeTeilnehmer. It can then call setCourseUnitsDuringBooking to credit the
 * course's units to the participant's course-unit counter, so loadForm has to run before a booking
 * is saved.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using Datenbank;
using Login = Datenbank.Login;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using MITETOR.classes;

namespace K3Daten
{
  public partial class BookingMethods
  {
    #region Methods - and Routines

    /// <summary>
    /// Resets the shared booking state and loads everything needed to book _teil into the course
    /// _main, where xpTimeline holds that course's dates. The steps build on each other: the tariff
    /// lists and extra costs are set up first, then the membership preselection, the price base,
    /// the discount cards and finally calculatePreis.
    /// </summary>
    public static void loadForm(tblTeilnehmer _teil, tblKursTimelineMainEntry _main, XPCollection<tblKursTimeline> xpTimeline)
    {
      // Clears any settlement link left by a previous booking, so a new booking starts without a
      // VerrechnungsID.
      verrechnungsIDDurchAuswahlVergeben = false;
      VerrechnungsID = null;

      xpSelectedTimeLine = null;
      if (xpSelectedTimeLine == null)
      {
        // In-memory collection (loading disabled) sorted by StartTime; it gets the course dates
        // except those with status gestrichen.
        xpSelectedTimeLine = new XPCollection<tblKursTimeline>();
        xpSelectedTimeLine.LoadingEnabled = false;
        DevExpress.Xpo.SortProperty sortProperty = new DevExpress.Xpo.SortProperty("StartTime", DevExpress.Xpo.DB.SortingDirection.Ascending);
        xpSelectedTimeLine.Sorting.Add(sortProperty);
        var sewq = from c in xpTimeline where c.Status != buchungsStatus.gestrichen select c;

        xpSelectedTimeLine.AddRange(sewq.ToList<tblKursTimeline>());
      }

      // When an external orderer is in use, a BestellerID set beforehand is kept; otherwise the
      // participant orders for themselves.
      if(!boolNutzeExterneBestellerID) BestellerID = _teil;

      main = _main;

      calculateCourseUnits();

      _noDates = false;

      dtExtraKosten.Locale = CultureInfo.InvariantCulture;
      dtUmsatzsteuer.Rows.Clear();
      dtUmsatzsteuer = Helpers.createdtUmsatzsteuer().Clone();

      _RabattMultiplikator = 1;
      // With the mode keine the flag is simply set. With Nummernkreis the check uses the first
      // three characters of the course number, so a course number "ABC123" is checked with "ABC";
      // any other mode checks with the fixed text and the faculty mode.
      if (publicProperties.Instance().PropertiesClass.BuchungNutzeSpezialRabatte == KursOrganizer.CProperties.spezialRabatte.keine) SpezielleRabatte = true;
      else
      {
        if (publicProperties.Instance().PropertiesClass.BuchungNutzeSpezialRabatte == KursOrganizer.CProperties.spezialRabatte.Nummernkreis)
          SpezielleRabatte = getRabattIndikator(_teil, main.Kursnummer.Substring(0, 3));
        else
          SpezielleRabatte = getRabattIndikator(_teil, "aqua", KursOrganizer.CProperties.spezialRabatte.Fakultät);
      }

      BuchungsIDMitgliedschaft = null;

      ri = new RegionInfo(System.Threading.Thread.CurrentThread.CurrentCulture.LCID);

      decimal einmalPreisInfo = 0, verlaengerungPreisInfo = 0;

      // The original tariff collection survives between calls: it is loaded on first use and
      // reloaded afterwards, so it reflects the current database rows.
      if(xpAktuelleTarifeOriginal == null) xpAktuelleTarifeOriginal = new XPCollection<tblNMKurseTarife>();

      if (!xpAktuelleTarifeOriginal.IsLoaded) xpAktuelleTarifeOriginal.Load();
      else xpAktuelleTarifeOriginal.Reload();

      xpAktuelleTarife = null;
      if (xpAktuelleTarife == null)
      {
        xpAktuelleTarife = new XPCollection<tblNMKurseTarife>();
        xpAktuelleTarife.LoadingEnabled = false;
      }

      // Keeps only tariffs of this course's pool whose linked tariff is active.
      var queryAktuelleTarife = from c in xpAktuelleTarifeOriginal where c.RefToKursPool.IDKursPool == _main.KursIDReftblKursPool.IDKursPool && c.RefIDToTarif.aktiv select c;

      foreach (var item in queryAktuelleTarife)
      {
        // Each matching entry and its tariff are reloaded from the default session before being
        // copied into the in-memory list.
        DevExpress.Xpo.XpoDefault.Session.Reload(item, true);
        DevExpress.Xpo.XpoDefault.Session.Reload(item.RefIDToTarif);

        xpAktuelleTarife.Add(item);
      }
      
      kurspool = dbLookUp.getKursPoolByID(_main.KursIDReftblKursPool.IDKursPool);
      teil = _teil;

      // The billing participant id is the participant's own TNID when they pay, otherwise their
      // Reference; a different orderer replaces it further down.
      long ID_Tochter_Besteller = 0;
      if (teil.Payer)
      {
        ID_Tochter_Besteller = teil.TNID;
      }
      else
      {
        ID_Tochter_Besteller = teil.Reference;
      }

      // ktoRequired follows whether the paying side has bank data; when a different orderer is
      // set, the orderer's bank entries decide instead.
      if (teil.TeilnehmerBank.Count > 0)
      {
        ktoRequired = true;
      }
      else
        ktoRequired = false;

      if(BestellerID != null && BestellerID != teil)
      {
        ID_Tochter_Besteller = BestellerID.TNID;
        if (BestellerID.TeilnehmerBank.Count > 0)
        {
          ktoRequired = true;
        }
        else
          ktoRequired = false;
      }

      List<string> emptyList = new List<string>();
      List<int> idNummerMitgliedschaften = new List<int>();
      string queryMitgliedschaften = string.Format("(RefToTeilnehmer = {0} AND Expired = false AND RabattCard = false)  AND (GuidIDFromCourse is null OR GuidIDFromCourse == '')", teil.TNID);
      string queryMitgliedschaftenRabattkarte = string.Format("(RefToTeilnehmer = {0} AND Expired = false AND RabattCard = true)  AND (GuidIDFromCourse is null OR GuidIDFromCourse == '')", teil.TNID);

      xpAktuelleTarifeTeilnehmer = null;
      if (xpAktuelleTarifeTeilnehmer == null)
      {
        xpAktuelleTarifeTeilnehmer = new XPCollection<tblTarifeTeilnehmer>();
        xpAktuelleTarifeTeilnehmer.LoadingEnabled = false;
      }
      xpRabattKarte = null;
      if (xpRabattKarte == null)
      {
        xpRabattKarte = new XPCollection<tblTarifeTeilnehmer>();
        xpRabattKarte.LoadingEnabled = false;
      }

      // The participant is fetched again by id and their contracts are reloaded so the checks
      // below see current data; reload errors are ignored and the loop works with what is loaded.
      var tottlMemberChk = dbLookUp.getTeilnehmerByID(teil.TNID);
      try
      {
        tottlMemberChk.TarifeTeilnehmer.Reload();
      }
      catch { }
      foreach (var tt in tottlMemberChk.TarifeTeilnehmer)
      {
        try
        {
          Helpers.reloadTarif(tt);
        }
        catch { }
        // Only running contracts count here: not expired, not a discount card and not created by a
        // course. Contracts without strict single use are offered directly.
        if (!tt.Expired && !tt.RabattCard && tt.GuidIDFromCourse == null)
        {
          if (tt.RefIDToTarif.StrikteEinmalNutzung == false) xpAktuelleTarifeTeilnehmer.Add(tt);
          else
          {
            //doppelte Verrechnungsbuchungenabfangen...
            if (ModusJahresWechselEindeutigeTarife == eindeutigeTarifeJahreswechsel.PeriodenWechselMitEindeutigenZuordnungenAblehnen)
            {
              // Looks for a contract whose VerrechnungsID points at this one; if none exists the
              // contract is still free and is offered.
              var otherTeilnehmerTarif = DevExpress.Xpo.XpoDefault.Session.FindObject<tblTarifeTeilnehmer>(new DevExpress.Data.Filtering.BinaryOperator("VerrechnungsID", tt.AutoIDNMTeilnehmerTarife));

              if (otherTeilnehmerTarif == null)
              {
// wurde gelöscht...
xpAktuelleTarifeTeilnehmer.Add(tt);
                continue;
              }
              DevExpress.Xpo.XpoDefault.Session.Reload(otherTeilnehmerTarif);

              // Counts non-expired contracts that settle against tt. With zero it is offered. With
              // exactly one it is offered again only if tt runs past PeriodenwechselTermin and the
              // period change is activated. For example, one settlement and a ToDate after the
              // change date gives an offer; two settlements never do.
              var queri = from se in new XPQuery<tblTarifeTeilnehmer>(DevExpress.Xpo.XpoDefault.Session) where se.VerrechnungsID == tt && se.Expired == false select se;

              if (queri.Count() == 0)
                xpAktuelleTarifeTeilnehmer.Add(tt);

              if (queri.Count() == 1 && tt.ToDate > PeriodenwechselTermin & PeridenWechselAktivieren)
              {
                xpAktuelleTarifeTeilnehmer.Add(tt);
              }
            }
            else
            {
              // Same lookup as above, but in this mode one existing settlement is enough to
              // re-offer the contract whenever it runs past PeriodenwechselTermin, with no
              // activation flag needed.
              var otherTeilnehmerTarif = DevExpress.Xpo.XpoDefault.Session.FindObject<tblTarifeTeilnehmer>(new DevExpress.Data.Filtering.BinaryOperator("VerrechnungsID", tt.AutoIDNMTeilnehmerTarife));

              if (otherTeilnehmerTarif == null)
              {
                // wurde gelöscht...
                xpAktuelleTarifeTeilnehmer.Add(tt);
                continue;
              }

              DevExpress.Xpo.XpoDefault.Session.Reload(otherTeilnehmerTarif);

              //Laufzeitliche verrechnungen werden wie normale eindeutige Tarife behandelt...
              var queri = from se in new XPQuery<tblTarifeTeilnehmer>(DevExpress.Xpo.XpoDefault.Session) where se.VerrechnungsID == tt && se.Expired == false select se;

              if (queri.Count() == 0)
                xpAktuelleTarifeTeilnehmer.Add(tt);

              if (queri.Count() == 1 && tt.ToDate > PeriodenwechselTermin)
              {
                xpAktuelleTarifeTeilnehmer.Add(tt);
              }
            }
          }
        }

        // Discount cards are collected only when the course pool allows discounts.
        if (!tt.Expired && tt.RabattCard && tt.GuidIDFromCourse == null && main.KursIDReftblKursPool.Rabatt)
          xpRabattKarte.Add(tt);
      }

      // idNummerMitgliedschaften holds the memberships of the course pool's active tariffs, so only
      // those contracts pass this In filter.
      foreach (var kursTarif in xpAktuelleTarife) idNummerMitgliedschaften.Add(Convert.ToInt32(kursTarif.RefIDToTarif.AutoIDMitgliedschaft));
      xpAktuelleTarifeTeilnehmer.Filter = new DevExpress.Data.Filtering.InOperator("RefIDToTarif.AutoIDMitgliedschaft", idNummerMitgliedschaften);

      foreach (var item in xpRabattKarte)
      {
        Helpers.reloadTarif(item);
      }

      // The columns are added only on the first call because the table is kept between bookings;
      // its rows are cleared on every load.
      if (!dtRabattkartenChangeSpeicher.Columns.Contains("RabattkartenText"))
      {
        dtRabattkartenChangeSpeicher.Columns.Add("RabattkartenText", typeof(string));
        dtRabattkartenChangeSpeicher.Columns.Add("RabattBetrag", typeof(decimal));
      }
      dtRabattkartenChangeSpeicher.Rows.Clear();

      // Enumerates the collection under the In filter set above; per membership id only the first
      // contract goes into the dictionary, and later ones are skipped.
      dictLaufendeTarife.Clear();
      foreach (var item in xpAktuelleTarifeTeilnehmer)
      {
        if (!dictLaufendeTarife.ContainsKey(item.RefIDToTarif.AutoIDMitgliedschaft.ToString()))
        {
          dictLaufendeTarife.Add(item.RefIDToTarif.AutoIDMitgliedschaft.ToString(), item);
        }
      }

      string aktuelleRabattText = addRabattText;

      // The extra-cost table is rebuilt for the current unit count when late-entry price
      // adjustment is active, the pool is priced per lesson and the first course day is not today.
      // It is also rebuilt below when dates were struck or in partial-booking mode; otherwise the
      // course's stored table is used as is.
      if (publicProperties.Instance().PropertiesClass.kursbuchungPreisAnpassungSpaeteinstieg == KursOrganizer.CProperties.kursPreisAnpassungBeiSpaeteinstieg.aktiv & main.KursIDReftblKursPool.PreisBasiertAufEinzelstunden & ersterKursTag != DateTime.Today)
      {
        dtExtraKosten = Helpers.getExtraKostenMitAktuellerAnzahlKurseinheiten(main.getExtraKostenTabelleFromString(), Convert.ToDecimal(AnzahlKursEinheitenPreisAnpassung));
      }
      else
        dtExtraKosten = main.getExtraKostenTabelleFromString();

      if (xpTimeline.Count != xpSelectedTimeLine.Count)
        dtExtraKosten = Helpers.getExtraKostenMitAktuellerAnzahlKurseinheiten(main.getExtraKostenTabelleFromString(), Convert.ToDecimal(AnzahlKursEinheitenPreisAnpassung));

      if (Teilbuchungsmodus == kursTeilBuchungsModus.Teilbuchung)
      {
        dtExtraKosten = Helpers.getExtraKostenMitAktuellerAnzahlKurseinheiten(main.getExtraKostenTabelleFromString(), Convert.ToDecimal(AnzahlKursEinheitenPreisAnpassung));
      }

      // The Selected column is added, with every row set to true, only when the table does not
      // have it yet.
      if (!dtExtraKosten.Columns.Contains("Selected"))
      {
        dtExtraKosten.Columns.Add("Selected", typeof(bool));
        foreach (DataRow item in dtExtraKosten.Rows)
        {
          item["Selected"] = true;
        }
      }

      if (!dtExtraKosten.Columns.Contains("NettoGesamtPreis"))
      {
        dtExtraKosten.Columns.Add("NettoGesamtPreis", typeof(decimal));

      }
      // Computes each row's net total as (AnzahlEinheiten − minus unit) × KostenJeEinheit. Commas
      // become dots and parsing is invariant, so "12,50" and "12.50" both read as 12.50. For
      // example, 10 units with anzahlMinus1 set at 12,50 each gives 9 × 12.50 = 112.50.
      foreach (DataRow drExtraKosten in dtExtraKosten.Rows)
      {
        decimal minusEinheiten = 0;
        // The cell counts as set when it equals boolean true or its text contains "true" in any
        // letter case.
        if (drExtraKosten["anzahlMinus1"].Equals(true) | drExtraKosten["anzahlMinus1"].ToString().ToLower().Contains("true"))
          minusEinheiten = 1;

        string stringAnzahl = drExtraKosten["AnzahlEinheiten"].ToString().Replace(",", ".");
        string extraKostenUmsatzsteuerInBearbeitung = drExtraKosten["Umsatzsteuer"].ToString().Replace(",", ".");
        decimal anzahlEinheiten = Convert.ToDecimal(stringAnzahl, CultureInfo.InvariantCulture);
        decimal extraKostenUmsatzsteuerInBearbeitungInDecimal = Convert.ToDecimal(extraKostenUmsatzsteuerInBearbeitung, CultureInfo.InvariantCulture);

        decimal anzahlEinheitenDecimal = 0;
        string stringAnzahlEinheiten = drExtraKosten["AnzahlEinheiten"].ToString().Replace(",", ".");
        anzahlEinheitenDecimal = Convert.ToDecimal(stringAnzahlEinheiten, CultureInfo.InvariantCulture);


        decimal kostenJeEinheitDecimal = 0;
        string stringKostenJeEinheit = drExtraKosten["KostenJeEinheit"].ToString();
        stringKostenJeEinheit = stringKostenJeEinheit.Replace(",", ".");
        kostenJeEinheitDecimal = Convert.ToDecimal(stringKostenJeEinheit, CultureInfo.InvariantCulture);

        drExtraKosten["NettoGesamtPreis"] = ((anzahlEinheitenDecimal - minusEinheiten) * kostenJeEinheitDecimal);
      }

      // The membership preselection runs before handlePreis so the price step sees
      // BuchungsIDMitgliedschaft.
      selectFirstKursReflect();

      handlePreis(main.KursIDReftblKursPool);

      istPsychologischerPreis = false;
      PsychologischerPreisBrutto = 0m;

      // A psychological price applies only to full bookings, and the stored amount is the gap
      // between gross and psychological price, e.g. 100 − 99 = 1. Partial bookings leave the flag
      // false and the amount 0.
      if (main.hatPsychologischenPreis)
      {
        if (Teilbuchungsmodus == kursTeilBuchungsModus.keineTeilbuchung)
        {
          istPsychologischerPreis = true;
          PsychologischerPreisBrutto = main.BruttoPreis - main.PsychologischerPreis;
        }
        else
        {
          istPsychologischerPreis = false;
          PsychologischerPreisBrutto = 0m;
        }
      }



      handleRabattkarten(true, true);

      // The discount is scaled only after the discount cards are handled and before the final
      // price calculation.
      Rabatt *= (decimal)RabattMultiplikator;

      // The final price uses the course's flags for one-time costs and for the extra-cost table,
      // and starts with an empty list of discount items.
      calculatePreis(main.useEinmalkostenBeiBuchung,main.useExtrakostenTabelleBeiBuchung, new List<rabattItems>());
    }


    /// <summary>
    /// Methode überprüft, ob es eine Mitgliedschaft gibt, die durch einen Kurs ausgelöst wurde...
    /// Wenn diese existier, wird sie vorselektiert.
    /// </summary>
    public static void selectFirstKursReflect()
    {
      // Resets the flag so that no preselection stays behind from an earlier booking when no
      // matching membership exists.
      DefinedByCourse = false;

      // The query has no ordering, so with several course-defined memberships the one taken
      // depends on the order the query returns.
      var queri = from c in new XPQuery<tblMitgliedschaft>(DevExpress.Xpo.XpoDefault.Session) where c.AsDefinedByCourse == true select c;

      var item = queri.FirstOrDefault();
     
      if (item != null && item.AsDefinedByCourse)
      {
        DefinedByCourse = item.AsDefinedByCourse;
        BuchungsIDMitgliedschaft = item;
        IDMitgliedschaft = Convert.ToInt32(item.AutoIDMitgliedschaft);
      }
    }


    /// <summary>
    /// Builds, saves and returns (via lastContract and ausgewaelterTarifDesTeilnehmers) a contract
    /// for tarifID that binds teil to the course GuidKurs, and shows a message on window when the
    /// tariff is not found.
    /// </summary>
    public static void bookPersonMembership(int tarifID, tblTeilnehmer teil, tblKursTimelineMainEntry GuidKurs, IWin32Window window)
    {
      //Verrechnung
      var xpTimeSlots = new XPQuery<tblKursTimeline>(DevExpress.Xpo.XpoDefault.Session);

      // Takes every date of the course, not only the selected ones, so the contract end is the
      // course's last date.
      var queryTimeSlots = from c in xpTimeSlots where c.GuidKursID == GuidKurs select c;

      DateTime untilDate = DateTime.MinValue;
      // Max on an empty sequence throws, so a course without dates returns here and nothing is
      // saved.
      try
      {
        //der groesste datumswert taucht nur einmal auf... daher ist auch ein suchen ueberfluessig...
        untilDate = queryTimeSlots.Max(x => x.StartTime);
      }
      catch
      {
        return;
      }
      tblTarifeTeilnehmer vertrag = new tblTarifeTeilnehmer();

      // The contract runs from the first booked course day to the last course date and starts with
      // the pool's unit count as dates left.
      vertrag.FromDate = ersterKursTag;

      vertrag.CountDatesLeft = GuidKurs.KursIDReftblKursPool.AnzahlEinheiten;
      vertrag.ToDate = untilDate;

      vertrag.DurchMitgliedschaftAbgerechnet = BereitsAbgerechnet;

      vertrag.RefToTeilnehmer = teil;

      tblMitgliedschaft mitg = dbLookUp.getMitgliedschaftByID(tarifID);
      // An id that resolves to no membership ends the booking with a message, before anything is
      // saved.
      if (mitg == null)
      {
        DevExpress.XtraEditors.XtraMessageBox.Show(window, "Sie müssen einen Tarif aus der Liste auswählen! Wenn kein Tarif aufgelistet ist, müssen Sie in der grundlegenden Kursdefinition mind einen Tarif auswählen");
        return;
      }

      vertrag.RefIDToTarif = mitg;
      vertrag.Besteller = BestellerID;

      vertrag.GroupIndex = MehrfachbuchungCashNummer;

      vertrag.Expired = false;
      vertrag.GuidIDFromCourse = GuidKurs;

      // VerrechnungsID links this contract to the contract it settles against; loadForm resets it
      // to null, so it is set only when a settlement was chosen after loading.
      vertrag.VerrechnungsID = VerrechnungsID;
      vertrag.Buchungsvermerk = Buchungstext;

      vertrag.Creator = Login.frm_login.Instance().User;
      vertrag.dateCreate = DateTime.Today;
      vertrag.Anmeldeart = Buchungsart;
      vertrag.RabattKartentext = Helpers.getStringFromTabelle(dtRabattkartenTabelle);
      // Produces text such as "abzgl. <discount text> (Rabatt) <formatted amount>" from the shared
      // discount values.
      vertrag.RabattText = "abzgl. " + addRabattText + " (Rabatt) " + getCurVal(Rabatt);

      vertrag.verguenstigterPreis = false;
      vertrag.ExtraKostenTabelle = Helpers.getStringFromTabelle(dtExtraKosten);
      // After serialising, every dot in the stored table text becomes a comma, including dots in
      // text cells.
      vertrag.ExtraKostenTabelle = vertrag.ExtraKostenTabelle.Replace(".", ",");
      vertrag.CustomerLanguage = languageChoise.languages.deutsch;

      // Adds one history entry with the contract's start and end, marked as a cancellation entry,
      // and records the current user with a timestamp.
      ContracthistoryList contractHistoryMembers = vertrag.getContractHistory(vertrag.ContractHistory);
      Contracthistory gethistory = null;
      gethistory = new Contracthistory();
      gethistory.vertragStart = vertrag.FromDate;
      gethistory.vertragEnde = vertrag.ToDate;
      gethistory.isKuendigung = true;
      gethistory.letzteKuendigungDurch = string.Empty;
      gethistory.letzteWiederaufnahmeDurch = string.Empty;
      gethistory.verlaengertDurch = string.Empty;
      gethistory.TimeStamp = System.DateTime.Now;

      gethistory.angelegtDurch = Login.frm_login.Instance().User + " " + System.DateTime.Now.ToString();

      contractHistoryMembers.Data.Add(gethistory);
      vertrag.setContractHistory(contractHistoryMembers);

      vertrag.paymentMethod = selectedZahlart.NameDesZahlverfahrens;


      // The SEPA confirmation date is set now only when the configuration creates it at contract
      // creation.
      if (publicProperties.Instance().PropertiesClass.SEPAMandatsdatumErzeugung == KursOrganizer.CProperties.sepaMandatsdatumErzeugung.bei_Vertragserstellung)
      {
        vertrag.contractAndSepaConfirmedDate = DateTime.Now;
      }

      // With replication on, the contract gets a replication guid and a "new" entry before its
      // first save.
      if (globaleWerte.Instance().nutzeReplikation)
      {
        vertrag.repGuid = streamHelper.getGuid();
        streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblTarifeTeilnehmer, replikationsStatus.repStatus.neu, vertrag.repGuid);
      }

      // The first save persists the contract before the course-unit counter and the SEPA mandate
      // number use it; the second save below stores the class storage added afterwards.
      vertrag.Save();
      if(publicProperties.Instance().PropertiesClass.nutzeCourseUnitCounterOnBookingForm)
      setCourseUnitsDuringBooking(vertrag, true);
      ausgewaelterTarifDesTeilnehmers = vertrag;
      setSEPAMandatsnummer(vertrag);

      //fuer pivot-grid extra felder hinzufuegen?
      if (GuidKurs.KursIDReftblKursPool.getAdditionalPrices(GuidKurs.KursIDReftblKursPool.additionalPriceInformation).CustomDataExtension.Count > 0)
      {
        var CustomData = GuidKurs.KursIDReftblKursPool.getAdditionalPrices(GuidKurs.KursIDReftblKursPool.additionalPriceInformation).CustomDataExtension;

        ClassStorage cs = new ClassStorage();
        foreach (var item in CustomData) cs.CustomDataExtension.Add(item);

        vertrag.setClassStorages(cs);
      }

      vertrag.Save();

      lastContract = vertrag;
    }

    /// <summary>
    /// Schreibt dem Teilnehmer die Kurseinheiten des gebuchten Kurses im Kurseinheiten-Zähler gut.
    /// </summary>
    public static void setCourseUnitsDuringBooking(tblTarifeTeilnehmer tarif, bool overrideCashTerminAbfrage = false)
    {
      // Any exception ends the method silently; changes made before the failing step that were not
      // yet saved are not written.
      try
      {
        if (publicProperties.Instance().PropertiesClass.nutzeGutschriftsgewährungAufVerrechnungsstunden)
        {

          // Picks the first discount entry whose description contains the fixed text in lower
          // case; its units become the credits used for discount.
          var durc = discountData.Where(c => c.Description.ToLower().Contains("fortbil")).FirstOrDefault();
          string CourseUnitsText = tarif.GuidIDFromCourse.KursIDReftblKursPool.DifferentCourseUnits;
          decimal CourseUnitsValue = 0m;

          // With no course-unit text on the pool, the units are the sum of credit points per
          // lesson of the shared main course, not of the tariff's course.
          if (string.IsNullOrEmpty(CourseUnitsText))
          {
            CreditPointDetailsList cDetails = main.KursIDReftblKursPool.getCreditPointInformationPerLesson(main.KursIDReftblKursPool.CreditPointInformationPerLesson);

            CourseUnitsText = cDetails.CreditPointsList.Sum(x => x.CreditPoints).ToString();
          }

          // Removes the prefix, so "Gesamt: 12" becomes "12".
          if (CourseUnitsText.Contains("Gesamt")) CourseUnitsText = CourseUnitsText.Replace("Gesamt: ", "");

          if (!string.IsNullOrEmpty(CourseUnitsText) && CourseUnitsText != "0")
          {

            // Parsing uses the current culture; a failed parse leaves 0, and nothing is credited
            // below.
            decimal.TryParse(CourseUnitsText, out CourseUnitsValue);

            //gibt es im momentanen Buchungsvorgang Termine, die kassiert werden... wo also die hier geladenen Tarif-Informationen keine gd
            tarif.gebuchteTarifeDesTeilnehmerCashTermine.Reload();
            // With no cash dates in this booking and no override, only the discount units on this
            // course's existing Add entry are reset to 0 and saved, and no units are added.
            if (tarif.gebuchteTarifeDesTeilnehmerCashTermine.Count() == 0 && !overrideCashTerminAbfrage)
            {
              var counters = tarif.RefToTeilnehmer.getCourseUnitCounters();

              CourseUnitCounterItems itemS = counters.data.Where(c => !string.IsNullOrEmpty(c.GuidIDFromCourse) && c.GuidIDFromCourse.ToString() == tarif.GuidIDFromCourse.GuidKursID.ToString() && c.Selector == CourseUnitCounterItems.AddOrSubtractChooser.Add).FirstOrDefault();
              if (itemS != null)
              {
                itemS.UsedCourseUnitsForDiscount = 0;
                tarif.RefToTeilnehmer.setCourseUnitCounters(counters);
                tarif.RefToTeilnehmer.Save();
              }

              return;
            }


            if (CourseUnitsValue > 0)
            {
              int usedCreditPoints = 0;
              if (durc != null)
              {
                // When a matching discount entry exists, its units are stored on the contract as
                // courseUnitCredits; otherwise usedCreditPoints stays 0.
                usedCreditPoints = Convert.ToInt32(durc.courseUnitsForDiscount);

                tarif.courseUnitCredits = usedCreditPoints;
                tarif.Save();
              }


              var usedWithCurrentThing = CourseUnitsValue;
              //Wenn ich im Vorgang aktuell kassiere sind hier zunaechst keine Beträge verbucht (Aber noch ganz oben im tabIdentifFees...) - daher wird hier nichts abgezogen... Erst nach dem buchen wird dir Tabelle mit den Gebuehren rausgeloescht - so dass auf NULL gesetzt werden koennte.
              var counters = tarif.RefToTeilnehmer.getCourseUnitCounters();

              CourseUnitCounterItems item;

              // Both branches find or create a single Add entry per course, matched by the course
              // guid as text. With override the used discount units are set whenever the counter
              // has a remaining settlement value for the course's start year. Without it they are
              // set only if the entry has none yet.
              if(overrideCashTerminAbfrage)
              {
                item = counters.data.Where(c => !string.IsNullOrEmpty(c.GuidIDFromCourse) && c.GuidIDFromCourse.ToString() == tarif.GuidIDFromCourse.GuidKursID.ToString() && c.Selector == CourseUnitCounterItems.AddOrSubtractChooser.Add).FirstOrDefault();
                if (item == null)
                {
                  // A new entry records the full unit value as both courseUnits and originalVAlue,
                  // with attendance 1 and the booking note as description.
                  item = new CourseUnitCounterItems() { UsedCourseUnitsForDiscount = 0, AdditionalDescription = tarif.Buchungsvermerk, originalVAlue = CourseUnitsValue, percentageOfAttendance = 1, courseUnits = CourseUnitsValue, createdBy = Login.frm_login.Instance().User, createdOn = DateTime.Now, Selector = CourseUnitCounterItems.AddOrSubtractChooser.Add, CreationSource = CourseUnitCounterItems.creationSource.addedByBooking, GuidIDFromCourse = tarif.GuidIDFromCourse.GuidKursID.ToString(), uniqueCourseItemtifier = string.Format("{0} {1}", tarif.GuidIDFromCourse.Kursnummer, tarif.GuidIDFromCourse.DisplayedKursName) };
                  counters.data.Add(item);
                }

                if (counters.RestValueVerrechnungThisYearWithYear(tarif.GuidIDFromCourse.StartTime.Year) > 0 && CourseUnitsValue > 0)
                  item.UsedCourseUnitsForDiscount = usedCreditPoints;
              }
              else
              {
                item = counters.data.Where(c => !string.IsNullOrEmpty(c.GuidIDFromCourse) && c.GuidIDFromCourse.ToString() == tarif.GuidIDFromCourse.GuidKursID.ToString() && c.Selector == CourseUnitCounterItems.AddOrSubtractChooser.Add).FirstOrDefault();
                if (item == null)
                {
                  item = new CourseUnitCounterItems() { UsedCourseUnitsForDiscount = 0, AdditionalDescription = tarif.Buchungsvermerk, originalVAlue = CourseUnitsValue, percentageOfAttendance = 1, courseUnits = CourseUnitsValue, createdBy = Login.frm_login.Instance().User, createdOn = DateTime.Now, Selector = CourseUnitCounterItems.AddOrSubtractChooser.Add, CreationSource = CourseUnitCounterItems.creationSource.addedByBooking, GuidIDFromCourse = tarif.GuidIDFromCourse.GuidKursID.ToString(), uniqueCourseItemtifier = string.Format("{0} {1}", tarif.GuidIDFromCourse.Kursnummer, tarif.GuidIDFromCourse.DisplayedKursName) };
                  counters.data.Add(item);
                }


                if (counters.RestValueVerrechnungThisYearWithYear(tarif.GuidIDFromCourse.StartTime.Year) > 0 && CourseUnitsValue > 0 &&
                  item.UsedCourseUnitsForDiscount == 0)
                  item.UsedCourseUnitsForDiscount = usedCreditPoints;
              }
              // The changed counter list is written back to the participant and saved.
              tarif.RefToTeilnehmer.setCourseUnitCounters(counters);
              tarif.RefToTeilnehmer.Save();
            }
          }
        }
        else
        {
          // The plain mode reads only the pool's course-unit text and does nothing when it does
          // not parse to a positive number.
          string CourseUnitsText = tarif.GuidIDFromCourse.KursIDReftblKursPool.DifferentCourseUnits;
          decimal CourseUnitsValue = 0m;
          decimal.TryParse(CourseUnitsText, out CourseUnitsValue);
          if (CourseUnitsValue > 0)
          {
            var counters = tarif.RefToTeilnehmer.getCourseUnitCounters();

            decimal usedWithCurrentThing = 0;

            if (counters.RestValue <= CourseUnitsValue && publicProperties.Instance().PropertiesClass.KurseinheitenZählerDarfNichtNegativWerden)
              usedWithCurrentThing = counters.RestValue;
            else usedWithCurrentThing = CourseUnitsValue;

           // A new Add entry is appended without looking for an existing one, so each call for the
           // same course adds another entry.
           CourseUnitCounterItems item = new CourseUnitCounterItems() { AdditionalDescription = tarif.Buchungsvermerk, originalVAlue = CourseUnitsValue, percentageOfAttendance = 1, courseUnits = CourseUnitsValue, createdBy = Login.frm_login.Instance().User, createdOn = DateTime.Now, Selector = CourseUnitCounterItems.AddOrSubtractChooser.Add, CreationSource = CourseUnitCounterItems.creationSource.addedByBooking, GuidIDFromCourse = tarif.GuidIDFromCourse.GuidKursID.ToString(), uniqueCourseItemtifier = string.Format("{0} {1}", tarif.GuidIDFromCourse.Kursnummer, tarif.GuidIDFromCourse.DisplayedKursName) };
            counters.data.Add(item);

            tarif.RefToTeilnehmer.setCourseUnitCounters(counters);
            tarif.RefToTeilnehmer.Save();
          }
        }
      }
      catch (Exception ex)
      {
      }
    }
    #endregion
  }
}
