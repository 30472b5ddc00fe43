/*
 * Extension methods on tblTeilnehmer that resolve a participant's group and superior, read and
 * reorder its contact details, test for open SEPA entries and turn a company into a course
 * location. Lookups run in the participant's own Session, while CreateStandort builds its records
 * in a fresh UnitOfWork and commits them together. GetSuperiorOrParent is the shared fallback: it
 * returns the participant itself when no parent is found, which SetRelationTextToTblTeilnehmer and
 * GetSuperiorByNMRelationsTable rely on. Settings come from the publicProperties and globaleWerte
 * singletons, and CreateStandort takes its address from GetAdressOfCompany.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using MITETOR.classes;
using KursOrganizer;

namespace K3Daten;

/// <summary>
/// Funktionen für Teilnehmer
/// </summary>
public static class ParticipantsExtensions
{
    /// <summary>
    /// Sets the parent relation texts (name, city, additional company text) of the participant
    /// </summary>
    /// <param name="teilnehmerToProcess"></param>
    /// <returns></returns>
    public static bool SetRelationTextToTblTeilnehmer(this tblTeilnehmer teilnehmerToProcess)
    {
        // Parent texts are derived here only when a group guid is set; otherwise they stay as they
        // are unless the payer block below overwrites them.
        if (!string.IsNullOrEmpty(teilnehmerToProcess.GroupIndexRepGuid))
        {
            // GetSuperiorOrParent falls back to the participant itself, so superior is the
            // participant whenever the group guid matches no record.
            var superior =
                teilnehmerToProcess
                .GetSuperiorOrParent();

            if (superior != null)
            {
                // Each text is assigned only when it differs, so unchanged values are not
                // rewritten on the persistent object.
                if (teilnehmerToProcess.ParentNameIfSet != superior.DisplayName)
                    teilnehmerToProcess.ParentNameIfSet = superior.DisplayName;

                if (teilnehmerToProcess.ParentCityIfSet != superior.getCity)
                    teilnehmerToProcess.ParentCityIfSet = superior.getCity;

                if (teilnehmerToProcess.ParentZusatzIfSet != superior.FirmenzusatzText)
                    teilnehmerToProcess.ParentZusatzIfSet = superior.FirmenzusatzText;
            }

            // A matching TNID means the lookup found no parent and returned the participant
            // itself; the copies made just above are then replaced by the no-relation text with a
            // blank city and a blank extra text.
            if (superior != null && superior.TNID == teilnehmerToProcess.TNID)
            {
                teilnehmerToProcess.ParentNameIfSet = "keine Beziehung";
                teilnehmerToProcess.ParentCityIfSet = "";
                teilnehmerToProcess.ParentZusatzIfSet = "";
            }

            if (superior == null)
            {
                teilnehmerToProcess.ParentNameIfSet = "keine Beziehung";
                teilnehmerToProcess.ParentCityIfSet = "";
                teilnehmerToProcess.ParentZusatzIfSet = "";
            }
        }

        // This block runs after the group block, so for a payer its values win. A payer with at
        // least one group member shows its own name, city and company text as parent; with none it
        // gets the no-relation text.
        if (teilnehmerToProcess.Payer)
        {
            var avail = teilnehmerToProcess.GetAllParticipantsOfAGroup().Count;
            if (avail > 0)
            {
                teilnehmerToProcess.ParentNameIfSet = teilnehmerToProcess.DisplayName;
                teilnehmerToProcess.ParentCityIfSet = teilnehmerToProcess.getCity;
                teilnehmerToProcess.ParentZusatzIfSet = teilnehmerToProcess.FirmenzusatzText;
            }
            else
            {
                teilnehmerToProcess.ParentNameIfSet = "keine Beziehung";
                teilnehmerToProcess.ParentCityIfSet = "";
                teilnehmerToProcess.ParentZusatzIfSet = "";
            }
        }

        // The result is always true; no Save is called here, so the changed texts persist only
        // when the caller saves the participant.
        return true;
    }

    /// <summary>
    /// Returns the itemContent of the first contact detail whose methodName equals the given name
    /// exactly (ordinal, case-sensitive); a null participant or no match gives an empty string.
    /// </summary>
    public static string GetContactMethodByNameOfGivenTeilnehmer(this tblTeilnehmer teilnehmerToCheck,
                                                                 string methodName)
    {
        if (teilnehmerToCheck == null)
            return string.Empty;

        var found = teilnehmerToCheck
                        .TeilnehmerKontaktDetails
                        .Where(x => x.methodName == methodName)
                        .FirstOrDefault();

        if (found == null)
            return string.Empty;

        return found.itemContent;
    }

    /// <summary>
    /// Sets the order numbers to fields methodName in tblContactDetails
    /// </summary>
    /// <param name="teilnehmerToCheck"></param>
    /// <returns></returns>
    public static bool SetContactDetailsOrderFromConfig(this tblTeilnehmer teilnehmerToCheck)
    {
        // Any exception, including one from a null participant or a failing Save, is swallowed and
        // reported as false; details saved before the failure keep their new order.
        try
        {
            foreach (var con in teilnehmerToCheck.TeilnehmerKontaktDetails)
            {
                // FirstOrDefault yields 0 when no configuration entry has this method name.
                int orderNumberFromConfig = publicProperties
                                             .Instance()
                                             .ContactsOrdering
                                             .Configuration
                                             .Where(x => x.MethodName == con.methodName)
                                             .Select(x => x.OrderNumber)
                                             .FirstOrDefault();

                // A 0 therefore means unconfigured or configured as 0, and such a method gets
                // order 100; a method missing from the config with stored order 3 is changed to
                // 100 and saved.
                if (orderNumberFromConfig == 0)
                    orderNumberFromConfig = 100;

                // Only details whose order changed are saved, each with its own Save call.
                if (con.Order != orderNumberFromConfig)
                {
                    con.Order = orderNumberFromConfig;
                    con.Save();
                }
            }
        }
        catch
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Returns a list of all participants with the same group/repGuid code;
    /// if tblTeilnehmer.repGuid == tblTeilnehmer.Groupid = configured culture- the given client is a group;
    /// in that case all contacts are returned;
    /// </summary>
    /// <param name="teilnehmer"></param>
    /// <returns></returns>
    public static List<tblTeilnehmer> GetAllParticipantsOfAGroup(this tblTeilnehmer teilnehmer)
    {
        XPQuery<tblTeilnehmer> tblTeilnehmerXPQ = new XPQuery<tblTeilnehmer>(teilnehmer.Session);
        bool noGroupRepGuidRegFile = false;
        string group = teilnehmer.GroupIndexRepGuid;

        // A missing group guid and the Guid.Empty text are treated alike, so both take the
        // GroupIndex or ReferenceRepGuid path.
        if (string.IsNullOrEmpty(group) || group == System.Guid.Empty.ToString())
            noGroupRepGuidRegFile = true;

        if (noGroupRepGuidRegFile)
        {
            List<tblTeilnehmer> participants = new List<tblTeilnehmer>();

            // get all VPs the sales side
            if (teilnehmer.GroupIndex != 0)
            {
                // With a non-zero GroupIndex, every non-mystified participant sharing that
                // GroupIndex is returned, ordered by Nachname; if GroupIndex 5 is shared by three
                // visible rows, those three come back.
                var res = tblTeilnehmerXPQ
                                .Where(d => d.GroupIndex == teilnehmer.GroupIndex && d.IsMystified == false)
                                .OrderBy(d => d.Nachname)
                                .ToList();

                // When the query finds nothing, the participant alone is returned, so this branch
                // never yields an empty list.
                if (res.Count > 0)
                    participants.AddRange(res);
                else
                    participants.Add(teilnehmer);
            }
            else //get all VPs the client side
            {
                // With GroupIndex 0, the participants whose ReferenceRepGuid equals this
                // participant's repGuid are returned, again without mystified rows and ordered by
                // Nachname.
                var res = tblTeilnehmerXPQ
                                .Where(d => d.ReferenceRepGuid == teilnehmer.repGuid && d.IsMystified == false)
                                .OrderBy(d => d.Nachname)
                                .ToList();

                if (res.Count > 0)
                    participants.AddRange(res);
                else
                    participants.Add(teilnehmer);
            }
            return participants;
        }
        else
        {
            if (string.IsNullOrEmpty(group))
            {
                var res = new List<tblTeilnehmer>();
                res.Add(teilnehmer);
                return res;
            }
            else
            {
                // With a group guid set, members are matched on GroupIndexRepGuid with no self
                // fallback, so the list can be empty, and the participant itself appears only if
                // it is not mystified.
                var results = tblTeilnehmerXPQ.Where(d => d.GroupIndexRepGuid == group && d.IsMystified == false).OrderBy(d => d.Nachname);
                return results.ToList();
            }
        }
    }

    public static tblTeilnehmer GetSuperiorOrParent(this tblTeilnehmer teilnehmer)
    {
        // GroupIndexRepGuid is resolved through dbLookUp.getTeilnehmerByRepID; when that gives
        // nothing the participant itself is returned, so the result is never null.
        var superior = dbLookUp.getTeilnehmerByRepID(teilnehmer.GroupIndexRepGuid, teilnehmer.Session);

        if (superior != null)
            return superior;

        return teilnehmer;
    }

    /// <summary>
    /// Get the manager of the given participant; first prio is on subordinates- secondary prio is Vertriebspartner
    /// </summary>
    /// <param name="teilnehmer"></param>
    /// <returns></returns>
    public static tblTeilnehmer GetSuperiorByNMRelationsTable(this tblTeilnehmer teilnehmer)
    {
        // Relations of Art '1' whose RefSubordinateGuid is this participant's repGuid are tried
        // first.
        using (XPCollection tblRelations = new XPCollection(teilnehmer.Session, typeof(tblTeilnehmerRelations),
            CriteriaOperator.Parse("Art = '1' AND RefSubordinateGuid = ?", teilnehmer.repGuid)))
        {
            if (tblRelations != null && tblRelations.Count > 0)
            {
                // Only the first relation counts, because both branches return. If its RefBossGuid
                // matches no participant, the search ends with GetSuperiorOrParent and the Art '2'
                // relations are not consulted.
                foreach (tblTeilnehmerRelations tblRelation in tblRelations)
                {
                    tblTeilnehmer teil = teilnehmer.Session.FindObject<tblTeilnehmer>(new BinaryOperator("repGuid", tblRelation.RefBossGuid));

                    if (teil == null)
                    {
                        return teilnehmer.GetSuperiorOrParent();
                    }
                    else

                        return teil;
                }
            }
        }

        // Reached only when no Art '1' relation exists; Art '2' relations are handled the same
        // way.
        using (XPCollection tblRelations = new XPCollection(teilnehmer.Session, typeof(tblTeilnehmerRelations),
            CriteriaOperator.Parse("Art = '2' AND RefSubordinateGuid = ?", teilnehmer.repGuid)))
        {
            if (tblRelations != null && tblRelations.Count > 0)
            {
                foreach (tblTeilnehmerRelations tblRelation in tblRelations)
                {
                    tblTeilnehmer teil = teilnehmer.Session.FindObject<tblTeilnehmer>(new BinaryOperator("repGuid", tblRelation.RefBossGuid));

                    if (teil == null)
                    {
                        return teilnehmer.GetSuperiorOrParent();
                    }
                    else

                        return teil;
                }
            }
        }
        // With no relation of either kind, the group lookup decides, and it may return the
        // participant itself.
        return teilnehmer.GetSuperiorOrParent();
    }

    public static string GetSuperiorEMailByNMRelationsTable(this tblTeilnehmer teilnehmer)
    {
        // Only Art '2' relations are considered, and as in GetSuperiorByNMRelationsTable only the
        // first one is read.
        var tblRelations = new XPCollection<tblTeilnehmerRelations>(teilnehmer.Session, CriteriaOperator.Parse("Art = '2' AND RefSubordinateGuid = ?", teilnehmer.repGuid));

        if (tblRelations != null && tblRelations.Count > 0)
        {
            foreach (tblTeilnehmerRelations tblRelation in tblRelations)
            {
                tblTeilnehmer teil = teilnehmer.Session.FindObject<tblTeilnehmer>(new BinaryOperator("repGuid", tblRelation.RefBossGuid));

                if (teil == null)
                {
                    // A boss guid that matches no participant gives an empty string, with no group
                    // fallback.
                    return string.Empty;
                }
                else
                {
                    // The configured standard e-mail method name picks which contact of the boss
                    // getExtendedContact reads; with no method configured the result is empty.
                    if (!string.IsNullOrEmpty(publicProperties.Instance().PropertiesClass.StandardEMailMethodeFuerDenVersand))
                        return teil.getExtendedContact(publicProperties.Instance().PropertiesClass.StandardEMailMethodeFuerDenVersand);
                    else return string.Empty;
                }
            }

        }
        return string.Empty;
    }

    /// <summary>
    /// Checks if there are any open SEPA invoices for the participant
    /// </summary>
    /// <param name="teilnehmer"></param>
    /// <returns></returns>
    public static bool HasSEPAInvoices(this tblTeilnehmer teilnehmer)
    {
        XPQuery<tblCashTermine> tblCashTermineXPQ = new XPQuery<tblCashTermine>(teilnehmer.Session);
        // Counts cash entries whose Besteller is this participant, that carry a SEPA end-to-end
        // reference, have GroupForSummaryInt above 0 and are not entwertet; one such entry is
        // enough for true.
        var avail = tblCashTermineXPQ
                                .Where(c => c.Besteller == teilnehmer
                                && !string.IsNullOrEmpty(c.SEPAUsedEndToEndReference)
                                && c.GroupForSummaryInt > 0)
                                .Where(c => c.entwertet == false).Count();

        if (avail > 0)
            return true;

        return false;


    }

    /// <summary>
    /// Returns the valid adress for a participant;
    /// if there are more adresses assigned- for "Company" records only the first will be taken (sorted by OID)
    /// </summary>
    /// <param name="teilnehmer"></param>
    /// <returns></returns>
    public static tblAdresse GetAdressOfCompany(this tblTeilnehmer teilnehmer)
    {
        // A company record uses its own first address, or null when it has none.
        if (teilnehmer.isFirmenEintrag)
        {
            return teilnehmer.TeilnehmerAdresse.Count > 0 ? teilnehmer.TeilnehmerAdresse[0] : null;
        }

        // Other participants need a non-blank ReferenceRepGuid; the address then comes from the
        // record found by GroupIndexRepGuid and is null when there is no such record or it has no
        // address.
        if (string.IsNullOrWhiteSpace(teilnehmer.ReferenceRepGuid))
        {
            return null;
        }

        var superior = dbLookUp.getTeilnehmerByRepID(teilnehmer.GroupIndexRepGuid, teilnehmer.Session);
        if (superior == null)
            return null;
        return superior.TeilnehmerAdresse.Count > 0 ? superior.TeilnehmerAdresse[0] : null;
    }

    /// <summary>
    /// Creates a locations entry from the given participant-
    /// the adress will be set a active adress; the replication guid will be saved;
    /// the detailed room info will set to "1"
    /// </summary>
    /// <param name="firma"></param>
    /// <returns></returns>
    public static tblKursstandorte CreateStandort(this tblTeilnehmer firma)
    {
        // The null-conditional read lets a null firma reach the null check below instead of
        // throwing here.
        var session = firma?.Session;

        if (firma == null)
            return null;

        // An existing link row for this repGuid means the location already exists; it is returned
        // and nothing new is created.
        tblNMStandortTeilnehmer std = session.FindObject<tblNMStandortTeilnehmer>(new BinaryOperator("lodadedTeilnehmer.repGuid", firma.repGuid));

        if (std == null)
        {
            // New records go into a separate UnitOfWork, not firma's Session, so the returned new
            // location belongs to this unit of work.
            UnitOfWork uwork = globaleWerte.Instance().dbConnect.GetNewUnitOfWork();
            var adr = firma.GetAdressOfCompany();

            // Without an address nothing is created and the unit of work is left uncommitted.
            if (adr == null)
                return null;

            tblKursstandorte newKursstandort = new tblKursstandorte(uwork);

            newKursstandort.Aktiv = true;
            newKursstandort.FaxZentrale = string.Empty;
            newKursstandort.ImWebAktiv = true;
            newKursstandort.Landeskennzeichen = adr.Landeskennzeichen;
            newKursstandort.PLZ = adr.PLZ;
            newKursstandort.Standort = adr.Ort;
            // The postcode also serves as the location short code.
            newKursstandort.Standortkuerzel = adr.PLZ;
            newKursstandort.Standortname = firma.OrganisationName;
            newKursstandort.STHausnummer = adr.Hausnummer;
            newKursstandort.Strasse = adr.Strasse;
            newKursstandort.Save();

            // Each new location gets one active room named "1", linked to it through both
            // reference properties and the location's detail collection.
            tblKursortDetails newRoom = new tblKursortDetails(uwork);
            newRoom.Raum = "1";
            newRoom.refTotblKurstandorte = newKursstandort;
            newRoom.tblKursstandorte = newKursstandort;
            newRoom.Aktiv = true;

            // With replication on, the room gets a new repGuid and a replication entry with status
            // neu; the link row below is handled the same way.
            if (globaleWerte.Instance().nutzeReplikation)
            {
                newRoom.repGuid = streamHelper.getGuid();

                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblKursstandortDetails,
                    replikationsStatus.repStatus.neu, newRoom.repGuid, null);
            }
            newRoom.Save();
            newKursstandort.xpStandortDetails.Add(newRoom);
            newKursstandort.Save();

            // The link ties the new location object to the participant by TNID.
            tblNMStandortTeilnehmer newNMStandortTeilnehmer = new tblNMStandortTeilnehmer(uwork);
            newNMStandortTeilnehmer.RefIDtblStandort = newKursstandort;
            newNMStandortTeilnehmer.RefIDtblTeilnehmer = firma.TNID;

            if (globaleWerte.Instance().nutzeReplikation)
            {
                newNMStandortTeilnehmer.repGuid = streamHelper.getGuid();

                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblNMStandortTeilnehmer,
                    replikationsStatus.repStatus.neu, newNMStandortTeilnehmer.repGuid, null);
            }
            newNMStandortTeilnehmer.Save();

            // Within a UnitOfWork the Save calls only queue the objects; location, room and link
            // are written together here.
            uwork.CommitChanges();
            return newKursstandort;
        }
        else
        {
            return std.RefIDtblStandort;
        }
    }
}
