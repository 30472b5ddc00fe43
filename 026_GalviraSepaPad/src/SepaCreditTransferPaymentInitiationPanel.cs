/*
 * Shows one SEPA credit transfer initiation (message info, initiating party, one payment
 * information block and one transaction) in a WinForms panel and writes each edit straight back
 * into the model objects. Update stores the four objects in fields and sets which group boxes are
 * visible. It then rebuilds the namespace list from the message version, copies model values into
 * the controls through the _FillForm overloads, and runs _TryFillData to push every control back
 * and mark entries the model rejects. After that, each control's change event calls the one
 * _TryFill method for its own field, so the model follows the form as the user types. A rejected
 * entry marks its control through SetError until a later accepted value clears the mark through
 * RemoveError.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Galvira.Sepa;

namespace Galvira.SepaPad
{
    /// <summary>
    /// Editor panel for the credit transfer kind of payment initiation. The panel stays empty until
    /// Update hands it objects, and it holds references to those objects rather than copies of
    /// their values.
    /// </summary>
    public class SepaCreditTransferPaymentInitiationPanel : SepaPaymentInitiationControl
    {
        /// <summary>
        /// Only builds the controls; they keep the designer defaults until Update is called.
        /// </summary>
        public SepaCreditTransferPaymentInitiationPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Entry point reached through the base class. Casts the general objects to the credit
        /// transfer types, so objects of another payment kind throw InvalidCastException, while
        /// nulls pass through as nulls.
        /// </summary>
        internal override void Update(SepaMessageInfo aMessageInfo, SepaPaymentInitiation aPaymentInitiation, SepaPaymentInformation aPaymentInformation, SepaTransactionInformation aTransactionInformation)
        {
            this.Update(aMessageInfo, (SepaCreditTransferPaymentInitiation)aPaymentInitiation, (SepaCreditTransferPaymentInformation)aPaymentInformation, (SepaCreditTransferTransactionInformation)aTransactionInformation);
        }

        /// <summary>
        /// The order of steps matters. The fields are assigned before any control is filled,
        /// because setting a control's Text raises its change event, and the handler writes into
        /// whatever object the field holds. Filling first would write the new values into the
        /// previously shown objects.
        /// </summary>
        internal void Update(SepaMessageInfo aMessageInfo, SepaCreditTransferPaymentInitiation aPaymentInitiation, SepaCreditTransferPaymentInformation aPaymentInformation,
            SepaCreditTransferTransactionInformation aTransactionInformation)
        {
            m_aMessageInfo = aMessageInfo;
            m_aPaymentInitiation = aPaymentInitiation;
            m_aPaymentInformation = aPaymentInformation;
            m_aTransactionInformation = aTransactionInformation;

            // Visibility is nested. The whole panel needs a payment initiation, the payment
            // information box also needs payment information, and the transaction box needs all
            // three. For example, initiation plus information without a transaction shows only the
            // first two levels.
            this.Visible = aPaymentInitiation != null;
            this.paymentInformationGroupBox.Visible = (aPaymentInitiation != null) && (aPaymentInformation != null);
            this.transactionInformationGroupBox.Visible = (aPaymentInitiation != null) && (aPaymentInformation != null) && (aTransactionInformation != null);

            // The designer's namespace list is replaced with the list for the message version:
            // version 2 gets three entries, version 3 gets five, and any other version leaves the
            // list empty. The combo box keeps the default editable style, so a namespace outside
            // the list can still be typed.
            this.namespaceComboBox.Items.Clear();
            switch (aMessageInfo.Version)
            {
                case 2:
                    this.namespaceComboBox.Items.Add("urn:sepade:xsd:pain.001.001.02");
                    this.namespaceComboBox.Items.Add("urn:swift:xsd:$pain.001.002.02");
                    this.namespaceComboBox.Items.Add("APC:STUZZA:payments:ISO:pain:001:001:02:austrian:002");
                    break;
                case 3:
                    this.namespaceComboBox.Items.Add("urn:iso:std:iso:20022:tech:xsd:pain.001.002.03");
                    this.namespaceComboBox.Items.Add("urn:iso:std:iso:20022:tech:xsd:pain.001.003.03");
                    this.namespaceComboBox.Items.Add("ISO:pain.001.001.03:APC:STUZZA:payments:001");
                    this.namespaceComboBox.Items.Add("ISO:pain.001.001.03:APC:STUZZA:payments:002");
                    this.namespaceComboBox.Items.Add("ISO:pain.001.001.03:APC:STUZZA:payments:003");
                    break;
            }

            // The overload is chosen by static type. Each overload skips a null object, so
            // controls for a missing level keep their earlier contents; they are hidden by the
            // visibility rules above.
            this._FillForm(aMessageInfo);
            this._FillForm(aPaymentInitiation);
            this._FillForm(aPaymentInformation);
            this._FillForm(aTransactionInformation);

            // Pushes every control back into the model once. Each field then gets its error mark
            // set or cleared even when filling raised no change event because the text was already
            // equal.
            this._TryFillData();
        }

        /// <summary>
        /// Tag name and version go into read-only boxes and are never written back; only the
        /// namespace text flows back into the message info.
        /// </summary>
        private void _FillForm(SepaMessageInfo aMessageInfo)
        {
            if (aMessageInfo != null)
            {
                this.tagNameTextBox.Text = aMessageInfo.MessageTag;
                this.versionTextBox.Text = aMessageInfo.Version.ToString();
                this.namespaceComboBox.Text = aMessageInfo.XmlNamespace;
            }
        }

        private void _FillForm(SepaCreditTransferPaymentInitiation aPaymentInitiation)
        {
            if (aPaymentInitiation != null)
            {
                // Name and bank party identification are shown as stored and written back as
                // typed, untrimmed, with empty strings kept as empty.
                this.initiatingPartyNameTextBox.Text = aPaymentInitiation.InitiatingParty.Name;
                this.initiatingPartyBankIdTextBox.Text = aPaymentInitiation.InitiatingParty.BankPartyIdentification;
            }
        }

        private void _FillForm(SepaCreditTransferPaymentInformation aPaymentInformation)
        {
            if (aPaymentInformation != null)
            {
                this.debtorNameTextBox.Text = aPaymentInformation.Debtor.Name;
                // IBAN and BIC are shown through their ToString results; the IBAN and BIC _TryFill
                // methods read that same text back.
                this.debtorIbanTextBox.Text = aPaymentInformation.DebtorAccountIBAN.ToString();
                this.debtorBicTextBox.Text = aPaymentInformation.DebtorAgentBIC.ToString();

                this.paymentInformationIdTextBox.Text = aPaymentInformation.PaymentInformationIdentification;
                this.dateOfExecutionDateTimePicker.Value = aPaymentInformation.RequestedExecutionDate;
                // A null category purpose selects item 0, "(none)", which
                // _TryFillPaymentInformationCategoryPurpose maps back to null. Any other value is
                // set as the combo box text.
                if (aPaymentInformation.CategoryPurpose == null)
                {
                    this.categoryPurposeComboBox.SelectedIndex = 0;
                }
                else
                {
                    this.categoryPurposeComboBox.Text = aPaymentInformation.CategoryPurpose;
                }
                if (aPaymentInformation.InstructionPriority == null)
                {
                    this.instructionPriorityComboBox.SelectedIndex = 0;
                }
                else
                {
                    this.instructionPriorityComboBox.Text = aPaymentInformation.InstructionPriority;
                }
                // Indices 0, 1 and 2 stand for Default, False and True, matching the designer
                // items "(default)", "No" and "Yes". _TryFillPaymentInformationBatchBooking
                // reverses the same mapping, so both must change together if the list changes.
                switch (aPaymentInformation.BatchBooking)
                {
                    case SepaTriState.Default:
                        this.batchBookingComboBox.SelectedIndex = 0;
                        break;
                    case SepaTriState.False:
                        this.batchBookingComboBox.SelectedIndex = 1;
                        break;
                    case SepaTriState.True:
                        this.batchBookingComboBox.SelectedIndex = 2;
                        break;
                }
            }
        }

        private void _FillForm(SepaCreditTransferTransactionInformation aTransactionInformation)
        {
            if (aTransactionInformation != null)
            {
                this.creditorNameTextBox.Text = aTransactionInformation.Creditor.Name;
                this.creditorIbanTextBox.Text = aTransactionInformation.CreditorAccountIBAN.ToString();
                this.creditorBicTextBox.Text = aTransactionInformation.CreditorAgentBIC.ToString();

                // N2 formats with the current culture, two decimals and group separators; for
                // example, 1234.5 becomes "1,234.50" under en-US. decimal.Parse in
                // _TryFillTransactionInformationAmount accepts those separators and reads the
                // value back as 1234.50.
                this.amountTextBox.Text = aTransactionInformation.Amount.ToString("N2");
                this.remittanceInfoTextBox.Text = aTransactionInformation.RemittanceInformation;
                this.endToEndReferenceTextBox.Text = aTransactionInformation.EndToEndId;
                // Unlike category purpose, an empty string is treated like null here and selects
                // "(none)".
                if (string.IsNullOrEmpty(aTransactionInformation.PurposeCode))
                {
                    this.purposeCodeComboBox.SelectedIndex = 0;
                }
                else
                {
                    this.purposeCodeComboBox.Text = aTransactionInformation.PurposeCode;
                }
            }
        }

        #region try fill

        /// <summary>
        /// Runs in the model's nesting order: namespace, initiating party, payment information,
        /// transaction. Each step checks its own field for null, so this also works for a partly
        /// shown panel.
        /// </summary>
        private void _TryFillData()
        {
            this._TryFillMessageInfoXmlNamespace();
            this._TryFillPaymentInitiationData();
            this._TryFillPaymentInformationData();
            this._TryFillTransactionInformationData();
        }

        private void _TryFillPaymentInitiationData()
        {
            this._TryFillPaymentInitiationInitiatingPartyName();
            this._TryFillPaymentInitiationInitiatingPartyBankId();
        }

        /// <summary>
        /// This is the pattern shared by the text-field _TryFill methods. With no object there is
        /// nothing to write, and true comes back. Otherwise the control's value is assigned, its
        /// error mark is cleared and true is returned; any exception from a setter, parse or
        /// constructor is passed with that control to SetError, and false is returned.
        /// </summary>
        private Boolean _TryFillMessageInfoXmlNamespace()
        {
            if (m_aMessageInfo != null)
            {
                try
                {
                    // The text is written as it stands, so a namespace picked from the list and
                    // one typed by hand are handled alike.
                    m_aMessageInfo.XmlNamespace = this.namespaceComboBox.Text;
                    this.RemoveError(this.namespaceComboBox);
                    return true;
                }
                catch (Exception e)
                {
                    this.SetError(this.namespaceComboBox, e);
                    return false;
                }
            }
            else
            {
                return true;
            }
        }

        private Boolean _TryFillPaymentInitiationInitiatingPartyName()
        {
            if (m_aPaymentInitiation != null)
            {
                try
                {
                    m_aPaymentInitiation.InitiatingParty.Name = this.initiatingPartyNameTextBox.Text;
                    this.RemoveError(this.initiatingPartyNameTextBox);
                    return true;
                }
                catch (Exception e)
                {
                    this.SetError(this.initiatingPartyNameTextBox, e);
                    return false;
                }
            }
            else
            {
                return true;
            }
        }

        private Boolean _TryFillPaymentInitiationInitiatingPartyBankId()
        {
            if (m_aPaymentInitiation != null)
            {
                try
                {
                    // The bank id is written untrimmed, exactly as typed.
                    m_aPaymentInitiation.InitiatingParty.BankPartyIdentification = this.initiatingPartyBankIdTextBox.Text;
                    this.RemoveError(this.initiatingPartyBankIdTextBox);
                    return true;
                }
                catch (Exception e)
                {
                    this.SetError(this.initiatingPartyBankIdTextBox, e);
                    return false;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Debtor fields come first, then the block's own settings. Every step reads
        /// m_aPaymentInformation, so all of them become no-ops together when no payment information
        /// is shown.
        /// </summary>
        private void _TryFillPaymentInformationData()
        {
            this._TryFillPaymentInformationDebtorName();
            this._TryFillPaymentInformationDebtorAccountIBAN();
            this._TryFillPaymentInformationDebtorAgentBIC();

            this._TryFillPaymentInformationID();
            this._TryFillPaymentInformationRequestedExecutionDate();
            this._TryFillPaymentInformationCategoryPurpose();
            this._TryFillPaymentInformationInstructionPriority();
            this._TryFillPaymentInformationBatchBooking();
        }

        private Boolean _TryFillPaymentInformationDebtorName()
        {
            if (m_aPaymentInformation != null)
            {
                try
                {
                    m_aPaymentInformation.Debtor.Name = this.debtorNameTextBox.Text;
                    this.RemoveError(this.debtorNameTextBox);
                    return true;
                }
                catch (Exception e)
                {
                    this.SetError(this.debtorNameTextBox, e);
                    return false;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Empty text becomes null before SepaIBAN.Capture; other text is passed untrimmed, unlike
        /// the BIC methods. A failure in Capture or in the SepaIBAN constructor happens before the
        /// assignment, so DebtorAccountIBAN keeps its previous value while the box is marked.
        /// </summary>
        private Boolean _TryFillPaymentInformationDebtorAccountIBAN()
        {
            if (m_aPaymentInformation != null)
            {
                try
                {
                    string sIban = this.debtorIbanTextBox.Text;
                    if (sIban == String.Empty)
                    {
                        sIban = null;
                    }
                    m_aPaymentInformation.DebtorAccountIBAN = new SepaIBAN(SepaIBAN.Capture(sIban));
                    this.RemoveError(this.debtorIbanTextBox);
                    return true;
                }
                catch (Exception e)
                {
                    this.SetError(this.debtorIbanTextBox, e);
                    return false;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Surrounding spaces are trimmed and blank text becomes null before SepaBIC is built, so a
        /// box holding only spaces yields null. A constructor failure leaves DebtorAgentBIC
        /// unassigned.
        /// </summary>
        private Boolean _TryFillPaymentInformationDebtorAgentBIC()
        {
            if (m_aPaymentInformation != null)
            {
                try
                {
                    string sBic = this.debtorBicTextBox.Text.Trim();
                    if (sBic == String.Empty)
                    {
                        sBic = null;
                    }
                    m_aPaymentInformation.DebtorAgentBIC = new SepaBIC(sBic);
                    this.RemoveError(this.debtorBicTextBox);
                    return true;
                }
                catch (Exception e)
                {
                    this.SetError(this.debtorBicTextBox, e);
                    return false;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Empty text is stored as null rather than "", so a cleared box means no identification.
        /// </summary>
        private Boolean _TryFillPaymentInformationID()
        {
            if (m_aPaymentInformation != null)
            {
                try
                {
                    string sPamentInformationID = this.paymentInformationIdTextBox.Text;
                    if (sPamentInformationID == String.Empty)
                    {
                        sPamentInformationID = null;
                    }
                    m_aPaymentInformation.PaymentInformationIdentification = sPamentInformationID;
                    this.RemoveError(this.paymentInformationIdTextBox);
                    return true;
                }
                catch (Exception e)
                {
                    this.SetError(this.paymentInformationIdTextBox, e);
                    return false;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// A date picker always holds a date, so nothing is parsed here. No error mark is set or
        /// cleared, and true is returned.
        /// </summary>
        private Boolean _TryFillPaymentInformationRequestedExecutionDate()
        {
            if (m_aPaymentInformation != null)
            {
                m_aPaymentInformation.RequestedExecutionDate = this.dateOfExecutionDateTimePicker.Value;
            }
            return true;
        }

        /// <summary>
        /// Index 0 is "(none)" and stores null; any other index stores the item text. For example,
        /// index 10 stores "SALA".
        /// </summary>
        private Boolean _TryFillPaymentInformationCategoryPurpose()
        {
            if (m_aPaymentInformation != null)
            {
                m_aPaymentInformation.CategoryPurpose =
                    this.categoryPurposeComboBox.SelectedIndex == 0 ? null : this.categoryPurposeComboBox.Text;
            }
            return true;
        }

        /// <summary>
        /// Index 0 "(default)" stores null, while indices 1 and 2 store "NORM" and "HIGH".
        /// </summary>
        private Boolean _TryFillPaymentInformationInstructionPriority()
        {
            if (m_aPaymentInformation != null)
            {
                m_aPaymentInformation.InstructionPriority =
                    this.instructionPriorityComboBox.SelectedIndex == 0 ? null : this.instructionPriorityComboBox.Text;
            }
            return true;
        }

        /// <summary>
        /// An index outside 0 to 2, such as -1 when nothing is selected, matches no case and leaves
        /// BatchBooking as it was.
        /// </summary>
        private Boolean _TryFillPaymentInformationBatchBooking()
        {
            if (m_aPaymentInformation != null)
            {
                switch (this.batchBookingComboBox.SelectedIndex)
                {
                    case 0:
                        m_aPaymentInformation.BatchBooking = SepaTriState.Default;
                        break;
                    case 1:
                        m_aPaymentInformation.BatchBooking = SepaTriState.False;
                        break;
                    case 2:
                        m_aPaymentInformation.BatchBooking = SepaTriState.True;
                        break;
                }
            }
            return true;
        }

        /// <summary>
        /// Creditor fields come first, then amount, remittance info, reference and purpose code.
        /// All of them are guarded by m_aTransactionInformation.
        /// </summary>
        private void _TryFillTransactionInformationData()
        {
            this._TryFillTransactionInformationCreditorName();
            this._TryFillTransactionInformationCreditorAccountIBAN();
            this._TryFillTransactionInformationCreditorAgentBIC();

            this._TryFillTransactionInformationAmount();
            this._TryFillTransactionInformationRemittanceInfo();
            this._TryFillTransactionInformationEndToEndReference();
            this._TryFillTransactionInformationPurposeCode();
        }

        /// <summary>
        /// Mirrors the debtor name method but writes into the transaction's creditor. The IBAN and
        /// BIC methods below follow their debtor counterparts in the same way.
        /// </summary>
        private Boolean _TryFillTransactionInformationCreditorName()
        {
            if (m_aTransactionInformation != null)
            {
                try
                {
                    m_aTransactionInformation.Creditor.Name = this.creditorNameTextBox.Text;
                    this.RemoveError(this.creditorNameTextBox);
                    return true;
                }
                catch (Exception e)
                {
                    this.SetError(this.creditorNameTextBox, e);
                    return false;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Same handling as the debtor IBAN: empty text becomes null, there is no trim, and
        /// CreditorAccountIBAN is left as it was when Capture or the constructor throws.
        /// </summary>
        private Boolean _TryFillTransactionInformationCreditorAccountIBAN()
        {
            if (m_aTransactionInformation != null)
            {
                try
                {
                    string sIban = this.creditorIbanTextBox.Text;
                    if (sIban == String.Empty)
                    {
                        sIban = null;
                    }
                    m_aTransactionInformation.CreditorAccountIBAN = new SepaIBAN(SepaIBAN.Capture(sIban));
                    this.RemoveError(this.creditorIbanTextBox);
                    return true;
                }
                catch (Exception e)
                {
                    this.SetError(this.creditorIbanTextBox, e);
                    return false;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Same handling as the debtor BIC: trimmed, blank becomes null, and CreditorAgentBIC is
        /// not assigned on failure.
        /// </summary>
        private Boolean _TryFillTransactionInformationCreditorAgentBIC()
        {
            if (m_aTransactionInformation != null)
            {
                try
                {
                    string sBic = this.creditorBicTextBox.Text.Trim();
                    if (sBic == String.Empty)
                    {
                        sBic = null;
                    }
                    m_aTransactionInformation.CreditorAgentBIC = new SepaBIC(sBic);
                    this.RemoveError(this.creditorBicTextBox);
                    return true;
                }
                catch (Exception e)
                {
                    this.SetError(this.creditorBicTextBox, e);
                    return false;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// The text is trimmed and parsed under the current culture. Empty or non-numeric text
        /// throws FormatException, and a number too large for decimal throws OverflowException. In
        /// both cases Amount is not assigned and the box is marked. The designer limits the box to
        /// 20 characters.
        /// </summary>
        private Boolean _TryFillTransactionInformationAmount()
        {
            if (m_aTransactionInformation != null)
            {
                try
                {
                    m_aTransactionInformation.Amount = decimal.Parse(this.amountTextBox.Text.Trim());
                    this.RemoveError(this.amountTextBox);
                    return true;
                }
                catch (Exception e)
                {
                    this.SetError(this.amountTextBox, e);
                    return false;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Empty text is stored as null; any other text is stored untrimmed.
        /// </summary>
        private Boolean _TryFillTransactionInformationRemittanceInfo()
        {
            if (m_aTransactionInformation != null)
            {
                try
                {
                    string sRemittanceInfo = this.remittanceInfoTextBox.Text;
                    if (sRemittanceInfo == String.Empty)
                    {
                        sRemittanceInfo = null;
                    }
                    m_aTransactionInformation.RemittanceInformation = sRemittanceInfo;
                    this.RemoveError(this.remittanceInfoTextBox);
                    return true;
                }
                catch (Exception e)
                {
                    this.SetError(this.remittanceInfoTextBox, e);
                    return false;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Unlike remittance info, an empty box is written as an empty string, not as null.
        /// </summary>
        private Boolean _TryFillTransactionInformationEndToEndReference()
        {
            if (m_aTransactionInformation != null)
            {
                try
                {
                    m_aTransactionInformation.EndToEndId = this.endToEndReferenceTextBox.Text;
                    this.RemoveError(this.endToEndReferenceTextBox);
                    return true;
                }
                catch (Exception e)
                {
                    this.SetError(this.endToEndReferenceTextBox, e);
                    return false;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Index 0 "(none)" stores null; any other index stores the item text, for example index 1
        /// stores "CDCD". This combo box gets an error mark if the setter throws, which the other
        /// list-based fields do not.
        /// </summary>
        private Boolean _TryFillTransactionInformationPurposeCode()
        {
            if (m_aTransactionInformation != null)
            {
                try
                {
                    m_aTransactionInformation.PurposeCode =
                        this.purposeCodeComboBox.SelectedIndex == 0 ? null : this.purposeCodeComboBox.Text;
                    this.RemoveError(this.purposeCodeComboBox);
                    return true;
                }
                catch (Exception e)
                {
                    this.SetError(this.purposeCodeComboBox, e);
                    return false;
                }
            }
            else
            {
                return true;
            }
        }

        #endregion

        #region handler

        /// <summary>
        /// Each handler refreshes only its own field, so an edit rechecks just that control. The
        /// handlers also fire while Update fills the controls, which is why Update assigns the
        /// model fields first.
        /// </summary>
        private void namespaceComboBox_TextChanged(object sender, EventArgs e)
        {
            this._TryFillMessageInfoXmlNamespace();
        }

        private void initiatingPartyNameTextBox_TextChanged(object sender, EventArgs e)
        {
            this._TryFillPaymentInitiationInitiatingPartyName();
        }

        private void initiatingPartyBankIdTextBox_TextChanged(object sender, EventArgs e)
        {
            this._TryFillPaymentInitiationInitiatingPartyBankId();
        }

        private void debtorNameTextBox_TextChanged(object sender, EventArgs e)
        {
            this._TryFillPaymentInformationDebtorName();
        }

        private void debtorIbanTextBox_TextChanged(object sender, EventArgs e)
        {
            this._TryFillPaymentInformationDebtorAccountIBAN();
        }

        private void debtorBicTextBox_TextChanged(object sender, EventArgs e)
        {
            this._TryFillPaymentInformationDebtorAgentBIC();
        }

        private void paymentInformationIdTextBox_TextChanged(object sender, EventArgs e)
        {
            this._TryFillPaymentInformationID();
        }

        private void dateOfExecutionDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            this._TryFillPaymentInformationRequestedExecutionDate();
        }

        private void categoryPurposeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this._TryFillPaymentInformationCategoryPurpose();
        }

        private void instructionPriorityComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this._TryFillPaymentInformationInstructionPriority();
        }

        private void batchBookingComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this._TryFillPaymentInformationBatchBooking();
        }

        private void creditorNameTextBox_TextChanged(object sender, EventArgs e)
        {
            this._TryFillTransactionInformationCreditorName();
        }

        private void creditorIbanTextBox_TextChanged(object sender, EventArgs e)
        {
            this._TryFillTransactionInformationCreditorAccountIBAN();
        }

        private void creditorBicTextBox_TextChanged(object sender, EventArgs e)
        {
            this._TryFillTransactionInformationCreditorAgentBIC();
        }

        private void amountTextBox_TextChanged(object sender, EventArgs e)
        {
            this._TryFillTransactionInformationAmount();
        }

        private void remittanceInfoTextBox_TextChanged(object sender, EventArgs e)
        {
            this._TryFillTransactionInformationRemittanceInfo();
        }

        private void endToEndReferenceTextBox_TextChanged(object sender, EventArgs e)
        {
            this._TryFillTransactionInformationEndToEndReference();
        }

        private void purposeCodeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this._TryFillTransactionInformationPurposeCode();
        }

        #endregion

        #region Dispose

        /// <summary>
        /// When disposing is true, the component container is disposed if it exists; the base class
        /// then disposes the rest either way. With disposing false, only the base call runs.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer

        /// <summary>
        /// Builds the control tree: tag, version and namespace at the top, the initiating party
        /// box, the payment information box holding the debtor box, and the transaction box holding
        /// the creditor box. It also wires every editable control's change event to its handler.
        /// MaxLength caps input at 70 for names, 34 for IBANs, 11 for BICs, 35 for the payment
        /// information ID and end-to-end reference, 140 for remittance info and 20 for the amount.
        /// The category purpose, instruction priority, batch booking and purpose code lists are
        /// DropDownList boxes whose first item stands for null or default.
        /// </summary>
        private void InitializeComponent()
        {
            this.debtorGroupBox = new System.Windows.Forms.GroupBox();
            this.debtorBicTextBox = new System.Windows.Forms.TextBox();
            this.debtorIbanTextBox = new System.Windows.Forms.TextBox();
            this.debtorBicLabel = new System.Windows.Forms.Label();
            this.debtorNameTextBox = new System.Windows.Forms.TextBox();
            this.debtorIbanLabel = new System.Windows.Forms.Label();
            this.debtorNameLabel = new System.Windows.Forms.Label();
            this.creditorGroupBox = new System.Windows.Forms.GroupBox();
            this.creditorBicLabel = new System.Windows.Forms.Label();
            this.creditorBicTextBox = new System.Windows.Forms.TextBox();
            this.creditorIbanTextBox = new System.Windows.Forms.TextBox();
            this.creditorIbanLabel = new System.Windows.Forms.Label();
            this.creditorNameTextBox = new System.Windows.Forms.TextBox();
            this.creditorNameLabel = new System.Windows.Forms.Label();
            this.endToEndReferenceTextBox = new System.Windows.Forms.TextBox();
            this.remittanceInfoTextBox = new System.Windows.Forms.TextBox();
            this.categoryPurposeComboBox = new System.Windows.Forms.ComboBox();
            this.remittanceInfoLabel = new System.Windows.Forms.Label();
            this.categoryPurposeLabel = new System.Windows.Forms.Label();
            this.endToEndReferenceLabel = new System.Windows.Forms.Label();
            this.dateOfExecutionDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.amountTextBox = new System.Windows.Forms.TextBox();
            this.dateOfExecutionLabel = new System.Windows.Forms.Label();
            this.amountLabel = new System.Windows.Forms.Label();
            this.paymentInformationGroupBox = new System.Windows.Forms.GroupBox();
            this.batchBookingComboBox = new System.Windows.Forms.ComboBox();
            this.batchBookingLabel = new System.Windows.Forms.Label();
            this.instructionPriorityComboBox = new System.Windows.Forms.ComboBox();
            this.instructionPriorityLabel = new System.Windows.Forms.Label();
            this.paymentInformationIdTextBox = new System.Windows.Forms.TextBox();
            this.paymentInformationIdLabel = new System.Windows.Forms.Label();
            this.transactionInformationGroupBox = new System.Windows.Forms.GroupBox();
            this.purposeCodeLabel = new System.Windows.Forms.Label();
            this.purposeCodeComboBox = new System.Windows.Forms.ComboBox();
            this.versionTextBox = new System.Windows.Forms.TextBox();
            this.tagNameTextBox = new System.Windows.Forms.TextBox();
            this.initiatingPartyNameLabel = new System.Windows.Forms.Label();
            this.initiatingPartyNameTextBox = new System.Windows.Forms.TextBox();
            this.versionLabel = new System.Windows.Forms.Label();
            this.messageTagNameLabel = new System.Windows.Forms.Label();
            this.sepaNamespaceLabel = new System.Windows.Forms.Label();
            this.namespaceComboBox = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.initiatingPartyBankIdTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.debtorGroupBox.SuspendLayout();
            this.creditorGroupBox.SuspendLayout();
            this.paymentInformationGroupBox.SuspendLayout();
            this.transactionInformationGroupBox.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // debtorGroupBox
            // 
            this.debtorGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.debtorGroupBox.Controls.Add(this.debtorBicTextBox);
            this.debtorGroupBox.Controls.Add(this.debtorIbanTextBox);
            this.debtorGroupBox.Controls.Add(this.debtorBicLabel);
            this.debtorGroupBox.Controls.Add(this.debtorNameTextBox);
            this.debtorGroupBox.Controls.Add(this.debtorIbanLabel);
            this.debtorGroupBox.Controls.Add(this.debtorNameLabel);
            this.debtorGroupBox.Location = new System.Drawing.Point(6, 19);
            this.debtorGroupBox.Name = "debtorGroupBox";
            this.debtorGroupBox.Size = new System.Drawing.Size(432, 111);
            this.debtorGroupBox.TabIndex = 0;
            this.debtorGroupBox.TabStop = false;
            this.debtorGroupBox.Text = "Debtor";
            // 
            // debtorBicTextBox
            // 
            this.debtorBicTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.debtorBicTextBox.CausesValidation = false;
            this.debtorBicTextBox.Location = new System.Drawing.Point(69, 76);
            this.debtorBicTextBox.MaxLength = 11;
            this.debtorBicTextBox.Name = "debtorBicTextBox";
            this.debtorBicTextBox.Size = new System.Drawing.Size(335, 20);
            this.debtorBicTextBox.TabIndex = 5;
            this.debtorBicTextBox.TextChanged += new System.EventHandler(this.debtorBicTextBox_TextChanged);
            // 
            // debtorIbanTextBox
            // 
            this.debtorIbanTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.debtorIbanTextBox.CausesValidation = false;
            this.debtorIbanTextBox.Location = new System.Drawing.Point(69, 50);
            this.debtorIbanTextBox.MaxLength = 34;
            this.debtorIbanTextBox.Name = "debtorIbanTextBox";
            this.debtorIbanTextBox.Size = new System.Drawing.Size(335, 20);
            this.debtorIbanTextBox.TabIndex = 3;

            this.debtorIbanTextBox.TextChanged += new System.EventHandler(this.debtorIbanTextBox_TextChanged);
            // 
            // debtorBicLabel
            // 
            this.debtorBicLabel.AutoSize = true;
            this.debtorBicLabel.Location = new System.Drawing.Point(25, 79);
            this.debtorBicLabel.Name = "debtorBicLabel";
            this.debtorBicLabel.Size = new System.Drawing.Size(27, 13);
            this.debtorBicLabel.TabIndex = 4;
            this.debtorBicLabel.Text = "BIC:";
            // 
            // debtorNameTextBox
            // 
            this.debtorNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.debtorNameTextBox.CausesValidation = false;
            this.debtorNameTextBox.Location = new System.Drawing.Point(69, 24);
            this.debtorNameTextBox.MaxLength = 70;
            this.debtorNameTextBox.Name = "debtorNameTextBox";
            this.debtorNameTextBox.Size = new System.Drawing.Size(335, 20);
            this.debtorNameTextBox.TabIndex = 1;
            this.debtorNameTextBox.TextChanged += new System.EventHandler(this.debtorNameTextBox_TextChanged);
            // 
            // debtorIbanLabel
            // 
            this.debtorIbanLabel.AutoSize = true;
            this.debtorIbanLabel.Location = new System.Drawing.Point(25, 53);
            this.debtorIbanLabel.Name = "debtorIbanLabel";
            this.debtorIbanLabel.Size = new System.Drawing.Size(35, 13);
            this.debtorIbanLabel.TabIndex = 2;
            this.debtorIbanLabel.Text = "IBAN:";
            // 
            // debtorNameLabel
            // 
            this.debtorNameLabel.AutoSize = true;
            this.debtorNameLabel.Location = new System.Drawing.Point(25, 27);
            this.debtorNameLabel.Name = "debtorNameLabel";
            this.debtorNameLabel.Size = new System.Drawing.Size(38, 13);
            this.debtorNameLabel.TabIndex = 0;
            this.debtorNameLabel.Text = "Name:";
            // 
            // creditorGroupBox
            // 
            this.creditorGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.creditorGroupBox.Controls.Add(this.creditorBicLabel);
            this.creditorGroupBox.Controls.Add(this.creditorBicTextBox);
            this.creditorGroupBox.Controls.Add(this.creditorIbanTextBox);
            this.creditorGroupBox.Controls.Add(this.creditorIbanLabel);
            this.creditorGroupBox.Controls.Add(this.creditorNameTextBox);
            this.creditorGroupBox.Controls.Add(this.creditorNameLabel);
            this.creditorGroupBox.Location = new System.Drawing.Point(7, 19);
            this.creditorGroupBox.Name = "creditorGroupBox";
            this.creditorGroupBox.Size = new System.Drawing.Size(431, 113);
            this.creditorGroupBox.TabIndex = 0;
            this.creditorGroupBox.TabStop = false;
            this.creditorGroupBox.Text = "Creditor";
            // 
            // creditorBicLabel
            // 
            this.creditorBicLabel.AutoSize = true;
            this.creditorBicLabel.Location = new System.Drawing.Point(25, 81);
            this.creditorBicLabel.Name = "creditorBicLabel";
            this.creditorBicLabel.Size = new System.Drawing.Size(27, 13);
            this.creditorBicLabel.TabIndex = 4;
            this.creditorBicLabel.Text = "BIC:";
            // 
            // creditorBicTextBox
            // 
            this.creditorBicTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.creditorBicTextBox.CausesValidation = false;
            this.creditorBicTextBox.Location = new System.Drawing.Point(70, 78);
            this.creditorBicTextBox.MaxLength = 11;
            this.creditorBicTextBox.Name = "creditorBicTextBox";
            this.creditorBicTextBox.Size = new System.Drawing.Size(334, 20);
            this.creditorBicTextBox.TabIndex = 5;
            this.creditorBicTextBox.TextChanged += new System.EventHandler(this.creditorBicTextBox_TextChanged);
            // 
            // creditorIbanTextBox
            // 
            this.creditorIbanTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.creditorIbanTextBox.CausesValidation = false;
            this.creditorIbanTextBox.Location = new System.Drawing.Point(70, 51);
            this.creditorIbanTextBox.MaxLength = 34;
            this.creditorIbanTextBox.Name = "creditorIbanTextBox";
            this.creditorIbanTextBox.Size = new System.Drawing.Size(334, 20);
            this.creditorIbanTextBox.TabIndex = 3;
            this.creditorIbanTextBox.TextChanged += new System.EventHandler(this.creditorIbanTextBox_TextChanged);
            // 
            // creditorIbanLabel
            // 
            this.creditorIbanLabel.AutoSize = true;
            this.creditorIbanLabel.Location = new System.Drawing.Point(25, 54);
            this.creditorIbanLabel.Name = "creditorIbanLabel";
            this.creditorIbanLabel.Size = new System.Drawing.Size(35, 13);
            this.creditorIbanLabel.TabIndex = 2;
            this.creditorIbanLabel.Text = "IBAN:";
            // 
            // creditorNameTextBox
            // 
            this.creditorNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.creditorNameTextBox.CausesValidation = false;
            this.creditorNameTextBox.Location = new System.Drawing.Point(70, 24);
            this.creditorNameTextBox.MaxLength = 70;
            this.creditorNameTextBox.Name = "creditorNameTextBox";
            this.creditorNameTextBox.Size = new System.Drawing.Size(334, 20);
            this.creditorNameTextBox.TabIndex = 1;
            this.creditorNameTextBox.TextChanged += new System.EventHandler(this.creditorNameTextBox_TextChanged);
            // 
            // creditorNameLabel
            // 
            this.creditorNameLabel.AutoSize = true;
            this.creditorNameLabel.Location = new System.Drawing.Point(25, 27);
            this.creditorNameLabel.Name = "creditorNameLabel";
            this.creditorNameLabel.Size = new System.Drawing.Size(38, 13);
            this.creditorNameLabel.TabIndex = 0;
            this.creditorNameLabel.Text = "Name:";
            // 
            // endToEndReferenceTextBox
            // 
            this.endToEndReferenceTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.endToEndReferenceTextBox.CausesValidation = false;
            this.endToEndReferenceTextBox.Location = new System.Drawing.Point(157, 190);
            this.endToEndReferenceTextBox.MaxLength = 35;
            this.endToEndReferenceTextBox.Name = "endToEndReferenceTextBox";
            this.endToEndReferenceTextBox.Size = new System.Drawing.Size(252, 20);
            this.endToEndReferenceTextBox.TabIndex = 6;
            this.endToEndReferenceTextBox.TextChanged += new System.EventHandler(this.endToEndReferenceTextBox_TextChanged);
            // 
            // remittanceInfoTextBox
            // 
            this.remittanceInfoTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.remittanceInfoTextBox.CausesValidation = false;
            this.remittanceInfoTextBox.Location = new System.Drawing.Point(157, 164);
            this.remittanceInfoTextBox.MaxLength = 140;
            this.remittanceInfoTextBox.Name = "remittanceInfoTextBox";
            this.remittanceInfoTextBox.Size = new System.Drawing.Size(252, 20);
            this.remittanceInfoTextBox.TabIndex = 4;
            this.remittanceInfoTextBox.TextChanged += new System.EventHandler(this.remittanceInfoTextBox_TextChanged);
            // 
            // categoryPurposeComboBox
            // 
            this.categoryPurposeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.categoryPurposeComboBox.CausesValidation = false;
            this.categoryPurposeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.categoryPurposeComboBox.FormattingEnabled = true;
            this.categoryPurposeComboBox.Items.AddRange(new object[] {
            "(none)",
            "CASH",
            "CORT",
            "DIVI",
            "GOVT",
            "HEDG",
            "INTC",
            "INTE",
            "LOAN",
            "PENS",
            "SALA",
            "SECU",
            "SSBE",
            "SUPP",
            "TAXS",
            "TRAD",
            "TREA",
            "VATX",
            "WHLD"});
            this.categoryPurposeComboBox.Location = new System.Drawing.Point(157, 188);
            this.categoryPurposeComboBox.Name = "categoryPurposeComboBox";
            this.categoryPurposeComboBox.Size = new System.Drawing.Size(253, 21);
            this.categoryPurposeComboBox.TabIndex = 6;
            this.categoryPurposeComboBox.SelectedIndexChanged += new System.EventHandler(this.categoryPurposeComboBox_SelectedIndexChanged);
            // 
            // remittanceInfoLabel
            // 
            this.remittanceInfoLabel.AutoSize = true;
            this.remittanceInfoLabel.Location = new System.Drawing.Point(31, 167);
            this.remittanceInfoLabel.Name = "remittanceInfoLabel";
            this.remittanceInfoLabel.Size = new System.Drawing.Size(85, 13);
            this.remittanceInfoLabel.TabIndex = 3;
            this.remittanceInfoLabel.Text = "Remittance Info:";
            // 
            // categoryPurposeLabel
            // 
            this.categoryPurposeLabel.AutoSize = true;
            this.categoryPurposeLabel.Location = new System.Drawing.Point(31, 191);
            this.categoryPurposeLabel.Name = "categoryPurposeLabel";
            this.categoryPurposeLabel.Size = new System.Drawing.Size(94, 13);
            this.categoryPurposeLabel.TabIndex = 5;
            this.categoryPurposeLabel.Text = "Category Purpose:";
            // 
            // endToEndReferenceLabel
            // 
            this.endToEndReferenceLabel.AutoSize = true;
            this.endToEndReferenceLabel.Location = new System.Drawing.Point(31, 193);
            this.endToEndReferenceLabel.Name = "endToEndReferenceLabel";
            this.endToEndReferenceLabel.Size = new System.Drawing.Size(115, 13);
            this.endToEndReferenceLabel.TabIndex = 5;
            this.endToEndReferenceLabel.Text = "End-to-end Reference:";
            // 
            // dateOfExecutionDateTimePicker
            // 
            this.dateOfExecutionDateTimePicker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dateOfExecutionDateTimePicker.CausesValidation = false;
            this.dateOfExecutionDateTimePicker.Location = new System.Drawing.Point(157, 162);
            this.dateOfExecutionDateTimePicker.Name = "dateOfExecutionDateTimePicker";
            this.dateOfExecutionDateTimePicker.Size = new System.Drawing.Size(253, 20);
            this.dateOfExecutionDateTimePicker.TabIndex = 4;
            this.dateOfExecutionDateTimePicker.ValueChanged += new System.EventHandler(this.dateOfExecutionDateTimePicker_ValueChanged);
            // 
            // amountTextBox
            // 
            this.amountTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.amountTextBox.CausesValidation = false;
            this.amountTextBox.Location = new System.Drawing.Point(157, 138);
            this.amountTextBox.MaxLength = 20;
            this.amountTextBox.Name = "amountTextBox";
            this.amountTextBox.Size = new System.Drawing.Size(252, 20);
            this.amountTextBox.TabIndex = 2;
            this.amountTextBox.TextChanged += new System.EventHandler(this.amountTextBox_TextChanged);
            // 
            // dateOfExecutionLabel
            // 
            this.dateOfExecutionLabel.AutoSize = true;
            this.dateOfExecutionLabel.Location = new System.Drawing.Point(31, 168);
            this.dateOfExecutionLabel.Name = "dateOfExecutionLabel";
            this.dateOfExecutionLabel.Size = new System.Drawing.Size(95, 13);
            this.dateOfExecutionLabel.TabIndex = 3;
            this.dateOfExecutionLabel.Text = "Date of Execution:";
            // 
            // amountLabel
            // 
            this.amountLabel.AutoSize = true;
            this.amountLabel.Location = new System.Drawing.Point(31, 141);
            this.amountLabel.Name = "amountLabel";
            this.amountLabel.Size = new System.Drawing.Size(83, 13);
            this.amountLabel.TabIndex = 1;
            this.amountLabel.Text = "Amount in EUR:";
            // 
            // paymentInformationGroupBox
            // 
            this.paymentInformationGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.paymentInformationGroupBox.Controls.Add(this.batchBookingComboBox);
            this.paymentInformationGroupBox.Controls.Add(this.batchBookingLabel);
            this.paymentInformationGroupBox.Controls.Add(this.instructionPriorityComboBox);
            this.paymentInformationGroupBox.Controls.Add(this.instructionPriorityLabel);
            this.paymentInformationGroupBox.Controls.Add(this.paymentInformationIdTextBox);
            this.paymentInformationGroupBox.Controls.Add(this.paymentInformationIdLabel);
            this.paymentInformationGroupBox.Controls.Add(this.debtorGroupBox);
            this.paymentInformationGroupBox.Controls.Add(this.dateOfExecutionLabel);
            this.paymentInformationGroupBox.Controls.Add(this.dateOfExecutionDateTimePicker);
            this.paymentInformationGroupBox.Controls.Add(this.categoryPurposeLabel);
            this.paymentInformationGroupBox.Controls.Add(this.categoryPurposeComboBox);
            this.paymentInformationGroupBox.Location = new System.Drawing.Point(3, 161);
            this.paymentInformationGroupBox.Name = "paymentInformationGroupBox";
            this.paymentInformationGroupBox.Size = new System.Drawing.Size(444, 276);
            this.paymentInformationGroupBox.TabIndex = 7;
            this.paymentInformationGroupBox.TabStop = false;
            this.paymentInformationGroupBox.Text = "SEPA Credit Transfer Payment Information";
            // 
            // batchBookingComboBox
            // 
            this.batchBookingComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.batchBookingComboBox.CausesValidation = false;
            this.batchBookingComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.batchBookingComboBox.FormattingEnabled = true;
            this.batchBookingComboBox.Items.AddRange(new object[] {
            "(default)",
            "No",
            "Yes"});
            this.batchBookingComboBox.Location = new System.Drawing.Point(157, 243);
            this.batchBookingComboBox.Name = "batchBookingComboBox";
            this.batchBookingComboBox.Size = new System.Drawing.Size(253, 21);
            this.batchBookingComboBox.TabIndex = 10;
            this.batchBookingComboBox.SelectedIndexChanged += new System.EventHandler(this.batchBookingComboBox_SelectedIndexChanged);
            // 
            // batchBookingLabel
            // 
            this.batchBookingLabel.AutoSize = true;
            this.batchBookingLabel.Location = new System.Drawing.Point(31, 246);
            this.batchBookingLabel.Name = "batchBookingLabel";
            this.batchBookingLabel.Size = new System.Drawing.Size(80, 13);
            this.batchBookingLabel.TabIndex = 9;
            this.batchBookingLabel.Text = "Batch Booking:";
            // 
            // instructionPriorityComboBox
            // 
            this.instructionPriorityComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.instructionPriorityComboBox.CausesValidation = false;
            this.instructionPriorityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.instructionPriorityComboBox.FormattingEnabled = true;
            this.instructionPriorityComboBox.Items.AddRange(new object[] {
            "(default)",
            "NORM",
            "HIGH"});
            this.instructionPriorityComboBox.Location = new System.Drawing.Point(157, 215);
            this.instructionPriorityComboBox.Name = "instructionPriorityComboBox";
            this.instructionPriorityComboBox.Size = new System.Drawing.Size(253, 21);
            this.instructionPriorityComboBox.TabIndex = 8;
            this.instructionPriorityComboBox.SelectedIndexChanged += new System.EventHandler(this.instructionPriorityComboBox_SelectedIndexChanged);
            // 
            // instructionPriorityLabel
            // 
            this.instructionPriorityLabel.AutoSize = true;
            this.instructionPriorityLabel.Location = new System.Drawing.Point(31, 218);
            this.instructionPriorityLabel.Name = "instructionPriorityLabel";
            this.instructionPriorityLabel.Size = new System.Drawing.Size(93, 13);
            this.instructionPriorityLabel.TabIndex = 7;
            this.instructionPriorityLabel.Text = "Instruction Priority:";
            // 
            // paymentInformationIdTextBox
            // 
            this.paymentInformationIdTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.paymentInformationIdTextBox.CausesValidation = false;
            this.paymentInformationIdTextBox.Location = new System.Drawing.Point(157, 136);
            this.paymentInformationIdTextBox.MaxLength = 35;
            this.paymentInformationIdTextBox.Name = "paymentInformationIdTextBox";
            this.paymentInformationIdTextBox.Size = new System.Drawing.Size(253, 20);
            this.paymentInformationIdTextBox.TabIndex = 2;
            this.paymentInformationIdTextBox.TextChanged += new System.EventHandler(this.paymentInformationIdTextBox_TextChanged);
            // 
            // paymentInformationIdLabel
            // 
            this.paymentInformationIdLabel.AutoSize = true;
            this.paymentInformationIdLabel.Location = new System.Drawing.Point(31, 139);
            this.paymentInformationIdLabel.Name = "paymentInformationIdLabel";
            this.paymentInformationIdLabel.Size = new System.Drawing.Size(120, 13);
            this.paymentInformationIdLabel.TabIndex = 1;
            this.paymentInformationIdLabel.Text = "Payment Information ID:";
            // 
            // transactionInformationGroupBox
            // 
            this.transactionInformationGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.transactionInformationGroupBox.Controls.Add(this.purposeCodeLabel);
            this.transactionInformationGroupBox.Controls.Add(this.purposeCodeComboBox);
            this.transactionInformationGroupBox.Controls.Add(this.creditorGroupBox);
            this.transactionInformationGroupBox.Controls.Add(this.amountLabel);
            this.transactionInformationGroupBox.Controls.Add(this.endToEndReferenceTextBox);
            this.transactionInformationGroupBox.Controls.Add(this.endToEndReferenceLabel);
            this.transactionInformationGroupBox.Controls.Add(this.amountTextBox);
            this.transactionInformationGroupBox.Controls.Add(this.remittanceInfoTextBox);
            this.transactionInformationGroupBox.Controls.Add(this.remittanceInfoLabel);
            this.transactionInformationGroupBox.Location = new System.Drawing.Point(3, 443);
            this.transactionInformationGroupBox.Name = "transactionInformationGroupBox";
            this.transactionInformationGroupBox.Size = new System.Drawing.Size(444, 252);
            this.transactionInformationGroupBox.TabIndex = 8;
            this.transactionInformationGroupBox.TabStop = false;
            this.transactionInformationGroupBox.Text = "SEPA Credit Transfer Transaction Information";
            // 
            // purposeCodeLabel
            // 
            this.purposeCodeLabel.AutoSize = true;
            this.purposeCodeLabel.Location = new System.Drawing.Point(31, 220);
            this.purposeCodeLabel.Name = "purposeCodeLabel";
            this.purposeCodeLabel.Size = new System.Drawing.Size(77, 13);
            this.purposeCodeLabel.TabIndex = 7;
            this.purposeCodeLabel.Text = "Purpose Code:";
            // 
            // purposeCodeComboBox
            // 
            this.purposeCodeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.purposeCodeComboBox.CausesValidation = false;
            this.purposeCodeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.purposeCodeComboBox.FormattingEnabled = true;
            this.purposeCodeComboBox.Items.AddRange(new object[] {
            "(none)",
            "CDCD",
            "CDCB",
            "CDQC",
            "CDOC",
            "ACCT",
            "CASH",
            "COLL",
            "CSDB",
            "DEPT",
            "INTC",
            "LIMA",
            "NETT",
            "AGRT",
            "AREN",
            "BEXP",
            "BOCE",
            "COMC",
            "CPYR",
            "GDDS",
            "GDSV",
            "GSCB",
            "LICF",
            "POPE",
            "ROYA",
            "SCVE",
            "SUBS",
            "SUPP",
            "TRAD",
            "CHAR",
            "COMT",
            "CLPR",
            "DBTC",
            "GOVI",
            "HLRP",
            "INPC",
            "INSU",
            "INTE",
            "LBRI",
            "LIFI",
            "LOAN",
            "LOAR",
            "PPTI",
            "RINP",
            "TRFD",
            "ADVA",
            "CBFF",
            "CCRD",
            "CDBL",
            "CFEE",
            "COST",
            "DCRD",
            "GOVT",
            "ICCP",
            "IDCP",
            "IHRP",
            "INSM",
            "MSVC",
            "NOWS",
            "OFEE",
            "OTHR",
            "PADD",
            "PTSP",
            "RCKE",
            "RCPT",
            "REFU",
            "RENT",
            "STDY",
            "TELI",
            "WEBI",
            "ANNI",
            "CMDT",
            "DERI",
            "DIVD",
            "FREX",
            "HEDG",
            "PRME",
            "SAVG",
            "SECU",
            "TREA",
            "ANTS",
            "CVCF",
            "DMEQ",
            "DNTS",
            "HLTC",
            "HLTI",
            "HSPC",
            "ICRF",
            "LTCF",
            "MDCS",
            "VIEW",
            "ALMY",
            "BECH",
            "BENE",
            "BONU",
            "COMM",
            "CSLP",
            "GVEA",
            "GVEB",
            "GVEC",
            "GVED",
            "PAYR",
            "PENS",
            "PRCP",
            "SALA",
            "SSBE",
            "ESTX",
            "HSTX",
            "INTX",
            "NITX",
            "TAXS",
            "VATX",
            "WHLD",
            "AIRB",
            "BUSB",
            "FERB",
            "RLWY",
            "CBTV",
            "ELEC",
            "ENRG",
            "GASB",
            "NWCH",
            "NWCM",
            "OTLC",
            "PHON",
            "WTER"});
            this.purposeCodeComboBox.Location = new System.Drawing.Point(157, 216);
            this.purposeCodeComboBox.Name = "purposeCodeComboBox";
            this.purposeCodeComboBox.Size = new System.Drawing.Size(252, 21);
            this.purposeCodeComboBox.TabIndex = 8;
            this.purposeCodeComboBox.SelectedIndexChanged += new System.EventHandler(this.purposeCodeComboBox_SelectedIndexChanged);
            // 
            // versionTextBox
            // 
            this.versionTextBox.Location = new System.Drawing.Point(330, 12);
            this.versionTextBox.Name = "versionTextBox";
            this.versionTextBox.ReadOnly = true;
            this.versionTextBox.Size = new System.Drawing.Size(84, 20);
            this.versionTextBox.TabIndex = 3;
            // 
            // tagNameTextBox
            // 
            this.tagNameTextBox.Location = new System.Drawing.Point(78, 12);
            this.tagNameTextBox.Name = "tagNameTextBox";
            this.tagNameTextBox.ReadOnly = true;
            this.tagNameTextBox.Size = new System.Drawing.Size(196, 20);
            this.tagNameTextBox.TabIndex = 1;
            // 
            // initiatingPartyNameLabel
            // 
            this.initiatingPartyNameLabel.AutoSize = true;
            this.initiatingPartyNameLabel.Location = new System.Drawing.Point(28, 25);
            this.initiatingPartyNameLabel.Name = "initiatingPartyNameLabel";
            this.initiatingPartyNameLabel.Size = new System.Drawing.Size(38, 13);
            this.initiatingPartyNameLabel.TabIndex = 0;
            this.initiatingPartyNameLabel.Text = "Name:";
            // 
            // initiatingPartyNameTextBox
            // 
            this.initiatingPartyNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.initiatingPartyNameTextBox.CausesValidation = false;
            this.initiatingPartyNameTextBox.Location = new System.Drawing.Point(75, 22);
            this.initiatingPartyNameTextBox.Name = "initiatingPartyNameTextBox";
            this.initiatingPartyNameTextBox.Size = new System.Drawing.Size(334, 20);
            this.initiatingPartyNameTextBox.TabIndex = 1;
            this.initiatingPartyNameTextBox.TextChanged += new System.EventHandler(this.initiatingPartyNameTextBox_TextChanged);
            // 
            // versionLabel
            // 
            this.versionLabel.AutoSize = true;
            this.versionLabel.Location = new System.Drawing.Point(279, 15);
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.Size = new System.Drawing.Size(45, 13);
            this.versionLabel.TabIndex = 2;
            this.versionLabel.Text = "Version:";
            // 
            // messageTagNameLabel
            // 
            this.messageTagNameLabel.AutoSize = true;
            this.messageTagNameLabel.Location = new System.Drawing.Point(14, 15);
            this.messageTagNameLabel.Name = "messageTagNameLabel";
            this.messageTagNameLabel.Size = new System.Drawing.Size(58, 13);
            this.messageTagNameLabel.TabIndex = 0;
            this.messageTagNameLabel.Text = "Tag name:";
            // 
            // sepaNamespaceLabel
            // 
            this.sepaNamespaceLabel.AutoSize = true;
            this.sepaNamespaceLabel.Location = new System.Drawing.Point(13, 41);
            this.sepaNamespaceLabel.Name = "sepaNamespaceLabel";
            this.sepaNamespaceLabel.Size = new System.Drawing.Size(98, 13);
            this.sepaNamespaceLabel.TabIndex = 4;
            this.sepaNamespaceLabel.Text = "SEPA Namespace:";
            // 
            // namespaceComboBox
            // 
            this.namespaceComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.namespaceComboBox.CausesValidation = false;
            this.namespaceComboBox.FormattingEnabled = true;
            this.namespaceComboBox.Items.AddRange(new object[] {
            "urn:sepade:xsd:pain.001.001.02",
            "urn:swift:xsd:$pain.001.002.02",
            "urn:iso:std:iso:20022:tech:xsd:pain.001.002.03",
            "urn:iso:std:iso:20022:tech:xsd:pain.001.003.03"});
            this.namespaceComboBox.Location = new System.Drawing.Point(117, 38);
            this.namespaceComboBox.Name = "namespaceComboBox";
            this.namespaceComboBox.Size = new System.Drawing.Size(297, 21);
            this.namespaceComboBox.TabIndex = 5;
            this.namespaceComboBox.TextChanged += new System.EventHandler(this.namespaceComboBox_TextChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.initiatingPartyBankIdTextBox);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.initiatingPartyNameTextBox);
            this.groupBox1.Controls.Add(this.initiatingPartyNameLabel);
            this.groupBox1.Location = new System.Drawing.Point(3, 75);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(444, 80);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Initiating Party";
            // 
            // initiatingPartyBankIdTextBox
            // 
            this.initiatingPartyBankIdTextBox.Location = new System.Drawing.Point(75, 48);
            this.initiatingPartyBankIdTextBox.Name = "initiatingPartyBankIdTextBox";
            this.initiatingPartyBankIdTextBox.Size = new System.Drawing.Size(334, 20);
            this.initiatingPartyBankIdTextBox.TabIndex = 3;
            this.initiatingPartyBankIdTextBox.TextChanged += new System.EventHandler(this.initiatingPartyBankIdTextBox_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(22, 51);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "BankId:";
            // 
            // SepaCreditTransferPaymentInitiationPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.versionTextBox);
            this.Controls.Add(this.transactionInformationGroupBox);
            this.Controls.Add(this.tagNameTextBox);
            this.Controls.Add(this.paymentInformationGroupBox);
            this.Controls.Add(this.messageTagNameLabel);
            this.Controls.Add(this.namespaceComboBox);
            this.Controls.Add(this.versionLabel);
            this.Controls.Add(this.sepaNamespaceLabel);
            this.Name = "SepaCreditTransferPaymentInitiationPanel";
            this.Size = new System.Drawing.Size(450, 702);
            this.debtorGroupBox.ResumeLayout(false);
            this.debtorGroupBox.PerformLayout();
            this.creditorGroupBox.ResumeLayout(false);
            this.creditorGroupBox.PerformLayout();
            this.paymentInformationGroupBox.ResumeLayout(false);
            this.paymentInformationGroupBox.PerformLayout();
            this.transactionInformationGroupBox.ResumeLayout(false);
            this.transactionInformationGroupBox.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region members

        /// <summary>
        /// These hold the objects currently shown. Update sets them and every _TryFill method reads
        /// them, so handlers write into whichever objects were last passed in; any of them may be
        /// null.
        /// </summary>
        private SepaMessageInfo m_aMessageInfo;
        private SepaCreditTransferPaymentInitiation m_aPaymentInitiation;
        private SepaCreditTransferPaymentInformation m_aPaymentInformation;
        private SepaCreditTransferTransactionInformation m_aTransactionInformation;

        /// <summary>
        /// Starts as null and is only disposed by Dispose when it has been set.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox debtorGroupBox;
        private System.Windows.Forms.Label debtorIbanLabel;
        private System.Windows.Forms.Label debtorNameLabel;
        private System.Windows.Forms.TextBox debtorNameTextBox;
        private System.Windows.Forms.Label debtorBicLabel;
        private System.Windows.Forms.TextBox debtorBicTextBox;
        private System.Windows.Forms.TextBox debtorIbanTextBox;
        private System.Windows.Forms.GroupBox creditorGroupBox;
        private System.Windows.Forms.Label creditorBicLabel;
        private System.Windows.Forms.TextBox creditorBicTextBox;
        private System.Windows.Forms.TextBox creditorIbanTextBox;
        private System.Windows.Forms.Label creditorIbanLabel;
        private System.Windows.Forms.TextBox creditorNameTextBox;
        private System.Windows.Forms.Label creditorNameLabel;
        private System.Windows.Forms.TextBox endToEndReferenceTextBox;
        private System.Windows.Forms.TextBox remittanceInfoTextBox;
        private System.Windows.Forms.ComboBox categoryPurposeComboBox;
        private System.Windows.Forms.Label remittanceInfoLabel;
        private System.Windows.Forms.Label categoryPurposeLabel;
        private System.Windows.Forms.Label endToEndReferenceLabel;
        private System.Windows.Forms.DateTimePicker dateOfExecutionDateTimePicker;
        private System.Windows.Forms.TextBox amountTextBox;
        private System.Windows.Forms.Label dateOfExecutionLabel;
        private System.Windows.Forms.Label amountLabel;
        private System.Windows.Forms.GroupBox paymentInformationGroupBox;
        private System.Windows.Forms.TextBox paymentInformationIdTextBox;
        private System.Windows.Forms.Label paymentInformationIdLabel;
        private System.Windows.Forms.Label instructionPriorityLabel;
        private System.Windows.Forms.ComboBox instructionPriorityComboBox;
        private System.Windows.Forms.ComboBox batchBookingComboBox;
        private System.Windows.Forms.Label batchBookingLabel;
        private System.Windows.Forms.GroupBox transactionInformationGroupBox;
        private System.Windows.Forms.Label purposeCodeLabel;
        private System.Windows.Forms.ComboBox purposeCodeComboBox;
        private System.Windows.Forms.Label versionLabel;
        private System.Windows.Forms.Label messageTagNameLabel;
        private System.Windows.Forms.Label sepaNamespaceLabel;
        /// <summary>
        /// Protected, unlike the other controls, so derived classes can reach the namespace list.
        /// </summary>
        protected System.Windows.Forms.ComboBox namespaceComboBox;
        private System.Windows.Forms.Label initiatingPartyNameLabel;
        private System.Windows.Forms.TextBox initiatingPartyNameTextBox;
        private System.Windows.Forms.TextBox versionTextBox;
        private System.Windows.Forms.TextBox tagNameTextBox;
        /// <summary>
        /// Holds the initiating party name and bank id controls.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox initiatingPartyBankIdTextBox;
        private System.Windows.Forms.Label label1;

        #endregion
    }
}
