using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Text;
using System.Windows.Forms;
using Datenbank.DBAL;
using Datenbank.MySQL;
using Datenbank.WCFServices;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.DB.Helpers;
using K3Daten;
using k3WcfTerminal;
using K3.Tests.DataModel;
using Xunit;

namespace K3.Tests.Wcf
{
    /// <summary>
    /// k3WcfTerminal's service hosted on 127.0.0.1 (019's host) over a database of the test's own on the MariaDB of
    /// the shipped profile; the programs reach it through the "WCF" database type.
    /// </summary>
    [Collection("DataModel")]
    public class WcfServiceTests : IDisposable
    {
        readonly ScratchDatabase database = new ScratchDatabase();
        readonly CMySQL dbConnect;
        readonly ServiceHost host;
        readonly string address;

        public WcfServiceTests()
        {
            dbConnect = database.Connection;
            // The service's data store as its static constructor builds it from the profile, here over the test's database.
            k3wcfService.DataStore = new DataCacheRoot(XpoDefault.GetConnectionProvider(dbConnect.XPOConnectionString, AutoCreateOption.DatabaseAndSchema));
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            address = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/k3wcfService";
            listener.Stop();
            host = Host.Open(address);
        }

        public void Dispose()
        {
            host.Close();
            database.Dispose();
        }

        /// <summary>The calls come from a form's handler on the WinForms UI thread, as the programs make them.</summary>
        [Fact]
        public void SessionOfTheWcfTypeSharesItsObjectsWithTheMySqlEngine()
        {
            Exception error = null;
            var form = new Form();
            form.Shown += (sender, e) =>
            {
                try { SharesItsObjects(); } catch (Exception ex) { error = ex; }
                form.Close();
            };
            Application.Run(form);
            Assert.Null(error);
        }

        void SharesItsObjects()
        {
            CDBAL wcf = new WCFService(address, "", "", "");
            using (UnitOfWork uow = wcf.GetNewUnitOfWork())
            {
                new MyLexiconEntriesInDB(uow) { DocName = "über WCF", VersionsID = 2, RtfText = "eins" };
                uow.CommitChanges();
            }

            using (UnitOfWork uow = dbConnect.GetNewUnitOfWork())
            {
                var found = uow.FindObject<MyLexiconEntriesInDB>(new BinaryOperator("DocName", "über WCF"));
                Assert.Equal("eins", found.RtfText);
                new MyLexiconEntriesInDB(uow) { DocName = "direkt", VersionsID = 3, RtfText = "zwei" };
                uow.CommitChanges();
            }

            using (var session = new Session(new SimpleDataLayer(EndPointHelper.GetDataStore(address))))
            {
                var found = session.FindObject<MyLexiconEntriesInDB>(new BinaryOperator("DocName", "direkt"));
                Assert.Equal("zwei", found.RtfText);
                Assert.Equal(3, found.VersionsID);
                // read again and again, as a grid reads its rows: from the UI thread the calls hung after a few dozen
                for (int i = 0; i < 100; i++)
                    Assert.Equal("zwei", session.FindObject<MyLexiconEntriesInDB>(new BinaryOperator("DocName", "direkt")).RtfText);
            }
        }

        /// <summary>
        /// On a profile whose database the service has no engine for (an Access file), making the service fails with the
        /// cause, in a domain of its own that reads the profile beside it, rather than each call failing later.
        /// </summary>
        [Fact]
        public void AProfileWithoutADataStoreStopsTheServiceAtItsStart()
        {
            using (var program = new ProgramFolder(database, "WcfTest"))
            {
                database.WriteProfile(Path.Combine(program.Folder, "xml"), "WcfTest", "Access");
                AppDomain domain = AppDomain.CreateDomain("WcfTest", null, new AppDomainSetup { ApplicationBase = program.Folder });
                try
                {
                    Assert.Throws<TypeInitializationException>(() => domain.DoCallBack(NewService));
                }
                finally
                {
                    AppDomain.Unload(domain);
                }
            }
        }

        static void NewService() => new k3wcfService();

        [Fact]
        public void ConvertLegacyDocGivesTheStoredBytesAndNothingForPdf()
        {
            var factory = new ChannelFactory<IDocumentConversionService>(EndPointHelper.CreateBinding(), new EndpointAddress(address + "/doc"));
            IDocumentConversionService service = factory.CreateChannel();
            byte[] document = Encoding.UTF8.GetBytes(@"{\rtf1\ansi Sehr geehrte Damen und Herren}");
            byte[] stored = streamHelper.convertToCompressedByte(new MemoryStream(document));

            Assert.Equal(document, service.ConvertLegacyDoc(stored, ".rtf"));
            Assert.Empty(service.ConvertLegacyDoc(stored, ".PDF"));
            factory.Close();
        }
    }
}
