/*
 * Lists every product of the database in an editable grid bound to an XPCollection of one unit of
 * work. New rows, edits and confirmed deletions all go into that unit of work, and they reach the
 * database together when the save button commits it.
 */
using System;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using K3Daten;

namespace MITETOR
{
    /// <summary>
    /// Produktkonfiguration (P3Admin): the products and services (tblProducts) in a grid, to add, edit and delete;
    /// the changes are written when "Speichern" is pressed.
    /// </summary>
    public partial class ProductsAndServicesDefinition : XtraUserControl
    {
        private static string TLS_Produktloeschen = "Soll das Produkt gelöscht werden?";

        private readonly UnitOfWork uow;
        private readonly XPCollection<tblProducts> xpCollectionProducts;

        public ProductsAndServicesDefinition()
        {
            InitializeComponent();
            // Its own unit of work keeps this control's edits apart until the commit.
            uow = globaleWerte.Instance().dbConnect.GetNewUnitOfWork();
            xpCollectionProducts = new XPCollection<tblProducts>(uow);
            gridControlProducts.DataSource = xpCollectionProducts;
        }

        private void btnNeu_Click(object sender, EventArgs e)
        {
            // New products start as available, stamped with the current time.
            xpCollectionProducts.Add(new tblProducts(uow) { Available = true, CreateDate = DateTime.Now });
        }

        private void btnLoeschen_Click(object sender, EventArgs e)
        {
            tblProducts product = gridViewProducts.GetFocusedRow() as tblProducts;
            if (product == null)
                return;
            if (XtraMessageBox.Show(this, TLS_Produktloeschen, Text, MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            // Removing first takes the row out of the grid at once, and Delete then marks the
            // object for deletion at the next commit.
            xpCollectionProducts.Remove(product);
            product.Delete();
        }

        private void btnSpeichern_Click(object sender, EventArgs e)
        {
            uow.CommitChanges();
        }
    }
}
