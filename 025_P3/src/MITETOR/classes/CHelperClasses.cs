using System;
using System.Linq;
using DevExpress.Xpo;
using K3Daten;
using KursOrganizer;

namespace MITETOR.classes
{
    /// <summary>
    /// Helpers of the program settings.
    /// </summary>
    public static class CHelperClasses
    {
        /// <summary>
        /// Hands the program settings to the text editor. No setting of CProperties has a counterpart in the
        /// text editor's state (globaleWerteTextEditor) of this delivery, so nothing is handed on.
        /// </summary>
        public static void setPropsTextEdit(CProperties props)
        {
        }

        /// <summary>
        /// A run date for a payment: not before today (the booking's rule, frmBookingSpecificationsNewPriceModel).
        /// </summary>
        public static DateTime validateAusfuehrungstermin(DateTime termin)
        {
            return frmBookingSpecificationsNewPriceModel.validateAusfuehrungstermin(termin);
        }

        /// <summary>
        /// A new customer number for a person, with the text of the settings in front: by the setting
        /// (CProperties.Kundennummersetzen) the person's number (TNID), or the next free number after
        /// the highest numeric customer number (ZusatzID) given so far.
        /// </summary>
        public static string Kundennummer(tblTeilnehmer teilnehmer, int erzeugung, string text)
        {
            string prefix = text ?? string.Empty;
            if (erzeugung != (int)CProperties.Kundennummersetzen.ZusatzID)
                return prefix + teilnehmer.TNID;

            long highest = 0;
            foreach (string zusatzID in new XPQuery<tblTeilnehmer>(teilnehmer.Session).Select(t => t.ZusatzID).ToList())
            {
                string digits = string.IsNullOrEmpty(zusatzID) ? string.Empty : zusatzID.StartsWith(prefix) ? zusatzID.Substring(prefix.Length) : zusatzID;
                if (long.TryParse(digits, out long number) && number > highest) highest = number;
            }
            return prefix + (highest + 1);
        }
    }
}
