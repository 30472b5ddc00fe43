using DevExpress.Xpo;
using MITETOR.classes;
using KursOrganizer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace K3Daten
{
    /// <summary>
    /// Lottery for the free places of one course. SetLotteryData must run first and return true
    /// before CalculateLottery, because it sets the course, the time window and the quotas that the
    /// lottery reads.
    /// </summary>
    public class LotteryBookingMethods
    {
        /// <summary>
        /// Id´s of participants of booking page
        /// </summary>
        public List<DataRepresentationParticipantslist> OriginalData = new List<DataRepresentationParticipantslist>();

        /// <summary>
        /// the prior booking group due to previous bookings
        /// </summary>
        public List<DataRepresentationParticipantslist> PriorBookingData = new List<DataRepresentationParticipantslist>();

        /// <summary>
        /// the booking group with the "ungenutzte Tage"
        /// </summary>
        public List<DataRepresentationParticipantslist> SecondaryBookingData = new List<DataRepresentationParticipantslist>();

        /// <summary>
        /// running list to clean up
        /// </summary>
        List<DataRepresentationParticipantslist> RunningData = new List<DataRepresentationParticipantslist>();

        /// <summary>
        /// running list to clean up
        /// </summary>
        List<DataRepresentationParticipantslist> SecondaryRunningData = new List<DataRepresentationParticipantslist>();

        /// <summary>
        /// Later to inherit the stuff to the bookings
        /// </summary>
        public List<DataRepresentationParticipantslist> BookingList = new List<DataRepresentationParticipantslist>();

        /// <summary>
        /// Result of the removed persons
        /// </summary>
        public List<DataRepresentationParticipantslist> SortedOut = new List<DataRepresentationParticipantslist>();

        private bool _NoDialogs = false;

        /// <summary>
        /// Suppresses dialogs
        /// </summary>
        public bool NoDialogs
        {
            get { return _NoDialogs; }
            set { _NoDialogs = value; }
        }

        /// <summary>
        /// How many free places does this course currently have
        /// </summary>
        public decimal FreePlacesInCourse { get; set; } = 0;
        /// <summary>
        /// lottery number for prim data
        /// </summary>
        public decimal CountPriorData { get; set; } = 0;
        /// <summary>
        /// lottery number for any alterantive data
        /// </summary>
        public decimal CountSecondaryData { get; set; } = 0;

        private int incidencesOfBookingEventsInPastRelatedToTimeSpan = 2;

        /// <summary>
        /// incidencesOfBookingEventsInPastRelatedToTimeSpan
        /// </summary>
        public int IncidencesOfBookingEventsInPastRelatedToTimeSpan
        {
            get { return incidencesOfBookingEventsInPastRelatedToTimeSpan; }
            set { incidencesOfBookingEventsInPastRelatedToTimeSpan = value; }
        }

        private int timeSpanInDaysToCheckBookingsInPast = 365;

        public int TimeSpanInDaysToCheckBookingsInPast
        {
            get { return timeSpanInDaysToCheckBookingsInPast; }
            set { timeSpanInDaysToCheckBookingsInPast = value; }
        }

        DateTime StartTimeCourse { get; set; } = new DateTime();

        DateTime EndTimeCourse { get; set; } = new DateTime();

        tblKursTimelineMainEntry SelectedCourse { get; set; }

        /// <summary>
        /// Setting some basic data
        /// </summary>
        /// <param name="currentSelectionFromBookingPage"></param>
        public bool SetLotteryData(List<DataRepresentationParticipantslist> currentSelectionFromBookingPage, tblKursTimelineMainEntry selectedCourse)
        {
            OriginalData = currentSelectionFromBookingPage;
            SelectedCourse = selectedCourse;
            StartTimeCourse = SelectedCourse.StartTimePersistent;
            EndTimeCourse = SelectedCourse.EndTimePersistent;
            var alreadyBookedParticipants = SelectedCourse.maxParticipantsInCourse;
            // maxParticipantsInCourse is used here as the count already booked. With 20 persistent
            // places and 17 booked, 3 places are free.
            FreePlacesInCourse = SelectedCourse.MaxParticipantPersistent - alreadyBookedParticipants;

            // With no free place the quotas are left at their old values and the caller is told
            // not to run the lottery.
            if (FreePlacesInCourse <= 0) // there is no room left ...
                return false;

            decimal primDataPercet = (decimal)publicProperties.Instance().PropertiesClass.LotteryPriorDataPercentage;
            decimal secondaryDataPercent = (decimal)publicProperties.Instance().PropertiesClass.LotterySecondaryDataPercentage;

            TimeSpanInDaysToCheckBookingsInPast = publicProperties.Instance().PropertiesClass.TimeSpanInDaysToCheckBookingsInPast;
            IncidencesOfBookingEventsInPastRelatedToTimeSpan = publicProperties.Instance().PropertiesClass.IncidencesOfBookingEventsInPastRelatedToTimeSpan;

            // Math.Round on a decimal uses banker's rounding, so 2.5 becomes 2 and 3.5 becomes 4.
            CountPriorData = Math.Round(FreePlacesInCourse * (primDataPercet / 100), 0);
            CountSecondaryData = Math.Round(FreePlacesInCourse * (secondaryDataPercent / 100), 0);

            // Adds at most one place to the prior quota when rounding leaves a gap. With 5 free
            // places and 50/50 percent, both quotas round 2.5 down to 2, and prior becomes 3. A
            // gap of more than one is not filled here. A sum above the free places is taken off
            // the prior quota.
            if (CountPriorData + CountSecondaryData < FreePlacesInCourse)
                CountPriorData += 1;
            else if (CountPriorData + CountSecondaryData > FreePlacesInCourse)
                CountPriorData = FreePlacesInCourse - CountSecondaryData;

            return true;
        }

        /// <summary>
        /// Calculate the result
        /// </summary>
        public void CalculateLottery()
        {
            // RunningData shares the same list instance as OriginalData and is not a copy.
            RunningData = OriginalData;

            var booked = getSortedOut;
            var secondaryBooked = getSecondarySortedOut;

            // A person who shows up in both the sorted-out list and the secondary list stays
            // sorted out and does not enter the secondary group. Persons who appear more than once
            // in the secondary result are added more than once.
            foreach (var looser in secondaryBooked)
            {
                var present = booked.Where(x => x == looser).FirstOrDefault();

                if (present == null)
                {
                    SecondaryBookingData.Add(looser);
                }
            }

            // Prior group means everyone who is neither sorted out nor secondary. The matching
            // uses reference equality on the list entries.
            foreach (var participantslist in OriginalData)
            {
                var thePresentOne = booked.Where(x => x == participantslist).FirstOrDefault();
                var isSecondaryOne = SecondaryBookingData.Where(x => x == participantslist).FirstOrDefault();
                
                if (thePresentOne == null && isSecondaryOne == null)
                {
                    PriorBookingData.Add(participantslist);
                }
            }

            // there is less booking in list then in courses ...
            if (PriorBookingData.Count + SecondaryBookingData.Count <= FreePlacesInCourse)
            {
                BookingList.AddRange(PriorBookingData);
                BookingList.AddRange(SecondaryBookingData);
            } 
            else
            {
                // With the secondary quota at 2 and 4 prior candidates, this value is 6.
                decimal totalAlternativeData = CountSecondaryData + (decimal)PriorBookingData.Count;

                var rnd = new Random();
                var TempSeed = SecondaryBookingData.ToList();
                
                
                // if (prior + secondary) is greater then the places in courses
                
                // if participants in prior are less then prior number in lottery
                // fill the gap with secondary ...
                // or 
                // if (prior + secondary) are less then available place in courses
                if (SecondaryBookingData.Count > PriorBookingData.Count && 
                    totalAlternativeData < FreePlacesInCourse)
                {
                    var NumberOfCorresponding = totalAlternativeData - PriorBookingData.Count;

                    CountPriorData = FreePlacesInCourse - CountSecondaryData;
                    // With 10 free places, a secondary quota of 3 and 2 prior candidates, the
                    // prior quota becomes 7 and 5 extra places go to secondary candidates.
                    NumberOfCorresponding = CountPriorData - PriorBookingData.Count;
                    
                    int randomNumber;
                    // Filling with -1 first means index 0 is not treated as already drawn. The
                    // retry loop rejects only numbers already stored, so each index is drawn at
                    // most once.
                    int[] noRepeat = new int[Convert.ToInt32(NumberOfCorresponding)]; // 0-Values will be shown randomly more than once - so this preventing this event: Setting at first -1.
                    for (int i = 0; i < noRepeat.Length; i++)
                        noRepeat[i] = -1;
                    for (int i = 0; i < NumberOfCorresponding; i++)
                    {
                        // Now preventing, that random number is more than once.
                        do
                            randomNumber = rnd.Next(0, SecondaryBookingData.Count); // Will return no number, if this number is already existing in noRepeat.
                        while (noRepeat.Contains(randomNumber));
                            noRepeat[i] = randomNumber;
                    }
                    for (int i = 0; i < noRepeat.Length; i++)
                    {
                        var destinedBooking = TempSeed[noRepeat[i]];
                        if (destinedBooking != null)
                            if (!BookingList.Contains(destinedBooking))
                                BookingList.Add(destinedBooking);
                    }
                    
                    // Persons already drawn are taken out of the secondary pool, so the following
                    // secondary draw does not pick them again.
                    foreach (var SecValue in BookingList)
                    {
                        SecondaryBookingData.Remove(SecValue);
                    }
                }

                // randomize the secondary booking number ...
                var TempSecondarySeed = SecondaryBookingData.ToList();

                if (TempSecondarySeed.Count > 0)
                {
                    int SecRandomNumber;
                    // The number drawn is capped at the pool size, because otherwise the retry
                    // loop could never find a new unique index.
                    int[] noRepeatSecnd = new int[Convert.ToInt32(Math.Min(CountSecondaryData, TempSecondarySeed.Count))]; // 0-Values will be shown randomly more than once - so this preventing this event: Setting at first -1.
                    for (int m = 0; m < noRepeatSecnd.Length; m++)
                        noRepeatSecnd[m] = -1;
                    for (int i = 0; i < noRepeatSecnd.Length; i++)
                    {
                        // Now preventing, that random number is more than once.
                        do
                            SecRandomNumber = rnd.Next(0, SecondaryBookingData.Count); // Will return no number, if this number is already existing in noRepeat.
                        while (noRepeatSecnd.Contains(SecRandomNumber));
                        noRepeatSecnd[i] = SecRandomNumber;
                    }
                    for (int i = 0; i < noRepeatSecnd.Length; i++)
                    {
                        var destinedBooking = TempSecondarySeed[noRepeatSecnd[i]];
                        if (destinedBooking != null)
                            if (!BookingList.Contains(destinedBooking))
                                BookingList.Add(destinedBooking);
                    }
                }

                // Secondary places that went unused are passed on to the prior quota. With a
                // secondary quota of 3 and only 1 booked so far, the prior quota grows by 2.
                CountPriorData = CountPriorData + (CountSecondaryData - BookingList.Count);

                // randomize prim booking number
                var TempPriorSeed = PriorBookingData.ToList();

                if (TempPriorSeed.Count > 0)
                {
                    int PriRandomNumber;
                    // The draw is again capped at the pool size. Because the quota can be lowered
                    // when BookingList already holds entries, this value can become negative.
                    int[] noRepeatPrim = new int[Convert.ToInt32(Math.Min(CountPriorData, TempPriorSeed.Count))]; // 0-Values will be shown randomly more than once - so this preventing this event: Setting at first -1.
                    for (int m = 0; m < noRepeatPrim.Length; m++)
                        noRepeatPrim[m] = -1;
                    for (int i = 0; i < noRepeatPrim.Length; i++)
                    {
                        // Now preventing, that random number is more than once.
                        do
                            PriRandomNumber = rnd.Next(0, PriorBookingData.Count); // Will return no number, if this number is already existing in noRepeat.
                        while (noRepeatPrim.Contains(PriRandomNumber));
                            noRepeatPrim[i] = PriRandomNumber;
                    }
                    for (int i = 0; i < noRepeatPrim.Length; i++)
                    {
                        var destinedBooking = TempPriorSeed[noRepeatPrim[i]];
                        if (destinedBooking != null)
                            if (!BookingList.Contains(destinedBooking))
                                BookingList.Add(destinedBooking);
                    }

                    foreach (var v in BookingList)
                    {
                        Console.WriteLine(v.Nachname + " " + v.Vorname);
                    }
                }
            }
        }

        /// <summary>
        /// Returns a list of objects identified if they are booked in a course at the very same time
        /// It is taking the setup into account how many faults the object should have had already
        /// </summary>
        private IEnumerable<DataRepresentationParticipantslist> getSortedOut
        {
            get
            {
                List<DataRepresentationParticipantslist> ret = new List<DataRepresentationParticipantslist>();
                XPQuery<tblTarifeTeilnehmer> unitOfWork = new XPQuery<tblTarifeTeilnehmer>(globaleWerte.Instance().dbConnect.GetNewUnitOfWork());

                var TNIDsOfPersonsInList = OriginalData.Select(x => x.TNID).ToList();

                // first step one: Courses at the same time
                var contracts = unitOfWork.Where(c => TNIDsOfPersonsInList.Contains(c.RefToTeilnehmer.TNID) && 
                                                      c.FromDate <= EndTimeCourse && c.ToDate >= StartTimeCourse && 
                                                      c.GuidIDFromCourse != null);

                // Once a contract overlaps the selected course, the remaining timelines of that
                // course are skipped, so the contract adds its person only once.
                bool stillTrue = true; // once true - it´s for each possible candidate true

                foreach (var contract in contracts)
                {
                    var course = contract.GuidIDFromCourse;

                    stillTrue = true; 

                    foreach (var timeLines in course.KursTimeLine)
                    {
                        // check with the time range of the current course
                        if (stillTrue == false)
                        {
                            continue;
                        }

                        foreach (var currlines in SelectedCourse.KursTimeLine)
                        {
                            if (TimeCalculations.checkInterceptionOfTwoPeriodsOfTime(timeLines.StartTime, timeLines.EndTime,
                                                                                currlines.StartTime, currlines.EndTime,
                                                                                false))
                            {
                                // This is null when no list entry has that TNID. The result can
                                // also hold a person more than once across several contracts.
                                ret.Add(OriginalData.Where(x => x.TNID == contract.RefToTeilnehmer.TNID).FirstOrDefault());
                                
                                stillTrue = false;

                                continue;
                            }
                        }
                    }
                }

                // second step: non-related course rooms ...
                var TimeSpanInDaysForSameCoursTypeInThePast = publicProperties.Instance().PropertiesClass.TimeSpanInDaysForSameCoursTypeInThePast;

                DateTime dtstart = StartTimeCourse.AddDays(-1 * TimeSpanInDaysForSameCoursTypeInThePast);
                // The window for the same course type starts the configured number of days before
                // this course and ends 180 days after it.
                DateTime dtEnd = EndTimeCourse.AddDays(180);

                contracts = unitOfWork.Where(c => TNIDsOfPersonsInList.Contains(c.RefToTeilnehmer.TNID) &&
                                                      c.FromDate  >= dtstart && c.ToDate <= dtEnd &&
                                                      c.GuidIDFromCourse != null && 
                                                      c.GuidIDFromCourse.KursIDReftblKursPool.repGuid == SelectedCourse.KursIDReftblKursPool.repGuid && 
                                                      c.Buchungsvermerk != null && (!c.Buchungsvermerk.Contains(" Kursbuchung annuliert") && !c.Buchungsvermerk.Contains("Kursstorno")));

                foreach (var contract in contracts)
                {
                    ret.Add(OriginalData.Where(x => x.TNID == contract.RefToTeilnehmer.TNID).FirstOrDefault());
                }

                return ret;
            }
        }

        /// <summary>
        /// getSecondarySortedOut for those who should have to be treated like secondary ones
        /// </summary>
        private IEnumerable<DataRepresentationParticipantslist> getSecondarySortedOut
        {
            get
            {
                List<DataRepresentationParticipantslist> ret = new List<DataRepresentationParticipantslist>();
                XPQuery<tblTarifeTeilnehmer> unitOfWork = new XPQuery<tblTarifeTeilnehmer>(globaleWerte.Instance().dbConnect.GetNewUnitOfWork());

                DateTime start = StartTimeCourse.AddDays(-1 * TimeSpanInDaysToCheckBookingsInPast);

                var TNIDsOfPersonsInList = OriginalData.Select(x => x.TNID).ToList();

                // first step one: Courses at the same time
                var contracts = unitOfWork.Where(c => TNIDsOfPersonsInList.Contains(c.RefToTeilnehmer.TNID) &&
                                                      c.FromDate >= start && c.FromDate <= StartTimeCourse && 
                                                      c.GuidIDFromCourse != null)
                                                      .GroupBy(x => new { x.RefToTeilnehmer.TNID, x.AutoIDNMTeilnehmerTarife }).Where(x => x.Count() >= IncidencesOfBookingEventsInPastRelatedToTimeSpan);

                IQueryable<tblTarifeTeilnehmer> calculatedContacts;

                calculatedContacts = unitOfWork.Where(c => TNIDsOfPersonsInList.Contains(c.RefToTeilnehmer.TNID) &&
                                                      c.FromDate >= start && c.FromDate <= StartTimeCourse &&
                                                      c.GuidIDFromCourse != null);

                var calculatedContracts = calculatedContacts.GroupBy(x => new { x.RefToTeilnehmer.TNID, x.AutoIDNMTeilnehmerTarife }).ToList();

                foreach (var calculatedContract in contracts)
                {
                    ret.Add(OriginalData.Where(x => x.TNID == calculatedContract.Key.TNID).FirstOrDefault());
                }

                return ret;
            }
        }
    }
}
