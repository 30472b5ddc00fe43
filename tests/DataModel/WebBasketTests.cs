/*
 * Checks the web basket and the RTF-to-HTML conversion. XMLSerializerHelper adds courses and
 * participants to a bookings object, writes it through a unit of work under a user guid or an
 * anonymous temp id, and reads it back. Reading back from a fresh unit of work after the commit
 * checks what reached the database, including the merge of an anonymous basket into the user's.
 * CreateCourse gives each test the smallest course the helpers accept: a pool, a main entry and
 * one dated timeline entry. The last test feeds RTF with read-more and table markers through
 * HTMLHelper and inspects the HTML.
 */
using System;
using System.IO;
using System.Linq;
using DevExpress.Xpo;
using DevExpress.XtraRichEdit;
using K3Daten;
using MITETOR;
using Xunit;
using static MITETOR.BookingFormatXML;

namespace K3.Tests.DataModel
{
    [Collection("DataModel")]
    public class WebBasketTests
    {
        /// <summary>
        /// Builds its objects in the given session, so nothing reaches the database until the
        /// caller commits; every caller passes a unit of work and calls CommitChanges after it.
        /// </summary>
        static tblKursTimelineMainEntry CreateCourse(Session ses, string kursnummer, DateTime first)
        {
            var pool = new tblKursPool(ses) { KursBezeichung = "Pilates", KursShort = "PI", AnzahlEinheiten = 1, TeilnehmerLimit = 10 };
            var course = new tblKursTimelineMainEntry(ses) { KursIDReftblKursPool = pool, Kursnummer = kursnummer, DisplayedKursName = "Pilates " + kursnummer, BruttoPreis = 59.5m };
            // Linked to the course through GuidKursID and not kept in a variable. It runs one hour
            // from the given start, for example 18:00 to 19:00.
            new tblKursTimeline(ses) { GuidKursID = course, KursIDReftblKursPool = pool, StartTime = first, EndTime = first.AddHours(1) };
            course.Save();
            return course;
        }

        [Fact]
        public void ACourseAndAParticipantAddedToTheBasketAreWrittenAndReadBack()
        {
            using (var db = new ScratchDatabase())
            {
                // No xml\KontaktInfo.xml there: the participant goes into the basket without contact types.
                BookingFormatHelper.RootPath = Path.GetTempPath();
                string userGuid;
                string courseGuid;
                using (var uow = db.NewUnitOfWork())
                {
                    // The course starts ten days from today at 18:00.
                    tblKursTimelineMainEntry course = CreateCourse(uow, "PIL-7", DateTime.Today.AddDays(10).AddHours(18));
                    var teil = new tblTeilnehmer(uow) { Vorname = "Eva", Nachname = "Lang", Birthday = new DateTime(1990, 5, 17) };
                    uow.CommitChanges();
                    userGuid = teil.repGuid;
                    // The string form of GuidKursID is what the basket item carries as its Guid,
                    // and it is used below to pick the item.
                    courseGuid = course.GuidKursID.ToString();

                    bookings basket = XMLSerializerHelper.AddBookingItems(new bookings(), course);
                    basket = XMLSerializerHelper.AddParticipantsToItem(basket, courseGuid, teil, true, false);
                    // Passing false with a null temp id stores the basket under userGuid. The
                    // merge test passes true with a temp id for the anonymous basket.
                    XMLSerializerHelper.WriteKursCartItems(userGuid, basket, false, null, uow);
                    // The write went into the unit of work, so the basket reaches the database
                    // only with this commit.
                    uow.CommitChanges();
                }

                using (var uow = db.NewUnitOfWork())
                {
                    bookings read = XMLSerializerHelper.ReadKursCartItems(userGuid, false, null, uow);

                    bookingsBookinbgItem item = Assert.Single(read.BookingItems);
                    Assert.Equal(courseGuid, item.Guid);
                    Assert.Equal("PIL-7", item.KursNr);
                    Assert.Equal("Pilates PIL-7", item.Beschreibung);
                    // The expected price is formatted with the current culture, so 59.5 reads
                    // "59.50" or "59,50" depending on where the test runs.
                    Assert.Equal(string.Format("{0:F2}", 59.5m), item.Preis);
                    bookingsBookinbgItemParticipant participant = Assert.Single(item.Participants);
                    // Tnid carries the participant's repGuid, not the numeric TNID.
                    Assert.Equal(userGuid, participant.Tnid);
                    Assert.Equal("Eva", participant.Vorname);
                    Assert.Equal("Lang", participant.Nachname);
                    Assert.True(participant.KnownUser);
                }
            }
        }

        [Fact]
        public void TheAnonymousBasketIsMergedIntoTheUsersBasketWhenTheUserLogsIn()
        {
            using (var db = new ScratchDatabase())
            {
                // A random guid that belongs to no participant, so the merge does not depend on a
                // stored user.
                string userGuid = Guid.NewGuid().ToString();
                string tempID = "temp-4711";
                string mine, both, other;
                using (var uow = db.NewUnitOfWork())
                {
                    tblKursTimelineMainEntry a = CreateCourse(uow, "A-1", DateTime.Today.AddDays(3));
                    tblKursTimelineMainEntry b = CreateCourse(uow, "B-1", DateTime.Today.AddDays(4));
                    tblKursTimelineMainEntry c = CreateCourse(uow, "C-1", DateTime.Today.AddDays(5));
                    uow.CommitChanges();
                    mine = a.GuidKursID.ToString();
                    both = b.GuidKursID.ToString();
                    other = c.GuidKursID.ToString();

                    // The user's basket holds courses A and B; the anonymous basket under tempID
                    // holds B and C.
                    XMLSerializerHelper.WriteKursCartItems(userGuid, XMLSerializerHelper.AddBookingItems(XMLSerializerHelper.AddBookingItems(new bookings(), a), b), false, null, uow);
                    XMLSerializerHelper.WriteKursCartItems(null, XMLSerializerHelper.AddBookingItems(XMLSerializerHelper.AddBookingItems(new bookings(), b), c), true, tempID, uow);
                    uow.CommitChanges();
                }

                using (var uow = db.NewUnitOfWork())
                {
                    // Reading with both the user guid and the temp id gives the merged basket.
                    bookings read = XMLSerializerHelper.ReadKursCartItems(userGuid, false, tempID, uow);

                    // The sequence check covers order and count. The user's A and B come first, C
                    // is added from the anonymous basket, and the shared B appears once: A, B, C.
                    Assert.Equal(new[] { mine, both, other }, read.BookingItems.Select(i => i.Guid));
                }
            }
        }

        static string Rtf(string text)
        {
            // RichEditDocumentServer turns the plain text, with \r\n as paragraph breaks, into
            // RTF, so each marker sits in the paragraph the test puts it in.
            using (var server = new RichEditDocumentServer()) { server.Text = text; return server.RtfText; }
        }

        [Fact]
        public void WebTextMarkersActOnlyOnTheParagraphsTheyMark()
        {
            // Four paragraphs: "Intro", "[readmore|text="Mehr"]Eins", "Zwei[/readmore]" and
            // "Outro". The opening and closing markers share paragraphs with Eins and Zwei.
            string readMore = Rtf("Intro\r\n[readmore|text=\"Mehr\"]Eins\r\nZwei[/readmore]\r\nOutro");

            // The read-more block holds its two paragraphs, not the text around them.
            var doc = new HtmlAgilityPack.HtmlDocument();
            doc.LoadHtml(HTMLHelper.ConvertRtfToHtml(readMore, true, false, true));
            // SelectNodes returns null when nothing matches, and the Contains checks below then
            // fail.
            var more = doc.DocumentNode.SelectNodes("//div[contains(@class,'MoreDiv')]");
            Assert.Contains(more, d => d.InnerText.Contains("Eins"));
            Assert.Contains(more, d => d.InnerText.Contains("Zwei"));
            // No MoreDiv, including any nested one, may hold the paragraphs outside the markers.
            Assert.DoesNotContain(more, d => d.InnerText.Contains("Intro") || d.InnerText.Contains("Outro"));

            // A table marker on a paragraph of its own is taken out.
            string html = HTMLHelper.ConvertRtfToHtml(Rtf("Intro\r\n[tableDoNotConvert]\r\nOutro"), true, false, true);
            Assert.DoesNotContain("[tableDoNotConvert]", html);
            Assert.Contains("Outro", html);

            // The overload for paragraphs keeps the text, with the link that opens the block.
            string paragraphs = HTMLHelper.ConvertRtfToHtml(readMore, true, false);
            Assert.Contains("Intro", paragraphs);
            // The block stays in the output and the link that opens it carries the id rdMre1.
            Assert.Contains("id=\"rdMre1\"", paragraphs);
        }
    }
}
