/*
 * Shows the time entries of a set of projects in a grid, lets the user edit work type, hourly
 * rate, status and category, and bills the selected entries. The two-argument constructor loads
 * the entries and the lookup lists; the parameterless one only builds the UI. Billing runs in a
 * fixed order. accordionControlElement17_Click asks for a tariff through the shared
 * frmBookingTarifSpecs instance. AddItemToInvoice then saves one order line per work type and
 * hourly rate on that tariff. btnProcessInvoice_Click turns the tariff's orders into a cash term.
 * Last, every selected entry is marked billed with the cash term's invoice number.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraPrinting;
using DevExpress.XtraRichEdit;

using MITETOR.Booking;
using K3Daten;

namespace P3
{
    public partial class ProjectsFactura : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Set only by the two-argument constructor; both order-building paths read its country
        /// code to choose the VAT rate.
        /// </summary>
        K3Daten.tblTeilnehmer Customer = null;

        /// <summary>
        /// Work-type names from the first WorkType public enum. They fill the work-type combo, and
        /// in billing only entries whose WorkType equals one of these names produce an order line.
        /// </summary>
        List<string> WorkItems = new List<string>();

        /// <summary>
        /// The selected projects, re-fetched by key from UsedSession so they belong to the same
        /// session as the queries and saves below.
        /// </summary>
        private List<Projects> InternalListOfSelectedProjects = new List<Projects>();

        /// <summary>
        /// Keys of the selected projects; GetCategoriesFromTimesList compares by key because it
        /// queries in a separate unit of work.
        /// </summary>
        List<Guid> InternalListOfSelectedProjectsGuids = new List<Guid>();


        /// <summary>
        /// Category names already offered by the MRU editor; the Validating handler checks this
        /// list so that each name is added only once.
        /// </summary>
        List<string> MRUValues = new List<string>();

        List<K3Daten.ProjectBaseTemplate> InternalList = new List<K3Daten.ProjectBaseTemplate>();

        /// <summary>
        /// Set at the end of processCustomDataColumns so that the dynamic columns are added at most
        /// once per instance.
        /// </summary>
        private bool CustomDataColumnsLoaded;
        /// <summary>
        /// VAT breakdown table, rebuilt from scratch for each cash term in btnProcessInvoice_Click.
        /// </summary>
        DataTable dtUmsatzsteuer = new DataTable();

        /// <summary>
        /// Settings object taken from the publicProperties singleton when the control is
        /// constructed; used for due dates, ESR, replication and tax options.
        /// </summary>
        readonly KursOrganizer.CProperties PropertiesKO = MITETOR.classes.publicProperties.Instance().PropertiesClass;


        /// <summary>
        /// Builds only the designer UI: no projects, no custom columns, and Customer stays null.
        /// </summary>
        public ProjectsFactura()
        {
            InitializeComponent();
            this.LocalizeNow();
        }

        /// <summary>
        /// Order matters here. The custom columns and the shared field wrapper are created before
        /// the grid gets its data, and Customer must be set before any billing runs.
        /// </summary>
        public ProjectsFactura(List<K3Daten.Projects> SelectedProjects, tblTeilnehmer selectedCustomer)
        {
            InitializeComponent();
            this.LocalizeNow();

            processCustomDataColumns();
            // The field is static, so each new instance replaces the wrapper that all instances
            // use.
            dynamicFieldsWrapper = new K3Daten.DynamicFieldsWrapper();
            var xd = dynamicFieldsWrapper.DynamicFieldsList;
            // LoadData is async void and is not awaited, so the constructor goes on while the
            // reload runs; unbound cells may be read before the list is filled.
            LoadData();

            Customer = selectedCustomer;

            // Each project is looked up by ProjectID in UsedSession; a key that is not found adds
            // null to the list.
            foreach (Projects single in SelectedProjects)
            {
                Projects pr = k3Projects.AuthProvider.UsedSession.GetObjectByKey<Projects>(single.ProjectID);
                InternalListOfSelectedProjects.Add(pr);
            }

            foreach (Projects single in InternalListOfSelectedProjects)
            {
                InternalListOfSelectedProjectsGuids.Add(single.ProjectID);
            }

            // Time entries whose template's base project is one of the passed projects; the query
            // compares against the caller's objects, not the re-fetched ones.
            var xpQueryTimes = new DevExpress.Xpo.XPQuery<K3Daten.ProjectsTimeSpendings>(k3Projects.AuthProvider.UsedSession);
            var querytimes = xpQueryTimes.Where(c => SelectedProjects.Contains(c.TimeToProjectsBaseTemplates.BaseProject));

            // ToList materialises the query, so the grid shows a snapshot in place of the
            // designer's XPCollection and does not requery by itself.
            gridControl1.DataSource = querytimes.ToList();

            var xpQueryEnums = new DevExpress.Xpo.XPQuery<K3Daten.tblPublicEnums>(k3Projects.AuthProvider.UsedSession);
            var queryEnums = xpQueryEnums.Where(c => (int)c.UsageContext == (int)tblPublicEnums.UsageContextEnum.WorkType);

            // If no WorkType enum record exists, WorkItems stays empty; the combo then has no
            // items and billing produces no order lines.
            if (queryEnums.FirstOrDefault() != null)
            {
                WorkItems.AddRange(queryEnums.FirstOrDefault().getListValues);
            }

            repositoryItemComboBoxWorkType.Items.AddRange(WorkItems);

            // Offers every InvoicingStatus enum member as a combo item.
            repositoryItemComboBoxInvoiceCheckupStatus.Items.AddRange(Enum.GetValues(typeof(K3Daten.ProjectsTimeSpendings.InvoicingStatus)));

            // Seeds both MRUValues and the editor with the categories already used in these
            // projects.
            MRUValues.AddRange(GetCategoriesFromTimesList());

            this.repositoryItemMRUEditCategoryJobs.Items.AddRange(MRUValues);
        }

        /// <summary>
        /// Because the method is async void, the caller cannot await it, and exceptions from
        /// ReloadAsync do not reach the constructor.
        /// </summary>
        private async void LoadData()
        {
            await dynamicFieldsWrapper.ReloadAsync();
        }

        /// <summary>
        /// Supplies values for the dynamic columns added by processCustomDataColumns. Only get
        /// requests for fields registered in enumFieldsCustomDataExtension are answered; set
        /// requests pass through untouched.
        /// </summary>
        private void gridView1_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            if (enumFieldsCustomDataExtension.Contains(e.Column.FieldName) && e.IsGetData)
            {
                K3Daten.ProjectsTimeSpendings obj = (K3Daten.ProjectsTimeSpendings)e.Row;

                // Entries whose template is deleted get no value, so the cell stays empty.
                if (obj.TimeToProjectsBaseTemplates.IsDeleted)
                    return;

                // Uses the column Name, which is the plain Description, not the "f"-prefixed
                // FieldName. For example, Description "Budget" gives FieldName "fBudget" and Name
                // "Budget", and "Budget" is what matches the stored entries.
                string FieldName = e.Column.Name;

                // Takes the first dynamic field of this template's base with that description;
                // with no match, the cell stays empty.
                tblDynamicFieldsForProjects Entry = dynamicFieldsWrapper.DynamicFieldsList.Where(x => x.ProjectsReference.BaseID == obj.TimeToProjectsBaseTemplates.BaseID && x.Description == FieldName).FirstOrDefault();
                if (Entry != null)
                    e.Value = Entry.Value;


                return;
            }
        }

        /// <summary>
        /// Adds one hidden unbound column for each visible Project-context public enum and picks
        /// its editor from valueType. Value types not handled by the switch still get a column, but
        /// with no special editor.
        /// </summary>
        public void processCustomDataColumns()
        {
            if (CustomDataColumnsLoaded == true)
                return;

            var xpQueryEnums = new DevExpress.Xpo.XPQuery<K3Daten.tblPublicEnums>(k3Projects.AuthProvider.UsedSession);
            var queryEnums = xpQueryEnums.Where(c => (int)c.UsageContext == (int)K3Daten.tblPublicEnums.UsageContextEnum.Project && c.visible);

            foreach (K3Daten.tblPublicEnums _value in queryEnums)
            {
                DevExpress.XtraGrid.Columns.GridColumn _column = new DevExpress.XtraGrid.Columns.GridColumn()
                {
                    Name = _value.Description,
                    Caption = _value.Description,
                };

                // The handler recognises these columns by the prefixed FieldName kept in
                // enumFieldsCustomDataExtension.
                _column.FieldName = "f" + _value.Description;
                enumFieldsCustomDataExtension.Add(_column.FieldName);

                _column.Visible = false;

                // Defaults to String; the date case below switches it to DateTime.
                _column.UnboundType = DevExpress.Data.UnboundColumnType.String;
                _column.OptionsColumn.AllowEdit = true;
                _column.OptionsColumn.ReadOnly = false;
                _column.Tag = _value;

                switch (_value.valueType)
                {
                    case K3Daten.tblPublicEnums.datatypes.dtNumber:

                        DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit _repoCalcEdit = new RepositoryItemCalcEdit();
                        _repoCalcEdit.Tag = _value;
                        // repositoriesDict is keyed by Description, so Dictionary.Add throws if
                        // two enums share a description.
                        repositoriesDict.Add(_value.Description, _repoCalcEdit);

                        _column.ColumnEdit = _repoCalcEdit;
                        break;
                    case K3Daten.tblPublicEnums.datatypes.dtList:

                        DevExpress.XtraEditors.Repository.RepositoryItemComboBox _repositoryComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
                        _repositoryComboBox.Tag = _value;
                        _repositoryComboBox.Name = _value.Description;

                        List<string> _values = K3Daten.Helpers.convertToList(_value.listItems);

                        // The combo is filled only when the list has more than one value; a
                        // single-value list leaves it empty.
                        if (_values.Count > 1)
                        {
                            foreach (string single in _values)
                                _repositoryComboBox.Items.Add(single);
                        }

                        repositoriesDict.Add(_value.Description, _repositoryComboBox);

                        _column.ColumnEdit = _repositoryComboBox;
                        break;
                    case K3Daten.tblPublicEnums.datatypes.dtBool:
                        RepositoryItemCheckEdit _repoCheckEdit = new RepositoryItemCheckEdit();
                        repositoriesDict.Add(_value.Description, _repoCheckEdit);
                        _repoCheckEdit.Tag = _value;
                        _repoCheckEdit.Name = _value.Description;

                        _column.ColumnEdit = _repoCheckEdit;
                        break;
                    case K3Daten.tblPublicEnums.datatypes.dtDateTime:
                        RepositoryItemDateEdit _repositoryDateEdit = new RepositoryItemDateEdit();
                        _repositoryDateEdit.Name = _value.Description;
                        // Dates are edited and shown as day.month.year.
                        _repositoryDateEdit.Mask.EditMask = "dd.MM.yyyy";
                        _repositoryDateEdit.Mask.UseMaskAsDisplayFormat = true;

                        repositoriesDict.Add(_value.Description, _repositoryDateEdit);
                        _column.ColumnEdit = _repositoryDateEdit;
                        _column.UnboundType = DevExpress.Data.UnboundColumnType.DateTime;
                        break;
                }

                this.gridView1.Columns.Add(_column);
                // The layout is refreshed after each added column.
                this.gridView1.LayoutChanged();
            }
            CustomDataColumnsLoaded = true;
        }

        /// <summary>
        /// Reads the distinct InternalCategoryJobs values of all time entries in the selected
        /// projects, using a fresh unit of work. A null category becomes an empty string at the end
        /// of the list. For example, {"Dev", null, "QA"} returns {"Dev", "QA", ""}.
        /// </summary>
        private List<string> GetCategoriesFromTimesList()
        {
            List<String> _categories = new List<string>();
            XPQuery<ProjectsTimeSpendings> xpQueryTimes = new DevExpress.Xpo.XPQuery<K3Daten.ProjectsTimeSpendings>(globaleWerte.Instance().dbConnect.GetNewUnitOfWork());
            var querytimes = xpQueryTimes.Where(x => this.InternalListOfSelectedProjectsGuids.Contains(x.TimeToProjectsBaseTemplates.BaseProject.ProjectID)).Select(x => x.InternalCategoryJobs).Distinct();
            _categories.AddRange(querytimes.ToList());

            if (_categories.Contains(null))
            {
                _categories.Remove(null);
                _categories.Add("");
            }

            return _categories;
        }

        /// <summary>
        /// Bills the checked rows. It confirms with the user, gets a tariff from the booking
        /// dialog, adds order lines grouped by work type and hourly rate, creates the cash term,
        /// and then stamps every selected entry with its invoice number.
        /// </summary>
        private void accordionControlElement17_Click(object sender, EventArgs e)
        {
            int[] rows = this.gridView1.GetSelectedRows();
            List<K3Daten.ProjectsTimeSpendings> toInvoice = new List<K3Daten.ProjectsTimeSpendings>();

            for (int i = 0; i < rows.Length; i++)
            {
                toInvoice.Add((K3Daten.ProjectsTimeSpendings)this.gridView1.GetRow(rows[i]));
            }

            // With nothing selected it shows a message and stops before any dialog or save.
            if (toInvoice.Count == 0)
            {
                XtraMessageBox.Show(this, TLS_KeineDaten);
                return;
            }

            //startdate of booking
            DateTime startBooking = toInvoice.Min(x => x.StartWork);

            //endbooking for overall
            DateTime endBooking = toInvoice.Max(x => x.StartWork);


            // The period set above uses StartWork for both ends, so it runs from the earliest to
            // the latest start among the selected entries. Answering No ends the method without
            // changes.
            if (XtraMessageBox.Show(this, TLS_Abrechnungerstellen, K3Daten.TranslationStrings.TLS_MessageBoxTitleQ, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // The dialog is a shared instance, so these options are reset every time;
                // otherwise values from an earlier booking would carry over. The tariff list is
                // limited to the Abo_Miete_Mitgliedschaft filter.
                frmBookingTarifSpecs.Instance().mehrfachBuchung = false;

                frmBookingTarifSpecs.Instance().boolNutzeExterneBestellerID = false;
                frmBookingTarifSpecs.Instance().boolNutzeExternesKonto = false;
                frmBookingTarifSpecs.Instance().BestellerID = null;
                frmBookingTarifSpecs.Instance().externesKonto = null;
                frmBookingTarifSpecs.Instance().TariflistenFilter = frmBookingTarifSpecs.FilterTarifListe.Abo_Miete_Mitgliedschaft;
                frmBookingTarifSpecs.Instance().loadForm(Customer);
                // On OK the new tariff gets the billing period and is saved, and it becomes the
                // global tariff for orders. Any other result shows the cancel message and returns
                // before any order line is written.
                if (frmBookingTarifSpecs.Instance().ShowDialog(this) == DialogResult.OK)
                {
                    frmBookingTarifSpecs.Instance().LastCreatedTarif.FromDate = startBooking;
                    frmBookingTarifSpecs.Instance().LastCreatedTarif.ToDate = endBooking;

                    frmBookingTarifSpecs.Instance().LastCreatedTarif.Save();

                    globaleWerte.Instance().tarifForOrders = frmBookingTarifSpecs.Instance().LastCreatedTarif;
                }
                else
                {
                    XtraMessageBox.Show(this, TLS_Abrechnungabgebrochen);
                    return;
                }

                // Despite its name, this holds the distinct hourly rates of the selected entries,
                // which form the second grouping key.
                var allvats = toInvoice.Select(x => x.SalaryAmountPerHour).Distinct().ToList();

                // One order line is made for each work type and rate pair that has unbilled
                // entries. For example, Dev 2h@100, Dev 1.5h@100, Dev 1h@120 and Test 3h@100 give
                // three lines: Dev 3.5h@100, Dev 1h@120 and Test 3h@100.
                foreach (var single in WorkItems)
                {
                    // Entries already marked ProcessedBilling are left out, so they do not produce
                    // a line a second time.
                    var toInvoiceFilteredByWorkType = toInvoice.Where(c => c.WorkType == single && c.ProcessedBilling == false);

                    if (toInvoiceFilteredByWorkType.Count() > 0)
                    {
                        foreach (decimal item in allvats)
                        {
                            var itemsofthisProject = toInvoiceFilteredByWorkType.Where(c => c.SalaryAmountPerHour == item);

                            if (itemsofthisProject.Count() > 0)
                            {
                                //Calculate the sum
                                decimal sumTimeSpent = itemsofthisProject.Sum(x => x.SpentTimeInHours);

                                // Every item in this group has the rate item, so the Max equals
                                // item.
                                decimal multiSalary = itemsofthisProject.Max(x => x.SalaryAmountPerHour);

                                // The line text is the work type followed by the period in short
                                // date format.
                                string StandardText = single + " von: " + startBooking.ToShortDateString() + " - " + endBooking.ToShortDateString();

                                AddItemToInvoice(StandardText, sumTimeSpent, multiSalary, endBooking);
                            }
                        }
                    }
                }

                int groupForSummaryInt = 0;

                // Builds the cash term from all orders now on the tariff, including the lines just
                // saved. It returns null when the user declines or the existing invoice is already
                // closed or transferred.
                var cashTermIDForProjects = btnProcessInvoice_Click(frmBookingTarifSpecs.Instance().LastCreatedTarif, frmBookingTarifSpecs.Instance().LastCreatedTarif.ReferenceOrderToTarif.ToList());

                // Only when a cash term exists is every selected entry marked billed and given
                // GroupForSummaryInt as its invoice number, with one save per entry.
                if (cashTermIDForProjects != null)
                {
                    groupForSummaryInt = cashTermIDForProjects.GroupForSummaryInt;

                    foreach (var single in toInvoice)
                    {
                        single.ProcessedBilling = true;
                        single.InvoiceNumber = groupForSummaryInt;
                        single.Save();
                    }
                }
            }
        }


        /// <summary>
        /// Despite its name, this is a helper, not an event handler. After confirmation it
        /// optionally adds discount-card lines, reuses or creates the tariff's cash term, fills its
        /// amounts, VAT, due date and ESR data, and registers it for replication, SEPA and the cash
        /// caches. It returns the cash term, or null.
        /// </summary>
        private K3Daten.tblCashTermine btnProcessInvoice_Click(K3Daten.tblTarifeTeilnehmer internalTarifeTeilnehmer, List<K3Daten.tblOrders> internalOrderList)
        {
            decimal rabKartenValueBrutto = 0;
            decimal rabKartenValueNetto = 0;

            bool isProcessed = false;

            bool invoiceConform = XtraMessageBox.Show(this, TLS_Rechnungschreiben, K3Daten.TranslationStrings.TLS_MessageBoxTitleQ, MessageBoxButtons.YesNo) == DialogResult.Yes;

            if (invoiceConform == true)
            {
                K3Daten.tblCashTermine cash;

                // Discount-card lines are added only when the discount product option is on and a
                // product ID is configured.
                if (MITETOR.classes.publicProperties.Instance().PropertiesClass.NutzeRabattProduktInProduktVerwaltung && String.IsNullOrEmpty(MITETOR.classes.publicProperties.Instance().PropertiesClass.RabattProduktInProduktVerwaltung) == false)
                {
                    XPQuery<K3Daten.tblTarifeTeilnehmer> xpQueryMembership = new XPQuery<K3Daten.tblTarifeTeilnehmer>(k3Projects.AuthProvider.UsedSession);
                    // Active discount-card tariffs of the same participant: they end today or
                    // later, are not expired, and are of the rabattkarte type.
                    var query = xpQueryMembership.Where(c => c.RefToTeilnehmer.TNID == internalTarifeTeilnehmer.RefToTeilnehmer.TNID &&
                        c.ToDate >= DateTime.Today &&
                        c.Expired == false &&
                        c.RefIDToTarif.tarifDefinition == frmBookingTarifSpecs.bookingType.rabattkarte);

                    foreach (K3Daten.tblTarifeTeilnehmer single in query)
                    {
                        if (MITETOR.classes.publicProperties.Instance().PropertiesClass.RabattCardCourseAbrechnungZumÜberschreiben == single.RefIDToTarif.repGuid)
                        {
                            rabKartenValueNetto = internalOrderList.Sum(x => x.TotalPriceNetto);
                            rabKartenValueBrutto = internalOrderList.Sum(x => x.TotalPriceBrutto);
                        }

                        XPQuery<K3Daten.tblProducts> xpQueryProduct = new XPQuery<K3Daten.tblProducts>(k3Projects.AuthProvider.UsedSession);
                        // The product is found by comparing its ID as a string with the configured
                        // setting.
                        var queryProduct = xpQueryProduct.Where(c => c.ID.ToString() == MITETOR.classes.publicProperties.Instance().PropertiesClass.RabattProduktInProduktVerwaltung).FirstOrDefault();

                        if (queryProduct != null)
                        {
                            // For each VAT rate on the tariff's orders, one negative line is
                            // added. Its discount is ProcessRabattValue of that rate's gross
                            // total, converted to net.
                            var vatsList = internalTarifeTeilnehmer.ReferenceOrderToTarif.Select(x => x.VAT).Distinct().ToList();

                            foreach (var vats in vatsList)
                            {
                                decimal TotalPriceNetto = internalOrderList.Where(x => x.VAT == vats).Sum(x => x.TotalPriceNetto);
                                decimal TotalPriceBrutto = internalOrderList.Where(x => x.VAT == vats).Sum(x => x.TotalPriceBrutto);

                                decimal calculatedRabbat = ProcessRabattValue(single, TotalPriceBrutto);

                                decimal calculatedNetto = KursOrganizer.classes.BruttoNetto.getCalculatedNettoValue(calculatedRabbat, vats, MITETOR.classes.publicProperties.Instance().PropertiesClass);

                                rabKartenValueNetto = rabKartenValueNetto - calculatedRabbat;

                                K3Daten.tblProducts product = queryProduct;

                                K3Daten.tblOrders internalOrder = new K3Daten.tblOrders();
                                internalOrder.Quantity = 1;
                                internalOrder.TarifReference = internalTarifeTeilnehmer;
                                // The negative unit price with quantity 1 lowers the invoice
                                // totals by the discount.
                                internalOrder.UnitPrice = calculatedNetto * (-1);
                                // The VAT of the discount line is fixed at 19, or 0 for customers
                                // whose country code is A or CH.
                                decimal vat = 19;

                                if (Customer.getCountryCode == "A" || Customer.getCountryCode == "CH")
                                {
                                    vat = 0;
                                }

                                internalOrder.VAT = vat;
                                internalOrder.DescriptionNote = single.Description;
                                internalOrder.DescriptionProduct = single.Description;
                                internalOrder.DiscountInCurrency = 0;
                                internalOrder.DiscountIsSetInCurrency = true;
                                internalOrder.ProductID = product.ID;

                                // The list grows with each added line, so consecutive discount
                                // lines get consecutive positions.
                                internalOrder.OrderItem = internalOrderList.Count + 1;

                                internalOrder.IsOnlineResource = product.IsWebRessource;
                                internalOrder.URLToProduct = product.LinkToRessource;

                                internalOrder.Save();

                                // Appending here means the sums and the VAT table below include
                                // the discount lines.
                                internalOrderList.Add(internalOrder);
                            }
                        }
                    }
                }

                bool Update = false;

                // A tariff without a cash term gets a new one. Otherwise the first one is updated,
                // unless it is already processed, SEPA-processed or transferred to accounting. In
                // that case the method returns null, and discount lines saved above stay saved.
                if (internalTarifeTeilnehmer.gebuchteTarifeDesTeilnehmerCashTermine.Count == 0)
                {
                    cash = new K3Daten.tblCashTermine();
                }
                else
                {
                    cash = internalTarifeTeilnehmer.gebuchteTarifeDesTeilnehmerCashTermine[0];
                    Update = true;

                    if (cash.isProcessedCashTermine == true || cash.isSEPAProcessed == true)
                    {
                        XtraMessageBox.Show(this, TLS_DieseRechnungistbereitsabgeschlossen);
                        return null;
                    }

                    if (cash.inBuchhaltungUebertragen == true || cash.inBuchhaltungUebertragenKasse == true)
                    {
                        XtraMessageBox.Show(this, TLS_Rechnungbereitsuebertragen);
                        return null;
                    }
                }

                int groupForSummaryInt = 0;

                // Gets the invoice number. In extended mode it passes the two-digit year of the
                // tariff's FromDate and the organiser address ID; for example, a year ending in 24
                // passes 24.
                if (MITETOR.classes.publicProperties.Instance().PropertiesClass.NutzeErweiterteRechnungsnummerGenerierung == false)
                {
                    groupForSummaryInt = K3Daten.HelperClassStreamHelper.CashNummernCheck(0, 0, null);
                }
                else
                {
                    groupForSummaryInt = K3Daten.HelperClassStreamHelper.CashNummernCheck(Convert.ToInt32(internalTarifeTeilnehmer.FromDate.ToString("yy")), internalTarifeTeilnehmer.RefIDToTarif.VeranstalterAdresseID, null);
                }

                dtUmsatzsteuer.Rows.Clear();
                // Clone copies only the schema, so the VAT table starts with no rows.
                dtUmsatzsteuer = K3Daten.HelperClassStreamHelper.createdtUmsatzsteuer().Clone();

                foreach (K3Daten.tblOrders single in internalOrderList)
                {
                    // Adds one row per order from its net price and VAT.
                    dtUmsatzsteuer = K3Daten.Helpers.addRowdtUmsatzsteuer(dtUmsatzsteuer, single.TotalPriceNetto, single.VAT).Copy();
                }

                cash.AnzahlZahlungen = 1;
                cash.zahlungsNummerTeilzahlung = 1;


                cash.CreatorCashTermin = Datenbank.Login.frm_login.Instance().User;
                cash.dateCreateCashTermine = System.DateTime.Now;
                cash.Auszahlung = false;

                // Only a new cash term takes the fresh number; an updated one keeps its existing
                // invoice number.
                if (Update == false)
                {
                    cash.GroupForSummaryInt = groupForSummaryInt;
                }

                cash.AnzeigeString = K3Daten.HelperClassStreamHelper.createOrderAnzeigeString(internalOrderList);
                cash.Besteller = internalTarifeTeilnehmer.Besteller;

                int VorausDays = 0;
                // Due date: if payment is not due immediately and the lead-days setting is
                // non-zero, it is FromDate minus that many days, passed through
                // validateAusfuehrungstermin. Otherwise it is today.
                if (PropertiesKO.FaelligkeitSofort == false && PropertiesKO.BankeinzugEinmalzahlungTageImVorraus != 0)
                {
                    VorausDays = Convert.ToInt32(PropertiesKO.BankeinzugEinmalzahlungTageImVorraus);
                }


                if (VorausDays != 0)
                {
                    cash.Ausfuehrungstermin = MITETOR.classes.CHelperClasses.validateAusfuehrungstermin(internalTarifeTeilnehmer.FromDate.AddDays(-1 * VorausDays));
                }
                else
                {
                    cash.Ausfuehrungstermin = System.DateTime.Today;
                }

                // The gross sum includes any negative discount lines.
                cash.CashBetrag = internalOrderList.Sum(x => x.TotalPriceBrutto);
                cash.Rabatt = internalOrderList.Sum(x => x.Discount);

                cash.isProcessedCashTermine = false;

                cash.Barzahlung = true;
                cash.paymentManuallyDocumented = false;

                cash.isProcessedCashTermine = false;

                cash.processedSpecialESR = false;

                cash.ProcessIDCashTermine = "";
                cash.Buchungsvermerk1 = "";

                cash.OriginalNetto = internalOrderList.Sum(x => x.TotalPriceNetto);
                cash.Rabatt = internalOrderList.Sum(x => x.Discount);

                cash.ReferenzTeilnehmerTarif = internalTarifeTeilnehmer;

                cash.Mahnstufe = 0;

                cash.RabattkartenSpeicher = K3Daten.Helpers.getStringFromDataTable(new System.Data.DataTable(), "RabattkartenTabelle");
                cash.RabattText = "";

                cash.SockelBetragNetto = 0;
                cash.SockelBetragText = "";

                // The highest order VAT times 100; for example, a VAT of 19 stores 1900.
                cash.UmsatzSteuerHauptbetrag = internalOrderList.Max(x => x.VAT) * 100;
                cash.UmsatzSteuerSockelBetrag = 0;
                // The VAT amount in currency is total gross minus total net.
                cash.UmsatzsteuerWertWaehrung = internalOrderList.Sum(x => x.TotalPriceBrutto) - internalOrderList.Sum(x => x.TotalPriceNetto);

                cash.UmsatzsteuerDetailBetraege = K3Daten.Helpers.getStringFromTabelle(dtUmsatzsteuer);
                // In every branch the result equals the tariff's organiser address, or null when
                // the tariff has none.
                if (PropertiesKO.BWLErlaubeMehrereFirmenKonten == KursOrganizer.CProperties.mehrereKonten.Ja || internalTarifeTeilnehmer.RefIDToTarif.VeranstalterAdresse != null)
                {
                    if (internalTarifeTeilnehmer.RefIDToTarif.VeranstalterAdresse != null)
                    {
                        K3Daten.tblTeilnehmer adresse = internalTarifeTeilnehmer.RefIDToTarif.VeranstalterAdresse;
                        cash.VeranstalterAdresse = adresse;
                    }
                    else
                        cash.VeranstalterAdresse = null;
                }
                else
                    cash.VeranstalterAdresse = null;

                cash.Besteller = internalTarifeTeilnehmer.Besteller;
                cash.IsGutschrift = false;
                cash.inBuchhaltungUebertragen = false;
                cash.entwertet = false;
                cash.forDeletion = false;
                cash.Zahlart = internalTarifeTeilnehmer.paymentMethod;

                // Saved before the ESR block, which reads AutoIDCashTermin and GroupForSummaryInt
                // from the cash term.
                cash.Save();

                if (PropertiesKO.nutzeESR == true)
                {
                    // The ESR lines need a customer number, so one is generated and saved when
                    // ZusatzID is empty.
                    if (String.IsNullOrEmpty(internalTarifeTeilnehmer.RefToTeilnehmer.ZusatzID))
                    {
                        internalTarifeTeilnehmer.RefToTeilnehmer.ZusatzID = MITETOR.classes.CHelperClasses.Kundennummer(internalTarifeTeilnehmer.RefToTeilnehmer, MITETOR.classes.publicProperties.Instance().PropertiesClass.PKundennummererzeugung, MITETOR.classes.publicProperties.Instance().PropertiesClass.TextBeiKundennummer);
                        internalTarifeTeilnehmer.RefToTeilnehmer.Save();
                    }

                    try
                    {
                        // The organiser's first bank account is used only when all three settings
                        // are Ja and the organiser has a bank entry; every other case uses the
                        // company account.
                        if (PropertiesKO.BWLErlaubeMehrereFirmenKonten == KursOrganizer.CProperties.mehrereKonten.Ja && PropertiesKO.BWLMandantenVeranstalterAdressen == KursOrganizer.CProperties.mehrerVeranstalterAdressen.Ja && PropertiesKO.BWLNutzeVeranstalterKontoAusAdressbuch == KursOrganizer.CProperties.nutzeVeranstalterKonto.Ja)
                        {
                            var veranstalter = K3Daten.dbLookUp.getTeilnehmerByID(internalTarifeTeilnehmer.RefIDToTarif.VeranstalterAdresseID);

                            if (veranstalter != null && veranstalter.TeilnehmerBank.Count > 0)
                            {
                                cash.ESRCodierZeileKurz = K3Daten.streamHelperESR.ESRKurz(cash.Ausfuehrungstermin, MITETOR.classes.BuchhaltungsschnittstellenPersistentConfiguration.kundennummerErsetzung(internalTarifeTeilnehmer.RefToTeilnehmer.ZusatzID, internalTarifeTeilnehmer.RefToTeilnehmer.DisplayName), cash.AutoIDCashTermin.ToString(), cash.GroupForSummaryInt.ToString());
                                cash.ESRCodierZeileLang = K3Daten.streamHelperESR.ESRLang(cash.Ausfuehrungstermin, MITETOR.classes.BuchhaltungsschnittstellenPersistentConfiguration.kundennummerErsetzung(internalTarifeTeilnehmer.RefToTeilnehmer.ZusatzID, internalTarifeTeilnehmer.RefToTeilnehmer.DisplayName), cash.AutoIDCashTermin.ToString(), cash.CashBetrag.ToString(), PropertiesKO.AbrechnungInWaehrung, veranstalter.TeilnehmerBank[0].Konto.ToString(), cash.GroupForSummaryInt.ToString());
                                cash.ESRKontoInformation = K3Daten.streamHelperESR.ESREigeneReferenznummer(veranstalter.TeilnehmerBank[0].Konto.ToString(), PropertiesKO.AbrechnungInWaehrung, true);
                                cash.Waehrung = ((int)PropertiesKO.AbrechnungInWaehrung).ToString();

                                cash.processedSpecialESR = false;
                                cash.Save();
                            }
                            else
                            {
                                cash.ESRCodierZeileKurz = K3Daten.streamHelperESR.ESRKurz(cash.Ausfuehrungstermin, MITETOR.classes.BuchhaltungsschnittstellenPersistentConfiguration.kundennummerErsetzung(internalTarifeTeilnehmer.RefToTeilnehmer.ZusatzID, internalTarifeTeilnehmer.RefToTeilnehmer.DisplayName), cash.AutoIDCashTermin.ToString(), cash.GroupForSummaryInt.ToString());
                                cash.ESRCodierZeileLang = K3Daten.streamHelperESR.ESRLang(cash.Ausfuehrungstermin, MITETOR.classes.BuchhaltungsschnittstellenPersistentConfiguration.kundennummerErsetzung(internalTarifeTeilnehmer.RefToTeilnehmer.ZusatzID, internalTarifeTeilnehmer.RefToTeilnehmer.DisplayName), cash.AutoIDCashTermin.ToString(), cash.CashBetrag.ToString(), PropertiesKO.AbrechnungInWaehrung, PropertiesKO.KontonummerDesUnternehmens.ToString(), cash.GroupForSummaryInt.ToString());
                                cash.ESRKontoInformation = K3Daten.streamHelperESR.ESREigeneReferenznummer(PropertiesKO.KontonummerDesUnternehmens.ToString(), PropertiesKO.AbrechnungInWaehrung, true);
                                cash.Waehrung = ((int)PropertiesKO.AbrechnungInWaehrung).ToString();

                                cash.processedSpecialESR = false;
                                cash.Save();
                            }
                        }
                        else
                        {
                            cash.ESRCodierZeileKurz = K3Daten.streamHelperESR.ESRKurz(cash.Ausfuehrungstermin, MITETOR.classes.BuchhaltungsschnittstellenPersistentConfiguration.kundennummerErsetzung(internalTarifeTeilnehmer.RefToTeilnehmer.ZusatzID, internalTarifeTeilnehmer.RefToTeilnehmer.DisplayName), cash.AutoIDCashTermin.ToString(), cash.GroupForSummaryInt.ToString());
                            cash.ESRCodierZeileLang = K3Daten.streamHelperESR.ESRLang(cash.Ausfuehrungstermin, MITETOR.classes.BuchhaltungsschnittstellenPersistentConfiguration.kundennummerErsetzung(internalTarifeTeilnehmer.RefToTeilnehmer.ZusatzID, internalTarifeTeilnehmer.RefToTeilnehmer.DisplayName), cash.AutoIDCashTermin.ToString(), cash.CashBetrag.ToString(), PropertiesKO.AbrechnungInWaehrung, PropertiesKO.KontonummerDesUnternehmens.ToString(), cash.GroupForSummaryInt.ToString());
                            cash.ESRKontoInformation = K3Daten.streamHelperESR.ESREigeneReferenznummer(PropertiesKO.KontonummerDesUnternehmens.ToString(), PropertiesKO.AbrechnungInWaehrung, true);
                            cash.Waehrung = ((int)PropertiesKO.AbrechnungInWaehrung).ToString();
                            cash.processedSpecialESR = false;
                            cash.Save();
                        }
                    }
                    catch
                    {
                        // Any exception while building or saving the ESR data only shows a
                        // message; the cash term saved above remains.
                        XtraMessageBox.Show(this, TLS_SpeichernESRCodesFehler);
                    }
                }

                if (K3Daten.globaleWerte.Instance().nutzeReplikation == true)
                {
                    // A new cash term gets a replication GUID and an insert entry; an update
                    // reuses its existing GUID with an update entry.
                    if (Update == false)
                    {
                        cash.repGuid = K3Daten.streamHelper.getGuid();
                        K3Daten.streamHelper.setReplikationsEintraege(K3Daten.replikationsStatus.propClass.tblCashTermine, K3Daten.replikationsStatus.repStatus.insert, cash.repGuid);
                        cash.Save();
                    }
                    else
                    {
                        K3Daten.streamHelper.setReplikationsEintraege(K3Daten.replikationsStatus.propClass.tblCashTermine, K3Daten.replikationsStatus.repStatus.update, cash.repGuid);
                        cash.Save();
                    }
                }

                K3Daten.BookingMethods.setSEPADates(cash);

                // The debtor account check runs only when the participant is also the payer.
                if (cash.ReferenzTeilnehmerTarif.RefToTeilnehmer.TNID == cash.Besteller.TNID)
                {
                    K3Daten.Data.DebitorenKontenCheck.checkDebitorenKontoAndCreateBasedOnRules(internalTarifeTeilnehmer.RefToTeilnehmer);
                }

                // With flat taxation enabled, the price is recalculated in flat mode and saved
                // again.
                if (PropertiesKO.NutzePauschaleVersteuerungsberechnung == KursOrganizer.CProperties.pauschalVersteuerung.Ja)
                {
                    K3Daten.streamHelperCalculations.calculatePreis(cash, K3Daten.streamHelperCalculations.teilbuchungsoption.Pauschalmodus, 1);
                    cash.Save();
                }

                //Write to async lists
                if (Update == false)
                {
                    // New cash terms are appended to the cache and the wrapper list; an update
                    // looks up its wrapper by AutoIDCashTermin and refreshes it.
                    K3Daten.Data.CashLoaders.Instance().xpCashTermine.Add(cash);

                    K3Daten.Data.cashTermineWrapper list = new K3Daten.Data.cashTermineWrapper();
                    K3Daten.Data.CashLoaders.copyCashTerminToWrapper(list, cash);
                    K3Daten.Data.CashLoaders.Instance().cashWrapperList.Add(list);
                }
                else
                {
                    K3Daten.Data.cashTermineWrapper cashData = K3Daten.Data.CashLoaders.Instance().cashWrapperList.Where(c => c.AutoIDCashTermin == cash.AutoIDCashTermin).FirstOrDefault();
                    K3Daten.Data.CashLoaders.updateCashTerminToWrapper(cashData, cash);
                }

                return cash;
            }

            return null;
        }

        /// <summary>
        /// Returns the discount for a gross total, or 0 unless the card tariff is both a discount
        /// card and percent-based. Rates above 1 are read as whole percents: 10 becomes 0.10, so
        /// 250 gives 25. A rate of 0.1 is used as is.
        /// </summary>
        public decimal ProcessRabattValue(K3Daten.tblTarifeTeilnehmer rabattkartTarif, decimal GesamtSumme)
        {
            if (rabattkartTarif.RefIDToTarif.RabattkarteGet == true && rabattkartTarif.RefIDToTarif.RabattkarteProzent == true)
            {
                decimal RabKartenValue = rabattkartTarif.RefIDToTarif.RabattInProzent;
                if (RabKartenValue > 1)
                    RabKartenValue = RabKartenValue / 100;

                return GesamtSumme * RabKartenValue;
            }
            else
                return 0;
        }

        /// <summary>
        /// Saves one order line on the tariff last created by the booking dialog. Quantity is
        /// rounded to two decimals, for example 3.456 becomes 3.46.
        /// </summary>
        private void AddItemToInvoice(string ItemText, decimal ItemQuantity, decimal ItemSalaryAmount, DateTime endPeriod)
        {
            // Guid.Parse throws if the configured product setting is not a valid GUID; a valid key
            // with no product falls back to Guid.Empty below.
            Guid id = Guid.Parse(MITETOR.classes.publicProperties.Instance().PropertiesClass.GuidIDProjectsToProducts);
            K3Daten.tblProducts product = k3Projects.AuthProvider.UsedSession.GetObjectByKey<K3Daten.tblProducts>(id);

            K3Daten.tblOrders internalOrder = new K3Daten.tblOrders();

            internalOrder.Quantity = Math.Round(ItemQuantity, 2);
            internalOrder.TarifReference = frmBookingTarifSpecs.Instance().LastCreatedTarif;
            internalOrder.UnitPrice = ItemSalaryAmount;
            // VAT is 16, or 19 when the period ends on or after the cutoff date parsed from the
            // literal with the current culture. It is 0 for A or CH customers.
            decimal vat = 16;

            if (endPeriod >= DateTime.Parse("01.01.2021"))
                vat = 19;

            if (Customer.getCountryCode == "A" || Customer.getCountryCode == "CH")
            {
                vat = 0;
            }

            internalOrder.VAT = Convert.ToDecimal(vat);

            // The plain text is converted to RTF for the note, while the product description keeps
            // the plain text.
            using (RichEditDocumentServer server = new RichEditDocumentServer())
            {
                server.Document.Text = ItemText;
                internalOrder.DescriptionNote = server.Document.RtfText;
            }

            internalOrder.DescriptionProduct = ItemText;

            internalOrder.DiscountInCurrency = 0;
            internalOrder.DiscountIsSetInCurrency = true;

            if (product != null) internalOrder.ProductID = product.ID;
            else internalOrder.ProductID = Guid.Empty;

            // The position is one past the number of orders currently on the tariff.
            internalOrder.OrderItem = frmBookingTarifSpecs.Instance().LastCreatedTarif.ReferenceOrderToTarif.Count + 1;
            internalOrder.IsOnlineResource = false;
            internalOrder.URLToProduct = String.Empty;
            internalOrder.ProjectBaseTemplateID = Guid.Empty;

            internalOrder.Save();
        }

        /// <summary>
        /// Opens the template window of the double-clicked entry; with no focused row it does
        /// nothing.
        /// </summary>
        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            K3Daten.ProjectsTimeSpendings time = (K3Daten.ProjectsTimeSpendings)this.gridView1.GetFocusedRow();
            
            if(time == null) 
                return;
            k3Projects.TemplateWrapper conformationWindow = new k3Projects.TemplateWrapper(time.TimeToProjectsBaseTemplates);
            conformationWindow.Show(this);
        }

        /// <summary>
        /// When the work type changes, the hourly rate is taken from the salary items for that
        /// type. One match uses its rate. Several matches prefer the item for the project's first
        /// attached participant, then the item with SpecificCustomer 0. With no match the rate
        /// stays as it was.
        /// </summary>
        private void repositoryItemComboBoxWorkType_Validating(object sender, CancelEventArgs e)
        {
            DevExpress.XtraEditors.ComboBoxEdit combo = (DevExpress.XtraEditors.ComboBoxEdit)sender;
            string type = combo.EditValue.ToString();

            DevExpress.XtraGrid.Views.Grid.GridView grid = this.gridView1;
            K3Daten.ProjectsTimeSpendings time = (K3Daten.ProjectsTimeSpendings)grid.GetFocusedRow();
            
            if (time == null) 
                return;

            var result = k3Projects.ProjectTransferInformations.SaleryItems.Where(c => c.WorkTypeItem == type).ToList();

            if (result.Count == 1)
            {
                time.SalaryAmountPerHour = result.FirstOrDefault().SalaryPerHour;
            }
            else if (result.Count > 1)
            {
                var customerid = time.TimeToProjectsBaseTemplates.BaseProject.AttachedTeilnehmerForProjectReference.FirstOrDefault();

                if (customerid != null)
                {
                    var customerDependendSalaryItem = result.Where(c => c.SpecificCustomer == customerid.TNID);
                    if (customerDependendSalaryItem.Count() > 0)
                        time.SalaryAmountPerHour = customerDependendSalaryItem.FirstOrDefault().SalaryPerHour;
                    else
                        time.SalaryAmountPerHour = result.Where(x => x.SpecificCustomer == 0).FirstOrDefault().SalaryPerHour;
                }
                else
                    time.SalaryAmountPerHour = result.FirstOrDefault().SalaryPerHour;
            }

            time.WorkType = type;
            // The entry is saved at once, and the row is refreshed so the rate and total show the
            // new values.
            time.Save();

            this.gridView1.RefreshRow(this.gridView1.FocusedRowHandle);
        }

        private void repositoryItemMRUEditCategoryJobs_BeforePopup(object sender, EventArgs e)
        {
            this.repositoryItemMRUEditCategoryJobs.Items.Clear();
            this.repositoryItemMRUEditCategoryJobs.Items.AddRange(GetCategoriesFromTimesList());
        }

        /// <summary>
        /// Adds typed category text that is not yet known to both MRUValues and the editor's items,
        /// so it is offered in later rows.
        /// </summary>
        private void repositoryItemMRUEditCategoryJobs_Validating(object sender, CancelEventArgs e)
        {
            DevExpress.XtraEditors.MRUEdit mruEdit = (DevExpress.XtraEditors.MRUEdit)sender;

            try
            {

                string newValue = mruEdit.Text;

                if(!MRUValues.Contains(newValue))
                {
                    MRUValues.Add(newValue);
                    this.repositoryItemMRUEditCategoryJobs.Items.Add(newValue);
                }
            }
            catch(Exception)
            {

            }
        }

        /// <summary>
        /// Exports the grid as a data-aware XLSX file. The extension is appended to whatever file
        /// name the dialog returns.
        /// </summary>
        private void accExportToExcel_Click(object sender, EventArgs e)
        {
            gridView1.OptionsBehavior.AlignGroupSummaryInGroupRow = DefaultBoolean.Default;
            using (XtraSaveFileDialog dlg = new XtraSaveFileDialog())
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    gridControl1.ExportToXlsx(dlg.FileName + ".xlsx", new XlsxExportOptionsEx() { ExportType = DevExpress.Export.ExportType.DataAware });
                }
            }
        }
    }
}
