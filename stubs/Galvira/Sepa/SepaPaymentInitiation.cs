// Stand-in for Galvira.Sepa (outside SEPA library, served by no registry): the message, its group header and initiating party.
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Xml;

namespace Galvira.Sepa
{
    public abstract class SepaMessage
    {
        public abstract SepaMessageType MessageType { get; }

        internal abstract void Read(XmlElement aMessage, SepaXmlReader aReader);

        internal abstract void Write(XmlWriter aWriter, SepaMessageInfo aMessageInfo);
    }

    public class SepaPartyIdentification
    {
        private string m_sName;
        private string m_sBankPartyIdentification;

        public string Name
        {
            get { return m_sName; }
            set { m_sName = SepaText.Check(value, 70, "Name"); }
        }

        public string BankPartyIdentification
        {
            get { return m_sBankPartyIdentification; }
            set { m_sBankPartyIdentification = SepaText.Check(value, 35, "Bank party identification"); }
        }
    }

    public class SepaPaymentInformations : Collection<SepaPaymentInformation>
    {
    }

    /// <summary>A payment initiation: group header (message id, creation time, counts, control sum,
    /// initiating party) and its payment groups.</summary>
    public abstract class SepaPaymentInitiation : SepaMessage
    {
        private readonly SepaPartyIdentification m_aInitiatingParty = new SepaPartyIdentification();
        private readonly SepaPaymentInformations m_aPaymentInformations = new SepaPaymentInformations();
        private string m_sMessageIdentification = Guid.NewGuid().ToString("N");

        public SepaPartyIdentification InitiatingParty
        {
            get { return m_aInitiatingParty; }
        }

        public SepaPaymentInformations PaymentInformations
        {
            get { return m_aPaymentInformations; }
        }

        public abstract SepaPaymentInformation NewPaymentInformation();

        internal override void Read(XmlElement aMessage, SepaXmlReader aReader)
        {
            XmlElement aHeader = aReader.Element(aMessage, "GrpHdr");
            if (aHeader == null)
            {
                throw new FormatException("The message has no group header.");
            }
            m_sMessageIdentification = aReader.Required(aHeader, "MsgId");
            aReader.Party(aHeader, "InitgPty", m_aInitiatingParty);
            SepaTriState nHeaderBatchBooking = aReader.TriState(aHeader, "BtchBookg");
            foreach (XmlElement aGroupElement in aReader.Elements(aMessage, "PmtInf"))
            {
                SepaPaymentInformation aGroup = NewPaymentInformation();
                aGroup.Read(aGroupElement, aReader);
                if (aReader.MessageInfo.IsFirstScheme)
                {
                    aGroup.BatchBooking = nHeaderBatchBooking;
                }
                m_aPaymentInformations.Add(aGroup);
            }
        }

        internal override void Write(XmlWriter aWriter, SepaMessageInfo aMessageInfo)
        {
            int nTransactions = 0;
            decimal dControlSum = 0;
            foreach (SepaPaymentInformation aGroup in m_aPaymentInformations)
            {
                nTransactions += aGroup.TransactionInformations.Count;
                dControlSum += aGroup.ControlSum;
            }
            aWriter.WriteStartElement("GrpHdr");
            aWriter.WriteElementString("MsgId", m_sMessageIdentification);
            aWriter.WriteElementString("CreDtTm", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture));
            if (aMessageInfo.IsFirstScheme && m_aPaymentInformations.Count > 0)
            {
                SepaXmlWriter.TriState(aWriter, "BtchBookg", m_aPaymentInformations[0].BatchBooking);
            }
            aWriter.WriteElementString("NbOfTxs", nTransactions.ToString(CultureInfo.InvariantCulture));
            aWriter.WriteElementString("CtrlSum", SepaXmlWriter.Amount(dControlSum));
            if (aMessageInfo.IsFirstScheme)
            {
                aWriter.WriteElementString("Grpg", "MIXD");
            }
            SepaXmlWriter.Party(aWriter, "InitgPty", m_aInitiatingParty, aMessageInfo);
            aWriter.WriteEndElement();
            foreach (SepaPaymentInformation aGroup in m_aPaymentInformations)
            {
                aGroup.Write(aWriter, aMessageInfo);
            }
        }
    }

    public class SepaCreditTransferPaymentInitiation : SepaPaymentInitiation
    {
        public override SepaMessageType MessageType
        {
            get { return SepaMessageType.pain001; }
        }

        public override SepaPaymentInformation NewPaymentInformation()
        {
            return new SepaCreditTransferPaymentInformation();
        }
    }

    public class SepaDirectDebitPaymentInitiation : SepaPaymentInitiation
    {
        public override SepaMessageType MessageType
        {
            get { return SepaMessageType.pain008; }
        }

        public override SepaPaymentInformation NewPaymentInformation()
        {
            return new SepaDirectDebitPaymentInformation();
        }
    }

    /// <summary>Length check of the free texts.</summary>
    internal static class SepaText
    {
        internal static string Check(string sText, int nMaxLength, string sWhat)
        {
            if (sText != null && sText.Length > nMaxLength)
            {
                throw new ArgumentException(String.Format("{0} is longer than {1} characters.", sWhat, nMaxLength));
            }
            return sText;
        }
    }
}
