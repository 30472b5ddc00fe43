using System;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using K3Daten;
using K3Daten.Data;

namespace MITETOR.Modules
{
    /// <summary>
    /// Finanzen (P3Admin): the open items (tblCashTermine not yet paid and not voided); the payment of the
    /// selected items is booked on the date chosen, as a payment documented by hand.
    /// </summary>
    public partial class ctlOffenePostenBuchen : XtraUserControl
    {
        private static string TLS_ZahlungManuell = "manuell - offene Posten";

        private readonly UnitOfWork uow;
        private XPCollection<tblCashTermine> xpCollectionOffenePosten;

        public ctlOffenePostenBuchen()
        {
            InitializeComponent();
            uow = globaleWerte.Instance().dbConnect.GetNewUnitOfWork();
            dateEditBezahltAm.DateTime = DateTime.Today;
        }

        /// <summary>
        /// Loads the open items into the grid; their IDs stand in CashLoaders.listOffenePostenIDs.
        /// </summary>
        public void loadForm()
        {
            xpCollectionOffenePosten = new XPCollection<tblCashTermine>(uow, CriteriaOperator.Parse("[isProcessedCashTermine] = False And [entwertet] = False"),
                                                                        new SortProperty("Ausfuehrungstermin", DevExpress.Xpo.DB.SortingDirection.Ascending));
            CashLoaders.Instance().listOffenePostenIDs.AddRange(xpCollectionOffenePosten.Select(c => c.AutoIDCashTermin));
            gridControlOffenePosten.DataSource = xpCollectionOffenePosten;
        }

        private void btnZahlungBuchen_Click(object sender, EventArgs e)
        {
            var gebucht = gridViewOffenePosten.GetSelectedRows().Select(h => gridViewOffenePosten.GetRow(h)).OfType<tblCashTermine>().ToList();
            foreach (tblCashTermine posten in gebucht)
            {
                posten.bezahltAm = dateEditBezahltAm.DateTime;
                posten.isProcessedCashTermine = true;
                posten.paymentManuallyDocumented = true;
                posten.ProcessIDCashTermine = TLS_ZahlungManuell;
            }
            uow.CommitChanges();
            foreach (tblCashTermine posten in gebucht)
            {
                xpCollectionOffenePosten.Remove(posten);
                CashLoaders.Instance().listOffenePostenIDs.Remove(posten.AutoIDCashTermin);
            }
        }
    }
}
