/*
 * Gives records of a fixed list of persistent XPO classes a replication key. Any record whose
 * repGuid is null, empty or equal to the text of Guid.Empty gets a new value from
 * streamHelper.getGuid and is saved. The one static method opens a single UnitOfWork from
 * globaleWerte.Instance().dbConnect and goes through the classes in a fixed order, one using block
 * per class. Most blocks load through that unit of work and commit right after their loop, so each
 * class is written before the next one is read. Two blocks load through XPO's default session
 * instead, and the last four scan every record rather than a filtered list.
 */
using System;
using System.Linq;
using DevExpress.Xpo.DB;
using DevExpress.Xpo;

namespace K3Daten
{
    /// <summary>
    /// Holds only the static routine and no instance state, so nothing has to be constructed or
    /// kept between calls.
    /// </summary>
    public class updateForReplikation
    {
        /// <summary>
        /// No block changes a record whose repGuid is already non-empty and differs from the text
        /// of Guid.Empty. A second call therefore only fills keys that are still missing and never
        /// replaces existing ones.
        /// </summary>
        public static void updateTablesMitGuid(String mang)
        {
            // This unit of work is shared by every block that passes uow to its collection. It
            // lives until the end of the method, so objects loaded by earlier blocks stay cached
            // in its identity map until DropIdentityMap at the bottom.
            using (UnitOfWork uow = globaleWerte.Instance().dbConnect.GetNewUnitOfWork())
            {
                // Loading through uow means Save only marks changed objects in the unit of work;
                // nothing reaches the database until CommitChanges at the end of this block.
                using (XPCollection<centralGeneratedDocuments> obj = new XPCollection<centralGeneratedDocuments>(uow))
                {
                    // This Where is LINQ to Objects over the loaded XPCollection, not a database
                    // query, so all records of the class are read and the lambda runs in memory.
                    // It is deferred: Count() and the foreach each run the filter again. Changing
                    // repGuid on the record currently yielded does not disturb the enumeration.
                    // Example: keys null, empty, the Guid.Empty text and a real Guid give three
                    // matches.
                    var listeRelikonFehler = obj.Where(c => c.repGuid == Guid.Empty.ToString() || string.IsNullOrEmpty(c.repGuid));
                    var countObj = listeRelikonFehler.Count();
                    // countAngepasst counts only the records that get a new key in this block and
                    // starts again at zero in each block.
                    int countAngepasst = 0;
                    foreach (var objN in listeRelikonFehler)
                    {
                        // This repeats the filter's own test, so for every record yielded by Where
                        // it is true and each matching record gets a key.
                        if (string.IsNullOrEmpty(objN.repGuid) || objN.repGuid == Guid.Empty.ToString())
                        {
                            // Whatever streamHelper.getGuid returns is stored as it is; it is not
                            // compared with keys already held by other records.
                            objN.repGuid = streamHelper.getGuid();
                            objN.Save();
                            countAngepasst++;
                        }
                    }
                    // Committing once per class writes this class's keys before the next class is
                    // read. If a later block throws, the classes committed so far keep their new
                    // keys and the remaining classes stay unchanged.
                    uow.CommitChanges();
                }

                // Same pattern for centralStorageEngine; across the method only the class changes,
                // and in some blocks the session or the filter.
                using (XPCollection<centralStorageEngine> obj = new XPCollection<centralStorageEngine>(uow))
                {
                    var listeRelikonFehler = obj.Where(c => c.repGuid == Guid.Empty.ToString() || string.IsNullOrEmpty(c.repGuid));
                    var countObj = listeRelikonFehler.Count();
                    int countAngepasst = 0;
                    foreach (var objN in listeRelikonFehler)
                    {
                        if (string.IsNullOrEmpty(objN.repGuid) || objN.repGuid == Guid.Empty.ToString())
                        {
                            objN.repGuid = streamHelper.getGuid();
                            objN.Save();
                            countAngepasst++;
                        }
                    }
                    uow.CommitChanges();
                }

                // By the time tblTeilnehmer is read, the two classes above are already committed,
                // so an exception in this block leaves their keys stored.
                using (XPCollection<tblTeilnehmer> obj = new XPCollection<tblTeilnehmer>(uow))
                {
                    var listeRelikonFehler = obj.Where(c => c.repGuid == Guid.Empty.ToString() || string.IsNullOrEmpty(c.repGuid));
                    var countObj = listeRelikonFehler.Count();
                    int countAngepasst = 0;
                    foreach (var objN in listeRelikonFehler)
                    {
                        if (string.IsNullOrEmpty(objN.repGuid) || objN.repGuid == Guid.Empty.ToString())
                        {
                            objN.repGuid = streamHelper.getGuid();
                            objN.Save();
                            countAngepasst++;
                        }
                    }
                    uow.CommitChanges();
                }

                // Example: a tblAdresse record with repGuid null matches through IsNullOrEmpty,
                // receives a value from streamHelper.getGuid, and is written by the CommitChanges
                // at the end of this block.
                using (XPCollection<tblAdresse> obj = new XPCollection<tblAdresse>(uow))
                {
                    var listeRelikonFehler = obj.Where(c => c.repGuid == Guid.Empty.ToString() || string.IsNullOrEmpty(c.repGuid));
                    var countObj = listeRelikonFehler.Count();
                    int countAngepasst = 0;
                    foreach (var objN in listeRelikonFehler)
                    {
                        if (string.IsNullOrEmpty(objN.repGuid) || objN.repGuid == Guid.Empty.ToString())
                        {
                            objN.repGuid = streamHelper.getGuid();
                            objN.Save();
                            countAngepasst++;
                        }
                    }
                    uow.CommitChanges();
                }

                // Objects from earlier blocks are still cached in the shared uow, so reading
                // tblCashTermine adds to its identity map rather than replacing it.
                using (XPCollection<tblCashTermine> obj = new XPCollection<tblCashTermine>(uow))
                {
                    var listeRelikonFehler = obj.Where(c => c.repGuid == Guid.Empty.ToString() || string.IsNullOrEmpty(c.repGuid));
                    var countObj = listeRelikonFehler.Count();
                    int countAngepasst = 0;
                    foreach (var objN in listeRelikonFehler)
                    {
                        if (string.IsNullOrEmpty(objN.repGuid) || objN.repGuid == Guid.Empty.ToString())
                        {
                            objN.repGuid = streamHelper.getGuid();
                            objN.Save();
                            countAngepasst++;
                        }
                    }
                    uow.CommitChanges();
                }

                

                // This collection is built without uow, so it loads through XPO's default session.
                // Save on its objects goes through that session, and the block has no
                // CommitChanges. The uow commits before and after it therefore do not cover these
                // records.
                using (XPCollection<tblContactDetails> obj = new XPCollection<tblContactDetails>())
                {
                    var listeRelikonFehler = obj.Where(c => c.repGuid == Guid.Empty.ToString() || string.IsNullOrEmpty(c.repGuid));
                    var countObj = listeRelikonFehler.Count();
                    int countAngepasst = 0;
                    foreach (var objN in listeRelikonFehler)
                    {
                        if (string.IsNullOrEmpty(objN.repGuid) || objN.repGuid == Guid.Empty.ToString())
                        {
                            objN.repGuid = streamHelper.getGuid();
                            objN.Save();
                            countAngepasst++;
                        }
                    }
                }
                // Back on the shared unit of work, so the tblDebitorenKreditorenManagement changes
                // are part of the CommitChanges at the end of this block.
                using (XPCollection<tblDebitorenKreditorenManagement> obj = new XPCollection<tblDebitorenKreditorenManagement>(uow))
                {
                    var listeRelikonFehler = obj.Where(c => c.repGuid == Guid.Empty.ToString() || string.IsNullOrEmpty(c.repGuid));
                    var countObj = listeRelikonFehler.Count();
                    int countAngepasst = 0;
                    foreach (var objN in listeRelikonFehler)
                    {
                        if (string.IsNullOrEmpty(objN.repGuid) || objN.repGuid == Guid.Empty.ToString())
                        {
                            objN.repGuid = streamHelper.getGuid();
                            objN.Save();
                            countAngepasst++;
                        }
                    }
                    uow.CommitChanges();
                }





                // A UnitOfWork clears its list of changed objects on each commit, so the tblKonto
                // commit covers only records changed in this block.
                using (XPCollection<tblKonto> obj = new XPCollection<tblKonto>(uow))
                {
                    var listeRelikonFehler = obj.Where(c => c.repGuid == Guid.Empty.ToString() || string.IsNullOrEmpty(c.repGuid));
                    var countObj = listeRelikonFehler.Count();
                    int countAngepasst = 0;
                    foreach (var objN in listeRelikonFehler)
                    {
                        if (string.IsNullOrEmpty(objN.repGuid) || objN.repGuid == Guid.Empty.ToString())
                        {
                            objN.repGuid = streamHelper.getGuid();
                            objN.Save();
                            countAngepasst++;
                        }
                    }
                    uow.CommitChanges();
                }

                // tblKursortDetails, tblKursPool, tblKursstandorte, tblKursTimeline and
                // tblKursTimelineMainEntry follow in that order. Each is loaded through uow and
                // committed on its own, so a failure in one leaves the earlier ones stored.
                using (XPCollection<tblKursortDetails> obj = new XPCollection<tblKursortDetails>(uow))
                {
                    var listeRelikonFehler = obj.Where(c => c.repGuid == Guid.Empty.ToString() || string.IsNullOrEmpty(c.repGuid));
                    var countObj = listeRelikonFehler.Count();
                    int countAngepasst = 0;
                    foreach (var objN in listeRelikonFehler)
                    {
                        if (string.IsNullOrEmpty(objN.repGuid) || objN.repGuid == Guid.Empty.ToString())
                        {
                            objN.repGuid = streamHelper.getGuid();
                            objN.Save();
                            countAngepasst++;
                        }
                    }
                    uow.CommitChanges();
                }

                using (XPCollection<tblKursPool> obj = new XPCollection<tblKursPool>(uow))
                {
                    var listeRelikonFehler = obj.Where(c => c.repGuid == Guid.Empty.ToString() || string.IsNullOrEmpty(c.repGuid));
                    var countObj = listeRelikonFehler.Count();
                    int countAngepasst = 0;
                    foreach (var objN in listeRelikonFehler)
                    {
                        if (string.IsNullOrEmpty(objN.repGuid) || objN.repGuid == Guid.Empty.ToString())
                        {
                            objN.repGuid = streamHelper.getGuid();
                            objN.Save();
                            countAngepasst++;
                        }
                    }
                    uow.CommitChanges();
                }



                using (XPCollection<tblKursstandorte> obj = new XPCollection<tblKursstandorte>(uow))
                {
                    var listeRelikonFehler = obj.Where(c => c.repGuid == Guid.Empty.ToString() || string.IsNullOrEmpty(c.repGuid));
                    var countObj = listeRelikonFehler.Count();
                    int countAngepasst = 0;
                    foreach (var objN in listeRelikonFehler)
                    {
                        if (string.IsNullOrEmpty(objN.repGuid) || objN.repGuid == Guid.Empty.ToString())
                        {
                            objN.repGuid = streamHelper.getGuid();
                            objN.Save();
                            countAngepasst++;
                        }
                    }
                    uow.CommitChanges();
                }

                using (XPCollection<tblKursTimeline> obj = new XPCollection<tblKursTimeline>(uow))
                {
                    var listeRelikonFehler = obj.Where(c => c.repGuid == Guid.Empty.ToString() || string.IsNullOrEmpty(c.repGuid));
                    var countObj = listeRelikonFehler.Count();
                    int countAngepasst = 0;
                    foreach (var objN in listeRelikonFehler)
                    {
                        if (string.IsNullOrEmpty(objN.repGuid) || objN.repGuid == Guid.Empty.ToString())
                        {
                            objN.repGuid = streamHelper.getGuid();
                            objN.Save();
                            countAngepasst++;
                        }
                    }
                    uow.CommitChanges();
                }

                using (XPCollection<tblKursTimelineMainEntry> obj = new XPCollection<tblKursTimelineMainEntry>(uow))
                {
                    var listeRelikonFehler = obj.Where(c => c.repGuid == Guid.Empty.ToString() || string.IsNullOrEmpty(c.repGuid));
                    var countObj = listeRelikonFehler.Count();
                    int countAngepasst = 0;
                    foreach (var objN in listeRelikonFehler)
                    {
                        if (string.IsNullOrEmpty(objN.repGuid) || objN.repGuid == Guid.Empty.ToString())
                        {
                            objN.repGuid = streamHelper.getGuid();
                            objN.Save();
                            countAngepasst++;
                        }
                    }
                    uow.CommitChanges();
                }



                // tblMitgliedschaft and tblNMKurseTarife use the same filtered pattern, with a
                // commit per class.
                using (XPCollection<tblMitgliedschaft> obj = new XPCollection<tblMitgliedschaft>(uow))
                {
                    var listeRelikonFehler = obj.Where(c => c.repGuid == Guid.Empty.ToString() || string.IsNullOrEmpty(c.repGuid));
                    var countObj = listeRelikonFehler.Count();
                    int countAngepasst = 0;
                    foreach (var objN in listeRelikonFehler)
                    {
                        if (string.IsNullOrEmpty(objN.repGuid) || objN.repGuid == Guid.Empty.ToString())
                        {
                            objN.repGuid = streamHelper.getGuid();
                            objN.Save();
                            countAngepasst++;
                        }
                    }
                    uow.CommitChanges();
                }

                using (XPCollection<tblNMKurseTarife> obj = new XPCollection<tblNMKurseTarife>(uow))
                {
                    var listeRelikonFehler = obj.Where(c => c.repGuid == Guid.Empty.ToString() || string.IsNullOrEmpty(c.repGuid));
                    var countObj = listeRelikonFehler.Count();
                    int countAngepasst = 0;
                    foreach (var objN in listeRelikonFehler)
                    {
                        if (string.IsNullOrEmpty(objN.repGuid) || objN.repGuid == Guid.Empty.ToString())
                        {
                            objN.repGuid = streamHelper.getGuid();
                            objN.Save();
                            countAngepasst++;
                        }
                    }
                    uow.CommitChanges();
                }

                // Like tblContactDetails, this collection uses the default session rather than uow
                // and has no commit of its own in this block.
                using (XPCollection<tblNMKurseTeilnehmer> obj = new XPCollection<tblNMKurseTeilnehmer>())
                {
                    var listeRelikonFehler = obj.Where(c => c.repGuid == Guid.Empty.ToString() || string.IsNullOrEmpty(c.repGuid));
                    var countObj = listeRelikonFehler.Count();
                    int countAngepasst = 0;
                    foreach (var objN in listeRelikonFehler)
                    {
                        // An exception raised while setting or saving one record is caught and
                        // dropped, and the loop moves on to the next record. countAngepasst is
                        // raised only after Save returns. If Save throws, the in-memory object
                        // already carries the new key.
                        try
                        {

                            if (string.IsNullOrEmpty(objN.repGuid) || objN.repGuid == Guid.Empty.ToString())
                            {
                                objN.repGuid = streamHelper.getGuid();
                                objN.Save();
                                countAngepasst++;
                            }
                        }
                        catch
                        {

                        }
                        
                    }
                    
                }

                // This block has no inner test. Every record the filter yields gets a new key,
                // which matches the other blocks because the filter already picks exactly those
                // records.
                using (XPCollection<tblRechnungsbetrag> obj = new XPCollection<tblRechnungsbetrag>(uow))
                {
                    var listeRelikonFehler = obj.Where(c => c.repGuid == Guid.Empty.ToString() || string.IsNullOrEmpty(c.repGuid));
                    var countObj = listeRelikonFehler.Count();
                    int countAngepasst = 0;
                    foreach (var objN in listeRelikonFehler)
                    {
                        objN.repGuid = streamHelper.getGuid();
                        objN.Save();
                        countAngepasst++;
                    }
                    uow.CommitChanges();
                }

                // tblTarifeTeilnehmer and the classes after it, up to tblCourseBookingGroups,
                // return to the pattern with the repeated inner test and a commit per class.
                using (XPCollection<tblTarifeTeilnehmer> obj = new XPCollection<tblTarifeTeilnehmer>(uow))
                {
                    var listeRelikonFehler = obj.Where(c => c.repGuid == Guid.Empty.ToString() || string.IsNullOrEmpty(c.repGuid));
                    var countObj = listeRelikonFehler.Count();
                    int countAngepasst = 0;
                    foreach (var objN in listeRelikonFehler)
                    {
                        if (string.IsNullOrEmpty(objN.repGuid) || objN.repGuid == Guid.Empty.ToString())
                        {
                            objN.repGuid = streamHelper.getGuid();
                            objN.Save();
                            countAngepasst++;
                        }
                    }
                    uow.CommitChanges();
                }

                using (XPCollection<tblKursGruppen> obj = new XPCollection<tblKursGruppen>(uow))
                {
                    var listeRelikonFehler = obj.Where(c => c.repGuid == Guid.Empty.ToString() || string.IsNullOrEmpty(c.repGuid));
                    var countObj = listeRelikonFehler.Count();
                    int countAngepasst = 0;
                    foreach (var objN in listeRelikonFehler)
                    {
                        if (string.IsNullOrEmpty(objN.repGuid) || objN.repGuid == Guid.Empty.ToString())
                        {
                            objN.repGuid = streamHelper.getGuid();
                            objN.Save();
                            countAngepasst++;
                        }
                    }
                    uow.CommitChanges();
                }

                using (XPCollection<tblCourseCategory> obj = new XPCollection<tblCourseCategory>(uow))
                {
                    var listeRelikonFehler = obj.Where(c => c.repGuid == Guid.Empty.ToString() || string.IsNullOrEmpty(c.repGuid));
                    var countObj = listeRelikonFehler.Count();
                    int countAngepasst = 0;
                    foreach (var objN in listeRelikonFehler)
                    {
                        if (string.IsNullOrEmpty(objN.repGuid) || objN.repGuid == Guid.Empty.ToString())
                        {
                            objN.repGuid = streamHelper.getGuid();
                            objN.Save();
                            countAngepasst++;
                        }
                    }
                    uow.CommitChanges();
                }

                using (XPCollection<tblCoursGroupingDetailed> obj = new XPCollection<tblCoursGroupingDetailed>(uow))
                {
                    var listeRelikonFehler = obj.Where(c => c.repGuid == Guid.Empty.ToString() || string.IsNullOrEmpty(c.repGuid));
                    var countObj = listeRelikonFehler.Count();
                    int countAngepasst = 0;
                    foreach (var objN in listeRelikonFehler)
                    {
                        if (string.IsNullOrEmpty(objN.repGuid) || objN.repGuid == Guid.Empty.ToString())
                        {
                            objN.repGuid = streamHelper.getGuid();
                            objN.Save();
                            countAngepasst++;
                        }
                    }
                    uow.CommitChanges();
                }

                using (XPCollection<tblCourseBookingGroups> obj = new XPCollection<tblCourseBookingGroups>(uow))
                {
                    var listeRelikonFehler = obj.Where(c => c.repGuid == Guid.Empty.ToString() || string.IsNullOrEmpty(c.repGuid));
                    var countObj = listeRelikonFehler.Count();
                    int countAngepasst = 0;
                    foreach (var objN in listeRelikonFehler)
                    {
                        if (string.IsNullOrEmpty(objN.repGuid) || objN.repGuid == Guid.Empty.ToString())
                        {
                            objN.repGuid = streamHelper.getGuid();
                            objN.Save();
                            countAngepasst++;
                        }
                    }
                    uow.CommitChanges();
                }

                // From here on there is no Where filter. Count reads the whole collection, the
                // loop visits every record, and only the inner test selects records without a key.
                // Example: 10 records, 2 of them with an empty repGuid, give countObj 10 and
                // countAngepasst 2.
                using (XPCollection<tblGlobalWaitingList> obj = new XPCollection<tblGlobalWaitingList>(uow))
                {
                    var countObj = obj.Count; ;
                    int countAngepasst = 0;
                    foreach (var objN in obj)
                    {
                        // Here this test is the only selection, so records that already have a
                        // proper key are passed over unchanged.
                        if (string.IsNullOrEmpty(objN.repGuid) || objN.repGuid == Guid.Empty.ToString())
                        {
                            objN.repGuid = streamHelper.getGuid();
                            objN.Save();
                            countAngepasst++;
                        }
                    }
                    uow.CommitChanges();
                    // The collection is disposed here, after its changes are committed; the using
                    // block disposes it again when it ends.
                    obj.Dispose();
                }

                // tblNotizen is scanned in full in the same way and committed through uow before
                // the collection is disposed.
                using (XPCollection<tblNotizen> obj = new XPCollection<tblNotizen>(uow))
                {
                    var countObj = obj.Count; ;
                    int countAngepasst = 0;
                    foreach (var objN in obj)
                    {
                        if (string.IsNullOrEmpty(objN.repGuid) || objN.repGuid == Guid.Empty.ToString())
                        {
                            objN.repGuid = streamHelper.getGuid();
                            objN.Save();
                            countAngepasst++;
                        }
                    }
                    uow.CommitChanges();
                    obj.Dispose();
                }

                // tbl_login follows the same full-scan pattern; its keys are committed before
                // tblSurveyData is read.
                using (XPCollection<tbl_login> obj = new XPCollection<tbl_login>(uow))
                {
                    var countObj = obj.Count; ;
                    int countAngepasst = 0;
                    foreach (var objN in obj)
                    {
                        if (string.IsNullOrEmpty(objN.repGuid) || objN.repGuid == Guid.Empty.ToString())
                        {
                            objN.repGuid = streamHelper.getGuid();
                            objN.Save();
                            countAngepasst++;
                        }
                    }
                    uow.CommitChanges();
                    obj.Dispose();
                }

                // tblSurveyData is the last class handled. Its commit is the final write made
                // through uow before the teardown below.
                using (XPCollection<tblSurveyData> obj = new XPCollection<tblSurveyData>(uow))
                {
                    var countObj = obj.Count; ;
                    int countAngepasst = 0;
                    foreach (var objN in obj)
                    {
                        if (string.IsNullOrEmpty(objN.repGuid) || objN.repGuid == Guid.Empty.ToString())
                        {
                            objN.repGuid = streamHelper.getGuid();
                            objN.Save();
                            countAngepasst++;
                        }
                    }
                    uow.CommitChanges();
                    obj.Dispose();
                }
                // Runs only after every block has finished. Disconnect closes the unit of work's
                // link to the data store, and DropIdentityMap then discards the objects cached by
                // all blocks. Dispose follows, and the enclosing using block disposes the unit of
                // work again on exit.
                uow.Disconnect();
                uow.DropIdentityMap();
                uow.Dispose();
            }
        }
    }
}
