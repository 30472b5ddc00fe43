/*
 * Builds, stores and reads a per-user JSON "user hierarchy" that maps segment IDs to lists of
 * participant TNIDs. The two PopulateUserHierarchy overloads walk boss-to-subordinate relations
 * outward from a user to collect segment IDs. They then ask GetParticipantsList for each segment's
 * participants and save the serialized UserHierarchyWrapper into the user's UserHierarchy field.
 * GetParticipants and GetUserSegments deserialize that field through GetUserHierarchy and use it
 * to filter a participant list the caller has already loaded. GetUserSegments populates the field
 * first when it is empty.
 */
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using K3Daten;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace K3Helpers
{
    /// <summary>
    /// Every member is static, so the two collection fields below are shared by all callers in the
    /// process.
    /// </summary>
    public class UserHierarchyHelper
    {
        /// <summary>
        /// Created by the Session overload of PopulateUserHierarchy on its first call and reused on
        /// later calls, so it stays bound to the session passed the first time.
        /// </summary>
        private static XPCollection<tblTeilnehmerRelations> relations = null;
        /// <summary>
        /// Filled the same way as relations; the UnitOfWork overload declares a local of the same
        /// name and never touches this field.
        /// </summary>
        private static XPCollection<tblTeilnehmer> dataTeilnehmer = null;

        /// <summary>
        /// Reads only the stored JSON and never populates it, so a user whose UserHierarchy is
        /// empty must be populated before a segment ID is passed.
        /// </summary>
        public static List<tblTeilnehmer> GetParticipants(tblTeilnehmer teilnehmer, string SegmentID, List<tblTeilnehmer> cachedTeilnehmerData)
        {
            if (!String.IsNullOrEmpty(SegmentID))
            {
                //get segment list from user hierarchy
                var userHierarchyWrapper = GetUserHierarchy(teilnehmer.UserHierarchy);
                // The segment ID must be in the stored hierarchy: FirstOrDefault yields null when
                // nothing matches, and reading ParticipantsList from null then throws.
                var participants = userHierarchyWrapper.SegmentsList.Where(x => x.ID == SegmentID).FirstOrDefault().ParticipantsList;
                // Matches on TNID and keeps the order of cachedTeilnehmerData. For example, stored
                // list [12, 40] and cache [40, 7, 12] give [40, 12].
                return cachedTeilnehmerData.Where(x => participants.Contains(x.TNID)).ToList();
            }
            else
            {
                return teilnehmer.GetAllParticipantsOfAGroup();
            }
        }

        //use this method in case of TNID is required for further use, but keeps list<tblTeilnehmer>
        public static List<tblTeilnehmer> GetUserSegments(UnitOfWork ses, tblTeilnehmer teilnehmer, bool haveSegments, List<tblTeilnehmer> cachedTeilnehmerData)
        {
            // With haveSegments true, returns the cached records that stand for segments
            // themselves, matched by ZusatzID. For example, stored segment IDs "2500" and "393"
            // select the cached records whose ZusatzID is "2500" or "393".
            if (haveSegments)
            {
                if (string.IsNullOrEmpty(teilnehmer.UserHierarchy))
                {
                    // The argument is a UnitOfWork, so the UnitOfWork overload is chosen, and it
                    // commits its own changes.
                    PopulateUserHierarchy(ses, teilnehmer.repGuid);
                }
                // The populate step writes to the object that dbLookUp.getTeilnehmerByRepID
                // returns for this repGuid; the value read here comes from the teilnehmer instance
                // passed in.
                var userHierarchyWrapper = GetUserHierarchy(teilnehmer.UserHierarchy);
                var segIds = userHierarchyWrapper.SegmentsList.Select(x => x.ID).ToList();
                // This query will fetch the tblTeilnehmer instances using the cached participants data
                return cachedTeilnehmerData.Where(x => segIds.Contains(x.ZusatzID)).ToList();
            }
            else
            {
                return teilnehmer.GetAllParticipantsOfAGroup();
            }
        }

        /// <summary>
        /// Null or empty input gives an empty new wrapper rather than null. Any other text is
        /// deserialized by Json.NET, and text that is not valid JSON makes it throw.
        /// </summary>
        public static UserHierarchyWrapper GetUserHierarchy(string strUserHierarchy)
        {
            var wrapper = new UserHierarchyWrapper();
            if (!string.IsNullOrEmpty(strUserHierarchy))
                wrapper = JsonConvert.DeserializeObject<UserHierarchyWrapper>(strUserHierarchy);
            return wrapper;
        }

        /// <summary>
        /// Segment discovery only goes past the user's own relations when DienstgruppenKlasse is
        /// set and its Zweig is not 0. The walk then adds segments from subordinates up to four
        /// levels deep, and the result is committed at the end.
        /// </summary>
        public static void PopulateUserHierarchy(UnitOfWork ses, string userID)
        {
            // This list is only used to test for overlap: if any reached segment appears in it,
            // the records with ZusatzID 393 and 390 are appended below.
            List<string> excludedSegments = new List<string> { "2500", "4510", "2515", "2603", "2504", "2602", "2604", "2609", "2608", "3101", "2600", "2610", "2511", "3503", "3504", "2601", "2606", "2605", "2536" };
            //initialize vars
            var TeilnehmerRelations = new XPCollection<tblTeilnehmerRelations>(ses);
            // Both collections are created fresh from ses on each call; this local hides the
            // static field of the same name.
            var dataTeilnehmer = new XPCollection<tblTeilnehmer>(ses);

            //get teilnehmer
            var teilnehmer = dbLookUp.getTeilnehmerByRepID(userID, ses);

            // Starts with the segments of every relation in which the user is either the boss or
            // the subordinate.
            List<string> strSegments = TeilnehmerRelations.Where(c => c.RefBossGuid == userID || c.RefSubordinateGuid == userID).Select(c => c.RefSegmentID).Distinct().ToList();

            //skip accounts that have dienstgruppenklasse null
            if (teilnehmer.DienstgruppenKlasse != null)
            {
                // Without a DienstgruppenKlasse, or with Zweig equal to 0, only the direct
                // segments from the line above are used.
                if (teilnehmer.DienstgruppenKlasse.Zweig != 0)
                {
                    //get subordinates the 'simplest' way of doing it
                    List<string> sub = TeilnehmerRelations.Where(c => c.RefBossGuid == userID && c.Art != tblTeilnehmerRelations.RelationCategory.BossToCompany).Select(c => c.RefSubordinateGuid).Distinct().ToList();
                    //get segments for subordinates
                    List<string> lstSegments = TeilnehmerRelations.Where(c => strSegments.Contains(c.RefSegmentID) == false && sub.Contains(c.RefBossGuid)).Select(c => c.RefSegmentID).Distinct().ToList();
                    if (lstSegments.Count > 0)
                        strSegments.AddRange(lstSegments);
                    //get subordinates, segments, subordinates, segments, subordinates, segments, subordinates, segments (better written as a loop, give up on trying not to have side effect)
                    int count = 0;
                    // count is checked before it is incremented, so passes run with count 0, 1 and
                    // 2 and the loop breaks at 3. This allows at most three levels below the
                    // direct subordinates.
                    while (sub.Count > 0)
                    {
                        if (count > 2)
                        {
                            break;
                        }
                        count++;
                        // The lambda below needs the previous level while sub is reassigned. It
                        // excludes only subordinates found in that previous level, not those from
                        // earlier levels, so the pass limit is what bounds a cycle.
                        List<string> strSubTemp = sub;
                        sub = TeilnehmerRelations.Where(c => strSubTemp.Contains(c.RefBossGuid) && strSubTemp.Contains(c.RefSubordinateGuid) == false
                         && c.Art != tblTeilnehmerRelations.RelationCategory.BossToCompany
                         ).Select(c => c.RefSubordinateGuid).Distinct().ToList();
                        // Takes segment IDs from relations whose boss is in the new level,
                        // skipping IDs already collected.
                        lstSegments = TeilnehmerRelations.Where(c => strSegments.Contains(c.RefSegmentID) == false && sub.Contains(c.RefBossGuid)).Select(c => c.RefSegmentID).Distinct().ToList();
                        if (lstSegments.Count > 0)
                            strSegments.AddRange(lstSegments);
                    }
                }
            }

            //find segments teilnehmer
            List<tblTeilnehmer> dataSegTeilnehmer = dataTeilnehmer.Where(t => strSegments.Contains(t.ZusatzID) && !string.IsNullOrEmpty(t.Anrede) && t.Anrede != "Träger").ToList();
            // dataSegTeilnehmer holds the records whose ZusatzID is a reached segment and whose
            // Anrede is non-empty and not "Träger". Both blocks test the same condition, so the
            // 393 and 390 records are added together or not at all.
            if (strSegments.Intersect(excludedSegments).Any())
            {
                CriteriaOperator filterCriteria = CriteriaOperator.Parse("[ZusatzID] = ?", 393);
                tblTeilnehmer AddSegment = ses.FindObject<tblTeilnehmer>(filterCriteria);
                dataSegTeilnehmer.Add(AddSegment);
            }
            if (strSegments.Intersect(excludedSegments).Any())
            {
                CriteriaOperator filterCriteria = CriteriaOperator.Parse("[ZusatzID] = ?", 390);
                tblTeilnehmer AddSegment = ses.FindObject<tblTeilnehmer>(filterCriteria);
                dataSegTeilnehmer.Add(AddSegment);
            }
            // Sorting is by the ZusatzID string, not its number. For example, "390", "2500" and
            // "393" sort to "2500", "390", "393".
            dataSegTeilnehmer = dataSegTeilnehmer.OrderBy(x => x.ZusatzID).ToList();

            UserHierarchyWrapper wrapper = new UserHierarchyWrapper();
            // This is the same lookup as the teilnehmer fetched earlier; the returned object is
            // the one that receives the JSON and is saved.
            var requestTeilnehmer = dbLookUp.getTeilnehmerByRepID(userID, ses);
            List<SegmentUserS> listsegtn = new List<SegmentUserS>();
            //for each segment, get a list of participants for teilnehmer
            foreach (tblTeilnehmer seg in dataSegTeilnehmer)
            {
                SegmentUserS sgtn = new SegmentUserS();
                sgtn.ID = seg.ZusatzID;
                List<int> lstparticipants = new List<int>();
                //get participants, use rules to filter next call
                var lstparticipantstn = GetParticipantsList(requestTeilnehmer, seg, TeilnehmerRelations, dataTeilnehmer);
                foreach (tblTeilnehmer participant in lstparticipantstn)
                {
                    lstparticipants.Add(participant.TNID);
                }
                // The TNIDs keep the order returned by GetParticipantsList, which sorts each
                // branch by Nachname.
                sgtn.ParticipantsList = lstparticipants;
                listsegtn.Add(sgtn);
            }
            wrapper.SegmentsList = listsegtn;
            string strHierarchy = JsonConvert.SerializeObject(wrapper, Formatting.Indented); ;
            requestTeilnehmer.UserHierarchy = strHierarchy;
            requestTeilnehmer.Save();
            // Save only marks the object inside the unit of work; CommitChanges writes it and any
            // other pending changes in ses.
            ses.CommitChanges();
            // Logs the user's display name and the number of segments stored.
            Console.WriteLine(String.Format("{0} - {1}", requestTeilnehmer.DisplayName, wrapper.SegmentsList.Count));
        }

        /// <summary>
        /// Unlike the UnitOfWork overload, there is no DienstgruppenKlasse check, the subordinate
        /// walk allows more passes, and the static collections are reused. Nothing is committed
        /// here.
        /// </summary>
        public static void PopulateUserHierarchy(Session ses, string userID)
        {
            List<string> excludedSegments = new List<string> { "2500", "4510", "2515", "2603", "2504", "2602", "2604", "2609", "2608", "3101", "2600", "2610", "2511", "3503", "3504", "2601", "2606", "2605", "2536" };
            //initialize vars
            if (relations == null) relations = new XPCollection<tblTeilnehmerRelations>(ses);
            if (dataTeilnehmer == null) dataTeilnehmer = new XPCollection<tblTeilnehmer>(ses);

            List<string> strSegments = relations.Where(c => c.RefBossGuid == userID || c.RefSubordinateGuid == userID).Select(c => c.RefSegmentID).Distinct().ToList();

                    //get subordinates the 'simplest' way of doing it
                    List<string> sub = relations.Where(c => c.RefBossGuid == userID && c.Art != tblTeilnehmerRelations.RelationCategory.BossToCompany).Select(c => c.RefSubordinateGuid).Distinct().ToList();
                    //get segments for subordinates
                    List<string> lstSegments = relations.Where(c => strSegments.Contains(c.RefSegmentID) == false && sub.Contains(c.RefBossGuid)).Select(c => c.RefSegmentID).Distinct().ToList();
                    if (lstSegments.Count > 0)
                        strSegments.AddRange(lstSegments);
                    //get subordinates, segments, subordinates, segments, subordinates, segments, subordinates, segments (better written as a loop, give up on trying not to have side effect)
                    int count = 0;
                    while (sub.Count > 0)
                    {
                        // Passes run with count 0 through 6, so up to seven levels are added below
                        // the direct subordinates.
                        if (count > 6)
                        {
                            break;
                        }
                        count++;
                        List<string> strSubTemp = sub;
                        sub = relations.Where(c => strSubTemp.Contains(c.RefBossGuid) && strSubTemp.Contains(c.RefSubordinateGuid) == false
                         && c.Art != tblTeilnehmerRelations.RelationCategory.BossToCompany
                         ).Select(c => c.RefSubordinateGuid).Distinct().ToList();
                        lstSegments = relations.Where(c => strSegments.Contains(c.RefSegmentID) == false && sub.Contains(c.RefBossGuid)).Select(c => c.RefSegmentID).Distinct().ToList();
                        if (lstSegments.Count > 0)
                            strSegments.AddRange(lstSegments);
                    }

            //find segments teilnehmer
            List<tblTeilnehmer> dataSegTeilnehmer = dataTeilnehmer.Where(t => strSegments.Contains(t.ZusatzID) && !string.IsNullOrEmpty(t.Anrede) && t.Anrede != "Träger").ToList();
            if (strSegments.Intersect(excludedSegments).Any())
            {
                CriteriaOperator filterCriteria = CriteriaOperator.Parse("[ZusatzID] = ?", 393);
                tblTeilnehmer AddSegment = ses.FindObject<tblTeilnehmer>(filterCriteria);
                dataSegTeilnehmer.Add(AddSegment);
            }
            if (strSegments.Intersect(excludedSegments).Any())
            {
                CriteriaOperator filterCriteria = CriteriaOperator.Parse("[ZusatzID] = ?", 390);
                tblTeilnehmer AddSegment = ses.FindObject<tblTeilnehmer>(filterCriteria);
                dataSegTeilnehmer.Add(AddSegment);
            }
            dataSegTeilnehmer = dataSegTeilnehmer.OrderBy(x => x.ZusatzID).ToList();

            UserHierarchyWrapper wrapper = new UserHierarchyWrapper();
            var requestTeilnehmer = dbLookUp.getTeilnehmerByRepID(userID, ses);
            List<SegmentUserS> listsegtn = new List<SegmentUserS>();
            //for each segment, get a list of participants for teilnehmer
            foreach (tblTeilnehmer seg in dataSegTeilnehmer)
            {
                SegmentUserS sgtn = new SegmentUserS();
                sgtn.ID = seg.ZusatzID;
                List<int> lstparticipants = new List<int>();
                //get participants, use rules to filter next call
                var lstparticipantstn = GetParticipantsList(requestTeilnehmer, seg, relations, dataTeilnehmer);
                foreach (tblTeilnehmer participant in lstparticipantstn)
                {
                    lstparticipants.Add(participant.TNID);
                }
                sgtn.ParticipantsList = lstparticipants;
                listsegtn.Add(sgtn);
            }
            wrapper.SegmentsList = listsegtn;
            string strHierarchy = JsonConvert.SerializeObject(wrapper, Formatting.Indented); ;
            requestTeilnehmer.UserHierarchy = strHierarchy;
            // Only Save is called; when ses is a UnitOfWork, the caller must commit it for the
            // change to be stored.
            requestTeilnehmer.Save();
            Console.WriteLine(String.Format("{0} - {1}", requestTeilnehmer.DisplayName, wrapper.SegmentsList.Count));
        }

        /// <summary>
        /// The first branch is taken when the user has a GroupIndex that is neither 0 nor their own
        /// TNID. In that branch, segments "393" and "390" use group membership, and other segments
        /// use a full subordinate walk. The second branch is for any other user and walks only
        /// relations inside the given segment.
        /// </summary>
        public static List<tblTeilnehmer> GetParticipantsList(tblTeilnehmer teilnehmer, tblTeilnehmer SegmentID, XPCollection<tblTeilnehmerRelations> TeilnehmerRelations, XPCollection<tblTeilnehmer> dataTeilnehmer)
        {
            List<tblTeilnehmer> participantList = new List<tblTeilnehmer>();
            List<tblTeilnehmer> alldataTeilnehmer = new List<tblTeilnehmer>();
            if (teilnehmer.GroupIndex != 0 && teilnehmer.GroupIndex != teilnehmer.TNID)
            {
                // this should work for HQ, PitCrew and Sonderaccounts
                if (SegmentID.ZusatzID == "393")
                {
                    // Candidates are the records whose GroupIndex equals the segment record's
                    // TNID.
                    participantList = dataTeilnehmer.Where(t => t.GroupIndex == SegmentID.TNID && !t.IsMystified).ToList();
                    // Direct subordinates are found by RefBossTNID rather than by guid. The user's
                    // own repGuid is then added, so the user is kept if they are a group member.
                    List<string> strSegments = TeilnehmerRelations.Where(c => c.RefBossTNID == teilnehmer.TNID && c.Art != tblTeilnehmerRelations.RelationCategory.BossToCompany).Select(c => c.RefSubordinateGuid).Distinct().ToList();
                    if (strSegments.Contains(teilnehmer.repGuid) == false)
                        strSegments.Add(teilnehmer.repGuid);
                    participantList = participantList.Where(t => strSegments.Contains(t.repGuid)).OrderBy(t => t.Nachname).ToList();
                    alldataTeilnehmer.AddRange(participantList);
                }
                else if (SegmentID.ZusatzID == "390")
                {
                    // Same rule as the "393" branch: group members limited to the user and their
                    // direct subordinates, sorted by Nachname.
                    participantList = dataTeilnehmer.Where(t => t.GroupIndex == SegmentID.TNID && !t.IsMystified).OrderBy(t=>t.Nachname).ToList();
                    List<string> strSegments = TeilnehmerRelations.Where(c => c.RefBossTNID == teilnehmer.TNID && c.Art != tblTeilnehmerRelations.RelationCategory.BossToCompany).Select(c => c.RefSubordinateGuid).Distinct().ToList();
                    if (strSegments.Contains(teilnehmer.repGuid) == false)
                        strSegments.Add(teilnehmer.repGuid);
                    participantList = participantList.Where(t => strSegments.Contains(t.repGuid)).OrderBy(t => t.Nachname).ToList();
                    alldataTeilnehmer.AddRange(participantList);
                }
                else
                {
                    //initial bosses
                    List<string> parentSegmentSubordinates = TeilnehmerRelations.Where(c => c.RefBossGuid == teilnehmer.repGuid && c.Art != tblTeilnehmerRelations.RelationCategory.BossToCompany).Select(c => c.RefSubordinateGuid).Distinct().ToList();
                    //React: This loop has problems in case of Relation to Virtual Company (for example) with option (in Field 'Art') Boss to Comany (tblTeilnehmerRelations). This parameter 'Boss to Comany' must not taken into calculation 
                    //get subordinates, segments, subordinates, segments, subordinates, segments, subordinates, segments (better written as a loop, give up on trying not to have side effect)
                    List<string> lstsub = TeilnehmerRelations.Where(c => c.RefBossGuid != teilnehmer.repGuid
                     && parentSegmentSubordinates.Contains(c.RefBossGuid) && parentSegmentSubordinates.Contains(c.RefSubordinateGuid) == false
                     && c.Art != tblTeilnehmerRelations.RelationCategory.BossToCompany
                     ).Select(c => c.RefSubordinateGuid).Distinct().ToList();
                    // Each pass keeps only the relations whose boss was found in the previous pass
                    // and whose subordinate was not collected in any earlier pass. So the walk stops when a level adds
                    // nobody new. There is no pass limit here, unlike the populate methods.
                    while (lstsub.Count > 0)
                    {
                        // Example: the user is boss of B, B is boss of C, and C is boss of D.
                        // Starting from [B] with lstsub [C], the first pass adds C and finds D,
                        // and the second adds D and finds nobody, ending with [B, C, D].
                        List<string> strSubTemp = lstsub;
                        parentSegmentSubordinates.AddRange(strSubTemp);
                        lstsub = TeilnehmerRelations.Where(c => c.RefBossGuid != teilnehmer.repGuid
                         && strSubTemp.Contains(c.RefBossGuid) && parentSegmentSubordinates.Contains(c.RefSubordinateGuid) == false
                         && c.Art != tblTeilnehmerRelations.RelationCategory.BossToCompany
                         ).Select(c => c.RefSubordinateGuid).Distinct().ToList();
                    }
                    // The user is added as well, so the user's own relations in this segment are
                    // included below.
                    if (parentSegmentSubordinates.Contains(teilnehmer.repGuid) == false)
                        parentSegmentSubordinates.Add(teilnehmer.repGuid);
                    // Takes the subordinate of every non-BossToCompany relation in this segment
                    // that touches a collected person on either side. A collected boss therefore
                    // also brings in their subordinates in this segment.
                    List<string> strSegment = TeilnehmerRelations.Where(c => (parentSegmentSubordinates.Contains(c.RefSubordinateGuid) || parentSegmentSubordinates.Contains(c.RefBossGuid)) && c.RefSegmentID == SegmentID.ZusatzID
                         && c.Art != tblTeilnehmerRelations.RelationCategory.BossToCompany
                    ).Select(c => c.RefSubordinateGuid).ToList();
                    List<string> strParticipants = strSegment.Distinct().ToList();
                    List<string> dataAccountServices = LoadAccountServiceTeilnehmers(dataTeilnehmer);
                    // For service-associated users, when any service records exist, a participant
                    // must also have a GroupIndexRepGuid among the service repGuids and a
                    // getSecondCustomerContactDetails value equal to the segment ID.
                    if (teilnehmer.ServiceAssociatedAccount && dataAccountServices.Count > 0)
                        participantList = dataTeilnehmer.Where(t => strParticipants.Contains(t.repGuid) && dataAccountServices.Contains(t.GroupIndexRepGuid) && t.getSecondCustomerContactDetails == SegmentID.ZusatzID && !t.IsMystified).OrderBy(t => t.Nachname).ToList();
                    else
                        participantList = dataTeilnehmer.Where(t => strParticipants.Contains(t.repGuid) && !t.IsMystified).OrderBy(t => t.Nachname).ToList();
                    alldataTeilnehmer.AddRange(participantList);
                }
            }
            else
            {
                // Here the walk starts only from relations in which the user is boss within this
                // segment.
                List<string> strSegments = TeilnehmerRelations.Where(c => c.RefBossGuid == teilnehmer.repGuid && c.RefSegmentID == SegmentID.ZusatzID
                         && c.Art != tblTeilnehmerRelations.RelationCategory.BossToCompany
                ).Select(c => c.RefSubordinateGuid).Distinct().ToList();
                List<string> lstsub2 = TeilnehmerRelations.Where(c => c.RefBossGuid != teilnehmer.repGuid && strSegments.Contains(c.RefBossGuid) && strSegments.Contains(c.RefSubordinateGuid) == false && c.RefSegmentID == SegmentID.ZusatzID
                         && c.Art != tblTeilnehmerRelations.RelationCategory.BossToCompany
                         ).Select(c => c.RefSubordinateGuid).Distinct().ToList();
                // This uses the same level-by-level walk as the first branch, but every relation
                // must also belong to the given segment.
                while (lstsub2.Count > 0)
                {
                    List<string> strSubTemp = lstsub2;
                    strSegments.AddRange(strSubTemp);
                    lstsub2 = TeilnehmerRelations.Where(c => c.RefBossGuid != teilnehmer.repGuid && strSubTemp.Contains(c.RefBossGuid) && strSegments.Contains(c.RefSubordinateGuid) == false && c.RefSegmentID == SegmentID.ZusatzID
                         && c.Art != tblTeilnehmerRelations.RelationCategory.BossToCompany).Select(c => c.RefSubordinateGuid).Distinct().ToList();
                }
                // Adding the user's own repGuid keeps the user in the result even when they have
                // no relations in this segment.
                if (strSegments.Contains(teilnehmer.repGuid) == false)
                    strSegments.Add(teilnehmer.repGuid);
                
                List<string> dataAccountServices = LoadAccountServiceTeilnehmers(dataTeilnehmer);
                participantList = dataTeilnehmer.Where(t => strSegments.Contains(t.repGuid) && !t.IsMystified).OrderBy(t => t.Nachname).ToList();
                alldataTeilnehmer.AddRange(participantList);
            }
            // Each branch does a single AddRange into an empty list, so the result equals that
            // branch's participantList.
            return alldataTeilnehmer;
        }

        /// <summary>
        /// Returns the repGuids of records whose ZusatzID is 393, 390, 398 or 399. It scans the
        /// whole collection on every call, and GetParticipantsList calls it once per segment in its
        /// general cases.
        /// </summary>
        public static List<string> LoadAccountServiceTeilnehmers(XPCollection<tblTeilnehmer> dataTeilnehmer)
        {
            List<string> lstServices = new List<string> { "393", "390", "398", "399" };
            return dataTeilnehmer.Where(t => lstServices.Contains(t.ZusatzID)).Select(t => t.repGuid).ToList();
        }
    }
}
