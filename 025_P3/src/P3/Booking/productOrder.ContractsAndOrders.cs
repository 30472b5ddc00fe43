/*
 * Shows and edits the product order lines attached to one customer contract (a
 * tblTarifeTeilnehmer) and totals them. The constructors pick the contract and may ask for a fixed
 * VAT rate when the contract customer's first address has the code A, CH or FL. They then call
 * fillOrderList, setReference, handlePaymentDetails and checkForAlreadyProcessed in that order;
 * the last three dereference internalTarifeTeilnehmer directly, so it must be set before they run.
 * Double-clicking a product saves a new order line, appends it to internalOrderList and recomputes
 * the totals label. Grid layouts for the products and orders grids are stored as
 * centralStorageEngine records and offered as popup-menu entries that restore them.
 */
#nullable disable
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.Xpo;
using MITETOR;
using MITETOR.classes;
using K3Daten;
using K3Daten.Data;
using KursOrganizer;
using P3.helperForms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace P3.Booking
{
  public partial class productOrder : XtraUserControl
  {
    private System.ComponentModel.IContainer components = null;
    /// <summary>
    /// Bound as dGVOrder's data source, so additions must be followed by RefreshDataSource; its
    /// Count also numbers new order items.
    /// </summary>
    private List<tblOrders> internalOrderList = new List<tblOrders>();
    /// <summary>
    /// When true, new order lines take vatValue instead of the product's own VAT; only the VAT
    /// dialog sets it.
    /// </summary>
    private bool overWriteVAT = false;
    private decimal vatValue = 0M;
    private List<Projects> ProjectsList = new List<Projects>();
    private List<ProjectBaseTemplate> BaseTemplateList = new List<ProjectBaseTemplate>();
    private bool disableVisibleChange = false;
    /// <summary>
    /// Replaced in handlePaymentDetails by the payment methods of the contract's tariff.
    /// </summary>
    private PaymentMethodList pList = new PaymentMethodList();
    /// <summary>
    /// Assigned only in handlePaymentDetails, when a web-booking payment method matches a
    /// configured one.
    /// </summary>
    private paymentItem selectedZahlart = (paymentItem) null;
    /// <summary>
    /// Shared by both popup menus to drop duplicate layout names; each menu build clears it first.
    /// </summary>
    private Dictionary<string, string> barDictTL = new Dictionary<string, string>();
    private DataTable dtUmsatzsteuer = new DataTable();
    private readonly CProperties PropertiesKO = publicProperties.Instance().PropertiesClass;
    private centralTempDataStore data = centralTempDataStore.Instance();
    private globaleWerteTextEditor globText = globaleWerteTextEditor.Instance();
    private globaleWerte globWerte = globaleWerte.Instance();

    public productOrder()
    {
      this.InitializeComponent();
      this.LocalizeNow();
    }

    /// <summary>
    /// Falls back to the contract preset in globaleWerte when none was assigned, then offers the
    /// VAT dialog under the same address rule as the constructor taking project lists.
    /// </summary>
    private void productOrder_Load(object sender, EventArgs e)
    {
      this.internalTarifeTeilnehmer = this.internalTarifeTeilnehmer ?? globaleWerte.Instance().tarifForOrders;
      BookingMethods.ri = new RegionInfo(Thread.CurrentThread.CurrentCulture.LCID);
      // Returns early when the first address is missing or its code is none of A, CH or FL; for
      // example a code of D returns here, while CH goes on to the dialog.
      if (this.internalTarifeTeilnehmer?.RefToTeilnehmer?.TeilnehmerAdresse.get_Object(0) == null || !(this.internalTarifeTeilnehmer?.RefToTeilnehmer?.TeilnehmerAdresse.get_Object(0).Landeskennzeichen == "A") && !(this.internalTarifeTeilnehmer?.RefToTeilnehmer?.TeilnehmerAdresse.get_Object(0).Landeskennzeichen == "CH") && !(this.internalTarifeTeilnehmer?.RefToTeilnehmer?.TeilnehmerAdresse.get_Object(0).Landeskennzeichen == "FL"))
        return;
      // The flag is set before the dialog opens, so new order lines use vatValue no matter which
      // entry is chosen.
      this.overWriteVAT = true;
      using (DropDownDecision propertyDialog = new DropDownDecision())
      {
        ((Control) propertyDialog).Text = productOrder.TLS_MWSTSatzwaehlen;
        propertyDialog.comboList.Add("0");
        propertyDialog.comboList.Add("20");
        propertyDialog.loadForm(0);
        ((XtraForm) propertyDialog).ShowDialog((IWin32Window) this);
        // The dialog offers only 0 and 20, and Convert.ToDecimal turns the chosen text into the
        // rate, so choosing "20" stores 20M.
        this.vatValue = Convert.ToDecimal(propertyDialog.selectedValue);
      }
    }

    /// <summary>
    /// Fills the contract lookup with the contracts of the customer and of every customer in the
    /// same group, then selects PreSelectedTarif when one is given.
    /// </summary>
    public void loadAllContracts(tblTeilnehmer teilnehmer, tblTarifeTeilnehmer PreSelectedTarif = null)
    {
      // GroupIndex 0 means no group: a customer with TNID 5 and GroupIndex 0 yields only 5, while
      // GroupIndex 12 yields every customer with GroupIndex 12 plus 5.
      IQueryable<int> allRelatedCustomers = new XPQuery<tblTeilnehmer>(XpoDefault.Session).Where<tblTeilnehmer>(c => (c.GroupIndex == teilnehmer.GroupIndex && teilnehmer.GroupIndex != 0) || c.TNID == teilnehmer.TNID).Select<tblTeilnehmer, int>(c => c.TNID);
      // allRelatedCustomers is composed into this query as a subquery and only contracts whose
      // tariff definition is 8 are kept; nothing is executed until ToList.
      IQueryable<tblTarifeTeilnehmer> source = new XPQuery<tblTarifeTeilnehmer>(XpoDefault.Session).Where<tblTarifeTeilnehmer>(c => (int) c.RefIDToTarif.tarifDefinition == 8 && allRelatedCustomers.Contains<int>(c.RefToTeilnehmer.TNID));
      ((RepositoryItemLookUpEditBase) this.searchLookUpEditContracts.Properties).DataSource = (object) source.ToList<tblTarifeTeilnehmer>();
      if (PreSelectedTarif == null)
        return;
      // Selects by AutoIDNMTeilnehmerTarife, which must therefore be the lookup's value member.
      this.searchLookUpEditContracts.EditValue = (object) PreSelectedTarif.AutoIDNMTeilnehmerTarife;
    }

    /// <summary>
    /// Builds the control for a customer in a project context and binds NavigationTree to the base
    /// templates.
    /// </summary>
    public productOrder(
      List<Projects> projectsList,
      List<ProjectBaseTemplate> baseTemplateList,
      tblTeilnehmer Customer)
    {
      this.InitializeComponent();
      this.LocalizeNow();
      this.ProjectsList = projectsList;
      this.BaseTemplateList = baseTemplateList;
      this.disableVisibleChange = true;
      // A contract preset in globaleWerte takes priority. Otherwise the customer's first contract
      // is used, and if there is none, the contract-dependent steps below are skipped.
      this.internalTarifeTeilnehmer = globaleWerte.Instance().tarifForOrders;
      if (this.internalTarifeTeilnehmer == null)
        this.internalTarifeTeilnehmer = Customer.TarifeTeilnehmer.FirstOrDefault<tblTarifeTeilnehmer>();
      // Runs even when no contract was found; the lookup is then filled and nothing is
      // preselected.
      this.loadAllContracts(Customer, this.internalTarifeTeilnehmer);
      BookingMethods.ri = new RegionInfo(Thread.CurrentThread.CurrentCulture.LCID);
      // Only internalTarifeTeilnehmer is null-checked here; RefToTeilnehmer is dereferenced
      // directly once a contract exists.
      if (this.internalTarifeTeilnehmer?.RefToTeilnehmer.TeilnehmerAdresse.get_Object(0) != null && (this.internalTarifeTeilnehmer?.RefToTeilnehmer.TeilnehmerAdresse.get_Object(0).Landeskennzeichen == "A" || this.internalTarifeTeilnehmer?.RefToTeilnehmer.TeilnehmerAdresse.get_Object(0).Landeskennzeichen == "CH" || this.internalTarifeTeilnehmer?.RefToTeilnehmer.TeilnehmerAdresse.get_Object(0).Landeskennzeichen == "FL"))
      {
        this.overWriteVAT = true;
        using (DropDownDecision propertyDialog = new DropDownDecision())
        {
          ((Control) propertyDialog).Text = productOrder.TLS_MWSTSatzwaehlen;
          propertyDialog.comboList.Add("0");
          propertyDialog.comboList.Add("20");
          propertyDialog.loadForm(0);
          ((XtraForm) propertyDialog).ShowDialog((IWin32Window) this);
          this.vatValue = Convert.ToDecimal(propertyDialog.selectedValue);
        }
      }
      this.NavigationTree.DataSource = (object) this.BaseTemplateList;
      this.fillOrderList();
      // Guards the three steps that dereference the contract without a null check.
      if (this.internalTarifeTeilnehmer != null)
      {
        this.setReference();
        this.handlePaymentDetails();
        this.checkForAlreadyProcessed();
      }
      BookingMethods.ri = new RegionInfo(Thread.CurrentThread.CurrentCulture.LCID);
    }

    /// <summary>
    /// Takes a contract directly and runs every contract step unconditionally, so tarifeTeilnehmer
    /// must not be null; no VAT dialog is shown on this path.
    /// </summary>
    public productOrder(tblTarifeTeilnehmer tarifeTeilnehmer)
    {
      this.InitializeComponent();
      this.LocalizeNow();
      this.internalTarifeTeilnehmer = tarifeTeilnehmer;
      this.fillOrderList();
      this.setReference();
      this.handlePaymentDetails();
      this.checkForAlreadyProcessed();
      BookingMethods.ri = new RegionInfo(Thread.CurrentThread.CurrentCulture.LCID);
    }

    /// <summary>
    /// Fills cboZahlart with the payment methods allowed for the orderer (Besteller). A method
    /// chosen by the customer decides alone; otherwise the tariff's configured methods are filtered
    /// by whether the orderer has bank data.
    /// </summary>
    private void handlePaymentDetails()
    {
      this.cboZahlart.Properties.Items.Clear();
      paymentItem customersChoosenPaymentMethod = this.internalTarifeTeilnehmer.Besteller.CustomersChoosenPaymentMethod;
      if (customersChoosenPaymentMethod != null)
      {
        this.pList = this.internalTarifeTeilnehmer.RefIDToTarif.getPaymentMethods(this.internalTarifeTeilnehmer.RefIDToTarif.paymentMethods);
        // SEPA-based with bank data: only the chosen method is offered.
        if (customersChoosenPaymentMethod.isSEPABased && this.internalTarifeTeilnehmer.Besteller.TeilnehmerBank.Count > 0)
        {
          this.cboZahlart.Properties.Items.Add((object) customersChoosenPaymentMethod.NameDesZahlverfahrens);
        }
        else if (customersChoosenPaymentMethod.isSEPABased && this.internalTarifeTeilnehmer.Besteller.TeilnehmerBank.Count == 0)
        {
          // SEPA-based without bank data: the first non-SEPA method from the general list is
          // offered instead, or nothing if there is none.
          List<paymentItem> paymentItems = Helpers.GetPaymentItems((tblTeilnehmer) null, (tblKursPool) null, (tblMitgliedschaft) null);
          paymentItem paymentItem = paymentItems.Where<paymentItem>((Func<paymentItem, bool>) (c => !c.isSEPABased)).FirstOrDefault<paymentItem>();
          if (paymentItem != null)
            this.cboZahlart.Properties.Items.Add((object) paymentItem.NameDesZahlverfahrens);
        }
        else if (!customersChoosenPaymentMethod.isSEPABased)
        {
          this.cboZahlart.Properties.Items.Add((object) customersChoosenPaymentMethod.NameDesZahlverfahrens);
        }
      }
      else
      {
        // The flag records whether the orderer has any bank entry; without one only methods that
        // need no account are added.
        bool flag = false;
        if (this.internalTarifeTeilnehmer.Besteller.TeilnehmerBank.Count > 0)
          flag = true;
        this.cboZahlart.Properties.Items.Clear();
        this.cboZahlart.Properties.Items.Clear();
        this.pList = this.internalTarifeTeilnehmer.RefIDToTarif.getPaymentMethods(this.internalTarifeTeilnehmer.RefIDToTarif.paymentMethods);
        foreach (paymentItem paymentItem in this.pList.ClientConfiguration)
        {
          // With the web-booking flag set, only the configured method whose name equals the
          // web-booking method is handled. The first such match finds the list empty and adds the
          // name; a later item with the same name finds it and selects it.
          if (globaleWerte.Instance().setPaymentStatusFromWebBooking)
          {
            paymentItem itemFromWebBooking = globaleWerte.Instance().paymentItemFromWebBooking;
            if (globaleWerte.Instance().paymentItemFromWebBooking.NameDesZahlverfahrens == paymentItem.NameDesZahlverfahrens)
            {
              for (int index = 0; index < this.cboZahlart.Properties.Items.Count; ++index)
              {
                string str = this.cboZahlart.Properties.Items[index].ToString();
                if (str == globaleWerte.Instance().paymentItemFromWebBooking.NameDesZahlverfahrens)
                  this.cboZahlart.SelectedIndex = index;
              }
              if (this.cboZahlart.Properties.Items.Count == 0)
              {
                this.cboZahlart.Properties.Items.Add((object) itemFromWebBooking.NameDesZahlverfahrens);
                this.cboZahlart.SelectedIndex = 0;
              }
              this.selectedZahlart = paymentItem;
            }
          }
          else if (!flag)
          {
            try
            {
              if (!paymentItem.KontoRequired)
                this.cboZahlart.Properties.Items.Add((object) paymentItem.NameDesZahlverfahrens);
            }
            catch
            {
            }
          }
          else
          {
            try
            {
              this.cboZahlart.Properties.Items.Add((object) paymentItem.NameDesZahlverfahrens);
            }
            catch
            {
            }
          }
        }
      }
      // An empty list gets the placeholder text; the final lines then select the first entry,
      // which is that text when nothing matched, and leave the box enabled.
      if (this.cboZahlart.Properties.Items.Count == 0)
      {
        this.cboZahlart.Enabled = false;
        this.cboZahlart.Properties.Items.Add((object) "Bitte hinterlegen Sie Kontodaten!");
      }
      this.cboZahlart.SelectedIndex = 0;
      this.cboZahlart.Enabled = true;
    }

    /// <summary>
    /// Locks the whole layout when the contract's first cash entry is already processed or
    /// SEPA-processed, or has been transferred to accounting. Each case shows its own message. No
    /// cash entries, or an entry in neither state, leaves the layout enabled.
    /// </summary>
    private void checkForAlreadyProcessed()
    {
      if (this.internalTarifeTeilnehmer.gebuchteTarifeDesTeilnehmerCashTermine.Count == 0)
      {
        ((Control) this.layoutControl1).Enabled = true;
      }
      else
      {
        // Only the first cash entry is checked; later entries do not affect the lock.
        tblCashTermine tblCashTermine = this.internalTarifeTeilnehmer.gebuchteTarifeDesTeilnehmerCashTermine.get_Object(0);
        if (tblCashTermine.isProcessedCashTermine || tblCashTermine.isSEPAProcessed)
        {
          XtraMessageBox.Show((IWin32Window) this, productOrder.TLS_Rechnungbreitsabgeschlossen);
          ((Control) this.layoutControl1).Enabled = false;
        }
        else if (tblCashTermine.inBuchhaltungUebertragen || tblCashTermine.inBuchhaltungUebertragenKasse)
        {
          XtraMessageBox.Show((IWin32Window) this, productOrder.TLS_Rechnungbereitsuebertragen);
          ((Control) this.layoutControl1).Enabled = false;
        }
        else
          ((Control) this.layoutControl1).Enabled = true;
      }
    }

    /// <summary>
    /// Fills the payment-reference and applicant lookups from the in-memory customer store. Group
    /// members are used when the contract customer has a nonzero GroupIndex, otherwise only that
    /// customer.
    /// </summary>
    private void setReference()
    {
      if (this.internalTarifeTeilnehmer.RefToTeilnehmer.GroupIndex != 0)
      {
        IEnumerable<tblTeilnehmer> list = centralTempDataStore.Instance().xpTeilnehmerIntern.Where<tblTeilnehmer>((Func<tblTeilnehmer, bool>) (c => c.GroupIndex == this.internalTarifeTeilnehmer.RefToTeilnehmer.GroupIndex));
        ((RepositoryItemLookUpEditBase) this.lePaymentReference.Properties).DataSource = (object) list.ToList<tblTeilnehmer>();
        ((RepositoryItemLookUpEditBase) this.leApplicant.Properties).DataSource = (object) list.ToList<tblTeilnehmer>();
        // In a group, the payment reference defaults to the orderer when it differs from the
        // contract customer, otherwise to the customer.
        if (this.internalTarifeTeilnehmer.Besteller != this.internalTarifeTeilnehmer.RefToTeilnehmer)
          this.lePaymentReference.EditValue = (object) this.internalTarifeTeilnehmer.Besteller.TNID;
        else
          this.lePaymentReference.EditValue = (object) this.internalTarifeTeilnehmer.RefToTeilnehmer.TNID;
      }
      else
      {
        IEnumerable<tblTeilnehmer> list = centralTempDataStore.Instance().xpTeilnehmerIntern.Where<tblTeilnehmer>((Func<tblTeilnehmer, bool>) (c => c.TNID == this.internalTarifeTeilnehmer.RefToTeilnehmer.TNID));
        ((RepositoryItemLookUpEditBase) this.lePaymentReference.Properties).DataSource = (object) list.ToList<tblTeilnehmer>();
        ((RepositoryItemLookUpEditBase) this.leApplicant.Properties).DataSource = (object) list.ToList<tblTeilnehmer>();
        // Without a group the orderer is not consulted; the reference is always the contract
        // customer.
        this.lePaymentReference.EditValue = (object) this.internalTarifeTeilnehmer.RefToTeilnehmer.TNID;
      }
      // With no applicant on the contract, leApplicant keeps whatever value it already had.
      if (this.internalTarifeTeilnehmer.Applicant == null)
        return;
      this.leApplicant.EditValue = (object) this.internalTarifeTeilnehmer.Applicant.TNID;
    }

    /// <summary>
    /// Rebuilds internalOrderList from the contract's order association and rebinds the order grid.
    /// The association and each order are reloaded first so changes saved elsewhere show up. The
    /// list is cleared first so that repeated calls do not duplicate lines.
    /// </summary>
    private void fillOrderList()
    {
      this.internalTarifeTeilnehmer?.ReferenceOrderToTarif.Reload();
      this.internalOrderList.Clear();
      try
      {
        if (this.internalTarifeTeilnehmer != null)
        {
          foreach (tblOrders tblOrders in this.internalTarifeTeilnehmer?.ReferenceOrderToTarif)
          {
            XpoDefault.Session.Reload((object) tblOrders);
            this.internalOrderList.Add(tblOrders);
          }
        }
      }
      catch (Exception ex)
      {
        // A load error is only shown; the grid is still bound to whatever was loaded before the
        // failure.
        XtraMessageBox.Show((IWin32Window) this, ex.Message);
      }
      // BeginUpdate/EndUpdate batch the rebind into one repaint, and the totals follow from the
      // new list.
      this.dGVOrder.BeginUpdate();
      this.dGVOrder.DataSource = (object) this.internalOrderList;
      this.dGVOrder.RefreshDataSource();
      this.dGVOrder.EndUpdate();
      this.refreshTotals();
    }

    private void gridViewProducts_DoubleClick(object sender, EventArgs e)
    {
      this.addNewProductToOrder();
    }

    private void addNewProductToOrder()
    {
      // A double click with no focused product gives null, and nothing is added then.
      tblProducts focusedRow = (tblProducts) this.gridViewProducts.GetFocusedRow();
      if (focusedRow == null)
        return;
      // New lines start at quantity 1 and retail price, with a currency discount of zero.
      tblOrders tblOrders = new tblOrders();
      tblOrders.Quantity = Decimal.One;
      tblOrders.TarifReference = this.internalTarifeTeilnehmer;
      tblOrders.UnitPrice = focusedRow.RetailPrice;
      // For example, with overWriteVAT true and vatValue 0, a product carrying 19 VAT is still
      // ordered at 0.
      if (this.overWriteVAT)
        tblOrders.VAT = this.vatValue;
      else
        tblOrders.VAT = focusedRow.VAT;
      tblOrders.AdditionalPricesPerProduct = focusedRow.AdditionalPricesPerProduct;
      tblOrders.DescriptionNote = focusedRow.ProductDescription == null ? string.Empty : focusedRow.ProductDescription;
      tblOrders.DescriptionProduct = focusedRow.ProductName;
      tblOrders.DiscountInCurrency = Decimal.Zero;
      tblOrders.DiscountIsSetInCurrency = true;
      tblOrders.ProductID = focusedRow.ID;
      // Numbered from the current count, so with three lines loaded the new one gets 4.
      tblOrders.OrderItem = this.internalOrderList.Count + 1;
      tblOrders.IsOnlineResource = focusedRow.IsWebRessource;
      tblOrders.URLToProduct = focusedRow.LinkToRessource;
      ((XPBaseObject) tblOrders).Save();
      this.internalOrderList.Add(tblOrders);
      this.dGVOrder.RefreshDataSource();
      ((Control) this.dGVOrder).Refresh();
      this.refreshTotals();
    }

    /// <summary>
    /// Sums gross, net and discount over all loaded lines and writes them to labelControl1; an
    /// empty list shows zeros.
    /// </summary>
    private void refreshTotals()
    {
      Decimal summeBrutto = this.internalOrderList.Sum<tblOrders>((Func<tblOrders, Decimal>) (x => x.TotalPriceBrutto));
      Decimal summeNetto = this.internalOrderList.Sum<tblOrders>((Func<tblOrders, Decimal>) (x => x.TotalPriceNetto));
      Decimal summeRabatt = this.internalOrderList.Sum<tblOrders>((Func<tblOrders, Decimal>) (x => x.Discount));
      // The VAT shown is derived rather than summed: gross 119 and net 100 give 19.
      Decimal umsatzsteuer = summeBrutto - summeNetto;
      ((Control) this.labelControl1).Text = string.Format("Summe Brutto: {0}, Summe Netto: {1}, Summe Rabatt: {2}, USt.: {3}", (object) streamHelper.getCurVal(summeBrutto), (object) streamHelper.getCurVal(summeNetto), (object) streamHelper.getCurVal(summeRabatt), (object) streamHelper.getCurVal(umsatzsteuer));
    }

    /// <summary>
    /// Builds the orders popup menu from stored layouts whose docExt matches .OrderItemsAnsichten.
    /// This clears barManager1.Items, which the products menu also registers its items in.
    /// </summary>
    private void InitializePopupMenuOrders()
    {
      ((PopupMenuBase) this.popupMenuOrders).ItemLinks.Clear();
      this.barManager1.Items.Clear();
      // The collection is created on first use and reloaded afterwards, so layouts saved since the
      // last build appear.
      if (this.cent1 == null)
        this.cent1 = new XPCollection<centralStorageEngine>();
      this.cent1.Criteria = CriteriaOperator.Parse("docExt like '.OrderItemsAnsichten'");
      if (this.cent1.IsLoaded)
        this.cent1.Reload();
      else
        this.cent1.Load();
      this.barDictTL.Clear();
      foreach (centralStorageEngine centralStorageEngine in (IEnumerable<centralStorageEngine>) this.cent1)
      {
        string docName = centralStorageEngine.DocName;
        string docExt = centralStorageEngine.docExt;
        // The menu key is the stored name without its extension, so "Standard.OrderItemsAnsichten"
        // becomes "Standard".
        string key = docName.Replace(docExt, "");
        BarButtonItem barButtonItem = new BarButtonItem();
        ((BarItem) barButtonItem).Name = key;
        ((BarItem) barButtonItem).Tag = (object) key;
        ((BarItem) barButtonItem).Caption = key;
        ((BarItem) barButtonItem).ItemClick += new ItemClickEventHandler(this.preview_ItemClick1);
        // A button is created for every record, but only the first record per key is registered
        // and linked into the menu.
        if (!this.barDictTL.ContainsKey(key))
        {
          this.barDictTL.Add(key, key);
          this.barManager1.Items.Add((BarItem) barButtonItem);
          ((PopupMenuBase) this.popupMenuOrders).ItemLinks.Add((BarItem) barButtonItem);
        }
      }
    }

    /// <summary>
    /// Applies to the order grid every stored layout whose DocName contains the clicked key. When
    /// several match, for example "Std" and "Std2" for the key "Std", each is applied in turn and
    /// the last one wins.
    /// </summary>
    private void preview_ItemClick1(object sender, ItemClickEventArgs e)
    {
      string tag = e.Item.Tag.ToString();
      this.Cursor = Cursors.WaitCursor;
      foreach (centralStorageEngine centralStorageEngine in (IEnumerable<centralStorageEngine>) this.cent1)
      {
        if (centralStorageEngine.DocName.Contains(tag))
        {
          // Each record's bytes are read through a MemoryStream that the using block disposes.
          using (MemoryStream memoryStream = new MemoryStream(centralStorageEngine.doc))
          {
            ((BaseView) this.gridViewOrder).RestoreLayoutFromStream((Stream) memoryStream);
            memoryStream.Close();
            memoryStream.Dispose();
          }
        }
      }
      this.Cursor = Cursors.Default;
    }

    /// <summary>
    /// Same menu build as for orders, but over .ProductsDefinitionAnsichten records and the
    /// products grid; it also clears barManager1.Items and barDictTL.
    /// </summary>
    private void InitializePopupMenuProducts()
    {
      ((PopupMenuBase) this.popupMenuProducts).ItemLinks.Clear();
      this.barManager1.Items.Clear();
      if (this.centProducts == null)
        this.centProducts = new XPCollection<centralStorageEngine>();
      this.centProducts.Criteria = CriteriaOperator.Parse("docExt like '.ProductsDefinitionAnsichten'");
      if (this.centProducts.IsLoaded)
        this.centProducts.Reload();
      else
        this.centProducts.Load();
      this.barDictTL.Clear();
      foreach (centralStorageEngine centProduct in (IEnumerable<centralStorageEngine>) this.centProducts)
      {
        string docName = centProduct.DocName;
        string docExt = centProduct.docExt;
        string key = docName.Replace(docExt, "");
        BarButtonItem barButtonItem = new BarButtonItem();
        ((BarItem) barButtonItem).Name = key;
        ((BarItem) barButtonItem).Tag = (object) key;
        ((BarItem) barButtonItem).Caption = key;
        ((BarItem) barButtonItem).ItemClick += new ItemClickEventHandler(this.preview_ItemClickProducts);
        if (!this.barDictTL.ContainsKey(key))
        {
          this.barDictTL.Add(key, key);
          this.barManager1.Items.Add((BarItem) barButtonItem);
          ((PopupMenuBase) this.popupMenuProducts).ItemLinks.Add((BarItem) barButtonItem);
        }
      }
    }

    /// <summary>
    /// Applies matching product layouts in the same way, where the last containing match wins.
    /// </summary>
    private void preview_ItemClickProducts(object sender, ItemClickEventArgs e)
    {
      string tag = e.Item.Tag.ToString();
      this.Cursor = Cursors.WaitCursor;
      foreach (centralStorageEngine centProduct in (IEnumerable<centralStorageEngine>) this.centProducts)
      {
        if (centProduct.DocName.Contains(tag))
        {
          using (MemoryStream memoryStream = new MemoryStream(centProduct.doc))
          {
            ((BaseView) this.gridViewProducts).RestoreLayoutFromStream((Stream) memoryStream);
            memoryStream.Close();
            memoryStream.Dispose();
          }
        }
      }
      this.Cursor = Cursors.Default;
    }

    /// <summary>
    /// Cancelling returns without saving anything. Otherwise the products grid layout is written to
    /// the chosen file, and a storage record is created from it.
    /// </summary>
    private void labelControlAnscihtSpeichern_Click(object sender, EventArgs e)
    {
      using (SaveFileDialog saveFileDialog = new SaveFileDialog())
      {
        saveFileDialog.InitialDirectory = Path.Combine(streamHelper.AssemblyDirectory, "xml");
        saveFileDialog.Filter = "K :3 GridTemplate (*.ProductsDefinitionAnsichten)|*.ProductsDefinitionAnsichten";
        if (saveFileDialog.ShowDialog((IWin32Window) this) == DialogResult.Cancel)
          return;
        this.gridViewProducts.SaveLayoutToXml(saveFileDialog.FileName);
        centralStorageEngine centralStorageEngine = new centralStorageEngine();
        FileInfo fileInfo = new FileInfo(saveFileDialog.FileName);
        // The name keeps its extension, so "Mine.ProductsDefinitionAnsichten" is stored whole and
        // shows in the menu as "Mine" once InitializePopupMenuProducts runs again.
        centralStorageEngine.topic = fileInfo.Name;
        centralStorageEngine.DocName = fileInfo.Name;
        centralStorageEngine.docExt = fileInfo.Extension;
        // The stored bytes come from the grid itself, not from the file written above.
        centralStorageEngine.doc = HelperClassStreamHelper.GetBuffer(this.gridViewProducts);
        ((XPBaseObject) centralStorageEngine).Save();
        // The file is only a temporary by-product; the database record is what the menus read.
        fileInfo.Delete();
      }
    }

    /// <summary>
    /// Same save path for the order grid, with the .OrderItemsAnsichten extension that
    /// InitializePopupMenuOrders filters on.
    /// </summary>
    private void labelControlAnsichtSpeichernOrders_Click(object sender, EventArgs e)
    {
      using (SaveFileDialog saveFileDialog = new SaveFileDialog())
      {
        saveFileDialog.InitialDirectory = Path.Combine(streamHelper.AssemblyDirectory, "xml");
        saveFileDialog.Filter = "K :3 GridTemplate (*.OrderItemsAnsichten)|*.OrderItemsAnsichten";
        if (saveFileDialog.ShowDialog((IWin32Window) this) == DialogResult.Cancel)
          return;
        this.gridViewOrder.SaveLayoutToXml(saveFileDialog.FileName);
        centralStorageEngine centralStorageEngine = new centralStorageEngine();
        FileInfo fileInfo = new FileInfo(saveFileDialog.FileName);
        centralStorageEngine.topic = fileInfo.Name;
        centralStorageEngine.DocName = fileInfo.Name;
        centralStorageEngine.docExt = fileInfo.Extension;
        centralStorageEngine.doc = HelperClassStreamHelper.GetBuffer(this.gridViewOrder);
        ((XPBaseObject) centralStorageEngine).Save();
        fileInfo.Delete();
      }
    }

    /// <summary>
    /// Plain pass-through to kto1 with no validation or change notification.
    /// </summary>
    public bool kto
    {
      get
      {
        return this.kto1;
      }
      set
      {
        this.kto1 = value;
      }
    }

    /// <summary>
    /// Plain pass-through to bareinnahme, with no side effects.
    /// </summary>
    public bool Bareinnahme
    {
      get
      {
        return this.bareinnahme;
      }
      set
      {
        this.bareinnahme = value;
      }
    }
  }
}
