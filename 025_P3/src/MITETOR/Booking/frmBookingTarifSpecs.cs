/*
 * Books a tariff for a person in a single shared dialog built in code. Callers get it through
 * Instance, set the public options, call loadForm with the person and show the dialog. loadForm
 * reloads the person and the active tariffs from XpoDefault.Session and resets the period and
 * LastCreatedTarif. Choosing a tariff fills the payment methods from the tariff's own list, or
 * else from Helpers.GetPaymentItems. OK creates and saves a tblTarifeTeilnehmer in the person's
 * session. The options are fields of the shared form, and loadForm does not reset them, so they
 * carry over to the next booking unless a caller changes them.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using K3Daten;
using KursOrganizer;
using static k3Projects.BaseTemplateViewer;

namespace MITETOR.Booking
{
    /// <summary>
    /// Dialog that books a tariff (tblMitgliedschaft) for a person: a contract (tblTarifeTeilnehmer) with
    /// period, payment method, invoice receiver (the person, or BestellerID when boolNutzeExterneBestellerID
    /// is set) and the project it was made for; after OK it stands in LastCreatedTarif. One instance is
    /// shared (Instance), so its callers set every option before loadForm.
    /// </summary>
    public class frmBookingTarifSpecs : XtraForm
    {
        public enum FilterTarifListe { alle, Abo_Miete_Mitgliedschaft }

        /// <summary>The kinds of tariff the callers book by name.</summary>
        public static class bookingType
        {
            /// <summary>
            /// Both names refer to the same enum value.
            /// </summary>
            public const tblMitgliedschaft.tarifArt rabattkarte = tblMitgliedschaft.tarifArt.Rabattkarte;
        }

        private static string TLS_Tarifwaehlen = "Bitte wählen Sie einen Tarif.";
        /// <summary>
        /// This holds the shared form that Instance hands out.
        /// </summary>
        private static frmBookingTarifSpecs instance;

        public bool mehrfachBuchung;
        /// <summary>
        /// The order is placed by BestellerID only when this is true and BestellerID has a value.
        /// </summary>
        public bool boolNutzeExterneBestellerID;
        public bool boolNutzeExternesKonto;
        public int? BestellerID;
        public string externesKonto;
        /// <summary>
        /// With Abo_Miete_Mitgliedschaft, loadForm leaves out course tariffs.
        /// </summary>
        public FilterTarifListe TariflistenFilter = FilterTarifListe.alle;
        /// <summary>
        /// The project is looked up again by ProjectID in the person's session when the booking is
        /// made.
        /// </summary>
        public Projects selectedProject;
        /// <summary>
        /// This is null after loadForm and is set only when OK saves a booking.
        /// </summary>
        public tblTarifeTeilnehmer LastCreatedTarif;

        private tblTeilnehmer customer;
        private readonly LookUpEdit lookUpTarif = new LookUpEdit();
        private readonly DateEdit dateFrom = new DateEdit();
        private readonly DateEdit dateTo = new DateEdit();
        private readonly ComboBoxEdit cboZahlart = new ComboBoxEdit();
        private readonly SimpleButton btnOK = new SimpleButton { Text = "Buchen" };
        private readonly SimpleButton btnCancel = new SimpleButton { Text = "Abbrechen", DialogResult = DialogResult.Cancel };

        public static frmBookingTarifSpecs Instance()
        {
            // A new form is built only when none exists yet or the previous one has been disposed.
            // Otherwise callers get the same form with its earlier options.
            if (instance == null || instance.IsDisposed)
                instance = new frmBookingTarifSpecs();
            return instance;
        }

        private frmBookingTarifSpecs()
        {
            Text = "Tarif buchen";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new System.Drawing.Size(460, 190);

            lookUpTarif.Name = "lookUpTarif";
            lookUpTarif.Properties.ValueMember = "AutoIDMitgliedschaft";
            lookUpTarif.Properties.DisplayMember = "Description";
            // Each change of tariff refills the payment methods.
            lookUpTarif.EditValueChanged += (s, e) => FillPaymentMethods();
            btnOK.Click += btnOK_Click;
            CancelButton = btnCancel;

            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            AddRow(table, "Tarif", lookUpTarif);
            AddRow(table, "Von", dateFrom);
            AddRow(table, "Bis", dateTo);
            AddRow(table, "Zahlart", cboZahlart);
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOK);
            Controls.Add(table);
            Controls.Add(buttons);
        }

        /// <summary>Prepares the dialog for a booking of the person: the active tariffs of the filter, a period of one year from today.</summary>
        public void loadForm(tblTeilnehmer teilnehmer)
        {
            // The person is loaded by TNID into XpoDefault.Session, so the booking is created
            // there, whatever session the given object came from.
            customer = XpoDefault.Session.GetObjectByKey<tblTeilnehmer>(teilnehmer.TNID);
            LastCreatedTarif = null;
            var tariffs = new XPQuery<tblMitgliedschaft>(XpoDefault.Session).Where(x => x.aktiv).ToList();
            if (TariflistenFilter == FilterTarifListe.Abo_Miete_Mitgliedschaft)
                tariffs = tariffs.Where(x => x.tarifDefinition != tblMitgliedschaft.tarifArt.Kurs && !x.AsDefinedByCourse).ToList();
            // The choice is cleared before the new list is bound, so no tariff from an earlier
            // booking stays selected.
            lookUpTarif.EditValue = null;
            lookUpTarif.Properties.DataSource = tariffs.OrderBy(x => x.Description).ToList();
            dateFrom.EditValue = DateTime.Today;
            // The period covers one full year: from today up to the day before the same date next
            // year.
            dateTo.EditValue = DateTime.Today.AddYears(1).AddDays(-1);
            FillPaymentMethods();
        }

        private tblMitgliedschaft ChosenTarif => lookUpTarif.EditValue == null ? null : (tblMitgliedschaft)lookUpTarif.Properties.GetRowByKeyValue(lookUpTarif.EditValue);

        private void FillPaymentMethods()
        {
            // The list is emptied first, so when no tariff is chosen it stays empty.
            cboZahlart.Properties.Items.Clear();
            tblMitgliedschaft tarif = ChosenTarif;
            if (tarif == null) return;
            var methods = tarif.getPaymentMethods(tarif.paymentMethods).ClientConfiguration.Select(x => x.NameDesZahlverfahrens).ToList();
            // The general payment items for this person and tariff are used only when the tariff
            // lists no methods of its own.
            if (methods.Count == 0)
                methods = Helpers.GetPaymentItems(customer, null, tarif).Select(x => x.NameDesZahlverfahrens).ToList();
            cboZahlart.Properties.Items.AddRange(methods.Cast<object>().ToArray());
            // The first method becomes the preselected one.
            if (methods.Count > 0) cboZahlart.EditValue = methods[0];
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            tblMitgliedschaft tarif = ChosenTarif;
            if (tarif == null || customer == null)
            {
                XtraMessageBox.Show(this, TLS_Tarifwaehlen);
                return;
            }

            // The booking is made in the person's own session, so every object it refers to must
            // come from that session.
            Session session = customer.Session;
            // If the lookup by BestellerID finds no person, the initializer below falls back to
            // the customer as orderer.
            tblTeilnehmer besteller = boolNutzeExterneBestellerID && BestellerID.HasValue ? session.GetObjectByKey<tblTeilnehmer>(BestellerID.Value) : customer;
            // An empty date editor becomes today for both FromDate and ToDate.
            LastCreatedTarif = new tblTarifeTeilnehmer(session)
            {
                repGuid = streamHelper.getGuid(),
                RefToTeilnehmer = customer,
                RefIDToTarif = tarif,
                Besteller = besteller ?? customer,
                FromDate = dateFrom.EditValue is DateTime from ? from : DateTime.Today,
                ToDate = dateTo.EditValue is DateTime to ? to : DateTime.Today,
                paymentMethod = cboZahlart.EditValue?.ToString(),
                GroupIndex = customer.GroupIndex,
                Creator = Datenbank.Login.frm_login.Instance().User,
                dateCreate = DateTime.Now,
                AttachedProject = selectedProject == null ? null : session.GetObjectByKey<Projects>(selectedProject.ProjectID),
            };
            // The booking is saved before DialogResult closes the dialog, so callers can read
            // LastCreatedTarif afterwards.
            LastCreatedTarif.Save();
            DialogResult = DialogResult.OK;
        }
    }
}
