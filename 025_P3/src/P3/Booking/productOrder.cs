/*
 * Manages the order positions of one participant's booked tariff inside an XtraUserControl. When
 * the control becomes visible it takes the tariff from the globaleWerte singleton, may ask for a
 * VAT rate, loads contracts and order rows, and refreshes reference and payment details. Grid and
 * menu handlers edit, reprice, describe and delete tblOrders rows, saving each persisted object
 * directly and recalculating totals. Layout-group buttons dispatch on their Tag string to offer,
 * invoice, online-offer and document actions, which reset the shared globaleWerteTextEditor and
 * CashLoaders singletons before navigating to a Word editor control. Most handlers act on
 * internalTarifeTeilnehmer, which is set only by the visibility handler or the contract lookup, so
 * one of those must run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using DevExpress.Xpo;
using K3Daten;
using System.Linq;
using DevExpress.Utils;
using System.Drawing;
using K3Daten.Data;
using DevExpress.LookAndFeel;
using System.Threading;
using MITETOR.classes;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraEditors.ButtonPanel;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using DevExpress.Data;

namespace P3.Booking
{
    public partial class productOrder : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Returns the discount amount for a total, and 0 unless the tariff has both RabattkarteGet
        /// and RabattkarteProzent set. The total itself is not changed; the caller subtracts or
        /// shows the result.
        /// </summary>
        public decimal ProcessRabattValue(tblTarifeTeilnehmer rabattkartTarif, decimal GesamtSumme)
        {
           
            if (rabattkartTarif.RefIDToTarif.RabattkarteGet && rabattkartTarif.RefIDToTarif.RabattkarteProzent)
            {
                decimal tmpValue = rabattkartTarif.RefIDToTarif.RabattInProzent;
                // A RabattInProzent above 1 is read as a percentage and divided by 100, while
                // values up to 1 are used as a fraction. For example, 15 becomes 0.15, so a total
                // of 200 gives 30, and 0.1 with the same total gives 20.
                if (tmpValue > 1) tmpValue = tmpValue / 100;
                return GesamtSumme * tmpValue;
            }
            else
                return 0;
        }

        /// <summary>
        /// VisibleChanged fires on both showing and hiding, so the whole load runs each time the
        /// flag allows it and a global tariff exists. The calls after the VAT step run in a fixed
        /// order: contracts, order rows, reference, payment details, then locking when an offer or
        /// invoice already exists.
        /// </summary>
        private void productOrder_VisibleChanged(object sender, EventArgs e)
        {            
            if (disableVisibleChange) return;
            
            if (K3Daten.globaleWerte.Instance().tarifForOrders == null) return;
            
            internalTarifeTeilnehmer = K3Daten.globaleWerte.Instance().tarifForOrders;

            // Stores a RegionInfo built from the current thread culture's LCID in the static
            // BookingMethods.ri, where other booking code reads it.
            BookingMethods.ri = new System.Globalization.RegionInfo(System.Threading.Thread.CurrentThread.CurrentCulture.LCID);
            
            // Only the participant's first address is checked. A missing address, or any other
            // Landeskennzeichen than "A" or "CH", leaves overWriteVAT false.
            if (internalTarifeTeilnehmer.RefToTeilnehmer.TeilnehmerAdresse.get_Object(0) != null && (internalTarifeTeilnehmer.RefToTeilnehmer.TeilnehmerAdresse.get_Object(0).Landeskennzeichen == "A" || 
                internalTarifeTeilnehmer.RefToTeilnehmer.TeilnehmerAdresse.get_Object(0).Landeskennzeichen == "CH"))
            {
                // overWriteVAT and vatValue are read later by NavigationTree_DoubleClick when it
                // creates new positions. They stay as set here until the next visibility change.
                overWriteVAT = true;
                using (P3.helperForms.DropDownDecision loadForm = new helperForms.DropDownDecision())
                {
                    loadForm.Text = TLS_MWSTSatzwaehlen;
                    loadForm.comboList.Add("0");
                    loadForm.comboList.Add("20");
                    loadForm.comboList.Add("19");
                    loadForm.loadForm(0);
                    loadForm.ShowDialog(this);
                    
                    // ShowDialog is modal, so the selected entry text is only read after the user
                    // closes the dialog. Convert.ToDecimal turns that text into the VAT value.
                    vatValue = Convert.ToDecimal(loadForm.selectedValue);                    
                }
            }
            else
                overWriteVAT = false; 

            loadAllContracts(internalTarifeTeilnehmer.RefToTeilnehmer, internalTarifeTeilnehmer);
            fillOrderList();
            setReference();
            
            handlePaymentDetails();
            
            //Wenn bereits ein Angebot/Rechnung gemacht wurde, diese sperren
            checkForAlreadyProcessed();
        }
        
        /// <summary>
        /// Totals are recalculated whenever the quantity or discount editor validates. The discount
        /// editor also does this on every value change.
        /// </summary>
        private void repositoryItemSpinEditAnzahl_Validating(object sender, CancelEventArgs e)
        {
            refreshTotals();
        }

        private void repositoryItemCalcEditRabatt_Validating(object sender, CancelEventArgs e)
        {
            refreshTotals();
        }

        /// <summary>
        /// Reloads the product collection from the database and rebinds it, so rows changed
        /// elsewhere show up in the product grid.
        /// </summary>
        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            xpCollectionProducts.Reload();
            dgvProducts.DataSource = xpCollectionProducts;
            dgvProducts.RefreshDataSource();
        }

        private void repositoryItemCalcEditRabatt_ValueChanged(object sender, EventArgs e)
        {
            refreshTotals();
        }

        /// <summary>
        /// Edits the focused position's description in a separate editor form. The RTF text is
        /// stored and saved only when the form returns OK.
        /// </summary>
        private void beschreibungBearbeitenToolStripMenuItem_Click(object sender, EventArgs e)
        {                    
                var rtfContent = gridViewOrder.GetRow(gridViewOrder.FocusedRowHandle) as tblOrders;
                if (rtfContent == null) return;
                
                MITETOR.helperForms.ProductsEditForm tmpProdDescript = new MITETOR.helperForms.ProductsEditForm(rtfContent.DescriptionNote);
                
                if (tmpProdDescript.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {                    
                    rtfContent.DescriptionNote = tmpProdDescript.RTFText;                    
                    
                    rtfContent.Save();
                }                    

        }

        /// <summary>
        /// Stores the rich edit control's HTML in the focused row. A DescriptionNote can therefore
        /// hold RTF, HTML or plain text, and gridViewOrder_Click tells these apart.
        /// </summary>
        private void lblSaveDescription_Click(object sender, EventArgs e)
        {
            var rtfContent = gridViewOrder.GetRow(gridViewOrder.FocusedRowHandle) as tblOrders;
            if (rtfContent == null) return;
             
            rtfContent.DescriptionNote = richEditControl1.HtmlText;
            rtfContent.Save();            
        }

        
        /// <summary>
        /// Picks how to load the note into the rich edit control. A null note clears the control, a
        /// leading "{" is loaded as RTF, a leading "&lt;!DOCTYPE" or "&lt;! DOCTYPE" is loaded as
        /// HTML, and anything else is loaded as plain text.
        /// </summary>
        private void gridViewOrder_Click(object sender, EventArgs e)
        {
            //Beschreibung --> RichtText
            var rtfContent = gridViewOrder.GetRow(gridViewOrder.FocusedRowHandle) as tblOrders;
            if (rtfContent == null) return;
            
            if (rtfContent.DescriptionNote == null)
            {
                richEditControl1.ResetText();    
            }

            else if (!string.IsNullOrEmpty(rtfContent.DescriptionNote) && rtfContent.DescriptionNote.StartsWith("{"))
                richEditControl1.RtfText = rtfContent.DescriptionNote;            
            
            else if (!string.IsNullOrEmpty(rtfContent.DescriptionNote) && rtfContent.DescriptionNote.StartsWith("<!DOCTYPE") || rtfContent.DescriptionNote.StartsWith("<! DOCTYPE"))
                richEditControl1.HtmlText = rtfContent.DescriptionNote;            
            else
                richEditControl1.Text = rtfContent.DescriptionNote;
        }

        /// <summary>
        /// Takes the tariff from the first grid row, not the focused one, and copies the
        /// participant's SNUsername into the global serial key. It stops silently when the tariff
        /// already has cash appointments, and it asks for confirmation when anmeldungGenerated is
        /// already set.
        /// </summary>
        private void btnSendAsOffer_Click(object sender, EventArgs e)
        {
            var tmpOrder = gridViewOrder.GetRow(0) as tblOrders;
            if (tmpOrder == null) return;
          
            globaleWerte.Instance().SerialKeyK3Internal = tmpOrder.TarifReference.RefToTeilnehmer.SNUsername;
            tblTarifeTeilnehmer tmpTarif = tmpOrder.TarifReference;

            if (tmpTarif.gebuchteTarifeDesTeilnehmerCashTermine.Count > 0) return;

            if (tmpTarif.anmeldungGenerated)
            {
                if (XtraMessageBox.Show(this, TLS_Angebotnochmalsverarbeiten, TranslationStrings.TLS_MessageBoxTitleQ, MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No) return;
            }


            // The wait form is opened only when it is not already visible, which avoids a second
            // show call on the splash manager.
            if (!splashScreenManager2.IsSplashFormVisible)
            {
                splashScreenManager2.ShowWaitForm();
                splashScreenManager2.SetWaitFormDescription(TLS_Editorladen);
            }
            
            
            
            globaleWerteTextEditor globText = globaleWerteTextEditor.Instance();
           

            // Resets every shared text-editor field so values from an earlier document cannot
            // carry over. It marks the caller as SendOffer and uses the tariff record instead of a
            // cash record.
            globText.CashRecord = null;
            globText.ladeDokumentenID = false;
            globText.CashTermineIDListe.Clear();
            globText.docIDZumLaden = 0;
            globText.formCaller = globaleWerteTextEditor.FormCaller.SendOffer;
            globaleWerte.Instance().kursGuidID = Guid.Empty;
            globText.guidKurs = globaleWerte.Instance().kursGuidID;
            globText.interneKommunikationAbbruch = false;
            globaleWerte.Instance().MainTimelineAuswahl = null;
            globText.MainTimelineRecord = globaleWerte.Instance().MainTimelineAuswahl;
            globText.nutzeCashRecord = false;
            globText.nutzeTarifRecord = true;
            globText.TarifRecord = internalTarifeTeilnehmer;
            globText.InhouseOfferData = null;
            globText.BestellerRecordImAngebotsWesen = null;
            globText.AnsprechpartnerRecordImAngebotswesen = null;
            globText.teilnehmerIDListe.Clear();
            // Both CashLoaders lists are cleared and then filled with exactly this one participant
            // and tariff, which the Word editor later reads.
            CashLoaders.Instance().personenDesKursesPublic.Clear();
            CashLoaders.Instance().tarifeDerKundenVonBuchungsForm.Clear();
            List<tblTeilnehmer> tmpList = new List<tblTeilnehmer>();
            CashLoaders.Instance().personenDesKursesPublic.Add(internalTarifeTeilnehmer.RefToTeilnehmer.TNID);                                
            tmpList.Add(internalTarifeTeilnehmer.RefToTeilnehmer);
            CashLoaders.Instance().tarifeDerKundenVonBuchungsForm.Add(internalTarifeTeilnehmer);
            

            if (CashLoaders.Instance().personenDesKursesPublic.Count == 0)
            {                
                XtraMessageBox.Show(this, TLS_FunktionstehtnichtzurVerfuegung);
                return;
            }

            else
            {
                globText.teilnehmerIDListe.AddRange(CashLoaders.Instance().personenDesKursesPublic);                
                globText.TeilnehmerRecord = internalTarifeTeilnehmer.RefToTeilnehmer;
                
                // The wait form is closed while the modal e-mail selector is open and reopened
                // afterwards, so it does not cover the dialog.
                if (publicProperties.Instance().PropertiesClass.NutzeErweiterteEmailAuswahlBeiVersand)
                {
                    if (splashScreenManager2.IsSplashFormVisible) splashScreenManager2.CloseWaitForm();
                    MITETOR.Modules.eMailSelector loadForm2 = new MITETOR.Modules.eMailSelector(tmpList);
                    loadForm2.ShowDialog(this);

                    if (!splashScreenManager2.IsSplashFormVisible) splashScreenManager2.ShowWaitForm();
                }
                
                // Configures the Word edit singleton for the multi-participant course list before
                // navigating. The wait form closes only after navigation returns.
                MITETOR.Word.K3WordEdit.Instance().loadFormForKonfigurationZentraleKurslisteMehrereTNs();
                Navigation.GoTo<MITETOR.userControls.K3WordEditorWrapperCentralKursListe>(this);
                if (splashScreenManager2.IsSplashFormVisible) splashScreenManager2.CloseWaitForm();
            }            
           
        }

        /// <summary>
        /// Opens an amount dialog seeded with the current unit price. On OK the new amount is saved
        /// and only the focused row is refreshed.
        /// </summary>
        private void preisAnpassenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var tmpOrder = gridViewOrder.GetRow(gridViewOrder.FocusedRowHandle) as tblOrders;
            if (tmpOrder == null) return;

            using (MITETOR.helperForms.frmBetragseingabe frmamount = new MITETOR.helperForms.frmBetragseingabe())
            {
                frmamount.OriginalBetrag = tmpOrder.UnitPrice;
                frmamount.loadForm();
                frmamount.SkipAmountchecking = true;
                if (frmamount.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    tmpOrder.UnitPrice = frmamount.NeuerBetrag;
                    tmpOrder.Save();
                    gridViewOrder.RefreshRow(gridViewOrder.FocusedRowHandle);
                }
            }
        }

        /// <summary>
        /// An empty lookup clears the Applicant. Otherwise the TNID column of the selected item
        /// index gives the key used to fetch the participant, and the tariff is saved.
        /// </summary>
        private void lblSaveApplicant_Click(object sender, EventArgs e)
        {
            if (leApplicant.EditValue == null)
            {
                internalTarifeTeilnehmer.Applicant = null;
                internalTarifeTeilnehmer.Save();
            }
            else
            {
                String teilnehmerKey = leApplicant.Properties.GetDataSourceValue("TNID", leApplicant.ItemIndex).ToString();
                var tmpTeilnehmer = dbLookUp.getTeilnehmerByID(teilnehmerKey);
                internalTarifeTeilnehmer.Applicant = tmpTeilnehmer;
                internalTarifeTeilnehmer.Save();
            }
        }

        /// <summary>
        /// Unlike the applicant, an empty lookup leaves Besteller unchanged. Otherwise the
        /// participant whose TNID is in the selected row becomes Besteller and is saved.
        /// </summary>
        private void lblSaveInvoiceReceiver_Click(object sender, EventArgs e)
        {
            if (lePaymentReference.EditValue == null) return;

            String teilnehmerKey = lePaymentReference.Properties.GetDataSourceValue("TNID", lePaymentReference.ItemIndex).ToString();
            var tmpTeilnehmer = dbLookUp.getTeilnehmerByID(teilnehmerKey);
            internalTarifeTeilnehmer.Besteller = tmpTeilnehmer;
            internalTarifeTeilnehmer.Save();
        }

        /// <summary>
        /// After a Yes confirmation the row is deleted from the database. The order list is then
        /// refilled before the totals are recalculated, so the totals no longer count the deleted
        /// row.
        /// </summary>
        private void gewähltenEintragLöschenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var tmpOrder = gridViewOrder.GetRow(gridViewOrder.FocusedRowHandle) as tblOrders;
            if (tmpOrder == null) return;

            if (XtraMessageBox.Show(this, TLS_Positionloeschen, TranslationStrings.TLS_MessageBoxTitleQ, MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                tmpOrder.Delete();
                fillOrderList();
                refreshTotals();
            }
        }

        private void dGVOrder_Click(object sender, EventArgs e)
        {
            refreshTotals();
        }


        /// <summary>
        /// Dispatches on the clicked button's Tag string. LoadView opens the saved-layout popup,
        /// SaveView saves the current layout, and any other tag does nothing.
        /// </summary>
        private void layoutControlGroup3_CustomButtonClick(object sender, BaseButtonEventArgs e)
        {
            var buttonTag = e.Button.Properties.Tag;

            switch (buttonTag.ToString())
            {
                case "LoadView":
                    {
                        InitializePopupMenuProducts();
                        // Places the popup at the button's bottom-left corner, converting the
                        // layout control coordinates to screen coordinates.
                        Rectangle bounds = HelperClassStreamHelper.GetButtonBounds(e.Button as BaseButton);
                        popupMenuProducts.ShowPopup(layoutControl1.PointToScreen(new Point(bounds.X, bounds.Bottom)));
                    }
                    break;

                case "SaveView":
                    {
                        labelControlAnsichtSpeichernOrders_Click(this, EventArgs.Empty);
                    }
                    break;
                default:
                    return;
            }            
        }

        /// <summary>
        /// Routes the invoice-details buttons by Tag to the offer handler, the invoice handler, or
        /// creating or updating the online offer. Unknown tags do nothing.
        /// </summary>
        private void layoutControlGroupInvoiceDetails_CustomButtonClick(object sender, BaseButtonEventArgs e)
        {
            var buttonTag = e.Button.Properties.Tag;

            switch (buttonTag.ToString())
            {
                case "Offer":
                    {
                        btnSendAsOffer_Click(this, EventArgs.Empty);
                        break;
                    }

                case "Invoice":
                    {
                        btnProcessInvoice_Click(this, EventArgs.Empty);
                        break;
                    }

                case "OnlineOffer":
                    {
                        // Looks up an online offer whose RepGuidTarifeTeilnehmer matches this
                        // tariff's repGuid and takes the first match.
                        var offersToConfirm = new XPQuery<tblOffersToConfirm>(XpoDefault.Session);
                        var foundOffer = offersToConfirm.Where(c => c.RepGuidTarifeTeilnehmer == internalTarifeTeilnehmer.repGuid).FirstOrDefault();
                        // If no offer exists, a new one is filled with the tariff's dates,
                        // Besteller and description. An existing offer gets only its description
                        // refreshed.
                        if (foundOffer == null)
                        {
                            //Kein OnlineOffer gefunden -> neu erstellen
                            tblOffersToConfirm tmpOnlineOffer = new tblOffersToConfirm();
                            tmpOnlineOffer.RepGuidTarifeTeilnehmer = internalTarifeTeilnehmer.repGuid;
                            tmpOnlineOffer.FromDate = internalTarifeTeilnehmer.FromDate;
                            tmpOnlineOffer.ToDate = internalTarifeTeilnehmer.ToDate;
                            tmpOnlineOffer.RefTeilnehmer = internalTarifeTeilnehmer.Besteller;
                            tmpOnlineOffer.Description = internalTarifeTeilnehmer.RefIDToTarif.Description;
                            tmpOnlineOffer.Save();
                        }
                        else
                        {
                            //OnlineOffer vorhanden --> updaten
                            foundOffer.Description = internalTarifeTeilnehmer.RefIDToTarif.Description;
                            foundOffer.Save();
                        }

                        break;
                    }
                default:
                    return;
            }            
        }

        /// <summary>
        /// Replaces the shared tariff with the row behind the selected key and stops when no row is
        /// found. It then runs the same refresh sequence as the visibility handler, without loading
        /// contracts or asking for VAT.
        /// </summary>
        private void searchLookUpEditContracts_EditValueChanged(object sender, EventArgs e)
        {
            internalTarifeTeilnehmer = (tblTarifeTeilnehmer)searchLookUpEditContracts.Properties.GetRowByKeyValue(searchLookUpEditContracts.EditValue);
            
            if (internalTarifeTeilnehmer == null) return;

            fillOrderList();
            setReference();            
            handlePaymentDetails();

            //Wenn bereits ein Angebot/Rechnung gemacht wurde, diese sperren
            checkForAlreadyProcessed();

            // Setting DataSource to null first forces the documents grid to rebind. The grid then
            // lists only documents that have attached offer documents, inside one Begin/EndUpdate
            // batch.
            dGVDocs.BeginUpdate();
            dGVDocs.DataSource = null;
            dGVDocs.DataSource = internalTarifeTeilnehmer.RefToTeilnehmer.TeilnehmerGeneratedDocuments.Where(x => x.AttachedOfferDocs.Count > 0);
            dGVDocs.EndUpdate();
        }

        #region Produktauswahl


        /// <summary>
        /// Builds one order position from a project template. It uses a product whose key comes
        /// from the GuidIDProjectsToProducts setting, then saves the position and appends it to the
        /// current list.
        /// </summary>
        public void NavigationTree_DoubleClick(ProjectBaseTemplate tmplate )
        {
            //Produkt 'Projektaufwände' holen
            Guid guidToProject = Guid.Parse(publicProperties.Instance().PropertiesClass.GuidIDProjectsToProducts);                       
            tblProducts tmpProducts = k3Projects.AuthProvider.UsedSession.GetObjectByKey<tblProducts>(guidToProject);


            /* Order-Position erstellen */
            tblOrders tmpOrder = new tblOrders();
            
            
            // A zero estimation gives quantity 1. Otherwise the quantity is Estimation divided by
            // 60, rounded to two decimals.
            if (tmplate.Estimation == 0)
                tmpOrder.Quantity = 1;
            else
                tmpOrder.Quantity = Math.Round(Convert.ToDecimal(tmplate.Estimation / 60), 2);

            tmpOrder.TarifReference = internalTarifeTeilnehmer;
            
            tmpOrder.UnitPrice = Convert.ToDecimal("125");
            // Uses the rate chosen in the visibility dialog when overWriteVAT is set, and 19
            // otherwise.
            if (overWriteVAT)
                tmpOrder.VAT = vatValue;
            else
                tmpOrder.VAT = Convert.ToDecimal(19);
            tmpOrder.AdditionalPricesPerProduct = tmpProducts.AdditionalPricesPerProduct;
            tmpOrder.DescriptionNote = tmplate.Description;
            
            // Appointment templates get a description built from the appointment's start date,
            // start and end time and headline. All other templates use their headline.
            if (tmplate.Type == ProjectBaseTemplate.baseTemplateType.appointment)
            {
                ProjectsAppointment tmpAppt = tmplate.Session.GetObjectByKey<ProjectsAppointment>(tmplate.BaseID);
                tmpOrder.DescriptionProduct = string.Format("Termin: {0} : {1} - {2} - {3}"
                   , tmpAppt.StartTime.ToString("dd.MM.yyyy"), tmpAppt.StartTime.ToString("HH:mm"), tmpAppt.EndTime.ToString("HH:mm"), tmpAppt.Headline);
            }
            else
                tmpOrder.DescriptionProduct = tmplate.Headline;

            tmpOrder.DiscountInCurrency = 0;
            tmpOrder.DiscountIsSetInCurrency = true;

            if (tmpProducts != null)
                tmpOrder.ProductID = tmpProducts.ID;
            else
                tmpOrder.ProductID = Guid.Empty;

            // The position number is one past the current list count, so the new row is numbered
            // after the existing ones.
            tmpOrder.OrderItem = internalOrderList.Count + 1;
            tmpOrder.IsOnlineResource = false;
            tmpOrder.URLToProduct = string.Empty;
            tmpOrder.ProjectBaseTemplateID = tmplate.BaseID;
            
            // The row is saved before it is added to the list. The grid is then refreshed and
            // totals recalculated so the new amount appears at once.
            tmpOrder.Save();
            internalOrderList.Add(tmpOrder);

            dGVOrder.RefreshDataSource();
            dGVOrder.Refresh();
            refreshTotals();     
        }
        
        #endregion
        #region Dokumente und Vorlagen

        private void richEditControl1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Dispatches document actions by Tag: AddWordDocument opens the Word editor for the
        /// participant, AddDocument imports a file as an offer document, and anything else does
        /// nothing.
        /// </summary>
        private void layoutControlGroup5_CustomButtonClick(object sender, BaseButtonEventArgs e)
        {
            var buttonTag = e.Button.Properties.Tag;

            switch (buttonTag.ToString())
            {
                case "AddWordDocument":
                    {
                        // Resets the shared text-editor state for an address-book call with no
                        // tariff or cash record. Only this participant is listed, and
                        // OfferToConfirm is taken from the tariff's online offer.
                        globWerte.SerialKeyK3Internal = internalTarifeTeilnehmer.RefToTeilnehmer.SNUsername;
                        globText.CashRecord = null;
                        globText.ladeDokumentenID = false;
                        globText.CashTermineIDListe.Clear();
                        globText.docIDZumLaden = 0;
                        globText.formCaller = K3Daten.globaleWerteTextEditor.FormCaller.Adressbuch;
                        globText.guidKurs = Guid.Empty;
                        globText.interneKommunikationAbbruch = false;
                        globText.MainTimelineRecord = null;
                        globText.nutzeCashRecord = false;
                        globText.nutzeTarifRecord = false;
                        globText.TarifRecord = null;
                        globText.teilnehmerIDListe.Clear();
                        globText.teilnehmerIDListe.Add(internalTarifeTeilnehmer.RefToTeilnehmer.TNID);
                        globText.TeilnehmerRecord = internalTarifeTeilnehmer.RefToTeilnehmer;
                        globText.OfferToConfirm = TarifExtensions.GetOnlineOffer(internalTarifeTeilnehmer);


                        if (internalTarifeTeilnehmer.RefToTeilnehmer == null) return;

                        MITETOR.Word.K3WordEdit.Instance().loadFormForAdressbook();

                        // Any exception from navigating or showing the editor is discarded without
                        // a message.
                        try
                        {

                            Navigation.GoTo<MITETOR.userControls.K3WordEditorWrapper>(this);

                            MITETOR.Word.K3WordEdit.Instance().Show(this);
                        }
                        catch { }
                    }

                    break;

                // Imports a user-chosen file as an offer document, links it to the participant and
                // the tariff's online offer, and then refreshes the documents grid.
                case "AddDocument":
                    {
                        using (OpenFileDialog openDialog = new OpenFileDialog())
                        {
                            openDialog.InitialDirectory = System.IO.Path.Combine(streamHelper.AssemblyDirectory, "documents");

                            if (openDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                            {
                                centralGeneratedDocuments tmpDoc = new centralGeneratedDocuments();
                                System.IO.FileInfo fileInfo = new System.IO.FileInfo(openDialog.FileName);
                                tmpDoc.topic = fileInfo.Name;
                                tmpDoc.DocName = fileInfo.Name;
                                tmpDoc.docExt = fileInfo.Extension;
                                tmpDoc.DocumentType = centralGeneratedDocuments.documentType.Offer;
                                // Reads the whole file into a memory stream and stores it as
                                // compressed bytes in the document's doc field.
                                using (MemoryStream s = streamHelper.CreateMemoryStream(openDialog.FileName))
                                {
                                    tmpDoc.doc = streamHelper.convertToCompressedByte(s);
                                    s.Close();
                                    s.Dispose();
                                }

                                tmpDoc.RefTotblTeilnehmerGD = internalTarifeTeilnehmer.RefToTeilnehmer;
                                tmpDoc.docDate = DateTime.Today;
                                tmpDoc.Creator = Datenbank.Login.frm_login.Instance().User;
                                tmpDoc.Save();

                                //AttachedDocs                                
                                var tmpOnlineOffer = internalTarifeTeilnehmer.GetOnlineOffer();
                                tmpOnlineOffer.AttachedDocs.Add(tmpDoc);

                                // Reloads the participant's document collection when it is already
                                // loaded so the new document appears; otherwise it loads the
                                // collection for the first time.
                                if (internalTarifeTeilnehmer.RefToTeilnehmer.TeilnehmerGeneratedDocuments.IsLoaded)
                                    internalTarifeTeilnehmer.RefToTeilnehmer.TeilnehmerGeneratedDocuments.Reload();                                
                                else
                                    internalTarifeTeilnehmer.RefToTeilnehmer.TeilnehmerGeneratedDocuments.Load();
                            }

                            // The documents grid is rebound even when the file dialog is
                            // cancelled.
                            dGVDocs.BeginUpdate();
                            dGVDocs.DataSource = null;
                            dGVDocs.DataSource = internalTarifeTeilnehmer.RefToTeilnehmer.TeilnehmerGeneratedDocuments.Where(x => x.AttachedOfferDocs.Count > 0);
                            dGVDocs.EndUpdate();
                        }
                    }
                    break;
                default:
                    return;
            }                        
        }

        private void gridDocs_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            if (e.IsGetData)
            {
                if (e.Column.FieldName == "OnlineOffer")
                {
                }
            }
        }

        #endregion

        /// <summary>
        /// Designer components are disposed only on explicit disposal, not during finalization,
        /// before the base control cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
