// Stand-in for Galvira.Sepa (outside SEPA library, served by no registry): SepaMessageInfo, the message type, version and XML namespace of a SEPA file.
using System;

namespace Galvira.Sepa
{
    public sealed class SepaMessageInfo
    {
        private readonly SepaMessageType m_nMessageType;
        private readonly int m_nVersion;
        private string m_sXmlNamespace;

        private SepaMessageInfo(SepaMessageType nMessageType, int nVersion)
        {
            m_nMessageType = nMessageType;
            m_nVersion = nVersion;
            m_sXmlNamespace = Namespaces(nMessageType, nVersion)[0];
        }

        /// <summary>The namespaces a message type and version accepts; a new message gets the first.</summary>
        private static string[] Namespaces(SepaMessageType nMessageType, int nVersion)
        {
            if (nMessageType == SepaMessageType.pain001 && nVersion == 2)
                return new string[] { "urn:sepade:xsd:pain.001.001.02", "urn:swift:xsd:$pain.001.002.02", "APC:STUZZA:payments:ISO:pain:001:001:02:austrian:002" };
            if (nMessageType == SepaMessageType.pain001 && nVersion == 3)
                return new string[] { "urn:iso:std:iso:20022:tech:xsd:pain.001.002.03", "urn:iso:std:iso:20022:tech:xsd:pain.001.003.03",
                    "ISO:pain.001.001.03:APC:STUZZA:payments:001", "ISO:pain.001.001.03:APC:STUZZA:payments:002", "ISO:pain.001.001.03:APC:STUZZA:payments:003" };
            if (nMessageType == SepaMessageType.pain008 && nVersion == 1)
                return new string[] { "urn:sepade:xsd:pain.008.001.01", "urn:swift:xsd:$pain.008.002.01", "APC:STUZZA:payments:ISO:pain:008:001:01:austrian:002" };
            return new string[] { "urn:iso:std:iso:20022:tech:xsd:pain.008.002.02", "urn:iso:std:iso:20022:tech:xsd:pain.008.003.02",
                "ISO:pain.008.001.02:APC:STUZZA:payments:001", "ISO:pain.008.001.02:APC:STUZZA:payments:002", "ISO:pain.008.001.02:APC:STUZZA:payments:003" };
        }

        public static SepaMessageInfo Create(SepaWellKnownMessageInfos nWellKnownMessageInfo)
        {
            switch (nWellKnownMessageInfo)
            {
                case SepaWellKnownMessageInfos.CreditTransferPaymentInitiationV2:
                    return new SepaMessageInfo(SepaMessageType.pain001, 2);
                case SepaWellKnownMessageInfos.CreditTransferPaymentInitiationV3:
                    return new SepaMessageInfo(SepaMessageType.pain001, 3);
                case SepaWellKnownMessageInfos.DirectDebitPaymentInitiationV1:
                    return new SepaMessageInfo(SepaMessageType.pain008, 1);
                case SepaWellKnownMessageInfos.DirectDebitPaymentInitiationV2:
                    return new SepaMessageInfo(SepaMessageType.pain008, 2);
                default:
                    throw new ArgumentOutOfRangeException("nWellKnownMessageInfo");
            }
        }

        /// <summary>The message info of a file's namespace, or null when no known message uses it.</summary>
        internal static SepaMessageInfo Create(string sXmlNamespace)
        {
            foreach (SepaWellKnownMessageInfos nWellKnown in Enum.GetValues(typeof(SepaWellKnownMessageInfos)))
            {
                SepaMessageInfo aMessageInfo = Create(nWellKnown);
                if (Array.IndexOf(Namespaces(aMessageInfo.m_nMessageType, aMessageInfo.m_nVersion), sXmlNamespace) >= 0)
                {
                    aMessageInfo.m_sXmlNamespace = sXmlNamespace;
                    return aMessageInfo;
                }
            }
            return null;
        }

        public int Version
        {
            get { return m_nVersion; }
        }

        /// <summary>The first SEPA schemes (pain.001 version 2, pain.008 version 1) keep batch booking and
        /// grouping in the group header and the creditor scheme id in each direct debit.</summary>
        internal bool IsFirstScheme
        {
            get { return (m_nMessageType == SepaMessageType.pain001) ? m_nVersion == 2 : m_nVersion == 1; }
        }

        /// <summary>The element below Document that holds the message.</summary>
        public string MessageTag
        {
            get
            {
                if (m_nMessageType == SepaMessageType.pain001)
                    return IsFirstScheme ? "pain.001.001.02" : "CstmrCdtTrfInitn";
                return IsFirstScheme ? "pain.008.001.01" : "CstmrDrctDbtInitn";
            }
        }

        public string XmlNamespace
        {
            get { return m_sXmlNamespace; }
            set
            {
                if (Array.IndexOf(Namespaces(m_nMessageType, m_nVersion), value) < 0)
                {
                    throw new ArgumentException(String.Format("\"{0}\" is no namespace of {1} version {2}.", value, m_nMessageType, m_nVersion));
                }
                m_sXmlNamespace = value;
            }
        }

        public SepaMessage NewMessage()
        {
            if (m_nMessageType == SepaMessageType.pain001)
            {
                return new SepaCreditTransferPaymentInitiation();
            }
            return new SepaDirectDebitPaymentInitiation();
        }
    }
}
