/*
 * Fills a billing wrapper from one course-participant record and builds monthly lists of
 * participants with few unbilled course dates. Both copyAbrechnungsWrapper overloads change the
 * passed wrapper in place and return it. They copy the record fields, look up trainer rates by
 * participant TNID and course-pool rates by pool ID, look up per-location surcharges, and then
 * decide the fee. The second overload can also scale the fee by what each participant paid, using
 * the shared cashWrapperList, AuslastungsList and nutzeTrainerHonorarJeTeilnehmer.
 * findMembersWithLessDates rebuilds the shared listLessDates from the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

using System.ComponentModel;



using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;


using DevExpress.XtraPrinting;

using KursOrganizer;
using DevExpress.XtraEditors;
using HtmlAgilityPack;

using EasyHttp.Http;

namespace K3Daten.Data {
	public partial class centralTempDataStore : IDisposable {
		/// <summary>
		/// The fee rule is course duration in hours times the trainer-file team leader rate,
		/// applied only when no amount is stored. Record fields are copied first, so the stored
		/// amount is what remains when the automatic rule does not apply.
		/// </summary>
		public abrechnungsWrapper copyAbrechnungsWrapper(abrechnungsWrapper a, tblNMKurseTeilnehmer eintrag, Dictionary<int, tblKursPool> dictKurspool, Dictionary<int, tblDebitorenKreditorenManagement> dictKreditoren, bool Stundenumrechnung = true, bool nothing = false, bool nothing2 = false) {
			IEnumerable<cashTermineWrapper> mm = cashWrapperList.Where(c => c.GuidIDKurs == eintrag.RefIDtblKursTimeline.GuidKursID.GuidKursID.ToString());
			XPQuery<tblKursTimelineMainEntry> kte = new XPQuery<tblKursTimelineMainEntry>(XpoDefault.Session);
			var kv = kte.Where(c => c.GuidKursID == eintrag.GuidIDKurs).FirstOrDefault();
			decimal bb;
			if (kv != null) bb = kv.BruttoPreis; else bb = 0;
			a.Datensatz = eintrag;
			a.Abrechnungsnummer = eintrag.AbrechnungsID;
			a.Anwesend = eintrag.Anwesend;
			a.DatensatzNMKursTeilnehmer = eintrag.AutoIDNMKursTeilnehmer;
			a.DisplayName = eintrag.RefIDtblTeilnehmer.DisplayName;
			a.genutzerBetrag = eintrag.AbrechnungsbetragKursleiter;
			// The total is the stored base amount plus the stored surcharge, for example 60 + 10 =
			// 70, and is taken from the record as is.
			a.genutzerGesamtBetrag = eintrag.AbrechnungsbetragKursleiter + eintrag.AbrechnungsBetragKursleiterZuschlag;
			a.inAbrechnungEingetragen = eintrag.InAbrechnungEingetragen;
			a.isAssistent = eintrag.Assistent;
            // An absence reason counts as a sick day only if it has more than two characters:
            // null, "" or "ab" give false, "krank" gives true.
            if (!String.IsNullOrEmpty(eintrag.AbwesenheitsGrund) && eintrag.AbwesenheitsGrund.Length > 2)
                a.isKrankheitstag = true;
            else
                a.isKrankheitstag = false;

			a.isTeamleiter = eintrag.Teamleiter;
			a.KrankheitsText = eintrag.AbwesenheitsGrund;
			a.Kursname = eintrag.RefIDtblKursTimeline.DisplayedKursName;
			a.Kursnummer = eintrag.RefIDtblKursTimeline.Kursnummer;
			a.Nachname = eintrag.RefIDtblTeilnehmer.Nachname;
			a.StartTime = eintrag.RefIDtblKursTimeline.StartTime;
			a.kursStatus = eintrag.RefIDtblKursTimeline.Status;
			bool suchkurs = false;
			bool suchrabatte = false;
			bool suchinvoice = false;

			// Trainer rates come from the creditor entry keyed by the participant's TNID. Without
			// an entry, all three values are 0 and the three flags stay false. provisionsBetrag is
			// HonorarKalkulation minus the team leader hourly rate, for example 50 - 35 = 15.
			if (dictKreditoren.ContainsKey(eintrag.RefIDtblTeilnehmer.TNID)) {
				a.StundensatzAssistent = dictKreditoren[eintrag.RefIDtblTeilnehmer.TNID].AssistentenHonorarJeStunde;
				a.StundensatzTeamleiter = dictKreditoren[eintrag.RefIDtblTeilnehmer.TNID].TeamleaderHonorarJeStunde;
				a.provisionsBetrag = dictKreditoren[eintrag.RefIDtblTeilnehmer.TNID].HonorarKalkulation - dictKreditoren[eintrag.RefIDtblTeilnehmer.TNID].TeamleaderHonorarJeStunde;
				suchkurs = dictKreditoren[eintrag.RefIDtblTeilnehmer.TNID].nutzeReduziertenHonorarbetragAusKursPool;
				suchrabatte = dictKreditoren[eintrag.RefIDtblTeilnehmer.TNID].UseOverrideRuleCourseLeaderPament;
				suchinvoice = dictKreditoren[eintrag.RefIDtblTeilnehmer.TNID].nutzeKeineHonorarAbrechnung;

			} else {
				a.StundensatzTeamleiter =  0M;
				a.StundensatzAssistent = 0M;
				a.provisionsBetrag = 0M;

			}

			// Course-pool rates are keyed by the pool ID of the course's timeline entry. suchkurs
			// chooses the reduced team leader rate over the normal one.
			if (dictKurspool.ContainsKey(eintrag.RefIDtblKursTimeline.KursIDReftblKursPool.IDKursPool)) {
				a.StundensatzAssistentVonKursGrundlagen = dictKurspool[eintrag.RefIDtblKursTimeline.KursIDReftblKursPool.IDKursPool].AssistentenHonorarJeStunde;
				if (suchkurs) a.StundensatzTeamleiterVonKrusGrundlagen = dictKurspool[eintrag.RefIDtblKursTimeline.KursIDReftblKursPool.IDKursPool].TeamleiterHonorarJeStundeReduziert;
				else a.StundensatzTeamleiterVonKrusGrundlagen = dictKurspool[eintrag.RefIDtblKursTimeline.KursIDReftblKursPool.IDKursPool].TeamleaderHonorarJeStunde;

				// A creditor marked for no fee settlement gets a team leader pool rate of 0, while
				// the assistant pool rate is kept.
				bool nutzeKeineHonorarAbrechnung = false;
				if (dictKreditoren.ContainsKey(eintrag.RefIDtblTeilnehmer.TNID)) {
					nutzeKeineHonorarAbrechnung = dictKreditoren[eintrag.RefIDtblTeilnehmer.TNID].nutzeKeineHonorarAbrechnung;
					if (nutzeKeineHonorarAbrechnung) {
						a.StundensatzTeamleiterVonKrusGrundlagen = 0M;
					}
				}

			} else {
				a.StundensatzTeamleiterVonKrusGrundlagen =  0M;
				a.StundensatzAssistentVonKursGrundlagen =0M;
			}

			// check for overrule
			if (suchrabatte&&!suchinvoice) {
				// suchrabatte can only be true when the creditor entry was found above, so this
				// index lookup always has its key.
				a.StundensatzTeamleiter = dictKreditoren[eintrag.RefIDtblTeilnehmer.TNID].TeamleaderHonorarJeStunde;

			}
			decimal kk, app, spp, spk;
			// Dividing by 60d makes the division floating point, so a Duration of 90 gives 1.5
			// hours. With a rate of 40, app is 1.5 * 40 = 60.
			kk = System.Convert.ToDecimal(eintrag.RefIDtblKursTimeline.Duration / 60d);
			app = kk * a.StundensatzTeamleiter;
			spp = 0;
			spk = 0;

			// Like the check above, this lookup is skipped when the course pool is not in
			// dictKurspool. Only the first matching location entry supplies the surcharges.
			if (dictKurspool.ContainsKey(eintrag.RefIDtblKursTimeline.KursIDReftblKursPool.IDKursPool)) {
				abweichendeAbrechnungJeLocation aa = globaleWerteZentral.Instance().AbweichenderBetragJeLocation(dictKurspool[eintrag.RefIDtblKursTimeline.KursIDReftblKursPool.IDKursPool].AbweichendeHonorareJeLocation);
				// Location entries are matched on the location ID of the course's room.
				var lo = aa.ClientConfiguration.Where(c => c.locID == eintrag.RefIDtblKursTimeline.KursRaumID.IDtblStandortDetails);

				if (lo.Count() > 0) {
					AbrechnungsbetragJeLocation ll = lo.FirstOrDefault();

					spp = ll.BetragAssistent;
					spk = ll.BetragKL;
				}
			}

			a.TNIDTeilnehmer = eintrag.RefIDtblTeilnehmer.TNID;
			a.Vorname = eintrag.RefIDtblTeilnehmer.Vorname;
			a.GuidIDKurs = eintrag.RefIDtblKursTimeline.GuidKursID.GuidKursID.ToString();

			{
				// The automatic fee is set only when the stored amount is 0 and the record is not
				// yet entered into billing. In that case genutzerBetrag changes from 0 to app and
				// the rate source is marked KursleiterAkte; otherwise Abrechungssatz stays
				// unchanged.
				if (eintrag.AbrechnungsbetragKursleiter == 0M) {
					if (eintrag.InAbrechnungEingetragen) {
						// Betrag wurde manuell geändert.

					} else {
						a.genutzerBetrag = app;
						a.Abrechungssatz = abrechnungsWrapper.AbrechungsBetrag.KursleiterAkte;
					}
				}
				else {

				}
			}
			return a;
		}


		/// <summary>
		/// The fee rule takes the higher of the trainer-file and course-pool hourly rate plus the
		/// location surcharge, with no duration factor. It can then be replaced by the
		/// per-participant calculation below.
		/// </summary>
		public abrechnungsWrapper copyAbrechnungsWrapper(abrechnungsWrapper a, tblNMKurseTeilnehmer eintrag, Dictionary<int, tblKursPool> dictKurspool, Dictionary<int, tblDebitorenKreditorenManagement> dictKreditoren, bool switchBetrag, bool switchIt) {
			// all holds the cash entries of this course. They are later grouped by participant
			// TNID to add up what each person paid.
			IEnumerable<cashTermineWrapper> all = cashWrapperList.Where(c => c.GuidIDKurs == eintrag.GuidIDKurs.ToString());
			XPQuery<tblKursTimelineMainEntry> kte = new XPQuery<tblKursTimelineMainEntry>(XpoDefault.Session);
			// bb is the gross course price from the main timeline entry, or 0 when none exists. It
			// is the denominator when the fee is scaled by participant payments.
			var kv = kte.Where(c => c.GuidKursID == eintrag.GuidIDKurs).FirstOrDefault();
			decimal bb;
			if (kv != null) bb = kv.BruttoPreis; else bb = 0;

			a.Datensatz = eintrag;
			a.Abrechnungsnummer = eintrag.AbrechnungsID;
			a.Anwesend = eintrag.Anwesend;
			a.DatensatzNMKursTeilnehmer = eintrag.AutoIDNMKursTeilnehmer;
			a.DisplayName = eintrag.RefIDtblTeilnehmer.DisplayName;
			a.genutzerBetrag = eintrag.AbrechnungsbetragKursleiter;
			a.genutzerGesamtBetrag = eintrag.AbrechnungsbetragKursleiter + eintrag.AbrechnungsBetragKursleiterZuschlag;
			a.inAbrechnungEingetragen = eintrag.InAbrechnungEingetragen;
			a.isAssistent = eintrag.Assistent;
            if (!String.IsNullOrEmpty(eintrag.AbwesenheitsGrund) && eintrag.AbwesenheitsGrund.Length > 2)
                a.isKrankheitstag = true;
            else
                a.isKrankheitstag = false;

			a.isTeamleiter = eintrag.Teamleiter;
			a.KrankheitsText = eintrag.AbwesenheitsGrund;
			a.Kursname = eintrag.RefIDtblKursTimeline.DisplayedKursName;
			a.Kursnummer = eintrag.RefIDtblKursTimeline.Kursnummer;
			a.Nachname = eintrag.RefIDtblTeilnehmer.Nachname;
			a.StartTime = eintrag.RefIDtblKursTimeline.StartTime;
			a.kursStatus = eintrag.RefIDtblKursTimeline.Status;
			// Only the reduced-rate flag is read here; the creditor override rule used in the
			// other overload does not apply.
			bool suchkurs=false;

			if (dictKreditoren.ContainsKey(eintrag.RefIDtblTeilnehmer.TNID)) {
				a.StundensatzAssistent = dictKreditoren[eintrag.RefIDtblTeilnehmer.TNID].AssistentenHonorarJeStunde;
				a.StundensatzTeamleiter = dictKreditoren[eintrag.RefIDtblTeilnehmer.TNID].TeamleaderHonorarJeStunde;
				a.provisionsBetrag = dictKreditoren[eintrag.RefIDtblTeilnehmer.TNID].HonorarKalkulation - dictKreditoren[eintrag.RefIDtblTeilnehmer.TNID].TeamleaderHonorarJeStunde;
				suchkurs = dictKreditoren[eintrag.RefIDtblTeilnehmer.TNID].nutzeReduziertenHonorarbetragAusKursPool;

			} else {
				a.StundensatzTeamleiter = 0M;
				a.StundensatzAssistent = 0M;
				a.provisionsBetrag = 0M;

			}

			if (dictKurspool.ContainsKey(eintrag.RefIDtblKursTimeline.KursIDReftblKursPool.IDKursPool)) {
				a.StundensatzAssistentVonKursGrundlagen = dictKurspool[eintrag.RefIDtblKursTimeline.KursIDReftblKursPool.IDKursPool].AssistentenHonorarJeStunde;
				// The suchkurs flag from the trainer file selects the reduced rate; otherwise the
				// normal rate is used.
				if (suchkurs) a.StundensatzTeamleiterVonKrusGrundlagen = dictKurspool[eintrag.RefIDtblKursTimeline.KursIDReftblKursPool.IDKursPool].TeamleiterHonorarJeStundeReduziert;
				else a.StundensatzTeamleiterVonKrusGrundlagen = dictKurspool[eintrag.RefIDtblKursTimeline.KursIDReftblKursPool.IDKursPool].TeamleaderHonorarJeStunde;

				bool nutzeKeineHonorarAbrechnung = false;
				if (dictKreditoren.ContainsKey(eintrag.RefIDtblTeilnehmer.TNID)) {
					nutzeKeineHonorarAbrechnung = dictKreditoren[eintrag.RefIDtblTeilnehmer.TNID].nutzeKeineHonorarAbrechnung;
					if (nutzeKeineHonorarAbrechnung) {
						a.StundensatzTeamleiterVonKrusGrundlagen = 0M;
					}
				}

			} else {
				a.StundensatzTeamleiterVonKrusGrundlagen = 0M;
				a.StundensatzAssistentVonKursGrundlagen = 0M;
			}

			// spp is the assistant surcharge and spk the team leader surcharge. Both stay 0 when
			// the pool or the location has no entry.
			decimal spp = 0M;
			decimal spk = 0M;

			if (dictKurspool.ContainsKey(eintrag.RefIDtblKursTimeline.KursIDReftblKursPool.IDKursPool)) {
				abweichendeAbrechnungJeLocation aa = globaleWerteZentral.Instance().AbweichenderBetragJeLocation(dictKurspool[eintrag.RefIDtblKursTimeline.KursIDReftblKursPool.IDKursPool].AbweichendeHonorareJeLocation);
				var lo = aa.ClientConfiguration.Where(c => c.locID == eintrag.RefIDtblKursTimeline.KursRaumID.IDtblStandortDetails);

				if (lo.Count() > 0) {
					AbrechnungsbetragJeLocation ll = lo.FirstOrDefault();

					spp = ll.BetragAssistent;
					spk = ll.BetragKL;
				}
			}






			a.TNIDTeilnehmer = eintrag.RefIDtblTeilnehmer.TNID;
			a.Vorname = eintrag.RefIDtblTeilnehmer.Vorname;
			a.GuidIDKurs = eintrag.RefIDtblKursTimeline.GuidKursID.GuidKursID.ToString();

			{
				// With no stored amount, the higher rate wins and a tie goes to the course pool.
				// Example: trainer rate 40, pool rate 35, spk 5 gives 45 and KursleiterAkte; a
				// trainer rate of 30 gives 35 + 5 = 40 and KursleiterKurs.
				if (eintrag.AbrechnungsbetragKursleiter == 0M) {
					if (eintrag.Teamleiter == true) {
						if (a.StundensatzTeamleiter > a.StundensatzTeamleiterVonKrusGrundlagen) {
							a.genutzerBetrag = a.StundensatzTeamleiter + spk;
							a.Abrechungssatz = abrechnungsWrapper.AbrechungsBetrag.KursleiterAkte;
						} else {
							a.genutzerBetrag = a.StundensatzTeamleiterVonKrusGrundlagen + spk;
							a.Abrechungssatz = abrechnungsWrapper.AbrechungsBetrag.KursleiterKurs;
						}


					} else {
						// Entries not marked as team leader use the assistant rates and the
						// assistant surcharge, with the same comparison and tie rule.
						if (a.StundensatzAssistent > a.StundensatzAssistentVonKursGrundlagen) {
							a.genutzerBetrag = a.StundensatzAssistent + spp;
							a.Abrechungssatz = abrechnungsWrapper.AbrechungsBetrag.AssistentAkte;
						} else {
							a.genutzerBetrag = a.StundensatzAssistentVonKursGrundlagen + spp;
							a.Abrechungssatz = abrechnungsWrapper.AbrechungsBetrag.AssistentKurs;
						}


					}
				} else a.genutzerBetrag = eintrag.AbrechnungsbetragKursleiter;
			}

            // Per-participant mode: the fee computed above is replaced. If the date is not found
            // in AuslastungsList the fee becomes 0. If participants plus make-up participants are
            // below MindestTeilnehmer the fee becomes 0 and the reason is written to
            // KrankheitsText. Otherwise, when no manual amount is stored, the fee is rebuilt from
            // what each participant paid. Any exception in this block reaches the caller, so no
            // fee is returned that was only partly worked out.
            if (nutzeTrainerHonorarJeTeilnehmer)
            {
                try
                {
                    // The load entry is matched on the course date ID; null leads to the fee of 0
                    // in the else branch.
                    auslastungsWrapper a11 = AuslastungsList.Where(x => x.AutoIDKursdates == eintrag.RefIDtblKursTimeline.AutoIDKursDates).FirstOrDefault();
                    // Reloading the timeline entry from the session refreshes the participant
                    // counts from the data store before they are compared.
                    XpoDefault.Session.Reload(eintrag.RefIDtblKursTimeline);
                    // Make-up participants count toward the minimum together with regular
                    // participants, for example 4 + 1 = 5 against a minimum of 6.
                    int ab = eintrag.RefIDtblKursTimeline.countParticipants + eintrag.RefIDtblKursTimeline.countNachholer;

                    if (a11 != null)
                    {

                        if (a11.MindestTeilnehmer > ab)
                        {
                            a.genutzerBetrag = 0;
                            a.KrankheitsText = "zu wenig Teilnehmer";
                        }
                        else
                        {
                            // At this point genutzerBetrag holds the rate chosen above, which
                            // serves as the full share for one fully paying participant.
                            if (eintrag.AbrechnungsbetragKursleiter == 0M)
                            {
                                XPQuery<tblNMKurseTeilnehmer> kte2 = new XPQuery<tblNMKurseTeilnehmer>(XpoDefault.Session);
                                // Only rows flagged as participants on the same course and the
                                // same timeline entry take part in the sum.
                                var kv2 = kte2.Where(c => c.GuidIDKurs == eintrag.GuidIDKurs && c.Teilnehmer == true && c.RefIDtblKursTimeline == eintrag.RefIDtblKursTimeline);
                                decimal fff = 0;

                                foreach (tblNMKurseTeilnehmer einzelDaten in kv2)
                                {
                                    IEnumerable<cashTermineWrapper> mm2 = all.Where(c => c.TNID == einzelDaten.RefIDtblTeilnehmer.TNID);
                                    decimal ggg = 0M;
                                    // Payments add and credit notes subtract, so a payment of 100
                                    // and a credit note of 20 give 80.
                                    foreach (cashTermineWrapper cashWrapper in mm2)
                                    {
                                        if (!cashWrapper.IsGutschrift)
                                            ggg += cashWrapper.CashBetrag;
                                        else
                                            ggg -= cashWrapper.CashBetrag;
                                    }

                                    // A participant with no cash entries adds nothing to the fee.
                                    if (mm2.Count() == 0)
                                    {

                                    }
                                    else
                                    {
                                        // Someone who paid less than the gross price adds the rate
                                        // scaled by paid/gross, for example 45 * 80/100 = 36;
                                        // paying at least the gross price adds the full 45. With
                                        // bb at 0, this branch is reached only for a negative sum,
                                        // and the division by zero is caught, so that participant
                                        // adds nothing.
                                        if (bb > ggg)
                                        {
                                            try
                                            {
                                                decimal ppp = ggg / bb;
                                                fff += a.genutzerBetrag * ppp;
                                            }
                                            catch
                                            {
                                            }
                                        }
                                        else
                                        {
                                            fff += a.genutzerBetrag;
                                        }
                                    }
                                }
                                // The summed shares replace the rate. Participants paying 100 and
                                // 80 plus one without payments give 45 + 36 = 81.
                                a.genutzerBetrag = fff;
                            }
                        }

                    }
                    else
                        a.genutzerBetrag = 0;
                }
                catch
                {
                    throw;
                }
            }

			return a;
		}

		/// <summary>
		/// The result has a time of midnight.
		/// </summary>
		public static DateTime GetFirstDayOfMonth(DateTime givenDate) {
			return new DateTime(givenDate.Year, givenDate.Month, 1);
		}

		/// <summary>
		/// Goes to the first of the next month and subtracts one day, so a February date in a leap
		/// year gives the 29th at midnight.
		/// </summary>
		public static DateTime GetTheLastDayOfMonth(DateTime givenDate) {
			DateTime firstDayOfTheMonth = GetFirstDayOfMonth(givenDate);
			firstDayOfTheMonth = firstDayOfTheMonth.AddMonths(1);
			return firstDayOfTheMonth.Subtract(new TimeSpan(1, 0, 0, 0));
		}

		/// <summary>
		/// Collects participants whose count of unbilled, non-cancelled course dates up to the end
		/// of last month is below lessThanDates. The result is stored in listLessDates.
		/// </summary>
		public void findMembersWithLessDates(int lessThanDates) {
			XPQuery<tblMitgliedschaft> mq = new XPQuery<tblMitgliedschaft>(XpoDefault.Session);
			// Rows billed under the membership marked AsDefinedByCourse are left out. If no such
			// membership exists, the exclusion list is empty and nothing is excluded for this
			// reason.
			tblMitgliedschaft marker = mq.Where(c => c.AsDefinedByCourse == true).FirstOrDefault();

			List<tblMitgliedschaft> courseMarker = new List<tblMitgliedschaft>();
			if (marker != null)
				courseMarker.Add(marker);

			XPQuery<tblNMKurseTeilnehmer> kte = new XPQuery<tblNMKurseTeilnehmer>(XpoDefault.Session);
			// The cutoff is midnight of the last day of the previous month, so a course starting
			// later on that day falls outside the StartTime <= ss filter.
			DateTime ss = GetTheLastDayOfMonth(DateTime.Today.AddMonths(-1));
			// Rows count as unbilled when the invoice ID is empty or "0". Grouping by TNID gives
			// one row per participant with the count of rows, the largest course GUID string in
			// text order, and the largest tariff ID.
			var kv = kte
				.Where(c => c.Teilnehmer == true && c.RefIDtblKursTimeline.StartTime <= ss && (string.IsNullOrEmpty(c.AbrechnungsIDRechnung) || c.AbrechnungsIDRechnung == "0") && c.RefIDtblKursTimeline.Status != buchungsStatus.gestrichen && !courseMarker.Contains(c.VerrechnungstarifTeilnahme))
				.OrderBy(c => c.RefIDtblTeilnehmer).ThenBy(c => c.GuidIDKurs).GroupBy(c => c.RefIDtblTeilnehmer.TNID, (key, g) => new { v = key, count = g.Count(),guid =g.Max(x => x.RefIDtblKursTimeline.GuidKursID.GuidKursID.ToString()),vnr = g.Max(x => x.VerrechnungsID.AutoIDNMTeilnehmerTarife) });

			// The list is cleared first, so each call replaces the previous result rather than
			// adding to it.
			listLessDates.Clear();

			List<lessDatesParticipant> ww = new List<lessDatesParticipant>();
			foreach (var a in kv) {
				lessDatesParticipant p = new lessDatesParticipant() { count = a.count, guid = a.guid, TNID = a.v, vnr=a.vnr };
				ww.Add(p);
			}


			foreach (lessDatesParticipant a in ww) {
				// ww holds one row per TNID from the grouping, so counter is always 1 here. For
				// lessThanDates of 1 or less, nothing is added.
				int counter = ww.Where(c => c.TNID == a.TNID&&c.vnr==a.vnr).Count();

				if (a.count < lessThanDates && counter < lessThanDates) {
					// A new object is added instead of the loop variable, so listLessDates shares
					// no instances with ww.
					lessDatesParticipant participant = new lessDatesParticipant() { count = a.count, guid = a.guid, TNID = a.TNID,vnr=a.vnr };
					listLessDates.Add(participant);
				}
			}
		}

	}

}
