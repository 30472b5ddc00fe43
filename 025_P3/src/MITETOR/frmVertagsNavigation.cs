using System;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using K3Daten;

namespace MITETOR
{
    /// <summary>
    /// Vertragsverwaltung (P3Admin): the contracts of the persons (tblTarifeTeilnehmer) in a grid, with their
    /// person and tariff; period, expiry and notice are edited there and written with "Speichern".
    /// </summary>
    public partial class frmVertagsNavigation : XtraForm
    {
        private readonly UnitOfWork uow;
        private readonly XPCollection<tblTarifeTeilnehmer> xpCollectionVertraege;

        public frmVertagsNavigation()
        {
            InitializeComponent();
            uow = globaleWerte.Instance().dbConnect.GetNewUnitOfWork();
            xpCollectionVertraege = new XPCollection<tblTarifeTeilnehmer>(uow);
            gridControlVertraege.DataSource = xpCollectionVertraege;
        }

        private void btnSpeichern_Click(object sender, EventArgs e)
        {
            uow.CommitChanges();
        }
    }
}
