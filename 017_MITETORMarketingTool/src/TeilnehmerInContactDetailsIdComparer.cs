/*
 * Orders contact details by their linked participant's TNID.
 */
using MITETOR.Common;
using K3Daten;

namespace MITETOR.MarketingTool
{
    public class TeilnehmerInContactDetailsIdComparer : GenericComparer<tblContactDetails>
    {
        /// <summary>
        /// Both lambdas treat a missing contact or participant as id 0.
        /// </summary>
        private TeilnehmerInContactDetailsIdComparer() : 
            base((tblContactDetails x, tblContactDetails y) => (x?.RefTotblTeilnehmerCD?.TNID ?? 0) - (y?.RefTotblTeilnehmerCD?.TNID ?? 0), 
                  (tblContactDetails tn) => tn?.RefTotblTeilnehmerCD?.TNID ?? 0) { }
        public static TeilnehmerInContactDetailsIdComparer Instance { get; } = new TeilnehmerInContactDetailsIdComparer();
    }
}
