/*
 * Lists the centralStorageEngine rows in a grid through an XPCollection on the control's own unit
 * of work, which the designer's Dispose releases. loadForm must be called before the buttons are
 * used, because it creates the collection that adding and deleting change. Adding reads a chosen
 * file into a compressed byte array and commits it at once as version 1. Exporting writes the
 * focused row's content back to disk. Deleting asks first, then removes the row and commits.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using K3Daten;

namespace K3FileManager
{
    /// <summary>
    /// Datei Manager (P3Admin): the files stored in the database (centralStorageEngine) in a grid; a file is
    /// added from disk, exported to disk or deleted, each at once.
    /// </summary>
    public partial class FileManager : XtraUserControl
    {
        private static string TLS_Dateiloeschen = "Soll die Datei gelöscht werden?";

        /// <summary>
        /// This is created once in the constructor, and every row the grid shows belongs to it.
        /// </summary>
        private readonly UnitOfWork uow;
        private XPCollection<centralStorageEngine> xpCollectionDateien;

        public FileManager()
        {
            InitializeComponent();
            uow = globaleWerte.Instance().dbConnect.GetNewUnitOfWork();
        }

        public void loadForm()
        {
            // Each call builds a new collection over the same unit of work and binds the grid to
            // it.
            xpCollectionDateien = new XPCollection<centralStorageEngine>(uow);
            gridControlDateien.DataSource = xpCollectionDateien;
        }

        private void btnHinzufuegen_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openDialog = new OpenFileDialog())
            {
                openDialog.InitialDirectory = Path.Combine(streamHelper.AssemblyDirectory, "documents");
                if (openDialog.ShowDialog(this) != DialogResult.OK)
                    return;
                FileInfo fileInfo = new FileInfo(openDialog.FileName);
                centralStorageEngine datei = new centralStorageEngine(uow);
                datei.DocName = fileInfo.Name;
                datei.docExt = fileInfo.Extension;
                // A file added here always starts as version 1.
                datei.VersionsID = 1;
                // The stream is disposed once its bytes are compressed. The row stores only the
                // compressed form.
                using (MemoryStream fs = streamHelper.CreateMemoryStream(fileInfo.FullName))
                    datei.doc = streamHelper.convertToCompressedByte(fs);
                // The new row is committed before it is added to the collection the grid shows.
                uow.CommitChanges();
                xpCollectionDateien.Add(datei);
            }
        }

        private void btnExportieren_Click(object sender, EventArgs e)
        {
            centralStorageEngine datei = gridViewDateien.GetFocusedRow() as centralStorageEngine;
            // With no focused row, or a row without content, the export ends before any dialog
            // opens.
            if (datei == null || datei.doc == null)
                return;
            using (SaveFileDialog saveDialog = new SaveFileDialog())
            {
                saveDialog.InitialDirectory = Path.Combine(streamHelper.AssemblyDirectory, "documents");
                saveDialog.FileName = datei.DocName;
                if (saveDialog.ShowDialog(this) != DialogResult.OK)
                    return;
                // File.WriteAllBytes replaces any existing file at the chosen path.
                using (MemoryStream inhalt = datei.GetMemoryStream())
                    File.WriteAllBytes(saveDialog.FileName, inhalt.ToArray());
            }
        }

        private void btnLoeschen_Click(object sender, EventArgs e)
        {
            centralStorageEngine datei = gridViewDateien.GetFocusedRow() as centralStorageEngine;
            if (datei == null)
                return;
            if (XtraMessageBox.Show(this, TLS_Dateiloeschen, Text, MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            // Answering anything but Yes leaves the row untouched. Otherwise it leaves the grid,
            // is marked deleted and is committed.
            xpCollectionDateien.Remove(datei);
            datei.Delete();
            uow.CommitChanges();
        }
    }
}
