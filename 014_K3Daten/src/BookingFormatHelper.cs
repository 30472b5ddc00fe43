/*
 * Turns one booking row of type tblKursDetailsProc into display values: record ids, short numbers,
 * plain-text descriptions, icon paths and an item link. Every per-row method branches the same
 * way. A product resource is resolved against tblProducts, a tariff product against
 * tblMitgliedschaft by its repGuid, and anything else is treated as a course and resolved through
 * its course pool. Because the product test comes first, a row flagged as both product and tariff
 * is handled as a product. BookingFormExt adds string extensions that rewrite link-reserved
 * characters into URL-friendly text and map a placeholder token back to a slash.
 */
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using System;
using System.Collections.Generic;
using System.Linq;

namespace K3Daten
{
    public class BookingFormatHelper
    {
        public static string RootPath = string.Empty;

        /// <summary>
        /// Returns the key of the record the row points to: the product guid, the membership
        /// repGuid or the course id. No lookup is made, so the result is only as valid as the row's
        /// fields.
        /// </summary>
        public static string GetItemGuid(tblKursDetailsProc elm)
        {
            if (elm.IsProductResource)
            {
                return elm.GuidIDFromProducts;
            }
            else if (elm.IsTarifProduct)
            {
                return elm.RepGuidFromMitgliedschaften;
            }
            else return elm.GuidKursID;
        }

        /// <summary>
        /// True only when neither the product flag nor the tariff flag is set, which matches the
        /// fallback course branch used by the other methods.
        /// </summary>
        public static bool isKursItem(tblKursDetailsProc elm)
        {
            if (elm.IsProductResource)
            {
               return false;
            }
            else if (elm.IsTarifProduct)
            {
                return false;
            }
            else return true;

        }

        /// <summary>
        /// Switch read by GetItemSeminarNr; being static, setting it affects every caller in the
        /// process.
        /// </summary>
        public static bool UseDefaultKursNumber { get; set; }



        /// <summary>
        /// Resolves the short code through the row's own session. With UseDefaultKursNumber on, a
        /// non-null code is returned whole. Otherwise, or when that code is null, control falls to
        /// the second block, which cuts codes longer than five characters. So "ABCDEFG" gives
        /// "ABCDEFG" with the switch on and "ABCDE" with it off. A null code yields null.
        /// </summary>
        public static string GetItemSeminarNr(tblKursDetailsProc elm)
        {
            if(UseDefaultKursNumber)
            {
                if (elm.IsProductResource)
                {
                    // new Guid throws ArgumentNullException when GuidIDFromProducts is null and
                    // FormatException when it is not a guid string.
                    tblProducts st = elm.Session.GetObjectByKey<tblProducts>(new Guid(elm.GuidIDFromProducts));
                    if (st.InternalShortCode != null) return st.InternalShortCode; 
                }
                else if (elm.IsTarifProduct)
                {
                    // Memberships are matched on the repGuid column instead of being fetched by
                    // primary key.
                    tblMitgliedschaft mm = elm.Session.FindObject<tblMitgliedschaft>(new BinaryOperator("repGuid", elm.RepGuidFromMitgliedschaften));
                    if (mm.InternalShortCode != null) return mm.InternalShortCode;
                }
                else
                {
                    tblKursPool kpl = dbLookUp.getKursPoolByRepID(elm.GuidKursPool, elm.Session);
                    if (kpl.KursShort != null) return kpl.KursShort;

                }
            }

            if (elm.IsProductResource)
            {
                tblProducts st = elm.Session.GetObjectByKey<tblProducts>(new Guid(elm.GuidIDFromProducts)); 
                if(st.InternalShortCode != null && st.InternalShortCode.Length > 5) return st.InternalShortCode.Substring(0, 5); else return st.InternalShortCode;
            }
            else if (elm.IsTarifProduct)
            {
                tblMitgliedschaft mm = elm.Session.FindObject<tblMitgliedschaft>(new BinaryOperator("repGuid", elm.RepGuidFromMitgliedschaften));
                if (mm.InternalShortCode != null && mm.InternalShortCode.Length > 5) return mm.InternalShortCode.Substring(0, 5); else return mm.InternalShortCode;
            }
            else
            {
                tblKursPool kpl = dbLookUp.getKursPoolByRepID(elm.GuidKursPool, elm.Session);
                if (kpl.KursShort != null && kpl.KursShort.Length > 5) return kpl.KursShort.Substring(0, 5); else return kpl.KursShort;

            }

        }
        /// <summary>
        /// Same lookups as GetItemSeminarNr, but returns the stored code untouched: no length cut
        /// and no dependence on UseDefaultKursNumber.
        /// </summary>
        public static string GetItemKursNr(tblKursDetailsProc elm)
        {

            if (elm.IsProductResource)
            {
                tblProducts st = elm.Session.GetObjectByKey<tblProducts>(new Guid(elm.GuidIDFromProducts));
                return st.InternalShortCode;
            }
            else if (elm.IsTarifProduct)
            {
                tblMitgliedschaft mm = elm.Session.FindObject<tblMitgliedschaft>(new BinaryOperator("repGuid", elm.RepGuidFromMitgliedschaften));
                return mm.InternalShortCode;
            }
            else
            {
                tblKursPool kpl = dbLookUp.getKursPoolByRepID(elm.GuidKursPool, elm.Session);
                return kpl.KursShort;


            }

        }

        /// <summary>
        /// Loads the description field of the resolved record through the passed session, not the
        /// row's own, and hands it to HTMLHelper.ConvertRtfToPlainTxt. Products use
        /// ProductDescription; memberships and course pools use Bemerkung.
        /// </summary>
        public static string GetDescText(tblKursDetailsProc elm, Session session)
        {
            if (elm.IsProductResource)
            {
                tblProducts p1 = session.GetObjectByKey<tblProducts>(new Guid(elm.GuidIDFromProducts));
                return HTMLHelper.ConvertRtfToPlainTxt(p1.ProductDescription);
            }
            else if (elm.IsTarifProduct)
            {
                tblMitgliedschaft mm = session.FindObject<tblMitgliedschaft>(new BinaryOperator("repGuid", elm.RepGuidFromMitgliedschaften));

                return HTMLHelper.ConvertRtfToPlainTxt(mm.Bemerkung);

            }
            else
            {
                tblKursPool kpl = dbLookUp.getKursPoolByRepID(elm.GuidKursPool, session);
                return HTMLHelper.ConvertRtfToPlainTxt(kpl.Bemerkung);


            }

        }



        /// <summary>
        /// Builds a relative icon path from the key that matches the row's kind, with no database
        /// access. For example, a product with guid G gives
        /// /App_Themes/media/Download/ProductIcon_G.jpg.
        /// </summary>
        public static string GetImageUrl(tblKursDetailsProc elm, Session session)
        {
            if (elm.IsProductResource)
            {
                return "/App_Themes/media/Download/ProductIcon_" + elm.GuidIDFromProducts.ToString() + ".jpg";
            }
            else if (elm.IsTarifProduct)
            {
                return "/App_Themes/media/Download/MitgliedschaftIcon_" + elm.RepGuidFromMitgliedschaften.ToString() + ".jpg";
              
            }
            else
                return "/App_Themes/media/Download/KurspoolIcon_" + elm.GuidKursPool.ToString() + ".jpg";

        }

        /// <summary>
        /// Same path rules as the overload above, but takes the flags and keys as separate
        /// arguments, so no tblKursDetailsProc instance is needed. A null key for the chosen branch
        /// throws on ToString.
        /// </summary>
        public static string GetImageUrl(bool IsProductResource, string GuidIDFromProducts, bool IsTarifProduct, string RepGuidFromMitgliedschaften, string GuidKursPool)
        {
            if (IsProductResource)
            {
                return "/App_Themes/media/Download/ProductIcon_" + GuidIDFromProducts.ToString() + ".jpg";
            }
            else if (IsTarifProduct)
            {
                return "/App_Themes/media/Download/MitgliedschaftIcon_" + RepGuidFromMitgliedschaften.ToString() + ".jpg";

            }
            else
                return "/App_Themes/media/Download/KurspoolIcon_" + GuidKursPool.ToString() + ".jpg";

        }


        /// <summary>
        /// Like the second block of GetItemSeminarNr, but uses the passed session and returns an
        /// empty string instead of null when the code is null or empty. "ABCDEFG" becomes "ABCDE",
        /// and "ABC" stays "ABC".
        /// </summary>
        public static string GetSeminarNr(tblKursDetailsProc elm, Session session)
        {
            string ret = string.Empty;
            if (elm.IsProductResource)
            {
                tblProducts st = session.GetObjectByKey<tblProducts>(new Guid(elm.GuidIDFromProducts));
                if(!string.IsNullOrEmpty(st.InternalShortCode))
                    {
                        if (st.InternalShortCode.Length > 5)
                            ret = st.InternalShortCode.Substring(0, 5);
                        else
                            ret = st.InternalShortCode;
                    }
                return ret;
            }
            else if (elm.IsTarifProduct)
            {
                tblMitgliedschaft mm = session.FindObject<tblMitgliedschaft>(new BinaryOperator("repGuid", elm.RepGuidFromMitgliedschaften));
                if (!string.IsNullOrEmpty(mm.InternalShortCode))
                {
                    if (mm.InternalShortCode.Length > 5)
                        ret = mm.InternalShortCode.Substring(0, 5); 
                    else
                        ret = mm.InternalShortCode;
                }
                return ret;

            }
            else
            {
                tblKursPool kpl = dbLookUp.getKursPoolByRepID(elm.GuidKursPool, session);
                if(!string.IsNullOrEmpty(kpl.KursShort))
                    {
                        if (kpl.KursShort.Length > 5)
                            ret = kpl.KursShort.Substring(0, 5);
                        else
                            ret = kpl.KursShort;
                    }
                return ret;
            }
        }
        /// <summary>
        /// Only ShortURLName is used, so a row with ShortURLName "yoga" gives "/ItemInfo/yoga/".
        /// </summary>
        public static string GetNavigationUrl(tblKursDetailsProc elm, Session session)
        {

            return "/ItemInfo/" + elm.ShortURLName + "/";

        }



    }


    public static class BookingFormExt
    {

        /// <summary>
        /// The order of this list is the order of replacement in RemoveLnkReservedChars. An entry
        /// other than these four is ignored there, because each value needs its own branch.
        /// </summary>
        public static List<string> strSpclChars = new List<string> { "/", ":", " ", "&" };
        /// <summary>
        /// Replaces each slash and colon with an underscore, each space with a hyphen and each
        /// ampersand with "und". For example, "a/b: c&amp;d" becomes "a_b_-cundd". A null input
        /// throws at the first Contains call.
        /// </summary>
        public static string RemoveLnkReservedChars(this string inComing)
        {
            string retStr = inComing;
            foreach (string chr in strSpclChars)
            {
                if (chr == "/" && retStr.Contains("/"))
                {
                    // Regex.Replace takes the character as a pattern; none of the four listed
                    // characters is a regex metacharacter, so each one matches itself literally.
                    retStr = System.Text.RegularExpressions.Regex.Replace(retStr, chr, "_");
                }
                else if (chr == ":" && retStr.Contains(":"))
                {
                    retStr = System.Text.RegularExpressions.Regex.Replace(retStr, chr, "_");
                }
                else if (chr == " " && retStr.Contains(" "))
                {
                    retStr = System.Text.RegularExpressions.Regex.Replace(retStr, chr, "-");
                }
                else if (chr == "&" && retStr.Contains("&"))
                {
                    retStr = System.Text.RegularExpressions.Regex.Replace(retStr, chr, "und");
                }
            }
            return retStr;
        }

        /// <summary>
        /// Maps every occurrence of the token _FSH_ in the input back to a slash, so "a_FSH_b"
        /// gives "a/b". The replacement runs only on the "/" iteration, and plain underscores are
        /// left as they are.
        /// </summary>
        public static string ReplaceLnkReservedChars(this string inComing)
        {
            string retStr = inComing;
            foreach (string chr in strSpclChars)
            {
                if (chr == "/")
                {
                    retStr = System.Text.RegularExpressions.Regex.Replace(inComing, "_FSH_", "/");
                }

            }
            return retStr;
        }

    }
}
