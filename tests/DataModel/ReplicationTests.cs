/*
 * Checks what saving persistent objects leaves behind in a fresh ScratchDatabase:
 * replikationsStatus rows keyed by the object's repGuid, a ModificationInfo row holding a
 * reference's old and new value, and an exception from streamHelper.ensureDocumentSaved when the
 * write fails. Each test creates and commits in one unit of work, then reads back in a second one.
 * That way the checks go through a session that did not make the objects.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using DevExpress.Xpo;
using K3Daten;
using Xunit;

namespace K3.Tests.DataModel
{
    [Collection("DataModel")]
    public class ReplicationTests
    {
        [Fact]
        public void SavingAParticipantQueuesAReplicationEntryForNewAndForChanged()
        {
            using (var db = new ScratchDatabase())
            {
                // Read after the first commit, so the replication rows can be looked up by this
                // guid once the unit of work is gone.
                string repGuid;
                using (var uow = db.NewUnitOfWork())
                {
                    var teil = new tblTeilnehmer(uow) { Vorname = "Jonas", Nachname = "Keller" };
                    uow.CommitChanges();
                    repGuid = teil.repGuid;

                    // A second commit with a changed name is what should add the entry with status
                    // bearbeitet next to the one with status neu.
                    teil.Vorname = "Jonas Peter";
                    uow.CommitChanges();
                }

                using (var uow = db.NewUnitOfWork())
                {
                    var entries = new XPQuery<replikationsStatus>(uow).Where(r => r.guidToUse == repGuid).ToList();

                    // An empty guid would make the query above match the wrong rows or none, so
                    // the guid itself is checked first.
                    Assert.False(string.IsNullOrEmpty(repGuid));
                    // Assert.All also passes on an empty list; the two Contains checks below are
                    // what require at least one neu entry and one bearbeitet entry.
                    Assert.All(entries, e => Assert.Equal(replikationsStatus.propClass.tblTeilnehmer, e.propertyClass));
                    Assert.All(entries, e => Assert.False(e.verarbeitet));
                    Assert.Contains(entries, e => e.Status == replikationsStatus.repStatus.neu);
                    Assert.Contains(entries, e => e.Status == replikationsStatus.repStatus.bearbeitet);
                }
            }
        }

        [Fact]
        public void ADocumentThatCannotBeWrittenIsNotTakenAsSaved()
        {
            using (var db = new ScratchDatabase())
            {
                using (var uow = db.NewUnitOfWork())
                {
                    // The name is longer than its column holds, so the database refuses the document.
                    var invoice = new centralGeneratedDocuments(uow) { DocName = new string('R', 300), docExt = ".pdf", DocumentType = centralGeneratedDocuments.documentType.Rechnung };
                    // The document is only added to a unit of work, never committed, so the call
                    // itself must reach the database and throw. ThrowsAny accepts any exception
                    // type.
                    Assert.ThrowsAny<Exception>(() => streamHelper.ensureDocumentSaved(invoice));
                }

                // In a plain session the document is written on Save.
                using (Session session = db.Connection.GetNewSession())
                    streamHelper.ensureDocumentSaved(new centralGeneratedDocuments(session) { DocName = "Rechnung 1", docExt = ".pdf", DocumentType = centralGeneratedDocuments.documentType.Rechnung });

                // Single requires exactly one document. The refused one was never committed, since
                // its unit of work was disposed without CommitChanges, and the one from the plain
                // session was written.
                using (var uow = db.NewUnitOfWork())
                    Assert.Equal("Rechnung 1", new XPQuery<centralGeneratedDocuments>(uow).Single().DocName);
            }
        }

        [Fact]
        public void AnotherPersonOnAProjectIsAuditedWithTheOldAndTheNewPerson()
        {
            using (var db = new ScratchDatabase())
            {
                int anna, ben;
                using (var uow = db.NewUnitOfWork())
                {
                    var first = new tblTeilnehmer(uow) { Vorname = "Anna", Nachname = "Berger" };
                    var second = new tblTeilnehmer(uow) { Vorname = "Ben", Nachname = "Klein" };
                    // The project is created inline and its first member is Anna, so only the
                    // later change of LinkUser is a modification.
                    var member = new AttachedMembersToProject(uow) { LinkProjects = new Projects(uow) { Headline = "Website", ShortCode = "WEB" }, LinkUser = first };
                    uow.CommitChanges();
                    // The TNIDs are read after the commit, when the rows have been written, for
                    // comparison with the audited values.
                    anna = first.TNID;
                    ben = second.TNID;

                    member.LinkUser = second;
                    uow.CommitChanges();
                }

                using (var uow = db.NewUnitOfWork())
                {
                    // Single means assigning LinkUser while creating the member left no
                    // ModificationInfo row; only the change to Ben did.
                    ModificationInfo change = new XPQuery<ModificationInfo>(uow).Single(m => m.PropertyName == "LinkUser");
                    // OldBytes and NewBytes are BinaryFormatter images of the two TNIDs. The boxed
                    // int that comes out compares equal to the int.
                    Assert.Equal(anna, new BinaryFormatter().Deserialize(new MemoryStream(change.OldBytes)));
                    Assert.Equal(ben, new BinaryFormatter().Deserialize(new MemoryStream(change.NewBytes)));
                }
            }
        }
    }
}
