using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using K3Daten;
using KursOrganizer;
using MITETOR.classes;

namespace MITETOR
{
    /// <summary>
    /// Programmeinstellungen (P3Admin): the program settings that P3 has loaded (publicProperties, CProperties)
    /// shown and edited; "Speichern" writes them where the program reads them at start: xml\pro.pop beside
    /// the program and the database's copy (centralStorageEngine, docExt "prop", a new version).
    /// </summary>
    public partial class propertyKO : XtraUserControl
    {
        public propertyKO()
        {
            InitializeComponent();
        }

        public void loadForm()
        {
            propertyGridEinstellungen.SelectedObject = publicProperties.Instance().PropertiesClass;
        }

        private void btnSpeichern_Click(object sender, EventArgs e)
        {
            string file = Path.Combine(Path.Combine(streamHelper.AssemblyDirectory, "xml"), "pro.pop");
            using (Stream stream = File.Create(file))
                new BinaryFormatter().Serialize(stream, (CProperties)propertyGridEinstellungen.SelectedObject);

            StoreInDatabase(file, "prop");
        }

        /// <summary>
        /// Writes the file as the database's copy of its kind (centralStorageEngine with that docExt), one version
        /// higher, so that the next start takes it (also Grundlagentexte's Legacy.xml).
        /// </summary>
        internal static void StoreInDatabase(string file, string docExt)
        {
            using (UnitOfWork uow = globaleWerte.Instance().dbConnect.GetNewUnitOfWork())
            {
                centralStorageEngine stored = new XPQuery<centralStorageEngine>(uow).Where(c => c.docExt == docExt).FirstOrDefault()
                                              ?? new centralStorageEngine(uow) { docExt = docExt };
                stored.DocName = Path.GetFileName(file);
                using (MemoryStream fs = streamHelper.CreateMemoryStream(file))
                    stored.doc = streamHelper.convertToCompressedByte(fs);
                stored.VersionsID = stored.VersionsID + 1;
                uow.CommitChanges();
            }
        }
    }
}
