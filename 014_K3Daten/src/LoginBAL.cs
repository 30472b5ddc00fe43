/*
 * Looks up login candidates and related data through XPO queries against a caller-supplied
 * Session. Participant logins match tblTeilnehmer by user name, by first and last name, or by an
 * e-mail value stored in tblContactDetails; admin and course-lead logins match tbl_login by login
 * name. Every login method walks its candidates in query order and returns the first one whose
 * password matches. A stored password is decrypted before the comparison when
 * Crypto.IsEncryptedStringAES accepts it, using the key taken from tblTeilnehmer.cryptPWDS by the
 * record's CryptPasswordLength. The remaining methods read participant, group and address values
 * or delete an address row within the same Session.
 */
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using K3Daten;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

/// <summary>
/// Summary description for LoginBAL
/// </summary>
namespace K3Daten
{
    public static class LoginBAL
    {
        #region Load User By Login and Pasword Check TN
        /// <summary>
        /// Returns the first tblTeilnehmer whose UserName equals the input exactly and whose
        /// password matches, or null. CanNotLogin is checked inside the loop rather than in the
        /// query, so a blocked record does not hide an unblocked record with the same user name.
        /// </summary>
        public static tblTeilnehmer loadUserByLoginAndPasswordTLN(string textBoxInput, string pwdInput, Session ses)
        {
            var xpQuery = new XPQuery<tblTeilnehmer>(ses);

            var userNameRes = from x in xpQuery
                              where x.UserName == textBoxInput
                              select x;

            tblTeilnehmer loggedInTN = null;
            foreach (var item in userNameRes)
            {
                // Decrypts only when the stored value is non-empty and recognised as
                // AES-encrypted. cryptPWDS is indexed by CryptPasswordLength, so that value must
                // select an existing key or the lookup throws.
                if (!String.IsNullOrEmpty(item.Pwd) && Crypto.IsEncryptedStringAES(item.Pwd, tblTeilnehmer.cryptPWDS[item.CryptPasswordLength]))
                {
                    string pwToDecryptCache = Crypto.DecryptStringAES(item.Pwd, tblTeilnehmer.cryptPWDS[item.CryptPasswordLength]);
                    if (pwToDecryptCache == pwdInput && item.CanNotLogin == false)
                    {
                        loggedInTN = item;
                        break;
                    }

                }
                else
                {
                    // A stored value that is empty or not recognised as encrypted is compared with
                    // the input as it is.
                    if (item.Pwd == pwdInput && item.CanNotLogin == false)
                    {
                        loggedInTN = item;
                        break;
                    }
                }
            }
            return (loggedInTN != null && userNameRes.Count() > 0) ? loggedInTN : null;
        }

        /// <summary>
        /// Returns the first non-blocked participant that is found by name and whose password
        /// matches. Returns null when no name matches or when no password matches.
        /// </summary>
        public static tblTeilnehmer loadUserByVornameNachnameTLN(string textBoxInput, string pwdInput, Session ses)
        {

            var xpQuery = new XPQuery<tblTeilnehmer>(ses);
            // split the inputted text on spaces
            IEnumerable<tblTeilnehmer> userNameRes = new List<tblTeilnehmer>();
            var splittedInput = new List<string>();
            // With a space in the input, the words must contain both name columns exactly, in any
            // order. For example, "Meier Anna" gives the words Meier and Anna and finds Vorname
            // Anna with Nachname Meier, and an extra middle word does not prevent the match.
            if (textBoxInput.Contains(" "))
            {
                splittedInput.AddRange(convertToList(textBoxInput));
                userNameRes = from x in xpQuery
                              where splittedInput.Contains(x.Vorname) && splittedInput.Contains(x.Nachname) && x.CanNotLogin == false
                              select x;
                if (userNameRes.Count() == 0)
                    return null;
            }
            else
            {
                // Without a space, the lowered input is searched as a substring of both name
                // concatenations. So "annameier", "meieranna" or just "meier" all find Vorname
                // Anna with Nachname Meier, and a short input can match several people.
                userNameRes = from x in xpQuery
                              where (x.Vorname + x.Nachname).ToLower().Contains(textBoxInput.ToLower()) && x.CanNotLogin == false ||
                                (x.Nachname + x.Vorname).ToLower().Contains(textBoxInput.ToLower()) && x.CanNotLogin == false
                              select x;
                if (userNameRes.Count() == 0)
                    return null;
            }
            tblTeilnehmer loggedInTN = null;
            foreach (var item in userNameRes)
            {
                if (!String.IsNullOrEmpty(item.Pwd) && Crypto.IsEncryptedStringAES(item.Pwd, tblTeilnehmer.cryptPWDS[item.CryptPasswordLength]))
                {
                    string pwToDecryptCache = Crypto.DecryptStringAES(item.Pwd, tblTeilnehmer.cryptPWDS[item.CryptPasswordLength]);
                    if (pwToDecryptCache == pwdInput && item.CanNotLogin == false)
                    {
                        loggedInTN = item;
                        break;
                    }

                }
                else
                {
                    if (item.Pwd == pwdInput && item.CanNotLogin == false)
                    {
                        loggedInTN = item;
                        break;
                    }
                }
            }
            return loggedInTN;
        }

        /// <summary>
        /// Splits on single spaces and trims each piece, so repeated spaces leave empty entries:
        /// "Anna  Meier" gives Anna, an empty string and Meier. A null input throws inside the try
        /// and comes back as a list holding one empty string.
        /// </summary>
        public static List<string> convertToList(string stringToSplit)
        {
            char[] theChars = { ' ' };
            var theList = new List<string>();
            try
            {
                var theSplitted = stringToSplit.Split(theChars);
                foreach (var item in theSplitted)
                {
                    var cleanUpExtraWhiteSpace = item.Trim();
                    theList.Add(cleanUpExtraWhiteSpace);
                }
                return theList;
            }
            catch
            {
                theList.Add(string.Empty);
                return theList;
            }
        }

        /// <summary>
        /// E-mail login: finds contact rows whose itemContent equals the trimmed input and whose
        /// linked participant may log in, provided the input passes IsValidEmail. It then returns
        /// the first row whose participant's password matches. The result is the contact row
        /// itself, and callers reach the participant through RefTotblTeilnehmerCD.
        /// </summary>
        public static tblContactDetails loadUserFromdtContacts(string textBoxInput, string pwdInput, Session ses)
        {

            var xpQuery = new XPQuery<tblContactDetails>(ses);
            var theContent = textBoxInput.Trim();
            var objectsList = (from x in xpQuery
                               where x.RefTotblTeilnehmerCD != null && !String.IsNullOrEmpty(x.itemContent) && x.itemContent == theContent
                               && x.RefTotblTeilnehmerCD.CanNotLogin == false && theContent.IsValidEmail()
                               select x).ToList();

            if (objectsList.Count() == 0)
                return null;

            tblContactDetails loggedInTN = null;

            foreach (var item in objectsList)
            {

                if (!String.IsNullOrEmpty(item.RefTotblTeilnehmerCD.Pwd) && Crypto.IsEncryptedStringAES(item.RefTotblTeilnehmerCD.Pwd, tblTeilnehmer.cryptPWDS[item.RefTotblTeilnehmerCD.CryptPasswordLength]))
                {
                    string pwToDecryptCache = Crypto.DecryptStringAES(item.RefTotblTeilnehmerCD.Pwd, tblTeilnehmer.cryptPWDS[item.RefTotblTeilnehmerCD.CryptPasswordLength]);
                    if (pwToDecryptCache == pwdInput && item.RefTotblTeilnehmerCD.CanNotLogin == false)
                    {
                        loggedInTN = item;
                        break;
                    }

                }
                else
                {
                    if (item.RefTotblTeilnehmerCD.Pwd == pwdInput && item.RefTotblTeilnehmerCD.CanNotLogin == false)
                    {
                        loggedInTN = item;
                        break;
                    }
                }
            }
            return loggedInTN;

        }
        #endregion

        #region Load User By Login and Pasword Check Admin

        /// <summary>
        /// Admin login by exact Loginname. No CanNotLogin check applies here, and the decryption
        /// key for tbl_login passwords is also taken from tblTeilnehmer.cryptPWDS.
        /// </summary>
        public static tbl_login loadUserByLoginAndPasswordLGNAdmin(string textBoxInput, string pwdInput, Session ses)
        {
            var xpQuery = new XPQuery<tbl_login>(ses);
            var userNameRes = from x in xpQuery
                              where x.Loginname == textBoxInput
                              select x;
            if (userNameRes.Count() == 0)
                return null;
            tbl_login loggedInAdmin = null;
            foreach (var item in userNameRes)
            {
                if (!String.IsNullOrEmpty(item.Passwort) && Crypto.IsEncryptedStringAES(item.Passwort, tblTeilnehmer.cryptPWDS[item.CryptPasswordLength]))
                {
                    string pwToDecryptCache = Crypto.DecryptStringAES(item.Passwort, tblTeilnehmer.cryptPWDS[item.CryptPasswordLength]);
                    if (pwToDecryptCache == pwdInput)
                    {
                        loggedInAdmin = item;
                        break;
                    }

                }
                else
                {
                    if (item.Passwort == pwdInput)
                    {
                        loggedInAdmin = item;
                        break;
                    }
                }
            }
            return loggedInAdmin;
        }

        /// <summary>
        /// Works like the admin lookup, but only rows with isKursleiter set are candidates, so a
        /// login without that flag gets null here.
        /// </summary>
        public static tbl_login loadUserByLoginAndPasswordLGNCourseLead(string textBoxInput, string pwdInput, Session ses)
        {
            var xpQuery = new XPQuery<tbl_login>(ses);
            var userNameRes = from x in xpQuery
                              where x.Loginname == textBoxInput && x.isKursleiter == true
                              select x;
            if (userNameRes.Count() == 0)
                return null;

            tbl_login loggedInAdmin = null;
            foreach (var item in userNameRes)
            {
                if (!String.IsNullOrEmpty(item.Passwort) && Crypto.IsEncryptedStringAES(item.Passwort, tblTeilnehmer.cryptPWDS[item.CryptPasswordLength]))
                {
                    string pwToDecryptCache = Crypto.DecryptStringAES(item.Passwort, tblTeilnehmer.cryptPWDS[item.CryptPasswordLength]);
                    if (pwToDecryptCache == pwdInput)
                    {
                        loggedInAdmin = item;
                        break;
                    }

                }
                else
                {
                    if (item.Passwort == pwdInput)
                    {
                        loggedInAdmin = item;
                        break;
                    }
                }
            }
            return loggedInAdmin;
        }
        #endregion
        //Email-Address Validation
        private static bool IsValidEmail(this string inComing)
        {
            bool status = false;
            // \A and \Z anchor the pattern to the whole string. The character classes list only
            // lowercase letters and no ignore-case option is passed, so an address containing
            // capital letters does not match.
            status= Regex.IsMatch(inComing, @"\A(?:[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?)\Z");
            return status;
        }

        /// <summary>
        /// Returns the participant with this TNID, or null when none exists. If several records
        /// share the TNID, the first one the query yields is returned.
        /// </summary>
        public static tblTeilnehmer GetUserInfoFromTnid(int tnid, Session ses)
        {

            var xpQuery = new XPQuery<tblTeilnehmer>(ses);

            var userNameRes = from x in xpQuery
                              where x.TNID == tnid
                              select x;
            
            if (userNameRes.Count() == 0)
                return null;


            return userNameRes.FirstOrDefault();

        }

        /// <summary>
        /// First gathers every ReferenceRepGuid in the group. For each of those values it then
        /// collects the user names of participants with the same ReferenceRepGuid, skipping null
        /// names and _userName. Returns null rather than an empty list when nothing is found;
        /// otherwise it returns the names without duplicates.
        /// </summary>
        public static List<string> GetRelatedUserList(string groupIndex, Session ses, string _userName)
        {

            var xpQuery = new XPQuery<tblTeilnehmer>(ses);

            var userNameRes = (from x in xpQuery
                               where x.GroupIndexRepGuid == groupIndex
                               select x.ReferenceRepGuid).ToList();

            var finalResult = new List<string>();

            foreach (var items in userNameRes)
            {
                var methoOutput = (from x in xpQuery
                                   where x.ReferenceRepGuid == items && x.UserName != null && x.UserName != _userName
                                   select x.UserName).ToList();
                finalResult.AddRange(methoOutput);

            }
            if (finalResult.Count() == 0)
                return null;
            else
                return finalResult.Distinct().ToList();

        }

        /// <summary>
        /// Unlike GetRelatedUserList, an empty result comes back as an empty list, not null. Null,
        /// empty and whitespace-only RelationToParent values are filtered out in the query.
        /// </summary>
        public static List<string> GetRelationShipToUserReferenced(string groupIndex, Session ses, string _userName)
        {

            var xpQuery = new XPQuery<tblTeilnehmer>(ses);

            var userNameRes = (from x in xpQuery
                               where x.GroupIndexRepGuid == groupIndex && x.RelationToParent != null && x.RelationToParent.Trim().Length > 0
                               select x.RelationToParent).ToList();

            return userNameRes.Distinct().ToList();

        }

        /// <summary>
        /// Returns the distinct Ort values over all tblAdresse rows, with no ordering applied.
        /// </summary>
        public static List<string> GetOrtFromtblAdresse(Session ses)
        {

            var xpQuery = new XPQuery<tblAdresse>(ses);

            var userNameRes = (from x in xpQuery select x.Ort).Distinct().ToList();

            return userNameRes.Distinct().ToList();

        }

        /// <summary>
        /// Works the same way as GetOrtFromtblAdresse, but for the Adressart column.
        /// </summary>
        public static List<string> GettheAdresTypeFromtblAdresse(Session ses)
        {

            var xpQuery = new XPQuery<tblAdresse>(ses);

            var userNameRes = (from x in xpQuery select x.Adressart).Distinct().ToList();

            return userNameRes.Distinct().ToList();

        }


        /// <summary>
        /// Deletes the tblAdresse row whose AutoIDAdr equals delAutoId and does nothing when no row
        /// has that id. The id is bound through the ? placeholder instead of being written into the
        /// criteria text.
        /// </summary>
        public static void DeleteMessageFromBookMark(int delAutoId, Session ses)
        {

               var filterCriterion= CriteriaOperator.Parse("AutoIDAdr = ?", delAutoId);
                var theObj = ses.FindObject<tblAdresse>(filterCriterion);
                if (theObj != null)
                {
                    theObj.Delete();
                }
               
        }

        /// <summary>
        /// Uses the same lookup as DeleteMessageFromBookMark but does not delete. Returns null when
        /// no row has that AutoIDAdr.
        /// </summary>
        public static tblAdresse getAddressOfUserFromAutoId(int delAutoId, Session ses)
        {

            var filterCriterion = CriteriaOperator.Parse("AutoIDAdr = ?", delAutoId);
            return ses.FindObject<tblAdresse>(filterCriterion); 
        }
    }

}
