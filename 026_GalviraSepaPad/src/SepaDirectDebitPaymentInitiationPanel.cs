/*
 * Binds a Windows Forms editing panel to one SEPA direct debit message, made of its message info,
 * payment initiation, one payment information block and one transaction. Update stores the four
 * model objects in fields, shows or hides the nested group boxes and loads the namespace choices
 * for the message version. It then copies model values into the controls and writes every control
 * back into the model. After that, each control's change event calls a matching _TryFill method.
 * That method parses one value, assigns it to the stored object, and reports a thrown exception
 * through SetError or clears the control with RemoveError. A null model object makes its _TryFill
 * methods write nothing and report success.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using Galvira.Sepa;

namespace Galvira.SepaPad
{
    /// <summary>
    /// Specializes SepaPaymentInitiationControl for direct debits; the base class supplies the
    /// Update contract overridden below and the SetError and RemoveError calls that every _TryFill
    /// method uses.
    /// </summary>
    public class SepaDirectDebitPaymentInitiationPanel : SepaPaymentInitiationControl
    {
        #region Members

        /// <summary>
        /// The four model objects last passed to Update. Only Update replaces them. Every _TryFill
        /// method reads the matching field and skips its write when that field is null.
        /// </summary>
        private SepaMessageInfo                         m_aMessageInfo;
        private SepaDirectDebitPaymentInitiation        m_aPaymentInitiation;
        private SepaDirectDebitPaymentInformation       m_aPaymentInformation;
        private SepaDirectDebitTransactionInformation   m_aTransactionInformation;

        #endregion

        #region Construction

        public SepaDirectDebitPaymentInitiationPanel() :
            base()
        {
            // The model fields are still null here, so any change events raised while the controls
            // are created and wired write nothing.
            InitializeComponent();
        }

        #endregion

        #region Data synchronization

        internal override void Update(SepaMessageInfo aMessageInfo, SepaPaymentInitiation aPaymentInitiation, SepaPaymentInformation aPaymentInformation, SepaTransactionInformation aTransactionInformation)
        {
            // The direct casts throw InvalidCastException if a non-direct-debit object is passed;
            // null arguments pass through unchanged and are handled by the typed overload.
            this.Update(aMessageInfo, (SepaDirectDebitPaymentInitiation)aPaymentInitiation, (SepaDirectDebitPaymentInformation)aPaymentInformation, (SepaDirectDebitTransactionInformation)aTransactionInformation);
        }

        /// <summary>
        /// aMessageInfo must not be null, because its Version is read without a check. The other
        /// three may be null, which hides the matching parts of the panel.
        /// </summary>
        internal void Update(SepaMessageInfo aMessageInfo, SepaDirectDebitPaymentInitiation aPaymentInitiation, SepaDirectDebitPaymentInformation aPaymentInformation, SepaDirectDebitTransactionInformation aTransactionInformation)
        {
            // The fields are assigned before any control is filled. Setting a control's Text or
            // SelectedIndex raises its change event, whose handler writes into these fields.
            // Assigning them later would push the new text into the objects of the previous load.
            m_aMessageInfo = aMessageInfo;
            m_aPaymentInitiation = aPaymentInitiation;
            m_aPaymentInformation = aPaymentInformation;
            m_aTransactionInformation = aTransactionInformation;

            // Visibility cascades, so a group shows only when every level above it is present.
            // Example: initiation and payment information set but transaction null gives a visible
            // panel, a visible payment group and a hidden transaction group.
            this.Visible = (aPaymentInitiation != null);
            paymentInformationGroupBox.Visible = (aPaymentInitiation != null && aPaymentInformation != null);
            transactionInformationGroupBox.Visible = (aPaymentInitiation != null && aPaymentInformation != null && aTransactionInformation != null);

            // The designer's starting list is discarded so that only namespaces for the current
            // message version are offered. The combo stays editable, so a namespace not in the
            // list can still be typed or loaded.
            namespaceComboBox.Items.Clear();

            // Version 1 offers three namespace strings and version 2 offers five; any other
            // version leaves the list empty.
            switch (aMessageInfo.Version)
            {
                case 1:
                    namespaceComboBox.Items.Add("urn:sepade:xsd:pain.008.001.01");
                    namespaceComboBox.Items.Add("urn:swift:xsd:$pain.008.002.01");
                    namespaceComboBox.Items.Add("APC:STUZZA:payments:ISO:pain:008:001:01:austrian:002");
                    break;
                case 2:
                    namespaceComboBox.Items.Add("urn:iso:std:iso:20022:tech:xsd:pain.008.002.02");
                    namespaceComboBox.Items.Add("urn:iso:std:iso:20022:tech:xsd:pain.008.003.02");
                    namespaceComboBox.Items.Add("ISO:pain.008.001.02:APC:STUZZA:payments:001");
                    namespaceComboBox.Items.Add("ISO:pain.008.001.02:APC:STUZZA:payments:002");
                    namespaceComboBox.Items.Add("ISO:pain.008.001.02:APC:STUZZA:payments:003");
                    break;
                default:
                    break;
            }

            // Filling runs from message level down to transaction level. Each overload ignores a
            // null argument, so those controls keep the text of the previous load inside their
            // hidden group.
            _FillForm(aMessageInfo);
            _FillForm(aPaymentInitiation);
            _FillForm(aPaymentInformation);
            _FillForm(aTransactionInformation);

            // A final full write-back. Change events fire only when a control's value actually
            // differs, so a field whose text matched the previous load would otherwise never be
            // parsed into the new objects or have its error state refreshed.
            _TryFillData();
        }

        private void _FillForm(SepaMessageInfo aMessageInfo)
        {
            // The tag and version boxes are read-only and have no handler, so the namespace is the
            // only message-level value that flows back into the model.
            if (aMessageInfo != null)
            {
                tagNameTextBox.Text = aMessageInfo.MessageTag;
                versionTextBox.Text = aMessageInfo.Version.ToString();
                namespaceComboBox.Text = aMessageInfo.XmlNamespace;
            }
        }

        private void _FillForm(SepaDirectDebitPaymentInitiation aPaymentInitiation)
        {
            if (aPaymentInitiation != null)
            {
                // InitiatingParty is read without a null check, so the initiation object must
                // carry a party.
                initiatingPartyNameTextBox.Text = aPaymentInitiation.InitiatingParty.Name;
                initiatingPartyBankIdTextBox.Text = aPaymentInitiation.InitiatingParty.BankPartyIdentification;
            }
        }

        private void _FillForm(SepaDirectDebitPaymentInformation aPaymentInformation)
        {
            if (aPaymentInformation != null)
            {
                // Maps the three-state flag onto the fixed list order (default), No, Yes: None
                // goes to 0, False to 1 and True to 2. _TryFillPaymentInformationBatchBooking
                // applies the inverse.
                switch (aPaymentInformation.BatchBooking)
                {
                    case SepaTriState.None:
                        batchBookingComboBox.SelectedIndex = 0;
                        break;
                    case SepaTriState.False:
                        batchBookingComboBox.SelectedIndex = 1;
                        break;
                    case SepaTriState.True:
                        batchBookingComboBox.SelectedIndex = 2;
                        break;
                }

                // Index 0 is the (none) entry and stands for a null category purpose. A non-null
                // code is selected by its text.
                if (aPaymentInformation.CategoryPurpose == null)
                {
                    categoryPurposeComboBox.SelectedIndex = 0;
                }
                else
                {
                    categoryPurposeComboBox.Text = aPaymentInformation.CategoryPurpose;
                }

                paymentInformationIdTextBox.Text = aPaymentInformation.PaymentInformationIdentification;
                creditorNameTextBox.Text = aPaymentInformation.Creditor.Name;
                creditorIbanTextBox.Text = aPaymentInformation.CreditorAccountIBAN.ToString();
                creditorBicTextBox.Text = aPaymentInformation.CreditorAgentBIC.ToString();
                // A DateTimePicker throws ArgumentOutOfRangeException for a Value outside its
                // MinDate and MaxDate, so the requested collection date must lie in the picker's
                // range.
                dateOfExecutionDateTimePicker.Value = aPaymentInformation.RequestedCollectionDate;

                // Uses the same null-to-(none) convention as the category purpose, over the list
                // (none), B2B, CORE.
                if (aPaymentInformation.LocalInstrumentCode == null)
                {
                    localInstrumentComboBox.SelectedIndex = 0;
                }
                else
                {
                    localInstrumentComboBox.Text = aPaymentInformation.LocalInstrumentCode;
                }

                // The sequence type combo is editable with a four-character limit, so its text is
                // set directly, even for codes that are not in its list.
                sequenceTypeComboBox.Text = aPaymentInformation.SequenceType;

                paymentInformationCreditorSchemeIdTextBox.Text = aPaymentInformation.CreditorSchemeIdentification;
            }
        }

        private void _FillForm(SepaDirectDebitTransactionInformation aTransactionInformation)
        {
            if (aTransactionInformation != null)
            {
                // N2 formats with two decimals and the current culture's group separator; for
                // example, 1234.5 becomes 1,234.50 under an en-US culture. Decimal.Parse in the
                // write-back accepts that separator, so the value survives the round trip.
                instructedAmountTextBox.Text = aTransactionInformation.Amount.ToString("N2");
                remittanceInfoTextBox.Text = aTransactionInformation.RemittanceInformation;

                endToEndReferenceTextBox.Text = aTransactionInformation.EndToEndId;
                // Unlike the category purpose, an empty purpose code is also treated as none. The
                // write-back stores null for index 0, so an empty string does not come back.
                if (String.IsNullOrEmpty(aTransactionInformation.PurposeCode))
                {
                    purposeCodeComboBox.SelectedIndex = 0;
                }
                else
                {
                    purposeCodeComboBox.Text = aTransactionInformation.PurposeCode;
                }

                debtorNameTextBox.Text = aTransactionInformation.Debtor.Name;
                debtorIbanTextBox.Text = aTransactionInformation.DebtorAccountIBAN.ToString();
                debtorBicTextBox.Text = aTransactionInformation.DebtorAgentBIC.ToString();

                mandateIdentificationTextBox.Text = aTransactionInformation.MandateIdentification;
                // DateTime.MinValue marks a missing signature date. A DateTimePicker rejects
                // values below its MinDate, so that case is shown as MinDate.
                // _TryFillTransactionInformationMandateDateOfSignature maps MinDate back to
                // MinValue.
                mandateDateOfSignatureDateTimePicker.Value = (aTransactionInformation.MandateDateOfSignature == DateTime.MinValue) ? mandateDateOfSignatureDateTimePicker.MinDate : aTransactionInformation.MandateDateOfSignature;
            }
        }

        private void _TryFillData()
        {
            // Order follows the form from top to bottom. The steps are independent and their
            // results are ignored, so a failure in one field does not stop the others from being
            // written.
            _TryFillMessageInfoXmlNamespace();
            _TryFillPaymentInitiationData();
            _TryFillPaymentInformationData();
            _TryFillTransactionInformationData();
        }

        private void _TryFillPaymentInitiationData()
        {
            _TryFillPaymentInitiationInitiatingPartyName();
            _TryFillPaymentInitiationInitiatingPartyBankId();
        }

        /// <summary>
        /// Pattern shared by the _TryFill methods. With its model object present, the method
        /// assigns the control's value inside try, then clears the control's error on success. If
        /// the assignment or parsing throws, it hands the exception to SetError and returns false,
        /// which leaves the model's previous value in place.
        /// </summary>
        private bool _TryFillMessageInfoXmlNamespace()
        {
            bool bSuccess = true;
            if (m_aMessageInfo != null)
            {
                try
                {
                    m_aMessageInfo.XmlNamespace = namespaceComboBox.Text;
                    RemoveError(namespaceComboBox);
                }
                catch (Exception e)
                {
                    bSuccess = false;
                    // SetError receives the exception itself, so the reported problem is whatever
                    // the model setter or parser threw.
                    SetError(namespaceComboBox, e);
                }
            }

            return bSuccess;
        }

        private bool _TryFillPaymentInitiationInitiatingPartyName()
        {
            bool bSuccess = true;
            if (m_aPaymentInitiation != null)
            {
                try
                {
                    // Names are stored exactly as typed; an empty box gives an empty string rather
                    // than null.
                    m_aPaymentInitiation.InitiatingParty.Name = initiatingPartyNameTextBox.Text;
                    RemoveError(initiatingPartyNameTextBox);
                }
                catch (Exception e)
                {
                    bSuccess = false;
                    SetError(initiatingPartyNameTextBox, e);
                }
            }

            return bSuccess;
        }

        private bool _TryFillPaymentInitiationInitiatingPartyBankId()
        {
            bool bSuccess = true;
            if (m_aPaymentInitiation != null)
            {
                try
                {
                    // The bank party identification is also stored untrimmed, with no
                    // empty-to-null conversion.
                    m_aPaymentInitiation.InitiatingParty.BankPartyIdentification = initiatingPartyBankIdTextBox.Text;
                    RemoveError(initiatingPartyBankIdTextBox);
                }
                catch (Exception e)
                {
                    bSuccess = false;
                    SetError(initiatingPartyBankIdTextBox, e);
                }
            }

            return bSuccess;
        }

        private void _TryFillPaymentInformationData()
        {
            _TryFillPaymentInformationID();
            _TryFillPaymentInformationCategoryPurpose();
            _TryFillPaymentInformationBatchBooking();
            _TryFillPaymentInformationCreditorName();
            _TryFillPaymentInformationCreditorAccountIBAN();
            _TryFillPaymentInformationCreditorAgentBIC();
            _TryFillPaymentInformationRequestedCollectionDate();
            _TryFillPaymentInformationLocalInstrument();
            _TryFillPaymentInformationSequenceType();
            _TryFillPaymentInformationCreditorSchemeID();
        }

        private bool _TryFillPaymentInformationID()
        {
            bool bSuccess = true;
            if (m_aPaymentInformation != null)
            {
                try
                {
                    string strId = paymentInformationIdTextBox.Text;
                    // An empty box stores null rather than an empty string, so a cleared field
                    // reads as absent in the model.
                    if (strId == String.Empty)
                    {
                        strId = null;
                    }

                    m_aPaymentInformation.PaymentInformationIdentification = strId;
                    RemoveError(paymentInformationIdTextBox);
                }
                catch (Exception e)
                {
                    bSuccess = false;
                    SetError(paymentInformationIdTextBox, e);
                }
            }

            return bSuccess;
        }

        private bool _TryFillPaymentInformationCategoryPurpose()
        {
            if (m_aPaymentInformation != null)
            {
                // There is no try block and the method always reports success. Index 0 stores
                // null, and any other entry stores its code text.
                m_aPaymentInformation.CategoryPurpose = (categoryPurposeComboBox.SelectedIndex == 0) ? null : categoryPurposeComboBox.Text;
            }

            return true;
        }

        private bool _TryFillPaymentInformationBatchBooking()
        {
            if (m_aPaymentInformation != null)
            {
                // Inverse of the mapping in _FillForm. Any index outside 0 to 2, such as -1 for no
                // selection, falls to default and leaves the flag unchanged.
                switch (batchBookingComboBox.SelectedIndex)
                {
                    case 0:
                        m_aPaymentInformation.BatchBooking = SepaTriState.None;
                        break;
                    case 1:
                        m_aPaymentInformation.BatchBooking = SepaTriState.False;
                        break;
                    case 2:
                        m_aPaymentInformation.BatchBooking = SepaTriState.True;
                        break;
                    default:
                        break;
                }
            }

            return true;
        }

        private bool _TryFillPaymentInformationCreditorName()
        {
            bool bSuccess = true;
            if (m_aPaymentInformation != null)
            {
                try
                {
                    m_aPaymentInformation.Creditor.Name = creditorNameTextBox.Text;
                    RemoveError(creditorNameTextBox);
                }
                catch (Exception e)
                {
                    bSuccess = false;
                    SetError(creditorNameTextBox, e);
                }
            }

            return bSuccess;
        }

        private bool _TryFillPaymentInformationCreditorAccountIBAN()
        {
            bool bSuccess = true;
            if (m_aPaymentInformation != null)
            {
                try
                {
                    // The raw text is not trimmed. An empty box becomes null, and the result of
                    // SepaIBAN.Capture is what the new SepaIBAN is built from.
                    string iban = creditorIbanTextBox.Text;
                    if (iban == String.Empty)
                    {
                        iban = null;
                    }

                    m_aPaymentInformation.CreditorAccountIBAN = new SepaIBAN(SepaIBAN.Capture(iban));
                    RemoveError(creditorIbanTextBox);
                }
                catch (Exception e)
                {
                    bSuccess = false;
                    SetError(creditorIbanTextBox, e);
                }
            }

            return bSuccess;
        }

        private bool _TryFillPaymentInformationCreditorAgentBIC()
        {
            bool bSuccess = true;
            if (m_aPaymentInformation != null)
            {
                try
                {
                    // The BIC is trimmed before the empty check, so a box holding only whitespace
                    // also becomes null. The box limits input to 11 characters.
                    string bic = creditorBicTextBox.Text.Trim();
                    if (bic == String.Empty)
                    {
                        bic = null;
                    }

                    m_aPaymentInformation.CreditorAgentBIC = new SepaBIC(bic);
                    RemoveError(creditorBicTextBox);
                }
                catch (Exception e)
                {
                    bSuccess = false;
                    SetError(creditorBicTextBox, e);
                }
            }

            return bSuccess;
        }

        private bool _TryFillPaymentInformationRequestedCollectionDate()
        {
            bool bSuccess = true;
            if (m_aPaymentInformation != null)
            {
                try
                {
                    // The picker's full Value is stored, time of day included.
                    m_aPaymentInformation.RequestedCollectionDate = dateOfExecutionDateTimePicker.Value;
                    RemoveError(dateOfExecutionDateTimePicker);
                }
                catch (Exception e)
                {
                    bSuccess = false;
                    SetError(dateOfExecutionDateTimePicker, e);
                }
            }

            return bSuccess;
        }

        private bool _TryFillPaymentInformationLocalInstrument()
        {
            bool bSuccess = true;
            if (m_aPaymentInformation != null)
            {
                try
                {
                    // (none) at index 0 becomes null; otherwise B2B or CORE is stored as text.
                    m_aPaymentInformation.LocalInstrumentCode = (localInstrumentComboBox.SelectedIndex == 0) ? null : localInstrumentComboBox.Text;
                    RemoveError(localInstrumentComboBox);
                }
                catch (Exception e)
                {
                    bSuccess = false;
                    SetError(localInstrumentComboBox, e);
                }
            }

            return bSuccess;
        }

        private bool _TryFillPaymentInformationSequenceType()
        {
            bool bSuccess = true;
            if (m_aPaymentInformation != null)
            {
                try
                {
                    // Stored as typed, without trimming or null conversion, so an empty box gives
                    // an empty string.
                    m_aPaymentInformation.SequenceType = sequenceTypeComboBox.Text;
                    RemoveError(sequenceTypeComboBox);
                }
                catch (Exception e)
                {
                    bSuccess = false;
                    SetError(sequenceTypeComboBox, e);
                }
            }

            return bSuccess;
        }

        private bool _TryFillPaymentInformationCreditorSchemeID()
        {
            bool bSuccess = true;
            if (m_aPaymentInformation != null)
            {
                try
                {
                    // The creditor scheme identification follows the same empty-to-null rule as
                    // the payment information identification.
                    string strId = paymentInformationCreditorSchemeIdTextBox.Text;
                    if (strId == String.Empty)
                    {
                        strId = null;
                    }

                    m_aPaymentInformation.CreditorSchemeIdentification = strId;
                    RemoveError(paymentInformationCreditorSchemeIdTextBox);
                }
                catch (Exception e)
                {
                    bSuccess = false;
                    SetError(paymentInformationCreditorSchemeIdTextBox, e);
                }
            }

            return bSuccess;
        }

        private void _TryFillTransactionInformationData()
        {
            _TryFillTransactionInformationInstructedAmount();
            _TryFillTransactionInformationRemittanceInfo();
            _TryFillTransactionInformationEndToEndReference();
            _TryFillTransactionInformationPurposeCode();
            _TryFillTransactionInformationDebtorName();
            _TryFillTransactionInformationDebtorAccountIBAN();
            _TryFillTransactionInformationDebtorAgentBIC();
            _TryFillTransactionInformationMandateIdentification();
            _TryFillTransactionInformationMandateDateOfSignature();
        }

        private bool _TryFillTransactionInformationInstructedAmount()
        {
            bool bSuccess = true;
            if (m_aTransactionInformation != null)
            {
                try
                {
                    // The text is trimmed and then parsed with the current culture. Empty or
                    // non-numeric text throws, which flags the box and keeps the previous amount
                    // in the model. Example: " 12.50 " stores 12.50.
                    m_aTransactionInformation.Amount = Decimal.Parse(instructedAmountTextBox.Text.Trim());
                    RemoveError(instructedAmountTextBox);
                }
                catch (Exception e)
                {
                    bSuccess = false;
                    SetError(instructedAmountTextBox, e);
                }
            }

            return bSuccess;
        }

        private bool _TryFillTransactionInformationRemittanceInfo()
        {
            bool bSuccess = true;
            if (m_aTransactionInformation != null)
            {
                try
                {
                    string strRemittanceInfo = remittanceInfoTextBox.Text;
                    if (strRemittanceInfo == String.Empty)
                    {
                        strRemittanceInfo = null;
                    }

                    // Empty remittance information is stored as null, the same way as the
                    // identification fields.
                    m_aTransactionInformation.RemittanceInformation = strRemittanceInfo;
                    RemoveError(remittanceInfoTextBox);
                }
                catch (Exception e)
                {
                    bSuccess = false;
                    SetError(remittanceInfoTextBox, e);
                }
            }

            return bSuccess;
        }

        private bool _TryFillTransactionInformationEndToEndReference()
        {
            bool bSuccess = true;
            if (m_aTransactionInformation != null)
            {
                try
                {
                    // The end-to-end reference and the mandate identification keep empty text as
                    // an empty string, not null.
                    m_aTransactionInformation.EndToEndId = endToEndReferenceTextBox.Text;
                    RemoveError(endToEndReferenceTextBox);
                }
                catch (Exception e)
                {
                    bSuccess = false;
                    SetError(endToEndReferenceTextBox, e);
                }
            }

            return bSuccess;
        }

        private bool _TryFillTransactionInformationPurposeCode()
        {
            bool bSuccess = true;
            if (m_aTransactionInformation != null)
            {
                try
                {
                    // Same rule as the category purpose: index 0, the (none) entry, stores null,
                    // and any other entry stores its code.
                    m_aTransactionInformation.PurposeCode = (purposeCodeComboBox.SelectedIndex == 0) ? null : purposeCodeComboBox.Text;
                    RemoveError(purposeCodeComboBox);
                }
                catch (Exception e)
                {
                    bSuccess = false;
                    SetError(purposeCodeComboBox, e);
                }
            }

            return bSuccess;
        }

        private bool _TryFillTransactionInformationDebtorName()
        {
            bool bSuccess = true;
            if (m_aTransactionInformation != null)
            {
                try
                {
                    m_aTransactionInformation.Debtor.Name = debtorNameTextBox.Text;
                    RemoveError(debtorNameTextBox);
                }
                catch (Exception e)
                {
                    bSuccess = false;
                    SetError(debtorNameTextBox, e);
                }
            }

            return bSuccess;
        }

        private bool _TryFillTransactionInformationDebtorAccountIBAN()
        {
            bool bSuccess = true;
            if (m_aTransactionInformation != null)
            {
                try
                {
                    string iban = debtorIbanTextBox.Text;
                    if (iban == String.Empty)
                    {
                        iban = null;
                    }

                    // Same conversion as the creditor IBAN: empty text becomes null, and any other
                    // text is passed untrimmed through SepaIBAN.Capture.
                    m_aTransactionInformation.DebtorAccountIBAN = new SepaIBAN(SepaIBAN.Capture(iban));
                    RemoveError(debtorIbanTextBox);
                }
                catch (Exception e)
                {
                    bSuccess = false;
                    SetError(debtorIbanTextBox, e);
                }
            }

            return bSuccess;
        }

        private bool _TryFillTransactionInformationDebtorAgentBIC()
        {
            bool bSuccess = true;
            if (m_aTransactionInformation != null)
            {
                try
                {
                    // Trimmed and converted to null when empty, the same way as the creditor BIC.
                    string bic = debtorBicTextBox.Text.Trim();
                    if (bic == String.Empty)
                    {
                        bic = null;
                    }

                    m_aTransactionInformation.DebtorAgentBIC = new SepaBIC(bic);
                    RemoveError(debtorBicTextBox);
                }
                catch (Exception e)
                {
                    bSuccess = false;
                    SetError(debtorBicTextBox, e);
                }
            }

            return bSuccess;
        }

        private bool _TryFillTransactionInformationMandateIdentification()
        {
            bool bSuccess = true;
            if (m_aTransactionInformation != null)
            {
                try
                {
                    m_aTransactionInformation.MandateIdentification = mandateIdentificationTextBox.Text;
                    RemoveError(mandateIdentificationTextBox);
                }
                catch (Exception e)
                {
                    bSuccess = false;
                    SetError(mandateIdentificationTextBox, e);
                }
            }

            return bSuccess;
        }

        private bool _TryFillTransactionInformationMandateDateOfSignature()
        {
            bool bSuccess = true;
            if (m_aTransactionInformation != null)
            {
                try
                {
                    // Reverse of the mapping in _FillForm: a picker left at MinDate stores
                    // DateTime.MinValue, which marks no signature date.
                    DateTime value = (mandateDateOfSignatureDateTimePicker.Value == mandateDateOfSignatureDateTimePicker.MinDate) ? DateTime.MinValue : mandateDateOfSignatureDateTimePicker.Value;
                    m_aTransactionInformation.MandateDateOfSignature = value;
                    RemoveError(mandateDateOfSignatureDateTimePicker);
                }
                catch (Exception e)
                {
                    bSuccess = false;
                    SetError(mandateDateOfSignatureDateTimePicker, e);
                }
            }

            return bSuccess;
        }


        #endregion

        #region UIEventHandling

        /// <summary>
        /// Each handler forwards one control's change to its single-field _TryFill method and
        /// ignores the result. The fixed lists react to SelectedIndexChanged, the editable boxes to
        /// TextChanged and the date pickers to ValueChanged.
        /// </summary>
        private void namespaceComboBox_TextChanged(object sender, EventArgs e)
        {
            _TryFillMessageInfoXmlNamespace();
        }

        private void initiatingPartyNameTextBox_TextChanged(object sender, EventArgs e)
        {
            _TryFillPaymentInitiationInitiatingPartyName();
        }

        private void initiatingPartyBankIdTextBox_TextChanged(object sender, EventArgs e)
        {
            _TryFillPaymentInitiationInitiatingPartyBankId();
        }

        private void paymentInformationIdTextBox_TextChanged(object sender, EventArgs e)
        {
            _TryFillPaymentInformationID();
        }

        private void categoryPurposeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            _TryFillPaymentInformationCategoryPurpose();
        }

        private void batchBookingComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            _TryFillPaymentInformationBatchBooking();
        }

        private void creditorNameTextBox_TextChanged(object sender, EventArgs e)
        {
            _TryFillPaymentInformationCreditorName();
        }

        private void creditorIbanTextBox_TextChanged(object sender, EventArgs e)
        {
            _TryFillPaymentInformationCreditorAccountIBAN();
        }

        private void creditorBicTextBox_TextChanged(object sender, EventArgs e)
        {
            _TryFillPaymentInformationCreditorAgentBIC();
        }

        private void dateOfExecutionDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            _TryFillPaymentInformationRequestedCollectionDate();
        }

        /// <summary>
        /// InitializeComponent wires this handler to localInstrumentComboBox.
        /// </summary>
        private void localInstrumentCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            _TryFillPaymentInformationLocalInstrument();
        }

        private void sequenceTypeComboBox_TextChanged(object sender, EventArgs e)
        {
            _TryFillPaymentInformationSequenceType();
        }

        private void paymentInformationCreditorSchemeIdTextBox_TextChanged(object sender, EventArgs e)
        {
            _TryFillPaymentInformationCreditorSchemeID();
        }

        private void instructedAmountTextBox_TextChanged(object sender, EventArgs e)
        {
            _TryFillTransactionInformationInstructedAmount();
        }

        private void remittanceInfoTextBox_TextChanged(object sender, EventArgs e)
        {
            _TryFillTransactionInformationRemittanceInfo();
        }

        private void endToEndReferenceTextBox_TextChanged(object sender, EventArgs e)
        {
            _TryFillTransactionInformationEndToEndReference();
        }

        private void purposeCodeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            _TryFillTransactionInformationPurposeCode();
        }

        private void debtorNameTextBox_TextChanged(object sender, EventArgs e)
        {
            _TryFillTransactionInformationDebtorName();
        }

        private void debtorIbanTextBox_TextChanged(object sender, EventArgs e)
        {
            _TryFillTransactionInformationDebtorAccountIBAN();
        }

        private void debtorBicTextBox_TextChanged(object sender, EventArgs e)
        {
            _TryFillTransactionInformationDebtorAgentBIC();
        }

        private void mandateIdentificationTextBox_TextChanged(object sender, EventArgs e)
        {
            _TryFillTransactionInformationMandateIdentification();
        }

        private void mandateDateOfSignatureDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            _TryFillTransactionInformationMandateDateOfSignature();
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Disposes the designer component container only on explicit disposal, then lets the base
        /// class dispose the control and its children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        private System.Windows.Forms.TextBox debtorBicTextBox;
        private System.Windows.Forms.TextBox debtorIbanTextBox;
        private System.Windows.Forms.GroupBox debtorGroupBox;
        private System.Windows.Forms.Label debtorBicLabel;
        private System.Windows.Forms.TextBox debtorNameTextBox;
        private System.Windows.Forms.Label debtorIbanLabel;
        private System.Windows.Forms.Label debtorNameLabel;
        private System.Windows.Forms.ComboBox localInstrumentComboBox;
        private System.Windows.Forms.Label localInstrumentLabel;
        private System.Windows.Forms.ComboBox sequenceTypeComboBox;
        private System.Windows.Forms.Label sequenceTypeLabel;
        private System.Windows.Forms.TextBox instructedAmountTextBox;
        private System.Windows.Forms.Label instructedAmountLabel;
        private System.Windows.Forms.TextBox remittanceInfoTextBox;
        private System.Windows.Forms.Label remittanceInfoLabel;
        private System.Windows.Forms.GroupBox mandateRelatedInformationGroupBox;
        private System.Windows.Forms.Label dateOfSignatureLabel;
        private System.Windows.Forms.DateTimePicker mandateDateOfSignatureDateTimePicker;
        private System.Windows.Forms.Label mandateIdentificationLabel;
        private System.Windows.Forms.TextBox mandateIdentificationTextBox;
        private System.Windows.Forms.Label initiatingPartyNameLabel;
        private System.Windows.Forms.TextBox initiatingPartyNameTextBox;
        private System.Windows.Forms.Label versionLabel;
        private System.Windows.Forms.Label messageTagNameLabel;
        private System.Windows.Forms.Label sepaNamespaceLabel;
        /// <summary>
        /// Protected, unlike the other controls, so a derived class can reach the namespace combo.
        /// </summary>
        protected System.Windows.Forms.ComboBox namespaceComboBox;

        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox paymentInformationGroupBox;
        private System.Windows.Forms.ComboBox batchBookingComboBox;
        private System.Windows.Forms.Label batchBookingLabel;
        private System.Windows.Forms.TextBox paymentInformationIdTextBox;
        private System.Windows.Forms.Label paymentInformationIdLabel;
        private System.Windows.Forms.GroupBox creditorGroupBox;
        private System.Windows.Forms.TextBox creditorBicTextBox;
        private System.Windows.Forms.TextBox creditorIbanTextBox;
        private System.Windows.Forms.Label creditorBicLabel;
        private System.Windows.Forms.TextBox creditorNameTextBox;
        private System.Windows.Forms.Label creditorIbanLabel;
        private System.Windows.Forms.Label creditorNameLabel;
        private System.Windows.Forms.Label requestedCollectionDateLabel;
        private System.Windows.Forms.DateTimePicker dateOfExecutionDateTimePicker;
        private System.Windows.Forms.Label categoryPurposeLabel;
        private System.Windows.Forms.ComboBox categoryPurposeComboBox;
        private System.Windows.Forms.TextBox paymentInformationCreditorSchemeIdTextBox;
        private System.Windows.Forms.Label paymentInformationCreditorSchemeIdLabel;
        private System.Windows.Forms.GroupBox transactionInformationGroupBox;
        private System.Windows.Forms.Label eurLabel;
        private System.Windows.Forms.Label purposeCodeLabel;
        private System.Windows.Forms.ComboBox purposeCodeComboBox;
        private System.Windows.Forms.TextBox endToEndReferenceTextBox;
        private System.Windows.Forms.Label endToEndReferenceLabel;
        private System.Windows.Forms.TextBox versionTextBox;
        private System.Windows.Forms.TextBox tagNameTextBox;
        /// <summary>
        /// groupBox1 and label1 hold the initiating party's bank id row; the same group also
        /// contains the party name controls.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox initiatingPartyBankIdTextBox;
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// Builds the control tree: the initiating party, payment information and transaction
        /// groups sit in the scrolling panel, with the creditor, debtor and mandate groups nested
        /// inside them. MaxLength caps, such as 11 for a BIC, 34 for an IBAN, 70 for names and 35
        /// for identifiers, limit typed input before the model sees it. Category purpose, batch
        /// booking, local instrument and purpose code are DropDownList combos whose first entry is
        /// the none or default sentinel that the index checks rely on, so reordering those lists
        /// changes what is stored.
        /// </summary>
        private void InitializeComponent()
        {
            this.debtorBicTextBox = new System.Windows.Forms.TextBox();
            this.debtorIbanTextBox = new System.Windows.Forms.TextBox();
            this.debtorGroupBox = new System.Windows.Forms.GroupBox();
            this.debtorBicLabel = new System.Windows.Forms.Label();
            this.debtorNameTextBox = new System.Windows.Forms.TextBox();
            this.debtorIbanLabel = new System.Windows.Forms.Label();
            this.debtorNameLabel = new System.Windows.Forms.Label();
            this.localInstrumentComboBox = new System.Windows.Forms.ComboBox();
            this.localInstrumentLabel = new System.Windows.Forms.Label();
            this.sequenceTypeComboBox = new System.Windows.Forms.ComboBox();
            this.sequenceTypeLabel = new System.Windows.Forms.Label();
            this.instructedAmountTextBox = new System.Windows.Forms.TextBox();
            this.instructedAmountLabel = new System.Windows.Forms.Label();
            this.remittanceInfoTextBox = new System.Windows.Forms.TextBox();
            this.remittanceInfoLabel = new System.Windows.Forms.Label();
            this.mandateRelatedInformationGroupBox = new System.Windows.Forms.GroupBox();
            this.dateOfSignatureLabel = new System.Windows.Forms.Label();
            this.mandateDateOfSignatureDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.mandateIdentificationLabel = new System.Windows.Forms.Label();
            this.mandateIdentificationTextBox = new System.Windows.Forms.TextBox();
            this.versionTextBox = new System.Windows.Forms.TextBox();
            this.tagNameTextBox = new System.Windows.Forms.TextBox();
            this.initiatingPartyNameLabel = new System.Windows.Forms.Label();
            this.initiatingPartyNameTextBox = new System.Windows.Forms.TextBox();
            this.versionLabel = new System.Windows.Forms.Label();
            this.messageTagNameLabel = new System.Windows.Forms.Label();
            this.sepaNamespaceLabel = new System.Windows.Forms.Label();
            this.namespaceComboBox = new System.Windows.Forms.ComboBox();
            this.paymentInformationGroupBox = new System.Windows.Forms.GroupBox();
            this.paymentInformationCreditorSchemeIdTextBox = new System.Windows.Forms.TextBox();
            this.paymentInformationCreditorSchemeIdLabel = new System.Windows.Forms.Label();
            this.batchBookingComboBox = new System.Windows.Forms.ComboBox();
            this.batchBookingLabel = new System.Windows.Forms.Label();
            this.paymentInformationIdTextBox = new System.Windows.Forms.TextBox();
            this.paymentInformationIdLabel = new System.Windows.Forms.Label();
            this.creditorGroupBox = new System.Windows.Forms.GroupBox();
            this.creditorBicTextBox = new System.Windows.Forms.TextBox();
            this.creditorIbanTextBox = new System.Windows.Forms.TextBox();
            this.creditorBicLabel = new System.Windows.Forms.Label();
            this.creditorNameTextBox = new System.Windows.Forms.TextBox();
            this.creditorIbanLabel = new System.Windows.Forms.Label();
            this.creditorNameLabel = new System.Windows.Forms.Label();
            this.requestedCollectionDateLabel = new System.Windows.Forms.Label();
            this.dateOfExecutionDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.categoryPurposeLabel = new System.Windows.Forms.Label();
            this.categoryPurposeComboBox = new System.Windows.Forms.ComboBox();
            this.transactionInformationGroupBox = new System.Windows.Forms.GroupBox();
            this.purposeCodeLabel = new System.Windows.Forms.Label();
            this.purposeCodeComboBox = new System.Windows.Forms.ComboBox();
            this.endToEndReferenceTextBox = new System.Windows.Forms.TextBox();
            this.endToEndReferenceLabel = new System.Windows.Forms.Label();
            this.eurLabel = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.initiatingPartyBankIdTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.debtorGroupBox.SuspendLayout();
            this.mandateRelatedInformationGroupBox.SuspendLayout();
            this.paymentInformationGroupBox.SuspendLayout();
            this.creditorGroupBox.SuspendLayout();
            this.transactionInformationGroupBox.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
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
            this.debtorGroupBox.Location = new System.Drawing.Point(6, 124);
            this.debtorGroupBox.Name = "debtorGroupBox";
            this.debtorGroupBox.Size = new System.Drawing.Size(432, 110);
            this.debtorGroupBox.TabIndex = 9;
            this.debtorGroupBox.TabStop = false;
            this.debtorGroupBox.Text = "Debtor";
            // 
            // debtorBicLabel
            // 
            this.debtorBicLabel.AutoSize = true;
            this.debtorBicLabel.Location = new System.Drawing.Point(25, 76);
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
            // localInstrumentComboBox
            // 
            this.localInstrumentComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.localInstrumentComboBox.CausesValidation = false;
            this.localInstrumentComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.localInstrumentComboBox.FormattingEnabled = true;
            this.localInstrumentComboBox.Items.AddRange(new object[] {
            "(none)",
            "B2B",
            "CORE"});
            this.localInstrumentComboBox.Location = new System.Drawing.Point(160, 259);
            this.localInstrumentComboBox.Name = "localInstrumentComboBox";
            this.localInstrumentComboBox.Size = new System.Drawing.Size(250, 21);
            this.localInstrumentComboBox.TabIndex = 10;
            this.localInstrumentComboBox.SelectedIndexChanged += new System.EventHandler(this.localInstrumentCode_SelectedIndexChanged);
            // 
            // localInstrumentLabel
            // 
            this.localInstrumentLabel.AutoSize = true;
            this.localInstrumentLabel.Location = new System.Drawing.Point(32, 262);
            this.localInstrumentLabel.Name = "localInstrumentLabel";
            this.localInstrumentLabel.Size = new System.Drawing.Size(88, 13);
            this.localInstrumentLabel.TabIndex = 9;
            this.localInstrumentLabel.Text = "Local Instrument:";
            // 
            // sequenceTypeComboBox
            // 
            this.sequenceTypeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sequenceTypeComboBox.CausesValidation = false;
            this.sequenceTypeComboBox.FormattingEnabled = true;
            this.sequenceTypeComboBox.Items.AddRange(new object[] {
            "FRST",
            "RCUR",
            "OOFF",
            "FNAL"});
            this.sequenceTypeComboBox.Location = new System.Drawing.Point(160, 286);
            this.sequenceTypeComboBox.MaxLength = 4;
            this.sequenceTypeComboBox.Name = "sequenceTypeComboBox";
            this.sequenceTypeComboBox.Size = new System.Drawing.Size(250, 21);
            this.sequenceTypeComboBox.TabIndex = 12;
            this.sequenceTypeComboBox.TextChanged += new System.EventHandler(this.sequenceTypeComboBox_TextChanged);
            // 
            // sequenceTypeLabel
            // 
            this.sequenceTypeLabel.AutoSize = true;
            this.sequenceTypeLabel.Location = new System.Drawing.Point(32, 289);
            this.sequenceTypeLabel.Name = "sequenceTypeLabel";
            this.sequenceTypeLabel.Size = new System.Drawing.Size(86, 13);
            this.sequenceTypeLabel.TabIndex = 11;
            this.sequenceTypeLabel.Text = "Sequence Type:";
            // 
            // instructedAmountTextBox
            // 
            this.instructedAmountTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.instructedAmountTextBox.CausesValidation = false;
            this.instructedAmountTextBox.Location = new System.Drawing.Point(160, 19);
            this.instructedAmountTextBox.MaxLength = 20;
            this.instructedAmountTextBox.Name = "instructedAmountTextBox";
            this.instructedAmountTextBox.Size = new System.Drawing.Size(214, 20);
            this.instructedAmountTextBox.TabIndex = 1;
            this.instructedAmountTextBox.TextChanged += new System.EventHandler(this.instructedAmountTextBox_TextChanged);
            // 
            // instructedAmountLabel
            // 
            this.instructedAmountLabel.AutoSize = true;
            this.instructedAmountLabel.Location = new System.Drawing.Point(32, 22);
            this.instructedAmountLabel.Name = "instructedAmountLabel";
            this.instructedAmountLabel.Size = new System.Drawing.Size(96, 13);
            this.instructedAmountLabel.TabIndex = 0;
            this.instructedAmountLabel.Text = "Instructed Amount:";
            // 
            // remittanceInfoTextBox
            // 
            this.remittanceInfoTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.remittanceInfoTextBox.CausesValidation = false;
            this.remittanceInfoTextBox.Location = new System.Drawing.Point(160, 45);
            this.remittanceInfoTextBox.Name = "remittanceInfoTextBox";
            this.remittanceInfoTextBox.Size = new System.Drawing.Size(250, 20);
            this.remittanceInfoTextBox.TabIndex = 4;
            this.remittanceInfoTextBox.TextChanged += new System.EventHandler(this.remittanceInfoTextBox_TextChanged);
            // 
            // remittanceInfoLabel
            // 
            this.remittanceInfoLabel.AutoSize = true;
            this.remittanceInfoLabel.Location = new System.Drawing.Point(32, 48);
            this.remittanceInfoLabel.Name = "remittanceInfoLabel";
            this.remittanceInfoLabel.Size = new System.Drawing.Size(85, 13);
            this.remittanceInfoLabel.TabIndex = 3;
            this.remittanceInfoLabel.Text = "Remittance Info:";
            // 
            // mandateRelatedInformationGroupBox
            // 
            this.mandateRelatedInformationGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mandateRelatedInformationGroupBox.Controls.Add(this.dateOfSignatureLabel);
            this.mandateRelatedInformationGroupBox.Controls.Add(this.mandateDateOfSignatureDateTimePicker);
            this.mandateRelatedInformationGroupBox.Controls.Add(this.mandateIdentificationLabel);
            this.mandateRelatedInformationGroupBox.Controls.Add(this.mandateIdentificationTextBox);
            this.mandateRelatedInformationGroupBox.Location = new System.Drawing.Point(6, 240);
            this.mandateRelatedInformationGroupBox.Name = "mandateRelatedInformationGroupBox";
            this.mandateRelatedInformationGroupBox.Size = new System.Drawing.Size(432, 86);
            this.mandateRelatedInformationGroupBox.TabIndex = 10;
            this.mandateRelatedInformationGroupBox.TabStop = false;
            this.mandateRelatedInformationGroupBox.Text = "Mandate Related Information";
            // 
            // dateOfSignatureLabel
            // 
            this.dateOfSignatureLabel.AutoSize = true;
            this.dateOfSignatureLabel.Location = new System.Drawing.Point(25, 57);
            this.dateOfSignatureLabel.Name = "dateOfSignatureLabel";
            this.dateOfSignatureLabel.Size = new System.Drawing.Size(93, 13);
            this.dateOfSignatureLabel.TabIndex = 2;
            this.dateOfSignatureLabel.Text = "Date of Signature:";
            // 
            // mandateDateOfSignatureDateTimePicker
            // 
            this.mandateDateOfSignatureDateTimePicker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mandateDateOfSignatureDateTimePicker.CausesValidation = false;
            this.mandateDateOfSignatureDateTimePicker.Location = new System.Drawing.Point(154, 51);
            this.mandateDateOfSignatureDateTimePicker.Name = "mandateDateOfSignatureDateTimePicker";
            this.mandateDateOfSignatureDateTimePicker.Size = new System.Drawing.Size(250, 20);
            this.mandateDateOfSignatureDateTimePicker.TabIndex = 3;
            this.mandateDateOfSignatureDateTimePicker.ValueChanged += new System.EventHandler(this.mandateDateOfSignatureDateTimePicker_ValueChanged);
            // 
            // mandateIdentificationLabel
            // 
            this.mandateIdentificationLabel.AutoSize = true;
            this.mandateIdentificationLabel.Location = new System.Drawing.Point(26, 27);
            this.mandateIdentificationLabel.Name = "mandateIdentificationLabel";
            this.mandateIdentificationLabel.Size = new System.Drawing.Size(115, 13);
            this.mandateIdentificationLabel.TabIndex = 0;
            this.mandateIdentificationLabel.Text = "Mandate Identification:";
            // 
            // mandateIdentificationTextBox
            // 
            this.mandateIdentificationTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mandateIdentificationTextBox.CausesValidation = false;
            this.mandateIdentificationTextBox.Location = new System.Drawing.Point(154, 24);
            this.mandateIdentificationTextBox.MaxLength = 35;
            this.mandateIdentificationTextBox.Name = "mandateIdentificationTextBox";
            this.mandateIdentificationTextBox.Size = new System.Drawing.Size(250, 20);
            this.mandateIdentificationTextBox.TabIndex = 1;
            this.mandateIdentificationTextBox.TextChanged += new System.EventHandler(this.mandateIdentificationTextBox_TextChanged);
            // 
            // versionTextBox
            // 
            this.versionTextBox.Location = new System.Drawing.Point(351, 12);
            this.versionTextBox.Name = "versionTextBox";
            this.versionTextBox.ReadOnly = true;
            this.versionTextBox.Size = new System.Drawing.Size(62, 20);
            this.versionTextBox.TabIndex = 3;
            // 
            // tagNameTextBox
            // 
            this.tagNameTextBox.Location = new System.Drawing.Point(75, 12);
            this.tagNameTextBox.Name = "tagNameTextBox";
            this.tagNameTextBox.ReadOnly = true;
            this.tagNameTextBox.Size = new System.Drawing.Size(180, 20);
            this.tagNameTextBox.TabIndex = 1;
            // 
            // initiatingPartyNameLabel
            // 
            this.initiatingPartyNameLabel.AutoSize = true;
            this.initiatingPartyNameLabel.Location = new System.Drawing.Point(22, 26);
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
            this.initiatingPartyNameTextBox.Location = new System.Drawing.Point(76, 23);
            this.initiatingPartyNameTextBox.Name = "initiatingPartyNameTextBox";
            this.initiatingPartyNameTextBox.Size = new System.Drawing.Size(334, 20);
            this.initiatingPartyNameTextBox.TabIndex = 1;
            this.initiatingPartyNameTextBox.TextChanged += new System.EventHandler(this.initiatingPartyNameTextBox_TextChanged);
            // 
            // versionLabel
            // 
            this.versionLabel.AutoSize = true;
            this.versionLabel.Location = new System.Drawing.Point(287, 15);
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.Size = new System.Drawing.Size(45, 13);
            this.versionLabel.TabIndex = 2;
            this.versionLabel.Text = "Version:";
            // 
            // messageTagNameLabel
            // 
            this.messageTagNameLabel.AutoSize = true;
            this.messageTagNameLabel.Location = new System.Drawing.Point(11, 15);
            this.messageTagNameLabel.Name = "messageTagNameLabel";
            this.messageTagNameLabel.Size = new System.Drawing.Size(58, 13);
            this.messageTagNameLabel.TabIndex = 0;
            this.messageTagNameLabel.Text = "Tag name:";
            // 
            // sepaNamespaceLabel
            // 
            this.sepaNamespaceLabel.AutoSize = true;
            this.sepaNamespaceLabel.Location = new System.Drawing.Point(11, 41);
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
            "urn:sepade:xsd:pain.008.001.01",
            "urn:swift:xsd:$pain.008.002.01",
            "urn:iso:std:iso:20022:tech:xsd:pain.008.002.02",
            "urn:iso:std:iso:20022:tech:xsd:pain.008.003.02"});
            this.namespaceComboBox.Location = new System.Drawing.Point(115, 38);
            this.namespaceComboBox.Name = "namespaceComboBox";
            this.namespaceComboBox.Size = new System.Drawing.Size(298, 21);
            this.namespaceComboBox.TabIndex = 5;
            this.namespaceComboBox.TextChanged += new System.EventHandler(this.namespaceComboBox_TextChanged);
            // 
            // paymentInformationGroupBox
            // 
            this.paymentInformationGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.paymentInformationGroupBox.Controls.Add(this.paymentInformationCreditorSchemeIdTextBox);
            this.paymentInformationGroupBox.Controls.Add(this.paymentInformationCreditorSchemeIdLabel);
            this.paymentInformationGroupBox.Controls.Add(this.batchBookingComboBox);
            this.paymentInformationGroupBox.Controls.Add(this.batchBookingLabel);
            this.paymentInformationGroupBox.Controls.Add(this.paymentInformationIdTextBox);
            this.paymentInformationGroupBox.Controls.Add(this.paymentInformationIdLabel);
            this.paymentInformationGroupBox.Controls.Add(this.creditorGroupBox);
            this.paymentInformationGroupBox.Controls.Add(this.requestedCollectionDateLabel);
            this.paymentInformationGroupBox.Controls.Add(this.dateOfExecutionDateTimePicker);
            this.paymentInformationGroupBox.Controls.Add(this.categoryPurposeLabel);
            this.paymentInformationGroupBox.Controls.Add(this.categoryPurposeComboBox);
            this.paymentInformationGroupBox.Controls.Add(this.sequenceTypeComboBox);
            this.paymentInformationGroupBox.Controls.Add(this.sequenceTypeLabel);
            this.paymentInformationGroupBox.Controls.Add(this.localInstrumentLabel);
            this.paymentInformationGroupBox.Controls.Add(this.localInstrumentComboBox);
            this.paymentInformationGroupBox.Location = new System.Drawing.Point(3, 157);
            this.paymentInformationGroupBox.Name = "paymentInformationGroupBox";
            this.paymentInformationGroupBox.Size = new System.Drawing.Size(444, 349);
            this.paymentInformationGroupBox.TabIndex = 7;
            this.paymentInformationGroupBox.TabStop = false;
            this.paymentInformationGroupBox.Text = "SEPA Direct Debit Payment Information";
            // 
            // paymentInformationCreditorSchemeIdTextBox
            // 
            this.paymentInformationCreditorSchemeIdTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.paymentInformationCreditorSchemeIdTextBox.CausesValidation = false;
            this.paymentInformationCreditorSchemeIdTextBox.Location = new System.Drawing.Point(160, 314);
            this.paymentInformationCreditorSchemeIdTextBox.Name = "paymentInformationCreditorSchemeIdTextBox";
            this.paymentInformationCreditorSchemeIdTextBox.Size = new System.Drawing.Size(250, 20);
            this.paymentInformationCreditorSchemeIdTextBox.TabIndex = 14;
            this.paymentInformationCreditorSchemeIdTextBox.TextChanged += new System.EventHandler(this.paymentInformationCreditorSchemeIdTextBox_TextChanged);
            // 
            // paymentInformationCreditorSchemeIdLabel
            // 
            this.paymentInformationCreditorSchemeIdLabel.AutoSize = true;
            this.paymentInformationCreditorSchemeIdLabel.Location = new System.Drawing.Point(32, 317);
            this.paymentInformationCreditorSchemeIdLabel.Name = "paymentInformationCreditorSchemeIdLabel";
            this.paymentInformationCreditorSchemeIdLabel.Size = new System.Drawing.Size(102, 13);
            this.paymentInformationCreditorSchemeIdLabel.TabIndex = 13;
            this.paymentInformationCreditorSchemeIdLabel.Text = "Creditor Scheme ID:";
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
            this.batchBookingComboBox.Location = new System.Drawing.Point(160, 81);
            this.batchBookingComboBox.Name = "batchBookingComboBox";
            this.batchBookingComboBox.Size = new System.Drawing.Size(250, 21);
            this.batchBookingComboBox.TabIndex = 5;
            this.batchBookingComboBox.SelectedIndexChanged += new System.EventHandler(this.batchBookingComboBox_SelectedIndexChanged);
            // 
            // batchBookingLabel
            // 
            this.batchBookingLabel.AutoSize = true;
            this.batchBookingLabel.Location = new System.Drawing.Point(32, 84);
            this.batchBookingLabel.Name = "batchBookingLabel";
            this.batchBookingLabel.Size = new System.Drawing.Size(80, 13);
            this.batchBookingLabel.TabIndex = 4;
            this.batchBookingLabel.Text = "Batch Booking:";
            // 
            // paymentInformationIdTextBox
            // 
            this.paymentInformationIdTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.paymentInformationIdTextBox.CausesValidation = false;
            this.paymentInformationIdTextBox.Location = new System.Drawing.Point(160, 28);
            this.paymentInformationIdTextBox.MaxLength = 35;
            this.paymentInformationIdTextBox.Name = "paymentInformationIdTextBox";
            this.paymentInformationIdTextBox.Size = new System.Drawing.Size(250, 20);
            this.paymentInformationIdTextBox.TabIndex = 1;
            this.paymentInformationIdTextBox.TextChanged += new System.EventHandler(this.paymentInformationIdTextBox_TextChanged);
            // 
            // paymentInformationIdLabel
            // 
            this.paymentInformationIdLabel.AutoSize = true;
            this.paymentInformationIdLabel.Location = new System.Drawing.Point(32, 31);
            this.paymentInformationIdLabel.Name = "paymentInformationIdLabel";
            this.paymentInformationIdLabel.Size = new System.Drawing.Size(120, 13);
            this.paymentInformationIdLabel.TabIndex = 0;
            this.paymentInformationIdLabel.Text = "Payment Information ID:";
            // 
            // creditorGroupBox
            // 
            this.creditorGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.creditorGroupBox.Controls.Add(this.creditorBicTextBox);
            this.creditorGroupBox.Controls.Add(this.creditorIbanTextBox);
            this.creditorGroupBox.Controls.Add(this.creditorBicLabel);
            this.creditorGroupBox.Controls.Add(this.creditorNameTextBox);
            this.creditorGroupBox.Controls.Add(this.creditorIbanLabel);
            this.creditorGroupBox.Controls.Add(this.creditorNameLabel);
            this.creditorGroupBox.Location = new System.Drawing.Point(6, 113);
            this.creditorGroupBox.Name = "creditorGroupBox";
            this.creditorGroupBox.Size = new System.Drawing.Size(432, 111);
            this.creditorGroupBox.TabIndex = 6;
            this.creditorGroupBox.TabStop = false;
            this.creditorGroupBox.Text = "Creditor";
            // 
            // creditorBicTextBox
            // 
            this.creditorBicTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.creditorBicTextBox.CausesValidation = false;
            this.creditorBicTextBox.Location = new System.Drawing.Point(69, 76);
            this.creditorBicTextBox.MaxLength = 11;
            this.creditorBicTextBox.Name = "creditorBicTextBox";
            this.creditorBicTextBox.Size = new System.Drawing.Size(335, 20);
            this.creditorBicTextBox.TabIndex = 5;
            this.creditorBicTextBox.TextChanged += new System.EventHandler(this.creditorBicTextBox_TextChanged);
            // 
            // creditorIbanTextBox
            // 
            this.creditorIbanTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.creditorIbanTextBox.CausesValidation = false;
            this.creditorIbanTextBox.Location = new System.Drawing.Point(69, 50);
            this.creditorIbanTextBox.MaxLength = 34;
            this.creditorIbanTextBox.Name = "creditorIbanTextBox";
            this.creditorIbanTextBox.Size = new System.Drawing.Size(335, 20);
            this.creditorIbanTextBox.TabIndex = 3;
            this.creditorIbanTextBox.TextChanged += new System.EventHandler(this.creditorIbanTextBox_TextChanged);
            // 
            // creditorBicLabel
            // 
            this.creditorBicLabel.AutoSize = true;
            this.creditorBicLabel.Location = new System.Drawing.Point(25, 79);
            this.creditorBicLabel.Name = "creditorBicLabel";
            this.creditorBicLabel.Size = new System.Drawing.Size(27, 13);
            this.creditorBicLabel.TabIndex = 4;
            this.creditorBicLabel.Text = "BIC:";
            // 
            // creditorNameTextBox
            // 
            this.creditorNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.creditorNameTextBox.CausesValidation = false;
            this.creditorNameTextBox.Location = new System.Drawing.Point(69, 24);
            this.creditorNameTextBox.MaxLength = 70;
            this.creditorNameTextBox.Name = "creditorNameTextBox";
            this.creditorNameTextBox.Size = new System.Drawing.Size(335, 20);
            this.creditorNameTextBox.TabIndex = 1;
            this.creditorNameTextBox.TextChanged += new System.EventHandler(this.creditorNameTextBox_TextChanged);
            // 
            // creditorIbanLabel
            // 
            this.creditorIbanLabel.AutoSize = true;
            this.creditorIbanLabel.Location = new System.Drawing.Point(25, 53);
            this.creditorIbanLabel.Name = "creditorIbanLabel";
            this.creditorIbanLabel.Size = new System.Drawing.Size(35, 13);
            this.creditorIbanLabel.TabIndex = 2;
            this.creditorIbanLabel.Text = "IBAN:";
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
            // requestedCollectionDateLabel
            // 
            this.requestedCollectionDateLabel.AutoSize = true;
            this.requestedCollectionDateLabel.Location = new System.Drawing.Point(32, 239);
            this.requestedCollectionDateLabel.Name = "requestedCollectionDateLabel";
            this.requestedCollectionDateLabel.Size = new System.Drawing.Size(108, 13);
            this.requestedCollectionDateLabel.TabIndex = 7;
            this.requestedCollectionDateLabel.Text = "Req. Collection Date:";
            // 
            // dateOfExecutionDateTimePicker
            // 
            this.dateOfExecutionDateTimePicker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dateOfExecutionDateTimePicker.CausesValidation = false;
            this.dateOfExecutionDateTimePicker.Location = new System.Drawing.Point(160, 233);
            this.dateOfExecutionDateTimePicker.Name = "dateOfExecutionDateTimePicker";
            this.dateOfExecutionDateTimePicker.Size = new System.Drawing.Size(250, 20);
            this.dateOfExecutionDateTimePicker.TabIndex = 8;
            this.dateOfExecutionDateTimePicker.ValueChanged += new System.EventHandler(this.dateOfExecutionDateTimePicker_ValueChanged);
            // 
            // categoryPurposeLabel
            // 
            this.categoryPurposeLabel.AutoSize = true;
            this.categoryPurposeLabel.Location = new System.Drawing.Point(32, 57);
            this.categoryPurposeLabel.Name = "categoryPurposeLabel";
            this.categoryPurposeLabel.Size = new System.Drawing.Size(94, 13);
            this.categoryPurposeLabel.TabIndex = 2;
            this.categoryPurposeLabel.Text = "Category Purpose:";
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
            this.categoryPurposeComboBox.Location = new System.Drawing.Point(160, 54);
            this.categoryPurposeComboBox.Name = "categoryPurposeComboBox";
            this.categoryPurposeComboBox.Size = new System.Drawing.Size(250, 21);
            this.categoryPurposeComboBox.TabIndex = 3;
            this.categoryPurposeComboBox.SelectedIndexChanged += new System.EventHandler(this.categoryPurposeComboBox_SelectedIndexChanged);
            // 
            // transactionInformationGroupBox
            // 
            this.transactionInformationGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.transactionInformationGroupBox.Controls.Add(this.purposeCodeLabel);
            this.transactionInformationGroupBox.Controls.Add(this.purposeCodeComboBox);
            this.transactionInformationGroupBox.Controls.Add(this.endToEndReferenceTextBox);
            this.transactionInformationGroupBox.Controls.Add(this.mandateRelatedInformationGroupBox);
            this.transactionInformationGroupBox.Controls.Add(this.endToEndReferenceLabel);
            this.transactionInformationGroupBox.Controls.Add(this.debtorGroupBox);
            this.transactionInformationGroupBox.Controls.Add(this.eurLabel);
            this.transactionInformationGroupBox.Controls.Add(this.instructedAmountLabel);
            this.transactionInformationGroupBox.Controls.Add(this.instructedAmountTextBox);
            this.transactionInformationGroupBox.Controls.Add(this.remittanceInfoLabel);
            this.transactionInformationGroupBox.Controls.Add(this.remittanceInfoTextBox);
            this.transactionInformationGroupBox.Location = new System.Drawing.Point(3, 512);
            this.transactionInformationGroupBox.Name = "transactionInformationGroupBox";
            this.transactionInformationGroupBox.Size = new System.Drawing.Size(444, 334);
            this.transactionInformationGroupBox.TabIndex = 8;
            this.transactionInformationGroupBox.TabStop = false;
            this.transactionInformationGroupBox.Text = "SEPA Direct Debit Transaction Information";
            // 
            // purposeCodeLabel
            // 
            this.purposeCodeLabel.AutoSize = true;
            this.purposeCodeLabel.Location = new System.Drawing.Point(32, 100);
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
            this.purposeCodeComboBox.Location = new System.Drawing.Point(160, 97);
            this.purposeCodeComboBox.Name = "purposeCodeComboBox";
            this.purposeCodeComboBox.Size = new System.Drawing.Size(250, 21);
            this.purposeCodeComboBox.TabIndex = 8;
            this.purposeCodeComboBox.SelectedIndexChanged += new System.EventHandler(this.purposeCodeComboBox_SelectedIndexChanged);
            // 
            // endToEndReferenceTextBox
            // 
            this.endToEndReferenceTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.endToEndReferenceTextBox.CausesValidation = false;
            this.endToEndReferenceTextBox.Location = new System.Drawing.Point(160, 71);
            this.endToEndReferenceTextBox.MaxLength = 35;
            this.endToEndReferenceTextBox.Name = "endToEndReferenceTextBox";
            this.endToEndReferenceTextBox.Size = new System.Drawing.Size(250, 20);
            this.endToEndReferenceTextBox.TabIndex = 6;
            this.endToEndReferenceTextBox.TextChanged += new System.EventHandler(this.endToEndReferenceTextBox_TextChanged);
            // 
            // endToEndReferenceLabel
            // 
            this.endToEndReferenceLabel.AutoSize = true;
            this.endToEndReferenceLabel.Location = new System.Drawing.Point(32, 74);
            this.endToEndReferenceLabel.Name = "endToEndReferenceLabel";
            this.endToEndReferenceLabel.Size = new System.Drawing.Size(115, 13);
            this.endToEndReferenceLabel.TabIndex = 5;
            this.endToEndReferenceLabel.Text = "End-to-end Reference:";
            // 
            // eurLabel
            // 
            this.eurLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.eurLabel.AutoSize = true;
            this.eurLabel.Location = new System.Drawing.Point(380, 22);
            this.eurLabel.Name = "eurLabel";
            this.eurLabel.Size = new System.Drawing.Size(30, 13);
            this.eurLabel.TabIndex = 2;
            this.eurLabel.Text = "EUR";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.initiatingPartyBankIdTextBox);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.initiatingPartyNameLabel);
            this.groupBox1.Controls.Add(this.initiatingPartyNameTextBox);
            this.groupBox1.Location = new System.Drawing.Point(3, 65);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(444, 86);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Initiating Party";
            // 
            // initiatingPartyBankIdTextBox
            // 
            this.initiatingPartyBankIdTextBox.Location = new System.Drawing.Point(76, 50);
            this.initiatingPartyBankIdTextBox.Name = "initiatingPartyBankIdTextBox";
            this.initiatingPartyBankIdTextBox.Size = new System.Drawing.Size(334, 20);
            this.initiatingPartyBankIdTextBox.TabIndex = 3;
            this.initiatingPartyBankIdTextBox.TextChanged += new System.EventHandler(this.initiatingPartyBankIdTextBox_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(22, 53);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "BankId:";
            // 
            // SepaDirectDebitPaymentInitiationPanel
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
            this.Name = "SepaDirectDebitPaymentInitiationPanel";
            this.Size = new System.Drawing.Size(450, 849);
            this.debtorGroupBox.ResumeLayout(false);
            this.debtorGroupBox.PerformLayout();
            this.mandateRelatedInformationGroupBox.ResumeLayout(false);
            this.mandateRelatedInformationGroupBox.PerformLayout();
            this.paymentInformationGroupBox.ResumeLayout(false);
            this.paymentInformationGroupBox.PerformLayout();
            this.creditorGroupBox.ResumeLayout(false);
            this.creditorGroupBox.PerformLayout();
            this.transactionInformationGroupBox.ResumeLayout(false);
            this.transactionInformationGroupBox.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
