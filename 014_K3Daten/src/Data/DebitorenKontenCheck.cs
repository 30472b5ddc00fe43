/*
 * Gives a participant without debtor or creditor entries a new debtor account numbered from the
 * configured mapping. The first mapping whose characteristic text occurs in the participant's
 * characteristics list supplies a lower bound. The largest stored Debitorennummer1 that shares the
 * bound's first two characters, plus one, becomes the number. A new record with that number is
 * then linked to the participant and saved.
 */
using DevExpress.Xpo;
using System;
using System.Linq;
using System.Runtime.Remoting.Messaging;

namespace K3Daten.Data
{
    public class DebitorenKontenCheck
    {
        /// <summary>
        /// es werden die Debitorenkonten automatisiert erstellt, entsprechend der hinterlegten Mapping-Tabelle (Einstellungen) 
        /// </summary>
        /// <param name="teilnehmer"></param>
        public static void checkDebitorenKontoAndCreateBasedOnRules(tblTeilnehmer teilnehmer) {
            if (MITETOR.classes.publicProperties.Instance().PropertiesClass.NutzeDebitorenKontenErzeugungMitMapper == false) return;
            // Any existing entry, debtor or creditor, ends the method; only participants with an
            // empty collection get a number.
            if (teilnehmer.DebitorenKreditoren.Count == 0)
            {

                int newNumber = 0;
                var charakteristikaList = Helpers.convertToList(teilnehmer.MultiplikatorBeschreibung);
                if(charakteristikaList.Count==0) return;
                // When several mappings match, the configured order decides, because
                // FirstOrDefault takes the earliest one.
                var foundcharakteristic = MITETOR.classes.publicProperties.Instance().PropertiesClass.DebitorenKontenErzeugungMitMapper.Where(c => charakteristikaList.Contains(c.MappingTextZusätzlicheCharakteristika)).FirstOrDefault();
                if (foundcharakteristic != null)
                {
                    XPQuery<tblDebitorenKreditorenManagement> checkQuery = new XPQuery<tblDebitorenKreditorenManagement>(DevExpress.Xpo.XpoDefault.Session);
                    // The lower bound's text needs at least two characters, or Substring throws.
                    // The prefix filter matches every stored number that starts with those two
                    // characters, whatever its length.
                    var firstNumber = foundcharakteristic.UntergrenzeKontenrahmen.ToString().Substring(0, 2);
                    // The maximum is taken by length first and then by text, so it follows the numeric value.
                    var max = checkQuery.Where(c1 => c1.Debitorennummer1.ToString().StartsWith(firstNumber)).Select(x => x.Debitorennummer1).AsEnumerable().OrderBy(s => s.Length).ThenBy(s => s, StringComparer.Ordinal).LastOrDefault();
                    if (string.IsNullOrEmpty(max))
                    {
                        // An empty range starts one above the lower bound, for example 12000000 becomes
                        // 12000001.
                        var tempStart = Convert.ToInt32(foundcharakteristic.UntergrenzeKontenrahmen);
                        newNumber = tempStart + 1;
                    }
                    else {
                        // Example: stored "129", "12000009" and "12000010" under prefix "12" sort
                        // by length and then by text, so max is "12000010" and the new number is
                        // 12000011. Convert.ToInt32 needs max to be digits within the Int32 range.
                        newNumber = Convert.ToInt32(max);
                        newNumber++;
                    }

                    tblDebitorenKreditorenManagement tblK = new tblDebitorenKreditorenManagement();
                    tblK.Debitorennummer1 = newNumber.ToString();
                    tblK.Debitorennummer2 = newNumber.ToString();
                    tblK.Debitor = true;
                    tblK.DebitorennummerInt = newNumber;
                    tblK.KindoFRelation = tblDebitorenKreditorenManagement.typeOfAccountingRelation.Debitor;
                    tblK.RefTotblTeilnehmerDeKr = teilnehmer;
                    tblK.Save();
                }
            }


        }
    }
}
