/*
 * Turns a MarketingFilter into a list of marketing search records, and from those into
 * participants or participant ids. RunMarketingFilterQuery resets the shared QueryApplet and
 * appends a predicate for each active course, tariff, participant, participation-date and
 * booking-date criterion. It then takes the applet's current query as the main result. Two product
 * helpers add matches based on orders and on channel sets; Union merges them with the main result,
 * and each item becomes a MarketingSearchRecord whose participant is looked up in DataPool. The
 * two GetParticipant methods run that query and collect distinct participants by TNID for the
 * kinds a TeilnehmerArt value allows.
 */
#region Using Directives

using K3Daten;
using K3Daten.Data;
using K3Daten.Data.Comparer;
using K3Daten.Data.ContactAddressSelection;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Mail;
using DevExpress.Xpo;

#endregion Using Directives

namespace MITETOR.MarketingTool
{
    /// <summary>
    /// Builds and runs marketing queries over the tariff-participant rows of one data pool, holding
    /// one QueryApplet for its whole lifetime.
    /// </summary>
    internal class FilterQuery
    {
        #region Private Fields

        /// <summary>
        /// Shared by every call on this instance. RunMarketingFilterQuery resets it and appends
        /// predicates, and the product helpers read its current query afterwards, so a run and the
        /// helpers it calls must not interleave with another run on the same object.
        /// </summary>
        private readonly QueryApplet _queryApplet;

        #endregion

        #region Public Constructors

        /// <summary>
        /// The orJoining flag goes to the applet unchanged. The applet only ever sees rows whose
        /// RefToTeilnehmer is not null, which lets the participant predicates below dereference
        /// RefToTeilnehmer without a null check.
        /// </summary>
        public FilterQuery(bool orJoining, IMarketingQueriesDataPool dataPool)
        {
            DataPool = dataPool;
            _queryApplet = new QueryApplet(orJoining, DataPool.TarifeTeilnehmer.Where(x => x.RefToTeilnehmer != null));
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Supplies every source set used here: tariff participants, course groups, group details,
        /// categories, orders, products and the TNID-to-participant mapping used when building the
        /// records.
        /// </summary>
        public IMarketingQueriesDataPool DataPool { get; }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Returns null, not an empty list, when the filter yields no records; callers must check
        /// for null. The result keeps first-seen order, and a participant appears once even if they
        /// are participant on one record and orderer or reference participant on another.
        /// </summary>
        internal IList<tblTeilnehmer> GetParticipantsFromFilter(MarketingFilter marketingFilter, TeilnehmerArt supportedParticipantFilter)
        {
            // Any value that is not a declared member of TeilnehmerArt throws here, before any
            // query runs.
            if (!Enum.IsDefined(typeof(TeilnehmerArt), supportedParticipantFilter))
            {
                throw new ArgumentOutOfRangeException("supportedParticipantFilter", supportedParticipantFilter, "Der Wert ist ungültig");
            }

            // A null marketingFilter yields an empty list here, so it also ends in the null return
            // below.
            IList<MarketingSearchRecord> marketingFilterQueryResult = RunMarketingFilterQuery(marketingFilter);
            if (marketingFilterQueryResult == null
                || !marketingFilterQueryResult.Any())
            {
                // für folgende Verarbeitung muss ein entsprechendes Result bestehen ansonsten wird eine lehre HashSet/Liste übergeben
                return null;
            }

            // One id set covers all three roles. For example, if TNID 7 is the participant on the
            // first record and the invoice recipient on the second, only the first occurrence is
            // added.
            var              participantIds = new HashSet<int>();
            // Twice the record count is only an initial capacity; the list still grows if all
            // three roles add entries.
            List<tblTeilnehmer> participants   = new List<tblTeilnehmer>(marketingFilterQueryResult.Count * 2);
            foreach (MarketingSearchRecord marketingFilterResultItem in marketingFilterQueryResult)
            {
                // Assigned inside the conditions below, so each Get... call runs only after its
                // Has... check succeeded and only when the role is allowed.
                tblTeilnehmer participant, invoiceRecipient, record;

                // The three role checks run in the fixed order participant, orderer, reference
                // participant, and that order decides which record position a shared participant
                // is listed under.
                if (supportedParticipantFilter.SupportsTeilnehmer()
                    && marketingFilterResultItem.HasParticipant()
                    && !participantIds.Contains((participant = marketingFilterResultItem.GetParticipant()).TNID))
                {
                    // Teilnehmer kommt in die Auswertung
                    participantIds.Add(participant.TNID);
                    // The participant object comes from the search record, which received it from
                    // DataPool.TeilnehmerIdMapping when the record was built.
                    participants.Add(participant);
                }

                // Uses the same id set as the participant role, so an orderer who is already in
                // the list is skipped.
                if (supportedParticipantFilter.SupportsBesteller()
                    && marketingFilterResultItem.HasInvoiceRecipient()
                    && !participantIds.Contains((invoiceRecipient = marketingFilterResultItem.GetInvoiceRecipient()).TNID))
                {
                    // Besteller kommt in die Auswertung
                    participantIds.Add(invoiceRecipient.TNID);
                    // Added in the position where this record first contributes the orderer.
                    participants.Add(invoiceRecipient);
                }

                // The reference participant is the third role and is checked only when the filter
                // value supports references.
                if (supportedParticipantFilter.SupportsReferenz()
                    && marketingFilterResultItem.HasReferenceParticipant()
                    && !participantIds.Contains((record = marketingFilterResultItem.GetReferenceParticipant()).TNID))
                {
                    // Teilnehmer kommt in die Auswertung
                    participantIds.Add(record.TNID);
                    // Same role-independent de-duplication by TNID as the two blocks above.
                    participants.Add(record);
                }
            }

            return participants;
        }

        /// <summary>
        /// Same role selection and null-on-empty contract as GetParticipantsFromFilter, but it
        /// reads ids through TryGetParticipantIdOfKind instead of loading participant objects.
        /// </summary>
        internal IList<int> GetParticipantIdsFromFilter(MarketingFilter marketingFilter, TeilnehmerArt supportedParticipantFilter)
        {
            // Rejects undeclared TeilnehmerArt values with the same exception as the
            // object-returning variant.
            if (!Enum.IsDefined(typeof(TeilnehmerArt), supportedParticipantFilter))
            {
                throw new ArgumentOutOfRangeException("supportedParticipantFilter", supportedParticipantFilter, "Der Wert ist ungültig");
            }

            // Runs the full filter query; the records are only read for ids here.
            IList<MarketingSearchRecord> marketingFilterQueryResult = RunMarketingFilterQuery(marketingFilter);
            if (marketingFilterQueryResult == null
                || !marketingFilterQueryResult.Any())
            {
                // für folgende Verarbeitung muss ein entsprechendes Result bestehen ansonsten wird eine lehre HashSet/Liste übergeben
                return null;
            }

            // A single set holds ids from all roles, so an id is reported once whatever role it
            // came from.
            var participantIds = new HashSet<int>();
            foreach (MarketingSearchRecord marketingFilterResultItem in marketingFilterQueryResult)
            {
                // The id is taken only if the record reports one for the Teilnehmer kind;
                // otherwise the out value is not added.
                if (supportedParticipantFilter.SupportsTeilnehmer()
                    && marketingFilterResultItem.TryGetParticipantIdOfKind(TeilnehmerArt.Teilnehmer,
                                                                           out int participantId)
                    && !participantIds.Contains(participantId))
                {
                    // Teilnehmer kommt in die Auswertung
                    participantIds.Add(participantId);
                }

                // The orderer id is requested with the Besteller kind.
                if (supportedParticipantFilter.SupportsBesteller()
                    && marketingFilterResultItem.TryGetParticipantIdOfKind(TeilnehmerArt.Besteller,
                                                                           out int invoiceRecipientId)
                    && !participantIds.Contains(invoiceRecipientId))
                {
                    // Besteller kommt in die Auswertung
                    participantIds.Add(invoiceRecipientId);
                }

                // The reference id is requested with the Referenzteilnehmer kind.
                if (supportedParticipantFilter.SupportsReferenz()
                    && marketingFilterResultItem.TryGetParticipantIdOfKind(TeilnehmerArt.Referenzteilnehmer,
                                                                           out int referenceParticipantId)
                    && !participantIds.Contains(referenceParticipantId))
                {
                    // Teilnehmer kommt in die Auswertung
                    participantIds.Add(referenceParticipantId);
                }
            }

            // Ids come out in HashSet enumeration order, which is not guaranteed to follow the
            // order of the records.
            return participantIds.ToList();
        }

        /// <summary>
        /// Builds the query in this order: reset, course and tariff criteria, participant criteria,
        /// participation dates, booking dates. It then unions the product results and materialises
        /// everything with ToList, so the deferred sequences run against the applet state as it
        /// stands after all AppendFilter calls.
        /// </summary>
        internal IList<MarketingSearchRecord> RunMarketingFilterQuery(MarketingFilter marketingFilter)
        {
            // A null filter returns an empty list without touching the applet, so its previous
            // state is left as it was.
            if (marketingFilter == null)
            {
                return new List<MarketingSearchRecord>();
            }

            // Must come before the first AppendFilter so this run does not depend on predicates
            // appended by an earlier call on this instance.
            _queryApplet.Reset();
            var courseFilter = marketingFilter.CourseFilterContents;
            // The course block runs only when criteria exist. courseFilter is still passed on to
            // the product helpers below, which treat a null one as no product option.
            if (courseFilter?.HasAnyFilterCriteria == true)
            {
                // Course, group, group-detail and category criteria are only considered inside
                // this flag. Location and tariff criteria sit outside it but still need
                // HasAnyFilterCriteria.
                if (courseFilter.HasCourseFilterCriteria)
                {
                    // The generic option takes precedence: when it is set, CourseAssignments is
                    // ignored entirely.
                    if (courseFilter.UseAllCoursesGenerically)
                    {
                        // Accepts any non-deleted booking whose course and course pool entry are
                        // both non-deleted and whose pool entry has a repGuid.
                        _queryApplet.AppendFilter(c =>
                            c?.IsDeleted == false
                            && c.GuidIDFromCourse?.IsDeleted == false
                            && c.GuidIDFromCourse.KursIDReftblKursPool?.IsDeleted == false
                            && !string.IsNullOrEmpty(c
                                .GuidIDFromCourse.KursIDReftblKursPool.repGuid));
                    }
                    else if (courseFilter.CourseAssignments?.Count > 0)
                    {
                        // Same validity chain as the generic case, plus the pool entry's repGuid
                        // must be one of the selected course guids.
                        _queryApplet.AppendFilter(c =>
                            c?.IsDeleted == false
                            && c.GuidIDFromCourse?.IsDeleted == false
                            && c.GuidIDFromCourse.KursIDReftblKursPool?.IsDeleted == false
                            && !string.IsNullOrEmpty(c
                                .GuidIDFromCourse.KursIDReftblKursPool.repGuid)
                            && courseFilter.CourseAssignments.Contains(c
                                .GuidIDFromCourse.KursIDReftblKursPool.repGuid));
                    }

                    // Courses carry their group as a description string, not a guid. The selected
                    // group guids are therefore first translated into descriptions, and the
                    // course's Kursgruppe text is compared against those.
                    if (courseFilter.CourseGroupAssignment?.Count > 0)
                    {
                        // Example: if the selected guid g1 belongs to a group with the
                        // Beschreibung Yoga, courses whose Kursgruppe equals Yoga match. Groups
                        // that are deleted, or that lack a description or guid, are dropped before
                        // the lookup.
                        string[] courseGroups = DataPool.KursGruppen
                            .Where(cg =>
                                cg != null
                                && !cg.IsDeleted
                                && !string.IsNullOrEmpty(cg.Beschreibung)
                                && !string.IsNullOrEmpty(cg.repGuid)
                                && courseFilter.CourseGroupAssignment.Contains(cg.repGuid))
                            .Select(cg => cg.Beschreibung)
                            .ToArray();
                        // The courseGroups array is computed once, before the predicate is
                        // appended, and is captured by the lambda.
                        _queryApplet.AppendFilter(c =>
                            c?.IsDeleted == false
                            && c.GuidIDFromCourse?.IsDeleted == false
                            && c.GuidIDFromCourse.KursIDReftblKursPool?.IsDeleted == false
                            && !string.IsNullOrEmpty(c
                                .GuidIDFromCourse.KursIDReftblKursPool.Kursgruppe)
                            && courseGroups.Contains(c.GuidIDFromCourse.KursIDReftblKursPool.Kursgruppe));
                    }

                    // Uses the same guid-to-description translation as the group criterion,
                    // applied to grouping details and matched against CourseGroupingDetail.
                    if (courseFilter.CourseGroupDetailsAssignment?.Count > 0)
                    {
                        string[] beschreibungen = DataPool.KursGruppenDetails
                            .Where(c =>
                                c != null
                                && !c.IsDeleted
                                && !string.IsNullOrEmpty(c.Beschreibung)
                                && !string.IsNullOrEmpty(c.repGuid)
                                && courseFilter.CourseGroupDetailsAssignment.Contains(c.repGuid))
                            .Select(c => c.Beschreibung)
                            .ToArray();
                        // A course whose pool entry has an empty CourseGroupingDetail never
                        // matches this criterion.
                        _queryApplet.AppendFilter(c =>
                            c?.IsDeleted == false
                            && c.GuidIDFromCourse?.IsDeleted == false
                            && c.GuidIDFromCourse.KursIDReftblKursPool?.IsDeleted == false
                            && !string.IsNullOrEmpty(c
                                .GuidIDFromCourse.KursIDReftblKursPool.CourseGroupingDetail)
                            && beschreibungen.Contains(c.GuidIDFromCourse.KursIDReftblKursPool.CourseGroupingDetail));
                    }

                    // Categories are translated from guid to description as well, then matched
                    // against the pool entry's CourseCategory text.
                    if (courseFilter.CourseCategoryAssignment?.Count > 0)
                    {
                        string[] kategorien = DataPool.KursKategorien
                            .Where(c =>
                                c != null
                                && !c.IsDeleted
                                && !string.IsNullOrEmpty(c.Beschreibung)
                                && !string.IsNullOrEmpty(c.repGuid)
                                && courseFilter.CourseCategoryAssignment.Contains(c.repGuid))
                            .Select(c => c.Beschreibung)
                            .ToArray();
                        // Matches only courses whose CourseCategory equals one of the selected
                        // category descriptions.
                        _queryApplet.AppendFilter(c =>
                            c?.IsDeleted == false
                            && c.GuidIDFromCourse?.IsDeleted == false
                            && c.GuidIDFromCourse.KursIDReftblKursPool?.IsDeleted == false
                            && !string.IsNullOrEmpty(c
                                .GuidIDFromCourse.KursIDReftblKursPool.CourseCategory)
                            && kategorien.Contains(c.GuidIDFromCourse.KursIDReftblKursPool.CourseCategory));
                    }
                }

                // The location is reached through the course room: the booking's course, its
                // KursRaumID, and that room's tblKursstandorte entry, each of which must be
                // non-deleted.
                if (courseFilter.CourseLocationsAssignment?.Count > 0)
                {
                    // The location's repGuid must be one of the selected location guids; any null
                    // link in the chain makes the predicate false.
                    _queryApplet.AppendFilter(c =>
                        c?.IsDeleted == false
                        && c.GuidIDFromCourse?.IsDeleted == false
                        && c.GuidIDFromCourse.KursRaumID?.IsDeleted == false
                        && c.GuidIDFromCourse.KursRaumID.tblKursstandorte?.IsDeleted == false
                        && !string.IsNullOrEmpty(c
                            .GuidIDFromCourse?.KursRaumID?.tblKursstandorte?.repGuid)
                        && courseFilter.CourseLocationsAssignment.Contains(c
                            .GuidIDFromCourse.KursRaumID.tblKursstandorte.repGuid));
                }

                // As with courses, the generic tariff option wins over TarifAssignment when both
                // are set.
                if (courseFilter.UseAllTarifGenerically)
                {
                    // Only tariffs defined as Kurs or Multiplikator pass; other tarifArt values
                    // are excluded even in the generic case.
                    _queryApplet.AppendFilter(c =>
                        c?.IsDeleted == false
                        && c?.RefIDToTarif?.IsDeleted == false
                        && !string.IsNullOrEmpty(c.RefIDToTarif.repGuid)
                        && (c.RefIDToTarif.tarifDefinition == tblMitgliedschaft.tarifArt.Kurs
                            || c.RefIDToTarif.tarifDefinition == tblMitgliedschaft.tarifArt.Multiplikator));
                }
                else if (courseFilter.TarifAssignment?.Count > 0)
                {
                    // A missing repGuid is replaced by an empty string before IsContainedIn is
                    // called with the selected tariff guids.
                    _queryApplet.AppendFilter(c =>
                        c?.IsDeleted == false
                        && c?.RefIDToTarif?.IsDeleted == false
                        && (c?.RefIDToTarif?.repGuid ?? string.Empty)
                        .IsContainedIn(courseFilter.TarifAssignment));
                }
            }

            var participantsFilter = marketingFilter.ParticipantsFilterContents;
            // Participant predicates dereference RefToTeilnehmer directly, relying on the
            // constructor having excluded rows where it is null.
            if (participantsFilter?.HasAnyFilterCriteria == true)
            {
                // A row matches if its participant equals any of the selected roles according to
                // MemberValueEquals with true as its second argument.
                if (participantsFilter.Roles?.Count > 0)
                {
                    _queryApplet.AppendFilter(c =>
                        c?.IsDeleted == false
                        && !c.RefToTeilnehmer.IsDeleted
                        && participantsFilter
                        .Roles
                        .Any(role => c.RefToTeilnehmer.MemberValueEquals(role, true)));
                }
                // Only participants flagged as Multiplikator, with a non-empty description, can
                // match this criterion.
                if (participantsFilter.AdditionalInformation?.Count > 0)
                {
                    // The description is read as a semicolon-terminated list. For A;B; and the
                    // value B, the test for B; at index 0 fails, but ;B; is found at index 1, so
                    // the row matches. A value that is not followed by a semicolon never matches.
                    _queryApplet.AppendFilter(c =>
                        c?.IsDeleted == false
                        && !c.RefToTeilnehmer.IsDeleted
                        && c.RefToTeilnehmer.Multiplikator
                        && !string.IsNullOrEmpty(c.RefToTeilnehmer.MultiplikatorBeschreibung)
                        && participantsFilter
                        .AdditionalInformation
                        .Any(ai => c.RefToTeilnehmer.MultiplikatorBeschreibung.IndexOf(ai + ";") == 0
                            || c.RefToTeilnehmer.MultiplikatorBeschreibung.IndexOf(";" + ai + ";") > 0));
                }
                // RelationToParent is compared as a whole string against the selected relations.
                if (participantsFilter.Relations?.Count > 0)
                {
                    _queryApplet.AppendFilter(c =>
                        c?.IsDeleted == false
                        && !c.RefToTeilnehmer.IsDeleted
                        && !string.IsNullOrEmpty(c.RefToTeilnehmer.RelationToParent)
                        && participantsFilter.Relations.Contains(c.RefToTeilnehmer.RelationToParent));
                }
                // Newsletter entries use the same semicolon list rule as the additional
                // information above: a match is a value followed by a semicolon, either at the
                // start of the string or preceded by a semicolon.
                if (participantsFilter.Newsletter?.Count > 0)
                {
                    _queryApplet.AppendFilter(c =>
                        c?.IsDeleted == false
                        && c?.RefToTeilnehmer?.IsDeleted == false
                        && !string.IsNullOrEmpty(c.RefToTeilnehmer.NewsletterEintraege)
                        && participantsFilter
                        .Newsletter
                        .Any(newsletter => c.RefToTeilnehmer.NewsletterEintraege.IndexOf(newsletter + ";") == 0
                            || c.RefToTeilnehmer.NewsletterEintraege.IndexOf(";" + newsletter + ";") > 0));
                }
                // Matches when at least one non-deleted contact detail has a contact method whose
                // methodName is selected; a participant with no contact details evaluates to
                // false.
                if (participantsFilter.Kontaktarten?.Count > 0)
                {
                    _queryApplet.AppendFilter(c =>
                        c?.IsDeleted == false &&
                        c?.RefToTeilnehmer?.IsDeleted == false &&
                        (c?.RefToTeilnehmer?.TeilnehmerKontaktDetails?.Any(cd =>
                            cd?.IsDeleted == false && cd.HasKontaktMethode() &&
                            participantsFilter.Kontaktarten.Contains(cd.methodName)) ?? false));
                }
            }

            // The participation filters compare each booking's FromDate and ToDate at day
            // precision.
            DateFilterContents participationsDateFilterContents = marketingFilter.ParticipationsDateFilterContents;
            // The no-booking cutoff is either the fixed date or today minus NoBookingDays. If the
            // fixed date is null, GetValueOrDefault yields DateTime.MinValue and no row can lie
            // before it.
            if (participationsDateFilterContents?.NoBookingActive ?? false)
            {
                DateTime dateInThePast =
                    (participationsDateFilterContents.NoBookingUseFixedDate
                         ? participationsDateFilterContents.NoBookingDateValue
                         : DateTime.Today.AddDays(-participationsDateFilterContents.NoBookingDays))
                    .GetValueOrDefault().Date; // die Uhrzeit auf Mitternacht setzen
                // Example: with NoBookingDays 30, both FromDate and ToDate must fall before
                // midnight of the day thirty days ago.
                _queryApplet.AppendFilter(c =>
                    c?.IsDeleted == false
                    && c.FromDate.Date < dateInThePast
                    && c.ToDate.Date < dateInThePast);
            }
            if (participationsDateFilterContents?.BookingRangeActive ?? false)
            {
                // Both bounds are exclusive. The lower one comes from To235959(-1) applied to the
                // From value, and the upper one is midnight after the To day, so a booking ending
                // on the To day itself still passes.
                DateTime fromDateMinExclusiv = participationsDateFilterContents.BookingRangeDateValueFrom.To235959(-1);
                DateTime toDateMaxExclusiv = participationsDateFilterContents.BookingRangeDateValueTo.Date.AddDays(1); // die Uhrzeit auf Mitternacht setzen
                // The range also requires FromDate not to be later than ToDate.
                _queryApplet.AppendFilter(c =>
                    c?.IsDeleted == false
                    && c.FromDate.Date > fromDateMinExclusiv
                    && c.ToDate.Date < toDateMaxExclusiv
                    && c.FromDate <= c.ToDate);
            }
            if (participationsDateFilterContents?.BookingActive ?? false)
            {
                // Unlike the no-booking case, only the fixed-date branch is truncated to midnight;
                // the relative branch uses DateTime.Today, which is already at midnight.
                DateTime dateInThePast =
                    participationsDateFilterContents.BookingUseFixedDate
                        ? participationsDateFilterContents.BookingDateValue.GetValueOrDefault().Date // die Uhrzeit auf Mitternacht setzen
                        : DateTime.Today.AddDays(-participationsDateFilterContents.BookingDays);
                // To235959(-1) gives the exclusive lower bound that both FromDate and ToDate must
                // exceed.
                DateTime bothDatesMinExclusiv = dateInThePast.To235959(-1);
                _queryApplet.AppendFilter(c =>
                    c?.IsDeleted == false
                    && c.FromDate.Date > bothDatesMinExclusiv
                    && c.ToDate.Date > bothDatesMinExclusiv);
            }

            // The booking-date filters repeat the three participation rules but test the row's
            // dateCreate instead of FromDate and ToDate.
            DateFilterContents bookingDateFilterContents = marketingFilter.BookingDateFilterContents;
            if (bookingDateFilterContents?.NoBookingActive ?? false)
            {
                // If the fixed date is null, the cutoff becomes DateTime.MinValue and no creation
                // date can lie before it.
                DateTime dateInThePast =
                    (bookingDateFilterContents.NoBookingUseFixedDate
                         ? bookingDateFilterContents.NoBookingDateValue
                         : DateTime.Today.AddDays(-bookingDateFilterContents.NoBookingDays))
                    .GetValueOrDefault().Date; // die Uhrzeit auf Mitternacht setzen
                _queryApplet.AppendFilter(c =>
                    c?.IsDeleted == false
                    && c.dateCreate.Date < dateInThePast);
            }
            if (bookingDateFilterContents?.BookingRangeActive ?? false)
            {
                // Same exclusive bounds as the participation range: the lower one from
                // To235959(-1), the upper one at midnight after the To day.
                DateTime fromDateMinExclusiv = bookingDateFilterContents.BookingRangeDateValueFrom.To235959(-1);
                DateTime toDateMaxExclusiv = bookingDateFilterContents.BookingRangeDateValueTo.Date.AddDays(1); // die Uhrzeit auf Mitternacht setzen 
                _queryApplet.AppendFilter(c =>
                    c?.IsDeleted == false
                    && c.dateCreate.Date > fromDateMinExclusiv
                    && c.dateCreate.Date < toDateMaxExclusiv);
            }
            if (bookingDateFilterContents?.BookingActive ?? false)
            {
                // The cutoff is either the fixed date truncated to midnight or today minus
                // BookingDays.
                DateTime dateInThePast =
                    bookingDateFilterContents.BookingUseFixedDate
                        ? bookingDateFilterContents.BookingDateValue.GetValueOrDefault().Date // die Uhrzeit auf Mitternacht setzen
                        : DateTime.Today.AddDays(-bookingDateFilterContents.BookingDays);
                DateTime bothDatesMinExclusiv = dateInThePast.To235959(-1);
                // Only the creation date is checked; FromDate and ToDate play no part in this
                // rule.
                _queryApplet.AppendFilter(c =>
                    c?.IsDeleted == false
                    && c.dateCreate.Date > bothDatesMinExclusiv);
            }

            // Every row left by the applet becomes a course-kind item carrying its course pool
            // entry (null if the row has no course) and no order or product.
            IEnumerable<TempQueryItem> mainQueryResult = _queryApplet.GetCurrentQuery()
                .Select(ttt =>
                    new TempQueryItem(ttt, null, null, ttt.GuidIDFromCourse?.KursIDReftblKursPool,
                        EnrichmentType.Course));

            // Both helpers return deferred sequences that read the applet's current query; they
            // are only enumerated by the ToList below.
            IEnumerable<TempQueryItem> orderQueryResult    = GetOrderRelatedProductResults(courseFilter);
            IEnumerable<TempQueryItem> channelSetQueryResult = GetChannelsetRelatedProductResults(courseFilter);

            // Union keeps the first of any items the comparer treats as equal, so order-based
            // items take precedence over main-query items, and both over channel-set items.
            IEnumerable<TempQueryItem> totalResult = orderQueryResult.Union(mainQueryResult, TempItemComparer.Instance)
                .Union(channelSetQueryResult, TempItemComparer.Instance);
            // The participant is looked up by TNID, or by 0 when the row has no RefToTeilnehmer. A
            // missing or deleted participant is passed to the record as null.
            return totalResult
                .Select(o => new MarketingSearchRecord(o.TarifTeilnehmer, o.Product, o.Order, o.Kurs,
                        DataPool.TeilnehmerIdMapping.TryGetValue(o.TarifTeilnehmer.RefToTeilnehmer != null
                                                          ? o.TarifTeilnehmer.RefToTeilnehmer.TNID
                                                          : 0, out tblTeilnehmer teilnehmer)
                        && !teilnehmer.IsDeleted
                            ? teilnehmer
                            : null))
                .ToList();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns the matching rows paired with the order and the order's ProductInfos. With no
        /// product option, all non-deleted orders with a tariff reference are joined to the
        /// unflagged current query. With a product option, GetCurrentQuery is called with true and
        /// the order set is narrowed first.
        /// </summary>
        private IEnumerable<TempQueryItem> GetOrderRelatedProductResults(CourseFilterContents courseFilter)
        {
            // Orders without a TarifReference are dropped here, because both joins below key on
            // TarifReference.AutoIDNMTeilnehmerTarife.
            IEnumerable<tblOrders> productOrderCandidates = DataPool.Orders.Where(c => c != null && !c.IsDeleted && c.TarifReference != null);
            bool usesReferencedOrderAndProduct = false;
            if (courseFilter?.UseAllProductsGenerically == true)
            {
                // The generic product option keeps orders whose tariff reference is non-deleted
                // and has a non-zero id.
                productOrderCandidates = productOrderCandidates.Where(ord =>
                    ord.TarifReference != null
                    && !ord.TarifReference.IsDeleted
                    && ord.TarifReference.AutoIDNMTeilnehmerTarife != 0);
                usesReferencedOrderAndProduct = true;
            }
            else if (courseFilter?.ProductAssignment?.Count > 0)
            {
                // Orders are kept when their ProductID, formatted with D, is a selected product
                // and their tariff reference id appears in the current query. Distinct by that id
                // stops a row that occurs more than once from repeating the same order.
                productOrderCandidates = productOrderCandidates
                    .Select(ord => new {PID = ord.ProductID.ToString("D"), Order = ord, TTT = ord.TarifReference})
                    .Where(o => o.Order?.TarifReference != null
                        && !o.Order.TarifReference.IsDeleted
                        && o.Order.TarifReference.AutoIDNMTeilnehmerTarife != 0
                        && courseFilter.ProductAssignment.Contains(o.PID))
                    .Join(_queryApplet.GetCurrentQuery(true).Distinct(TarifeTeilnehmerIdComparer.Instance),
                        o => o.TTT.AutoIDNMTeilnehmerTarife,
                        ttt => ttt.AutoIDNMTeilnehmerTarife,
                        (o, ttt) => o.Order);
                usesReferencedOrderAndProduct = true;
            }

            // The final join pairs each non-deleted row with every candidate order that references
            // it, so one row may yield several items.
            return _queryApplet.GetCurrentQuery(usesReferencedOrderAndProduct)
                    .Where(c => c?.IsDeleted == false)
                    .Join(productOrderCandidates, ttt => ttt.AutoIDNMTeilnehmerTarife,
                        o => o.TarifReference.AutoIDNMTeilnehmerTarife,
                        (ttt, o) => new TempQueryItem(ttt, o, o.ProductInfos, null, EnrichmentType.ProductAndOrder));
        }

        /// <summary>
        /// Pairs rows with products that share at least one channel entry. It returns an empty
        /// sequence when the course filter is null or neither product option is set.
        /// </summary>
        private IEnumerable<TempQueryItem> GetChannelsetRelatedProductResults(CourseFilterContents courseFilter)
        {
            if (courseFilter == null
                || !courseFilter.UseAllProductsGenerically
                && !(courseFilter.ProductAssignment?.Count > 0))
            {
                return Enumerable.Empty<TempQueryItem>();
            }

            // Channel sets are semicolon-separated strings; empty entries are removed when
            // splitting.
            var stringSeparators = new[] { ";" };
            // Produces one product-and-channel pair per channel entry of each non-deleted product
            // with a channel set.
            var productsWithChannel = DataPool.Products
                .Where(prod => prod != null
                    && !prod.IsDeleted
                    && !string.IsNullOrEmpty(prod.ChannelSet))
                .SelectMany(prod => prod.ChannelSet.Split(stringSeparators, StringSplitOptions.RemoveEmptyEntries),
                    (prod, channelGuid) => new { Product = prod, ChannelGuid = channelGuid });
            // ie products can have multiple channels assigned each query item is assigned to

            var queryItemsWithChannel = _queryApplet.GetCurrentQuery(true)
                .Where(ttt => !string.IsNullOrEmpty(ttt.RefIDToTarif.ChannelSet))
                .SelectMany(ttt => ttt.RefIDToTarif.ChannelSet.Split(stringSeparators, StringSplitOptions.RemoveEmptyEntries),
                    (ttt, channelGuid) => new { TarifeTeilnehmer = ttt, ChannelGuid = channelGuid });
            // ie query item can have multiple channels assigned for which we need products

            IEnumerable<TempQueryItem> queryItemsWithChannelAndProduct = queryItemsWithChannel
                .Join(productsWithChannel,
                    qtt => qtt.ChannelGuid,
                    p2C => p2C.ChannelGuid,
                    (qtt, p2C) => new TempQueryItem(qtt.TarifeTeilnehmer, null, p2C.Product, null, EnrichmentType.ChannelSet));
            // ie each queryItem can have multiple Products associated with to enrich

            if (courseFilter.UseAllProductsGenerically)
            {
                // no further Product analysis required
            }
            else if (courseFilter.ProductAssignment?.Count > 0)
            {
                // Keeps only items whose product ID, formatted with D, is one of the selected
                // products.
                queryItemsWithChannelAndProduct = queryItemsWithChannelAndProduct
                    .Where(ti => courseFilter.ProductAssignment.Contains(ti.Product.ID.ToString("D")));
            }

            // The sequence stays deferred and is enumerated by the caller's ToList.
            return queryItemsWithChannelAndProduct;
        }

        #endregion
    }
}
