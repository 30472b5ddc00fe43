/*
 * Copies configuration documents between the centralStorageEngine table and folders beside the
 * executable, and prepares the optional second database connection for the web shop. Holidays
 * travel in both directions: a stored copy is written to disk, or else the local file is uploaded.
 * The other stored documents are only written to disk, into the xml, abacus, datev and lexware
 * folders. Their records are picked by docExt or DocName, and the prop and legacy documents are
 * also checked against version numbers kept locally in xml\version.pop. The same pass decides the
 * form's useWebShop flag and, when it stays true, fills settingsWeb and dbConnectWeb from the
 * downloaded web profile.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;
using DevExpress.XtraEditors;
using KursOrganizer;
using K3Daten;
using XmlFiles;

namespace P3
{
    public partial class P3_MainForm : DevExpress.XtraBars.FluentDesignSystem.FluentDesignForm, K3Daten.ISubject, k3Projects.Ip3ProjectConnector
    {
        /// <summary>
        /// Each stored document is read in the same way. The record's doc bytes are decompressed,
        /// the result is deserialized with a BinaryFormatter into a MemoryStream, and that stream
        /// is written to a file named after the record's DocName. The steps run in a fixed order:
        /// version.pop is created before the legacy step opens it again with FileMode.Open.
        /// </summary>
        private void getFilesFromDataStore()
        {
            // This lookup uses the shared default session, not a new unit of work. A record
            // already cached there is returned as it stands.
            XPQuery<centralStorageEngine> holidayQuery = new XPQuery<centralStorageEngine>(XpoDefault.Session);

            centralStorageEngine w = holidayQuery.Where(c => c.docExt == "holidays").FirstOrDefault();

            // A stored holidays record wins over the local file. The upload in the else branch
            // runs only when no such record is found.
            if (w != null)
            {
                // Only xml\holidays.xml is removed here, but the file written below takes its name
                // from the record's DocName. The upload branch below stores that name as
                // holidays.xml.
                FileInfo fi2 = new FileInfo(Path.Combine(Path.Combine(streamHelper.AssemblyDirectory, "xml"), "holidays.xml"));
                if (fi2.Exists)
                    fi2.Delete();

                IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

                // The stored bytes are decompressed first. The decompressed bytes must be a
                // BinaryFormatter graph whose root is a MemoryStream, otherwise the cast or
                // Deserialize throws and the method stops here.
                using (MemoryStream decompressedStream = new MemoryStream(w.doc))
                {
                    using (MemoryStream decompressedStream2 = (MemoryStream)formatter.Deserialize(new MemoryStream(streamHelper.Decompress(decompressedStream))))
                    {
                        string fileName = Path.Combine(Path.Combine(streamHelper.AssemblyDirectory, "xml"), w.DocName);
                        streamHelper.ConvertMemoryStreamToFileStream_1(decompressedStream2, fileName);
                        decompressedStream2.Close();
                        decompressedStream2.Dispose();
                    }
                    decompressedStream.Close();
                    decompressedStream.Dispose();
                }

            }
            else
            {
                // The upload runs in its own unit of work, which is committed and disconnected
                // before the version handling below starts.
                using (UnitOfWork session = K3Daten.globaleWerte.Instance().dbConnect.GetNewUnitOfWork())
                {
                    using (XPCollection<centralStorageEngine> PlannedDocuments = new XPCollection<centralStorageEngine>(session))
                    {
                        // A LIKE pattern with no wildcards matches only docExt values equal to
                        // 'holidays' under the database's comparison rules.
                        CriteriaOperator filter = CriteriaOperator.Parse("docExt like 'holidays'");
                        PlannedDocuments.Criteria = filter;
                        PlannedDocuments.Load();
                        centralStorageEngine doc;
                        int versionsID = 0;
                        // A new record starts from version 0, so its first upload is stored as
                        // version 1. An existing record at version 4 becomes version 5.
                        if (PlannedDocuments.Count == 0)
                        {
                            doc = new centralStorageEngine(session);
                        }
                        else
                        {
                            doc = (centralStorageEngine)PlannedDocuments[0];
                            versionsID = doc.VersionsID;
                        }

                        MemoryStream fs = new MemoryStream();

                        // The MemoryStream created on the line above is replaced straight away.
                        // The stream actually uploaded is the one built from xml\holidays.xml, and
                        // a missing file makes this call fail.
                        fs = streamHelper.CreateMemoryStream(Path.Combine(streamHelper.AssemblyDirectory, "xml\\holidays.xml"));
                        doc.doc = streamHelper.convertToCompressedByte(fs);
                        doc.docExt = "holidays";
                        doc.DocName = "holidays.xml";
                        doc.VersionsID = versionsID + 1;
                        doc.Save();
                        session.CommitChanges();
                        fs.Close();
                    }
                    session.Disconnect();
                }
            }
			// versionInformation holds two counters: propertiesVersion for the prop document and
			// legacyVersion for the legacy document. Each one records the VersionsID last written
			// to disk.
			VersionsProperties versionInformation = null;
			using (UnitOfWork uow = globaleWerte.Instance().dbConnect.GetNewUnitOfWork())
            {
                string verPopPath = Path.Combine(streamHelper.AssemblyDirectory, "xml\\version.pop");
                FileInfo fi = new FileInfo(verPopPath);
                try
                {
                    // A version.pop that cannot be read is treated like a missing one, with both
                    // counters at 0, so the next comparison downloads every versioned document
                    // again. In this case the file on disk is not rewritten here.
                    if (fi.Exists)
                    {
                        // deserialize
                        try
                        {
                            using (Stream openFileStream = System.IO.File.OpenRead(verPopPath))
                            {
                                // bformatter is a member of the form, not a local, so this
                                // assignment replaces whatever formatter it held before.
                                bformatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                                versionInformation = (VersionsProperties)bformatter.Deserialize(openFileStream);
                                openFileStream.Close();
                            }
                        }
                        catch
                        {
                            versionInformation = new VersionsProperties();
                            versionInformation.legacyVersion = 0;
                            versionInformation.propertiesVersion = 0;
                        }
                    }
                    else
                    {
                        // With no version.pop yet, one holding zero counters is written at once.
                        // The FileMode.Open read in the legacy step relies on this file existing.
                        versionInformation = new VersionsProperties();
                        versionInformation.legacyVersion = 0;
                        versionInformation.propertiesVersion = 0;
                        // FileMode.Create truncates any existing file. Here it creates the file,
                        // because this branch runs only when the file was absent.
                        Stream openFileStream = System.IO.File.Open(verPopPath, FileMode.Create);
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bformatter1 = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        bformatter1.Serialize(openFileStream, versionInformation);
                        openFileStream.Close();
                    }
                }
                catch (Exception ex) { MessageBox.Show(ex.Message); }
                // popprop handling
                using (UnitOfWork uow1 = globaleWerte.Instance().dbConnect.GetNewUnitOfWork())
                {
                    // Every step from here to the legacy write sits inside one try block. The
                    // first exception shows its message and skips all later steps, including the
                    // final update of version.pop.
                    try
                    { 
                        // cs3 is reused for several document kinds. Each new criteria followed by
                        // Load gives the records of that kind, and only the first match, cs3[0],
                        // is used.
                        using (XPCollection<centralStorageEngine> cs3 = new XPCollection<centralStorageEngine>(uow1))
                        {
                            CriteriaOperator filter1 = CriteriaOperator.Parse("docExt like 'prop'");
                            cs3.Criteria = filter1;
                            cs3.Load();
                            if (cs3.Count > 0)
                            {
                                centralStorageEngine pro = cs3[0];
                                // The prop document is written only when its stored VersionsID
                                // differs from the local counter. With a local value of 3 and a
                                // stored value of 4 the file is rewritten and the counter becomes
                                // 4. With both at 4 nothing happens. Any difference triggers a
                                // rewrite, including a lower stored number.
                                if (versionInformation.propertiesVersion != pro.VersionsID)
                                {
                                    IFormatter pro_formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                                    // This formatter is given a StoredDataBinder built with
                                    // typeof(MemoryStream). The other document kinds in this
                                    // method deserialize without a binder, except Kontenrahmen and
                                    // the excluded-client list.
                                    pro_formatter.Binder = new StoredDataBinder(typeof(MemoryStream));

                                    using (MemoryStream pro_pmstream = new MemoryStream(pro.doc))
                                    {
                                        using (MemoryStream pro_mstream = (MemoryStream)pro_formatter.Deserialize(new MemoryStream(streamHelper.Decompress(pro_pmstream))))
                                        {
                                            string pro_fileName = Path.Combine(Path.Combine(streamHelper.AssemblyDirectory, "xml"), pro.DocName);
                                            streamHelper.ConvertMemoryStreamToFileStream_1(pro_mstream, pro_fileName);
                                            // The counter changes only in memory. What reaches
                                            // version.pop is decided by the re-read and the write
                                            // in the legacy step.
                                            versionInformation.propertiesVersion = pro.VersionsID;
                                            pro_mstream.Close();
                                            pro_mstream.Dispose();
                                        }
                                        pro_pmstream.Close();
                                        pro_pmstream.Dispose();
                                    }
                                }
                            }
                            // The abacus folder is created before its two documents are written
                            // into it, so a first run on a clean install does not fail on a
                            // missing directory.
                            string folder = Path.Combine(streamHelper.AssemblyDirectory, "abacus");
                            if (!Directory.Exists(folder))
                                Directory.CreateDirectory(folder);

                            // AbacusProperties has no version check. Whenever a record exists, its
                            // file is written again on every call and replaces the local copy.
                            CriteriaOperator filter3 = CriteriaOperator.Parse("docExt like 'AbacusProperties'");
                            cs3.Criteria = filter3;
                            cs3.Load();
                            if (cs3.Count > 0)
                            {
                                centralStorageEngine abac = cs3[0];

                                IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

                                using (MemoryStream decompressedStream = new MemoryStream(abac.doc))
                                {
                                    using (MemoryStream decompressedStream2 = (MemoryStream)formatter.Deserialize(new MemoryStream(streamHelper.Decompress(decompressedStream))))
                                    {
                                        string fileName1 = Path.Combine(Path.Combine(streamHelper.AssemblyDirectory, "abacus"), abac.DocName);
                                        streamHelper.ConvertMemoryStreamToFileStream_1(decompressedStream2, fileName1);
                                        decompressedStream2.Close();
                                        decompressedStream2.Dispose();
                                    }
                                    decompressedStream.Close();
                                    decompressedStream.Dispose();
                                }

                            }

                            // The Abacus chart-of-accounts document follows the same unversioned
                            // pattern and also goes into the abacus folder.
                            CriteriaOperator filterKontenRahmenAbacus = CriteriaOperator.Parse("docExt like 'KontenRahmenAbacus'");
                            cs3.Criteria = filterKontenRahmenAbacus;
                            cs3.Load();
                            if (cs3.Count > 0)
                            {
                                centralStorageEngine abac = cs3[0];

                                IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

                                using (MemoryStream decompressedStream = new MemoryStream(abac.doc))
                                {
                                    using (MemoryStream decompressedStream2 = (MemoryStream)formatter.Deserialize(new MemoryStream(streamHelper.Decompress(decompressedStream))))
                                    {
                                        string fileName1 = Path.Combine(Path.Combine(streamHelper.AssemblyDirectory, "abacus"), abac.DocName);
                                        streamHelper.ConvertMemoryStreamToFileStream_1(decompressedStream2, fileName1);
                                        decompressedStream2.Close();
                                        decompressedStream2.Dispose();
                                    }
                                    decompressedStream.Close();
                                    decompressedStream.Dispose();
                                }

                            }

                            // The datev folder is created for the same reason as the abacus
                            // folder, before DatevProperties and KontenrahmenDatev are written
                            // into it.
                            string folder1 = Path.Combine(streamHelper.AssemblyDirectory, "datev");
                            if (!Directory.Exists(folder1))
                                Directory.CreateDirectory(folder1);

                            CriteriaOperator filter4 = CriteriaOperator.Parse("docExt like 'DatevProperties'");
                            cs3.Criteria = filter4;
                            cs3.Load();
                            if (cs3.Count > 0)
                            {
                                centralStorageEngine abac = cs3[0];

                                IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

                                using (MemoryStream decompressedStream = new MemoryStream(abac.doc))
                                {
                                    using (MemoryStream decompressedStream2 = (MemoryStream)formatter.Deserialize(new MemoryStream(streamHelper.Decompress(decompressedStream))))
                                    {
                                        string fileName1 = Path.Combine(Path.Combine(streamHelper.AssemblyDirectory, "datev"), abac.DocName);
                                        streamHelper.ConvertMemoryStreamToFileStream_1(decompressedStream2, fileName1);
                                        decompressedStream2.Close();
                                        decompressedStream2.Dispose();
                                    }
                                    decompressedStream.Close();
                                    decompressedStream.Dispose();
                                }

                            }

                            // The criteria strings spell the names as they are stored, for example
                            // KontenRahmenAbacus against KontenrahmenDatev. Matching depends on
                            // the database's collation.
                            CriteriaOperator filterKontenRahmenDatev = CriteriaOperator.Parse("docExt like 'KontenrahmenDatev'");
                            cs3.Criteria = filterKontenRahmenDatev;
                            cs3.Load();
                            if (cs3.Count > 0)
                            {
                                centralStorageEngine abac = cs3[0];

                                IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

                                using (MemoryStream decompressedStream = new MemoryStream(abac.doc))
                                {
                                    using (MemoryStream decompressedStream2 = (MemoryStream)formatter.Deserialize(new MemoryStream(streamHelper.Decompress(decompressedStream))))
                                    {
                                        string fileName1 = Path.Combine(Path.Combine(streamHelper.AssemblyDirectory, "datev"), abac.DocName);
                                        streamHelper.ConvertMemoryStreamToFileStream_1(decompressedStream2, fileName1);
                                        decompressedStream2.Close();
                                        decompressedStream2.Dispose();
                                    }
                                    decompressedStream.Close();
                                    decompressedStream.Dispose();
                                }

                            }

                            /// lexware
                            CriteriaOperator filterLexweareProperties = CriteriaOperator.Parse("docExt like 'LexwareProperties'");
                            // LexwareProperties and KontenrahmenLexware are written into the
                            // lexware folder with the same unversioned pattern.
                            cs3.Criteria = filterLexweareProperties;
                            cs3.Load();
                            if (cs3.Count > 0)
                            {
                                centralStorageEngine lexware = cs3[0];

                                IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

                                using (MemoryStream decompressedStream = new MemoryStream(lexware.doc))
                                {
                                    using (MemoryStream decompressedStream2 = (MemoryStream)formatter.Deserialize(new MemoryStream(streamHelper.Decompress(decompressedStream))))
                                    {
                                        string fileName1 = Path.Combine(Path.Combine(streamHelper.AssemblyDirectory, "lexware"), lexware.DocName);
                                        streamHelper.ConvertMemoryStreamToFileStream_1(decompressedStream2, fileName1);
                                        decompressedStream2.Close();
                                        decompressedStream2.Dispose();
                                    }
                                    decompressedStream.Close();
                                    decompressedStream.Dispose();
                                }

                            }

                            CriteriaOperator filterKontenRahmenLexware = CriteriaOperator.Parse("docExt like 'KontenrahmenLexware'");
                            cs3.Criteria = filterKontenRahmenLexware;
                            cs3.Load();
                            if (cs3.Count > 0)
                            {
                                centralStorageEngine lexware = cs3[0];

                                IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

                                using (MemoryStream decompressedStream = new MemoryStream(lexware.doc))
                                {
                                    using (MemoryStream decompressedStream2 = (MemoryStream)formatter.Deserialize(new MemoryStream(streamHelper.Decompress(decompressedStream))))
                                    {
                                        string fileName1 = Path.Combine(Path.Combine(streamHelper.AssemblyDirectory, "lexware"), lexware.DocName);
                                        streamHelper.ConvertMemoryStreamToFileStream_1(decompressedStream2, fileName1);
                                        decompressedStream2.Close();
                                        decompressedStream2.Dispose();
                                    }
                                    decompressedStream.Close();
                                    decompressedStream.Dispose();
                                }

                            }

                            // The contact mapper and contact ordering records are found through
                            // the default session by a DocName substring. Any record whose name
                            // contains the text matches, and the first one is used.
                            XPQuery<centralStorageEngine> cs = new XPQuery<centralStorageEngine>(XpoDefault.Session);

                            centralStorageEngine p = cs.Where(c => c.DocName.Contains("contactsMapper")).FirstOrDefault();

                            try
                            {
                                if (p != null)
                                {
                                    // Unlike the other documents, these bytes are not decompressed
                                    // or deserialized. The raw stored bytes are copied as they are
                                    // into xml\contactsMapper.pop.
                                    MemoryStream ms = new MemoryStream(p.doc);
                                    ms.Position = 0;
                                    bformatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                                    string fileName = Path.Combine(Path.Combine(streamHelper.AssemblyDirectory, "xml"), "contactsMapper.pop");
                                    streamHelper.ConvertMemoryStreamToFileStream_1(ms, fileName);
                                    ms.Close();
                                }
                                else
                                {
                                    // With no stored mapper, a fresh default ContactDetailsMapper
                                    // is serialized into the local file. Any existing
                                    // contactsMapper.pop is overwritten by this default.
                                    string fileName = Path.Combine(Path.Combine(streamHelper.AssemblyDirectory, "xml"), "contactsMapper.pop");
                                    Stream openFileStream = System.IO.File.Open(fileName, FileMode.Create);
                                    bformatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                                    KursOrganizer.classes.ContactDetailsMapper conatctdetailsMapper = new KursOrganizer.classes.ContactDetailsMapper();

                                    bformatter.Serialize(openFileStream, conatctdetailsMapper);
                                    openFileStream.Close();
                                }
                            }
                            catch (Exception ex)
                            {
                                // Every exception from the mapper step is swallowed by this
                                // handler, so a failed write leaves no message and the method
                                // carries on.
                                if (!ex.GetType().Name.ToLower().Contains("System.IO.IOException"))
                                {
                                }
                            }

                            XPQuery<centralStorageEngine> co = new XPQuery<centralStorageEngine>(XpoDefault.Session);

                            // The contactsOrdering record is looked up through the query cs built
                            // for contactsMapper. It is found by DocName substring in the same
                            // way, and its raw bytes go to xml\contactsOrdering.pop.
                            centralStorageEngine o = cs.Where(c => c.DocName.Contains("contactsOrdering")).FirstOrDefault();

                            try
                            {
                                if (o != null)
                                {
                                    MemoryStream ms = new MemoryStream(o.doc);
                                    ms.Position = 0;
                                    bformatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                                    string fileName = Path.Combine(Path.Combine(streamHelper.AssemblyDirectory, "xml"), "contactsOrdering.pop");
                                    streamHelper.ConvertMemoryStreamToFileStream_1(ms, fileName);
                                    ms.Close();
                                }
                                else
                                {
                                    string fileName = Path.Combine(Path.Combine(streamHelper.AssemblyDirectory, "xml"), "contactsOrdering.pop");
                                    Stream openFileStream = System.IO.File.Open(fileName, FileMode.Create);
                                    bformatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

                                    // The fallback writes an empty ContactsOrderingCollection, in
                                    // the same way as the mapper fallback above. Errors are again
                                    // swallowed.
                                    ContactsOrderingCollection conatctorder = new ContactsOrderingCollection();

                                    bformatter.Serialize(openFileStream, conatctorder);
                                    openFileStream.Close();
                                }
                            }
                            catch (Exception ex)
                            {
                                if (!ex.GetType().Name.ToLower().Contains("System.IO.IOException"))
                                {
                                }
                            }

                            // The zuschlaege document is read through its own collection, cs2, on
                            // the same unit of work, and written into the xml folder on every
                            // call.
                            CriteriaOperator zuschlaege = CriteriaOperator.Parse("docExt like 'zuschlaege'");
                            using (XPCollection<centralStorageEngine> cs2 = new XPCollection<centralStorageEngine>(uow1))
                            {
                                cs2.Criteria = zuschlaege;
                                cs2.Load();
                                if (cs2.Count > 0)
                                {
                                    centralStorageEngine sup = cs2[0];

                                    IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

                                    using (MemoryStream decompressedStream = new MemoryStream(sup.doc))
                                    {
                                        using (MemoryStream decompressedStream2 = (MemoryStream)formatter.Deserialize(new MemoryStream(streamHelper.Decompress(decompressedStream))))
                                        {
                                            string fileName = Path.Combine(Path.Combine(streamHelper.AssemblyDirectory, "xml"), sup.DocName);
                                            streamHelper.ConvertMemoryStreamToFileStream_1(decompressedStream2, fileName);
                                            // This copies the zuschlaege VersionsID into
                                            // propertiesVersion, the same in-memory counter the
                                            // prop step sets.
                                            versionInformation.propertiesVersion = sup.VersionsID;
                                            decompressedStream2.Close();
                                            decompressedStream2.Dispose();
                                        }
                                        decompressedStream.Close();
                                        decompressedStream.Dispose();
                                    }
                                }
                            }

                            CriteriaOperator filterKontenrahmen = CriteriaOperator.Parse("docExt like 'Kontenrahmen'");

                            using (XPCollection<centralStorageEngine> cs3a = new XPCollection<centralStorageEngine>(uow1))
                            {

                                cs3a.Criteria = filterKontenrahmen;
                                cs3a.Load();
                                if (cs3a.Count > 0)
                                {
                                    centralStorageEngine pro = cs3a[0];

                                    IFormatter pro_formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                                    // Kontenrahmen is decoded with the MemoryStream binder, like
                                    // the prop document, but without any version check, so it is
                                    // rewritten on every call.
                                    pro_formatter.Binder = new StoredDataBinder(typeof(MemoryStream));

                                    using (MemoryStream pro_pmstream = new MemoryStream(pro.doc))
                                    {
                                        using (MemoryStream pro_mstream = (MemoryStream)pro_formatter.Deserialize(new MemoryStream(streamHelper.Decompress(pro_pmstream))))
                                        {
                                            string pro_fileName = Path.Combine(Path.Combine(streamHelper.AssemblyDirectory, "xml"), pro.DocName);
                                            streamHelper.ConvertMemoryStreamToFileStream_1(pro_mstream, pro_fileName);
                                            pro_mstream.Close();
                                            pro_mstream.Dispose();
                                        }
                                        pro_pmstream.Close();
                                        pro_pmstream.Dispose();
                                    }
                                }
                            }

                            // cs4 has no criteria at first. The Where below filters the loaded
                            // collection in memory for webShop marker records, and Count() runs
                            // that filter again each time it is called.
                            using (XPCollection<centralStorageEngine> cs4 = new XPCollection<centralStorageEngine>(uow1))
                            {
                                var webShopDownloaderConfig = cs4.Where(c => c.docExt == "webShop");
                                // xml\shop.chk is the local marker for the web shop, and a webShop
                                // record is the database marker. The branches below compare the
                                // two.
                                string webshopFilePath = Path.Combine(streamHelper.AssemblyDirectory, "xml\\shop.chk");
                                FileInfo w2 = new FileInfo(webshopFilePath);
                                // When the local marker exists but the database has none, this
                                // client registers the web shop. The marker record is committed
                                // first, and the profile is uploaded after that.
                                if (w2.Exists && webShopDownloaderConfig.Count() == 0)
                                {
                                    centralStorageEngine choosenProfile = new centralStorageEngine(uow1) { docExt = "webShop", DocName = "WebShop" };
                                    choosenProfile.Save();
                                    uow1.CommitChanges();

                                    useWebShop = true;
                                    using (OpenFileDialog dialog = new OpenFileDialog())
                                    {
                                        // The dialog is shown again for as long as the user
                                        // presses Cancel, so this branch ends only once a file has
                                        // been chosen.
                                        do
                                        {
                                            dialog.Title = "Suchen Sie bitte das WebShop Profil aus";
                                        }
                                        while (dialog.ShowDialog() == DialogResult.Cancel);
                                        MemoryStream webShopFile = new MemoryStream();
                                        webShopFile = streamHelper.CreateMemoryStream(dialog.FileName);
                                        // The chosen profile is stored compressed under docExt
                                        // ".sttg.xml" and DocName "webprofile.sttg.xml" with
                                        // version 1. The download step below looks it up by that
                                        // docExt.
                                        centralStorageEngine webShop = new centralStorageEngine(uow1) { doc = streamHelper.convertToCompressedByte(webShopFile), docExt = ".sttg.xml", DocName = "webprofile.sttg.xml", VersionsID = 1 };
                                        webShop.Save();
                                        uow1.CommitChanges();
                                        webShopFile.Close();
                                    }
                                }

                                // With the database marker present but no local marker, shop.chk
                                // is written with the text "shopActive" and the shop is switched
                                // on. When both markers exist, the shop is switched on as well.
                                // When neither exists, useWebShop keeps whatever value it already
                                // had.
                                if (!w2.Exists && webShopDownloaderConfig.Count() >= 1)
                                {
                                    WriteFile(webshopFilePath, "shopActive");
                                    useWebShop = true;
                                }
                                else if (w2.Exists && webShopDownloaderConfig.Count() >= 1)
                                    useWebShop = true;

                                // The later checks can only switch the shop off. No web
                                // connection, a matching customer name or an excluded MAC address
                                // each set useWebShop to false.
                                if (!HelperClassStreamHelper.WebIsConnected(false))
                                    useWebShop = false;

                                try
                                {
                                    // publicProperties is loaded on demand. A failure while
                                    // loading or reading it is swallowed, and useWebShop is left
                                    // unchanged.
                                    if (!MITETOR.classes.publicProperties.InstanceLoaded)
                                        MITETOR.classes.publicProperties.Instance().load();
                                    // The customer name is compared in lower case, so any name
                                    // that contains "boni" in any mix of letter case disables the
                                    // web shop.
                                    if (!string.IsNullOrEmpty(MITETOR.classes.publicProperties.Instance().PropertiesClass.NameDesKunden) && MITETOR.classes.publicProperties.Instance().PropertiesClass.NameDesKunden.ToLower().Contains("boni"))
                                        useWebShop = false;
                                }
                                catch
                                {
                                }

                                // The excluded-client list is stored uncompressed as a serialized
                                // WebShopExcludedClients. When no record exists, an empty list is
                                // used, and no client is excluded.
                                XPQuery<centralStorageEngine> cs5 = new XPQuery<centralStorageEngine>(XpoDefault.Session);

                                centralStorageEngine wsh = cs5.Where(c => c.DocName.Contains("WebShopExcludedClientList")).FirstOrDefault();

                                WebShopExcludedClients excludedconfigClients;

                                if (wsh != null)
                                {
                                    MemoryStream ms = new MemoryStream(wsh.doc);
                                    ms.Position = 0;
                                    bformatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                                    bformatter.Binder = new StoredDataBinder(typeof(WebShopExcludedClients));
                                    excludedconfigClients = (WebShopExcludedClients)bformatter.Deserialize(ms);
                                    ms.Close();
                                }
                                else
                                {
                                    excludedconfigClients = new WebShopExcludedClients();
                                }

                                var macAdress = HelperClassStreamHelper.GetMac();

                                // A client is excluded when any entry's MacAdress equals the MAC
                                // address reported by GetMac, as an exact string match.
                                var isClientExcluded = excludedconfigClients.ClientConfiguration.Where(c => c.MacAdress == macAdress);

                                if (isClientExcluded.Count() > 0)
                                    useWebShop = false;

                                // The profile is downloaded and a connection built only when every
                                // check above left useWebShop true. Any exception inside this
                                // block is swallowed, and dbConnectWeb keeps its previous value.
                                if (useWebShop)
                                { 
                                    FileInfo webSettingsFileInfo = new FileInfo(Path.Combine(Path.Combine(streamHelper.AssemblyDirectory, "xml"), "webprofile.sttg.xml"));
                                    try
                                    {
                                        // The local profile file is deleted before the download,
                                        // so a failed download leaves no old profile for the
                                        // settings reader to pick up.
                                        if (webSettingsFileInfo.Exists)
                                            webSettingsFileInfo.Delete();

                                        // The profile record is found by its docExt, ".sttg.xml",
                                        // which is the docExt the upload branch above stores.
                                        centralStorageEngine webSettings = dbLookUp.getcentralStorageItemBydocExt(".sttg.xml");

                                        IFormatter webFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

                                        using (MemoryStream decompressedStream = new MemoryStream(webSettings.doc))
                                        {
                                            using (MemoryStream decompressedStream2 = (MemoryStream)webFormatter.Deserialize(new MemoryStream(streamHelper.Decompress(decompressedStream))))
                                            {
                                                string fileName1 = Path.Combine(Path.Combine(streamHelper.AssemblyDirectory, "xml"), webSettings.DocName);
                                                streamHelper.ConvertMemoryStreamToFileStream_1(decompressedStream2, fileName1);
                                                decompressedStream2.Close();
                                                decompressedStream2.Dispose();
                                            }
                                            decompressedStream.Close();
                                            decompressedStream.Dispose();
                                        }

                                        // The settings are read back from the file just written,
                                        // under the name "webprofile". The resulting settingsWeb
                                        // decides which database driver dbConnectWeb uses.
                                        SettingsFileReader sfw = new SettingsFileReader();
                                        settingsWeb = sfw.GetSettingsFile("webprofile");

                                        // Only "WCF", "MSSQL", "MySQL" and "Access" build a
                                        // connection. Any other server type leaves dbConnectWeb as
                                        // it was.
                                        switch (settingsWeb.GetServerType())
                                        {
                                            case "WCF":

                                                // The WCF case builds a ReflectionDictionary from
                                                // the executing assembly before it creates the
                                                // service connection.
                                                var sch = new ReflectionDictionary();
                                                sch.GetDataStoreSchema(Assembly.GetExecutingAssembly());

                                                dbConnectWeb = new Datenbank.WCFServices.WCFService(settingsWeb.GetServerNameAlternative, "", "", "");
                                                break;

                                            case "MSSQL":
                                                // The MSSQL connection always uses port "1433". Any
                                                // port set in the profile is not passed on.
                                                dbConnectWeb = new Datenbank.MSSQL.CMSSQL(settingsWeb.GetServerNameAlternative, settingsWeb.GetDatabase(), settingsWeb.GetDbUser(), settingsWeb.GetDbPassword(), settingsWeb.GetMediaDatabase(), "1433");
                                                break;

                                            case "MySQL":
                                                try
                                                {
                                                    // A null or empty alternateAdress means the
                                                    // profile's server name is used directly. A
                                                    // non-empty one is resolved through DNS below.
                                                    if (settingsWeb.alternateAdress != null)
                                                    {
                                                        if (settingsWeb.alternateAdress != String.Empty)
                                                        {
                                                            // alternateAdress must be an absolute URI such as
                                                            // one with an http scheme. A bare host name makes
                                                            // the Uri constructor throw, and the message is
                                                            // shown through the catch below. Only the first
                                                            // address returned by the DNS lookup is used.
                                                            Uri u = new Uri(settingsWeb.alternateAdress);
                                                            var enteredHost = Dns.GetHostEntry(u.Host);
                                                            settingsWeb.GetServerNameAlternative = enteredHost.AddressList[0].ToString();
                                                        }
                                                        else
                                                        {
                                                            settingsWeb.GetServerNameAlternative = settingsWeb.GetServerName();
                                                        }
                                                    }
                                                    else
                                                    {
                                                        settingsWeb.GetServerNameAlternative = settingsWeb.GetServerName();
                                                    }
                                                    // A MySQL connection is created only for ports that
                                                    // begin with "33". "3306" connects, while "5432"
                                                    // creates nothing and raises no message.
                                                    if (settingsWeb.GetDbPort().StartsWith("33"))
                                                    {
                                                        dbConnectWeb = new Datenbank.MySQL.CMySQL(settingsWeb.GetServerNameAlternative, settingsWeb.GetDatabase(), settingsWeb.GetDbUser(), settingsWeb.GetDbPassword(), settingsWeb.GetMediaDatabase(), settingsWeb.GetDbPort());
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    XtraMessageBox.Show(TLS_Instanzierungsfehler + ex.Message);
                                                }
                                                break;
                                            case "Access":
                                                try
                                                {

                                                    // An empty DBPath means the .mdb files are opened
                                                    // without a path argument. Otherwise they are opened
                                                    // from the folder given by DBPath. The ".mdb"
                                                    // extension is appended to both database names in
                                                    // either case.
                                                    if (settingsWeb.GetDBPath() != "")
                                                    {
                                                        dbConnectWeb = new Datenbank.Access.CAccess(settingsWeb.GetDatabase() + ".mdb", settingsWeb.GetMediaDatabase() + ".mdb", settingsWeb.GetDBPath());
                                                    }
                                                    else
                                                    {
                                                        string DBPath = Path.Combine(streamHelper.AssemblyDirectory, settingsWeb.GetDatabase() + ".mdb");
                                                        if (!System.IO.File.Exists(DBPath))
                                                        {
                                                        }
                                                        dbConnectWeb = new Datenbank.Access.CAccess(settingsWeb.GetDatabase() + ".mdb", settingsWeb.GetMediaDatabase() + ".mdb");
                                                    }
                                                }
                                                catch
                                                {
                                                    XtraMessageBox.Show("Prerequisit Performance... (.mdb)");
                                                }
                                                break;

                                            default:
                                                break;
                                        }
                                    }
                                    catch
                                    {

                                    }

                                }

                                // The same collection, cs4, is reused for the legacy document once
                                // the web shop handling is done.
                                CriteriaOperator filter2 = CriteriaOperator.Parse("docExt like 'legacy'");
                                cs4.Criteria = filter2;
                                cs4.Load();

                                string verPopPath1 = Path.Combine(streamHelper.AssemblyDirectory, "xml\\version.pop");
                                // version.pop is read again from disk, and the object read here
                                // replaces the in-memory versionInformation. If the file cannot be
                                // opened, the outer catch shows the error and the legacy step and
                                // final write are skipped.
                                Stream openFileStream1 = System.IO.File.Open(verPopPath1, FileMode.Open);
                                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bformatter2 = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                                versionInformation = (VersionsProperties)bformatter2.Deserialize(openFileStream1);
                                openFileStream1.Close();

                                if (cs4.Count > 0)
                                {
                                    centralStorageEngine sup = cs4[0];
                                    // The legacy document follows the prop rule: it is written
                                    // only when the stored VersionsID differs from the local
                                    // legacyVersion. Any existing Legacy.xml is deleted first.
                                    if (versionInformation.legacyVersion != sup.VersionsID)
                                    {
                                        FileInfo fi1 = new FileInfo(Path.Combine(Path.Combine(streamHelper.AssemblyDirectory, "xml"), "Legacy.xml"));
                                        if (fi1.Exists)
                                            fi1.Delete();

                                        IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

                                        using (MemoryStream decompressedStream = new MemoryStream(sup.doc))
                                        {
                                            using (MemoryStream decompressedStream2 = (MemoryStream)formatter.Deserialize(new MemoryStream(streamHelper.Decompress(decompressedStream))))
                                            {
                                                string fileName = Path.Combine(Path.Combine(streamHelper.AssemblyDirectory, "xml"), sup.DocName);
                                                // legacyVersion is raised only after the file has
                                                // been written. A failed write leaves the old
                                                // number, so the download is tried again on the next
                                                // call.
                                                streamHelper.ConvertMemoryStreamToFileStream_1(decompressedStream2, fileName);
                                                versionInformation.legacyVersion = sup.VersionsID;
                                                decompressedStream2.Close();
                                                decompressedStream2.Dispose();
                                            }
                                            decompressedStream.Close();
                                            decompressedStream.Dispose();
                                        }
                                    }
                                }



                                // FileMode.Create truncates version.pop and writes the current
                                // versionInformation, so the counters it holds are the ones
                                // compared on the next call.
                                using (Stream openFileStream = System.IO.File.Open(verPopPath, FileMode.Create))
                                {
                                    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bformatter1 = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                                    bformatter1.Serialize(openFileStream, versionInformation);
                                    openFileStream.Close();
                                    openFileStream.Dispose();
                                }
                                // These explicit Dispose calls come before the using blocks end.
                                // The using blocks then dispose the same collections again.
                                cs4.Dispose();
                            }
                            cs3.Dispose();
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }

                    // Both units of work are disconnected and their identity maps dropped before
                    // disposal. No objects loaded here stay cached once the method returns.
                    uow1.Disconnect();
                    uow1.DropIdentityMap();
                    uow1.Dispose();
                }
                uow.Disconnect();
                uow.DropIdentityMap();
                uow.Dispose();
            }
        }
    }
}
