using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;
using Datenbank.MySQL;
using DevExpress.Xpo;
using K3Daten;
using MySql.Data.MySqlClient;
using XmlFiles;
using Xunit;

namespace K3.Tests.DataModel
{
    /// <summary>
    /// A database of its own on the MariaDB that the shipped profile names, made for one test and dropped
    /// on Dispose. XPO is connected to it as P3's login does it: through the project's MySQL engine
    /// (CMySQL), whose data layer becomes XpoDefault's, and globaleWerte's dbConnect.
    /// </summary>
    public sealed class ScratchDatabase : IDisposable
    {
        readonly SettingsFile settings;

        public string Name { get; }

        public CMySQL Connection { get; }

        public ScratchDatabase()
        {
            settings = new SettingsFileReader().GetSettingsFile(new PersistentSettingFileReader().GetProfileName());
            Name = "k3test_" + Guid.NewGuid().ToString("N").Substring(0, 16);
            Execute("CREATE DATABASE `" + Name + "` CHARACTER SET utf8mb4");

            Connection = new CMySQL(settings.GetServerName(), Name, settings.GetDbUser(), settings.GetDbPassword(),
                settings.GetMediaDatabase(), settings.GetDbPort());
            XpoDefault.DataLayer = Connection.GetDataLayer();
            XpoDefault.Session = Connection.GetNewSession();
            globaleWerte.Instance().dbConnect = Connection;
        }

        public UnitOfWork NewUnitOfWork() => Connection.GetNewUnitOfWork();

        /// <summary>
        /// A program's settings for this database: &lt;xmlFolder&gt;/sttg.xml naming the profile and
        /// &lt;profile&gt;.sttg.xml with the shipped profile's server and this database (of the given server type), its server and proxy
        /// parts encrypted as 031's SettingsFileReader decrypts them.
        /// </summary>
        public void WriteProfile(string xmlFolder, string profile, string type = "MySQL")
        {
            Directory.CreateDirectory(xmlFolder);
            File.WriteAllText(Path.Combine(xmlFolder, "sttg.xml"), "<?xml version=\"1.0\" encoding=\"utf-8\"?><SETTINGS><Profile>" + profile + "</Profile></SETTINGS>");
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<SETTINGS><Localization><Lang>DE</Lang></Localization><DbServer><Name/><Type>MySQL</Type><DBPath/><Port/><Database/><MediaDatabase/><User/><Password/></DbServer>"
                        + "<Proxy><Host/><Port/><User/><Password/></Proxy></SETTINGS>");
            XmlElement server = (XmlElement)doc.SelectSingleNode("/SETTINGS/DbServer");
            server["Type"].InnerText = type;
            server["Name"].InnerText = settings.GetServerName();
            server["Port"].InnerText = settings.GetDbPort();
            server["Database"].InnerText = Name;
            server["MediaDatabase"].InnerText = settings.GetMediaDatabase();
            server["User"].InnerText = settings.GetDbUser();
            server["Password"].InnerText = settings.GetDbPassword();
            using (TripleDESCryptoServiceProvider key = new TripleDESCryptoServiceProvider { KeySize = 128 })
            {
                key.Key = Encoding.ASCII.GetBytes("PLACEHOLDER_KEY1");
                foreach (string part in new[] { "DbServer", "Proxy" })
                {
                    XmlElement element = (XmlElement)doc.SelectSingleNode("/SETTINGS/" + part);
                    EncryptedData encrypted = new EncryptedData { Type = EncryptedXml.XmlEncElementContentUrl, EncryptionMethod = new EncryptionMethod(EncryptedXml.XmlEncTripleDESUrl) };
                    encrypted.CipherData.CipherValue = new EncryptedXml().EncryptData(element, key, true);
                    EncryptedXml.ReplaceElement(element, encrypted, true);
                }
            }
            doc.Save(Path.Combine(xmlFolder, profile + ".sttg.xml"));
        }

        void Execute(string sql)
        {
            var builder = new MySqlConnectionStringBuilder
            {
                Server = settings.GetServerName(),
                Port = uint.Parse(settings.GetDbPort()),
                UserID = settings.GetDbUser(),
                Password = settings.GetDbPassword(),
            };
            using (var connection = new MySqlConnection(builder.ConnectionString))
            using (var command = new MySqlCommand(sql, connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            XpoDefault.Session = null;
            XpoDefault.DataLayer = null;
            MySqlConnection.ClearAllPools();
            Execute("DROP DATABASE IF EXISTS `" + Name + "`");
        }
    }

    /// <summary>
    /// The data-model tests share XPO's static defaults, so they run one after another.
    /// </summary>
    [CollectionDefinition("DataModel", DisableParallelization = true)]
    public class DataModelCollection
    {
    }
}
