using System;
using System.Linq;
using System.Windows.Forms;
using Datenbank.MySQL;
using DevExpress.Xpo;
using K3Daten;
using K3FileExchange;
using XmlFiles;

namespace K3FileExchange.Example
{
    /// <summary>
    /// Opens the attachments dialog for the course whose Guid is given, on the database of the profile
    /// (xml/sttg.xml), and prints the files chosen with "Anwenden auf eMail".
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            SettingsFile settings = new SettingsFileReader().GetSettingsFile(new PersistentSettingFileReader().GetProfileName());
            var db = new CMySQL(settings.GetServerName(), settings.GetDatabase(), settings.GetDbUser(), settings.GetDbPassword(), settings.GetMediaDatabase(), settings.GetDbPort());
            XpoDefault.DataLayer = db.GetDataLayer();
            XpoDefault.Session = db.GetNewSession();
            globaleWerte.Instance().dbConnect = db;

            var selector = new FileSelector(Guid.Parse(args[0]));
            if (selector.ShowDialog() != DialogResult.OK) return;
            foreach (var file in selector.dictPdfDocsAdHocAttachments.Concat(selector.dictPdfDocsKursPoolDefinedDocs).OrderBy(f => f.Key))
                Console.WriteLine(file.Value);
            Console.WriteLine("vCalendar: " + selector.AttachmentUsage);
        }
    }
}
