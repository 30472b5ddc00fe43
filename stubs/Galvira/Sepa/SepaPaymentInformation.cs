// Stand-in for Galvira.Sepa (outside SEPA library, served by no registry): the payment groups (PmtInf) of credit transfers and direct debits.
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Xml;

namespace Galvira.Sepa
{
    public class SepaTransactionInformations : Collection<SepaTransactionInformation>
    {
    }

    public abstract class SepaPaymentInformation
    {
        private readonly SepaTransactionInformations m_aTransactionInformations = new SepaTransactionInformations();
        private string m_sPaymentInformationIdentification = Guid.NewGuid().ToString("N");

        public SepaTransactionInformations TransactionInformations
        {
            get { return m_aTransactionInformations; }
        }

        public abstract SepaTransactionInformation NewTransactionInformation();

        public string PaymentInformationIdentification
        {
            get { return m_sPaymentInformationIdentification; }
            set { m_sPaymentInformationIdentification = SepaText.Check(value, 35, "Payment information identification"); }
        }

        public string CategoryPurpose { get; set; }

        public SepaTriState BatchBooking { get; set; }

        internal decimal ControlSum
        {
            get
            {
                decimal dSum = 0;
                foreach (SepaTransactionInformation aTransaction in m_aTransactionInformations)
                {
                    dSum += aTransaction.Amount;
                }
                return dSum;
            }
        }

        internal virtual void Read(XmlElement aGroup, SepaXmlReader aReader)
        {
            PaymentInformationIdentification = aReader.Required(aGroup, "PmtInfId");
            BatchBooking = aReader.TriState(aGroup, "BtchBookg");
            CategoryPurpose = aReader.Code(aGroup, "PmtTpInf/CtgyPurp");
            foreach (XmlElement aTransactionElement in aReader.Elements(aGroup, TransactionTag))
            {
                SepaTransactionInformation aTransaction = NewTransactionInformation();
                aTransaction.Read(aTransactionElement, aReader);
                m_aTransactionInformations.Add(aTransaction);
            }
        }

        internal abstract string TransactionTag { get; }

        internal abstract void Write(XmlWriter aWriter, SepaMessageInfo aMessageInfo);

        /// <summary>PmtInfId, PmtMtd and, in the later schemes, BtchBookg, NbOfTxs and CtrlSum.</summary>
        protected void WriteHead(XmlWriter aWriter, SepaMessageInfo aMessageInfo, string sPaymentMethod)
        {
            if (String.IsNullOrEmpty(m_sPaymentInformationIdentification))
            {
                throw new InvalidOperationException("The payment information identification is missing.");
            }
            aWriter.WriteElementString("PmtInfId", m_sPaymentInformationIdentification);
            aWriter.WriteElementString("PmtMtd", sPaymentMethod);
            if (!aMessageInfo.IsFirstScheme)
            {
                SepaXmlWriter.TriState(aWriter, "BtchBookg", BatchBooking);
                aWriter.WriteElementString("NbOfTxs", m_aTransactionInformations.Count.ToString(CultureInfo.InvariantCulture));
                aWriter.WriteElementString("CtrlSum", SepaXmlWriter.Amount(ControlSum));
            }
        }

        /// <summary>The category purpose: a code element in the later schemes, the plain code in the first.</summary>
        protected void WriteCategoryPurpose(XmlWriter aWriter, SepaMessageInfo aMessageInfo)
        {
            if (aMessageInfo.IsFirstScheme)
            {
                if (!String.IsNullOrEmpty(CategoryPurpose))
                {
                    aWriter.WriteElementString("CtgyPurp", CategoryPurpose);
                }
            }
            else
            {
                SepaXmlWriter.Code(aWriter, "CtgyPurp", CategoryPurpose);
            }
        }

        protected void WriteTransactions(XmlWriter aWriter, SepaMessageInfo aMessageInfo)
        {
            if (m_aTransactionInformations.Count == 0)
            {
                throw new InvalidOperationException("Payment information " + m_sPaymentInformationIdentification + " holds no transaction.");
            }
            foreach (SepaTransactionInformation aTransaction in m_aTransactionInformations)
            {
                aTransaction.Write(aWriter, aMessageInfo, this);
            }
        }
    }

    public class SepaCreditTransferPaymentInformation : SepaPaymentInformation
    {
        private readonly SepaPartyIdentification m_aDebtor = new SepaPartyIdentification();

        public SepaCreditTransferPaymentInformation()
        {
            RequestedExecutionDate = DateTime.Today;
        }

        public SepaPartyIdentification Debtor
        {
            get { return m_aDebtor; }
        }

        public SepaIBAN DebtorAccountIBAN { get; set; }

        public SepaBIC DebtorAgentBIC { get; set; }

        public DateTime RequestedExecutionDate { get; set; }

        /// <summary>NORM, HIGH or null for the bank's default.</summary>
        public string InstructionPriority { get; set; }

        public override SepaTransactionInformation NewTransactionInformation()
        {
            return new SepaCreditTransferTransactionInformation();
        }

        internal override string TransactionTag
        {
            get { return "CdtTrfTxInf"; }
        }

        internal override void Read(XmlElement aGroup, SepaXmlReader aReader)
        {
            base.Read(aGroup, aReader);
            InstructionPriority = aReader.Text(aGroup, "PmtTpInf/InstrPrty");
            RequestedExecutionDate = aReader.Date(aGroup, "ReqdExctnDt");
            aReader.Party(aGroup, "Dbtr", m_aDebtor);
            DebtorAccountIBAN = aReader.IBAN(aGroup, "DbtrAcct");
            DebtorAgentBIC = aReader.BIC(aGroup, "DbtrAgt");
        }

        internal override void Write(XmlWriter aWriter, SepaMessageInfo aMessageInfo)
        {
            aWriter.WriteStartElement("PmtInf");
            WriteHead(aWriter, aMessageInfo, "TRF");
            aWriter.WriteStartElement("PmtTpInf");
            if (InstructionPriority != null)
            {
                aWriter.WriteElementString("InstrPrty", InstructionPriority);
            }
            SepaXmlWriter.Code(aWriter, "SvcLvl", "SEPA");
            WriteCategoryPurpose(aWriter, aMessageInfo);
            aWriter.WriteEndElement();
            SepaXmlWriter.Date(aWriter, "ReqdExctnDt", RequestedExecutionDate);
            SepaXmlWriter.Party(aWriter, "Dbtr", m_aDebtor, aMessageInfo);
            SepaXmlWriter.Account(aWriter, "DbtrAcct", DebtorAccountIBAN);
            SepaXmlWriter.Agent(aWriter, "DbtrAgt", DebtorAgentBIC, true, aMessageInfo);
            aWriter.WriteElementString("ChrgBr", "SLEV");
            WriteTransactions(aWriter, aMessageInfo);
            aWriter.WriteEndElement();
        }
    }

    public class SepaDirectDebitPaymentInformation : SepaPaymentInformation
    {
        private static readonly string[] s_aSequenceTypes = { "FRST", "RCUR", "OOFF", "FNAL" };

        private readonly SepaPartyIdentification m_aCreditor = new SepaPartyIdentification();
        private string m_sSequenceType = "FRST";
        private string m_sCreditorSchemeIdentification;

        public SepaDirectDebitPaymentInformation()
        {
            RequestedCollectionDate = DateTime.Today;
            LocalInstrumentCode = "CORE";
        }

        public SepaPartyIdentification Creditor
        {
            get { return m_aCreditor; }
        }

        public SepaIBAN CreditorAccountIBAN { get; set; }

        public SepaBIC CreditorAgentBIC { get; set; }

        public DateTime RequestedCollectionDate { get; set; }

        /// <summary>CORE, B2B or null.</summary>
        public string LocalInstrumentCode { get; set; }

        /// <summary>FRST, RCUR, OOFF or FNAL; anything else is refused.</summary>
        public string SequenceType
        {
            get { return m_sSequenceType; }
            set
            {
                if (Array.IndexOf(s_aSequenceTypes, value) < 0)
                {
                    throw new ArgumentException(String.Format("\"{0}\" is no sequence type (FRST, RCUR, OOFF, FNAL).", value));
                }
                m_sSequenceType = value;
            }
        }

        public string CreditorSchemeIdentification
        {
            get { return m_sCreditorSchemeIdentification; }
            set { m_sCreditorSchemeIdentification = SepaText.Check(value, 35, "Creditor scheme identification"); }
        }

        public override SepaTransactionInformation NewTransactionInformation()
        {
            return new SepaDirectDebitTransactionInformation();
        }

        internal override string TransactionTag
        {
            get { return "DrctDbtTxInf"; }
        }

        internal override void Read(XmlElement aGroup, SepaXmlReader aReader)
        {
            base.Read(aGroup, aReader);
            LocalInstrumentCode = aReader.Code(aGroup, "PmtTpInf/LclInstrm");
            SequenceType = aReader.Required(aGroup, "PmtTpInf/SeqTp");
            RequestedCollectionDate = aReader.Date(aGroup, "ReqdColltnDt");
            aReader.Party(aGroup, "Cdtr", m_aCreditor);
            CreditorAccountIBAN = aReader.IBAN(aGroup, "CdtrAcct");
            CreditorAgentBIC = aReader.BIC(aGroup, "CdtrAgt");
            CreditorSchemeIdentification = aReader.Text(aGroup, aReader.MessageInfo.IsFirstScheme
                ? "DrctDbtTxInf/DrctDbtTx/CdtrSchmeId/Id/PrvtId/OthrId/Id" : "CdtrSchmeId/Id/PrvtId/Othr/Id");
        }

        internal override void Write(XmlWriter aWriter, SepaMessageInfo aMessageInfo)
        {
            if (String.IsNullOrEmpty(m_sCreditorSchemeIdentification))
            {
                throw new InvalidOperationException("The creditor scheme identification is missing.");
            }
            aWriter.WriteStartElement("PmtInf");
            WriteHead(aWriter, aMessageInfo, "DD");
            aWriter.WriteStartElement("PmtTpInf");
            SepaXmlWriter.Code(aWriter, "SvcLvl", "SEPA");
            SepaXmlWriter.Code(aWriter, "LclInstrm", LocalInstrumentCode);
            aWriter.WriteElementString("SeqTp", m_sSequenceType);
            WriteCategoryPurpose(aWriter, aMessageInfo);
            aWriter.WriteEndElement();
            SepaXmlWriter.Date(aWriter, "ReqdColltnDt", RequestedCollectionDate);
            SepaXmlWriter.Party(aWriter, "Cdtr", m_aCreditor, aMessageInfo);
            SepaXmlWriter.Account(aWriter, "CdtrAcct", CreditorAccountIBAN);
            SepaXmlWriter.Agent(aWriter, "CdtrAgt", CreditorAgentBIC, true, aMessageInfo);
            aWriter.WriteElementString("ChrgBr", "SLEV");
            if (!aMessageInfo.IsFirstScheme)
            {
                WriteCreditorSchemeIdentification(aWriter, aMessageInfo);
            }
            WriteTransactions(aWriter, aMessageInfo);
            aWriter.WriteEndElement();
        }

        /// <summary>CdtrSchmeId: per group (Othr, SchmeNm SEPA) in the later schemes, per direct debit
        /// (OthrId, IdTp SEPA) in the first.</summary>
        internal void WriteCreditorSchemeIdentification(XmlWriter aWriter, SepaMessageInfo aMessageInfo)
        {
            aWriter.WriteStartElement("CdtrSchmeId");
            aWriter.WriteStartElement("Id");
            aWriter.WriteStartElement("PrvtId");
            if (aMessageInfo.IsFirstScheme)
            {
                aWriter.WriteStartElement("OthrId");
                aWriter.WriteElementString("Id", m_sCreditorSchemeIdentification);
                aWriter.WriteElementString("IdTp", "SEPA");
            }
            else
            {
                aWriter.WriteStartElement("Othr");
                aWriter.WriteElementString("Id", m_sCreditorSchemeIdentification);
                aWriter.WriteStartElement("SchmeNm");
                aWriter.WriteElementString("Prtry", "SEPA");
                aWriter.WriteEndElement();
            }
            aWriter.WriteEndElement();
            aWriter.WriteEndElement();
            aWriter.WriteEndElement();
            aWriter.WriteEndElement();
        }
    }
}
