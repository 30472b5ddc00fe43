/*
 * Builds, reads and recalculates extra-cost, tariff, discount-card and VAT tables that travel as
 * XML strings, and produces accounting batch numbers from the tblCashTermine query. Parsers turn
 * XML text into DataTables or typed document objects; they turn decimal commas into dots and read
 * numbers with the invariant culture, so a value like 12,50 parses as 12.50 whatever the thread
 * culture. The extra-cost calculators expect the column layout created by createExtraKostenTabelle
 * and reached by position, so column order matters. They rewrite row values in place, so the
 * caller's table is changed, not copied. Generic Serialize and Deserialize wrap XmlSerializer for
 * any type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;
using System.Xml;
using MITETOR.classes;
using DevExpress.Xpo;
using KursOrganizer.classes;
using System.Security.Policy;
using System.Net.NetworkInformation;

namespace K3Daten
{
    public partial class Helpers
    {
       
        /// <summary>
        /// Returns the brutto total of the extra-cost rows, taking each row's own AnzahlEinheiten
        /// as its unit count, and writes per-row BruttoKosten and Gesamtkosten back into dt as a
        /// side effect.
        /// </summary>
        public static decimal getExtraKostenBruttoSumme(System.Data.DataTable dt)
        {

            decimal decResult = new decimal();

            // Tables from older XML may lack the flag that subtracts one unit; adding it as false
            // keeps the lookup below from throwing and leaves those rows unchanged in count.
            if (!dt.Columns.Contains("anzahlMinus1"))
            {
                DataColumn col = new DataColumn
                {
                    Caption = "anzahlMinus1",
                    ColumnName = "anzahlMinus1",
                    DataType = System.Type.GetType("System.Boolean"),
                    DefaultValue = false
                };
                dt.Columns.Add(col);

                foreach (DataRow r1 in dt.Rows)
                {
                    r1["anzahlMinus1"] = false;
                }
            }

            // Columns 1 to 4 are reached by position; in the layout from createExtraKostenTabelle
            // they are KostenJeEinheit, BruttoKosten, Umsatzsteuer and Gesamtkosten. Each is
            // normalised to a decimal, so a stored "19,5" becomes 19.5.
            foreach (System.Data.DataRow r in dt.Rows)
            {
                r[1] = Convert.ToDecimal(r[1].ToString().Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
                r[2] = Convert.ToDecimal(r[2].ToString().Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
                r[3] = Convert.ToDecimal(r[3].ToString().Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
                r[4] = Convert.ToDecimal(r[4].ToString().Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
            }

            foreach (System.Data.DataRow dr1 in dt.Rows)
            {

                decimal ust = getValidUST(Convert.ToDecimal(dr1["Umsatzsteuer"].ToString(), System.Globalization.CultureInfo.InvariantCulture));

                int plus1 = 0;
                // The non-short-circuit | evaluates both tests, so the flag counts when it is a
                // boxed true or any text containing "true", such as "True" read back from XML.
                if (dr1["anzahlMinus1"].Equals(true) | dr1["anzahlMinus1"].ToString().ToLower().Contains("true"))
                {
                    plus1 = 1;
                }

                decimal stkjeinheit = Convert.ToDecimal(dr1["KostenJeEinheit"].ToString().Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);

                string anzahl1 = dr1["AnzahlEinheiten"].ToString().Replace(",", ".");
                string mwst1 = dr1["Umsatzsteuer"].ToString().Replace(",", ".");
                string kostenjeeinheit = dr1["KostenJeEinheit"].ToString().Replace(",", ".");

                decimal anzahl11 = Convert.ToDecimal(anzahl1, System.Globalization.CultureInfo.InvariantCulture), nettoKosten = Convert.ToDecimal(kostenjeeinheit, System.Globalization.CultureInfo.InvariantCulture), mwst = Convert.ToDecimal(mwst1, System.Globalization.CultureInfo.InvariantCulture);

                // Gesamtkosten is the brutto unit price times the unit count minus the flag; with
                // AnzahlEinheiten 5 and the flag set, four units are charged.
                dr1["Gesamtkosten"] = streamHelper.checkForRoundedValue(Convert.ToDecimal((((anzahl11 - plus1) * KursOrganizer.classes.BruttoNetto.getCalculatedBruttoValue(nettoKosten, mwst, MITETOR.classes.publicProperties.Instance().PropertiesClass))), System.Globalization.CultureInfo.InvariantCulture));
                dr1["BruttoKosten"] = streamHelper.checkForRoundedValue(Convert.ToDecimal(((KursOrganizer.classes.BruttoNetto.getCalculatedBruttoValue(nettoKosten, mwst, MITETOR.classes.publicProperties.Instance().PropertiesClass))), System.Globalization.CultureInfo.InvariantCulture));

                // Without a Selected column every row is summed; with one, only rows marked true
                // contribute to the total, though all rows still get their row values written.
                if (dt.Columns.Contains("Selected"))
                {

                    if (dr1["Selected"].Equals(true) | dr1["Selected"].ToString().ToLower().Contains("true"))
                    {
                        // Each row's contribution is rounded before being added, so the total is a
                        // sum of rounded row amounts rather than a rounded sum.
                        decResult += streamHelper.checkForRoundedValue(Convert.ToDecimal(((KursOrganizer.classes.BruttoNetto.getCalculatedBruttoValue(nettoKosten, mwst, MITETOR.classes.publicProperties.Instance().PropertiesClass)) * (anzahl11 - plus1)), System.Globalization.CultureInfo.InvariantCulture));
                    }

                }

                else
                {
                    decResult += streamHelper.checkForRoundedValue(Convert.ToDecimal(((KursOrganizer.classes.BruttoNetto.getCalculatedBruttoValue(nettoKosten, mwst, MITETOR.classes.publicProperties.Instance().PropertiesClass)) * (anzahl11 - plus1)), System.Globalization.CultureInfo.InvariantCulture));
                }
            }

            return decResult;
        }
        
        /// <summary>
        /// Returns the netto total of the extra costs, using the Kurseinheiten argument as the unit
        /// count for every row instead of each row's AnzahlEinheiten, and writes that count back
        /// into each row.
        /// </summary>
        public static decimal getExtraKostenNettoSumme(System.Data.DataTable dt, decimal Kurseinheiten)
        {
            decimal decResult = new decimal();

            // Here the positional decimal conversion runs before the anzahlMinus1 column is
            // checked, the reverse of the brutto variant; both orders leave columns 1 to 4 as
            // decimals.
            foreach (System.Data.DataRow r in dt.Rows)
            {
                r[1] = Convert.ToDecimal(r[1].ToString().Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
                r[2] = Convert.ToDecimal(r[2].ToString().Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
                r[3] = Convert.ToDecimal(r[3].ToString().Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
                r[4] = Convert.ToDecimal(r[4].ToString().Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
            }

            if (!dt.Columns.Contains("anzahlMinus1"))
            {
                DataColumn col = new DataColumn
                {
                    Caption = "anzahlMinus1",
                    ColumnName = "anzahlMinus1",
                    DataType = System.Type.GetType("System.Boolean"),
                    DefaultValue = false
                };
                dt.Columns.Add(col);

                foreach (DataRow r1 in dt.Rows)
                {
                    r1["anzahlMinus1"] = false;
                }
            }

            foreach (System.Data.DataRow dr1 in dt.Rows)
            {
                decimal ust = getValidUST(Convert.ToDecimal(dr1["Umsatzsteuer"].ToString(), System.Globalization.CultureInfo.InvariantCulture));

                int plus1 = 0;
                if (dr1["anzahlMinus1"].Equals(true) | dr1["anzahlMinus1"].ToString().ToLower().Contains("true"))
                {
                    plus1 = 1;
                }

                // A course with zero units but a row flagged to subtract one would give -1 units;
                // raising Kurseinheiten to 1 makes that row 0. The change persists for the rows
                // that follow in the loop.
                if (Kurseinheiten == 0 && plus1 == 1)
                    Kurseinheiten = 1;

                decimal stkjeinheit = Convert.ToDecimal(dr1["KostenJeEinheit"].ToString().Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);

                string anzahl1 = dr1["AnzahlEinheiten"].ToString().Replace(",", ".");
                string mwst1 = dr1["Umsatzsteuer"].ToString().Replace(",", ".");
                string kostenjeeinheit = dr1["KostenJeEinheit"].ToString().Replace(",", ".");

                decimal anzahl11 = Convert.ToDecimal(anzahl1, System.Globalization.CultureInfo.InvariantCulture), nettoKosten = Convert.ToDecimal(kostenjeeinheit, System.Globalization.CultureInfo.InvariantCulture), mwst = Convert.ToDecimal(mwst1, System.Globalization.CultureInfo.InvariantCulture);

                // Gesamtkosten still holds a brutto figure, (Kurseinheiten - flag) times the
                // brutto unit price, while the returned sum below is netto.
                dr1["Gesamtkosten"] = streamHelper.checkForRoundedValue(Convert.ToDecimal((Convert.ToDecimal((Kurseinheiten - plus1)) * KursOrganizer.classes.BruttoNetto.getCalculatedBruttoValue(nettoKosten, mwst, MITETOR.classes.publicProperties.Instance().PropertiesClass)), System.Globalization.CultureInfo.InvariantCulture));
                dr1["BruttoKosten"] = streamHelper.checkForRoundedValue(Convert.ToDecimal((KursOrganizer.classes.BruttoNetto.getCalculatedBruttoValue(nettoKosten, mwst, MITETOR.classes.publicProperties.Instance().PropertiesClass)), System.Globalization.CultureInfo.InvariantCulture));

                if (dt.Columns.Contains("Selected"))
                {

                    if (dr1["Selected"].Equals(true) | dr1["Selected"].ToString().ToLower().Contains("true"))
                    {
                        // The netto contribution is not rounded; with Kurseinheiten 10, a unit
                        // cost of 12.50 and the flag set, the row adds 9 * 12.50 = 112.50.
                        decResult += Convert.ToDecimal((Convert.ToDecimal((Kurseinheiten - plus1)) * nettoKosten), System.Globalization.CultureInfo.InvariantCulture);
                    }
                }

                else
                {
                    decResult += Convert.ToDecimal((Convert.ToDecimal((Kurseinheiten - plus1)) * nettoKosten), System.Globalization.CultureInfo.InvariantCulture);
                }

                // Overwrites the stored unit count so later calls such as
                // getExtraKostenBruttoSumme see the course's current number of units.
                dr1["AnzahlEinheiten"] = Kurseinheiten;
            }

            return decResult;
        }


        /// <summary>
        /// Recalculates every extra-cost row for the given number of course units and applies the
        /// MWST argument as the rate for all rows, ignoring each row's Umsatzsteuer value. Returns
        /// the same table it was given, changed in place, or a new empty table when dt is null.
        /// </summary>
        public static DataTable getExtraKostenMitAktuellerAnzahlKurseinheiten(DataTable dt, decimal Kurseinheiten, decimal MWST)
        {
            if (dt == null)
                dt = createExtraKostenTabelle();

            // With an invariant locale the table's own string comparisons and conversions do not
            // depend on the user's culture.
            dt.Locale = System.Globalization.CultureInfo.InvariantCulture;

            // The two passes first store dot-decimal text, then parse that text as invariant
            // decimals, so either "12,50" or "12.50" ends as 12.50 in the column.
            foreach (System.Data.DataRow r in dt.Rows)
            {
                r[1] = r[1].ToString().Replace(",", ".");
                r[2] = r[2].ToString().Replace(",", ".");
                r[3] = r[3].ToString().Replace(",", ".");
                r[4] = r[4].ToString().Replace(",", ".");

                r[1] = Convert.ToDecimal(r[1].ToString(), System.Globalization.CultureInfo.InvariantCulture);
                r[2] = Convert.ToDecimal(r[2].ToString(), System.Globalization.CultureInfo.InvariantCulture);
                r[3] = Convert.ToDecimal(r[3].ToString(), System.Globalization.CultureInfo.InvariantCulture);
                r[4] = Convert.ToDecimal(r[4].ToString(), System.Globalization.CultureInfo.InvariantCulture);
            }

            if (!dt.Columns.Contains("anzahlMinus1"))
            {
                DataColumn col = new DataColumn
                {
                    Caption = "anzahlMinus1",
                    ColumnName = "anzahlMinus1",
                    DataType = System.Type.GetType("System.Boolean"),
                    DefaultValue = false
                };
                dt.Columns.Add(col);

                foreach (DataRow r1 in dt.Rows)
                {
                    r1["anzahlMinus1"] = false;
                }
            }

            // NettoGesamtPreis is filled below, so tables loaded from older XML get the column
            // before the loop writes to it.
            if (!dt.Columns.Contains("NettoGesamtPreis"))
            {
                dt.Columns.Add("NettoGesamtPreis", typeof(decimal));
            }

            foreach (System.Data.DataRow dr1 in dt.Rows)
            {
                decimal ust = MWST;
                string strUst = dr1["Umsatzsteuer"].ToString().Replace(",", ".");

                int plus1 = 0;
                if (dr1["anzahlMinus1"].Equals(true) | dr1["anzahlMinus1"].ToString().ToLower().Contains("true"))
                {
                    plus1 = 1;
                }

                // As in the netto sum, zero units with the subtract-one flag becomes one unit, and
                // the raised value carries on to later rows.
                if (Kurseinheiten == 0 && plus1 == 1)
                    Kurseinheiten = 1;

                string anzahl1 = dr1["AnzahlEinheiten"].ToString().Replace(",", ".");
                string mwst1 = dr1["Umsatzsteuer"].ToString().Replace(",", ".");
                string kostenjeeinheit = dr1["KostenJeEinheit"].ToString().Replace(",", ".");

                // mwst is taken from the MWST argument, so the row's Umsatzsteuer column is read
                // but has no effect on the brutto figures.
                decimal anzahl11 = Convert.ToDecimal(anzahl1, System.Globalization.CultureInfo.InvariantCulture), mwst = ust, nettoKosten = Convert.ToDecimal(kostenjeeinheit, System.Globalization.CultureInfo.InvariantCulture), stkjeinheit = Convert.ToDecimal(dr1["KostenJeEinheit"].ToString().Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);

                dr1["Gesamtkosten"] = streamHelper.checkForRoundedValue(Convert.ToDecimal((Convert.ToDecimal((Kurseinheiten - plus1)) * KursOrganizer.classes.BruttoNetto.getCalculatedBruttoValue(nettoKosten, mwst, MITETOR.classes.publicProperties.Instance().PropertiesClass)), System.Globalization.CultureInfo.InvariantCulture));
                dr1["BruttoKosten"] = streamHelper.checkForRoundedValue(Convert.ToDecimal((KursOrganizer.classes.BruttoNetto.getCalculatedBruttoValue(nettoKosten, mwst, MITETOR.classes.publicProperties.Instance().PropertiesClass)), System.Globalization.CultureInfo.InvariantCulture));

                dr1["AnzahlEinheiten"] = Kurseinheiten;

                // NettoGesamtPreis ignores the subtract-one flag; with KostenJeEinheit 12.50 and
                // 10 units it is 125.00 even when Gesamtkosten is based on 9 units.
                dr1["NettoGesamtPreis"] = stkjeinheit * Kurseinheiten;
            }

            return dt;
        }

        /// <summary>
        /// Same recalculation as the overload above, but each row's own Umsatzsteuer value supplies
        /// the VAT rate passed on to getCalculatedBruttoValue.
        /// </summary>
        public static DataTable getExtraKostenMitAktuellerAnzahlKurseinheiten(DataTable dt, decimal Kurseinheiten)
        {
            if (dt == null)
                dt = createExtraKostenTabelle();
            dt.Locale = System.Globalization.CultureInfo.InvariantCulture;

            foreach (System.Data.DataRow r in dt.Rows)
            {
                r[1] = r[1].ToString().Replace(",", ".");
                r[2] = r[2].ToString().Replace(",", ".");
                r[3] = r[3].ToString().Replace(",", ".");
                r[4] = r[4].ToString().Replace(",", ".");

                r[1] = Convert.ToDecimal(r[1].ToString(), System.Globalization.CultureInfo.InvariantCulture);
                r[2] = Convert.ToDecimal(r[2].ToString(), System.Globalization.CultureInfo.InvariantCulture);
                r[3] = Convert.ToDecimal(r[3].ToString(), System.Globalization.CultureInfo.InvariantCulture);
                r[4] = Convert.ToDecimal(r[4].ToString(), System.Globalization.CultureInfo.InvariantCulture);
            }

            if (!dt.Columns.Contains("anzahlMinus1"))
            {
                DataColumn col = new DataColumn
                {
                    Caption = "anzahlMinus1",
                    ColumnName = "anzahlMinus1",
                    DataType = System.Type.GetType("System.Boolean"),
                    DefaultValue = false
                };
                dt.Columns.Add(col);

                foreach (DataRow r1 in dt.Rows)
                {
                    r1["anzahlMinus1"] = false;
                }
            }

            if (!dt.Columns.Contains("NettoGesamtPreis"))
            {
                dt.Columns.Add("NettoGesamtPreis", typeof(decimal));
            }

            foreach (System.Data.DataRow dr1 in dt.Rows)
            {
                decimal ust = new decimal();

                string strUst = dr1["Umsatzsteuer"].ToString().Replace(",", ".");

                // getValidUST turns a percentage above 1 into a fraction, so 19 becomes 0.19.
                ust = getValidUST(Convert.ToDecimal(strUst, System.Globalization.CultureInfo.InvariantCulture));

                int plus1 = 0;
                if (dr1["anzahlMinus1"].Equals(true) | dr1["anzahlMinus1"].ToString().ToLower().Contains("true"))
                {
                    plus1 = 1;
                }

                if (Kurseinheiten == 0 && plus1 == 1)
                    Kurseinheiten = 1;

                string anzahl1 = dr1["AnzahlEinheiten"].ToString().Replace(",", ".");
                string mwst1 = dr1["Umsatzsteuer"].ToString().Replace(",", ".");
                string kostenjeeinheit = dr1["KostenJeEinheit"].ToString().Replace(",", ".");

                // mwst is parsed straight from the column text, so the rate passed to
                // getCalculatedBruttoValue is the stored value, for example 19, rather than the
                // scaled ust.
                decimal anzahl11 = Convert.ToDecimal(anzahl1, System.Globalization.CultureInfo.InvariantCulture), mwst = Convert.ToDecimal(mwst1, System.Globalization.CultureInfo.InvariantCulture), nettoKosten = Convert.ToDecimal(kostenjeeinheit, System.Globalization.CultureInfo.InvariantCulture), stkjeinheit = Convert.ToDecimal(dr1["KostenJeEinheit"].ToString().Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);

                
                // (Kurseinheiten - flag) units at the brutto unit price, rounded by
                // checkForRoundedValue; 10 units with the flag set charge 9 units.
                dr1["Gesamtkosten"] = streamHelper.checkForRoundedValue(Convert.ToDecimal((Convert.ToDecimal(Kurseinheiten - (decimal)plus1) *
                KursOrganizer.classes.BruttoNetto.getCalculatedBruttoValue(nettoKosten, mwst, MITETOR.classes.publicProperties.Instance().PropertiesClass)), System.Globalization.CultureInfo.InvariantCulture));

                dr1["BruttoKosten"] = streamHelper.checkForRoundedValue(Convert.ToDecimal((KursOrganizer.classes.BruttoNetto.getCalculatedBruttoValue( nettoKosten,  mwst,  MITETOR.classes.publicProperties.Instance().PropertiesClass)), System.Globalization.CultureInfo.InvariantCulture));

                dr1["AnzahlEinheiten"] = Kurseinheiten;

                dr1["NettoGesamtPreis"] = stkjeinheit * Kurseinheiten;
            }

            return dt;
        }

        /// <summary>
        /// Parses the tariff XML into a DocumentElementExtrasTarife. An empty string or an empty
        /// document returns a new empty object instead of null, so callers can read it without a
        /// null check.
        /// </summary>
        public static DocumentElementExtrasTarife getExtraTarifeFromSTring(string strg)
        {
            if (string.IsNullOrEmpty(strg) || strg.Contains("<DocumentElement />"))
                return new DocumentElementExtrasTarife();
            XmlSerializer ser = new XmlSerializer(typeof(DocumentElementExtrasTarife));
            // XML written by DataTable.WriteXml uses the root DocumentElement; renaming it lets
            // XmlSerializer match the root to the target type. If the input already carries the
            // long name, the first replace doubles it and the second replace restores it.
            strg = strg.Replace("DocumentElement", "DocumentElementExtrasTarife");
            strg = strg.Replace("DocumentElementExtrasTarifeExtrasTarife", "DocumentElementExtrasTarife");
            // The replace covers the whole string, turning decimal commas such as 19,5 into 19.5
            // so the serializer can parse them as invariant numbers.
            strg = strg.Replace(",", ".");
            using (TextReader reader = new StringReader(strg))
            {
                return (DocumentElementExtrasTarife)ser.Deserialize(new NamespaceIgnorantXmlTextReader(reader));
            }
        }

        /// <summary>
        /// Parses VAT details into a DocumentElementUST; unlike the other parsers here, an empty
        /// input returns null rather than an empty object, and a malformed string lets the
        /// serializer's exception reach the caller.
        /// </summary>
        public static DocumentElementUST getUSTDetailsFromSTring(string strg)
        {
            DocumentElementUST DocumentUST = null;
            if (string.IsNullOrEmpty(strg))
            {
                DocumentUST = null;
                return null;
            }

            XmlSerializer ser = new XmlSerializer(typeof(DocumentElementUST));
            // Only the root-name replace is applied, and parsing uses a plain reader rather than
            // the namespace-ignoring one used for the tariff and extra-cost documents.
            strg = strg.Replace("DocumentElement", "DocumentElementUST");
            strg = strg.Replace(",", ".");
            using (TextReader reader = new StringReader(strg))
            {
                DocumentUST = (DocumentElementUST)ser.Deserialize(reader);
                reader.Close();
            }

            return DocumentUST;
        }



        /// <summary>
        /// Deserializes XML text into T with a serializer built for T; malformed input or a root
        /// element that does not match T throws to the caller.
        /// </summary>
        public static T Deserialize<T>(string input) where T : class
        {
            System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(T));

            using (StringReader sr = new StringReader(input))
            {
                return (T)ser.Deserialize(sr);
            }
        }

        /// <summary>
        /// The serializer is built from the object's runtime type, so a derived instance passed as
        /// a base type is written with its own members; a null argument fails at GetType.
        /// </summary>
        public static string Serialize<T>(T ObjectToSerialize)
        {
            System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(ObjectToSerialize.GetType());

            using (StringWriter textWriter = new StringWriter())
            {
                xmlSerializer.Serialize(textWriter, ObjectToSerialize);
                return textWriter.ToString();
            }
        }

        /// <summary>
        /// Returns the next accounting batch number: the highest BuchhaltungsstapelNummer in
        /// tblCashTermine plus one, so a maximum of 41 gives 42. The initial 1 is replaced by the
        /// query result.
        /// </summary>
        public static int getBuchhaltungsstapelNummer(Session ses)
        {
            int result = 1;
            XPQuery<tblCashTermine> queryJahrgaenge = new XPQuery<tblCashTermine>(ses);

            result = queryJahrgaenge.Max(x => x.BuchhaltungsstapelNummer) + 1;

            return result;
        }
        /// <summary>
        /// Same rule as getBuchhaltungsstapelNummer, applied to the separate
        /// BuchhaltungsstapelNummerVProbe sequence.
        /// </summary>
        public static int getBuchhaltungsstapelNummerProbe(Session ses)
        {
            int result = 1;
            XPQuery<tblCashTermine> queryJahrgaenge = new XPQuery<tblCashTermine>(ses);

            result = queryJahrgaenge.Max(x => x.BuchhaltungsstapelNummerVProbe) + 1;

            return result;
        }


        /// <summary>
        /// Parses the extra-cost XML into a DocumentElementExtraKosten. An empty string or empty
        /// document returns a new empty object; otherwise the result is null when both parse
        /// attempts fail.
        /// </summary>
        public static DocumentElementExtraKosten getExtrakostenFromSTring(string strg)
        {
            DocumentElementExtraKosten DocumentKursdauer = null;
            if (string.IsNullOrEmpty(strg) || strg.Contains("<DocumentElement />"))
                return DocumentKursdauer = new DocumentElementExtraKosten();
            XmlSerializer ser = new XmlSerializer(typeof(DocumentElementExtraKosten));

            // Same root renaming as for tariffs: DocumentElement becomes the type's name, and the
            // second replace undoes the doubling when the input already had that name.
            strg = strg.Replace("DocumentElement", "DocumentElementExtraKosten");
            strg = strg.Replace("DocumentElementExtraKostenExtraKosten", "DocumentElementExtraKosten");

            strg = strg.Replace(",", ".");
            using (TextReader reader = new StringReader(strg))
            {
                try
                {
                    // The first attempt uses the generic Deserialize with a plain reader, and its
                    // errors are swallowed.
                    try
                    {
                        DocumentKursdauer = Deserialize<DocumentElementExtraKosten>(strg);
                    }
                    catch (Exception)
                    {

                    }

                    // The second attempt uses the namespace-ignoring reader and overwrites the
                    // first result when it succeeds. If it throws, the outer catch keeps whatever
                    // the first attempt produced, or null.
                    DocumentKursdauer = (DocumentElementExtraKosten)ser.Deserialize(new NamespaceIgnorantXmlTextReader(reader));
                    reader.Close();
                }
                catch (Exception)
                {

                }
            }

            return DocumentKursdauer;
        }

        /// <summary>
        /// Reads a discount-card table from XML. The result is always named RabattkartenTabelle and
        /// has a RabattBetrag column even when parsing fails or yields no tables.
        /// </summary>
        public static System.Data.DataTable getRabattkartenFromString(string RabattkartenString)
        {
            System.Data.DataTable returnTable = new System.Data.DataTable();
            returnTable.Locale = System.Globalization.CultureInfo.InvariantCulture;
            try
            {
                System.Data.DataSet ds = new System.Data.DataSet();

                StringReader SR = new StringReader(RabattkartenString);

                // DataSet.ReadXml infers the schema from the text, so a document without rows can
                // produce no tables; that case gets an empty table with text and amount columns.
                ds.ReadXml(SR);
                if (ds.Tables.Count == 0)
                {
                    if (!returnTable.Columns.Contains("RabattkartenText"))
                    {
                        returnTable.Columns.Add("RabattkartenText", typeof(string));
                    }
                    if (!returnTable.Columns.Contains("RabattBetrag"))
                    {
                        returnTable.Columns.Add("RabattBetrag", typeof(decimal));
                    }
                    returnTable.TableName = "RabattkartenTabelle";
                }
                else
                    returnTable = ds.Tables[0];

                // Column 1 is taken to be the amount; its value is normalised from a decimal comma
                // and read as an invariant decimal.
                foreach (System.Data.DataRow dr in returnTable.Rows)
                {
                    dr[1] = Convert.ToDecimal(dr[1].ToString().Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
                }
            }

            catch
            {
                if (!returnTable.Columns.Contains("RabattkartenText"))
                {
                    returnTable.Columns.Add("RabattkartenText", typeof(string));
                }
                if (!returnTable.Columns.Contains("RabattBetrag"))
                {
                    returnTable.Columns.Add("RabattBetrag", typeof(decimal));
                }
                returnTable.TableName = "RabattkartenTabelle";
            }

            // Applied after both paths so a parsed table lacking the amount column still has the
            // shape and name that later code reads.
            if (!returnTable.Columns.Contains("RabattBetrag"))
            {
                returnTable.Columns.Add("RabattBetrag", typeof(decimal));
            }
            returnTable.TableName = "RabattkartenTabelle";

            return returnTable;
        }
        /// <summary>
        /// Creates the empty VAT breakdown table: rate, net, tax and gross amounts, all decimal, in
        /// that column order, which getdtUmsatzsteuerFromString relies on for its positional
        /// conversion.
        /// </summary>
        public static System.Data.DataTable createdtUmsatzsteuer()
        {
            System.Data.DataTable returnTable = new System.Data.DataTable();
            returnTable.Locale = System.Globalization.CultureInfo.InvariantCulture;
            returnTable.TableName = "UmsatzsteuerDetails";

            if (!returnTable.Columns.Contains("UST"))
            {
                returnTable.Columns.Add("UST", typeof(decimal));
                returnTable.Columns.Add("NettoBetrag", typeof(decimal));
                returnTable.Columns.Add("USTBetrag", typeof(decimal));
                returnTable.Columns.Add("BruttoBetrag", typeof(decimal));
            }

            return returnTable;
        }

        /// <summary>
        /// Reads a VAT breakdown table from XML. Empty input, the exact empty document text, or any
        /// parse or conversion error returns a fresh empty table from createdtUmsatzsteuer.
        /// </summary>
        public static System.Data.DataTable getdtUmsatzsteuerFromString(string strg)
        {
            System.Data.DataTable returnTable = new System.Data.DataTable();
            returnTable.Locale = System.Globalization.CultureInfo.InvariantCulture;
            System.Data.DataSet ds = new System.Data.DataSet();

            if (string.IsNullOrEmpty(strg))
            {
                returnTable = createdtUmsatzsteuer();
                return returnTable;
            }

            if (strg != "<DocumentElement />")
            {
                try
                {
                    StringReader SR = new StringReader(strg);

                    ds.ReadXml(SR);

                    // A document with no inferred tables makes this index throw, which the catch
                    // turns into an empty table.
                    returnTable = ds.Tables[0];

                    // Columns 1 to 3 correspond to NettoBetrag, USTBetrag and BruttoBetrag in the
                    // created layout; column 0, the rate, is left as read.
                    foreach (System.Data.DataRow dr in returnTable.Rows)
                    {
                        dr[1] = Convert.ToDecimal(dr[1].ToString().Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
                        dr[2] = Convert.ToDecimal(dr[2].ToString().Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
                        dr[3] = Convert.ToDecimal(dr[3].ToString().Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
                    }


                }
                catch
                {
                    returnTable = createdtUmsatzsteuer();
                }
            }
            else
            {
                returnTable = createdtUmsatzsteuer();
            }

            return returnTable;
        }

        /// <summary>
        /// Parses a rate written with either decimal separator; unlike the decimal overload it does
        /// not scale, so "19,5" returns 19.5, not 0.195.
        /// </summary>
        public static decimal getValidUST(string ust)
        {
            string strUst = ust.Replace(",", ".");
            
            return Convert.ToDecimal(strUst, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Normalises a VAT rate to a fraction: any value above 1 is treated as a percentage and
        /// divided by 100, so 19 becomes 0.19, while 0.19 and exactly 1 are returned unchanged.
        /// </summary>
        public static decimal getValidUST(decimal ust)
        {
            // ToString uses the current culture and may produce a comma; replacing it lets the
            // invariant parse read the value back.
            string strUst = ust.ToString().Replace(",", ".");
            ust = Convert.ToDecimal(strUst, System.Globalization.CultureInfo.InvariantCulture);
            if (ust > 1)
                ust = ust / 100;

            return ust;
        }


        /// <summary>
        /// Joins the descriptions of the selected extra-cost entries, each followed by " | ", so
        /// two entries give "A | B | " and no selection gives an empty string.
        /// </summary>
        public static string getExtrasFromCourses(DocumentElementExtraKosten val)
        {
            string strRet = string.Empty;
            if (val.ExtraKostenTabelle != null)
            {
                foreach (DocumentElementExtraKostenExtraKostenTabelle et in val.ExtraKostenTabelle.Where(x => x.Selected == true))
                {
                    strRet += et.Beschreibung + " | ";
                }
            }

            return strRet;
        }

        /// <summary>
        /// Same joining rule for the selected tariff price details; a null document or null detail
        /// list returns an empty string.
        /// </summary>
        public static string getExtrasFromTarife(DocumentElementExtrasTarife val)
        {
            string strRet = string.Empty;
            if (val != null && val.PreisDetails != null)
            {
                foreach (DocumentElementPreisDetails et in val.PreisDetails.Where(x => x.Selected == true))
                {
                    strRet += et.Beschreibung + " | ";
                }
            }

            return strRet;
        }

        /// <summary>
        /// Loads an extra-cost table from XML and coerces the flag columns to booleans and columns
        /// 1 to 4 to decimals. Any failure returns a new empty table from createExtraKostenTabelle.
        /// </summary>
        public static System.Data.DataTable getExtraKostenTabelleFromString(string ExtraKostenTabelle)
        {
            System.Data.DataTable returnTable = new System.Data.DataTable();
            returnTable.Locale = System.Globalization.CultureInfo.InvariantCulture;
            System.Data.DataSet ds = new System.Data.DataSet();

            try
            {
                StringReader SR = new StringReader(ExtraKostenTabelle);

                ds.ReadXml(SR);

                returnTable = ds.Tables[0];

                // XML from older tables may lack the subtract-one flag; it is added with a default
                // of false so the retyping below always has a column to work on.
                if (!returnTable.Columns.Contains("anzahlMinus1"))
                {
                    DataColumn col = new DataColumn
                    {
                        Caption = "anzahlMinus1",
                        ColumnName = "anzahlMinus1",
                        DataType = System.Type.GetType("System.Boolean"),
                        DefaultValue = false
                    };
                    returnTable.Columns.Add(col);
                }

                // ReadXml infers column types from text, so Selected may arrive as a string.
                // Copying into a temporary bool column, dropping the original and re-adding it as
                // bool changes the type while keeping each value: any text containing "true"
                // becomes true, anything else false.
                if (returnTable.Columns.Contains("Selected"))
                {
                    returnTable.Columns.Add("Selected1", typeof(bool));

                    foreach (System.Data.DataRow dr in returnTable.Rows)
                    {
                        if (dr["Selected"].ToString().ToLower().Contains("true"))
                            dr["Selected1"] = true;
                        else
                            dr["Selected1"] = false;
                    }

                    // Removing and re-adding moves Selected to the end of the column list; it must
                    // not land among positions 1 to 4, which the decimal conversion reaches by
                    // index.
                    returnTable.Columns.Remove("Selected");

                    returnTable.Columns.Add("Selected", typeof(bool));

                    foreach (System.Data.DataRow dr in returnTable.Rows)
                    {
                        if (dr["Selected1"].ToString().ToLower().Contains("true"))
                            dr["Selected"] = true;
                        else
                            dr["Selected"] = false;
                    }

                    returnTable.Columns.Remove("Selected1");
                }

                // The column was ensured above, so this retyping always runs, turning the flag
                // into a real bool the same way as Selected.
                if (returnTable.Columns.Contains("anzahlMinus1"))
                {
                    returnTable.Columns.Add("anzahlMinus12", typeof(bool));

                    foreach (System.Data.DataRow dr in returnTable.Rows)
                    {
                        if (dr["anzahlMinus1"].ToString().ToLower().Contains("true"))
                            dr["anzahlMinus12"] = true;
                        else
                            dr["anzahlMinus12"] = false;
                    }

                    returnTable.Columns.Remove("anzahlMinus1");

                    returnTable.Columns.Add("anzahlMinus1", typeof(bool));

                    foreach (System.Data.DataRow dr in returnTable.Rows)
                    {
                        if (dr["anzahlMinus12"].ToString().ToLower().Contains("true"))
                            dr["anzahlMinus1"] = true;
                        else
                            dr["anzahlMinus1"] = false;
                    }

                    returnTable.Columns.Remove("anzahlMinus12");
                }

                foreach (System.Data.DataRow dr in returnTable.Rows)
                {
                    dr[1] = Convert.ToDecimal(dr[1].ToString().Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
                    dr[2] = Convert.ToDecimal(dr[2].ToString().Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
                    dr[3] = Convert.ToDecimal(dr[3].ToString().Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
                    dr[4] = Convert.ToDecimal(dr[4].ToString().Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
                }

            }
            catch
            {
                returnTable = createExtraKostenTabelle();

                // The rewritten string is only assigned to the local parameter; the method's
                // return value is the empty table.
                ExtraKostenTabelle = getStringFromExtraKostenTabelle(returnTable);
            }

            return returnTable;
        }

        /// <summary>
        /// Creates the empty extra-cost table whose column order the calculators depend on: indices
        /// 1 to 4 are KostenJeEinheit, BruttoKosten, Umsatzsteuer and Gesamtkosten. The Contains
        /// checks always pass on a fresh table, so every column is added, ten in all.
        /// </summary>
        public static System.Data.DataTable createExtraKostenTabelle()
        {
            System.Data.DataTable returnTable = new System.Data.DataTable();
            returnTable.Locale = System.Globalization.CultureInfo.InvariantCulture;
            if (!returnTable.Columns.Contains("Beschreibung"))
            {
                returnTable.TableName = "ExtraKostenTabelle";
                returnTable.Columns.Add("Beschreibung", typeof(string));
                returnTable.Columns.Add("KostenJeEinheit", typeof(decimal));
                returnTable.Columns.Add("BruttoKosten", typeof(decimal));
                returnTable.Columns.Add("Umsatzsteuer", typeof(decimal));
                returnTable.Columns.Add("Gesamtkosten", typeof(decimal));
                returnTable.Columns.Add("AnzahlEinheiten", typeof(decimal));

                returnTable.Columns.Add("NettoGesamtPreis", typeof(decimal));

                if (!returnTable.Columns.Contains("Kostenstelle"))
                {
                    returnTable.Columns.Add("ErloesKonto", typeof(string));
                    returnTable.Columns.Add("Kostenstelle", typeof(string));
                }

                if (!returnTable.Columns.Contains("anzahlMinus1"))
                {
                    DataColumn col = new DataColumn
                    {
                        Caption = "anzahlMinus1",
                        ColumnName = "anzahlMinus1",
                        DataType = System.Type.GetType("System.Boolean"),
                        DefaultValue = false
                    };
                    returnTable.Columns.Add(col);
                }

            }

            return returnTable;
        }
        /// <summary>
        /// Builds the same extra-cost layout with a bool Selected column placed after
        /// AnzahlEinheiten, so the positional columns 1 to 4 stay where the calculators expect
        /// them.
        /// </summary>
        public static System.Data.DataTable createExtraKostenTabelle(bool withSelected)
        {
            System.Data.DataTable returnTable = new System.Data.DataTable();
            returnTable.Locale = System.Globalization.CultureInfo.InvariantCulture;
            if (!returnTable.Columns.Contains("Beschreibung"))
            {
                returnTable.TableName = "ExtraKostenTabelle";
                returnTable.Columns.Add("Beschreibung", typeof(string));
                returnTable.Columns.Add("KostenJeEinheit", typeof(decimal));
                returnTable.Columns.Add("BruttoKosten", typeof(decimal));
                returnTable.Columns.Add("Umsatzsteuer", typeof(decimal));
                returnTable.Columns.Add("Gesamtkosten", typeof(decimal));
                returnTable.Columns.Add("AnzahlEinheiten", typeof(decimal));
                returnTable.Columns.Add("Selected", typeof(bool));

                returnTable.Columns.Add("NettoGesamtPreis", typeof(decimal));

                if (!returnTable.Columns.Contains("Kostenstelle"))
                {
                    returnTable.Columns.Add("ErloesKonto", typeof(string));
                    returnTable.Columns.Add("Kostenstelle", typeof(string));
                }

                if (!returnTable.Columns.Contains("anzahlMinus1"))
                {
                    DataColumn col = new DataColumn
                    {
                        Caption = "anzahlMinus1",
                        ColumnName = "anzahlMinus1",
                        DataType = System.Type.GetType("System.Boolean"),
                        DefaultValue = false
                    };
                    returnTable.Columns.Add(col);
                }

            }


            if (!returnTable.Columns.Contains("Selected"))
            {
                returnTable.Columns.Add("Selected", typeof(bool));
            }

            return returnTable;
        }

        /// <summary>
        /// Writes the table as XML text. DataTable.WriteXml needs a table name, which the created
        /// tables have. For a table outside a DataSet the root element is DocumentElement, the name
        /// the string parsers above rename or test for.
        /// </summary>
        public static string getStringFromExtraKostenTabelle(System.Data.DataTable dtSheet)
        {
            string strRet = "";

            using (StringWriter writer = new StringWriter())
            {
                dtSheet.WriteXml(writer);
                strRet = writer.ToString();
            }

            return strRet;
        }


        /// <summary>
        /// Appends a semicolon after each entry, so ["a", "b"] gives "a;b;" and an empty list gives
        /// an empty string.
        /// </summary>
        public static string ConvertListToSemicolonString(List<string> list)
        {
            string strReturn = string.Empty;

            foreach (string str in list)
                strReturn += str + ";";

            return strReturn;
        }
    }

}
