/*
 * Allocates the next free cost centre, debtor or creditor number. Each method reads the current
 * maximum from the database, then probes upward with dbLookUp until no record holds the candidate.
 * The cost-centre method and the single-argument debtor method use XpoDefault.Session. The range
 * methods open their own UnitOfWork from globaleWerte and dispose it on exit. A number is only
 * checked, not reserved, so it stays free for any later call until it is saved.
 */
using System;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.DB;
using K3Daten;

namespace K3Daten
{
    public class CashHelpers
    {
        /// <summary>
        /// Checks if an costcenter number already exist. Return an new Costcenter Number
        /// </summary>
        /// <returns>A new unique Number for an costcenter as integer</returns>
        public static int KostenstellenCheckFortlaufendeNummer()
        {
            int newNumber;
            while (true)
            {
                // MAX gives the highest stored cost centre and adding one gives the first
                // candidate, e.g. max 4711 gives 4712; the inner loop then skips every number the
                // lookup still finds.
                SelectedData sd = DevExpress.Xpo.XpoDefault.Session.ExecuteQuery("SELECT MAX(CostCentre) AS C FROM tblKursTimelineMainEntry;");
                newNumber = Convert.ToInt32(sd.ResultSet[0].Rows[0].Values[0]) + 1;
                while (true)
                {
                    tblKursTimelineMainEntry val = dbLookUp.getCostCenterNummer(newNumber.ToString(), XpoDefault.Session);
                    if (val == null) break;
                    newNumber += 1;
                }
                // The method returns only when the probe ends on a nonzero number; a result of 0
                // sends it back to read the maximum again.
                if (newNumber != 0)
                    break;

                newNumber += 1;

            }
            return newNumber;
        }

         /// <summary>
        /// Checks if an debitorennumber already exist. Return an new debitorennumber Number
        /// </summary>
        /// <returns>A new unique Number for an debitoren as integer</returns>
        public static int DebitorenNummernCheck(int maxNumber)
        {
            // Only numbers up to maxNumber count toward the maximum, so debtor numbers in a higher
            // band do not raise the starting candidate.
            SelectedData sd = DevExpress.Xpo.XpoDefault.Session.ExecuteQuery(string.Format( "SELECT MAX(DebitorennummerInt) AS C FROM tblDebitorenKreditorenManagement WHERE DebitorennummerInt <= {0};",maxNumber));

            // E.g. stored 10001 and 10002 with maxNumber 19999 give candidate 10003, which is
            // returned if the lookup finds no record for it.
            int newNumber = Convert.ToInt32(sd.ResultSet[0].Rows[0].Values[0]) + 1;
            while (true)
            {
                tblDebitorenKreditorenManagement val = dbLookUp.getDebitorenNummer(newNumber.ToString(), DevExpress.Xpo.XpoDefault.Session);
                if (val == null) break;
                newNumber += 1;
            }
            return newNumber;
        }


        public static int KreditorenNummernCheck(int maxNumber, int untergrenze)
        {
            int newNumber = 0;

            using (UnitOfWork unitofwork = globaleWerte.Instance().dbConnect.GetNewUnitOfWork())
            {
                // The maximum is taken only within untergrenze to maxNumber inclusive, so each
                // creditor band keeps its own sequence.
                SelectedData sd = unitofwork.ExecuteQuery(string.Format("SELECT MAX(KreditorennummerInt) AS C FROM tblDebitorenKreditorenManagement WHERE KreditorennummerInt <= {0} AND KreditorennummerInt >= {1};",maxNumber, untergrenze));
                if (sd != null)
                    newNumber = Convert.ToInt32(sd.ResultSet[0].Rows[0].Values[0]) + 1;
                else
                    newNumber = 0;

                // A candidate of 1 or 0 falls back to the band's lower bound, e.g. untergrenze
                // 70000 starts probing at 70000.
                if (newNumber == 1 | newNumber == 0)
                {
                    newNumber = untergrenze;
                }


                while (true)
                {
                    // The lookups run on the same unit of work as the MAX query.
                    tblDebitorenKreditorenManagement val = dbLookUp.getKreditorenNummer(newNumber.ToString(), unitofwork);
                    if (val == null) break;
                    newNumber += 1;
                }
            }
            return newNumber;
        }
        /// <summary>
        /// Checks if an debitorennumber already exist. Return an new debitorennumber Number
        /// </summary>
        /// <returns>A new unique Number for an debitoren as integer</returns>
        public static int DebitorenNummernCheck(int maxNumber, int untergrenze)
        {
            int newNumber = 0;
            using (UnitOfWork unitofwork = globaleWerte.Instance().dbConnect.GetNewUnitOfWork())
            {
                // Same scheme as KreditorenNummernCheck, applied to the debtor number column.
                SelectedData sd = unitofwork.ExecuteQuery(string.Format("SELECT MAX(DebitorennummerInt) AS C FROM tblDebitorenKreditorenManagement WHERE DebitorennummerInt <= {0} AND DebitorennummerInt >= {1};", maxNumber,untergrenze));

                if (sd != null)
                    newNumber = Convert.ToInt32(sd.ResultSet[0].Rows[0].Values[0]) + 1;
                else
                    newNumber = 0;

                if(newNumber == 1 | newNumber == 0)
                {
                    newNumber = untergrenze;
                }

                while (true)
                {
                    tblDebitorenKreditorenManagement val = dbLookUp.getDebitorenNummer(newNumber.ToString(),unitofwork);
                    if (val == null) break;
                    newNumber += 1;
                }
            }
            return newNumber;
        }


    }
}
