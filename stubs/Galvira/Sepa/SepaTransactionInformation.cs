// Stand-in for Galvira.Sepa (outside SEPA library, served by no registry): the transactions (CdtTrfTxInf, DrctDbtTxInf) of a payment group.
using System;
using System.Xml;

namespace Galvira.Sepa
{
    public abstract class SepaTransactionInformation
    {
        private decimal m_dAmount;
        private string m_sRemittanceInformation;
        private string m_sEndToEndId = "NOTPROVIDED";

        /// <summary>The amount in euro: 0.01 to 999,999,999.99 with at most two decimals.</summary>
        public decimal Amount
        {
            get { return m_dAmount; }
            set
            {
                if (value < 0.01m || value > 999999999.99m || decimal.Round(value, 2) != value)
                {
                    throw new ArgumentOutOfRangeException("value", value, "The amount must lie between 0.01 and 999,999,999.99 with at most two decimals.");
                }
                m_dAmount = value;
            }
        }

        /// <summary>Unstructured remittance information.</summary>
        public string RemittanceInformation
        {
            get { return m_sRemittanceInformation; }
            set { m_sRemittanceInformation = SepaText.Check(value, 140, "Remittance information"); }
        }

        /// <summary>Written as NOTPROVIDED when empty.</summary>
        public string EndToEndId
        {
            get { return m_sEndToEndId; }
            set { m_sEndToEndId = SepaText.Check(value, 35, "End to end id"); }
        }

        public string PurposeCode { get; set; }

        internal virtual void Read(XmlElement aTransaction, SepaXmlReader aReader)
        {
            EndToEndId = aReader.Required(aTransaction, "PmtId/EndToEndId");
            PurposeCode = aReader.Code(aTransaction, "Purp");
            RemittanceInformation = aReader.Text(aTransaction, "RmtInf/Ustrd");
        }

        internal abstract void Write(XmlWriter aWriter, SepaMessageInfo aMessageInfo, SepaPaymentInformation aGroup);

        protected void WriteHead(XmlWriter aWriter)
        {
            if (m_dAmount == 0)
            {
                throw new InvalidOperationException("The amount of transaction " + m_sEndToEndId + " is missing.");
            }
            aWriter.WriteStartElement("PmtId");
            aWriter.WriteElementString("EndToEndId", String.IsNullOrEmpty(m_sEndToEndId) ? "NOTPROVIDED" : m_sEndToEndId);
            aWriter.WriteEndElement();
        }

        protected void WriteTail(XmlWriter aWriter)
        {
            SepaXmlWriter.Code(aWriter, "Purp", PurposeCode);
            if (!String.IsNullOrEmpty(m_sRemittanceInformation))
            {
                aWriter.WriteStartElement("RmtInf");
                aWriter.WriteElementString("Ustrd", m_sRemittanceInformation);
                aWriter.WriteEndElement();
            }
        }
    }

    public class SepaCreditTransferTransactionInformation : SepaTransactionInformation
    {
        private readonly SepaPartyIdentification m_aCreditor = new SepaPartyIdentification();

        public SepaPartyIdentification Creditor
        {
            get { return m_aCreditor; }
        }

        public SepaIBAN CreditorAccountIBAN { get; set; }

        public SepaBIC CreditorAgentBIC { get; set; }

        internal override void Read(XmlElement aTransaction, SepaXmlReader aReader)
        {
            base.Read(aTransaction, aReader);
            Amount = aReader.Amount(aTransaction, "Amt/InstdAmt");
            CreditorAgentBIC = aReader.BIC(aTransaction, "CdtrAgt");
            aReader.Party(aTransaction, "Cdtr", m_aCreditor);
            CreditorAccountIBAN = aReader.IBAN(aTransaction, "CdtrAcct");
        }

        internal override void Write(XmlWriter aWriter, SepaMessageInfo aMessageInfo, SepaPaymentInformation aGroup)
        {
            aWriter.WriteStartElement("CdtTrfTxInf");
            WriteHead(aWriter);
            aWriter.WriteStartElement("Amt");
            SepaXmlWriter.Amount(aWriter, Amount);
            aWriter.WriteEndElement();
            SepaXmlWriter.Agent(aWriter, "CdtrAgt", CreditorAgentBIC, false, aMessageInfo);
            SepaXmlWriter.Party(aWriter, "Cdtr", m_aCreditor, aMessageInfo);
            SepaXmlWriter.Account(aWriter, "CdtrAcct", CreditorAccountIBAN);
            WriteTail(aWriter);
            aWriter.WriteEndElement();
        }
    }

    public class SepaDirectDebitTransactionInformation : SepaTransactionInformation
    {
        private readonly SepaPartyIdentification m_aDebtor = new SepaPartyIdentification();
        private string m_sMandateIdentification;

        public SepaPartyIdentification Debtor
        {
            get { return m_aDebtor; }
        }

        public SepaIBAN DebtorAccountIBAN { get; set; }

        public SepaBIC DebtorAgentBIC { get; set; }

        public string MandateIdentification
        {
            get { return m_sMandateIdentification; }
            set { m_sMandateIdentification = SepaText.Check(value, 35, "Mandate identification"); }
        }

        /// <summary>DateTime.MinValue while unset.</summary>
        public DateTime MandateDateOfSignature { get; set; }

        internal override void Read(XmlElement aTransaction, SepaXmlReader aReader)
        {
            base.Read(aTransaction, aReader);
            Amount = aReader.Amount(aTransaction, "InstdAmt");
            MandateIdentification = aReader.Required(aTransaction, "DrctDbtTx/MndtRltdInf/MndtId");
            MandateDateOfSignature = aReader.Date(aTransaction, "DrctDbtTx/MndtRltdInf/DtOfSgntr");
            DebtorAgentBIC = aReader.BIC(aTransaction, "DbtrAgt");
            aReader.Party(aTransaction, "Dbtr", m_aDebtor);
            DebtorAccountIBAN = aReader.IBAN(aTransaction, "DbtrAcct");
        }

        internal override void Write(XmlWriter aWriter, SepaMessageInfo aMessageInfo, SepaPaymentInformation aGroup)
        {
            if (String.IsNullOrEmpty(m_sMandateIdentification) || MandateDateOfSignature == DateTime.MinValue)
            {
                throw new InvalidOperationException("The mandate identification or its date of signature is missing in transaction " + EndToEndId + ".");
            }
            aWriter.WriteStartElement("DrctDbtTxInf");
            WriteHead(aWriter);
            SepaXmlWriter.Amount(aWriter, Amount);
            aWriter.WriteStartElement("DrctDbtTx");
            aWriter.WriteStartElement("MndtRltdInf");
            aWriter.WriteElementString("MndtId", m_sMandateIdentification);
            SepaXmlWriter.Date(aWriter, "DtOfSgntr", MandateDateOfSignature);
            aWriter.WriteEndElement();
            if (aMessageInfo.IsFirstScheme)
            {
                ((SepaDirectDebitPaymentInformation)aGroup).WriteCreditorSchemeIdentification(aWriter, aMessageInfo);
            }
            aWriter.WriteEndElement();
            SepaXmlWriter.Agent(aWriter, "DbtrAgt", DebtorAgentBIC, true, aMessageInfo);
            SepaXmlWriter.Party(aWriter, "Dbtr", m_aDebtor, aMessageInfo);
            SepaXmlWriter.Account(aWriter, "DbtrAcct", DebtorAccountIBAN);
            WriteTail(aWriter);
            aWriter.WriteEndElement();
        }
    }
}
