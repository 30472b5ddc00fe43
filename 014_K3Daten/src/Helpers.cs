/*
 * Builds and serializes the in-memory DataTables for prices, VAT totals and extra costs, finds the
 * next free credit-note and invoice numbers, and gathers payment methods. The number finders each
 * open a fresh UnitOfWork and take the current maximum of a number column. They then probe upward
 * through dbLookUp until no tblCashTermine record is found for the candidate. The VAT and
 * extra-cost methods accept numbers stored as text in comma or dot notation, normalize them to
 * invariant decimals and write results back into the caller's rows, so the passed tables change in
 * place. Brutto and VAT amounts come from BruttoNetto with the shared settings from
 * publicProperties, so results follow the global configuration.
 */
using System;
using System.Data;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using System.ComponentModel;
using System.Web;
using System.IO;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Net.Mail;
using System.Xml;
using System.Globalization;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MITETOR.classes;
using KursOrganizer;
using KursOrganizer.classes;
using K3Daten;

namespace K3Daten
{
    public partial class Helpers
    {
        #region Daten abfragen

        /// <summary>
        /// Liefert zu einem String-Obejkt ein korrektes Datatable-objekt zurueck
        /// </summary>
        /// <param name="s">String-Objekt, das umgewandelt werden soll</param>
        /// <returns>gibt ein System.Data.DataTable-Objekt zurueck</returns>
        public static DataTable getDataTableFromString(string s)
        {
            // Returned as is when parsing fails, so the caller gets an empty table with no columns
            // instead of an exception.
            DataTable dtTabelle = new DataTable();
            DataSet ds = new DataSet();
            try
            {
                using (StringReader sr = new StringReader(s))
                {
                    // DTD processing is prohibited and no resolver is set, so the XML cannot pull
                    // in external entities. Only the first table of the DataSet is returned. Any
                    // parse error, including empty or non-XML input, falls into the empty catch.
                    ds.ReadXml(XmlReader.Create(sr, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }));
                    dtTabelle = ds.Tables[0];
                    sr.Close();
                    sr.Dispose();
                }
            }
            catch { }
            return dtTabelle;
        }

        /// <summary>
        /// baut eine Preistabelle auf
        /// </summary>
        /// <param name="mitSelectedSpalte">es wird die Auswahlspalte eingebaut, wenn mit diesem Wert auf true gesetzt</param>
        public static DataTable createPreisDetails(bool mitSelectedSpalte, bool flag)
        {
            // Builds the price layout with an auto-increment ID column in front of the price
            // columns.
            DataTable dtDetails = new DataTable { Locale = CultureInfo.InvariantCulture };

            // The table was just created, so this check always succeeds and every call gets the
            // full set of price columns.
            if (!dtDetails.Columns.Contains("PreisNetto"))
            {
                dtDetails.TableName = "PreisDetails";
                // ID starts at 1 and rises by 1 per added row, so the first three rows get 1, 2
                // and 3 without the caller setting them.
                dtDetails.Columns.Add("ID", typeof(int));
                dtDetails.Columns["ID"].AutoIncrement = true;
                dtDetails.Columns["ID"].AutoIncrementSeed = 1;
                dtDetails.Columns["ID"].AutoIncrementStep = 1;
                dtDetails.Columns.Add("Beschreibung", typeof(string));
                dtDetails.Columns.Add("PreisNetto", typeof(decimal));
                dtDetails.Columns.Add("PreisBrutto", typeof(decimal));
                dtDetails.Columns.Add("Umsatzsteuer", typeof(decimal));
                dtDetails.Columns.Add("Erloeskonto", typeof(int));
                dtDetails.Columns.Add("Kostenstelle", typeof(int));
            }

            // Selected and Display are always added together, so code that reads the selection
            // flag can also rely on the Display text column.
            if (mitSelectedSpalte && (!dtDetails.Columns.Contains("Selected")))
            {
                dtDetails.Columns.Add("Selected", typeof(bool));
                dtDetails.Columns.Add("Display", typeof(string));
            }

            return dtDetails;
        }

        /// <summary>
        /// baut eine Preistabelle auf
        /// </summary>
        /// <param name="mitSelectedSpalte">es wird die Auswahlspalte eingebaut, wenn mit diesem Wert auf true gesetzt</param>
        public static DataTable createPreisDetails(bool mitSelectedSpalte)
        {
            // Same layout as the overload above but without the ID column, so rows built from this
            // table carry no generated key.
            DataTable dtDetails = new DataTable { Locale = CultureInfo.InvariantCulture };

            if (!dtDetails.Columns.Contains("PreisNetto"))
            {
                dtDetails.TableName = "PreisDetails";
                dtDetails.Columns.Add("Beschreibung", typeof(string));
                dtDetails.Columns.Add("PreisNetto", typeof(decimal));
                dtDetails.Columns.Add("PreisBrutto", typeof(decimal));
                dtDetails.Columns.Add("Umsatzsteuer", typeof(decimal));
                dtDetails.Columns.Add("Erloeskonto", typeof(int));
                dtDetails.Columns.Add("Kostenstelle", typeof(int));
            }

            if (mitSelectedSpalte && (!dtDetails.Columns.Contains("Selected")))
            {
                dtDetails.Columns.Add("Selected", typeof(bool));
                dtDetails.Columns.Add("Display", typeof(string));
            }

            return dtDetails;
        }

        /// <summary>
        /// gibt die naechst freie Gutschrifts-Druchlaufnummer zurueck
        /// </summary>
        /// <returns>int-Wert</returns>
        public static int CashGutschriftsnummernCheck(Session session, gutschriftsChooser chooser)
        {
            // The result starts as the highest GroupForGutschrift in the chosen range plus one.
            int Max = 0;
            // Queries and probes run in their own UnitOfWork from the global connection rather
            // than in the passed session.
            UnitOfWork unitOfWork = globaleWerte.Instance().dbConnect.GetNewUnitOfWork();

            // With separate number ranges, credit notes and personnel billing count within their
            // own subsets. The subset depends on the tarif's isPersonalabrechnung flag or on a
            // tarifDefinition of Personalabrechnung.
            if (publicProperties.Instance().PropertiesClass.VergabeDerNummernKreiseGutschriftenUndPersonalAbrechnung == CProperties.gutschriftsnummernvergabe.getrennteNummernKreise)
            {
                var cashtermineQuery = new XPQuery<tblCashTermine>(unitOfWork);

                if (chooser == gutschriftsChooser.Gutschrift)
                {
                   

                    //alles was nicht personalabrechnung ist oder einfach keine referenz hat
                    var cashes = cashtermineQuery.Where(c => c.ReferenzTeilnehmerTarif.RefIDToTarif.isPersonalabrechnung == false && c.ReferenzTeilnehmerTarif.RefIDToTarif.tarifDefinition != tblMitgliedschaft.tarifArt.Personalabrechnung);

                    // so wird die Summe immer 1 hoehern ausgegeben, nichts hinzufuegen und einschrecken!!
                    Max = cashes.Select(c => c.GroupForGutschrift).Max() + 1;
                    // Moves up by one while dbLookUp.getCashGutschriftsNummer finds a record for
                    // the candidate. For example, a maximum of 41 gives 42, and if 42 is found the
                    // result is 43. The lookup is not given the range, so a number is skipped
                    // wherever it is found.
                    while (true)
                    {
                        tblCashTermine found = dbLookUp.getCashGutschriftsNummer(Max.ToString(), unitOfWork);
                        if (found == null) break;
                        else
                        {
                            Max++;
                        }
                    }
                }
                else
                {
             
              
                    //alles was personalabrechnung ist oder einfach keine referenz hat
                    var cashes = cashtermineQuery.Where(c => c.ReferenzTeilnehmerTarif.RefIDToTarif.isPersonalabrechnung == true || c.ReferenzTeilnehmerTarif.RefIDToTarif.tarifDefinition == tblMitgliedschaft.tarifArt.Personalabrechnung);

                    // so wird die Summe immer 1 hoehern ausgegeben, nichts hinzufuegen und einschrecken!!
                    Max = cashes.Select(c => c.GroupForGutschrift).Max() + 1;
                    // Same upward probe for the personnel-billing range, starting above that
                    // range's own maximum.
                    while (true)
                    {
                        tblCashTermine found = dbLookUp.getCashGutschriftsNummer(Max.ToString(), unitOfWork);
                        if (found == null) break;
                        else
                        {
                            Max++;
                        }
                    }
                }
            }
            else
            {
                // so wird die Summe immer 1 hoehern ausgegeben, nichts hinzufuegen und einschrecken!!
                Max = new XPQuery<tblCashTermine>(unitOfWork).Max(x => x.GroupForGutschrift) + 1;
                // With a common range, the maximum is taken over all records, followed by the same
                // probe.
                while (true)
                {
                    tblCashTermine found = dbLookUp.getCashGutschriftsNummer(Max.ToString(), unitOfWork);
                    if (found == null) break;
                    else
                    {
                        Max++;
                    }
                }
            }
            return Max;
        }
        /// <summary>
        /// Falls back to XpoDefault.Session when no session is passed. With Year 0 the call passes
        /// only the session, so any VeranstalterID is dropped and defaults to 0.
        /// </summary>
        public static int CashNummernCheck(int Year = 0, int VeranstalterID = 0, Session ses = null)
        {
            if (ses == null) ses = XpoDefault.Session;
            if (Year == 0) return CashNummernCheck(ses);
            else return CashNummernCheck(ses, Year, VeranstalterID);
        }
        /// <summary>
        /// Gibt die nächste noch nicht vergebenen Rechnungsnummer zurück
        /// </summary>
        /// <returns>Rechnungsnummer.</returns>
        public static int CashNummernCheck(Session ses, int Year = 0, int VeranstalterID = 0)
        {
            // All queries and probes below run in a fresh UnitOfWork from the global connection.
            UnitOfWork unitOfWork = globaleWerte.Instance().dbConnect.GetNewUnitOfWork();
            int Max;
            // Without extended generation, the number is the highest GroupForSummaryInt plus one.
            // It is then moved past any number that dbLookUp.getCashNummer already finds.
            if (!publicProperties.Instance().PropertiesClass.NutzeErweiterteRechnungsnummerGenerierung)
            {
                do
                {
                    // so wird die Summe immer 1 hoehern ausgegeben, nichts hinzufuegen und einschrecken!!
                    Max = new XPQuery<tblCashTermine>(unitOfWork).Max(x => x.GroupForSummaryInt) + 1;
                    while (true)
                    {
                        tblCashTermine found = dbLookUp.getCashNummer(Max.ToString(), unitOfWork);
                        if (found == null) break;
                        else
                        {
                            Max++;
                        }
                    }
                    // A candidate of 0 becomes 1. Max is never 0 after this line, so the
                    // surrounding do-while ends after one pass.
                    if (Max == 0) Max++;
                } while (Max == 0);
                return Max;
            }
            else
            {
                // Simple counting works exactly like the branch without extended generation:
                // maximum plus one, then the upward probe.
                if (publicProperties.Instance().PropertiesClass.RechnungsNummerMechanismus ==
                    CProperties.rechnungsnummernErzeugungsMechanismus.einfachesHochzaehlen)
                {
                    do
                    {
                     
                        // so wird die Summe immer 1 hoehern ausgegeben
                        Max = new XPQuery<tblCashTermine>(unitOfWork).Max(x => x.GroupForSummaryInt) + 1;
                        while (true)
                        {
                            tblCashTermine found = dbLookUp.getCashNummer(Max.ToString(), unitOfWork);
                            if (found == null) break;
                            else
                            {
                                Max++;
                            }
                        }
                        if (Max == 0) Max++;
                    } while (Max == 0);
                    return Max;
                }
                else
                {

                    //Middlefix Bestimmung: Die Rechnungsnummern müssen eindeutig sein! Daher kann es sein, dass der Präfix um eine 
                    //Bestimmte Zahl erweitert werden muss. Dies geschieht hier!
                    string middleFix = string.Empty;
                    // A per-organizer middle part is looked up only with a single prefix
                    // configuration. If no entry matches VeranstalterID, FirstOrDefault yields
                    // null, the member access throws, and the empty catch leaves middleFix empty.
                    if (publicProperties.Instance().PropertiesClass.BWLMandantenVeranstalterAdressen ==
                        CProperties.mehrerVeranstalterAdressen.einePraefixKonfiguration)
                    {
                        try
                        {
                            middleFix = publicProperties.Instance().PropertiesClass.PraefixRechnungsnummerGeneratorVeranstalterKontext
                                .Where(c => c.VeranstalterID == VeranstalterID).FirstOrDefault().RechnungsPraeOderMiddleFix.ToString();

                        }
                        catch { }
                    }

                    string strPraefix = string.Empty;
                    // The global prefix is used only when it is positive. Otherwise it adds
                    // nothing to a newly started series.
                    if (publicProperties.Instance().PropertiesClass.PraefixRechnungsnummerGenerator > 0)
                                strPraefix = publicProperties.Instance().PropertiesClass.
                                    PraefixRechnungsnummerGenerator .ToString();



                    do
                    {
                        // so wird die Summe immer 1 hoehern ausgegeben
                        var cashtermineQuery = new XPQuery<tblCashTermine>(unitOfWork);
                     
                     
               
                          // Numbers are filtered by whether their decimal text starts with the
                          // year followed by the middle part. For example, year 2024 with middle
                          // part 3 matches 2024300017 but not 2023300017.
                          Max = cashtermineQuery.Where(c => c.GroupForSummaryInt.ToString().StartsWith
                            (Year.ToString() + middleFix))
                            .Max(x => x.GroupForSummaryInt);


                        // A new series starts when the result is 0, when it has only two digits,
                        // or when a middle part is set and the number has at most five digits.
                        // Otherwise the highest match is continued by one.
                        if ( ( Max == 0 ||  Max .ToString ().Length == 2 )  || (
                            ! string .IsNullOrEmpty (middleFix ) && Max.ToString().Length <= 5 ) )
                        {

                           //die Bedrschung aller Fälle gleichermaßen bei Erstvorkommen ist komplizierter
                            //da es erforderlich ist, aktuell nach der vlt. noch vorhandenen Nummer zu suchen

                            // der Präfix Generator funktionierte früher automatisch, wenn die Funktiob Praefix setzen ausgewählt war
                            //aber es soll ja auch die Möglichkeit geben, dass später ne Präfix variable eingesetz werden kann
                            string concatString = Year.ToString() + strPraefix +  middleFix + "00001";

                            // The seed is year, global prefix, middle part and 00001. For example,
                            // 2024 with no prefix and no middle part gives 202400001. The
                            // concatenation must stay within int range (at most 2147483647), or
                            // Convert.ToInt32 throws.
                            Max = Convert.ToInt32(concatString);
                                
                        }

                        else Max++;
                       

                        // Moves past every number getCashNummer already finds, as in the other
                        // branches.
                        while (true)
                        {
                            tblCashTermine found = dbLookUp.getCashNummer(Max.ToString(), unitOfWork);
                            if (found == null) break;
                            else
                            {
                                Max++;
                            }
                        }

                        if (Max == 0) Max++;
                    } while (Max == 0);

                    return Max;
                }
            }

        }

        /// <summary>
        /// macht aus einem Datatable einen String und gibt den zurueck
        /// </summary>
        /// <param name="dtSheet">Datatable-Objekt</param>
        /// <param name="tablename">Tabellenname, wenn leer wird Table1 benutzt</param>
        /// <returns>ergebnisstring</returns>
        public static String getStringFromDataTable(DataTable dtSheet, string tablename)
        {
            string serializedTable;
            using (StringWriter swTable = new StringWriter())
            {
                // The caller's table is renamed in place, so it keeps the passed name after the
                // call.
                dtSheet.TableName = tablename;
                // Only data is written, no schema, so reading it back through
                // getDataTableFromString infers string columns.
                dtSheet.WriteXml(swTable);

                serializedTable = swTable.ToString();
                swTable.Close();
                swTable.Dispose();
            }
            return serializedTable;
        }

        //Diese Funktion fuegt Nettopreis/USt-Satz zur Rechnungs-Tabelle hinzu oder subtrahiert diese, wenn einUST-satz schon vorhanden ist
        public static DataTable addRowdtUmsatzsteuer(DataTable dtOriginal, decimal Netto, decimal UST, bool add = true, tblCashTermine cash = null) // true for add, false for subtract
        {
            // A zero net amount leaves the table unchanged unless the settings allow zero-value
            // invoices. In that case a zero row for the rate can still be created.
            if (Netto == 0M && ! publicProperties.Instance().PropertiesClass.ErlaubeNULLRechnungen) return dtOriginal;     //wird in den Kosten was falsches eingetragen,
                                                            //wird kein leerer Eintrag in der tabelle erzeugt!!!!! korinthenkackerei

            string nUST = UST.ToString().Replace(",", ".");     //Wenn UST mit komma geliefert wird

            // The rate is brought into invariant notation first. For example, a culture string
            // 19,00 becomes 19.00 and parses to 19.
            UST = Convert.ToDecimal(nUST, CultureInfo.InvariantCulture);

            // A rate below 1 is read as a fraction and a rate above 100 as a hundredfold value. So
            // 0.19 and 1900 both become 19, while 0 stays 0.
            if (UST < 1M ) UST *= 100M;    //Steuersatz als Anteil geliefert, in Prozent umrechnen
            if (UST > 100M ) UST /= 100M;  //Steuersatz kann niemals ueber 100% sein!
            

            bool bfound = false;    //will der UST-Satz schon vorhanden ist

         

            if (add)        //Die eingetragene Summe soll aufaddiert werden
            {
                // The table must already have UST, NettoBetrag, USTBetrag and BruttoBetrag
                // columns. Because of the break, only the first row with a matching rate is
                // updated.
                foreach (DataRow theRow in dtOriginal.Rows)
                {
                    string dtString = theRow["UST"].ToString();
                    dtString= dtString.Replace(",", ".");
                    decimal ust = Convert.ToDecimal(dtString, CultureInfo.InvariantCulture);

                    // A row matches if its stored rate equals the normalized rate under
                    // current-culture parsing or after comma-to-dot invariant parsing. The
                    // non-short-circuit | evaluates both comparisons.
                    if (Convert.ToDecimal(theRow["UST"].ToString()) == UST | ust == UST )              // der Satz steckt in der columns UST
                    {
                        bfound = true;                                                                  //der UST-Satz gibt`s schon, RechnungsZeile aufaddieren


                      
                        string NettoBetrag = theRow["NettoBetrag"].ToString().Replace(",",".");
                        decimal decBetrag = Convert.ToDecimal(NettoBetrag, CultureInfo.InvariantCulture);
                        theRow["NettoBetrag"] = decBetrag + Netto;                          //RechnungsZeile

                        #region fehlerbehebung Rounding-Fehler

                        // The VAT amount is recomputed from the new net total rather than added
                        // up. A rate of 0 forces it to 0.
                        theRow["USTBetrag"] = BruttoNetto.getCalculatedUmsatzsteuerValue(decBetrag + Netto, UST, publicProperties.Instance().PropertiesClass);
                        if (UST == 0M) theRow["USTBetrag"] = 0;
                        #endregion

                        string BruttoBetrag = theRow["BruttoBetrag"].ToString().Replace(",", ".");
                        decimal eigerom = Convert.ToDecimal(BruttoBetrag, CultureInfo.InvariantCulture);
                        // Brutto grows incrementally instead: the brutto of only the added net,
                        // rounded to four places, is added to the stored brutto. For example, a
                        // stored 119 plus a net of 50 at rate 19 adds whatever BruttoNetto returns
                        // for 50, such as 59.5 if that is the net times 1.19.
                        theRow["BruttoBetrag"] = Math.Round(BruttoNetto.getCalculatedBruttoValue(Netto, UST, publicProperties.Instance().PropertiesClass),4) + eigerom;
                        break;
                    }
                }
                if (!bfound)                       //UST-Satz noch nicht in Tabelle
                {
                    // For a new rate row, the net is stored as given. The VAT amount is computed
                    // from a zero net when the rate is 0, and brutto comes from the original net
                    // rounded to four places.
                    DataRow row = dtOriginal.NewRow();      //DataRow hinzufuegen

                    row["UST"] = UST;                       //Steuersatz in Tabelle setzen
                    row["NettoBetrag"] = Netto;             //Nettpreis in Tabelle setzen

                    decimal OriginalNetto = Netto;
                    if (UST == 0M) Netto = 0;
                    row["USTBetrag"] = BruttoNetto.getCalculatedUmsatzsteuerValue(Netto, UST, publicProperties.Instance().PropertiesClass);
                    #region fehlerbehebung Rounding-Fehler

                    decimal Rounded = Math.Round(BruttoNetto.getCalculatedBruttoValue(OriginalNetto, UST, publicProperties.Instance().PropertiesClass), 4);
                    row["BruttoBetrag"] = Rounded; 
                  
                    #endregion
                    dtOriginal.Rows.Add(row);

                }
            }
            else //Die eingetragene Summe soll abgezogen werden
            {
                // Subtraction compares rates only by current-culture parsing. It recomputes both
                // VAT and brutto from the reduced net total rather than incrementally.
                foreach (DataRow theRow in dtOriginal.Rows)
                {
                    if (Convert.ToDecimal(theRow["UST"].ToString()) == UST)  // der Satz steckt in der columns UST
                    {
                        bfound = true; //der UST-Satz gibt`s schon, RechnungsZeile abziehen

                        string NettoBetrag = theRow["NettoBetrag"].ToString().Replace(",", ".");
                        decimal decBetrag = Convert.ToDecimal(NettoBetrag, CultureInfo.InvariantCulture);
                        theRow["NettoBetrag"] = decBetrag - Netto;   //RechnungsZeile

                        theRow["USTBetrag"] = (UST == 0M) ? 0.0M : BruttoNetto.getCalculatedUmsatzsteuerValue(decBetrag - Netto, UST, publicProperties.Instance().PropertiesClass);
                        theRow["BruttoBetrag"] = BruttoNetto.getCalculatedBruttoValue(decBetrag - Netto, UST, publicProperties.Instance().PropertiesClass);
                        break;
                    }
                }
                // If the rate is not present when subtracting, a new row is added with the
                // negated net.
                if (!bfound)                        //UST-Satz nicht schon in Tabelle
                {
                    // The stored rate is the normalized one, so a later add with the same rate
                    // finds this negative row and adds to it.
                    DataRow row = dtOriginal.NewRow();

                    row["UST"] = UST;
                    row["NettoBetrag"] = -Netto;
                    row["USTBetrag"] = BruttoNetto.getCalculatedUmsatzsteuerValue(-Netto, UST, publicProperties.Instance().PropertiesClass);
                    // Brutto is computed from the net read back from the row, so it uses the same
                    // negated value.
                    row["BruttoBetrag"] = BruttoNetto.getCalculatedBruttoValue(Convert.ToDecimal(row["NettoBetrag"].ToString()), UST, publicProperties.Instance().PropertiesClass);

                    dtOriginal.Rows.Add(row);

                }
            }

            // The same table instance is returned after being changed in place.
            return dtOriginal;
        }


        public static void reloadTarif(tblTarifeTeilnehmer tarif)
        {
            // Null is ignored. Otherwise the object's own session reloads it, replacing in-memory
            // values with those stored in the data store.
            if (tarif == null) return;
            Session sess = tarif.Session;
            sess.Reload(tarif);
           
        }

        public static void reloadTeilnehmerTermin(tblNMKurseTeilnehmer termin)
        {
            // Follows the same pattern as reloadTarif: null is ignored, otherwise the participant
            // appointment is reloaded through its own session.
            if (termin == null) return;
            termin.Session.Reload(termin);
        }


        //fasst alle Zahlungsmethoden aus den Kursen, Tarifen und Kunden zusammen
        public static List<paymentItem> GetPaymentItems(tblTeilnehmer InvoiceReceiver,
                                 tblKursPool pool = null, tblMitgliedschaft tarif = null)
        {
            // The sources used depend on which arguments are given. The returned list is never
            // null and may hold several entries.
            List<paymentItem> allmethods = new List<paymentItem>();


            // CHeck PAymentMethods of Customer, Account or Membership
            if (pool == null && tarif == null && InvoiceReceiver != null)
            {
                // The customer's chosen method is used only when neither pool nor tarif is given.
                // A null choice or an exception leaves the list empty for the fallback below.
                try
                {
                    paymentItem ch = InvoiceReceiver.CustomersChoosenPaymentMethod;
                    if (ch != null) allmethods.Add(ch);
                }
                catch { }
            }
            // Without a receiver, the pool's and the tarif's configured methods are both added
            // when both are passed. A receiver combined with a pool or tarif adds neither and ends
            // in the defaults.
            if (InvoiceReceiver == null && pool != null)
            {
                PaymentMethodList pml = pool.getPaymentMethods(pool.paymentMethods);
                foreach (paymentItem pi in pml.ClientConfiguration)
                {
                    // Each method name is written to console output as it is added.
                    Console.WriteLine(pi.NameDesZahlverfahrens);
                    allmethods.Add(pi);
                }

            }
            if (InvoiceReceiver == null && tarif != null)
            {
                PaymentMethodList pml = tarif.getPaymentMethods(tarif.paymentMethods);
                foreach (paymentItem pi in pml.ClientConfiguration)
                {
                    Console.WriteLine(pi.NameDesZahlverfahrens);
                    allmethods.Add(pi);
                }

            }

            // nothing specified -> gets defaults!! 
            if (allmethods.Count == 0)
            {
                // The session for the default lookup comes from the first non-null argument, in
                // the order receiver, pool, tarif.
                Session s = null;
                if (InvoiceReceiver != null) s = InvoiceReceiver.Session;
                else if (pool != null) s = pool.Session;
                else if (tarif != null) s = tarif.Session;

                if (s != null)
                {
                    //standards zuordenen
                    PaymentMethodList pml = globalPaymentMethods.Instance(s).PaymentClient;
                    // Only items flagged SetAsStandardAndFallbackPayment count as defaults.
                    foreach (paymentItem pi in pml.ClientConfiguration.Where(x => (x.SetAsStandardAndFallbackPayment)))
                    {
                        Console.WriteLine(pi.NameDesZahlverfahrens);
                        allmethods.Add(pi);
                    }
                  
                }
                if (s == null)
                {
                 
                    // With no argument at all, the defaults are read through XpoDefault.Session.
                    PaymentMethodList pml = globalPaymentMethods.Instance(DevExpress.Xpo.XpoDefault.Session).PaymentClient;
                    foreach (paymentItem pi in pml.ClientConfiguration.Where(x => (x.SetAsStandardAndFallbackPayment))) allmethods.Add(pi);

                }
            }
            return allmethods;
        }

        //liefert die globalen Standard-Zahlungsmethoden
        public static List<paymentItem> GetGlobalPaymentMethods(Session session )
        {
            // The list is new, so the count check below always passes. A null session returns an
            // empty list.
            List<paymentItem> allmethods = new List<paymentItem>();

          

            // nothing specified -> gets defaults!! 
            if (allmethods.Count == 0)
            {
             
                
                if (session != null)
                {
                    //standards zuordenen
                    PaymentMethodList pml = globalPaymentMethods.Instance(session).PaymentClient;
                    foreach (paymentItem pi in pml.ClientConfiguration.Where(x => (x.SetAsStandardAndFallbackPayment))) allmethods.Add(pi);

                }
            }
            return allmethods;
        }




        /// <summary>
        /// liefert den Brutto Summen-Wert fuer die Extrakosten
        /// </summary>
        public static decimal getExtraKostenBruttoSumme(DataTable dt, decimal Kurseinheiten)
        {
            // Sum of brutto totals. It counts only rows marked Selected when that column exists,
            // and all rows otherwise.
            decimal gesamtPreis;
            gesamtPreis = 0;

            // A table without anzahlMinus1 gets the column with false in every row, so the reads
            // below never meet a missing column.
            if (!dt.Columns.Contains("anzahlMinus1"))
            {
                DataColumn checkColumn = new DataColumn()
                {
                    Caption = "anzahlMinus1",
                    ColumnName = "anzahlMinus1",
                    DataType = Type.GetType("System.Boolean"),
                    DefaultValue = (false)
                };
                dt.Columns.Add(checkColumn);

                foreach (DataRow row in dt.Rows)
                {
                    row["anzahlMinus1"] = false;
                }
            }
            foreach (DataRow row in dt.Rows)
            {
                // Columns 1 to 4 are rewritten by position from text to invariant decimals, so
                // numeric values must sit at those positions. A non-numeric or empty value makes
                // Convert.ToDecimal throw FormatException.
                row[1] = Convert.ToDecimal(row[1].ToString().Replace(",", "."), CultureInfo.InvariantCulture);
                row[2] = Convert.ToDecimal(row[2].ToString().Replace(",", "."), CultureInfo.InvariantCulture);
                row[3] = Convert.ToDecimal(row[3].ToString().Replace(",", "."), CultureInfo.InvariantCulture);
                row[4] = Convert.ToDecimal(row[4].ToString().Replace(",", "."), CultureInfo.InvariantCulture);

            }

            foreach (DataRow rrow in dt.Rows)
            {
                decimal UST = getValidUST(Convert.ToDecimal(rrow["Umsatzsteuer"].ToString(), CultureInfo.InvariantCulture));
                int nMinusEins;
                // The flag is accepted as a bool or as text containing true in any case. When it
                // is set, one unit is subtracted from the count.
                if (rrow["anzahlMinus1"].Equals(true) | rrow["anzahlMinus1"].ToString().ToLower().Contains("true")) nMinusEins = 1;
                else nMinusEins = 0;

                decimal EinheitBrutto = Convert.ToDecimal(rrow["KostenJeEinheit"].ToString().Replace(",", "."), CultureInfo.InvariantCulture);
                string neinheiten = rrow["AnzahlEinheiten"].ToString().Replace(",", ".");
                string numust = rrow["Umsatzsteuer"].ToString().Replace(",", ".");
                string nekosten = rrow["KostenJeEinheit"].ToString().Replace(",", ".");

                decimal AnzahlEinheiten = Convert.ToDecimal(neinheiten, CultureInfo.InvariantCulture);
                decimal umst = Convert.ToDecimal(numust, CultureInfo.InvariantCulture);
                decimal ekosten = Convert.ToDecimal(nekosten, CultureInfo.InvariantCulture);
                //Kurseinheiten von aussen wegen unterschiedlicher Preise je Einheit muss aussen sein
                rrow["Gesamtkosten"] = streamHelper.checkForRoundedValue(Convert.ToDecimal((Convert.ToDecimal(Kurseinheiten - nMinusEins)
                                *
                                BruttoNetto.getCalculatedBruttoValue(ekosten, umst, publicProperties.Instance().PropertiesClass)),
                                                                                     CultureInfo.InvariantCulture));
                // Gesamtkosten uses the Kurseinheiten argument, not the row's own count. For
                // example, 10 units with anzahlMinus1 set and a unit brutto of 5.95 give 9 × 5.95
                // = 53.55. BruttoKosten holds the rounded unit brutto.
                rrow["BruttoKosten"] = streamHelper.checkForRoundedValue(Convert.ToDecimal(BruttoNetto.getCalculatedBruttoValue(ekosten, umst, publicProperties.Instance().PropertiesClass), CultureInfo.InvariantCulture));
                // The same reduced-count product is added to the sum, once per qualifying row.
                if (dt.Columns.Contains("Selected"))
                {
                    if (rrow["Selected"].Equals(true) | rrow["Selected"].ToString().ToLower().Contains("true"))
                        gesamtPreis += streamHelper.checkForRoundedValue(Convert.ToDecimal(BruttoNetto.getCalculatedBruttoValue(ekosten, umst, publicProperties.Instance().PropertiesClass) *
                                Convert.ToDecimal(Kurseinheiten - nMinusEins),
                                                                                              CultureInfo.InvariantCulture));
                }
                else
                    gesamtPreis += streamHelper.checkForRoundedValue(Convert.ToDecimal(BruttoNetto.getCalculatedBruttoValue(ekosten, umst, publicProperties.Instance().PropertiesClass) *
                                Convert.ToDecimal(Kurseinheiten - nMinusEins),
                                                                                CultureInfo.InvariantCulture));

                // The row's unit count is overwritten with Kurseinheiten. A later
                // getCalculatedDataRowExtrakosten on this row therefore works with that count.
                rrow["AnzahlEinheiten"] = Kurseinheiten;

            }

            return gesamtPreis;
        }

        #endregion

        /// <summary>
        /// returns the datarow with recalculated totals
        /// </summary>
        /// <param name="dr">the DataRow Entity for the ExtraKosten-Table</param>
        /// <returns>the modified datarow</returns>
        public static DataRow getCalculatedDataRowExtrakosten(DataRow dr)
        {
            // The column is added to the whole table, so other rows get it too and stay empty
            // until they are recalculated.
            if (!dr.Table.Columns.Contains("NettoGesamtPreis")) dr.Table.Columns.Add("NettoGesamtPreis", typeof(decimal));
            // Values are read as text and normalized from comma to dot, so 5,5 and 5.5 both parse
            // to 5.5.
            string neinheiten = dr["AnzahlEinheiten"].ToString().Replace(",",".");
            string numust = dr["Umsatzsteuer"].ToString().Replace(",", ".");
            string nekosten = dr["KostenJeEinheit"].ToString().Replace(",", ".");
            string nbkosten = dr["BruttoKosten"].ToString().Replace(",", ".");

            decimal numberOfUnits = Convert.ToDecimal(neinheiten, CultureInfo.InvariantCulture);
            decimal UstValue = Convert.ToDecimal(numust, CultureInfo.InvariantCulture);
            decimal BillCostForUnit = Convert.ToDecimal(nekosten, CultureInfo.InvariantCulture);
            decimal BruttoCostForUnit = Convert.ToDecimal(nbkosten, CultureInfo.InvariantCulture);
            int nMinusEins;
            // Same flag rule as in getExtraKostenBruttoSumme: a bool true or any text containing
            // true subtracts one unit.
            if (dr["anzahlMinus1"].Equals(true) | dr["anzahlMinus1"].ToString().ToLower().Contains("true")) nMinusEins = 1;
            else nMinusEins = 0;      //T: "durchschnittspreisberechnung des Kurses - eine Einheit"

            //Kurseinheiten von aussen wegen unterschiedlicher Preise je Einheit muss aussen sein

            dr["Gesamtkosten"] = (Convert.ToDecimal (numberOfUnits - nMinusEins ) * 
                BruttoNetto.getCalculatedBruttoValue(BillCostForUnit, UstValue, publicProperties.Instance().PropertiesClass));
            // The net total uses the same reduced count. For example, 4 units with the flag set
            // and a net unit price of 10 give 30. Gesamtkosten above is its brutto counterpart and
            // is not rounded here.
            dr["NettoGesamtPreis"] = (Convert.ToDecimal(numberOfUnits - nMinusEins) *BillCostForUnit);
            dr["BruttoKosten"] = BruttoNetto.getCalculatedBruttoValue(BillCostForUnit, UstValue, publicProperties.Instance().PropertiesClass);
            // Writing the parsed values back turns text cells into decimals, so the row is
            // normalized after the call.
            dr["AnzahlEinheiten"] = numberOfUnits;
            dr["KostenJeEinheit"] = BillCostForUnit;
            dr["Umsatzsteuer"] = UstValue;

            return dr;
        }

        /// <summary>
        /// returns the datarow with recalculated totals, replacing the old VAT rate by the new one
        /// </summary>
        /// <param name="dr">the DataRow Entity for the ExtraKosten-Table</param>
        /// <param name="OldVatValue">the VAT rate to be replaced</param>
        /// <param name="NewVatValue">the new VAT rate</param>
        /// <returns>the modified datarow</returns>
        public static DataRow getCalculatedDataRowExtrakostenWithVATChanges(DataRow dr, decimal OldVatValue, decimal NewVatValue)
        {
            // Works like getCalculatedDataRowExtrakosten, with a rate substitution before the
            // totals are computed.
            if (!dr.Table.Columns.Contains("NettoGesamtPreis")) dr.Table.Columns.Add("NettoGesamtPreis", typeof(decimal));
            string neinheiten = dr["AnzahlEinheiten"].ToString().Replace(",",".");
            string numust = dr["Umsatzsteuer"].ToString().Replace(",", ".");
            string nekosten = dr["KostenJeEinheit"].ToString().Replace(",", ".");
            string nbkosten = dr["BruttoKosten"].ToString().Replace(",", ".");

            decimal numberOfUnits = Convert.ToDecimal(neinheiten, CultureInfo.InvariantCulture);
            decimal UstValue = Convert.ToDecimal(numust, CultureInfo.InvariantCulture);
            decimal BillCostForUnit = Convert.ToDecimal(nekosten, CultureInfo.InvariantCulture);
            decimal BruttoCostForUnit = Convert.ToDecimal(nbkosten, CultureInfo.InvariantCulture);

            // Only an exact rate match is replaced. For example, with old 16 and new 19, a 16 row
            // becomes 19 while a 7 row keeps its rate. Totals are then calculated with the
            // resulting rate.
            if (UstValue == OldVatValue) UstValue = NewVatValue;

            int nMinusEins;
            if (dr["anzahlMinus1"].Equals(true) | dr["anzahlMinus1"].ToString().ToLower().Contains("true")) nMinusEins = 1;
            else nMinusEins = 0;      //T: "durchschnittspreisberechnung des Kurses - eine Einheit"

            //Kurseinheiten von aussen wegen unterschiedlicher Preise je Einheit muss aussen sein
            dr["Gesamtkosten"] = (Convert.ToDecimal(numberOfUnits - nMinusEins) *
                BruttoNetto.getCalculatedBruttoValue(BillCostForUnit, UstValue, publicProperties.Instance().PropertiesClass));
            dr["NettoGesamtPreis"] = (Convert.ToDecimal(numberOfUnits - nMinusEins) * BillCostForUnit);
            dr["BruttoKosten"] = BruttoNetto.getCalculatedBruttoValue(BillCostForUnit, UstValue, publicProperties.Instance().PropertiesClass);
            dr["AnzahlEinheiten"] = numberOfUnits;
            dr["KostenJeEinheit"] = BillCostForUnit;
            dr["Umsatzsteuer"] = UstValue;

            return dr;
        }

        /// <summary>
        /// Retrieves a string containing the serialized DataTable
        /// </summary>
        public static string getStringFromTabelle(DataTable dtSheet)
        {
            string xmlString = string.Empty;
            try
            {
                // A table without columns is not serialized itself. The default table from
                // createExtraKostenTabelle(true) is written in its place.
                if (dtSheet.Columns.Count == 0)
                {
                    using (StringWriter sw = new StringWriter())
                    {
                        createExtraKostenTabelle(true).WriteXml(sw);
                        xmlString = sw.ToString();
                    }
                }
                else
                {
                    using (StringWriter sw = new StringWriter())
                    {
                        dtSheet.WriteXml(sw);
                        xmlString = sw.ToString();
                    }
                }
            }
            catch
            {
                // Any serialization error also falls back to the default table. An error while
                // writing that table is not caught.
                using (StringWriter sw = new StringWriter())
                {
                    createExtraKostenTabelle(true).WriteXml(sw);
                    xmlString = sw.ToString();
                }
            }

            return xmlString;

        }


    }
}
