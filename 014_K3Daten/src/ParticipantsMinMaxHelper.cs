/*
 * Works out the minimum or maximum number of participants for a course or timeline entry. A
 * matching per-location entry from AbweichendeMaxTNLocations is used first, found by comparing
 * locID with the entry's room; otherwise the entity's own stored value is used. The overloads
 * differ by entity type and by where the byte array comes from: either it is passed in, or it is
 * read from the course pool's AbweichendeMaxTeilnehmer. Every method swallows exceptions from that
 * lookup and then falls back, because m is still 0.
 */
using KursOrganizer;
using System.Linq;

namespace K3Daten
{
    internal class ParticipantsMinMaxHelper
    {
        /// <summary>
        /// Returns the max participants
        /// </summary>
        /// <param name="main"></param>
        /// <param name="PeopleVar"></param>
        /// <returns></returns>
        public static int getMaxParticipantForSpecificCourse(tblKursTimeline main, byte[] PeopleVar = null)
        {
            // m marks "no location value found": while it stays 0, the stored value is returned
            // after the try block.
            int m = 0;

            try
            {
                // Without a byte array there is nothing to look up, so the stored MaxPlaetze is
                // returned at once and the fallback below is skipped.
                if (PeopleVar == null)
                {
                    return main.MaxPlaetze;
                }

                var DefinedByLocations = globaleWerteZentral.Instance().AbweichendeMaxTNLocations(PeopleVar);

                // Only the first configuration whose locID equals the timeline's room counts. If
                // none matches, dt is null and the stored value wins.
                var dt = DefinedByLocations.ClientConfiguration.Where(c => c.locID == main.idOfTheRoom).FirstOrDefault();

                if (dt != null)
                {
                    // A location value of 1 or less is ignored. For example, anzahlTeilnehmer 1
                    // leaves m at 0, so MaxPlaetze is returned.
                    if (dt.anzahlTeilnehmer > 1)
                    {
                        m = dt.anzahlTeilnehmer;
                    }
                }
            }
            catch
            {

            }

            // This is also reached after any exception in the try block, such as a failing lookup,
            // so errors quietly end in the stored value.
            if (m == 0)
            {
                m = main.MaxPlaetze;
            }

            return m;
        }

        /// <summary>
        /// Returns the min participants on defined locations - with 
        /// player defined rules
        /// </summary>
        /// <param name="main"></param>
        /// <param name="PeopleVar">The blob with deviation data</param>
        /// <returns></returns>
        public static int getMinParticipantForSpecificCourse(tblKursTimelineMainEntry main, byte[] PeopleVar = null)
        {
            int m = 0;

            try
            {
                if (PeopleVar == null)
                {
                    return main.MinPlaetze;
                }

                var DefinedByLocations = globaleWerteZentral.Instance().AbweichendeMaxTNLocations(PeopleVar);

                // The null-conditional makes a course without a room compare against null here
                // instead of throwing. The tblKursPool overloads below throw in that case and so
                // reach the fallback through the catch.
                var dt = DefinedByLocations.
                    ClientConfiguration.Where(c => c.locID == main.KursRaumID?.IDtblStandortDetails).FirstOrDefault();

                if (dt != null)
                {
                    // A minimum location value counts from 1 upward, while the max overloads need
                    // at least 2.
                    if (dt.MinAnzahlTeilnehmer > 0)
                    {
                        m = dt.MinAnzahlTeilnehmer;
                    }
                }
            }
            catch
            {

            }

            if (m == 0)
            {
                m = main.MinPlaetze;
            }

            return m;
        }

        /// <summary>
        /// Returns the max participants on defined locations - with 
        /// player defined rules
        /// </summary>
        /// <param name="main"></param>
        /// <param name="po">instead of reading out from course most time</param>
        /// <returns></returns>
        public static int getMaxParticipantForSpecificCourse(tblKursTimelineMainEntry main, tblKursPool po = null)
        {
            int m = 0;

            try
            {
                // Without an explicit pool, the course's own pool is used, and its
                // AbweichendeMaxTeilnehmer supplies the byte array. There is no early return, so a
                // missing array can only end in the fallback through the catch or an unmatched
                // lookup.
                if (po == null)
                    po = main.KursIDReftblKursPool;

                    var DefinedByLocations = globaleWerteZentral.Instance().AbweichendeMaxTNLocations(po.AbweichendeMaxTeilnehmer);

                // A null KursRaumID or pool throws here. The exception is caught, and the result
                // becomes MaxParticipantPersistent.
                var dt = DefinedByLocations.
                    ClientConfiguration.Where(c => c.locID == main.KursRaumID.IDtblStandortDetails).FirstOrDefault();

                if (dt != null)
                {
                    if (dt.anzahlTeilnehmer > 1)
                    {
                        m = dt.anzahlTeilnehmer;
                    }
                }
            }
            catch
            {

            }

            if (m == 0)
            {
                // This fallback is the persisted maximum, not MaxPlaetze as in the byte[]
                // overloads.
                m = main.MaxParticipantPersistent;
            }

            return m;
        }

        /// <summary>
        /// Returns the min participants on defined locations - with 
        /// player defined rules
        /// </summary>
        /// <param name="main"></param>
        /// <param name="po">instead of reading out from course most time</param>
        /// <returns></returns>
        public static int getMinParticipantForSpecificCourse(tblKursTimelineMainEntry main, tblKursPool po = null)
        {
            int m = 0;

            try
            {
                if (po == null)
                    po = main.KursIDReftblKursPool;

                // This is the same pool-based lookup as the max overload, but it reads
                // MinAnzahlTeilnehmer from the matched configuration.
                var DefinedByLocations = globaleWerteZentral.Instance().AbweichendeMaxTNLocations(po.AbweichendeMaxTeilnehmer);

                var dt = DefinedByLocations.
                    ClientConfiguration.Where(c => c.locID == main.KursRaumID.IDtblStandortDetails).FirstOrDefault();

                if (dt != null)
                {
                    if (dt.MinAnzahlTeilnehmer > 0)
                    {
                        m = dt.MinAnzahlTeilnehmer;
                    }
                }
            }
            catch
            {

            }

            if (m == 0)
            {
                // The fallback is MinParticipantPersistent. A location value of 0 therefore never
                // yields a minimum of 0 unless the persisted value is 0 too.
                m = main.MinParticipantPersistent;
            }

            return m;
        }

        /// <summary>
        /// Returns the max participants
        /// </summary>
        /// <param name="main"></param>
        /// <param name="PeopleVar"></param>
        /// <returns></returns>
        public static int getMaxParticipantForSpecificCourse(tblKursTimelineMainEntry main, byte[] PeopleVar = null)
        {
            int m = 0;

            try
            {
                // This does the same steps as the tblKursTimeline max overload, using the main
                // entry's MaxPlaetze and idOfTheRoom.
                if (PeopleVar == null)
                {
                    return main.MaxPlaetze;
                }

                var DefinedByLocations = globaleWerteZentral.Instance().AbweichendeMaxTNLocations(PeopleVar);

                var dt = DefinedByLocations.ClientConfiguration.Where(c => c.locID == main.idOfTheRoom).FirstOrDefault();

                if (dt != null)
                {
                    if (dt.anzahlTeilnehmer > 1)
                    {
                        m = dt.anzahlTeilnehmer;
                    }
                }
            }
            catch
            {

            }

            if (m == 0)
            {
                m = main.MaxPlaetze;
            }

            return m;
        }

        /// <summary>
        /// Returns the min participants
        /// </summary>
        /// <param name="main"></param>
        /// <param name="PeopleVar"></param>
        /// <returns></returns>
        public static int getMinParticipantForSpecificTimeline(tblKursTimeline main, byte[] PeopleVar = null)
        {
            int m = 0;

            try
            {
                if (PeopleVar == null)
                {
                    return main.MinPlaetze;
                }

                var DefinedByLocations = globaleWerteZentral.Instance().AbweichendeMaxTNLocations(PeopleVar);

                var dt = DefinedByLocations.ClientConfiguration.Where(c => c.locID == main.idOfTheRoom).FirstOrDefault();

                if (dt != null)
                {
                    // Here a minimum location value of 1 is ignored, because the test is > 1. The
                    // main-entry min overloads accept 1, so the same location data can give
                    // different minimums for a timeline and its main entry.
                    if (dt.MinAnzahlTeilnehmer > 1)
                    {
                        m = dt.MinAnzahlTeilnehmer;
                    }
                }
            }
            catch
            {

            }

            if (m == 0)
            {
                m = main.MinPlaetze;
            }

            return m;
        }
    }
}
