/*
 * Books and unbooks single course visits against a participant's count-based tariff, and builds
 * lists of due dates for periodic tariffs. reduceCountTarif and addCountTarif each reload the
 * attendance record and pick the tariff from the record's billing link or from the participant's
 * tariffs filtered by course GUID. They then count the attended dates of that course and adjust
 * the tariff's remaining-dates counter and the record's attendance flags. When the replication
 * flag in globaleWerte is set, every Save and Delete here is preceded by a replication entry for
 * that object. createDate turns the strings in the first column of a date table, with a year
 * appended, into concrete dates that start at the current period and roll into the following
 * years.
 */
using K3Daten;
using System;
using System.Data;
using System.Collections.Generic;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.Data.Filtering;

namespace K3Daten
{
    /// <summary>
    /// Static booking and date helpers plus two instance price dictionaries; the static methods
    /// share no state with each other or with the dictionaries.
    /// </summary>
    public class tarifHandling
    {
     
        /// <summary>
        /// Books one attended visit for nmTeil and returns BesuchAbgezogen when a date was
        /// deducted, TarifEntwertet when the user confirmed using the last allowed visit, and
        /// NichtsPassiert otherwise. Of __teil only TNID is read; the participant is then fetched
        /// again through dbLookUp.
        /// </summary>
        public static buchungsart reduceCountTarif(tblNMKurseTeilnehmer nmTeil, tblTeilnehmer __teil)
        {
            Session sess = nmTeil.Session;
            sess.Reload(nmTeil);  // notwendig ,weil der vm.Spiegelt falsch ist!!

            tblTeilnehmer _teil = dbLookUp.getTeilnehmerByID(__teil.TNID);
            // _b means the participant has no tariff for this course, and _c means the attendance
            // record has no billing link; only both together end the booking early.
            bool _b = false;
            bool _c = false;
            
            Guid guid = nmTeil.GuidIDKurs; 
            tblTarifeTeilnehmer ttn = null;
 
            tblTarifeTeilnehmer verr_tarif = null;

            _teil.TarifeTeilnehmer.Load();
            // The filter stays set on the collection after this method returns, and the first
            // matching tariff is used as the fallback.
            _teil.TarifeTeilnehmer.Filter = CriteriaOperator.Parse(string.Format("GuidIDFromCourse like '{0}'",guid));
            if (_teil.TarifeTeilnehmer.Count == 0) _b = true;
            else
            {
                ttn = _teil.TarifeTeilnehmer[0];
                verr_tarif = ttn;
           
            }
            
            Helpers.reloadTarif(verr_tarif);

            // When the record already carries a billing tariff, that tariff replaces the
            // course-matched one for everything that follows.
            tblTarifeTeilnehmer _verr = nmTeil.VerrechnungsID;
            if (_verr == null) _c = true;
            else
            {
                verr_tarif = _verr;
            }

            if (_b == true && _c == true) return buchungsart.NichtsPassiert;


            // Only tariff definitions with PaymentForSingleEvents equal to true are counted
            // against; any other value leaves everything unchanged.
            if (verr_tarif.RefIDToTarif.PaymentForSingleEvents != true) return buchungsart.NichtsPassiert;

            int count_allowed = verr_tarif.RefIDToTarif.CountSingleEvents;
            // The attendance rows are narrowed to this course and reloaded if already loaded, so
            // the count below reflects the stored Anwesend flags.
            _teil.KursTermineDesTeilnehmers.Filter = CriteriaOperator.Parse(string.Format("GuidIDKurs like '{0}'", guid));
            if (_teil.KursTermineDesTeilnehmers.IsLoaded) _teil.KursTermineDesTeilnehmers.Reload();
            else
                _teil.KursTermineDesTeilnehmers.Load();
            // Attended dates of this course; the current record is included only if it was already
            // stored as attended.
            int receivedCount = 0;
            foreach (tblNMKurseTeilnehmer nmkt in _teil.KursTermineDesTeilnehmers)
            {
                if (nmkt.Anwesend) receivedCount++;
            }



                // The +1 counts the visit being booked now. Example: with 10 allowed and 8
                // attended, 9 < 10, so one date is deducted; with 9 attended, 10 is not below 10,
                // so the final-visit branch runs.
                if ( (receivedCount + 1) < count_allowed)
                {
                    // The remaining counter drops by exactly one, whatever receivedCount is.
                    verr_tarif.CountDatesLeft -= 1;
                    if (globaleWerte.Instance().nutzeReplikation)
                    {
                        streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblTarifeTeilnehmer, replikationsStatus.repStatus.bearbeitet, verr_tarif.repGuid, null);
                    }                    
                    verr_tarif.Save();
                    nmTeil.Anwesend = true;
                    // The billing link is filled only when empty, so an existing link on the
                    // record is kept.
                    if (nmTeil.VerrechnungsID == null) nmTeil.VerrechnungsID = verr_tarif.VerrechnungsID;
                    nmTeil.mitTarifVerrechnet = true;
                    if (globaleWerte.Instance().nutzeReplikation)
                    {
                        streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblNMKurseTeilnehmer, replikationsStatus.repStatus.bearbeitet, nmTeil.repGuid, null);
                    }                    
                    nmTeil.Save();
                    return buchungsart.BesuchAbgezogen;
                }
                else
                {
                    // Here the visit would reach or pass the allowed count, for example the 10th
                    // of 10.
                    if ((receivedCount + 1) >= count_allowed)
                    {
                        // On No nothing is changed or saved and NichtsPassiert is returned; on Yes
                        // the tariff is used up.
                        if (XtraMessageBox.Show(string.Format("Nach dieser Buchung sind für: {0} keine weiteren Besuche des Kurses zulässig. Möchten Sie das jetzt buchen?", _teil.DisplayName), "FRAGE", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                        {
                            // The tariff is closed by setting the remaining dates to zero and
                            // marking it expired.
                            verr_tarif.CountDatesLeft = 0;
                            verr_tarif.Expired = true;

                            // The stored contract history is read, a cancellation entry covering
                            // the tariff's FromDate to ToDate is appended, and the list is written
                            // back onto the tariff before it is saved.
                            ContracthistoryList _chl1 = verr_tarif.getContractHistory(verr_tarif.ContractHistory);
                            Contracthistory ch1 = new Contracthistory();
                            ch1.vertragStart = verr_tarif.FromDate;
                            ch1.vertragEnde = verr_tarif.ToDate;
                            ch1.isKuendigung = true;
                            // The fixed text is joined directly with the logged-in user's name,
                            // with no separator.
                            ch1.letzteKuendigungDurch =  "Letzte Einheit genutzt" + Datenbank.Login.frm_login.Instance().User;
                            ch1.letzteWiederaufnahmeDurch = string.Empty;
                            ch1.verlaengertDurch = string.Empty; 

                            _chl1.Data.Add(ch1);
                            verr_tarif.setContractHistory(_chl1);


                            if (globaleWerte.Instance().nutzeReplikation)
                            {
                                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblTarifeTeilnehmer, replikationsStatus.repStatus.bearbeitet, verr_tarif.repGuid, null);
                            }                            
                            verr_tarif.Save();
                            nmTeil.Anwesend = true;
                            // Unlike the deduction branch, the billing link is overwritten here
                            // even if one was already set.
                            nmTeil.VerrechnungsID = verr_tarif.VerrechnungsID;   // achtung
                            nmTeil.mitTarifVerrechnet = true;
                            if (globaleWerte.Instance().nutzeReplikation)
                            {
                                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblNMKurseTeilnehmer, replikationsStatus.repStatus.bearbeitet, nmTeil.repGuid, null);
                            }                            
                            nmTeil.Save();
                            // nicht besuchte Termine löschen
                            for (int i = _teil.KursTermineDesTeilnehmers.Count; i > 0; i--)
                            {
                                // The loop runs from the end so that deleting an item does not
                                // move the items still to be visited.
                                tblNMKurseTeilnehmer nmkt = _teil.KursTermineDesTeilnehmers[i - 1];
                                // Only dates not attended are candidates for deletion; attended
                                // ones stay as history.
                                if (! nmkt.Anwesend)
                                    {
                                        if (nmkt.AbwesenheitsGrund != null)
                                        {
                                            // A non-attended date is deleted when it has no
                                            // absence reason or a reason longer than two
                                            // characters. Reasons of zero to two characters keep
                                            // the row, so "" or "ab" survive.
                                            if (nmkt.AbwesenheitsGrund.Length > 2)
                                            { 
                                                if (globaleWerte.Instance().nutzeReplikation)
                                                {
                                                    // The deletion is registered for replication before
                                                    // the object is deleted.
                                                    streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblNMKurseTeilnehmer, replikationsStatus.repStatus.geloescht, nmkt.repGuid, null);
                                                }                                                
                                                nmkt.Delete();
                                            }
                                        }
                                        else
                                        {
                                            if (globaleWerte.Instance().nutzeReplikation)
                                            {
                                                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblNMKurseTeilnehmer, replikationsStatus.repStatus.geloescht, nmkt.repGuid, null);
                                            }                                            
                                            nmkt.Delete();
                                        }
                                    }
                                }

                            return buchungsart.TarifEntwertet;
                        }
                    }
                    return buchungsart.NichtsPassiert;
                }
            }
           



          

        /// <summary>
        /// Results of reduceCountTarif.
        /// </summary>
        public enum buchungsart
        {
            BesuchAbgezogen,
            NichtsPassiert,
            TarifEntwertet
        }

        /// <summary>
        /// Results of addCountTarif.
        /// </summary>
        public enum buchungsartAdd
        {
            BesuchAddiert,
            NichtsPassiert,
            TarifISTEntwertet,
        }
        /// <summary>
        /// Reverses a booked visit: gives one date back to the billing tariff and marks the record
        /// absent. Unlike reduceCountTarif, it uses _teil as passed, and only the record's own
        /// billing link is changed; the course-matched tariffs only decide the early exit.
        /// </summary>
        public static buchungsartAdd addCountTarif(tblNMKurseTeilnehmer nmTeil, tblTeilnehmer _teil)
        {
            Session sess = nmTeil.Session;
            sess.Reload(nmTeil);  // notwendig ,weil der vm.Spiegelt falsch ist!!
            bool _b, _c;

           
            Guid guid = nmTeil.GuidIDKurs;
            
              _teil.TarifeTeilnehmer.Load();
            _teil.TarifeTeilnehmer.Filter = CriteriaOperator.Parse(string.Format("GuidIDFromCourse like '{0}'", guid));
            if (_teil.TarifeTeilnehmer.Count == 0) _b = true;
            else _b = false;

            tblTarifeTeilnehmer ttn;
         
            // Any exception from indexing the filtered collection, such as on an empty list, is
            // swallowed.
            try
            {
                if (_teil.TarifeTeilnehmer[0] != null) ttn = _teil.TarifeTeilnehmer[0];
                

            }
            catch { }

            tblTarifeTeilnehmer _verr = nmTeil.VerrechnungsID;
            if (_verr == null) _c = true;
            else _c = false;

            if (_b == true && _c == true ) return buchungsartAdd.NichtsPassiert;
            Helpers.reloadTarif(_verr);

           
            // Without a billing link on the record nothing is given back, even when a course
            // tariff exists.
            if (_verr == null || _verr.RefIDToTarif.PaymentForSingleEvents != true) return buchungsartAdd.NichtsPassiert;

            int count_allowed = _verr.RefIDToTarif.CountSingleEvents;
            _teil.KursTermineDesTeilnehmers.Filter = CriteriaOperator.Parse(string.Format("GuidIDKurs like '{0}'", guid));
            _teil.KursTermineDesTeilnehmers.Load();
            int receivedCount = 0;
            foreach (tblNMKurseTeilnehmer nmkt in _teil.KursTermineDesTeilnehmers)
            {
                if (nmkt.Anwesend) receivedCount++;
            }



            // There is no +1 here, because the visit being removed is still counted if it is
            // stored as attended. Example: with 10 allowed, 9 attended gives one date back, while
            // 10 attended reports the tariff as used up.
            if (receivedCount < count_allowed)
            {
                _verr.CountDatesLeft += 1;
                if (globaleWerte.Instance().nutzeReplikation)
                {
                    streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblTarifeTeilnehmer, replikationsStatus.repStatus.bearbeitet, _verr.repGuid, null);
                }                
                _verr.Save();
                // The record becomes absent but stays flagged as billed by tariff.
                nmTeil.Anwesend = false;
                nmTeil.mitTarifVerrechnet = true;
                if (globaleWerte.Instance().nutzeReplikation)
                {
                    streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblNMKurseTeilnehmer, replikationsStatus.repStatus.bearbeitet, nmTeil.repGuid, null);
                }                
                nmTeil.Save();
                return buchungsartAdd.BesuchAddiert;
            }
            else
            {
                // A used-up tariff is only reported to the user; nothing is saved.
                if (receivedCount >= count_allowed)
                {
                    XtraMessageBox.Show(string.Format("Der Tarif für: {0} ist entwertet und kann nicht wieder hergestellt werden.", _teil.DisplayName));
                    return buchungsartAdd.TarifISTEntwertet;
                }
                
                return buchungsartAdd.NichtsPassiert;
            }

        }


        /// <summary>
        /// Takes no input and returns true unconditionally.
        /// </summary>
        public static bool checkCountTarif()
        {
            return true;
        }

        /// <summary>
        /// Takes no input and returns true unconditionally.
        /// </summary>
        public static bool checkTimeTarif()
        {
            return true;
        }

        //Die Datumswerte weerden erst für den aktuellen Monat gerechnet und dann der Rest!
        public static DataTable createDate(int aktuellerMonat, int countDates, string terminGroup, DataTable dtTermine)
        {
            // The result has one DateTime column named Date. Rows depend on terminGroup, and any
            // other group value returns the empty table. dtTermine's first column must hold
            // strings that parse as dates under the current culture once a year is appended
            // directly.
            DataTable dt = new DataTable();
            dt.Columns.Add("Date", typeof(DateTime));

            DataRow _dr;

            switch (terminGroup)
            {
                // Year: the first row is today. A second row is added only for countDates 2, 3 or
                // 4, taken from dtTermine row 0, 1 or 2 respectively, so countDates 3 yields today
                // plus row 1 in the current year.
                case "Year":
                    _dr = dt.NewRow();
                    _dr[0] = DateTime.Today;
                    dt.Rows.Add(_dr);
                    if (countDates == 2)
                    {
                        string s1 = dtTermine.Rows[0][0].ToString();
                        DataRow _dr2 = dt.NewRow();
                        _dr2[0] = DateTime.Parse(s1 + DateTime.Today.Year);
                        dt.Rows.Add(_dr2);
                    }
                    if (countDates == 3)
                    {
                        string s1 = dtTermine.Rows[1][0].ToString();
                        DataRow _dr2 = dt.NewRow();
                        _dr2[0] = DateTime.Parse(s1 + DateTime.Today.Year);
                        dt.Rows.Add(_dr2);
                    }

                    if (countDates == 4)
                    {
                        string s1 = dtTermine.Rows[2][0].ToString();
                        DataRow _dr2 = dt.NewRow();
                        _dr2[0] = DateTime.Parse(s1 + DateTime.Today.Year);
                        dt.Rows.Add(_dr2);
                    }


                    break;
                case "Month":
                    // Month needs at least 12 rows in dtTermine, one per month. Example:
                    // aktuellerMonat 5 reads rows 4 to 11 in this year and then rows 0 to 3 in the
                    // next year, giving 12 dates in order from May.
                    for (int i = aktuellerMonat; i < 13; i++)  // vom aktuellen Monat bis zum Jahresende
                    {
                        string ss = dtTermine.Rows[i - 1][0].ToString();
                        DataRow _d = dt.NewRow();
                        _d[0] = DateTime.Parse(ss + DateTime.Today.Year);
                        dt.Rows.Add(_d);
                    }
                    for ( int i = 0; i < aktuellerMonat - 1; i++)
                    {
                        string ss = dtTermine.Rows[i][0].ToString();
                        DataRow _d = dt.NewRow();
                        _d[0] = DateTime.Parse(ss + (DateTime.Today.Year + 1));
                        dt.Rows.Add(_d);
                    }

                    // Each extra block copies the first 12 dates shifted by one, two or three
                    // years, so countDates 13 yields 24 rows and 24 yields 36. The row count is
                    // not cut to countDates.
                    if ( countDates > 12)
                    { 
                    for ( int i = 0; i < 12; i++)
                        {
                            string s = dt.Rows[i][0].ToString();
                            DataRow _dr1 = dt.NewRow();
                            // A date that fails to convert is logged to the console and the row is
                            // still added with an empty value.
                            try
                            {
                                _dr1[0] = Convert.ToDateTime(s).Date.AddYears(1);
                            }
                            catch (Exception exc)
                            {
                                Console.WriteLine(exc.Message);
                            }
                            dt.Rows.Add(_dr1);
                        }
                    }
                    // This threshold is inclusive, unlike the first one: countDates 24 adds the
                    // two-year block and 23 does not.
                    if ( countDates  >= 24)
                    {
                        for (int i = 0; i < 12; i++)
                        { 
                            string s = dt.Rows[i][0].ToString();
                            DataRow _dr1 = dt.NewRow();
                            _dr1[0] = Convert.ToDateTime(s).Date.AddYears(2);
                            dt.Rows.Add(_dr1);
                        }
                    }

                    if (countDates >= 36)
                    {
                        for (int i = 0; i < 12; i++)
                        {
                            string s = dt.Rows[i][0].ToString();
                            DataRow _dr1 = dt.NewRow();
                            _dr1[0] = Convert.ToDateTime(s).Date.AddYears(3);
                            dt.Rows.Add(_dr1);
                        }
                    }

                    break;
                case "Quarter":
                    // The month is turned into its quarter, 1 to 4. For example, months 1 to 3
                    // give 1 and months 4 to 6 give 2.
                    aktuellerMonat = (aktuellerMonat + 2) / 3;
                    // dtTermine needs four rows, one per quarter. Example: month 8 is quarter 3,
                    // so rows 2 and 3 get this year and rows 0 and 1 get the next year.
                    for (int i = aktuellerMonat; i < 5; i++)  // vom aktuellen Zeitraum bis zum Jahresende
                    {
                        string ss = dtTermine.Rows[i - 1][0].ToString();
                        DataRow _d = dt.NewRow();
                        _d[0] = DateTime.Parse(ss + DateTime.Today.Year);
                        dt.Rows.Add(_d);
                    }

                    // The wrapped-around periods get the next year. Rows
                    // that cannot be read or parsed are skipped without notice.
                    for ( int i = 0; i < aktuellerMonat - 1; i++)
                    {
                        try { 
                        string ss = dtTermine.Rows[i][0].ToString();
                        DataRow _d = dt.NewRow();
                        _d[0] = DateTime.Parse(ss + (DateTime.Today.Year + 1));
                        dt.Rows.Add(_d);
                        }
                        catch { }
                    }

                    // Extra dates copy the first rows of the table one, two and three years later,
                    // one block for each 4 dates beyond 4, 8 and 12.
                    if ( countDates > 4)
                    {
                        // Example: countDates 6 appends the first two rows one year later, giving
                        // 6 rows in total.
                        for ( int i = 0; i < countDates - 4; i++)
                        {
                            string s = dt.Rows[i][0].ToString();
                            DataRow _dr1 = dt.NewRow();
                            _dr1[0] = Convert.ToDateTime(s).Date.AddYears(1);
                            dt.Rows.Add(_dr1);
                        }
                    }
                    if (countDates > 8)
                    {
                        for (int i = 0; i < countDates - 8; i++)
                        {
                            string s = dt.Rows[i][0].ToString();
                            DataRow _dr1 = dt.NewRow();
                            _dr1[0] = Convert.ToDateTime(s).Date.AddYears(2);
                            dt.Rows.Add(_dr1);
                        }
                    }

                    if (countDates > 12)
                    {
                        for (int i = 0; i < countDates -12; i++)
                        {
                            string s = dt.Rows[i][0].ToString();
                            DataRow _dr1 = dt.NewRow();
                            _dr1[0] = Convert.ToDateTime(s).Date.AddYears(3);
                            dt.Rows.Add(_dr1);
                        }
                    }

                    break;

                case "TwoMonth":
                    // The month is turned into its two-month period, 1 to 6. For example, months
                    // 5 and 6 give 3, and month 7 gives 4.
                    aktuellerMonat = (aktuellerMonat + 1) / 2;
                    // dtTermine needs six rows, one per two-month period. Example: month 9 is
                    // period 5, so rows 4 and 5 get this year and rows 0 to 3 get the next year.
                    for (int i = aktuellerMonat; i < 7; i++)  // vom aktuellen Zeitraum bis zum Jahresende
                    {
                        string ss = dtTermine.Rows[i - 1][0].ToString();
                        DataRow _d = dt.NewRow();
                        _d[0] = DateTime.Parse(ss + DateTime.Today.Year);
                        dt.Rows.Add(_d);
                    }

                    for (int i = 0; i < aktuellerMonat - 1; i++)
                    {
                        try
                        {
                            string ss = dtTermine.Rows[i][0].ToString();
                            DataRow _d = dt.NewRow();
                            _d[0] = DateTime.Parse(ss + (DateTime.Today.Year + 1));
                            dt.Rows.Add(_d);
                        }
                        catch { }
                    }

                    // Extra blocks use the same thresholds of 4, 8 and 12 as the quarter case, but
                    // they apply to the six base rows built above.
                    if (countDates > 4)
                    {
                        for (int i = 0; i < countDates - 4; i++)
                        {
                            string s = dt.Rows[i][0].ToString();
                            DataRow _dr1 = dt.NewRow();
                            _dr1[0] = Convert.ToDateTime(s).Date.AddYears(1);
                            dt.Rows.Add(_dr1);
                        }
                    }
                    if (countDates > 8)
                    {
                        for (int i = 0; i < countDates - 8; i++)
                        {
                            string s = dt.Rows[i][0].ToString();
                            DataRow _dr1 = dt.NewRow();
                            _dr1[0] = Convert.ToDateTime(s).Date.AddYears(2);
                            dt.Rows.Add(_dr1);
                        }
                    }

                    if (countDates > 12)
                    {
                        for (int i = 0; i < countDates - 12; i++)
                        {
                            string s = dt.Rows[i][0].ToString();
                            DataRow _dr1 = dt.NewRow();
                            _dr1[0] = Convert.ToDateTime(s).Date.AddYears(3);
                            dt.Rows.Add(_dr1);
                        }
                    }

                    break;

                default:
                    break;

            }
            return dt;
        }

       


        // preise / tarifkalkulation

        //// DIeses dictionary enthält die mtgliedschaftspreise/monat
        public Dictionary<int, decimal> MitgliedschaftspreiseAufEinzelBasis = new Dictionary<int, decimal>();
        /// <summary>
        /// Instance field that starts empty; none of the static methods in this class reads or
        /// fills either dictionary.
        /// </summary>
        public Dictionary<int, decimal> KursPreiseAufEinzelStundenBasis = new Dictionary<int, decimal>();


    }
}
