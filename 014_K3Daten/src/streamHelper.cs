/*
 * Static helpers that work on XPO participant, relation and document objects. The largest part
 * works out which participants a user may see in each segment. PopulateUserHierarchy walks the
 * relation table downward from the user, picks the segment heads, asks GetParticipantsList1 for
 * each segment's members and stores their TNIDs as JSON on the user. GetParticipantsList1 in turn
 * reads the lazily loaded dataAccountServices cache. Stored documents are kept as gzip data around
 * a BinaryFormatter-serialized MemoryStream, which RecognizeText unpacks with Decompress and
 * MemoryStreamBinder before it writes a work file and runs OCR or PDF text extraction. Other
 * members generate passwords and e-mail addresses checked by isValidPwd, serialize XML, total
 * booking prices and write status and replication records, with static state (head-segment lists,
 * the account-service cache, OverwritePath, SkipOnlineValidation) shared process-wide.
 */
using DevExpress.Data.Filtering;
using DevExpress.Pdf;
using DevExpress.Xpo;
using EasyHttp.Http;
using iTextSharp.text.pdf;
using IronOcr;
using Itenso.TimePeriod;
using MITETOR;
using static MITETOR.BookingFormatXML;
using MITETOR.classes;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Xml;
using System.Xml.Serialization;

namespace K3Daten
{
    
    
    /// <summary>
    /// Provides a set of static methods and properties to 
    /// help when working with Streams
    /// </summary>
    public class streamHelper
    {

        /// <summary>
        /// Process-wide lists shared by every caller; PopulateUserHierarchy replaces both from
        /// HeadSegments.txt on each call when the file has at least one line, otherwise the
        /// previous contents stay.
        /// </summary>
        public static List<string> HeadSegmentsKitchen { get; set; } = new List<string>();
        public static List<string> HeadSegmentsCleaning { get; set; } = new List<string>();

        /// <summary>
        /// One generator instance, created once and used by NextSecureIndex for every password
        /// character.
        /// </summary>
        private static readonly RandomNumberGenerator SecureRandom = RandomNumberGenerator.Create();

        /// <summary>
        /// Draws four random bytes, reads them as an unsigned 32-bit number and reduces it modulo
        /// maxExclusive, giving 0 to maxExclusive-1; a drawn value of 4000000007 with maxExclusive
        /// 10 yields 7. maxExclusive must be positive, since 0 makes the modulo throw
        /// DivideByZeroException.
        /// </summary>
        private static int NextSecureIndex(int maxExclusive)
        {
            byte[] data = new byte[4];
            SecureRandom.GetBytes(data);
            return (int)(BitConverter.ToUInt32(data, 0) % (uint)maxExclusive);
        }

        /// <summary>
        /// Limits BinaryFormatter type resolution to MemoryStream and byte[], matched by full type
        /// name with the assembly name ignored; any other type named in the stream stops
        /// deserialization with a SerializationException. RecognizeText and
        /// TryBinaryFormatterDeserialization both attach it.
        /// </summary>
        private sealed class MemoryStreamBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(MemoryStream).FullName)
                    return typeof(MemoryStream);
                if (typeName == typeof(byte[]).FullName)
                    return typeof(byte[]);
                throw new SerializationException("Unerwarteter Typ: " + typeName);
            }
        }

        /// <summary>
        /// Zerlegt eine Zeichenkette am Trennzeichen und entfernt Leerzeichen
        /// </summary>
        public static List<string> convertToListWithTrim(string delimiterString, string Delimiter)
        {
            // Only the first character of Delimiter is used, and an empty Delimiter throws here,
            // before the try block is reached.
            char[] delimiters = new char[] { Delimiter[0] };
            List<string> result = new List<string>();
            try
            {
                if (!string.IsNullOrEmpty(delimiterString))
                {
                    foreach (string part in delimiterString.Split(delimiters))
                    {
                        // Empty parts are dropped before trimming, so a whitespace-only part
                        // survives as an empty string: "a,,b" yields [a, b] but "a, ,b" yields [a,
                        // "", b].
                        if (!string.IsNullOrEmpty(part))
                            result.Add(part.Trim());
                    }
                }
            }
            catch
            {
                // On an exception the list keeps whatever was already added, plus one trailing
                // empty string.
                result.Add(string.Empty);
            }
            // Null or empty input gives an empty list.
            return result;
        }

        /// <summary>
        /// Füllt im Teilnehmer die UserHierarchy
        /// </summary>
        public static void PopulateUserHierarchy(Session ses, string userID)
        {
            // Needs a running ASP.NET request, because the file is located through
            // HttpContext.Current under the web application's root.
            string path = HttpContext.Current.Server.MapPath("~");
            string appPath = Path.Combine(path, "xml//HeadSegments.txt");
            string[] segments = System.IO.File.ReadAllLines(appPath);
            // The first line is read as the comma-separated kitchen head-segment list and the
            // second line as the cleaning list.
            if (segments.Length > 0)
            {
                HeadSegmentsKitchen = convertToListWithTrim(segments[0],",");
                HeadSegmentsCleaning = convertToListWithTrim(segments[1],",");
            }

            XPCollection<tblTeilnehmerRelations> TeilnehmerRelations = new XPCollection<tblTeilnehmerRelations>(ses);

            // strSegments starts with every segment ID on a relation where the user is boss or
            // subordinate; sub holds the user's direct subordinates, leaving out BossToCompany
            // relations.
            List<string> strSegments = TeilnehmerRelations.Where(c => c.RefBossGuid == userID || c.RefSubordinateGuid == userID).Select(c => c.RefSegmentID).Distinct().ToList();
            List<string> sub = TeilnehmerRelations.Where(c => c.RefBossGuid == userID && c.Art != tblTeilnehmerRelations.RelationCategory.BossToCompany).Select(c => c.RefSubordinateGuid).Distinct().ToList();
            // Adds the segment IDs of relations led by those direct subordinates; IDs already
            // collected are filtered out, so no ID is added twice.
            List<string> strSegmentsWrong = TeilnehmerRelations.Where(c => !strSegments.Contains(c.RefSegmentID) && sub.Contains(c.RefBossGuid)).Select(c => c.RefSegmentID).Distinct().ToList();
            if (strSegmentsWrong.Count > 0)
                strSegments.AddRange(strSegmentsWrong);

            // Breadth-first walk down the hierarchy: each pass replaces sub with the next level of
            // subordinates, skips anyone already in visited so the loop ends even if relations
            // form a cycle, and adds the segments led by that level. It stops when a level finds
            // nobody new.
            HashSet<string> visited = new HashSet<string>(sub);
            while (sub.Count > 0)
            {
                List<string> tmp = sub;
                sub = TeilnehmerRelations.Where(c => tmp.Contains(c.RefBossGuid) && !tmp.Contains(c.RefSubordinateGuid) && !visited.Contains(c.RefSubordinateGuid) && c.Art != tblTeilnehmerRelations.RelationCategory.BossToCompany).Select(c => c.RefSubordinateGuid).Distinct().ToList();
                visited.UnionWith(sub);
                strSegmentsWrong = TeilnehmerRelations.Where(c => !strSegments.Contains(c.RefSegmentID) && sub.Contains(c.RefBossGuid)).Select(c => c.RefSegmentID).Distinct().ToList();
                if (strSegmentsWrong.Count > 0)
                    strSegments.AddRange(strSegmentsWrong);
            }
            XPQuery<tblTeilnehmer> teilCol = new XPQuery<tblTeilnehmer>(ses);
            // Segment records are the participants whose ZusatzID is one of the collected segment
            // IDs and whose Anrede is non-empty and not "Träger".
            List<tblTeilnehmer> tl = teilCol.Where(t => strSegments.Contains(t.ZusatzID) && !string.IsNullOrEmpty(t.Anrede) && t.Anrede != "Träger").ToList();


            //Kitchen und Cleaning
            if (strSegments.Intersect(HeadSegmentsKitchen).Any())
            {
                DevExpress.Data.Filtering.CriteriaOperator crit = DevExpress.Data.Filtering.CriteriaOperator.Parse("[ZusatzID] = ?", 393);
                var t = ses.FindObject<tblTeilnehmer>(crit);
                tl.Add(t);
            }
            if (strSegments.Intersect(HeadSegmentsCleaning).Any())
            {
                DevExpress.Data.Filtering.CriteriaOperator crit = DevExpress.Data.Filtering.CriteriaOperator.Parse("[ZusatzID] = ?", 390);
                var t = ses.FindObject<tblTeilnehmer>(crit);
                tl.Add(t);
            }
            // ZusatzID is a string, so ordering uses string comparison: "1000" sorts before "393".
            tl = tl.OrderBy(x => x.ZusatzID).ToList();

            UserHierarchyWrapper userHierarchyWrapper = new UserHierarchyWrapper();
            // The user's own participant record is the viewpoint passed to GetParticipantsList1
            // for every segment.
            tblTeilnehmer teilnehmer = dbLookUp.getTeilnehmerByRepID(userID, ses);
            XPCollection<tblTeilnehmerRelations> prelations = new XPCollection<tblTeilnehmerRelations>(ses);
            List<SegmentUserS> list = new List<SegmentUserS>();
            // One entry per segment: its ZusatzID plus the TNIDs GetParticipantsList1 returns,
            // kept in that method's Nachname order.
            foreach (tblTeilnehmer segment in tl)
            {
                SegmentUserS su = new SegmentUserS();
                su.ID = segment.ZusatzID;
                List<int> partlist = new List<int>();
                List<tblTeilnehmer> participants = streamHelper.GetParticipantsList1(teilnehmer, segment.ZusatzID, prelations);
                foreach (tblTeilnehmer participant in participants)
                {
                    partlist.Add(participant.TNID);
                }
                su.ParticipantsList = partlist;
                list.Add(su);
            }
            userHierarchyWrapper.SegmentsList = list;
            // The wrapper is stored as JSON in UserHierarchy and saved through the participant's
            // session; if that is a UnitOfWork, the change reaches the database only when the
            // caller commits.
            string str = JsonConvert.SerializeObject(userHierarchyWrapper);
            teilnehmer.UserHierarchy = str;
            teilnehmer.Save();
        }

        /// <summary>
        /// The result depends on whether teilnehmer belongs to another participant's group, meaning
        /// GroupIndex is set and differs from its own TNID. Every branch excludes mystified
        /// participants and orders the list by Nachname.
        /// </summary>
        public static List<tblTeilnehmer> GetParticipantsList1(tblTeilnehmer teilnehmer, string SegmentID, XPCollection<tblTeilnehmerRelations> TeilnehmerRelations)
        {
            List<tblTeilnehmer> list = new List<tblTeilnehmer>();
            List<tblTeilnehmer> preturn = new List<tblTeilnehmer>();

            XPQuery<tblTeilnehmer> xPQuery = new XPQuery<tblTeilnehmer>(teilnehmer.Session);
            tblTeilnehmer headSegment = dbLookUp.getTeilByGuid(SegmentID,true,teilnehmer.Session);   // hole den HEADsegment

            if (teilnehmer.GroupIndex != 0 && teilnehmer.GroupIndex != teilnehmer.TNID)
            {
                // Kitchen and cleaning segments: the segment's boss is the participant whose
                // ZusatzID equals the segment ID. Candidates are members of that boss's group,
                // kept only when they are direct subordinates of teilnehmer (matched by
                // RefBossTNID) or teilnehmer itself.
                if (SegmentID == "393")    // Kitchen
                {
                    CriteriaOperator crit = CriteriaOperator.Parse("[ZusatzID] = ?", SegmentID);
                    var teilnehmerBoss = teilnehmer.Session.FindObject<tblTeilnehmer>(crit);
                    list = xPQuery.Where(t => t.GroupIndex == teilnehmerBoss.TNID && t.IsMystified == false).ToList();
                    List<string> strSegments = (TeilnehmerRelations.Where(c => c.RefBossTNID == teilnehmer.TNID && c.Art != tblTeilnehmerRelations.RelationCategory.BossToCompany).
                                                Select(c => c.RefSubordinateGuid)).Distinct().ToList();
                    if (!strSegments.Contains(teilnehmer.repGuid))
                        strSegments.Add(teilnehmer.repGuid);

                    list = list.Where(t => strSegments.Contains(t.repGuid)).OrderBy(t => t.Nachname).ToList();

                    preturn.AddRange(list);
                }
                else if (SegmentID == "390")// Cleaning
                {
                    // Same rule as the kitchen branch, applied to the cleaning boss's group.
                    CriteriaOperator crit = CriteriaOperator.Parse("[ZusatzID] = ?", SegmentID);
                    var teilnehmerBoss = teilnehmer.Session.FindObject<tblTeilnehmer>(crit);
                    list = xPQuery.Where(t => t.GroupIndex == teilnehmerBoss.TNID && t.IsMystified == false).OrderBy(t => t.Nachname).ToList();
                    List<string> strSegments = (TeilnehmerRelations.Where(c => c.RefBossTNID == teilnehmer.TNID && c.Art != tblTeilnehmerRelations.RelationCategory.BossToCompany).Select(c => c.RefSubordinateGuid)).Distinct().ToList();
                    if (!strSegments.Contains(teilnehmer.repGuid))
                        strSegments.Add(teilnehmer.repGuid);
                    list = list.Where(t => strSegments.Contains(t.repGuid)).OrderBy(t => t.Nachname).ToList();

                    preturn.AddRange(list);
                }
                else
                {
                    // Other segments: start from teilnehmer's direct subordinates, matched by
                    // repGuid, then repeatedly add the subordinates of the level just found,
                    // ignoring relations that teilnehmer itself leads.
                    List<string> parentSegmentSubordinates = TeilnehmerRelations.Where(c => c.RefBossGuid == teilnehmer.repGuid && c.Art != tblTeilnehmerRelations.RelationCategory.BossToCompany).Select(c => c.RefSubordinateGuid).Distinct().ToList();

                    List<string> tmp = TeilnehmerRelations.Where(c => c.RefBossGuid != teilnehmer.repGuid && parentSegmentSubordinates.Contains(c.RefBossGuid) && !parentSegmentSubordinates.Contains(c.RefSubordinateGuid) && c.Art != tblTeilnehmerRelations.RelationCategory.BossToCompany).Select(c => c.RefSubordinateGuid).Distinct().ToList();
                    while (tmp.Count > 0)
                    {
                        // str keeps the level just added, and the next query looks only for that
                        // level's subordinates.
                        List<string> str = tmp;
                        parentSegmentSubordinates.AddRange(str);
                        tmp = TeilnehmerRelations.Where(c => c.RefBossGuid != teilnehmer.repGuid && str.Contains(c.RefBossGuid) && !str.Contains(c.RefSubordinateGuid) && c.Art != tblTeilnehmerRelations.RelationCategory.BossToCompany).Select(c => c.RefSubordinateGuid).Distinct().ToList();
                    }
                    // Teilnehmer always counts as a member of its own set.
                    if (!parentSegmentSubordinates.Contains(teilnehmer.repGuid))
                        parentSegmentSubordinates.Add(teilnehmer.repGuid);

                    // From relations in the requested segment that touch anyone in the set, the
                    // subordinate side is kept, so a person who appears only as boss in this
                    // segment adds their subordinates, not themselves.
                    var strParticipants = TeilnehmerRelations.Where(c => (parentSegmentSubordinates.Contains(c.RefSubordinateGuid) || parentSegmentSubordinates.Contains(c.RefBossGuid))
                    && c.RefSegmentID == SegmentID && c.Art != tblTeilnehmerRelations.RelationCategory.BossToCompany).Select(c => c.RefSubordinateGuid).ToList();
                    strParticipants = strParticipants.Distinct().ToList();

                    // Participants flagged ServiceAssociatedAccount get a narrower result while
                    // the account-service list is non-empty: only those whose GroupIndexRepGuid is
                    // in dataAccountServices and whose getSecondCustomerContactDetails equals the
                    // head segment's ZusatzID. Reading dataAccountServices here can trigger its
                    // first load.
                    if (teilnehmer.ServiceAssociatedAccount && dataAccountServices.Count > 0) // falls zugeordneter Account und Accountdienst
                        list = xPQuery.Where(t => strParticipants.Contains(t.repGuid) && dataAccountServices.Contains(t.GroupIndexRepGuid) && t.getSecondCustomerContactDetails == headSegment.ZusatzID && t.IsMystified == false).OrderBy(t => t.Nachname).ToList();
                    else
                        list = xPQuery.Where(t => strParticipants.Contains(t.repGuid) && t.IsMystified == false).OrderBy(t => t.Nachname).ToList();

                    preturn.AddRange(list);
                }
            }
            else
            {
                // Teilnehmer is not in another's group, or heads its own: collect subordinates
                // within this segment only, expanding level by level as above, then add teilnehmer
                // itself; the same account filter follows.
                List<string> strSegments = (from c in TeilnehmerRelations
                                            where c.RefBossGuid == teilnehmer.repGuid && c.RefSegmentID == SegmentID && c.Art != tblTeilnehmerRelations.RelationCategory.BossToCompany
                                            select c.RefSubordinateGuid).Distinct().ToList();
                List<string> strSegmentsWrong = (from c in TeilnehmerRelations
                                                 where c.RefBossGuid != teilnehmer.repGuid && strSegments.Contains(c.RefBossGuid) && !strSegments.Contains(c.RefSubordinateGuid) && c.RefSegmentID == SegmentID && c.Art != tblTeilnehmerRelations.RelationCategory.BossToCompany
                                                 select c.RefSubordinateGuid).Distinct().ToList();
                while (strSegmentsWrong.Count > 0)
                {
                    List<string> str = strSegmentsWrong;
                    strSegments.AddRange(str);
                    strSegmentsWrong = (from c in TeilnehmerRelations
                                        where c.RefBossGuid != teilnehmer.repGuid && str.Contains(c.RefBossGuid) && !str.Contains(c.RefSubordinateGuid) && c.RefSegmentID == SegmentID && c.Art != tblTeilnehmerRelations.RelationCategory.BossToCompany
                                        select c.RefSubordinateGuid).Distinct().ToList();
                }
                if (!strSegments.Contains(teilnehmer.repGuid))
                    strSegments.Add(teilnehmer.repGuid);

                if (teilnehmer.ServiceAssociatedAccount && dataAccountServices.Count > 0) // falls zugeordneter Account und Accountdienst
                    list = xPQuery.Where(t => strSegments.Contains(t.repGuid) && dataAccountServices.Contains(t.GroupIndexRepGuid) && t.getSecondCustomerContactDetails == headSegment.ZusatzID && t.IsMystified == false).OrderBy(t => t.Nachname).ToList();
                else
                    list = xPQuery.Where(t => strSegments.Contains(t.repGuid) && t.IsMystified == false).OrderBy(t => t.Nachname).ToList();

                preturn.AddRange(list);
            }
            return preturn;
        }


        /// <summary>
        /// Lazily filled: every read that finds the backing list empty runs
        /// LoadAccountServiceTeilnehmers, so if the query finds nobody, each read queries again.
        /// Assigning an empty list likewise forces a reload on the next read.
        /// </summary>
        public static List<string> dataAccountServices
        {
            get
            {
                if (_dataAccountServices.Count == 0)
                    LoadAccountServiceTeilnehmers();

                return _dataAccountServices;
            }
            set { _dataAccountServices = value; }
        }
        /// <summary>
        /// The backing list is public, so writes to it bypass the property.
        /// </summary>
        public static List<string> _dataAccountServices = new List<string>();

        /// <summary>
        /// Loads the repGuids of participants whose ZusatzID is 393, 390, 398 or 399 through
        /// XpoDefault.Session rather than a caller's session, and stores them through the property
        /// setter.
        /// </summary>
        public static void LoadAccountServiceTeilnehmers()
        {
            var qTeilnehmer = new XPQuery<tblTeilnehmer>(XpoDefault.Session);
            List<string> lstServices = new List<string>() { "393", "390", "398", "399" };
            dataAccountServices = qTeilnehmer.Where(t => lstServices.Contains(t.ZusatzID)).Select(t => t.repGuid).ToList();
        }

        /// <summary>
        /// The numeric values do not follow the order in which isValidPwd checks: NoNumbers is 5
        /// but is tested before the special-character rule.
        /// </summary>
        public enum PwdReturnReason : int
        {
            NotEnoughLetters = 0,
            NoUpperCase = 1,
            NoLowerCase = 2,
            NoSpecials = 3,
            PassedTest = 4,
            NoNumbers = 5,
        }

        /// <summary>
        /// The first three characters are always one digit, one upper-case letter and one special
        /// from "!§$_-"; the remaining length-3 positions come from the full pool. For a length
        /// below 3 only those three characters are returned.
        /// </summary>
        public static string GetRandomPassword(int length)
        {
            StringBuilder newPassword = new StringBuilder();

            int paso3 = NextSecureIndex("0123456789".Length);
            newPassword.Append("0123456789"[paso3]);

            int paso4 = NextSecureIndex("ABCDEFGHIJKLMNOPQRSTUVWXYZ".Length);
            newPassword.Append("ABCDEFGHIJKLMNOPQRSTUVWXYZ"[paso4]);

            int paso1 = NextSecureIndex("!§$_-".Length);
            newPassword.Append("!§$_-"[paso1]);

            for (int i = 0; i < length - 3; i++)
            {
                int paso2 = NextSecureIndex("0123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ!§$_-".Length);
                newPassword.Append("0123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ!§$_-"[paso2]);
            }

            #region Security-Validation

            // isValidPwd reports only the first failing rule. With the fixed first three
            // characters and a length of 8 or more, the only possible failure is a missing
            // lower-case letter, which appends "a": length 10 with seven random characters that
            // contain no lower-case letter gives 11 characters. Below length 8 it reports
            // NotEnoughLetters, so nothing is appended.
            if (isValidPwd(newPassword.ToString()) == streamHelper.PwdReturnReason.NoNumbers)
                newPassword.Append("1");

            if (isValidPwd(newPassword.ToString()) == streamHelper.PwdReturnReason.NoSpecials)
                newPassword.Append("!");

            if (isValidPwd(newPassword.ToString()) == streamHelper.PwdReturnReason.NoLowerCase)
                newPassword.Append("a");

            if (isValidPwd(newPassword.ToString()) == streamHelper.PwdReturnReason.NoUpperCase)
                newPassword.Append("A");

            if (isValidPwd(newPassword.ToString()) == streamHelper.PwdReturnReason.NoSpecials)
                newPassword.Append("$");


            #endregion

            return newPassword.ToString();
        }

        /// <summary>
        /// Checks in a fixed order and returns the first failure: fewer than 8 characters, no
        /// upper-case, no lower-case, a space, no ASCII digit, no character from the special list.
        /// PassedTest only when all pass. char.IsUpper and char.IsLower also accept non-ASCII
        /// letters such as "Ä", and a null passwd throws NullReferenceException.
        /// </summary>
        public static PwdReturnReason isValidPwd(string passwd)
        {
            if (passwd.Length < 8)
                return PwdReturnReason.NotEnoughLetters;

            if (!passwd.Any(c => char.IsUpper(c)))
                return PwdReturnReason.NoUpperCase;

            if (!passwd.Any(c => char.IsLower(c)))
                return PwdReturnReason.NoLowerCase;

            // A space yields NoSpecials even when the password also contains a valid special
            // character.
            if (passwd.Contains(" "))
                return PwdReturnReason.NoSpecials;

            string numbers = "1234567890";
            char[] cnum = numbers.ToCharArray();

            bool hasNumber = false;
            foreach (char c in cnum)
            {
                if (passwd.Contains(c))
                {
                    hasNumber = true;
                    break;
                }
            }
            if (!hasNumber)
                return PwdReturnReason.NoNumbers;

            // Any single character from this list passes; the double quote is appended after the
            // verbatim string because it cannot appear inside it unescaped.
            string specialChars = @"%!@§#$%^&*()?/>.<,:;'\|}]{[_~`+=-" + "\"";
            char[] ch = specialChars.ToCharArray();

            foreach (char c in ch)
            {
                if (passwd.Contains(c))
                    return PwdReturnReason.PassedTest;
            }

            return PwdReturnReason.NoSpecials;
        }

        /// <summary>
        /// Appends the text of doing, a space, time and CRLF to EventsToReport.txt in the desktop
        /// folder of the account running the process; any failure is silently ignored.
        /// </summary>
        public static void writeEventsToFile(string time, string doing)
        {
            try
            {
                string desktopPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                string fileName = string.Format("{0}\\{1}", desktopPath, "EventsToReport.txt");
                File.AppendAllText(fileName, doing + " " + time + "\r\n");
            }
            catch { }
        }

        /// <summary>
        /// Erstellt eine zufällige E-Mail
        /// </summary>
        /// <param name="length"></param>
        /// <returns>[ZusatzID]@random-mail.example</returns>
        public static string GetRandomEMailAdress(int length, tblTeilnehmer teil = null)
        {
            // When UseKundennummerOnRandomEmailGenerator is on and a participant is given, the
            // local part is its ZusatzID and length is ignored; otherwise it is length random
            // letters and digits drawn with System.Random.
            StringBuilder newEMailAdress = new StringBuilder();
            if (publicProperties.Instance().PropertiesClass.UseKundennummerOnRandomEmailGenerator && teil != null)
            {
                newEMailAdress.Append(teil.ZusatzID);
            }
            else
            {
                Random rand = new Random();

                for (int i = 0; i < length; i++)
                {
                    int charNr = rand.Next("0123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ".Length);
                    newEMailAdress.Append("0123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ"[charNr]);
                }

                #region Security-Validation

                // Reuses the password rules on the local part. The pool has no specials, so a part
                // of 8 or more characters with both cases but no digit goes "aBcDeFgH", then
                // "aBcDeFgH1", then NoSpecials gives "aBcDeFgH1!". Shorter parts report
                // NotEnoughLetters and stay unchanged.
                if (isValidPwd(newEMailAdress.ToString()) == streamHelper.PwdReturnReason.NoNumbers)
                    newEMailAdress.Append("1");

                if (isValidPwd(newEMailAdress.ToString()) == streamHelper.PwdReturnReason.NoSpecials)
                    newEMailAdress.Append("!");

                if (isValidPwd(newEMailAdress.ToString()) == streamHelper.PwdReturnReason.NoLowerCase)
                    newEMailAdress.Append("a");

                if (isValidPwd(newEMailAdress.ToString()) == streamHelper.PwdReturnReason.NoUpperCase)
                    newEMailAdress.Append("A");
            }

            // StandardDomain is appended unchanged, so like the fallback it has to start with "@".
            string domainUsedForMails = publicProperties.Instance().PropertiesClass.StandardDomain;
            if (string.IsNullOrEmpty(domainUsedForMails))
            {
                domainUsedForMails = "@random-mail.example";
            }


            #endregion

            return newEMailAdress.ToString() + domainUsedForMails;
        }

        /// <summary>
        /// Prüft ob eine Seite verfügbar ist
        /// </summary>
        /// <param name="urlToCheck"></param>
        /// <returns></returns>
        public static bool WebSiteCanConnect(string urlToCheck)
        {
            // An invalid URL throws here, outside the try, and reaches the caller.
            Uri url = new Uri(urlToCheck);
            WebRequest request = WebRequest.Create(url);
            try
            {
                // Any exception from the first attempt, including the WebException raised for an
                // HTTP error status, leads to a second request with the default credentials set on
                // its proxy.
                WebResponse response = request.GetResponse();
                response.Close();
                request = null;
                return true;
            }
            catch (Exception p)
            {
                string msg = p.Message;
                try
                {
                    Uri url1 = new Uri(urlToCheck);
                    WebRequest request1 = WebRequest.Create(url1);
                    // If the new request has no proxy, this line throws and the method returns
                    // false.
                    request1.Proxy.Credentials = CredentialCache.DefaultCredentials;
                    WebResponse response1 = request1.GetResponse();
                    response1.Close();
                    request1 = null;
                    return true;
                }
                catch (Exception q)
                {
                    string msg2 = q.Message;
                    request = null;
                    return false;
                }
            }
        }

        // Deserialisierung eines Xml-Strings
        public static T Deserialize<T>(string input) where T : class
        {
            // T must be usable by XmlSerializer; malformed XML or a root element that does not
            // match T surfaces as InvalidOperationException.
            XmlSerializer ser = new XmlSerializer(typeof(T));

            using (StringReader sr = new StringReader(input))
            {
                return (T)ser.Deserialize(sr);
            }
        }

        /// <summary>
        /// Generic to get Xml-Serialize-String
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="ObjectToSerialize"></param>
        /// <returns></returns>
        public static string Serialize<T>(T ObjectToSerialize)
        {
            // Uses the runtime type, so a derived object serializes with its own members; a null
            // object throws at GetType. Because a StringWriter is the target, the XML declaration
            // names UTF-16.
            XmlSerializer xmlSerializer = new XmlSerializer(ObjectToSerialize.GetType());

            using (StringWriter textWriter = new StringWriter())
            {
                xmlSerializer.Serialize(textWriter, ObjectToSerialize);
                return textWriter.ToString();
            }
        }

        public static string SerializeWithoutNameSpaces<T>(T ObjectToSerialize)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(ObjectToSerialize.GetType());


            // The single empty qualified name keeps the serializer from adding its default xsi and
            // xsd namespace declarations to the root element.
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces(new XmlQualifiedName[] { XmlQualifiedName.Empty });
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            // Output is indented and starts directly with the root element, with no XML
            // declaration.
            settings.OmitXmlDeclaration = true;
            using (StringWriter textWriter = new StringWriter())
            using (XmlWriter xmlWriter = XmlWriter.Create(textWriter, settings))
            {
                xmlSerializer.Serialize(xmlWriter, ObjectToSerialize, ns);
                return textWriter.ToString();
            }
        }

        /// <summary>
        /// Fügt ein Dokument in die Ordner der Teilnehmer ein
        /// </summary>
        /// <param name="customerList"></param>
        /// <param name="DocumentID"></param>
        /// <param name="ses"></param>
        /// <returns></returns>
        public static bool InsertDocumentsIntoMultiUsageParticipantsFolder(IEnumerable<tblTeilnehmer> customerList, int DocumentID, Session ses)
        {
            // Returns true once at least one non-null participant received the document; a missing
            // document, or a list holding only nulls, gives false and changes nothing.
            bool returnValue = false;
            var doc = dbLookUp.getDocumentByID(DocumentID, ses);

            if (doc != null)
            {
                foreach (var customer in customerList)
                {
                    if (customer != null)
                    {
                        // Each participant is saved separately through its own session; committing
                        // a UnitOfWork is left to the caller.
                        customer.CentralAttachedDocuments.Add(doc);
                        customer.Save();
                        returnValue = true;
                    }
                }
            }

            return returnValue;
        }

        public static string getCurVal(decimal Preis)
        {
            // The amount gets two decimals with the current culture's separator, followed by the
            // ISO code of the region taken from the current culture; under de-DE, 12.5 gives
            // "12,50 EUR".
            RegionInfo localRegion = new RegionInfo(Thread.CurrentThread.CurrentCulture.LCID);
            return string.Format("{0:F2}", Preis) + " " + localRegion.ISOCurrencySymbol;
        }

        public static bool isWebformData { get; set; }

        /// <summary>
        /// Public static switch shared by the whole process; while true, GetVideoValidationCode
        /// builds its token locally instead of calling the web service.
        /// </summary>
        public static bool SkipOnlineValidation = true;

        public static string GetVideoValidationCode(validationSource Source, string ContractID, string ProductID, DevExpress.Xpo.Session ses = null)
        {
            if (SkipOnlineValidation)
            {
                string contractID = ContractID;
                string str2 = ProductID;
                string videoPath = (Source == validationSource.Webinar) ? "Webinar" : string.Empty;

                var qtarifTN = new DevExpress.Xpo.XPQuery<tblTarifeTeilnehmer>(ses);

                string hash = string.Empty;

                // The token date is today plus two days, formatted with the current culture's
                // short date pattern, so the same day yields different text under different
                // cultures.
                DateTime date = DateTime.Today;
                date = date.AddDays(2d);
                string str3 = date.ToShortDateString();

                // Tarif and Webinar encrypt "contract|date", Product appends "|product"; each goes
                // through Crypto.EncryptStringAES with tblTeilnehmer.cryptPWD. Any other Source
                // leaves hash empty.
                switch (Source)
                {
                    case validationSource.Tarif:
                        hash = Crypto.EncryptStringAES(contractID + "|" + str3, tblTeilnehmer.cryptPWD);
                        break;
                    case validationSource.Product:
                        hash = Crypto.EncryptStringAES(contractID + "|" + str3 + "|" + str2, tblTeilnehmer.cryptPWD);
                        break;
                    case validationSource.Webinar:
                        hash = Crypto.EncryptStringAES(contractID + "|" + str3, tblTeilnehmer.cryptPWD);
                        break;
                }

                // The encrypted text is HTML-encoded with iTextSharp's encoder before it is
                // returned.
                return iTextSharp.text.html.HtmlEncoder.Encode(hash);
            }
            else
            {
                string result = string.Empty;
                string onlinevalidationforlink = publicProperties.Instance().PropertiesClass.WebContentValidierungsBasisAdresse;
                // Online path: an empty base address returns an empty string without sending any
                // request.
                if (string.IsNullOrEmpty(onlinevalidationforlink))
                    return "";
                else
                {
                    switch (Source)
                    {
                        case validationSource.Tarif:
                            HttpClient httpClient = new HttpClient();
                            EasyHttp.Http.HttpResponse r = httpClient.Get(onlinevalidationforlink + "GetAuthParameter?Contract=" + ContractID, null);
                            string jsonstring = r.RawText;
                            // The response is parsed as JSON and turned back into text: a JSON
                            // string value comes back without quotes, an object or array as
                            // indented JSON.
                            dynamic obj = JsonConvert.DeserializeObject(jsonstring);
                            return obj.ToString();
                        case validationSource.Product:
                            HttpClient httpClientp = new HttpClient();
                            EasyHttp.Http.HttpResponse rp = httpClientp.Get(onlinevalidationforlink + "GetAuthParameter?Contract=" + ContractID + "&product=" + ProductID, null);
                            string jsonstringp = rp.RawText;
                            dynamic objp = JsonConvert.DeserializeObject(jsonstringp);
                            return objp.ToString();
                        case validationSource.Webinar:
                            HttpClient httpClientW = new HttpClient();
                            EasyHttp.Http.HttpResponse rW = httpClientW.Get(onlinevalidationforlink + "GetAuthParameter?Contract=" + ContractID + "&webinar=" + ProductID, null);
                            string jsonstringW = rW.RawText;
                            dynamic objW = JsonConvert.DeserializeObject(jsonstringW);
                            return objW.ToString();
                    }
                    // A Source with no matching case returns the empty result.
                    return result;
                }
            }
        }

        /// <summary>
        /// Redraws imageIn into a new Bitmap and encodes that as JPEG; any failure, a null image
        /// included, returns null instead of throwing.
        /// </summary>
        public static byte[] imageToByteArray(Image imageIn)
        {
            using (var ms = new MemoryStream())
            {
                try
                {
                    using (Bitmap bmpImage = new Bitmap(imageIn))
                    {
                        bmpImage.Save(ms, ImageFormat.Jpeg);
                        return ms.ToArray();
                    }
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Same as imageToByteArray, but PNG-encoded.
        /// </summary>
        public static byte[] imageToPngByteArray(Image imageIn)
        {
            using (var ms = new MemoryStream())
            {
                try
                {
                    using (Bitmap bmpImage = new Bitmap(imageIn))
                    { 
                        bmpImage.Save(ms, ImageFormat.Png);
                        return ms.ToArray();
                    }
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Encodes the image itself as PNG and returns it as Base64; unlike the two methods above,
        /// errors propagate to the caller.
        /// </summary>
        public static string imageToPngString(Image imageIn)
        {
            MemoryStream ms = new MemoryStream();
            imageIn.Save(ms, ImageFormat.Png);
            return Convert.ToBase64String(ms.ToArray());
        }

        /// <summary>
        /// Stored RtfText short-circuits everything. Otherwise the extension decides between image
        /// OCR and PDF text extraction, and any other extension yields an empty string.
        /// </summary>
        public static string RecognizeText(centralGeneratedDocuments doc)
        {
            if (!string.IsNullOrEmpty(doc.RtfText))
            {
                return doc.RtfText;
            }
            else
            {
                string pdfOutput = String.Empty;

                //http://ironsoftware.com/csharp/ocr/tutorials/optical-character-recognition-with-csharp/
                //https://github.com/tesseract-ocr/tessdata
                //https://blog.ironsoftware.com/better-accuracy-with-ocr-language-packs/
                string path = AssemblyDirectory;

                // These are substring tests, so "tif" also matches "tiff"; only the PDF test below
                // lowercases the extension first.
                if (doc.docExt.Contains("jpg") ||
                    doc.docExt.Contains("jpeg") ||
                    doc.docExt.Contains("bmp") ||
                    doc.docExt.Contains("tif") ||
                    doc.docExt.Contains("png")
                   )
                {
                    //Instantiate our Ocr engine
                    IronTesseract ocr = new IronTesseract();
                    ocr.Language = OcrLanguage.German;
                    ocr.Configuration.ReadBarCodes = true;
                    string light = string.Empty;
                    IFormatter formatter = new BinaryFormatter();
                    formatter.Binder = new MemoryStreamBinder();
                    // doc.doc holds gzip data wrapping a BinaryFormatter-serialized MemoryStream,
                    // the layout convertToCompressedByte writes. Decompress unpacks it, and the
                    // binder admits only MemoryStream and byte[].
                    using (MemoryStream msDoc = new MemoryStream(doc.doc))
                    {
                        using (MemoryStream ms = (MemoryStream)formatter.Deserialize(new MemoryStream(Decompress(msDoc))))
                        {
                            // The work file goes into the documents folder below
                            // AssemblyDirectory, named after the document; a name that resolves
                            // outside that folder makes the method return an empty string.
                            light = GetDocumentWorkPath(path, doc.DocName);
                            if (light == null)
                                return string.Empty;

                            // ConvertMemoryStreamToFileStream_1 swallows write errors, so a failed
                            // copy shows up only when OCR opens the file.
                            ConvertMemoryStreamToFileStream_1(ms, light);
                        }
                    }

                    using (var Input = new OcrInput())
                    {
                        Input.AddImage(light);
                        // Only the recognized text is returned as the result.
                        OcrResult Result = ocr.Read(Input);
                        pdfOutput = Result.Text;
                        if (Result.Barcodes != null && Result.Barcodes.Count() > 0)
                        {
                            foreach (var code in Result.Barcodes)
                            {
                            }
                        }
                    }

                    // Waits one second, then deletes the work file; a failed delete is ignored and
                    // leaves the file in the documents folder.
                    System.Threading.Thread.Sleep(1000);
                    try
                    {
                        File.Delete(light);
                    }
                    catch { }
                }

                else if (doc.docExt.ToLower().Contains("pdf"))
                {
                    // PDFs first try the embedded text layer via DevExpress, read from
                    // doc.GetMemoryStream(); only an empty text falls through to OCR on the
                    // unpacked work file.
                    using (PdfDocumentProcessor processor = new PdfDocumentProcessor())
                    {
                        processor.LoadDocument(doc.GetMemoryStream());
                        string txt = processor.Text;
                        if (!String.IsNullOrEmpty(txt))
                        {
                            return txt;
                        }
                    }

                    //Instantiate our Ocr engine
                    IronTesseract ocr = new IronTesseract();
                    ocr.Language = OcrLanguage.German;
                    ocr.Configuration.ReadBarCodes = true;

                    string light;
                    IFormatter formatter = new BinaryFormatter();
                    formatter.Binder = new MemoryStreamBinder();
                    using (MemoryStream msDoc = new MemoryStream(doc.doc))
                    {
                        using (MemoryStream ms = (MemoryStream)formatter.Deserialize(new MemoryStream(Decompress(msDoc))))
                        {
                            light = GetDocumentWorkPath(AssemblyDirectory, doc.DocName);
                            if (light == null)
                                return string.Empty;

                            ConvertMemoryStreamToFileStream_1(ms, light);
                        }
                    }

                    using (var Input = new OcrInput())
                    {
                        Input.AddPdf(light);
                        OcrResult Result = ocr.Read(Input);
                        pdfOutput = Result.Text;
                        if (Result.Barcodes != null && Result.Barcodes.Count() > 0)
                        {
                            foreach (var code in Result.Barcodes)
                            {
                            }
                        }
                    }

                    System.Threading.Thread.Sleep(1000);
                    try
                    {
                        File.Delete(light);
                    }
                    catch { }
                }
                else
                {
                    return string.Empty;
                }


                return pdfOutput;
            }
        }

        /// <summary>
        /// Resolves docName below baseDirectory\documents and returns null when the normalized path
        /// leaves that folder: with base C:\app, "scan.png" gives C:\app\documents\scan.png, while
        /// "..\scan.png" gives C:\app\scan.png, which lacks the prefix, so null. The trailing
        /// separator on the prefix keeps a sibling such as documents2 from matching, and the
        /// comparison ignores case.
        /// </summary>
        private static string GetDocumentWorkPath(string baseDirectory, string docName)
        {
            string folder = Path.GetFullPath(Path.Combine(baseDirectory, "documents"));
            string fullPath = Path.GetFullPath(Path.Combine(folder, docName));
            string prefix = folder.EndsWith(Path.DirectorySeparatorChar.ToString()) ? folder : folder + Path.DirectorySeparatorChar;
            if (!fullPath.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                return null;
            return fullPath;
        }

        /// <summary>
        /// When non-empty, AssemblyDirectory returns it unchanged, which also moves where
        /// RecognizeText writes its work files.
        /// </summary>
        public static string OverwritePath { get; set; } = string.Empty;
        public static string AssemblyDirectory
        {
            get
            {
                if (!String.IsNullOrEmpty(OverwritePath))
                    return OverwritePath;

                // CodeBase is a URI; UriBuilder.Path plus UnescapeDataString turn it into a file
                // path with escapes such as %20 decoded. That path is used only when a folder
                // named xml exists at path\xml; otherwise the directory of Location is returned,
                // which can differ from CodeBase when the assembly is shadow-copied.
                string codeBase = Assembly.GetExecutingAssembly().CodeBase;

                UriBuilder uri = new UriBuilder(codeBase);
                string path = Uri.UnescapeDataString(uri.Path);
                string pathxml = Path.Combine(path, "xml");
                if (Directory.Exists(pathxml))
                    return Path.GetDirectoryName(path);
                else
                {
                    return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                }
            }
        }

        /// <summary>
        /// Rounds the fractional part to four places with midpoints away from zero, then adds the
        /// integer part back; if rounding changes nothing, val is returned as is. 12.34565 becomes
        /// 12 + 0.3457 = 12.3457. For negatives the fraction is measured from the floor: -1.00005
        /// becomes -2 + 1.0000 = -1.0000, so midpoints there round upward.
        /// </summary>
        public static decimal checkForRoundedValue(decimal val)
        {
            decimal fValue = Decimal.Floor(val);
            decimal decValue = Decimal.Subtract(val, fValue);
            decimal roundedValue = Math.Round(decValue, 4, MidpointRounding.AwayFromZero);
            if (roundedValue != decValue)
                fValue = Decimal.Add(fValue, roundedValue);
            else if (roundedValue == decValue)
                fValue = val;

            return fValue;
        }

        /// <summary>
        /// A new random GUID in the 36-character hyphenated lower-case form.
        /// </summary>
        public static string getGuid()
        {
            return System.Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Each participant's AdditionalPricesPerProduct holds JSON for an
        /// AdditionalPricesPerProducts object, and the gross prices of its selected entries are
        /// summed across participants: entries of 10 and 3 selected plus 5 unselected give 13. A
        /// null array throws at Length.
        /// </summary>
        public static decimal GetTotalAdditionalPricesPerProduct(bookingsBookinbgItemParticipant[] Participants)
        {
            decimal preturn = 0;

            //  Preise-Zusatzprodukte
            if (Participants.Length > 0)
            {
                foreach (bookingsBookinbgItemParticipant bookingsBookinbgItemParticipant in Participants)
                {
                    if (!String.IsNullOrEmpty(bookingsBookinbgItemParticipant.AdditionalPricesPerProduct))
                    {
                        // JSON that fails to parse is written to the console, and that participant
                        // contributes nothing while the others are still counted.
                        try
                        {
                            AdditionalPricesPerProducts aDP = JsonConvert.DeserializeObject<AdditionalPricesPerProducts>(bookingsBookinbgItemParticipant.AdditionalPricesPerProduct);
                            if (aDP != null && aDP.PricesList != null && aDP.PricesList.Count > 0)
                            {
                                foreach (PreisDetailsOnTarifsAndProducts pD in aDP.PricesList)
                                {
                                    if (pD.Selected)  // if selected and available
                                    {
                                        preturn += pD.PreisBrutto;
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(ex.Message);
                        }
                    }
                }
            }
            return preturn;
        }

        /// <summary>
        /// Sums BruttoKosten over the selected ExtraCostenData entries of every participant; here
        /// the entries are arrays on the objects, not JSON.
        /// </summary>
        public static decimal GetTotalExtraCost(bookingsBookinbgItemParticipant[] Participants)
        {
            //Sammle alle Preise der einzelnen Zusatzangebote
            decimal preturn = 0;

            if (Participants.Length > 0)
            {
                foreach (bookingsBookinbgItemParticipant bookingsBookinbgItemParticipant in Participants)
                {
                    // An exception inside one participant keeps whatever that participant had
                    // already added and moves on to the next.
                    try
                    {
                        if (bookingsBookinbgItemParticipant.ExtraCostenData != null && bookingsBookinbgItemParticipant.ExtraCostenData.Length > 0)
                        {
                            foreach (var cost in bookingsBookinbgItemParticipant.ExtraCostenData)
                            {
                                if (cost.Selected)
                                {
                                    preturn += cost.BruttoKosten;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                }
            }

            return preturn;
        }

        /// <summary>
        /// Serializes the MemoryStream object itself with BinaryFormatter, not just its bytes, and
        /// gzips the result; this is the format RecognizeText expects in doc.doc. A null stream
        /// gives null.
        /// </summary>
        public static byte[] convertToCompressedByte(MemoryStream var)
        {
            if (var == null)
                return null;

            byte[] UploadByte;
            IFormatter formatter = new BinaryFormatter();
            using (MemoryStream Var = new MemoryStream())
            {
                formatter.Serialize(Var, var);
                using (MemoryStream CompressedStream = new MemoryStream())
                {
                    GZipStream zs = new GZipStream(CompressedStream, CompressionMode.Compress);
                    byte[] b = Var.GetBuffer();
                    zs.Write(b, 0, b.Length);

                    // Closing zs before reading CompressedStream is required, because GZipStream
                    // writes its final block and trailer only on close.
                    zs.Close();
                    zs.Dispose();
                    UploadByte = CompressedStream.ToArray();

                    CompressedStream.Close();
                    CompressedStream.Dispose();

                }


                Var.Close();
                Var.Dispose();
            }
            return UploadByte;
        }

        /// <summary>
        /// Gzips the stream's raw content starting from position 0, a different format from
        /// convertToCompressedByte; DecompressNew gives this content straight back. The caller's
        /// stream is left positioned at its end.
        /// </summary>
        public static byte[] convertToCompressedByteNew(MemoryStream var)
        {
            if (var == null)
                return null;

            // https://stackoverflow.com/questions/37599804/how-can-i-use-gzipstream-to-compress-stream-without-using-memorystream

            // basic Zugriff: https://learn.microsoft.com/en-us/dotnet/api/system.io.compression.gzipstream?view=net-8.0
            using (MemoryStream ms = new MemoryStream())
            {
                // leaveOpen keeps ms usable after the gzip stream is disposed, and that dispose
                // writes the trailer, so ms.ToArray must come after it.
                using (GZipStream zipStream = new GZipStream(ms, CompressionMode.Compress, leaveOpen: true))
                {
                    var.Position = 0;
                    var.CopyTo(zipStream);
                }

                return ms.ToArray();
            }
        }

        /// <summary>
        /// Sizes the output from the gzip trailer, whose last four bytes hold the uncompressed
        /// length modulo 2^32, read with BitConverter. The stream must be seekable, and disposing
        /// zipStream also disposes compressedStream.
        /// </summary>
        public static byte[] Decompress(System.IO.Stream compressedStream)
        {
            byte[] rawData = null;
            using (GZipStream zipStream = new GZipStream(compressedStream, CompressionMode.Decompress))
            {
                byte[] sizeData = new byte[4];
                // Read the last 4 bytes to get the length
                compressedStream.Position = compressedStream.Length - 4;

                compressedStream.Read(sizeData, 0, 4);

                // Rewinding before the first zipStream read is required, because the size lookup
                // left the position at the end.
                compressedStream.Position = 0;
                int dataSize = BitConverter.ToInt32(sizeData, 0);
                // The extra 100 bytes let every 100-byte Read start at any offset up to dataSize
                // without passing the array's end. The array keeps that length, so a 250-byte
                // payload comes back as 350 bytes with the last 100 still zero.
                rawData = new byte[dataSize + 100];

                int offset = 0;
                int total = 0;
                while (true)
                {
                    int count = zipStream.Read(rawData, offset, 100);
                    if (count == 0)
                        break;
                    offset += count;
                    total += count;
                }

                zipStream.Close();
                zipStream.Dispose();
            }

            return rawData;
        }

        /// <summary>
        /// Accepts gzip data or plain bytes: null gives an empty array; otherwise the first two
        /// bytes decide the path. The stream must be seekable, and the gzip path disposes it while
        /// the plain path leaves it open.
        /// </summary>
        public static byte[] DecompressNew(System.IO.Stream compressedStream)
        {
            if (compressedStream == null)
                return new byte[0];

            // Reset position to beginning
            compressedStream.Position = 0;

            // Read first 4 bytes to check if it's a GZip stream
            byte[] headerBytes = new byte[4];
            // A stream shorter than four bytes leaves the rest of headerBytes zero, so a 1-byte
            // stream never matches the gzip signature and is copied as is.
            compressedStream.Read(headerBytes, 0, 4);

            // Reset stream position
            compressedStream.Position = 0;

            // Check if it's a GZip stream (starts with 1F 8B)
            if (IsGZipStream(headerBytes))
            {
                // It's a GZip stream, decompress it
                return DecompressGZip(compressedStream);
            }
            else
            {
                // It might be a raw byte array that was mistakenly wrapped,
                // or another type of data that needs special handling
                try
                {
                    using (MemoryStream ms = new MemoryStream())
                    {
                        compressedStream.CopyTo(ms);
                        return ms.ToArray();
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Stream to byte array conversion failed: " + ex.Message);
                    return new byte[0];
                }
            }
        }

        private static bool IsGZipStream(byte[] headerBytes)
        {
            // 1F 8B is the fixed two-byte signature that opens every gzip stream.
            return headerBytes.Length >= 2 && headerBytes[0] == 0x1F && headerBytes[1] == 0x8B;
        }

        /// <summary>
        /// Corrupt or truncated gzip data is written to the console and returns an empty array
        /// rather than throwing, so an empty result can mean an empty payload or a failure.
        /// </summary>
        private static byte[] DecompressGZip(System.IO.Stream compressedStream)
        {
            try
            {
                using (MemoryStream decompressedStream = new MemoryStream())
                {
                    using (GZipStream zipStream = new GZipStream(compressedStream, CompressionMode.Decompress))
                    {
                        zipStream.CopyTo(decompressedStream);
                    }
                    return decompressedStream.ToArray();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("GZip decompression failed: " + ex.Message);
                return new byte[0];
            }
        }

        /// <summary>
        /// Expects an uncompressed BinaryFormatter stream, with the binder limiting types to
        /// MemoryStream and byte[]. A MemoryStream result yields its whole content via ToArray
        /// regardless of its position; any other result or any failure gives an empty array.
        /// </summary>
        private static byte[] TryBinaryFormatterDeserialization(System.IO.Stream compressedStream)
        {
            try
            {
                IFormatter formatter = new BinaryFormatter();
                formatter.Binder = new MemoryStreamBinder();
                object deserialized = formatter.Deserialize(compressedStream);

                // Handle different possible types from BinaryFormatter
                if (deserialized is byte[] bytes)
                {
                    return bytes;
                }
                else if (deserialized is MemoryStream memStream)
                {
                    return memStream.ToArray();
                }

                return new byte[0];
            }
            catch (Exception ex)
            {
                Console.WriteLine("BinaryFormatter deserialization failed: " + ex.Message);
                return new byte[0];
            }
        }

        /// <summary>
        /// Copies from ms's current position to its end, not from the start, and File.Create
        /// overwrites an existing file. Every error is swallowed, which can leave no file or a
        /// partial one.
        /// </summary>
        public static void ConvertMemoryStreamToFileStream_1(MemoryStream ms, string newFilePath)
        {


            try
            {
                using (System.IO.FileStream NewFileStream = System.IO.File.Create(newFilePath))
                {
                    byte[] Buffer = new byte[1024];
                    int bytesRead;

                    // Read chunks from memory stream and write to file stream
                    while ((bytesRead = ms.Read(Buffer, 0, 1024)) > 0)
                    {
                        NewFileStream.Write(Buffer, 0, bytesRead);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// A missing file gives null rather than an exception; the returned stream wraps the file's
        /// bytes, starts at position 0 and cannot grow beyond that size.
        /// </summary>
        public static MemoryStream CreateMemoryStream(string filePath)
        {
            if (!File.Exists(filePath))
            {
                return null;
            }

            byte[] fileContents = File.ReadAllBytes(filePath);
            MemoryStream ms = new MemoryStream(fileContents);

            return ms;
        }

        /// <summary>
        /// Create a byte array from a string based on the encoding of UTF-8
        /// </summary>
        /// <param name="stringContents">The string contents</param>
        /// <returns>The byte array after coversion from a string</returns>
        public static byte[] CreateBytesFromString(string stringContents)
        {
            // Encoding.UTF8.GetBytes writes no byte-order mark, and a null string throws
            // ArgumentNullException.
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(stringContents);

            return bytes;
        }

        /// <summary>
        /// Create a string from a byte array based on the encoding of UTF-8
        /// </summary>
        /// <param name="contents">The byte array contents</param>
        /// <returns>The string after coversion from a byte array</returns>
        public static string GetStringFromBytes(byte[] contents)
        {
            // Invalid UTF-8 sequences become U+FFFD replacement characters instead of throwing,
            // and a leading byte-order mark stays in the string as U+FEFF.
            string returnString = System.Text.Encoding.UTF8.GetString(contents);

            return returnString;
        }

        /// <summary>
        /// Liste der Dokumente die in den Übergeordneten Teilnehmer kopiert werden müssen!
        /// </summary>
        public static List<centralGeneratedDocuments.documentType> DocTypesToCopy
        {
            get
            {
                // A fresh list is built on every read, so a caller changing it does not affect
                // later reads or ensureDocumentSaved.
                List<centralGeneratedDocuments.documentType> DocumentsToCopy = new List<centralGeneratedDocuments.documentType>()
                    { centralGeneratedDocuments.documentType.Rechnung
                    , centralGeneratedDocuments.documentType.RechnungIntern
                    , centralGeneratedDocuments.documentType.Gutschrift
                    , centralGeneratedDocuments.documentType.GutschriftIntern
                    , centralGeneratedDocuments.documentType.Mahnung
                    };
                return DocumentsToCopy;
            }
        }

        public static void ensureDocumentSaved(centralGeneratedDocuments documents)
        {
            // Saves first, then for the five types in DocTypesToCopy calls SaveDocToSuperior, and
            // commits only when the document's session is a UnitOfWork. Because SaveDocToSuperior
            // runs before that commit, anything it records in the same unit of work is committed
            // with the document.
            documents.Save();
            if (DocTypesToCopy.Contains(documents.DocumentType))
            {
                documents.SaveDocToSuperior();
            }
            try
            {
                UnitOfWork uow1 = (UnitOfWork)documents.Session;
                uow1.CommitChanges();
            }
            catch (InvalidCastException) { } // a plain Session has written the document on Save
        }

        public static void setProjectInformationStatesWeb(ProjectInformationStates.propClass property, ProjectInformationStates.repStatus status, string guid, Session ses, bool isweb)
        {
            // Writes the record synchronously, on the caller's thread and through ses.
            setProjectInformationStatesWebAsync(property, status, guid, ses);
        }

        public static void setProjectInformationStatesWebAsync(ProjectInformationStates.propClass property, ProjectInformationStates.repStatus status, string guid, Session ses)
        {
            // Records an unprocessed entry stamped with local time and user "P3Webuser" in ses;
            // unlike the overloads below it does not check the replication environment. With a
            // UnitOfWork nothing reaches the database until the caller commits.
            ProjectInformationStates pIfInter = new ProjectInformationStates(ses);
            pIfInter.guidToUse = guid;
            pIfInter.propertyClass = property;
            pIfInter.Status = status;
            pIfInter.timeStamp = DateTime.Now;
            pIfInter.verarbeitet = false;
            pIfInter.user = "P3Webuser";
            pIfInter.Save();
        }

        public async static Task setProjectInformationStates(ProjectInformationStates.propClass property, ProjectInformationStates.repStatus status, string guid)
        {
            // Runs the write on the thread pool; the awaiting caller resumes once the record is
            // saved, and exceptions surface at the await.
            await Task.Run(() => setProjectInformationStatesAsync(property, status, guid));
        }

        public static void setProjectInformationStatesAsync(ProjectInformationStates.propClass property, ProjectInformationStates.repStatus status, string guid)
        {
            // Nothing is written in a replication environment; otherwise the entry is saved
            // through a new session from dbConnect, independent of any caller's session or
            // transaction.
            if (XPOExtensions.IsInReplicationEnviroment) return;
            ProjectInformationStates pIfInter = new ProjectInformationStates(globaleWerte.Instance().dbConnect.GetNewSession());
            pIfInter.guidToUse = guid;
            pIfInter.propertyClass = property;
            pIfInter.Status = status;
            pIfInter.timeStamp = DateTime.Now;
            pIfInter.verarbeitet = false;
            pIfInter.user = "webuser";
            pIfInter.Save();
        }

        public static void setProjectInformationStates(ProjectInformationStates.propClass property, ProjectInformationStates.repStatus status, string guid, Session ses)
        {
            // This overload also writes through a new session from dbConnect, so the record does
            // not join ses or its pending commit.
            if (XPOExtensions.IsInReplicationEnviroment) return;
            ProjectInformationStates pIfInter = new ProjectInformationStates(globaleWerte.Instance().dbConnect.GetNewSession());
            pIfInter.guidToUse = guid;
            pIfInter.propertyClass = property;
            pIfInter.Status = status;
            pIfInter.timeStamp = DateTime.Now;
            pIfInter.verarbeitet = false;
            pIfInter.user = "webuser";
            pIfInter.Save();
        }


        public static void setProjectInformationStates(ProjectInformationStates.propClass property, ProjectInformationStates.repStatus status, bool isWebData, string guid, Session ses)
        {
            // This overload writes into ses, so with a UnitOfWork the entry is persisted together
            // with the caller's commit.
            if (XPOExtensions.IsInReplicationEnviroment) return;
            ProjectInformationStates pIfInter = new ProjectInformationStates(ses);
            pIfInter.guidToUse = guid;
            pIfInter.propertyClass = property;
            pIfInter.Status = status;
            pIfInter.timeStamp = DateTime.Now;
            pIfInter.verarbeitet = false;
            pIfInter.user = "webuser";
            pIfInter.Save();
        }

        /// <summary>
        /// Setzt die Replikationseinträge  (synchron)
        /// </summary>
        /// <param name="property"></param>
        /// <param name="status"></param>
        /// <param name="guid"></param>
        /// <param name="ses"></param>
        public static void setReplikationsEintraege(replikationsStatus.propClass property, replikationsStatus.repStatus status, string guid, Session ses)
        {
            // Returns early only in a replication environment; unlike the other replication
            // overloads it does not check nutzeReplikation, and it records the fixed user
            // "webuser".
            if (XPOExtensions.IsInReplicationEnviroment) return;
            replikationsStatus pIfInter = new replikationsStatus(ses);
            pIfInter.guidToUse = guid;
            pIfInter.propertyClass = property;
            pIfInter.Status = status;
            pIfInter.timeStamp = DateTime.Now;
            pIfInter.verarbeitet = false;
            pIfInter.user = "webuser";
            pIfInter.Save();
        }

        /// <summary>
        /// Setzt die Replikationseinträge in einem eigenen Task
        /// </summary>
        /// <param name="property"></param>
        /// <param name="status"></param>
        /// <param name="guid"></param>
        /// <param name="additionalInformation"></param>
        /// <returns></returns>
        public async static Task setReplikationsEintraege(replikationsStatus.propClass property, replikationsStatus.repStatus status, string guid, object additionalInformation = null)
        {
            // Runs setReplikationsEintraegeAsync on the thread pool and passes
            // additionalInformation through unchanged.
            await Task.Run(() => setReplikationsEintraegeAsync(property, status, guid, additionalInformation));
        }

        /// <summary>
        /// Setzt die Replikationseinträge
        /// </summary>
        /// <param name="property"></param>
        /// <param name="status"></param>
        /// <param name="guid"></param>
        /// <param name="additionalInformation"></param>
        public static void setReplikationsEintraegeAsync(replikationsStatus.propClass property, replikationsStatus.repStatus status, string guid, object additionalInformation = null)
        {
            // Skips in a replication environment or when nutzeReplikation is off; otherwise it
            // writes through its own new UnitOfWork and commits it at once, independent of any
            // caller.
            if (XPOExtensions.IsInReplicationEnviroment) return;
            if (!globaleWerte.Instance().nutzeReplikation)
                return;

            UnitOfWork uow = globaleWerte.Instance().dbConnect.GetNewUnitOfWork();
            replikationsStatus pIfInter = new replikationsStatus(uow);
            pIfInter.guidToUse = guid;
            pIfInter.propertyClass = property;
            pIfInter.Status = status;
            pIfInter.timeStamp = DateTime.Now;
            pIfInter.verarbeitet = false;
            // The user text is login_helper.GetUser, followed by " + " and the text of
            // additionalInformation when given: user "u1" with 42 becomes "u1 + 42".
            pIfInter.user = login_helper.GetUser;

            if (additionalInformation != null)
            {
                pIfInter.user = pIfInter.user + " + " + additionalInformation;
            }

            pIfInter.Save();
            uow.CommitChanges();
        }

        /// <summary>
        /// Setzt die Replikationseinträge
        /// </summary>
        /// <param name="property"></param>
        /// <param name="status"></param>
        /// <param name="guid"></param>
        /// <param name="ses"></param>
        public static void setReplikationsEintraege(replikationsStatus.propClass property, replikationsStatus.repStatus status, string guid, Session ses, object additionalInformation = null)
        {
            // Same checks and user text as the overload above, but the entry goes into the
            // caller's ses without a commit, so with a UnitOfWork it is stored only when the
            // caller commits.
            if (XPOExtensions.IsInReplicationEnviroment) return;
            if (!globaleWerte.Instance().nutzeReplikation)
                return;

            replikationsStatus pIfInter = new replikationsStatus(ses);
            pIfInter.guidToUse = guid;
            pIfInter.propertyClass = property;
            pIfInter.Status = status;
            pIfInter.timeStamp = DateTime.Now;
            pIfInter.verarbeitet = false;
            pIfInter.user = login_helper.GetUser;

            if (additionalInformation != null)
            {
                pIfInter.user = pIfInter.user + " + " + additionalInformation;
            }

            pIfInter.Save();
        }
    }
}
