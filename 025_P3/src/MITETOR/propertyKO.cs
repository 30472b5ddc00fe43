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

            using (UnitOfWork uow = globaleWerte.Instance().dbConnect.GetNewUnitOfWork())
            {
                centralStorageEngine prop = new XPQuery<centralStorageEngine>(uow).Where(c => c.docExt == "prop").FirstOrDefault()
                                            ?? new centralStorageEngine(uow) { docExt = "prop" };
                prop.DocName = "pro.pop";
                using (MemoryStream fs = streamHelper.CreateMemoryStream(file))
                    prop.doc = streamHelper.convertToCompressedByte(fs);
                prop.VersionsID = prop.VersionsID + 1;
                uow.CommitChanges();
            }
        }
    }
}
